using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Entity;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Tests
{
    /// <summary>
    /// Behind the licence check (as ChildProgram's home job starts the home window), the desk's tile 新建工程
    /// is clicked and the form it opens is used as a user would: 浏览 (the tender file typed into the open
    /// dialog), 选择保存位置 (the folder chosen in the folder dialog), then 新建, the project name first
    /// cleared when asked. Every other window is printed and answered; then the home window's work area.
    /// </summary>
    public static class NewProjectJob
    {
        public static void Run(string tender, string folder, bool clearName)
        {
            TBContext context;
            EpHomeBase home = ChildProgram.StartHome(out context);
            int step = 0;
            bool warned = false;
            Timer answer = new Timer { Interval = 300 };
            answer.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != home && f.Visible);
                if (top is LorroLin.frmNew)
                {
                    if (step < 3)
                    {
                        Button button = (Button)ChildProgram.Parts(top).First(p => p is Button && p.Text == new[] { "浏览", "选择保存位置", "新建" }[step]);
                        if (step++ == 2)
                        {
                            TextBox name = (TextBox)typeof(LorroLin.frmNew).GetField("txtPrjName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(top);
                            ChildProgram.Print("name", name.Text);
                            ChildProgram.Print("enabled", button.Enabled);
                            if (clearName) name.Text = "";
                        }
                        // Clicked once this tick has returned, so that the ticks answer the dialogs it opens.
                        top.BeginInvoke((Action)button.PerformClick);
                    }
                    else if (warned) top.Close();
                    return;
                }
                if (top == null) return;
                ChildProgram.Print("dialog", top.Text);
                foreach (Control part in ChildProgram.Parts(top).Where(p => p.Name == "lblInfo"))
                {
                    ChildProgram.Print("message", part.Text);
                    warned = true;
                }
                ChildProgram.Answer(top, tender, folder);
            };
            home.Shown += (s, e) =>
            {
                answer.Start();
                ChildProgram.Click(ChildProgram.Parts(home).First(p => p.Tag is EpModule && ((EpModule)p.Tag).ModuleCode == "M_NewFile"));
                answer.Stop();
                BaseForm work = (BaseForm)home.GetType().GetField("CurrentMainForm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(home);
                ChildProgram.Print("work", work == null ? "" : work.GetType().FullName + " " + ((LorroLin.MainForm)work).ProjectFile);
                foreach (string file in Directory.GetFiles(folder)) ChildProgram.Print("file", Path.GetFileName(file));
                if (context.IsOpened)
                {
                    foreach (DataRowView node in context.ProjectFileInfo.ExecuteDataView("select FileName from TBFileForm")) ChildProgram.Print("node", node["FileName"]);
                }
                Environment.Exit(0);
            };
            Application.Run(home);
        }
    }
}
