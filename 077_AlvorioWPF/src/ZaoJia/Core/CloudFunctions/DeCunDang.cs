/*
 * Models one node of a DeCunDang tree that wraps a CostItem3 in Detail, points upward through
 * Parent and downward through Items, and takes part in IEvdebexGroupRow grouping.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using System.Collections.ObjectModel;

namespace Alvorio.WPF.ZaoJia.Core.CloudFunctions
{
    public class DeCunDang : ModelBase, IEvdebexGroupRow
    {
        public CostItem3 Detail { get; set; }
        /// <summary>
        /// Every flag here starts true, so a new node is selected, expanded and visible until a
        /// caller clears it.
        /// </summary>
        public bool IsSelected { get; set; } = true;
        public bool IsEnabled { get; set; } = true;
        public bool IsDeal { get; set; } = true;
        public string Remark { get; set; }
        public DeCunDang Parent { get; set; }
        /// <summary>
        /// Items stays null until assigned, so code walking children needs a null check.
        /// </summary>
        public ObservableCollection<DeCunDang> Items { get; set; }
        public object property { get; set; }
        public int Width { get; set; }
        public int Count { get; }
        public bool IsExpand { get; set; } = true;
        public bool IsVisible { get; set; } = true;

        public void Expand(IEvdebexGroupRow data, bool IsExpand)
        {
        }
    }
}
