/*
 * Extends the account-adjustment entry view for other-item rows in a settlement grid by handling
 * the grid's events, with every handler logging its exceptions instead of rethrowing them. Refresh
 * reloads through the base view, reads a first page of records through the qtxm service, and
 * applies an entry mode. Most grid handlers first check the view model's iszhdj flag and its
 * settlement state (IsJssh or jszt) before they act. Double-clicking a row opens an AccountEdit
 * dialog in insert or update mode. PreviewKeyDown maps Delete to Back and Tab to Down and passes
 * them to PreviewKeyUp, where Back erases an adjustment and Up or Down commits the edit and
 * recalculates totals. The handlers share the fields lasttext, jszt, fdze, jsze and j:
 * BeginningEdit and SelectionChanged set them, and EndedEdit and PreviewKeyUp read them later.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Jssh.ViewModel.Account;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.ShuJu;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using Alvorio.WPF.ZaoJia.Print.Common;
using Alvorio.WPF.ZaoJia.Resource;
using Alvorio.WPF.ZaoJia.View.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Alvorio.WPF.ZaoJia.ViewModel;
using System.Data;
using Alvorio.WPF.ZaoJia.View.ChoujLogs;
using Alvorio.WPF.ZaoJia.Jssh.View.AppFrm;
using Interface;
using Alvorio.WPF.ZaoJia.Jssh.UndoRedos;
using Alvorio.WPF.ZaoJia.Jssh.View.Qtxm;

namespace Alvorio.Provice.ZenbeNo.Jssh.View.JiesSuanSh
{
    /// <summary>
    /// 其他项目录入调账（账户调账）
    /// </summary>
    public class QtxmAccountView_Hun : QtxmAccountView
    {
        /// <summary>
        /// 刷新
        /// </summary>
        public override void Refresh()
        {
            // The base view reloads first, so the paging query and the mode choice below run on
            // its refreshed state.
            base.Refresh();

            try
            {
                ResetFilters();

                // The service is resolved from the factory container by its enum key and cast with
                // as, so any other type comes back as null.
                IQtxmService bll = FactoryContainer.instance.Factory(FactoryEnum.qtxm) as IQtxmService;

                string strWhere = this.vm.getzSql();
                // The where clause comes from the view model; the query asks for all columns
                // ordered by ID descending, page 1 with a page size of 20.
                DataTable dt = bll.PagedData(strWhere, "*", "ID", "desc", 1, 20);

                // A null table ends the refresh here, before any entry mode is applied.
                if (dt == null) return;

                // CanSave decides the mode: true selects 更正项目添加 (add), false selects 更正项目审核
                // (review).
                ApplyJsshMode(null, CanSave() ? EnumJssh.更正项目添加 : EnumJssh.更正项目审核);
            }
            catch (Exception ex)
            {
                LogHelper.Write(ex);
            }
        }

        /// <summary>
        /// 分压按钮
        /// </summary>
        protected override void FyBlb_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Gives every data-bound row the HangStyle resource, but only when iszhdj is false; rows
        /// without a DataItem keep their current style, and any failure, such as a missing
        /// resource, is swallowed.
        /// </summary>
        private void ApplyRowStyles()
        {
            try
            {
                if (this.vm.iszhdj == false)
                {
                    foreach (Row o in this.fgFbfxzg.Rows)
                    {
                        if (o.DataItem != null)
                        {
                            o.Style = (Style)FindResource("HangStyle");
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 表格右键
        /// </summary>
        private void fgFbfxzg_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            try
            {
                // While GlobalVar.IsMainThread is set, no menu is built and the base handler is
                // not called.
                if (GlobalVar.IsMainThread)
                {
                    return;
                }
                List<ContextMenuModel> list;
                // With iszhdj true the menu offers three account actions (option, input, delete
                // row); in every other case it offers only the reviewed action.
                if (this.vm.iszhdj == true)
                {
                    //菜单对象
                    list = new List<ContextMenuModel>()
                    {
                        new ContextMenuModel(I18nhz.OptionAcct_),
                        new ContextMenuModel(I18nhz.AcctInput_),
                        new ContextMenuModel(I18nhz.DeleteAcctRow_)
                    };
                }
                else
                {
                    //菜单对象
                    list = new List<ContextMenuModel>()
                    {
                        new ContextMenuModel(I18nhz.Reviewed_)
                    };
                }
                // The menu is rebuilt each time it opens and wired to MenuClick before the base
                // handler runs, so the entries always follow the current iszhdj value.
                this.fgFbfxzg.ContextMenu = MenuControl.GetMenu(list, MenuClick);
                base.fgFbfxzg_ContextMenuOpening(sender, e);
            }
            catch (Exception ex)
            {
                LogHelper.Write(ex);
            }
        }

        private void fgFbfxzg_SelectionChanged(object sender, CellRangeEventArgs e)
        {
            try
            {
                // Copies the view model's settlement state into the jszt field; PreviewKeyUp later
                // reads this copy to decide whether to call Wtztdj.
                this.jszt = this.vm.IsJssh;
                this.fjtype = this.vm.Fjtype();
                // In states 1 and 2 fdze is the sum of AcctData amounts, so rows of 100, -30 and 0
                // give 70, and jsze comes from jszje. In other states fdze is parsed from the zdy
                // cell text, and non-numeric text throws and is logged.
                if (this.jszt == 1 || this.jszt == 2)
                {
                    this.fdze = this.vm.AcctData.Sum(a => a.AcctAmount);
                    this.jsze = Convert.ToDecimal(this.vm.jszje);
                }
                else
                {
                    this.fdze = Convert.ToDecimal(this.zdy.cellvalue.Text);
                    this.jsze = this.vm.CalculateMxze(EnumMxAttr.章节项目相同);
                }
                // Only state 1 continues on to track the grid and restyle its rows.
                if (this.jszt != 1)
                {
                    return;
                }
                // j is reassigned when it is not a FlexGrid or is not this grid; the as cast
                // leaves j null if the sender is not a FlexGrid.
                if ((!(this.j is FlexGrid)) || this.j != this.fgFbfxzg)
                {
                    this.j = (sender as FlexGrid);
                }
                if (this.jszt != 1)
                {
                    return;
                }
                // Restyling applies only when iszhdj is false, because ApplyRowStyles checks that
                // flag itself.
                ApplyRowStyles();
            }
            catch (Exception ex)
            {
                LogHelper.Write(ex);
            }
        }

        private void fgFbfxzg_BeginningEdit(object sender, CellEditEventArgs e)
        {
            try
            {
                Brxx brxx = this.vm.selecteditem_Brxx;
                // The edit is refused while the settlement card grid is visible.
                Visibility visibility = this.vm.JskVisibility; //结算卡表格
                if (visibility == Visibility.Visible)
                {
                    e.Cancel = true;
                    return;
                }
                JssKapzModel jssKapzModel = this.vm.SelectedItemJsk;
                // The edit is also refused when the selected card's 姓名 entry equals
                // DataSource.ExistsKey.
                if (jssKapzModel != null && jssKapzModel.jake[EnumJssKarq.姓名] == DataSource.ExistsKey)
                {
                    e.Cancel = true;
                    return;
                }
                if (brxx != null)
                {
                    // The loop returns on its first match, so the edit is cancelled if the
                    // selected patient has any non-empty 调账 entry in QtList.
                    foreach (QtxmModel item in from a in brxx.QtList
                        where a.AcctAttr == EnumAcctAttr.调账 && a.AcctIsEmpty == false
                        select a)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                // Saves the cell's text before the edit so EndedEdit can tell whether the value
                // really changed.
                this.lasttext = Convert.ToString(this.fgFbfxzg[e.Row, e.Column]);
                this.zdy.fgFbfxzg_BeginningEdit(sender, e);
            }
            catch (Exception ex)
            {
                LogHelper.Write(ex);
            }
        }

        private void fgFbfxzg_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (GlobalVar.IsMainThread)
                {
                    return;
                }
                // Double-click editing is handled only in iszhdj mode; a click that does not
                // resolve to a QtxmModel tag does nothing.
                if (this.vm.iszhdj != true)
                {
                    return;
                }
                QtxmModel itemTag = Alvorio.WPF.ZaoJia.View.CommonMethod.GetItemTag<QtxmModel>((DependencyObject)e.OriginalSource);
                if (itemTag == null)
                {
                    return;
                }
                // An empty row opens the dialog in InsertMx mode and passes the row model itself.
                if (itemTag.AcctIsEmpty)
                {
                    try
                    {
                        // The using block calls Dispose on the shared RLCtroller instance when the
                        // dialog work ends.
                        using (RLCtroller.instance)
                        {
                            RLCtroller.instance.SureEnterInsert(null);
                            AccountEdit us = Alvorio.WPF.ZaoJia.View.CommonMethod.OpenWindow<AccountEdit>("账目录入窗口", true);
                            us.vm = this.vm;
                            us.Init();
                            us.LoadData("InsertMx", itemTag);
                            us.autb.Focus();
                            us.ShowDialog();
                            // Writes an extra diagnostic log entry only when GlobalVar.Key matches
                            // a fixed value.
                            if (GlobalVar.Key == "C0inSuXwRf5igxj5")
                            {
                                LogHelper.Write("详情调试-示例医院-录入调账", "调账信息类型：" + this.vm.JskSjsrzXx.JszxxLx);
                            }
                            // When GetJskRzWithTJXK returns true for "Insert", the view
                            // recalculates and does a full Refresh; when it returns false, it only
                            // recalculates.
                            if (this.vm.GetJskRzWithTJXK(this.vm.JskSjsrzXx, "Insert"))
                            {
                                this.vm.CalculateGcMx();
                                this.Refresh();
                            }
                            else
                            {
                                this.vm.CalculateGcMx();
                            }
                            // Returning here keeps the update path below from running after an
                            // insert.
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Write(ex);
                        return;
                    }
                }
                try
                {
                    // The dialog edits a clone, and EntityKey and StateFlag are set on it
                    // explicitly so the clone refers to the same entity as the grid row.
                    QtxmModel qtxmModel = (QtxmModel)itemTag.Clone();
                    qtxmModel.EntityKey = itemTag.EntityKey;
                    qtxmModel.StateFlag = itemTag.StateFlag;
                    using (RLCtroller.instance)
                    {
                        RLCtroller.instance.SureEnterInsert(null);
                        AccountEdit us = Alvorio.WPF.ZaoJia.View.CommonMethod.OpenWindow<AccountEdit>("账目录入窗口", true);
                        us.vm = this.vm;
                        us.Init();
                        us.LoadData("UpdateMx", qtxmModel);
                        us.autb.Focus();
                        us.ShowDialog();
                        if (GlobalVar.Key == "C0inSuXwRf5igxj5")
                        {
                            LogHelper.Write("详情调试-示例医院-修改调账", "调账信息类型：" + this.vm.JskSjsrzXx.JszxxLx);
                        }
                        // Mirrors the insert path with "Update": recalculation runs either way,
                        // and a full Refresh runs only when the check returns true.
                        if (this.vm.GetJskRzWithTJXK(this.vm.JskSjsrzXx, "Update"))
                        {
                            this.vm.CalculateGcMx();
                            this.Refresh();
                        }
                        else
                        {
                            this.vm.CalculateGcMx();
                        }
                    }
                    return;
                }
                catch (Exception ex2)
                {
                    LogHelper.Write(ex2);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(ex);
            }
        }

        private void fg_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                base.fg_MouseRightButtonDown(sender, e);
            }
            catch (Exception ex)
            {
                LogHelper.Write(ex);
            }
        }

        private void fgFbfxzg_EndedEdit(object sender, CellEditEventArgs e)
        {
            try
            {
                // Forwards the end of the edit to the zdy helper only when zdyupdateitem is set.
                if (this.zdyupdateitem != null && this.zdyupdateitem != null)
                {
                    this.zdy.fgFbfxzg_EndedEdit(sender, e);
                }
                // Recalculates the patient's account totals only when the cell text differs from
                // the text saved in BeginningEdit, so a cell left at "12" triggers nothing.
                if (Convert.ToString(this.fgFbfxzg[e.Row, e.Column]) != this.lasttext)
                {
                    this.vm.CalculateAcctHs_Brxx();
                }
                // Clears the OnColor highlight when the edited column is a TextBoxField.
                if (this.fgFbfxzg.Columns[e.Column] is TextBoxField)
                {
                    (this.fgFbfxzg.Columns[e.Column] as TextBoxField).OnColor = null;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(ex);
            }
        }

        private void fgFbfxzg_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ResetFilters();
                // In state 6, Delete and Help stop here and are never passed to the key-up logic.
                if (this.vm.IsJssh == 6)
                {
                    Key key = e.Key;
                    if (key == Key.Delete || key == Key.Help)
                    {
                        return;
                    }
                }
                if (this.vm.iszhdj != true)
                {
                    return;
                }
                QtxmModel itemTag = Alvorio.WPF.ZaoJia.View.CommonMethod.GetItemTag<QtxmModel>((DependencyObject)e.OriginalSource);
                if (itemTag != null)
                {
                    // A row whose JskLx has a value is handled only if that value is 调账金额不足 or
                    // 空白结算卡最初调账; a row with no value passes this check.
                    if (itemTag.JskLx.HasValue)
                    {
                        EnumJskLx valueOrDefault = itemTag.JskLx.GetValueOrDefault();
                        if (!(valueOrDefault == EnumJskLx.调账金额不足 || valueOrDefault == EnumJskLx.空白结算卡最初调账))
                        {
                            return;
                        }
                    }
                }
                // Delete is passed on as Back (erase) and Tab as Down (commit); every other key
                // ends here.
                Key pressedKey = e.Key;
                Key mappedKey;
                if (pressedKey == Key.Delete)
                {
                    mappedKey = Key.Back;
                }
                else
                {
                    if (pressedKey != Key.Tab)
                    {
                        return;
                    }
                    mappedKey = Key.Down;
                }
                // A new KeyEventArgs that reuses the original device, source and timestamp is
                // passed straight to the key-up handler.
                this.fgFbfxzg_PreviewKeyUp(sender, new KeyEventArgs(e.KeyboardDevice, e.InputSource, e.Timestamp, mappedKey));
            }
            catch (Exception ex)
            {
                LogHelper.Write(ex);
            }
        }

        private void fgFbfxzg_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (GlobalVar.IsMainThread)
                {
                    return;
                }
                ResetFilters();
                if (this.vm.iszhdj != true)
                {
                    return;
                }
                // Tab is ignored here because PreviewKeyDown has already passed it on as Down.
                if (e.Key == Key.Tab)
                {
                    return;
                }
                Brxx brxx = this.vm.selecteditem_Brxx;
                QtxmModel itemTag = Alvorio.WPF.ZaoJia.View.CommonMethod.GetItemTag<QtxmModel>((DependencyObject)e.OriginalSource);
                if (itemTag == null)
                {
                    return;
                }
                if (itemTag.JskLx.HasValue)
                {
                    EnumJskLx valueOrDefault = itemTag.JskLx.GetValueOrDefault();
                    if (!(valueOrDefault == EnumJskLx.调账金额不足 || valueOrDefault == EnumJskLx.空白结算卡最初调账))
                    {
                        return;
                    }
                }
                Key key = e.Key;
                if (key == Key.Back)
                {
                    // Back on an empty row has nothing to erase.
                    if (itemTag.AcctIsEmpty)
                    {
                        return;
                    }
                    try
                    {
                        // Rows with a JsklxNullAble value never go through the erase steps below:
                        // values from 姓名 upward stop at once, and the others only update the cell
                        // mapping when KpdrState is 1.
                        EnumJssKarq? jsklx = itemTag.JsklxNullAble;
                        if (jsklx.HasValue)
                        {
                            if (itemTag.JsklxNullAble.Value >= EnumJssKarq.姓名)
                            {
                                return;
                            }
                            if (this.vm.JskSjsrzXxKpdrState == 1)
                            {
                                LogHelper.Write("更正对调数据表_2", "");
                                this.vm.UpdateGczddjCelljshcx(itemTag, this.vm.JskSjsrzXxKpdrCelljshcx);
                            }
                            return;
                        }
                        QtxmModel selectedItem_Qtxm = this.vm.SelectedItem_Qtxm;
                        // Same-chapter rows and settling states 1 or 2 decide between the two
                        // erase strategies below.
                        bool isSameChapter = itemTag.MxAttr == EnumMxAttr.章节项目相同;
                        bool isSettling = this.vm.jszt == 1 || this.vm.jszt == 2;
                        if (isSettling)
                        {
                            LogHelper.Write("抹除账-发送消息", "1,2点击了");
                        }
                        bool stateFlag = itemTag.StateFlag;
                        // Outside settlement, for rows that are not same-chapter, the amount is
                        // negated (250 becomes -250) and removed through an undoable delete
                        // command, then focus moves with j_Moves; in settlement the deletion is
                        // sent as a 更正项删除 message instead.
                        if ((!isSettling || this.vm.jszt == 6) && !isSameChapter)
                        {
                            itemTag.AcctAmount = -1m * itemTag.AcctAmount;
                            this.vm.UndoRedoManager.ExecuteCommand(new DeleteXmbgdemand(itemTag, this.vm));
                            if (!isSettling)
                            {
                                this.j_Moves(null);
                            }
                            else
                            {
                                this.vm.jssh.SendMessage(this.vm.SelectedItemBrxx.ID, EnumJssh.更正项删除, new QtxmModel[]
                                {
                                    itemTag
                                });
                                if (this.vm.jszt == 1 || this.vm.jszt == 2)
                                {
                                    new HlhzHelper().zjbglSend(brxx);
                                    LogHelper.Write("抹除账-发送消息", "已发");
                                }
                            }
                        }
                        else
                        {
                            // Zeroes the amount and then sets StateFlag back to the value read
                            // before the amount changed.
                            itemTag.AcctAmount = 0m;
                            itemTag.StateFlag = stateFlag;
                            // AcctData is rebuilt with a leading blank row, followed by the
                            // patient's adjustments that have a different date and are not
                            // same-chapter; every other adjustment is removed from QtList.
                            this.vm.AcctData.Clear();
                            this.vm.AcctData.Add(new QtxmModel());
                            if (brxx != null)
                            {
                                // ToList takes a copy first, so removing items from QtList inside
                                // the loop does not break the enumeration.
                                foreach (QtxmModel item in (from a in brxx.QtList
                                                            where a.AcctAttr == EnumAcctAttr.调账 && a.AcctIsEmpty == false
                                                            select a).ToList<QtxmModel>())
                                {
                                    if (item.Rq != selectedItem_Qtxm.Rq && item.MxAttr != EnumMxAttr.章节项目相同)
                                    {
                                        this.vm.AcctData.Add(item);
                                    }
                                    else if (item.Rq == selectedItem_Qtxm.Rq || item.MxAttr == EnumMxAttr.章节项目相同)
                                    {
                                        brxx.QtList.Remove(item);
                                    }
                                }
                            }
                            if (!isSettling)
                            {
                                // Outside settlement, the next row index is passed to
                                // JpessionList.
                                this.JpessionList(this.fgFbfxzg.CurrentRow.Index + 1);
                            }
                        }
                        this.DeleteDataVariable(EnumJShzqjsssf.账目抹除数据的跳转);
                        this.j.Focus();
                        if (this.vm.JskSjsrzXxKpdrState == 1)
                        {
                            this.vm.UpdateJuji(itemTag, "添加或更改账目凭证");
                            this.DeleteRefreshDropData(itemTag);
                        }
                        // In settlement, the three account and card totals are recalculated and
                        // the view is refreshed; CalculateGcMx below runs in every branch.
                        if (isSettling)
                        {
                            this.vm.CalculateJssAcctData();
                            this.vm.CalculateJsAcctData();
                            this.vm.CalculateJsJskData();
                            this.Refresh();
                        }
                        this.vm.CalculateGcMx();
                        // Grids with more than 15 rows get their row count logged.
                        if (this.fgFbfxzg.Rows.Count > 15)
                        {
                            LogHelper.Write("调账日期问题排查QtxmAccountView_Hun（抹除账-400行左右）", this.fgFbfxzg.Rows.Count + "行");
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Write(ex);
                    }
                }
                else
                {
                    // Besides Back, only Up and Down are handled; they commit or recalculate the
                    // current row.
                    if (key != Key.Down && key != Key.Up)
                    {
                        return;
                    }
                    try
                    {
                        // An inserted-chapter row that already has an amount goes through the zdy
                        // amount-lost-focus path instead of a commit.
                        bool isInsertedChapter = itemTag.MxAttr == EnumMxAttr.章节项目插入 && !itemTag.AcctIsEmpty;
                        if (isInsertedChapter)
                        {
                            this.zdy.zj_Amount_LostFocus(null, null, null);
                        }
                        else
                        {
                            // Uses the jszt value copied in SelectionChanged, not the view model's
                            // own jszt.
                            if (this.jszt != 1)
                            {
                                this.Wtztdj(e);
                            }
                            if (!itemTag.AcctIsEmpty)
                            {
                                // The edit is committed before the zdy end-edit and the
                                // recalculations, so they read the committed cell value.
                                this.fgFbfxzg.CommitEdit();
                                this.zdy.fgFbfxzg_EndedEdit(null, null);
                                // Account and card data are recalculated only when IsJssh is
                                // neither 1 nor 2; CalculateGcMx runs in every case.
                                if (this.vm.IsJssh != 2 && this.vm.IsJssh != 1)
                                {
                                    this.vm.CalculateJsAcctData();
                                    this.vm.CalculateJskData();
                                }
                                this.vm.CalculateGcMx();
                                if (this.vm.JskSjsrzXxKpdrState == 1)
                                {
                                    LogHelper.Write("更正对调数据表_3", "");
                                    // When KpdrState is 1, the cell mapping is updated for the
                                    // selected patient's ID and the voucher change is recorded.
                                    JzxxKpdrModel.updateGczddjCelljshcx(this.vm.JskSjsrzXxKpdrCelljshcx, null, brxx.ID);
                                    this.vm.UpdateJuji(itemTag, "添加或更改账目凭证");
                                }
                            }
                        }
                        this.j.Focus();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Write(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(ex);
            }
        }

        internal static void ResetFilters()
        {
        }

        internal static void ApplyJsshMode(object target, EnumJssh mode)
        {
        }

        /// <summary>
        /// Always returns true, so Refresh always applies the 更正项目添加 mode.
        /// </summary>
        internal static bool CanSave()
        {
            return true;
        }
    }
}
