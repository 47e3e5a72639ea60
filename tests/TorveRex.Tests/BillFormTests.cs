using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AlvorioWinLib.Common.BaseForm;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace TorveRex.Tests
{
    /// <summary>
    /// Behind the licence check: the work area's 已标价工程量清单 node (019's frmXMLQD on ElroNo.QDManage.frmXMLQD)
    /// of a project made by 新建工程: 导入清单 of a bill file, then 上传清单.
    /// </summary>
    public class BillFormTests
    {
        static Dictionary<string, string> Run(string bill)
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            try
            {
                NewProjectTests.New(dir, false);
                string file = Path.Combine(dir, "bill.xml");
                File.WriteAllText(file, bill, Encoding.UTF8);
                return ChildProgram.Run("billform", Path.Combine(dir, "BD-01.Etbp"), file);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ImportingABillThenUploadingIt_StoresTheNodesPdfAndShowsIt()
        {
            const string item = "<QdXm><QdBt Lb='1' Name='100' Je='100'><QdMx Qdbm='101' Name='总则' Dw='项' Sl='1' Zhdj='100' Zhhj='100'/></QdBt></QdXm>";
            Dictionary<string, string> v = Run("<JingJiBiao Version='1.0'><TouBiaoXx Tbzj='200'/><Dxgcxx Dxgcbh='1' Dxgcmc='主楼'>" +
                "<Dwgcxx Dwgcbh='1-1' Dwgcmc='土建'>" + item + "</Dwgcxx><Dwgcxx Dwgcbh='1-2' Dwgcmc='安装'>" + item + "</Dwgcxx></Dxgcxx></JingJiBiao>");

            Assert.False(v.ContainsKey("error"), v.ContainsKey("error") ? v["error"] : "");
            Assert.Equal("2", v["rows"]);
            Assert.Equal("True", v["original"]);
            Assert.Equal("True", v["upload"]);
            Assert.Equal("转换成功!", v["message"]);
            Assert.Equal("%PDF", v["pdf"]);
            Assert.Equal("已标价工程量清单.pdf", v["shown"]);
        }

        [Fact]
        public void ImportingABillThatIsNoXml_ShowsItsMessage_AndStoresNothing()
        {
            Dictionary<string, string> v = Run("<JingJiBiao><Dxgcxx>");

            Assert.StartsWith("Unexpected end of file", v["message"]);
            Assert.Equal("0", v["rows"]);
            Assert.Equal("False", v["original"]);
            Assert.Equal("", v["pdf"]);
        }
    }

    /// <summary>
    /// The job "billform &lt;project&gt; &lt;bill&gt;": the project opened in the work area (as ProjectJob), its node
    /// 已标价工程量清单 chosen, on its 清单 page 导入清单 (the bill typed into the open dialog), then 上传清单. Prints the
    /// list's rows, whether 上传清单 could be clicked, each message shown, the start of the node's stored PDF and the
    /// file the bill's PDF pane shows.
    /// </summary>
    public static class BillFormJob
    {
        public static void Run(string project, string bill)
        {
            TBContext context;
            EpHomeBase home = ChildProgram.StartHome(out context);
            ((dynamic)home).CurrentProjectPath = project;
            Timer answer = new Timer { Interval = 300 };
            answer.Tick += (s, e) =>
            {
                // Each window but the progress display: a message is printed, every one answered (the open
                // dialog with the bill; the tip 019 shows on opening a project is closed).
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != home && f.Visible && !f.GetType().Name.StartsWith("frmProcess")).ToList())
                {
                    foreach (Control message in ChildProgram.Parts(form).Where(p => p.Name == "lblInfo")) ChildProgram.Print("message", message.Text);
                    ChildProgram.Answer(form, bill, "");
                }
            };
            answer.Start();
            home.Shown += (s, e) =>
            {
                TreeView nodes = (TreeView)home.Controls.Find("tvNodes", true)[0];
                TreeNode node = nodes.Nodes.Cast<TreeNode>().First(n => n.Text == "已标价工程量清单");
                nodes.SelectedNode = node;
                Control form = home.Controls.Find("panNode", true)[0];
                TabControl tabs = (TabControl)form.Controls.Find("tabUploadQD", true)[0];
                tabs.SelectedTab = (TabPage)tabs.Controls.Find("tabPageQD", false)[0];
                ((Button)form.Controls.Find("btnAddQD", true)[0]).PerformClick();
                ChildProgram.Print("rows", ((DataGridView)form.Controls.Find("dgvList", true)[0]).Rows.Count);
                // The bid's original bill (type 330), which the bid file's builder takes.
                ChildProgram.Print("original", context.ProjectFileInfo.GetFileByFileType("330", 0) != null);
                Button upload = (Button)form.Controls.Find("btnSCQD", true)[0];
                ChildProgram.Print("upload", upload.Enabled);
                upload.PerformClick();
                string pdf = context.ProjectFileInfo.GetPDFFile(node.Text, ((string[])node.Tag)[1]);
                ChildProgram.Print("pdf", File.Exists(pdf) ? Encoding.ASCII.GetString(File.ReadAllBytes(pdf).Take(4).ToArray()) : "");
                ChildProgram.Print("shown", Path.GetFileName(((string)((dynamic)form.Controls.Find("basePdf2", true)[0]).strNewFileName).Replace('\\', '/')));
                answer.Stop();
                Environment.Exit(0);
            };
            Application.Run(home);
        }
    }
}
