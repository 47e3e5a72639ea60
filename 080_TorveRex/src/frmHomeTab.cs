/*
 * Runs the tabbed main window of the application. The constructor stores the TBContext and
 * subscribes to its progress events. Load then handles login, starts the autosave timer, builds
 * the desk tab and can open a startup project or file view from CurrentProjectPath. Menu requests
 * reach OpenCustomForm as EpModule objects, which pass platform, VIP/login, dongle and agreement
 * gates and then run a built-in action or create a form that is shown as a dialog, in the desk's
 * main panel or as a tab. Progress handlers share currentShowType and IsBusy, and IsBusy also
 * blocks autosave and window closing.
 */
using DSkin.Controls;
using Alvorio.CtlSkin;
using TalreNex;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Service;
using TorveRex.HomeDesk;
using TorveRex.Pro.Component;
using TorveRex.Pro.ProForm;
using TorveRex.Pro.ProForm.FileView;
using LorroLin;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using System.Windows.Forms;

namespace TorveRex
{
    /// <summary>
    /// 主界面窗体frmHomeTab，该窗体主要用于根据不同的标包版本加载不同类型的Control到对应的Panel上，用于展示具体页面
    /// 2017年12月18日。
    /// 本窗体启动后进行登录，同时加载控件。
    /// </summary>
    public class frmHomeTab : AlvorioWinLib.Common.BaseForm.frmTabHomeBase
    {
        /// <summary>
        /// 窗体内显示的控件
        /// </summary>
        public HomeDeskBQ ctrDesk = null;

        /// <summary>
        /// 当前MainForm
        /// </summary>
        private BaseForm CurrentMainForm = null;

        /// <summary>
        /// Login panel for the top-right area. StartLoginHandle sets it through GetExtType, or
        /// LoadLoginTop sets it later. ShowLogin, ShowUserEdit, ShowBuyVip and similar forwarders
        /// do nothing while it is null, and CheckUserType then falls back to returning false.
        /// </summary>
        public HomeLoginBase loginTop = null;

        /// <summary>
        /// 主载体对象
        /// </summary>
        public TBContext TBContext { get; set; }

        /// <summary>
        /// 当前打开的标书工程路径
        /// 可以是软件启动时自动打开的工程
        /// </summary>
        public string CurrentProjectPath { set; get; }

        /// <summary>
        /// Tab打开的UI集合对象
        /// </summary>
        public Dictionary<string, BaseForm> TabBaseForms = new Dictionary<string, BaseForm>();

        /// <summary>
        /// These three lock fields are filled by reference in ReadLockInfo: the unit name by
        /// GetDWName, the two numbers by GetNum. They start as empty strings.
        /// </summary>
        private string lockDWName = "";

        private string lockShellNo = "";

        private string lockLocNo = "";


        /// <summary>
        /// One progress window per kind. TBContext_InitProcessBar creates the window,
        /// TBContext_DoProcess updates it and TBContext_ProcessEnd closes it and sets the field
        /// back to null, so a non-null field means that kind of window is open.
        /// </summary>
        private frmProcess processfrm = null;
        private frmProcessIndicator processIndicator = null;
        private frmProcessStep processStep = null;
        private ProcessState processState = null;
        /// <summary>
        /// The kind chosen by the last init event. DoProcess and ProcessEnd branch on this field,
        /// not on the event they receive, so an end event closes whichever window the most recent
        /// init opened. A None value makes both handlers do nothing.
        /// </summary>
        private ProcessEventArgs.SowType currentShowType;
        private int closeCount = 0;
        /// <summary>
        /// True while a progress window is open or a save is running. AutoSaveProject skips
        /// timer-driven saves while it is set, and FormClosing refuses to close the window.
        /// </summary>
        protected bool IsBusy = false;
        /// <summary>
        /// Mask layer kept apart from processIndicator, so a mask can sit behind a dialog while an
        /// indicator is also in use. It is created only when null, so repeated Show calls produce
        /// one mask.
        /// </summary>
        private frmProcessIndicator maskLayer = null;

        private HomePageTip frmHomePageTip = null;
        /// <summary>
        /// Ini file in the application base directory. DoLogout writes the login keys into it.
        /// </summary>
        public string path = AppDomain.CurrentDomain.BaseDirectory + "uiset.ini";

        /// <summary>
        /// Set to WM_USERDETECTION by WndProc just before Application.Exit, so FormClosing skips
        /// the exit confirmation and the project save.
        /// </summary>
        private int ReceiveParm = 0;

        /// <summary>
        /// Passed to Sense5.GetSense5Key at the start of ReadLockInfo.
        /// </summary>
        callback ckFun;  // 回调函数

        /// <summary>
        /// Notice dialog created by BtnNotice_Click. DoAddTab sets its DialogResult and
        /// OpenNoticeDetail uses it as owner, so both callbacks expect it to be set.
        /// </summary>
        private WebBrowserForm web;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer timerAutoSave;

        /// <summary>
        /// WndProc compares every message against these values. 0x219 is the Windows device-change
        /// message, 0x4A is WM_COPYDATA carrying a file path, and the third is a private message
        /// that is handled as an exit request.
        /// </summary>
        public const int WM_DEVICECHANGE = 0x219;
        public const int WM_FILE_VIEW = 0x4A;
        public const int WM_USERDETECTION = 0x407;

        /// <summary>
        /// 构造函数
        /// </summary>
        public frmHomeTab(TBContext context)
        {
            InitializeComponent();
            // Turns off the WinForms debug check for control access from other threads. The
            // progress handlers below still marshal with Invoke when InvokeRequired is true.
            CheckForIllegalCrossThreadCalls = false;
            TBContext = context;
            // SetFrmTitle reads TBContext.BasicDB and ThemeConfig, so it has to run after the
            // context is assigned.
            SetFrmTitle();
            // These subscriptions route context progress reports into the progress windows below.
            // They are added once per form instance.
            TBContext.InitProcessBar += new TBContext.ProcessHandler(this.TBContext_InitProcessBar);
            TBContext.DoProcess += new TBContext.ProcessHandler(this.TBContext_DoProcess);
            TBContext.ProcessEnd += new TBContext.ProcessHandler(this.TBContext_ProcessEnd);
            TBContext.ShowTopPopMessageHandler += TBContext_ShowTopPopMessageHandler;
            // Load, not the constructor, does login and tab setup, so the window handle exists
            // before any dialog is shown.
            this.Load += frmHomeTab_Load;
        }

        /// <summary>
        /// 标书主页加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void frmHomeTab_Load(object sender, EventArgs e)
        {
            // Runs before anything else is built. It may end the process with Environment.Exit
            // when login fails and offline mode is declined.
            StartLoginHandle();

            this.WindowState = FormWindowState.Maximized;
            this.Activate();

            //启动自动保存
            int autoSavePeriterOfTime = TorveRex.Bizlogic.Common.ResourceCulture.GetAutoSaveSpan();
            // The span is in minutes. For example, 5 minutes gives 5 * 60 * 1000 = 300000 ms. The
            // span must be at least 1, because Timer.Interval rejects values below 1.
            this.timerAutoSave.Interval = autoSavePeriterOfTime * 60 * 1000;
            this.timerAutoSave.Enabled = true;


            // These visibility flags are set before InitTab, which adds up the widths of the
            // buttons that are visible when it runs.
            btnCAMode.Visible = BasicDB.Instance.IsShowCAMode;

            this.btnNotice.Visible = BasicDB.Instance.IsShowHomepageNotice && ComFunction.IsNetConnectOrNoPlatform();

            this.btnContact.Visible = BasicDB.Instance.IfShowTopContact;

            //加载Tab及对应Control
            InitTab();
            //加载底部介绍 和  投标文件列表
            ShowDesk();

            //企业版不带工程
            if (BasicDB.Instance.IfProjectCheckVip)
            {
                // With the VIP project check enabled, no startup project is opened, whatever path
                // was passed in.
                CurrentProjectPath = "";
            }

            //载入工程
            if (!string.IsNullOrEmpty(CurrentProjectPath))
            {
                // A "-view:" prefix asks for the file viewer. For example, "-view:D:\docs\a.pdf"
                // opens M_ViewTool with "D:\docs\a.pdf". If AllModuleList has no M_ViewTool
                // module, nothing opens.
                if (CurrentProjectPath.Contains("-view:"))
                {
                    var list = new List<AlvorioWinLib.Common.Entity.EpModule>(from m in TBContext.AllModuleList where m.ModuleCode == "M_ViewTool" select m);
                    if (list.Count > 0)
                    {
                        OpenCustomForm(list[0], new string[] { CurrentProjectPath.Replace("-view:", "") });
                    }
                }
                else
                {
                    // Any other path is treated as a project file and opened through the
                    // M_OpenFile module.
                    OpenFormByModuleCode("M_OpenFile", new Object[] { CurrentProjectPath });
                }
            }
        }

