/*
 * Hosts the one-click compatibility check as a tab page: a status bar with the last check platform
 * and time sits above a bottom panel that switches between a platform selection page and a
 * detection page. Both pages are created on first use and then reused. Moving to the detection
 * page may first require a VIP user check, and cancelling returns to an existing detection page or
 * closes the tab.
 */
using DSkin.Forms;
using TalreNex;
using TorveRex.Bizlogic.Attr;
using TorveRex.Bizlogic.Db;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Detection.Component;
using TorveRex.Detection.Helper;
using MessageObject;
using System;
using System.Windows.Forms;
using MessageObject.Progress;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels;
using MessageObject.Helpers;
using TorveRex.Detection.Properties;

using TorveRex.Bizlogic.Entity;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Manager;
using TorveRex.Bizlogic.Profile;
using AlvorioWinLib.Common.Entity;

using DSkin.Forms;

namespace TorveRex.Detection
{
    public partial class OneClickSetting : BaseForm
    {
        PlatFormSelectPageNew selectPage = null;
        DetectionPageNew decPage = null;

        public OneClickSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Entry point for showing the page; it fills the status bar and starts on the selection
        /// page.
        /// </summary>
        public override void ShowLoad()
        {
            if (this.DesignMode)
            {
                return;
            }
            ShowLastCheckTime();
            ShowSelectPage();
        }

        //这个是模块独有差异化属性
        /// <summary>
        /// 显示最后一次检测的时间
        /// </summary>
        public void ShowLastCheckTime()
        {
            string lastTime = MessageObject.Bizlogic.RegHelper.GetLoadRecTime();
            var checkPlatform = new ProPlatformHistory().GetLastCheckPlatform();
            // An empty or null platform is shown as "无"; the time string is shown exactly as
            // returned.
            lblLastCheckPlatform.Text = string.Format("最近检测平台：{0}", string.IsNullOrEmpty(checkPlatform) ? "无" : checkPlatform);
            lblCheckTime.Text = string.Format("最近检测时间：{0}", lastTime);
        }

        #region 选择页面

        private void SelectPage_NextHandler(object sender, EventArgs e)
        {
            // For VIP modules, the user's certificate number and this module's application GUID
            // are checked first, and a failed check leaves the selection page in place.
            if (this.moduleItem.IfVIP)
            {
                LoginParams p = new LoginParams
                {
                    CertSN = AdvanceTBGlobalInfo.gUser.CertDogNum,
                    ApplicationGuid = ModuleHelper.GetApplicationGuid(ModuleConst.CheckDetectionCode)
                };
                if (!this.frmHomeBase.CheckUserType(p))
                {
                    return;
                }
            }

            panBar.Visible = false;//这个是模块独有差异化属性
            // The cast to object makes this a plain reference check, so no overloaded operator is
            // used. An existing detection page is re-initialised with InitData and shown again
            // instead of being rebuilt.
            if ((object)decPage != null)
            {
                decPage.InitData();
                panBottom.Controls.Clear();
                panBottom.Controls.Add(decPage);
                return;
            }
            decPage = new TorveRex.Detection.Component.DetectionPageNew();
            decPage.OKHandler += CloseHandler;
            decPage.CheckSwitchPlatformHandler += CheckSwitchPlatform_SwitchHandler;
            decPage.NoCACheck = true;
            decPage.Dock = DockStyle.Fill;
            panBottom.Controls.Clear();
            panBottom.Controls.Add(decPage);
        }

        private void CheckSwitchPlatform_SwitchHandler(object sender, EventArgs e)
        {
            panBar.Visible = true;//这个是模块独有差异化属性
            ShowSelectPage();
        }

        /// <summary>
        /// The status bar text is refreshed each time, so returning from a detection run shows the
        /// latest record.
        /// </summary>
        private void ShowSelectPage()
        {
            ShowLastCheckTime();//这个是模块独有差异化属性
            if ((object)selectPage == null)
            {
                selectPage = new TorveRex.Detection.Component.PlatFormSelectPageNew();
                selectPage.TBContext = this.TBContext;
                selectPage.NextHandler += SelectPage_NextHandler;
                selectPage.CancelHandler += SelectPage_CancelHandler;
                selectPage.Dock = DockStyle.Fill;
            }
            panBottom.Controls.Clear();
            panBottom.Controls.Add(selectPage);

        }

        /// <summary>
        /// Cancel goes back to a detection page that already exists; only when none has been
        /// created does it close the tab.
        /// </summary>
        private void SelectPage_CancelHandler(object sender, EventArgs e)
        {
            if ((object)decPage != null)
            {
                panBar.Visible = false;
                panBottom.Controls.Clear();
                panBottom.Controls.Add(decPage);
                return;
            }
            CloseHandler(sender, e);
        }

        #endregion

        private void CloseHandler(object sender, EventArgs e)
        {
            this.frmHomeBase.CloseTabPageWithTabItem("CompatibilityCheck");
        }

        /// <summary>
        /// Disposes whichever of the two lazily created pages exist.
        /// </summary>
        public override void ControlDispose()
        {
            if ((object)decPage != null)
            {
                decPage.Dispose();
            }

            if ((object)selectPage != null)
            {
                selectPage.Dispose();
            }
        }
    }
}
