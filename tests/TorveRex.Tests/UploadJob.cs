using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlvorioWinLib.Common.BaseForm;
using TorveRex.Bizlogic.@global;
using TorveRex.UI.GenBiaoShu;

namespace TorveRex.Tests
{
    /// <summary>
    /// The job "upload &lt;project&gt;": the project opened as ProjectJob opens it, its node 生成投标文件 chosen
    /// (019's GenTouBiaoFile). The files 019's 生成 and 查看 write are put where they write them (the
    /// unencrypted and encrypted bid in StartupPath\标书备份\&lt;GCBH&gt;\, the preview in TemplateSavaPath), and
    /// 019's StepGen is asked whether it finds the bid made. Then 完成: on the upload form its file boxes are
    /// printed, 预览投标文件 and 上传投标文件 are clicked; the preview's file and each message are printed.
    /// </summary>
    public static class UploadJob
    {
        public static void Run(string file)
        {
            TBContext context;
            EpHomeBase home = ChildProgram.StartHome(out context);
            ((dynamic)home).CurrentProjectPath = file;
            int step = 0;
            Timer answer = new Timer { Interval = 300 };
            answer.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != home && f.Visible && !f.GetType().Name.StartsWith("frmProcess"));
                if (top == null) return;
                if (top is TBFileUpload)
                {
                    if (step == 0)
                    {
                        ChildProgram.Print("unjmfile", top.Controls.Find("txtUnJMFile", true)[0].Text);
                        ChildProgram.Print("jmfile", top.Controls.Find("txtJMFile", true)[0].Text);
                    }
                    if (step < 2)
                    {
                        Button button = (Button)top.Controls.Find(new[] { "panPrintFile", "panUploadBS" }[step++], true)[0];
                        // Clicked once this tick has returned, so that the ticks answer the windows it opens.
                        top.BeginInvoke((Action)button.PerformClick);
                    }
                    else top.Close();
                    return;
                }
                if (top is TorveRex.UI.frmViewPDF) ChildProgram.Print("preview", ((TorveRex.UI.frmViewPDF)top).FilePath);
                else
                {
                    Control[] info = top.Controls.Find("lblInfo", true);
                    ChildProgram.Print("message", info.Length > 0 ? info[0].Text : top.Text);
                }
                top.Close();
            };
            // The area's tip on opening the project is answered too.
            answer.Start();
            home.Shown += (s, e) =>
            {
                TreeView tree = (TreeView)home.Controls.Find("tvNodes", true)[0];
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "生成投标文件");
                BaseForm work = (BaseForm)home.GetType().GetField("CurrentMainForm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(home);
                GenTouBiaoFile gen = (GenTouBiaoFile)typeof(LorroLin.MainForm).GetField("nodeForm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(work);
                ChildProgram.Print("gen", gen.GetType().FullName);

                string dir = Application.StartupPath + "\\标书备份\\" + TorveRex.Bizlogic.ComFunction.ReplaceFileName(context.ProjectFileInfo.CurrentProject.GCBH);
                Directory.CreateDirectory(dir);
                string name = dir + "\\" + context.ProjectFileInfo.ProjectName;
                string unjm = name + "(不加密)" + context.BasicDB.FileFilter.Replace(".", ".n") + "TF";
                File.WriteAllText(unjm, "<TBFile><BiaoDuanNo>BD-01</BiaoDuanNo></TBFile>");
                File.WriteAllText(name + context.BasicDB.FileFilter + "TF", "<TBFile><IsEncrypt>1</IsEncrypt><BiaoDuanNo>BD-01</BiaoDuanNo></TBFile>");
                Directory.CreateDirectory(context.TemplateSavaPath);
                File.WriteAllText(context.TemplateSavaPath + "投标文件(预览).pdf", "%PDF-1.4");
                ChildProgram.Print("written", unjm);
                ChildProgram.Print("generated", !gen.StepGen(0));

                ((Button)home.Controls.Find("pStepFinish", true)[0]).PerformClick();
                answer.Stop();
                Environment.Exit(0);
            };
            Application.Run(home);
        }
    }
}
