/*
 * Holds one node of a parent/child tree of GzyczModel rows. It adds an item code and name, a
 * summary record, a cost notice and QdModel lists, plus the state IEvdebexGroupRow asks for:
 * expansion, visibility, count, width and a check event. Parent and Children are plain references,
 * and nothing here keeps them in step, so whatever builds the tree must set both sides. IsEnabled
 * and Deal always read true, property always reads null, and their setters discard the value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Core.ViewModel;
using Alvorio.WPF.ZaoJia.Common;
using System.Xml.Serialization;
using Alvorio.WPF.ZaoJia.ViewModel;

namespace Alvorio.Provice.ZenbeNo.Core.Model
{
    /// <summary>
    /// Row of the cost-item tree. It implements IEvdebexGroupRow so the grid can treat it as an
    /// expandable, tickable group row.
    /// </summary>
    public class GzyczModel_Hun : GzyczModel, IEvdebexGroupRow
    {
        public bool IsEnabled
        {
            get { return true; }
            set { }
        }

        public bool Deal
        {
            get { return true; }
            set { }
        }

        public string ItemCode
        {
            get;
            set;
        }

        public string ItemName
        {
            get;
            set;
        }

        public AssessmentRecord SummaryRecord { get; set; }

        public ZaoJia_GC_Azfyjs CostNotice { get; set; }

        public int ItemKindCode { get; set; }

        private bool tempWarning = false;

        private bool isChanged = false;

        private string oldSelQd = null;

        private string oldGl = null;

        public QdModel SelectedListItem { get; set; }

        public List<QdModel> ListSelQd { get; }

        public List<QdModel> GcListEntries { get; }

        public List<QdModel> ListItems { get; }

        private ZaoJia_GC_Azfyjs tempQd = null;

        private int tempWarningIndex = 0;

        #region Tree

        /// <summary>
        /// The add accessor looks in the current invocation list and skips a handler that is
        /// already subscribed, so adding the same delegate twice still raises it once; remove has
        /// no such check.
        /// </summary>
        private CheckBoxEvent onCheck = null;public event CheckBoxEvent OnCheck
        {
            add
            {
                if (onCheck == null || !onCheck.GetInvocationList().Contains(value))
                    this.onCheck += value;
            }
            remove { this.onCheck -= value; }
        }

        public object property
        {
            get { return null; }
            set { }
        }

        public int Width
        {
            get;
            set;
        }

        private int count = 0;
        public int Count
        {
            get { return count; }
            set { count = value; }
        }

        /// <summary>
        /// Only a stored flag; setting it does not touch Children, IsVisible or Count.
        /// </summary>
        private bool isExpand = false;
        public bool IsExpand
        {
            get { return isExpand; }
            set { isExpand = value; }
        }

        public void Expand(IEvdebexGroupRow data,bool IsExpand)
        {

        }

        private bool isVisible = false;public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }

        private GzyczModel_Hun parent = null;public GzyczModel_Hun Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        /// <summary>
        /// Children starts as null rather than an empty list, so a leaf row may return null here
        /// and callers must test for null before iterating.
        /// </summary>
        private List<GzyczModel_Hun> children = null;public List<GzyczModel_Hun> Children
        {
            get { return children; }
            set { children = value; }
        }
        #endregion
    }
}
