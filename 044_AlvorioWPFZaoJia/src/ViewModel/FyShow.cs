/*
 * Holds one row of a fee table arranged as a tree: item name, unit, quantity, amount and a fee
 * breakdown, plus links to a parent row and child rows. Most properties raise a property change
 * when set, while Width, Count and property do not. Rows start visible and expanded. Expand walks
 * down from this row and sets IsExpand on every visible row whose Children list holds the given
 * row, skipping hidden rows and everything beneath them.
 */
using System;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class FyShow : Alvorio.WPF.ZaoJia.Model.ModelBase, Alvorio.WPF.ZaoJia.Common.IEvdebexGroupRow
    {
        private string _itemName;
        private string _unit;
        private decimal _quantity;
        private decimal _amount;
        private decimal _laborFee;

        /// <summary>
        /// These public fields back MaterialFee and MachineFee. Writing a field directly skips the
        /// change notification, so a bound view keeps showing the old value.
        /// </summary>
        public decimal MaterialFeeAmount;
        public decimal MachineFeeAmount;

        private decimal _managementFee;
        private decimal _profit;

        #region 属性

        public string ItemName
        {
            get { return _itemName; }
            set { _itemName = value; RaisePropertyChanged("ItemName"); }
        }

        public string Unit
        {
            get { return _unit; }
            set { _unit = value; RaisePropertyChanged("Unit"); }
        }

        public decimal Quantity
        {
            get { return _quantity; }
            set { _quantity = value; RaisePropertyChanged("Quantity"); }
        }
        public decimal Amount
        {
            get { return _amount; }
            set { _amount = value; RaisePropertyChanged("Amount"); }
        }
        public decimal LaborFee
        {
            get { return _laborFee; }
            set { _laborFee = value; RaisePropertyChanged("LaborFee"); }
        }

        public decimal MaterialFee
        {
            get { return MaterialFeeAmount; }
            set { MaterialFeeAmount = value; RaisePropertyChanged("MaterialFee"); }
        }

        public decimal MachineFee
        {
            get { return MachineFeeAmount; }
            set { MachineFeeAmount = value; RaisePropertyChanged("MachineFee"); }
        }

        public decimal ManagementFee
        {
            get { return _managementFee; }
            set { _managementFee = value; RaisePropertyChanged("ManagementFee"); }
        }

        public decimal Profit
        {
            get { return _profit; }
            set { _profit = value; RaisePropertyChanged("Profit"); }
        }
        #endregion
        /// <summary>
        /// Nothing here sets Parent when a row is added to Children, so callers keep the two links
        /// in step.
        /// </summary>
        private FyShow _parent;
        public FyShow Parent
        {
            get { return _parent; }
            set { _parent = value; RaisePropertyChanged("Parent"); }
        }

        /// <summary>
        /// May be null; Expand treats a null list as a leaf.
        /// </summary>
        private List<FyShow> _children;
        public List<FyShow> Children
        {
            get { return _children; }
            set { _children = value; RaisePropertyChanged("Children"); }
        }

        private int _width;

        public object property
        {
            get ;
            set ;
        }

        /// <summary>
        /// The setter raises no change, so a bound view is not told when Width changes.
        /// </summary>
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public int Count
        {
            get ;
            set ;
        }

        private bool _isExpand = true;

        public bool IsExpand
        {
            get { return _isExpand; }
            set { _isExpand = value; RaisePropertyChanged("IsExpand"); }
        }

        /// <summary>
        /// 按组进行展开和折叠
        /// </summary>
        /// <param name="data">那个组</param>
        /// <param name="IsExpand">折叠还是展开</param>
        public void Expand(Alvorio.WPF.ZaoJia.Common.IEvdebexGroupRow data, bool IsExpand)
        {
            // A row with no child list has nothing to search, so the call changes nothing.
            if (Children == null)
            {
                return;
            }
            // Direct children are searched for the row that holds data, then the search
            // recurses into each visible child, so hidden rows and their subtrees are never changed.
            foreach (var item in Children)
            {
                // For example, if root holds visible A and A holds B, then root.Expand(B, false)
                // sets A.IsExpand to false and then searches A's children. The row Expand is
                // called on is never itself changed, and the loop does not stop at the first
                // match. If data is not a FyShow, the cast gives null and only a null child entry
                // would match.
                if (item.IsVisible == true && item.Children != null && item.Children.IndexOf(data as FyShow) != -1)
                {
                    item.IsExpand = IsExpand;
                }
                // Recursing into each visible child searches that child's own subtree for the
                // row that holds data, and on down the chain.
                if (item.IsVisible == true)
                {
                    item.Expand(data, IsExpand);
                }
            }
        }

        /// <summary>
        /// Defaults to true, so new rows take part in Expand until hidden.
        /// </summary>
        private bool _isVisible = true;

        public bool IsVisible
        {
            get { return _isVisible; }
            set { _isVisible = value; RaisePropertyChanged("IsVisible"); }
        }
    }
}
