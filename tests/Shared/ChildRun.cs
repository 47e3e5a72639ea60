// Test helper, linked into the test programs that run a job in a new process of their own assembly (so that the
// job's Application.StartupPath is a program folder): starts "mono <exe> <args>" in a folder, with MONO_IOMAP=all,
// and reads the name=value lines the job prints (a name printed more than once: the values joined by '|').
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace TestShared
{
    internal static class ChildRun
    {
        internal static Dictionary<string, string> Run(string exe, string folder, IEnumerable<string> args)
        {
            StringBuilder arguments = new StringBuilder("\"" + exe + "\"");
            foreach (string arg in args) arguments.Append(" \"" + arg + "\"");
            ProcessStartInfo start = new ProcessStartInfo("mono", arguments.ToString())
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8,
                WorkingDirectory = folder
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            Dictionary<string, string> values = new Dictionary<string, string>();
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                string errors = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0) throw new Exception(output + errors);
                foreach (string line in output.Split('\n'))
                {
                    int eq = line.IndexOf('=');
                    if (eq <= 0) continue;
                    string name = line.Substring(0, eq), value = line.Substring(eq + 1).TrimEnd('\r');
                    values[name] = values.ContainsKey(name) ? values[name] + "|" + value : value;
                }
            }
            return values;
        }
    }
}
