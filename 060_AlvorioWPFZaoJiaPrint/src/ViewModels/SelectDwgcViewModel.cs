/*
 * Builds the model behind a project-selection dialog. The constructor fills GcList from the
 * service table for the given project. If that table is null or empty, it instead builds nodes
 * from PrintXM.JzwList, with each entry's Dwgc items as children. TreeNode is the row type handed
 * to the grid. Ok_Click and Cancel_Click report the user's choice through WindowClosed, passing 1
 * or -1.
 */
using System.Windows;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using System.Windows.Forms;
using System.Data;
using C1.WPF.FlexGrid;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.WPF.ZaoJia.Print.ViewModels
{
    public partial class SelectDwgcViewModel : ModelBase
    {
        private WindowClosed_Handler windowClosedEvent;
        private string _xmbm;
        private bool _isEnable = true;
        private ObservableCollection<TreeNode> gcList;
        private TreeNode xmtreeCurrent;
        private bool _IsHideDxgc = true;
        private string _CurGcGuid;
        private bool _isChecked;
        public int CloseMode = 1;


        public event WindowClosed_Handler WindowClosed;
        /// <summary>
        /// Subscribers receive showWindow and submitValue. Ok_Click sends (false, 1) and
        /// Cancel_Click sends (false, -1), so submitValue tells the two outcomes apart.
        /// </summary>
        public delegate void WindowClosed_Handler(bool showWindow, int submitValue);
        public bool IsHideDxgc
        {
            get { return _IsHideDxgc; }
            set { _IsHideDxgc = value; }
        }
        public ObservableCollection<TreeNode> GcList
        {
            // The getter creates the collection lazily, so reading GcList never returns null.
            // Assigning null through the setter just means the next read makes a new empty
            // collection.
            get
            {
                if (gcList == null)
                {
                    gcList = new ObservableCollection<TreeNode>();
                }
                return gcList;
            }
            set
            {
                gcList = value;
            }
        }
        public TreeNode XmtreeCurrent { get { return xmtreeCurrent; } set { xmtreeCurrent = value; } }
        public bool IsEnable { get { return _isEnable; } set { _isEnable = value; } }

        public SelectDwgcViewModel(XmProject_Data PrintXM)
        {
            Title = "工程选择";

            GcList.Clear();

            // With a null PrintXM, GcList stays empty and _xmbm stays null.
            if (PrintXM != null)
            {
                _xmbm = PrintXM.BusinessCode;

                var TmpGccDataTable = Session.XmZaoJia_Service_Client.GetGcDataTable(PrintXM.Id);

                // The JzwList fallback runs both when the service returns null and when it returns
                // zero rows.
                if (TmpGccDataTable == null || TmpGccDataTable.Count == 0)
                {

                    foreach (var it in PrintXM.JzwList)
                    {
                        TreeNode node = new TreeNode();
                        node.Mc = it.JzwMc;
                        node.GcGuid = it.Id;
                        // The duplicate check looks only at top-level nodes already added. A later
                        // entry with the same Id is dropped together with all its Dwgc children,
                        // and the node built just above is discarded.
                        if (GcList.Any(c => c.GcGuid == it.Id))
                        {
                            continue;
                        }
                        GcList.Add(node);

                        foreach (var dgc in it.Dwgc)
                        {
                            TreeNode dgcnode = new TreeNode();
                            dgcnode.Mc = dgc.GcName;
                            dgcnode.GcGuid = dgc.Id;
                            // Child nodes get only Mc and GcGuid. Parent, Path and Zzj stay at
                            // their defaults, and children are not checked for duplicates.
                            node.Items.Add(dgcnode);
                        }
                    }
                }
                else
                {
                    // This branch yields a flat list with one top-level node per row and no
                    // children. Zzj is filled only here, and rows with equal gcbm are all kept.
                    foreach (var it in TmpGccDataTable)
                    {
                        TreeNode node = new TreeNode();
                        node.Mc = it.GetString("gcmc");
                        node.GcGuid = it.GetString("gcbm");
                        node.Zzj = it.GetDecimal("zzj");
                        GcList.Add(node);
                    }
                }
            }
        }

        /// <summary>
        /// Tree row used by the grid through IEvdebexGroupRow. None of its setters raise change
        /// notifications.
        /// </summary>
        public class TreeNode : ModelBase, IEvdebexGroupRow
        {
            private string _GcGuid;
            private string _mc;
            private decimal _zzj;
            private bool _isChecked;
            private string _Path;
            private TreeNode _Parent;
            private List<TreeNode> _Items = new List<TreeNode>();
            public int Lb;
            private int _Width;
            public string GcGuid
            {
                get { return _GcGuid; }
                set { _GcGuid = value; }
            }
            public string Mc
            {
                get { return _mc; }
                set { _mc = value; }
            }
            public decimal Zzj { get { return _zzj; } set { _zzj = value; } }
            public bool IsChecked
            {
                get
                {
                    return _isChecked;
                }
                set
                {
                    _isChecked = value;
                }
            }
            public string Path { get { return _Path; } set { _Path = value; } }
            public ZaoJia_Property Dwgc { get; set; }
            public TreeNode Parent { get { return _Parent; } set { _Parent = value; } }
            public List<TreeNode> Items { get { return _Items; } set { _Items = value; } }

            /// <summary>
            /// Returns the node itself; the setter discards its value.
            /// </summary>
            public object property { get { return this; } set { } }
            public int Width { get { return _Width; } set { _Width = value; } }

            /// <summary>
            /// Reports the number of children, or 0 when Items has been set to null; the setter
            /// ignores its value.
            /// </summary>
            public int Count { get { return _Items != null ? _Items.Count : 0; } set { } }

            private bool _IsExpand = true;
            public bool IsExpand { get { return _IsExpand; } set { _IsExpand = value; } }
            /// <summary>
            /// Expand requires data to be a TreeNode. It sets IsExpand on that node and recurses
            /// into its children, but only nodes that have children are touched. For example, a
            /// root with two leaf children gets its flag changed while both leaves keep theirs.
            /// </summary>
            public void Expand(IEvdebexGroupRow data, bool IsExpand)
            {
                if ((data as TreeNode).Items.Count > 0)
                {
                    (data as TreeNode).IsExpand = IsExpand;

                    foreach (var item in (data as TreeNode).Items)
                    {
                        Expand(item as IEvdebexGroupRow, IsExpand);
                    }

                }
            }
            private bool _IsVisible = true;
            public bool IsVisible { get { return _IsVisible; } set { _IsVisible = value; } }

        }

        /// <summary>
        /// 确定
        /// </summary>
        public void Ok_Click()
        {
            // The null check avoids invoking the event when nothing has subscribed.
            if (WindowClosed != null)
            {
                WindowClosed(false, 1);
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        public void Cancel_Click()
        {
            // The -1 lets a subscriber tell a cancel apart from an OK, which sends 1.
            if (WindowClosed != null)
            {
                WindowClosed(false, -1);
            }
        }

        /// <summary>
        /// 选择
        /// </summary>
        public void Select_Click()
        {

        }

        #region 高亮显示搜索节点
        /// <summary> 
        /// 用于改变高亮显示的节点
        /// </summary>
        private void XmTreeChangeSelectNode(TreeNode itemSource)
        {
            // Only sets the flag; because TreeNode raises no change notification, a bound view is
            // not told of the change.
            itemSource.IsChecked = true;
        }
        #endregion
    }
}
