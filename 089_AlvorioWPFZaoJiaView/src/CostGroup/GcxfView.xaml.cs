/*
 * Code-behind for a dialog whose OK handler copies check-box and radio-button states into VM.Model
 * and adjusts them when IsTransport is set. It then publishes the model through PublicData and a
 * staged report entry, broadcasts ReloadForeign and closes. Cancelling only broadcasts the same
 * message and closes, without writing the model.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.ViewModel.ConstValue;
using Alvorio.WPF.ZaoJia.ViewModel.Gchz;
using Alvorio.WPF.ZaoJia.ViewModel.UserCtrl;
using Interface;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.View.CostGroup
{
    public partial class GcxfView : Window, IMessage, IDisposable
    {

        protected GcxfViewModel VM;

        public GcxfView()
        {
            InitializeComponent();
        }

        public virtual bool ReceiveMessage(Tuple<string, object> args)
        {

            return true;
        }

        /// <summary>
        /// 手工指定下发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkIsManualXs_Click(object sender, RoutedEventArgs e)
        {
            if (sender is CheckBox box)
            {
                // Enables spTzfs to match the box; ticking it also clears rdoHL and rdoDj.
                spTzfs.IsEnabled = (bool)box.IsChecked;
                if (box.IsChecked == true)
                {
                    rdoHL.IsChecked = false;
                    rdoDj.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// 确定操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK(object sender, RoutedEventArgs e)
        {
            // One timestamp in yyyy-MM-dd HH:mm:ss format is taken, so every lock time set below
            // gets the same value.
            DateTime dt = DateTime.Now;
            string str = dt.ToString("yyyy-MM-dd HH:mm:ss");

            this.VM.Model.XfWay = this.chkIsManualXs.IsChecked == true;
            this.VM.Model.XfHlZl = CheckManager.IsChecked(this.rdoHL);
            this.VM.Model.XfDj = CheckManager.IsChecked(this.rdoDj);

            this.VM.Model.SgLock = CheckManager.IsChecked(this.chkJgcl);
            this.VM.Model.JxLock = CheckManager.IsChecked(this.chkJxcl);
            // SgLock ends up true if either chkJgcl or chkZgcl is checked.
            if (CheckManager.IsChecked(this.chkZgcl))
            {
                this.VM.Model.SgLock = true;
            }
            this.VM.Model.JpLock = CheckManager.IsChecked(this.chkJpcl);

            // Times are set only for locks that are on; the other lock times keep their earlier
            // values.
            if (this.VM.Model.SgLock)
            {
                this.VM.Model.SgLockTime = str;
            }
            if (this.VM.Model.JxLock)
            {
                this.VM.Model.JxLockTime = str;
            }
            if (this.VM.Model.JpLock)
            {
                this.VM.Model.JpLockTime = str;
            }
            this.VM.Model.DlLock = this.chkDLF.IsChecked == true;

            //是否需要透传综合预算单位
            if (this.VM.ConfigProvider.IsTransport)
            {
                //综合预算顶层计价模式
                var zhysDwhzList = PublicData.Instance().MainModel.GchzbGfTree.ToList();
                // Starts from an empty DwhzItem, so an empty list still gives a non-null model.
                // Otherwise it takes the first child of the first entry, which is null when that
                // entry has no children, and the reset below is then skipped.
                var zhysDwhzChildModel = new DwhzItem();
                if (zhysDwhzList.Any())
                {
                    zhysDwhzChildModel = zhysDwhzList.FirstOrDefault().Children.FirstOrDefault();
                }


                // With no GongCheng the code is empty, no prefix matches and the locks are kept.
                var materialCode = PublicData.Instance().GongCheng == null ? "" : PublicData.Instance().GongCheng.MaterialCode;
                //清单规费计价不透传
                if (zhysDwhzChildModel != null && zhysDwhzChildModel.JjModel != "05" && this.VM.Model.ReportTypeEnumInt == 20 &&
                    (materialCode.StartsWith("02") || materialCode.StartsWith("03") || materialCode.StartsWith("07") || materialCode.StartsWith("11"))
                    )
                {
                    // All four locks are cleared here, although their times may already have been
                    // set above.
                    this.VM.Model.SgLock = false;
                    this.VM.Model.JxLock = false;
                    this.VM.Model.JpLock = false;
                    this.VM.Model.DlLock = false;
                }
            }


            PublicData.Instance().GongChengGchzModel = this.VM.Model;
            PublicData.Instance().GchzParam.isAutoDown = this.VM.Model.XfWay == true;

            this.VM.Model.FsArr = new string[]
            {
                "CLFXJ",
                "CLFZJ",
                "CLF",
                "JXF",
                "RGF",
                "DLF",
                "JSCS",
                "ZCF",
                "ZGCLF",
                "SBF",
                "QTF",
            };

            if (this.VM.ConfigProvider.IsTransport)
            {
                this.VM.Model.IsTransport = true;
                this.VM.Model.SaveZhys = true;
            }
            else
            {
                this.VM.Model.IsTransport = false;
                this.VM.Model.SaveZhys = false;
            }

            // Computed after the reset, so a reset model gets entry 0; entry 1 is used only while
            // SgLock or JxLock is on. JpLock and DlLock do not affect the choice.
            var isJx = this.VM.Model.SgLock || this.VM.Model.JxLock;

            var sendString = CQSProperityConstant.ASPTransferSellYJ[0].DisplayName;

            if (isJx)
            {
                sendString = CQSProperityConstant.ASPTransferSellYJ[1].DisplayName;
            }

            this.VM.Instance.StagedReportElementDictionary[ReportElementKeyConst.ProjectTransparent] = sendString;

            // ReloadForeign is broadcast before SetFydl and SetKzjData run.
            MessageManager.Instance().Send((IGcxfMessage x) => x.ReloadForeign);

            this.VM.SetFydl();
            this.VM.SetKzjData();

            this.Close();
        }


        private void CloseView(object sender, RoutedEventArgs e)
        {
            MessageManager.Instance().Send((IGcxfMessage x) => x.ReloadForeign);
            this.DataContext = null;
            this.Close();
        }

        /// <summary>
        /// VM is null afterwards, so the window must not be used again.
        /// </summary>
        public void Dispose()
        {
            this.VM.Dispose();
            this.VM = null;
            this.DataContext = null;
            this.btnHelp.Dispose();
        }
    }
}
