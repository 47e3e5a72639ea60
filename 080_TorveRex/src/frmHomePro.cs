/*
 * Hosts the main window: it builds the caption, icons and theme-dependent header, places a login
 * or lock control, and shows either a desk control or one module form inside mainPanel. Toolbar
 * and menu modules arrive through OpenCustomForm, which runs the VIP and Sense5 lock checks,
 * handles a few built-in module codes, and otherwise creates the form from a type table or by
 * reflection. TBContext is the shared state: its property events drive toolbar visibility and the
 * project title label. Its InitProcessBar, DoProcess and ProcessEnd events must come in that
 * order, because the currentShowType chosen by the first decides which window the other two update
 * and close. A timer calls AutoSaveProject, which saves the project and keeps a ten-slot backup
 * rotation, while WndProc and the Sense5 callback react to device and lock messages.
 */
using TalreNex.Controls;
using TalreNex.Template;
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using TorveRex.Bizlogic;
using TorveRex.Component;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.ManagerComponent;
using TorveRex.Bizlogic.Service;
using TorveRex.Pro.Base;
using TorveRex.Pro.Component;
using LorroLin;
using TorveRex;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Dlg;
using AlvorioWinLib.Common.Entity;
using AlvorioWinLib.Common.Enum;
using AlvorioWinLib.Common.PrintHelper;
using AlvorioWinLib.Common.Sense5;
using AlvorioWinLib.Common.Sense5New;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using log4net;
using TorveRex.Bizlogic.PlugInHelper;
using System.Configuration;
using TalreNex;
using Resources = AlvorioWinLib.Common.Properties.Resources;

namespace TorveRex
{
    /// <summary>
    /// 主页窗体（手动模拟操作）
    /// </summary>
    public partial class frmHomePro : AdvfrmHomeBase
    {
        /// <summary>
        /// 登录top和收缩菜单
        /// </summary>
        private HomeLoginBase loginTop;

        /// <summary>
        /// 当前选中菜单
        /// </summary>
        private Dictionary<String, Collection<NavBindInfo>> navbindLst;

        /// <summary>
        /// 当前窗体
        /// </summary>
        BaseForm CurrentMainForm;

        /// <summary>
        /// 背景(显示后释放)
        /// </summary>
        private DSkinUserControl ctrDesk;

        /// <summary>
        /// Progress window for the Text, Indeterminate and TextMulit modes. Each InitProcessBar in
        /// those modes closes any earlier instance before it creates a new one, and ProcessEnd
        /// closes it and re-enables the form.
        /// </summary>
        private frmProcess processfrm;
        /// <summary>
        /// Non-closable indicator used only by the Busy mode. It is separate from maskLayer, so a
        /// mask and a Busy progress can be shown at the same time.
        /// </summary>
        private frmProcessIndicator processIndicator;
        /// <summary>
        /// Step-by-step state window for the Process mode. While it exists, a later Text request
        /// that carries a FinshState is redirected to it instead of opening processfrm.
        /// </summary>
        private ProcessState processState;
        /// <summary>
        /// Mode chosen by the latest InitProcessBar. DoProcess and ProcessEnd branch on it, so an
        /// update that arrives without a fresh init goes to whatever mode was last set.
        /// </summary>
        private TorveRex.Bizlogic.ProcessEventArgs.SowType currentShowType;
        /// <summary>
        /// 全局上下文
        /// </summary>
        public TBContext TBContext { get; set; }
        /// <summary>
        /// Number of one-second ticks that closeProcessInfoTimer lets pass before it hides
        /// pnlProcess. ProcessEnd sets it for the StateBar mode.
        /// </summary>
        int closeCount;
        /// <summary>
        /// 状态属性
        /// </summary>
        protected bool IsBusy;

        /// <summary>
        /// 当前工程路径
        /// </summary>
        public String CurrentProjectPath { get; set; }

        /// <summary>
        /// 遮罩层
        /// </summary>
        private frmProcessIndicator maskLayer;

        /// <summary>
        /// USB设备侦测
        /// </summary>
        public const int WM_DEVICECHANGE = 537;

        /// <summary>
        /// 用户接受侦测
        /// </summary>
        public const int WM_USERDETECTION = 1031;

        /// <summary>
        /// 消息接收参数
        /// </summary>
        private int ReceiveParm = 0;

        /// <summary>
        /// 锁消息回调
        /// </summary>
        private TorveRex.Bizlogic.callback ckFun;

        /// <summary>
        /// Designer container that owns the three timers, so Dispose releases them through
        /// components.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Animation timer, set to 40 ms by the designer, that cycles the save-progress frames in
        /// picProcessInfo while a StateBar progress runs.
        /// </summary>
        private System.Windows.Forms.Timer timerPic;
        /// <summary>
        /// One-second timer that hides pnlProcess once closeCount ticks have elapsed.
        /// </summary>
        private System.Windows.Forms.Timer closeProcessInfoTimer;
        /// <summary>
        /// The designer sets no interval here; frmHomePro_Load computes it from the AutoSaveSpan
        /// setting and then enables the timer.
        /// </summary>
        private System.Windows.Forms.Timer timerAutoSave;
        /// <summary>
        /// Right-docked host for the light-client login control. It is shown only when
        /// ShowLoginForm takes the light-client branch.
        /// </summary>
        private DSkin.Controls.DSkinPanel panLoginLight;

        /// <summary>
        /// 初始化函数
        /// </summary>
        /// <param name="context"></param>
        public frmHomePro(TBContext context)
        {
            // Must run first, because it creates the timers and panLoginLight that ShowLoginForm
            // and frmHomePro_Load use later.
            InitializeComponent();

            //跨线程访问控件设置为不检查非法控件，在线程中需要调用控件时就不抛出异常
            Control.CheckForIllegalCrossThreadCalls = false;
            ucNotifyIcon.Visible = false;
            TBContext = context;

            #region 高级版图标
            // Icon priority: this advanced-edition icon file is applied first, then AppIcon and
            // finally TaskIcon overwrite this.Icon when they resolve, so the last resource found
            // wins.
            if (TBContext.BasicDB.AdvancedEdition)
            {
                // The icon is looked up as Icon\Icon.ico under the startup path. A missing file
                // leaves the designer icon in place.
                if (File.Exists(context.GetApplicationStartupPath() + "\\Icon\\Icon.ico"))
                {
                    this.Icon = new System.Drawing.Icon(context.GetApplicationStartupPath() + "\\Icon\\Icon.ico");
                }
            }
            #endregion

            //界面Logo
            if (!string.IsNullOrEmpty(AppSetting.ConfigGetValue("AppIcon")))
            {
                // The AppIcon setting names one resource that is used twice: as the window icon,
                // and as the header logo when an image can also be loaded under the same name.
                Icon tempicon32 = ResourceHelper.getIconFromResource(AppSetting.ConfigGetValue("AppIcon"));
                if (tempicon32 != null)
                {
                    this.Icon = tempicon32;
                }
                Image image = ResourceHelper.getImageFromResource(AppSetting.ConfigGetValue("AppIcon"));
                if (image != null)
                {
                    picLogo.BackgroundImage = image;
                    picLogo.BackgroundImageLayout = ImageLayout.Zoom;
                    // ifShowLogo later decides both whether picLogo is visible and where
                    // lblVersion is placed.
                    this.ifShowLogo = true;
                }
            }
            picLogo.Visible = this.ifShowLogo;

            //任务栏Logo
            if (!string.IsNullOrEmpty(AppSetting.ConfigGetValue("TaskIcon")))
            {
                // TaskIcon only replaces the window icon. Because it runs after AppIcon, it takes
                // precedence when both are set.
                Icon tempicon32 = ResourceHelper.getIconFromResource(AppSetting.ConfigGetValue("TaskIcon"));
                if (tempicon32 != null)
                {
                    this.Icon = tempicon32;
                }
            }

            // Without a T_Skin_Name setting, the skin label is hidden and the top menu and login
            // panel shift 30 pixels right into its space. ChangeDefaultStyle checks
            // lblSkin.Visible before shifting, so the offset is not applied twice.
            if (ConfigurationManager.AppSettings["T_Skin_Name"] == null)
            {
                this.lblSkin.Visible = false;
                this.lstTopMenu.Location = new Point(this.lstTopMenu.Location.X + 30, this.lstTopMenu.Location.Y);
                this.pnlLogin.Location = new Point(this.pnlLogin.Location.X + 30, this.pnlLogin.Location.Y);
            }

            // The title and the theme styling run before lblVersion is placed, because
            // ChangeDefaultStyle may move or hide the logo that the next line measures against.
            SetFrmTitle();
            ChangeDefaultStyle();


            // Places the version label 5 pixels right of the logo when a logo is shown; a logo at
            // x 10 with width 120 gives x 135. Without a logo the label starts at x 10.
            this.lblVersion.Location = ifShowLogo ? new Point(this.picLogo.Location.X + this.picLogo.Width + 5, this.lblVersion.Location.Y) : new Point(10, this.lblVersion.Location.Y);

            // Menus and the toolbar are built only at run time, so the designer can open this form
            // without TBContext data.
            if (LicenseManager.CurrentContext.UsageMode != LicenseUsageMode.Designtime)
            {
                InitMenus();//加载菜单
                DynamicLoadToolbar();//加载工具栏
            }

            // InitBind reads lstLToolbar.Items as they stand after the toolbar load above, and it
            // also applies the initial visibility state.
            InitBind();

            // From here on, TBContext property changes reach the toolbar bindings and the project
            // title label.
            TBContext.PropertyChanging += new EventHandler<TBContext.PropertyChangeArgs>(this.TBContext_PropertyChanging);
            TBContext.IsOpenChanged += new EventHandler<TBContext.PropertyChangeArgs>(this.TBContext_IsOpenChanged);

            // The three progress events may be raised from worker threads. Each handler therefore
            // marshals itself to the UI thread.
            TBContext.InitProcessBar += new TBContext.ProcessHandler(TBContext_InitProcessBar);
            TBContext.DoProcess += new TBContext.ProcessHandler(TBContext_DoProcess);
            TBContext.ProcessEnd += new TBContext.ProcessHandler(TBContext_ProcessEnd);

            // Hands the header message label to TBContext so that other code can write to it
            // directly.
            TBContext.lblTopPanMsg = lblTopPanMsg;
            this.Load += new EventHandler(frmHomePro_Load);
            this.Activated += new EventHandler(this.frmHome_Activated);
            this.Leave += new EventHandler(this.frmHome_Leave);
            this.FormClosing += new FormClosingEventHandler(this.frmHome_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.frmHome_FormClosed);
            // ShowLoginForm needs TBContext to be set and the designer panels to exist, which is
            // why it runs at the end of construction.
            ShowLoginForm();
            // The embedded browser runtime is started only for real runs; a mock context skips it.
            if (!TBContext.IsMock)
            {
                ComFunction.StartCefWebbrowser();
            }
        }

        private void FrmHomePro_Shown(object sender, EventArgs e)
        {
            // Delegates to HomeShown, which acts only for theme 2.
            this.HomeShown();
        }

        #region 绑定

