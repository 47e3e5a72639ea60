extern alias sign;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using SignParams = sign::GlobalParams;
using ZipTool = sign::App_SignUtility.Business.ZipTool;
using Transfer = sign::App_SignUtility.Business.DownloadUploadMultipleFiles;
using SignFormMain = sign::App_SignUtility.FormMain;
using BuyerSign = sign::alnedor.Business.OcxTrustSignPDFBuyer;
using SignQRCodeVo = alnedor.Business.Vo.QRCodeVo;
using SignUserInfoVo = alnedor.Business.Vo.UserInfoVo;
using SignImageVo = alnedor.Business.Vo.SignImageVo;
using SignEncryptService;

namespace SignUtility.Tests
{
    /// <summary>App_SignUtility: start arguments and the zip/upload helpers of the sign program.</summary>
    public class SignUtilityTests
    {
        private static int port = 18700;

        private static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "sign-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static string[] Entries(string zip)
        {
            using (ZipArchive a = ZipFile.OpenRead(zip))
                return a.Entries.Select(e => e.FullName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void CompressPacksEachFilesSignatureXml()
        {
            string dir = NewDir();
            File.WriteAllText(Path.Combine(dir, "a.pdf"), "A");
            File.WriteAllText(Path.Combine(dir, "a.xml"), "<sig/>");
            File.WriteAllText(Path.Combine(dir, "b.pdf"), "B");
            string outDir = Path.Combine(dir, "out");

            Assert.True(ZipTool.CompressFile(new List<string> { Path.Combine(dir, "a.pdf"), Path.Combine(dir, "b.pdf") }, outDir, "pack", true));
            Assert.Equal(new[] { "a.pdf", "a.xml", "b.pdf" }, Entries(Path.Combine(outDir, "pack.zip")));
        }

        [Fact]
        public void DecompressRefusesAnEntryOutsideTheTargetAndWritesNothing()
        {
            string dir = NewDir();
            string zip = Path.Combine(dir, "evil.zip");
            using (ZipArchive a = ZipFile.Open(zip, ZipArchiveMode.Create))
            {
                using (StreamWriter w = new StreamWriter(a.CreateEntry("ok.pdf").Open())) w.Write("ok");
                using (StreamWriter w = new StreamWriter(a.CreateEntry("../escaped.txt").Open())) w.Write("x");
            }
            string target = Path.Combine(dir, "target");

            Assert.False(ZipTool.DeCompressFile(zip, target));
            Assert.False(File.Exists(Path.Combine(dir, "escaped.txt")));
            Assert.False(File.Exists(Path.Combine(target, "ok.pdf")));
        }

        [Fact]
        public void DownloadedZipIsListedExtractedAndMarked()
        {
            string dir = NewDir();
            string zip = Path.Combine(dir, "download.zip");
            using (ZipArchive a = ZipFile.Open(zip, ZipArchiveMode.Create))
            {
                using (StreamWriter w = new StreamWriter(a.CreateEntry("x.pdf").Open())) w.Write("X");
                using (StreamWriter w = new StreamWriter(a.CreateEntry("y.pdf").Open())) w.Write("Y");
            }
            SignParams.IsZip = false;

            List<string> names = Transfer.GetDownloadZipFileNamesAndDeCompressFile(new FileInfo(zip), out string err);

            Assert.Equal("", err);
            Assert.Equal(new[] { "x.pdf", "y.pdf" }, names.OrderBy(n => n).ToArray());
            Assert.Equal("Y", File.ReadAllText(Path.Combine(dir, "y.pdf")));
            Assert.True(SignParams.IsZip);
        }

        [Fact]
        public void SignedFilesAreZippedWithTheirXmlAndUploadedToTheDestination()
        {
            string dir = NewDir();
            File.WriteAllText(Path.Combine(dir, "c.pdf"), "signed");
            File.WriteAllText(Path.Combine(dir, "c.xml"), "<sig/>");
            int p = Interlocked.Increment(ref port);
            byte[] body = null;
            string contentType = null;
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + p + "/");
                listener.Start();
                Thread server = new Thread(() =>
                {
                    HttpListenerContext ctx = listener.GetContext();
                    contentType = ctx.Request.ContentType;
                    using (MemoryStream m = new MemoryStream()) { ctx.Request.InputStream.CopyTo(m); body = m.ToArray(); }
                    byte[] ok = Encoding.UTF8.GetBytes("ok");
                    ctx.Response.OutputStream.Write(ok, 0, ok.Length);
                    ctx.Response.Close();
                });
                server.Start();
                SignParams.fileCachePathList = new List<string> { Path.Combine(dir, "c.pdf") };
                SignParams.fileDestPath = "http://127.0.0.1:" + p + "/upload";

                Assert.True(Transfer.CompressFileAndUpload(out string err), err);
                server.Join(10000);
            }

            // The multipart body carries one file: the zip of c.pdf and its signature c.xml.
            string boundary = "--" + contentType.Substring(contentType.IndexOf("boundary=") + 9);
            string latin = Encoding.GetEncoding(28591).GetString(body);
            int start = latin.IndexOf("\r\n\r\n") + 4;
            int end = latin.IndexOf("\r\n" + boundary, start);
            string zip = Path.Combine(dir, "received.zip");
            File.WriteAllBytes(zip, body.Skip(start).Take(end - start).ToArray());
            Assert.Equal(new[] { "c.pdf", "c.xml" }, Entries(zip));
        }

