using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Entity;
using DSkin.DirectUI;
using ICSharpCode.SharpZipLib.Zip;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace TorveRex.Tests
{
    /// <summary>
    /// Behind the licence check: the home window's 文件查看 (the desk's tile, then a file of its list),
    /// 设置 and 关于 (the modules of the top menu and tool bar, by code) each open their form.
    /// </summary>
    public class MenuFormTests
    {
        /// <summary>hosted: the form the window shows in place of its desk; dialog: one opened over it (none: null).</summary>
        [Theory]
        [InlineData("M_ViewTool", "list", "TorveRex.Pro.ProForm.FileView.FileViewForm", null)]
        [InlineData("Setting", "menu", "TorveRex.Pro.ProForm.frmSetting", null)]
        [InlineData("M_About", "menu", "", "LorroLin.frmAbout")]
        public void AMenuModuleOpensItsForm(string moduleCode, string from, string hosted, string dialog)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // 文件查看's list (History\FileViewHistory.txt) holds a tender file, as FileViewTests makes one.
            string history = Path.Combine(dir, "History", "FileViewHistory.txt");
            string file = Path.Combine(Path.GetTempPath(), "menuform_" + Guid.NewGuid().ToString("N") + ".zbp");
            var zip = new MemoryStream();
            using (var stream = new ZipOutputStream(zip))
            {
                stream.PutNextEntry(new ZipEntry("PBZB.xml"));
                byte[] b = Encoding.UTF8.GetBytes("<XiangMuInfo XiangMuMC='道路工程'><BiaoShu><ZBFileTender><ZBFile TenderLx='2' TenderName='qd.pdf'/></ZBFileTender></BiaoShu></XiangMuInfo>");
                stream.Write(b, 0, b.Length);
            }
            File.WriteAllText(file, "<ZBFileInfo><ZBFile><BiaoDuanName>一标段</BiaoDuanName></ZBFile><BiaoDuanNo>BD-01</BiaoDuanNo><ZBFileContent>" + Convert.ToBase64String(zip.ToArray()) + "</ZBFileContent></ZBFileInfo>");
            Directory.CreateDirectory(Path.GetDirectoryName(history));
            File.WriteAllText(history, file + "★2026-01-01 00:00:00\n");
            try
            {
                Dictionary<string, string> v = ChildProgram.Run("menuform", moduleCode, from);

                Assert.False(v.ContainsKey("error"), v.ContainsKey("error") ? v["error"] : "");
                Assert.Equal(hosted, v["hosted"]);
                if (dialog == null) Assert.False(v.ContainsKey("dialog"), v.ContainsKey("dialog") ? v["dialog"] : "");
                else Assert.Contains(dialog, v["dialog"].Split('|'));
            }
            finally
            {
                File.Delete(history);
                File.Delete(file);
            }
        }
    }

    /// <summary>
    /// The job "menuform &lt;code&gt; list|menu": the home window as ChildProgram's "home" job starts it;
    /// the module of that code is opened from the desk's tile, then the first file of 文件查看's list is
    /// clicked (list), or from the menu file's module (menu: EpHomeBase.OpenFormByModuleCode, the top
    /// menu's and tool bar's list). Prints the form the window hosts and each dialog opened (closed at once).
    /// </summary>
    public static class MenuFormJob
    {
        public static void Run(string moduleCode, string from)
        {
            TBContext context;
            EpHomeBase home = ChildProgram.StartHome(out context);
            // As Program.Main's handler: a failed Windows-only call in a window's message (the viewer tree's
            // user32 ShowScrollBar) is noted and the window goes on.
            Application.ThreadException += (s, e) => ChildProgram.Print("threadexception", e.Exception.GetType().Name);
            home.Shown += (s, e) =>
            {
                using (ChildProgram.Closer(home, "dialog", form => form.GetType().FullName))
                {
                    try
                    {
                        if (from == "menu")
                        {
                            home.OpenFormByModuleCode(moduleCode);
                        }
                        else
                        {
                            ChildProgram.Click(ChildProgram.Parts(home).First(c => c.Tag is EpModule && ((EpModule)c.Tag).ModuleCode == moduleCode));
                            Application.DoEvents();
                            dynamic list = ChildProgram.Parts(home).First(c => c.Name == "lstHistory");
                            dynamic item = list.Items[0];
                            DuiBaseControl part = item.panBase;
                            typeof(DuiBaseControl).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(part, new object[] { new DuiMouseEventArgs(part, MouseButtons.Left, 1, 1, 1, 0) });
                        }
                        Application.DoEvents();
                        object hosted = home.GetType().GetField("CurrentMainForm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(home);
                        ChildProgram.Print("hosted", hosted == null ? "" : hosted.GetType().FullName);
                    }
                    catch (Exception ex)
                    {
                        ChildProgram.Print("error", ex.ToString().Replace("\n", " "));
                    }
                }
                // Closing the window would ask whether to leave.
                Environment.Exit(0);
            };
            Application.Run(home);
        }
    }
}