        /// <summary>
        /// 初始化数据绑定
        /// </summary>
        private void InitBind()
        {
            // Rebuilt on each call. It maps a TBContext property name to every toolbar item bound
            // to that property.
            this.navbindLst = new System.Collections.Generic.Dictionary<string, Collection<NavBindInfo>>();
            // Only the top-level toolbar items are queued. Items whose Tag is not an EpModule are
            // skipped.
            Queue<DuiBaseControl> qua = new Queue<DuiBaseControl>();
            foreach (DuiBaseControl item in lstLToolbar.Items)
            {
                qua.Enqueue(item);
            }

            while (qua.Count > 0)
            {
                DuiBaseControl item = qua.Dequeue();
                EpModule module = item.Tag as EpModule;
                if (module == null)
                {
                    continue;
                }
                if (!string.IsNullOrEmpty(module.VisibleBindInfo))
                {
                    // Binding strings are written in braces, so "{IsOpened}" becomes the key
                    // IsOpened. That is the same name TBContext passes in
                    // PropertyChangeArgs.FiledName.
                    string key = module.VisibleBindInfo.TrimEnd('}').TrimStart('{');
                    // Several items may share one key; each item adds its own entry to that key's
                    // collection.
                    if (!this.navbindLst.ContainsKey(key))
                    {
                        Collection<NavBindInfo> newbindlst = new Collection<NavBindInfo>();
                        this.navbindLst.Add(key, newbindlst);
                    }
                    NavBindInfo newbind = new NavBindInfo();
                    newbind.toolItem = item;
                    newbind.BindProp = "Visible";
                    newbind.BindValue = key;
                    this.navbindLst[key].Add(newbind);
                }

                // Enable bindings are recorded with BindProp "Enabled" under the same kind of key,
                // next to any Visible binding of the same item.
                if (!string.IsNullOrEmpty(module.EnableBindInfo))
                {
                    string visKey = module.EnableBindInfo.TrimEnd('}').TrimStart('{');
                    if (!this.navbindLst.ContainsKey(visKey))
                    {
                        Collection<NavBindInfo> newbindlstVisible = new Collection<NavBindInfo>();
                        this.navbindLst.Add(visKey, newbindlstVisible);
                    }
                    NavBindInfo newbindVisible = new NavBindInfo();
                    newbindVisible.toolItem = item;
                    newbindVisible.BindProp = "Enabled";
                    newbindVisible.BindValue = visKey;
                    this.navbindLst[visKey].Add(newbindVisible);
                }

            }



            // Replays a change for each key, so the items start in the state that matches the
            // current TBContext values instead of waiting for the first real change.
            foreach (var item in this.navbindLst.Keys)
            {
                TBContext_PropertyChanging(this, new TBContext.PropertyChangeArgs(item));
            }
        }

        /// <summary>
        /// 值改变数据处理
        /// </summary>
        private void TBContext_PropertyChanging(object sender, TBContext.PropertyChangeArgs e)
        {
            // Ignores calls that arrive before InitBind has run and names that no toolbar item is
            // bound to.
            if (this.navbindLst == null || !this.navbindLst.ContainsKey(e.FiledName))
            {
                return;
            }

            foreach (var navbind in this.navbindLst[e.FiledName])
            {
                // Only five property names map to TBContext values. Any other key leaves bindVal
                // false, so its Visible-bound items are hidden.
                bool bindVal = false;
                if (e.FiledName == "IsOpened")
                {
                    bindVal = TBContext.IsOpened;
                }
                if (e.FiledName == "IsNoZGYS")
                {
                    bindVal =
                        TBContext.IsNoZGYS;
                }
                if (e.FiledName == "CanExpQD")
                {
                    bindVal =
                        TBContext.CanExpQD;
                }
                if (e.FiledName == "IsNeedBZT")
                {
                    bindVal =
                        TBContext.IsNeedBZT;
                }
                if (e.FiledName == ("IsEnabled"))
                {
                    bindVal =
                        TBContext.IsEnabled;
                }
                // The computed value is written only where BindProp is "Visible"; entries with any
                // other BindProp keep their current state here.
                if (navbind.BindProp == "Visible")
                {
                    navbind.toolItem.Visible =
                        bindVal;
                }
            }
        }

        /// <summary>
        /// 工程信息改变
        /// </summary>
        private void TBContext_IsOpenChanged(object sender, TBContext.PropertyChangeArgs e)
        {
            // Reacts only to IsOpened changes. The label shows the GCMC text of the open project
            // from ProjectFileInfo.CurrentProject.
            if (e.FiledName== "IsOpened")
            {
                this.lblCurBD.Text = TBContext.ProjectFileInfo.CurrentProject.GCMC;
                // Titles of up to 25 characters size themselves. Longer titles get a fixed
                // 390-pixel width, and the full text stays available in the tooltip set next.
                if (this.lblCurBD.Text.Length <= 25)
                {
                    this.lblCurBD.AutoSize = true;
                }
                else
                {
                    this.lblCurBD.AutoSize = false;
                    this.lblCurBD.Width = 390;
                }
                dSkinToolTip1.SetToolTip(this.lblCurBD, ComFunction.CutToolTip(lblCurBD.Text));
                // Centres the label in the header: with panelTop 1280 wide and the label 390 wide,
                // x is (1280 - 390) / 2 = 445.
                this.lblCurBD.Location = new Point((this.panelTop.Width - this.lblCurBD.Width) / 2, this.lblCurBD.Location.Y);
                this.lblCurBD.Visible = TBContext.IsOpened;
                // When no project is open, the progress panel is hidden together with the title.
                if (!this.lblCurBD.Visible)
                {
                    this.pnlProcess.Visible = this.lblCurBD.Visible;
                }
            }           
        }
#endregion 

        private void HomeShown()
        {
            // Theme 2 shows lock information instead of a login control. The callback is created
            // once and reused, so repeated shows register the same delegate.
            if (this.TBContext.BasicDB.ThemeType == "2")
            {
                if (this.ckFun == null)
                {
                    this.ckFun = new TorveRex.Bizlogic.callback(handle_service_msg);
                }

                // ReadLockInfo fills lockDWName and lockShellNo, which SetLockInfo then shows in
                // lblLockInfo.
                if (this.ReadLockInfo())
                {
                    this.SetLockInfo(lockDWName, lockShellNo, true);
                }
            }
        }

        private void ShowLoginForm()
        {
            // Light-client mode with home type 2 takes precedence over the theme. Its login
            // control comes from TBContext.GetExtType, and the panel width follows the control's
            // width.
            if (BasicDB.Instance.IfLightPro && BasicDB.Instance.FrmHomeType =="2")
            {
                this.panLoginLight.Padding = new Padding(0, 15, 0, 15);
                this.loginTop = TBContext.GetExtType<CtrLoginRightLight>(null);
                this.loginTop.TBContext = TBContext;
                this.loginTop.Dock = DockStyle.Fill;
                this.panLoginLight.Controls.Add(this.loginTop);
                this.panLoginLight.Width = this.loginTop.Width;
                this.panLoginLight.Visible = true;
            }
            else
            {
                // The theme decides both which login control is built and which panel receives it.
                switch (TBContext.BasicDB.ThemeType)
                {
                    // Theme 2 puts a CtrLockLYT into panLogin3 and leaves loginTop unset.
                    // CheckUserType later finds that control by searching Controls.
                    case "2":
                        var newLoginForm = new CtrLockLYT();
                        newLoginForm.TBContext = TBContext;//添加全局属性
                        newLoginForm.Dock = DockStyle.Fill;//填充满parent
                        this.panLogin3.Controls.Add(newLoginForm);
                        break;
                    // Themes 1 and 3 share CtrLoginRight2, with 15 pixels of padding at the top
                    // and bottom.
                    case "1"://黑白
                    case "3":
                        this.panLogin3.Padding = new Padding(0, 15, 0, 15);
                        this.loginTop = new CtrLoginRight2();
                        this.loginTop.TBContext = TBContext;
                        this.loginTop.Dock = DockStyle.Fill;
                        this.panLogin3.Controls.Add(this.loginTop);
                        break;
                    // These themes share CtrLoginRight3 in the same padded panLogin3.
                    case "4":
                    case "5":
                    case "6":
                    case "8":
                    case "9":
                    case "11":
                    case "10":
                        this.panLogin3.Padding = new Padding(0, 15, 0, 15);
                        this.loginTop = new CtrLoginRight3();
                        this.loginTop.TBContext = TBContext;
                        this.loginTop.Dock = DockStyle.Fill;
                        this.panLogin3.Controls.Add(this.loginTop);
                        break;
                    // Any other theme docks a CtrLoginBase to the right inside pnlLogin and sizes
                    // pnlLogin to the control's height.
                    default:
                        this.loginTop = new CtrLoginBase();
                        this.loginTop.TBContext = TBContext;
                        this.loginTop.Dock = DockStyle.Right;
                        this.pnlLogin.Height = loginTop.Height;
                        this.pnlLogin.Controls.Add(this.loginTop);
                        break;
                }
            }


            // AdvancedLoginType "0" hides pnlLogin whatever branch ran above. Controls placed in
            // panLogin3 or panLoginLight are not affected.
            if (BasicDB.Instance.AdvancedLoginType.Equals("0"))
            {
                pnlLogin.Visible = false;
            }
        }

        /// <summary>
        /// Re-runs InitLogin on the current login control. With theme 2, or before ShowLoginForm
        /// has run, loginTop is null and nothing happens.
        /// </summary>
        public override void ResetLoginCtl()
        {
            if (this.loginTop !=null)
            {
                this.loginTop.InitLogin();
            }
        }
       
        /// <summary>
        /// 设置title
        /// </summary>
        private void SetFrmTitle()
        {
            // The project name is the window caption in every case; only lblVersion depends on the
            // customization check.
            this.Text = TBContext.BasicDB.ProjectName;
            // ChageFormBasicInfo returns true when it has already customised lblVersion, and then
            // the default title is not built.
            if (TBContext.ChageFormBasicInfo(this.lblVersion))//如果自定义 直接返回
            {
                return;
            }

            string _text = "";
            if (TBContext != null)
            {
                _text = TBContext.GetTitle();
            }

            // A repository file name is appended in full-width brackets, so a title "T" and a file
            // "F" give "T（F）".
            string repositoryFile = ComFunction.GetRepositoryFile();
            if (!string.IsNullOrEmpty(repositoryFile))
            {
                _text = _text + "（" + repositoryFile + "）";
            }
            this.lblVersion.Text = _text;
        }

        protected void frmHomePro_Load(object sender, EventArgs e)
        {
            // In light-client mode, a user who is not logged in must log in here. The exception is
            // a failed login service combined with Timeout2Free, which allows free use.
            if (TorveRex.Bizlogic.@global.BasicDB.Instance.IfLightPro && !AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                bool free = TBContext.LoginInterfaceFail && BasicDB.Instance.Timeout2Free;//登陆失败超时免费
                if (!free)
                {
                    // The login form is shown, and the free condition is then evaluated again,
                    // because the login attempt can set LoginInterfaceFail.
                    this.loginTop.ShowLoginForm(false);
                    free = TBContext.LoginInterfaceFail && BasicDB.Instance.Timeout2Free;//登陆失败超时免费
                    if (!AdvanceTBGlobalInfo.gUser.IsLogin && !free)
                    {
                        // The user is neither logged in nor allowed free use, so the process ends
                        // at once and the home form never appears.
                        Environment.Exit(0);
                        return;
                    }
                }
            }
            // For light-client home type 2 users who are not VIP in all areas, UninstallPro runs
            // on a background thread so the form keeps loading.
            if (TorveRex.Bizlogic.@global.BasicDB.Instance.IfLightPro &&
                TorveRex.Bizlogic.@global.BasicDB.Instance.FrmHomeType =="2" &&
                !AdvanceTBGlobalInfo.gUser.IfAllAreasVIP)
            {
                var th = new Thread(new ThreadStart(this.UninstallPro));
                th.IsBackground = true;
                th.Start();
            }
            this.WindowState = FormWindowState.Maximized;
            this.Activate();

            // AutoSaveSpan is in minutes. A missing, unparsable or zero value falls back to 10,
            // which gives an interval of 10 * 60 * 1000 = 600000 ms; a value of 2.5 gives 150000
            // ms.
            double autoSave = 0;
            double.TryParse(ConfigurationManager.AppSettings["AutoSaveSpan"], out autoSave);
            if (autoSave == 0)
            {
                autoSave = 10;
            }
            //自动保存间隔 以分钟计
            this.timerAutoSave.Interval = (int)(autoSave * 60 * 1000);
            //开启自动保存
            this.timerAutoSave.Enabled = true;
            // The desk is shown before any project opens, so mainPanel always has content.
            ShowDesk();
            // A project path given at start-up is opened through the same module route as the
            // toolbar. It uses module code M_OpenFile with the path as the form argument.
            if (!string.IsNullOrEmpty(this.CurrentProjectPath))
            {
                string moduleCode = "M_OpenFile";
                object[] args = new object[] { this.CurrentProjectPath };
                this.OpenFormByModuleCode(moduleCode, args);
            }
        }

