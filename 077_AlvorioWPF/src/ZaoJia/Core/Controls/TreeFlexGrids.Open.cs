// Own code written for the build: what 086's settlement project page (XmPageView_Jssh) reads of its project tree
// (XmtreeFlexGrid) and of the tab grid that holds an opened unit project (RcjTreeFlexGrid), which no part holds.
// Written from that caller: the selected row's item (its data and, for a unit project, its Id), the opened project.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.Controls
{
    /// <summary>The item of a tree grid's row: the data it shows and, for a unit project, that project's Id.</summary>
    public class TreeGridItem
    {
        public object Data { get; set; }

        public int? Id
        {
            get { return Data is ZaoJia_Property ? ((ZaoJia_Property)Data).Id : null; }
        }
    }

    public partial class XmtreeFlexGrid
    {
        /// <summary>The item of the selected row, or null when no row is selected.</summary>
        public TreeGridItem SelectionRow
        {
            get
            {
                int row = Selection.Row;
                return row < 0 || row >= Rows.Count ? null : new TreeGridItem { Data = Rows[row].DataItem };
            }
        }

        /// <summary>The item of the selected row (the same as SelectionRow).</summary>
        public TreeGridItem CurrentSelectItem
        {
            get { return SelectionRow; }
        }
    }

    public partial class RcjTreeFlexGrid
    {
        /// <summary>The page the grid is shown on.</summary>
        public object ParentForm { get; set; }

        /// <summary>The unit project the grid has open (set by mtd_open_xmtab).</summary>
        public TreeGridItem CurrentSelectItem { get; set; }

        /// <summary>The project of the opened unit project, and the key of its father in the project tree.</summary>
        public XmProject_Data Xm { get; private set; }
        public string XmId { get; private set; }

        /// <summary>The groups of the grid's rows.</summary>
        public ObservableCollection<object> RcjGroupInfo { get; } = new ObservableCollection<object>();

        /// <summary>Opens the unit project of the project in this grid.</summary>
        public void mtd_open_xmtab(XmProject_Data xm, ZaoJia_Property dwgc, string xmId)
        {
            Xm = xm;
            XmId = xmId;
            CurrentSelectItem = new TreeGridItem { Data = dwgc };
        }

        /// <summary>Shows the opened unit project.</summary>
        public void LoadData()
        {
            ItemsSource = CurrentSelectItem == null ? new List<object>() : new List<object> { CurrentSelectItem.Data };
        }
    }
}
