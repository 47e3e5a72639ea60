using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using AlvorioWinLib.Common.BaseForm;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Tests
{
    /// <summary>
    /// The project job behind the licence check: the program started as Program.Main starts it with a
    /// project file (the home window opens it as module M_OpenFile, the work area LorroLin.MainForm).
    /// Prints the messages shown, the work area's nodes, the tree of the chosen node's form and what is
    /// seen in the middle of its basic information pane; with "close", 保存工程 and 关闭工程 then run and
    /// what the home window shows is printed; with "reopen", 打开工程 runs on the same file while it is open;
    /// with "locked", 保存工程 runs while the project file is held open by another (FileShare.None).
    /// </summary>
    public static class ProjectJob
    {
        public static void Run(string file, string mode)
        {
            TBContext context;
            EpHomeBase home = ChildProgram.StartHome(out context);
            ((dynamic)home).CurrentProjectPath = file;
            ChildProgram.Closer(home, "opened", form =>
            {
                Control[] message = form.Controls.Find("lblInfo", true);
                return message.Length > 0 ? message[0].Text : form.Text;
            });
            home.Shown += (s, e) =>
            {
                Control[] tree = home.Controls.Find("tvNodes", true);
                ChildProgram.Print("nodes", string.Join(",", Nodes(home, "tvNodes")));
                if (tree.Length > 0)
                {
                    // The first node (查看招标文件) is chosen.
                    ((TreeView)tree[0]).SelectedNode = ((TreeView)tree[0]).Nodes[0];
                }
                ChildProgram.Print("zbfile", string.Join(",", Nodes(home, "tvZBFile")));
                Control[] bdno = home.Controls.Find("lblBDNo", true);
                ChildProgram.Print("bdno", bdno.Length > 0 ? bdno[0].Text : "");
                Control[] infor = home.Controls.Find("infor", true);
                ChildProgram.Print("inforseen", infor.Length > 0 ? ChildProgram.Seen(infor[0]).Name : "");
                // The open project's name in the home window's top bar.
                Control[] curbd = home.Controls.Find("lblCurBD", true);
                ChildProgram.Print("curbd", curbd.Length > 0 && curbd[0].Visible);
                if (mode == "reopen")
                {
                    // 打开工程 (the menu's module) on the project while it is open.
                    DateTime saved = File.GetLastWriteTimeUtc(file);
                    home.OpenFormByModuleCode("M_OpenFile", file);
                    ChildProgram.Print("saved", File.GetLastWriteTimeUtc(file) > saved);
                    ChildProgram.Print("nodes", string.Join(",", Nodes(home, "tvNodes")));
                }
                if (mode == "locked")
                {
                    using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    {
                        home.OpenFormByModuleCode("M_SaveProj");
                    }
                }
                if (mode == "close")
                {
                    DateTime saved = File.GetLastWriteTimeUtc(file);
                    home.OpenFormByModuleCode("M_SaveProj");
                    ChildProgram.Print("saved", File.GetLastWriteTimeUtc(file) > saved);
                    home.OpenFormByModuleCode("M_CloseProj");
                    ChildProgram.Print("content", home.Controls.Find("mainPanel", true)[0].Controls[0].GetType().Name);
                    ChildProgram.Print("isopened", context.IsOpened);
                    ChildProgram.Print("curbd", curbd.Length > 0 && curbd[0].Visible);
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

    }
}
