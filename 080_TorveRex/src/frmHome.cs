/*
 * Runs the main window on top of a shared TBContext. It reflects context property changes in the
 * title and in toolbar item visibility, and it shows progress for long operations in one of
 * several styles. Each progress operation is InitProcessBar, then any number of DoProcess calls,
 * then ProcessEnd. The style picked in the first call is kept in currentShowType, and the other
 * two calls use it to decide what to update and what to close. A timer-driven auto-save keeps up
 * to ten numbered backup copies, which the progress-end handler later scans for the latest save
 * time. Closing the window is blocked while IsBusy is set and otherwise asks for confirmation.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration;
using System.Text.RegularExpressions;
using Alvorio.CtlSkin;
using TalreNex.CusBases;
using TalreNex.Entities;
using TorveRex.Bizlogic;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.global;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Profile;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.Entity;
using AlvorioWinLib.Common.BaseForm;
using DSkin;
using DSkin.DirectUI;
using DSkin.Controls;
using System.Collections.ObjectModel;
using AlvorioWinLib.Common.Properties;
using TorveRex.Bizlogic.@global;
using LorroLin;

using TalreNex.Common;

namespace TorveRex
{
    public partial class frmHome : frmHomeBase

    {
        /// <summary>
        /// Maps a context property name to every toolbar item bound to it. It is filled once by
        /// InitBind, and TBContext_PropertyChanging looks it up by the changed property's name.
        /// </summary>
        Dictionary<string, Collection<NavBindInfo>> navbindLst;
        /// <summary>
        /// Number of extra one-second ticks the progress panel stays visible before
        /// closeProcessInfoTimer hides it.
        /// </summary>
        int closeCount = 0;
        /// <summary>
        /// Progress window shared by the Dialog, Marquee and DialogFora styles. At most one exists
        /// at a time, because each of those styles closes the previous window before creating a new
        /// one.
        /// </summary>
        private frmProcess processfrm;
        private frmProcessIndicator processIndicator;
        private frmProcessStep processStep;
        /// <summary>
        /// Step-state window for the ConstomProcess style. While it exists, a Dialog request that
        /// carries a FinshState is redirected to it instead of opening a second window.
        /// </summary>
        private TalreNex.Controls.ProcessState processState;
        /// <summary>
        /// Style chosen by the last InitProcessBar call. DoProcess and ProcessEnd branch on it, so
        /// it must be set before either of them runs.
        /// </summary>
        private ProcessEventArgs.SowType currentShowType;
        /// <summary>
        /// Set for the whole time a progress operation or save is running. It blocks closing the
        /// window and makes timed auto-saves skip.
        /// </summary>
        protected bool IsBusy;
        /// <summary>
        /// Kept as fields so that frmHomeBase_SizeChanged can resize the welcome panel and label
        /// created in ShowWelcomeView.
        /// </summary>
        private DSkinPanel panWelcome = new DSkinPanel();
        DSkinLabel lblWelcome = new DSkinLabel();

        public frmHome()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The designer runs this constructor with DesignMode set and gets back a bare form. At run
        /// time it subscribes to the context events before the timers and views start, so that
        /// events raised during startup already reach the handlers.
        /// </summary>
        public frmHome(TBContext context)
            : this()
        {
            if (this.DesignMode)
            {
                return;
            }
            TBContext = context;
            // When no skin name is configured, the top bar gets the default blue background.
            // ChangeDefaultStyle may then replace it if a theme type is set.
            if (ConfigurationManager.AppSettings["T_Skin_Name"] == null)
            {
                panelTop.BackgroundImage = Resources.homeTopBg_blue;
            }
            SetFrmText("");
            ChangeDefaultStyle();
            // Turns off the framework's cross-thread check for this form. The progress handlers
            // still marshal to the UI thread themselves through Invoke.
            CheckForIllegalCrossThreadCalls = false;
            TBContext.workspaceSwitched += TBContext_workspaceSwitched;
            ShowJYZX();
            // Building the bindings also pushes the current value of every bound property once, so
            // toolbar visibility matches the context before the window is shown.
            InitBind();
            TBContext.PropertyChanging += TBContext_PropertyChanging;
            TBContext.IsOpenChanged += TBContext_IsOpenChanged;
            TBContext.InitProcessBar += TBContext_InitProcessBar;
            TBContext.DoProcess += TBContext_DoProcess;

            TBContext.ProcessEnd += TBContext_ProcessEnd;
            // 300000 ms, so the check in chkTimer_Tick runs every five minutes.
            chkTimer.Interval = 300000;
            chkTimer.Enabled = true;
            // A configured AppIcon resource sets both the window icon and the logo image. The logo
            // is shown only when its image loads.
            if (!string.IsNullOrEmpty(AppSetting.ConfigGetValue("AppIcon")))
            {
                Icon icon = ResourceHelper.getIconFromResource(AppSetting.ConfigGetValue("AppIcon"));
                if (icon != null)
                {
                    this.Icon = icon;
                }

                Image logoImg = ResourceHelper.getImageFromResource(AppSetting.ConfigGetValue("AppIcon"));
                if (logoImg != null)
                {
                    picLogo.BackgroundImage = logoImg;
                    ifShowLogo = true;
                }
            }
            picLogo.Visible = ifShowLogo;
            // With a logo, the version label starts 5 px to the right of it; without one, it sits
            // at x = 10.
            lblVersion.Location = ifShowLogo ? new Point(picLogo.Location.X + picLogo.Width + 5, lblVersion.Location.Y) : new Point(10, lblVersion.Location.Y);

            ComFunction.StartCefWebbrowser();
            ShowWelcomeView();
            // These styles turn on double-buffered painting for the window.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            ResourceCulture.SetUIChanges(this);
        }

        /// <summary>
        /// When no project path was handed to the form, the new-file module opens as soon as the
        /// window appears.
        /// </summary>
        private void frmHome_Shown(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(CurrentProjectPath))
            {
                this.OpenFormByModuleCode("M_NewFile", null);
            }
        }





        #region 属性
        public bool VisibleSS { get; set; }


        public string CurrentProjectPath { get; set; }

        public TBContext TBContext { get; set; }
        #endregion
        #region 事件
        /// <summary>
        /// Reads AutoSaveSpan from config in minutes. A missing, unparseable or zero value falls
        /// back to 10 minutes. For example, 5 gives 5 × 60 × 1000 = 300000 ms.
        /// </summary>
        private void frm_Load(object sender, EventArgs e)
        {
            double AutoSaveSpan = 0;
            double.TryParse(ConfigurationManager.AppSettings["AutoSaveSpan"], out AutoSaveSpan);
            if (AutoSaveSpan == 0)
            {
                AutoSaveSpan = 10;
            }
            timerAutoSave.Interval = (int)(AutoSaveSpan * 60 * 1000);
            timerAutoSave.Enabled = true;
            // The save reminder runs every ten minutes, and only when the weakened-function flag
            // with code 5 is present.
            if (TBContext.BasicDB.ExistsWeakenedFunctionType("5"))
            {
                timerSaveTip.Interval = 10 * 60 * 1000;
                timerSaveTip.Enabled = true;
            }
            TBContext.eventScreenCapture += new EventHandler(TBContext_eventScreenCapture);
            // Pushing a ProjectFilePathName change once fills in the window title for the project
            // already loaded.
            TBContext_PropertyChanging(this, new TBContext.PropertyChangeArgs("ProjectFilePathName"));
            TBContext.navToolLeft = lstLToolbar;
            if (CurrentHomePage != null)
            {
                CurrentHomePage.ShowLoad();
                TopRightPanelPage.ShowLoad();
            }
            this.Resize += new EventHandler(frmHome_Resize);
        }

        private void frmHome_Resize(object sender, EventArgs e)
        {
            if (TBContext == null || TBContext.BasicDB == null || !TBContext.BasicDB.IsShowQiaoFaq)
            {
                return;
            }
        }

        private void TBContext_eventScreenCapture(object sender, EventArgs e)
        {
            this.ScreenCapture();
        }
        private void tsslabelCompany_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["CompanyUrl"]))
            {
                // Opens the configured CompanyUrl through the shell. Nothing happens when the
                // setting is missing or empty.
                System.Diagnostics.Process.Start(ConfigurationManager.AppSettings["CompanyUrl"]);
            }
        }
        #endregion
        #region 功能



        /// <summary>
        /// The title text comes from BasicDB.ProjectName, not from the parameter. When
        /// ChageFormBasicInfo returns true, it has taken over the version label and the method
        /// stops there. Otherwise the label shows the context title, followed by the repository
        /// file in full-width parentheses when one exists.
        /// </summary>
        void SetFrmText(string ProjectName)
        {
            Text = TBContext.BasicDB.ProjectName;
            if (TBContext.ChageFormBasicInfo(lblVersion))
            {
                return;
            }
            string strTitles = "";
            if (TBContext != null)
            {
                strTitles = TBContext.GetTitle();
            }
            string repostoryFile = ComFunction.GetRepositoryFile();
            if (!string.IsNullOrEmpty(repostoryFile))
            {
                strTitles = strTitles + "（" + repostoryFile + "）";
            }
            lblVersion.Text = strTitles;
        }
        #endregion

        #region 导航按钮
        /// <summary>
        /// 需要绑定的菜单集合
        /// </summary>
        private class MenuBindInfo
        {
            public DSkinButton menuItem { get; set; }
            public string BindProp { get; set; }
            public string BindValue { get; set; }
        }
        /// <summary>
        /// One binding between a toolbar item and a context property. BindProp is "Visible" or
        /// "Enabled", and BindValue is the property name.
        /// </summary>
        private class NavBindInfo
        {
            public DuiBaseControl toolItem { get; set; }
            public string BindProp { get; set; }
            public string BindValue { get; set; }
        }
        /// <summary>
        /// Walks the items of both toolbars, left toolbar first, and reads the EpModule stored in
        /// each item's Tag. A bind string such as "{IsOpened}" becomes the key "IsOpened", and one
        /// item can be recorded under two keys, once for visibility and once for enabled state.
        /// Items without an EpModule tag, or with empty bind strings, are skipped.
        /// </summary>
        void InitBind()
        {
            navbindLst = new Dictionary<string, Collection<NavBindInfo>>();
            Queue<DuiBaseControl> queue = new Queue<DuiBaseControl>();
            foreach (DuiBaseControl item in lstLToolbar.Items)
            {
                queue.Enqueue(item);
            }
            foreach (DuiBaseControl item in lstRToolbar.Items)
            {
                queue.Enqueue(item);
            }
            while (queue.Count > 0)
            {
                DuiBaseControl curItem = queue.Dequeue();
                if (curItem.Tag is EpModule curCatlog)
                {
                    if (!string.IsNullOrEmpty(curCatlog.VisibleBindInfo))
                    {
                        string bindKey = curCatlog.VisibleBindInfo.TrimEnd('}').TrimStart('{');
                        if (!navbindLst.ContainsKey(bindKey))
                        {
                            Collection<NavBindInfo> itemlst = new Collection<NavBindInfo>();
                            navbindLst.Add(bindKey, itemlst);
                        }
                        NavBindInfo bind = new NavBindInfo();
                        bind.toolItem = curItem;
                        bind.BindProp = "Visible";
                        bind.BindValue = bindKey;
                        navbindLst[bindKey].Add(bind);

                    }
                    if (!string.IsNullOrEmpty(curCatlog.EnableBindInfo))
                    {
                        string bindKey = curCatlog.EnableBindInfo.TrimEnd('}').TrimStart('{');
                        if (!navbindLst.ContainsKey(bindKey))
                        {
                            Collection<NavBindInfo> itemlst = new Collection<NavBindInfo>();
                            navbindLst.Add(bindKey, itemlst);
                        }
                        NavBindInfo bind = new NavBindInfo();
                        bind.toolItem = curItem;
                        bind.BindProp = "Enabled";
                        bind.BindValue = bindKey;
                        navbindLst[bindKey].Add(bind);
                    }
                }

            }
            // Raises a change for every collected key once, so each bound item takes on its
            // current value straight away.
            foreach (string propName in navbindLst.Keys)
            {
                TBContext_PropertyChanging(this, new TBContext.PropertyChangeArgs(propName));
            }
        }

        /// <summary>
        /// Shows the current project name centred in the top bar. Names of up to 25 characters size
        /// the label to fit. Longer names use a fixed 390 px label with the full text in a tooltip.
        /// The change button goes 5 px to the right of the label, and the panel adds room for it
        /// only when it is visible.
        /// </summary>
        private void TBContext_IsOpenChanged(object sender, TBContext.PropertyChangeArgs e)
        {
            if (e.FiledName == "IsOpened")
            {
                lblCurBD.Text = TBContext.ProjectFileInfo.CurrentProject.GCMC;
                if (lblCurBD.Text.Length <= 25)
                {
                    lblCurBD.AutoSize = true;
                    btnChangeBD.Location = new Point(lblCurBD.Location.X + lblCurBD.Width + 5, btnChangeBD.Location.Y);
                    panelCurPrj.Width = btnChangeBD.Visible ? lblCurBD.Width + 10 + btnChangeBD.Width : lblCurBD.Width + 5;
                }
                else
                {
                    lblCurBD.Width = 390;
                    btnChangeBD.Location = new Point(lblCurBD.Location.X + lblCurBD.Width + 5, lblCurBD.Location.Y);
                    panelCurPrj.Width = btnChangeBD.Visible ? lblCurBD.Width + 10 + btnChangeBD.Width : lblCurBD.Width + 5;
                }
                dSkinToolTip1.SetToolTip(lblCurBD, ComFunction.CutToolTip(lblCurBD.Text));
                // Centres the panel. For example, a 1280 px top bar and a 400 px panel give x =
                // (1280 − 400) / 2 = 440.
                panelCurPrj.Location = new Point((panelTop.Width - panelCurPrj.Width) / 2, panelCurPrj.Location.Y);
                panelCurPrj.Visible = TBContext.IsOpened;
                // The progress panel is hidden together with the project panel when no project is
                // open.
                if (panelCurPrj.Visible == false)
                {
                    pnlProcess.Visible = panelCurPrj.Visible;
                }
            }
        }

        /// <summary>
        /// A ProjectFilePathName change refreshes the title. Any name that is a key in navbindLst
        /// then drives its bound toolbar items.
        /// </summary>
        void TBContext_PropertyChanging(object sender, TBContext.PropertyChangeArgs e)
        {
            if (e.FiledName == "ProjectFilePathName")
            {
                //设置标题
                SetFrmText(TBContext.ProjectFilePathName);
            }
            if (navbindLst != null && navbindLst.ContainsKey(e.FiledName))
            {
                foreach (NavBindInfo item in navbindLst[e.FiledName])
                {
                    // Only five property names are looked up. A key outside them keeps value
                    // false, so items bound to it by visibility are hidden.
                    bool value = false;
                    if (e.FiledName == "IsOpened")
                    {
                        value = TBContext.IsOpened;
                    }
                    if (e.FiledName == "IsNoZGYS")
                    {
                        value = TBContext.IsNoZGYS;
                    }
                    if (e.FiledName == "CanExpQD")
                    {
                        value = TBContext.CanExpQD;
                    }

                    if (e.FiledName == "IsNeedBZT")
                    {
                        value = TBContext.IsNeedBZT;
                    }
                    if (e.FiledName == "IsEnabled")
                    {
                        value = TBContext.IsEnabled;
                    }
                    if (item.BindProp == "Visible")
                    {
                        item.toolItem.Visible = value;
                    }

                }

            }

        }

        #endregion

        #region 流程条
        /// <summary>
        /// Events can come from worker threads, so the call re-enters itself on the UI thread
        /// through Invoke. Each style sets IsBusy. The dialog-style branches disable this form
        /// until ProcessEnd re-enables it, and replace any earlier window of the same kind.
        /// </summary>
        private void TBContext_InitProcessBar(ProcessEventArgs e)
        {
            if (this.InvokeRequired)
            {
                TBContext.ProcessHandler h = TBContext_InitProcessBar;
                this.Invoke(h, e);
                return;
            }
            currentShowType = e.PorcessSowType;
            if (e.PorcessSowType == ProcessEventArgs.SowType.Common)
            {
                IsBusy = true;
                pnlProcess.Visible = true;
                timerPic.Enabled = true;
                timerPic.Start();
                lblProcessInfo.Text = e.Message;
                lblProcessInfo.Tag = e.Message;
            }
            else if (e.PorcessSowType == ProcessEventArgs.SowType.Dialog)
            {
                // Only one step-state window is allowed. When one exists and the request carries a
                // FinshState, later DoProcess and ProcessEnd calls are routed to that window and
                // nothing new opens.
                if (processState != null && e.FinshState != null)
                {
                    //显示流程条只能存在一个
                    currentShowType = ProcessEventArgs.SowType.ConstomProcess;
                    return;
                }
                IsBusy = true;
                // Dialog styles hide the inline progress panel, so the two progress displays never
                // show at the same time.
                pnlProcess.Visible = false;
                if (processfrm != null)
                {

                    processfrm.Close();
                    processfrm = null;
                }
                processfrm = new frmProcess();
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
            else if (e.PorcessSowType == ProcessEventArgs.SowType.Marquee)
            {
                IsBusy = true;
                pnlProcess.Visible = false;
                if (processfrm != null)
                {

                    processfrm.Close();
                    processfrm = null;
                }
                processfrm = new frmProcess();
                processfrm.Title = e.Message;
                processfrm.TopMost = true;
                processfrm.ShowInTaskbar = false;
                processfrm.StartPosition = FormStartPosition.CenterScreen;
                processfrm.Style = ProgressBarStyle.Marquee;
                processfrm.Show();
                this.Enabled = false;

            }
            else if (e.PorcessSowType == ProcessEventArgs.SowType.ConstomProcess)
            {
                IsBusy = true;
                processState = new TalreNex.Controls.ProcessState();
                processState.Title = e.Message;
                processState.FinshState = e.FinshState;
                processState.Show(this);
                this.Enabled = false;

            }
            else if (e.PorcessSowType == ProcessEventArgs.SowType.DialogFora)
            {
                IsBusy = true;
                pnlProcess.Visible = false;
                if (processfrm != null)
                {

                    processfrm.Close();
                    processfrm = null;
                }
                processfrm = new frmProcess();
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
            else if (e.PorcessSowType == ProcessEventArgs.SowType.ProcessIndicator)
            {
                IsBusy = true;
                if (processIndicator != null)
                {
                    processIndicator.Close();
                    processIndicator = null;
                }
                processIndicator = new LorroLin.frmProcessIndicator();
                processIndicator.Message = e.Message;
                processIndicator.ParentFrm = this;
                processIndicator.Show();
                this.Enabled = false;
            }
            else if (e.PorcessSowType == ProcessEventArgs.SowType.ProcessStep)
            {
                // Without the flag with code 7, the request falls back to the Common style. The
                // call returns before showing anything, so later updates go to the inline label.
                if (!TBContext.BasicDB.ExistsWeakenedFunctionType("7"))
                {
                    currentShowType = ProcessEventArgs.SowType.Common;
                    return;
                }
                IsBusy = true;
                if (processStep != null)
                {
                    processStep.Close();
                    processStep = null;
                }
                // The mask layer covers this window in place of disabling it. ProcessEnd removes
                // it together with the step window.
                ShowMaskLayer();
                processStep = new frmProcessStep();
                processStep.frmHomeBase = this;
                processStep.TopMost = true;
                processStep.Title = e.Message;
                processStep.Message = e.BatchMessage;
                processStep.Show();
            }
        }
        /// <summary>
        /// DoEvents lets pending window messages run before each update, so the display repaints
        /// during long work on the UI thread. Every branch updates only the window opened for the
        /// current style and does nothing if that window is null.
        /// </summary>
        private void TBContext_DoProcess(ProcessEventArgs e)
        {
            Application.DoEvents();
            if (this.InvokeRequired)
            {
                TBContext.ProcessHandler h = TBContext_DoProcess;
                this.Invoke(h, e);
                return;
            }
            if (currentShowType == ProcessEventArgs.SowType.Common)
            {
                IsBusy = true;
                lblProcessInfo.Text = e.Message;
            }
            else if (currentShowType == ProcessEventArgs.SowType.Dialog)
            {
                IsBusy = true;
                if (processfrm != null)
                {
                    // A dialog opened with an empty title takes the message of its first update,
                    // the one whose value is 0, as its title.
                    if (e.CurrentVal == 0 && string.IsNullOrEmpty(processfrm.Title))
                    {
                        processfrm.Title = e.Message;
                    }
                    processfrm.Message = e.Message;
                    processfrm.BatchMessage = e.BatchMessage;
                    processfrm.CurrentValue = e.CurrentVal;
                }
            }
            else if (currentShowType == ProcessEventArgs.SowType.Marquee)
            {
                IsBusy = true;
                if (processfrm != null)
                {
                    processfrm.Message = e.Message;
                }
            }
            else if (currentShowType == ProcessEventArgs.SowType.ConstomProcess)
            {
                IsBusy = true;
                if (processState != null)
                {
                    // The step-state window stays on top from the step equal to DripsInstead until
                    // the step equal to DripsApp.
                    if (e.CurrentStep == Convert.ToInt32(TBContext.FinshState.DripsInstead))
                    {
                        processState.TopMost = true;
                    }

                    if (e.CurrentStep == Convert.ToInt32(TBContext.FinshState.DripsApp))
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
            else if (currentShowType == ProcessEventArgs.SowType.DialogFora)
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
            else if (currentShowType == ProcessEventArgs.SowType.ProcessIndicator)
            {
                IsBusy = true;
                if (processIndicator != null)
                {
                    processIndicator.Message = e.Message;
                }
            }
            else if (currentShowType == ProcessEventArgs.SowType.ProcessStep)
            {
                IsBusy = true;
                if (processStep != null)
                {
                    processStep.Message = e.Message;
                    processStep.Process();
                }
            }

        }


        /// <summary>
        /// Backslash-escapes regex metacharacters so a project name can be matched literally. The
        /// backslash is escaped first, so the escapes added by later rounds are not doubled. For
        /// example, "a(b)" becomes "a\(b\)".
        /// </summary>
        public string ReplaceRegSymbol(string prjName)
        {
            string[] replaces = new string[] { @"\", "+", "*", "?", "[", "]", "^", "$", "{", "}", "(", ")" };
            foreach (string sReplace in replaces)
            {
                prjName = prjName.Replace(sReplace, @"\" + sReplace);
            }
            return prjName;
        }

        /// <summary>
        /// Marshals to the UI thread like the other progress handlers, clears IsBusy, and closes
        /// whatever the current style opened. Closing a dialog style also re-enables this form.
        /// </summary>
        private void TBContext_ProcessEnd(ProcessEventArgs e)
        {
            if (this.InvokeRequired)
            {
                TBContext.ProcessHandler h = TBContext_ProcessEnd;
                this.Invoke(h, e);
                return;
            }
            if (currentShowType == ProcessEventArgs.SowType.Common)
            {
                IsBusy = false;
                // The Tag holds the message passed to InitProcessBar. Matching it against the
                // auto-save message identifies the end of an auto-save, and the inline label then
                // shows the latest backup time.
                if (lblProcessInfo.Tag != null && lblProcessInfo.Tag.ToString() == "自动保存工程")
                {
                    //查找自动备份的最后保存时间
                    string[] ls = Directory.GetFiles(Application.StartupPath + "\\ProjectBak");
                    string rtnVals = TBContext.ProjectFileInfo.ProjectName;
                    DateTime wrdt = Convert.ToDateTime("1900-01-01");
                    foreach (string s in ls)
                    {
                        // Matches backups named after the project, with a two-digit index in
                        // brackets and the project file extension, for example "Name[03]" plus the
                        // extension. A file with a later write time moves wrdt forward, so a
                        // folder without any match leaves it at 1900-01-01.
                        if (new System.Text.RegularExpressions.Regex(ReplaceRegSymbol(rtnVals) + @"\[\d\d\]" + TBContext.BasicDB.ExtendFileName).IsMatch(s))
                        {
                            FileInfo f = new FileInfo(s);
                            if (f.LastWriteTime > wrdt)
                            {
                                wrdt = f.LastWriteTime;
                            }
                        }
                    }
                    // Under flag code 1, AutoSaveProject writes no backups, so the current time is
                    // shown in their place.
                    if (TBContext.BasicDB.ExistsWeakenedFunctionType("1"))
                        wrdt = DateTime.Now;
                    lblProcessInfo.Text = "最近保存:" + wrdt.ToString("yyyy-MM-dd HH:mm");
                    picProcessInfo.Image = Properties.Resources.saveSuccess;
                    closeCount = 3;
                }
                // With closeCount at 1, the first one-second tick only decrements it and the
                // second tick hides the panel, so the result stays visible for about two seconds.
                closeCount = 1;
                closeProcessInfoTimer.Start();
                timerPic.Enabled = false;
                timerPic.Stop();
                TBContext_PropertyChanging(null, new TBContext.PropertyChangeArgs("CurrentStep"));

            }
            else if (currentShowType == ProcessEventArgs.SowType.Dialog)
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
                    this.Enabled = true;
                }
            }
            else if (currentShowType == ProcessEventArgs.SowType.ConstomProcess)
            {
                IsBusy = false;
                if (processState != null)
                {

                    processState.Close();
                    processState = null;
                    this.Enabled = true;
                }
            }
            else if (currentShowType == ProcessEventArgs.SowType.DialogFora)
            {
                IsBusy = false;
                if (processfrm != null)
                {
                    processfrm.Close();
                    processfrm = null;
                    this.Enabled = true;
                }
            }
            else if (currentShowType == ProcessEventArgs.SowType.ProcessIndicator)
            {
                IsBusy = false;
                if (processIndicator != null)
                {
                    processIndicator.Close();
                    processIndicator = null;
                    this.Enabled = true;
                }
            }
            else if (currentShowType == ProcessEventArgs.SowType.ProcessStep)
            {
                IsBusy = false;
                if (processStep != null)
                {
                    processStep.Close();
                    processStep = null;
                    HideMaskLayer();
                }
            }
        }
        #endregion
        #region 自动保存工程
        /// <summary>
        /// 自动保存工程
        /// </summary>
        public override void AutoSaveProject(object isAutoSave)
        {
            if (TBContext.ProjectFileInfo == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(TBContext.ProjectFilePathName))
            {
                return;
            }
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
                this.lstLToolbar.Enabled = false;
                IsBusy = true;
                TBContext.ProjectFileInfo.IsAutoSaveProject = (bool)isAutoSave;
                string prjPath = TBContext.ProjectFilePathName;
                // Makes sure the project's folder and the backup folder exist. The second argument
                // to Exists is passed as true for both.
                DirectoryOpi.Exists(Path.GetDirectoryName(prjPath), true);

                string bakPath = TBContext.GetApplicationStartupPath() + @"\ProjectBak";
                DirectoryOpi.Exists(bakPath, true);
                string rtnVals = bakPath + "\\" + TBContext.ProjectFileInfo.ProjectName;
                string fileExt = TBContext.BasicDB.ExtendFileName;
                TBContext.SaveProject((bool)isAutoSave);
                // Opens the inline progress panel with the auto-save message. ProcessEnd later
                // recognises that message through the label Tag.
                TBContext.FireInitProcessBar("自动保存工程", 0, 100, ProcessEventArgs.SowType.Common);
                if (!TBContext.BasicDB.ExistsWeakenedFunctionType("1"))
                {
                    if (!File.Exists(prjPath))
                        return;
                    // Finds the first free backup slot: indexes 1 to 9 are written as two digits,
                    // such as [01], and index 10 as [10]. A free slot breaks the loop with i at
                    // that index. When all ten exist, the loop finishes with i = 11.
                    int i = 1;
                    for (i = 1; i <= 10; i++)
                    {
                        if (i == 10)
                        {
                            if (!File.Exists(rtnVals + "[" + i.ToString() + "]" + fileExt))
                            {
                                break;
                            }
                        }
                        else if (!File.Exists(rtnVals + "[0" + i.ToString() + "]" + fileExt))
                        {
                            break;
                        }
                    }
                    // For example, with [01] to [03] present, i = 4 and the project is copied to
                    // [04].
                    if (i < 10)
                    {
                        //生成一个PRJ文件
                        if (File.Exists(prjPath))
                            File.Copy(prjPath, rtnVals + "[0" + i.ToString() + "]" + fileExt);
                    }
                    else if (i == 10)
                    {
                        if (File.Exists(prjPath))
                            File.Copy(prjPath, rtnVals + "[" + i.ToString() + "]" + fileExt);
                    }
                    else
                    {
                        //替换文件 删除第一个，其余依次前移，新文件放在最后
                        string firstFile = rtnVals + "[0" + 1.ToString() + "]" + fileExt;
                        ComFunction.SetFileAttributes(firstFile);
                        File.Delete(firstFile);
                        for (int index = 2; index < 10; index++)
                        {
                            if (File.Exists(rtnVals + "[0" + index.ToString() + "]" + fileExt))
                            {
                                File.Move(rtnVals + "[0" + index.ToString() + "]" + fileExt, rtnVals + "[0" + (index - 1).ToString() + "]" + fileExt);
                            }
                        }
                        if (File.Exists(rtnVals + "[10]" + fileExt))
                        {
                            File.Move(rtnVals + "[10]" + fileExt, rtnVals + "[09]" + fileExt);
                        }
                        if (File.Exists(prjPath))
                            File.Copy(prjPath, rtnVals + "[10]" + fileExt);
                    }
                }
                // After a timed save, AutoSaveNotice is read from config once and cached. Only the
                // exact text "true" shows the scrolling notice.
                if (isAutoSave != null && (bool)isAutoSave)
                {
                    if (string.IsNullOrEmpty(AutoSaveNotice))
                    {
                        AutoSaveNotice = ConfigurationManager.AppSettings["AutoSaveNotice"];
                    }
                    if (AutoSaveNotice == "true")
                    {
                        PopFrm(this);
                    }
                }

            }
            catch (Exception se)
            {
                return;
            }
            finally
            {
                TBContext.ProjectFileInfo.IsAutoSaveProject = false;
                IsBusy = false;
                TBContext.FireProcessEnd();
                this.lstLToolbar.Enabled = true;
            }
        }


        private delegate void PopFrmDlg(Control frm);

        /// <summary>
        /// Marshals to the UI thread through mainPanel, then shows a scrolling notice window tied
        /// to this form.
        /// </summary>
        private async void PopFrm(Control mainfrm)
        {
            if (this.InvokeRequired)
            {
                PopFrmDlg h = PopFrm;
                mainPanel.Invoke(h, mainfrm);
                return;
            }
            frmHome frmhome = mainfrm as frmHome;
            BackScrollForm backForm = new BackScrollForm();
            backForm.frmhome = frmhome;
            backForm.ScrollShow();
        }
        #endregion
        #region 超时保存提示
        /// <summary>
        /// Runs every ten minutes once enabled in frm_Load. The reminder appears only while a
        /// project is open, and it repeats on each tick.
        /// </summary>
        private void timerSaveTip_Tick(object sender, EventArgs e)
        {
            if (TBContext.IsOpened)
            {
                MsgBox.ShowInformation("您已超过10分钟未保存投标文件，请及时点击“保存”按钮保存文件");
            }
        }
        /// <summary>
        /// Opens the project handed to the form before the base start-up logic runs.
        /// </summary>
        protected override void InitApp_OnHomePage()
        {
            if (!string.IsNullOrEmpty(CurrentProjectPath))
            {
                OpenFormByModuleCode("M_OpenFile", new string[] { CurrentProjectPath });
            }
            base.InitApp_OnHomePage();
        }
        #endregion

        frmProcessIndicator maskLayer = null;
        /// <summary>
        /// Opens at most one mask layer. Repeated calls do nothing until HideMaskLayer clears the
        /// field.
        /// </summary>
        public override void ShowMaskLayer()
        {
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


        #region 重载
        public BaseForm CurrentMainForm = null;
        public BaseForm CurrentHomePage = null;
        public BaseForm TopRightPanelPage = null;
        /// <summary>
        /// Closing is refused while IsBusy is set. A close caused by the custom message in WndProc
        /// skips the confirmation prompts. Under flag code 2 with a project open, the Yes/No answer
        /// sets IsSaveProject, and ExitApplication reads it.
        /// </summary>
        protected override void frmHome_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsBusy)
            {
                MsgBox.ShowInformation("系统正忙,请稍后再试！");
                e.Cancel = true;
                return;
            }
            if (this.ReceiveParm == WM_USERDETECTION)
            {
                return;
            }
            if (!MsgBox.ShowQuestionOKCancel("确认退出本系统吗？"))
            {
                e.Cancel = true;
            }
            if (TBContext.BasicDB.ExistsWeakenedFunctionType("2"))
            {
                if (TBContext.IsOpened)
                {
                    IsSaveProject = MsgBox.ShowQuestionYesNo("确认退出工具？请确认保存工程文件。");
                }
            }
        }
        public EpTabControl tabControl;
        /// <summary>
        /// Defaults to true, so ExitApplication saves the project unless the closing prompt set it
        /// to false.
        /// </summary>
        bool IsSaveProject = true;
        /// <summary>
        /// The open page gets a chance to prepare, then the project is saved unless that was
        /// declined, and temporary and browser cache folders are cleared. If saving fails, the try
        /// block returns, but the finally block still runs. When the embedded browser was
        /// initialised, the current process is killed there, so the base exit only runs without it.
        /// </summary>
        protected override void ExitApplication()
        {
            try
            {
                this.Enabled = false;
                if (CurrentMainForm != null)
                {
                    CurrentMainForm.OnPrepareClose();
                }
                if (IsSaveProject)
                {
                    if (!TBContext.SaveProject(false))
                    {
                        return;
                    }
                }
                TBContext.ProjectFileInfo.TruncateTempPath(false);
                if (TBContext.IsNeedClearCefCache)
                {
                    DirectoryOpi.TruncateDirPath(TBContext.CefCachePath, false);
                }
            }
            catch
            {
            }
            finally
            {

                if (TBContext.IsInitCef)
                {
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
            }

            base.ExitApplication();


        }

        /// <summary>
        /// Starts a "normal" update check for the context's area. Any exception is shown in an
        /// error box instead of propagating.
        /// </summary>
        protected override void SoftUpdate(bool ShowDialog)
        {
            try
            {
                UpdateThread updateThread = new UpdateThread();
                updateThread.SoftUpdate("normal", TBContext.Area, this);
            }
            catch (Exception oe)
            {
                MsgBox.ShowError(oe.Message);
            }
        }
        /// <summary>
        /// 选项卡方式打开子窗体
        /// </summary>
        /// <param name="_f"></param>
        public override void OpenFormInTab(Form _f, string menuText)
        {
            // Only BaseForm instances can be hosted. Anything else is ignored.
            if (!(_f is BaseForm curForm))
            {
                return;
            }
            // The form itself is not shown; only its main panel replaces the content of mainPanel,
            // and the form becomes CurrentMainForm.
            DSkinPanel mainCtl = curForm.GetMailPanel();
            CurrentMainForm = curForm;
            this.WindowState = FormWindowState.Maximized;
            mainPanel.Controls.Clear();
            mainPanel.Controls.Add(mainCtl);
            if (CurrentMainForm != null)
            {
                CurrentMainForm.ShowLoad();
            }
        }
        /// <summary>
        /// WM_DEVICECHANGE is the standard Windows message for device arrival and removal. 0x0407
        /// is WM_USER + 7.
        /// </summary>
        public const int WM_DEVICECHANGE = 0x0219;
        public const int WM_USERDETECTION = 0x0407;
        private int ReceiveParm = 0;
        /// <summary>
        /// The base handler runs first, then a device change is forwarded to the context. The
        /// custom message sets ReceiveParm before Application.Exit, so FormClosing sees it and
        /// skips the confirmation.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_DEVICECHANGE)
            {
                TBContext.fireUSBKeyChanged();
            }
            if (m.Msg == WM_USERDETECTION)
            {
                ReceiveParm = WM_USERDETECTION;
                Log.Info("收到新点证书助手消息关闭窗体。");

                Application.DoEvents();
                Application.Exit();
            }
        }
        #endregion
        #region 历史记录
        /// <summary>
        /// Menu texts carry a prefix before the first space and the path after it. For example, "1
        /// C:\a.prj" gives "C:\a.prj", and text without a space is used whole. An existing file
        /// closes the current project and opens this one. A missing file offers to remove the entry
        /// from the history.
        /// </summary>
        private void tsHistoryItem_Click(object sender, EventArgs e)
        {
            string sPjFile = ((ToolStripMenuItem)sender).Text;
            sPjFile = sPjFile.Substring(sPjFile.IndexOf(' ') + 1);
            if (File.Exists(sPjFile))
            {
                try
                {
                    OpenFormByModuleCode("M_CloseProj", new string[] { sPjFile });
                    OpenFormByModuleCode("M_OpenFile", new string[] { sPjFile });
                }
                catch (Exception ep)
                {
                    Log.Error("打开工程失败", ep);
                    MsgBox.ShowError("打开工程失败:" + ep.Message);
                }
            }
            else
            {
                if (MsgBox.ShowQuestionYesNo("链接无效，是否移除链接？"))
                {
                    ProHistory proHistory = new ProHistory();
                    proHistory.RemoveHistory(sPjFile);
                }
            }
        }
        #endregion

        #region 招标文件更新检查
        /// <summary>
        /// Runs every five minutes. When CheckSoft returns false, the main window closes, which
        /// still goes through FormClosing.
        /// </summary>
        private void chkTimer_Tick(object sender, EventArgs e)
        {
            if (!frmScreen.CheckSoft(false, TBContext))
            {
                this.Close();
            }
        }
        #endregion

        #region 欢迎界面
        /// <summary>
        /// A failure to load the background image is ignored. A failure to load the logo file falls
        /// back to the built-in logo. T_SHOW_QUrl "1" hides the manual button, and T_SHOW_Logo "0"
        /// removes the logo. The panel is centred vertically in mainPanel, and its size is adjusted
        /// again on each window resize.
        /// </summary>
        public void ShowWelcomeView()
        {
            try
            {
                Image img = Image.FromFile(Application.StartupPath + @"\Icon\主界面.png");
                mainPanel.BackgroundImage = img;
                mainPanel.BackgroundImageLayout = ImageLayout.Stretch;
            }
            catch { }
            panTechSupport.Visible = true;
            DSkinPictureBox logo = new DSkinPictureBox();
            DSkinButton manualbutton = new DSkinButton();
            manualbutton.Location = new Point(13, 260);
            manualbutton.NormalImage = Resources.manualbutton;
            manualbutton.Size = new Size(130, 32);
            manualbutton.Cursor = Cursors.Hand;
            manualbutton.Click += new EventHandler(btnManual_Click);
            if (BasicDB.Instance.T_SHOW_QUrl == "1")
                manualbutton.Visible = false;
            Image lg = null;

            try
            {
                lg = Image.FromFile(Application.StartupPath + @"\Icon\Logo.png");
            }
            catch
            {
                lg = Resources.welcomelogo;
            }
            logo.Image = lg;

            logo.Location = new Point(13, 14);
            logo.SizeMode = PictureBoxSizeMode.AutoSize;
            lblWelcome.Font = new Font("微软雅黑", 32, FontStyle.Bold, GraphicsUnit.Pixel);
            lblWelcome.ForeColor = Color.FromArgb(40, 54, 70);
            lblWelcome.Location = new Point(8, 115);
            lblWelcome.Size = new Size(440, 130);
            lblWelcome.TextAlign = ContentAlignment.TopLeft;
            lblWelcome.AutoSize = false;
            lblWelcome.AutoEllipsis = true;
            lblWelcome.Text = "欢迎使用" + TBContext.Instance.GetWelcomeProjectName();
            dSkinToolTip1.SetToolTip(lblWelcome, lblWelcome.Text);
            panWelcome.BackColor = Color.Transparent;
            panWelcome.Controls.Add(manualbutton);
            panWelcome.Controls.Add(logo);
            panWelcome.Controls.Add(lblWelcome);
            if (BasicDB.Instance.T_SHOW_Logo == "0")
            {
                panWelcome.Controls.Remove(logo);
            }
            panWelcome.Size = new Size(663, 306);
            panWelcome.Location = new Point(136, (mainPanel.Height - panWelcome.Height) / 2);
            mainPanel.Controls.Add(panWelcome);
            ResourceCulture.SetUIChanges(this);
        }

        /// <summary>
        /// Creates the instruction form from the LorroLin assembly by reflection, hands it the
        /// shared context, and runs it.
        /// </summary>
        private void btnManual_Click(object sender, EventArgs e)
        {

            IRunner rn = Reflect.GetFormObject("LorroLin", "LorroLin.Instruction") as IRunner;
            rn.TBContext = TBContext;
            rn.RunModule();
        }
        #endregion

        #region 加载交易中心
        private void ShowJYZX()
        {
        }
        #endregion



        #region 加载投标工具工作台
        /// <summary>
        /// Without a main form, the context switches back to the Home page. With both a main form
        /// and a home page, the main form's panel is shown or added, the home page panel is
        /// removed, and the context is switched to the Step page.
        /// </summary>
        private void ShowWorkSpace()
        {
            if (CurrentMainForm == null)
            {
                TBContext.SwitchWorkspace(this, TBContext.PageType.Home);
                return;
            }
            if (CurrentHomePage == null)
            {
                return;
            }

            if (mainPanel.Controls.Contains(CurrentMainForm.GetMailPanel()))
            {

                CurrentMainForm.GetMailPanel().Visible = true;
            }
            else
            {
                mainPanel.Controls.Add(CurrentMainForm.GetMailPanel());
            }

            if (mainPanel.Controls.Contains(CurrentHomePage.GetMailPanel()))
            {
                mainPanel.Controls.Remove(CurrentHomePage.GetMailPanel());
            }

            TBContext.SwitchWorkspace(this, TBContext.PageType.Step);
        }
        /// <summary>
        /// Step shows the working area. Any other page type calls ShowJYZX, which does nothing.
        /// </summary>
        private void TBContext_workspaceSwitched(object sender, TBContext.PageType showPage)
        {
            if (showPage == TBContext.PageType.Step)
            {
                ShowWorkSpace();
            }
            else
            {
                ShowJYZX();
            }
        }
        #endregion


        #region  本地皮肤
        /// <summary>
        /// Theme type empty or "0" keeps the default look. Any other value loads the top bar, the
        /// title-button images and the label colours from the theme. The max button shows the "max"
        /// image in a normal window and the "normal" image otherwise.
        /// </summary>
        public void ChangeDefaultStyle()
        {
            if (string.IsNullOrEmpty(TBContext.BasicDB.ThemeType) || TBContext.BasicDB.ThemeType == "0")
            {
                return;
            }
            panelTop.BackgroundImage = TBContext.GetThemeResource("homeTopBg", "");
            lblVersion.ForeColor = Function.GetThemeConfigColor(ThemeEntity.ThemeConfig.HomePage.NormalForeColor, Color.White);
            lblProcessInfo.ForeColor = Function.GetThemeConfigColor(ThemeEntity.ThemeConfig.HomePage.NormalForeColor, Color.White);
            lblMore.BackgroundImage = TBContext.GetThemeResource("more", "");
            lblMin.BackgroundImage = TBContext.GetThemeResource("min", "");
            lblMax.BackgroundImage = (this.WindowState == FormWindowState.Normal) ? TBContext.GetThemeResource("max", "") : TBContext.GetThemeResource("normal", "");
            lblClose.BackgroundImage = TBContext.GetThemeResource("close", "");
        }
        #endregion
        private void lblVersion_SizeChanged(object sender, EventArgs e)
        {
            panelCurPrj.Location = new Point((panelTop.Width - panelCurPrj.Width) / 2, panelCurPrj.Location.Y);
        }
        /// <summary>
        /// Picks the max or restore image to match the new window state, then hides the tip and
        /// skin popups. The welcome panel is 45% of mainPanel's width, for example 576 px of 1280.
        /// The project panel is re-centred, and the progress panel is placed 15 px to the right of
        /// the project panel, or of the version label when the project panel is hidden.
        /// </summary>
        public void frmHomeBase_SizeChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(TBContext.BasicDB.ThemeType) || TBContext.BasicDB.ThemeType == "0")
            {
                lblMax.BackgroundImage = (this.WindowState == FormWindowState.Normal) ? Resources.max : Resources.normal;
            }
            else
            {
                lblMax.BackgroundImage = (this.WindowState == FormWindowState.Normal) ? TBContext.GetThemeResource("max", "") : TBContext.GetThemeResource("normal", "");
            }
            if (panelTipMenu.Visible)
            {
                panelTipMenu.Visible = false;
            }
            if (panelSkin.Visible)
            {
                panelSkin.Visible = false;
            }
            panWelcome.Size = new Size(Convert.ToInt32(mainPanel.Width * 0.45), 306);
            lblWelcome.Size = new Size(panWelcome.Width, 130);
            panWelcome.Location = new Point(panWelcome.Location.X, (mainPanel.Height - panWelcome.Height) / 2);
            panelCurPrj.Location = new Point((panelTop.Width - panelCurPrj.Width) / 2, panelCurPrj.Location.Y);
            pnlProcess.Location = panelCurPrj.Visible ? new Point(panelCurPrj.Location.X + panelCurPrj.Width + 15, pnlProcess.Location.Y) : new Point(lblVersion.Location.X + lblVersion.Width + 15, pnlProcess.Location.Y);
        }

        /// <summary>
        /// Each hover handler below defers to the base class under the default theme. Otherwise it
        /// sets the themed image, with the "_Hover" name on enter and the plain name on leave.
        /// </summary>
        public override void lblClose_MouseEnter(object sender, MouseEventArgs e)
        {
            if (string.IsNullOrEmpty(TBContext.BasicDB.ThemeType) || TBContext.BasicDB.ThemeType == "0")
            {
                base.lblClose_MouseEnter(sender, e);
                return;
            }
            lblClose.BackgroundImage = TBContext.GetThemeResource("close_Hover", "");
        }
        public override void lblClose_MouseLeave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(TBContext.BasicDB.ThemeType) || TBContext.BasicDB.ThemeType == "0")
            {
                base.lblClose_MouseLeave(sender, e);
                return;
            }
            lblClose.BackgroundImage = TBContext.GetThemeResource("close", "");
        }
        public override void lblMax_MouseEnter(object sender, MouseEventArgs e)
        {
            if (string.IsNullOrEmpty(TBContext.BasicDB.ThemeType) || TBContext.BasicDB.ThemeType == "0")
            {
                base.lblMax_MouseEnter(sender, e);
                return;
            }
            lblMax.BackgroundImage = (this.WindowState == FormWindowState.Normal) ? TBContext.GetThemeResource("max_Hover", "") : TBContext.GetThemeResource("normal_Hover", "");
        }

        public override void lblMax_MouseLeave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(TBContext.BasicDB.ThemeType) || TBContext.BasicDB.ThemeType == "0")
            {
                base.lblMax_MouseLeave(sender, e);
                return;
            }
            lblMax.BackgroundImage = (this.WindowState == FormWindowState.Normal) ? TBContext.GetThemeResource("max", "") : TBContext.GetThemeResource("normal", "");
        }

        public override void lblMin_MouseEnter(object sender, MouseEventArgs e)
        {
            if (string.IsNullOrEmpty(TBContext.BasicDB.ThemeType) || TBContext.BasicDB.ThemeType == "0")
            {
                base.lblMin_MouseEnter(sender, e);
                return;
            }
            lblMin.BackgroundImage = TBContext.GetThemeResource("min_Hover", "");
        }

        public override void lblMin_MouseLeave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(TBContext.BasicDB.ThemeType) || TBContext.BasicDB.ThemeType == "0")
            {
                base.lblMin_MouseLeave(sender, e);
                return;
            }
            lblMin.BackgroundImage = TBContext.GetThemeResource("min", "");
        }

        public override void lblMore_MouseEnter(object sender, MouseEventArgs e)
        {
            if (string.IsNullOrEmpty(TBContext.BasicDB.ThemeType) || TBContext.BasicDB.ThemeType == "0")
            {
                base.lblMore_MouseEnter(sender, e);
                return;
            }
            lblMore.BackgroundImage = TBContext.GetThemeResource("more_Hover", "");
        }
        public override void lblMore_MouseLeave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(TBContext.BasicDB.ThemeType) || TBContext.BasicDB.ThemeType == "0")
            {
                base.lblMore_MouseLeave(sender, e);
                return;
            }
            lblMore.BackgroundImage = TBContext.GetThemeResource("more", "");
        }

        /// <summary>
        /// Current animation frame for timerPic, cycling from 0 to 23.
        /// </summary>
        int imgIndex = 0;
        /// <summary>
        /// Every 40 ms, the save-animation frame "save" plus imgIndex is loaded. The index is reset
        /// before it reaches 24, so the frames run 0 to 23 and start again.
        /// </summary>
        private void timerPic_Tick(object sender, EventArgs e)
        {
            if (imgIndex == 24)
            {
                imgIndex = 0;
            }
            Image img = ResourceHelper.getImageFromResource("投标文件制作;TorveRex.Properties.Resources.save" + imgIndex.ToString());
            picProcessInfo.Image = img;
            picProcessInfo.Invalidate();
            imgIndex++;
        }

        private void panelCurPrj_VisibleChanged(object sender, EventArgs e)
        {
            pnlProcess.Location = panelCurPrj.Visible ? new Point(panelCurPrj.Location.X + panelCurPrj.Width + 15, pnlProcess.Location.Y) : new Point(lblVersion.Location.X + lblVersion.Width + 15, pnlProcess.Location.Y);
        }

        /// <summary>
        /// Each tick uses up one unit of closeCount first. The panel is hidden and the timer
        /// stopped only on the tick that finds it at 0.
        /// </summary>
        private void closeProcessInfoTimer_Tick(object sender, EventArgs e)
        {
            if (closeCount > 0)
            {
                closeCount--;
                return;
            }
            closeProcessInfoTimer.Enabled = false;
            closeProcessInfoTimer.Stop();
            pnlProcess.Visible = false;
        }

    }
}
