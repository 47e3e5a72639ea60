using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using TorveRex;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>
    /// 001's splash scan (frmScreen.LoadPlugIns), run as the start runs it once the licence check has passed (as
    /// tests/TorveRex.Tests ChildProgram does): the Alvorio*.dll of the program's folder and of its area folder
    /// register their forms under their [TBUI] keys in TBContext.FormTypelst, which the home window opens modules from.
    /// </summary>
    public class AreaPluginScanTests
    {
        [Fact]
        public void Splash_scan_registers_the_Alvorio_plugins_forms_with_the_area_folders_last()
        {
            Dictionary<string, string> registered = ScanProgram.Run();

            // The area folder (山西新点, BasicDB.db3's area) is scanned after the program's folder: its plug-in's
            // bill form holds "3", which other plug-ins replace too.
            Assert.Equal(typeof(TorveRex.UI.DQBiaoKai.frmXMLQD).FullName, registered["3"]);
            // 061's TBYLBFrm takes "19" without ReplaceBZB; 023's, 024's and 033's set it, so one of theirs holds the
            // key whichever DLL is scanned first.
            Assert.Contains(registered["19"], new[] { typeof(TorveRex.UI.FenreVik.TBYLBFrm).FullName, typeof(TorveRex.UI.TellaFen.TBYLBFrm).FullName, typeof(TorveRex.UI.MibeZo.TBYLBFrm).FullName });
            // The base UI (TorveRex.UI.dll, in the folder too) is not an Alvorio*.dll: its forms are not taken.
            Assert.False(registered.ContainsKey("-188"));
        }
    }

    /// <summary>
    /// This test assembly started as a program of its own in a folder that holds what the program's folder holds
    /// (BasicDB.db3, the area folder with its plug-in, the plug-ins), so that folder is Application.StartupPath: it
    /// makes the context and the splash as Program.Main does, runs the splash's scan and prints each registered key=type
    /// (given "upload", an address and a bid file: 022's upload job instead, Part022Tests.Upload; given "dqinfo" and an
    /// area: 033's zone-information update instead, without the scan, Part033Tests.ZoneInfo).
    /// </summary>
    public static class ScanProgram
    {
        [STAThread]
        public static int Main(string[] args)
        {
            try
            {
                if (args.Length == 2 && args[0] == "dqinfo")
                {
                    Part033Tests.ZoneInfo(args[1]);
                    return 0;
                }
                TBContext context = TBContext.CreateInstance();
                using (frmScreen screen = TBContext.Instance.GetExtType<frmScreen>())
                {
                    screen.TBContext = context;
                    typeof(frmScreen).GetMethod("LoadPlugIns", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, null);
                }
                if (args.Length == 3 && args[0] == "upload")
                {
                    Part022Tests.Upload(args[1], args[2]);
                    return 0;
                }
                foreach (KeyValuePair<string, Type> entry in context.FormTypelst)
                {
                    Console.Out.WriteLine(entry.Key + "=" + entry.Value.FullName);
                }
                return 0;
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine("error=" + ex);
                return 1;
            }
        }

        static void Shell(string command)
        {
            Process.Start(new ProcessStartInfo("/bin/sh", "-c \"" + command.Replace("\"", "\\\"") + "\"") { UseShellExecute = false }).WaitForExit();
        }

        /// <summary>Runs this program in such a folder; its printed values (a name printed more than once: the values joined by '|').</summary>
        internal static Dictionary<string, string> Run(params string[] args)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
            string work = Path.Combine(Path.GetTempPath(), "scan-" + Guid.NewGuid().ToString("N"));
            string app = Path.Combine(work, "app");
            Directory.CreateDirectory(app);
            // The program's folder: links to this output folder's files, less 017's theme DLL (TorveRex.Resource),
            // which belongs to an installation of another theme than BasicDB.db3's. MONO_IOMAP maps
            // "<folder>\Icon\投标.png" for File.Exists, but GDI+ (Image.FromFile in the splash's constructor) opens the
            // name as it is: the picture is given under that name too. (Through the shell: this run's own file calls
            // would map the names.)
            Shell("ln -s '" + bin + "'/* '" + app + "'/ && rm '" + app + "/TorveRex.Resource.dll' && cp '" + bin + "/Icon/投标.png' '" + app + "\\Icon\\投标.png'");
            try
            {
                return TestShared.ChildRun.Run(Path.Combine(app, Path.GetFileName(typeof(ScanProgram).Assembly.Location)), app, args);
            }
            finally
            {
                // rm does not follow the links into the output folder.
                Shell("rm -rf '" + work + "'");
            }
        }
    }
}
