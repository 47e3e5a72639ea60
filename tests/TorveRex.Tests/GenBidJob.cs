using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlvorioWinLib.Common.BaseForm;
using TorveRex.Bizlogic.Component;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Tests
{
    /// <summary>
    /// 生成投标文件 behind the licence check: the project opened in the work area (as ProjectJob), its nodes
    /// given their PDFs through the project's store as the node forms do (all of them, or only the bid
    /// letter's with "letter") and the bid's bill as the areas' bill forms store it (投标原始清单, type 330),
    /// then the work area's node 生成投标文件 chosen. Prints its list (catalog, name, state), clicks the first
    /// row's 签章, 生成 and, when every node has its PDF, 查看; every window they open is printed (its
    /// message; the file a viewer shows, its pages, whether it is seen and the signing prompt shows) and
    /// answered: Yes, else OK (the folder dialog given the folder).
    /// </summary>
    public static class GenBidJob
    {
        public static void Run(string file, string pdfs, string folder)
        {
            TBContext context;
            EpHomeBase home = ChildProgram.StartHome(out context);
            ((dynamic)home).CurrentProjectPath = file;
            Application.ThreadException += (s, e) => { ChildProgram.Print("error", e.Exception + " " + e.Exception.StackTrace); Environment.Exit(1); };
            Timer answer = new Timer { Interval = 300 };
            answer.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != home && f.Visible && f.Modal);
                if (top == null) return;
                ChildProgram.Print("dialog", top.Text);
                foreach (Control part in ChildProgram.Parts(top).Where(p => p.Name == "lblInfo" && p.Text.Length > 0)) ChildProgram.Print("message", part.Text);
                FileShowCtl pane = ChildProgram.Parts(top).OfType<FileShowCtl>().FirstOrDefault();
                if (pane != null)
                {
                    ChildProgram.Print("view", Path.GetFileName(pane.strNewFileName));
                    ChildProgram.Print("pages", new iTextSharp.text.pdf.PdfReader(pane.strNewFileName).NumberOfPages);
                    PrintSeen(top, pane);
                }
                IButtonControl yes = ChildProgram.Parts(top).OfType<IButtonControl>().FirstOrDefault(b => b.DialogResult == DialogResult.Yes);
                if (yes != null) yes.PerformClick();
                else ChildProgram.Answer(top, "", folder);
            };
            // From the start: the area's tip when the project opens is answered too.
            answer.Start();
            home.Shown += (s, e) =>
            {
                GiveNodes(context, folder, pdfs == "letter");
                TreeView tree = (TreeView)home.Controls.Find("tvNodes", true)[0];
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "生成投标文件");
                DataGridView list = (DataGridView)home.Controls.Find("panNode", true)[0].Controls.Find("dataGridView1", true)[0];
                foreach (DataGridViewRow row in list.Rows)
                {
                    ChildProgram.Print("row", string.Join(" ", new[] { "FileCatalog", "RealName", "IsGen" }.Select(c => row.Cells[c].FormattedValue)));
                }
                // The row's 签章 cell clicked, as the grid reports a click on a cell's button.
                typeof(DataGridView).GetMethod("OnCellContentClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(list, new object[] { new DataGridViewCellEventArgs(list.Columns["colBSQZ"].Index, 0) });
                ((Button)home.Controls.Find("pStepGen", true)[0]).PerformClick();
                if (pdfs == "all") ((Button)home.Controls.Find("pStepView", true)[0]).PerformClick();
                answer.Stop();
                Environment.Exit(0);
            };
            Application.Run(home);
        }

        /// <summary>
        /// Prints "seen": "viewer" when the deepest control at the middle of the window's body is the viewer
        /// or inside it (else that control's name), and "prompt": whether LorroLin's signing prompt shows.
        /// </summary>
        internal static void PrintSeen(Form top, FileShowCtl pane)
        {
            Control seen = ChildProgram.Seen(top);
            ChildProgram.Print("seen", seen == pane || pane.Contains(seen) ? "viewer" : seen.Name);
            ChildProgram.Print("prompt", (top as LorroLin.frmViewPDF)?.lblPrompt.Visible);
        }

        /// <summary>
        /// The nodes' PDFs (only the bid letter's, DisplayType 23, with letterOnly) stored as the node forms store
        /// them, and the bid's bill as the areas' bill forms store it (投标原始清单, type 330).
        /// </summary>
        internal static void GiveNodes(TBContext context, string folder, bool letterOnly)
        {
            foreach (DataRowView node in context.ProjectFileInfo.GetTBFileForm())
            {
                if (letterOnly && node["DisplayType"].ToString() != "23") continue;
                string pdf = Path.Combine(folder, node["FileCatalog"] + ".pdf");
                Pdf(pdf, "node " + node["FileCatalog"]);
                context.ProjectFileInfo.SavePDF(node["FileName"].ToString(), node["FileCatalog"].ToString(), pdf);
                if (node["DisplayType"].ToString() == "3")
                {
                    string bill = Path.Combine(folder, "投标清单.xml");
                    File.WriteAllText(bill, "<JingJiBiao><TouBiaoXx Tbzj=\"1000.00\" /></JingJiBiao>");
                    context.ProjectFileInfo.SaveFile("投标原始清单", node["FileCatalog"].ToString(), bill, "330");
                }
            }
        }

        /// <summary>A one-page PDF with the text.</summary>
        static void Pdf(string path, string text)
        {
            iTextSharp.text.Document document = new iTextSharp.text.Document();
            using (FileStream stream = new FileStream(path, FileMode.Create))
            {
                iTextSharp.text.pdf.PdfWriter.GetInstance(document, stream);
                document.Open();
                document.Add(new iTextSharp.text.Paragraph(text));
                document.Close();
            }
        }
    }
}