        /// <summary>
        /// 重写更新
        /// </summary>
        /// <param name="ShowDialog">auto  of  Button click</param>
        protected override void SoftUpdate(bool ShowDialog)
        {
            // Update failures are reported as an error message rather than thrown. The ShowDialog
            // flag is not used here.
            try
            {
                new UpdateThread().SoftUpdate("normal", TBContext.Area,this);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex.Message);
            }
            
        }

        /// <summary>
        /// 显示窗口
        /// </summary>
        public override void OpenCustomForm(EpModule moduleItem, Object[] args)
        {
            //判断是否是vip功能
            if (moduleItem.IfVIP)
            {
                //vip 判断
                LoginParams loginParams = new LoginParams() { IsOpenForm = true, EffectiveType = moduleItem.EffectiveType, ApplicationGuid =moduleItem.applicationGuid};
                // A VIP module stops here when the login or lock check in CheckUserType fails.
                if (!CheckUserType(loginParams))
                {
                    return;
                }
            }
            // Modules with a Senese5Zy value need a readable lock and a valid licence period for
            // that number. When the period check fails, the lock layer's own error message is
            // shown.
            if (!String.IsNullOrEmpty(moduleItem.Senese5Zy))
            {
                if (!this.ReadLockInfo())
                {
                    MsgBox.ShowInformation("请检查是否插入有效锁！");
                    return;
                }
                ReadDog5NewResult resultYXQ = this.GetLockYXQByZy(moduleItem.Senese5Zy);
                if (!resultYXQ.IfReadSuccess)
                {
                    MsgBox.ShowInformation(resultYXQ.ErrorMsg);
                    return;
                }
            }
            // A few module codes are handled here without creating a form. Any other code needs
            // AssemblyName_Form, or nothing happens.
            switch (moduleItem.ModuleCode)
            {
                // The current module form can refuse to close, and a refusal leaves everything as
                // it is. Otherwise the project is saved and closed, and the desk comes back.
                case "M_Desk":
                    {

                        if (CurrentMainForm != null)
                        {
                            if (!CurrentMainForm.OnPrepareClose())
                            {
                                return;
                                
                            }
                            CurrentMainForm = null;
                        }

                        AutoSaveProject(false);
                        //关闭工程 返回场景桌面
                        TBContext.CloseProject();
                        ShowDesk();
                        return;
                    }

                // Same sequence as M_Desk: ask the current form, save, close the project, then
                // show the desk.
                case "M_CloseProj":
                    if (CurrentMainForm != null)
                    {
                        if (!CurrentMainForm.OnPrepareClose())
                        {
                            return;
                            
                        }
                        CurrentMainForm = null;
                    }
                    
                    AutoSaveProject(false);
                    //关闭工程 返回场景桌面
                    TBContext.CloseProject();
                    ShowDesk();
                    return;
                // A manual save passes false, so it runs even while IsBusy is set and shows its
                // errors to the user.
                case "M_SaveProj":
                    AutoSaveProject(false);
                    return;
                case "sys_update":
                    SoftUpdate(true);
                    return;
                // The About dialog receives this form as homeBase before it is shown modally.
                case "M_About":
                    frmAbout fabout = TBContext.GetExtType<frmAbout>(null);
                    if (fabout!=null)
                    {
                        fabout.homeBase = this;
                    }
                    fabout.ShowDialog(this);
                    return;
                case "M_KaiP":
                    this.Invoice();
                    return;
                default:
                    // An unknown code without an assembly name has no form to open.
                    if (String.IsNullOrEmpty(moduleItem.AssemblyName_Form))
                    {
                        return;
                    }
                    break;
            }

            // Replacing modules first close the current form and the project, with the same
            // refusal rule as M_Desk, before the new form is created.
            if (moduleItem.IfReplaceMainForm)//是否替换窗体
            {

                if (CurrentMainForm != null)
                {
                    if (!CurrentMainForm.OnPrepareClose())
                    {
                        return;

                    }
                    CurrentMainForm = null;
                }

                AutoSaveProject(false);
                //关闭工程 返回场景桌面
                TBContext.CloseProject();
            }

            // A type registered in TBContext.FormTypelst for the module code wins over the
            // reflection lookup by assembly and class name. In both cases args go to the
            // constructor.
            var obj = new object();
            if (TBContext.FormTypelst.ContainsKey(moduleItem.ModuleCode))
            {
                obj = Activator.CreateInstance(TBContext.FormTypelst[moduleItem.ModuleCode], args);
            }
            else
            {
                obj = Reflect.GetFormObject(moduleItem.AssemblyName_Form, moduleItem.FullClassName_Form, args);
            }
            
            // IRunner modules are run rather than shown. They get the context and this form as
            // their only argument, and nothing is added to the window.
            if (obj is IRunner)
            {
                (obj as IRunner).TBContext = TBContext;
                (obj as IRunner).RunModule(new object[] { this });
                return;
            }



            // Anything else must be a Form. BaseForm instances also get this home form, the
            // context and the module, and they can cancel the opening in OnPrepareOpen.
            Form form1 = (Form)obj;
            var frmm = form1 as BaseForm;
            if (frmm !=null)
            {
                frmm.frmHomeBase = this;
                frmm.TBContext = this.TBContext;
                frmm.moduleItem = moduleItem;
                if (!frmm.OnPrepareOpen())
                {
                    return;
                }
            }
            // _blank_New modules open as a centred modal dialog. The caption drops a mnemonic
            // suffix, so "Open(&O)" becomes "Open".
            if (moduleItem.Target == FormTarget._blank_New)
            {
                string _text = moduleItem.ModuleName;
                if (_text.Contains("(&"))
                {
                    _text = _text.Substring(0, _text.IndexOf("(&"));
                }
                form1.Text = _text;
                form1.StartPosition = FormStartPosition.CenterScreen;
                form1.ShowDialog(this);
            }
            else
            {
                // Other targets replace the content of mainPanel. The desk control is then
                // disposed, so ShowDesk builds a fresh one next time.
                this.OpenFormInTab(form1, moduleItem.ModuleName);
                //释放桌面
                if (ctrDesk !=null)
                {
                    ctrDesk.Dispose();
                    ctrDesk = null;
                }
            }
        }

        /// <summary>
        /// 在窗体中打开 
        /// </summary>
        public override void OpenFormInTab(Form _f,string menuText)
        {
            // Only BaseForm instances can be hosted. The panel returned by GetMailPanel goes into
            // mainPanel and replaces its previous content.
            var frm = _f as BaseForm;
            if (frm==null)
            {
                return;
            }
            DSkinPanel ucForm = frm.GetMailPanel();
            // CurrentMainForm is set before ShowLoad, so later close requests see this form.
            CurrentMainForm = frm;
            this.mainPanel.Controls.Clear();
            this.mainPanel.Controls.Add(ucForm);
            if (CurrentMainForm !=null)
            {
                CurrentMainForm.ShowLoad();
            }
        }

