/*
 * Runs the main tabbed window: a fixed home-desk tab, plus tabs, dialogs, browser windows or
 * embedded panels opened from module descriptors. OpenCustomForm is the dispatcher. It runs
 * platform, tab-switch, permission, lock and agreement checks, handles built-in module codes
 * itself, then builds a form by registered type, URL or reflection and routes it by its Target.
 * Progress events from TBContext open, update and close one of several progress windows, chosen by
 * currentShowType; IsBusy, set during that work, blocks autosave and window closing.
 * AutoSaveProject saves the project, keeps up to ten numbered backup copies and records failure in
 * lastSaveFailed, which the close-project paths check before closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using System.Web;
using System.Configuration;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;

using AlvorioWinLib.Common;


using TorveRex.Bizlogic;
using TorveRex.WIN32Export;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Service;
using TalreNex.Controls;
using AlvorioWinLib.Common.BaseForm;
using log4net.Appender;
using TorveRex.Bizlogic.Common;
using Alvorio.CtlSkin;
using TorveRex.Bizlogic.@global;
using System.Web.UI;
using TorveRex.Pro.Component;

namespace TorveRex
{
    /// <summary>
    /// 系统主窗口类
    /// </summary>
    public partial class frmHomeTab : frmTabHomeBase
    {

        #region 变量

        /// <summary>
        /// Home desk control, built once by ShowDesk, so a non-null value means the home tab page
        /// exists. Home-target modules and ReplaceHome put their main panels into its pnlMid, and
        /// M_LDesk reloads that middle panel.
        /// </summary>
        public HomeDesk.HomeDeskBQ ctrDesk;
        /// <summary>
        /// 当前打开的主模块，为空时显示首页
        /// </summary>
        private BaseForm CurrentMainForm;

        /// <summary>
        /// 登录类
        /// </summary>
        public HomeLoginBase loginTop;
        /// <summary>
        /// 工程信息
        /// </summary>
        private TorveRex.Bizlogic.@global.TBContext m_TBContext;
        /// <summary>
        /// Plain accessor over m_TBContext. The constructor assigns it before SetFrmTitle and the
        /// event subscriptions, and both of those dereference it.
        /// </summary>
        public TorveRex.Bizlogic.@global.TBContext TBContext
        {
            get { return m_TBContext; }
            set { m_TBContext = value; }
        }


        /// <summary>
        /// 当前启动工程路径
        /// </summary>
        public string CurrentProjectPath { get; set; }

        /// <summary>
        /// Progress window used by the ProgressBar, Marquee and InputCodeTask display types. Each
        /// init event of those types closes any previous instance before creating a new one, so at
        /// most one exists at a time.
        /// </summary>
        private LorroLin.frmProcess processfrm = null;//用于状态控制
        /// <summary>
        /// Wait indicator used only by the LayerWaitProcess display type; it is closed and cleared
        /// when the matching end event arrives.
        /// </summary>
        private LorroLin.frmProcessIndicator processIndicator = null;
        /// <summary>
        /// Flow window for the FlowProcessBar type. While it is non-null, a later ProgressBar init
        /// that carries a FinshState is redirected to this window instead of opening a bar.
        /// </summary>
        private TalreNex.Controls.ProcessState processState = null;
        /// <summary>
        /// Display type picked by the most recent init event. DoProcess and ProcessEnd branch on
        /// this field, not on the type in their own event args, so updates always reach the window
        /// the last init opened.
        /// </summary>
        private TorveRex.Bizlogic.ProcessEventArgs.SowType currentShowType;
        private int closeCount = 0;
        /// <summary>
        /// Set when the last call of AutoSaveProject failed with an error.
        /// </summary>
        private bool lastSaveFailed = false;

        /// <summary>
        /// 当前软件处理保存中，其它操作避免出现
        /// </summary>
        protected bool IsBusy = false;
        /// <summary>
        /// 遮罩层
        /// </summary>
        LorroLin.frmProcessIndicator maskLayer = null;
        /// <summary>
        /// Tip dialog, created on first need and reused on later ShowDesk runs while the stored tip
        /// setting stays empty.
        /// </summary>
        LorroLin.HomePageTip frmHomePageTip;

        /// <summary>
        /// 消息提醒窗体
        /// </summary>
        private TorveRex.Bizlogic.WebBrowserForm web;

        /// <summary>
        /// 添加TabPage的委托
        /// </summary>
        /// <param name="_f"></param>
        /// <param name="menuTag"></param>
        public delegate void OpenFormInTabDel(Form _f, string menuTag);

        /// <summary>
        /// Forms open in tabs, keyed by module code. CloseTabPage asks the entry's OnPrepareClose
        /// and removes it, M_CloseProj asks the "M_OpenFile" entry first, and ExitApplication calls
        /// OnPrepareClose on every entry.
        /// </summary>
        public Dictionary<string, BaseForm> TabBaseForms = new Dictionary<string, BaseForm>();

        #region 反调试

        /// <summary>
        /// Standard Windows device-change notification; WndProc turns it into
        /// TBContext.fireUSBKeyChanged so lock insertion or removal reaches the business layer.
        /// </summary>
        public const int WM_DEVICECHANGE = 0x0219;   //  {设备更改} 
        /// <summary>
        /// On this message WndProc records the code in ReceiveParm and exits the application; the
        /// closing handler then skips its confirmation prompt.
        /// </summary>
        public const int WM_USERDETECTION = 0x0407;   //自定义反调试消息码
        /// <summary>
        /// Stays 0 until WndProc receives WM_USERDETECTION; it is compared against that code during
        /// closing.
        /// </summary>
        private int ReceiveParm = 0;

        /// <summary>
        /// Passed as the callback argument to Sense5.GetSense5Key in ReadLockInfo.
        /// </summary>
        private callback ckFun;
        /// <summary>
        /// Filled by ReadLockInfo through ref parameters: the unit name here, the shell and lock
        /// numbers in the next two fields.
        /// </summary>
        private string lockDWName = "";
        private string lockShellNo = "";
        private string lockLocNo = "";

        #endregion

        /// <summary>
        /// 界面设置文件路径
        /// </summary>
        public string path = AppDomain.CurrentDomain.BaseDirectory + "uiset.ini";

        #endregion

        /// <summary>
        /// Expects a non-null context, since SetFrmTitle and the event subscriptions below
        /// dereference it at once.
        /// </summary>
        public frmHomeTab(TorveRex.Bizlogic.@global.TBContext context)
        {
            // Must run first so timerAutoSave, the tab controls and panControlBox exist before
            // anything here or in Load touches them.
            InitializeComponent();
       
            // The property is static on Control, so this turns off the cross-thread access check
            // for every control in the process, not only this form.
            CheckForIllegalCrossThreadCalls = false;
            TBContext = context;
            SetFrmTitle();

            // Business code raises these three events around long work. Each handler re-invokes
            // itself on the UI thread when called from a worker, so raising them from any thread
            // is allowed.
            TBContext.InitProcessBar += new TBContext.ProcessHandler(TBContext_InitProcessBar);
            TBContext.DoProcess += new TBContext.ProcessHandler(TBContext_DoProcess);
            TBContext.ProcessEnd += new TBContext.ProcessHandler(TBContext_ProcessEnd);
          
            // Load does the tab building and the startup project open, which need the window
            // handle and a finished constructor.
            this.Load += new EventHandler(frmHomeTab_Load);
        }


        #region 重载事件

        /// <summary>
        /// The Load order matters. The home tab item is added, then the home page is built and
        /// selected, and only then is a project passed on the command line opened through the
        /// dispatcher.
        /// </summary>
        protected void frmHomeTab_Load(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;
            this.Activate();

            int autosavespan = ResourceCulture.getAutoSaveSpan();
            // The configured span is in minutes and Interval is in milliseconds, so a span of 5
            // gives 5 × 60 × 1000 = 300000. The setting must be at least 1, because the Timer
            // rejects intervals below 1.
            timerAutoSave.Interval = autosavespan * 60 * 1000;
            timerAutoSave.Enabled = true;

            // InitTab adds the M_Desk tab item; ShowDesk then adds the page with the same key and
            // selects it.
            InitTab();//初始化首页Tab面板
            this.ShowDesk();//显示首页桌面
            //如果传入工程路径，则打开工程
            if (!string.IsNullOrEmpty(CurrentProjectPath))
            {
                // Goes through the same module dispatcher as a menu click, with the path as the
                // single constructor argument for the M_OpenFile form. This runs after ShowDesk,
                // so it waits until any modal tip dialog is closed.
                OpenFormByModuleCode("M_OpenFile", new string[] { CurrentProjectPath });
            }

            // The notice button needs both the config flag and a positive network or no-platform
            // check; the CA-mode button depends only on its flag.
            this.btnCAMode.Visible = BasicDB.Instance.IsShowCAMode;
            this.btnNotice.Visible = BasicDB.Instance.IsShowHomepageNotice && TorveRex.Bizlogic.ComFunction.IsNetConnectOrNoPlatform();
        }



        #endregion
        #region 内部方法

        /// <summary>
        /// 初始化桌面顶部的Tab
        /// </summary>
        private void InitTab()
        {
            #region 修改Logo
            // AppIcon supplies both the window icon and the tab logo. TaskIcon is read afterwards,
            // so when both are set TaskIcon wins for the window icon, while the logo still comes
            // from AppIcon.
            Image imgLogo = null;
            if (!string.IsNullOrEmpty(AppSetting.ConfigGetValue("AppIcon")))
            {
                Icon ic = ResourceHelper.getIconFromResource(AppSetting.ConfigGetValue("AppIcon"));
                if (ic != null)
                {
                    this.Icon = ic;
                }
                imgLogo = ResourceHelper.getImageFromResource(AppSetting.ConfigGetValue("AppIcon"));
            }
            if (!string.IsNullOrEmpty(AppSetting.ConfigGetValue("TaskIcon")))
            {
                Icon ic = ResourceHelper.getIconFromResource(AppSetting.ConfigGetValue("TaskIcon"));
                if (ic != null)
                {
                    this.Icon = ic;
                }
            }


            #endregion


            // The home tab caption is the context title, plus the repository file in full-width
            // parentheses when one is set, e.g. "Title（repo.db）".
            string textInfo = "";

            if (TBContext != null)
            {
                textInfo = TBContext.GetTitle();
            }
            string repositoryFile = TorveRex.Bizlogic.ComFunction.GetRepositoryFile();
            if (!string.IsNullOrEmpty(repositoryFile))
            {
                textInfo += "（" + repositoryFile + "）";
            }
            // Sizes the control box to fit only its visible buttons plus 20 pixels; three visible
            // 40-pixel buttons give 120 + 20 = 140.
            int wid = 0;
            foreach (DSkinButton btmTmp in this.panControlBox.Controls.OfType<DSkinButton>())
            {
                if (btmTmp.Visible)
                {
                    wid += btmTmp.Width;
                }
            }
            this.panControlBox.Width = wid + 20;
            // A synthetic module descriptor with code M_Desk stands for the home tab; its
            // ModuleName carries the caption built above.
            AlvorioWinLib.Common.Entity.EpModule tn = new AlvorioWinLib.Common.Entity.EpModule();
            tn.ModuleCode = "M_Desk";
            tn.ModuleName = textInfo;
            AddMenuTabItem(tn, false, imgLogo);
        }

        /// <summary>
        /// 增加首页视图
        /// </summary>
        public void ShowDesk()
        {
            // Only the first call builds the page, the desk control and the tip. Later calls skip
            // to the final Select, so the menu's M_Desk entry just switches back home.
            if (ctrDesk == null)
            {
                DSkinTabPage tabPageDesk = new DSkinTabPage();
                tabPageDesk.BackColor = System.Drawing.Color.Transparent;
                tabPageDesk.Dock = DockStyle.Fill;
                tabPageDesk.Name = "M_Desk";
                mainTabControl.TabPages.Add(tabPageDesk);

                ctrDesk = new HomeDesk.HomeDeskBQ();
                ctrDesk.ParentForm = this;
                ctrDesk.TBContext = TBContext;
                ctrDesk.Dock = DockStyle.Fill;
                tabPageDesk.Controls.Clear();
                tabPageDesk.Controls.Add(ctrDesk);//首页中桌面
                // The tip runs only when the HomePageTip config key names a resource; the image
                // may still be null, in which case the dialog keeps its own background.
                if (!string.IsNullOrEmpty(AppSetting.ConfigGetValue("HomePageTip")))
                {
                    //获取小贴士图片
                    var tipimg = ResourceHelper.getImageFromResource(AppSetting.ConfigGetValue("HomePageTip"));
                    // Creates an empty Setting.ini when it is missing so the Ini reader below
                    // always has a file to open.
                    string fpath = Application.StartupPath + "\\Setting.ini";
                    if (!File.Exists(fpath))
                    {
                        File.WriteAllText(fpath, "");
                    }
                    // Any stored value under UserSetting/HomePageTip suppresses the tip; an empty
                    // or missing value shows it.
                    string tipSetting = new Ini(fpath).GetValue("UserSetting", "HomePageTip");
                    //防止读取异常，是否始终显示设置确定为false，需要显示该tip
                    if (string.IsNullOrEmpty(tipSetting.ToString()))
                    {
                        if (frmHomePageTip == null)
                        {
                            frmHomePageTip = new LorroLin.HomePageTip();

                        }
                        if (tipimg != null)
                        {
                            frmHomePageTip.BackgroundImage = tipimg;
                        }
                        frmHomePageTip.ParentFrm = this;
                        // Modal, so ShowDesk and therefore the rest of the Load handler wait until
                        // the tip is closed.
                        frmHomePageTip.ShowDialog();
                    }
                }

            }
            // Selects by the page key "M_Desk", which works whether the page was just built or
            // already existed.
            mainTabControl.TabPages["M_Desk"].Select();
        }

        /// <summary>
        /// 处理特殊菜单
        /// </summary>
        /// <param name="moduleItem"></param>
        /// <param name="args"></param>
        public override void OpenCustomForm(AlvorioWinLib.Common.Entity.EpModule moduleItem, object[] args)
        {
            //检查地方平台情况
            if (!string.IsNullOrEmpty(moduleItem.disPlatformguids) && moduleItem.disPlatformguids.Contains(TBContext.PrefecturePlatformInfo.platformguid))
            {
                // disPlatformguids is a string, so this is a substring test: the module is refused
                // when the current platform guid appears anywhere in that list.
                MsgBox.ShowInformation("请功能暂不支持" + TBContext.PrefecturePlatformInfo.platformname + "！");
                return;
            }
            // An embedded home-desk module can veto leaving it; a refusal cancels the whole open
            // request.
            if (CurrentMainForm != null && !CurrentMainForm.OnSwitchTab())
            {
                return;
            }
            //检查权限
            if (!CheckLoginVip(moduleItem))
            {
                // Permission check: VIP modules go through CheckUserType, login-only modules may
                // show the login form. A false result cancels the open.
                return;
            }
            // Modules with a Senese5Zy value require the lock. The lock must be readable first,
            // and then the validity dates for that module number must read successfully; either
            // failure shows a message and stops.
            if (!string.IsNullOrEmpty(moduleItem.Senese5Zy))
            {
                if (!ReadLockInfo())
                {
                    MsgBox.ShowInformation("请检查是否插入有效锁！");
                    return;
                }
                ReadDog5NewResult result = GetLockYXQByZy(moduleItem.Senese5Zy);
                if (!result.IfReadSuccess)
                {
                    MsgBox.ShowInformation(result.ErrorMsg);
                    return;
                }

            }
            // Modules marked "1" need the user to accept the agreement text first. GJ_020_BASIC
            // gets a larger 600 × 400 dialog; every other module uses the default size.
            if (moduleItem.isneedagree == "1")
            {
                if (moduleItem.RelateCode == "GJ_020_BASIC")
                {
                    if (!MsgBox.ShowQuestionOKCancel(moduleItem.agreement, "服务告知", "同意", 600, 400, false))
                    {
                        return;
                    }
                }
                else if (!MsgBox.ShowQuestionOKCancel(moduleItem.agreement, "服务告知", "同意"))
                {
                    return;
                }
            }
            // Built-in codes are handled here and return. M_MyOrder and M_ToolOrder break instead,
            // so they continue into the generic form-building path below.
            switch (moduleItem.ModuleCode)
            {
                case "M_LDesk":
                    if (ctrDesk != null)
                    {
                        ctrDesk.LoadMidPanel();
                    }
                    return;
                case "M_Desk":
                    this.ShowDesk();//显示首页桌面
                    return;      
                case "M_CloseProj":
                    // The close order is: let the project tab refuse, save, ask again if the save
                    // failed, then close the project in the context and return to the desk.
                    if (this.TabBaseForms.ContainsKey("M_OpenFile") && !TabBaseForms["M_OpenFile"].OnPrepareClose())
                    {
                        return;
                    }
                    // A manual save: errors are shown to the user and set lastSaveFailed, which
                    // the question on the next line reads.
                    AutoSaveProject(false);
                    if (lastSaveFailed && !MsgBox.ShowQuestionOKCancel("工程保存失败，是否仍然关闭工程？"))
                    {
                        return;
                    }
                    TBContext.CloseProject();
                    ShowDesk();//返回首页桌面
                    if (ctrDesk != null && ctrDesk.HomeDesk != null)
                    {
                        ctrDesk.HomeDesk.LoadFileList();
                    }
                    // After returning home, finds the project-view panel anywhere in this window
                    // and clicks its hide-history button to collapse it. Any failure here,
                    // including the button not being a BlueButton, is swallowed.
                    var c = this.Controls.Find("pnlViewProject", true);
                    if (c.Length > 0)
                    {
                        try
                        {
                            var d = c[0].Controls.Find("btnHideHistory", true);
                            if (d.Length > 0)
                            {
                                var btn = d[0] as TalreNex.Controls.BlueButton;
                                btn.PerformClick();
                            }
                        }
                        catch { }
                    }


                    return;
                case "M_SaveProj":
                    AutoSaveProject(false);
                    return;
                case "sys_update":
                    SoftUpdate(true);
                    return;
                case "M_About":
                    LorroLin.frmAbout frmAbout = new LorroLin.frmAbout();
                    frmAbout.homeBase = this;
                    frmAbout.ShowDialog(this);
                    return;
                case "M_KaiP":
                    Invoice();
                    return;
                case "M_MyOrder":
                    // Replaces the form assembly with the order URL. getOrderPath returns "" when
                    // login or lock checks fail, so the empty-name check below then ends the
                    // request.
                    moduleItem.AssemblyName_Form = getOrderPath();
                    break;
                case "M_ToolOrder"://工具箱计费精灵

                    // Shows the tool-order dialog modally, then breaks rather than returning, so
                    // the module's own AssemblyName_Form is still processed afterwards.
                    TorveRex.Pro.ProForm.frmToolOrder newfrm = TBContext.GetExtType<TorveRex.Pro.ProForm.frmToolOrder>();
                    newfrm.OtherOrderUrl = getOrderPath();
                    newfrm.TBContext = TBContext;
                    newfrm.ShowDialog(this);
                    break;

            }
            // Modules with no form name stop here, including M_MyOrder whose URL could not be
            // built.
            if (string.IsNullOrEmpty(moduleItem.AssemblyName_Form))
            {
                return;
            }
            object formObject = null;
           
            // Three sources in order of precedence: a form type registered in the context under
            // the module code, then an http(s) address, then reflection over the assembly and
            // class names.
            if (TBContext.FormTypelst.ContainsKey(moduleItem.ModuleCode))
            {
                formObject = Activator.CreateInstance(TBContext.FormTypelst[moduleItem.ModuleCode], args);
            }
            else if (moduleItem.AssemblyName_Form.StartsWith("http"))
            {
                // The service gets an empty parameter map; only its URL conversion is used here.
                System.Collections.Generic.Dictionary<string, object> p = new System.Collections.Generic.Dictionary<string, object>();
                
                Service_LoginPro service = new Service_LoginPro(p);
                string zfurl = service.GetBQUrl(moduleItem.AssemblyName_Form);

                // The converted zfurl is used only for the Browser target. Tab and every other
                // target use the raw AssemblyName_Form: Tab wraps it in a browser form and
                // continues to the tab path, any other target shows it as a modal dialog and
                // returns.
                if (moduleItem.Target == AlvorioWinLib.Common.Enum.FormTarget.Browser)
                {
                   
                    string urlPath = zfurl;
                    ComFunction.CallWebBrowserRun(urlPath, true);

                    return;//弹出默认窗体即可
                }
                else if (moduleItem.Target == AlvorioWinLib.Common.Enum.FormTarget.Tab)
                {
                    //使用系统webbrowser打开，不作限制,使用webbrowser2直接打开。
                    formObject = new TorveRex.Bizlogic.WebBrowserForm("tab", moduleItem.AssemblyName_Form, moduleItem.ModuleName);
                }
                else
                {
                    TorveRex.Bizlogic.WebBrowserForm WEB = new TorveRex.Bizlogic.WebBrowserForm("cefdialog", moduleItem.AssemblyName_Form, moduleItem.ModuleName);
                    WEB.TBContext = TBContext;
                    WEB.StartPosition = FormStartPosition.CenterParent;
                    WEB.ShowDialog(this);
                    return;
                }
            }
            else
            {
                // Reflection creates the form from the module's assembly and full class name,
                // passing args to its constructor.
                formObject = AlvorioWinLib.Common.Reflect.GetFormObject(moduleItem.AssemblyName_Form, moduleItem.FullClassName_Form, args);
                
            }
            // Runner modules are not shown as forms; they receive the context and are started with
            // this window and the module descriptor, and nothing else happens.
            if (formObject is IRunner)
            {
                (formObject as IRunner).TBContext = TBContext;
                (formObject as IRunner).RunModule(new Object[2] { this, moduleItem });
                return;
            }
            // Anything that is neither a runner nor a Form makes this cast throw.
            Form obj = (Form)formObject;
            var bform = obj as BaseForm;
            //每个窗体有条件打开，以及传递窗体原始参数组
            if (bform != null)
            {
                bform.frmHomeBase = this;
                bform.moduleItem = moduleItem;
                bform.TBContext = TBContext;
                if (!bform.OnPrepareOpen())//预先打开验证
                {
                    return;
                }
            }
            if (moduleItem.Target == AlvorioWinLib.Common.Enum.FormTarget.Dialog)
            {

                // Drops an accelerator suffix from the dialog title, e.g. "Export(&E)" becomes
                // "Export". Names without "(&" are used unchanged.
                string tempTitle = moduleItem.ModuleName;
                if (tempTitle.Contains("(&"))
                {
                    tempTitle = tempTitle.Substring(0, 
                        tempTitle.IndexOf("(&"));
                }
                obj.Text = tempTitle;
                obj.StartPosition = FormStartPosition.CenterScreen;
                obj.ShowDialog(this);
                return;
            }
            else if (moduleItem.Target == AlvorioWinLib.Common.Enum.FormTarget.Home)//主页中嵌入
            {

                // The Home target needs a BaseForm, since only it supplies a main panel. The panel
                // replaces the desk's middle content, and CurrentMainForm is set so later tab
                // clicks and opens ask it first.
                if (bform == null)
                {
                    return;
                }
                if (ctrDesk != null)
                {
                    DSkinPanel panDraw = bform.GetMailPanel();//获取主面板
                    CurrentMainForm = bform;
                    ctrDesk.DisposeHomeDesk();//去掉任务栏
                    ctrDesk.pnlMid.Controls.Add(panDraw);//添加主面板
                    bform.ShowLoad();
                }
                return;
            }
            else
            {
                //工程树的页卡编码默认为项目名称
                if (moduleItem.ModuleCode == "M_OpenFile")
                {
                    // The project tab is captioned with the configured tool name, or the default
                    // when that setting is empty.
                    moduleItem.ModuleName = !string.IsNullOrEmpty(TBContext.BasicDB.ZfTBTool) ? TBContext.BasicDB.ZfTBTool : "标书制作";

                }

                // Tab path: the form is placed into a tab page keyed by the module code, a
                // matching tab item is added, and that item is selected.
                OpenFormInTab(obj, moduleItem.ModuleCode);
                MenuTabItem tabItem = AddMenuTabItem(moduleItem, true);
                ResetTabSelected(tabItem, true);
            }

        }

        /// <summary>
        /// 用于主窗体的主面板替换
        /// </summary>
        /// <param name="addFrm"></param>
        public override void ReplaceHome(Form addFrm)
        {

            if (ctrDesk != null)
            {
                // Casts without checking, so addFrm must be a BaseForm. Unlike a Home-target
                // module, this does not set CurrentMainForm, so the embedded form is not asked on
                // tab switches.
                DSkinPanel panDraw = ((BaseForm)addFrm).GetMailPanel();//获取主面板
                ctrDesk.DisposeHomeDesk();//去掉任务栏
                ctrDesk.pnlMid.Controls.Add(panDraw);//添加主面板
                ((BaseForm)addFrm).ShowLoad();
            }
        }

        /// <summary>
        /// 关闭Tabpage
        /// </summary>
        /// <param name="moduleCode">模块的Tag</param>
        public override void CloseTabPage(string moduleCode)
        {
            // Does nothing when no page has this key, so repeated or unknown close requests are
            // harmless.
            if (mainTabControl.TabPages[moduleCode] != null)
            {
                //关闭之前先执行每个窗体对需要进行的验证
                if (TabBaseForms.ContainsKey(moduleCode))
                {
                    // A refusal keeps the tab, the entry and the project open.
                    if (!TabBaseForms[moduleCode].OnPrepareClose())
                    {
                        return;
                    }
                    // The entry is removed before the M_OpenFile special case below, so the
                    // dispatcher's own check on TabBaseForms["M_OpenFile"] no longer finds it and
                    // the form's OnPrepareClose is asked only once.
                    TabBaseForms.Remove(moduleCode);
                }

                if (moduleCode.Equals("M_OpenFile"))//关闭工程相关的页卡时关闭工程
                {
                    // Closing the project tab also closes the project. That dispatch saves, and if
                    // the save fails and the user declines, the project stays open and the test
                    // below keeps the tab too.
                    OpenFormByModuleCode("M_CloseProj", null);
                    // Closing refused after a failed save keeps the project and its tab open.
                    if (lastSaveFailed && TBContext.IsOpened)
                    {
                        return;
                    }
                }
                // Closing the notice-settings tab refreshes the login panel's VIP state.
                if (moduleCode.Equals("M_NoticeSet"))//关闭消息提示，重新刷新头部咨询数
                {
                    if (loginTop != null)
                    {
                        loginTop.ResetVip();
                    }
                }
                // After removal every item is deselected and the last remaining tab item is
                // selected. The home item always remains, so there is always a last item; closing
                // the middle of three tabs selects the new last one.
                mainTabControl.TabPages.RemoveByKey(moduleCode);
                foreach (MenuTabItem tabItem in tabBar.Items)
                {
                    tabItem.IsSelected = false;
                }
                tabBar.Items[tabBar.Items.Count - 1].IsSelected = true;//默认选中当前打开的页卡
                tabBar.SetSelect((MenuTabItem)tabBar.Items[tabBar.Items.Count - 1]);//设置页卡选中


            }
        }

        /// <summary>
        /// 页卡点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void TabItem_MouseClick(object sender, DSkin.DirectUI.DuiMouseEventArgs e)
        {

            //先执行每个窗体的离开验证，是否允许离开
            if (CurrentMainForm != null && !CurrentMainForm.OnSwitchTab())
            {
                // When the embedded form refuses to be left, selection snaps back to the first tab
                // item, which InitTab made the home tab.
                ResetTabSelected((MenuTabItem)tabBar.Items[0], true);
                return;
            }
            MenuTabItem tiItem = sender as MenuTabItem;
            ResetTabSelected(tiItem, false);
            AlvorioWinLib.Common.Entity.EpModule ep = tiItem.Tag as AlvorioWinLib.Common.Entity.EpModule;
            // Tabs whose permission check now fails, for example after logout, are closed on click
            // instead of shown.
            if (!CheckLoginVip(ep))
            {
                CloseTabPageWithTabItem(ep.ModuleCode);
            }

        }

        /// <summary>
        /// 显示登录面板
        /// </summary>
        public override void ShowLogin()
        {

            // Without a registered login panel this does nothing.
            if (loginTop != null)
            {
                loginTop.ShowLoginForm();
                loginTop.InitLogin();
            }
        }
        /// <summary>
        /// 显示个人中心
        /// </summary>
        public override void ShowUserEdit()
        {
            if (loginTop != null)
            {
                loginTop.ShowUserEdit();
            }
        }
        /// <summary>
        /// 设置窗体的Title和头部面板的背景色
        /// </summary>
        private void SetFrmTitle()
        {   //设置标题
            // Colours come from the theme with the current colour as fallback. panTop is updated
            // first, so when the border colour is missing it falls back to the new top colour.
            this.Text = TBContext.BasicDB.ProjectName;
            panTop.BackColor = ComFunction.GetThemeConfigColor(TBContext.ThemeConfig.HomeDesk.PanTopColor, panTop.BackColor);
            this.BorderColor = ComFunction.GetThemeConfigColor(TBContext.ThemeConfig.HomeDesk.NormalBorderColor, panTop.BackColor);
        }


        public override void LoadLoginTop(DSkinUserControl ctlLogin)
        {
            // Only a HomeLoginBase is kept; any other control leaves loginTop as it was.
            if (ctlLogin is HomeLoginBase)
            {
                loginTop = (HomeLoginBase)ctlLogin;
            }
        }

        /// <summary>
        /// 进入发票页
        /// </summary>
        void Invoice()
        {
            //顺序检查是否打开地区的SSL登录 和BQ登录
            if (string.IsNullOrEmpty(Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.UserGuid))
            {
                // Only the pro login type (any value other than "0") forces a login first. The
                // login form is shown, and the user guid is checked again because the user may
                // have cancelled.
                if (!BasicDB.Instance.AdvancedLoginType.Equals("0"))
                {
                    if (loginTop != null)
                    {
                        loginTop.ShowLoginForm();
                        loginTop.InitLogin();
                    }

                    if (string.IsNullOrEmpty(Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.UserGuid))
                    {
                        MsgBox.ShowInformation("请先登录用户！");
                        return;
                    }
                }

            }

            // Builds the order URL and opens it in a modal browser window. Pro mode appends user,
            // product and registered lock numbers; regional mode appends the certificate serial
            // number and the encoded unit name.
            string type = "cefdialog";
            string urlPath = BasicDB.Instance.BQ_OrderUrl;
            if (!BasicDB.Instance.AdvancedLoginType.Equals("0"))//pro
            {
                string productguid = BasicDB.Instance.BQ_ProductGuid;
                if (string.IsNullOrEmpty(urlPath))
                {
                    MsgBox.ShowError("系统参数配置异常!");
                    DialogResult = DialogResult.Cancel;
                    return;
                }
                else
                {
                    if (urlPath.Contains("?"))
                    {
                        urlPath += "&";
                    }
                    else
                    {
                        urlPath += "?";
                    }
                    urlPath += "userguid=" + Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.UserGuid;
                    // The product guid is added only when the URL does not already contain
                    // "productguid=" in any letter case.
                    if (!string.IsNullOrEmpty(productguid) && !(urlPath.ToLower().Contains("productguid=")))
                    {
                        urlPath += "&productguid=" + productguid;
                    }
                    if (!string.IsNullOrEmpty(Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.CertDogNum))
                    {
                        urlPath += "&dognum=" + Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.CertDogNum;//增加注册锁号
                    }
                }

            }
            else//地区
            {
                // In regional mode the browser kind depends on the CA login check, and "?dognum="
                // is appended whatever the configured URL already holds. Without a certificate
                // serial number the page is not opened.
                type = TBContext.LoginManage.IsHLJCA() ? "webbrowser" : "cefdialog";
                string unitGuid = TBContext.CAContext.GetCertSN();
                if (!string.IsNullOrEmpty(unitGuid))
                {
                    urlPath += "?dognum=" + unitGuid;//增加锁号
                    string unitName = TBContext.CAContext.CertUnitName;
                    if (!string.IsNullOrEmpty(unitName))
                    {
                        unitName = System.Web.HttpUtility.UrlEncode(unitName);//单位名称URL编码
                        urlPath = urlPath + "&danweiname=" + unitName;
                    }
                }
                else
                {
                    MsgBox.ShowInformation("请检查是否插入有效锁！");
                    return;
                }


            }
            // The mask covers the main window while the modal browser is open. After it closes the
            // window is re-activated before the mask is removed.
            ShowMaskLayer();

            TorveRex.Bizlogic.WebBrowserForm WEB = new TorveRex.Bizlogic.WebBrowserForm(type, urlPath, "我的订单");
            WEB.TBContext = TBContext;
            WEB.Size = new Size(1100, 800);
            WEB.ShowDialog(this);


            this.Activate();
            HideMaskLayer();
        }

        /// <summary>
        /// 进入订单页
        /// </summary>
        string getOrderPath()
        {
            //顺序检查是否打开地区的SSL登录 和BQ登录
            if (string.IsNullOrEmpty(Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.UserGuid))
            {
                // Builds the same order URL as Invoice but returns it instead of opening it. Every
                // failure returns "", which makes OpenCustomForm stop at its empty-form check.
                if (!BasicDB.Instance.AdvancedLoginType.Equals("0"))
                {
                    if (loginTop != null)
                    {
                        loginTop.ShowLoginForm();
                        loginTop.InitLogin();
                    }

                    if (string.IsNullOrEmpty(Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.UserGuid))
                    {
                        MsgBox.ShowInformation("请先登录用户！");
                        return "";
                    }
                }

            }


            string urlPath = BasicDB.Instance.BQ_OrderUrl;
            if (!BasicDB.Instance.AdvancedLoginType.Equals("0"))//pro
            {
                string productguid = BasicDB.Instance.BQ_ProductGuid;
                if (string.IsNullOrEmpty(urlPath))
                {
                    MsgBox.ShowError("系统参数配置异常!");
                    DialogResult = DialogResult.Cancel;
                    return "";
                }
                else
                {
                    if (urlPath.Contains("?"))
                    {
                        urlPath += "&";
                    }
                    else
                    {
                        urlPath += "?";
                    }
                    urlPath += "userguid=" + Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.UserGuid;
                    if (!string.IsNullOrEmpty(productguid) && !(urlPath.ToLower().Contains("productguid=")))
                    {
                        urlPath += "&productguid=" + productguid;
                    }
                    if (!string.IsNullOrEmpty(Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.CertDogNum))
                    {
                        urlPath += "&dognum=" + Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.CertDogNum;//增加注册锁号
                    }
                }

            }
            else//地区
            {
                string unitGuid = TBContext.CAContext.GetCertSN();
                if (!string.IsNullOrEmpty(unitGuid))
                {
                    urlPath += "?dognum=" + unitGuid;//增加锁号
                    string unitName = TBContext.CAContext.CertUnitName;
                    if (!string.IsNullOrEmpty(unitName))
                    {
                        unitName = System.Web.HttpUtility.UrlEncode(unitName);//单位名称URL编码
                        urlPath = urlPath + "&danweiname=" + unitName;
                    }
                }
                else
                {
                    MsgBox.ShowInformation("请检查是否插入有效锁！");
                    return "";
                }


            }
            return urlPath;
        }

        /// <summary>
        /// 软件升级
        /// </summary>
        /// <param name="ShowDialog"></param>
        protected override void SoftUpdate(bool ShowDialog)
        {
            try
            {
                // Always runs the "normal" update for the context's area with this window as
                // owner; any exception is reported in an error box instead of propagating.
                new UpdateThread().SoftUpdate("normal", TBContext.Area, this);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex.Message);
            }
        }

        private void TBContext_InitProcessBar(ProcessEventArgs e)
        {

            // Calls from a worker are re-sent to the UI thread with a synchronous Invoke, so the
            // worker waits until the window is set up.
            if (InvokeRequired == true)
            {
                TBContext.ProcessHandler d = new TBContext.ProcessHandler(TBContext_InitProcessBar);
                Invoke(d, new object[] { e });
                return;
            }
            // The type is recorded before branching. A type matching no branch, such as the
            // Default that AutoSaveProject raises, shows nothing, and the later progress and end
            // events then do nothing either.
            currentShowType = e.PorcessSowType;
            if (e.PorcessSowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.ProgressBar)
            {
                // A ProgressBar request that carries a FinshState while a flow window is open
                // switches to flow mode and reuses that window instead of opening a bar.
                if (processState != null && e.FinshState != null)
                {
                    currentShowType = TorveRex.Bizlogic.ProcessEventArgs.SowType.FlowProcessBar;
                    return;
                }

                // ProgressBar and InputCodeTask disable the main window until the end event.
                // InputCodeTask differs only by being TopMost. Marquee leaves the main window
                // enabled and not TopMost.
                IsBusy = true;
                if (processfrm != null)
                {
                    processfrm.Close();
                    processfrm = null;
                }
                processfrm = new LorroLin.frmProcess();
                processfrm.themeType = TBContext.BasicDB.ThemeType;
                processfrm.Title = e.Message;
                processfrm.BatchMessage = e.BatchMessage;
                processfrm.Minimum = e.minVal;
                processfrm.Maximum = e.MaxVal;
                processfrm.IsShowCloseBox = e.IsShowCloseBox;
                processfrm.ShowInTaskbar = false;

                processfrm.StartPosition = FormStartPosition.CenterScreen;
                processfrm.Show();
                this.Enabled = false;
            }
            else if (e.PorcessSowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.Marquee)
            {
                IsBusy = true;
                if (processfrm != null)
                {
                    processfrm.Close();
                    processfrm = null;
                }
                processfrm = new LorroLin.frmProcess();
                processfrm.themeType = TBContext.BasicDB.ThemeType;
                processfrm.Title = e.Message;
                processfrm.TopMost = false;
                processfrm.ShowInTaskbar = false;

                processfrm.StartPosition = FormStartPosition.CenterScreen;
                processfrm.Style = ProgressBarStyle.Marquee;
                processfrm.Show();
            }
            else if (e.PorcessSowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.FlowProcessBar)
            {
                IsBusy = true;
                // Unlike the other types, the flow window is shown owned by this form and is not
                // closed before being replaced.
                processState = new TalreNex.Controls.ProcessState();
                processState.themeType = TBContext.BasicDB.ThemeType;
                processState.Title = e.Message;
                processState.FinshState = e.FinshState;

                processState.Show(this);
                this.Enabled = false;

            }
            else if (e.PorcessSowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.InputCodeTask)
            {
                IsBusy = true;
                if (processfrm != null)
                {
                    processfrm.Close();
                    processfrm = null;
                }
                processfrm = new LorroLin.frmProcess();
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
            else if (e.PorcessSowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.LayerWaitProcess)
            {
                IsBusy = true;
                if (processIndicator != null)
                {
                    processIndicator.Close();
                    processIndicator = null;
                }
                // The indicator gets this form as ParentFrm; the main window is disabled until the
                // matching end event closes it.
                processIndicator = new LorroLin.frmProcessIndicator();
                processIndicator.Message = e.Message;
                processIndicator.ParentFrm = this;
                processIndicator.Show();
                this.Enabled = false;
            }


        }

        private void TBContext_DoProcess(ProcessEventArgs e)
        {
            // Pending messages are pumped before the thread check, on whichever thread raised the
            // event.
            System.Windows.Forms.Application.DoEvents();
            if (InvokeRequired == true)
            {
                TBContext.ProcessHandler d = new TBContext.ProcessHandler(TBContext_DoProcess);
                Invoke(d, new object[] { e });
                return;
            }
            if (currentShowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.ProgressBar)
            {

                IsBusy = true;
                if (processfrm != null)
                {
                    // The first update (value 0) supplies the title when the init event left it
                    // empty.
                    if (e.CurrentVal == 0 && string.IsNullOrEmpty(processfrm.Title))
                    {
                        processfrm.Title = e.Message;
                    }
                    processfrm.Message = e.Message;
                    processfrm.BatchMessage = e.BatchMessage;
                    processfrm.CurrentValue = e.CurrentVal;


                }

            }
            else if (currentShowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.Marquee)
            {
                IsBusy = true;
                if (processfrm != null)
                {
                    processfrm.Message = e.Message;
                }

            }
            else if (currentShowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.FlowProcessBar)
            {

                IsBusy = true;
                if (processState != null)
                {
                    // The 落标 step raises the flow window above other windows and the 中标 step
                    // lowers it; other steps keep the current setting.
                    if (e.CurrentStep == Convert.ToInt32(TBContext.FinshState.落标))
                    {
                        processState.TopMost = true;
                    }
                    if (e.CurrentStep == Convert.ToInt32(TBContext.FinshState.中标))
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
            else if (currentShowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.InputCodeTask)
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
            else if (currentShowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.LayerWaitProcess)
            {
                if (processIndicator != null)
                {
                    processIndicator.Message = e.Message;
                }
                IsBusy = true;
            }

        }


        private delegate void SetMessageFormCallBack(string text);
        public void SetMessageForm(string msg)
        {
            // Marshals to the UI thread when needed, then shows the message as a modal dialog
            // owned by this window.
            if (this.InvokeRequired == true)
            {
                SetMessageFormCallBack setMessageFormCallBack = new SetMessageFormCallBack(SetMessageForm);
                this.Invoke(setMessageFormCallBack, new object[] { msg });
            }
            else
            {
                MessageForm frm = new MessageForm(msg, 2, null, "提示", "", "", 0, 0, true);
                frm.ShowDialog(this);
            }
        }

        public string ReplaceRegSymbol(string prjName)
        {
            // Prefixes regex metacharacters with a backslash. The backslash itself is listed first
            // so the escapes added later are not escaped again: "a+b(1)" becomes "a\+b\(1\)".
            string[] oldVal = { @"\", @"+", @"*", @"?", @"[", @"]", @"^", @"$", @"{", @"}", @"(", @")" };
            foreach (string vtmp in oldVal)
            {
                prjName = prjName.Replace(vtmp, @"\" + vtmp);
            }
            return prjName;
        }

        private void TBContext_ProcessEnd(ProcessEventArgs e)
        {

            if (InvokeRequired == true)
            {
                TBContext.ProcessHandler d = new TBContext.ProcessHandler(TBContext_ProcessEnd);
                Invoke(d, new object[] { e });
                return;
            }
            // Closes whichever window the last init opened and clears IsBusy. The main window is
            // re-enabled only when that window still existed; Marquee never disabled it.
            if (currentShowType == ProcessEventArgs.SowType.ProgressBar)
            {
                IsBusy = false;
                if (processfrm != null)
                {
                    processfrm.Close();
                    processfrm = null;
                    this.Enabled = true;
                }
            }
            else if (currentShowType == ProcessEventArgs.SowType.Marquee)
            {
                IsBusy = false;
                if (processfrm != null)
                {
                    processfrm.Close();
                    processfrm = null;
                }

            }
            else if (currentShowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.FlowProcessBar)
            {
                IsBusy = false;
                if (processState != null)
                {
                    processState.Close();
                    processState = null;
                    this.Enabled = true;

                }
            }
            else if (currentShowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.InputCodeTask)
            {
                IsBusy = false;
                if (processfrm != null)
                {
                    processfrm.Close();
                    processfrm = null;
                    this.Enabled = true;
                }
            }
            else if (currentShowType == TorveRex.Bizlogic.ProcessEventArgs.SowType.LayerWaitProcess)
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


        #region 工程操作

        /// <summary>
        /// 自动保存工程
        /// </summary>
        /// <param name="isAutoSave"></param>
        public override void AutoSaveProject(object isAutoSave)
        {
            // Cleared first so the flag describes only this call. Every early return before the
            // try leaves it false.
            lastSaveFailed = false;
            if (TBContext.ProjectFileInfo == null)
            {
                return;
            }
            //该标准工程没建立文件
            if (string.IsNullOrEmpty(TBContext.ProjectFilePathName) || !File.Exists(TBContext.ProjectFilePathName))
            {
                return;
            }
            //如果自动保存且正在处理
            if ((bool)isAutoSave && IsBusy)
            {
                // Timer-driven saves skip while other work is busy; manual saves go ahead.
                // isAutoSave must be a boxed bool, because the unboxing here happens outside the
                // try.
                return;
            }
            //如果工程已经打开
            if (TBContext.ProjectFileInfo.CurrentProject == null)
            {
                return;
            }
            try
            {
                IsBusy = true;
                // Marks the save as automatic for the duration; the finally block resets it.
                TBContext.ProjectFileInfo.IsAutoSaveProject = (bool)isAutoSave;
                string srcFileName = TBContext.ProjectFilePathName;

                string autosaveroot = ResourceCulture.getAutoSavePath();
                DirectoryOpi.Exists(autosaveroot, true);//文件夹不存在，创建文件夹

                // Backup base name: autosave folder plus the project name made file-safe, later
                // followed by a slot such as "[03]" and the project extension.
                string shortFileName = autosaveroot + "\\" + ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.GCMC);



                string descExt = TBContext.BasicDB.ExtendFileName;//扩展名

                // The project is saved first; the copies below are taken from the saved file.
                TBContext.SaveProject();

                // Raised with the Default type, which opens no progress window; the finally block
                // pairs it with FireProcessEnd.
                TBContext.FireInitProcessBar("自动保存工程", 0, 100, ProcessEventArgs.SowType.Default);
                //保存错误
                if (!File.Exists(srcFileName))
                {
                    // A save that left no file produces no backup and does not set lastSaveFailed.
                    return;
                }


                int tmpFileCount = 1;//从数字1往上顺延


                // Finds the first free slot. Slots 1–9 use a zero-padded "[0n]" and slot 10 uses
                // "[10]". The count ends at the first missing slot, at 10 when "[01]"–"[09]" exist
                // but "[10]" does not, or at 11 when all ten exist. With "[01]" and "[02]" present
                // the result is 3.
                for (tmpFileCount = 1; tmpFileCount <= 10; tmpFileCount++)
                {
                    if (tmpFileCount == 10)
                    {
                        if (File.Exists(shortFileName + "[" + tmpFileCount.ToString() + "]" + descExt))
                        {
                            continue;
                        }
                        break;
                    }
                    if (!File.Exists(shortFileName + "[0" + tmpFileCount.ToString() + "]" + descExt))
                    {
                        break;
                    }

                }

                // Counts below 10 copy into the free "[0n]" slot, 10 copies into "[10]", and 11
                // means every slot is taken.
                if (tmpFileCount < 10)
                {
                    if (File.Exists(srcFileName))
                    {
                        File.Copy(srcFileName, shortFileName + "[0" + tmpFileCount.ToString() + "]" + descExt);
                    }
                }
                else if (tmpFileCount == 10)
                {
                    if (File.Exists(srcFileName))
                    {
                        File.Copy(srcFileName, shortFileName + "[" + tmpFileCount.ToString() + "]" + descExt);
                    }
                }
                else
                {
                    // When all ten slots are full the oldest copy "[01]" is deleted, "[02]"–"[09]"
                    // move down one, "[10]" becomes "[09]", and the new copy takes "[10]", so the
                    // newest ten copies are kept.
                    File.Delete(shortFileName + "[0" + (1).ToString() + "]" + descExt);
                    for (int i = 2; i < 10; i++)
                    {
                        if (File.Exists(shortFileName + "[0" + i.ToString() + "]" + descExt))
                        {
                            File.Move(shortFileName + "[0" + i.ToString() + "]" + descExt, shortFileName + "[0" + (i - 1).ToString() + "]" + descExt);
                        }
                    }
                    if (File.Exists(shortFileName + "[10]" + descExt))
                    {
                        File.Move(shortFileName + "[10]" + descExt, shortFileName + "[09]" + descExt);
                    }
                    if (File.Exists(srcFileName))
                    {
                        File.Copy(srcFileName, shortFileName + "[10]" + descExt);
                    }

                }
                // Only timer-driven saves pop the notice, and only when the cached setting is
                // "true" in any letter case; the setting is read once and kept in AutoSaveNotice.
                if (isAutoSave != null && (bool)isAutoSave)
                {
                    if (string.IsNullOrEmpty(AutoSaveNotice))
                    {
                        AutoSaveNotice = ResourceCulture.getAutoSaveNotice().ToString();
                    }
                    if (AutoSaveNotice.ToLower() == "true")
                    {
                        PopFrm(this);
                    }
                }
            }
            catch (Exception ex)//出现错误不再抛出
            {
                // Errors are not rethrown. They set lastSaveFailed for the close paths, and only
                // manual saves show a message.
                lastSaveFailed = true;
                if (!(bool)isAutoSave)
                {
                    MsgBox.ShowError("工程保存失败：" + ex.Message);
                }
                return;
            }
            finally
            {
                // Runs on every path inside the try, including the missing-file return, so the
                // autosave mark and IsBusy are always cleared and the end event always fires.
                TBContext.ProjectFileInfo.IsAutoSaveProject = false;//处理完毕
                IsBusy = false;
                TBContext.FireProcessEnd();
            }
        }

        private void PopFrm(System.Windows.Forms.Control mainfrm)
        {
            // Marshals to the UI thread when needed, then shows the scrolling notice for the host
            // window; the cast yields null when the control is not an EpHomeBase.
            if (this.InvokeRequired == true)
            {
                PopFrmDlg setpopFrmDlg = new PopFrmDlg(PopFrm);
                this.Invoke(setpopFrmDlg, new object[] { mainfrm });
            }
            else
            {
                LorroLin.BackScrollForm frmScroll = new LorroLin.BackScrollForm();
                frmScroll.frmhome = mainfrm as AlvorioWinLib.Common.BaseForm.EpHomeBase;

                frmScroll.ScrollShow();

            }

        }
        //设置PoP窗口委托定义。
        //val为Pop每次点击执行的方法。
        private delegate void PopFrmDlg(System.Windows.Forms.Control frm);
        #endregion


        public override void ShowMaskLayer()
        {
            // Only one mask exists at a time: repeated calls keep the current one, and
            // HideMaskLayer clears the field so the next call builds a new mask.
            if (maskLayer == null)
            {
                maskLayer = new LorroLin.frmProcessIndicator();
                maskLayer.ParentFrm = this;
                maskLayer.HideProcess = true;
                maskLayer.Show();
            }

        }
        public override void HideMaskLayer()
        {
            if (maskLayer != null)
            {
                maskLayer.Close();
                maskLayer = null;
            }
        }

        /// <summary>
        /// 关闭系统验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void frmTabHomeBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Busy work blocks closing in every case, even after the custom exit message, because
            // this check runs first.
            if (IsBusy)
            {
                MsgBox.ShowInformation("系统正忙,请稍后再试！");
                e.Cancel = true;//如果出现异常，无法点击是的关闭工程
                return;
            }

            // An exit started by WM_USERDETECTION closes without asking for confirmation.
            if (ReceiveParm == WM_USERDETECTION)
            {
                return;
            }
            if (!MsgBox.ShowQuestionOKCancel("确认退出本系统吗？"))
            {
                e.Cancel = true;
            }
        }

        protected override void WndProc(ref Message m)
        {
            // The base handler runs first, so normal message processing is unchanged and the
            // checks below only add behaviour.
            base.WndProc(ref m);

            if (m.Msg == WM_DEVICECHANGE)

            {
                TBContext.fireUSBKeyChanged();
            }
            //收到自定义关闭消息
            if (m.Msg == WM_USERDETECTION)
            {
                // ReceiveParm is set before Exit so the closing handler sees it and skips its
                // prompt.
                ReceiveParm = WM_USERDETECTION;
                TorveRex.Bizlogic.Golobal.Log.Info("收到新点证书助手消息关闭窗体。");
                Application.DoEvents();
                Application.Exit();
            }
        }
        /// <summary>
        /// 退出系统
        /// </summary>
        protected override void ExitApplication()
        {
            try
            {
                // Logs the end time; any failure of logging is ignored so exit continues.
                new AccessLogHelper().AddToolLog("EndTime", DateTime.Now.ToString());
            }
            catch { }

            try
            {
                Enabled = false;

                // The closed handler is detached while closing is prepared and re-attached if the
                // save fails, leaving the window usable again.
                this.FormClosed -= this.frmTabHomeBase_FormClosed;
                foreach (KeyValuePair<string, BaseForm> of in TabBaseForms)
                {
                    // Return values are ignored here: tab forms are notified but cannot stop the
                    // exit.
                    of.Value.OnPrepareClose();
                }
                // A failed save re-enables the window and returns from the try. The finally still
                // runs, but base.ExitApplication is skipped. Temp and backup folders are cleared
                // only after a successful save.
                if (!TBContext.SaveProject())
                {
                    MsgBox.ShowError("工程保存失败！");
                    Enabled = true;
                    this.FormClosed += this.frmTabHomeBase_FormClosed;
                    return;
                }
                // Temporary files and the backup directory are cleared only after a successful
                // save.
                TBContext.ProjectFileInfo.TruncateTempPath(false);//清空临时文件
                TorveRex.Bizlogic.Common.DirectoryOpi.TruncateDirPath(TBContext.TempPath, false);//备份目录
            }
            catch
            {
            }
            finally
            {
                // Reads the static context instance, not the field. When its flag is set the
                // current process is killed, so the base exit below is reached only when the flag
                // is false.
                if (global::TorveRex.Bizlogic.@global.TBContext.Instance.IsInitCef)
                {
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
            }
            base.ExitApplication();
        }

        public uint handle_service_msg(uint message, UIntPtr wparam, UIntPtr lparam)
        {
            // Only message 258 has an effect: it is logged and the window closed through the
            // normal closing handler. That handler asks for confirmation because ReceiveParm is
            // not set here. The return value is always 0.
            switch (message)
            {
                case 258:
                    TorveRex.Bizlogic.Golobal.Log.Info("系统检测到反调试异常，退出软件！");
                    this.Close();                  
                    break;
            }
            return 0;
        }

        #endregion

        #region Sense5 授权校验


        /// <summary>
        /// 读取锁内信息
        /// </summary>
        /// <returns></returns>
        public bool ReadLockInfo()
        {
            //登录之前先验证锁是否正确插入
            Sense5.GetSense5Key(ckFun);
            // Both lock calls return 0 on success. The shell and lock numbers are read only after
            // the unit name succeeds, and any non-zero code is logged before returning false.
            uint senseRE = 0;
            senseRE = Sense5.GetDWName(ref lockDWName);
            if (senseRE == 0)
            {
                uint re = Sense5.GetNum(ref lockShellNo, ref lockLocNo);
                if (re != 0)
                {
                    TorveRex.Bizlogic.Golobal.Log.Info("首页读取5代锁单位名称异常，返回错误代码:" + re);
                    return false;
                }
            }
            else
            {
                TorveRex.Bizlogic.Golobal.Log.Info("首页读取5代锁单位名称异常，返回错误代码:" + senseRE);
                return false;
            }
            return true;
        }
        /// <summary>
        /// 通过5代锁中的时间模块读取时间信息(根据模块号)
        /// </summary>
        /// <returns></returns>
        public ReadDog5NewResult GetLockYXQByZy(string zy)
        {
            // zy must be a decimal number that fits in a UInt32; other text makes Convert throw.
            // The lock returns start and due dates for that module number, or a message on
            // failure.
            UInt32 t = Convert.ToUInt32(zy);
            ReadDog5NewResult re = new ReadDog5NewResult();
            string startData = "";
            string lockDueDate = "";
            string MSG = "";
            uint senseRE = Sense5.IsVipDateOk(t, ref startData, ref lockDueDate, ref MSG);
            if (senseRE == 0)
            {
                re.startDate = startData;
                re.endDate = lockDueDate;
                re.IfReadSuccess = true;
            }
            else
            {
                re.IfReadSuccess = false;
                re.ErrorMsg = MSG;
            }
            return re;
        }

        #endregion

        #region 自定义变量登录+vip

        /// <summary>
        /// 是否允许窗口，默认普通登录可以进入窗口之间不验证
        /// </summary>
        /// <param name="loginParams"></param>
        public override bool CheckUserType(AlvorioWinLib.Common.Entity.LoginParams loginParams)
        {
            // With a login panel the decision is delegated to it. Without one the result is always
            // false, and the new tool also explains when the network check fails.
            if (loginTop != null)
            {
                return loginTop.CanUseVip(loginParams);
            }
            else
            {
                if (TBContext.IsNewBQTool && !ComFunction.IsNetConnectOrNoPlatform())
                {
                    MsgBox.ShowInformation("该功能需确认联网后才能使用，请确认网络后重新启动。");
                }
            }
            return false;
        }

        public bool CheckLoginVip(AlvorioWinLib.Common.Entity.EpModule moduleItem)
        {
            // VIP modules are checked as form opens with their EffectiveType. Otherwise a module
            // needing login shows the login form and passes only if the user is logged in
            // afterwards.
            if (moduleItem.IfVIP)
            {
                var loginParam = new AlvorioWinLib.Common.Entity.LoginParams();
                loginParam.IsOpenForm = true;
                loginParam.EffectiveType = moduleItem.EffectiveType;
                if (!CheckUserType(loginParam))
                {
                    return false;
                }
            }
            else if (moduleItem.NeedLogin && !Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.IsLogin && loginTop != null)
            {
                // This branch runs only when a login panel exists, so without one a login-only
                // module passes unchecked.
                loginTop.ShowLoginForm();
                if (!Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.IsLogin)
                {
                    return false;
                }
            }
            return true;
        }

        public override void DoLogout()
        {
            // Nothing happens unless the user answers Yes and the server logout succeeds; a failed
            // logout gives no message.
            if (new MessageForm("确认退出当前账号吗？", 4).ShowDialog(this) == DialogResult.Yes)
            {
                string userName = Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.Phone;

                string userGuid = Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.UserGuid;
                string errorMsg = "";
                if (ProLoginHelper.UserLogout(userGuid, ref errorMsg))//登出成功
                {

                    try
                    {
                        if (loginTop != null)
                        {
                            loginTop.InitLogin();
                        }
                        // Keeps the account name under the IP key but blanks the password, turns
                        // off the remember and auto-login flags and clears cached user info in
                        // uiset.ini. Errors here are swallowed.
                        RWIniHelper.WriteValue("Login", "IP", userName, path);
                        RWIniHelper.WriteValue("Login", "Passwd", "", path);
                        RWIniHelper.WriteValue("Login", "Jzmm", "false", path);
                        RWIniHelper.WriteValue("Login", "Zddl", "false", path);
                        RWIniHelper.WriteValue("Login2", "UserInfo", "", path);

                    }
                    catch (Exception ex)
                    {
                    }

                }
            }

        }

        public override void ShowBuyVip()
        {
            // Opens the VIP purchase view for the current user guid; without a login panel nothing
            // happens.
            if (loginTop != null)
            {
                loginTop.ShowVipForm(Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.UserGuid);
            }
        }

        public override void BtnNotice_Click(object sender, EventArgs e)
        {
            // Offers login first when nobody is logged in; the second check lets a cancelled login
            // end the click quietly.
            if (Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser == null || !Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                ShowLogin();
            }
            if (Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser != null && Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                // The message page URL carries the user guid, product guid, prefecture guid and
                // platform guid as query values.
                string url = TBContext.BasicDB.BQ_Url + "/bqdesktop/remind/layer/message.html";

                url += "?userguid=" + Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.UserGuid + "&productcode=" + TBContext.BasicDB.BQ_ProductGuid;

                url += "&prefectureguid=" + TBContext.PrefectureInfo.basic.prefectureguid + "&platformguid=" + TBContext.PrefecturePlatformInfo.platformguid;

                web = new TorveRex.Bizlogic.WebBrowserForm("cefWithJs", url, "消息提醒");
                Bizlogic.EntityPro.JsEvents js = new Bizlogic.EntityPro.JsEvents();
                js.TBContext = TBContext;
                // The page can ask to open the notice-settings tab; DoAddTab handles that and
                // closes this dialog.
                js.DoAddTab += DoAddTab;
                web.JsEvents = js;
                web.Size = new Size(1000, 700);
                // Any result other than None refreshes the notice badge, including closing through
                // DoAddTab.
                if (web.ShowDialog(this) != DialogResult.None)
                {
                    //刷新消息为0
                    BindNoticeImg();
                }

            }

        }

        private void DoAddTab(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal notice dialog, so the new tab opens after it
            // is gone.
            web.DialogResult = DialogResult.OK;
            String url = sender.ToString();
            // Relative links from the page are made absolute against the notice folder:
            // "../set.html" becomes BQ_Url + "/bqdesktop/remind/set.html".
            url = url.Replace("../", BasicDB.Instance.BQ_Url + "/bqdesktop/remind/");
            AlvorioWinLib.Common.Entity.EpModule item = new AlvorioWinLib.Common.Entity.EpModule();
            item.ModuleCode = "M_NoticeSet";
            item.ModuleName = "消息提醒设置";
            item.Target = AlvorioWinLib.Common.Enum.FormTarget.Tab;//打开形式设置于Tab中
            // Opens in a tab under the fixed code M_NoticeSet, whose closing refreshes the login
            // panel's VIP state.
            TorveRex.Bizlogic.WebBrowserForm frm1 = new TorveRex.Bizlogic.WebBrowserForm("url", url, item.ModuleName);
            frm1.TBContext = TBContext;
            OpenFormInTab(frm1, item.ModuleCode);
            MenuTabItem tabItem = AddMenuTabItem(item, true);
            ResetTabSelected(tabItem, true);
        }

        /// <summary>
        /// 检查到登录后首次更新Notice=true,后台进行了3阶段 0初始，1已读，2不需要读
        /// </summary>
        public override bool CheckNotice()
        {
            // Returns false without a network call when nobody is logged in or notices are turned
            // off.
            if (Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser == null || !Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                return false;
            }
            if (!BasicDB.Instance.IsShowHomepageNotice)
            {
                return false;
            }
            System.Collections.Generic.Dictionary<string, object> dic = new System.Collections.Generic.Dictionary<string, object>();
            dic.Add("userguid", Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.UserGuid);

            Service_LoginPro service = new Service_LoginPro(dic);
            return service.checkMessageNew();

        }

        public override void RefreshLogin()
        {
            if (loginTop != null)
            {
                // Reloads the user details for the current account, then re-initialises the login
                // panel; without a panel nothing happens.
                string termInfo = "";
                ProLoginHelper.GetUserDetail(Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.UserGuid, Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.Phone, Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.CertDogNum, ref termInfo);
                loginTop.InitLogin();
            }
        }
        #endregion

        private void FrmHomeTab_Shown(object sender, EventArgs e)
        {
            if (BasicDB.Instance.IsShowHomepageNotice)
            {
                // The badge is loaded on a background STA thread so showing the window is not held
                // up, and the thread does not keep the process alive. The notice timer is started
                // after it.
                Thread thread = new Thread(new ThreadStart(BindNoticeImg));
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();//否则该进程一直来回。

                timerNotice.Enabled = true;
                timerNotice.Start();
            }
        }
    }
}