        /// <summary>
        /// 登录处理
        /// </summary>
        private void StartLoginHandle()
        {
            // Login is forced only for start-login or light-product configurations, and only when
            // no user is logged in yet.
            if (BasicDB.Instance.NeedStartLogin || BasicDB.Instance.IfLightPro)
            {
                if (!AdvanceTBGlobalInfo.gUser.IsLogin)
                {
                    // The login panel is hosted in a temporary tab page. When loginTop already
                    // exists, the page is not added and the existing panel is reused.
                    TabPage tab = new TabPage();
                    if (loginTop == null)
                    {
                        loginTop = TBContext.GetExtType<CtrLoginRightLight>();
                        loginTop.TBContext = TBContext;
                        loginTop.Dock = DockStyle.Fill;
                        tab.Controls.Add(loginTop);
                        mainTabControl.TabPages.Add(tab);
                    }
                    // ShowLogin runs the login form. The IsLogin checks below read the result it
                    // leaves in gUser.
                    ShowLogin();
                    //判断是否进入精简版模式
                    bool ifBreakLogin = false;
                    // Offline mode is offered when the configuration allows falling back after a
                    // failed login, or whenever the network test fails, even if the user is logged
                    // in.
                    if ((TBContext.BasicDB.IfFailLogin2OutLine && !AdvanceTBGlobalInfo.gUser.IsLogin) || !ComFunction.IsNetConnect())
                    {
                        if (MsgBox.ShowQuestionYesNo("当前未登录或网络未响应，是否进入离线模式？"))
                        {
                            ifBreakLogin = true;
                        }
                    }

                    // With no login and no accepted offline mode, the whole process ends here.
                    // Load never continues.
                    if (!ifBreakLogin && !AdvanceTBGlobalInfo.gUser.IsLogin)
                    {
                        Environment.Exit(0);
                    }

                    //登录失败后，同时需要判断精简版需要卸载标准版的情况
                    //判断精简版显示逻辑变化
                    if (BasicDB.Instance.LightType=="0")
                    {
                        //登录失败后
                        if (BasicDB.Instance.IfLightPro && BasicDB.Instance.FrmHomeType != "2" && !AdvanceTBGlobalInfo.gUser.IfAllAreasVIP)
                        {
                            if (!string.IsNullOrEmpty(BasicDB.Instance.LightCompareRegName))
                            {
                                String lightPath = new ComFunction().GetInstallRoot(BasicDB.Instance.LightCompareRegName);
                                lightPath += BasicDB.Instance.ProductMainExe;
                                if (File.Exists(lightPath))
                                {
                                    new ComFunction().RunInstallMSI(lightPath);
                                    Environment.Exit(0);
                                    return;
                                }
                            }

                            // A null or empty download URL ends the program after telling the user
                            // about a configuration problem.
                            string downLoadURL = new Service_LoginPro(new Dictionary<string, object>()).GetLightSoftPath();
                            if (string.IsNullOrEmpty(downLoadURL))
                            {
                                AlvorioWinLib.Common.MsgBox.ShowKnown("当前配置异常，请联系管理员", null);
                                Environment.Exit(0);
                                return;
                            }
                            new Pro.ProForm.frmLightUpdate()
                            {
                                DownLoadUrl= downLoadURL
                            }.ShowDialog(this);
                            Environment.Exit(0);
                            return;
                        }
                        else if (BasicDB.Instance.IfLightPro && BasicDB.Instance.FrmHomeType == "2")
                        {
                            //多线程卸载标准版
                            Thread thr = new Thread(UninstallPro);
                            // UninstallPro runs on a separate thread, so startup does not wait for
                            // the uninstaller.
                            thr.Start();
                        }
                    }

                    // Removes the temporary login tab (and any other page), so InitTab and
                    // ShowDesk start from an empty tab control.
                    mainTabControl.TabPages.Clear();
                }
            }
        }

        /// <summary>
        /// 初始化Tab,加载对应的Tab及Control
        /// </summary>
        private void InitTab()
        {
            Image controlImg = null;
            // AppIcon sets both the window icon and the image of the first tab. TaskIcon, when
            // set, overrides only the window icon because it is applied afterwards.
            if (!string.IsNullOrEmpty(AlvorioWinLib.Common.AppSetting.ConfigGetValue("AppIcon")))
            {
                System.Drawing.Icon appIcon = AlvorioWinLib.Common.ResourceHelper.getIconFromResource(AlvorioWinLib.Common.AppSetting.ConfigGetValue("AppIcon"));


                if (appIcon != null)
                {
                    this.Icon = appIcon;
                }

                controlImg = AlvorioWinLib.Common.ResourceHelper.getImageFromResource(AlvorioWinLib.Common.AppSetting.ConfigGetValue("AppIcon"));
            }
            if (!string.IsNullOrEmpty(AlvorioWinLib.Common.AppSetting.ConfigGetValue("TaskIcon")))
            {
                System.Drawing.Icon appIcon = AlvorioWinLib.Common.ResourceHelper.getIconFromResource(AlvorioWinLib.Common.AppSetting.ConfigGetValue("TaskIcon"));
                if (appIcon != null)
                {
                    this.Icon = appIcon;
                }
            }
            //标书保管室不展示标段名称
            string tabeltitle = "";
            if (TBContext != null)
            {
                tabeltitle = TBContext.GetTitle();
            }
            // A repository file name is added in full-width parentheses. For example, title "T"
            // and file "R" give "T（R）".
            String repfile = ComFunction.GetRepositoryFile();
            if (!String.IsNullOrEmpty(repfile))
            {
                tabeltitle += "（" + repfile + "）";
            }

            //TabTitleButtonWidh
            int tabWidth = 0;
            // The control box width is the sum of the visible DSkinButton widths plus 20. For
            // example, three visible 30 px buttons give 110 px.
            foreach (Control item in this.panControlBox.Controls)
            {
                if (item is DSkinButton)
                {
                    if (item.Visible == true)
                    {
                        tabWidth += item.Width;
                    }
                }
            }
            this.panControlBox.Width = tabWidth + 20;

            // 加载第一个TabPage
            AlvorioWinLib.Common.Entity.EpModule tabModel = new AlvorioWinLib.Common.Entity.EpModule();
            tabModel.ModuleCode = "M_Desk";
            tabModel.ModuleName = tabeltitle;
            base.AddMenuTabItem(tabModel, false, controlImg);
        }

        /// <summary>
        /// 加载控件到窗口上
        /// </summary>
        public void ShowDesk()
        {
            // Only the first call builds the desk page and its control. Later calls just select
            // the page.
            if (ctrDesk == null)
            {
                DSkin.Controls.DSkinTabPage tab = new DSkin.Controls.DSkinTabPage();
                tab.BackColor = Color.Transparent;
                tab.Dock = DockStyle.Fill;
                // The page name "M_Desk" is the key that the Select call at the end and
                // CloseTabPage use to find it.
                tab.Name = "M_Desk";
                mainTabControl.TabPages.Add(tab);

                // The concrete desk control type comes from the context's extension lookup. The
                // desk's ParentForm and TBContext are set before it is placed on the page.
                ctrDesk = TBContext.GetExtType<HomeDeskBQ>();
                ctrDesk.ParentForm = this;
                ctrDesk.TBContext = TBContext;
                ctrDesk.Dock = DockStyle.Fill;

                tab.Controls.Clear();
                tab.Controls.Add(ctrDesk);

                //主页提示处理
                if (!string.IsNullOrEmpty(AlvorioWinLib.Common.AppSetting.ConfigGetValue("HomePageTip")))
                {
                    System.Drawing.Image appIcon = AlvorioWinLib.Common.ResourceHelper.getImageFromResource(AlvorioWinLib.Common.AppSetting.ConfigGetValue("HomePageTip"));
                    String path = Application.StartupPath + "\\Setting.ini";
                    if (!File.Exists(path))
                    {
                        File.WriteAllText(path, "");
                    }
                    TorveRex.Bizlogic.Profile.Ini ini = new TorveRex.Bizlogic.Profile.Ini(path);
                    // Appending "" turns a null result into an empty string, so a missing key
                    // counts as not yet shown.
                    String tip = ini.GetValue("UserSetting", "HomePageTip") + "";
                    if (String.IsNullOrEmpty(tip))
                    {
                        if (frmHomePageTip == null)
                        {
                            frmHomePageTip = new LorroLin.HomePageTip();
                        }
                        if (appIcon != null)
                        {
                            frmHomePageTip.BackgroundImage = appIcon;
                        }
                        frmHomePageTip.ParentFrm = this;
                        // Modal, so ShowDesk, and on startup the rest of Load, waits until the tip
                        // dialog closes.
                        frmHomePageTip.ShowDialog();
                    }
                }
            }

            // The indexer returns null when no page has that key. On the first call the page is
            // created just above.
            mainTabControl.TabPages["M_Desk"].Select();
        }

