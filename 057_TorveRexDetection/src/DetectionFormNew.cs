/*
 * Runs the environment check as a wizard of three pages shown one at a time in panBottom. ShowLoad
 * either jumps straight to the CA-insert step, when the context already holds a platform guid, or
 * shows the platform selection page. Each step clears panBottom and adds one page. Controls.Clear
 * removes pages without disposing them, so the fields keep them for reuse and ControlDispose
 * disposes them at the end. panBar is hidden while the detection page is shown and appears again
 * when the user switches platform.
 */
using System;
using System.ComponentModel;
using System.Runtime.Remoting;
using System.Windows.Forms;
using DSkin.Controls;
using TorveRex.Bizlogic;
using TorveRex.Detection.Common;
using TorveRex.Detection.Properties;
using DSkin.Extensions;
using TorveRex.Bizlogic.Entities;
using DSkin;
using TorveRex.Bizlogic.Profile;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.Entity;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Helper;
using MessageObject.Bizlogic;

namespace TorveRex.Detection
{
    /// <summary>
    /// 交易平台环境检测功能
    /// </summary>
    public partial class DetectionFormNew : BaseForm
    {
        /// <summary>
        /// CA 插入页面
        /// </summary>
        protected Component.CAInsertPage insertPage = null;
        /// <summary>
        /// 检测页面
        /// </summary>
        Component.DetectionPageNew decPage = null;
        /// <summary>
        /// 平台选择页面
        /// </summary>
        Component.PlatFormSelectPageNew selectPage = null;
        public DetectionFormNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 重载界面显示逻辑
        /// </summary>
        public override void ShowLoad()
        {
            // Page setup is skipped when the form is hosted in the designer.
            if (this.DesignMode)
                return;
            // A stored platform counts as an already finished selection; null sender and args are
            // fine because SelectPage_NextHandler reads neither.
            if (this.TBContext.PrefecturePlatformInfo != null && !string .IsNullOrEmpty(this.TBContext.PrefecturePlatformInfo.platformguid))
            {
                SelectPage_NextHandler(null, null);
            }
            else
            {
                ShowSelectPage();
            }
            // Runs on both paths; on the selection path ShowSelectPage has already refreshed the
            // labels once.
            ShowLastCheckTime();
        }

        #region 平台选择界面
        /// <summary>
        /// 平台选择完成
        /// </summary>
        protected virtual void SelectPage_NextHandler(object sender, EventArgs e)
        {
            //有缓存，直接启动检测
            if (this.decPage != null)
            {
                this.panBar.Visible = false;
                // The cached detection page is reused and reinitialised instead of being rebuilt,
                // so its handlers stay subscribed once.
                this.decPage.InitData();
                this.panBottom.Controls.Clear();
                this.panBottom.Controls.Add(this.decPage);
            }
            else
            {
                // Handlers are subscribed only when the page is first built; later calls just call
                // InitData, which avoids duplicate subscriptions.
                if (this.insertPage == null)
                {
                    this.insertPage = new Component.CAInsertPage();
                    this.insertPage.TBContext = this.TBContext;
                    this.insertPage.InsertCAHandler += new EventHandler(this.InsertPage_InsertCAHandler);
                    this.insertPage.SkipHandler += new EventHandler(this.InsertPage_SkipHandler);
                    this.insertPage.SwitchHandler += new EventHandler(this.InsertPage_SwitchHandler);
                    this.insertPage.Dock = DockStyle.Fill;
                    this.panBottom.Controls.Clear();
                    this.panBottom.Controls.Add(this.insertPage);
                }
                else
                {
                    this.insertPage.InitData();
                    this.panBottom.Controls.Clear();
                    this.panBottom.Controls.Add(this.insertPage);
                }
            }
        }

        protected void SelCAPage_NextHandler(object sender, EventArgs e)
        {
            // If sender is not a PrefectureCert, prefectureEnt is null. A fresh insert page is
            // always built here, so the chosen certificate starts on a clean instance.
            PrefectureCert prefectureEnt = sender as PrefectureCert;
            this.insertPage = new Component.CAInsertPage();
            this.insertPage.TBContext = this.TBContext;
            this.insertPage.prefectureInfo = prefectureEnt;
            this.insertPage.InsertCAHandler += new EventHandler(this.InsertPage_InsertCAHandler);
            this.insertPage.SkipHandler += new EventHandler(this.InsertPage_SkipHandler);
            this.insertPage.SwitchHandler += new EventHandler(this.InsertPage_SwitchHandler);
            this.insertPage.Dock = DockStyle.Fill;
            this.panBottom.Controls.Clear();
            this.panBottom.Controls.Add(this.insertPage);

        }

