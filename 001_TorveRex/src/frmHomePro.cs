/*
 * Main window of the application. It builds the header, login area and desk from
 * BasicDB.ThemeType. It opens modules either as modal dialogs or in the tab panel, and shows
 * TBContext progress events as an inline label, a progress window, a state window or an indicator.
 * TBContext is handed to every login control, desk, form and dialog it creates, and its
 * PropertyChanging, IsOpenChanged and process events drive toolbar visibility, the project title
 * and IsBusy. AutoSaveProject saves the project and keeps ten rotating copies under ProjectBak,
 * and theme "2" reads unit name and number from a Sense5 lock through a callback. Closing is
 * refused while IsBusy is set and otherwise asks for confirmation, unless a WM_USERDETECTION
 * message started the exit.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using DSkin.Forms;
using TalreNex;
using TalreNex.Bizlogic;
using TalreNex.Controls;
using TalreNex.Template;
using TalreNex.Util;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Golobal;
using TorveRex.HomeDesk;
using TorveRex.Pro.Component;
using LorroLin;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Entity;
using AlvorioWinLib.Common.Enum;
using AlvorioWinLib.Common.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;

namespace TorveRex
{
    public partial class frmHomePro : AdvfrmHomeBase
    {
        /// <summary>
        /// Login control placed by ShowLoginForm. It stays null for theme "2", so every use of it
        /// checks for null first.
        /// </summary>
        private HomeLoginBase loginTop;
        /// <summary>
        /// Maps a TBContext flag name (bind info with its braces removed) to the toolbar items
        /// bound to it. InitBind fills it once and TBContext_PropertyChanging reads it.
        /// </summary>
        private Dictionary<string, Collection<NavBindInfo>> navbindLst = null;
        /// <summary>
        /// Form whose panel currently fills mainPanel. It is asked OnPrepareClose before the
        /// project is closed or replaced, and is reset to null once it agrees.
        /// </summary>
        private BaseForm CurrentMainForm = null;
        /// <summary>
        /// Cached desk control. ShowDesk creates it only while it is null, and OpenCustomForm
        /// disposes and nulls it when a form opens in the tab, so the next ShowDesk builds a new
        /// one.
        /// </summary>
        private DSkinUserControl ctrDesk;
        /// <summary>
        /// Progress window for the ProcessBar, Marquee and BarAndLabel kinds. Each new request of
        /// these kinds closes the previous window before creating a new one.
        /// </summary>
        private frmProcess processfrm;
        /// <summary>
        /// Window for the Indicator kind of progress, replaced the same way as processfrm.
        /// </summary>
        private frmProcessIndicator processIndicator;
        /// <summary>
        /// Step window for the ProcessState kind. While it exists, a ProcessBar request that
        /// carries a FinshState is routed into it instead of opening a bar.
        /// </summary>
        private ProcessState processState;
        /// <summary>
        /// Kind chosen by the last InitProcessBar. DoProcess and ProcessEnd dispatch on it, so
        /// their events must follow the matching InitProcessBar.
        /// </summary>
        private ProcessEventArgs.SowType currentShowType;
        /// <summary>
        /// Remaining ticks of closeProcessInfoTimer before the inline progress panel is hidden.
        /// </summary>
        private int closeCount;
        /// <summary>
        /// Set while any progress display or save runs. It blocks closing the window and
        /// timer-driven saves.
        /// </summary>
        protected bool IsBusy;
        /// <summary>
        /// Indicator without progress, used as a mask over this window. At most one exists at a
        /// time.
        /// </summary>
        private frmProcessIndicator maskLayer;
        /// <summary>
        /// WndProc checks for this value (537) and then calls TBContext.fireUSBKeyChanged.
        /// </summary>
        public const int WM_DEVICECHANGE = 537;
        /// <summary>
        /// When WndProc receives this message, it records it in ReceiveParm and exits the
        /// application.
        /// </summary>
        public const int WM_USERDETECTION = 1031;
        /// <summary>
        /// Holds WM_USERDETECTION once that message arrives, so frmHome_FormClosing skips the exit
        /// confirmation.
        /// </summary>
        private int ReceiveParm;
        /// <summary>
        /// Callback passed to Sense5.GetSense5Key on every ReadLockInfo. HomeShown creates it once
        /// and keeps it in this field, so the same delegate instance is reused.
        /// </summary>
        private callback ckFun;
        /// <summary>
        /// Unit name, number and location number are filled by ReadLockInfo through ref arguments.
        /// SetLockInfo shows only the first two.
        /// </summary>
        private string lockDWName = "";
        private string lockShellNo = "";
        private string lockLocNo = "";
        /// <summary>
        /// Container that owns the three timers. Dispose releases it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Animates picProcessInfo every 40 ms while the inline ProcessLabel progress is shown.
        /// </summary>
        private System.Windows.Forms.Timer timerPic;
        /// <summary>
        /// Ticks once a second after an inline progress ends, and hides pnlProcess when closeCount
        /// runs out.
        /// </summary>
        private System.Windows.Forms.Timer closeProcessInfoTimer;
        /// <summary>
        /// Timer whose interval frmHomePro_Load sets from the AutoSaveSpan setting.
        /// </summary>
        private System.Windows.Forms.Timer timerAutoSave;
        /// <summary>
        /// Lets PopFrm invoke itself again on the UI thread.
        /// </summary>
        private delegate void PopFrmDlg(Control frm);

        /// <summary>
        /// Binds one toolbar item to a TBContext flag. BindProp names the item property the flag
        /// drives ("Visible" or "Enabled"), and BindValue is the flag name.
        /// </summary>
        private class NavBindInfo
        {
            public DuiBaseControl toolItem { get; set; }

            public string BindProp { get; set; }

            public string BindValue { get; set; }
        }

        /// <summary>
        /// Shared application context. It is assigned in the constructor and passed to every login
        /// control, desk, form and dialog this window creates.
        /// </summary>
        public TBContext TBContext { get; set; }

        /// <summary>
        /// Project file that frmHomePro_Load opens through the M_OpenFile module, when it is not
        /// empty.
        /// </summary>
        public string CurrentProjectPath { get; set; }

        /// <summary>
        /// Builds the window in a fixed order: components, icons, title, theme styling, menus and
        /// toolbar, bindings, event handlers, then the login area. InitBind reads the toolbar
        /// items, and the TBContext handlers are attached only after navbindLst exists.
        /// </summary>
        public frmHomePro(TBContext context)
        {
            InitializeComponent();
            // Turns off the WinForms cross-thread check. The handlers below still marshal with
            // Invoke wherever they test InvokeRequired.
            Control.CheckForIllegalCrossThreadCalls = false;
            this.ucNotifyIcon.Visible = false;
            this.TBContext = context;
            // Icon precedence: first an Icon\Icon.ico file beside the executable (advanced edition
            // only), then the AppIcon resource, then the TaskIcon resource. Each one that loads
            // overrides the earlier ones.
            if (TBContext.BasicDB.AdvancedEdition && File.Exists(context.GetApplicationStartupPath() + "\\Icon\\Icon.ico"))
            {
                this.Icon = new Icon(context.GetApplicationStartupPath() + "\\Icon\\Icon.ico");
            }
            if (!string.IsNullOrEmpty(AppSetting.ConfigGetValue("AppIcon")))
            {

                Icon icon = ResourceHelper.getIconFromResource(AppSetting.ConfigGetValue("AppIcon"));
                if (icon != null)
                {
                    this.Icon = icon;
                }
                // The AppIcon name is also tried as an image. When found, it becomes the logo and
                // sets ifShowLogo, which decides the logo's visibility and the version label
                // position below.
                Image image = ResourceHelper.getImageFromResource(AppSetting.ConfigGetValue("AppIcon"));
                if (image != null)
                {
                    this.picLogo.BackgroundImage = image;
                    this.picLogo.BackgroundImageLayout = ImageLayout.Zoom;
                    this.ifShowLogo = true;
                }
            }
            this.picLogo.Visible = this.ifShowLogo;

            if (!string.IsNullOrEmpty(AppSetting.ConfigGetValue("TaskIcon")))
            {
                Icon icon = ResourceHelper.getIconFromResource(AppSetting.ConfigGetValue("TaskIcon"));
                if (icon != null)
                {
                    this.Icon = icon;
                }
            }
            // Without a T_Skin_Name setting, the skin label is hidden and the menu and login panel
            // shift 30 px right. ChangeDefaultStyle shifts the menu only while lblSkin is still
            // visible, so the menu is not shifted twice.
            if (ConfigurationManager.AppSettings["T_Skin_Name"] == null)
            {
                this.lblSkin.Visible = false;
                this.lstTopMenu.Location = new Point(this.lstTopMenu.Location.X + 30, this.lstTopMenu.Location.Y);
                this.pnlLogin.Location = new Point(this.pnlLogin.Location.X + 30, this.pnlLogin.Location.Y);
            }
            //标题
            this.SetFrmTitle();
            //设置皮肤
            this.ChangeDefaultStyle();
            //显示版本
            this.lblVersion.Location = this.ifShowLogo ? new Point(this.picLogo.Location.X + this.picLogo.Width + 5, this.lblVersion.Location.Y) : new Point(10, this.lblVersion.Location.Y);
            // Menus and the dynamic toolbar load only at run time, not when the form is opened in
            // the designer.
            if (LicenseManager.CurrentContext.UsageMode != LicenseUsageMode.Designtime)
            {
                //菜单权限
                this.InitMenus();
                this.DynamicLoadToolbar();
            }
            // Follows the toolbar loading above because it reads the items of lstLToolbar.
            this.InitBind();
            this.TBContext.PropertyChanging += new EventHandler<TBContext.PropertyChangeArgs>(this.TBContext_PropertyChanging);
            this.TBContext.IsOpenChanged += new EventHandler<TBContext.PropertyChangeArgs>(this.TBContext_IsOpenChanged);

            this.TBContext.InitProcessBar += new TBContext.ProcessHandler(this.TBContext_InitProcessBar);
            this.TBContext.DoProcess += new TBContext.ProcessHandler(this.TBContext_DoProcess);
            this.TBContext.ProcessEnd += new TBContext.ProcessHandler(this.TBContext_ProcessEnd);
            this.TBContext.lblTopPanMsg = this.lblTopPanMsg;
            base.Load += new EventHandler(this.frmHomePro_Load);
            base.Activated += new EventHandler(this.frmHome_Activated);
            base.Leave += new EventHandler(this.frmHome_Leave);
            base.FormClosing += new FormClosingEventHandler(this.frmHome_FormClosing);
            base.FormClosed += frmHome_FormClosed;
            // Runs after ChangeDefaultStyle, so for theme "9" the login control is placed into
            // panLogin3, which has already been hidden.
            ShowLoginForm();
            // The embedded browser is started only when TBContext is not in mock mode.
            if (!TBContext.IsMock)
            {
                ComFunction.StartCefWebbrowser();
            }
        }

        /// <summary>
        /// Passes straight on to HomeShown.
        /// </summary>
        private void FrmHomePro_Shown(object sender, EventArgs e)
        {
            HomeShown();
        }

        /// <summary>
        /// Walks the items of lstLToolbar. For each item whose Tag is an EpModule with
        /// VisibleBindInfo or EnableBindInfo, it strips the braces to get the flag name and records
        /// a NavBindInfo under that name. A module with both entries is recorded twice, once per
        /// property. Finally it raises TBContext_PropertyChanging for every recorded name so the
        /// items start in the state of the current flags.
        /// </summary>
        private void InitBind()
        {
            this.navbindLst = new Dictionary<string, Collection<NavBindInfo>>();
            Queue<DuiBaseControl> queueControl = new Queue<DuiBaseControl>();
            foreach (DuiBaseControl entry in this.lstLToolbar.Items)
            {
                queueControl.Enqueue(entry);
            }
            while (queueControl.Count > 0)
            {
                // Items whose Tag is not an EpModule are skipped.
                DuiBaseControl ctrl = queueControl.Dequeue();
                EpModule module = ctrl.Tag as EpModule;
                if (module != null)
                {
                    if (!string.IsNullOrEmpty(module.VisibleBindInfo))
                    {
                        // TrimEnd and TrimStart remove every trailing and leading brace, so
                        // "{IsOpened}" and "{{IsOpened}}" both give "IsOpened".
                        string bindName = module.VisibleBindInfo.TrimEnd('}').TrimStart('{');
                        if (!this.navbindLst.ContainsKey(bindName))
                        {
                            Collection<NavBindInfo> ctrlList = new Collection<NavBindInfo>();
                            this.navbindLst.Add(bindName, ctrlList);
                        }
                        NavBindInfo navBind = new NavBindInfo();
                        navBind.toolItem = ctrl;
                        navBind.BindProp = "Visible";
                        navBind.BindValue = bindName;
                        // Several items may share one flag name, which is why each name maps to a
                        // collection.
                        this.navbindLst[bindName].Add(navBind);
                    }
                    if (!string.IsNullOrEmpty(module.EnableBindInfo))
                    {
                        string bindName = module.EnableBindInfo.TrimEnd(new char[]
                        {
                            '}'
                        }).TrimStart(new char[]
                        {
                            '{'
                        });
                        if (!this.navbindLst.ContainsKey(bindName))
                        {
                            Collection<NavBindInfo> ctrlList = new Collection<NavBindInfo>();
                            this.navbindLst.Add(bindName, ctrlList);
                        }
                        NavBindInfo navBind = new NavBindInfo();
                        navBind.toolItem = ctrl;
                        navBind.BindProp = "Enabled";
                        navBind.BindValue = bindName;
                        this.navbindLst[bindName].Add(navBind);
                    }
                }
            }
            // Applies the current values once, because no PropertyChanging event has yet reached
            // these items.
            foreach (string fieldName in this.navbindLst.Keys)
            {
                this.TBContext_PropertyChanging(this, new TBContext.PropertyChangeArgs(fieldName));
            }
        }

        /// <summary>
        /// Reads the TBContext flag named in the event and applies it to every item bound under
        /// that name. Only IsOpened, IsNoZGYS, CanExpQD, IsNeedBZT and IsEnabled are read. Any
        /// other bound name leaves value false, which hides its Visible-bound items.
        /// </summary>
        private void TBContext_PropertyChanging(object sender, TBContext.PropertyChangeArgs e)
        {
            if (this.navbindLst != null && this.navbindLst.ContainsKey(e.FiledName))
            {
                foreach (NavBindInfo ctrl in this.navbindLst[e.FiledName])
                {
                    bool value = false;
                    // The value depends only on the event's flag name, so every entry under one
                    // name receives the same value.
                    if (e.FiledName == "IsOpened")
                    {
                        value = this.TBContext.IsOpened;
                    }
                    if (e.FiledName == "IsNoZGYS")
                    {
                        value = this.TBContext.IsNoZGYS;
                    }
                    if (e.FiledName == "CanExpQD")
                    {
                        value = this.TBContext.CanExpQD;
                    }
                    if (e.FiledName == "IsNeedBZT")
                    {
                        value = this.TBContext.IsNeedBZT;
                    }
                    if (e.FiledName == "IsEnabled")
                    {
                        value = this.TBContext.IsEnabled;
                    }
                    // Only entries recorded with BindProp "Visible" change the item here.
                    if (ctrl.BindProp == "Visible")
                    {
                        ctrl.toolItem.Visible = value;
                    }
                }
            }
        }

        /// <summary>
        /// Reacts only to IsOpened by showing the current project's GCMC centered in the header.
        /// Titles up to 25 characters use AutoSize; longer ones get a fixed width of 390 px, and
        /// the tooltip carries the text.
        /// </summary>
        private void TBContext_IsOpenChanged(object sender, TBContext.PropertyChangeArgs e)
        {
            if (e.FiledName == "IsOpened")
            {
                this.lblCurBD.Text = this.TBContext.ProjectFileInfo.CurrentProject.GCMC;
                if (this.lblCurBD.Text.Length <= 25)
                {
                    lblCurBD.AutoSize = true;
                }
                else
                {
                    lblCurBD.AutoSize = false;
                    lblCurBD.Width = 390;
                }
                dSkinToolTip1.SetToolTip(this.lblCurBD, ComFunction.CutToolTip(this.lblCurBD.Text));
                // Centers the label in the free width. For example, a 1280 px panel and a 390 px
                // label give x = 445. frmHomePro_SizeChanged repeats this on every resize.
                this.lblCurBD.Location = new Point((this.panelTop.Width - lblCurBD.Width) / 2, this.lblCurBD.Location.Y);
                this.lblCurBD.Visible = this.TBContext.IsOpened;
                // When no project is open, the inline progress panel is hidden along with the
                // title.
                if (!this.lblCurBD.Visible)
                {
                    this.pnlProcess.Visible = this.lblCurBD.Visible;
                }
            }
        }

        /// <summary>
        /// Runs only for theme "2". It creates the lock callback once and, if the lock can be read,
        /// shows its unit name and number in place of the login control.
        /// </summary>
        private void HomeShown()
        {
            if (this.TBContext.BasicDB.ThemeType == "2")
            {
                if (this.ckFun == null)
                {
                    this.ckFun = new callback(this.handle_service_msg);
                }
                if (ReadLockInfo())
                {
                    SetLockInfo(lockDWName, lockShellNo, true);
                }
            }
        }

        /// <summary>
        /// Entry point for lock messages; it always returns 0. Code 0x0102 logs and closes this
        /// window, and 0x0202 rereads the lock and shows its info when the read succeeds. Code
        /// 0x0203 hides the info and shows the login control again, and 0x0101 or any other code
        /// does nothing.
        /// </summary>
        public uint handle_service_msg(uint message, UIntPtr wparam, UIntPtr lparam)
        {
            switch (message)
            {
                case 0x0102:
                    Log.Info("系统检测到反调试异常，退出软件！");
                    this.Close();  //退出软件
                    break;
                case 0x0202:
                    if (ReadLockInfo())
                    {
                        SetLockInfo(lockDWName, lockShellNo, true);
                    }
                    break;
                case 0x0203:
                    SetLockInfo("", "", false);
                    break;
                case 0x0101:
                    break;
                default:
                    break;
            }
            return 0;
        }

        delegate void SetLockInfoCallBack(string dwName, string sN, bool ifShowSense5Info);
        /// <summary>
        /// May be called from the lock callback on another thread, so it first invokes itself again
        /// on the label's UI thread. With ifShowSense5Info true, it shows unit name and number,
        /// hides the login control and sets a tooltip. With false, it hides the label and shows the
        /// login control.
        /// </summary>
        public void SetLockInfo(string dwName, string sN, bool ifShowSense5Info)
        {
            if (this.lblLockInfo.InvokeRequired)
            {
                SetLockInfoCallBack d = new SetLockInfoCallBack(SetLockInfo);
                this.Invoke(d, new object[] { dwName, sN, ifShowSense5Info });
                return;
            }
            if (ifShowSense5Info)
            {
                this.lblLockInfo.Text = "授权单位：" + dwName + "\r\n授权码：" + sN;
                if (this.loginTop != null)
                {
                    this.loginTop.Visible = false;
                }
                this.lblLockInfo.Visible = true;
                this.dSkinToolTip1.SetToolTip(this.lblLockInfo, this.lblLockInfo.Text);
            }
            else
            {
                if (this.loginTop != null)
                {
                    this.loginTop.Visible = true;
                }
                this.lblLockInfo.Visible = false;
            }
        }

        delegate void SetMessageFormCallBack(string text);
        /// <summary>
        /// Shows a modal message owned by this window, marshalling to the UI thread first when
        /// called from another thread.
        /// </summary>
        public void SetMessageForm(string msg)
        {
            if (this.InvokeRequired)
            {
                SetMessageFormCallBack d = new SetMessageFormCallBack(SetMessageForm);
                this.Invoke(d, new object[] { msg });
                return;
            }
            MessageForm frmMessage = new MessageForm(msg, 2, null, "提示", "", "", 0, 0, true);
            frmMessage.ShowDialog(this);
        }

        /// <summary>
        /// Registers ckFun with Sense5, then reads the unit name into lockDWName. Only if that
        /// returns 0 does it read the number into lockShellNo and lockLocNo. It returns true only
        /// when both calls return 0; a nonzero code is logged and gives false.
        /// </summary>
        public bool ReadLockInfo()
        {
            Sense5.GetSense5Key(this.ckFun);
            uint ret = Sense5.GetDWName(ref lockDWName);
            if (ret == 0)
            {
                uint retSN = Sense5.GetNum(ref lockShellNo, ref lockLocNo);
                if (retSN != 0)
                {
                    Log.Info("首页读取5代锁单位名称异常，返回错误代码:" + ret);
                    return false;
                }
            }
            else
            {
                Log.Info("首页读取5代锁单位名称异常，返回错误代码:" + ret);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Chooses the login area by theme. Theme "2" gets a lock control in panLogin3 and leaves
        /// loginTop null. Themes "1" and "3" get CtrLoginRight2, and "4" to "6" and "8" to "11" get
        /// CtrLoginRight3; both fill panLogin3 with 15 px top and bottom padding. Any other theme
        /// docks CtrLoginTop on the right of pnlLogin.
        /// </summary>
        private void ShowLoginForm()
        {
            string themeType = this.TBContext.BasicDB.ThemeType;
            switch (themeType)
            {
                case "2":
                    CtrLockLYT ctrLock2 = new CtrLockLYT();
                    ctrLock2.TBContext = this.TBContext;
                    ctrLock2.Dock = DockStyle.Fill;
                    this.panLogin3.Controls.Add(ctrLock2);
                    break;
                case "1":
                case "3":
                    this.panLogin3.Padding = new Padding(0, 15, 0, 15);
                    this.loginTop = new CtrLoginRight2();
                    this.loginTop.TBContext = this.TBContext;
                    this.loginTop.Dock = DockStyle.Fill;
                    this.panLogin3.Controls.Add(this.loginTop);
                    break;
                case "11":
                case "10":
                case "4":
                case "5":
                case "6":
                case "8":
                case "9":
                    this.panLogin3.Padding = new Padding(0, 15, 0, 15);
                    this.loginTop = new CtrLoginRight3();
                    this.loginTop.TBContext = this.TBContext;
                    this.loginTop.Dock = DockStyle.Fill;
                    this.panLogin3.Controls.Add(this.loginTop);
                    break;
                default:
                    this.loginTop = new CtrLoginTop();
                    this.loginTop.TBContext = this.TBContext;
                    this.loginTop.Dock = DockStyle.Right;
                    // pnlLogin takes the height of the login control so that the control is fully
                    // shown.
                    this.pnlLogin.Height = this.loginTop.Height;
                    this.pnlLogin.Controls.Add(this.loginTop);
                    break;
            }
            // AdvancedLoginType "0" hides pnlLogin, which holds the login control only in the
            // default theme.
            if (BasicDB.Instance.AdvancedLoginType.Equals("0"))
            {
                this.pnlLogin.Visible = false;
            }
        }

        /// <summary>
        /// Reinitializes the login control if there is one; for theme "2" nothing happens.
        /// </summary>
        public override void ResetLoginCtl()
        {
            if (this.loginTop != null)
            {
                this.loginTop.InitLogin();
            }
        }

        /// <summary>
        /// Sets the window text to ProjectName, then fills the version label. If ChageFormBasicInfo
        /// returns true, the method stops without touching lblVersion. Otherwise the label shows
        /// GetTitle, followed by the repository file in full-width parentheses when one exists.
        /// </summary>
        private void SetFrmTitle()
        {
            this.Text = this.TBContext.BasicDB.ProjectName;
            if (this.TBContext.ChageFormBasicInfo(this.lblVersion))
            {
                return;
            }
            string strTitle = "";
            if (this.TBContext != null)
            {
                strTitle = this.TBContext.GetTitle();
            }
            string repositoryFile = TorveRex.Bizlogic.ComFunction.GetRepositoryFile();
            if (!string.IsNullOrEmpty(repositoryFile))
            {
                strTitle = strTitle + "（" + repositoryFile + "）";
            }
            this.lblVersion.Text = strTitle;
        }

        /// <summary>
        /// Maximizes and activates the window, starts the auto-save timer and shows the desk. Last,
        /// it opens CurrentProjectPath when one was given.
        /// </summary>
        protected void frmHomePro_Load(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;
            this.Activate();
            // AutoSaveSpan is in minutes. A missing, unparsable or zero value falls back to 10,
            // which gives 10 × 60 × 1000 = 600000 ms.
            double autoSaveSpan = 0.0;
            double.TryParse(ConfigurationManager.AppSettings["AutoSaveSpan"], out autoSaveSpan);
            if (autoSaveSpan == 0.0)
            {
                autoSaveSpan = 10.0;
            }
            this.timerAutoSave.Interval = (int)(autoSaveSpan * 60.0 * 1000.0);
            this.timerAutoSave.Enabled = true;
            this.ShowDesk();
            if (!string.IsNullOrEmpty(CurrentProjectPath))
            {
                // The path becomes the only element of the args handed to the M_OpenFile module.
                object[] args = new string[]
                {
                    CurrentProjectPath
                };
                base.OpenFormByModuleCode("M_OpenFile", args);
            }

        }

        /// <summary>
        /// Runs a "normal" update for TBContext.Area with this window as owner. Any exception is
        /// shown as an error message.
        /// </summary>
        protected override void SoftUpdate(bool ShowDialog)
        {
            try
            {
                UpdateThread myUpdate = new UpdateThread();
                myUpdate.SoftUpdate("normal", this.TBContext.Area, this);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Opening a module passes several checks, each able to stop it. VIP modules must pass
        /// CheckUserType, and modules with a Senese5Zy need a readable lock whose period
        /// GetLockYXQByZy accepts. A few module codes are handled directly. Any other code is
        /// created as a form and then either shown modally (Target _blank) or placed in the tab.
        /// </summary>
        public override void OpenCustomForm(EpModule moduleItem, object[] args)
        {
            if (moduleItem.IfVIP)
            {

                LoginParams loginParam = new LoginParams();
                loginParam.IsOpenForm = true;
                loginParam.EffectiveType = moduleItem.EffectiveType;
                if (!CheckUserType(loginParam))
                {
                    return;
                }
            }

            // GetLockYXQByZy converts Senese5Zy to a number, so it must contain only digits.
            if (!string.IsNullOrEmpty(moduleItem.Senese5Zy))
            {
                if (!ReadLockInfo())
                {
                    MsgBox.ShowInformation("请检查是否插入有效锁！");
                    return;
                }

                ReadDog5NewResult readDog5Result = GetLockYXQByZy(moduleItem.Senese5Zy);
                if (!readDog5Result.IfReadSuccess)
                {
                    MsgBox.ShowInformation(readDog5Result.ErrorMsg);
                    return;
                }
            }
            string moduleCode = moduleItem.ModuleCode;
            switch (moduleCode)
            {
                // M_Desk and M_CloseProj behave the same. The current form can refuse through
                // OnPrepareClose; otherwise the project is saved with isAutoSave false (so errors
                // are shown), closed, and the desk is shown.
                case "M_Desk":
                    if (this.CurrentMainForm != null)
                    {
                        if (!this.CurrentMainForm.OnPrepareClose())
                        {
                            return;
                        }
                        // Clearing the field means later closes do not ask the same form again.
                        this.CurrentMainForm = null;
                    }
                    this.AutoSaveProject(false);
                    this.TBContext.CloseProject();
                    this.ShowDesk();
                    return;
                case "M_CloseProj":
                    if (this.CurrentMainForm != null)
                    {
                        if (!this.CurrentMainForm.OnPrepareClose())
                        {
                            return;
                        }
                        this.CurrentMainForm = null;
                    }
                    this.AutoSaveProject(false);
                    this.TBContext.CloseProject();
                    this.ShowDesk();
                    return;
                // A manual save; unlike a timer-driven save, it proceeds even while IsBusy is set.
                case "M_SaveProj":
                    this.AutoSaveProject(false);
                    return;
                case "sys_update":
                    this.SoftUpdate(true);
                    return;
                case "M_About":
                    {
                        frmAbout frm = new frmAbout();
                        frm.homeBase = this;
                        frm.ShowDialog(this);
                        return;
                    }
                // Opens the order page through Invoice.
                case "M_KaiP":
                    this.Invoice();
                    return;
                default:
                    // A module without a form assembly does nothing.
                    if (string.IsNullOrEmpty(moduleItem.AssemblyName_Form))
                    {
                        return;
                    }
                    // Modules that replace the main form first close the current project, with the
                    // same refusal check and save as M_CloseProj.
                    if (moduleItem.IfReplaceMainForm)
                    {
                        if (this.CurrentMainForm != null)
                        {
                            if (!this.CurrentMainForm.OnPrepareClose())
                            {
                                return;
                            }
                            this.CurrentMainForm = null;
                        }
                        this.AutoSaveProject(false);
                        this.TBContext.CloseProject();
                    }
                    object form = null;
                    // A form type registered in TBContext.FormTypelst under the module code is
                    // used before reflection over AssemblyName_Form and FullClassName_Form. Either
                    // way, args go to the constructor.
                    if (this.TBContext.FormTypelst.ContainsKey(moduleItem.ModuleCode))
                    {
                        form = Activator.CreateInstance(this.TBContext.FormTypelst[moduleItem.ModuleCode], args);
                    }
                    else
                    {
                        form = Reflect.GetFormObject(moduleItem.AssemblyName_Form, moduleItem.FullClassName_Form, args);
                    }
                    // An IRunner receives the context and this window and runs itself; no form is
                    // shown here.
                    if (form is IRunner)
                    {
                        (form as IRunner).TBContext = this.TBContext;
                        (form as IRunner).RunModule(new object[]
                        {
                            this
                        });
                        return;
                    }
                    // Anything that is not an IRunner is cast to Form, so a created object of
                    // another type throws here.
                    Form openForm = (Form)form;
                    // A BaseForm receives this window and the context before OnPrepareOpen, which
                    // can cancel the opening.
                    if (form as BaseForm != null)
                    {
                        BaseForm loadform = form as BaseForm;
                        loadform.frmHomeBase = this;
                        loadform.TBContext = this.TBContext;
                        if (!loadform.OnPrepareOpen())
                        {
                            return;
                        }
                    }
                    if (moduleItem.Target == FormTarget._blank)
                    {
                        // The accelerator suffix is cut from the dialog title; for example
                        // "Export(&E)" becomes "Export".
                        string text = moduleItem.ModuleName;
                        if (text.Contains("(&"))
                        {
                            text = text.Substring(0, text.IndexOf("(&"));
                        }
                        openForm.Text = text;
                        openForm.StartPosition = FormStartPosition.CenterScreen;
                        openForm.ShowDialog(this);
                    }
                    else
                    {
                        // A tab form replaces the desk, and the desk is disposed so that ShowDesk
                        // later creates a new one.
                        this.OpenFormInTab(openForm, moduleItem.ModuleName);
                        if (this.ctrDesk != null)
                        {
                            this.ctrDesk.Dispose();
                            this.ctrDesk = null;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Only a BaseForm can go into the tab. Its main panel replaces everything in mainPanel,
        /// and it becomes CurrentMainForm before ShowLoad runs; any other form is ignored.
        /// </summary>
        public override void OpenFormInTab(Form _f, string menuText)
        {
            BaseForm frm = _f as BaseForm;
            if (frm == null)
            {
                return;
            }
            DSkinPanel frmPanel = frm.GetMailPanel();
            this.CurrentMainForm = frm;
            this.mainPanel.Controls.Clear();
            this.mainPanel.Controls.Add(frmPanel);
            if (this.CurrentMainForm != null)
            {
                this.CurrentMainForm.ShowLoad();
            }
        }

        /// <summary>
        /// Styles the header for the current theme: background, logo placement, colors of the
        /// version and title labels, and the images of the more, minimize, maximize and close
        /// labels. The constructor calls it before building the login area.
        /// </summary>
        public void ChangeDefaultStyle()
        {
            string themeType = this.TBContext.BasicDB.ThemeType;
            switch (themeType)
            {
                case "1":
                case "3":
                    // Themes "1" and "3" keep the header height and only change background, colors
                    // and label images.
                    this.panelTop.BackgroundImage = this.TBContext.GetThemeResource("homeTopBg", "");
                    // The skin label's space goes to the menu only while the label is still
                    // visible, so the constructor's earlier shift is not repeated.
                    if (this.lblSkin.Visible)
                    {
                        this.lblSkin.Visible = false;
                        this.lstTopMenu.Location = new Point(this.lstTopMenu.Location.X + 30, this.lstTopMenu.Location.Y);
                    }
                    this.lblVersion.ForeColor = Color.FromArgb(69, 83, 109);
                    this.lblCurBD.ForeColor = this.lblVersion.ForeColor;
                    this.lblMore.Size = new Size(14, 16);
                    this.lblMore.BackgroundImage = this.TBContext.GetThemeResource("setting", "");
                    this.lblMin.BackgroundImage = this.TBContext.GetThemeResource("min", "");
                    // While the window is Normal the maximize image is shown, otherwise the
                    // restore image ("normal"). frmHomePro_SizeChanged keeps this matched on
                    // resize.
                    this.lblMax.BackgroundImage = ((this.WindowState == FormWindowState.Normal) ? this.TBContext.GetThemeResource("max", "") : this.TBContext.GetThemeResource("normal", ""));
                    this.lblClose.BackgroundImage = this.TBContext.GetThemeResource("close", "");
                    return;
                case "4":
                case "6":
                    {
                        Image homelogo = this.TBContext.GetThemeResource("homeLogo", "");
                        Size logoSize = homelogo.Size;
                        // Header height follows the logo; for example, a 60 px tall logo gives a
                        // 130 px header.
                        this.panelTop.Height = logoSize.Height + 70;
                        this.panelTop.BackgroundImage = this.TBContext.GetThemeResource("homeTopBg", "");
                        this.picLogo.BackgroundImage = homelogo;
                        this.picLogo.Visible = true;
                        this.picLogo.Location = new Point(0, 0);
                        this.picLogo.Size = logoSize;
                        this.lblVersion.Visible = false;
                        if (this.lblSkin.Visible)
                        {
                            this.lblSkin.Visible = false;
                            this.lstTopMenu.Location = new Point(this.lstTopMenu.Location.X + 30, this.lstTopMenu.Location.Y + 5);
                        }
                        this.lblVersion.ForeColor = Color.White;
                        this.lblCurBD.ForeColor = this.lblVersion.ForeColor;
                        this.lblMore.Size = new Size(15, 16);
                        this.lblMore.BackgroundImage = this.TBContext.GetThemeResource("setting", "");
                        this.lblMin.BackgroundImage = this.TBContext.GetThemeResource("min", "");
                        this.lblMax.BackgroundImage = ((this.WindowState == FormWindowState.Normal) ? this.TBContext.GetThemeResource("max", "") : this.TBContext.GetThemeResource("normal", ""));
                        this.lblClose.BackgroundImage = this.TBContext.GetThemeResource("close", "");
                        return;
                    }
                case "5":
                    // Fixed 124 px header with a 160 × 22 logo box at (10, 10). Themes "10" and
                    // "11" below use the same layout with their homeLogo, and "10" widens the box
                    // to 210 px.
                    this.panelTop.Height = 124;
                    this.panelTop.BackgroundImage = this.TBContext.GetThemeResource("homeTopBg", "");
                    this.picLogo.Location = new Point(10, 10);
                    this.picLogo.Size = new Size(160, 22);
                    this.picLogo.BackgroundImage = this.TBContext.GetThemeResource("homelogoGr", "");
                    this.picLogo.Visible = true;
                    this.picLogo.SizeMode = PictureBoxSizeMode.CenterImage;
                    this.lblVersion.Visible = false;
                    if (this.lblSkin.Visible)
                    {
                        this.lblSkin.Visible = false;
                        this.lstTopMenu.Location = new Point(this.lstTopMenu.Location.X + 30, this.lstTopMenu.Location.Y + 5);
                    }
                    this.lblVersion.ForeColor = Color.White;
                    this.lblCurBD.ForeColor = this.lblVersion.ForeColor;
                    this.lblMore.Size = new Size(15, 16);
                    this.lblMore.BackgroundImage = this.TBContext.GetThemeResource("setting", "");
                    this.lblMin.BackgroundImage = this.TBContext.GetThemeResource("min", "");
                    this.lblMax.BackgroundImage = ((this.WindowState == FormWindowState.Normal) ? this.TBContext.GetThemeResource("max", "") : this.TBContext.GetThemeResource("normal", ""));
                    this.lblClose.BackgroundImage = this.TBContext.GetThemeResource("close", "");
                    return;
                case "8":
                    // Theme "8" uses a 144 px header, with panelTopChange starting at y = 54 under
                    // a 1 px top border.
                    this.panelTop.Height = 144;
                    this.panelTopChange.Location = new Point(this.panelTopChange.Location.X, 54);
                    this.panelTopChange.Borders.TopColor = Color.FromArgb(51, 124, 189);
                    this.panelTopChange.Borders.TopWidth = 1;
                    this.panelTop.BackColor = Color.FromArgb(0, 91, 172);
                    {
                        Image homelogo = this.TBContext.GetThemeResource("homeLogo", "");
                        this.picLogo.BackgroundImage = homelogo;
                        this.picLogo.Size = homelogo.Size;
                        // Centers the logo in the upper 54 px: with a 34 px logo, y = (144 - 90 -
                        // 34) / 2 = 10.
                        this.picLogo.Location = new Point(30, (this.panelTop.Height - 90 - homelogo.Height) / 2);
                        this.picLogo.Visible = true;
                    }
                    this.lblVersion.Visible = false;
                    this.lstTopMenu.Location = new Point(this.lstTopMenu.Location.X, 10);
                    if (this.lblSkin.Visible)
                    {
                        this.lblSkin.Visible = false;
                        this.lstTopMenu.Location = new Point(this.lstTopMenu.Location.X + 30, this.lstTopMenu.Location.Y + 5);
                    }
                    this.lblCurBD.ForeColor = Color.White;
                    this.lblMore.Size = new Size(15, 16);
                    this.lblMore.Margin = new Padding(this.lblMore.Margin.Left, this.lblMore.Margin.Top - 2, this.lblMore.Margin.Right, this.lblMore.Margin.Bottom);
                    this.lblMore.BackgroundImage = this.TBContext.GetThemeResource("setting", "");
                    this.lblMin.BackgroundImage = this.TBContext.GetThemeResource("min", "");
                    this.lblMax.BackgroundImage = ((this.WindowState == FormWindowState.Normal) ? this.TBContext.GetThemeResource("max", "") : this.TBContext.GetThemeResource("normal", ""));
                    this.lblClose.BackgroundImage = this.TBContext.GetThemeResource("close", "");
                    return;
                case "9":
                    // Hides the panel that ShowLoginForm fills for this theme, and makes
                    // panelTopChange 190 - 80 = 110 px tall.
                    this.panLogin3.Visible = false;
                    this.panelTop.Height = 190;
                    this.panelTop.BackColor = Color.FromArgb(108, 153, 1);
                    {
                        Image homelogo = this.TBContext.GetThemeResource("homeLogo", "");
                        this.picLogo.BackgroundImage = homelogo;
                        this.picLogo.Size = homelogo.Size;
                        this.picLogo.Location = new Point(37, 23);
                        this.picLogo.Visible = true;
                    }
                    this.lblVersion.Visible = false;
                    this.panelTopChange.Padding = new Padding(30, 0, 0, 0);
                    this.panelTopChange.Height = this.panelTop.Height - 80;
                    this.lstTopMenu.Location = new Point(this.lstTopMenu.Location.X, 10);
                    if (this.lblSkin.Visible)
                    {
                        this.lblSkin.Visible = false;
                        this.lstTopMenu.Location = new Point(this.lstTopMenu.Location.X + 30, this.lstTopMenu.Location.Y + 5);
                    }
                    this.lblCurBD.ForeColor = Color.White;
                    return;
                case "10":
                    this.panelTop.Height = 124;
                    this.panelTop.BackgroundImage = this.TBContext.GetThemeResource("homeTopBg", "");
                    this.picLogo.Location = new Point(10, 10);
                    this.picLogo.Size = new Size(210, 22);
                    this.picLogo.BackgroundImage = this.TBContext.GetThemeResource("homeLogo", "");
                    this.picLogo.Visible = true;
                    this.picLogo.SizeMode = PictureBoxSizeMode.CenterImage;
                    this.lblVersion.Visible = false;
                    if (this.lblSkin.Visible)
                    {
                        this.lblSkin.Visible = false;
                        this.lstTopMenu.Location = new Point(this.lstTopMenu.Location.X + 30, this.lstTopMenu.Location.Y + 5);
                    }
                    this.lblVersion.ForeColor = Color.White;
                    this.lblCurBD.ForeColor = this.lblVersion.ForeColor;
                    this.lblMore.Size = new Size(15, 16);
                    this.lblMore.BackgroundImage = this.TBContext.GetThemeResource("setting", "");
                    this.lblMin.BackgroundImage = this.TBContext.GetThemeResource("min", "");
                    this.lblMax.BackgroundImage = ((this.WindowState == FormWindowState.Normal) ? this.TBContext.GetThemeResource("max", "") : this.TBContext.GetThemeResource("normal", ""));
                    this.lblClose.BackgroundImage = this.TBContext.GetThemeResource("close", "");
                    return;
                case "11":
                    this.panelTop.Height = 124;
                    this.panelTop.BackgroundImage = this.TBContext.GetThemeResource("homeTopBg", "");
                    this.picLogo.Location = new Point(10, 10);
                    this.picLogo.Size = new Size(160, 22);
                    this.picLogo.BackgroundImage = this.TBContext.GetThemeResource("homeLogo", "");
                    this.picLogo.Visible = true;
                    this.picLogo.SizeMode = PictureBoxSizeMode.CenterImage;
                    this.lblVersion.Visible = false;
                    if (this.lblSkin.Visible)
                    {
                        this.lblSkin.Visible = false;
                        this.lstTopMenu.Location = new Point(this.lstTopMenu.Location.X + 30, this.lstTopMenu.Location.Y + 5);
                    }
                    this.lblVersion.ForeColor = Color.White;
                    this.lblCurBD.ForeColor = this.lblVersion.ForeColor;
                    this.lblMore.Size = new Size(15, 16);
                    this.lblMore.BackgroundImage = this.TBContext.GetThemeResource("setting", "");
                    this.lblMin.BackgroundImage = this.TBContext.GetThemeResource("min", "");
                    this.lblMax.BackgroundImage = ((this.WindowState == FormWindowState.Normal) ? this.TBContext.GetThemeResource("max", "") : this.TBContext.GetThemeResource("normal", ""));
                    this.lblClose.BackgroundImage = this.TBContext.GetThemeResource("close", "");
                    return;
                default:
                    // Without T_Skin_Name, the blue header is used. Otherwise the skin comes from
                    // GetDefaultSkin, then from the decoded T_Skin_Name setting, then "blue". Only
                    // "dark" selects the dark background; every other name selects the blue one.
                    if (ConfigurationManager.AppSettings["T_Skin_Name"] == null)
                    {
                        this.panelTop.BackgroundImage = Resources.homeTopBg_blue;
                        return;
                    }
                    string theme = AdvfrmHomeBase.GetDefaultSkin();
                    theme = ((theme == "" && !string.IsNullOrEmpty(ConfigurationManager.AppSettings["T_Skin_Name"])) ? new CryptData().DeCode(ConfigurationManager.AppSettings["T_Skin_Name"], "T_Skin_Name") : theme);
                    theme = ((theme == "") ? "blue" : theme);
                    string bgImg = (theme == "dark") ? "homeTopBg_dark" : "homeTopBg_blue";
                    Image bgImage = ResourceHelper.GetImage("AlvorioWinLib.Common", "AlvorioWinLib.Common.Properties.Resources." + bgImg);
                    this.panelTop.BackgroundImage = bgImage;
                    return;
            }
        }

        /// <summary>
        /// Shows the desk for the current theme in mainPanel, creating it on first use. Themes "10"
        /// and "11" share HomeDeskCtlT5, "1" to "6", "8" and "9" each have their own class, and any
        /// other theme gets HomeDeskCtl. parentForm and tBContext are set only on creation, and a
        /// cached desk is added again as it is.
        /// </summary>
        public void ShowDesk()
        {
            if (this.mainPanel.Controls.Count > 0)
            {
                this.mainPanel.Controls.Clear();
            }
            if (this.ctrDesk == null)
            {
                string themeType = this.TBContext.BasicDB.ThemeType;
                switch (themeType)
                {
                    case "1":
                        {
                            this.ctrDesk = new HomeDeskCtlT1();
                            ((HomeDeskCtlT1)this.ctrDesk).parentForm = this;
                            ((HomeDeskCtlT1)this.ctrDesk).tBContext = this.TBContext;
                            break;
                        }
                    case "2":
                        {
                            this.ctrDesk = new HomeDeskCtlLYT();
                            ((HomeDeskCtlLYT)this.ctrDesk).parentForm = this;
                            ((HomeDeskCtlLYT)this.ctrDesk).tBContext = this.TBContext;
                            break;
                        }
                    case "3":
                        {
                            this.ctrDesk = new HomeDeskCtlT3();
                            ((HomeDeskCtlT3)this.ctrDesk).parentForm = this;
                            ((HomeDeskCtlT3)this.ctrDesk).tBContext = this.TBContext;
                            break;
                        }
                    case "4":
                        {
                            this.ctrDesk = new HomeDeskCtlT4();
                            ((HomeDeskCtlT4)this.ctrDesk).parentForm = this;
                            ((HomeDeskCtlT4)this.ctrDesk).tBContext = this.TBContext;
                            break;
                        }
                    case "5":
                        {
                            this.ctrDesk = new HomeDeskCtlT5();
                            ((HomeDeskCtlT5)this.ctrDesk).parentForm = this;
                            ((HomeDeskCtlT5)this.ctrDesk).tBContext = this.TBContext;
                            break;
                        }
                    case "6":
                        {
                            this.ctrDesk = new HomeDeskCtlT6();
                            ((HomeDeskCtlT6)this.ctrDesk).parentForm = this;
                            ((HomeDeskCtlT6)this.ctrDesk).tBContext = this.TBContext;
                            break;
                        }
                    case "8":
                        {
                            this.ctrDesk = new HomeDeskCtlT8();
                            ((HomeDeskCtlT8)this.ctrDesk).parentForm = this;
                            ((HomeDeskCtlT8)this.ctrDesk).tBContext = this.TBContext;
                            break;
                        }
                    case "9":
                        {
                            this.ctrDesk = new HomeDeskCtlT9();
                            ((HomeDeskCtlT9)this.ctrDesk).parentForm = this;
                            ((HomeDeskCtlT9)this.ctrDesk).tBContext = this.TBContext;
                            break;
                        }
                    case "10":
                    case "11":
                        {
                            this.ctrDesk = new HomeDeskCtlT5();
                            ((HomeDeskCtlT5)this.ctrDesk).parentForm = this;
                            ((HomeDeskCtlT5)this.ctrDesk).tBContext = this.TBContext;
                            break;
                        }
                    default:
                        {
                            this.ctrDesk = new HomeDeskCtl();
                            ((HomeDeskCtl)this.ctrDesk).parentForm = this;
                            ((HomeDeskCtl)this.ctrDesk).tBContext = this.TBContext;
                            break;
                        }
                }
            }
            // Fill docking plus the panel's current size lets the desk cover mainPanel at once.
            this.ctrDesk.Dock = DockStyle.Fill;
            this.ctrDesk.Size = this.mainPanel.Size;
            this.mainPanel.Controls.Add(this.ctrDesk);
            base.BringToFront();
        }

        /// <summary>
        /// Decides whether the user may open a VIP module. For theme "2" it allows the module when
        /// the lock control finds no VIP for BiaoDuanBM, or when EffectiveType is empty. Otherwise
        /// it logs in through the CtrLockLYT on this form, and allows the module only if a
        /// CertDogNum is then known and CanUse accepts BiaoDuanBM and BiaoDuanName. Other themes
        /// ask the login control, and without one the answer is false.
        /// </summary>
        public override bool CheckUserType(LoginParams loginParams)
        {
            if (this.TBContext.BasicDB.ThemeType == "2")
            {
                // A new instance used only for the VIP check; the login itself goes through the
                // control found on the form.
                CtrLockLYT ctrlock = new CtrLockLYT();

                if (!ctrlock.CheckVipByBiaoDuanNo(loginParams.BiaoDuanBM))
                {
                    return true;
                }
                if (string.IsNullOrEmpty(loginParams.EffectiveType))
                {
                    return true;
                }
                // Certificate unit name and SN are copied into the global user only when the CA
                // context already has a unit name.
                if (!string.IsNullOrEmpty(this.TBContext.CAContext.CertUnitName))
                {
                    CaCerInfo cerInfo = this.TBContext.ZtbCaExternalProxy.GetCertInfo("GetCertUnitName★GetCertSN");
                    AdvanceTBGlobalInfo.gUser.CertDanweiName = cerInfo.CertUnitName;
                    AdvanceTBGlobalInfo.gUser.CertDogNum = cerInfo.CertSN;
                }
                // Searches child controls recursively for the name "CtrLockLYT"; if none is found,
                // the module is refused.
                var lockControls = Controls.Find("CtrLockLYT", true);
                if (lockControls.Length == 0)
                {
                    return false;
                }
                CtrLockLYT ctrLockLYT = (CtrLockLYT)lockControls[0];
                ctrLockLYT.DoLogin();
                ctrLockLYT.LoadUser();
                if (string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.CertDogNum))
                {
                    return false;
                }
                if (ctrLockLYT.CanUse(loginParams.BiaoDuanBM, loginParams.BiaoDuanName))
                {
                    return true;
                }
                return false;
            }
            return this.loginTop != null && this.loginTop.CanUseVip(loginParams);
        }

        /// <summary>
        /// Opens the order page in a modal browser dialog. When AdvancedLoginType is not "0", the
        /// user must be logged in and the URL carries userguid, productguid and dognum. With "0",
        /// the lock's certificate SN and unit name are used instead, and the dialog type depends on
        /// IsHLJCA.
        /// </summary>
        private void Invoice()
        {
            // A user who is not logged in is shown the login first. If UserGuid is still empty
            // afterwards, the page is not opened.
            if (string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserGuid) && !BasicDB.Instance.AdvancedLoginType.Equals("0"))
            {
                if (this.loginTop != null)
                {
                    this.loginTop.ShowLoginForm();
                    this.loginTop.InitLogin();
                }
                if (string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserGuid))
                {
                    MsgBox.ShowInformation("请先登录用户！");
                    return;
                }
            }
            string invoiceFormType = "cefdialog";
            string invoiceFormUrl = BasicDB.Instance.BQ_OrderUrl;
            if (!BasicDB.Instance.AdvancedLoginType.Equals("0"))
            {
                string productGuid = BasicDB.Instance.BQ_ProductGuid;
                if (string.IsNullOrEmpty(invoiceFormUrl))
                {
                    MsgBox.ShowError("系统参数配置异常!");
                    this.DialogResult = DialogResult.Cancel;
                    return;
                }
                // The separator depends on the configured URL: "base" becomes "base?userguid=U",
                // while "base?a=1" becomes "base?a=1&userguid=U".
                if (invoiceFormUrl.Contains("?"))
                {
                    invoiceFormUrl += "&";
                }
                else
                {
                    invoiceFormUrl += "?";
                }
                invoiceFormUrl = invoiceFormUrl + "userguid=" + AdvanceTBGlobalInfo.gUser.UserGuid;
                // productguid is appended only when the URL does not already contain it, compared
                // ignoring case.
                if (!string.IsNullOrEmpty(productGuid) && !invoiceFormUrl.ToLower().Contains("productguid="))
                {
                    invoiceFormUrl = invoiceFormUrl + "&productguid=" + productGuid;
                }
                if (!string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.CertDogNum))
                {
                    invoiceFormUrl = invoiceFormUrl + "&dognum=" + AdvanceTBGlobalInfo.gUser.CertDogNum;
                }
            }
            else
            {
                bool isHle = this.TBContext.LoginManage.IsHLJCA();
                // IsHLJCA selects the "webbrowser" dialog type; otherwise "cefdialog" is kept.
                invoiceFormType = ((!isHle) ? "cefdialog" : "webbrowser");
                string getCerSN = this.TBContext.CAContext.GetCertSN();
                if (!string.IsNullOrEmpty(getCerSN))
                {
                    // A "?" is always used here, so the configured URL must have no query part.
                    // The unit name is URL-encoded because it may contain spaces or non-ASCII
                    // text.
                    invoiceFormUrl = invoiceFormUrl + "?dognum=" + getCerSN;
                    string certUnitName = this.TBContext.CAContext.CertUnitName;
                    if (!string.IsNullOrEmpty(certUnitName))
                    {
                        string urlunit = HttpUtility.UrlEncode(certUnitName);
                        invoiceFormUrl = invoiceFormUrl + "&danweiname=" + urlunit;
                    }
                }
                else
                {
                    MsgBox.ShowInformation("请检查是否插入有效锁！");
                    return;
                }
            }
            // The mask covers this window while the modal browser is open. It is removed after the
            // dialog closes and the window is activated again.
            this.ShowMaskLayer();
            WebBrowserForm invoiceForm = new WebBrowserForm(invoiceFormType, invoiceFormUrl, "我的订单");
            invoiceForm.TBContext = this.TBContext;
            invoiceForm.Size = new Size(1100, 800);
            invoiceForm.ShowDialog(this);
            base.Activate();
            this.HideMaskLayer();
        }

        /// <summary>
        /// Starts a progress display of the requested kind on the UI thread and records the kind
        /// for DoProcess and ProcessEnd. Every kind sets IsBusy. The label kind animates the inline
        /// panel, the bar, marquee and bar-with-label kinds replace any open frmProcess, and the
        /// state and indicator kinds open their own windows. All kinds except label and marquee
        /// disable this window until ProcessEnd.
        /// </summary>
        private void TBContext_InitProcessBar(ProcessEventArgs e)
        {
            if (base.InvokeRequired)
            {
                TBContext.ProcessHandler node = new TBContext.ProcessHandler(this.TBContext_InitProcessBar);
                base.Invoke(node, new object[]
                {
                    e
                });
                return;
            }
            this.currentShowType = e.PorcessSowType;
            switch (e.PorcessSowType)
            {
                case ProcessEventArgs.SowType.ProcessLabel:
                    this.IsBusy = true;
                    this.pnlProcess.Visible = true;
                    this.timerPic.Enabled = true;
                    this.timerPic.Start();
                    this.lblProcessInfo.Text = e.Message;
                    // Tag keeps the start message while DoProcess rewrites Text, so ProcessEnd can
                    // still recognize an auto-save.
                    this.lblProcessInfo.Tag = e.Message;
                    break;
                case ProcessEventArgs.SowType.ProcessBar:
                    // A bar requested while a state window is open, with a FinshState, becomes
                    // progress of that state window; no bar is opened.
                    if (this.processState != null && e.FinshState != null)
                    {
                        this.currentShowType = ProcessEventArgs.SowType.ProcessState;
                        return;
                    }
                    this.IsBusy = true;
                    this.pnlProcess.Visible = false;
                    // Closing the old window first keeps at most one frmProcess open.
                    if (this.processfrm != null)
                    {
                        this.processfrm.Close();
                        this.processfrm = null;
                    }
                    this.processfrm = new frmProcess();
                    this.processfrm.themeType = this.TBContext.BasicDB.ThemeType;
                    this.processfrm.Title = e.Message;
                    this.processfrm.BatchMessage = e.BatchMessage;
                    this.processfrm.Minimum = e.minVal;
                    this.processfrm.Maximum = e.MaxVal;
                    this.processfrm.IsShowCloseBox = e.IsShowCloseBox;
                    this.processfrm.ShowInTaskbar = false;
                    this.processfrm.StartPosition = FormStartPosition.CenterScreen;
                    this.processfrm.Show();
                    this.Enabled = false;
                    break;
                case ProcessEventArgs.SowType.Marquee:
                    this.IsBusy = true;
                    this.pnlProcess.Visible = false;
                    if (this.processfrm != null)
                    {
                        this.processfrm.Close();
                        this.processfrm = null;
                    }
                    this.processfrm = new frmProcess();
                    this.processfrm.themeType = this.TBContext.BasicDB.ThemeType;
                    this.processfrm.Title = e.Message;
                    // The marquee is explicitly not top-most and leaves this window enabled.
                    this.processfrm.TopMost = false;
                    this.processfrm.ShowInTaskbar = false;
                    this.processfrm.StartPosition = FormStartPosition.CenterScreen;
                    this.processfrm.Style = ProgressBarStyle.Marquee;
                    this.processfrm.Show();
                    break;
                case ProcessEventArgs.SowType.ProcessState:
                    this.IsBusy = true;
                    this.processState = new ProcessState();
                    this.processState.themeType = this.TBContext.BasicDB.ThemeType;
                    this.processState.Title = e.Message;
                    this.processState.FinshState = e.FinshState;
                    this.processState.Show();
                    this.Enabled = false;
                    break;
                case ProcessEventArgs.SowType.BarAndLabel:
                    this.IsBusy = true;
                    this.pnlProcess.Visible = false;
                    if (this.processfrm != null)
                    {
                        this.processfrm.Close();
                        this.processfrm = null;
                    }
                    this.processfrm = new frmProcess();
                    this.processfrm.themeType = this.TBContext.BasicDB.ThemeType;
                    this.processfrm.Title = e.Message;
                    this.processfrm.BatchMessage = e.BatchMessage;
                    this.processfrm.Minimum = e.minVal;
                    this.processfrm.Maximum = e.MaxVal;
                    this.processfrm.IsShowCloseBox = e.IsShowCloseBox;
                    this.processfrm.TopMost = true;
                    this.processfrm.ShowInTaskbar = false;
                    this.processfrm.StartPosition = FormStartPosition.CenterScreen;
                    this.processfrm.Show();
                    this.Enabled = false;
                    break;
                // Any earlier indicator is closed so that only one exists.
                case ProcessEventArgs.SowType.Indicator:
                    this.IsBusy = true;
                    if (this.processIndicator != null)
                    {
                        this.processIndicator.Close();
                        this.processIndicator = null;
                    }
                    this.processIndicator = new frmProcessIndicator();
                    this.processIndicator.Message = e.Message;
                    this.processIndicator.ParentFrm = this;
                    this.processIndicator.Show();
                    this.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Forwards one step to the display that InitProcessBar opened, choosing by currentShowType
        /// rather than by the event's kind. A step for a display that has already closed is dropped
        /// by the null checks.
        /// </summary>
        private void TBContext_DoProcess(ProcessEventArgs e)
        {
            // Pumps pending window messages first, so the UI repaints during long work even when
            // this runs on the UI thread.
            Application.DoEvents();
            if (base.InvokeRequired)
            {
                TBContext.ProcessHandler node = new TBContext.ProcessHandler(this.TBContext_DoProcess);
                base.Invoke(node, new object[]
                {
                    e
                });
                return;
            }
            if (this.currentShowType == ProcessEventArgs.SowType.ProcessLabel)
            {
                this.IsBusy = true;
                this.lblProcessInfo.Text = e.Message;
            }
            else if (this.currentShowType == ProcessEventArgs.SowType.ProcessBar)
            {
                this.IsBusy = true;
                if (this.processfrm != null)
                {
                    // A bar opened with an empty title takes the message of its first step
                    // (CurrentVal 0) as its title.
                    if (e.CurrentVal == 0 && string.IsNullOrEmpty(this.processfrm.Title))
                    {
                        this.processfrm.Title = e.Message;
                    }
                    this.processfrm.Message = e.Message;
                    this.processfrm.BatchMessage = e.BatchMessage;
                    this.processfrm.CurrentValue = e.CurrentVal;
                }
            }
            else if (this.currentShowType == ProcessEventArgs.SowType.Marquee)
            {
                // Marquee steps carry no value and only update the message.
                this.IsBusy = true;
                if (this.processfrm != null)
                {
                    this.processfrm.Message = e.Message;
                }
            }
            else if (this.currentShowType == ProcessEventArgs.SowType.ProcessState)
            {
                this.IsBusy = true;
                if (this.processState != null)
                {
                    // The state window is raised above other windows at the FinshJDQDCBFile step
                    // and lowered again at FinshXMMBExport.
                    if (e.CurrentStep == Convert.ToInt32(TBContext.FinshState.FinshJDQDCBFile))
                    {
                        this.processState.TopMost = true;
                    }
                    if (e.CurrentStep == Convert.ToInt32(TBContext.FinshState.FinshXMMBExport))
                    {
                        this.processState.TopMost = false;
                    }
                    this.processState.State = e.State;
                    this.processState.CurrentStep = e.CurrentStep;
                    this.processState.Percent = e.CurrentVal;
                    this.processState.Msg = e.Message;
                    this.processState.Process();
                }
            }
            else if (this.currentShowType == ProcessEventArgs.SowType.BarAndLabel)
            {
                this.IsBusy = true;
                if (this.processfrm != null)
                {
                    if (e.CurrentVal == 0 && string.IsNullOrEmpty(this.processfrm.Title))
                    {
                        this.processfrm.Title = e.Message;
                    }
                    this.processfrm.Message = e.Message;
                    this.processfrm.BatchMessage = e.BatchMessage;
                    this.processfrm.CurrentValue = e.CurrentVal;
                }
            }
            else if (this.currentShowType == ProcessEventArgs.SowType.Indicator)
            {
                // Indicator steps only change its message.
                if (this.processIndicator != null)
                {
                    this.processIndicator.Message = e.Message;
                }
                this.IsBusy = true;
            }
        }

        /// <summary>
        /// Escapes the listed regex symbols with a backslash so a project name matches literally;
        /// for example "A(1)" becomes "A\(1\)". The backslash is escaped first, because escaping it
        /// later would double the backslashes added for the other symbols.
        /// </summary>
        public string ReplaceRegSymbol(string prjName)
        {
            string[] regSymbol = new string[]
            {
                "\\",
                "+",
                "*",
                "?",
                "[",
                "]",
                "^",
                "$",
                "{",
                "}",
                "(",
                ")"
            };
            string[] array = regSymbol;
            for (int i = 0; i < array.Length; i++)
            {
                string s = array[i];
                prjName = prjName.Replace(s, "\\" + s);
            }
            return prjName;
        }

        /// <summary>
        /// Ends the display recorded in currentShowType on the UI thread, clears IsBusy and closes
        /// the matching window. For the inline label, it stops the animation and leaves hiding to
        /// closeProcessInfoTimer. The bar, state and indicator kinds re-enable this window, but
        /// only when their window still existed.
        /// </summary>
        private void TBContext_ProcessEnd(ProcessEventArgs e)
        {
            if (base.InvokeRequired)
            {
                TBContext.ProcessHandler node = new TBContext.ProcessHandler(this.TBContext_ProcessEnd);
                base.Invoke(node, new object[]
                {
                    e
                });
                return;
            }
            if (this.currentShowType == ProcessEventArgs.SowType.ProcessLabel)
            {
                this.IsBusy = false;
                // This text must match the label that AutoSaveProject passes to
                // FireInitProcessBar; that match is how an auto-save is recognized.
                if (this.lblProcessInfo.Tag.ToString() == "自动保存工程")
                {
                    // Reads the ProjectBak folder under the startup path, the same folder
                    // AutoSaveProject copies into.
                    string[] userfiles = Directory.GetFiles(Application.StartupPath + "\\ProjectBak");
                    string prjFileName = ComFunction.ReplaceFileName(this.TBContext.ProjectFileInfo.CurrentProject.GCMC);
                    DateTime asLastTime = Convert.ToDateTime("1900-01-01");
                    string[] array = userfiles;
                    for (int i = 0; i < array.Length; i++)
                    {
                        string filepath = array[i];
                        // Matches backup names made of the escaped project name, a two-digit
                        // number in brackets and ExtendFileName, as AutoSaveProject writes them,
                        // such as "Plan[03]" plus the extension. The newest LastWriteTime among
                        // them is kept.
                        if (new Regex(this.ReplaceRegSymbol(prjFileName) + "\\[\\d\\d\\]" + this.TBContext.BasicDB.ExtendFileName).IsMatch(filepath))
                        {
                            FileInfo fi = new FileInfo(filepath);
                            if (fi.LastWriteTime > asLastTime)
                            {
                                asLastTime = fi.LastWriteTime;
                            }
                        }
                    }
                    if (!asLastTime.ToString().Equals("1900-01-01"))
                    {
                        this.lblProcessInfo.Text = "最近保存:" + asLastTime.ToString("yyyy-MM-dd HH:mm");
                        this.picProcessInfo.Image = TorveRex.Properties.Resources.saveSuccess;
                    }
                    this.closeCount = 3;
                }
                // With closeCount at 1, the first tick of the 1000 ms timer only counts down and
                // the second hides the panel, so it stays about two seconds.
                this.closeCount = 1;
                this.closeProcessInfoTimer.Start();
                this.timerPic.Enabled = false;
                this.timerPic.Stop();
                return;
            }
            switch (this.currentShowType)
            {
                // Only the kinds that disabled this window enable it again.
                case ProcessEventArgs.SowType.ProcessBar:
                    this.IsBusy = false;
                    if (this.processfrm != null)
                    {
                        this.processfrm.Close();
                        this.processfrm = null;
                        this.Enabled = true;
                    }
                    break;
                case ProcessEventArgs.SowType.Marquee:
                    this.IsBusy = false;
                    if (this.processfrm != null)
                    {
                        this.processfrm.Close();
                        this.processfrm = null;
                    }
                    break;
                case ProcessEventArgs.SowType.ProcessState:
                    this.IsBusy = false;
                    if (this.processState != null)
                    {
                        this.processState.Close();
                        this.processState = null;
                        this.Enabled = true;
                    }
                    break;
                case ProcessEventArgs.SowType.BarAndLabel:
                    this.IsBusy = false;
                    if (this.processfrm != null)
                    {
                        this.processfrm.Close();
                        this.processfrm = null;
                        this.Enabled = true;
                    }
                    break;
                case ProcessEventArgs.SowType.Indicator:
                    this.IsBusy = false;
                    if (this.processIndicator != null)
                    {
                        this.processIndicator.Close();
                        this.processIndicator = null;
                        this.Enabled = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Saves the project and keeps up to ten copies of its file in ProjectBak. A timer-driven
        /// call (isAutoSave true) is skipped while IsBusy is set, but a manual call is not. Nothing
        /// happens without an existing project file and a current project, and isAutoSave must be a
        /// boxed bool because it is cast directly.
        /// </summary>
        public override void AutoSaveProject(object isAutoSave)
        {
            if (this.TBContext.ProjectFileInfo != null && !string.IsNullOrEmpty(this.TBContext.ProjectFilePathName) && File.Exists(this.TBContext.ProjectFilePathName) && (!(bool)isAutoSave || !this.IsBusy) && this.TBContext.ProjectFileInfo.CurrentProject != null)
            {
                try
                {
                    // The toolbar stays disabled and IsBusy set for the whole save. The finally
                    // block restores both and ends the inline progress even after an error.
                    this.lstLToolbar.Enabled = false;
                    this.IsBusy = true;
                    this.TBContext.ProjectFileInfo.IsAutoSaveProject = (bool)isAutoSave;
                    string srcPathName = this.TBContext.ProjectFilePathName;
                    string destPath = Application.StartupPath + "\\ProjectBak";
                    DirectoryOpi.Exists(destPath, true);
                    // Copies are named from the project's GCMC after ComFunction.ReplaceFileName;
                    // the slot number and extension are appended below.
                    string destPathName = destPath + "\\" + ComFunction.ReplaceFileName(this.TBContext.ProjectFileInfo.CurrentProject.GCMC);
                    string extendFileName = this.TBContext.BasicDB.ExtendFileName;
                    // The project is saved before copying, so the copy holds the file just
                    // written.
                    this.TBContext.SaveProject();
                    // Uses the label kind with the text that TBContext_ProcessEnd checks to show
                    // the last save time.
                    this.TBContext.FireInitProcessBar("自动保存工程", 0, 100, ProcessEventArgs.SowType.ProcessLabel, false, "", null);
                    if (File.Exists(srcPathName))
                    {
                        // Finds the first free slot among [01] to [09] and [10]. If [01] to [04]
                        // exist, i stops at 5; if all ten exist, i ends at 11.
                        int i = 1;
                        while (i <= 10)
                        {
                            if (i == 10)
                            {
                                if (File.Exists(destPathName + "[" + i.ToString() + "]" + extendFileName))
                                {
                                    i++;
                                    continue;
                                }
                            }
                            else
                            {
                                if (File.Exists(destPathName + "[0" + i.ToString() + "]" + extendFileName))
                                {
                                    i++;
                                    continue;
                                }
                            }
                            break;
                        }
                        // Slots 1 to 9 get a zero-padded name, and slot 10 gets "[10]".
                        if (i < 10)
                        {
                            if (File.Exists(srcPathName))
                            {
                                File.Copy(srcPathName, destPathName + "[0" + i.ToString() + "]" + extendFileName);
                            }
                        }
                        else if (i == 10)
                        {
                            if (File.Exists(srcPathName))
                            {
                                File.Copy(srcPathName, destPathName + "[" + i.ToString() + "]" + extendFileName);
                            }
                        }
                        else
                        {
                            // When all slots are full, [01] is deleted, [02] to [09] each move
                            // down one, [10] becomes [09] and the new copy takes [10]. The highest
                            // number therefore always holds the newest copy.
                            File.Delete(destPathName + "[0" + 1.ToString() + "]" + extendFileName);
                            for (int k = 2; k < 10; k++)
                            {
                                if (File.Exists(destPathName + "[0" + k.ToString() + "]" + extendFileName))
                                {
                                    File.Move(destPathName + "[0" + k.ToString() + "]" + extendFileName, destPathName + "[0" + (k - 1).ToString() + "]" + extendFileName);
                                }
                            }
                            if (File.Exists(destPathName + "[10]" + extendFileName))
                            {
                                File.Move(destPathName + "[10]" + extendFileName, destPathName + "[09]" + extendFileName);
                            }
                            if (File.Exists(srcPathName))
                            {
                                File.Copy(srcPathName, destPathName + "[10]" + extendFileName);
                            }
                        }
                        // Only timer-driven saves show the notice, and only when the
                        // AutoSaveNotice setting is "true". The setting is read once and then kept
                        // in AutoSaveNotice.
                        if (isAutoSave != null && (bool)isAutoSave)
                        {
                            if (string.IsNullOrEmpty(this.AutoSaveNotice))
                            {
                                this.AutoSaveNotice = ConfigurationManager.AppSettings["AutoSaveNotice"];
                            }
                            if (this.AutoSaveNotice == "true")
                            {
                                this.PopFrm(this);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are always logged; only a manual save also shows them to the user.
                    Log.Info(ex.Message);
                    if (!(bool)isAutoSave)
                    {
                        MsgBox.ShowError(ex.Message);
                    }
                }
                finally
                {
                    this.TBContext.ProjectFileInfo.IsAutoSaveProject = false;
                    this.IsBusy = false;
                    this.TBContext.FireProcessEnd();
                    this.lstLToolbar.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Shows the scrolling save notice, invoking itself again through mainPanel when called off
        /// the UI thread.
        /// </summary>
        private void PopFrm(Control mainfrm)
        {
            if (base.InvokeRequired)
            {
                frmHomePro.PopFrmDlg node = new frmHomePro.PopFrmDlg(this.PopFrm);
                this.mainPanel.Invoke(node, new object[]
                {
                    mainfrm
                });
                return;
            }
            BackScrollForm messFrm = new BackScrollForm();
            messFrm.frmhome = (mainfrm as EpHomeBase);
            messFrm.ScrollShow();
        }

        /// <summary>
        /// Shows a mask over this window; repeated calls keep the one existing mask.
        /// </summary>
        public override void ShowMaskLayer()
        {
            if (this.maskLayer == null)
            {
                this.maskLayer = new frmProcessIndicator();
                this.maskLayer.ParentFrm = this;
                this.maskLayer.HideProcess = true;
                this.maskLayer.Show();
            }
        }

        /// <summary>
        /// Closes and drops the mask; it does nothing when no mask is shown.
        /// </summary>
        public override void HideMaskLayer()
        {
            if (this.maskLayer != null)
            {
                this.maskLayer.Close();
                this.maskLayer = null;
            }
        }

        /// <summary>
        /// Cancels closing while IsBusy is set. Otherwise it asks for confirmation, unless a
        /// WM_USERDETECTION message started the exit.
        /// </summary>
        protected override void frmHome_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.IsBusy)
            {
                MsgBox.ShowInformation("系统正忙,请稍后再试！");
                e.Cancel = true;
            }
            else
            {
                if (this.ReceiveParm != WM_USERDETECTION)
                {
                    if (!MsgBox.ShowQuestionOKCancel("确认退出本系统吗？"))
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The base handler runs first. After it, message 537 raises TBContext.fireUSBKeyChanged,
        /// and WM_USERDETECTION exits the application.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == 537)
            {
                this.TBContext.fireUSBKeyChanged();
            }
            if (m.Msg == WM_USERDETECTION)
            {
                // Recorded before Application.Exit so that frmHome_FormClosing closes without
                // asking.
                this.ReceiveParm = WM_USERDETECTION;
                Log.Info("收到新点证书助手消息关闭窗体。");
                Application.DoEvents();
                Application.Exit();
            }
        }

        /// <summary>
        /// Counts closeCount down once per second, then stops itself and hides the inline progress
        /// panel.
        /// </summary>
        private void closeProcessInfoTimer_Tick(object sender, EventArgs e)
        {
            if (this.closeCount > 0)
            {
                this.closeCount--;
                return;
            }
            this.closeProcessInfoTimer.Enabled = false;
            this.closeProcessInfoTimer.Stop();
            this.pnlProcess.Visible = false;
        }

        private int imgIndex;
        /// <summary>
        /// Shows frames save0 to save23 in turn; at 40 ms per tick, one cycle of 24 frames takes
        /// 960 ms.
        /// </summary>
        private void timerPic_Tick(object sender, EventArgs e)
        {
            // Wraps after frame 23 so the resource name stays among the 24 frames.
            if (this.imgIndex == 24)
            {
                this.imgIndex = 0;
            }
            Image img = ResourceHelper.getImageFromResource("投标文件制作;TorveRex.Properties.Resources.save" + this.imgIndex.ToString());
            this.picProcessInfo.Image = img;
            this.picProcessInfo.Invalidate();
            this.imgIndex++;
        }

        /// <summary>
        /// Disables the window, lets the current form prepare to close (its answer is ignored),
        /// saves the project and truncates its temp path. A failed save returns at once, and
        /// exceptions are swallowed. When CEF was initialized, the finally block kills the current
        /// process in every case, so base.ExitApplication runs only without CEF and without that
        /// early return.
        /// </summary>
        protected override void ExitApplication()
        {
            try
            {
                this.Enabled = false;
                if (this.CurrentMainForm != null)
                {
                    this.CurrentMainForm.OnPrepareClose();
                }
                if (!this.TBContext.SaveProject())
                {
                    return;
                }
                this.TBContext.ProjectFileInfo.TruncateTempPath(false);
            }
            catch
            {
            }
            finally
            {
                if (TBContext.Instance.IsInitCef)
                {
                    Process.GetCurrentProcess().Kill();
                }
            }
            base.ExitApplication();
        }

        /// <summary>
        /// Keeps the project title centered and the maximize/restore image matched to the window
        /// state. Listed themes take theme resources; all others take the built-in images.
        /// </summary>
        private void frmHomePro_SizeChanged(object sender, EventArgs e)
        {
            this.lblCurBD.Location = new Point((this.panelTop.Width - lblCurBD.Width) / 2, this.lblCurBD.Location.Y);
            switch (this.TBContext.BasicDB.ThemeType)
            {
                case "10":
                case "11":
                case "1":
                case "3":
                case "4":
                case "5":
                case "6":
                case "8":
                    {
                        this.lblMax.BackgroundImage = ((this.WindowState == FormWindowState.Normal) ? this.TBContext.GetThemeResource("max", "") : this.TBContext.GetThemeResource("normal", ""));
                        break;
                    }
                default:
                    {
                        this.lblMax.BackgroundImage = ((this.WindowState == FormWindowState.Normal) ? Resources.max : Resources.normal);
                        break;
                    }
            }
        }

        /// <summary>
        /// Hover image of the more label. Themes "10", "11", "4", "6" and "8" use the theme's
        /// setting_Hover, "1", "3" and "5" keep their current image, and other themes use the
        /// built-in hover image. The other label hover handlers below follow the same three-way
        /// split.
        /// </summary>
        private void lblMore_MouseEnter(object sender, MouseEventArgs e)
        {
            string themeType = this.TBContext.BasicDB.ThemeType;
            switch (themeType)
            {
                case "10":
                case "11":
                case "4":
                case "6":
                case "8":
                    {
                        this.lblMore.BackgroundImage = this.TBContext.GetThemeResource("setting_Hover", "");
                        return;
                    }
                case "1":
                case "3":
                case "5":
                    {
                        return;
                    }
            }
            this.lblMore.BackgroundImage = Resources.more_Hover;
        }

        /// <summary>
        /// Restores what lblMore_MouseEnter replaced, using the same theme split.
        /// </summary>
        private void lblMore_MouseLeave(object sender, EventArgs e)
        {
            string themeType = this.TBContext.BasicDB.ThemeType;
            switch (themeType)
            {
                case "10":
                case "11":
                case "4":
                case "6":
                case "8":
                    {
                        this.lblMore.BackgroundImage = this.TBContext.GetThemeResource("setting", "");
                        return;
                    }
                case "1":
                case "3":
                case "5":
                    {
                        return;
                    }
            }
            this.lblMore.BackgroundImage = Resources.more;
        }

        /// <summary>
        /// Minimize label hover, with the theme split of lblMore_MouseEnter.
        /// </summary>
        private void lblMin_MouseEnter(object sender, MouseEventArgs e)
        {
            string themeType = this.TBContext.BasicDB.ThemeType;
            switch (themeType)
            {
                case "10":
                case "11":
                case "4":
                case "6":
                case "8":
                    {
                        this.lblMin.BackgroundImage = this.TBContext.GetThemeResource("min_Hover", "");
                        return;
                    }
                case "1":
                case "3":
                case "5":
                    {
                        return;
                    }
            }
            this.lblMin.BackgroundImage = Resources.min_Hover;
        }

        /// <summary>
        /// Puts back the minimize image for the themes that changed it on entry.
        /// </summary>
        private void lblMin_MouseLeave(object sender, EventArgs e)
        {
            string themeType = this.TBContext.BasicDB.ThemeType;
            switch (themeType)
            {
                case "10":
                case "11":
                case "4":
                case "6":
                case "8":
                    {
                        this.lblMin.BackgroundImage = this.TBContext.GetThemeResource("min", "");
                        return;
                    }
                case "1":
                case "3":
                case "5":
                    {
                        return;
                    }
            }
            this.lblMin.BackgroundImage = Resources.min;
        }

        /// <summary>
        /// Close label hover, with the same theme split.
        /// </summary>
        private void lblClose_MouseEnter(object sender, MouseEventArgs e)
        {
            string themeType = this.TBContext.BasicDB.ThemeType;
            switch (themeType)
            {
                case "10":
                case "11":
                case "4":
                case "6":
                case "8":
                    {
                        this.lblClose.BackgroundImage = this.TBContext.GetThemeResource("close_Hover", "");
                        return;
                    }
                case "1":
                case "3":
                case "5":
                    {
                        return;
                    }
            }
            this.lblClose.BackgroundImage = Resources.close_Hover;
        }

        /// <summary>
        /// Puts back the close image for the themes that changed it on entry.
        /// </summary>
        private void lblClose_MouseLeave(object sender, EventArgs e)
        {
            string themeType = this.TBContext.BasicDB.ThemeType;
            switch (themeType)
            {
                case "10":
                case "11":
                case "4":
                case "6":
                case "8":
                    {
                        this.lblClose.BackgroundImage = this.TBContext.GetThemeResource("close", "");
                        return;
                    }
                case "1":
                case "3":
                case "5":
                    {
                        return;
                    }
            }
            this.lblClose.BackgroundImage = Resources.close;
        }

        /// <summary>
        /// The hover image depends on the window state: the maximize image while Normal, the
        /// restore image otherwise.
        /// </summary>
        private void lblMax_MouseEnter(object sender, MouseEventArgs e)
        {
            string themeType = this.TBContext.BasicDB.ThemeType;
            switch (themeType)
            {
                case "10":
                case "11":
                case "4":
                case "6":
                case "8":
                    {
                        this.lblMax.BackgroundImage = ((this.WindowState == FormWindowState.Normal) ? this.TBContext.GetThemeResource("max_Hover", "") : this.TBContext.GetThemeResource("normal_Hover", ""));
                        return;
                    }
                case "1":
                case "3":
                case "5":
                    {
                        return;
                    }
            }
            this.lblMax.BackgroundImage = ((this.WindowState == FormWindowState.Normal) ? Resources.max_Hover : Resources.normal_Hover);
        }

        /// <summary>
        /// Restores the maximize or restore image that matches the current window state.
        /// </summary>
        private void lblMax_MouseLeave(object sender, EventArgs e)
        {
            string themeType = this.TBContext.BasicDB.ThemeType;
            switch (themeType)
            {
                case "10":
                case "11":
                case "4":
                case "6":
                case "8":
                    {
                        this.lblMax.BackgroundImage = ((this.WindowState == FormWindowState.Normal) ? this.TBContext.GetThemeResource("max", "") : this.TBContext.GetThemeResource("normal", ""));
                        return;
                    }
                case "1":
                case "3":
                case "5":
                    {
                        return;
                    }
            }
            this.lblMax.BackgroundImage = ((this.WindowState == FormWindowState.Normal) ? Resources.max : Resources.normal);
        }

        /// <summary>
        /// For themes "4", "6", "10" and "11" the toolbar caption returns to a light tan color, for
        /// theme "5" to near black; other themes use the base behavior. The sender must be an
        /// AdvToolBarLItemTemplate.
        /// </summary>
        public override void OneTool_MouseLeave(object sender, EventArgs e)
        {
            string themeType = this.TBContext.BasicDB.ThemeType;
            switch (themeType)
            {
                case "4":
                case "10":
                case "11":
                case "6":
                    {
                        ((AdvToolBarLItemTemplate)sender).Caption.ForeColor = Color.FromArgb(233, 211, 179);
                        return;
                    }
                case "5":
                    {
                        ((AdvToolBarLItemTemplate)sender).Caption.ForeColor = Color.FromArgb(34, 34, 34);
                        return;
                    }
            }
            base.OneTool_MouseLeave(sender, e);
        }

        /// <summary>
        /// Hover caption color: white for themes "4", "6", "10" and "11", purple for theme "5", and
        /// the base behavior for all others.
        /// </summary>
        public override void OneTool_MouseEnter(object sender, MouseEventArgs e)
        {
            string themeType = this.TBContext.BasicDB.ThemeType;
            switch (themeType)
            {
                case "4":
                case "11":
                case "10":
                case "6":
                    ((AdvToolBarLItemTemplate)sender).Caption.ForeColor = Color.White;
                    break;
                case "5":
                    ((AdvToolBarLItemTemplate)sender).Caption.ForeColor = Color.FromArgb(95, 37, 138);
                    break;
                default:
                    base.OneTool_MouseEnter(sender, e);
                    break;
            }
        }

        /// <summary>
        /// Checks the lock's validity period for the numeric zy value; Convert.ToUInt32 throws for
        /// text that is not a non-negative number within uint range. A return of 0 from IsVipDateOk
        /// counts as success and fills the start and end dates. Any other code returns the message
        /// that the call produced.
        /// </summary>
        public ReadDog5NewResult GetLockYXQByZy(string zy)
        {
            uint zyNum = Convert.ToUInt32(zy);

            ReadDog5NewResult result = new ReadDog5NewResult();
            string startDate = string.Empty;
            string endDate = string.Empty;
            string resultMsg = string.Empty;
            if (Sense5.IsVipDateOk(zyNum, ref startDate, ref endDate, ref resultMsg) == 0)
            {
                result.startDate = startDate;
                result.endDate = endDate;
                result.IfReadSuccess = true;
            }
            else
            {
                result.IfReadSuccess = false;
                result.ErrorMsg = resultMsg;
            }
            return result;
        }

        /// <summary>
        /// Releases the timers through components before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the three timers, sets their intervals (40 ms and 1000 ms), and wires the timer,
        /// hover and resize handlers. Layout is suspended while properties change and resumed at
        /// the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmHomePro));
            this.timerPic = new System.Windows.Forms.Timer(this.components);
            this.closeProcessInfoTimer = new System.Windows.Forms.Timer(this.components);
            this.timerAutoSave = new System.Windows.Forms.Timer(this.components);
            this.panelSkin.SuspendLayout();
            ((ISupportInitialize)this.lstLToolbar).BeginInit();
            this.pnlProcess.SuspendLayout();
            ((ISupportInitialize)this.lstboxSkin).BeginInit();
            this.panelTop.SuspendLayout();
            ((ISupportInitialize)this.lstTopMenu).BeginInit();
            this.SuspendLayout();
            this.panelSkin.DuiBackgroundRender.BorderColor = Color.White;
            this.panelSkin.DuiBackgroundRender.BorderWidth = 0;
            this.panelSkin.DuiBackgroundRender.RenderBorders = true;
            this.panelTop.DuiBackgroundRender.Radius = 20;
            this.lblCurBD.DuiBackgroundRender.BorderColor = Color.Empty;
            this.lblTopPanMsg.DuiBackgroundRender.BorderColor = Color.Empty;
            this.panLogin3.Location = new Point(784, 0);
            this.timerPic.Interval = 40;
            this.timerPic.Tick += new EventHandler(this.timerPic_Tick);
            this.closeProcessInfoTimer.Interval = 1000;
            this.closeProcessInfoTimer.Tick += new EventHandler(this.closeProcessInfoTimer_Tick);
            this.timerAutoSave.Tick += new EventHandler(this.timerAutoSave_Tick);
            this.lblMore.MouseEnter += new EventHandler<MouseEventArgs>(this.lblMore_MouseEnter);
            this.lblMore.MouseLeave += new EventHandler(this.lblMore_MouseLeave);
            this.lblMin.MouseEnter += new EventHandler<MouseEventArgs>(this.lblMin_MouseEnter);
            this.lblMin.MouseLeave += new EventHandler(this.lblMin_MouseLeave);
            this.lblClose.MouseEnter += new EventHandler<MouseEventArgs>(this.lblClose_MouseEnter);
            this.lblClose.MouseLeave += new EventHandler(this.lblClose_MouseLeave);
            this.lblMax.MouseEnter += new EventHandler<MouseEventArgs>(this.lblMax_MouseEnter);
            this.lblMax.MouseLeave += new EventHandler(this.lblMax_MouseLeave);
            this.ClientSize = new Size(1280, 855);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "frmHomePro";
            this.SizeChanged += new EventHandler(this.frmHomePro_SizeChanged);
            this.panelSkin.ResumeLayout(false);
            ((ISupportInitialize)this.lstLToolbar).EndInit();
            this.pnlProcess.ResumeLayout(false);
            ((ISupportInitialize)this.lstboxSkin).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((ISupportInitialize)this.lstTopMenu).EndInit();
            this.ResumeLayout(false);
        }
    }
}