        /// <summary>
        /// 更换默认样式
        /// </summary>
        public void ChangeDefaultStyle()
        {
            // Numbered themes set the header background, the colours and the caption-button images
            // from theme resources. The default branch uses a ThemeConfig colour or a skin image
            // instead.
            switch (TBContext.BasicDB.ThemeType)
            {
                case "1":
                case "3":
                    //椭圆：黑白单色
                    this.panelTop.BackgroundImage = TBContext.GetThemeResource("homeTopBg", "");
                    // The menu shifts only while the skin label is still visible, so the 30-pixel
                    // move from the constructor is not repeated.
                    if (this.lblSkin.Visible)
                    {
                        this.lblSkin.Visible = false;
                        this.lstTopMenu.Location = new Point(this.lstTopMenu.Location.X + 30, this.lstTopMenu.Location.Y);
                    }
                    this.lblVersion.ForeColor = Color.FromArgb(69, 83, 109);
                    this.lblCurBD.ForeColor = Color.FromArgb(69, 83, 109);
                    lblMore.Size = new System.Drawing.Size(14, 16);
                    lblMore.BackgroundImage = TBContext.GetThemeResource("setting", "");
                    lblMin.BackgroundImage = TBContext.GetThemeResource("min", "");
                    // The maximise button shows the max image in the Normal state and the restore
                    // image otherwise. frmHomePro_SizeChanged keeps it in step afterwards.
                    lblMax.BackgroundImage = this.WindowState==FormWindowState.Normal? TBContext.GetThemeResource("max", "") : TBContext.GetThemeResource("normal", "");
                    lblClose.BackgroundImage= TBContext.GetThemeResource("close", "");
                    break;
                case "4"://资格审查新样式
                case "6":
                    // Header height follows the theme logo; a logo 60 pixels high gives a
                    // 130-pixel header. picLogo takes the logo's size at the top-left corner.
                    Image imgLogo=TBContext.GetThemeResource("homeLogo", "");
                    Size picsize = imgLogo.Size;
                    this.panelTop.Height = picsize.Height + 70;
                    this.panelTop.BackgroundImage = TBContext.GetThemeResource("homeTopBg", "");
                    this.picLogo.BackgroundImage = imgLogo;
                    this.picLogo.Visible = true;
                    this.picLogo.Location = new Point(0, 0);
                    this.picLogo.Size = picsize;
                    this.lblVersion.Visible = false;
                    if (this.lblSkin.Visible)
                    {
                        this.lblSkin.Visible = false;
                        this.lstTopMenu.Location = new Point(this.lstTopMenu.Location.X + 30, this.lstTopMenu.Location.Y+5);
                    }
                    this.lblVersion.ForeColor = Color.FromArgb(255, 255, 255);
                    this.lblCurBD.ForeColor = Color.FromArgb(255, 255, 255);
                    lblMore.Size = new System.Drawing.Size(15, 16);
                    lblMore.BackgroundImage = TBContext.GetThemeResource("setting", "");
                    lblMin.BackgroundImage = TBContext.GetThemeResource("min", "");
                    lblMax.BackgroundImage = this.WindowState == FormWindowState.Normal ? TBContext.GetThemeResource("max", "") : TBContext.GetThemeResource("normal", "");
                    lblClose.BackgroundImage = TBContext.GetThemeResource("close", "");
                    break;
                case "5"://资格审查旧样式
                    // Fixed 124-pixel header with a 160 by 22 logo centred in its box; the version
                    // label is hidden.
                    this.panelTop.Height = 124;
                    this.panelTop.BackgroundImage = TBContext.GetThemeResource("homeTopBg", "");
                    this.picLogo.Location = new Point(10, 10);
                    this.picLogo.Size = new System.Drawing.Size(160, 22);
                    this.picLogo.BackgroundImage = TBContext.GetThemeResource("homelogoGr", "");
                    this.picLogo.Visible = true;
                    this.picLogo.SizeMode = PictureBoxSizeMode.CenterImage;
                    this.lblVersion.Visible = false;
                    if (this.lblSkin.Visible)
                    {
                        this.lblSkin.Visible = false;
                        this.lstTopMenu.Location = new Point(this.lstTopMenu.Location.X + 30, this.lstTopMenu.Location.Y+5);
                    }
                    this.lblVersion.ForeColor = Color.FromArgb(255, 255, 255);
                    this.lblCurBD.ForeColor = Color.FromArgb(255, 255, 255);
                    lblMore.Size = new System.Drawing.Size(15, 16);
                    lblMore.BackgroundImage = TBContext.GetThemeResource("setting", "");
                    lblMin.BackgroundImage = TBContext.GetThemeResource("min", "");
                    lblMax.BackgroundImage = this.WindowState == FormWindowState.Normal ? TBContext.GetThemeResource("max", "") : TBContext.GetThemeResource("normal", "");
                    lblClose.BackgroundImage = TBContext.GetThemeResource("close", "");
                    break;
                // The header is 144 pixels high with a solid colour. The logo is centred
                // vertically in the top 54 pixels, so a 34-pixel logo gets y = (144 - 90 - 34) / 2
                // = 10.
                case "8": //电子交易平台
                    this.panelTop.Height = 144;
                    this.panelTopChange.Location = new Point(this.panelTopChange.Location.X, 54);
                    this.panelTopChange.Borders.TopColor = Color.FromArgb(51, 124, 189);
                    this.panelTopChange.Borders.TopWidth = 1;
                    this.panelTop.BackColor = Color.FromArgb(0, 91, 172);
                    Image imgLogo2 = TBContext.GetThemeResource("homeLogo", "");
                    this.picLogo.BackgroundImage = imgLogo2;
                    this.picLogo.Size = imgLogo2.Size;
                    this.picLogo.Location = new Point(30, (this.panelTop.Height - 90- imgLogo2.Height)/2);
                    this.picLogo.Visible = true;            
                    this.lblVersion.Visible = false;
                    this.lstTopMenu.Location = new Point(this.lstTopMenu.Location.X, 10);
                    if (this.lblSkin.Visible)
                    {
                        this.lblSkin.Visible = false;
                        this.lstTopMenu.Location = new Point(this.lstTopMenu.Location.X+30, this.lstTopMenu.Location.Y + 5);
                    }
                    this.lblCurBD.ForeColor = Color.FromArgb(255, 255, 255);
                    lblMore.Size = new System.Drawing.Size(15, 16);
                    // The settings button is raised 2 pixels by reducing its top margin.
                    lblMore.Margin = new Padding(lblMore.Margin.Left, lblMore.Margin.Top-2, lblMore.Margin.Right, lblMore.Margin.Bottom);
                    lblMore.BackgroundImage = TBContext.GetThemeResource("setting", "");
                    lblMin.BackgroundImage = TBContext.GetThemeResource("min", "");
                    lblMax.BackgroundImage = this.WindowState == FormWindowState.Normal ? TBContext.GetThemeResource("max", "") : TBContext.GetThemeResource("normal", "");
                    lblClose.BackgroundImage = TBContext.GetThemeResource("close", "");
                    break;
                // Theme 9 hides panLogin3 and uses a 190-pixel header, and panelTopChange takes
                // 190 - 80 = 110 pixels of it. The caption-button images are left unchanged.
                case "9": //国土新版
                    this.panLogin3.Visible = false;
                    this.panelTop.Height = 190;
                    this.panelTop.BackColor = Color.FromArgb(108, 153, 1);
                    Image imgLogo3 = TBContext.GetThemeResource("homeLogo", "");
                    this.picLogo.BackgroundImage = imgLogo3;
                    this.picLogo.Size = imgLogo3.Size;
                    this.picLogo.Location = new Point(37, 23);
                    this.picLogo.Visible = true;
                    this.lblVersion.Visible = false;
                    this.panelTopChange.Padding = new Padding(30, 0, 0, 0);
                    this.panelTopChange.Height = this.panelTop.Height - 80;
                    this.lstTopMenu.Location = new Point(this.lstTopMenu.Location.X, 10);
                    if (this.lblSkin.Visible)
                    {
                        this.lblSkin.Visible = false;
                        this.lstTopMenu.Location = new Point(this.lstTopMenu.Location.X+30, this.lstTopMenu.Location.Y + 5);
                    }
                    this.lblCurBD.ForeColor = Color.FromArgb(255, 255, 255);
                    break;
                // Same layout as theme 5, but with a wider 210 by 22 logo box and the homeLogo
                // resource.
                case "10":
                    this.panelTop.Height = 124;
                    this.panelTop.BackgroundImage = TBContext.GetThemeResource("homeTopBg", "");
                    this.picLogo.Location = new Point(10, 10);
                    this.picLogo.Size = new System.Drawing.Size(210, 22);
                    this.picLogo.BackgroundImage = TBContext.GetThemeResource("homeLogo", "");
                    this.picLogo.Visible = true;
                    this.picLogo.SizeMode = PictureBoxSizeMode.CenterImage;
                    this.lblVersion.Visible = false;
                    if (this.lblSkin.Visible)
                    {
                        this.lblSkin.Visible = false;
                        this.lstTopMenu.Location = new Point(this.lstTopMenu.Location.X + 30, this.lstTopMenu.Location.Y+5);
                    }
                    this.lblVersion.ForeColor = Color.FromArgb(255, 255, 255);
                    this.lblCurBD.ForeColor = Color.FromArgb(255, 255, 255);
                    lblMore.Size = new System.Drawing.Size(15, 16);
                    lblMore.BackgroundImage = TBContext.GetThemeResource("setting", "");
                    lblMin.BackgroundImage = TBContext.GetThemeResource("min", "");
                    lblMax.BackgroundImage = this.WindowState == FormWindowState.Normal ? TBContext.GetThemeResource("max", "") : TBContext.GetThemeResource("normal", "");
                    lblClose.BackgroundImage = TBContext.GetThemeResource("close", "");
                    break;
                // Same layout as theme 5, but with the homeLogo resource.
                case "11":
                    this.panelTop.Height = 124;
                    this.panelTop.BackgroundImage = TBContext.GetThemeResource("homeTopBg", "");
                    this.picLogo.Location = new Point(10, 10);
                    this.picLogo.Size = new System.Drawing.Size(160, 22);
                    this.picLogo.BackgroundImage = TBContext.GetThemeResource("homeLogo", "");
                    this.picLogo.Visible = true;
                    this.picLogo.SizeMode = PictureBoxSizeMode.CenterImage;
                    this.lblVersion.Visible = false;
                    if (this.lblSkin.Visible)
                    {
                        this.lblSkin.Visible = false;
                        this.lstTopMenu.Location = new Point(this.lstTopMenu.Location.X + 30, this.lstTopMenu.Location.Y+5);
                    }
                    this.lblVersion.ForeColor = Color.FromArgb(255, 255, 255);
                    this.lblCurBD.ForeColor = Color.FromArgb(255, 255, 255);
                    lblMore.Size = new System.Drawing.Size(15, 16);
                    lblMore.BackgroundImage = TBContext.GetThemeResource("setting", "");
                    lblMin.BackgroundImage = TBContext.GetThemeResource("min", "");
                    lblMax.BackgroundImage = this.WindowState == FormWindowState.Normal ? TBContext.GetThemeResource("max", "") : TBContext.GetThemeResource("normal", "");
                    lblClose.BackgroundImage = TBContext.GetThemeResource("close", "");
                    break;
                default:
                    // A configured header colour replaces any background image. Without one, the
                    // image depends on the skin setting.
                    if (TBContext.ThemeConfig.HomePage.PanTopColor !=null)
                    {
                        this.panelTop.BackColor = ComFunction.GetThemeConfigColor(TBContext.ThemeConfig.HomePage.PanTopColor);
                        this.panelTop.BackgroundImage = null;
                    } else if (ConfigurationManager.AppSettings["T_Skin_Name"] == null)
                    {
                        this.panelTop.BackgroundImage = AlvorioWinLib.Common.Properties.Resources.homeTopBg_blue;
                    }
                    else
                    {
                        // The skin name comes from GetDefaultSkin. When that is empty, the
                        // T_Skin_Name setting is decoded with CryptData, and an empty result falls
                        // back to "blue".
                        string skinName = GetDefaultSkin();
                        skinName = (skinName == "" && !string.IsNullOrEmpty(ConfigurationManager.AppSettings["T_Skin_Name"])) ? new CryptData().DeCode(ConfigurationManager.AppSettings["T_Skin_Name"], "T_Skin_Name") : skinName;//皮肤
                        skinName = skinName == "" ? "blue" : skinName;

                        string backImage = "";
                        // Only "dark" selects the dark header image; every other skin name uses
                        // the blue one, loaded from the shared resource assembly by name.
                        if (skinName == "dark")
                        {
                            backImage = "homeTopBg_dark";
                        }
                        else
                        {
                            backImage = "homeTopBg_blue";
                        }
                        Image image = ResourceHelper.GetImage("AlvorioWinLib.Common", "AlvorioWinLib.Common.Properties.Resources." + backImage);
                        this.panelTop.BackgroundImage = image;
                    }
                        break;
            }
        }

        /// <summary>
        /// 显示桌面
        /// </summary>
        public void ShowDesk()
        {
            // mainPanel is cleared on every call, and an existing desk control is reused rather
            // than rebuilt.
            if (this.mainPanel.Controls.Count > 0)
            {
                this.mainPanel.Controls.Clear();
            }
            // A desk control is built only when none exists, which is on the first call or after
            // OpenCustomForm disposed it.
            if (ctrDesk ==null)
            {
                //初始化
                if (BasicDB.Instance.IfLightPro &&
                    TorveRex.Bizlogic.@global.BasicDB.Instance.FrmHomeType == "2")
                {
                    // The light-client desk type is looked up by name from the software area; area
                    // X gives "TorveRex.UI.X.HomeDeskCtlLight". When no HomeDeskCtlBase results,
                    // the built-in HomeDeskCtlLight is used.
                    ctrDesk = Activator.CreateInstance(this.TBContext.GetExtType(
                    "TorveRex.UI." + TorveRex.Bizlogic.@global.BasicDB.Instance.SoftWareArea
                    +".HomeDeskCtlLight")) as HomeDeskCtlBase;
                    if (ctrDesk!=null)
                    {
                        (ctrDesk as HomeDeskCtlBase).parentFormPro = this;
                        (ctrDesk as HomeDeskCtlBase).tBContext = TBContext;
                    }
                    else
                    {
                        ctrDesk = new HomeDesk.HomeDeskCtlLight();
                        (ctrDesk as HomeDesk.HomeDeskCtlLight).parentForm = this;
                        (ctrDesk as HomeDesk.HomeDeskCtlLight).tBContext = TBContext;
                    }
                }
                else
                {
                    // Each theme has its own desk control; themes 10 and 11 reuse the theme 5
                    // desk.
                    switch (TBContext.BasicDB.ThemeType)
                    {
                        case "1":
                            ctrDesk = new HomeDesk.HomeDeskCtlT1();
                            (ctrDesk as HomeDesk.HomeDeskCtlT1).parentForm = this;
                            (ctrDesk as HomeDesk.HomeDeskCtlT1).tBContext = TBContext;
                            break;
                        case "2":
                            ctrDesk = new HomeDesk.HomeDeskCtlLYT();
                            (ctrDesk as HomeDesk.HomeDeskCtlLYT).parentForm = this;
                            (ctrDesk as HomeDesk.HomeDeskCtlLYT).tBContext = TBContext;
                            break;
                        case "3":
                            ctrDesk = new HomeDesk.HomeDeskCtlT3();
                            (ctrDesk as HomeDesk.HomeDeskCtlT3).parentForm = this;
                            (ctrDesk as HomeDesk.HomeDeskCtlT3).tBContext = TBContext;
                            break;
                        case "4":
                            ctrDesk = new HomeDesk.HomeDeskCtlT4();
                            (ctrDesk as HomeDesk.HomeDeskCtlT4).parentForm = this;
                            (ctrDesk as HomeDesk.HomeDeskCtlT4).tBContext = TBContext;
                            break;
                        case "5":
                            ctrDesk = new HomeDesk.HomeDeskCtlT5();
                            (ctrDesk as HomeDesk.HomeDeskCtlT5).parentForm = this;
                            (ctrDesk as HomeDesk.HomeDeskCtlT5).tBContext = TBContext;
                            break;
                        case "6":
                            ctrDesk = new HomeDesk.HomeDeskCtlT6();
                            (ctrDesk as HomeDesk.HomeDeskCtlT6).parentForm = this;
                            (ctrDesk as HomeDesk.HomeDeskCtlT6).tBContext = TBContext;
                            break;
                        case "8":
                            ctrDesk = new HomeDesk.HomeDeskCtlT8();
                            (ctrDesk as HomeDesk.HomeDeskCtlT8).parentForm = this;
                            (ctrDesk as HomeDesk.HomeDeskCtlT8).tBContext = TBContext;
                            break;
                        case "9":
                            ctrDesk = new HomeDesk.HomeDeskCtlT9();
                            (ctrDesk as HomeDesk.HomeDeskCtlT9).parentForm = this;
                            (ctrDesk as HomeDesk.HomeDeskCtlT9).tBContext = TBContext;
                            break;
                        case "11":
                        case "10":
                            ctrDesk = new HomeDesk.HomeDeskCtlT5();
                            (ctrDesk as HomeDesk.HomeDeskCtlT5).parentForm = this;
                            (ctrDesk as HomeDesk.HomeDeskCtlT5).tBContext = TBContext;
                            break;
                        default:
                            // Other themes use a HomeDeskCtl type registered in ThemeTypelst, or
                            // the built-in HomeDeskCtl when none is registered.
                            if (TBContext.ThemeTypelst.ContainsKey("HomeDeskCtl"))
                            {
                                ctrDesk = Activator.CreateInstance(TBContext.ThemeTypelst["HomeDeskCtl"]) as HomeDeskCtlBase;
                                (ctrDesk as HomeDeskCtlBase).tBContext = TBContext;
                                (ctrDesk as HomeDeskCtlBase).parentFormPro = this;
                            }
                            else
                            {
                                ctrDesk = new HomeDesk.HomeDeskCtl();
                                (ctrDesk as HomeDesk.HomeDeskCtl).parentForm = this;
                                (ctrDesk as HomeDesk.HomeDeskCtl).tBContext = TBContext;
                            }
                            break;
                    }
                }
            }
            
            // Docking fills the panel, and the explicit size gives the control its final size
            // before it is added.
            ctrDesk.Dock = DockStyle.Fill;
            ctrDesk.Size = mainPanel.Size;
            // Once it is added, the light-client desk reloads its file list on every display, not
            // only when it is first created.
            this.mainPanel.Controls.Add(ctrDesk);

            //针对轻客户端模式刷新桌面
            if (BasicDB.Instance.IfLightPro &&
                TorveRex.Bizlogic.@global.BasicDB.Instance.FrmHomeType == "2" &&
                ctrDesk is HomeDeskCtlBase)
            {
                (ctrDesk as HomeDeskCtlBase).LoadFileList();
            }

            this.BringToFront();
        }