        /// <summary>
        /// 打开指定窗体
        /// </summary>
        /// <param name="moduleItem"></param>
        /// <param name="args"></param>
        public override void OpenCustomForm(AlvorioWinLib.Common.Entity.EpModule moduleItem, object[] args)
        {
            //当前功能是否禁用平台
            if (!string.IsNullOrEmpty(moduleItem.disPlatformguids)
                && moduleItem.disPlatformguids.Contains(TBContext.PrefecturePlatformInfo.platformguid))
            {
                MsgBox.ShowInformation("请功能暂不支持" + TBContext.PrefecturePlatformInfo.platformname + "！");
                return;
            }

            //菜单打开日志记录// 针对跳转到设置－另外成功标书也有这样的操作 修改为点击跳转设置后的界面打开日志
            if (moduleItem.ModuleCode == "Setting")
            {
                ModuleHelper.AddFunsLogByCode(TBContext, "SET_003_BASIC");
            }

            // A form shown in the desk's main panel can refuse the switch, for example when it has
            // unsaved state, and then nothing opens.
            if (CurrentMainForm != null)
            {
                if (!CurrentMainForm.OnSwitchTab())
                {
                    return;
                }
            }

            if (moduleItem.ModuleCode == "M_OpenFile")
            {
                // The VIP flag of M_OpenFile is overwritten from configuration on every call,
                // before the VIP check reads it.
                moduleItem.IfVIP = BasicDB.Instance.IfProjectCheckVip;
            }
            //启用VIP
            if (!CheckLoginVip(moduleItem))
            {
                return;
            }

            // A non-empty Senese5Zy value requires a readable dongle and valid rights for that id.
            // GetLockYXQByZy converts the id to uint, so a non-numeric value throws.
            if (!string.IsNullOrEmpty(moduleItem.Senese5Zy))
            {
                if (!ReadLockInfo())
                {
                    MsgBox.ShowInformation("请检查是否插入有效锁！");
                    return;
                }

                ReadDog5NewResult readDog5NewResult = GetLockYXQByZy(moduleItem.Senese5Zy);
                if (!readDog5NewResult.IfReadSuccess)
                {
                    MsgBox.ShowInformation(readDog5NewResult.ErrorMsg);
                    return;
                }
            }

            // Modules that need agreement show the text over a mask, and the mask is hidden on
            // both accept and decline. GJ_020_BASIC uses a fixed 600x400 dialog, the others a
            // centred one.
            if (moduleItem.isneedagree == "1")
            {
                ShowMaskLayer();
                if (moduleItem.RelateCode == "GJ_020_BASIC")
                {
                    if (!MsgBox.ShowQuestionOKCancel(moduleItem.agreement, "服务告知", "同意", 600, 400))
                    {
                        HideMaskLayer();
                        return;
                    }
                }
                else
                {
                    if (!MsgBox.ShowQuestionOKCancel(moduleItem.agreement, "服务告知", "同意",autoCenter:true))
                    {
                        HideMaskLayer();
                        return;
                    }
                }
                HideMaskLayer();
            }

            // Built-in module codes are handled here. Most return. M_MyOrder, M_ToolOrder and
            // M_ToolOrderNew break, so they continue into the generic form-creation path below.
            switch (moduleItem.ModuleCode)
            {
                case "M_LDesk":
                    if (ctrDesk != null)
                    {
                        ctrDesk.LoadMidPanel();
                    }
                    return;
                case "M_Desk": ShowDesk(); return;
                case "M_CloseProj":
                    // The open project tab can refuse to close. The project is then saved as a
                    // manual save (false) before the context closes it.
                    if (TabBaseForms.ContainsKey("M_OpenFile") && !TabBaseForms["M_OpenFile"].OnPrepareClose())
                    {
                        return;
                    }
                    AutoSaveProject(false);
                    TBContext.CloseProject();
                    ShowDesk();
                    if (ctrDesk != null && ctrDesk.HomeDesk != null)
                    {
                        // Late binding through dynamic, so LoadFileList is resolved at run time on
                        // whatever control HomeDesk holds.
                        dynamic dynamicCtrDesk = ctrDesk.HomeDesk;
                        dynamicCtrDesk.LoadFileList();
                    }
                    // Clicks btnHideHistory inside pnlViewProject when both are found. Any
                    // exception, including a null result from the BlueButton cast, is swallowed.
                    Control[] pnlViewProject = Controls.Find("pnlViewProject", true);
                    if (pnlViewProject.Length > 0)
                    {
                        try
                        {
                            Control[] btnHideHistorys = pnlViewProject[0].Controls.Find("btnHideHistory", true);
                            if (btnHideHistorys.Length > 0)
                            {
                                (btnHideHistorys[0] as BlueButton).PerformClick();
                            }
                        }
                        catch
                        {

                        }
                    }
                    return;
                case "M_SaveProj":
                    AutoSaveProject(false);
                    return;

                case "sys_update":
                    SoftUpdate(true);
                    return;

                case "M_About":
                    frmAbout algo = TBContext.GetExtType<frmAbout>();
                    algo.homeBase = this;
                    algo.ShowDialog(this);
                    return;

                //平台订单系统
                case "M_KaiP": //平台订单
                    Invoice();
                    return;

                case "M_MyOrder": //平台订单
                    // GetOrderUrl returns "" when login or certificate checks fail. The empty
                    // AssemblyName_Form then stops at the check after this switch.
                    moduleItem.AssemblyName_Form = GetOrderUrl(BasicDB.Instance.BQ_OrderUrl);
                    break;

                case "M_ToolOrder"://工具包订单
                    frmToolOrder toolOrder = TBContext.GetExtType<frmToolOrder>();
                    toolOrder.OtherOrderUrl = GetOrderUrl(BasicDB.Instance.BQ_OrderUrl);
                    toolOrder.TBContext = TBContext;
                    toolOrder.ShowDialog(this);
                    break;

                case "M_ToolOrderNew"://工具包订单 新版本 使用CEF作为默认浏览器
                    frmToolOrderNew newtoolorder = TBContext.GetExtType<frmToolOrderNew>();
                    newtoolorder.OtherOrderUrl = GetOrderUrl(BasicDB.Instance.BQ_OrderUrl);
                    newtoolorder.ToolOrderUrl = GetOrderUrl(BasicDB.Instance.BQ_ToolOrderUrl);
                    newtoolorder.TBContext = TBContext;
                    newtoolorder.ShowDialog(this);
                    break;
                default: break;
            }

            // Modules with no form target end here, including built-in actions whose URL could not
            // be built.
            if (string.IsNullOrEmpty(moduleItem.AssemblyName_Form)) return;

            object atForm = null;

            // Form creation order: a type registered in FormTypelst for the module code, then an
            // "http" address, then reflection on the assembly and class names. Activator picks the
            // constructor that matches args.
            if (TBContext.FormTypelst.ContainsKey(moduleItem.ModuleCode))
            {
                //通过公共方法找到对应实体对象
                atForm = Activator.CreateInstance(TBContext.FormTypelst[moduleItem.ModuleCode], args);
            }
            else if (moduleItem.AssemblyName_Form.StartsWith("http"))
            {
                // Only the external-browser branch uses this converted address. The TAB branch
                // passes the raw AssemblyName_Form.
                var webAddrss = new Service_LoginPro(new Dictionary<string, object>()).GetBQUrl(moduleItem.AssemblyName_Form);
                if (moduleItem.Target == AlvorioWinLib.Common.Enum.FormTarget.OutBrower)
                {
                    ComFunction.CallWebBrowserRun(webAddrss);
                    return;
                }
                else if (moduleItem.Target == AlvorioWinLib.Common.Enum.FormTarget.TAB)
                {
                    atForm = new WebBrowserForm("tab", moduleItem.AssemblyName_Form, moduleItem.ModuleName);                    
                }
                else if (moduleItem.ModuleCode == "M_OperateDoc")
                {
                    // M_OperateDoc gets the prefecture GUID and a fixed user GUID as query
                    // parameters before conversion by GetBQUrl.
                    var newwebAddrss = moduleItem.AssemblyName_Form;
                    newwebAddrss += "?prefectureguid=" + TBContext.PrefectureInfo.basic.prefectureguid + "&userguid=" + "e36a67c8-c009-4b9f-8d2a-2a71ce4d29b0";
                    newwebAddrss = new Service_LoginPro(new Dictionary<string, object>()).GetBQUrl(newwebAddrss);
                    atForm = new WebBrowserForm("tab", newwebAddrss, moduleItem.ModuleName);
                }
                else
                {
                    // Any other web target opens as a modal CEF dialog centred on this form, and
                    // no tab is created.
                    WebBrowserForm url = new WebBrowserForm("cefdialog", moduleItem.AssemblyName_Form, moduleItem.ModuleName);
                    url.TBContext = TBContext;
                    url.StartPosition = FormStartPosition.CenterParent;
                    url.ShowDialog(this);
                    return;
                }
            }
            else
            {
                //通过反射获取对应对象
                atForm = AlvorioWinLib.Common.Reflect.GetFormObject(moduleItem.AssemblyName_Form, moduleItem.FullClassName_Form, args);
            }

            //如果是业务接口，则走业务处理
            if (atForm is IRunner)
            {
                (atForm as IRunner).TBContext = TBContext;
                (atForm as IRunner).RunModule(new object[] { this, moduleItem });
                return;
            }

            //如果是 Form 则走如下逻辑
            Form f = (Form)atForm;
            // BaseForm instances get the home form, module and context before OnPrepareOpen, which
            // can cancel the opening.
            BaseForm tbf = f as BaseForm;
            if (tbf != null)
            {
                tbf.frmHomeBase = this;
                tbf.moduleItem = moduleItem;
                tbf.TBContext = TBContext;
                if (!tbf.OnPrepareOpen())
                {
                    return;
                }
            }
            switch (moduleItem.Target)
            {
                case AlvorioWinLib.Common.Enum.FormTarget.DIALOG:
                    var moduleName = moduleItem.ModuleName;
                    // The accelerator suffix is cut from dialog titles. For example, "导出(&E)"
                    // becomes "导出".
                    if (moduleName.Contains("(&"))
                    {
                        moduleName = moduleName.Substring(0, moduleName.IndexOf("(&"));
                    }
                    f.Text = moduleName;
                    f.StartPosition = FormStartPosition.CenterScreen;
                    f.ShowDialog(this);
                    break;
                case AlvorioWinLib.Common.Enum.FormTarget.MAIN:
                    // Main-panel placement needs a BaseForm and a desk. The form's panel replaces
                    // the desk content, and CurrentMainForm then holds the veto used by
                    // OnSwitchTab.
                    if (tbf == null)
                    {
                        return;
                    }
                    if (ctrDesk != null)
                    {
                        DSkinPanel mailPanel = tbf.GetMailPanel();
                        CurrentMainForm = tbf;
                        ctrDesk.DisposeHomeDesk();
                        ctrDesk.pnlMid.Controls.Add(mailPanel);
                        tbf.ShowLoad();
                    }
                    break;
                case AlvorioWinLib.Common.Enum.FormTarget.TAB:
                default:
                    // The project tab takes its caption from the open project, replacing the menu
                    // name.
                    if (moduleItem.ModuleCode == "M_OpenFile")
                    {
                        moduleItem.ModuleName = TBContext.GetOpenProjectTabName();
                    }
                    this.OpenFormInTab(f, moduleItem.ModuleCode);
                    TalreNex.Controls.MenuTabItem tabItem = base.AddMenuTabItem(moduleItem, true);
                    ResetTabSelected(tabItem, true);
                    break;
            }
        }

        /// <summary>
        /// 替换工作区的Callback
        /// </summary>
        /// <param name="addFrm">要加载的窗体</param>
        public override void ReplaceHome(Form addFrm)
        {
            // Same panel swap as the MAIN target, but CurrentMainForm is not updated, so this form
            // gets no tab-switch veto. addFrm must be a BaseForm or the cast throws.
            if (ctrDesk != null)
            {
                DSkinPanel mailPanel = ((BaseForm)addFrm).GetMailPanel();
                ctrDesk.DisposeHomeDesk();
                ctrDesk.pnlMid.Controls.Add(mailPanel);
                ((BaseForm)addFrm).ShowLoad();
            }
        }

