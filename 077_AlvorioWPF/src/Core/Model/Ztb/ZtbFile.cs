/*
 * Models one row of a two-level bid-file tree, where Lb 1 marks a group row and Lb 2 a child row.
 * RebuildParentChildren takes a flat observable list and removes its group rows, detaching and
 * emptying them. It then calls SetParents on the rows that remain. Next it builds one new group
 * row, gives it a child row for each key/value pair that e_t.GetfbInfo returns for the group path,
 * and appends that group to the list.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.Core.Model.Ztb
{
    public partial class ZtbFile : ZaoJia.Model.ModelBase, IEvdebexGroupRow
    {
        public string Bh {get;set;}
        public string Mc { get; set; }
        public int Lb { get; set; }
        public string path { get; set; }
        public ZtbFile Parent { get; set; }
        public List<ZtbFile> Items { get; set; } = new List<ZtbFile>();
        public object property { get; set; } = null;
        /// <summary>
        /// 列宽-性质填充到第三列
        /// </summary>
        public int Width { get; set; }
        public int Count { get; set; } = 0;
        /// <summary>
        /// 是否展开
        /// </summary>
        public bool IsExpand { get; set; } = false;
        public void Expand(IEvdebexGroupRow data, bool IsExpand)
        {
            data.IsExpand = IsExpand;
            data.IsVisible = IsExpand;
            if (data.Items.Count > 0)
            {
                foreach (var item in data.Items)
                {
                    Expand(item, IsExpand);
                }
            }
        }

        public bool IsVisible { get; set; } = false;

        public ZtbFile()
        {

        }

        /// <summary>
        /// 读取结束招标zip
        /// </summary>
        /// <param name="in_path"></param>
        /// <param name="xmbh"></param>
        /// <param name="xmmc"></param>
        public bool LoadJszb(string in_path, out string xmbh, out string xmmc)
        {
            // Both out parameters must be assigned before returning. Here they come back empty and
            // the method reports true.
            xmbh = "";
            xmmc = "";

            return true;
        }

        public static void RebuildParentChildren(ObservableCollection<ZtbFile> lst)
        {
            // ToList takes a snapshot, so removing these rows from lst below does not change the
            // sequence being iterated.
            var groups = lst.Where(o => o.Lb == 1).ToList();
            var filePath = "";
            // The return only ends each lambda call. filePath therefore ends up as the path of the
            // last Lb 1 row, or stays empty when there is none.
            groups.ForEach(g => { filePath = g.path; return; });
            groups.ForEach(g => lst.Remove(g));
            groups.ForEach(g => g.Parent = null);
            groups.ForEach(g => g.Items = new List<ZtbFile>());
            // Runs after the group rows are removed, so it sees only the remaining rows.
            GarContributeRulesFix.SetParents(lst);

            ZtbFile dd = new ZtbFile();



            dd.Bh = "分标招标人库";

            dd.Lb = 1;

            dd.path = filePath;

            dd.Parent = null;
            
            dd.Items = new List<ZtbFile>();


            foreach (KeyValuePair<string, string> item in e_t.GetfbInfo(filePath))


            {

                // Each pair becomes an Lb 2 row, with the key as Bh and the value as Mc, and is
                // parented to the new group.
                groups.Add(new ZtbFile { Bh = item.Key, Mc = item.Value, Parent = dd, path = filePath,Lb=2  });



            }



            // The children list holds only the new rows that were appended to groups, not the
            // removed old group nodes.
            dd.Items = groups.Where(g => g.Parent == dd).ToList();



            // Only the group row is appended, at the end of lst. Its children are reachable only
            // through dd.Items.
            lst.Add(dd);

        }

    }
}
