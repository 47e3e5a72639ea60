/*
 * Fills a read-only preview panel from static data on GlobalQingBiao.gDate. The load handler
 * copies four text values from gTbtz_Qdxx into labels, binds that object's message list to the
 * fg_Tbtz grid, then fills a second label group from the first entry of listBidFeature. Where that
 * entry is missing or a field is empty, the label shows "未识别". The global data must be populated
 * before the handler runs, and any exception is logged, leaving the panel partly filled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using QBTool.Bizlogic.QingBiaoModel;

namespace QBTool.UserControls.QingBiaoResult
{
    /// <summary>
    /// 手动清标截图预览控件:控标细
    /// </summary>
    public partial class QingBiaoResult_Tbtz : UserControl
    {
        public QingBiaoResult_Tbtz()
        {
            // InitializeComponent creates the elements declared in the XAML, so named fields such
            // as fg_Tbtz and txt_Zbdl are null until it has run.
            InitializeComponent();
        }
        /// <summary>
        /// Labels receive plain values rather than bindings, so they show gDate as it was when this
        /// handler ran.
        /// </summary>
        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            // A null gDate, gTbtz_Qdxx or listBidFeature throws inside this block; labels assigned
            // before the failing statement keep their values.
            try
            {
                // Limits the grid to 520 device-independent units, however many rows the list
                // holds.
                fg_Tbtz.MaxHeight = 520;

                // Each value goes into both Content and ToolTip, so the full text can still be
                // read on hover when the label is too narrow to show it.
                this.txt_Zbdl.Content = GlobalQingBiao.gDate.gTbtz_Qdxx.qdzbdl;
                this.txt_Zbdl.ToolTip = GlobalQingBiao.gDate.gTbtz_Qdxx.qdzbdl;

                this.txt_Bdbm.Content = GlobalQingBiao.gDate.gTbtz_Qdxx.qdbdbm;
                this.txt_Bdbm.ToolTip = GlobalQingBiao.gDate.gTbtz_Qdxx.qdbdbm;

                this.txt_Tbdw.Content = GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbdw;
                this.txt_Tbdw.ToolTip = GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbdw;

                this.txt_Tbzj.Content = GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbzj;
                this.txt_Tbzj.ToolTip = GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbzj;

                this.fg_Tbtz.ItemsSource = GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage;


                // Count is tested first, so the && short-circuits and listBidFeature[0] is never
                // read from an empty list. With no entries, or with an entry whose BiaoDuanNo is
                // null or "", both Content and ToolTip get "未识别". Only index 0 is ever shown.
                this.bsxx_bdbm.Content = ((GlobalQingBiao.gDate.listBidFeature.Count > 0) && ((!string.IsNullOrEmpty(GlobalQingBiao.gDate.listBidFeature[0].BiaoDuanNo)))) ? GlobalQingBiao.gDate.listBidFeature[0].BiaoDuanNo : "未识别";
                this.bsxx_bdbm.ToolTip = ((GlobalQingBiao.gDate.listBidFeature.Count > 0) && ((!string.IsNullOrEmpty(GlobalQingBiao.gDate.listBidFeature[0].BiaoDuanNo)))) ? GlobalQingBiao.gDate.listBidFeature[0].BiaoDuanNo : "未识别";

                this.bsxx_bdmc.Content = ((GlobalQingBiao.gDate.listBidFeature.Count > 0) && ((!string.IsNullOrEmpty(GlobalQingBiao.gDate.listBidFeature[0].BiaoDuanName)))) ? GlobalQingBiao.gDate.listBidFeature[0].BiaoDuanName : "未识别";
                this.bsxx_bdmc.ToolTip = ((GlobalQingBiao.gDate.listBidFeature.Count > 0) && ((!string.IsNullOrEmpty(GlobalQingBiao.gDate.listBidFeature[0].BiaoDuanName)))) ? GlobalQingBiao.gDate.listBidFeature[0].BiaoDuanName : "未识别";

                this.bsxx_jqtzm.Content = ((GlobalQingBiao.gDate.listBidFeature.Count > 0) && ((!string.IsNullOrEmpty(GlobalQingBiao.gDate.listBidFeature[0].TBMakeMacAddress)))) ? GlobalQingBiao.gDate.listBidFeature[0].TBMakeMacAddress : "未识别";
                this.bsxx_jqtzm.ToolTip = ((GlobalQingBiao.gDate.listBidFeature.Count > 0) && ((!string.IsNullOrEmpty(GlobalQingBiao.gDate.listBidFeature[0].TBMakeMacAddress)))) ? GlobalQingBiao.gDate.listBidFeature[0].TBMakeMacAddress : "未识别";

                this.bsxx_jsdw.Content = ((GlobalQingBiao.gDate.listBidFeature.Count > 0) && ((!string.IsNullOrEmpty(GlobalQingBiao.gDate.listBidFeature[0].JianSheDanWei)))) ? GlobalQingBiao.gDate.listBidFeature[0].JianSheDanWei : "未识别";
                this.bsxx_jsdw.ToolTip = ((GlobalQingBiao.gDate.listBidFeature.Count > 0) && ((!string.IsNullOrEmpty(GlobalQingBiao.gDate.listBidFeature[0].JianSheDanWei)))) ? GlobalQingBiao.gDate.listBidFeature[0].JianSheDanWei : "未识别";

                this.bsxx_scsj.Content = ((GlobalQingBiao.gDate.listBidFeature.Count > 0) && ((!string.IsNullOrEmpty(GlobalQingBiao.gDate.listBidFeature[0].EndBiaoShuDate)))) ? GlobalQingBiao.gDate.listBidFeature[0].EndBiaoShuDate : "未识别";
                this.bsxx_scsj.ToolTip = ((GlobalQingBiao.gDate.listBidFeature.Count > 0) && ((!string.IsNullOrEmpty(GlobalQingBiao.gDate.listBidFeature[0].EndBiaoShuDate)))) ? GlobalQingBiao.gDate.listBidFeature[0].EndBiaoShuDate : "未识别";

                this.bsxx_tbdw.Content = ((GlobalQingBiao.gDate.listBidFeature.Count > 0) && ((!string.IsNullOrEmpty(GlobalQingBiao.gDate.listBidFeature[0].DanWeiName)))) ? GlobalQingBiao.gDate.listBidFeature[0].DanWeiName : "未识别";
                this.bsxx_tbdw.ToolTip = ((GlobalQingBiao.gDate.listBidFeature.Count > 0) && ((!string.IsNullOrEmpty(GlobalQingBiao.gDate.listBidFeature[0].DanWeiName)))) ? GlobalQingBiao.gDate.listBidFeature[0].DanWeiName : "未识别";

                // Each label applies the same test to its own field, so one empty field affects
                // only that label while the others still show their values.
                this.bsxx_wybsm.Content = ((GlobalQingBiao.gDate.listBidFeature.Count > 0) && ((!string.IsNullOrEmpty(GlobalQingBiao.gDate.listBidFeature[0].CreateGuid)))) ? GlobalQingBiao.gDate.listBidFeature[0].CreateGuid : "未识别";
                this.bsxx_wybsm.ToolTip = ((GlobalQingBiao.gDate.listBidFeature.Count > 0) && ((!string.IsNullOrEmpty(GlobalQingBiao.gDate.listBidFeature[0].CreateGuid)))) ? GlobalQingBiao.gDate.listBidFeature[0].CreateGuid : "未识别";

                this.bsxx_xmmc.Content = ((GlobalQingBiao.gDate.listBidFeature.Count > 0) && ((!string.IsNullOrEmpty(GlobalQingBiao.gDate.listBidFeature[0].PrjName)))) ? GlobalQingBiao.gDate.listBidFeature[0].PrjName : "未识别";
                this.bsxx_xmmc.ToolTip = ((GlobalQingBiao.gDate.listBidFeature.Count > 0) && ((!string.IsNullOrEmpty(GlobalQingBiao.gDate.listBidFeature[0].PrjName)))) ? GlobalQingBiao.gDate.listBidFeature[0].PrjName : "未识别";

                this.bsxx_zbdl.Content = ((GlobalQingBiao.gDate.listBidFeature.Count > 0) && ((!string.IsNullOrEmpty(GlobalQingBiao.gDate.listBidFeature[0].DaiLiName)))) ? GlobalQingBiao.gDate.listBidFeature[0].DaiLiName : "未识别";
                this.bsxx_zbdl.ToolTip = ((GlobalQingBiao.gDate.listBidFeature.Count > 0) && ((!string.IsNullOrEmpty(GlobalQingBiao.gDate.listBidFeature[0].DaiLiName)))) ? GlobalQingBiao.gDate.listBidFeature[0].DaiLiName : "未识别";
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so the control still displays whatever was filled
                // in before the failure.
                Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("投报通知(界面预览)-加载数据报错：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }

        }
    }
}
