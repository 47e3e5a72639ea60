using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>022 (velderio, CYLETOR): the area's new-project form, found under M_NewFile as the home window finds it, makes a project from a tender file; its upload of the bid file.</summary>
    public class Part022Tests
    {
        [Fact]
        public void New_project_from_a_tender_file_is_written_and_opened()
        {
            List<string> dialogs;
            TBContext ctx = NewProject.Make("Alvorio.TorveRex.UI.CYLETOR.dll", "velderio", ".VLTB", out dialogs);

            Assert.True(dialogs.Count == 0, string.Join("\n", dialogs));
            Assert.True(File.Exists(ctx.ProjectFilePathName));
            Assert.EndsWith("杭州道路.VLTB", ctx.ProjectFilePathName);
            Assert.Equal("某某建设有限公司", ctx.TBDW);
            Assert.Equal("BD-01", ctx.ProjectFileInfo.CurrentProject.GCBH);
            Assert.Equal(1, ctx.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm"));
        }

        /// <summary>
        /// 022's upload of the bid file, run in the program's folder (ScanProgram, after the splash's scan): the area's
        /// FileListControl, taken as 081's CheckBSFormVip takes it, reads the key's certificate through the CA helper
        /// (StartupPath\IxviTo\IxviTo.exe) before it sends. No key here: the job stops at its message.
        /// </summary>
        [Fact]
        public void Bid_upload_asks_the_CA_helper_and_sends_nothing_without_a_key()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/upload/";
            probe.Stop();
            int requests = 0;
            var listener = new HttpListener();
            listener.Prefixes.Add(address);
            listener.Start();
            listener.BeginGetContext(r => { try { HttpListenerContext c = listener.EndGetContext(r); requests++; c.Response.Close(); } catch (Exception) { } }, null);
            // No DogNum in its header: sent without a key, the file would match the key's empty serial number.
            string bid = Path.GetTempFileName();
            File.WriteAllText(bid, "<TBFile><Head><BiaoDuanNo>BD-01</BiaoDuanNo></Head></TBFile>");
            Dictionary<string, string> v;
            try
            {
                v = ScanProgram.Run("upload", address, bid);
            }
            finally
            {
                listener.Close();
                File.Delete(bid);
            }

            Assert.Equal("TorveRex.Bizlogic.velderio.FileListControl", v["control"]);
            Assert.Equal("未检测到CA锁，请检查！", v["dialog"]);
            Assert.Equal(0, requests);
        }

        /// <summary>The job in the program: the area's settings with the upload address, a certificate mode chosen; each dialog's message is printed and the dialog closed.</summary>
        internal static void Upload(string address, string bid)
        {
            BasicDB db = AreaConfig.Read("velderio", "投标工具", "V1.0");
            db.SoftWareArea = "velderio";
            db.TBFileUploadIP = address;
            using (var closer = new Timer { Interval = 300 })
            {
                closer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                    {
                        Console.Out.WriteLine("dialog=" + (f.Controls.Find("lblInfo", true).FirstOrDefault() ?? f).Text);
                        f.Close();
                    }
                };
                closer.Start();
                AreaConfig.AsInstance(db, () =>
                {
                    TBContext ctx = TBContext.CreateInstance();
                    ctx.IsSelectedEntity = BasicDB.CAModeSelected.CA;
                    var control = ctx.GetExtType<TorveRex.UI.GenBiaoShu.FileListControl>("TorveRex.UI.HomeUIFactory" + ctx.BasicDB.SoftWareArea + ".dll");
                    Console.Out.WriteLine("control=" + control.GetType().FullName);
                    control.TBContext = ctx;
                    control.UploadBS(bid);
                });
            }
        }
    }

    /// <summary>A new project made through an area plug-in's M_NewFile form (taken from the DLL by its [TBUI] key, as the home window does) from a made tender file; the dialogs on the way are closed and kept.</summary>
    internal static class NewProject
    {
        static T Field<T>(object form, string name)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (f != null)
                {
                    return (T)f.GetValue(form);
                }
            }
            throw new MissingFieldException(name);
        }

        internal static TBContext Make(string dll, string area, string ext, out List<string> dialogs)
        {
            string dir = Path.Combine(Path.GetTempPath(), "new_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string tender = TenderFile.Make(dir, area, "<TBFileMx FileName=\"投标函\" FileCatalog=\"1\" DisplayType=\"22\" FileLx=\"9\" IsNeedQianZhang=\"1\" />");
            TenderFile.Template(dir, area);
            BasicDB db = AreaConfig.Read(area, "投标工具", "V1.0");
            db.SoftWareArea = area;
            db.ExtendFileName = ext;
            Type newForm = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dll)).GetTypes()
                .Single(tp => tp.GetCustomAttributes(typeof(TBUIAttribute), false).Cast<TBUIAttribute>().Any(a => a.DisplayType == "M_NewFile"));
            TBContext previous = TBContext.Instance;
            var ctx = new TBContext { IsMock = true, BinPath = dir, TemplatePath = Path.Combine(dir, "work", "Template") + "/", TempUnZipPath = Path.Combine(dir, "work", "UnZip") };
            TBContext.Instance = ctx;
            Directory.CreateDirectory(ctx.TempUnZipPath);
            var shown = new List<string>();
            var closer = new Timer { Interval = 300 };
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (f.Modal)
                    {
                        shown.Add(f.GetType().Name + ": " + f.Text);
                        f.Close();
                    }
                }
            };
            closer.Start();
            try
            {
                AreaConfig.AsInstance(db, () =>
                {
                    using (var home = new AlvorioWinLib.Common.BaseForm.EpHomeBase())
                    using (var form = (TorveRex.BaseForm)Activator.CreateInstance(newForm))
                    {
                        form.TBContext = ctx;
                        form.frmHomeBase = home;
                        Field<Label>(form, "lblSelectFile").Text = tender;
                        Field<TextBox>(form, "txtSaveFile").Text = dir;
                        Field<TextBox>(form, "txtPrjName").Text = "杭州道路";
                        Field<TextBox>(form, "txtDWName").Text = "某某建设有限公司";
                        newForm.GetMethod("btnNew_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
                    }
                });
            }
            finally
            {
                closer.Dispose();
                TBContext.Instance = previous;
            }
            dialogs = shown;
            if (string.IsNullOrEmpty(ctx.ProjectFilePathName))
            {
                ctx.ProjectFilePathName = Path.Combine(dir, "杭州道路" + ext);
            }
            return ctx;
        }
    }
}
