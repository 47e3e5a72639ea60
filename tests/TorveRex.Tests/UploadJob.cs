using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlvorioWinLib.Common.BaseForm;
using TorveRex.Bizlogic.@global;
using TorveRex.UI.GenBiaoShu;

namespace TorveRex.Tests
{
    /// <summary>
    /// The job "upload &lt;project&gt; &lt;folder&gt;": the project opened as ProjectJob opens it, its nodes given
    /// their PDFs and its bill through the project's store (GenBidJob.GiveNodes), its node 生成投标文件 chosen (019's
    /// GenTouBiaoFile) and 生成 clicked (the bid saved to the folder too). There is no CA key, so 生成 makes
    /// no encrypted bid: one is put beside the unencrypted bid, under the name 生成 gives it with a key.
    /// Then 完成: on the upload form its file boxes are printed, 预览投标文件 is clicked twice (the preview made, then
    /// the one made shown) and 上传投标文件 once.
    /// Every window is printed (its message; a viewer's file and line, whether it is seen and the signing prompt shows)
    /// and answered: Yes, else OK.
    /// </summary>
    public static class UploadJob
    {
        public static void Run(string file, string folder)
        {
            TBContext context;
            EpHomeBase home = ChildProgram.StartHome(out context);
            ((dynamic)home).CurrentProjectPath = file;
            int step = 0, previews = 0;
            Timer answer = new Timer { Interval = 300 };
            answer.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != home && f.Visible && f.Modal);
                if (top == null) return;
                if (top is TBFileUpload)
                {
                    if (step == 0)
                    {
                        ChildProgram.Print("unjmfile", top.Controls.Find("txtUnJMFile", true)[0].Text);
                        ChildProgram.Print("jmfile", top.Controls.Find("txtJMFile", true)[0].Text);
                    }
                    if (step < 3)
                    {
                        // A button once the preview the one before opened is closed.
                        if (step > previews) return;
                        Button button = (Button)top.Controls.Find(new[] { "panPrintFile", "panPrintFile", "panUploadBS" }[step++], true)[0];
                        // Clicked once this tick has returned, so that the ticks answer the windows it opens.
                        top.BeginInvoke((Action)button.PerformClick);
                    }
                    else top.Close();
                    return;
                }
                if (top is TorveRex.UI.frmViewPDF)
                {
                    ChildProgram.Print("preview", ((TorveRex.UI.frmViewPDF)top).FilePath);
                    ChildProgram.Print("previewinfo", ((TorveRex.UI.frmViewPDF)top).LabInfo);
                    GenBidJob.PrintSeen(top, ((TorveRex.UI.frmViewPDF)top).basePdf1);
                    previews++;
                    top.Close();
                    return;
                }
                foreach (Control part in ChildProgram.Parts(top).Where(p => p.Name == "lblInfo" && p.Text.Length > 0)) ChildProgram.Print("message", part.Text);
                IButtonControl yes = ChildProgram.Parts(top).OfType<IButtonControl>().FirstOrDefault(b => b.DialogResult == DialogResult.Yes);
                if (yes != null) yes.PerformClick();
                else ChildProgram.Answer(top, "", folder);
            };
            // From the start: the area's tip when the project opens is answered too.
            answer.Start();
            home.Shown += (s, e) =>
            {
                GenBidJob.GiveNodes(context, folder, false);
                TreeView tree = (TreeView)home.Controls.Find("tvNodes", true)[0];
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "生成投标文件");
                ((Button)home.Controls.Find("pStepGen", true)[0]).PerformClick();

                string bid = Application.StartupPath + "\\标书备份\\" + TorveRex.Bizlogic.ComFunction.ReplaceFileName(context.ProjectFileInfo.CurrentProject.GCBH) + "\\" + context.ProjectFileInfo.ProjectName;
                File.WriteAllText(bid + context.BasicDB.FileFilter + "TF", "<TBFile><IsEncrypt>1</IsEncrypt><BiaoDuanNo>BD-01</BiaoDuanNo></TBFile>");

                ((Button)home.Controls.Find("pStepFinish", true)[0]).PerformClick();
                answer.Stop();
                Environment.Exit(0);
            };
            Application.Run(home);
        }
    }
}
