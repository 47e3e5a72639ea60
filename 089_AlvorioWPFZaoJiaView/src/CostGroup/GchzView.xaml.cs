/*
 * Code-behind for a user control built around the fgDwhz tree grid, with side grids fgFy, fgFl and
 * fgKzjGs. Toolbar clicks are dispatched on the button's Tag string. The add paths read text from
 * the selected row through VM.ExtraObject, let CtrlManager.GCHZAdder rebuild the tree, select a
 * new row and write that text into it. Other tags call the view model or broadcast IGchzMessage
 * members through MessageManager. Incoming messages switch the grid, buttons and menu items
 * between read-only and editable, and Dispose releases the view model and grid.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.Controls;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.ViewModel.ConstValue;
using Alvorio.WPF.ZaoJia.ViewModel.Gchz;
using Interface;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SelectionMode = C1.WPF.FlexGrid.SelectionMode;

namespace Alvorio.WPF.ZaoJia.View.CostGroup
{
    /// <summary>
    /// 单位汇总
    /// </summary>
    public partial class GchzView : UserControl, IView, IMvvmData, IDisposable, IMessage, IViewReadOnly
    {

        /// <summary>
        /// Set to null in Dispose, so no handler may run after the view is disposed.
        /// </summary>
        public GchzViewModel VM;

        private string _tagGuid;
        public string tagGuid
        {
            get
            {
                return _tagGuid;
            }
            set
            {
                _tagGuid = value;
            }
        }

        public GchzView()
        {
            InitializeComponent();
        }

        public virtual void CreateVm()
        {
        }

        /// <summary>
        /// Matches the message name against the member names of SetReadOnly and CancelReadOnly
        /// taken from lambda expressions. Other names are ignored, and true is returned in every
        /// case.
        /// </summary>
        public virtual bool ReceiveMessage(Tuple<string, object> args)
        {
            if (args.Item1 == System.Linq.Expressions.HelperExtensions.GetMemberName((IGchzMessage x) => x.SetReadOnly))
            {
                SetReadOnly();
            }
            else if (args.Item1 == System.Linq.Expressions.HelperExtensions.GetMemberName((IGchzMessage x) => x.CancelReadOnly))
            {
                CancelReadOnly();
            }

            return true;
        }

        /// <summary>
        /// 设置只读
        /// </summary>
        public void SetReadOnly()
        {
            // CancelReadOnly re-enables exactly these eight controls, so the two methods must be
            // changed together.
            fgDwhz.Enabled = false;
            this.btnAdd.IsEnabled = false;
            this.btnDelete.IsEnabled = false;
            this.btnInsert.IsEnabled = false;
            this.cmAddDwhz.IsEnabled = false;
            this.cmInsertDwhz.IsEnabled = false;
            this.cmDeleteDwhz.IsEnabled = false;
            this.cmAddDwhzChild.IsEnabled = false;
        }

        /// <summary>
        /// 取消只读
        /// </summary>
        public void CancelReadOnly()
        {
            fgDwhz.Enabled = true;
            this.btnAdd.IsEnabled = true;
            this.btnDelete.IsEnabled = true;
            this.btnInsert.IsEnabled = true;
            this.cmInsertDwhz.IsEnabled = true;
            this.cmAddDwhz.IsEnabled = true;
            this.cmDeleteDwhz.IsEnabled = true;
            this.cmAddDwhzChild.IsEnabled = true;
        }

        /// <summary>
        /// Broadcasts three IGchzMessage members in this order: CancelReadOnly, CancelLockCl,
        /// CancelLockQd.
        /// </summary>
        void Initializing()
        {
            /// <summary>
            /// 发送消息：取消只读
            /// </summary>
            MessageManager.Instance().Send((IGchzMessage x) => x.CancelReadOnly);

            /// <summary>
            /// 发送消息：取消锁定
            /// </summary>
            MessageManager.Instance().Send((IGchzMessage x) => x.CancelLockCl);

            /// <summary>
            /// 发送消息：取消锁定
            /// </summary>
            MessageManager.Instance().Send((IGchzMessage x) => x.CancelLockQd);

        }

        private void C1ToolbarButton_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            // Tags not listed below do nothing. The sender must be a Button with a non-null Tag.
            switch (button.Tag.ToString())
            {
                //新增
                case "0":
                    // The selected row's plain text is saved into Context before the tree is
                    // rebuilt, because the selection is replaced further down.
                    string Context = "";
                    var rs = fgDwhz.RowSel;
                    int huanhang = 0;
                    if (rs != null)
                    {
                        // Rows at the maximum group level, or rows ExtraObject calls child nodes,
                        // are read as leaves with IsEdit set around the call; their "\r"
                        // characters are counted, so "A\r\nB\r\nC" gives 2. Other rows are read as
                        // parents.
                        if (rs.Level == fgDwhz.MaxGroupLevel || this.VM.ExtraObject.IsChildNode(rs))
                        {
                            rs.IsEdit = true;
                            this.VM.ExtraObject.SetLeafNodeDwhzPlainText(rs, out Context);
                            rs.IsEdit = false;
                            //该行回车数量
                            var rstext = rs.Text;
                            for (int i = 0; i < rstext.Length; i++)
                            {
                                if (rstext[i].ToString() == "\r")
                                {
                                    huanhang++;
                                }
                            }
                        }
                        else
                        {
                            this.VM.ExtraObject.SetParentNodeDwhzPlainText(rs, out Context);
                        }
                    }
                    // Stops before any change to the tree, even though the old text has already
                    // been read.
                    if (CtrlManager.IsEmpty())
                    {
                        return;
                    }
                    // After the rebuild, both the view model's list and ExtraObject's ItemSource
                    // are set to the adder's tree.
                    CtrlManager.GCHZAdder.ResetTreeEnvRoot(this.fgDwhz);

                    this.VM.DwhzList = CtrlManager.GCHZAdder.tree;
                    this.VM.ExtraObject.ItemSource = this.VM.DwhzList;

                    fgDwhz.Collapse(2);

                    // Selects the first row whose TreeRow has Depth 0 and starts cell-range
                    // editing; with no such row, InitCell prepares the grid instead.
                    rs = fgDwhz.Rows.FirstOrDefault(x => x.Row is TreeRow && ((TreeRow)x.Row).Depth == 0);

                    if (rs != null)
                    {
                        rs.IsSelected = true;
                        fgDwhz.SelectionMode = SelectionMode.CellRange;
                        fgDwhz.Edit();
                    }
                    else
                    {
                        BaseFlexGrid.InitCell(fgDwhz);
                    }

                    // RowSel is read again because the selection changed above.
                    var newrs = fgDwhz.RowSel;
                    if (newrs == null)
                    {
                        return;
                    }

                    //序号文本
                    var newrsStr = newrs.GetCellValue(0, "MC").ToString();

                    // Writes the saved Context into the new row, together with the text of its MC
                    // cell in column 0.
                    this.VM.ExtraObject.SetLeafNodeDwhzPlainText(newrs, out huanhang, Context, newrsStr);

                    break;
                case "1":
                    rs = fgDwhz.RowSel;
                    if (rs == null)
                    {
                        return;
                    }

                    // The row's DataContext must be a DwhzItem; the row's index in fgDwhz.Rows is
                    // passed with it.
                    CtrlManager.GCHZAdder.SetDwhz((DwhzItem)rs.DataContext, this.fgDwhz.Rows.IndexOf(rs));
                    break;
                case "2":
                    string Context1 = "";
                    var rs1 = fgDwhz.RowSel;
                    // Unlike tag "0", text is saved only from leaf rows at level 2 or deeper;
                    // otherwise Context1 stays empty.
                    if (rs1 != null && rs1.Level >= 2)
                    {
                        if (rs1.Level == fgDwhz.MaxGroupLevel || this.VM.ExtraObject.IsChildNode(rs1))
                        {
                            rs1.IsEdit = true;
                            this.VM.ExtraObject.SetLeafNodeDwhzPlainText(rs1, out Context1);
                            rs1.IsEdit = false;
                        }
                    }
                    if (CtrlManager.IsEmpty())
                    {
                        return;
                    }
                    // Follows the same sequence as tag "0" through ResetTreeEnvChild, but does not
                    // reassign DwhzList or ItemSource.
                    CtrlManager.GCHZAdder.ResetTreeEnvChild(this.fgDwhz);
                    fgDwhz.Collapse(2);
                    rs = fgDwhz.Rows.FirstOrDefault(x => x.Row is TreeRow && ((TreeRow)x.Row).Depth == 0);

                    if (rs != null)
                    {
                        rs.IsSelected = true;
                        fgDwhz.SelectionMode = SelectionMode.CellRange;
                        fgDwhz.Edit();
                    }
                    else
                    {
                        fgDwhz.SelectionMode = SelectionMode.CellRange;
                        BaseFlexGrid.InitCell(fgDwhz);
                    }

                    var newrs1 = fgDwhz.RowSel;
                    if (newrs1 == null)
                    {
                        return;
                    }
                    //序号文本
                    var newrs1Str = newrs1.GetCellValue(0, "MC").ToString();


                    this.VM.ExtraObject.SetLeafNodeDwhzPlainText(newrs1, out int huanhang1, Context1, newrs1Str);

                    break;
                case "3":
                    // Passes the whole Rows collection, not the selected row.
                    CtrlManager.GCHZAdder.DeleteDwhz(this.fgDwhz.Rows);
                    break;
                case "5":
                    this.VM.ExportXmlGchzb(this.VM.MainID);
                    break;
                case "6":
                    this.VM.SysException.RunActionFuncSingleWithTips(this.VM.LoadGchz);
                    break;
                case "7":
                    // Tags "7" to "11" only broadcast a message; receivers do the work.
                    MessageManager.Instance().Send((IGchzMessage x) => x.LockCl);
                    break;
                case "8":
                    MessageManager.Instance().Send((IGchzMessage x) => x.LockQd);
                    break;
                case "9"://保密
                    MessageManager.Instance().Send((IGchzMessage x) => x.MakeSecret);
                    break;
                case "11"://阅览
                    MessageManager.Instance().Send((IGchzMessage x) => x.ViewReadOnly);
                    break;
            }
        }

        private void fgFy_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Uses the current selection row and the last column index, whichever cell was
            // clicked.
            CtrlManager.GCHZAdder.UpdateRate(this.fgFy.Selection.Row, this.fgFy.Columns.Count - 1);
        }

        /// <summary>
        /// The fgFl handler is detached first because it is reached through VM.ExtraObject, which
        /// cannot be reached once VM is null. ListCondition is cleared before the grid is disposed.
        /// </summary>
        public void Dispose()
        {

            //移除委托
            this.fgFl.SelectionChanged -= this.VM.ExtraObject.UC_KzjFlFgrid.FgFl_SelectionChanged;
            this.DataContext = null;
            this.VM.Dispose();
            this.VM = null;
            fgDwhz.ListCondition = null;
            fgDwhz.Dispose();
        }

        private void Kzjxs_Click(object sender, RoutedEventArgs e)
        {
            if (sender is CheckBox chkBox)
            {
                // Returns unless chkKzj is ticked, even when the sender is another check box.
                if (chkKzj.IsChecked == false || chkKzj.IsChecked == null)
                {
                    return;
                }

                this.VM.UC_kzj_show = chkBox.IsChecked == true ? Visibility.Visible : Visibility.Collapsed;

                // Loads the list, sets the flag, then drives both selection handlers with index 0.
                if (this.VM.UC_kzj_show == Visibility.Visible)
                {
                    this.VM.ExGetKzjFlList();
                    this.VM.IsHaveKzjData = true;
                    this.VM.ExtraObject.UC_KzjFlFgrid.FgFl_KzjSelectionChanged(0);
                    this.VM.ExtraObject.UC_KzjFlFgrid.FgFl_SelectionChanged(0);
                }
            }
        }

        private void fgKzjGs_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            var hit = this.fgKzjGs.HitTest(e);
            if (hit.Column < 0)
            { return; }
            var col = this.fgKzjGs.Columns[hit.Column];
            if (col == null)
            { return; }
            // Only double-clicks in the RATE column pass on, with the hit row index and the last
            // column index.
            if (col.ColumnName != "RATE")
            {
                return;
            }
            var index = hit.Row;
            CtrlManager.GCHZAdder.UpdateKzjRate(index, this.fgKzjGs.Columns.Count - 1);
        }
    }
}
