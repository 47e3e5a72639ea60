// Own code written for the build: the members of Azfy09XsViewModel that its window (046 Azfy09XsView) reads and
// calls, no part holds them: the row lists it shows and filters, the start choice, the fee list built for the
// chosen categories (StatisAzfy_view), the chosen rows handed on with OK (PostMessage to InitSelectedData), and
// the bid settings that decide whether a fee row takes the detail's bid price.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Core.ViewModels;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Gzycz.ViewModels
{
    public partial class Azfy09XsViewModel
    {
        /// <summary>The rows of the chosen categories (预算内类别) the fee list is built from.</summary>
        public List<GzyczModel> lstYSNLB { get; set; } = new List<GzyczModel>();

        /// <summary>The fee list the window shows.</summary>
        public ObservableCollection<ItemViewModel> lstAzfy
        {
            get { return _lst_azfy; }
            set { _lst_azfy = value; }
        }

        /// <summary>Which start button is on: 0 施工措施, 1 脚手架, 2 工程建筑.</summary>
        public int AzfyXs_Start_Type { get; set; }

        public List<GzyczModel> lstGclItems { get; set; } = new List<GzyczModel>();
        public List<GcflItem> lstUI_GCFL { get; set; } = new List<GcflItem>();
        public List<GzyczModel> lstItems { get; set; } = new List<GzyczModel>();
        public List<string> SelFYLXList { get; set; } = new List<string>();
        public List<ItemViewModel> lstMx { get; set; } = new List<ItemViewModel>();
        public Dictionary<string, ItemViewModel> dic_Mxsj2 { get; set; } = new Dictionary<string, ItemViewModel>();

        public List<GzyczModel> lstSelAzglwItems { get; set; } = new List<GzyczModel>();
        public List<ItemViewModel> lstSelAzfyItems { get; set; } = new List<ItemViewModel>();
        /// <summary>The lists the window hands on with OK ("lstSelAzglw", "lstSelAzfy").</summary>
        public List<string> uiSelList { get; set; } = new List<string>();

        /// <summary>The receiver of the chosen data, with the bid settings.</summary>
        public SelectedData InitSelectedData { get; set; } = new SelectedData();

        /// <summary>The grid row under the mouse (none recorded: the click handler then does nothing).</summary>
        public GridPointer iFgNow { get { return pointer ?? (pointer = new GridPointer()); } }
        private GridPointer pointer;

        /// <summary>Builds the fee list of the rows given: one item per row; user-added rows only with 补充定额 (bcde).</summary>
        public ObservableCollection<ItemViewModel> StatisAzfy_view(object tag, List<GzyczModel> rows, bool sgcg, bool bcde)
        {
            return new ObservableCollection<ItemViewModel>(rows.Where(r => bcde || !r.IsNewCustom)
                .Select(r => new ItemViewModel { Name = r.name, FAFrom = Convert.ToString(tag) }));
        }

        /// <summary>Switches the installation category to the one the radio button's tag names.</summary>
        public void Get_Azfy_view(object tag)
        {
            EnumAzlb lb;
            if (tag != null && Enum.TryParse(tag.ToString(), out lb))
                radiotag = lb;
        }

        /// <summary>An edit of the fee grid: the bound item holds the new value.</summary>
        public void CellEditEnded(object sender, CellEditEventArgs e)
        {
        }

        public void PostMessage(SelectedData receiver, ViewModelEventArgs<object> e)
        {
            receiver.Receive(e);
        }

        /// <summary>A project category (工程分类) of the category box.</summary>
        public class GcflItem
        {
            public string ID { get; set; }
        }

        public class GridPointer
        {
            public Row MouseRow { get; set; } = new Row(null);
        }
    }

    /// <summary>The data chosen in the window and the bid settings it is read under.</summary>
    public class SelectedData : MessageReceiver
    {
        public bool HasBid { get; set; }
        public bool SfBidZz { get; set; }
        public BidSettings Sb { get; set; } = new BidSettings();
    }

    /// <summary>Which fee kinds take the bid price (sbsz 0: by kind).</summary>
    public class BidSettings
    {
        public int sbsz { get; set; }
        public bool isRgSF { get; set; }
        public bool isRSFTZ { get; set; }
        public bool isClSF { get; set; }
        public bool isSbSF { get; set; }
        public bool isRGJX { get; set; }
        public bool isRGCS { get; set; }
        public bool isJXZJ { get; set; }
        public bool isJXCSF { get; set; }
    }
}
