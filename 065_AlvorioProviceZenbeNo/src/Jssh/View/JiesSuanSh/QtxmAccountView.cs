// Own code written for the build: the base of the other-items account view (065's QtxmAccountView_Hun, 账户调账): its
// grid fgFbfxzg of the account entries, the total panel zdy, the state the mode view reads and the steps it calls or
// overrides. The layout is made in code (no .xaml), plainest form: the total on top, the grid below.
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Jssh.ViewModel.Account;
using Alvorio.WPF.ZaoJia.Model.ShuJu;
using Alvorio.WPF.ZaoJia.Resource;

namespace Alvorio.Provice.ZenbeNo.Jssh.View.JiesSuanSh
{
    /// <summary>The total panel (自定义) above the account grid: the posted total and the entry being edited.</summary>
    public class QtxmAccountTotal
    {
        readonly QtxmAccountView _view;
        public TextBox cellvalue = new TextBox { IsReadOnly = true, Text = "0" };

        public QtxmAccountTotal(QtxmAccountView view)
        {
            _view = view;
        }

        public void fgFbfxzg_BeginningEdit(object sender, CellEditEventArgs e)
        {
            _view.zdyupdateitem = _view.fgFbfxzg.CurrentRow?.DataItem as QtxmModel;
        }

        /// <summary>Takes the edited entry in and shows the new total.</summary>
        public void fgFbfxzg_EndedEdit(object sender, CellEditEventArgs e)
        {
            _view.zdyupdateitem = null;
            cellvalue.Text = _view.vm == null ? "0" : _view.vm.AcctData.Sum(a => a.AcctAmount).ToString();
        }

        public void zj_Amount_LostFocus(object sender, RoutedEventArgs e, QtxmModel item)
        {
            fgFbfxzg_EndedEdit(sender, null);
        }
    }

    public class QtxmAccountView : UserControl
    {
        public QtxmAccountViewModel vm { get; set; }
        protected internal FlexGrid fgFbfxzg = new FlexGrid { AutoGenerateColumns = true };
        protected QtxmAccountTotal zdy;
        /// <summary>The entry the total panel is editing.</summary>
        protected internal QtxmModel zdyupdateitem;
        /// <summary>The grid that takes the focus back after an action.</summary>
        protected Control j;
        /// <summary>The settlement state shown; the fee type; the posted and the settlement totals.</summary>
        protected int jszt;
        protected int fjtype;
        protected decimal fdze;
        protected decimal jsze;
        /// <summary>A cell's text as its edit began.</summary>
        protected string lasttext;

        public QtxmAccountView()
        {
            zdy = new QtxmAccountTotal(this);
            j = fgFbfxzg;
            var panel = new DockPanel();
            DockPanel.SetDock(zdy.cellvalue, Dock.Top);
            panel.Children.Add(zdy.cellvalue);
            panel.Children.Add(fgFbfxzg);
            Content = panel;
            Loaded += (s, e) => Refresh();
        }

        /// <summary>Rebuilds the account list and shows it.</summary>
        public virtual void Refresh()
        {
            if (vm == null) return;
            vm.CalculateJsAcctData();
            fgFbfxzg.ItemsSource = vm.AcctData;
        }

        /// <summary>The fee-split (分压) button.</summary>
        protected virtual void FyBlb_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>No menu on an empty grid.</summary>
        protected void fgFbfxzg_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            if (fgFbfxzg.ContextMenu == null || fgFbfxzg.Rows.Count == 0) e.Handled = true;
        }

        protected void fg_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            fgFbfxzg.Focus();
        }

        /// <summary>The context menu's entries: delete removes the current entry; reviewed marks it saved.</summary>
        protected void MenuClick(object sender, RoutedEventArgs e)
        {
            var item = fgFbfxzg.CurrentRow?.DataItem as QtxmModel;
            var header = (sender as MenuItem)?.Header as string;
            if (item == null || vm == null || item.AcctIsEmpty) return;
            if (header == I18nhz.DeleteAcctRow_)
            {
                vm.AcctData.Remove(item);
                vm.selecteditem_Brxx?.QtList.Remove(item);
                vm.CalculateGcMx();
            }
            else if (header == I18nhz.Reviewed_)
            {
                item.StateFlag = true;
            }
        }

        /// <summary>Moves to the next row.</summary>
        protected void j_Moves(object target)
        {
            var row = fgFbfxzg.CurrentRow;
            JpessionList(row == null ? 0 : row.Index + 1);
        }

        /// <summary>Commits the edit before a move by key.</summary>
        protected void Wtztdj(KeyEventArgs e)
        {
            fgFbfxzg.CommitEdit();
        }

        /// <summary>Selects the given row, when there is one.</summary>
        protected void JpessionList(int row)
        {
            if (row >= 0 && row < fgFbfxzg.Rows.Count)
                fgFbfxzg.Select(row, 0);
        }

        /// <summary>Forgets the edit state after an erase.</summary>
        protected void DeleteDataVariable(EnumJShzqjsssf jump)
        {
            zdyupdateitem = null;
            lasttext = null;
        }

        /// <summary>Drops the erased entry from the account list.</summary>
        protected void DeleteRefreshDropData(QtxmModel item)
        {
            if (!item.AcctIsEmpty) vm?.AcctData.Remove(item);
        }
    }
}