        protected void SelCAPage_PreHandler(object sender, EventArgs e)
        {
            this.ShowSelectPage();
        }
        #endregion
        /// <summary>
        /// 插入CA完成
        /// </summary>
        protected void InsertPage_InsertCAHandler(object sender, EventArgs e)
        {
            // A CA was inserted, so the check runs with NoCACheck false.
            DoCheck();
        }
        /// <summary>
        /// 跳过CA插入
        /// </summary>
        private void InsertPage_SkipHandler(object sender, EventArgs e)
        {
            // The check runs with NoCACheck true, because the user skipped the CA step.
            DoCheck(true);
        }

        private void DoCheck(bool NoCACheck = false)
        {
            //检测用户权限
            if (this.moduleItem.IfVIP)
            {
                LoginParams Param = new LoginParams();
                Param.CertSN = AdvanceTBGlobalInfo.gUser.CertDogNum;//标识
                // This module title is the same string that CloseHandler uses to close the tab.
                Param.ApplicationGuid = ModuleHelper.GetApplicationGuid("软件环境检测");
                if (!this.frmHomeBase.CheckUserType(Param))
                {
                    return;
                }
            }
            this.panBar.Visible = false;
            // After insertPage is cleared, SelectPage_NextHandler and SelectPage_CancelHandler
            // both go to the detection page.
            this.insertPage = null;
            // Each check gets a new detection page from the context. NoCACheck is set before the
            // page is added to panBottom.
            this.decPage = this.TBContext.GetExtType<Component.DetectionPageNew>(null);
            this.decPage.OKHandler += new EventHandler(this.CloseHandler);
            this.decPage.CheckSwitchPlatformHandler += new EventHandler(this.CheckSwitchPlatform_SwitchHandler);
            this.decPage.NoCACheck = NoCACheck;
            this.decPage.Dock = DockStyle.Fill;
            this.panBottom.Controls.Clear();
            this.panBottom.Controls.Add(this.decPage);
        }

        /// <summary>
        /// 切换平台
        /// </summary>
        private void InsertPage_SwitchHandler(object sender, EventArgs e)
        {
            this.ShowSelectPage();
        }

        private void CheckSwitchPlatform_SwitchHandler(object sender, EventArgs e)
        {
            // The header that DoCheck hid is shown again while the user picks another platform.
            this.panBar.Visible = true;
            this.ShowSelectPage();
        }

        private void ShowSelectPage()
        {
            ShowLastCheckTime();
            // The selection page is built and wired once, then shown again on later calls.
            if (this.selectPage == null)
            {
                this.selectPage = new Component.PlatFormSelectPageNew();
                this.selectPage.TBContext = this.TBContext;
                this.selectPage.NextHandler += new EventHandler(this.SelectPage_NextHandler);
                this.selectPage.CancelHandler += new EventHandler(this.SelectPage_CancelHandler);
                this.selectPage.Dock = DockStyle.Fill;
            }

            this.panBottom.Controls.Clear();
            this.panBottom.Controls.Add(this.selectPage);
        }

        public void ShowLastCheckTime()
        {
            var loadRecTime = RegHelper.GetLoadRecTime();

            var lastCheckPlatform = new ProPlatformHistory().GetLastCheckPlatform();

            // A null or empty platform name shows the placeholder text. The time is appended
            // exactly as RegHelper returns it.
            this.lblLastCheckPlatform.Text = "最近检测平台：" + (string.IsNullOrEmpty(lastCheckPlatform) ? "无" : lastCheckPlatform);
            this.lblCheckTime.Text = "更新时间：" + loadRecTime;
        }

        private void SelectPage_CancelHandler(object sender, EventArgs e)
        {
            // Cancel goes back to the detection page if one exists, otherwise to the insert page.
            // When neither exists, nothing happens and the selection page stays.
            if (this.decPage != null)
            {
                this.panBar.Visible = false;
                this.panBottom.Controls.Clear();
                this.panBottom.Controls.Add(this.decPage);
            }
            else if (this.insertPage != null)
            {
                this.panBottom.Controls.Clear();
                this.panBottom.Controls.Add(this.insertPage);
            }
        }
        /// <summary>
        /// 关闭
        /// </summary>
        private void CloseHandler(object sender, EventArgs e)
        {
            // Closes this module's tab by its title.
            base.frmHomeBase.CloseTabPageWithTabItem("软件环境检测");
        }

        public override bool OnPrepareClose()
        {
            // The IPC check server is stopped before the base class runs its own close logic.
            Common.Function.KillIPCCheckServer();
            return base.OnPrepareClose();
        }

        /// <summary>
        /// 释放控件
        /// </summary>
        public override void ControlDispose()
        {
            // Cached pages that are not currently in panBottom were removed by Controls.Clear
            // without being disposed, so they are disposed here.
            if (this.insertPage != null)
            {
                this.insertPage.Dispose();
            }
            if (this.decPage != null)
            {
                this.decPage.Dispose();
            }
            if (this.selectPage != null)
            {
                this.selectPage.Dispose();
            }
        }
    }
}
