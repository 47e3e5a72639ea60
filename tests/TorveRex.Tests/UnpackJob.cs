using System;
using System.Collections.Generic;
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
    /// Behind the licence check (as ChildProgram's home job starts the home window), the desk's tile
    /// 解开招标文件 is clicked and the dialogs it opens are answered as a user would: the tender file typed
    /// into the open dialog, the folder chosen in the folder dialog, OK on the message; each dialog's
    /// title and text are printed.
    /// </summary>
    public static class UnpackJob
    {
        public static void Run(string tender, string folder)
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
            Timer answer = new Timer { Interval = 300 };
            answer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != home && f.Visible);
                if (form == null) return;
                List<Control> parts = Parts(form);
                Print("dialog", form.Text + ": " + string.Join(" ", parts.OfType<Label>().Select(l => l.Text)));
                // The file typed into the open dialog's name box; the folder dialog given its path (its
                // tree reaches no folder outside the desktop here).
                object dialog = form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form);
                if (dialog is FileDialog) ((Control)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = tender;
                if (dialog is FolderBrowserDialog) ((FolderBrowserDialog)dialog).SelectedPath = folder;
                (form.AcceptButton ?? parts.OfType<IButtonControl>().First(b => b.DialogResult == DialogResult.OK)).PerformClick();
            };
            home.Shown += (s, e) =>
            {
                answer.Start();
                foreach (Control part in Parts(home))
                {
                    EpModule item = part.Tag as EpModule;
                    if (item == null || item.ModuleCode != "M_ExpZBFile") continue;
                    typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(part, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
                    break;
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
