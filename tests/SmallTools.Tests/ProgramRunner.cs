using System;
using System.Diagnostics;
using System.IO;

namespace SmallTools.Tests
{
    /// <summary>Copies a built program into a fresh folder and runs it under Mono there.</summary>
    static class ProgramRunner
    {
        public static string PartBin(string part)
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "All.slnx"))) dir = dir.Parent;
            return Path.Combine(dir.FullName, part, "bin", "Debug");
        }

        public static string CopyTo(string part, string target)
        {
            Directory.CreateDirectory(target);
            foreach (var f in Directory.GetFiles(PartBin(part)))
                File.Copy(f, Path.Combine(target, Path.GetFileName(f)), true);
            return target;
        }

        public static int Run(string exe, string workDir, string args = "", bool iomap = true)
        {
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
            {
                WorkingDirectory = workDir,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            if (iomap) psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var p = Process.Start(psi))
            {
                p.StandardInput.Write("\n");
                p.StandardInput.Close();
                p.StandardOutput.ReadToEnd();
                p.StandardError.ReadToEnd();
                p.WaitForExit(60000);
                return p.ExitCode;
            }
        }

        public static string NewDir()
        {
            var d = Path.Combine(Path.GetTempPath(), "smalltools-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }
    }
}
