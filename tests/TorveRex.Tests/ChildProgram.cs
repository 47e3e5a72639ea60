using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Entity;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.EntityPro;

namespace TorveRex.Tests
{
    /// <summary>
    /// The jobs behind the start-up licence check run in this test assembly started as a program of
    /// its own in its output folder, which holds what the program's folder holds (BasicDB.db3, the
    /// area folder with its plug-in), so that folder is Application.StartupPath. Each job prints
    /// name=value lines.
    /// </summary>
    public static class ChildProgram
    {
        [STAThread]
        public static int Main(string[] args)
        {
            try
            {
                switch (args[0])
                {
                    case "home":
                        Home(args[1], args.Length > 3 ? new EpModule { ModuleCode = args[1], AssemblyName_Form = args[2], FullClassName_Form = args[3] } : null);
                        break;
                    case "project":
                        ProjectJob.Run(args[1], args.Length > 2 ? args[2] : "");
                        break;
                    case "unpack": UnpackJob.Run(args[1], args[2]); break;
                    case "menuform": MenuFormJob.Run(args[1], args[2]); break;
                    case "newproject": NewProjectJob.Run(args[1], args[2], args.Length > 3); break;
                    case "billform": BillFormJob.Run(args[1], args[2]); break;
                    case "genbid": GenBidJob.Run(args[1], args[2], args[3]); break;
                    case "upload": UploadJob.Run(args[1], args[2]); break;
                    case "certinfo":
                        CertInfo();
                        break;
                }
                return 0;
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine("error=" + ex);
                return 1;
            }
        }

        /// <summary>
        /// The home window as the program starts it (StartHome); on the window, the desk's tiles are
        /// named and the tile of that code is clicked.
        /// Every window that module opens is named and closed. A module given with its assembly and
        /// class (as the platform's module list gives the quick-menu ones) is opened as it is.
        /// </summary>
        static void Home(string moduleCode, EpModule module)
        {
            TBContext context;
            EpHomeBase home = StartHome(out context);
            Print("area", context.GetType().FullName);
            Print("home", home.GetType().FullName);
            Type registered;
            Print("registered", context.FormTypelst.TryGetValue(moduleCode, out registered) ? registered.FullName : "");
            home.Shown += (s, e) =>
            {
                using (Closer(home, "opened", form => form.Text))
                {
                    if (module == null)
                    {
                        // The desk's tiles (each part of a tile carries its module); the one of
                        // that code is clicked.
                        List<EpModule> tiles = new List<EpModule>();
                        Control tile = null;
                        foreach (Control part in Parts(home))
                        {
                            EpModule item = part.Tag as EpModule;
                            if (item == null || tiles.Contains(item)) continue;
                            tiles.Add(item);
                            Print("tile", item.ModuleName);
                            if (item.ModuleCode == moduleCode) tile = part;
                        }
                        Click(tile);
                    }
                    else
                    {
                        home.OpenCustomForm(module, null);
                    }
                }
                // Closing the window would ask whether to leave.
                Environment.Exit(0);
            };
            Application.Run(home);
        }

