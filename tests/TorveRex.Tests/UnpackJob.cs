using System;
using System.Linq;
using System.Windows.Forms;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Entity;
using TorveRex.Bizlogic.@global;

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
            TBContext context;
            EpHomeBase home = ChildProgram.StartHome(out context);
            Timer answer = new Timer { Interval = 300 };
            answer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != home && f.Visible);
                if (form == null) return;
                ChildProgram.Print("dialog", form.Text + ": " + string.Join(" ", ChildProgram.Parts(form).OfType<Label>().Select(l => l.Text)));
                ChildProgram.Answer(form, tender, folder);
            };
            home.Shown += (s, e) =>
            {
                answer.Start();
                ChildProgram.Click(ChildProgram.Parts(home).First(p => p.Tag is EpModule && ((EpModule)p.Tag).ModuleCode == "M_ExpZBFile"));
                Environment.Exit(0);
            };
            Application.Run(home);
        }
    }
}