        [Fact]
        public void UploadFailureIsReported()
        {
            string dir = NewDir();
            File.WriteAllText(Path.Combine(dir, "d.pdf"), "d");
            SignParams.fileCachePathList = new List<string> { Path.Combine(dir, "d.pdf") };
            SignParams.fileDestPath = "http://127.0.0.1:9/upload";   // nothing listens there

            Assert.False(Transfer.CompressFileAndUpload(out string err));
            Assert.StartsWith("上传文件异常", err);
        }

        [Fact]
        public void FileSetArgumentsPairSourcesWithDestinations()
        {
            string dir = NewDir();
            string a = Path.Combine(dir, "a.pdf"), b = Path.Combine(dir, "b.pdf");
            File.WriteAllText(a, "%PDF-1.4 a");
            File.WriteAllText(b, "%PDF-1.4 b");
            XDisplay.RunUi(() =>
            {
                SignParams.args = new string[] { };
                SignParams.fileDestPathList = null;
                SignParams.IsZip = false;
                SignFormMain form = new SignFormMain(new[] { "#serviceUrl:http://127.0.0.1:5", "#platformCode:P0000000005", "*" + dir + "/o1.pdf|" + dir + "/o2.pdf", a + "|" + b, "/p3" });
                form.Show();
                Application.DoEvents();
                try
                {
                    Assert.Equal("http://127.0.0.1:5", SignParams.serviceUrl);
                    Assert.Equal(new[] { a, b }, SignParams.fileOriPathList);
                    Assert.Equal(new[] { dir + "/o1.pdf", dir + "/o2.pdf" }, SignParams.fileDestPathList.ToArray());
                    Assert.Equal(dir + "/o1.pdf", SignParams.fileDestPath);
                    Assert.Equal(2, SignParams.fileCachePathList.Count);
                    Assert.Equal("%PDF-1.4 b", File.ReadAllText(SignParams.fileCachePathList[1]));
                }
                finally { form.Dispose(); }
            });
        }
    
