/*
 * Describes one node of a PLCunDang tree holding identifiers, a path, Division/Area/Year/Month
 * fields and several flags, linked by Parent and Items for IEvdebexGroupRow grouping.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using System.Collections.ObjectModel;

namespace Alvorio.WPF.ZaoJia.Core.CloudFunctions
{
    public partial class PLCunDang : ModelBase, IEvdebexGroupRow
    {
        public string ItemId { get; set; }
        public string Name { get; set; }
        public string SerialNo { get; set; }
        public string Path { get; set; }
        /// <summary>
        /// IsNamed through IsRecord, together with isOpen, isShow, IsExpand and IsVisible, all
        /// start true on construction; only an explicit set makes them false.
        /// </summary>
        public bool IsNamed { get; set; } = true;
        public bool IsEnabled { get; set; } = true;
        public bool IsCollected { get; set; } = true;
        public bool IsDeclared { get; set; } = true;
        public bool IsRecord { get; set; } = true;
        public string Division { get; set; }
        public string Area { get; set; }
        /// <summary>
        /// Year and Month are plain strings, so no format or range is checked here.
        /// </summary>
        public string Year { get; set; }
        public string Month { get; set; }
        public bool isOpen { get; set; } = true;
        public bool isShow { get; set; } = true;
        /// <summary>
        /// Parent is null for a root node, and Items is null until a collection is assigned.
        /// </summary>
        public PLCunDang Parent { get; set; }
        public ObservableCollection<PLCunDang> Items { get; set; }
        public object property { get; set; }
        public int Width { get; set; }
        /// <summary>
        /// Unlike DeCunDang, Count has a setter here; nothing in this class keeps it in step with
        /// Items.
        /// </summary>
        public int Count { get; set; }
        public bool IsExpand { get; set; } = true;
        public void Expand(IEvdebexGroupRow data, bool IsExpand)
        {
        }
        public bool IsVisible { get; set; } = true;
    }

}
