/*
 * Adapts an inherited summary-grid view to one operating mode. When AppStateInfo.OpmodeType is
 * hun, it rewrites one header cell and two column headers. It also forces the detail form's bound
 * fields to re-read their sources, fixes the visibility of many columns, controls and tabs, and
 * marks rows with listed item codes as invisible. Finally, it rebuilds the common menu from the
 * selected dynamic menu entries. Most methods override members of the base RcjHzView and work only
 * on state held there (row0, RcjHzGrid, DynamicMenuData, commonMenuData) or on AppStateInfo. Only
 * the menu load catches and logs its exceptions; the other methods let failures propagate to the
 * caller.
 */
using ExecuteRoutedEventArgs = ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs;
using C1.WPF;
using C1.WPF.C1FlexGrid;
using C1.WPF.C1FlexGrid.CellFactories;
using Alvorio.WPF.CellFactories;
using Alvorio.WPF.Common;
using Alvorio.WPF.Controls;
using Alvorio.WPF.ExtensionCore;
using Alvorio.WPF.Jssh;
using Alvorio.WPF.Report;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Controls;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Jssh;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.View.Jssh;
using Interface;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using System;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using scm = System.ComponentModel;
using System.Data;
using Alvorio.WPF.ZaoJia.ExtensionCore;

using ScriptModel = Alvorio.WPF.ZaoJia.ExtensionCore.Model.ScriptModel;
using ScriptType = Alvorio.WPF.ZaoJia.ExtensionCore.ScriptType;
using Alvorio.WPF.Messages;
using Alvorio.WPF.ZaoJia.ViewModel.Rcjhz;
using Alvorio.WPF.ZaoJia.Print;
using Alvorio.WPF.ZaoJia.Model.Protocol.ReqRsp;
using Alvorio.WPF.ZaoJia.Assert;
namespace Alvorio.Provice.ZenbeNo.View.Rcjhz
{
    /// <summary>
    /// Declares no fields of its own, so every value it reads or changes lives in the base view, in
    /// the controls that view owns or in AppStateInfo.
    /// </summary>
    public class RcjHzView_Hun : Alvorio.WPF.ZaoJia.View.Rcjhz.RcjHzView
    {
        /// <summary>
        /// Row-selection handler that resolves the selected row's data item and passes it to fve
        /// only when that item is an RcjHzGrid_UI.
        /// </summary>
        private void DataGridRow_Selected(object sender, RoutedEventArgs e)
        {
            // The direct cast to DataGridRow throws InvalidCastException if the handler is raised
            // by any other sender. The as-cast on Item yields null for an item of another type,
            // and the null check below then skips the call.
            RcjHzGrid_UI rcjHzGrid_UI = ((DataGridRow)sender).Item as RcjHzGrid_UI;
            if (rcjHzGrid_UI != null)
            {
                // fve receives the row's bound object itself, as taken from DataGridRow.Item, with
                // nothing copied here.
                this.fve(rcjHzGrid_UI);
            }
        }


        /// <summary>
        /// Writes the label stored under the key "GZJ_9" in row0, choosing one of two fixed texts
        /// by the current operating mode.
        /// </summary>
        public override void SetYgzColName()
        {
            // Only the exact value EnumOpmode.hun takes this branch; every other mode, including
            // the enum's default, falls to the else branch.
            if (AppStateInfo.OpmodeType == EnumOpmode.hun)
            {
                // Longer label used in hun mode; it still contains the shorter label's "Aa" marker
                // in parentheses.
                this.row0["GZJ_9"] = "反射弧长度/小脑测量(蝶窦致横窦距离Aa)";
            }
            else
            {
                // Label for every mode other than hun, so the cell is always overwritten whichever
                // mode is active.
                this.row0["GZJ_9"] = "Aa(蝶窦致横窦距离)";
            }
        }
        /// <summary>
        /// Renames two column headers, but only in hun mode. In any other mode both headers keep
        /// whatever text they already had.
        /// </summary>
        protected override void SetColVisible()
        {
            if (AppStateInfo.OpmodeType == EnumOpmode.hun)
            {
                // The header is replaced outright with a fixed string, so a header set earlier by
                // the base view is lost while in hun mode.
                this.col_ZYJs_IC.Header = "植入接受钛棒号";
                this.col_ZYJs_OC.Header = "植入传导钛棒号";
            }
        }


