// Written for TorveRex.Bizlogic: the history of the tender platforms the user chose, and the
// platform of the last environment check. Written from the callers (the platform-choice pages of 081,
// the home desks, the splash, the detection forms). Kept as text files in the program's
// "History" folder, newest entry first: PlatformHistory.txt (one entry per line),
// GolobalPlatformHistory.txt (name TAB platform guid per line), LastCheckPlatform.txt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using TorveRex.Bizlogic.Entities;

namespace TorveRex.Bizlogic.Profile
{
    public class ProPlatformHistory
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

        /// <summary>Entries of the platforms opened, newest first.</summary>
        public string[] ShowHistory()
        {
            return ReadLines("PlatformHistory.txt").ToArray();
        }

        /// <summary>Puts an entry first (an equal earlier entry is removed).</summary>
        public void InsertHistory(string info)
        {
            if (string.IsNullOrEmpty(info)) return;
            List<string> lines = ReadLines("PlatformHistory.txt");
            lines.Remove(info);
            lines.Insert(0, info);
            WriteLines("PlatformHistory.txt", lines);
        }

        /// <summary>Platforms chosen, newest first: name → platform guid.</summary>
        public Dictionary<string, string> ShowGolobalPlatformHistory()
        {
            Dictionary<string, string> items = new Dictionary<string, string>();
            foreach (string line in ReadLines("GolobalPlatformHistory.txt"))
            {
                string[] parts = line.Split('\t');
                if (parts.Length == 2 && !items.ContainsKey(parts[0]))
                {
                    items.Add(parts[0], parts[1]);
                }
            }
            return items;
        }

        /// <summary>Puts a chosen platform first.</summary>
        public void InsertGolobalPlatformHistory(PrefecturePlatform pt)
        {
            if (pt == null || string.IsNullOrEmpty(pt.platformname)) return;
            List<string> lines = ReadLines("GolobalPlatformHistory.txt").Where(l => l.Split('\t')[0] != pt.platformname).ToList();
            lines.Insert(0, pt.platformname + "\t" + pt.platformguid);
            WriteLines("GolobalPlatformHistory.txt", lines);
        }

        /// <summary>Removes a platform from the history by its name.</summary>
        public void RemoveGolobalPlatformHistory(string platformName)
        {
            WriteLines("GolobalPlatformHistory.txt", ReadLines("GolobalPlatformHistory.txt").Where(l => l.Split('\t')[0] != platformName));
        }

        /// <summary>
        /// Platform in use for a region (the platforms of its basic.xiaqulist): the most recently chosen
        /// one the region still offers, else the region's first platform; null when it has none.
        /// </summary>
        public PrefecturePlatform GetNowPlatformInfo(PrefectureInfo pi)
        {
            List<PrefecturePlatform> all = new List<PrefecturePlatform>();
            if (pi != null && pi.basic != null && pi.basic.xiaqulist != null)
            {
                foreach (PrefectureXiaQu xq in pi.basic.xiaqulist)
                {
                    if (xq != null && xq.platformlist != null) all.AddRange(xq.platformlist);
                }
            }
            if (all.Count == 0) return null;
            foreach (string guid in ShowGolobalPlatformHistory().Values)
            {
                PrefecturePlatform pt = all.Find(p => p.platformguid == guid);
                if (pt != null) return pt;
            }
            return all[0];
        }

        /// <summary>Name of the platform of the last environment check ("" when none).</summary>
        public string GetLastCheckPlatform()
        {
            List<string> lines = ReadLines("LastCheckPlatform.txt");
            return lines.Count > 0 ? lines[0] : "";
        }

        public void SaveLastCheckPlatform(string platformName)
        {
            WriteLines("LastCheckPlatform.txt", new[] { platformName ?? "" });
        }
    }
}