        /// <summary>
        /// 关闭Tab页面
        /// </summary>
        public override void CloseTabPage(string moduleCode)
        {
            // Pages are looked up by module code. When no page has that key, nothing happens.
            TabPage tabPage = this.mainTabControl.TabPages[moduleCode];
            if (tabPage != null)
            {
                if (TabBaseForms.ContainsKey(moduleCode))
                {
                    // The tab's form is asked to prepare, then disposed and unregistered, before
                    // the tab is removed. A refusal keeps the tab, the form and the project open.
                    if (!TabBaseForms[moduleCode].OnPrepareClose())
                    {
                        return;
                    }
                    TabBaseForms[moduleCode].ControlDispose();
                    TabBaseForms.Remove(moduleCode);
                }
                // Closing the project tab also runs M_CloseProj. The form was already removed from
                // TabBaseForms above, so M_CloseProj does not ask it to prepare a second time.
                if (moduleCode.Equals("M_OpenFile"))
                {
                    this.OpenFormByModuleCode("M_CloseProj", null);
                }
                // The notice-settings tab opened by DoAddTab has code M_NoticeSet. Closing it
                // resets the VIP state on the login panel.
                if (moduleCode.Equals("M_NoticeSet") && loginTop != null)
                {
                    loginTop.ResetVip();
                }
                mainTabControl.TabPages.RemoveByKey(moduleCode);
                // After removal, every item is deselected and the last tab item becomes selected.
                // This needs at least one item to remain, normally the desk item from InitTab.
                foreach (var item in tabBar.Items)
                {
                    ((MenuTabItem)item).IsSelected = false;
                }

                tabBar.Items[tabBar.Items.Count - 1].IsSelected = true;
                tabBar.SetSelect((MenuTabItem)tabBar.Items[tabBar.Items.Count - 1]);
            }
        }

        /// <summary>
        /// 选项卡鼠标点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void TabItem_MouseClick(object sender, DSkin.DirectUI.DuiMouseEventArgs e)
        {
            // A refusal from the main-panel form puts the selection back on the first tab item,
            // the desk, and ignores the click.
            if (CurrentMainForm != null)
            {
                if (!CurrentMainForm.OnSwitchTab())
                {
                    ResetTabSelected((MenuTabItem)tabBar.Items[0], true);
                    return;
                }
            }

            MenuTabItem item = sender as MenuTabItem;
            ResetTabSelected(item, false);

            //启用VIP
            AlvorioWinLib.Common.Entity.EpModule moduleItem = item.Tag as AlvorioWinLib.Common.Entity.EpModule;
            // When the clicked tab's module fails the VIP/login check, that tab is closed instead
            // of shown.
            if (!CheckLoginVip(moduleItem))
            {
                this.CloseTabPageWithTabItem(moduleItem.ModuleCode);
            }
        }

        /// <summary>
        /// Shows the login form, then refreshes the panel's display of the login state.
        /// </summary>
        public override void ShowLogin()
        {
            if (loginTop != null)
            {
                loginTop.ShowLoginForm();
                loginTop.InitLogin();
            }
        }

        /// <summary>
        /// This forwarder and the next one do nothing until a login panel is present.
        /// </summary>
        public override void ShowUserEdit()
        {
            if (loginTop != null)
            {
                loginTop.ShowUserEdit();
            }
        }

        public override void ShowExchangeVIPForm()
        {
            if (loginTop != null)
            {
                loginTop.ShowExchangeVIPForm();
            }
        }

        /// <summary>
        /// 设置窗口标题价格咱
        /// </summary>
        private void SetFrmTitle()
        {
            this.Text = TBContext.BasicDB.ProjectName;
            this.panTop.BackColor = ComFunction.GetThemeConfigColor(TBContext.ThemeConfig.HomeDesk.PanTopColor, this.panTop.BackColor);
            // The border fallback reads panTop.BackColor after the previous line changed it, so
            // without a border colour the border matches the new top colour.
            this.BorderColor = ComFunction.GetThemeConfigColor(TBContext.ThemeConfig.HomeDesk.NormalBorderColor, this.panTop.BackColor);
        }

        /// <summary>
        /// 添加右上角Panel到页面上
        /// </summary>
        /// <param name="ctlLogin"></param>
        public override void LoadLoginTop(DSkinUserControl ctlLogin)
        {
            // Panels of other types are ignored and loginTop keeps its previous value.
            if (ctlLogin is HomeLoginBase)
            {
                loginTop = (HomeLoginBase)ctlLogin;
            }
        }

        /// <summary>
        /// 订单管理
        /// </summary>
        private void Invoice()
        {
            //打开用户管理的管理界面
            if (string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserGuid) && !BasicDB.Instance.AdvancedLoginType.Equals("0"))
            {
                //显示弹出登录窗口
                if (loginTop != null)
                {
                    loginTop.ShowLoginForm();
                    loginTop.InitLogin();
                }

                if (string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserGuid))
                {
                    MsgBox.ShowInformation("请先登录用户！");
                    return;
                }
            }

            string type = "cefdialog";

            string invoiceInfo = BasicDB.Instance.BQ_OrderUrl;
            if (!BasicDB.Instance.AdvancedLoginType.Equals("0"))
            {
                string productGuid = BasicDB.Instance.BQ_ProductGuid;

                // An empty order URL marks this form's DialogResult as Cancel and stops.
                if (string.IsNullOrEmpty(invoiceInfo))
                {
                    MsgBox.ShowError("系统参数配置异常!");
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    return;
                }
                // The separator keeps the query valid. A base B without "?" becomes "B?", then
                // "B?&productguid=P&dognum=D" when both values are present.
                if (invoiceInfo.Contains("?"))
                {
                    invoiceInfo += "&";
                }
                else
                {
                    invoiceInfo += "?";
                }

                // productguid is added only when the URL does not already carry it, compared
                // case-insensitively.
                if (!string.IsNullOrEmpty(productGuid) && !invoiceInfo.ToLower().Contains("productguid="))
                {
                    invoiceInfo += "&productguid=" + productGuid;
                }
                if (!string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.CertDogNum))
                {
                    invoiceInfo += "&dognum=" + AdvanceTBGlobalInfo.gUser.CertDogNum;
                }