        /// <summary>
        /// 强制刷新界面
        /// 用于Load和AdviceUpdateSave后
        /// </summary>
        public override void ReLoad()
        {
            // Writes a fixed marker string to the console before the refresh starts; it has no
            // effect on the view.
            Console.WriteLine("QZSXJM");
            // UpdateTarget copies the current source value into the control. GetBindingExpression
            // returns null when the named property on that control has no binding; this line then
            // throws NullReferenceException, and every refresh after it in the method is skipped.
            BindingOperations.GetBindingExpression(this.txb_GKH, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_BRXM, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_BRXB, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_BRNL, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbo_GKLB, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_CYR, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbo_SSDD, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_ZLFS, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.dtp_SSSJ, DateTimePicker.DateTimeProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_JHWZ, TextBlock.TextProperty).UpdateTarget();

            // Each group below follows the same pattern: exactly one property per control is
            // re-read, and it must be the property the control's binding is set on.
            BindingOperations.GetBindingExpression(this.txb_NLZH, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbo_SYGZZ, ComboBox.SelectedValueProperty).UpdateTarget();
            // Refreshed through TextBox.TextProperty, not DateTimePicker.DateTimeProperty.
            // GetBindingExpression looks up by the property identifier passed, whatever the
            // control's type, so this needs a binding on that exact property.
            BindingOperations.GetBindingExpression(this.dtp_SJSJ, TextBox.TextProperty).UpdateTarget();

            BindingOperations.GetBindingExpression(this.txb_JHGXWZ, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbo_JHGKS, ComboBox.SelectedValueProperty).UpdateTarget();
            // Refreshes the combo box's Text rather than its SelectedValue, so this control's
            // binding is expected on TextProperty.
            BindingOperations.GetBindingExpression(this.cmb_YSZY, ComboBox.TextProperty).UpdateTarget();


            BindingOperations.GetBindingExpression(this.txb_LCZD, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_MZFF, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_SSMZFFSJ, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_SSMZJSSJ, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_LBMZCLQK, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_MZSS, TextBlock.TextProperty).UpdateTarget();

            BindingOperations.GetBindingExpression(this.txb_ZD, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_GWCCZD, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_TrsJNLCRX, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_TrsJNLCGD, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_MBZJ, TextBlock.TextProperty).UpdateTarget();

            BindingOperations.GetBindingExpression(this.cbo_ZYJSJHFS, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_KYZD, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_SSYXJHQINQK, TextBlock.TextProperty).UpdateTarget();


            // Summary information is loaded between the two halves of the refresh. The controls
            // above already show fresh source values when UpdateSummaryInfos runs; the ones below
            // are brought up to date only afterwards.
            this.UpdateSummaryInfos(); //加载摘要维护信息
            
            // From here the refreshes resume with the same rule: a missing binding on the named
            // property stops the method at that line.
            BindingOperations.GetBindingExpression(this.cbo_YGWZ, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_YGWPL, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_YGMKD, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_YGSFZQ, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_YGXHQD, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbo_YGZZFW, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txt_YGBHDZ, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbo_YGSYZZ, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txt_MYSY, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbGJZ, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbGSKG, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_GWYJMJWZ, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_QDTHJB, TextBlock.TextProperty).UpdateTarget();

            // Combo boxes in this group are refreshed on SelectedValue and text boxes on Text, so
            // each control is updated through its own binding.
            BindingOperations.GetBindingExpression(this.cmb_ZYJSFF, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cmb_ZYJSDITJ, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cmb_ZYJSDITJJBCD, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txd_ZYJSGJ, TextBox.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txd_ZYJSLC, TextBox.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_DSNLCCD, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cmb_ZTCBZK, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cmb_ZBSYWCQK, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_TRSJNXHQD, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_TRSJNKGPL, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cmb_ZYSFYZC, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cmb_ZYJSDSCT, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cmb_ZYJSDSCTJG, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_BLQKDESC, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cmb_BLQKDESC, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cmb_ZYHHQK, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txd_ZYHHQK, TextBox.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cmb_HHBDXH, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cmb_ZTJC, ComboBox.SelectedValueProperty).UpdateTarget();

            BindingOperations.GetBindingExpression(this.txb_NLCSMS, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_TRSDZXCGZLDESC, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_ZYJSWZ, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cmb_TRSDZXCKSD, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_MJGD, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_DSNCQCD, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cmb_SZYZZ, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_HHQSTQK, TextBlock.TextProperty).UpdateTarget();

            // This group is among the parts SetPartsVisibilityProperty hides. Refreshing does not
            // change visibility, so these controls get current values even while not shown.
            BindingOperations.GetBindingExpression(this.cmb_MYQSQBS, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cmb_MYQSHBS, ComboBox.SelectedValueProperty).UpdateTarget();
            // The property identifier passed is ComboBox.SelectedValueProperty even though the
            // name starts with txt_. The lookup uses that identifier alone, so the binding must be
            // on SelectedValue.
            BindingOperations.GetBindingExpression(this.txt_MYQSBCBS, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbo_CZBS, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txt_CZSFYYJCLDWZ1, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txt_CZSFYYJCLDWZ2, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txt_CZQSQLC, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txt_CZQSBCLC, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cmb_ZTSK, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txt_ZTSDWZ, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txt_ZTSCSLC, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cmb_SFBYJ, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txt_TJJCDS, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txt_BJMYJBGQD, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txt_BJMMJJSDCQBH, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cmb_HFMYQZG, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cmb_HFMYQZGYJCD, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txt_SL, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbo_HFMYQZGYJ, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txt_HFMYQZGNHL, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txt_TZ, TextBlock.TextProperty).UpdateTarget();

            // Each refresh is independent of the others; the order matters only because a throwing
            // line prevents all later ones.
            BindingOperations.GetBindingExpression(this.cmb_XZTHT, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cmb_XZTHTLBS, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cmb_PQPXZT, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txt_BCSJ, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txt_BCSYJCWCQK, ComboBox.SelectedValueProperty).UpdateTarget();


            BindingOperations.GetBindingExpression(this.cbo_SFCS, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cmb_DCQTPX, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cmb_PSX, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cmb_YXPYY, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbo_ZYPCJFS, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbo_WKBKRCD, ComboBox.SelectedValueProperty).UpdateTarget();

            // Refreshes a block of text blocks that all bind on TextProperty.
            BindingOperations.GetBindingExpression(this.txt_YQJYY, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txt_YQ_DRK, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txt_YQ_SPJ, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txt_YQ_LGZ, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txt_YQ_PDJ, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txt_YQ_JHQ, TextBlock.TextProperty).UpdateTarget();

            BindingOperations.GetBindingExpression(this.cmb_TJ, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txt_QTXYBL, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txt_YQ_XY, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txt_YQ_FZWP, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txt_YQ_YKWP, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txt_YQ_RTWQ, TextBlock.TextProperty).UpdateTarget();


            // The remaining controls include several whose matching col_ elements are hidden or
            // collapsed by SetPartsVisibilityProperty. They are still refreshed here.
            BindingOperations.GetBindingExpression(this.txb_YCQKSM, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_SJXKLS, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_SXHQK, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbo_SQKBJXGJ, ComboBox.SelectedValueProperty).UpdateTarget();

            // Both date pickers here refresh DateTimeProperty, unlike dtp_SJSJ above.
            BindingOperations.GetBindingExpression(this.dtp_SSKSSJ, DateTimePicker.DateTimeProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.dtp_SSJSSJ, DateTimePicker.DateTimeProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_SSSJ, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbo_MZFS, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_SSWZ, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_QQFZQD, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_SPQJ, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_QDYWZT, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbo_QTGWWZ, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbo_QTGWCCFS, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_READTHOT, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_QC, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_S, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_SHRQ, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_DS, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_SQRQ, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_PDS, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_LD, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_QTRQMC, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_CCGDJDCGC, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_JTSSBW, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_BXSWZ, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_QXJWZ, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbo_PZDSYZC, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_PDNZNN, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbo_SFPD, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_SJXSMS, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbo_SSTJLX, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_CYGNCD, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_XGSCD, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbo_ZXXGCGC, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_YYXGCGC, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_CDSZXXGQTFWRLS, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_CCBSC, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbo_CCSSTSXVI, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_CCSSTSXVISM, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbo_SSCG, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_SSCGSM, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbo_SFCSQZZ, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_CCYYDMC, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbo_CCYYDDM, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_CCL, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbo_JZQK, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbo_XCJL, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_CGSYZ, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_QTTL, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_SJKS, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_READBAK, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbo_XCZT, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.cbo_MZLX, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_MZBWMC, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_MZQKQD, TextBlock.TextProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(this.txb_MZCFHHZ, TextBlock.TextProperty).UpdateTarget();
            // Last refresh in the method. Nothing runs after it, so no further check or summary
            // update follows the refreshed values.
            BindingOperations.GetBindingExpression(this.txb_WSHHZ, ComboBox.SelectedValueProperty).UpdateTarget();
        }


        /// <summary>
        /// 设置显示与隐藏
        /// </summary>
        protected override void SetPartsVisibilityProperty()
        {
            // Collapsed removes an element from layout so its neighbours take its space. Hidden
            // keeps the space reserved while showing nothing. The mix of both below therefore
            // fixes the form's layout as well as what is visible.
            this.txb_YCQKSM.Visibility = Visibility.Collapsed;
            this.txb_SJXKLS.Visibility = Visibility.Collapsed;
            // From here col_ elements are switched off. Nothing in this method makes any of them
            // visible, so a column shown earlier is hidden after each call.
            this.col_SSJSSJ.Visibility = Visibility.Hidden;
            this.col_MZFS.Visibility = Visibility.Hidden;
            this.col_SSWZ.Visibility = Visibility.Hidden;
            this.col_QQFZQD.Visibility = Visibility.Hidden;
            // These columns are collapsed rather than hidden, so they give up their space instead
            // of leaving a gap.
            this.col_SPQJ.Visibility = Visibility.Collapsed;
            this.col_QDYWZT.Visibility = Visibility.Collapsed;
            this.col_QTGWWZ.Visibility = Visibility.Hidden;
            this.col_QTGWCCFS.Visibility = Visibility.Hidden;
            this.col_READTHOT.Visibility = Visibility.Collapsed;
            this.col_QC.Visibility = Visibility.Hidden;
            this.col_S.Visibility = Visibility.Hidden;
            this.col_SHRQ.Visibility = Visibility.Hidden;
            this.col_DS.Visibility = Visibility.Hidden;
            this.col_SQRQ.Visibility = Visibility.Hidden;
            this.col_PDS.Visibility = Visibility.Hidden;
            this.col_LD.Visibility = Visibility.Hidden;
            this.col_QTRQMC.Visibility = Visibility.Hidden;
            this.col_CCGDJDCGC.Visibility = Visibility.Hidden;
            this.col_JTSSBW.Visibility = Visibility.Hidden;
            this.col_BXSWZ.Visibility = Visibility.Hidden;
            this.col_QXJWZ.Visibility = Visibility.Hidden;
            this.col_PZDSYZC.Visibility = Visibility.Hidden;
            this.col_SFPD.Visibility = Visibility.Hidden;
            this.col_SJXSMS.Visibility = Visibility.Hidden;
            this.col_SSTJLX.Visibility = Visibility.Hidden;
            this.col_CYGNCD.Visibility = Visibility.Hidden;
            this.col_XGSCD.Visibility = Visibility.Hidden;
            this.col_ZXXGCGC.Visibility = Visibility.Hidden;
            this.col_YYXGCGC.Visibility = Visibility.Hidden;
            this.col_CDSZXXGQTFWRLS.Visibility = Visibility.Hidden;
            this.col_CCSSTSXVI.Visibility = Visibility.Hidden;
            this.col_CCSSTSXVISM.Visibility = Visibility.Hidden;
            // Three consecutive columns are collapsed, unlike most neighbours, which keep their
            // space as Hidden.
            this.col_SSCG.Visibility = Visibility.Collapsed;
            this.col_SSCGSM.Visibility = Visibility.Collapsed;
            this.col_SFCSQZZ.Visibility = Visibility.Collapsed;
            this.col_CCYYDMC.Visibility = Visibility.Hidden;
            this.col_CCYYDDM.Visibility = Visibility.Hidden;
            this.col_CCL.Visibility = Visibility.Hidden;
            this.col_JZQK.Visibility = Visibility.Hidden;
            this.col_XCJL.Visibility = Visibility.Hidden;
            this.col_CGSYZ.Visibility = Visibility.Hidden;
            this.col_QTTL.Visibility = Visibility.Hidden;
            this.col_SJKS.Visibility = Visibility.Hidden;
            this.col_READBAK.Visibility = Visibility.Collapsed;
            this.col_XCZT.Visibility = Visibility.Hidden;
            this.col_MZLX.Visibility = Visibility.Hidden;
            this.col_MZBWMC.Visibility = Visibility.Hidden;
            this.col_MZQKQD.Visibility = Visibility.Hidden;
            this.col_MZCFHHZ.Visibility = Visibility.Hidden;
            this.col_WSHHZ.Visibility = Visibility.Hidden;
            // Grids and tabs: tabYjMzwh is the only element in the method set to Visible. Every
            // other tab or grid it touches ends hidden or collapsed, whatever its state before the
            // call.
            dgridyj_3.Visibility = Visibility.Collapsed;
            tabYjJc.Visibility = Visibility.Collapsed;
            grdYQ.Visibility = Visibility.Hidden;
            tabYjJlwh.Visibility = Visibility.Hidden;
            // Explicitly shown, so this tab stays visible even if an earlier step had hidden it.
            tabYjMzwh.Visibility = Visibility.Visible;
            // From here individual fields are hidden while still taking layout space. These
            // include the controls ReLoad refreshes in its group starting with cmb_MYQSQBS.
            cmb_MYQSQBS.Visibility = Visibility.Hidden;
            cmb_MYQSHBS.Visibility = Visibility.Hidden;
            txt_MYQSBCBS.Visibility = Visibility.Hidden;
            cbo_CZBS.Visibility = Visibility.Hidden;
            txt_CZSFYYJCLDWZ1.Visibility = Visibility.Hidden;
            txt_CZSFYYJCLDWZ2.Visibility = Visibility.Hidden;
            txt_CZQSQLC.Visibility = Visibility.Hidden;
            txt_CZQSBCLC.Visibility = Visibility.Hidden;
            cbo_HL.Visibility = Visibility.Hidden;
            cmb_ZTSK.Visibility = Visibility.Hidden;
            txt_ZTSDWZ.Visibility = Visibility.Hidden;
            txt_ZTSCSLC.Visibility = Visibility.Hidden;
            cmb_DDKD.Visibility = Visibility.Hidden;
            cmb_SFBYJ.Visibility = Visibility.Hidden;
            txt_TJJCDS.Visibility = Visibility.Hidden;
            txt_BJMYJBGQD.Visibility = Visibility.Hidden;
            txt_BJMMJJSDCQBH.Visibility = Visibility.Hidden;
            txt_YQMJWT.Visibility = Visibility.Hidden;
            txt_GDYQMWZ.Visibility = Visibility.Hidden;
            cmb_HHYQMZG.Visibility = Visibility.Hidden;
            cmb_HHYQMZGYJCD.Visibility = Visibility.Hidden;
            cmb_MYQSQBS.Visibility = Visibility.Hidden;
            cmb_MYQSHBS.Visibility = Visibility.Hidden;
            txt_MYQSBCBS.Visibility = Visibility.Hidden;
            cbo_CZBS.Visibility = Visibility.Hidden;
            txt_CZSFYYJCLDWZ1.Visibility = Visibility.Hidden;
            txt_CZSFYYJCLDWZ2.Visibility = Visibility.Hidden;
            txt_CZQSQLC.Visibility = Visibility.Hidden;
            txt_CZQSBCLC.Visibility = Visibility.Hidden;
            cbo_HL.Visibility = Visibility.Hidden;
            cmb_ZTSK.Visibility = Visibility.Hidden;
            txt_ZTSDWZ.Visibility = Visibility.Hidden;
            txt_ZTSCSLC.Visibility = Visibility.Hidden;
            cmb_DDKD.Visibility = Visibility.Hidden;
            cmb_SFBYJ.Visibility = Visibility.Hidden;
            txt_TJJCDS.Visibility = Visibility.Hidden;
            txt_BJMYJBGQD.Visibility = Visibility.Hidden;
            txt_BJMMJJSDCQBH.Visibility = Visibility.Hidden;
            txt_YQMJWT.Visibility = Visibility.Hidden;
            txt_GDYQMWZ.Visibility = Visibility.Hidden;
            cmb_HHYQMZG.Visibility = Visibility.Hidden;
            cmb_HHYQMZGYJCD.Visibility = Visibility.Hidden;
            // Hides the main grid and, below, one more tab and the viewer. All keep their layout
            // space because they use Hidden.
            dgridyj.Visibility = Visibility.Hidden;
            tabYjJc.Visibility = Visibility.Collapsed;
            tabSskz.Visibility = Visibility.Hidden;
            do111Viewer.Visibility = Visibility.Hidden;
            // After the visibility changes, two combo boxes re-read their selected values from
            // their sources. As in ReLoad, each needs a binding on SelectedValueProperty, or
            // GetBindingExpression returns null and the call throws.
            BindingOperations.GetBindingExpression(cmb_QTGWCCFS, ComboBox.SelectedValueProperty).UpdateTarget();
            BindingOperations.GetBindingExpression(cmb_SFCSQZZ, ComboBox.SelectedValueProperty).UpdateTarget();
        }


        /// <summary>
        /// 隐藏列
        /// </summary>
        public override void HiddenColumn()
        {
            // Where(o => true) passes every element, so the loop visits each row of RcjHzGrid
            // exactly once in the collection's order.
            foreach (RcjHzGrid_UI item in this.RcjHzGrid.Where(o => true))
            {
                // Exact, case-sensitive string comparisons against twelve fixed codes. A row whose
                // YJXMDM is null, padded with spaces or written differently matches none and is
                // left as it is.
                if (item.YJXMDM == "201005" || item.YJXMDM == "201009"
                    || item.YJXMDM == "201008" || item.YJXMDM == "200112"
                    || item.YJXMDM == "201010" || item.YJXMDM == "200117"
                    || item.YJXMDM == "201012" || item.YJXMDM == "201013"
                    || item.YJXMDM == "201011" || item.YJXMDM == "201101"
                    || item.YJXMDM == "201102" || item.YJXMDM == "9999100")
                {
                    // Rows are only switched off here; non-matching rows keep their current
                    // IsVisable. For example, a row with code "201005" becomes false, while a row
                    // with any code outside the list keeps true or false as before, so this method
                    // never makes a row visible again.
                    item.IsVisable = false;
                }
            }
        }


        /// <summary>
        /// 获取并加载动态菜单项
        /// </summary>
        protected override void LoadDynamicMenu()
        {
            // A new jsshCtrl_Hun_PC is created on every call and used only for its
            // developerExtension logger and its dq value. The code concatenates dq around the
            // strings passed to the logger.
            Alvorio.WPF.ZaoJia.View.Jssh.jsshCtrl_Hun_PC q = new WPF.ZaoJia.View.Jssh.jsshCtrl_Hun_PC();
            // Logs the start of the load before any menu work, so the entry appears even when the
            // load later fails.
            q.developerExtension.LogHospSysDebugInfo(
               $"开始加载动态菜单项" + q.dq + q.dq,
               q.dq + $@"LoadDynamicMenu()ZenbenoRcjhzView" + q.dq, q.dq + $@"LoadDynamicMenu" + q.dq);
            // The query, clearing, refilling and handler attachment all sit in one try block. Any
            // exception from them is logged and the method returns normally.
            try
            {
                //加载动态菜单集合
                var item = DynamicMenuData.Where(o => o.Type == "UsedOftenMenu" && o.isSelected == true)
                    .Select(o => new Alvorio.WPF.Controls.MenuData()
                    {
                        Type = o.Type,
                        Action = o.Action,
                        Caption = o.Name,
                        IsWithSeparator = o.isWithSeparator == "true" ? true : false,
                        Method = o.Method,
                        Parameter = o.Parameter,
                        Style = o.Style,
                        ToolTip = o.ToolTip
                    });
                // The query above is lazy: filtering and projection run only when the foreach
                // below enumerates it, which is after Clear. If DynamicMenuData is null, Where
                // throws before this line and the previous menu items stay. If an exception occurs
                // during enumeration, commonMenuData keeps only the entries added so far.
                this.commonMenuData.Clear();
                // Only entries whose Type equals "UsedOftenMenu" and whose isSelected is true
                // pass. isWithSeparator must be exactly the string "true" to become true. For
                // example, a selected entry with "True" is added with IsWithSeparator false, and
                // an entry with isSelected false is skipped entirely.
                foreach (var p in item)
                {
                    // Entries are added one at a time in source order, so the menu order follows
                    // DynamicMenuData. Duplicate entries are not merged and appear twice.
                    this.commonMenuData.Add(p);
                }
                //为菜单添加事件
                this.AttachMenuHandlers();
            }
            catch (Exception ex)
            {
                // ex.ToString() includes the exception type, message and stack trace, so the
                // logged text carries the full failure detail. The same logger instance q is used
                // for both the start entry and this error.
                string msg = string.Format("发生异常：{0}", ex.ToString());
                // The error is logged with dq-wrapped location strings in the same way as the
                // start entry.
                q.developerExtension.LogError(msg,
                    q.dq + $@"LoadDynamicMenu" + q.dq, q.dq + $@"LoadDynamicMenu" + q.dq);
            }
        }


        /// <summary>
        /// 为菜单添加事件
        /// </summary>
        private void AttachMenuHandlers()
        {
            // Each call subscribes one more anonymous handler to mnUsedOftenMenu.Click, and
            // LoadDynamicMenu calls this on every load, so the number of subscribed handlers grows
            // with each load. The handler body contains no statements, so a click runs nothing
            // from here.
            this.mnUsedOftenMenu.Click += delegate (object sender, ExecuteRoutedEventArgs e)
            {
            };
        }
    }
}
