/*
 * Runs a three-step document wizard (add files, check files, organize files) as a form whose tab
 * pages hold one control per step, with a step menu above them. The steps list tracks each step's
 * state, and NowStep holds the current 1-based step number. ShowControl is where every route
 * meets: the menu click, the Next and Back buttons and the initial load. It selects the tab and
 * starts checking or organizing when the target step is Locked, then moves the NowStep marker and
 * redraws the menu. Background work reports progress through SetLoadingView, which hops onto the
 * UI thread and overlays a loading panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TalreNex.Controls;
using TalreNex.Entities;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Entities;
using AlvorioWinLib.Common;

namespace TorveRex.Pro.ProForm.DocumentOptimize
{
    public partial class frmDocumentOptimize : BaseForm
    {
        /// <summary>
        /// 文件模板地址
        /// </summary>
        public string TemplateFilePath;

        /// <summary>
        /// 暗标模板地址
        /// </summary>
        public string AnBiaoTemplateFilePath;

        /// <summary>
        /// 步骤列表
        /// </summary>
        public List<StepInfo> steps;

        /// <summary>
        /// The current step as a 1-based number string, compared with each step's
        /// NaviStepDisplayType; ShowControl keeps it equal to the selected tab index plus one.
        /// </summary>
        public string NowStep;
        public CtrChooseFileNew ctrChooseFile;
        public CtrFileResult ctrFileResult;
        public CtrOptimize ctrOptimizeResult;

        /// <summary>
        /// 所更新单位的单位名称
        /// </summary>
        public Dictionary<string, string> dicDW;

        /// <summary>
        /// 自定义检测点
        /// </summary>
        public List<CheckPoint> lstPoint;

        /// <summary>
        /// Paths from this list are checked for locks before Next advances; an empty list keeps the
        /// menu from leaving step 1.
        /// </summary>
        public List<FileInfoEntity> lstFile;

        /// <summary>
        /// 检测类型
        /// </summary>
        public string checkType;

        /// <summary>
        /// 暗标文件整理后临时地址
        /// </summary>
        public string anBiaoTmpPath;

        /// <summary>
        /// 检测结果菜单
        /// </summary>
        public List<CheckMenu1> menuList;

        /// <summary>
        /// Stays null while no overlay is built; hiding the overlay resets it, so the next show
        /// creates a fresh instance carrying the new message.
        /// </summary>
        private LoadingProgress loadingProgress = null;

        /// <summary>
        /// 0:已添加文件加载，1：已检测文件加载，2：已整理文件加载
        /// </summary>
        public string OldSelStepDisplayType = "";

        /// <summary>
        /// Both template folders sit under the application start-up folder; they are handed to the
        /// step controls and passed to DirectoryOpi.TruncateDirPath on close.
        /// </summary>
        public frmDocumentOptimize()
        {
            InitializeComponent();

            TemplateFilePath = Application.StartupPath + @"\模板";
            AnBiaoTemplateFilePath = Application.StartupPath + @"\暗标模板\现代建筑风";
        }

        /// <summary>
        /// InitSteps must run before ShowControl(0), which indexes steps. Step 1 starts as NowStep
        /// rather than Locked, so showing it does no checking work.
        /// </summary>
        public override void ShowLoad()
        {
            InitSteps();
            InitTabPages();

            NowStep = "1";
            optStepMenu1.TBContext = TBContext;
            optStepMenu1.SelStepNum = "1";

            ShowControl(0);

            if (this.dicDW == null)
            {
                this.dicDW = new Dictionary<string, string>() { { "clientName", "" }, { "supplierName", "" } };
            }
        }

        /// <summary>
        /// Tabs are added in step order, so tab index 0, 1 and 2 match steps 1, 2 and 3, as
        /// ShowControl and CompleteNowStep assume. The first and third controls are resolved by a
        /// type name containing TBContext.Area.
        /// </summary>
        private void InitTabPages()
        {
            ctrChooseFile = TBContext.GetExtType<CtrChooseFileNew>(@"TorveRex.Pro.ProForm.DocumentOptimize." + TBContext.Area + @".CtrChooseFile");
            ctrChooseFile.Name = "chooseFile";
            ctrChooseFile.TBContext = TBContext;
            ctrChooseFile.SourceForm = this;
            ctrChooseFile.Dock = DockStyle.Fill;
            ctrChooseFile.btnNextClick += new EventHandler(Next_Click);
            ctrChooseFile.TemplateFilePath = TemplateFilePath;
            ctrChooseFile.AnBiaoTemplateFilePath = AnBiaoTemplateFilePath;
            DSkin.Controls.DSkinTabPage tp = new DSkin.Controls.DSkinTabPage();
            tp.Controls.Add(ctrChooseFile);
            tabSteps.Controls.Add(tp);

            ctrFileResult = TBContext.GetExtType<CtrFileResult>();
            ctrFileResult.Name = "fileResult";
            ctrFileResult.Dock = DockStyle.Fill;
            ctrFileResult.SourceForm = this;
            ctrFileResult.btnNextClick += new EventHandler(Next_Click);
            ctrFileResult.btnBackClick += new EventHandler(Back_Click);
            ctrFileResult.TemplateFilePath = TemplateFilePath;
            tp = new DSkin.Controls.DSkinTabPage();
            tp.Controls.Add(ctrFileResult);
            tabSteps.Controls.Add(tp);

            ctrOptimizeResult = TBContext.GetExtType<CtrOptimize>(@"TorveRex.Pro.ProForm.DocumentOptimize." + TBContext.Area + @".CtrOptimize");
            ctrOptimizeResult.Name = "optResult";
            ctrOptimizeResult.Dock = DockStyle.Fill;
            ctrOptimizeResult.SourceForm = this;
            ctrOptimizeResult.btnBackClick += new EventHandler(Back_Click);
            ctrOptimizeResult.TBContext = TBContext;
            ctrOptimizeResult.TemplateFilePath = TemplateFilePath;
            tp = new DSkin.Controls.DSkinTabPage();
            tp.Controls.Add(ctrOptimizeResult);
            tabSteps.Controls.Add(tp);
        }

        /// <summary>
        /// Only step 1 starts unlocked; a Locked state later tells ShowControl to run that step's
        /// work on arrival.
        /// </summary>
        private void InitSteps()
        {
            this.steps = new List<StepInfo>();
            steps.Add(new StepInfo("文件添加", "1", StepInfo.StepState.NowStep, "1", 1));
            steps.Add(new StepInfo("文件检测", "2", StepInfo.StepState.Locked, "2", 1));
            steps.Add(new StepInfo("文件整理", "3", StepInfo.StepState.Locked, "3", 1));
        }

        /// <summary>
        /// Locks every step after the selected one so it is redone when next shown. On tab 0, index
        /// is 1, so steps 2 and 3 become Locked.
        /// </summary>
        public void UpdatePrevStepStatus()
        {
            int index = tabSteps.SelectedIndex + 1;
            steps.FindAll(p => Convert.ToInt32(p.NaviStepDisplayType) > index).ForEach(p => p.NaviStepState = StepInfo.StepState.Locked);
            this.optStepMenu1.RefreshStepPanel(steps);
        }

        /// <summary>
        /// Passing false marks the step Locked, so its work runs again the next time ShowControl
        /// reaches it.
        /// </summary>
        public void CompleteNowStep(bool IsComplete = true)
        {
            int index = tabSteps.SelectedIndex;
            steps[index].NaviStepState = IsComplete ? StepInfo.StepState.Over : StepInfo.StepState.Locked;
        }

        public void CompleteNowStep(int i)
        {
            steps[i].NaviStepState = StepInfo.StepState.Over;
        }

        /// <summary>
        /// SelStepNum is 1-based; any step beyond the first with no files redirects to step 1 after
        /// a notice, and the overlay is hidden afterwards.
        /// </summary>
        private void optStepMenu1_StepClick(object sender, EventArgs e)
        {
            int index = Convert.ToInt32(optStepMenu1.SelStepNum) - 1;
            if (index != 0 && this.lstFile.Count == 0)
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("请先添加文件!");
                index = 0;
            }
            this.ShowControl(index);
            SetLoadingView(false);
        }

        /// <summary>
        /// Moves forward one step unless a selected file is in use. From NowStep "1",
        /// ShowControl(1) shows tab 1 (step 2), which runs DoCheck if that step is Locked.
        /// </summary>
        private void Next_Click(object sender, EventArgs e)
        {
            int index = string.IsNullOrEmpty(NowStep) ? 1 : Convert.ToInt32(NowStep);
            int nextIndex = index + 1;
            if (FileOpi.IsFileOccupied(lstFile.Select(p => p.FilePath).ToArray()))
            {
                MsgBox.ShowInformation("检测到所选文件中有部分文件被占用，无法进行检测，请先关闭文件后再试!");
                SetLoadingView(false);
                return;
            }
            NowStep = nextIndex.ToString();
            ShowControl(index);
        }

        /// <summary>
        /// From NowStep "3": step 3 becomes Over, step 2 becomes NowStep, and ShowControl(1) shows
        /// it without rechecking, because it is no longer Locked.
        /// </summary>
        private void Back_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(NowStep))
            {
                return;
            }
            int index = Convert.ToInt32(NowStep);
            steps.Find(p => p.NaviStepDisplayType == NowStep).NaviStepState = StepInfo.StepState.Over;
            NowStep = (index - 1).ToString();
            steps.Find(p => p.NaviStepDisplayType == NowStep).NaviStepState = StepInfo.StepState.NowStep;
            this.ShowControl(index - 2);
        }

        private void optStepMenu1_StepCheck(object sender, EventArgs e)
        {
        }

        public delegate void SetLoadingViewDelegate(bool show, string msg);

        /// <summary>
        /// When called off the UI thread, it waits for the window handle and returns if the form is
        /// being disposed. It then re-invokes itself synchronously on the UI thread.
        /// </summary>
        public void SetLoadingView(bool showLoading, string msg = "正在加载，请稍候...")
        {

            if (this.InvokeRequired)
            {
                while (!this.IsHandleCreated)
                {
                    if (this.Disposing || this.IsDisposed)
                    {
                        return;
                    }
                }

                SetLoadingViewDelegate d = new SetLoadingViewDelegate(this.SetLoadingView);
                this.Invoke(d, new object[] { showLoading, msg });
                return;
            }

            if (loadingProgress == null)
            {
                try
                {
                    loadingProgress = new LoadingProgress();
                    loadingProgress.ProcessInfo = msg;
                    loadingProgress.Dock = DockStyle.Fill;
                    pnlLoading.Controls.Add(loadingProgress);
                    loadingProgress.BringToFront();
                }
                catch
                {
                }
            }

            // The step menu is disabled while the overlay shows, so the user cannot switch steps
            // mid-operation.
            optStepMenu1.Enabled = !showLoading;
            pnlLoading.Visible = showLoading;
            pnlLoading.BringToFront();
            if (!showLoading)
            {
                loadingProgress = null;
            }
        }

        public void FinishLoad()
        {
            SetLoadingView(false);
        }

        /// <summary>
        /// A Locked target runs its step's work: step 2 checks files and step 3 organizes them,
        /// each behind the overlay. Any step still marked NowStep becomes Over, and the target
        /// becomes NowStep, keeping exactly one current step.
        /// </summary>
        private void ShowControl(int SelIndex)
        {
            this.tabSteps.SelectedIndex = SelIndex;
            StepInfo si;
            if (steps[SelIndex].NaviStepState == StepInfo.StepState.Locked)
            {
                if (SelIndex == 1)
                {
                    this.SetLoadingView(true, "正在检测文件");
                    var m = this.tabSteps.TabPages[SelIndex].Controls.Find(ctrFileResult.Name, true);
                    if (m.Length > 0)
                    {
                        ((CtrFileResult)m[0]).DoCheck();
                    }
                }
                if (SelIndex == 2)
                {
                    this.SetLoadingView(true, "正在整理文件");
                    var m = this.tabSteps.TabPages[SelIndex].Controls.Find(ctrOptimizeResult.Name, true);
                    if (m.Length > 0)
                    {
                        ((CtrOptimize)m[0]).DoOptimize();
                    }
                }
            }
            si = steps.Find(p => p.NaviStepState == StepInfo.StepState.NowStep);
            if (si != null)
            {
                si.NaviStepState = StepInfo.StepState.Over;
            }
            steps[SelIndex].NaviStepState = StepInfo.StepState.NowStep;
            this.optStepMenu1.SelStepNum = this.NowStep = (SelIndex + 1).ToString();
            this.optStepMenu1.RefreshStepPanel(steps);
        }

        /// <summary>
        /// Returning true lets the close proceed after both template folders are processed.
        /// </summary>
        public override bool OnPrepareClose()
        {
            DirectoryOpi.TruncateDirPath(TemplateFilePath, false);
            DirectoryOpi.TruncateDirPath(AnBiaoTemplateFilePath, false);
            return true;
        }

        /// <summary>
        /// controlHost holds the step panel, the tabs and the loading panel, so disposing it
        /// releases all of them.
        /// </summary>
        public override void ControlDispose()
        {
            if (this.controlHost != null)
            {
                this.controlHost.Dispose();
            }
        }

        #region 通用
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion

        #region 设计器

        private System.ComponentModel.IContainer components;
        private DSkin.Controls.DSkinPanel pnlStep;
        private OptStepMenu optStepMenu1;
        private DSkin.Controls.DSkinPanel pnlLoading;
        private DSkin.Controls.DSkinTabControl tabSteps;
        /// <summary>
        /// pnlStep docks at the top; tabSteps and the hidden pnlLoading fill the area below.
        /// SetLoadingView brings pnlLoading to the front to cover the tabs.
        /// </summary>
        private DSkin.Controls.ControlHost controlHost;

        /// <summary>
        /// The 5-pixel fixed tab item height leaves the tab headers nearly invisible, so steps are
        /// changed through optStepMenu1 and the step buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDocumentOptimize));
            this.pnlStep = new DSkin.Controls.DSkinPanel();
            this.optStepMenu1 = new TorveRex.Pro.ProForm.DocumentOptimize.OptStepMenu();
            this.pnlLoading = new DSkin.Controls.DSkinPanel();
            this.tabSteps = new DSkin.Controls.DSkinTabControl();
            this.controlHost = new DSkin.Controls.ControlHost();
            this.mainPanel.SuspendLayout();
            this.pnlStep.SuspendLayout();
            this.controlHost.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.panTop.Size = new System.Drawing.Size(1118, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.controlHost);
            this.mainPanel.Size = new System.Drawing.Size(1118, 564);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // pnlStep
            // 
            this.pnlStep.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(238)))), ((int)(((byte)(245)))));
            this.pnlStep.Controls.Add(this.optStepMenu1);
            this.pnlStep.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlStep.Location = new System.Drawing.Point(0, 0);
            this.pnlStep.Name = "pnlStep";
            this.pnlStep.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlStep.RightBottom")));
            this.pnlStep.Size = new System.Drawing.Size(1118, 60);
            this.pnlStep.TabIndex = 0;
            this.pnlStep.Text = "dSkinPanel1";
            // 
            // optStepMenu1
            // 
            this.optStepMenu1.BackColor = System.Drawing.Color.Transparent;
            this.optStepMenu1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.optStepMenu1.BitmapCache = false;
            this.optStepMenu1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optStepMenu1.Location = new System.Drawing.Point(0, 0);
            this.optStepMenu1.Name = "optStepMenu1";
            this.optStepMenu1.RightBottom = ((System.Drawing.Image)(resources.GetObject("optStepMenu1.RightBottom")));
            this.optStepMenu1.SelNaviGroup = 0;
            this.optStepMenu1.SelStepInfo = null;
            this.optStepMenu1.SelStepNum = null;
            this.optStepMenu1.Size = new System.Drawing.Size(1118, 60);
            this.optStepMenu1.Steps = null;
            this.optStepMenu1.TabIndex = 0;
            this.optStepMenu1.StepClick += new System.EventHandler(this.optStepMenu1_StepClick);
            this.optStepMenu1.StepCheck += new System.EventHandler(this.optStepMenu1_StepCheck);
            // 
            // pnlLoading
            // 
            this.pnlLoading.BackColor = System.Drawing.Color.Transparent;
            this.pnlLoading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLoading.Location = new System.Drawing.Point(0, 60);
            this.pnlLoading.Name = "pnlLoading";
            this.pnlLoading.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLoading.RightBottom")));
            this.pnlLoading.Size = new System.Drawing.Size(1118, 504);
            this.pnlLoading.TabIndex = 2;
            this.pnlLoading.Visible = false;
            // 
            // tabSteps
            // 
            this.tabSteps.BitmapCache = false;
            this.tabSteps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSteps.HoverBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))))};
            this.tabSteps.ItemBackgroundImage = null;
            this.tabSteps.ItemBackgroundImageHover = null;
            this.tabSteps.ItemBackgroundImageSelected = null;
            this.tabSteps.ItemSize = new System.Drawing.Size(0, 5);
            this.tabSteps.Location = new System.Drawing.Point(0, 60);
            this.tabSteps.Name = "tabSteps";
            this.tabSteps.NormalBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))))};
            this.tabSteps.PageImagePosition = DSkin.Controls.ePageImagePosition.Left;
            this.tabSteps.SelectedBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.White};
            this.tabSteps.SelectedBottomLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            this.tabSteps.SelectedBottomLineHeight = ((uint)(2u));
            this.tabSteps.Size = new System.Drawing.Size(1118, 504);
            this.tabSteps.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabSteps.TabIndex = 0;
            this.tabSteps.UpdownBtnArrowNormalColor = System.Drawing.Color.Black;
            this.tabSteps.UpdownBtnArrowPressColor = System.Drawing.Color.Gray;
            this.tabSteps.UpdownBtnBackColor = System.Drawing.Color.White;
            this.tabSteps.UpdownBtnBorderColor = System.Drawing.Color.Black;
            // 
            // controlHost
            // 
            this.controlHost.BackColor = System.Drawing.Color.White;
            this.controlHost.Controls.Add(this.pnlLoading);
            this.controlHost.Controls.Add(this.tabSteps);
            this.controlHost.Controls.Add(this.pnlStep);
            this.controlHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlHost.Location = new System.Drawing.Point(0, 0);
            this.controlHost.Name = "controlHost";
            this.controlHost.Size = new System.Drawing.Size(1118, 564);
            this.controlHost.TabIndex = 1;
            this.controlHost.Text = "controlHost";
            this.controlHost.TransparencyKey = System.Drawing.Color.Empty;
            // 
            // frmDocumentOptimize
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1118, 612);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "frmDocumentOptimize";
            this.Text = "文档整理和优化";
            this.mainPanel.ResumeLayout(false);
            this.pnlStep.ResumeLayout(false);
            this.controlHost.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion

    }
}
