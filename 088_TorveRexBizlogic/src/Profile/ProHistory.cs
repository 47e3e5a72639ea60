// Written for TorveRex.Bizlogic: ProHistory, the history lists of the home desks (080, 081,
// 061): the project files opened (ShowHistory lists them oldest first, the desks read it from the
// end; RemoveHistory drops one) and the files and folders the user pinned (CommonHistory: path and
// kind "文件"/"文件夹", newest first). Kept, like ProPlatformHistory, as text files in the program's
// "History" folder: ProjectHistory.txt (a path per line) and CommonHistory.txt (path TAB kind).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace TorveRex.Bizlogic.Profile
{
    public class ProHistory
    {
        static string Folder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "History"); }
        }

        static List<string> ReadLines(string name)
        {
            string file = Path.Combine(Folder, name);
            return File.Exists(file) ? File.ReadAllLines(file, Encoding.UTF8).Where(l => l.Length > 0).ToList() : new List<string>();
        }

        static void WriteLines(string name, IEnumerable<string> lines)
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllLines(Path.Combine(Folder, name), lines.ToArray(), Encoding.UTF8);
        }

        /// <summary>Project files opened, oldest first.</summary>
        public string[] ShowHistory()
        {
            return ReadLines("ProjectHistory.txt").ToArray();
        }

        /// <summary>Adds a project file opened as the newest (an earlier entry of it is dropped).</summary>
        public void InsertHistory(string filePath)
        {
            List<string> lines = ReadLines("ProjectHistory.txt");
            lines.RemoveAll(l => string.Equals(l, filePath, StringComparison.OrdinalIgnoreCase));
            lines.Add(filePath);
            WriteLines("ProjectHistory.txt", lines);
        }

        /// <summary>Empties the list of project files opened (081 FrmViewProject's "clear history").</summary>
        public void TruncateHistroy()
        {
            WriteLines("ProjectHistory.txt", new string[0]);
        }

        /// <summary>Drops a project file from the list.</summary>
        public void RemoveHistory(string filePath)
        {
            List<string> lines = ReadLines("ProjectHistory.txt");
            if (lines.RemoveAll(l => string.Equals(l, filePath, StringComparison.OrdinalIgnoreCase)) > 0)
            {
                WriteLines("ProjectHistory.txt", lines);
            }
        }

        /// <summary>Pinned files and folders, newest first: path → kind.</summary>
        public Dictionary<string, string> ShowCommonHistory()
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (string line in ReadLines("CommonHistory.txt"))
            {
                string[] parts = line.Split('\t');
                if (!result.ContainsKey(parts[0]))
                {
                    result.Add(parts[0], parts.Length > 1 ? parts[1] : "");
                }
            }
            return result;
        }

        /// <summary>Pins a file or folder (first in the list; an earlier entry of it is replaced).</summary>
        public void InsertCommonHistory(string path, string kind)
        {
            if (string.IsNullOrEmpty(path)) return;
            List<string> lines = ReadLines("CommonHistory.txt");
            lines.RemoveAll(l => string.Equals(l.Split('\t')[0], path, StringComparison.OrdinalIgnoreCase));
            lines.Insert(0, path + "\t" + kind);
            WriteLines("CommonHistory.txt", lines);
        }

        public void RemoveCommonHistory(string path)
        {
            List<string> lines = ReadLines("CommonHistory.txt");
            if (lines.RemoveAll(l => string.Equals(l.Split('\t')[0], path, StringComparison.OrdinalIgnoreCase)) > 0)
            {
                WriteLines("CommonHistory.txt", lines);
            }
        }
    }
}
