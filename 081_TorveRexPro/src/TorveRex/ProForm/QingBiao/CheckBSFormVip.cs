/*
 * Runs the bid-document review screen. It takes the stored bid file or files picked in a selection
 * control, runs the review categories on a background thread and shows each category's results,
 * risk count and follow-up buttons. CheckBS drives one run in this order: CheckVipSerivce
 * authorises, DoCheckStart resets state, CheckBSPrepare unpacks files and decides which file kinds
 * apply, InitCheckResultControl builds one result panel per title, each title's checker runs,
 * SetCheckTitleResult scores it, and DoCheckOver restores the UI. Checkers report progress through
 * DoProcessLine and DoProcess, which marshal to the UI thread and add item rows through
 * AddCheckItem. The steps share checkInfo, TempPathAll, bsCheckTitles, totalErrorCnt and
 * TBContext, and TBContext.CheckBSManage.LastCheckFuncCode decides whether the detail dialogs may
 * open.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using Alvorio.QB.QingBiaoModel;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.CheckBS;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.@global;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.Helper;
using TorveRex.Pro.Component;
using TorveRex.Pro.Component.QingBiao;
using TorveRex.UI.GenBiaoShu;
using TorveRex.UI.QDManage;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TorveRex.ProForm.QingBiao
{
    using Properties = TorveRex.Pro.Properties;

    /// <summary>
    /// Only one review runs at a time. DoCheckBSThread refuses to start while the previous worker
    /// thread is alive, and OnPrepareClose blocks closing or switching tabs until that thread ends.
    /// </summary>
    [TBUI("-208")]
    [TBUI("-209")]
    public class CheckBSFormVip : BaseForm
    {
        #region 字段

        /// <summary>
        /// Created on first use by ShowCheckView, docked over mainPanel and afterwards only shown
        /// or hidden, never rebuilt.
        /// </summary>
        private QDCheckCtl checkCtl;

        /// <summary>
        /// Set in ShowLoad. It picks the checker implementation in CheckBSClass.CreateInstance and
        /// the QD context in TBContext.FuncContext, and the detail handlers compare it with
        /// LastCheckFuncCode.
        /// </summary>
        private string m_FuncCode;

        /// <summary>
        /// Rule XML path. CheckBSPrepare replaces it with .default_BSRule.xml when an unpacked bid
        /// file contains one; ShowTBTZ and the success view read it.
        /// </summary>
        private string m_TBXMLPath;

        /// <summary>
        /// When true, ShowLoad shows the file-selection control first and uses the
        /// economic-parameter function code instead of the list-review code.
        /// </summary>
        private bool m_IsShowSelectView;

        /// <summary>
        /// Template path found by TechCheckPrepare and passed to checkers through InitCheckParams.
        /// </summary>
        private string m_anbiaoFormatPath;

        /// <summary>
        /// Reset and then set by TechCheckPrepare. It is true only when the template found is a
        /// .bsfbt whose name contains 招标清单用范本, and it also adds the technical-item hint text in
        /// ShowButtonView.
        /// </summary>
        private bool m_TechCheckNewInterface = false;

        /// <summary>
        /// Files in the technical judgement folder, filled by TechCheckPrepare; GetTechPDFPath
        /// derives TechPDFPath from them.
        /// </summary>
        private string[] m_filePath;

        /// <summary>
        /// Backing value for TempPathAll. Empty means the next read of TempPathAll creates a new
        /// GUID-named folder.
        /// </summary>
        protected string m_TempPathAll = "";

        /// <summary>
        /// False from DoCheckStart until DoCheckOver. While false, item clicks and panContent
        /// resize handling are ignored.
        /// </summary>
        public bool isLoadOver = true;

        /// <summary>
        /// Review titles for the current run, rebuilt by InitCheckResultControl. CheckBS loops over
        /// them and the detail dialog receives them.
        /// </summary>
        public List<TorveRex.Bizlogic.EntityPro.BSCheckEntity.BSCheckTitle> bsCheckTitles;

        /// <summary>
        /// Shared review parameters. They must be assigned before a run, because CheckVipSerivce
        /// and CheckBSPrepare read members from them. They may be replaced from dicDefaultFile or
        /// by the selection control's copy in CtrChooseFile_DoCheckBS.
        /// </summary>
        public BSCheckInfo checkInfo;

        /// <summary>
        /// PDF or word paths matching the technical judgement files, built by GetTechPDFPath inside
        /// TechCheckPrepare.
        /// </summary>
        public List<string> TechPDFPath;

        /// <summary>
        /// Pixels kept free to the right of lblExtendMsg in the width formula used by ShowLoad and
        /// panCheckTop_SizeChanged.
        /// </summary>
        private int fixedRightMargin = 30;

        /// <summary>
        /// Technical items keyed by row tag or check-list key, rebuilt by InitTechUserControls and
        /// handed to the detail dialog.
        /// </summary>
        protected Dictionary<string, CheckChildEntity> dicTechCheckItems;

        /// <summary>
        /// Check list returned by the intelligent-review checker, keyed by item code with the
        /// display text as value.
        /// </summary>
        private Dictionary<string, string> dicIntelCheckItems;

        /// <summary>
        /// One entry per intelligent-review item. DoCheckStart resets it,
        /// InitIntelligentUserControls fills it, and SetExtCheckResultInfo attaches mark lists or
        /// clears it.
        /// </summary>
        protected List<ZnpsCheckEntity> lstZnpsInfo;

        /// <summary>
        /// Unpacked bid file. CheckBSPrepare sets it to null when no bid file is reviewed, and
        /// ShowBiaoShuInfo then unpacks the stored file on demand.
        /// </summary>
        protected TBFileInfo tbFileInfo;

        /// <summary>
        /// Bid information bound in ShowBiaoShuInfo and handed to the success view.
        /// </summary>
        protected KBInfor kbInfor = new KBInfor();

        /// <summary>
        /// Selection control created by SetSelectFileView. Its presence also decides which DQInfo
        /// InitCheckParams uses.
        /// </summary>
        protected CtrChooseFile ctrChooseFile;

        /// <summary>
        /// Success panel that replaces the per-title results when a review passes with no risks.
        /// </summary>
        protected CheckSuccessControl successView;

        /// <summary>
        /// Set while scoring the legality title. The upload handler uses it to skip the risk prompt
        /// in one case.
        /// </summary>
        public bool ifOnlyDWError;

        #endregion 字段

        #region 属性

        /// <summary>
        /// True only when OpenNodeName is exactly 清单审核. It changes the app code, the dialog titles,
        /// which buttons show and whether the bid file is read at all.
        /// </summary>
        public bool IsCheckQD
        {
            get
            {
                return !string.IsNullOrEmpty(OpenNodeName) && OpenNodeName.Equals("清单审核");
            }
        }

        public string FuncCode
        {
            get { return this.m_FuncCode; }
            set { this.m_FuncCode = value; }
        }

        public string TBXMLPath
        {
            get { return this.m_TBXMLPath; }
            set { this.m_TBXMLPath = value; }
        }

        public bool IsShowSelectView
        {
            get { return m_IsShowSelectView; }
            set { m_IsShowSelectView = value; }
        }

        public string anbiaoFormatPath
        {
            get { return m_anbiaoFormatPath; }
            set { m_anbiaoFormatPath = value; }
        }

        public bool TechCheckNewInterface
        {
            get { return m_TechCheckNewInterface; }
            set { m_TechCheckNewInterface = value; }
        }

        public string[] filePath
        {
            get { return m_filePath; }
            set { m_filePath = value; }
        }

        /// <summary>
        /// Lazily creates a folder under TBContext.Instance.TempPath named by a new GUID, so each
        /// run works in its own directory until ClearTempPathAll empties the backing field.
        /// </summary>
        public string TempPathAll
        {
            get
            {
                if (string.IsNullOrEmpty(m_TempPathAll))
                {
                    m_TempPathAll = TBContext.Instance.TempPath + @"\" + Guid.NewGuid().ToString();

                    // Prepares the newly named directory before any caller writes into it.
                    Bizlogic.Common.DirectoryOpi.TruncateDirPath(m_TempPathAll, true);
                }
                return m_TempPathAll;
            }
            set { m_TempPathAll = value; }
        }

        /// <summary>
        /// Sum of risk points over all titles in the current run. DoCheckStart resets it to 0,
        /// SetCheckTitleResult adds to it, and ShowButtonView and the upload handler read it.
        /// </summary>
        protected int totalErrorCnt = 0;
        private bool isCheckUserType = false;

        /// <summary>
        /// True skips the VIP user-type check in CheckVipSerivce. DoCheckOver clears it after every
        /// run, so each later run checks again unless a caller sets it first, as
        /// CtrChooseFile_DoCheckBS does.
        /// </summary>
        public bool IsCheckUserType
        {
            get { return isCheckUserType; }
            set { isCheckUserType = value; }
        }

        #endregion 属性

        #region 事件
        public CheckBSFormVip()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Raised by SetSelectFileView with the boxed IsShow flag as sender and null arguments, so
        /// handlers learn whether the selection step is now visible.
        /// </summary>
        public event EventHandler<EventArgs> DoStepChange;

        /// <summary>
        /// Raised from DoCheckStart. Since CheckBS runs on the worker thread, handlers run on that
        /// thread too.
        /// </summary>
        public event EventHandler OnCheck;

        /// <summary>
        /// Raised at the end of DoCheckOver, also on the worker thread, after isLoadOver is true
        /// again.
        /// </summary>
        public event EventHandler CheckEnd;

        #endregion 事件

        #region  重载

        /// <summary>
        /// 重写创建
        /// </summary>
        /// <returns></returns>
        public override bool OnPrepareOpen()
        {
            // A null DisplayType becomes "1" so the later comparisons with "Home" never meet null.
            if (DisplayType == null)
            {
                DisplayType = "1";//默认值，避免意外逻辑
            }

            // The home-page mode opens without a stored bid file. Files are validated later in
            // CheckBS through ValidProjectInfo.
            if (DisplayType == "Home")
            {
                return true;
            }

            // In all other modes the form refuses to open until a finished bid file path is known.
            if (string.IsNullOrEmpty(TBContext.CheckBSManage.GetBSCheckTBFilePath()))
            {
                MsgBox.ShowInformation("请先选择已完成的制作标书文件!");
                return false;
            }
            return true;
        }

        public override void ShowLoad()
        {
            // Nothing runs in the designer, because the code below needs TBContext and live data.
            if (DesignMode) return;

            // Chooses the function code from the view mode: the economic-parameter code with the
            // selection view, the list-review code without it.
            FuncCode = IsShowSelectView ? FunctionCode.经济参数采集.ToString() : FunctionCode.清单审核.ToString();

            SetSelectFileView(IsShowSelectView);

            // Only with the economic module is the participating-company summary shown at load
            // time.
            bool ifEcon = TBContext.CheckBSManage.IsCheckedEcon(FuncCode); //是否含有经济参数采集模块，有的话第三步需要清标单位是，只显示已提取内容的单位用于选择

            // When bid checking is not required and the form was opened from a named node,
            // authorisation is treated as done, so CheckVipSerivce skips the user-type check.
            if (!TBContext.BasicDB.IsNeedCheckBS && !string.IsNullOrEmpty(OpenNodeName))
            {
                //如果是报表模式/工程量清单，则标志位设为true
                IsCheckUserType = true;
            }

            // Without a selection view and without a node name, the check control is shown
            // straight away.
            if (!IsShowSelectView && string.IsNullOrEmpty(OpenNodeName))
            {
                ShowCheckView();
            }

            // step "开始审核" with success false puts the header in its ready-to-start state.
            ShowButtonView(false, "开始审核");
            if (ifEcon)
            {
                ShowCompanyName();
            }

            // A one-time auto start. The check view is hidden, a run starts, and the flag is
            // cleared so a later load does not start again.
            if (TBContext.AutoCheckBS)
            {
                ShowCheckView(false);
                DoCheckBSThread();
                TBContext.AutoCheckBS = false;
            }

            // Stretches the message label to the panel's right edge minus the margin; with the
            // designer sizes, 1280 - 242 - 30 = 1008 pixels.
            lblExtendMsg.Width = this.panCheckTop.Width - this.lblExtendMsg.Left - this.fixedRightMargin;
        }

        #endregion  重载

        #region 事件处理

        private void btnStartCheckBS_Click(object sender, EventArgs e)
        {
            DoCheckBSThread();
        }

        private void btnReCheckBS_Click(object sender, EventArgs e)
        {
            DoCheckBSThread();
        }

        private System.Threading.Thread thread;

        //审核处理
        public void DoCheckBSThread()
        {
            // A second click while a run is alive is ignored rather than queued.
            if (this.thread != null && this.thread.IsAlive)
            {
                return;
            }
            this.thread = new System.Threading.Thread(CheckBS);
            // The worker thread runs in a single-threaded apartment, and as a background thread it
            // does not keep the process alive on exit.
            thread.SetApartmentState(System.Threading.ApartmentState.STA);
            thread.IsBackground = true;
            this.thread.Start();
        }

        //查看详情
        public virtual void btnDetail_Click(object sender, EventArgs e)
        {
            // Details open only if the last run used this form's function code. A run of another
            // function replaces the shared CheckBSManage results, so the dialog would show foreign
            // data.
            if (FuncCode.Equals(TBContext.CheckBSManage.LastCheckFuncCode))
            {
                CheckBSResult frmResult = new CheckBSResult();
                frmResult.WindowState = FormWindowState.Maximized;
                frmResult.TempPathAll = TempPathAll;
                frmResult.bsCheckTitles = bsCheckTitles;
                frmResult.dicTechCheckItems = dicTechCheckItems;
                frmResult.lstZnpsInfo = lstZnpsInfo;
                frmResult.checkInfo = checkInfo;
                frmResult.TBContext = TBContext;
                frmResult.title = "审核结果";
                if (IsCheckQD)
                    frmResult.title = "清单审核";
                frmResult.ShowDialog();
            }
            else
            {
                MsgBox.ShowInformation("审核对象标书已更换，请重新审核再查看");
                return;
            }
        }

        //上传标书
        private void btnUploadBS_Click(object sender, EventArgs e)
        {
            // Risks normally need a yes/no confirmation before upload. The prompt is skipped only
            // when there is exactly one risk, ifOnlyDWError marked it as the legality code, and
            // IfHideRisk is set.
            if (totalErrorCnt > 0)
            {
                if (!(totalErrorCnt == 1 && (ifOnlyDWError) && TBContext.IfHideRisk))//只有合法性错误且“不展示合法性风险”为是，则不弹窗提示用户
                {
                    if (!MsgBox.ShowQuestionYesNo("当前暂存的标书包内容，还存在校验风险点！\n真的要继续上传吗？"))
                    {
                        return;
                    }
                }
            }

            // Each configured bid file path is uploaded in turn; an empty list stops with a
            // message.
            var upList = TBContext.CheckBSManage.GetUploadTBFilePath();
            if (upList.Count == 0)
            {
                MsgBox.ShowInformation("未设置投标文件路径参数设置");
                return;
            }
            // The upload control type is fetched from the assembly whose name is built from
            // SoftWareArea, so each area can supply its own uploader.
            FileListControl upCtr = TBContext.GetExtType<FileListControl>(@"TorveRex.UI.HomeUIFactory" + TBContext.BasicDB.SoftWareArea + @".dll");
            upCtr.TBContext = TBContext;
            foreach (var item in upList)
            {
                upCtr.UploadBS(item);
            }
        }

        //核查项点击，跳转到详情页面
        public virtual void CheckItem_Click(object sender, EventArgs e)
        {
            // Clicks during a run are ignored because the titles and result dictionaries are still
            // being rebuilt.
            if (!isLoadOver) return;
            if (FuncCode.Equals(TBContext.CheckBSManage.LastCheckFuncCode))
            {
                Control lblState = (Control)sender;
                CheckBSResult frmResult = new CheckBSResult();
                frmResult.WindowState = FormWindowState.Maximized;
                frmResult.TempPathAll = TempPathAll;
                frmResult.bsCheckTitles = bsCheckTitles;
                frmResult.dicTechCheckItems = dicTechCheckItems;
                frmResult.lstZnpsInfo = lstZnpsInfo;
                frmResult.checkInfo = checkInfo;
                frmResult.TBContext = TBContext;
                frmResult.title = "审核结果";
                if (IsCheckQD)
                    frmResult.title = "清单审核";
                // The clicked label or picture's Tag carries the item tag. The dialog gets it as
                // chkItem, or an empty string when no tag is set.
                frmResult.chkItem = lblState.Tag != null ? lblState.Tag.ToString() : "";
                frmResult.ShowDialog();
            }
            else
            {
                MsgBox.ShowInformation("审核对象标书已更换，请重新审核再查看");
                return;
            }
        }

        #endregion 事件处理

        #region  主流程

        //审核标书
        public virtual void CheckBS()
        {
            // Runs on the worker thread. A failed authorisation returns before the try block, so
            // DoCheckOver does not run; CheckVipSerivce has already updated the view itself.
            if (!CheckVipSerivce()) return;


            // Marks both the shared manager and checkInfo as a home-page run. TechCheckPrepare
            // reads this flag, and DoCheckOver clears the manager's copy.
            if (DisplayType == "Home")
            {
                TBContext.CheckBSManage.HomePageQB = checkInfo.IsHomePageQB = true; //标记为主页清标直接调起
            }
            // This exit also comes before the try block, so LastCheckFuncCode keeps its old value
            // and the detail dialogs stay tied to the previous run.
            if (DisplayType == "Home" && !TBContext.CheckBSManage.ValidProjectInfo(checkInfo)) return;

            // Recorded before any checking. The detail buttons compare against it, so details of
            // an interrupted run still count as belonging to this function.
            TBContext.CheckBSManage.LastCheckFuncCode = FuncCode; //存储上一次审核的功能码

            try
            {
                DoCheckStart();

                //审核准备
                List<TorveRex.Bizlogic.EntityPro.BSCheckEntity.BSCheckFile> listCheckFile = CheckBSPrepare();
                // A null list means preparation stopped the run on purpose, for example after a
                // company-name mismatch. The return still passes through finally, so DoCheckOver
                // restores the UI.
                if (listCheckFile == null)
                {
                    return;
                }
                else
                {
                    TBContext.CheckBSManage.checkInfo = checkInfo; //初始化参数
                }

                // Builds the result panels before any checker runs, because progress callbacks
                // look up those panels by tag.
                InitCheckResultControl(listCheckFile);


                DoProcessLine("", "正在进行项点审核...", 20);

                bool success = true;
                int count = 1;
                // Titles with no items are skipped without advancing count. Progress is 30 + (70 /
                // titles) * (count - 1) in integer arithmetic; with 4 titles it goes 30, 47, 64,
                // 81, and the bar is reset in ProcessLineEnd.
                foreach (var item in bsCheckTitles)
                {
                    if (item.CheckItemList.Count == 0) continue;
                    DoProcessLine(item.Tag, item.Title, 30 + (70 / bsCheckTitles.Count) * (count - 1));

                    // A tag with no checker implementation still gets scored below, with an empty
                    // or missing result.
                    var obj = CheckBSClass.CreateInstance(item.Tag, FuncCode);
                    if (obj != null)
                    {
                        CheckParams para = InitCheckParams();

                        // These handlers are attached to a fresh instance created in this
                        // iteration, so each checker's callbacks reach this form during its own
                        // DoCheck.
                        obj.checkDoProcess += DoProcessLine;
                        obj.itemDoProcess += DoProcess;
                        obj.DoGetSignCount += this.GetSignCount;
                        obj.TBContext = TBContext;
                        bool flag = obj.DoCheck(para);
                        // success latches to false: once one checker reports failure, later
                        // successes do not restore it.
                        if (success)
                        {
                            success = flag;
                        }
                    }
                    // Scores this title immediately after its checker, and adds its risks to
                    // totalErrorCnt before the next title starts.
                    SetCheckTitleResult(item.Tag);

                    count++;
                }

                // Whether the run passed comes from the checkers' return values alone;
                // totalErrorCnt only chooses between the pass and risk layouts inside
                // ShowButtonView.
                ShowButtonView(success, "审核结束");
                // A completed run clears the re-check flag; the catch block sets it again on any
                // exception.
                this.TBContext.IsReCheckBS = false;//只要完成一次审核，就可以下载
            }
            catch (Exception ex)
            {
                this.TBContext.IsReCheckBS = true;
                Log.Error("标书审核失败:", ex);
                MsgBox.ShowError("标书审核失败!");
            }
            finally
            {
                // Always runs, whether the run ended normally, returned early inside the try block
                // or threw.
                DoCheckOver();

                // The label may truncate long text, so the tooltip carries the text as cut by
                // CutToolTip.
                dSkinToolTip1.SetToolTip(lblExtendMsg, Bizlogic.ComFunction.CutToolTip(lblExtendMsg.Text));
            }
        }

        public CheckParams InitCheckParams()
        {
            // Built fresh for each checker call, so it reflects checkInfo and TempPathAll at that
            // moment. DQInfo comes from checkInfo only when the selection control exists and has a
            // value; otherwise TBContext.DQInfo is used.
            return new CheckParams
            {
                TempPathAll = this.TempPathAll,
                ZBTempPath = checkInfo.ZBTemplatePath,
                ZBQDXML = checkInfo.ZBQDPath,
                TBQDXML = checkInfo.TBQDPath,
                BDQDXML = checkInfo.BDQDPath,
                BiaoDuanType = checkInfo.BiaoDuanType,
                XMType = checkInfo.XMType,
                DQInfo = ctrChooseFile != null && !string.IsNullOrEmpty(checkInfo.DQInfo) ? checkInfo.DQInfo : TBContext.DQInfo,
                anbiaoFormatPath = anbiaoFormatPath,
                TechCheckNewInterface = TechCheckNewInterface,
                TechDocPath = filePath,
                ZBGuid = checkInfo.ZBGuid,
                tbInfo = tbFileInfo,
                IntelligentXML = checkInfo.ZBIntelligentPath,
                OrgTBQDPath = checkInfo.OrgTBQDPath,
                UnJmTbFilePath = checkInfo.UnJmTbFilePath,
                FuncCode = FuncCode,
                TechPDFPath = TechPDFPath
            };
        }

        public virtual bool CheckVipSerivce()
        {
            // The app code depends on the mode, and the home-page mode overrides both list-based
            // choices.
            string appcode = IsCheckQD ? @"1-2-1-3-4-5-33-16-3" : @"1-2-1-3-4-3";
            if (DisplayType == "Home")
            {
                appcode = @"1-2-1-3-4-5-33-16-4";
            }

            // Only the expert-mode VIP state needs the user-type check. In every other state
            // authorisation succeeds without it.
            if (ModuleHelper.GetAppState(appcode, TBContext).ChildAppState == ModuleHelper.ChildAppState.返回专家模式VIP鉴权)
            {
                if (!IsCheckUserType)
                {
                    // Login parameters are fetched only when no section code is present yet, so
                    // values supplied by the selection control are kept.
                    if (string.IsNullOrEmpty(checkInfo.loginParams.BiaoDuanBM))
                    {
                        checkInfo.loginParams = TBContext.CheckBSManage.GetLoginParams(IsCheckQD, "", FuncCode);
                    }

                    checkInfo.loginParams.EffectiveType = "1";
                    checkInfo.loginParams.ApplicationGuid = ModuleHelper.GetApplicationGuid(appcode);

                    // A failed check sets the re-check flag, shows the check view and aborts the
                    // run before any state is reset.
                    if (!frmHomeBase.CheckUserType(checkInfo.loginParams))
                    {
                        TBContext.IsReCheckBS = true;
                        ShowCheckView(TBContext.IsReCheckBS);
                        return false;
                    }
                    // Cached so later calls within the same run do not ask again. DoCheckOver
                    // clears it.
                    IsCheckUserType = true;
                }
            }

            return true;
        }

        public void DoCheckStart()
        {
            // Locks out item clicks and resize handling until DoCheckOver. This runs on the worker
            // thread, so OnCheck handlers do too.
            isLoadOver = false; //初始化参数
            if (this.OnCheck != null)
            {
                this.OnCheck(this, new EventArgs());
            }

            // Starts the shared progress bar and then the form's own bar. The local bar is set to
            // 10 after being set up from 0 to 100.
            TBContext.FireInitProcessBar("", 0, 100, ProcessEventArgs.SowType.MsgLoading);

            InitProcessLine("", "正在解析项目文件...", 0, 100);
            DoProcessLine("", "正在解析审核准备...", 10);

            // Risk count and intelligent-review entries are cleared here, because
            // SetCheckTitleResult and InitIntelligentUserControls only ever add to them.
            totalErrorCnt = 0;
            lstZnpsInfo = new List<ZnpsCheckEntity>();

            // Forces the notice panel state back to expanded without animating, so a later toggle
            // collapses it.
            isDropDown = true;
            btnExpand.Image = isDropDown ? Properties.Resources.down : Properties.Resources.up;
            btnExpand.Text = isDropDown ? "收起必读消息" : "查看更多";
        }

        public void DoCheckOver()
        {
            // Clears the authorisation cache so the next run checks again unless a caller sets it
            // first.
            IsCheckUserType = false;//还原状态
            ProcessLineEnd();
            TBContext.FireProcessEnd();
            // The check control reappears only when a re-check is needed, i.e. after an exception
            // or failed authorisation. The list-review override on the next line applies to the
            // following run.
            ShowCheckView(TBContext.IsReCheckBS);

            if (IsCheckQD) { TBContext.IsReCheckBS = true; }//如果为 清单审核，一旦完成审核，则强制从头开始审核

            // Pumps pending messages and collects garbage after a run that created many controls
            // and temporary objects.
            Application.DoEvents();
            GC.Collect();
            // Clears the home-page flag set in CheckBS, so a later ordinary run does not take the
            // home-page path in TechCheckPrepare.
            TBContext.CheckBSManage.HomePageQB = false;
            isLoadOver = true;
            if (this.CheckEnd != null)
            {
                this.CheckEnd(this, new EventArgs());
            }
        }
        #endregion  主流程

        #region  准备工作

        ///<summary>
        /// 标书审核预进度条处理
        /// </summary>
        protected virtual List<BSCheckEntity.BSCheckFile> CheckBSPrepare()
        {
            // Each preparation starts from an empty temp folder. ClearTempPathAll resets the path,
            // so TempPathAll below yields a new GUID folder.
            ClearTempPathAll();

            // 初始化清标所需数据
            QingBiaoCommonHelper.QBInit();

            // 获取要审核的投标文件路径
            var srcFile = IsCheckQD ? "" : TBContext.CheckBSManage.GetBSCheckTBFilePath();

            // In list-review mode srcFile is empty, so any bid path already in checkInfo is kept.
            if (!string.IsNullOrEmpty(srcFile))
            {
                checkInfo.UnJmTbFilePath = srcFile;
            }

            List<BSCheckEntity.BSCheckFile> listCheckFile = new List<BSCheckEntity.BSCheckFile>();

            // 解析标书XML
            if (string.IsNullOrEmpty(checkInfo.ZBQDPath))
            {
                // Without a tender list path, the tender document is written out as BSOZB.xml from
                // the project store.
                checkInfo.ZBQDPath = TBContext.TemplateTmpPath + @"\BSOZB.xml";

                int projectTreeNodeId = TBContext.ProjectFileInfo.ExecuteToInt("SELECT projectTreeNodeId FROM qbv2_treenode WHERE id=?id", null);
                // Prefers the clarification tender document. When it is missing or empty, the
                // original tender document is used.
                byte[] newByte = TBContext.ProjectFileInfo.GetFileByFileType("澄清招标文件", projectTreeNodeId);
                if (newByte == null || newByte.Length == 0)
                {
                    newByte = TBContext.ProjectFileInfo.GetFileByFileType("招标文件", projectTreeNodeId);//如果没找到澄清文件，则取招标文件
                }

                if (File.Exists(checkInfo.ZBQDPath))
                {
                    File.Delete(checkInfo.ZBQDPath);
                }

                File.WriteAllBytes(checkInfo.ZBQDPath, newByte);

                // A decrypted list for this function code, if present on disk, replaces the file
                // written above as the review source.
                var decryptQD = TBContext.FuncContext[FuncCode].QDContext.GetZBDecryptQDPath();
                if (File.Exists(decryptQD))
                {
                    checkInfo.ZBQDPath = decryptQD; //如果本地有解密清单，则优先用解密清单进行审核
                }

                // The template code, name and area are copied from the open project only when
                // checkInfo has no template code yet.
                if (string.IsNullOrEmpty(checkInfo.UseZBTempCode) && TBContext.ProjectFileInfo != null && TBContext.ProjectFileInfo.CurrentProject != null)
                {
                    checkInfo.UseZBTempCode = TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode;
                    checkInfo.UseZBTempName = TBContext.ProjectFileInfo.CurrentProject.UseZBTempName;
                    checkInfo.DQInfo = TBContext.ProjectFileInfo.CurrentProject.AreaName;
                }
            }

            // Cleared first, so a run without a bid file leaves no bidder name from a previous
            // run.
            TBContext.BSCheckProResult.TBDW = "";

            // 解析标书文件
            if (!string.IsNullOrEmpty(checkInfo.UnJmTbFilePath))
            {
                // A missing bid file does not stop the run. A list holding only None is returned,
                // and the titles come from that list.
                if (!File.Exists(checkInfo.UnJmTbFilePath))
                {
                    MsgBox.ShowWarning("选择的标书文件路径不存在，可能需要“重新制作标书”");
                    listCheckFile.Add(BSCheckEntity.BSCheckFile.None);
                    return listCheckFile;
                }

                // Unpacks the bid file into this run's temp folder. TBDW and TmpPath below are
                // read from the result.
                tbFileInfo = new TBFileInfo(TempPathAll);
                tbFileInfo.InitTBInfo(checkInfo.UnJmTbFilePath);
                tbFileInfo.SeparateTBFile();

                string bqCompanyName = AdvanceTBGlobalInfo.gUser.BQCompanyName;
                // With the company limit on, the bidder name must start with the certificate
                // company name. An empty certificate name also fails, and returning null stops the
                // run.
                if (TBContext.BasicDB.EnableBSCheckCompanyNameLimit)
                {
                    if (string.IsNullOrEmpty(bqCompanyName) || !tbFileInfo.TBDW.StartsWith(bqCompanyName))
                    {
                        if (DisplayType == "Home")
                        {
                            // In home mode the user is sent back to file selection: the selection
                            // view is reopened and the re-check flag cleared.
                            MsgBox.ShowInformation("制作的标书与CA上的公司不一致!", "IgnorAttribute", "安全性", frmHomeBase);

                            IsShowSelectView = true;
                            TBContext.IsReCheckBS = false;
                            SetSelectFileView(IsShowSelectView);
                        }
                        else
                        {
                            MsgBox.ShowInformation("打开的文件与CA上的公司不一致!", "IgnorAttribute", "安全性", frmHomeBase);
                        }

                        return null;
                    }
                }

                TBContext.BSCheckProResult.TBDW = tbFileInfo.TBDW;

                // Path of the signed list inside the unpacked bid package.
                string signedQDPath = tbFileInfo.TmpPath + @"\A01-CNT001-清单\清单.bsfbq";

                // 看标书内有没有最新的标书解析规则
                string evdebexBSRuleXMLPath = tbFileInfo.TmpPath + @"\.default_BSRule.xml";
                // A rule file shipped inside the bid overrides the configured rule path for this
                // form.
                if (File.Exists(evdebexBSRuleXMLPath))
                {
                    TBXMLPath = evdebexBSRuleXMLPath;
                }

                //拷贝解密清单到本地，存储一份（不标设）
                try
                {
                    // Keeps an untouched copy of the signed list as OrgTBQDPath before it is
                    // swapped for the economic file. Any failure in this block is swallowed, and
                    // signedQDPath then keeps its earlier value.
                    TBContext.FileOpi.Copy(signedQDPath, tbFileInfo.TmpPath + @"\.ORGQD.bsfbq", false);
                    checkInfo.OrgTBQDPath = tbFileInfo.TmpPath + @"\.ORGQD.bsfbq";
                    signedQDPath = TBContext.FuncContext[FuncCode].QDContext.GetOrgEconTBFile(signedQDPath);
                }
                catch
                {
                }

                // The base-file kind is added first; technical and intelligent checks below depend
                // on its presence.
                listCheckFile.Add(BSCheckEntity.BSCheckFile.ZBFile);//先核对基础文件

                // The decrypted list is reviewed only for single-economic projects whose tender
                // list exists and whose signed list file is on disk.
                if (TBContext.FuncContext[FuncCode].QDContext.QDInfo.IsMutipleEcon == false)
                {
                    //如果使用招标文件一致，且投标清单解密文件存在，审核该解密文件
                    if (TBContext.CheckBSManage.ExistsZBQD(checkInfo.ZBQDPath) && File.Exists(signedQDPath))
                    {
                        checkInfo.TBQDPath = signedQDPath;
                        listCheckFile.Add(BSCheckEntity.BSCheckFile.TBDecryptQD);//第二步：再核对解密文件
                    }
                }
            }
            else
            {
                // 如果没有加载标书的话，就是直接使用范本文件进行审核  2019.09.16
                if (string.IsNullOrEmpty(checkInfo.TBQDPath) || !File.Exists(checkInfo.TBQDPath))
                {
                    // With no bid file, the bid list is taken from the project store into
                    // BSOTB.xml, unless checkInfo already names an existing file.
                    checkInfo.TBQDPath = TBContext.TemplateTmpPath + @"\BSOTB.xml";
                    string tbFilePath;

                    int projectTreeNodeId = TBContext.ProjectFileInfo.ExecuteToInt("SELECT projectTreeNodeId FROM qbv2_treenode WHERE id=?id", null);
                    tbFilePath = TBContext.ProjectFileInfo.GetFilePathByFileType("投标清单", out _, projectTreeNodeId);
                    // No stored bid list ends preparation with a list holding only None.
                    if (string.IsNullOrEmpty(tbFilePath))
                    {
                        MsgBox.ShowWarning("审核失败，未获得原始投标清单文件");
                        listCheckFile.Add(BSCheckEntity.BSCheckFile.None);
                        return listCheckFile;
                    }

                    if (File.Exists(checkInfo.TBQDPath))
                    {
                        File.Delete(checkInfo.TBQDPath);
                    }

                    TBContext.FileOpi.Copy(tbFilePath, checkInfo.TBQDPath, true);
                }

                // Only the decrypted-list kind is added here, so technical and intelligent checks
                // below never run without a bid file. tbFileInfo is cleared so ShowBiaoShuInfo
                // unpacks on demand.
                listCheckFile.Add(BSCheckEntity.BSCheckFile.TBDecryptQD);//第二步：如果无要审核的标书时，直接一步到位
                tbFileInfo = null;
            }

            // 技术经济审核是否可用
            if (listCheckFile.Contains(BSCheckEntity.BSCheckFile.ZBFile))
            {
                // The technical kind is added only when a template and at least one judgement file
                // were found.
                if (TechCheckPrepare())
                {
                    listCheckFile.Add(BSCheckEntity.BSCheckFile.TechDoc);
                }

                //智能评审检测
                var listCheckIntelligent = TBContext.CheckBSManage.IntelligentCheckPrepare(checkInfo, out string zbIntelligentSavePath);

                // Intelligent-review kinds come from the manager, which also returns where it
                // saved the tender intelligent file.
                foreach (var item in listCheckIntelligent)
                {
                    listCheckFile.Add(item);
                }
                checkInfo.ZBIntelligentPath = zbIntelligentSavePath;

            }

            // 标端审核文件准备
            if (!string.IsNullOrEmpty(checkInfo.BDQDPath))
            {
                // The section-list kind is included whenever a section list path is set, with or
                // without a bid file.
                listCheckFile.Add(BSCheckEntity.BSCheckFile.BiaoDuanQD);
            }

            return listCheckFile;
        }

        protected virtual bool TechCheckPrepare()
        {
            #region 准备招标文件范本文件

            Dictionary<string, string> checkList = new Dictionary<string, string>();

            // 复制招标范本文件至目录
            string yqFormatTempPath = "";
            // With a project open, and outside home-page runs, the tender list template comes from
            // the project store; otherwise from checkInfo.ZBTemplatePath.
            if (TBContext.IsOpened && !TBContext.CheckBSManage.HomePageQB)
            {
                // 认工程量清单路径
                int projectTreeNodeId = TBContext.ProjectFileInfo.ExecuteToInt("SELECT projectTreeNodeId FROM qbv2_treenode WHERE id=?id", null);
                string yqFilePath = TBContext.ProjectFileInfo.GetFilePathByFileType("招标工程量清单", out _, projectTreeNodeId);

                if (!string.IsNullOrEmpty(yqFilePath))
                {
                    // The stored file is copied into the template temp path under its own file
                    // name, overwriting an earlier copy.
                    yqFormatTempPath = TBContext.TemplateTmpPath + Path.GetFileName(yqFilePath);
                    File.Copy(yqFilePath, yqFormatTempPath, true);
                }
            }
            else
            {
                // 经济参数审核用范本路径
                yqFormatTempPath = checkInfo.ZBTemplatePath + @"\招标清单用范本.bsfbt";
                // Two template names are tried under the template path, the 招标清单用范本 one first.
                if (!File.Exists(yqFormatTempPath))
                {
                    yqFormatTempPath = checkInfo.ZBTemplatePath + @"\工程量清单标准格式范本.bsfbt";
                }
            }

            // 本地存在范本
            if (!File.Exists(yqFormatTempPath))
            {
                // Fallbacks under the application folder, in this order: area\招标清单用范本,
                // area\工程量清单标准格式范本, then the same two names under the area's UseZBTempCode folder.
                yqFormatTempPath = Application.StartupPath + @"\" + TBContext.BasicDB.SoftWareArea + @"\招标清单用范本.bsfbt";
            }

            if (!File.Exists(yqFormatTempPath))
            {
                yqFormatTempPath = Application.StartupPath + @"\" + TBContext.BasicDB.SoftWareArea + @"\工程量清单标准格式范本.bsfbt";
            }
            if (!File.Exists(yqFormatTempPath))
            {
                yqFormatTempPath = Application.StartupPath + @"\" + TBContext.BasicDB.SoftWareArea + @"\" + checkInfo.UseZBTempCode + @"\招标清单用范本.bsfbt";
            }
            if (!File.Exists(yqFormatTempPath))
            {
                yqFormatTempPath = Application.StartupPath + @"\" + TBContext.BasicDB.SoftWareArea + @"\" + checkInfo.UseZBTempCode + @"\工程量清单标准格式范本.bsfbt";
            }

            // 电子招投标数据导入范本存在
            if (!File.Exists(yqFormatTempPath))
            {
                return false;
            }

            // The found template becomes both the form's and checkInfo's format path.
            checkInfo.AnbiaoFormatPath = anbiaoFormatPath = yqFormatTempPath;

            // 如若使用电子招投标数据文件导入标书范本(yq)，则调整为新版的检查规范
            TechCheckNewInterface = false;
            // Only a 招标清单用范本 .bsfbt selects the new interface. A fallback to the standard-format
            // template leaves it false.
            if (Path.GetFileNameWithoutExtension(yqFormatTempPath).Contains("招标清单用范本") && Path.GetExtension(yqFormatTempPath).Equals(".bsfbt"))
            {
                TechCheckNewInterface = true;
            }

            #endregion

            #region 防止找不到相应的技术标判断文件，把相应的范本文件解压缩至本地路径

            // 判断
            string tempPath = TempPathAll + @"\技术标判断文件";
            // The judgement folder is unpacked only once per temp folder. A later preparation of
            // the same run reuses it.
            if (!Directory.Exists(tempPath))
            {
                var checkBSInfo = TBContext.CheckBSManage.GetTBFilePath();
                if (!checkBSInfo.ContainsKey(BSCheckEntity.TBFileType.TechTemplate))
                {
                    return false;
                }

                // The technical template is unpacked into its own GUID folder under the shared
                // temp path, separate from this run's folder.
                var tbInfo = new TBFileInfo(TBContext.Instance.TempPath + @"\" + Guid.NewGuid().ToString());
                tbInfo.InitTBInfo(checkBSInfo[BSCheckEntity.TBFileType.TechTemplate].ToString());
                tbInfo.SeparateTBFile();

                if (!Directory.Exists(tbInfo.TmpPath + @"\技术标判断文件"))
                {
                    return false;
                }

                // The judgement folder's content is copied into this run's temp folder,
                // overwriting existing files.
                Bizlogic.Common.DirectoryOpi.Copy(tbInfo.TmpPath + @"\技术标判断文件", TempPathAll, true);
            }

            #endregion

            #region  检查技术标所包含的技术文件内容

            // An empty folder makes the technical check unavailable, after filePath and
            // TechPDFPath have already been set.
            filePath = Directory.GetFiles(tempPath);
            TechPDFPath = GetTechPDFPath();
            foreach (string sPath in filePath)
            {
                checkList.Add(Path.GetFileNameWithoutExtension(sPath), sPath);
            }

            if (filePath.Length == 0)
            {
                return false;
            }

            #endregion

            return true;
        }

        private void InitTechUserControls(CheckResultControl techPanel, BSCheckEntity.BSCheckTitle checkTitle)
        {
            // Rebuilt on each call, so the detail dialog only sees the technical items from the
            // latest run.
            dicTechCheckItems = new Dictionary<string, CheckChildEntity>();

            Dictionary<string, string> checkList = new Dictionary<string, string>();

            var obj = CheckBSClass.CreateInstance(checkTitle.Tag, FuncCode);
            if (obj != null)
            {
                CheckParams para = InitCheckParams();

                obj.TBContext = TBContext;
                checkList = obj.GetCheckList(para);
            }

            // Each check-list key is matched against the child item codes. The first row owning
            // the code is registered once under its ItemTag, and unmatched keys become items of
            // their own.
            foreach (var item in checkList)
            {
                bool flag = false;
                foreach (var row in checkTitle.CheckItemList)
                {
                    foreach (var child in row.ItemChildList)
                    {
                        if (item.Key.Equals(child.ItemCode))
                        {
                            flag = true;
                            // When a row's tag is already present, a second matching code adds
                            // nothing, so a row with several matching children appears once.
                            if (dicTechCheckItems.ContainsKey(row.ItemTag))
                            {
                                break;
                            }
                            CheckChildEntity checkEntity = new CheckChildEntity();
                            checkEntity.checkName = row.ItemName;
                            checkEntity.childList = row.ItemChildList;
                            dicTechCheckItems.Add(row.ItemTag, checkEntity);
                            break;
                        }
                    }
                    if (flag)
                    {
                        break;
                    }
                }

                // Example: list {A:"x", B:"y"} with row R holding child A gives {R.ItemTag: R}
                // plus {B: "y"}.
                if (!flag)
                {
                    CheckChildEntity checkEntity = new CheckChildEntity();
                    checkEntity.checkName = item.Value;
                    dicTechCheckItems.Add(item.Key, checkEntity);
                }
            }

            // Items are added one by one with a half-second pause each, scrolling to the bottom so
            // the newest row stays visible.
            foreach (var item in dicTechCheckItems)
            {
                DoProcessMsg("正在检查项点：" + item.Value.checkName);

                CheckItem itemControl = new CheckItem();
                itemControl.CheckName = item.Value.checkName;
                itemControl.CheckTag = item.Key;
                itemControl.CheckState = CheckResultState.Correct;
                itemControl.CheckChild = item.Value.childList;

                techPanel.CheckItemAdd(itemControl);
                panContent.VerticalScroll.Value = panContent.VerticalScroll.Maximum;

                System.Threading.Thread.Sleep(500);
                panContent.Invalidate();
            }
        }

        private void InitIntelligentUserControls(CheckResultControl intelPanel, BSCheckEntity.BSCheckTitle checkTitle)
        {
            // Runs on the UI thread through the marshalled progress callbacks. When no checker
            // exists for the tag, the list from an earlier run is reused.
            var obj = CheckBSClass.CreateInstance(checkTitle.Tag, FuncCode);
            if (obj != null)
            {
                CheckParams para = InitCheckParams();

                obj.TBContext = TBContext;
                dicIntelCheckItems = obj.GetCheckList(para);
            }

            // Every item starts as Correct; SetCheckTitleResult later changes the state from the
            // checker's result.
            foreach (var item in dicIntelCheckItems)
            {
                DoProcessMsg("正在检查项点：" + item.Value);

                CheckItem itemControl = new CheckItem();
                itemControl.CheckName = item.Value;

                itemControl.CheckTag = item.Key;
                itemControl.CheckState = CheckResultState.Correct;
                itemControl.DefaultState = CheckResultState.Correct;

                intelPanel.CheckItemAdd(itemControl);
                panContent.VerticalScroll.Value = panContent.VerticalScroll.Maximum;

                //智能评审检查项中文化
                ZnpsCheckEntity info = new ZnpsCheckEntity
                {
                    PCheckTag = checkTitle.Tag,
                    AsscessItemCode = item.Key,
                    AsscessItemValue = item.Value
                };
                // The entry keeps the title tag, code and text so SetExtCheckResultInfo can later
                // attach the mark list with the same code.
                lstZnpsInfo.Add(info);

                System.Threading.Thread.Sleep(500);
                panContent.Invalidate();
            }
        }

        #endregion   准备工作

        #region 界面处理

        /// <summary>
        /// 显示参与公司情况
        /// </summary>
        protected virtual void ShowCompanyName()
        {
            // Without a bid file there is no current bidder to compare, so nothing is shown.
            if (string.IsNullOrEmpty(checkInfo.UnJmTbFilePath)) return;

            // 1、获取处理库中的所有公司名称列表
            List<string> allCompanyList = TBContext.CheckBSManage.GetAllCompanyNameList();

            // 2、排除不存在的公用公司
            if (allCompanyList.Count > 1)
            {
                // The current name is cleaned by ExcludeCompanyNameChar and trimmed before
                // comparison, so names that differ only in excluded characters or spaces still
                // match.
                string showCompany = "", NowCompany = TBContext.BSCheckProResult.TBDW;
                NowCompany = Bizlogic.ComFunction.ExcludeCompanyNameChar(TBContext.BSCheckProResult.TBDW).Trim();
                // Example: list [A, B, B, current] gives A、B and a count of 2, because the current
                // bidder is removed and duplicates are collapsed.
                var currCompanyList = allCompanyList.Where(c => c != NowCompany).Distinct().ToList();
                foreach (string companyName in currCompanyList)
                {
                    showCompany = showCompany + companyName + "、";
                }

                // Removes the trailing separator left by the loop.
                showCompany = showCompany.TrimEnd('、');

                lblExtendMsg.Text = "当前参与：" + NowCompany + " 本平台参与公司：" + showCompany + "    共计：" + currCompanyList.Count + "家";
            }
        }

        public virtual void ShowBiaoShuInfo()
        {
            // The stored bid is unpacked only when preparation did not do so, for example in runs
            // without a bid file.
            if (tbFileInfo == null)
            {
                // 获取要审核的投标文件路径
                var bstbFilePath = TBContext.CheckBSManage.GetBSCheckTBFilePath();
                if (!File.Exists(bstbFilePath)) return;

                tbFileInfo = new TBFileInfo(TempPathAll);
                tbFileInfo.InitTBInfo(bstbFilePath);
                tbFileInfo.SeparateTBFile();
            }

            kbInfor.BindTBInfor(tbFileInfo);
        }

        /// <summary>
        /// One-time defaults handed to the selection control. SetSelectFileView sets this to null
        /// after passing it on.
        /// </summary>
        private Dictionary<string, object> m_dicDefaultFile;

        public Dictionary<string, object> dicDefaultFile
        {
            get { return m_dicDefaultFile; }
            set { m_dicDefaultFile = value; }
        }

        public virtual void SetSelectFileView(bool IsShow = true)
        {
            if (IsShow)
            {
                // Created once and added to mainPanel. Later calls only show it and bring it to
                // the front.
                if (ctrChooseFile == null)
                {
                    ctrChooseFile = TBContext.GetExtType<CtrChooseFile>((object[])null);
                    ctrChooseFile.Dock = DockStyle.Fill;
                    ctrChooseFile.DoCheckBS += CtrChooseFile_DoCheckBS;
                    ctrChooseFile.TBContext = TBContext;
                    ctrChooseFile.formHomeBase = this.frmHomeBase;
                    // A checkInfo from the defaults replaces the form's own only when no tender
                    // list path is set yet. The same object is shared with the control.
                    if (checkInfo.ZBQDPath == null && dicDefaultFile != null && dicDefaultFile.ContainsKey("checkInfo"))
                    {
                        ctrChooseFile.checkInfo = this.checkInfo = (BSCheckInfo)dicDefaultFile["checkInfo"];
                    }
                    ctrChooseFile.dicDefaultFile = dicDefaultFile;

                    //添加第一层级
                    mainPanel.Controls.Add(ctrChooseFile);
                }

                ctrChooseFile.Show();
                ctrChooseFile.BringToFront();
                mainPanel.Invalidate();
                // Nulled after every show, so a later show cannot reapply stale defaults.
                dicDefaultFile = null;//用过置为null,避免影响其他逻辑
                if (DoStepChange != null)
                {
                    // The sender is the boxed IsShow flag, not the form.
                    this.DoStepChange(IsShow, null);
                }
            }
            else
            {
                // Hiding does not dispose the control; the next show reuses it.
                if (ctrChooseFile != null)
                {
                    ctrChooseFile.Hide();
                }

                if (DoStepChange != null)
                {
                    this.DoStepChange(IsShow, null);
                }
            }
        }

        protected void CtrChooseFile_DoCheckBS(object sender, EventArgs e)
        {
            // The selection control holds the chosen files. Its checkInfo becomes the form's
            // before the run starts.
            if (ctrChooseFile == null)
            {
                return;
            }

            checkInfo = ctrChooseFile.checkInfo; //首位传入
            // The selection step already covered authorisation, so CheckVipSerivce skips the check
            // for this run.
            IsCheckUserType = true; //服务鉴权完毕，强制置为已做鉴权
            SetSelectFileView(false);

            DoCheckBSThread();
        }

        /// <summary>
        /// 获取需要读取的签名个数 目前 安徽标书编辑器使用
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        protected virtual int GetSignCount(string filePath)
        {
            // Default count of 1. It is wired into each checker's DoGetSignCount, and derived
            // forms override it.
            return 1;
        }

        public delegate int GetSignCountHandler(string filePath);

        public delegate void SetButtonViewHandler(bool success, string step);

        /// <summary>
        /// 设置清标平台到审核完成状态
        /// </summary>
        /// <param name="success">是否通过审核</param>
        /// <param name="step">审核或重新审核步骤</param>
        public virtual void ShowButtonView(bool success = false, string step = "")
        {
            // Called from the worker thread at the end of CheckBS. The method waits in a loop
            // until the panel has a handle, gives up if it is being disposed, then re-enters
            // itself on the UI thread.
            if (panCheckTop.InvokeRequired)
            {
                while (!panCheckTop.IsHandleCreated)
                {
                    if (panCheckTop.Disposing || panCheckTop.IsDisposed)
                    {
                        return;
                    }
                }
                SetButtonViewHandler handler = new SetButtonViewHandler(ShowButtonView);
                panCheckTop.Invoke(handler, new object[] { success, step });//如果控件存在了 然后开线程报错，加以处理
                return;
            }

            //还原弹层
            if (frmHomeBase != null)
            {
                frmHomeBase.HideMaskLayer();
            }

            // Pass layouts need success from the checkers. Within it, totalErrorCnt chooses
            // between the orange risk layout and the green pass layout.
            if (success)
            {
                if (!IsCheckQD)
                {
                    ShowCompanyName();
                }

                // Clears the foreground image so the background result icon shows.
                QBCheckedPic.Image = null;
                // 显示结果
                if (totalErrorCnt > 0)
                {
                    panCheckTop.BackColor = Color.FromArgb(255, 244, 237);
                    QBCheckedPic.BackgroundImage = Properties.Resources.check_Error;
                    btnReCheckBS.ForeColor = Color.FromArgb(255, 154, 86);

                    lblCheckMsg.Text = $"审核完成，发现{totalErrorCnt}个风险点，具体请查看底部红色提示" + TBContext.BasicDB.CheckBSMsgEx;
                    dSkinToolTip1.SetToolTip(lblCheckMsg, lblCheckMsg.Text);

                    // With risks, the tender notice panel is filled so the user can copy the
                    // project code, name and lock values.
                    ShowTBTZ();
                }
                else
                {
                    // Only a clean pass replaces the result list with the success view; list
                    // review keeps the per-title panels.
                    btnDetail.Visible = true;
                    panCheckTop.BackColor = Color.FromArgb(239, 255, 244);
                    QBCheckedPic.BackgroundImage = Properties.Resources.check_OK;
                    btnReCheckBS.ForeColor = Color.FromArgb(102, 193, 108);

                    lblCheckMsg.Text = "审核通过！";
                    if (!IsCheckQD)
                    {
                        ShowBiaoShuInfo();
                        ShowSuccessView();
                    }
                }

                // Adds the hint about separated technical format items when the new interface was
                // used. The same text is recomputed by the block at the end of the method.
                if (TechCheckNewInterface)
                {
                    if (string.IsNullOrEmpty(this.lblExtendMsg.Text))
                    {
                        this.lblExtendMsg.Text = "您选择第三步中的“使用具有电子交易系统单独售卖清单的招标客户的新清单导入”的方式，制作标书，可自动分离技术标格式规范项点";
                    }
                    this.lblExtendMsg.Text += "，如下的技术文件项点：\r\n（1）承诺函；\r\n（2）投标清单雪花报表; \r\n（3）计划工期时间安排表; \r\n（3）施工进度计划网络图; \r\n（4）施工进度计划横道图。\r\n";
                }
            }
            else
            {
                // step tells apart the initial ready state, a run that ended without passing, and
                // any other failure.
                if (step == "开始审核")
                {
                    QBCheckedPic.BackgroundImage = null;
                    QBCheckedPic.Image = Properties.Resources.startQB;
                    lblCheckMsg.Text = "准备审核";
                }
                else if (step == "审核结束")
                {
                    QBCheckedPic.BackgroundImage = null;
                    QBCheckedPic.Image = Properties.Resources.errorQB;
                    lblCheckMsg.Text = "审核出错，请点击重新审核";
                    panCheckTop.BackColor = Color.FromArgb(255, 234, 234);
                }
                else
                {
                    QBCheckedPic.BackgroundImage = null;
                    QBCheckedPic.Image = Properties.Resources.startQB;
                    lblCheckMsg.Text = "检查失败";
                }
            }

            // Re-check stays hidden on the ready screen but shows after a run, whether it passed
            // or not.
            btnReCheckBS.Visible = success;

            if (!success && step == "审核结束")
            {
                btnReCheckBS.Visible = true;
            }
            btnUploadBS.Visible = success;

            // With risks the detail button follows success. A clean pass already showed it above,
            // and the ready state leaves it as it is.
            if (totalErrorCnt > 0) btnDetail.Visible = success;

            // Green for a clean result and orange for any risk, matching the header colours.
            btnDetail.BaseColor = (totalErrorCnt == 0) ? Color.FromArgb(68, 218, 111) : Color.FromArgb(255, 154, 86);
            btnDetail.DuiBackgroundRender.BorderColor = (totalErrorCnt == 0) ? Color.FromArgb(68, 218, 111) : Color.FromArgb(255, 154, 86);
            btnDetail.HoverColor = btnDetail.PressColor = (totalErrorCnt == 0) ? Color.FromArgb(58, 176, 64) : Color.FromArgb(255, 154, 86);

            btnUploadBS.BaseColor = (totalErrorCnt == 0) ? Color.FromArgb(68, 218, 111) : Color.FromArgb(255, 154, 86);
            btnUploadBS.DuiBackgroundRender.BorderColor = (totalErrorCnt == 0) ? Color.FromArgb(68, 218, 111) : Color.FromArgb(255, 154, 86);
            btnUploadBS.HoverColor = btnUploadBS.PressColor = (totalErrorCnt == 0) ? Color.FromArgb(58, 176, 64) : Color.FromArgb(255, 154, 86);

            // List review and home mode never offer upload. Re-check moves 110 pixels left of the
            // detail button to take the freed place.
            if (IsCheckQD || DisplayType.Equals("Home"))
            {
                btnUploadBS.Visible = false;
                btnReCheckBS.Location = new System.Drawing.Point(btnDetail.Location.X - 110, btnReCheckBS.Location.Y);
            }

            // Messages starting with the single-package or template-package notice are kept. Any
            // other text is replaced by the risk advice or cleared.
            if (!lblExtendMsg.Text.StartsWith("单包模式提示：") && !lblExtendMsg.Text.StartsWith("审核文件是一类模板包标书,不符合预期标书类型"))
            {
                lblExtendMsg.Text = (success && totalErrorCnt > 0) ? "暂存的标书包存在风险点，建议您点击辅助功能-更新签章-即时模式，再重新标书后上传！" : "";

                if (TechCheckNewInterface)
                {
                    if (string.IsNullOrEmpty(this.lblExtendMsg.Text))
                    {
                        this.lblExtendMsg.Text = "您选择第三步中的“使用具有电子交易系统单独售卖清单的招标客户的新清单导入”的方式，制作标书，可自动分离技术标格式规范项点";
                    }
                    this.lblExtendMsg.Text += "，如下的技术文件项点：\r\n（1）承诺函；\r\n（2）投标清单雪花报表; \r\n（3）计划工期时间安排表; \r\n（3）施工进度计划网络图; \r\n（4）施工进度计划横道图。\r\n";
                }
            }
        }

        private void ShowSuccessView()
        {
            // A new success control is created each time and given the bid info, rule path and
            // parameters before it prepares its content.
            successView = TBContext.GetExtType<CheckSuccessControl>((object[])null);
            successView.tBContext = TBContext;
            successView.kbInfor = kbInfor;
            successView.TBXmlPath = TBXMLPath;
            successView.TbFileInfo = tbFileInfo;
            successView.checkInfo = checkInfo;
            // Centred horizontally at the top; panContent_SizeChanged keeps it centred on resize.
            successView.Location = new Point(panContent.Width / 2 - successView.Width / 2, 0);
            successView.OnPrepareOpen();

            // The per-title result panels are removed only when the success control has something
            // to show.
            if (successView.ContainsContent)
            {
                panContent.Controls.Clear();
                panContent.Controls.Add(successView);
                successView.Focus();
            }
        }

        public delegate void ShowCheckViewHandler(bool IsShow);

        public void ShowCheckView(bool IsShow = true)
        {
            // Same marshalling as ShowButtonView: it waits for the handle or stops on disposal,
            // then re-invokes on the UI thread.
            if (mainPanel.InvokeRequired)
            {
                while (!mainPanel.IsHandleCreated)
                {
                    if (mainPanel.Disposing || mainPanel.IsDisposed)
                    {
                        return;
                    }
                }
                ShowCheckViewHandler handler = new ShowCheckViewHandler(ShowCheckView);
                mainPanel.Invoke(handler, new object[] { IsShow });//如果控件存在了 然后开线程报错，加以处理
                return;
            }
            if (IsShow)
            {
                // Created once with the list-review flag off and docked over mainPanel; later
                // calls only reorder and toggle its visibility.
                if (checkCtl == null)
                {
                    checkCtl = TBContext.GetExtType<QDCheckCtl>((object[])null);
                    checkCtl.IsCheckQD = false;
                    checkCtl.context = TBContext;

                    checkCtl.frmHomeBase = this.frmHomeBase;

                    checkCtl.baseForm = this;
                    checkCtl.Dock = DockStyle.Fill;
                    mainPanel.Controls.Add(checkCtl);
                }
                checkCtl.BringToFront();
                checkCtl.Show();
            }
            else
            {
                if (checkCtl != null)
                {
                    checkCtl.SendToBack();
                    checkCtl.Hide();
                }
            }

            mainPanel.Invalidate();
        }

        public delegate void SetDefaultViewHandler();

        //恢复v4523前视图
        private void SetDefaultView()
        {
            // Marshals like the other view methods. Here it is reached from InitProcessLine,
            // already on the UI thread.
            if (panContent.InvokeRequired)
            {
                while (!panContent.IsHandleCreated)
                {
                    if (panContent.Disposing || panContent.IsDisposed)
                    {
                        return;
                    }
                }
                SetDefaultViewHandler handler = new SetDefaultViewHandler(SetDefaultView);
                panContent.Invoke(handler);//如果控件存在了 然后开线程报错，加以处理
                return;
            }
            // Hides every action button until ShowButtonView decides which to show after the run.
            btnStartCheckBS.Visible = false;
            btnReCheckBS.Visible = false;
            btnDetail.Visible = false;
            btnUploadBS.Visible = false;

            panCheckTop.BackColor = System.Drawing.Color.FromArgb(239, 255, 244);

            QBCheckedPic.BackgroundImage = null;
            QBCheckedPic.Image = Properties.Resources.startQB;

            lblCheckMsg.Text = "检查失败";

            panContent.Controls.Clear();
            // Clears old result panels and collapses the notice panel, so the new run starts with
            // an empty list.
            pnlTBTZ.Height = 0;
            panContent.Invalidate();
        }

        public delegate void InitCheckResultControlHandler(List<BSCheckEntity.BSCheckFile> listCheckFile);

        /// <summary>
        /// 初始化审核结果控件用于处理
        /// </summary>
        public void InitCheckResultControl(List<BSCheckEntity.BSCheckFile> listCheckFile)
        {
            // Marshals to the UI thread because CheckBS calls it from the worker thread. The
            // titles must exist before progress callbacks look them up by tag.
            if (panContent.InvokeRequired)
            {
                while (!panContent.IsHandleCreated)
                {
                    if (panContent.Disposing || panContent.IsDisposed)
                    {
                        return;
                    }
                }
                InitCheckResultControlHandler handler = new InitCheckResultControlHandler(InitCheckResultControl);
                panContent.Invoke(handler, new object[] { listCheckFile });
                return;
            }
            //获取当前要用的审核标题列表
            bsCheckTitles = TBContext.CheckBSManage.ResetCheckTitles(listCheckFile, checkInfo.XMType, IsCheckQD, !string.IsNullOrEmpty(checkInfo.BDQDPath));

            // WinForms docks the last-added Top control at the top, so adding from the end puts
            // bsCheckTitles[0] first on screen.
            for (int i = bsCheckTitles.Count - 1; i >= 0; i--)
            {
                CheckResultControl summaryControl = new CheckResultControl();
                summaryControl.TitleTag = bsCheckTitles[i].Tag;
                summaryControl.CheckTitle = bsCheckTitles[i].Title;
                try
                {
                    // Icon holds two parts separated by ';'. A value without ';' throws on index 1
                    // and falls back to the default image.
                    Image newImage = ResourceHelper.GetImage(bsCheckTitles[i].Icon.Split(new char[] { ';' })[0], bsCheckTitles[i].Icon.Split(new char[] { ';' })[1]);
                    if (newImage != null)
                    {
                        summaryControl.picTitle = newImage;
                    }
                    else
                    {
                        summaryControl.picTitle = Properties.Resources.checkDefault;
                    }
                }
                catch
                {
                    summaryControl.picTitle = Properties.Resources.checkDefault;
                }

                // Each panel forwards its invalidate requests so the scrolling container repaints
                // when panels expand or collapse.
                summaryControl.Dock = DockStyle.Top;
                summaryControl.DoInvalidate += DoInvalidate;
                panContent.Controls.Add(summaryControl);//由于顺序关系先控件倒序添加                       
            }
        }

        /// <summary>
        /// 设置审核结果
        /// </summary>
        /// <param name="checkTitleTag"></param>
        public virtual void SetCheckTitleResult(string checkTitleTag)
        {
            // Runs on the worker thread after the title's checker finished, and scores every item
            // row already added to this title's panel.
            CheckResultControl thisResult = GetResultControlByTag(checkTitleTag);
            int total = 0;
            int error = 0;
            try
            {
                Dictionary<string, int> dicHandle = new Dictionary<string, int>();

                // A fresh checker instance returns the result dictionary: item code to 1 for pass,
                // other values for a risk.
                var obj = CheckBSClass.CreateInstance(checkTitleTag, FuncCode);
                if (obj != null)
                {
                    CheckParams para = InitCheckParams();

                    obj.TBContext = TBContext;
                    dicHandle = obj.GetResult(para);
                }

                // Only CheckItemControl rows are scored; other controls in the panel are skipped
                // and not counted in total.
                foreach (Control item in thisResult.panCheckItemList.Controls)
                {
                    if (item is CheckItemControl)
                    {
                        CheckItemControl itemControl = (CheckItemControl)item;

                        // Handlers are attached here, after the run, so a row only opens the
                        // detail dialog once it has been scored.
                        itemControl.picChking.Click += new EventHandler(CheckItem_Click);
                        itemControl.lblState.Click += new EventHandler(CheckItem_Click);
                        itemControl.picCheckIcon.Click += new EventHandler(CheckItem_Click);

                        CheckResultState checkResult = CheckResultState.Correct;
                        if (dicHandle != null)
                        {
                            // A row with children turns Error as soon as one child code maps to 0.
                            // Absent codes leave it Correct; children A and B with {A:1} give
                            // Correct, with {A:1, B:0} Error.
                            if (itemControl.ChildItems != null && itemControl.ChildItems.Count > 0)
                            {
                                foreach (var childResult in itemControl.ChildItems)
                                {
                                    if (dicHandle.ContainsKey(childResult.ItemCode.ToString()) && (int)dicHandle[childResult.ItemCode.ToString()] == 0)
                                    {
                                        checkResult = CheckResultState.Error;
                                    }
                                }
                            }
                            else
                            {
                                // A row without children is looked up by its own Tag. 1 means
                                // Correct, any other value Error, and a missing key Fault.
                                if (dicHandle.ContainsKey(itemControl.Tag.ToString()))
                                {
                                    checkResult = dicHandle[itemControl.Tag.ToString()] == 1 ? CheckResultState.Correct : CheckResultState.Error;
                                }
                                else
                                    checkResult = CheckResultState.Fault;
                            }

                            // Fault counts as a risk point just like Error.
                            if (checkResult == CheckResultState.Error || checkResult == CheckResultState.Fault)
                            {
                                error++;
                            }
                        }
                        else
                        {
                            // Without a result dictionary every row is marked Fault but none is
                            // counted. The exception below then marks the whole title as failed.
                            checkResult = CheckResultState.Fault;
                        }
                        itemControl.SetItemState(checkResult);

                        total++;
                    }
                }

                // Thrown after the rows were marked, so the catch block still records the title as
                // failed.
                if (dicHandle == null)
                {
                    throw new Exception("审核失败，未获得审核结果");
                }

                SetExtCheckResultInfo(checkTitleTag, true);

                // Example: a title with 3 items and 1 risk becomes "…【共3个核查项】【发现1个风险点】"; with no
                // risk the last part reads 全部正常.
                thisResult.CheckTitle = string.Format("{0}【共{1}个核查项】【{2}】", thisResult.CheckTitle, total, (error > 0 ? "发现" + error + "个风险点" : "全部正常"));
                thisResult.picTitle = (error > 0) ? Properties.Resources.checkTitleError : Properties.Resources.checkTitleRight;
                // A clean title starts expanded only when the run has more than 2 titles.
                thisResult.IsDropDown = (error == 0 && bsCheckTitles.Count > 2);

                if (checkTitleTag == "bs.std.basic.qdkindex")//合法性校验
                {
                    // Set only while scoring the legality title: true when that title counted
                    // exactly one risk and code qdk-dzjb-001 reported 0.
                    ifOnlyDWError = error == 1 && dicHandle.ContainsKey("qdk-dzjb-001") && dicHandle["qdk-dzjb-001"].ToString() == "0";
                }
            }
            catch (Exception ex)
            {
                // Any failure while scoring clears intelligent-review data for that tag and
                // appends the exception message to the title.
                SetExtCheckResultInfo(checkTitleTag, false);

                thisResult.CheckTitle = thisResult.CheckTitle + "【共0个核查项】【处理异常:" + ex.Message;
                thisResult.picTitle = Properties.Resources.checkTitleError;
            }

            // Added even after a failure. In that case error stays at the count reached before the
            // exception.
            this.totalErrorCnt += error;
        }

        /// <summary>
        /// 设置额外的核查项目处理返回值  目前是知内评审
        /// </summary>
        /// <param name="success"></param>
        protected void SetExtCheckResultInfo(string checkTitleTag, bool success)
        {
            // Only the three intelligent-review tags carry extra results; other tags return here
            // unchanged.
            if (checkTitleTag == "bs.std.basic.intelligence" || checkTitleTag == "bs.std.basic.projintelligence" || checkTitleTag == "bs.std.basic.approveintelligence")
            {
                if (success)
                {
                    // Each entry gets the mark list with the same assessment code. With duplicate
                    // codes in markLists, the last match wins.
                    foreach (MarkList item in TBContext.CheckBSManage.markLists)
                    {
                        foreach (ZnpsCheckEntity theZnps in lstZnpsInfo)
                        {
                            if (theZnps.AsscessItemCode.Equals(item.assessitemcode))
                            {
                                theZnps.markList = item;
                            }
                        }
                    }
                }
                else
                {
                    // On failure the entries are dropped, so the detail dialog gets no
                    // intelligent-review rows for this run.
                    lstZnpsInfo.Clear();
                }
            }
        }

        private void panContent_SizeChanged(object sender, EventArgs e)
        {
            // Skipped during a run, because panels are still being added.
            if (!isLoadOver) return; //加载过程不执行
            foreach (Control item in panCheckTop.Controls)
            {
                if (item.GetType() == typeof(CheckResultControl))
                {
                    CheckResultControl control = (CheckResultControl)item;
                    if (item != null && control.IsDropDown)
                    {
                        control.ChangeResultControlHeight();
                    }
                }
            }
            foreach (Control item in panContent.Controls)
            {
                // Only the success control is re-centred; the per-title panels are docked and
                // resize themselves.
                if (item.GetType() == typeof(CheckSuccessControl))
                {
                    item.Location = new Point(panContent.Width / 2 - item.Width / 2, 0);
                }
            }
        }

        private void DoInvalidate(object sender, EventArgs e)
        {
            panContent.Invalidate();
        }

        /// <summary>
        /// 根据标题标签选择具体的审核标题
        /// </summary>
        /// <param name="checkTitleTag"></param>
        /// <returns></returns>
        private TorveRex.Bizlogic.EntityPro.BSCheckEntity.BSCheckTitle GetCheckTitleByTag(string checkTitleTag)
        {
            // Returns the first title with the tag, or null when none matches.
            var thisTitle = bsCheckTitles.Where(c => c.Tag == checkTitleTag).ToList();
            if (thisTitle.Count > 0)
            {
                return thisTitle.ToList()[0];
            }
            return null;
        }

        protected CheckResultControl GetResultControlByTag(string checkTitleTag)
        {
            foreach (Control item in panContent.Controls)
            {
                // Matches the exact type only, so subclasses of CheckResultControl are not found.
                if (item.GetType() == typeof(CheckResultControl))
                {
                    CheckResultControl control = (CheckResultControl)item;
                    if (control.TitleTag.Equals(checkTitleTag))
                    {
                        return control;
                    }
                }
            }
            return null;
        }

        #endregion

        #region   过程操作

        public delegate void ProcessHandler(string Title, string Message, int CurrentVal);

        /// <summary>
        /// 处理项点锁使用参数
        /// </summary>
        /// <param name="Title"></param>
        /// <param name="Message"></param>
        /// <param name="CurrentVal">无意义</param>
        public void DoProcess(string Title, string Message, int CurrentVal)
        {
            // Progress callback from checkers. Marshalled to the UI thread, it shows the message
            // and adds item rows; CurrentVal is ignored.
            if (this.InvokeRequired)
            {
                ProcessHandler handler = new ProcessHandler(DoProcess);
                this.Invoke(handler, new object[] { Title, Message, CurrentVal });
                return;
            }

            this.lblExtendMsg.Text = Message;

            AddCheckItem(Title, Message);
        }

        public delegate void ProcessMsgHandler(string Message);

        private void DoProcessMsg(string Message)
        {
            // Only updates the message label, marshalled to the UI thread when needed.
            if (this.InvokeRequired)
            {
                ProcessMsgHandler handler = new ProcessMsgHandler(DoProcessMsg);
                this.Invoke(handler, new object[] { Message });
                return;
            }

            this.lblExtendMsg.Text = Message;
        }

        /// <summary>
        /// 在检查项列表中添加新一项
        /// </summary>
        private void AddCheckItem(string checkTitleTag, string Message)
        {
            // Progress messages without a tag, such as the setup steps in DoCheckStart and
            // CheckBS, only update the labels.
            if (string.IsNullOrEmpty(checkTitleTag))
            {
                // 标题为空时不添加
                return;
            }

            CheckResultControl thisResult = GetResultControlByTag(checkTitleTag);
            BSCheckEntity.BSCheckTitle thisTitle = GetCheckTitleByTag(checkTitleTag);

            // Runs on the UI thread because both progress callbacks marshal before calling it, so
            // the sleeps below pace rows one at a time on screen.
            foreach (var item in thisTitle.CheckItemList)
            {
                CheckItem itemControl = new CheckItem();

                itemControl.CheckName = item.ItemName;
                itemControl.CheckState = CheckResultState.Correct;
                itemControl.CheckTag = item.ItemTag;
                itemControl.DefaultState = item.DefaultState == "1" ? CheckResultState.Correct : CheckResultState.Error;
                itemControl.CheckIcon = item.Icon;
                itemControl.CheckChild = item.ItemChildList;

                // 清单审核
                if (checkTitleTag == "bs.std.basic.qdkindex")
                {

                    // With a hand-area path configured, every legality item is added with its
                    // pause, default 500 ms or CheckTime.
                    if (!string.IsNullOrEmpty(TBContext.GetQDHandAreaPath(FuncCode)))
                    {
                        if (!string.IsNullOrEmpty(item.RelateProcessMsg))
                        {
                            DoProcessMsg(item.RelateProcessMsg);
                        }

                        thisResult.CheckItemAdd(itemControl);

                        panContent.VerticalScroll.Value = panContent.VerticalScroll.Maximum;

                        System.Threading.Thread.Sleep(string.IsNullOrEmpty(item.CheckTime) ? 500 : Convert.ToInt32(item.CheckTime));
                    }

                    // Otherwise only the item whose RelateProcessMsg equals the current message is
                    // added, and the loop stops there. Each progress message from the checker thus
                    // reveals one row.
                    if (string.Equals(item.RelateProcessMsg, Message))
                    {
                        thisResult.CheckItemAdd(itemControl);

                        panContent.VerticalScroll.Value = panContent.VerticalScroll.Maximum;
                        break;
                    }
                }
                else if (checkTitleTag == "bs.std.basic.techdoc")// 技术文件审核
                {
                    // Technical and intelligent titles build their rows from checker lists instead
                    // of configured items, so the loop stops after one call.
                    InitTechUserControls(thisResult, thisTitle);
                    break;
                }
                else if (checkTitleTag == "bs.std.basic.intelligence" || checkTitleTag == "bs.std.basic.projintelligence" || checkTitleTag == "bs.std.basic.approveintelligence")
                {
                    InitIntelligentUserControls(thisResult, thisTitle);
                    break;
                }
                else
                {
                    // Other titles add all configured items, each after showing its related
                    // message and waiting CheckTime milliseconds, default 500.
                    if (!string.IsNullOrEmpty(item.RelateProcessMsg))
                    {
                        DoProcessMsg(item.RelateProcessMsg);
                    }

                    thisResult.CheckItemAdd(itemControl);

                    panContent.VerticalScroll.Value = panContent.VerticalScroll.Maximum;
                    System.Threading.Thread.Sleep(string.IsNullOrEmpty(item.CheckTime) ? 500 : Convert.ToInt32(item.CheckTime));
                }
            }
            panContent.Invalidate();
        }

        /// <summary>
        /// 初始化审核过程进度控件
        /// </summary>
        /// <param name="Title"></param>
        /// <param name="Message"></param>
        /// <param name="MinVal"></param>
        /// <param name="MaxVal"></param>
        private void InitProcessLine(string Title, string Message, int MinVal, int MaxVal)
        {
            // Reuses ProcessLineHandler's four-argument signature to marshal. It resets the view
            // and then sets the bar range.
            if (this.InvokeRequired)
            {
                ProcessLineHandler handler = new ProcessLineHandler(InitProcessLine);
                this.Invoke(handler, new object[] { Title, Message, MinVal, MaxVal });
                return;
            }

            // Clearing the previous results happens here, at the start of each run.
            SetDefaultView();

            progressBar.Minimum = MinVal;
            progressBar.Maximum = MaxVal;
            progressBar.Visible = true;

            mainPanel.Invalidate();
        }

        public delegate void ProcessLineHandler(string Title, string Message, int CurrentVal, int MaxVal);

        /// <summary>
        /// 将审核过程中的信息进行显示处理
        /// </summary>
        /// <param name="Title"></param>
        /// <param name="Message"></param>
        /// <param name="CurrentVal">前台进度条的进度显示值</param> 
        public void DoProcessLine(string Title, string Message, int CurrentVal, int Val = 0)
        {
            // Progress callback for checkers and CheckBS. It marshals, sets the bar, then adds
            // rows for the tagged title; Val is only passed through the marshalled call.
            if (this.InvokeRequired)
            {
                ProcessLineHandler handler = new ProcessLineHandler(DoProcessLine);
                this.Invoke(handler, new object[] { Title, Message, CurrentVal, Val });
                return;
            }

            // Replaces whatever message the preparation steps left.
            lblExtendMsg.Text = Message; //替换预处理中的标题
            progressBar.Value = CurrentVal;

            AddCheckItem(Title, Message);
        }

        public delegate void ProcessLineEndHandler();

        /// <summary>
        /// 将审核进度设置为100
        /// </summary>
        public void ProcessLineEnd()
        {
            // Called from DoCheckOver on the worker thread, so it marshals before touching the
            // bar.
            if (this.InvokeRequired)
            {
                ProcessLineEndHandler handler = new ProcessLineEndHandler(ProcessLineEnd);
                this.Invoke(handler, null);
                return;
            }

            // The bar is reset to 0 and hidden rather than filled, so the result header replaces
            // it.
            progressBar.Value = 0;
            progressBar.Visible = false;

            mainPanel.Invalidate();
        }

        #endregion   过程操作

        #region  其他公共操作

        /// <summary>
        /// 清楚临时目录
        /// </summary>
        protected void ClearTempPathAll()
        {
            // Any deletion error is swallowed; the backing field is still reset below whenever the
            // delete succeeds.
            try
            {
                // The property is read only when a folder was already assigned, so this check does
                // not create a new folder just to delete it.
                if (!string.IsNullOrEmpty(m_TempPathAll))
                {
                    if (Directory.Exists(TempPathAll))
                    {
                        Bizlogic.ComFunction.DeleteFolder(TempPathAll);
                    }
                }

                // Empty means the next read of TempPathAll creates a new GUID folder.
                m_TempPathAll = "";
            }
            catch
            {
            }
        }

        #endregion

        #region 防止切换tab页的时候使用节点导致的发生问题，

        public override bool OnPrepareClose()
        {
            // Tab switching and closing are refused while the worker thread is alive, because it
            // still updates controls and shared state.
            if (this.thread != null && this.thread.IsAlive)
            {
                MsgBox.ShowInformation("正在进行审核业务，请等审核结束再进行切换tab");
                return false;
            }
            return true;
        }

        public override bool OnSwitchTab()
        {
            // Switching tabs follows the same rule as closing.
            return OnPrepareClose();
        }

        #endregion

        #region 投标通知书提示

        /// <summary>
        /// Rows shown in the notice panel; btnCopy_Click reads the same table.
        /// </summary>
        protected DataTable dtTBTZ;

        /// <summary>
        /// Builds four rows from the rule XML and the global list data: project code, project name,
        /// lock and usage parameter.
        /// </summary>
        protected virtual void ShowTBTZ()
        {
            string tbName = "";
            string tbCode = "";

            // Name and code are read from the current TBXMLPath, which may be the rule file found
            // inside the bid.
            TBContext.CheckBSManage.ReadTBXmlInfo(TBXMLPath, out tbName, out tbCode);

            dtTBTZ = new DataTable();
            dtTBTZ.Columns.Add("项目");
            dtTBTZ.Columns.Add("数据");

            DataRow dr = dtTBTZ.NewRow();
            dr[0] = "项目编码";
            dr[1] = tbCode;
            dtTBTZ.Rows.Add(dr);
            dr = dtTBTZ.NewRow();
            dr[0] = "项目名称";
            dr[1] = tbName;
            dtTBTZ.Rows.Add(dr);

            dr = dtTBTZ.NewRow();
            dr[0] = "评标锁";
            dr[1] = GlobalQingBiao.gDate.gTbtz_Qdxx.qdLock;
            dtTBTZ.Rows.Add(dr);

            dr = dtTBTZ.NewRow();
            dr[0] = "使用参数";
            dr[1] = GlobalQingBiao.gDate.gTbtz_Qdxx.qdMackey;
            dtTBTZ.Rows.Add(dr);

            pnlTBTZ.Visible = true;
            lstBoxTBTZ.Items.Clear();
            // Width leaves the list box's left offset on both sides; 1280 - 2 * 55 = 1170 with the
            // designer sizes.
            lstBoxTBTZ.Width = pnlTBTZ.Width - 2 * lstBoxTBTZ.Location.X;

            int newHeight = 0;
            // Rows with empty data are not shown, so the panel can hold fewer than four entries.
            for (int i = 0; i < dtTBTZ.Rows.Count; i++)
            {
                if (!string.IsNullOrEmpty(dtTBTZ.Rows[i]["数据"].ToString()))
                {
                    CBInfoListItem cbTbzItem = new CBInfoListItem(lstBoxTBTZ.Width, dtTBTZ.Rows[i]["项目"].ToString(), dtTBTZ.Rows[i]["数据"].ToString());
                    lstBoxTBTZ.Items.Add(cbTbzItem);
                    newHeight += cbTbzItem.Height;
                }
            }

            // Panel height comes from the list box's own height and offset plus 10, not from the
            // rows' total height. With no rows the panel collapses to 0.
            if (lstBoxTBTZ.Items.Count > 0)
            {
                //对处显示控件进行计算
                pnlTBTZ.Height = lstBoxTBTZ.Height + lstBoxTBTZ.Location.Y + 10;

                // Only the last row gets the light bottom border, closing the list visually.
                for (int i = 0; i < lstBoxTBTZ.Items.Count; i++)
                {
                    if (i == lstBoxTBTZ.Items.Count - 1)
                    {
                        lstBoxTBTZ.Items[i].Borders.BottomColor = Color.FromArgb(230, 230, 230);
                    }
                }
            }
            else
            {
                pnlTBTZ.Height = 0;
            }
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            // Each non-empty row becomes name：value；, concatenated. Without a table an empty
            // string is copied.
            string text = "";
            if (dtTBTZ != null && dtTBTZ.Rows.Count > 0)
            {
                for (int i = 0; i < dtTBTZ.Rows.Count; i++)
                {
                    if (!string.IsNullOrEmpty(dtTBTZ.Rows[i]["数据"].ToString()))
                    {
                        text += dtTBTZ.Rows[i]["项目"].ToString() + "：" + dtTBTZ.Rows[i]["数据"].ToString() + "；";
                    }
                }
            }
            // The success message shows even when the copied text is empty.
            Clipboard.SetDataObject(text);
            MsgBox.ShowOK("复制成功");
        }

        private void pnlTBTZ_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the list box and every row as wide as the panel minus twice the left offset,
            // so rows follow panel resizes.
            lstBoxTBTZ.Width = pnlTBTZ.Width - 2 * lstBoxTBTZ.Location.X;
            if (lstBoxTBTZ.Items.Count > 0)
            {
                for (int i = 0; i < lstBoxTBTZ.Items.Count; i++)
                {
                    lstBoxTBTZ.Items[i].Width = lstBoxTBTZ.Width;
                }
            }
        }
        #endregion

        #region 收起/展开操作
        /// <summary>
        /// 是否展开
        /// </summary>
        private bool isDropDown = true;

        /// <summary>
        /// 每帧移动的高度
        /// </summary>
        public int DoEffectHeight = 10;

        /// <summary>
        /// Toggles the notice panel between expanded and collapsed with a stepped animation.
        /// </summary>
        private void btnExpand_Click(object sender, EventArgs e)
        {
            SetControlHeight();
        }

        private void SetControlHeight()
        {
            // The flag flips first, and the image and text then describe the action the next click
            // will take.
            isDropDown = !isDropDown;
            btnExpand.Image = isDropDown ? Properties.Resources.down : Properties.Resources.up;
            btnExpand.Text = isDropDown ? "收起必读消息" : "查看更多";

            if (isDropDown)
            {
                // Each step grows the form and the panel by DoEffectHeight, 10 by default. The
                // lambda returns false, after clamping, once the panel reaches list height +
                // offset + 10; with designer sizes 193 + 50 + 10 = 253.
                DoEffect(10, () =>
                {
                    this.Height = this.Height + DoEffectHeight;

                    pnlTBTZ.Height = pnlTBTZ.Height + DoEffectHeight;//总进度条高度变化

                    int panMainExtendMaxHeight = lstBoxTBTZ.Height + lstBoxTBTZ.Location.Y + 10;
                    //如果高度达到最大高度，则不再往下扩
                    if (pnlTBTZ.Height >= panMainExtendMaxHeight)
                    {
                        //高度调整为最大的高度
                        pnlTBTZ.Height = panMainExtendMaxHeight;
                        return false;
                    }
                    return true;
                });

            }
            else
            {
                // Each step shrinks the form and the panel by DoEffectHeight.
                DoEffect(10, () =>
                {
                    this.Height = this.Height - DoEffectHeight;

                    pnlTBTZ.Height = pnlTBTZ.Height - DoEffectHeight;//总进度条高度变化

                    // Collapse stops once the panel is within one step of 50, i.e. at 60 or less
                    // with the default step, and snaps to exactly 50.
                    int panMainExtendMinHeight = 50;

                    //如果高度达到最小高度，则不再往上收
                    if (pnlTBTZ.Height <= panMainExtendMinHeight + DoEffectHeight)
                    {
                        //高度调整为最小的高度
                        pnlTBTZ.Height = panMainExtendMinHeight;
                        return false;
                    }
                    return true;
                });
            }
        }
        #endregion

        #region 显示pdf文件数组

        /// <summary>
        /// 显示pdf文件数组
        /// </summary>
        /// <returns></returns>
        public List<string> GetTechPDFPath()
        {
            // Maps each judgement file to a matching word or PDF file in a sibling folder. Files
            // with neither are left out.
            List<string> paths = new List<string>();
            foreach (var temp in filePath)
            {
                string pathd = Path.GetDirectoryName(temp);
                // Cuts the last 7 characters off the folder path, the length of 技术标判断文件, and
                // appends _word. For TempPathAll\技术标判断文件\A.x it checks TempPathAll\_word\A.
                string newpath = pathd.Substring(0, pathd.Length - 7) + "_word" + @"\" + Path.GetFileNameWithoutExtension(temp);
                if (File.Exists(newpath))
                {
                    paths.Add(newpath);
                }
                else
                {
                    // Fallback: TempPathAll\_table@pdf\A.pdf for the same example.
                    string pathf = pathd.Substring(0, pathd.Length - 7) + "_table@pdf" + @"\" + Path.GetFileNameWithoutExtension(temp) + ".pdf";
                    if (File.Exists(pathf))
                    {
                        paths.Add(pathf);
                    }
                }
            }
            return paths;
        }

        #endregion
        private void panCheckTop_SizeChanged(object sender, EventArgs e)
        {
            // Same width rule as in ShowLoad, reapplied whenever the header panel resizes.
            lblExtendMsg.Width = this.panCheckTop.Width - this.lblExtendMsg.Left - this.fixedRightMargin;
        }

        /// <summary>
        /// Releases the designer component container, which owns the tooltip, before the base form
        /// disposes the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计

        private System.ComponentModel.IContainer components;
        protected DSkin.Controls.DSkinButton btnReCheckBS;
        protected TalreNex.Controls.BlueButton btnDetail;
        protected DSkin.Controls.DSkinPictureBox QBCheckedPic;
        protected TalreNex.Controls.BlueButton btnUploadBS;
        protected System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        protected System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        protected System.Windows.Forms.DataGridViewTextBoxColumn Unit;
        protected DSkin.Controls.DSkinPanel panCheckTop;
        protected DSkin.Controls.DSkinPanel panMainBase;
        protected DSkin.Controls.DSkinLabel lblExtendMsg;
        protected DSkin.Controls.DSkinProgressBar progressBar;
        protected DSkin.Controls.DSkinPanel panContent;
        protected TalreNex.Controls.BlueButton btnStartCheckBS;
        protected System.Windows.Forms.Label lblCheckMsg;
        protected DSkin.Controls.DSkinPanel pnlTBTZ;
        protected DSkin.Controls.DSkinPictureBox picTBTZ;
        protected DSkin.Controls.DSkinLabel lblTBTZ;
        protected TalreNex.Controls.NormalListBox lstBoxTBTZ;
        protected DSkin.Controls.DSkinButton btnCopy;
        protected DSkin.Controls.DSkinButton btnExpand;
        private DSkin.Controls.DSkinToolTip dSkinToolTip1;

        /// <summary>
        /// Designer-generated layout: a header panel with status image, messages, progress bar and
        /// action buttons, a scrolling result panel, and a bottom notice panel that starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckBSFormVip));
            this.btnReCheckBS = new DSkin.Controls.DSkinButton();
            this.btnDetail = new TalreNex.Controls.BlueButton();
            this.QBCheckedPic = new DSkin.Controls.DSkinPictureBox();
            this.btnUploadBS = new TalreNex.Controls.BlueButton();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panCheckTop = new DSkin.Controls.DSkinPanel();
            this.lblCheckMsg = new System.Windows.Forms.Label();
            this.btnStartCheckBS = new TalreNex.Controls.BlueButton();
            this.progressBar = new DSkin.Controls.DSkinProgressBar();
            this.lblExtendMsg = new DSkin.Controls.DSkinLabel();
            this.panMainBase = new DSkin.Controls.DSkinPanel();
            this.panContent = new DSkin.Controls.DSkinPanel();
            this.pnlTBTZ = new DSkin.Controls.DSkinPanel();
            this.btnExpand = new DSkin.Controls.DSkinButton();
            this.picTBTZ = new DSkin.Controls.DSkinPictureBox();
            this.lblTBTZ = new DSkin.Controls.DSkinLabel();
            this.lstBoxTBTZ = new TalreNex.Controls.NormalListBox();
            this.btnCopy = new DSkin.Controls.DSkinButton();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.mainPanel.SuspendLayout();
            this.panCheckTop.SuspendLayout();
            this.panMainBase.SuspendLayout();
            this.pnlTBTZ.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstBoxTBTZ)).BeginInit();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panTop.Size = new System.Drawing.Size(1280, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.panMainBase);
            this.mainPanel.Size = new System.Drawing.Size(1280, 645);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // btnReCheckBS
            // 
            this.btnReCheckBS.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnReCheckBS.BaseColor = System.Drawing.Color.Transparent;
            this.btnReCheckBS.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.btnReCheckBS.ButtonBorderWidth = 1;
            this.btnReCheckBS.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReCheckBS.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnReCheckBS.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnReCheckBS.ForeColor = System.Drawing.Color.FromArgb(68, 218, 111);
            this.btnReCheckBS.HoverColor = System.Drawing.Color.Empty;
            this.btnReCheckBS.HoverImage = null;
            this.btnReCheckBS.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReCheckBS.Location = new System.Drawing.Point(831, 84);
            this.btnReCheckBS.Name = "btnReCheckBS";
            this.btnReCheckBS.NormalImage = null;
            this.btnReCheckBS.PressColor = System.Drawing.Color.Empty;
            this.btnReCheckBS.PressedImage = null;
            this.btnReCheckBS.Radius = 40;
            this.btnReCheckBS.ShowButtonBorder = true;
            this.btnReCheckBS.Size = new System.Drawing.Size(76, 21);
            this.btnReCheckBS.TabIndex = 13;
            this.btnReCheckBS.Text = "重新审核";
            this.btnReCheckBS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReCheckBS.TextInnerPadding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.btnReCheckBS.TextPadding = 0;
            this.btnReCheckBS.Visible = false;
            this.btnReCheckBS.Click += new System.EventHandler(this.btnReCheckBS_Click);
            // 
            // btnDetail
            // 
            this.btnDetail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnDetail.AutoSize = false;
            this.btnDetail.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnDetail.Borders.AllWidth = 0;
            this.btnDetail.Borders.BottomWidth = 0;
            this.btnDetail.Borders.LeftWidth = 0;
            this.btnDetail.Borders.RightWidth = 0;
            this.btnDetail.Borders.TopWidth = 0;
            this.btnDetail.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.btnDetail.ButtonBorderWidth = 0;
            this.btnDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDetail.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDetail.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.btnDetail.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnDetail.ForeColor = System.Drawing.Color.White;
            this.btnDetail.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnDetail.HoverImage = null;
            this.btnDetail.Image = Properties.Resources.img_btn_ckxq;
            this.btnDetail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDetail.ImageOffset = new System.Drawing.Point(13, 0);
            this.btnDetail.Location = new System.Drawing.Point(1041, 78);
            this.btnDetail.Margin = new System.Windows.Forms.Padding(0);
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.NormalImage = null;
            this.btnDetail.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnDetail.PressedImage = null;
            this.btnDetail.Radius = 4;
            this.btnDetail.ShowButtonBorder = true;
            this.btnDetail.Size = new System.Drawing.Size(101, 32);
            this.btnDetail.TabIndex = 12;
            this.btnDetail.Text = "查看详情";
            this.btnDetail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDetail.TextInnerPadding = new System.Windows.Forms.Padding(23, 6, 5, 5);
            this.btnDetail.TextPadding = 0;
            this.btnDetail.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnDetail.Visible = false;
            this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
            // 
            // QBCheckedPic
            // 
            this.QBCheckedPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.QBCheckedPic.Image = null;
            this.QBCheckedPic.Images = new System.Drawing.Image[1];
            this.QBCheckedPic.Location = new System.Drawing.Point(120, 45);
            this.QBCheckedPic.Name = "QBCheckedPic";
            this.QBCheckedPic.Size = new System.Drawing.Size(100, 100);
            this.QBCheckedPic.TabIndex = 10;
            // 
            // btnUploadBS
            // 
            this.btnUploadBS.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnUploadBS.AutoSize = false;
            this.btnUploadBS.BaseColor = System.Drawing.Color.FromArgb(68, 218, 111);
            this.btnUploadBS.Borders.AllWidth = 0;
            this.btnUploadBS.Borders.BottomWidth = 0;
            this.btnUploadBS.Borders.LeftWidth = 0;
            this.btnUploadBS.Borders.RightWidth = 0;
            this.btnUploadBS.Borders.TopWidth = 0;
            this.btnUploadBS.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.btnUploadBS.ButtonBorderWidth = 0;
            this.btnUploadBS.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUploadBS.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnUploadBS.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.btnUploadBS.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnUploadBS.ForeColor = System.Drawing.Color.White;
            this.btnUploadBS.HoverColor = System.Drawing.Color.FromArgb(58, 176, 64);
            this.btnUploadBS.HoverImage = null;
            this.btnUploadBS.Image = Properties.Resources.img_btn_scbs;
            this.btnUploadBS.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUploadBS.ImageOffset = new System.Drawing.Point(13, 0);
            this.btnUploadBS.Location = new System.Drawing.Point(930, 78);
            this.btnUploadBS.Margin = new System.Windows.Forms.Padding(0);
            this.btnUploadBS.Name = "btnUploadBS";
            this.btnUploadBS.NormalImage = null;
            this.btnUploadBS.PressColor = System.Drawing.Color.FromArgb(58, 176, 64);
            this.btnUploadBS.PressedImage = null;
            this.btnUploadBS.Radius = 4;
            this.btnUploadBS.ShowButtonBorder = true;
            this.btnUploadBS.Size = new System.Drawing.Size(101, 32);
            this.btnUploadBS.TabIndex = 14;
            this.btnUploadBS.Text = "上传标书";
            this.btnUploadBS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUploadBS.TextInnerPadding = new System.Windows.Forms.Padding(23, 6, 5, 5);
            this.btnUploadBS.TextPadding = 0;
            this.btnUploadBS.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnUploadBS.Visible = false;
            this.btnUploadBS.Click += new System.EventHandler(this.btnUploadBS_Click);
            // 
            // Column1
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 120;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Unit
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Unit.DefaultCellStyle = dataGridViewCellStyle2;
            this.Unit.Name = "Unit";
            this.Unit.ReadOnly = true;
            this.Unit.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Unit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Unit.Width = 60;
            // 
            // panCheckTop
            // 
            this.panCheckTop.BackColor = System.Drawing.Color.FromArgb(239, 255, 244);
            this.panCheckTop.Controls.Add(this.lblCheckMsg);
            this.panCheckTop.Controls.Add(this.btnStartCheckBS);
            this.panCheckTop.Controls.Add(this.progressBar);
            this.panCheckTop.Controls.Add(this.lblExtendMsg);
            this.panCheckTop.Controls.Add(this.QBCheckedPic);
            this.panCheckTop.Controls.Add(this.btnDetail);
            this.panCheckTop.Controls.Add(this.btnUploadBS);
            this.panCheckTop.Controls.Add(this.btnReCheckBS);
            this.panCheckTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panCheckTop.Location = new System.Drawing.Point(0, 0);
            this.panCheckTop.Name = "panCheckTop";
            this.panCheckTop.RightBottom = ((System.Drawing.Image)(resources.GetObject("panCheckTop.RightBottom")));
            this.panCheckTop.Size = new System.Drawing.Size(1280, 180);
            this.panCheckTop.TabIndex = 17;
            this.panCheckTop.SizeChanged += new System.EventHandler(this.panCheckTop_SizeChanged);
            // 
            // lblCheckMsg
            // 
            this.lblCheckMsg.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblCheckMsg.AutoEllipsis = true;
            this.lblCheckMsg.Font = new System.Drawing.Font("微软雅黑", 23F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCheckMsg.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblCheckMsg.Location = new System.Drawing.Point(240, 67);
            this.lblCheckMsg.Name = "lblCheckMsg";
            this.lblCheckMsg.Size = new System.Drawing.Size(561, 30);
            this.lblCheckMsg.TabIndex = 19;
            this.lblCheckMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnStartCheckBS
            // 
            this.btnStartCheckBS.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnStartCheckBS.AutoSize = false;
            this.btnStartCheckBS.BaseColor = System.Drawing.Color.FromArgb(68, 218, 111);
            this.btnStartCheckBS.Borders.AllWidth = 0;
            this.btnStartCheckBS.Borders.BottomWidth = 0;
            this.btnStartCheckBS.Borders.LeftWidth = 0;
            this.btnStartCheckBS.Borders.RightWidth = 0;
            this.btnStartCheckBS.Borders.TopWidth = 0;
            this.btnStartCheckBS.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.btnStartCheckBS.ButtonBorderWidth = 0;
            this.btnStartCheckBS.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStartCheckBS.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnStartCheckBS.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.btnStartCheckBS.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnStartCheckBS.ForeColor = System.Drawing.Color.White;
            this.btnStartCheckBS.HoverColor = System.Drawing.Color.FromArgb(58, 176, 64);
            this.btnStartCheckBS.HoverImage = null;
            this.btnStartCheckBS.Image = Properties.Resources.img_btn_ckxq;
            this.btnStartCheckBS.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStartCheckBS.ImageOffset = new System.Drawing.Point(13, 0);
            this.btnStartCheckBS.Location = new System.Drawing.Point(1041, 78);
            this.btnStartCheckBS.Margin = new System.Windows.Forms.Padding(0);
            this.btnStartCheckBS.Name = "btnStartCheckBS";
            this.btnStartCheckBS.NormalImage = null;
            this.btnStartCheckBS.PressColor = System.Drawing.Color.FromArgb(58, 176, 64);
            this.btnStartCheckBS.PressedImage = null;
            this.btnStartCheckBS.Radius = 4;
            this.btnStartCheckBS.ShowButtonBorder = true;
            this.btnStartCheckBS.Size = new System.Drawing.Size(101, 32);
            this.btnStartCheckBS.TabIndex = 18;
            this.btnStartCheckBS.Text = "开始审核";
            this.btnStartCheckBS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStartCheckBS.TextInnerPadding = new System.Windows.Forms.Padding(23, 6, 5, 5);
            this.btnStartCheckBS.TextPadding = 0;
            this.btnStartCheckBS.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnStartCheckBS.Visible = false;
            this.btnStartCheckBS.Click += new System.EventHandler(this.btnStartCheckBS_Click);
            // 
            // progressBar
            // 
            this.progressBar.AutoSize = false;
            this.progressBar.BackColor = System.Drawing.Color.FromArgb(239, 255, 244);
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.progressBar.DuiBackgroundRender.RenderBorders = true;
            this.progressBar.ForeColor = System.Drawing.Color.White;
            this.progressBar.ForeColors = new System.Drawing.Color[] { System.Drawing.Color.Empty, System.Drawing.Color.Empty };
            this.progressBar.ForeColorsAngle = 0F;
            this.progressBar.ForeImage = Properties.Resources.bsCheckProBar;
            this.progressBar.ForeImageDrawMode = default(DSkin.DirectUI.ForeImageDrawModes);
            this.progressBar.Location = new System.Drawing.Point(0, 174);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(1280, 6);
            this.progressBar.TabIndex = 17;
            this.progressBar.Visible = false;
            // 
            // lblExtendMsg
            // 
            this.lblExtendMsg.AutoEllipsis = true;
            this.lblExtendMsg.AutoSize = false;
            this.lblExtendMsg.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblExtendMsg.ForeColor = System.Drawing.Color.FromArgb(133, 133, 133);
            this.lblExtendMsg.Location = new System.Drawing.Point(242, 115);
            this.lblExtendMsg.Name = "lblExtendMsg";
            this.lblExtendMsg.Size = new System.Drawing.Size(972, 35);
            this.lblExtendMsg.TabIndex = 16;
            // 
            // panMainBase
            // 
            this.panMainBase.BackColor = System.Drawing.Color.Transparent;
            this.panMainBase.Controls.Add(this.panContent);
            this.panMainBase.Controls.Add(this.panCheckTop);
            this.panMainBase.Controls.Add(this.pnlTBTZ);
            this.panMainBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMainBase.Location = new System.Drawing.Point(0, 0);
            this.panMainBase.Name = "panMainBase";
            this.panMainBase.RightBottom = ((System.Drawing.Image)(resources.GetObject("panMainBase.RightBottom")));
            this.panMainBase.Size = new System.Drawing.Size(1280, 645);
            this.panMainBase.TabIndex = 18;
            // 
            // panContent
            // 
            this.panContent.AutoScroll = true;
            this.panContent.BackColor = System.Drawing.Color.Transparent;
            this.panContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panContent.Location = new System.Drawing.Point(0, 180);
            this.panContent.Name = "panContent";
            this.panContent.RightBottom = ((System.Drawing.Image)(resources.GetObject("panContent.RightBottom")));
            this.panContent.Size = new System.Drawing.Size(1280, 291);
            this.panContent.TabIndex = 18;
            this.panContent.SizeChanged += new System.EventHandler(this.panContent_SizeChanged);
            // 
            // pnlTBTZ
            // 
            this.pnlTBTZ.BackColor = System.Drawing.Color.FromArgb(242, 245, 255);
            this.pnlTBTZ.Controls.Add(this.btnExpand);
            this.pnlTBTZ.Controls.Add(this.picTBTZ);
            this.pnlTBTZ.Controls.Add(this.lblTBTZ);
            this.pnlTBTZ.Controls.Add(this.lstBoxTBTZ);
            this.pnlTBTZ.Controls.Add(this.btnCopy);
            this.pnlTBTZ.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTBTZ.Location = new System.Drawing.Point(0, 471);
            this.pnlTBTZ.Name = "pnlTBTZ";
            this.pnlTBTZ.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlTBTZ.RightBottom")));
            this.pnlTBTZ.Size = new System.Drawing.Size(1280, 174);
            this.pnlTBTZ.TabIndex = 0;
            this.pnlTBTZ.Visible = false;
            this.pnlTBTZ.SizeChanged += new System.EventHandler(this.pnlTBTZ_SizeChanged);
            // 
            // btnExpand
            // 
            this.btnExpand.BaseColor = System.Drawing.Color.Transparent;
            this.btnExpand.ButtonBorderWidth = 1;
            this.btnExpand.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExpand.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnExpand.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExpand.ForeColor = System.Drawing.Color.FromArgb(64, 151, 239);
            this.btnExpand.HoverColor = System.Drawing.Color.Empty;
            this.btnExpand.HoverImage = null;
            this.btnExpand.Image = Properties.Resources.down;
            this.btnExpand.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExpand.ImageOffset = new System.Drawing.Point(-2, 0);
            this.btnExpand.Location = new System.Drawing.Point(254, 15);
            this.btnExpand.Name = "btnExpand";
            this.btnExpand.NormalImage = null;
            this.btnExpand.PressColor = System.Drawing.Color.Empty;
            this.btnExpand.PressedImage = null;
            this.btnExpand.Radius = 0;
            this.btnExpand.ShowButtonBorder = false;
            this.btnExpand.Size = new System.Drawing.Size(70, 28);
            this.btnExpand.TabIndex = 36;
            this.btnExpand.Text = "收起必读消息";
            this.btnExpand.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExpand.TextPadding = 0;
            this.btnExpand.Click += new System.EventHandler(this.btnExpand_Click);
            // 
            // picTBTZ
            // 
            this.picTBTZ.BackgroundImage = Properties.Resources.img_icon_bsxx;
            this.picTBTZ.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picTBTZ.Image = null;
            this.picTBTZ.Images = null;
            this.picTBTZ.Location = new System.Drawing.Point(55, 15);
            this.picTBTZ.Name = "picTBTZ";
            this.picTBTZ.Size = new System.Drawing.Size(24, 28);
            this.picTBTZ.TabIndex = 35;
            // 
            // lblTBTZ
            // 
            this.lblTBTZ.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTBTZ.Location = new System.Drawing.Point(85, 15);
            this.lblTBTZ.Name = "lblTBTZ";
            this.lblTBTZ.Size = new System.Drawing.Size(163, 28);
            this.lblTBTZ.TabIndex = 34;
            this.lblTBTZ.Text = "投标通知书提示";
            // 
            // lstBoxTBTZ
            // 
            this.lstBoxTBTZ.BackColor = System.Drawing.Color.Transparent;
            this.lstBoxTBTZ.Borders.AllColor = System.Drawing.Color.Transparent;
            this.lstBoxTBTZ.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.lstBoxTBTZ.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.lstBoxTBTZ.Borders.RightColor = System.Drawing.Color.Transparent;
            this.lstBoxTBTZ.Borders.TopColor = System.Drawing.Color.Transparent;
            this.lstBoxTBTZ.DuiBackgroundRender.BorderColor = System.Drawing.Color.Empty;
            this.lstBoxTBTZ.DuiBackgroundRender.Radius = 4;
            this.lstBoxTBTZ.DuiBackgroundRender.RenderBorders = true;
            this.lstBoxTBTZ.Location = new System.Drawing.Point(55, 50);
            this.lstBoxTBTZ.Margin = new System.Windows.Forms.Padding(0);
            this.lstBoxTBTZ.Name = "lstBoxTBTZ";
            this.lstBoxTBTZ.ScrollBarWidth = 5;
            this.lstBoxTBTZ.Size = new System.Drawing.Size(1170, 193);
            this.lstBoxTBTZ.TabIndex = 33;
            this.lstBoxTBTZ.Value = 0D;
            // 
            // btnCopy
            // 
            this.btnCopy.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCopy.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.btnCopy.BaseColor = System.Drawing.Color.FromArgb(68, 218, 111);
            this.btnCopy.ButtonBorderWidth = 0;
            this.btnCopy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCopy.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCopy.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(68, 218, 111);
            this.btnCopy.DuiBackgroundRender.Radius = 20;
            this.btnCopy.DuiBackgroundRender.RenderBorders = true;
            this.btnCopy.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCopy.ForeColor = System.Drawing.Color.White;
            this.btnCopy.HoverColor = System.Drawing.Color.FromArgb(68, 218, 111);
            this.btnCopy.HoverImage = null;
            this.btnCopy.Location = new System.Drawing.Point(1167, 18);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.NormalImage = null;
            this.btnCopy.PressColor = System.Drawing.Color.FromArgb(68, 218, 111);
            this.btnCopy.PressedImage = null;
            this.btnCopy.Radius = 10;
            this.btnCopy.ShowButtonBorder = true;
            this.btnCopy.Size = new System.Drawing.Size(58, 25);
            this.btnCopy.TabIndex = 32;
            this.btnCopy.Text = "复制";
            this.btnCopy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCopy.TextPadding = 0;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // CheckBSFormVip
            // 
            this.ClientSize = new System.Drawing.Size(1280, 693);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "CheckBSFormVip";
            this.mainPanel.ResumeLayout(false);
            this.panCheckTop.ResumeLayout(false);
            this.panMainBase.ResumeLayout(false);
            this.pnlTBTZ.ResumeLayout(false);
            this.pnlTBTZ.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstBoxTBTZ)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