        /// <summary>
        /// vip功能检查
        /// </summary>
        public override bool CheckUserType(LoginParams loginParams)
        {
            // Theme 2 checks rights through the lock control; all other themes defer to
            // loginTop.CanUseVip.
            if (this.TBContext.BasicDB.ThemeType == "2")
            {
                //新版UI判断VIP的方法
                //新版VipCheckKind的2种状态下登录界面都是看不到的
                if (!(new CtrLockLYT().CheckVipByBiaoDuanNo(loginParams.BiaoDuanBM)))
                {
                    // A BiaoDuanBM that CheckVipByBiaoDuanNo does not report as VIP passes at
                    // once.
                    return true;
                }
                // An empty EffectiveType also passes without a lock check.
                if (string.IsNullOrEmpty(loginParams.EffectiveType))
                {
                    return true;
                }

                //第一次打开系统时，获取不到授权单位信息
                if (!string.IsNullOrEmpty(this.TBContext.CAContext.CertUnitName))
                {
                    // When a certificate unit name is already known, the unit name and serial
                    // number are read again from the CA proxy into the global user.
                    CaCerInfo caInfo =
                        TBContext.ZtbCaExternalProxy.GetCertInfo("GetCertUnitName★GetCertSN", null);
                    TorveRex.Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.CertDanweiName = caInfo.CertUnitName;
                    TorveRex.Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.CertDogNum = caInfo.CertSN;
                }

                // Finds the CtrLockLYT by a name search through all nested controls. If no control
                // is found, the check fails.
                Control[] users = this.Controls.Find("CtrLockLYT",true);
                if (users.Length ==0)
                {
                    return false;
                }
                var ctrLock = (CtrLockLYT)users[0];
                // DoLogin and LoadUser run in this order before the serial number is tested. An
                // empty CertDogNum afterwards means there is no usable certificate, so access is
                // refused.
                ctrLock.DoLogin();
                ctrLock.LoadUser();

                if (string.IsNullOrEmpty(TorveRex.Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.CertDogNum))
                {
                    return false;
                }

                // The final answer is CanUse for this section's code and name.
                if (ctrLock.CanUse(loginParams.BiaoDuanBM, loginParams.BiaoDuanName))
                {
                    return true;
                }
                else
                {
                    return false;
                }


            }
            else
            {
                // Without a login control there is nothing to ask, so VIP access is refused.
                if (loginTop == null)
                {
                    return false;
                }
                return loginTop.CanUseVip(loginParams);
            }
            
        }

