// Members of the lorvenia bid-information confirmation (the form's lost fragment), written from its callers
// in BiaoShuInfoConfirm.Load, .CompareXMJLAndTBQD and .CompareTBBJ2AndXMJL2: the manager check for more than
// three chosen managers, and the bill document read from the unpacked bill file.
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;

namespace TorveRex.Bizlogic.lorvenia
{
    public partial class BiaoShuInfoConfirm
    {
        /// <summary>
        /// The manager check for more than three chosen managers (too many for trying every order): the
        /// filled-in value must name exactly the chosen ones, in any order, separated by "、" (or written
        /// one after another without separator). The message in the form of the three-manager check, ""
        /// when they agree.
        /// </summary>
        protected string ComparePmNameEx(DataView rows, string pmNames, string tenderFormName)
        {
            List<string> chosen = new List<string>();
            foreach (DataRowView drv in rows)
            {
                chosen.Add(drv["Pmname"].ToString().Trim());
            }
            bool same;
            if (pmNames.Contains("、"))
            {
                List<string> filled = pmNames.Split('、').Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
                same = filled.Count == chosen.Count && filled.OrderBy(s => s).SequenceEqual(chosen.OrderBy(s => s));
            }
            else
            {
                same = chosen.Sum(s => s.Length) == pmNames.Length && chosen.All(s => pmNames.Contains(s));
            }
            if (same)
            {
                return "";
            }
            string joined = string.Join("", chosen);
            Golobal.Log.Info("唱标项：" + pmNames + "挑选项：" + joined);
            return "\n您挑选的项目经理与" + tenderFormName + "中填写不一致\r\n" + tenderFormName + "：" + pmNames + "\r\n挑选项：" + joined;
        }

        /// <summary>The bill document of the unpacked bill file orgEconPath (null when there is none).</summary>
        private static XmlDocument LoadOrgEconXml(string orgEconPath)
        {
            if (string.IsNullOrEmpty(orgEconPath) || !File.Exists(orgEconPath))
            {
                return null;
            }
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            doc.Load(orgEconPath);
            return doc;
        }
    }

    /// <summary>Orders of a list (the chosen managers the filled-in names are matched against).</summary>
    public static class PermutationAndCombination<T>
    {
        /// <summary>Every order of the items start..end of items (none when start &gt; end).</summary>
        public static List<T[]> GetPermutation(T[] items, int start, int end)
        {
            List<T[]> result = new List<T[]>();
            Permute((T[])items.Clone(), start, end, result);
            return result;
        }

        private static void Permute(T[] items, int start, int end, List<T[]> result)
        {
            if (start > end)
            {
                return;
            }
            if (start == end)
            {
                result.Add((T[])items.Clone());
                return;
            }
            for (int i = start; i <= end; i++)
            {
                Swap(items, start, i);
                Permute(items, start + 1, end, result);
                Swap(items, start, i);
            }
        }

        private static void Swap(T[] items, int a, int b)
        {
            T t = items[a];
            items[a] = items[b];
            items[b] = t;
        }
    }
}