        [Fact]
        public void OpeningOneFileAfterAFileSetLeavesTheSetBehind()
        {
            string dir = NewDir();
            string c = Path.Combine(dir, "c.pdf");
            foreach (string name in new[] { "a.pdf", "b.pdf", "c.pdf" }) File.Copy(SignPdfTests.MadePdf(1), Path.Combine(dir, name));
            XDisplay.RunUi(() =>
            {
                using (SignFormMain form = Started())
                {
                    using (Answer(form, "\"a.pdf\" \"b.pdf\"", dir)) EncryptUtilityTests.Call(form, "buttonOpenFiles_Click", null, EventArgs.Empty);
                    Assert.Equal(2, SignParams.fileOriPathList.Length);

                    using (Answer(form, c, dir)) EncryptUtilityTests.Call(form, "buttonOpenFiles_Click", null, EventArgs.Empty);

                    // Export and the signed check take the open file, not the set before it.
                    Assert.Null(SignParams.fileOriPathList);
                    Assert.Null(SignParams.fileCachePathList);
                }
            });
        }

        [Fact]
        public void ClosingAfterTheSignedFileSetWasExportedClosesTheWindow()
        {
            string dir = NewDir();
            string outDir = Path.Combine(dir, "out");
            Directory.CreateDirectory(outDir);
            foreach (string name in new[] { "a.pdf", "b.pdf" }) File.Copy(SignPdfTests.MadePdf(1), Path.Combine(dir, name));
            bool closed = false;
            XDisplay.RunUi(() =>
            {
                SignFormMain form = Started();
                try
                {
                    using (Answer(form, "\"a.pdf\" \"b.pdf\"", dir)) EncryptUtilityTests.Call(form, "buttonOpenFiles_Click", null, EventArgs.Empty);
                    // Both files of the set carry their signature record, as after signing.
                    foreach (string cached in SignParams.fileCachePathList)
                    {
                        File.WriteAllText(Path.ChangeExtension(cached, ".xml"), "<FileSignatureList><SignInfo/></FileSignatureList>");
                    }
                    using (Answer(form, "", outDir))
                    {
                        EncryptUtilityTests.Call(form, "buttonOutput_Click", null, EventArgs.Empty);
                        Assert.True(File.Exists(Path.Combine(outDir, "b.pdf")));

                        EncryptUtilityTests.Call(form, "Form_Close", null, EventArgs.Empty);
                    }
                    closed = form.IsDisposed;
                }
                finally { form.Dispose(); }
            });
            Assert.True(closed);
        }

