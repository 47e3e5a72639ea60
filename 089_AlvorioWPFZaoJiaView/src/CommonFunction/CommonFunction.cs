// Own code written for the build: the plain conversions, the INI reader and the log that the batch price
// adjustment (Rcjhz/PlZj/AdjustPrice_PlZj) calls under namespace CommonFunction; no part holds them.
// Written from that caller.
using System;
using System.Collections.Generic;
using System.IO;
using Alvorio.WPF.ZaoJia.Common;

namespace CommonFunction
{
    public static class DataConvert
    {
        /// <summary>The text as a decimal; 0 when it is empty or no number.</summary>
        public static decimal DecConvert(string text)
        {
            return text.ToDecimal();
        }

        /// <summary>The text as a decimal rounded to digits places.</summary>
        public static decimal DecConvert(string text, int digits)
        {
            return text.ToDecimal().Round(digits);
        }

        /// <summary>The value as a decimal rounded to digits places.</summary>
        public static decimal DecConvert(decimal value, int digits)
        {
            return value.Round(digits);
        }

        /// <summary>The text as a decimal; 0 when it is empty or no number.</summary>
        public static decimal ConvertToDecimal(this string text)
        {
            return DecConvert(text);
        }

        /// <summary>The value itself (a decimal needs no conversion).</summary>
        public static decimal ConvertToDecimal(this decimal value)
        {
            return value;
        }
    }

    /// <summary>Reads an INI file ([section] lines, key=value lines).</summary>
    public class INIConfig
    {
        private readonly string path;

        public INIConfig(string filePath)
        {
            path = filePath;
        }

        /// <summary>The value of key in section; "" when the file, the section or the key is missing.</summary>
        public string Read(string section, string key)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return "";
            string current = null;
            foreach (string raw in File.ReadAllLines(path))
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
    }

    /// <summary>Named logs: each writes its lines to Log/&lt;name&gt;.log beside the program.</summary>
    public static class RecordLogFactory
    {
        private static readonly Dictionary<string, RecordLogger> logs = new Dictionary<string, RecordLogger>();

        public static RecordLogger GetRecordLogInstance(string name)
        {
            lock (logs)
            {
                RecordLogger log;
                if (!logs.TryGetValue(name, out log))
                    logs[name] = log = new RecordLogger(name);
                return log;
            }
        }
    }

    public class RecordLogger
    {
        private readonly string file;

        public RecordLogger(string name)
        {
            file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", name + ".log");
        }

        /// <summary>Appends one line: time, level and message.</summary>
        public void RecordLog(string level, string message)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.AppendAllText(file, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + level + " " + message + Environment.NewLine);
            }
            catch (IOException)
            {
            }
        }
    }
}
