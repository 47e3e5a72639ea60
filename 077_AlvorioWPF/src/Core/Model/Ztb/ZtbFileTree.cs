// Own code written for the build: the two helpers ZtbFile.RebuildParentChildren calls (no part holds them).
// GarContributeRulesFix.SetParents links each row's children back to it; e_t.GetfbInfo lists the lots
// (分标) of a tender library folder. The folder layout is chosen: each sub-folder is one lot, named
// "<code> <name>" (a folder name with no space is both).
using System.Collections.Generic;
using System.IO;

namespace Alvorio.WPF.ZaoJia.Core.Model.Ztb
{
    public static class GarContributeRulesFix
    {
        /// <summary>Sets Parent on every row below the given rows, down the whole tree.</summary>
        public static void SetParents(IEnumerable<ZtbFile> rows)
        {
            foreach (var row in rows)
            {
                if (row.Items == null) continue;
                foreach (var child in row.Items) child.Parent = row;
                SetParents(row.Items);
            }
        }
    }

    public static class e_t
    {
        /// <summary>The lots of the tender library at path: code → name, in folder-name order.</summary>
        public static IEnumerable<KeyValuePair<string, string>> GetfbInfo(string path)
        {
            var result = new List<KeyValuePair<string, string>>();
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path)) return result;
            var dirs = Directory.GetDirectories(path);
            System.Array.Sort(dirs, System.StringComparer.Ordinal);
            foreach (var dir in dirs)
            {
                var name = Path.GetFileName(dir);
                int i = name.IndexOf(' ');
                result.Add(i > 0 ? new KeyValuePair<string, string>(name.Substring(0, i), name.Substring(i + 1).Trim())
                                 : new KeyValuePair<string, string>(name, name));
            }
            return result;
        }
    }
}