        /// <summary>App_SignUtility's window shown as the program starts it with no file.</summary>
        private static SignFormMain Started()
        {
            SignParams.args = new string[] { };
            SignParams.fileDestPathList = null;
            SignParams.fileOriPathList = null;
            SignParams.IsZip = false;
            SignFormMain form = new SignFormMain(new[] { "#serviceUrl:http://127.0.0.1:5", "#platformCode:P0000000005" });
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>While a handler runs, answers the dialogs it opens as a user would: the file name typed into an
        /// open dialog, the folder given to a folder dialog (both in that folder), then OK; a message is closed.</summary>
        private static System.Windows.Forms.Timer Answer(Form main, string file, string folder)
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 300 };
            t.Tick += (s, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != main && f.Visible).ToArray())
                {
                    var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    object owner = dialog.GetType().GetField("owner", flags)?.GetValue(dialog);
                    if (owner is FileDialog)
                    {
                        object view = typeof(FileDialog).GetField("mwfFileView", flags).GetValue(owner);
                        view.GetType().GetMethod("ChangeDirectory", flags | System.Reflection.BindingFlags.Public, null, new[] { typeof(object), typeof(string) }, null).Invoke(view, new object[] { null, folder });
                        ((Control)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(owner)).Text = file;
                    }
                    if (owner is FolderBrowserDialog) ((FolderBrowserDialog)owner).SelectedPath = folder;
                    IButtonControl ok = owner == null ? null : dialog.AcceptButton ?? Parts(dialog).OfType<IButtonControl>().FirstOrDefault(b => b.DialogResult == DialogResult.OK);
                    // Answered once this tick has returned, so that the ticks answer what that opens.
                    if (ok != null) dialog.BeginInvoke((Action)ok.PerformClick);
                    else dialog.BeginInvoke((Action)dialog.Close);
                }
            };
            t.Start();
            return t;
        }

        private static IEnumerable<Control> Parts(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control part in Parts(child)) yield return part;
            }
        }

        [Fact]
        public void BuyerSealChosenFromTheServiceListKeepsItsSealId()
        {
            int p = Interlocked.Increment(ref port);
            using (SignEncryptServer server = new SignEncryptServer(p))
            {
                server.Start();
                XDisplay.RunUi(() =>
                {
                    using (AxPDFViewerLib.AxAxPDFViewer viewer = new AxPDFViewerLib.AxAxPDFViewer())
                    {
                        BuyerSign ocx = new BuyerSign(viewer);
                        ocx.LoadUserInfo("http://127.0.0.1:" + p, "P0000000001", new SignQRCodeVo { tid = "T1", pid = "P1" },
                            new SignUserInfoVo { accessToken = "t", personalTransactionCode = SignEncryptServer.PersonalCode, algorithmType = "RSA" }, "T01");

                        Assert.True(ocx.GetSealImageListInfo(out List<SignImageVo> seals, out string err), err);
                        ocx._pdfFilePath = "/tmp/doc.pdf";
                        ocx.LocateSelectedSignImage(seals.Single(), out err);

                        Assert.Equal("S-0001", ocx.currentSignImage.sealId);
                    }
                });
            }
        }

        [Fact]
        public void BuyerExitPollThatFailsWhileSigningShowsNoMessage()
        {
            int shown = 0;
            XDisplay.RunUi(() =>
            {
                using (AxPDFViewerLib.AxAxPDFViewer viewer = new AxPDFViewerLib.AxAxPDFViewer())
                {
                    BuyerSign ocx = new BuyerSign(viewer);
                    // Nothing listens on this port: every exit-status call fails.
                    ocx.LoadUserInfo("http://127.0.0.1:9", "P0000000001", new SignQRCodeVo { tid = "T1", pid = "P1" },
                        new SignUserInfoVo { accessToken = "t", personalTransactionCode = SignEncryptServer.PersonalCode, algorithmType = "RSA" }, "T01");
                    ocx.timerExitStatus.Interval = 3600000;
                    ocx.timerExitStatus.Start();
                    System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 300 };
                    closer.Tick += (s, e) =>
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) { shown++; f.Close(); }
                    };
                    closer.Start();
                    try
                    {
                        // One tick of the poll while signing goes on.
                        EncryptUtilityTests.Call(ocx, "timerExitStatus_Tick", null, EventArgs.Empty);
                    }
                    finally
                    {
                        closer.Dispose();
                        ocx.timerExitStatus.Stop();
                    }
                }
            });
            Assert.Equal(0, shown);
        }

        /// <summary>Scan to withdraw a seal (FormMain.ScanRemoveSignQR): its scan window shows the withdraw code, the phone
        /// user scans and signs it, and the removal gets that signature value and the user's certificate.</summary>
        [Fact]
        public void ScanToWithdrawGetsThePhoneUsersSignatureAndCertificate()
        {
            int p = Interlocked.Increment(ref port);
            using (SignEncryptServer server = new SignEncryptServer(p))
            {
                server.Start();
                XDisplay.RunUi(() =>
                {
                    SignParams.args = new string[] { };
                    using (SignFormMain form = new SignFormMain(new[] { "#serviceUrl:http://127.0.0.1:" + p, "#platformCode:P0000000001" }))
                    {
                        form.Show();
                        object[] args = { "http://127.0.0.1:" + p, "P0000000001", server.CertSn, null, null, null };
                        bool scanned = (bool)typeof(SignFormMain).GetMethod("ScanRemoveSignQR", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, args);

                        Assert.True(scanned, (string)args[5]);
                        Assert.False(string.IsNullOrWhiteSpace((string)args[3]));
                        Assert.Equal(server.CertBase64, args[4]);
                    }
                });
            }
        }
    }
}
