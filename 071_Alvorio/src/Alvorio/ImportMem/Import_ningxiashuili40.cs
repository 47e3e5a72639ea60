/*
 * Extends the base import's delayed initialisation by tagging the ancestors of QingDan items in
 * ListFbfx according to each item's Lx code. SetGCLX picks a key from Lx (gclx101 for 301; gclx102
 * for 302, 303 or 425) and passes it to GetAllParentKey, which climbs the Parent chain and writes
 * that key into each ancestor's DicData. SetExtraMaterialHierarchy makes two passes over the same
 * code groups, collecting the De children of distinct QingDan items and appending them to
 * ListQtxmEx.
 */
namespace Alvorio.ImportMem
{
    using DataBaseInterFace.Model;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;

    public class Import_ningxiashuili40 : Import
    {
        private const string ExcludedBhPrefix = "EXCLUDED_BH_PREFIX";

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitDelayData(Dwgc gc)
        {
            base.InitDelayData(gc);
            this.SetGCLX(gc);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetExtraMaterialHierarchy(Dwgc dwgc)
        {
            IEnumerable<QingBiaoData> datas = from o in dwgc.ListFbfx
                where (o.DataType == EnumDataType.QingDan) && (o.DicData["Lx"] == "301")
                select o;
            List<QingBiaoData> list = new List<QingBiaoData>();
            Dictionary<string, List<QingBiaoData>> dictionary = new Dictionary<string, List<QingBiaoData>>();
            List<QingBiaoData> list2 = new List<QingBiaoData>();
            foreach (QingBiaoData data in datas)
            {
                string key = data.Bh;
                // Items are grouped by the first nine characters of Bh; for example, Bh
                // 040101001002 falls in group 040101001. Within a group, an item with the same Dj
                // and Mc as one already kept is skipped along with its children.
                if (key.Length >= 9)
                {
                    key = key.Substring(0, 9);
                    if (dictionary.ContainsKey(key))
                    {
                        if (dictionary[key].Find(delegate (QingBiaoData r) {
                            return ((r.Dj == data.Dj) && (r.Mc == data.Mc));
                        }) != null)
                        {
                            continue;
                        }
                        // A new item joins its existing group here, so the check that follows
                        // finds the key and does not add the item a second time.
                        dictionary[key].Add(data);
                    }
                    if (!dictionary.ContainsKey(key))
                    {
                        dictionary.Add(key, new List<QingBiaoData>());
                        dictionary[key].Add(data);
                    }
                }
                else
                {
                    // For a Bh shorter than nine characters, duplicates by Dj and Mc are tracked
                    // across all such items in one shared list.
                    if (list2.Find(delegate (QingBiaoData r) {
                        return ((r.Dj == data.Dj) && (r.Mc == data.Mc));
                    }) != null)
                    {
                        continue;
                    }
                    list2.Add(data);
                }
                // Only De children of kept items whose Bh lacks the excluded prefix are gathered,
                // in the order the items are met.
                foreach (QingBiaoData data2 in from s in data.Children
                    where (s.DataType == EnumDataType.De) && !s.Bh.StartsWith(ExcludedBhPrefix)
                    select s)
                {
                    list.Add(data2);
                }
            }
            dwgc.ListQtxmEx.AddRange(list);
            datas = from o in dwgc.ListFbfx
                where (o.DataType == EnumDataType.QingDan) && ((o.DicData["Lx"] == "302") || ((o.DicData["Lx"] == "303") || (o.DicData["Lx"] == "425")))
                select o;
            list = new List<QingBiaoData>();
            // Fresh collections mean items of the second code group are not compared against those
            // kept in the 301 pass.
            dictionary = new Dictionary<string, List<QingBiaoData>>();
            list2 = new List<QingBiaoData>();
            foreach (QingBiaoData data3 in datas)
            {
                string str2 = data3.Bh;
                if (str2.Length >= 9)
                {
                    str2 = str2.Substring(0, 9);
                    if (dictionary.ContainsKey(str2))
                    {
                        if (dictionary[str2].Find(delegate (QingBiaoData r) {
                            return ((r.Dj == data3.Dj) && (r.Mc == data3.Mc));
                        }) != null)
                        {
                            continue;
                        }
                        dictionary[str2].Add(data3);
                    }
                    if (!dictionary.ContainsKey(str2))
                    {
                        dictionary.Add(str2, new List<QingBiaoData>());
                        dictionary[str2].Add(data3);
                    }
                }
                else
                {
                    if (list2.Find(delegate (QingBiaoData r) {
                        return ((r.Dj == data3.Dj) && (r.Mc == data3.Mc));
                    }) != null)
                    {
                        continue;
                    }
                    list2.Add(data3);
                }
                foreach (QingBiaoData data4 in from s in data3.Children
                    where (s.DataType == EnumDataType.De) && !s.Bh.StartsWith(ExcludedBhPrefix)
                    select s)
                {
                    list.Add(data4);
                }
            }
            dwgc.ListQtxmEx.AddRange(list);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetGCLX(Dwgc gc)
        {
            IEnumerable<QingBiaoData> datas = from o in gc.ListFbfx
                where o.DataType == EnumDataType.QingDan
                select o;
            foreach (QingBiaoData data in datas)
            {
                string str = data.DicData["Lx"];
                // Items with any other Lx value leave their ancestors untouched.
                if (str == "301")
                {
                    this.GetAllParentKey(data, "gclx101", "301");
                }
                else if ((str == "302") || ((str == "303") || (str == "425")))
                {
                    // Both branches store 301 as the value; only the key differs.
                    this.GetAllParentKey(data, "gclx102", "301");
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetAllParentKey(QingBiaoData data, string Lx, string Zylb)
        {
            // Recursion stops at the root or at the first ancestor that already holds the key.
            // With parent P and grandparent G, the first child tags P and G, and a sibling stops
            // at P at once. Ancestors above an already tagged one are not visited, and existing
            // values are never overwritten.
            if ((data.Parent != null) && !data.Parent.DicData.ContainsKey(Lx))
            {
                data.Parent.DicData.Add(Lx, Zylb);
                this.GetAllParentKey(data.Parent, Lx, Zylb);
            }
        }
    }
}