        /// <summary>
        /// 发票功能
        /// </summary>
        public void Invoice()
        {
            // Unless login is turned off with AdvancedLoginType "0", a user without a UserGuid is
            // shown the login form and must be logged in afterwards to continue.
            if (String.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserGuid) && !BasicDB.Instance.AdvancedLoginType.Equals("0"))
            {
                if (loginTop !=null)
                {
                    loginTop.ShowLoginForm();
                    loginTop.InitLogin();
                }
                if (String.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserGuid))
                {
                    MsgBox.ShowInformation("请先登录用户！");
                    return;
                }

            }
            // There are two URL schemes. With login, the order URL gets product and certificate
            // parameters and is passed through GetBQUrl; without login it carries the certificate
            // serial and the unit name.
            string urlType = "cefdialog";
            string url = BasicDB.Instance.BQ_OrderUrl;
            if (!BasicDB.Instance.AdvancedLoginType.Equals("0"))
            {
                string productGuid = BasicDB.Instance.BQ_ProductGuid;

                // A missing order URL is a configuration error: the dialog result is set to Cancel
                // and nothing opens.
                if (String.IsNullOrEmpty(url))
                {
                    MsgBox.ShowError("系统参数配置异常!");
                    this.DialogResult = DialogResult.Cancel;
                    return;
                }
                // A separator is added before the parameters, so "base" with product P and serial
                // S becomes "base?&productguid=P&dognum=S". A productguid parameter already in the
                // URL is not added again.
                if (url.Contains("?"))
                {
                    url = url + "&";
                }
                else
                {
                    url = url + "?";
                }
                if (!String.IsNullOrEmpty(productGuid) && !url.ToLower().Contains("productguid="))
                {
                    url = url + "&productguid=" + productGuid;
                }
                if (!string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.CertDogNum))
                {
                    url = url + "&dognum=" + AdvanceTBGlobalInfo.gUser.CertDogNum;
                }

                url = new Service_LoginPro(new Dictionary<string, object>()).GetBQUrl(url);
            }
            else
            {
                // Without login, the browser type depends on IsHLJCA and a certificate serial is
                // required.
                urlType = (TBContext.LoginManage.IsHLJCA()? "webbrowser":"cefdialog");
                string certSN = TBContext.CAContext.GetCertSN();
                if (!string.IsNullOrEmpty(certSN))
                {
                    url = url + "?dognum=" + certSN;

                    string certUnitName = TBContext.CAContext.CertUnitName;
                    if (!String.IsNullOrEmpty(certUnitName))
                    {
                        // The unit name is URL-encoded because it can contain characters that are
                        // not valid in a query string.
                        string certUnitNameUrlEncode = HttpUtility.UrlEncode(certUnitName);
                        url = url + "&danweiname=" + certUnitNameUrlEncode;
                    }
                }
                else
                {
                    MsgBox.ShowInformation("请检查是否插入有效锁！");
                    return;
                }

            }
            // The mask covers the home form while the modal order window is open and is removed
            // once that window closes.
            ShowMaskLayer();
            WebBrowserForm frmWebBrowserForm = new WebBrowserForm(urlType, url, "我的订单") { TBContext = TBContext };
            frmWebBrowserForm.Size = new Size(1100,800);
            frmWebBrowserForm.ShowDialog(this);
            this.Activate();
            HideMaskLayer();
        }

        #region 进度条
        /// <summary>
        /// 控制进度条的显示
        /// </summary>
        private delegate void PopFrmDlg(Control frm);
        /// <summary>
        /// 进度条
        /// </summary>
        private void TBContext_InitProcessBar(TorveRex.Bizlogic.ProcessEventArgs e)
        {
            // The event can come from a worker thread, so the handler re-invokes itself on the UI
            // thread and returns.
            if (this.InvokeRequired)
            {
                TBContext.ProcessHandler callback = new TBContext.ProcessHandler(TBContext_InitProcessBar);
                this.Invoke(callback, new object[] { e });
                return;
            }

            // The stored mode routes the later DoProcess and ProcessEnd calls.
            currentShowType = e.PorcessSowType;
            //进度
            if (e.PorcessSowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.StateBar)
            {
                // StateBar mode uses only the header progress panel and its animation, and the
                // form stays enabled. The message is also kept in Tag so that ProcessEnd can
                // recognise an auto-save.
                IsBusy = true;
                this.pnlProcess.Visible = true;
                this.timerPic.Enabled = true;
                this.timerPic.Start();
                this.lblProcessInfo.Text = e.Message;
                this.lblProcessInfo.Tag = e.Message;
            }
            //文本进度
            else if (e.PorcessSowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.Text)
            {
                // While a Process window is open, a Text request that carries a FinshState is
                // turned into Process mode, so its updates go to that window.
                if (processState != null && e.FinshState != null)
                {
                    currentShowType = TorveRex.Bizlogic.ProcessEventArgs.SowType.Process;
                    return;
                }
                IsBusy = true;
                this.pnlProcess.Visible = false;
                // Any earlier progress window is closed first, so at most one processfrm exists.
                if (processfrm != null)
                {
                    processfrm.Close();
                    processfrm = null;
                }
                processfrm = new frmProcess();
                processfrm.themeType = TBContext.BasicDB.ThemeType;
                processfrm.Title = e.Message;
                processfrm.BatchMessage = e.BatchMessage;
                processfrm.Minimum = e.minVal;
                processfrm.Maximum = e.MaxVal;
                processfrm.IsShowCloseBox = e.IsShowCloseBox;
                processfrm.ShowInTaskbar = false;
                processfrm.StartPosition = FormStartPosition.CenterScreen;
                processfrm.Show();
                // The Text, Indeterminate, Process, TextMulit and Busy modes disable the home form
                // until ProcessEnd re-enables it.
                this.Enabled = false;
            }//不确定进度
            else if (e.PorcessSowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.Indeterminate)
            {
                IsBusy = true;
                this.pnlProcess.Visible = false;
                if (processfrm != null)
                {
                    processfrm.Close();
                    processfrm = null;
                }
                // Indeterminate mode shows a marquee bar with no range, always on top.
                processfrm = new frmProcess();
                processfrm.themeType = TBContext.BasicDB.ThemeType;
                processfrm.Title = e.Message;
                processfrm.TopMost = true;
                processfrm.ShowInTaskbar = false;
                processfrm.StartPosition = FormStartPosition.CenterScreen;
                processfrm.Style = ProgressBarStyle.Marquee;
                processfrm.Show();
                this.Enabled = false;
            }//流程图
            else if (e.PorcessSowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.Process)
            {
                IsBusy = true;
                // A new state window is created on each call without closing an existing one, and
                // it is shown owned by this form.
                processState = new ProcessState();
                processState.themeType = TBContext.BasicDB.ThemeType;
                processState.Title = e.Message;
                processState.FinshState = e.FinshState;
                processState.Show(this);
                this.Enabled = false; 
            }//多文本
            else if (e.PorcessSowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.TextMulit)
            {
                // TextMulit matches Text but keeps the window on top.
                IsBusy = true;
                this.pnlProcess.Visible = false;
                if (processfrm != null)
                {
                    processfrm.Close();
                    processfrm = null;
                }
                processfrm = new frmProcess();
                processfrm.themeType = TBContext.BasicDB.ThemeType;
                processfrm.Title = e.Message;
                processfrm.BatchMessage = e.BatchMessage;
                processfrm.Minimum = e.minVal;
                processfrm.Maximum = e.MaxVal;
                processfrm.IsShowCloseBox = e.IsShowCloseBox;
                processfrm.TopMost = true;
                processfrm.ShowInTaskbar = false;
                processfrm.StartPosition = FormStartPosition.CenterScreen;
                processfrm.Show();
                this.Enabled = false;
            }//不可关闭
            else if (e.PorcessSowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.Busy)
            {
                IsBusy = true;
                if (processIndicator != null)
                {
                    processIndicator.Close();
                    processIndicator = null;
                }
                // Busy mode uses a separate indicator that is tied to this form through ParentFrm.
                processIndicator = new frmProcessIndicator();
                processIndicator.Message = e.Message;
                processIndicator.ParentFrm = this;
                processIndicator.Show();
                this.Enabled = false;
            }
        }

        /// <summary>
        /// 执行进度条
        /// </summary>
        private void TBContext_DoProcess(TorveRex.Bizlogic.ProcessEventArgs e)
        {
            // Pending window messages are processed before each update, so the progress window can
            // repaint during long work on the UI thread.
            Application.DoEvents();
            if (this.InvokeRequired)
            {
                TBContext.ProcessHandler callback = new TBContext.ProcessHandler(TBContext_DoProcess);
                this.Invoke(callback, new object[] { e });
                return;
            }
            if (currentShowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.StateBar)
            {
                IsBusy = true;
                this.lblProcessInfo.Text = e.Message;
            }
            else if (currentShowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.Text)
            {
                IsBusy = true;
                if (processfrm != null)
                {
                    // When a Text progress started without a title, the first update at value 0
                    // supplies it.
                    if (e.CurrentVal == 0 && string.IsNullOrEmpty(processfrm.Title))
                    {
                        processfrm.Title = e.Message;
                    }
                    processfrm.Message = e.Message;
                    processfrm.BatchMessage = e.BatchMessage;
                    processfrm.CurrentValue = e.CurrentVal;
                }
            }
            else if (currentShowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.Indeterminate)
            {
                IsBusy = true;
                if (processfrm != null)
                {
                    processfrm.Message = e.Message;
                }
            }
            else if (currentShowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.Process)
            {
                IsBusy = true;
                // Process mode compares CurrentStep with the FinshState values: reaching Success
                // keeps the window on top, and SuccessFinish releases it. Each update then passes
                // the state, step, percent and message and calls Process to redraw.
                if (processState != null)
                {
                    //提交状态，置顶显示进度框
                    if (e.CurrentStep == Convert.ToInt32(TBContext.FinshState.Success))
                    {
                        processState.TopMost = true;
                    }

                    //提交完成，取消置顶属性
                    if (e.CurrentStep == Convert.ToInt32(TBContext.FinshState.SuccessFinish))
                    {
                        processState.TopMost = false;
                    }
                    processState.State = e.State;
                    processState.CurrentStep = e.CurrentStep;
                    processState.Percent = e.CurrentVal;
                    processState.Msg = e.Message;
                    processState.Process();
                }
            }
            else if (currentShowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.TextMulit)
            {
                IsBusy = true;
                if (processfrm != null)
                {
                    if (e.CurrentVal==0 && string.IsNullOrEmpty(processfrm.Title))
                    {
                        processfrm.Title = e.Message;
                    }
                    processfrm.Message = e.Message;
                    processfrm.BatchMessage = e.BatchMessage;
                    processfrm.CurrentValue = e.CurrentVal;
                }
            }
            else if (currentShowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.Busy)
            {
                // Busy updates change only the indicator message.
                if (processIndicator != null)
                {
                    processIndicator.Message = e.Message;
                }
                IsBusy = true;
            }
        }

        /// <summary>
        /// 替换工作
        /// </summary>
        public string ReplaceRegSymbol(string prjName)
        {
            // Escapes regex metacharacters so that a project name is matched literally; "a(1)"
            // becomes "a\(1\)". The backslash is handled first, so the escapes added later are not
            // doubled.
            string[] regS = { "\\", "+", "*", "?", "[", "]", "^", "$", "{", "}", "(", ")" };
            for (int i = 0; i < regS.Length; i++)
            {
                prjName = prjName.Replace(regS[i], "\\" + regS[i]);
            }
            return prjName;
        }
        /// <summary>
        /// Ends the progress started by the last InitProcessBar and undoes its UI: it closes the
        /// window of that mode and re-enables the form.
        /// </summary>
        private void TBContext_ProcessEnd(TorveRex.Bizlogic.ProcessEventArgs e)
        {
            if (this.InvokeRequired)
            {
                TBContext.ProcessHandler callback = new TBContext.ProcessHandler(TBContext_ProcessEnd);
                this.Invoke(callback, new object[] { e });
                return;
            }
            if (currentShowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.StateBar)
            {
                IsBusy = false;
                // An auto-save is recognised by the message stored in Tag. Its backups are then
                // searched to show the newest save time.
                if (this.lblProcessInfo.Tag.ToString() == "自动保存工程")
                {
                    String[] strpath = Directory.GetFiles(Application.StartupPath + @"\ProjectBak");
                    string prjName1 = TBContext.ProjectFileInfo.ProjectName;
                    // The 1900-01-01 start value means that no backup was found; only a newer
                    // match replaces it.
                    DateTime dt1 = Convert.ToDateTime("1900-01-01");
                    foreach (String s1 in strpath)
                    {
                        // Backups are named as the project name, two digits in brackets, then the
                        // extension, so "P[03].ext" matches, and so does "[10]".
                        string rex = ReplaceRegSymbol(prjName1) + "\\[\\d\\d\\]" + TBContext.BasicDB.ExtendFileName;
                        Regex regex = new Regex(rex);
                        if (regex.IsMatch(s1))
                        {
                            FileInfo fi = new FileInfo(s1);

                            if (fi.LastWriteTime > dt1)
                            {
                                dt1 = fi.LastWriteTime;
                            }
                        }
                    }
                    // If no backup matched, the label keeps its last message.
                    if (!dt1.ToString("yyyy-MM-dd").Equals("1900-01-01"))
                    {
                        this.lblProcessInfo.Text = "最近保存:" + dt1.ToString("yyyy-MM-dd HH:mm") + "";
                        picProcessInfo.Image = Properties.Resources.saveSuccess;
                    }
                    closeCount = 3;
                }
                // With closeCount at 1, the panel is hidden on the second one-second tick, about
                // two seconds after the progress ends.
                closeCount = 1;
                this.closeProcessInfoTimer.Start();
                timerPic.Enabled = false;
                timerPic.Stop();
            }
            else if (currentShowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.Text)
            {
                IsBusy = false;
                if (processfrm != null)
                {
                    processfrm.Close();
                    processfrm = null;
                    // The form is re-enabled only when a progress window of this mode was actually
                    // open.
                    this.Enabled = true;
                }
            }
            else if (currentShowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.Indeterminate)
            {
                IsBusy = false;
                if (processfrm != null)
                {
                    processfrm.Close();
                    processfrm = null;
                    this.Enabled = true;
                }
            }
            else if (currentShowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.Process)
            {
                IsBusy = false;
                if (processState !=null)
                {
                    processState.Close();
                    processState = null;
                    this.Enabled = true;
                }
            }
            else if (currentShowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.TextMulit)
            {
                IsBusy = false;
                if (processfrm != null)
                {
                    processfrm.Close();
                    processfrm = null;
                    this.Enabled = true;
                }

            }
            else if (currentShowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.Busy)
            {
                IsBusy = false;
                if (processIndicator != null)
                {
                    processIndicator.Close();
                    processIndicator = null;
                    this.Enabled = true;
                }
            }
        }
        #endregion


        /// <summary>
        /// 自动保存工程
        /// </summary>
        public override void AutoSaveProject(Object isAutoSave)
        {
            // Nothing is saved without project info, a file path and a current project.
            if (TBContext.ProjectFileInfo == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(TBContext.ProjectFilePathName))
            {
                return;
            }

            // Timer-driven saves (true) are skipped while another operation holds IsBusy; manual
            // saves (false) go ahead.
            if (isAutoSave != null && (bool)isAutoSave)
            {
                if (IsBusy)
                {
                    return;
                }
            }            

            if (TBContext.ProjectFileInfo.CurrentProject == null)
            {
                return;
            }

            try
            {
                //保存工程时 禁用左侧toolBar
                this.lstLToolbar.Enabled = false;
                // IsBusy blocks closing the window and overlapping auto-saves until the finally
                // block clears it.
                IsBusy = true;
                TBContext.ProjectFileInfo.IsAutoSaveProject = (bool)isAutoSave;
                ////获取工程文件 文件地址
                string strFilePath = TBContext.ProjectFilePathName;//strPathName 当前工程路径
                ////保证文件路径存在
                DirectoryOpi.Exists(Path.GetDirectoryName(strFilePath), true);

                ////保存工程文件的历史记录(保存在备份目录下，文件名称后加版本编号以区分[00]~[10])

                ////获取备份目录
                string bakStrFilePath = System.Windows.Forms.Application.StartupPath + @"\ProjectBak";
                // Backups go to ProjectBak under the application folder, one set per project name.
                DirectoryOpi.Exists(bakStrFilePath, true);
                //备份文件
                string bakFile = bakStrFilePath + @"\" + TBContext.ProjectFileInfo.ProjectName;
                //备份文件拓展文件名 *.tbj
                string hisAutoSaveProjectExtendFileName = TBContext.BasicDB.ExtendFileName;

                ////保存工程，将当前工程保存到 文件地址下
                TBContext.SaveProject((bool)isAutoSave);
                // Starts a StateBar progress named for the auto-save. ProcessEnd uses that text to
                // show the newest backup time.
                TBContext.FireInitProcessBar("自动保存工程", 0, 100, TorveRex.Bizlogic.ProcessEventArgs.SowType.StateBar);

                //如果没有保存按钮进行的保存操作，那么久不会进行工程备份，直接退出即可
                if (!File.Exists(strFilePath))
                {
                    // If no project file exists after saving, there is nothing to back up. The
                    // finally block still ends the progress and re-enables the toolbar.
                    return;
                }
                //备份10个工程文件
                int i;
                // Finds the backup slot: i is the first missing slot among [01] to [09]. If all of
                // those exist, i is 10 when [10] is missing and 11 when it exists; with [01] to
                // [03] present, i is 4.
                for (i = 1; i <= 10; i++)//少于十个
                {
                    if (i == 10)//如果达到十个，并且文件存在 则持续执行
                    {
                        if (File.Exists(bakFile + "[" + i.ToString() + "]" + hisAutoSaveProjectExtendFileName) == true)
                        {
                            continue;
                        }

                        break;
                    }

                    if (File.Exists(bakFile + "[0" + i.ToString() + "]" + hisAutoSaveProjectExtendFileName) == false)
                    {
                        break;
                    }
                }
                //小于10
                if (i < 10)
                {
                    // A free slot below 10 receives the copy, for example [04] in the case above.
                    if (File.Exists(strFilePath) == true)
                    {
                        File.Copy(strFilePath, bakFile + "[0" + i.ToString() + "]" + hisAutoSaveProjectExtendFileName);
                    }
                }//等于10
                else if (i == 10)
                {
                    if (File.Exists(strFilePath) == true)
                    {
                        // With [01] to [09] present and [10] free, the copy fills [10].
                        File.Copy(strFilePath, bakFile + "[" + i.ToString() + "]" + hisAutoSaveProjectExtendFileName);
                    }
                }
                else//大于10
                {
                    // All ten slots are full: [01] is deleted, [02] to [09] each move down one,
                    // [10] moves to [09], and the new copy becomes [10]. This keeps the ten newest
                    // saves in order.
                    string moveFile = bakFile + "[0" + 1.ToString() + "]" + hisAutoSaveProjectExtendFileName;
                    ComFunction.SetFileAttributes(moveFile);
                    File.Delete(moveFile);
                    for (int j = 2; j < 10; j++)
                    {

                        if (File.Exists(bakFile + "[0" + j.ToString() + "]" + hisAutoSaveProjectExtendFileName) == true)
                        {
                            File.Move(bakFile + "[0" + j.ToString() + "]" + hisAutoSaveProjectExtendFileName, bakFile + "[0" + (j - 1).ToString() + "]" + hisAutoSaveProjectExtendFileName);
                        }
                    }

                    if (File.Exists(bakFile + "[10]" + hisAutoSaveProjectExtendFileName) == true)
                    {
                        File.Move(bakFile + "[10]" + hisAutoSaveProjectExtendFileName, bakFile + "[09]" + hisAutoSaveProjectExtendFileName);
                    }

                    if (File.Exists(strFilePath) == true)
                    {
                        File.Copy(strFilePath, bakFile + "[10]" + hisAutoSaveProjectExtendFileName);
                    }
                }

                if (isAutoSave != null && (bool)isAutoSave)
                {
                    // The AutoSaveNotice setting is read once and cached. The popup appears only
                    // for timer saves, and only when the setting is "true".
                    if (string.IsNullOrEmpty(AutoSaveNotice))
                    {
                        AutoSaveNotice = ConfigurationManager.AppSettings["AutoSaveNotice"];
                    }
                    //文件保存提醒
                    if (AutoSaveNotice == "true")
                    {
                        PopFrm(this);
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors are logged; only manual saves also show them, so a failed timer save
                // stays silent.
                TorveRex.Bizlogic.Golobal.Log.Info(ex.Message);
                if (isAutoSave == null || !(bool)isAutoSave)
                {
                    MsgBox.ShowError(ex.Message);
                }
            }
            finally
            {

                //取消自动保存状态
                TBContext.ProjectFileInfo.IsAutoSaveProject = false;
                //取消进度条显示
                IsBusy = false;
                // Pairs with the FireInitProcessBar call above, and lets the toolbar be used again
                // whatever path left the try block.
                TBContext.FireProcessEnd();
                //打开工程后 启用左侧toolBar
                this.lstLToolbar.Enabled = true;
            }
        }

        private async void PopFrm(Control mainfrm)
        {
            // When called off the UI thread, the method re-invokes itself through mainPanel.
            if (this.InvokeRequired)
            {
                PopFrmDlg callback = new PopFrmDlg(PopFrm);
                mainPanel.Invoke(callback, new object[] { mainfrm });
                return;
            }
            // The popup gets this form as its home reference and scrolls itself into view.
            BackScrollForm frm = new BackScrollForm();
            frm.frmhome = (mainfrm as EpHomeBase);//使用时需要强转
            frm.ScrollShow();
            
        }

        /// <summary>
        /// 显示遮罩层
        /// </summary>
        public override void ShowMaskLayer()
        {
            //显示进度条
            if (maskLayer == null)
            {
                // Only one mask exists: a second call while it is shown does nothing, and
                // HideMaskLayer closes it and clears the field.
                maskLayer = new frmProcessIndicator();
                maskLayer.ParentFrm = this;
                maskLayer.HideProcess = true;
                maskLayer.Show();
            }
        }

        /// <summary>
        /// 隐藏遮罩层
        /// </summary>
        public override void HideMaskLayer()
        {
            //关闭进度条
            if (maskLayer != null)
            {
                maskLayer.Close();
                maskLayer = null;
            }
        }

        /// <summary>
        /// 页面关闭前操作，主要用于页面关闭时 如果工程处于打开状态 进行工程自动关闭
        /// </summary>
        protected override void frmHome_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A busy form cannot close; the user is told and the close is cancelled.
            if (IsBusy)
            {
                MsgBox.ShowInformation("系统正忙,请稍后再试！");
                e.Cancel = true;
                return;
            }

            // A close caused by the WM_USERDETECTION message skips the confirmation, but the busy
            // check above still applies.
            if (ReceiveParm == WM_USERDETECTION)
            {
                return;

            }

            // Otherwise the user must confirm, and Cancel keeps the window open.
            if (!MsgBox.ShowQuestionOKCancel("确认退出本系统吗？"))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 侦测
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // The base handler runs first, and then the two message numbers named by the constants
            // are checked.
            base.WndProc(ref m);
            if (m.Msg == WM_DEVICECHANGE)
            {
                // Device changes are passed on as a USB key change for TBContext listeners.
                TBContext.fireUSBKeyChanged();
            }
            if (m.Msg == WM_USERDETECTION)
            {
                // The message is recorded before Exit, so frmHome_FormClosing closes without
                // asking.
                this.ReceiveParm = WM_USERDETECTION;
                TorveRex.Bizlogic.Golobal.Log.Info("收到新点证书助手消息关闭窗体。");
                System.Windows.Forms.Application.DoEvents();
                System.Windows.Forms.Application.Exit();
            }
        }

        /// <summary>
        /// Current frame number for timerPic_Tick, cycling from 0 to 23.
        /// </summary>
        int imgIndex;

        /// <summary>
        /// 显示进度条关闭相关
        /// </summary>
        private void closeProcessInfoTimer_Tick(object sender, EventArgs e)
        {
            // Counts closeCount down to zero; on the following tick the timer stops itself and
            // hides the progress panel.
            if (closeCount > 0)
            {
                closeCount--;
            }
            else
            {
                this.closeProcessInfoTimer.Enabled = false;
                this.closeProcessInfoTimer.Stop();
                this.pnlProcess.Visible = false;
            }
        }

        /// <summary>
        /// 保存提示gif，基本保存提示靠的是设计器的gif图片
        /// </summary>
        private void timerPic_Tick(object sender, EventArgs e)
        {
            // Frames are numbered 0 to 23 and the index wraps at 24. At 40 ms per tick, a full
            // cycle takes about 0.96 s.
            if (imgIndex == 24)
            {
                imgIndex = 0;
            }
            Image image = ResourceHelper.getImageFromResource("投标文件制作;TorveRex.Properties.Resources.save"+ imgIndex);
            picProcessInfo.Image =  image;
            this.picProcessInfo.Invalidate();
            imgIndex++;
        }

        /// <summary>
        /// 退出应用程序- -首页退出
        /// </summary>
        protected override void ExitApplication()
        {
            // A failure to write the end-time log does not stop the exit.
            try
            {
                new AccessLogHelper().AddToolLog("EndTime", DateTime.Now.ToString());
            }
            catch { }
            try
            {
                // The form is disabled during shutdown. The result of the current form's
                // OnPrepareClose does not stop the exit.
                this.Enabled = false;
                if (CurrentMainForm!=null)
                {
                    CurrentMainForm.OnPrepareClose();
                }
                // A failed save returns early, but the finally block still runs, so the process is
                // killed anyway when the browser runtime was started.
                bool _result = TBContext.SaveProject(false);
                if (!_result)
                {
                    return;
                }
                //根据实际情况删除缓存
                TBContext.ProjectFileInfo.TruncateTempPath(false);
                // Temporary project files are always cleared; the browser cache is cleared only
                // when IsNeedClearCefCache is set.
                if (TBContext.IsNeedClearCefCache)
                {
                    DirectoryOpi.TruncateDirPath(TBContext.CefCachePath, false);//删除文档区图片等缓存
                }
            }
            catch { }
            finally
            {
                // Killing the process ends it at once. base.ExitApplication is therefore reached
                // only when the browser runtime was not started and the save either succeeded or
                // threw.
                if (TBContext.IsInitCef)
                {
                    Process.GetCurrentProcess().Kill();
                }
            }
            base.ExitApplication();
        }

        /// <summary>
        /// 窗体大小改变时，调整组件的位置和大小
        /// </summary>
        private void frmHomePro_SizeChanged(object sender, EventArgs e)
        {
            // Re-centres the project label on every resize, with the same formula as
            // TBContext_IsOpenChanged.
            this.lblCurBD.Location = new Point((this.panelTop.Width - this.lblCurBD.Width) / 2, this.lblCurBD.Location.Y);
            // Themes with their own caption images take the max and restore images from theme
            // resources; the others use the built-in images.
            switch (TBContext.BasicDB.ThemeType)
            {
                case "1":
                case "3"://黑白
                case "4":
                case "6":
                case "11":
                case "10":
                case "5":
                case "8":
                    lblMax.BackgroundImage = this.WindowState == FormWindowState.Normal ? TBContext.GetThemeResource("max", "") : TBContext.GetThemeResource("normal", "");
                    break;
                default:
                    lblMax.BackgroundImage = this.WindowState == FormWindowState.Normal ?  Resources.max : Resources.normal ;
                    break;
            }
        }

        private void lblMore_MouseEnter(object sender, MouseEventArgs e)
        {
            // Themes 1, 3 and 5 keep the same image on hover. The listed themes switch to a _Hover
            // theme resource, and any other theme to the built-in hover image; the other caption
            // buttons follow the same pattern.
            switch (TBContext.BasicDB.ThemeType)
            {
                case "1":
                case "3"://黑白
                case "5":
                    break;
                case "4":
                case "6":
                case "8":
                case "11":
                case "10":
                    lblMore.BackgroundImage = TBContext.GetThemeResource("setting_Hover", "");
                    break;
                default:
                    lblMore.BackgroundImage = Resources.more_Hover;
                    break;
            }
        }

        /// <summary>
        /// Restores the image that was replaced on enter, using the same theme grouping as
        /// lblMore_MouseEnter.
        /// </summary>
        private void lblMore_MouseLeave(object sender, EventArgs e)
        {
            switch (TBContext.BasicDB.ThemeType)
            {
                case "1":
                case "3":
                case "5":
                    break;
                case "4":
                case "6":
                case "8":
                case "11":
                case "10":
                    lblMore.BackgroundImage = TBContext.GetThemeResource("setting", "");
                    break;
                default:
                    lblMore.BackgroundImage = Resources.more;
                    break;
            }
        }

        private void lblMin_MouseEnter(object sender, MouseEventArgs e)
        {
            switch (TBContext.BasicDB.ThemeType)
            {
                case "1":
                case "3"://黑白
                case "5":
                    break;
                case "4":
                case "6":
                case "8":
                case "11":
                case "10":
                    lblMin.BackgroundImage = TBContext.GetThemeResource("min_Hover", "");
                    break;
                default:
                    lblMin.BackgroundImage = Resources.min_Hover;
                    break;
            }
        }

        private void lblMin_MouseLeave(object sender, EventArgs e)
        {
            switch (TBContext.BasicDB.ThemeType)
            {
                case "1":
                case "3"://黑白
                case "5":
                    break;
                case "4":
                case "6":
                case "8":
                case "11":
                case "10":
                    lblMin.BackgroundImage = TBContext.GetThemeResource("min", "");
                    break;
                default:
                    lblMin.BackgroundImage = Resources.min;
                    break;
            }

        }

        private void lblClose_MouseEnter(object sender, MouseEventArgs e)
        {
            switch (TBContext.BasicDB.ThemeType)
            {
                case "1":
                case "3"://黑白
                case "5":
                    break;
                case "4":
                case "6":
                case "11":
                case "10":
                case "8":
                    lblClose.BackgroundImage = TBContext.GetThemeResource("close_Hover", "");
                    break;
                default:
                    lblClose.BackgroundImage = Resources.close_Hover;
                    break;
            }
        }

        private void lblClose_MouseLeave(object sender, EventArgs e)
        {
            switch (TBContext.BasicDB.ThemeType)
            {
                case "1":
                case "3"://黑白
                case "5":
                    break;
                case "4":
                case "6":
                case "11":
                case "10":
                case "8":
                    lblClose.BackgroundImage = TBContext.GetThemeResource("close", "");
                    break;
                default:
                    lblClose.BackgroundImage = Resources.close;
                    break;
            }
        }

        /// <summary>
        /// The hover image also depends on the window state: max_Hover when the window is Normal,
        /// normal_Hover otherwise.
        /// </summary>
        private void lblMax_MouseEnter(object sender, MouseEventArgs e)
        {
            switch (TBContext.BasicDB.ThemeType)
            {
                case "1":
                case "3"://黑白
                case "5":
                    break;
                case "4":
                case "11":
                case "10":
                case "6":
                case "8":
                    lblMax.BackgroundImage = this.WindowState == FormWindowState.Normal ? TBContext.GetThemeResource("max_Hover", "") : TBContext.GetThemeResource("normal_Hover", "");
                    break;
                default:
                    lblMax.BackgroundImage = this.WindowState == FormWindowState.Normal ? Resources.max_Hover : Resources.normal_Hover;
                    break;
            }
        }

        private void lblMax_MouseLeave(object sender, EventArgs e)
        {
            switch (TBContext.BasicDB.ThemeType)
            {
                case "1":
                case "3"://黑白
                case "5":
                    break;
                case "4":
                case "11":
                case "10":
                case "6":
                case "8":
                    lblMax.BackgroundImage = this.WindowState == FormWindowState.Normal ? TBContext.GetThemeResource("max", "") : TBContext.GetThemeResource("normal", "");
                    break;
                default:
                    lblMax.BackgroundImage = this.WindowState == FormWindowState.Normal ? Resources.max : Resources.normal;
                    break;
            }
        }

        /// <summary>
        /// Themes 4, 6, 10, 11 and theme 5 give toolbar captions their own leave colours, and the
        /// sender must be an AdvToolBarLItemTemplate for them. Other themes use the base behaviour.
        /// </summary>
        public override void OneTool_MouseLeave(object sender, System.EventArgs e)
        {
            switch (this.TBContext.BasicDB.ThemeType)
            {
                case "4":
                case "10":
                case "11":
                case "6":
                    ((AdvToolBarLItemTemplate)sender).Caption.ForeColor = Color.FromArgb(233, 211, 179);
                    break;
                case "5":
                    ((AdvToolBarLItemTemplate)sender).Caption.ForeColor = Color.FromArgb(34, 34, 34);
                    break;
                default:
                    base.OneTool_MouseLeave(sender, e);
                    break;
            }
        }

        /// <summary>
        /// Matching enter colours for the same themes; OneTool_MouseLeave puts back the resting
        /// colour.
        /// </summary>
        public override void OneTool_MouseEnter(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            switch (this.TBContext.BasicDB.ThemeType)
            {
                case "4":
                case "11":
                case "10":
                case "6":
                    ((AdvToolBarLItemTemplate)sender).Caption.ForeColor = Color.FromArgb(255, 255, 255);
                    break;
                case "5":
                    ((AdvToolBarLItemTemplate)sender).Caption.ForeColor = Color.FromArgb(95, 37, 138);
                    break;
                default:
                    base.OneTool_MouseEnter(sender, e);
                    break;
            }
        }

        #region Sense5消息相关
        /// <summary>
        /// Lock service callback. Message 514 rereads the lock and shows its information, 515
        /// clears it and shows the login control again, and 258 logs and closes the form. All other
        /// values are ignored, and 0 is always returned.
        /// </summary>
        public uint handle_service_msg(uint message, System.UIntPtr wparam, System.UIntPtr lparam)
        {
            switch (message)
            {
                case 258:
                    TorveRex.Bizlogic.Golobal.Log.Info("系统检测到反调试异常，退出软件！");
                    this.Close();
                    break;
                case 514:
                    //锁插入
                    if (this.ReadLockInfo())
                    {
                        this.SetLockInfo(lockDWName, lockShellNo, true);
                    }
                    break;
                case 515:
                    this.SetLockInfo("", "", false);
                    break;
                case 257:
                    break;
                default:
                    break;
            }
            return 0;
        }

        private delegate void SetLockInfoCallBack(String dwName, String sN, bool ifShowSense5Info);
        public void SetLockInfo(String dwName, String sN, bool ifShowSense5Info)
        {
            // Can be called from the lock callback thread, so it re-invokes itself on the UI
            // thread.
            if (this.lblLockInfo.InvokeRequired)
            {
                SetLockInfoCallBack callback = new SetLockInfoCallBack(SetLockInfo);
                this.Invoke(callback, new object[] { dwName, sN, ifShowSense5Info });
                return;
            }

            // Showing lock info hides loginTop and puts the unit name and serial into lblLockInfo
            // and its tooltip. Hiding it does the reverse.
            if (ifShowSense5Info)
            {
                this.lblLockInfo.Text = "授权单位：" + dwName + "\r\n授权码：" + sN;
                this.loginTop.Visible = false;
                this.lblLockInfo.Visible = true;
                this.dSkinToolTip1.SetToolTip(this.lblLockInfo, this.lblLockInfo.Text);
            }
            else
            {
                this.loginTop.Visible = true;
                this.lblLockInfo.Visible = false;
            }
        }

        private delegate void SetMessageFormCallBack(String text);
        public void SetMessageForm(String msg)
        {
            // Marshals to the UI thread and shows the message modally over this form.
            if (this.InvokeRequired)
            {
                SetMessageFormCallBack callback = new SetMessageFormCallBack(SetMessageForm);
                this.Invoke(callback, new object[] { msg });
                return;
            }

            AlvorioWinLib.Common.MessageForm ff = new AlvorioWinLib.Common.MessageForm(msg);
            ff.ShowDialog(this);
        }

        /// <summary>
        /// Filled by ReadLockInfo and shown by SetLockInfo; lockLocNo is read but not displayed by
        /// this form.
        /// </summary>
        private String lockDWName = "";
        private String lockShellNo = "";
        private String lockLocNo = "";
        public Boolean ReadLockInfo()
        {
            // Registers ckFun with the lock layer before reading, so that later lock messages
            // reach handle_service_msg.
            TorveRex.Bizlogic.Sense5.GetSense5Key(this.ckFun);
            //单位名称
            uint result = TorveRex.Bizlogic.Sense5.GetDWName(ref this.lockDWName);
            // A result of 0 means success. The unit name is read first and the numbers only after
            // it succeeds; any non-zero code is logged and gives false.
            if (result == 0)
            {
                result = TorveRex.Bizlogic.Sense5.GetNum(ref this.lockShellNo,ref this.lockLocNo);
                if (result != 0)
                {
                    TorveRex.Bizlogic.Golobal.Log.Info("首页读取5代锁单位名称异常，返回错误代码:" + result);
                    return false;
                }
            }
            else
            {
                TorveRex.Bizlogic.Golobal.Log.Info("首页读取5代锁单位名称异常，返回错误代码:" + result);
                return false;
            }

            return true;
        }

        public ReadDog5NewResult GetLockYXQByZy(string zy)
        {
            // The module's Senese5Zy text must be numeric; Convert.ToUInt32 throws for any other
            // text.
            uint ZY = Convert.ToUInt32(zy);
            //用户许可有效期
            ReadDog5NewResult result = new ReadDog5NewResult();
            string startDate = "";
            string endDate = "";
            string errorMsg = "";
            // A zero result fills in the start and end dates. Otherwise the message from the lock
            // layer goes into ErrorMsg.
            if (TorveRex.Bizlogic.Sense5.IsVipDateOk(
                    ZY,
                    ref startDate, ref endDate,
                    ref errorMsg) == 0)
            {
                result.startDate = startDate;
                result.endDate = endDate;
                result.IfReadSuccess = true;
            }
            else
            {
                result.IfReadSuccess = false;
                result.ErrorMsg = errorMsg;

            }
            return result;
        }

        #endregion

        /// <summary>
        /// 版标签：工具栏显示数据绑定
        /// </summary>
        class NavBindInfo
        {
            /// <summary>
            /// The toolbar item whose property the binding drives.
            /// </summary>
            public DuiBaseControl toolItem { get; set; }

            /// <summary>
            /// Either "Visible" or "Enabled", as set by InitBind.
            /// </summary>
            public string BindProp { get; set; }

            /// <summary>
            /// The TBContext property name without braces, which is also the dictionary key.
            /// </summary>
            public string BindValue { get; set; }
        }

        /// <summary>
        /// Runs on a background thread started by frmHomePro_Load. It does nothing without a
        /// registered name or an install root, and it runs uninst.exe from that root only when the
        /// file exists.
        /// </summary>
        public void UninstallPro()
        {
            if (string.IsNullOrEmpty(BasicDB.Instance.LightCompareRegName))
            {
                return;
            }
            ComFunction cfun=new ComFunction();
            var root = cfun.GetInstallRoot(BasicDB.Instance.LightCompareRegName);
            if (string.IsNullOrEmpty(root))
            {
                return;
            }
            root += "uninst.exe";
            if (File.Exists(root))
            {
                cfun.RunInstallMSI(root);
            }
        }

        /// <summary>
        /// Opens the VIP purchase form for the current user and the given section and area. Nothing
        /// happens without a login control.
        /// </summary>
        public override void ShowBuyVip(string BiaoDuanBH, string AreaCode)
        {
            if (loginTop != null)
            {
                loginTop.ShowVipForm(AdvanceTBGlobalInfo.gUser.UserGuid, BiaoDuanBH, AreaCode);
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container and its timers before the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: creates the three timers (animation at 40 ms, panel close at 1000 ms,
        /// auto-save with its interval set at load). It also adds panLoginLight to panelTopChange
        /// and wires the caption-button hover and resize handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHomePro));
            this.timerPic = new System.Windows.Forms.Timer(this.components);
            this.closeProcessInfoTimer = new System.Windows.Forms.Timer(this.components);
            this.timerAutoSave = new System.Windows.Forms.Timer(this.components);
            this.panLoginLight = new DSkin.Controls.DSkinPanel();
            this.panelSkin.SuspendLayout();
            this.panelTopChange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstLToolbar)).BeginInit();
            this.pnlProcess.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstboxSkin)).BeginInit();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstTopMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // panelSkin
            // 
            this.panelSkin.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            this.panelSkin.DuiBackgroundRender.BorderWidth = 0;
            this.panelSkin.DuiBackgroundRender.RenderBorders = true;
            // 
            // lblClose
            // 
            this.lblClose.MouseEnter += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(this.lblClose_MouseEnter);
            this.lblClose.MouseLeave += new System.EventHandler(this.lblClose_MouseLeave);
            // 
            // panelTopChange
            // 
            this.panelTopChange.Controls.Add(this.panLoginLight);
            this.panelTopChange.Controls.SetChildIndex(this.lblLockInfo, 0);
            this.panelTopChange.Controls.SetChildIndex(this.lblTopPanMsg, 0);
            this.panelTopChange.Controls.SetChildIndex(this.panLoginLight, 0);
            this.panelTopChange.Controls.SetChildIndex(this.panLogin2, 0);
            this.panelTopChange.Controls.SetChildIndex(this.panLogin3, 0);
            this.panelTopChange.Controls.SetChildIndex(this.lstLToolbar, 0);
            // 
            // panelTop
            // 
            this.panelTop.DuiBackgroundRender.Radius = 20;
            // 
            // lblCurBD
            // 
            this.lblCurBD.DuiBackgroundRender.BorderColor = System.Drawing.Color.Empty;
            // 
            // lblTopPanMsg
            // 
            this.lblTopPanMsg.DuiBackgroundRender.BorderColor = System.Drawing.Color.Empty;
            // 
            // panLogin3
            // 
            this.panLogin3.Location = new System.Drawing.Point(743, 0);
            // 
            // lblMin
            // 
            this.lblMin.MouseEnter += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(this.lblMin_MouseEnter);
            this.lblMin.MouseLeave += new System.EventHandler(this.lblMin_MouseLeave);
            // 
            // lblMore
            // 
            this.lblMore.MouseEnter += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(this.lblMore_MouseEnter);
            this.lblMore.MouseLeave += new System.EventHandler(this.lblMore_MouseLeave);
            // 
            // lblMax
            // 
            this.lblMax.MouseEnter += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(this.lblMax_MouseEnter);
            this.lblMax.MouseLeave += new System.EventHandler(this.lblMax_MouseLeave);
            // 
            // timerPic
            // 
            this.timerPic.Interval = 40;
            this.timerPic.Tick += new System.EventHandler(this.timerPic_Tick);
            // 
            // closeProcessInfoTimer
            // 
            this.closeProcessInfoTimer.Interval = 1000;
            this.closeProcessInfoTimer.Tick += new System.EventHandler(this.closeProcessInfoTimer_Tick);
            // 
            // timerAutoSave
            // 
            this.timerAutoSave.Tick += new System.EventHandler(this.timerAutoSave_Tick);
            // 
            // panLoginLight
            // 
            this.panLoginLight.BackColor = System.Drawing.Color.Transparent;
            this.panLoginLight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panLoginLight.Location = new System.Drawing.Point(1163, 0);
            this.panLoginLight.Name = "panLoginLight";
            this.panLoginLight.RightBottom = ((System.Drawing.Image)(resources.GetObject("panLoginLight.RightBottom")));
            this.panLoginLight.Size = new System.Drawing.Size(117, 90);
            this.panLoginLight.TabIndex = 35;
            this.panLoginLight.Text = "dSkinPanel1";
            // 
            // frmHomePro
            // 
            this.ClientSize = new System.Drawing.Size(1280, 855);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmHomePro";
            this.SizeChanged += new System.EventHandler(this.frmHomePro_SizeChanged);
            this.panelSkin.ResumeLayout(false);
            this.panelTopChange.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstLToolbar)).EndInit();
            this.pnlProcess.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstboxSkin)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstTopMenu)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
