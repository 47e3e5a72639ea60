// Written for TorveRex.Bizlogic: FileViewHistory, the list of bid files viewed (081
// FileViewControl adds the file it opened with the time; FileViewHistoryControl lists them newest first
// and drops one). Kept, as ProHistory, in the program's "History" folder: FileViewHistory.txt, one
// "path★time" per line, oldest first.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace TorveRex.Bizlogic.Profile
{
    public class FileViewHistory
    {
        static string FilePath
        {
            get { return Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "History"), "FileViewHistory.txt"); }
        }

        static List<string> ReadLines()
        {
            return File.Exists(FilePath) ? File.ReadAllLines(FilePath, Encoding.UTF8).Where(l => l.Length > 0).ToList() : new List<string>();
        }

        static void WriteLines(List<string> lines)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllLines(FilePath, lines.ToArray(), Encoding.UTF8);
        }

        static bool IsOf(string line, string path)
        {
            return string.Equals(line.Split('★')[0], path, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The files viewed, "path★time", oldest first.</summary>
        public string[] ShowHistory()
        {
            return ReadLines().ToArray();
        }

        /// <summary>Adds a viewed file as the newest entry (an earlier entry of it is replaced).</summary>
        public void InsertHistory(string path, string time)
        {
            if (string.IsNullOrEmpty(path)) return;
            List<string> lines = ReadLines();
            lines.RemoveAll(l => IsOf(l, path));
            lines.Add(path + "★" + time);
            WriteLines(lines);
        }

        /// <summary>Drops a file from the list.</summary>
        public void RemoveHistory(string path)
        {
            List<string> lines = ReadLines();
            if (lines.RemoveAll(l => IsOf(l, path)) > 0)
            {
                WriteLines(lines);
            }
        }
    }
}