        /// <summary>
        /// As Program.Main makes the context and the splash, then what the splash does once the licence
        /// check has passed (its plug-in scan and the choice of the home window), then Program.Main's
        /// start of that window (no project file; Application.Run is the caller's).
        /// </summary>
        internal static EpHomeBase StartHome(out TBContext context)
        {
            Application.EnableVisualStyles();
            context = TBContext.CreateInstance();
            if (BasicDB.Instance.AdvancedEdition)
            {
                AdvanceTBGlobalInfo.InitAdvTBGlobalInfo();
            }
            frmScreen screen = TBContext.Instance.GetExtType<frmScreen>();
            screen.TBContext = context;
            typeof(frmScreen).GetMethod("LoadPlugIns", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, null);
            typeof(frmScreen).GetMethod("SetMainFormInstance", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, null);
            dynamic mainForm = typeof(frmScreen).Assembly.GetType("TorveRex.Program").GetField("MainForm", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            mainForm.CurrentProjectPath = "";
            mainForm.TBContext = context;
            return (EpHomeBase)mainForm;
        }

        /// <summary>Every half second, each window open beside the home window is printed (name=value of it) and closed.</summary>
        internal static Timer Closer(Form home, string name, Func<Form, object> value)
        {
            Timer closer = new Timer { Interval = 500 };
            closer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form == home) continue;
                    Print(name, value(form));
                    form.Close();
                }
            };
            closer.Start();
            return closer;
        }

        /// <summary>A left click on a part of the window (a desk tile's part carries its module).</summary>
        internal static void Click(Control part)
        {
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(part, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
        }

        /// <summary>
        /// Answers a dialog as a user would: the file typed into an open dialog's name box, the folder
        /// given to a folder dialog (its tree reaches no folder outside the desktop here), then its OK
        /// (a window without one is closed).
        /// </summary>
        internal static void Answer(Form dialog, string file, string folder)
        {
            object owner = dialog.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dialog);
            if (owner is FileDialog) ((Control)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner)).Text = file;
            if (owner is FolderBrowserDialog) ((FolderBrowserDialog)owner).SelectedPath = folder;
            IButtonControl ok = dialog.AcceptButton ?? Parts(dialog).OfType<IButtonControl>().FirstOrDefault(b => b.DialogResult == DialogResult.OK);
            if (ok != null) ok.PerformClick();
            else dialog.Close();
        }

        /// <summary>
        /// The program's CA tasks ask the CA helper through ZtbCaExternalProxy, which runs
        /// StartupPath\IxviTo\IxviTo.exe: the key's serial number and unit name (CA type 0, the suite's own).
        /// </summary>
        static void CertInfo()
        {
            CaCerInfo info = new ZtbCaExternalProxy().GetCertInfo(0, "", "GetCertSN★GetCertUnitName");
            Print("CertSN", info.CertSN);
            Print("CertUnitName", info.CertUnitName);
        }

        internal static IEnumerable<Control> Parts(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control part in Parts(child)) yield return part;
            }
        }

        /// <summary>The deepest visible control at the middle of the control (GetChildAtPoint from it down): what is seen there.</summary>
        internal static Control Seen(Control control)
        {
            System.Drawing.Point middle = control.PointToScreen(new System.Drawing.Point(control.ClientSize.Width / 2, control.ClientSize.Height / 2));
            for (Control child; (child = control.GetChildAtPoint(control.PointToClient(middle), GetChildAtPointSkip.Invisible)) != null;) control = child;
            return control;
        }

        internal static void Print(string name, object value)
        {
            Console.Out.WriteLine(name + "=" + Convert.ToString(value).Replace("\r", "").Replace("\n", " "));
            Console.Out.Flush();
        }

        /// <summary>Runs a job in a new process of this assembly; its printed values (a name printed more than once: the values joined by '|').</summary>
        public static Dictionary<string, string> Run(params string[] args)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string exe = Path.Combine(dir, Path.GetFileName(typeof(ChildProgram).Assembly.Location));
            // MONO_IOMAP maps "<folder>\Icon\投标.png" for File.Exists, but GDI+ (Image.FromFile in the
            // splash's and frmAbout's constructors) opens the name as it is: the pictures are given under
            // those names too.
            string[] pictures = { "Icon\\投标.png", "skin\\aboutBg.png" };
            foreach (string picture in pictures)
            {
                File.Copy(Path.Combine(dir, picture.Replace('\\', '/')), dir.TrimEnd('/') + "\\" + picture, true);
            }
            // The jobs that end by showing a file or folder in Explorer (解开, 生成) find the stand-in in
            // stubs/Explorer on PATH, as the program is started.
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", Path.Combine(StartTests.RepoRoot(), "stubs", "Explorer") + ":" + path);
            try
            {
                return TestShared.ChildRun.Run(exe, dir, args);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                foreach (string picture in pictures)
                {
                    File.Delete(dir.TrimEnd('/') + "\\" + picture);
                }
            }
        }
    }
}
