using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Entity;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.EntityPro;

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
            TBContext context = TBContext.CreateInstance();
            if (BasicDB.Instance.AdvancedEdition) AdvanceTBGlobalInfo.InitAdvTBGlobalInfo();
            frmScreen screen = TBContext.Instance.GetExtType<frmScreen>();
            screen.TBContext = context;
            typeof(frmScreen).GetMethod("LoadPlugIns", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, null);
            typeof(frmScreen).GetMethod("SetMainFormInstance", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, null);
            dynamic mainForm = typeof(frmScreen).Assembly.GetType("TorveRex.Program").GetField("MainForm", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            mainForm.CurrentProjectPath = "";
            mainForm.TBContext = context;
            EpHomeBase home = mainForm;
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
                        Button button = (Button)Parts(top).First(p => p is Button && p.Text == new[] { "浏览", "选择保存位置", "新建" }[step]);
                        if (step++ == 2)
                        {
                            TextBox name = (TextBox)typeof(LorroLin.frmNew).GetField("txtPrjName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(top);
                            Print("name", name.Text);
                            Print("enabled", button.Enabled);
                            if (clearName) name.Text = "";
                        }
                        // Clicked once this tick has returned, so that the ticks answer the dialogs it opens.
                        top.BeginInvoke((Action)button.PerformClick);
                    }
                    else if (warned) top.Close();
                    return;
                }
                if (top == null) return;
                List<Control> parts = Parts(top);
                Print("dialog", top.Text);
                // The file typed into the open dialog's name box; the folder dialog given its path.
                object dialog = top.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(top);
                if (dialog is FileDialog) ((Control)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = tender;
                if (dialog is FolderBrowserDialog) ((FolderBrowserDialog)dialog).SelectedPath = folder;
                foreach (Control part in parts.Where(p => p.Name == "lblInfo"))
                {
                    Print("message", part.Text);
                    warned = true;
                }
                IButtonControl ok = top.AcceptButton ?? parts.OfType<IButtonControl>().FirstOrDefault(b => b.DialogResult == DialogResult.OK);
                if (ok != null) ok.PerformClick();
                else top.Close();
            };
            home.Shown += (s, e) =>
            {
                answer.Start();
                Control tile = Parts(home).First(p => p.Tag is EpModule && ((EpModule)p.Tag).ModuleCode == "M_NewFile");
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tile, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
                answer.Stop();
                BaseForm work = (BaseForm)home.GetType().GetField("CurrentMainForm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(home);
                Print("work", work == null ? "" : work.GetType().FullName + " " + ((LorroLin.MainForm)work).ProjectFile);
                foreach (string file in Directory.GetFiles(folder)) Print("file", Path.GetFileName(file));
                if (context.IsOpened)
                {
                    foreach (DataRowView node in context.ProjectFileInfo.ExecuteDataView("select FileName from TBFileForm")) Print("node", node["FileName"]);
                }
                Environment.Exit(0);
            };
            Application.Run(home);
        }

        static List<Control> Parts(Control parent)
        {
            List<Control> parts = new List<Control>();
            foreach (Control child in parent.Controls)
            {
                parts.Add(child);
                parts.AddRange(Parts(child));
            }
            return parts;
        }

        static void Print(string name, object value)
        {
            Console.Out.WriteLine(name + "=" + Convert.ToString(value).Replace("\r", "").Replace("\n", " "));
            Console.Out.Flush();
        }
    }
}
