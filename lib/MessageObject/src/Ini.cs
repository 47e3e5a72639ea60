// MessageObject's ini file of the detection tools (095, 097): [section] key=value lines in the
// file "config.ini" beside the program. Read and written here in managed code, the same text the
// Windows profile functions write.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MessageObject
{
    public class Ini
    {
        private readonly string path;

        public Ini()
        {
            path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.ini");
        }

        public string GetValue(string section, string key)
        {
            if (!File.Exists(path))
                return "";
            string current = null;
            foreach (string raw in File.ReadAllLines(path, Encoding.Default))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }
                int eq = line.IndexOf('=');
                if (eq > 0 && string.Equals(current, section, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(eq + 1).Trim();
            }
            return "";
        }

        /// <summary>Sets key in section, adding the section or key when missing.</summary>
        public void SetValue(string section, string key, string value)
        {
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.Default)) : new List<string>();
            string entry = key + "=" + (value ?? "").Replace("\r", "").Replace("\n", "");
            int sectionLine = -1;
            int end = lines.Count;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    if (sectionLine >= 0)
                    {
                        end = i;
                        break;
                    }
                    if (string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase))
                        sectionLine = i;
                    continue;
                }
                int eq = line.IndexOf('=');
                if (sectionLine >= 0 && eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    lines[i] = entry;
                    File.WriteAllLines(path, lines.ToArray(), Encoding.Default);
                    return;
                }
            }
            if (sectionLine < 0)
            {
                lines.Add("[" + section + "]");
                lines.Add(entry);
            }
            else
            {
                lines.Insert(end, entry);
            }
            File.WriteAllLines(path, lines.ToArray(), Encoding.Default);
        }
    }
}