                invoiceInfo = new Service_LoginPro(new Dictionary<string, object>()).GetBQUrl(invoiceInfo);
            }
            else
            {
                // Login type "0" uses the certificate instead. The browser type depends on
                // IsHLJCA, and "?dognum=" is appended directly, with the unit name URL-encoded.
                type = TBContext.LoginManage.IsHLJCA() ? "webbrowser" : "cefdialog";
                string certSN = TBContext.CAContext.GetCertSN();
                if (!string.IsNullOrEmpty(certSN))
                {
                    invoiceInfo += "?dognum=" + certSN;
                    var unitName = TBContext.CAContext.CertUnitName;
                    if (!string.IsNullOrEmpty(unitName))
                    {
                        var unitName1 = HttpUtility.UrlEncode(unitName);
                        invoiceInfo += "&danweiname=" + unitName1;
                    }

                }
                else
                {
                    MsgBox.ShowInformation("请检查是否插入有效锁！");
                    return;
                }
            }

            // The mask covers the main window while the modal order page is open. Activate brings
            // focus back before the mask is removed.
            ShowMaskLayer();
            WebBrowserForm invwf = new WebBrowserForm(type, invoiceInfo, "我的订单");
            invwf.TBContext = TBContext;
            invwf.Size = new Size(1100, 800);
            invwf.ShowDialog(this);
            this.Activate();
            HideMaskLayer();

        }

        /// <summary>
        /// Same login, query and certificate rules as Invoice, with prefectureguid added. It
        /// returns "" on every failure, which OpenCustomForm treats as stop.
        /// </summary>
        private string GetOrderUrl(string orderUrl)
        {
            //打开用户管理的管理界面
            if (string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserGuid) && !BasicDB.Instance.AdvancedLoginType.Equals("0"))
            {
                //显示弹出登录窗口
                if (loginTop != null)
                {
                    loginTop.ShowLoginForm();
                    loginTop.InitLogin();
                }

                if (string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserGuid))
                {
                    MsgBox.ShowInformation("请先登录用户！");
                    return "";
                }
            }

            string invoiceInfo = orderUrl;
            if (!BasicDB.Instance.AdvancedLoginType.Equals("0"))
            {
                string productGuid = BasicDB.Instance.BQ_ProductGuid;

                if (string.IsNullOrEmpty(invoiceInfo))
                {
                    MsgBox.ShowError("系统参数配置异常!");
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    return "";
                }
                if (invoiceInfo.Contains("?"))
                {
                    invoiceInfo += "&";
                }
                else
                {
                    invoiceInfo += "?";
                }

                if (!string.IsNullOrEmpty(productGuid) && !invoiceInfo.ToLower().Contains("productguid="))
                {
                    invoiceInfo += "&productguid=" + productGuid;
                }
                if (!string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.CertDogNum))
                {
                    invoiceInfo += "&dognum=" + AdvanceTBGlobalInfo.gUser.CertDogNum;
                }

                //传入标段主键
                if (!string.IsNullOrEmpty(TBContext.BasicDB.ZhQ_Guid))
                {
                    invoiceInfo += "&prefectureguid=" + TBContext.BasicDB.ZhQ_Guid;
                }

                invoiceInfo = new Service_LoginPro(new Dictionary<string, object>()).GetBQUrl(invoiceInfo);
            }
            else
            {
                string certSN = TBContext.CAContext.GetCertSN();
                if (!string.IsNullOrEmpty(certSN))
                {
                    invoiceInfo += "?dognum=" + certSN;
                    var unitName = TBContext.CAContext.CertUnitName;
                    if (!string.IsNullOrEmpty(unitName))
                    {
                        var unitName1 = HttpUtility.UrlEncode(unitName);
                        invoiceInfo += "&danweiname=" + unitName1;
                    }

                }
                else
                {
                    MsgBox.ShowInformation("请检查是否插入有效锁！");
                    return "";
                }
            }

            return invoiceInfo;
        }

        #region Update 升级

        protected override void SoftUpdate(bool ShowDialog)
        {
            try
            {               
                // Runs the "normal" update for the context's area with this form as owner. Any
                // exception is shown as a message and not passed on.
                new UpdateThread().SoftUpdate("normal", TBContext.Area, this);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex.Message);
            }

        }

        #endregion


        /// <summary>
        /// 初始化进度条
        /// </summary>
        /// <param name="e"></param>
        private void TBContext_InitProcessBar(ProcessEventArgs e)
        {
            // Invoke runs the handler on the UI thread and blocks the calling thread until it
            // finishes, so every window below is created on the UI thread.
            if (this.InvokeRequired)
            {
                TBContext.ProcessHandler d = new TBContext.ProcessHandler(this.TBContext_InitProcessBar);
                this.Invoke(d, new object[] { e });
            }
            else
            {
                // Set before the branches because some branches change it again. DoProcess and
                // ProcessEnd read it later.
                currentShowType = e.PorcessSowType;
                if (e.PorcessSowType == ProcessEventArgs.SowType.TipProccess)
                {
                    // While a state window is open, a tip request that carries a finish state is
                    // redirected to that window instead of opening a progress bar.
                    if (processState != null && e.FinshState != null)
                    {
                        currentShowType = ProcessEventArgs.SowType.showFinshState;
                        return;
                    }
                    IsBusy = true;
                    // Opening a new bar closes any bar of the same field first, so only one
                    // processfrm exists at a time.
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
                    processfrm.Show(this);
                    // The main window stays disabled until ProcessEnd closes the bar. Only
                    // showStep leaves it enabled and uses the mask layer instead.
                    this.Enabled = false;
                }
                else if (e.PorcessSowType == ProcessEventArgs.SowType.ShowPercent)
                {
                    IsBusy = true;
                    if (processfrm != null)
                    {
                        processfrm.Close();
                        processfrm = null;
                    }
                    processfrm = new frmProcess();
                    processfrm.themeType = TBContext.BasicDB.ThemeType;
                    processfrm.Title = e.Message;
                    processfrm.TopMost = true;
                    processfrm.ShowInTaskbar = false;
                    processfrm.StartPosition = FormStartPosition.CenterScreen;

                    // Marquee style ignores minimum, maximum and current values, so DoProcess only
                    // updates the message for this kind.
                    processfrm.Style = ProgressBarStyle.Marquee;
                    processfrm.Show();
                    this.Enabled = false;
                }
                else if (e.PorcessSowType == ProcessEventArgs.SowType.showFinshState)
                {
                    IsBusy = true;
                    processState = new ProcessState();
                    processState.themeType = TBContext.BasicDB.ThemeType;
                    processState.Title = e.Message;
                    processState.FinshState = e.FinshState;
                    processState.Show(this);
                    this.Enabled = false;
                }
                else if (e.PorcessSowType == ProcessEventArgs.SowType.TopTipAndProccess)
                {
                    IsBusy = true;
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
                }
                else if (e.PorcessSowType == ProcessEventArgs.SowType.Indicate)
                {
                    IsBusy = true;
                    if (processIndicator != null)
                    {
                        processIndicator.Close();
                        processIndicator = null;
                    }
                    processIndicator = new frmProcessIndicator();
                    processIndicator.Message = e.Message;
                    processIndicator.ParentFrm = this;
                    processIndicator.Show();
                    this.Enabled = false;
                }
                else if (e.PorcessSowType == ProcessEventArgs.SowType.showStep)
                {
                    // Step windows are used only when weakened-function type "7" exists. Otherwise
                    // the kind becomes None and later updates and end events are ignored.
                    if (!TBContext.BasicDB.ExistsWeakenedFunctionType("7"))
                    {
                        currentShowType = ProcessEventArgs.SowType.None;
                        return;
                    }

                    IsBusy = true;
                    if (processStep != null)
                    {
                        processStep.Close();
                        processStep = null;
                    }
                    ShowMaskLayer();
                    processStep = new frmProcessStep();
                    processStep.frmHomeBase = this;
                    processStep.TopMost = true;
                    processStep.Title = e.Message;
                    processStep.Message = e.BatchMessage;
                    processStep.Show();
                }
            }
        }

        /// <summary>
        /// 执行过程中的事件
        /// </summary>
        /// <param name="e"></param>
        private void TBContext_DoProcess(ProcessEventArgs e)
        {
            // Processes pending messages on the calling thread before each update, so a UI-thread
            // loop that reports progress still repaints.
            Application.DoEvents();
            if (this.InvokeRequired)
            {
                TBContext.ProcessHandler d = new TBContext.ProcessHandler(this.TBContext_DoProcess);
                this.Invoke(d, new object[] { e });
            }
            else
            {
                if (currentShowType == ProcessEventArgs.SowType.TipProccess)
                {
                    IsBusy = true;
                    if (processfrm != null)
                    {
                        // The first report (value 0) fills an empty title from the message.
                        if (e.CurrentVal == 0 && string.IsNullOrEmpty(processfrm.Title))
                        {
                            processfrm.Title = e.Message;
                        }
                        processfrm.Message = e.Message;
                        processfrm.BatchMessage = e.BatchMessage;
                        processfrm.CurrentValue = e.CurrentVal;
                    }
                }
                else if (currentShowType == ProcessEventArgs.SowType.ShowPercent)
                {
                    IsBusy = true;
                    if (processfrm != null)
                    {
                        processfrm.Message = e.Message;
                    }
                }
                else if (currentShowType == ProcessEventArgs.SowType.showFinshState)
                {
                    IsBusy = true;
                    if (processState != null)
                    {
                        // Steps equal to AuthErrorSerch bring the state window to the top, and
                        // AuthErrorSerchClose releases it.
                        if (e.CurrentStep == Convert.ToInt32(TBContext.FinshState.AuthErrorSerch))
                        {
                            processState.TopMost = true;
                        }
                        if (e.CurrentStep == Convert.ToInt32(TBContext.FinshState.AuthErrorSerchClose))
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
                else if (currentShowType == ProcessEventArgs.SowType.TopTipAndProccess)
                {
                    IsBusy = true;
                    if (processfrm != null)
                    {
                        if (e.CurrentVal == 0 && string.IsNullOrEmpty(processfrm.Title))
                        {
                            processfrm.Title = e.Message;
                        }
                        processfrm.Message = e.Message;
                        processfrm.BatchMessage = e.BatchMessage;
                        processfrm.CurrentValue = e.CurrentVal;
                    }
                }
                else if (currentShowType == ProcessEventArgs.SowType.Indicate)
                {
                    IsBusy = true;
                    if (processIndicator != null)
                    {
                        processIndicator.Message = e.Message;
                    }
                }
                else if (currentShowType == ProcessEventArgs.SowType.showStep)
                {
                    IsBusy = true;
                    if (processStep != null)
                    {
                        processStep.Message = e.Message;
                        processStep.Process();
                    }
                }
            }

        }

        public string ReplaceRegSymbol(string prjName)
        {
            // Backslash is escaped first, so the backslashes added for later symbols are not
            // doubled. For example, "a+b(1)" becomes "a\+b\(1\)". Characters not in the list, such
            // as "." and "|", pass through unchanged.
            string[] regexStrArray = new string[] { @"\", "+", "*", "?", "[", "]", "^", "$", "{", "}", "(", ")" };

            foreach (string s in regexStrArray)
            {
                prjName = prjName.Replace(s, @"\" + s);
            }
            return prjName;
        }

        private void TBContext_ProcessEnd(ProcessEventArgs e)
        {
            if (this.InvokeRequired)
            {
                TBContext.ProcessHandler d = new TBContext.ProcessHandler(this.TBContext_ProcessEnd);
                this.Invoke(d, new object[] { e });
            }
            else
            {
                // Each kind closes its own window. The main window is re-enabled only if that
                // window existed, and a None kind leaves IsBusy unchanged.
                if (currentShowType == ProcessEventArgs.SowType.TipProccess)
                {
                    IsBusy = false;
                    if (processfrm != null)
                    {
                        processfrm.Close();
                        processfrm = null;
                        this.Enabled = true;
                    }
                }
                else if (currentShowType == ProcessEventArgs.SowType.ShowPercent)
                {
                    IsBusy = false;
                    if (processfrm != null)
                    {
                        processfrm.Close();
                        processfrm = null;
                        this.Enabled = true;
                    }
                }
                else if (currentShowType == ProcessEventArgs.SowType.showFinshState)
                {
                    IsBusy = false;
                    if (processState != null)
                    {
                        processState.Close();
                        processState = null;
                        this.Enabled = true;
                    }
                }
                else if (currentShowType == ProcessEventArgs.SowType.TopTipAndProccess)
                {
                    IsBusy = false;
                    if (processfrm != null)
                    {
                        processfrm.Close();
                        processfrm = null;
                        this.Enabled = true;
                    }
                }

                else if (currentShowType == ProcessEventArgs.SowType.Indicate)
                {
                    IsBusy = false;
                    if (processIndicator != null)
                    {
                        processIndicator.Close();
                        processIndicator = null;
                        this.Enabled = true;
                    }
                }
                else if (currentShowType == ProcessEventArgs.SowType.showStep)
                {
                    IsBusy = false;
                    if (processStep != null)
                    {
                        processStep.Close();
                        processStep = null;
                        // Step windows were opened with the mask layer, so the mask is hidden here
                        // instead of re-enabling the form.
                        HideMaskLayer();
                    }
                }
            }
        }

        /// <summary>
        /// 自动存档项目
        /// </summary>
        /// <param name="isAutoSave">是自动保存还是另存为，调置带时间戳</param>
        public override void AutoSaveProject(object isAutoSave)
        {
            // Saving needs project info, a file path and a current project. Otherwise the method
            // returns before the try, so no end event is fired.
            if (TBContext.ProjectFileInfo == null) return;
            if (string.IsNullOrEmpty(TBContext.ProjectFilePathName)) return;
            // isAutoSave must be a boxed bool, and null would throw at this unboxing. Timer-driven
            // saves are skipped while busy, while manual saves still run.
            if ((bool)isAutoSave && IsBusy)
            {
                return;
            }
            if (TBContext.ProjectFileInfo.CurrentProject == null)
            {
                return;
            }
            try
            {
                IsBusy = true;

                // The flag is reset in finally whatever the outcome.
                TBContext.ProjectFileInfo.IsAutoSaveProject = (bool)isAutoSave;
                string filePathName = TBContext.ProjectFilePathName;
                DirectoryOpi.Exists(Path.GetDirectoryName(filePathName), true);

                //实际需要保存的文件
                string type = "自动保存工程";
                string autoSavePath = ResourceCulture.GetAutoSavePath();
                DirectoryOpi.Exists(autoSavePath, true);
                // Backups are named from the project name plus a two-digit slot. For example, name
                // "P", slot 3 and extension ".beps" give "P[03].beps" in the autosave folder.
                string autoSaveFileName = autoSavePath + "\\" + TBContext.ProjectFileInfo.ProjectName;
                string extendName = TBContext.BasicDB.ExtendFileName; //".beps";

                TBContext.SaveProject((bool)isAutoSave);

                // The init event carries SowType.None, which matches no branch in
                // TBContext_InitProcessBar, so no window appears. FireProcessEnd in finally ends
                // it.
                TBContext.FireInitProcessBar(type, 0, 100, ProcessEventArgs.SowType.None, false, "", null);

                //若已经另存为或备份了则不需要再过这里
                if (!File.Exists(filePathName))
                {
                    return;
                }
                int i;
                int intAutoSaveNum = 10; //自动备份的数量默认为10个
                if (!String.IsNullOrEmpty(TBContext.BasicDB.AutoSaveNum))
                {
                    // AutoSaveNum comes from configuration. Convert.ToInt32 throws on non-numeric
                    // text, and the catch below then ends the save, shown if manual. A value of 0 or less
                    // skips the loop, so i stays 1 and the rotation branch runs.
                    intAutoSaveNum = Convert.ToInt32(TBContext.BasicDB.AutoSaveNum);
                }
                // Finds the first free slot. With 10 slots and [01] to [03] present, the loop
                // stops at i = 4 and the copy goes to [04].
                for (i = 1; i <= intAutoSaveNum; i++)
                {
                    string fileNum = GetFileNum(i);

                    if (!File.Exists(autoSaveFileName + fileNum + extendName))
                    {
                        break;
                    }
                }
                string strpad = GetFileNum(i);
                if (i <= intAutoSaveNum)
                {
                    //文件不存在备份则直接写入对应文件里
                    if (File.Exists(filePathName))
                    {
                        File.Copy(filePathName, autoSaveFileName + strpad + extendName);
                    }
                }
                else
                {
                    //需要先修改文件属性并删除第一个文件
                    string delfile = autoSaveFileName + "[0" + 1 + "]" + extendName; ;
                    ComFunction.SetFileAttributes(delfile);
                    File.Delete(delfile);

                    //自动备份从第2个开始往前顶一个序号
                    for (int j = 2; j <= intAutoSaveNum; j++)
                    {
                        string padj = GetFileNum(j);
                        string fileNum = GetFileNum(j - 1);
                        if (File.Exists(autoSaveFileName + "" + padj + extendName))
                        {
                            File.Move(autoSaveFileName + "" + padj + extendName, autoSaveFileName + "" + fileNum + extendName);
                        }
                    }
                    // The last slot is padded the same way GetFileNum pads numbers.
                    if (intAutoSaveNum < 10)
                    {
                        strpad = String.Format("[0{0}]", intAutoSaveNum);
                    }
                    else
                    {
                        strpad = String.Format("[{0}]", intAutoSaveNum);
                    }
                    if (File.Exists(filePathName))
                    {
                        File.Copy(filePathName, autoSaveFileName + strpad + extendName);
                    }
                }

                //是否提示自动保存开关
                if (isAutoSave != null && (bool)isAutoSave)
                {
                    if (String.IsNullOrEmpty(AutoSaveNotice))
                    {
                        AutoSaveNotice = TorveRex.Bizlogic.Common.ResourceCulture.GetAutoSaveNotice().ToString();
                    }
                    if (AutoSaveNotice.ToLower() == "true")
                    {
                        PopFrm(this);
                    }
                }
            }
            catch (Exception ex)
            {
                // Manual saves report the error. Automatic saves fail silently.
                if (!(bool)isAutoSave)
                {
                    MsgBox.ShowError("工程保存失败：" + ex.Message);
                }
                return;
            }
            finally
            {
                TBContext.ProjectFileInfo.IsAutoSaveProject = false;
                IsBusy = false;
                TBContext.FireProcessEnd();
            }
        }

        /// <summary>
        /// Pads to two digits inside brackets. For example, 3 gives "[03]" and 12 gives "[12]".
        /// </summary>
        private string GetFileNum(int num)
        {
            if (num >= 10)
            {
                return String.Format("[{0}]", num);
            }
            else
            {
                return String.Format("[0{0}]", num);
            }
        }

        private delegate void PopFrmDlg(Control frm);

        /// <summary>
        /// Marshals to the UI thread, then shows BackScrollForm with this form as its home. frmhome
        /// becomes null if the control is not an EpHomeBase.
        /// </summary>
        private async void PopFrm(Control mainfrm)
        {
            if (this.InvokeRequired)
            {
                PopFrmDlg pop = new PopFrmDlg(PopFrm);
                this.Invoke(pop, new Object[] { mainfrm });
            }
            else
            {
                BackScrollForm bsf = new BackScrollForm();
                bsf.frmhome = mainfrm as AlvorioWinLib.Common.BaseForm.EpHomeBase;
                bsf.ScrollShow();
            }
        }

        /// <summary>
        /// 显示遮罩层
        /// </summary>
        public override void ShowMaskLayer()
        {
            // Does nothing when a mask already exists, so paired Show and Hide calls do not stack
            // windows.
            if (maskLayer == null)
            {
                maskLayer = new frmProcessIndicator();
                maskLayer.ParentFrm = this;
                maskLayer.HideProcess = true;
                maskLayer.Show();
            }
        }

        /// <summary>
        /// 显示遮罩层 - 带 loading 的
        /// </summary>
        /// <param name="HideProcess">是否隐藏转圈圈</param>
        /// <param name="Message">文字描述</param>
        public override void ShowLoadingMaskLayer(bool HideProcess = false, string Message = "")
        {
            // When a mask already exists, HideProcess and Message are ignored and the existing
            // mask stays as it is.
            if (maskLayer == null)
            {
                maskLayer = new frmProcessIndicator();
                maskLayer.ParentFrm = this;
                maskLayer.HideProcess = HideProcess;
                maskLayer.Message = Message;
                maskLayer.Show();
            }
        }

        /// <summary>
        /// 隐藏遮罩层
        /// </summary>
        public override void HideMaskLayer()
        {
            if (maskLayer != null)
            {
                maskLayer.Close();
                maskLayer = null;
            }
        }

        private async void TBContext_ShowTopPopMessageHandler(object sender, EventArgs e)
        {
            FrmTopPop p = new FrmTopPop(sender.ToString());
            // Centres the popup horizontally over the form plus 10 px, 20 px below the top. For
            // example, form X = 100, width 1280 and popup width 400 give X = 100 + 440 + 10 = 550.
            p.location = new Point(this.Location.X + (this.Width - p.ClientSize.Width) / 2 + 10, this.Location.Y + 20);
            p.Show(this);
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void frmTabHomeBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A busy form cannot close, so a running save or progress window is never cut off.
            if (IsBusy)
            {
                MsgBox.ShowInformation("系统正忙,请稍后再试！");
                e.Cancel = true;
                return;
            }
            // Exit through WM_USERDETECTION skips both the question and SaveProjectBeforeExit.
            if (ReceiveParm == WM_USERDETECTION)
            {
                //被控助手关闭，不弹窗
                return;
            }

            if (!MsgBox.ShowQuestionOKCancel("确认退出本系统吗？"))
            {
                e.Cancel = true;
                return;
            }

            //备份工程
            this.SaveProjectBeforeExit();
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // The base handler runs first, and the checks below only add behaviour after it.
            base.WndProc(ref m);
            if (m.Msg == WM_DEVICECHANGE)
            {
                // Any device arrival or removal is passed on as a USB key change.
                TBContext.fireUSBKeyChanged();
            }

            if (m.Msg == WM_FILE_VIEW)
            {
                // The WM_COPYDATA payload is copied out of LParam, and lpData holds the requested
                // file path.
                Program.COPYDATASTRUCT cdata = new Program.COPYDATASTRUCT();
                Type t = cdata.GetType();
                cdata = (Program.COPYDATASTRUCT)m.GetLParam(t);
                var filePath = cdata.lpData;
                if (!string.IsNullOrEmpty(filePath))
                {
                    TorveRex.Bizlogic.Golobal.Log.Info("收到查看文件请求：" + filePath);
                    // BeginInvoke queues the work, so WndProc returns to the sender before the
                    // viewer opens.
                    this.BeginInvoke(new Action(() =>
                    {
                        // An open viewer tab is reused. Otherwise the M_ViewTool module is opened
                        // with the path, and nothing happens when no such module exists.
                        if (TabBaseForms.ContainsKey("M_ViewTool"))
                        {
                            (TabBaseForms["M_ViewTool"] as FileViewHistoryForm)?.OpenFileInView(filePath);
                        }
                        else
                        {
                            var module = new List<AlvorioWinLib.Common.Entity.EpModule>(from mod in TBContext.AllModuleList where mod.ModuleCode == "M_ViewTool" select mod);
                            if (module.Count > 0)
                            {
                                OpenCustomForm(module[0], new object[] { filePath });
                            }
                        }
                    }));
                }
            }

            //收到反调试标记，窗体关闭，退出系统
            if (m.Msg == WM_USERDETECTION)
            {
                // Recorded before Exit so FormClosing skips its prompts. Application.Exit still
                // raises FormClosing, so a busy form cancels the exit.
                this.ReceiveParm = WM_USERDETECTION;
                TorveRex.Bizlogic.Golobal.Log.Info("收到远航证书助手消息关闭窗体。");
                Application.DoEvents();
                Application.Exit();
            }
        }

        // 控制出口处理
        private void SaveProjectBeforeExit()
        {
            // The end-time log is best effort, and an error there never stops the exit.
            try
            {
                //记录结束时间
                new TorveRex.Bizlogic.Helper.AccessLogHelper().AddToolLog("EndTime", DateTime.Now.ToString());
            }
            catch { }

            try
            {
                // Every tab form is told to prepare for closing, but the return values are not
                // checked, so no tab can cancel the exit here.
                this.Enabled = false;
                foreach (var item in TabBaseForms)
                {
                    item.Value.OnPrepareClose();
                }
                // When the final save fails, the temporary and cache folders are left in place.
                if (!TBContext.SaveProject(false)) return;

                TBContext.ProjectFileInfo.TruncateTempPath();//删除临时文件夹用到的文件

                //Clear TEMP Path
                DirectoryOpi.TruncateDirPath(TBContext.TempPath);

                // CEF 专用缓存目录定期清理
                if (TBContext.IsNeedClearCefCache)
                {
                    DirectoryOpi.TruncateDirPath(TBContext.CefCachePath);
                }
            }
            catch
            {
            }
        }

        protected override void ExitApplication()
        {
            // Detaches the base FormClosed handler before exiting. With CEF initialized the
            // process is killed instead of using the normal exit path.
            this.FormClosed -= this.frmTabHomeBase_FormClosed;
            if (TBContext.IsInitCef)
            {
                Process.GetCurrentProcess().Kill();
            }
            else
            {
                base.ExitApplication();
            }
        }

        #region 反调试

        public uint handle_service_msg(uint message, nuint wparam, nuint lparam)
        {
            // Only message 258 acts: it is logged and Close is called, which still passes through
            // FormClosing. Every message returns 0.
            switch (message)
            {
                case 257: // 安全服务退出时的信息
                    break;
                // 通知软件关闭退出
                case 258: // 反调试检测到异常
                    TorveRex.Bizlogic.Golobal.Log.Info("系统检测到反调试异常，退出软件！");
                    this.Close();
                    break;
                default:
                    break;
            }
            return 0;
        }

        public delegate void OpenFormInTabDel(Form _f, string menuTag);

        private delegate void SetMessageFormCallBack(string text);

        public void SetMessageForm(string msg)
        {
            // Marshals to the UI thread, then shows the message as a modal dialog owned by this
            // form.
            if (this.InvokeRequired)
            {
                SetMessageFormCallBack d = new SetMessageFormCallBack(SetMessageForm);
                this.Invoke(d, new object[] { msg });
            }
            else
            {
                AlvorioWinLib.Common.MessageForm mf = new AlvorioWinLib.Common.MessageForm(msg, 2, null, "提示", "", "", 0, 0);
                mf.ShowDialog(this);
            }
        }

        #endregion

        public bool ReadLockInfo()
        {
            // Success needs two calls to return 0: GetDWName, then GetNum. Any non-zero code is
            // logged and gives false.
            TorveRex.Bizlogic.Sense5.GetSense5Key(ckFun);
            uint lRslt = TorveRex.Bizlogic.Sense5.GetDWName(ref lockDWName);
            //自动升级过来的软件，没有dwname信息
            if (lRslt == 0)
            {
                lRslt = TorveRex.Bizlogic.Sense5.GetNum(ref lockShellNo, ref lockLocNo);
                if (lRslt != 0)
                {
                    TorveRex.Bizlogic.Golobal.Log.Info("首页读取5代锁单位名称异常，返回错误代码:" + lRslt);
                    return false;
                }
            }
            else
            {
                TorveRex.Bizlogic.Golobal.Log.Info("首页读取5代锁单位名称异常，返回错误代码:" + lRslt);
                return false;
            }
            return true;
        }

        public Bizlogic.ReadDog5NewResult GetLockYXQByZy(string zy)
        {
            // zy must be a decimal number that fits in a uint, or Convert throws. A result of 0
            // means the rights are valid, and only then are the start and end dates filled.
            uint id = Convert.ToUInt32(zy);
            TorveRex.Bizlogic.ReadDog5NewResult r = new TorveRex.Bizlogic.ReadDog5NewResult();
            string sLYDate = "";
            string sLYzDate = "";
            string sLastError = "";
            uint nlastright = TorveRex.Bizlogic.Sense5.IsVipDateOk(id, ref sLYDate, ref sLYzDate, ref sLastError);
            // 检测dog是否存在可用权限
            if (nlastright == 0)
            {
                r.startDate = sLYDate;
                r.endDate = sLYzDate;
                r.IfReadSuccess = true;
            }
            else
            {
                r.IfReadSuccess = false;
                r.ErrorMsg = sLastError;
            }
            return r;
        }

        public override bool CheckUserType(AlvorioWinLib.Common.Entity.LoginParams loginParams)
        {
            // With a login panel, the panel decides. Without one, the answer is always false, and
            // a network hint is shown only for the new tool when offline.
            if (loginTop != null)
            {
                return loginTop.CanUseVip(loginParams);
            }
            else
            {
                if (TBContext.IsNewBQTool && !ComFunction.IsNetConnectOrNoPlatform())
                {
                    // The wording depends on whether platform info was ever loaded: without it the
                    // user is told to restart after reconnecting.
                    if ((TorveRex.Bizlogic.@global.TBContext.Instance.PrefecturePlatformInfo == null || TorveRex.Bizlogic.@global.TBContext.Instance.PrefecturePlatformInfo.platformguid == null))
                    {
                        MsgBox.ShowInformation("该功能需确认联网后才能使用，请确认网络后重新启动。");
                    }
                    else
                    {
                        MsgBox.ShowInformation("该功能需确认联网后才能使用，请确认网络。");
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Same rules as the overload above, passing the calling form to the panel.
        /// </summary>
        public override bool CheckUserType(AlvorioWinLib.Common.Entity.LoginParams loginParams, Form form)
        {
            if (loginTop != null)
            {
                return loginTop.CanUseVip(loginParams, form);
            }
            else
            {
                if (TBContext.IsNewBQTool && !ComFunction.IsNetConnectOrNoPlatform())
                {
                    if ((TorveRex.Bizlogic.@global.TBContext.Instance.PrefecturePlatformInfo == null || TorveRex.Bizlogic.@global.TBContext.Instance.PrefecturePlatformInfo.platformguid == null))
                    {
                        MsgBox.ShowInformation("该功能需确认联网后才能使用，请确认网络后重新启动。");
                    }
                    else
                    {
                        MsgBox.ShowInformation("该功能需确认联网后才能使用，请确认网络。");
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// 点击菜单时启用VIP
        /// </summary>
        /// <param name="moduleItem"></param>
        /// <returns></returns>
        public bool CheckLoginVip(AlvorioWinLib.Common.Entity.EpModule moduleItem)
        {
            // 标书检查 - 自动重载标校文件、修改
            if (moduleItem.RelateCode == "QB_001_BASIC" && ModuleHelper.GetAdvertisingStatus("标书检查开屏页"))
            {
                return true;
            }

            //2020年12月15日---新权限屏蔽截取图片
            if (moduleItem.RelateCode == "GJ_008_BASIC" || moduleItem.RelateCode == "GJ_007_BASIC")
            {
                return true;
            }

            // VIP modules, and beta modules under the new VIP system, go through CheckUserType
            // with the module's effective type and application GUID.
            if (moduleItem.IfVIP
                || (BasicDB.Instance.IfNewVIPSystem && moduleItem.IsBeta))
            {
                AlvorioWinLib.Common.Entity.LoginParams loginParams = new AlvorioWinLib.Common.Entity.LoginParams();
                loginParams.IsOpenForm = true;
                loginParams.EffectiveType = moduleItem.EffectiveType;
                loginParams.ApplicationGuid = moduleItem.applicationGuid;
                if (!CheckUserType(loginParams))
                {
                    return false;
                }
            }
            //其它只需要登录的情况
            else if (moduleItem.NeedLogin && !AdvanceTBGlobalInfo.gUser.IsLogin && loginTop != null)
            {
                loginTop.ShowLoginForm();
                if (!AdvanceTBGlobalInfo.gUser.IsLogin)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 多线程卸载标准版程序
        /// </summary>
        public void UninstallPro()
        {
            // Runs uninst.exe from the install root found under LightCompareRegName. It stops
            // quietly when the name or root is empty or the file is absent. It runs on the thread
            // started by StartLoginHandle.
            if (string.IsNullOrEmpty(BasicDB.Instance.LightCompareRegName))
            {
                return;
            }

            string lightPath = new ComFunction().GetInstallRoot(BasicDB.Instance.LightCompareRegName);
            if (string.IsNullOrEmpty(lightPath))
            {
                return;
            }
            lightPath += "uninst.exe";
            if (File.Exists(lightPath))
            {
                new ComFunction().RunInstallMSI(lightPath);
            }
        }

        /// <summary>
        /// 退出当前账户
        /// </summary>
        public override void DoLogout()
        {
            // Message type 4 is answered with DialogResult.Yes, and any other answer leaves the
            // session unchanged.
            AlvorioWinLib.Common.MessageForm mmf = new AlvorioWinLib.Common.MessageForm("确认退出当前账号吗？", 4, null, "提示", "", "", 0, 0);
            if (mmf.ShowDialog(this) == DialogResult.Yes)
            {
                //为当前电话复制内存
                string copyphone = AdvanceTBGlobalInfo.gUser.Phone;
                string useruid = AdvanceTBGlobalInfo.gUser.UserGuid;
                string errMsg = "";
                // Only a successful server logout resets the panel and the ini values. The phone
                // is kept under Login/IP, while password, remember and auto-login flags are
                // cleared.
                if (ProLoginHelper.UserLogout(useruid, ref errMsg))
                {
                    try
                    {
                        if (loginTop != null)
                        {
                            loginTop.InitLogin();
                            loginTop.AfterLogout();
                        }
                        //清空密码信息
                        RWIniHelper.WriteValue("Login", "IP", copyphone, path);
                        RWIniHelper.WriteValue("Login", "Passwd", "", path);
                        RWIniHelper.WriteValue("Login", "Jzmm", "false", path);
                        RWIniHelper.WriteValue("Login", "Zddl", "false", path);
                        CacheUserHelper.ClearCacheUser();
                        RWIniHelper.WriteValue("Login2", "UserInfo", "", path);
                    }
                    catch (Exception)
                    {
                    }
                }

                // The notice image is refreshed after a confirmed logout even when the server call
                // failed.
                BindNoticeImg();
            }
        }

        public override void ShowBuyVip()
        {
            if (loginTop != null)
            {
                // Without a bid section or area, both arguments are passed as empty strings.
                loginTop.ShowVipForm(AdvanceTBGlobalInfo.gUser.UserGuid, "", "");
            }
        }

        public override void ShowBuyVip(string BiaoDuanBH, string AreaCode)
        {
            if (loginTop != null)
            {
                loginTop.ShowVipForm(AdvanceTBGlobalInfo.gUser.UserGuid, BiaoDuanBH, AreaCode);
            }
        }

        public override void BtnNotice_Click(object sender, EventArgs e)
        {
            // A user who is not logged in is shown the login form first. The notice page opens
            // only if the user is logged in afterwards.
            if (AdvanceTBGlobalInfo.gUser == null || !AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                ShowLogin();
            }
            //消息记录
            ModuleHelper.AddFunsLogByCode(TBContext, "PT_009_BASIC");
            if (AdvanceTBGlobalInfo.gUser != null && AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                String noticeurl = TBContext.BasicDB.BQ_Url + "/bqdesktop/remind/layer/message.html?productcode=" +
                    TBContext.BasicDB.BQ_ProductGuid;
                // The query carries prefecture, platform and VIP state. IsVip is concatenated as
                // text, for example "&isvip=True".
                noticeurl += "&prefectureguid=" + TBContext.PrefectureInfo.basic.prefectureguid +
                    "&platformguid=" + TBContext.PrefecturePlatformInfo.platformguid +
                    "&isvip=" + AdvanceTBGlobalInfo.gUser.IsVip
                    ;
                noticeurl = new Service_LoginPro(new Dictionary<string, object>()).GetBQUrl(noticeurl);
                web = new WebBrowserForm("cefWithJs", noticeurl, "消息提醒");

                JsEvents js = new JsEvents();
                js.TBContext = TBContext;
                js.DoAddTab += DoAddTab;
                js.DoOpenForm += Js_DoOpenForm;
                web.JsEvents = js;
                web.Size = new Size(1000, 700);
                // Any close result other than None refreshes the notice image, including the OK
                // set by DoAddTab.
                if (web.ShowDialog(this) != DialogResult.None)
                {
                    BindNoticeImg();
                }
            }
        }

        private void Js_DoOpenForm(object sender, EventArgs e)
        {
            // The detail window runs on its own STA thread, the apartment that COM-based browser
            // controls require. The sender is the URL text.
            Thread t = new Thread(OpenNoticeDetail);
            t.ApartmentState = ApartmentState.STA;
            t.Start(sender);
        }

        private void OpenNoticeDetail(object sender)
        {
            var url = sender.ToString();
            string tabName = "消息提醒";
            // Text after "※" names the window. For example, "u※标题" opens "u" with the title "标题".
            if (url.Contains("※"))
            {
                string[] paras = url.Split('※');
                url = paras[0];
                tabName = paras[1];
            }

            WebBrowserForm w = new WebBrowserForm("url", url, tabName);
            w.TBContext = TBContext;
            w.Size = new Size(1200, 700);
            w.ShowDialog(web);
        }

        private void DoAddTab(object sender, EventArgs e)
        {
            // Setting OK closes the notice dialog, and BtnNotice_Click then refreshes the notice
            // image.
            web.DialogResult = DialogResult.OK;
            var url = sender.ToString();
            // Relative links point to the remind folder. For example, "../set.html" becomes BQ_Url
            // + "/bqdesktop/remind/set.html".
            url = url.Replace("../", Bizlogic.@global.BasicDB.Instance.BQ_Url + "/bqdesktop/remind/");
            // winformtype=jsobj is added once, with "?" or "&" chosen by whether a query already
            // exists.
            if (!url.Contains("winformtype="))
            {
                if (url.Contains("?"))
                {
                    url += "&";
                }
                else
                {
                    url += "?";
                }
                url += "winformtype=jsobj";
            }
            AlvorioWinLib.Common.Entity.EpModule tabModel = new AlvorioWinLib.Common.Entity.EpModule();
            tabModel.ModuleCode = "M_NoticeSet";
            tabModel.ModuleName = "消息提醒设置";
            tabModel.Target = AlvorioWinLib.Common.Enum.FormTarget.TAB;
            WebBrowserForm w = new WebBrowserForm("cefWithJs", url, tabModel.ModuleName);
            JsEvents js = new JsEvents();
            js.TBContext = TBContext;
            js.DoCheckCAStatus += Js_DoCheckCAStatus;
            w.TBContext = TBContext;
            w.JsEvents = js;
            // Opens as tab M_NoticeSet, so closing it later triggers ResetVip in CloseTabPage.
            this.OpenFormInTab(w, tabModel.ModuleCode);
            TalreNex.Controls.MenuTabItem tabItem = base.AddMenuTabItem(tabModel, true);
            ResetTabSelected(tabItem, true);
        }

        private void Js_DoCheckCAStatus(object sender, EventArgs e)
        {
            Thread t = new Thread(CheckCA);
            t.ApartmentState = ApartmentState.STA;
            t.Start(sender);
        }

        private void CheckCA(object sender)
        {
            // The worker thread re-enters on the UI thread. The sender is not used, so null is
            // passed.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    CheckCA(null);
                }));
            }
            else
            {
                // A certificate mode must be selected first. An empty unit name counts as not
                // authenticated and resets the selection to No.
                if (TorveRex.Bizlogic.@global.TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.No)
                {
                    MsgBox.ShowInformation("请先选择证书认证方式！");
                    return;
                }
                if (!string.IsNullOrEmpty(TBContext.CAContext.CertUnitName))
                {
                    MsgBox.ShowInformation("已认证");
                }
                else
                {
                    MsgBox.ShowInformation("未认证，请重新认证");
                    TorveRex.Bizlogic.@global.TBContext.Instance.IsSelectedEntity = BasicDB.CAModeSelected.No;
                }
            }
        }

        /// <summary>
        /// 检测否有消息通知，返回为true说明显示图标
        /// </summary>
        /// <returns></returns>
        public override bool CheckNotice()
        {
            // No login or notices switched off means no icon. Otherwise the server answers for the
            // current user GUID.
            if (AdvanceTBGlobalInfo.gUser == null || !AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                return false;
            }
            //SOAP请求检测未读消息
            if (!BasicDB.Instance.IsShowHomepageNotice)
            {
                return false;
            }

            Dictionary<string, object> paraDic = new Dictionary<string, object>
            {
                { "userguid", AdvanceTBGlobalInfo.gUser.UserGuid}
            };
            return new Service_LoginPro(paraDic).checkMessageNew();
        }

        /// <summary>
        ///主界面刷新登录状态
        /// </summary>
        public override void RefreshLogin()
        {
            if (loginTop != null)
            {
                string errMsg = "";
                // Refreshes the user detail from the server before the panel redraws. errMsg is
                // not shown.
                ProLoginHelper.GetUserDetail(AdvanceTBGlobalInfo.gUser.UserGuid
                    , AdvanceTBGlobalInfo.gUser.Phone
                    , AdvanceTBGlobalInfo.gUser.CertDogNum, ref errMsg);
                loginTop.InitLogin();
            }
        }

        /// <summary>
        /// 主界面控件的控制功能
        /// </summary>
        /// <param name="enable"></param>
        public override void SetHomeDeskCtlEnabled(bool enable)
        {
            // ctrDesk must already exist (ShowDesk builds it). Enabled is set through late binding
            // on whatever control HomeDesk holds.
            if (ctrDesk.HomeDesk != null)
            {
                dynamic dynamicCtrDesk = ctrDesk.HomeDesk;
                dynamicCtrDesk.Enabled = enable;
                return;
            }
        }

        private void FrmHomeTab_Shown(object sender, EventArgs e)
        {
            // The first notice refresh runs on a background STA thread, so the window appears
            // first and the thread does not keep the process alive.
            if (BasicDB.Instance.IsShowHomepageNotice)
            {
                //避免阻塞主界面显示
                Thread tr = new Thread(new ThreadStart(BindNoticeImg));
                tr.SetApartmentState(ApartmentState.STA);
                tr.IsBackground = true;
                tr.Start();

                timerNotice.Enabled = true;
                timerNotice.Start();
            }

            // The advertising helper type is resolved by software area. For example, area "X"
            // loads "TorveRex.Bizlogic.X.AdvertisingHelper".
            TorveRex.Bizlogic.Helper.AdvertisingHelper bd = TorveRex.Bizlogic.@global.TBContext.Instance.GetExtType<TorveRex.Bizlogic.Helper.AdvertisingHelper>("TorveRex.Bizlogic." + BasicDB.Instance.SoftWareArea + ".AdvertisingHelper");
            bd.TBContext = TBContext;
            bd.frmHomeBase = this;
            bd.LoadAdvertisingInfo();
        }

        /// <summary>
        /// 页面顶部的联系我们
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void btnContact_Click(object sender, EventArgs e)
        {
            string url = BasicDB.Instance.TopContactUrl;
            // The contact page opens in the external browser only when it is enabled and the URL
            // is not empty.
            if (BasicDB.Instance.IfShowTopContact && url != "")
            {
                ComFunction.CallWebBrowserRun(url);
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here, and the rest is left to the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. The autosave timer is created here but is not started until Load sets
        /// its interval and enables it. The Tick and Shown handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHomeTab));
            this.timerAutoSave = new System.Windows.Forms.Timer(this.components);
            this.panControlBox.SuspendLayout();
            this.panTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabBar
            // 
            this.tabBar.Size = new System.Drawing.Size(20, 43);
            // 
            // btnMax
            // 
            this.btnMax.Image = ((System.Drawing.Image)(resources.GetObject("btnMax.Image")));
            // 
            // btnMoveRight
            // 
            this.btnMoveRight.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            // 
            // btnMoveLeft
            // 
            this.btnMoveLeft.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnMoveLeft.Borders.LeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            // 
            // timerAutoSave
            // 
            this.timerAutoSave.Tick += new System.EventHandler(this.timerAutoSave_Tick);
            // 
            // frmHomeTab
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1280, 728);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmHomeTab";
            this.Text = "frmHomeTab";
            this.Shown += new System.EventHandler(this.FrmHomeTab_Shown);
            this.panControlBox.ResumeLayout(false);
            this.panControlBox.PerformLayout();
            this.panTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

}
