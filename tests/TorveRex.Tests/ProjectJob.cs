using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AlvorioWinLib.Common.BaseForm;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Tests
{
    /// <summary>
    /// The project job behind the licence check: the program started as Program.Main starts it with a
    /// project file (the home window opens it as module M_OpenFile, the work area LorroLin.MainForm). A
    /// tender file (*ZF) is first made into a project beside it by the area's ProjectFileInfo.CreateProject,
    /// as 新建工程 does. Prints the messages shown, the work area's nodes and the tree of the chosen node's
    /// form; with "close", 保存工程 and 关闭工程 then run and what the home window shows is printed.
    /// </summary>
    public static class ProjectJob
    {
        public static void Run(string file, bool close, bool reopen = false)
        {
            Application.EnableVisualStyles();
            TBContext context = TBContext.CreateInstance();
            frmScreen screen = TBContext.Instance.GetExtType<frmScreen>();
            screen.TBContext = context;
            typeof(frmScreen).GetMethod("LoadPlugIns", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, null);
            typeof(frmScreen).GetMethod("SetMainFormInstance", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, null);
            dynamic mainForm = typeof(frmScreen).Assembly.GetType("TorveRex.Program").GetField("MainForm", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            if (file.EndsWith("ZF"))
            {
                ZBFileInfo zb = ZBFileInfo.CreateInstance(context.Area, "");
                zb.InitFormFile(file);
                zb.SeparateZBFile();
                file = Path.ChangeExtension(file, context.BasicDB.ExtendFileName);
                context.ProjectFileInfo.CreateProject(file, zb);
                context.CloseProject();
            }
            mainForm.CurrentProjectPath = file;
            mainForm.TBContext = context;
            EpHomeBase home = (EpHomeBase)mainForm;
            Timer closer = new Timer { Interval = 500 };
            closer.Tick += (s, e) =>
            {
                foreach (Form form in new List<Form>(Forms(Application.OpenForms)))
                {
                    if (form == home) continue;
                    Control[] message = form.Controls.Find("lblInfo", true);
                    Print("opened", message.Length > 0 ? message[0].Text : form.Text);
                    form.Close();
                }
            };
            closer.Start();
            home.Shown += (s, e) =>
            {
                Control[] tree = home.Controls.Find("tvNodes", true);
                Print("nodes", string.Join(",", Nodes(home, "tvNodes")));
                if (tree.Length > 0)
                {
                    // The first node (查看招标文件) is chosen.
                    ((TreeView)tree[0]).SelectedNode = ((TreeView)tree[0]).Nodes[0];
                }
                Print("zbfile", string.Join(",", Nodes(home, "tvZBFile")));
                Control[] bdno = home.Controls.Find("lblBDNo", true);
                Print("bdno", bdno.Length > 0 ? bdno[0].Text : "");
                if (reopen)
                {
                    // 打开工程 (the menu's module) on the project while it is open.
                    DateTime saved = File.GetLastWriteTimeUtc(file);
                    home.OpenFormByModuleCode("M_OpenFile", file);
                    Print("saved", File.GetLastWriteTimeUtc(file) > saved);
                    Print("nodes", string.Join(",", Nodes(home, "tvNodes")));
                }
                if (close)
                {
                    DateTime saved = File.GetLastWriteTimeUtc(file);
                    home.OpenFormByModuleCode("M_SaveProj");
                    Print("saved", File.GetLastWriteTimeUtc(file) > saved);
                    home.OpenFormByModuleCode("M_CloseProj");
                    Print("content", home.Controls.Find("mainPanel", true)[0].Controls[0].GetType().Name);
                    Print("isopened", context.IsOpened);
                }
                Environment.Exit(0);
            };
            Application.Run(home);
        }

        /// <summary>The texts of the nodes (all levels) of the tree of that name in the window.</summary>
        static IEnumerable<string> Nodes(Control parent, string tree)
        {
            Control[] found = parent.Controls.Find(tree, true);
            return found.Length == 0 ? new string[0] : Texts(((TreeView)found[0]).Nodes);
        }

        static IEnumerable<string> Texts(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node.Text;
                foreach (string text in Texts(node.Nodes)) yield return text;
            }
        }

        static IEnumerable<Form> Forms(FormCollection forms)
        {
            foreach (Form form in forms) yield return form;
        }

        static void Print(string name, object value)
        {
            Console.Out.WriteLine(name + "=" + Convert.ToString(value));
            Console.Out.Flush();
        }
    }
}
