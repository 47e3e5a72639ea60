/*
 * Models one project entry in a checkable print tree, built from a ZaoJia_Property and its parent
 * node. The constructor copies the name, a tooltip with the project number, the print category and
 * the specialty code. It also loads an image path from the database by the entry's id. Callers
 * fill Items and DicReport afterwards. SetChildNodeIsChecked and SetChecked keep tick states in
 * step, and SetChecked gives parents a three-state value.
 */
using System;
using System.Collections.Generic;

using Alvorio.WPF.ZaoJia.Model;
using Stimulsoft.Report;
using Alvorio.WPF.ZaoJia.Common;
using System.Data;
using Alvorio.WPF.ZaoJia.Common.Dapper;
using Alvorio.WPF.ZaoJia.Common.Attributes;
using System.Collections.ObjectModel;

namespace Alvorio.WPF.ZaoJia.Print.Models
{
    /// <summary>
    /// One project node in the checkable print tree; ticks spread downward through Items and
    /// upward to the parent.
    /// </summary>
    public class Xm_Tree:ModelBase
    {
        private string displayName = "";
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }
        private string toolTipMc = "";

        public string ToolTipMc
        {
            get { return toolTipMc; }
            set { toolTipMc = value; }
        }

        private string specialty;

        public string Specialty
        {
            get { return specialty; }
            set { specialty = value; }
        }
        private int category;

        public int Category
        {
            get { return category; }
            set { category = value; }
        }
        string imagePath = "";
        public string ImagePath
        {
            get { return imagePath; }
            set { imagePath = value; }
        }
        /// <summary>
        /// Starts false rather than null, so a new node counts as unticked when SetChecked compares
        /// siblings.
        /// </summary>
        private Nullable<bool> isChecked = false;
        public Nullable<bool> IsChecked
        {
            get { return isChecked; }
            set { isChecked = value; }
        }
        private bool isSelected = false;
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected != value)
                    isSelected = value;
            }
        }
        /// <summary>
        /// A new node starts visible and collapsed.
        /// </summary>
        private bool isVisible = true;
        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }
        private bool isExpand = false;
        public bool IsExpand
        {
            get { return isExpand; }
            set { isExpand = value; }
        }

        Xm_Tree parent = null;
        public Xm_Tree Parent
        {
            get { return parent; }
            set { parent = value; }
        }
        ZaoJia_Property gcData = null;
        public ZaoJia_Property GcData
        {
            get { return gcData; }
            set { gcData = value; }
        }
       
        /// <summary>
        /// Starts null; the class does not create this dictionary, so callers assign it before use.
        /// </summary>
        private Dictionary<string, StiReport> dicReport = null;
        public Dictionary<string, StiReport> DicReport
        {
            get { return dicReport; }
            set { dicReport = value; }
        }
        ObservableCollection<Xm_Tree> items = new ObservableCollection<Xm_Tree>();
        public ObservableCollection<Xm_Tree> Items
        {
            get { return items; }
            set { items = value; }
        }

        /// <summary>
        /// _xm.Id.Value throws InvalidOperationException if Id is null, so every entry needs an id.
        /// Category falls back to 0 when PrintType is null.
        /// </summary>
        public Xm_Tree(ZaoJia_Property _xm, Xm_Tree _parent, XmProject_Data PrintXM)
        {
            DisplayName = _xm.GcName;
            ToolTipMc = _xm.GcName + "(编号：" + _xm.GcBh + ")";
            Category = _xm.PrintType == null ? 0 : (int)_xm.PrintType;
            Parent = _parent;

            // An empty or null GcData is replaced with a fixed default code, so Specialty is never
            // null or empty.
            if (string.IsNullOrEmpty(_xm.GcData))
                Specialty = "0000-0000-000000000000";
            else
                Specialty = _xm.GcData;

            // Only the first row is used; if the table is null or has no rows, ImagePath keeps its
            // empty default.
            DataTable table = ZaoJia_ImageDal.GetImageByGc_BgDataBybaId(_xm.Id.Value);
            if (table != null && table.Rows.Count > 0)
                ImagePath = table.Rows[0]["ImagePAth"].ToString();
        }

        //向下递归找
        public void SetChildNodeIsChecked(Nullable<bool> Checked)
        {
            // Each child takes the given state, then passes it down to its own children, so one
            // call can touch the whole subtree.
            foreach (var x in Items)
            {
                // Ancestors are not updated here; a separate SetChecked call on a node refreshes
                // them.
                x.IsChecked = Checked;
                x.SetChildNodeIsChecked(Checked);
            }
        }
        //向上递归
        public void SetChecked()
        {

            // The parent is ticked or unticked only when all its children agree; otherwise it
            // is indeterminate. The recursion stops at the root, which has no parent.
            if (Parent != null)
            {
                // Example: children false, false give false, and false, null give null. If Items
                // holds only null entries, state stays null.
                Nullable<bool> state = null;
                bool first = true;
                foreach (Xm_Tree o in Parent.Items)
                {
                    if (o != null)
                    {
                        if (first)
                        {
                            state = o.IsChecked;
                            first = false;
                        }
                        else if (state != o.IsChecked)
                        {
                            state = null;
                        }
                    }
                }
                // The parent's new state is what the next level compares, so ancestors are
                // recomputed from the bottom up.
                Parent.IsChecked = state;
                Parent.SetChecked();
            }
        }

    }
   
}
