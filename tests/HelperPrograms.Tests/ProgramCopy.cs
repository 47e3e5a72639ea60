using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace HelperPrograms.Tests
{
    /// <summary>
    /// A fresh copy of a built helper program's folder, started under Mono as the README starts it
    /// (a separate process: the test host keeps running past exceptions that end a program).
    /// </summary>
    internal static class ProgramCopy
    {
        public static string Make(string part)
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "All.slnx"))) dir = dir.Parent;
            string target = Path.Combine(Path.GetTempPath(), "helperprograms-bin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(target);
            foreach (string f in Directory.GetFiles(Path.Combine(dir.FullName, part, "bin", "Debug")))
                File.Copy(f, Path.Combine(target, Path.GetFileName(f)), true);
            return target;
        }

        public static Process Start(string dir, string exe, string args)
        {
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, exe) + "\" " + args)
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            var p = Process.Start(psi);
            p.OutputDataReceived += (s, e) => { };
            p.ErrorDataReceived += (s, e) => { };
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            return p;
        }

        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
