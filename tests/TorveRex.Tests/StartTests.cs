using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

// The tests start windows on one display: StartTests counts them, so they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TorveRex.Tests
{
    /// <summary>
    /// The program started as a user starts it (mono TorveRex.exe, no arguments) on the test run's
    /// display, from a fresh install state: Program.Main registers the file types, reads BasicDB.db3,
    /// shows the splash frmScreen, whose start-up checks end at the licence check (the area 山西新点
    /// asks for no dongle, and the tool's expiry date in BasicDB.db3 is past).
    /// </summary>
    public class StartTests
    {
        /// <summary>A top-level window on the display: its name and size.</summary>
        class Window
        {
            public string Name;
            public int Width;
            public int Height;
        }

        internal static string RepoRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "All.slnx")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            return dir;
        }

        /// <summary>
        /// A fresh install under work for the program folder bin: the program folder reached as work/app through a
        /// link (so that the backslash paths the program builds from it can be given as real names too), this run's
        /// Windows folder (SystemRoot) and user folder, and a machine registry as a fresh Windows has it
        /// (HKCR\CLSID exists: Install adds its key under it). Answers the program folder.
        /// </summary>
        internal static string NewInstall(string bin, string work)
        {
            Directory.CreateDirectory(Path.Combine(work, "Windows", "SysWOW64"));
            Directory.CreateDirectory(Path.Combine(work, "Windows", "System32"));
            Directory.CreateDirectory(Path.Combine(work, "home"));
            Directory.CreateDirectory(Path.Combine(work, "registry", "ClassesRoot", "clsid"));
            string app = Path.Combine(work, "app");
            Process.Start("ln", "-s \"" + bin + "\" \"" + app + "\"").WaitForExit();
            return app;
        }

        /// <summary>The start of the program of that install with the argument ("" for none), on its Windows folder,
        /// user folder and registry; regsvr32 (Install registers two COM libraries with it) is the stand-in in
        /// stubs/regsvr32.</summary>
        internal static ProcessStartInfo ProgramStart(string work, string argument)
        {
            string app = Path.Combine(work, "app");
            ProcessStartInfo psi = new ProcessStartInfo("mono", ("\"" + Path.Combine(app, "TorveRex.exe") + "\" " + argument).TrimEnd())
            {
                UseShellExecute = false,
                WorkingDirectory = app
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(work, "registry");
            psi.EnvironmentVariables["HOME"] = Path.Combine(work, "home");
            psi.EnvironmentVariables["SystemRoot"] = Path.Combine(work, "Windows");
            psi.EnvironmentVariables["PATH"] = Path.Combine(RepoRoot(), "stubs", "regsvr32") + ":" + Environment.GetEnvironmentVariable("PATH");
            return psi;
        }

        /// <summary>The top-level windows on the display (xwininfo); Name is "" for a window without one.</summary>
        static List<Window> TopWindows()
        {
            List<Window> windows = new List<Window>();
            ProcessStartInfo psi = new ProcessStartInfo("xwininfo", "-root -children")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (Process p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                foreach (Match m in Regex.Matches(output, "0x[0-9a-f]+ (?:\"(.*)\"|\\(has no name\\)): \\(.*\\)\\s+(\\d+)x(\\d+)"))
                {
                    windows.Add(new Window { Name = m.Groups[1].Value, Width = int.Parse(m.Groups[2].Value), Height = int.Parse(m.Groups[3].Value) });
                }
            }
            return windows;
        }

        [Fact]
        public void FirstStart_SplashStopsAtTheToolsPastExpiryDate()
        {
            string bin = Path.Combine(RepoRoot(), "080_TorveRex", "bin", "Debug");
            string work = Path.Combine(Path.GetTempPath(), "TorveRexStart-" + Guid.NewGuid().ToString("N"));
            string app = NewInstall(bin, work);
            // MONO_IOMAP maps "<app>\Icon\投标.png" for File.Exists, but GDI+ (Image.FromFile in the
            // splash's constructor) opens the name as it is: the picture is given under that name too.
            Process.Start("cp", "\"" + Path.Combine(bin, "Icon", "投标.png") + "\" \"" + app + "\\Icon\\投标.png\"").WaitForExit();
            ProcessStartInfo psi = ProgramStart(work, "");

            // The program's log (log4net, log\yyyyMMdd.log in the program folder): only what this run adds.
            string logFile = Path.Combine(bin, "log", DateTime.Now.ToString("yyyyMMdd") + ".log");
            long logStart = File.Exists(logFile) ? new FileInfo(logFile).Length : 0;

            // The splash: 720x470, named after BasicDB's ProjectName. The message box (500x254)
            // over it is the refusal: the tool's expiry date in BasicDB.db3 is past.
            Predicate<Window> splash = w => w.Name == "投标工程" && w.Width == 720 && w.Height == 470;
            Predicate<Window> messageBox = w => w.Width == 500 && w.Height == 254;
            List<Window> seen = new List<Window>();
            Process program = Process.Start(psi);
            try
            {
                DateTime end = DateTime.Now.AddSeconds(90);
                while (DateTime.Now < end && !program.HasExited)
                {
                    Thread.Sleep(1000);
                    seen = TopWindows();
                    if (seen.Exists(splash) && seen.Exists(messageBox))
                    {
                        break;
                    }
                }
                // The program waits for the user's answer: it must still be running.
                Thread.Sleep(2000);
                seen = TopWindows();
                Assert.False(program.HasExited, "the program ended");
            }
            finally
            {
                if (!program.HasExited)
                {
                    program.Kill();
                }
                program.WaitForExit();
                // rm does not follow the link into the program folder.
                Process.Start("rm", "-rf \"" + work + "\"").WaitForExit();
            }

            string names = string.Join(", ", seen.ConvertAll(w => "\"" + w.Name + "\" " + w.Width + "x" + w.Height));
            Assert.True(seen.Exists(splash), names);
            Assert.True(seen.Exists(messageBox), names);
            // The main window (frmHomePro) carries the same name: the splash is the only window of that name.
            Assert.Single(seen.FindAll(w => w.Name == "投标工程"));
            string log;
            using (FileStream fs = new FileStream(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                fs.Seek(logStart, SeekOrigin.Begin);
                log = new StreamReader(fs).ReadToEnd();
            }
            Assert.Contains("启动", log);
            Assert.DoesNotContain("启动出错", log);
        }
    }
}
