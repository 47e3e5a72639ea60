/*
 * Represents one priced row, with quantities, prices, control values and notes, that can be
 * arranged into a tree by its Code. Each tree level adds two characters to Code, and child rows
 * are held in Items. RebuildParentChildren turns a flat collection into that tree and leaves only
 * the top-level rows in it. Expand sets the expanded flag on a row and on every row below it.
 */
namespace Alvorio.Provice.ZenbeNo.Ribbon.Ztb.View
{
    using Alvorio.WPF.ZaoJia.Common;
    using Alvorio.WPF.ZaoJia.Model;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Ext;
    using System.Linq;

    public class QdCSInfo : ModelBase, IEvdebexGroupRow
    {
        public string SerialNo { get; set; }

        public string Code { get; set; }

        public string DisplayName { get; set; }

        public string Unit { get; set; }

        public decimal BudgetQuantity { get; set; }

        public decimal EstimatedPrice { get; set; }

        public decimal ControlEstimatedPrice { get; set; }

        public decimal UnitPrice { get; set; }

        public decimal ControlUnitPrice { get; set; }

        public string UnitCostNote { get; set; }

        public decimal Total { get; set; }

        public decimal ControlTotal { get; set; }

        public string TotalCostNote { get; set; }

        public int Ysid { get; set; }

        public int SubdivisionIndex { get; set; }

        public decimal ControlAdjustment1 { get; set; }

        public decimal ControlAdjustment2 { get; set; }

        public string ProjectGuid { get; set; }
        public string ProjectName { get; set; }
        
        public bool bShow { get; set; } = true;



        public QdCSInfo Parent { get; set; }

        public List<QdCSInfo> Items { get; set; }

        public int Count
        {
            get
            {
                return this.Items?.Count ?? 0;
            }
            set
            {
            }
        }

        public object property { get; set; }
        public int Width { get; set; }


        public bool IsExpand { get; set; } = true;
        /// <summary>
        /// Recursion follows Items and stops at rows whose Items is null; the row this is called on
        /// is changed only if it is passed in as data.
        /// </summary>
        public void Expand(IEvdebexGroupRow data, bool IsExpand)
        {
            data.IsExpand = IsExpand;

            if (data.Items != null)
                foreach (var item in data.Items)
                    Expand(item, IsExpand);

            return;
        }


        public bool IsVisible { get; set; } = true;

        public static void RebuildParentChildren(ObservableCollection<QdCSInfo> lst)
        {
            // A row's parent code is its code minus the last two characters, and codes shorter
            // than two map to the empty root code; for "01","0101","0102" the keys are
            // "","01","01".
            var r = lst.Select(i => new QdCSInfo { Code = i.Code.Length >= 2 ? i.Code.Substring(0, i.Code.Length - 2) : string.Empty }).Distinct().ToList();
            foreach (var x in r)
                x.Items = lst.Where(i => i.Code.Length == x.Code.Length + 2 && i.Code.StartsWith(x.Code)).ToList();


            foreach (var x in r.Where(i => !string.IsNullOrEmpty(i.Code)))
            {
                // First throws if no row carries this parent code, so every non-empty prefix needs
                // its own row in the list.
                var p = lst.First(i => i.Code == x.Code);
                p.Items = x.Items;
                p.Count = x.Count + 1;
            }

            // Without a root group the list is left unchanged; otherwise it is replaced by the
            // top-level rows, e.g. only "01", and deeper rows stay reachable through Items.
            var ls = r.FirstOrDefault(i => i.Code == string.Empty);
            if (ls == null)
                return;

            lst.Clear();
            lst.AddRange(ls.Items);
        }
    }
}
