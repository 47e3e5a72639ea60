using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using alnedor.Business;
using alnedor.Business.Dto;
using App_EncryptUtility;
using Newtonsoft.Json;
using SignEncryptService;
using Xunit;

namespace SignUtility.Tests
{
    /// <summary>App_EncryptUtility: start arguments (command line, startinfo.param, URL scheme) and the scan flows.</summary>
    public class EncryptUtilityTests
    {
        private static int port = 18600;

        private static void Reset()
        {
            GlobalParams.args = new string[] { };
            GlobalParams.IsThirdParty = false;
            GlobalParams.platformCode = "";
            GlobalParams.serviceUrl = "";
            GlobalParams.controlCode = "";
        }

        private static string NewFile(string name, string text)
        {
            string dir = Path.Combine(Path.GetTempPath(), "enc-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>Shows FormMain as the program does; its Shown handler reads the arguments.</summary>
        private static FormMain Start(string[] args)
        {
            FormMain form = new FormMain(args);
            form.Show();
            Application.DoEvents();
            return form;
        }

        internal static void Call(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        private static void Close(FormMain form)
        {
            foreach (FileClassList list in new[] { form.classListUnenc, form.classListEnc, form.classListOutput })
            {
                if (Directory.Exists(list.itemSelectedDir)) Directory.Delete(list.itemSelectedDir, true);
            }
            form.Dispose();
        }

        [Fact]
        public void CommandLineArgumentsSetServiceAndLoadTheFile()
        {
            string file = NewFile("a.txt", "hello");
            XDisplay.RunUi(() =>
            {
                Reset();
                FormMain form = Start(new[] { "#platformCode:P1234567890", "/#serviceUrl:http://127.0.0.1:1", "#controlCode:C9", "*/tmp/out.zip", file });
                try
                {
                    Assert.True(GlobalParams.IsThirdParty);
                    Assert.Equal("P1234567890", GlobalParams.platformCode);
                    Assert.Equal("http://127.0.0.1:1", GlobalParams.serviceUrl);
                    Assert.Equal("C9", GlobalParams.controlCode);
                    Assert.Equal("/tmp/out.zip", form.classListUnenc.fileDestPath);
                    Assert.Single(form.classListUnenc.itemSelectedFileList);
                    Assert.Equal("hello", File.ReadAllText(form.classListUnenc.itemSelectedFileList[0].fileCopyPath));
                    string fjson = File.ReadAllText(form.classListUnenc.itemSelectedDir + "f.json");
                    Assert.EndsWith("|/tmp/out.zip", fjson);
                }
                finally { Close(form); }
            });
        }

        [Fact]
        public void RenameLeftOpenWhenAnotherCategoryIsChosenKeepsTheFileRecords()
        {
            string file = NewFile("r.txt", "x");
            XDisplay.RunUi(() =>
            {
                Reset();
                FormMain form = Start(new[] { "#serviceUrl:http://127.0.0.1:1", "*/tmp/out.zip", file });
                FileClassList list = form.classListUnenc;
                string name = "r" + Guid.NewGuid().ToString("N").Substring(0, 12), renamed = GlobalParams.assemblyDir + @"未加密\" + name + @"\";
                try
                {
                    list.itemSelected.RenameStart(null, null);
                    ((TextBox)typeof(FileClass).GetField("textBoxNodeX_Class", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list.itemSelected)).Text = name;
                    list.AddFileClass();   // selects the new category while the rename box is open
                    string fjson = File.ReadAllText(renamed + "f.json");
                    Assert.Contains("r.txt", fjson);
                    Assert.EndsWith("|/tmp/out.zip", fjson);
                }
                finally
                {
                    if (Directory.Exists(renamed)) Directory.Delete(renamed, true);
                    Close(form);
                }
            });
        }

        [Fact]
        public void DeletingACategoryWithItsRenameOpenLeavesNoFolderUnderTheNewName()
        {
            string file = NewFile("d.txt", "x");
            XDisplay.RunUi(() =>
            {
                Reset();
                FormMain form = Start(new[] { "#serviceUrl:http://127.0.0.1:1", "*/tmp/out.zip", file });
                FileClassList list = form.classListUnenc;
                string name = "d" + Guid.NewGuid().ToString("N").Substring(0, 12), renamed = GlobalParams.assemblyDir + @"未加密\" + name + @"\";
                try
                {
                    list.itemSelected.RenameStart(null, null);
                    ((TextBox)typeof(FileClass).GetField("textBoxNodeX_Class", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list.itemSelected)).Text = name;
                    list.DeleteFileClass();
                    Assert.False(Directory.Exists(renamed));
                }
                finally
                {
                    if (Directory.Exists(renamed)) Directory.Delete(renamed, true);
                    Close(form);
                }
            });
        }

        [Fact]
        public void StartinfoParamIsReadOnceAndDeleted()
        {
            XDisplay.RunUi(() =>
            {
                Reset();
                string param = GlobalParams.assemblyDir + "startinfo.param";
                string b64(string s) => Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
                File.WriteAllText(param, b64("#platformCode:P0000000002") + " " + b64("#serviceUrl:http://127.0.0.1:2/svc"), Encoding.UTF8);
                FormMain form = Start(null);
                try
                {
                    Assert.False(File.Exists(param));
                    Assert.Equal("P0000000002", GlobalParams.platformCode);
                    Assert.Equal("http://127.0.0.1:2/svc", GlobalParams.serviceUrl);
                }
                finally { Close(form); }
            });
        }

        [Fact]
        public void UrlSchemeArgumentsAreDecodedAndQuotedPathsKept()
        {
            string file = NewFile("b c.txt", "x");
            XDisplay.RunUi(() =>
            {
                Reset();
                string url = "appencryptutility://" + Uri.EscapeDataString("#platformCode:P0000000003 #serviceUrl:http://127.0.0.1:3 \"" + file + "\"") + "/";
                FormMain form = Start(url.Split(' '));
                try
                {
                    Assert.Equal("P0000000003", GlobalParams.platformCode);
                    Assert.Equal("http://127.0.0.1:3", GlobalParams.serviceUrl);
                    Assert.Equal("b c.txt", form.classListUnenc.itemSelectedFileList.Single().fileName);
                }
                finally { Close(form); }
            });
        }

        [Fact]
        public void ScanEncryptThenScanDecryptRestoresTheFile()
        {
            string text = "投标文件内容 " + new string('x', 5000);
            string file = NewFile("bid.txt", text);
            string zip = Path.Combine(Path.GetDirectoryName(file), "out.zip");
            int p = Interlocked.Increment(ref port);
            using (SignEncryptServer server = new SignEncryptServer(p))
            {
                server.Start();
                string serviceUrl = "http://127.0.0.1:" + p;
                string encPath = null;
                XDisplay.RunUi(() =>
                {
                    Reset();
                    FormMain form = Start(new[] { "#serviceUrl:" + serviceUrl, "#platformCode:P0000000001", "*" + zip, file });
                    try
                    {
                        Call(form, "buttonScanEnc_Click", null, EventArgs.Empty);   // scan dialog, then encryption
                        Assert.Single(form.classListEnc.itemSelectedFileList);
                        encPath = form.classListEnc.itemSelectedFileList[0].fileEcodedPath;
                        Assert.True(File.Exists(encPath));
                        Assert.NotEqual(text, File.ReadAllText(encPath));

                        using (System.Windows.Forms.Timer closer = AutoCloseMessageBoxes())
                        {
                            Call(form, "buttonOutput_Click", null, EventArgs.Empty);   // zip to the * path
                        }
                        using (ZipArchive archive = ZipFile.OpenRead(zip))
                        {
                            Assert.Equal(new[] { FormStatus.EncryptInfoFileName, "bid.txt.enc" }, archive.Entries.Select(e => e.FullName).OrderBy(n => n, StringComparer.Ordinal).ToArray());
                        }
                    }
                    finally { form.Dispose(); }
                });

                // Decrypt flow: hand the envelope from the export to the service and read back the key.
                string envelope;
                byte[] data;
                using (ZipArchive archive = ZipFile.OpenRead(zip))
                {
                    using (StreamReader r = new StreamReader(archive.GetEntry(FormStatus.EncryptInfoFileName).Open()))
                        envelope = r.ReadToEnd();
                    using (MemoryStream m = new MemoryStream())
                    {
                        archive.GetEntry("bid.txt.enc").Open().CopyTo(m);
                        data = m.ToArray();
                    }
                }
                string decryptStr = null;
                XDisplay.RunUi(() =>
                {
                    ManualResetEvent done = new ManualResetEvent(false);
                    ScanQRHelper scan = new ScanQRHelper(serviceUrl,
                        new DecryptQRCodeDto { platformCode = "P0000000001", personalTransactionCode = SignEncryptServer.PersonalCode, unifiedTransactionCode = SignEncryptServer.UnifiedCode, userType = "1" },
                        new PictureBox(), new PictureBox(),
                        new SetEncryptEnvelopeDto { encryptInfoJson = envelope, personalTransactionCode = SignEncryptServer.PersonalCode, unifiedTransactionCode = SignEncryptServer.UnifiedCode, accessToken = "" });
                    scan.QRCodeLoad(200, null, (s, e) => done.Set());
                    Assert.True(done.WaitOne(30000));
                    Assert.Equal(DialogResult.OK, scan.Result);
                    decryptStr = scan.DecryptData.decryptStr;
                });

                using (Aes aes = Aes.Create())
                {
                    aes.Key = Convert.FromBase64String(decryptStr);
                    aes.IV = data.Take(16).ToArray();
                    byte[] plain = aes.CreateDecryptor().TransformFinalBlock(data, 16, data.Length - 16);
                    Assert.Equal(text, Encoding.UTF8.GetString(plain));
                }
            }
        }

        [Fact]
        public void ScanAbortsWithTheServiceMessageWhenTheServiceRefuses()
        {
            XDisplay.RunUi(() =>
            {
                ManualResetEvent done = new ManualResetEvent(false);
                // Nothing listens on this port: the code fetch fails and the flow aborts with a message.
                ScanQRHelper scan = new ScanQRHelper("http://127.0.0.1:9", new LoginQRCodeDto { platformCode = "P" }, new PictureBox(), new PictureBox());
                scan.QRCodeLoad(200, null, (s, e) => done.Set());
                Assert.True(done.WaitOne(30000));
                Assert.Equal(DialogResult.Abort, scan.Result);
                Assert.False(string.IsNullOrWhiteSpace(scan.ErrorDesc));
            });
        }

        [Fact]
        public void ExpertAppCodeWithoutAServerImageIsDrawnFromItsContent()
        {
            int p = Interlocked.Increment(ref port);
            using (SignEncryptServer server = new SignEncryptServer(p))
            {
                server.Start();
                XDisplay.RunUi(() =>
                {
                    ManualResetEvent done = new ManualResetEvent(false);
                    PictureBox pic = new PictureBox();
                    // The service answers with content and an empty qrCodeImageBase64.
                    ScanQRHelper scan = new ScanQRHelper("http://127.0.0.1:" + p, new LoginQRCodeDto { platformCode = "P" }, pic, new PictureBox()) { appVersion = 2 };
                    scan.QRCodeLoad(200, null, (s, e) => done.Set());
                    Assert.True(done.WaitOne(30000));
                    Assert.Equal(DialogResult.OK, scan.Result);
                    Assert.NotNull(pic.Image);
                });
            }
        }

        [Fact]
        public void SettingsSaveAListedAddressThatHadNoCheckedMark()
        {
            string config = NewFile("App_EncryptUtility.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings>"
                + "<serviceUrl checked=\"true\">http://127.0.0.1:1</serviceUrl><serviceUrl>http://127.0.0.1:2</serviceUrl>"
                + "<platformCode checked=\"true\">P0000000001</platformCode></appSettings></configuration>");
            string assemblyPath = GlobalParams.assemblyPath;
            XDisplay.RunUi(() =>
            {
                Reset();
                GlobalParams.assemblyPath = Path.ChangeExtension(config, ".exe");
                try
                {
                    using (FormSettings form = new FormSettings())
                    using (AutoCloseMessageBoxes())
                    {
                        ((ComboBox)typeof(FormSettings).GetField("optServiceUrl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Text = "http://127.0.0.1:2";
                        Call(form, "buttonConfirm_Click", null, EventArgs.Empty);
                    }
                }
                finally { GlobalParams.assemblyPath = assemblyPath; }
            });

            System.Xml.XmlDocument saved = new System.Xml.XmlDocument();
            saved.Load(config);
            Assert.Equal("http://127.0.0.1:2", saved.SelectSingleNode("/configuration/appSettings/serviceUrl[@checked='true']")?.InnerText);
        }

        /// <summary>Closes the program's "done" message boxes while a handler runs modally.</summary>
        private static System.Windows.Forms.Timer AutoCloseMessageBoxes()
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 300 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (f.GetType().Name.Contains("MessageBox")) f.Close();
                }
            };
            t.Start();
            return t;
        }
    }
}
