/*
 * Drives a three-step multi-file comparison page: the user imports one tender file, then two or
 * more bid files, then starts the comparison. AnalysisFile parses each chosen file and fills the
 * shared state: checkInfo for the tender, and mapTBFileInfos for the bids. ShowInfo then redraws
 * the tender list or the bid grid, and SetStepView enables the buttons that match the step
 * reached. BtnStart_Click checks the licence state and whether the bids' technical catalogs match.
 * It then runs DoQingBiao off the UI thread and hands the shared bid dictionary to a ucTBResult
 * view hosted in the MutipleFileCompare form. A tender must be imported before any bid, and
 * importing a new tender empties the bid list.
 */
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using Alvorio.QB.QingBiaoModel;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.CheckBS;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Helper;
using static TorveRex.Bizlogic.ProcessEventArgs;
using log4net.Repository.Hierarchy;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.Entity;
using AlvorioWinLib.Common.BaseForm;
using MsgBox = AlvorioWinLib.Common.MsgBox;

namespace TorveRex.Pro.Component
{
    public partial class ucImportZBAndTB : DSkinUserControl, ICommonable
    {
        /// <summary>
        /// Dialog provider used instead of this control's own OpenFileDialogMock whenever
        /// TBContext.IsMock is true; it is set only by the constructor that takes an ICommonable.
        /// </summary>
        protected ICommonable _common;
        /// <summary>
        /// Function code used to key TBContext.FuncContext and to load the matching clearing dll;
        /// both constructors set it to FunctionCode.K2.
        /// </summary>
        protected string FuncCode;

        private TBContext _TBContext;

        public TBContext TBContext
        {
            get { return _TBContext; }
            set { _TBContext = value; }
        }

        /// <summary>
        /// Tender-side data shared by every bid check, filled by AnalysisFile for a tender file.
        /// This class never creates it, so it must be assigned before any import, and its
        /// loginParams must be non-null too.
        /// </summary>
        public BSCheckInfo checkInfo;
        /// <summary>
        /// Imported bids keyed by CheckNo. It is created in the Load handler, and its enumeration
        /// order sets both the grid row order and the row Tag values used for deletion.
        /// </summary>
        public Dictionary<string, TBFileInfo> mapTBFileInfos;
        public List<string> TBDWList;
        private string _Title;

        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        private string _currentCheckNo;

        public string CurrentCheckNo
        {
            get { return _currentCheckNo; }
            set { _currentCheckNo = value; }
        }
        /// <summary>
        /// Folder under the startup path that holds a copy of the tender bill and one subfolder per
        /// bid, named by that bid's CompareFileGuid.
        /// </summary>
        public string TempFolder;

        public delegate void SetLoadingViewDelegate(bool IsShow);

        /// <summary>
        /// Passed to the login check in BtnStart_Click when IfGiftedRight is set; it is worked out
        /// across the imported bids in AnalysisFile.
        /// </summary>
        public bool IsAlvorioSoftWare;

        /// <summary>
        /// True until the first bid is evaluated for IsAlvorioSoftWare; ShowInfo sets it back to
        /// true when the bid list becomes empty.
        /// </summary>
        public bool IsFirstCheckAlvorioSoftWare;
        public AlvorioWinLib.Common.BaseForm.EpHomeBase frmHomeBase;
        /// <summary>
        /// Set on every successful file choice or deletion, copied to the result view when
        /// comparing, and then cleared.
        /// </summary>
        public bool IsChanged;

        /// <summary>
        /// Overlay created by SetLoadingView(true) and removed by SetLoadingView(false); Dispose
        /// also releases it.
        /// </summary>
        private LoadingProgress loadingProgress;

        public ucImportZBAndTB(ICommonable common)
        {
            // This constructor keeps the ICommonable so that mock-mode file dialogs can be routed
            // through it.
            this.FuncCode = FunctionCode.K2.ToString();
            IsFirstCheckAlvorioSoftWare = true;
            this.InitializeComponent();
            this._common = common;
        }

        public ucImportZBAndTB()
        {
            // _common stays null here, so the TBContext.IsMock branches that call _common must not
            // run on an instance built with this constructor.
            this.FuncCode = FunctionCode.K2.ToString();
            IsFirstCheckAlvorioSoftWare = true;
            InitializeComponent();
        }

        protected void SetControlsStyle()
        {
            // Styles the outer panel's vertical scrollbar as thin, arrowless and transparent, to
            // match the grid's own scrollbars.
            pnlMain.VScrollBar.Fillet = true;
            pnlMain.VScrollBar.Width = 8;
            pnlMain.VScrollBar.ShowArrow = false;
            pnlMain.VScrollBar.BackColor = System.Drawing.Color.Transparent;
            pnlMain.VScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(186, 220, 239);
            pnlMain.VScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(13, 94, 250);
            pnlMain.VScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(13, 94, 250);
        }
        protected virtual void UcImportZBAndTB_Load(object sender, EventArgs e)
        {
            // The designer also raises Load, and TBContext is not available there, so all runtime
            // setup is skipped in design mode.
            if (this.DesignMode)
            {
                return;
            }

            this.SetControlsStyle();
            this.SetDefaultView();
            // The collections are created here, not in the constructors, so the import handlers
            // rely on Load having run first.
            mapTBFileInfos = new Dictionary<string, TBFileInfo>();
            TBDWList = new List<string>();
            TempFolder = TBContext.GetApplicationStartupPath() + @"Temp\";
            // CreateDirectory does nothing if the folder already exists, so reloading the control
            // keeps files already copied there.
            Directory.CreateDirectory(TempFolder);
        }

        #region 主流程

        /// <summary>
        /// 导入招标文件
        /// </summary>
        public virtual void BtnImportZBFile_Click(object sender, EventArgs e)
        {
            OpenFileDialogEx openInfoDlg = new OpenFileDialogEx();
            openInfoDlg.Title = "招标文件";
            // The filter lists the tender extensions; the same four suffixes are tested again
            // further down before the file is parsed.
            openInfoDlg.Filter = "招标文件|*" + BasicDB.Instance.GetAllFileFilter(new string[] { ".db", ".b", ".gph", ".mtpa" }, true);
            // In normal mode this control shows the dialog itself; in mock mode the injected
            // ICommonable supplies the result.
            if (!this.TBContext.IsMock)
            {
                openInfoDlg = OpenFileDialogMock(openInfoDlg);
            }
            else
            {
                openInfoDlg = _common.OpenFileDialogMock(openInfoDlg);
            }
            // Both dialog helpers clear FileName when the user cancels, so an empty name means
            // nothing was chosen.
            if (openInfoDlg.FileName == "")
            {
                return;
            }
            if (!this.TBContext.CheckBSManage.ValiSelectFile(openInfoDlg.FileName, openInfoDlg.Filter))
            {
                MsgBox.ShowInformation("你选择的文件不是有效的招标文件！");
                return;
            }
            
            IsChanged = true;
            // ToLower makes the suffix test case-insensitive, so "A.DB" is accepted just as "a.db"
            // is.
            if (openInfoDlg.FileName.ToLower().EndsWith(".db") || openInfoDlg.FileName.ToLower().EndsWith(".b") || openInfoDlg.FileName.ToLower().EndsWith(".gph") || openInfoDlg.FileName.ToLower().EndsWith(".mtpa"))
            {
                // A new tender invalidates any bids already loaded. The dictionary is emptied and
                // shown empty first, which also resets the software flag and drops the page back
                // to step 2.
                this.mapTBFileInfos.Clear();
                this.ShowInfo("TBFile", this.mapTBFileInfos);
                object objZB = this.AnalysisFile("ZBFile", openInfoDlg.FileName);
                // AnalysisFile returns null after logging and reporting a parse error, so the
                // tender list keeps its previous contents.
                if (objZB == null)
                {
                    return;
                }
                this.ShowInfo("ZBFile", objZB);
            }
        }

        /// <summary>
        /// 导入投标文件
        /// </summary>
        private void BtnImportTBFile_Click(object sender, EventArgs e)
        {
            // ShowInfo rebuilds the grid columns on every import, so header styling has to be
            // applied again afterwards.
            ImportTbQdOrFiles();
            SetGridTitleView();
        }

        /// <summary>
        /// 导入投标文件
        /// </summary>
        public virtual void ImportTbQdOrFiles()
        {
            // BiaoDuanBM is filled only by a successful tender parse, so it serves as the "tender
            // imported" test; checkInfo itself must already be non-null.
            if (string.IsNullOrEmpty(this.checkInfo.BiaoDuanBM))
            {
                MsgBox.ShowInformation("请先导入招标文件！");
                return;
            }
            OpenFileDialogEx openInfoDlg = new OpenFileDialogEx();
            openInfoDlg.Title = "投标文件";
            openInfoDlg.Filter = "投标文件|*" + BasicDB.Instance.GetAllFileFilter(new string[] { ".gpb", ".gpbx" }, true);
            if (!this.TBContext.IsMock)
            {
                openInfoDlg = OpenFileDialogMock(openInfoDlg);
            }
            else
            {
                openInfoDlg=_common.OpenFileDialogMock(openInfoDlg);
            }
            if (openInfoDlg.FileName == "")
            {
                return;
            }
            if (!this.TBContext.CheckBSManage.ValiSelectFile(openInfoDlg.FileName, openInfoDlg.Filter))
            {
                MsgBox.ShowInformation("你选择的文件不是有效的投标文件！");
                return;
            }
            IsChanged = true;
            if (openInfoDlg.FileName.ToLower().EndsWith(".gpb") || openInfoDlg.FileName.ToLower().EndsWith(".gpbx"))
            {
                object objTB = this.AnalysisFile("TBFile", openInfoDlg.FileName);
                if (objTB == null)
                {
                    return;
                }
                try
                {
                    // AnalysisFile has already added the bid to mapTBFileInfos, so if rendering
                    // fails the entry is removed again through CurrentCheckNo. This keeps the
                    // dictionary in step with the grid.
                    this.ShowInfo("TBFile", objTB);
                }
                catch (Exception err)
                {
                    this.mapTBFileInfos.Remove(this.CurrentCheckNo);
                    Golobal.Log.Error("加载文件内容到页面时异常", err);
                    MsgBox.ShowError("导入投标文件异常，请联系开发人员！");
                }
            }
        }

        /// <summary>
        /// 开始对比
        /// </summary>
        protected virtual async void BtnStart_Click(object sender, EventArgs e)
        {
            // The application guid identifies the clearing module for the licence check;
            // IsAlvorioSoftWare is passed along only when IfGiftedRight is on.
            AlvorioWinLib.Common.Entity.LoginParams loginParams = new AlvorioWinLib.Common.Entity.LoginParams { ApplicationGuid = ModuleHelper.GetApplicationGuid("QingBiao") };
            if (TBContext.Instance.BasicDB.IfGiftedRight)
            {
                loginParams.IsAlvorioSoftWare = this.IsAlvorioSoftWare;
            }
            var appInfo = ModuleHelper.GetAppState("QingBiao", TBContext);
            // An authorized module, or a trial under the new VIP system, goes through
            // CheckUserType. Any other state either refuses the action when not opened or asks for
            // a login when one is needed.
            if (appInfo.ChildAppState == ModuleHelper.ChildAppState.Authorized || (BasicDB.Instance.IfNewVIPSystem && appInfo.ChildAppState == ModuleHelper.ChildAppState.Trial))
            {
                //首先大致验证一下证书成功与否
                if (!frmHomeBase.CheckUserType(loginParams))
                {
                    return;
                }
            }
            else
            {
                if (appInfo.ChildAppState == ModuleHelper.ChildAppState.NotOpened)
                {
                    MsgBox.ShowInformation("该功能暂未开通！");
                    return;
                }
                // The login form is shown only when a home form exists. Login is checked again
                // afterwards, so closing the form without logging in cancels the comparison.
                if (appInfo.IsNeedLogin && !AdvanceTBGlobalInfo.gUser.IsLogin && frmHomeBase != null)
                {
                    frmHomeBase.ShowLogin();
                    if (!AdvanceTBGlobalInfo.gUser.IsLogin)
                    {
                        return;
                    }
                }
            }

            // A comparison needs at least two bids; a single bid or an empty list stops here.
            if (mapTBFileInfos.Count < 2)
            {
                MsgBox.ShowInformation("不满足两份文件条件，无法完成对比！");
                return;
            }
            // Technical analysis is attempted only when a URL is configured, and it is switched
            // off with a notice when the bids' technical catalogs differ. The comparison itself
            // still goes ahead.
            bool needTechAnalysis = !string.IsNullOrEmpty(TBContext.BasicDB.TechAnalysisUrl);
            if (needTechAnalysis && !CheckTechAnalysisSupport(out string techNodeName))
            {
                needTechAnalysis = false;
                MsgBox.ShowInformation("各投标文件技术标目录不一致，无法进行技术分析！");
            }
            if (!TBContext.IsMock)
            {
                SetLoadingView(true);
            }
            // The clearing checks run on a thread-pool thread so the loading overlay stays
            // responsive. IsLib is true only when more than one bid was actually checked.
            bool IsLib = await Task.Run(() => DoQingBiao());
            ucTBResult ucTBResult = TBContext.GetExtType<ucTBResult>();
            ucTBResult.TBContext = this.TBContext;
            // The result view gets this control's dictionary itself, not a copy, so later imports
            // or deletions here are visible to it.
            ucTBResult.mapTBInfo = this.mapTBFileInfos;
            ucTBResult.IsChanged = this.IsChanged;
            ucTBResult.NeedQB = IsLib;
            ucTBResult.NeedTechAnalysis = needTechAnalysis;
            ucTBResult.Dock = DockStyle.Fill;
            ProForm.MutipleFileCompare.Instance.PnlMiddle.Controls.Add(ucTBResult);
            // The lookup by name finds the view only if its Name is "ucTBResult".
            ProForm.MutipleFileCompare.Instance.PnlMiddle.Controls["ucTBResult"].BringToFront();
            ProForm.MutipleFileCompare.Instance.ucTBResult = ucTBResult;
            // Cells in the FileName and CompareResultType columns are painted red whenever they
            // hold any text. For example, a row with FileName "b1" and an empty CompareResultType
            // gets only its first cell coloured.
            var rowMergeView = ucTBResult.rowMergeViewTBResult;
            for (int i = 0; i < rowMergeView.Rows.Count; i++)
            {
                for (int j = 0; j < rowMergeView.Columns.Count; j++)
                {
                    if (rowMergeView.Columns[j].DataPropertyName == "FileName" || rowMergeView.Columns[j].DataPropertyName == "CompareResultType")
                    {
                        if (rowMergeView.Rows[i].Cells[j].Value.ToString() != "")
                        {
                            rowMergeView.Rows[i].Cells[j].Style.ForeColor = Color.Red;
                        }
                    }
                }
            }
            // Cleared once the result view has taken the current flag, so the next comparison sees
            // only changes made after this one.
            IsChanged = false;
            if (!TBContext.IsMock)
            {
                SetLoadingView(false);
            }
        }

        #region 检查是否满足条件
        /// <summary>
        /// Returns true only if every bid has a technical catalog and all of them list the same
        /// catalog entries, in the same order, as the first bid. A null catalog, a different count,
        /// or any key or name mismatch returns false at once; an empty dictionary returns true.
        /// </summary>
        protected bool CheckTechAnalysisSupport(out string techNodeName)
        {
            List<CommonField> lstCC = null;
            techNodeName = "";
            foreach (var item in mapTBFileInfos)
            {
                var TB = item.Value;
                //确定是否支持技术对应。
                techNodeName = TB.TechFileInfo.TechFileNodeName;
                if (TB.TechFileInfo.TechFileCatalog == null)
                {
                    return false;
                }
                //获取对应目录树
                var Nodes = TB.TechFileInfo.TechPDFFileList;
                List<CommonField> lstnow = new List<CommonField>();
                foreach (TechPDFFile Node in Nodes)
                {
                    CommonField common = new CommonField();
                    common.Key = Node.NodeFileCatalog;
                    common.Value = Node.NodeName;
                    lstnow.Add(common);
                }
                // The first bid's list becomes the reference that each later bid is compared with.
                if (lstCC == null)
                {
                    lstCC = lstnow;
                }
                else
                {
                    if (lstCC.Count != lstnow.Count)
                    {
                        return false;
                    }
                    for (int i = 0; i < lstCC.Count; i++)
                    {
                        if (!lstCC[i].Key.Equals(lstnow[i].Key) || !lstCC[i].Value.Equals(lstnow[i].Value))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        #endregion
        /// <summary>
        /// Combines the tender paths and settings in checkInfo with one bid's data. TempPathAll
        /// points at the same TempFolder subfolder where AnalysisFile copied the bid's original
        /// bill and where DoQingBiao clears the old result file.
        /// </summary>
        private CheckParams InitCheckParams(TBFileInfo tBFileInfo)
        {
            CheckParams checkParams = new CheckParams
            {
                ZBTempPath = checkInfo.ZBTemplatePath,
                ZBQDXML = checkInfo.ZBQDPath,
                TBQDXML = tBFileInfo.EcoQBPath,
                BDQDXML = checkInfo.BDQDPath,

                BiaoDuanType = checkInfo.BiaoDuanType,
                XMType = checkInfo.XMType,
                DQInfo = checkInfo.DQInfo,
                ZBGuid = checkInfo.ZBGuid,
                tbInfo = tBFileInfo,
                OrgTBQDPath = checkInfo.OrgTBQDPath,

                TempPathAll = TempFolder + @"\" + tBFileInfo.CompareFileGuid
            };
            return checkParams;
        }
        #endregion

        public async void SetLoadingView(bool IsShow)
        {
            // When called off the UI thread, it waits for the window handle, giving up if the
            // control is being disposed, and then re-enters itself on the UI thread through
            // Invoke.
            if (this.InvokeRequired)
            {
                while (!this.IsHandleCreated)
                {
                    if (this.Disposing || this.IsDisposed)
                    {
                        return;
                    }
                }
                SetLoadingViewDelegate te = new SetLoadingViewDelegate(this.SetLoadingView);
                this.Invoke(te, new object[] { IsShow });
                return;
            }
            if (IsShow)
            {

                // A new overlay is created on each show call, so every show must be paired with a
                // hide; only the last overlay created is held in loadingProgress.
                loadingProgress = new LoadingProgress();
                loadingProgress.ProcessInfo = "文件合并中...";
                loadingProgress.Dock = DockStyle.Fill;
                ProForm.MutipleFileCompare.Instance.PnlMiddle.Controls.Add(loadingProgress);
                // Finding the overlay by name relies on LoadingProgress having the Name
                // "pnlLoading".
                ProForm.MutipleFileCompare.Instance.PnlMiddle.Controls["pnlLoading"].BringToFront();
                // DoEvents lets the overlay paint before the heavy work that follows on the UI
                // thread.
                Application.DoEvents();
            }
            else
            {
                if (loadingProgress != null)
                {
                    ProForm.MutipleFileCompare.Instance.PnlMiddle.Controls.Remove(loadingProgress);
                    // Hiding the overlay also makes the host form's top panel visible again.
                    ProForm.MutipleFileCompare.Instance.PnlTop.Visible = true;
                    Application.DoEvents();
                }
            }
            // Because the method is async void, this half-second delay finishes after the caller
            // has already resumed; it does not hold the caller back.
            await Task.Delay(500);
        }

        /// <summary>
        /// 解析招标或投标文件
        /// </summary>
        /// <returns></returns>
        protected virtual object AnalysisFile(string fileType, string chooseFile)
        {
            // Returns the parsed ZBFileInfo for a tender, the whole bid dictionary for an accepted
            // bid, or null when the file is rejected or parsing throws. Each path ends the
            // progress bar in its finally block.
            object obj = null;
            TBContext.FireInitProcessBar("文件解析...", 0, 100, SowType.Log, false, "", null);
            this.TBContext.FireDoProcess("清除文件", 20);

            if (fileType == "ZBFile")
            {
                try
                {
                    this.TBContext.FireDoProcess("解析招标文件", 40);
                    ZBFileInfo zbInfo;
                    string chooseFile1 = chooseFile;
                    // SeparateZB writes out the tender's bill and returns its path; the later
                    // steps replace that path with the decrypted copy when one exists.
                    string str1 = this.TBContext.CheckBSManage.SeparateZB(chooseFile1, out zbInfo);
                    checkInfo.ZBQDPath = str1;
                    this.TBContext.FireDoProcess("加载底库", 60);
                    // The function context is initialised and the base library reloaded for the
                    // tender's area and template before QDInit, because the clearing context that
                    // is built next depends on them.
                    TBContext.FuncContext.Init(FuncCode);
                    TBContext.FuncContext[FuncCode].BasicDB.ReloadBasinInfo(zbInfo.AreaName, zbInfo.UseZBTempCode, true);
                    //初始化清单参数需求
                    TBContext.FuncContext[FuncCode].QDContext.QDInit(zbInfo, new Dictionary<string, string>() { { "ZBQDPath", checkInfo.ZBQDPath }, { "TmpPathAll", zbInfo.TmpPath } });
                    //替换地址为解密后的地址
                    string zbDecryQdPath = TBContext.FuncContext[FuncCode].QDContext.GetZBDecryptQDPath();
                    if (File.Exists(zbDecryQdPath))
                    {
                        checkInfo.ZBQDPath = zbDecryQdPath;
                    }
                    // The bill is copied into TempFolder, overwriting any earlier copy, and
                    // checkInfo then points at this copy rather than the source.
                    string zbDecryQdPathBak = TempFolder + @"\" + Path.GetFileName(checkInfo.ZBQDPath);
                    File.Copy(checkInfo.ZBQDPath, zbDecryQdPathBak, true);
                    checkInfo.ZBQDPath = zbDecryQdPathBak;
                    checkInfo.BiaoDuanBM = zbInfo.BiaoDuanBM;
                    checkInfo.XMType = TBContext.FuncContext[FuncCode].QDContext.qdBase.context.XMType;

                    checkInfo.BiaoDuanType = zbInfo.BiaoDuanType;
                    checkInfo.ZBGuid = zbInfo.ZBGuid;
                    checkInfo.ZBTemplatePath = zbInfo.TmpPath;
                    // These checkInfo fields are read later by InitCheckParams for every bid, and
                    // BiaoDuanBM also opens the bid import step.
                    checkInfo.DQInfo = TBContext.ReviseAreaName(zbInfo.AreaName);
                    checkInfo.loginParams.BiaoDuanName = zbInfo.BiaoDuanMC;
                    obj = zbInfo;
                }
                catch (Exception err)
                {
                    Golobal.Log.Error("解析招标文件异常", err);
                    MsgBox.ShowError("解析招标文件异常,请联系开发人员！");
                }
                finally
                {
                    this.TBContext.FireDoProcess("生成文件成功", 100);
                    this.TBContext.FireProcessEnd();
                }
            }
            else if (fileType == "TBFile")
            {
                // Each bid gets a new GUID that names both its working folder under
                // TBContext.TempPath and its comparison folder under TempFolder.
                Guid compareFileGuid = Guid.NewGuid();
                string GUID = compareFileGuid.ToString();
                string tbDir = TBContext.TempPath + @"\" + GUID;
                TBFileInfo tbInfo = new TBFileInfo(tbDir);
                tbInfo.CompareFileGuid = GUID;
                try
                {
                    TBContext.FireDoProcess("创建投标文件", 40);
                    tbInfo.InitTBInfo(chooseFile);
                    tbInfo.TechFileInfo = MultiCompareHelper.GetTBFileTechInfo(tbInfo);
                    #region 判断用户选择的投标文件是否已经存在，如果存在，提示用户不要重复选择
                    string tbdw = tbInfo.BiaoDuanBM;
                    // Duplicates are detected by file name without folder or extension, so "a.gpb"
                    // and "a.gpbx" from different folders count as the same bid.
                    foreach (var item in mapTBFileInfos)
                    {
                        if (Path.GetFileNameWithoutExtension(item.Value.TBFileName) == Path.GetFileNameWithoutExtension(chooseFile))
                        {
                            AlvorioWinLib.Common.MsgBox.ShowInformation(@"您已经添加过该文件，不能重复添加！", this);
                            return null;
                        }
                    }
                    // The section code is compared only when both the tender and the bid have one;
                    // a bid without a code passes this test.
                    if (!string.IsNullOrEmpty(this.checkInfo.BiaoDuanBM) && !string.IsNullOrEmpty(tbdw) && !tbdw.Equals(this.checkInfo.BiaoDuanBM))
                    {
                        MsgBox.ShowInformation("多标段投标文件必须是相同标段！");
                        return null;
                    }

                    // Only the first stored bid is compared: a match breaks out of the loop and a
                    // mismatch rejects the new bid. A different row count, or any difference once
                    // the three name columns are removed, counts as a mismatch.
                    foreach (var item in mapTBFileInfos)
                    {
                        if (item.Value.KbInfor.Rows.Count != tbInfo.KbInfor.Rows.Count)
                        {
                            MsgBox.ShowInformation("投标文件" + Path.GetFileName(chooseFile) + "与已上传文件不匹配，该文件已被忽略！");
                            return null;
                        }
                        // The copies are compared without FileName, LclName and TbLclOrClName, so
                        // values that vary from file to file do not cause a mismatch.
                        DataTable dtChoose = item.Value.KbInfor.Copy();
                        dtChoose.Columns.Remove("FileName");
                        dtChoose.Columns.Remove("LclName");
                        dtChoose.Columns.Remove("TbLclOrClName");
                        DataTable dtTb = tbInfo.KbInfor.Copy();
                        dtTb.Columns.Remove("FileName");
                        dtTb.Columns.Remove("LclName");
                        dtTb.Columns.Remove("TbLclOrClName");
                        if (ComFunction.CompareDataTable(dtChoose, dtTb))
                        {
                            break;
                        }
                        else
                        {
                            MsgBox.ShowInformation("投标文件" + Path.GetFileName(chooseFile) + "与已上传文件不匹配，该文件已被忽略！");
                            return null;
                        }
                    }
                    #endregion
                    TBContext.FireDoProcess("获取文件信息", 60);
                    //投标文件信息
                    var TBExtInfo = tbInfo.GetTBExtInfo();
                    foreach (DataRowView item in TBExtInfo)
                    {
                        if (item["Name"].ToString() == "MachineKeyNumber")
                        {
                            //{macAddress}@{hardDiskNo}@{cpuNo}@{mainBoardNo}@{checkCode}
                            MachineKey machineKey = new MachineKey();
                            // Only the first four '@'-separated fields are kept, so the value
                            // needs at least four parts or the indexing throws, which the outer
                            // catch reports.
                            string[] parts = item["Value"].ToString().Split('@');
                            machineKey.macAddress = parts[0];
                            machineKey.hardDiskNo = parts[1];
                            machineKey.cpuNo = parts[2];
                            machineKey.mainBoardNo = parts[3];
                            tbInfo.MachineKey = machineKey;
                        }
                    }
                    TBContext.FireDoProcess("设置文件路径", 80);
                    //投标文件路径
                    string tbExtPath = tbDir + @"\tbInfo.xml";
                    string qdQdLock = "";
                    // The clearing manager is loaded from the function's dll by reflection and
                    // called through dynamic, so its methods are bound only at run time.
                    Type type = Assembly.LoadFile(TBContext.ProjectFileInfo.GetQDdllPath("QDdll", FuncCode)).GetType("TorveRex.QingBiao.QingBiaoManage");
                    dynamic obj2 = null;
                    if (type != null)
                    {
                        obj2 = Activator.CreateInstance(type);
                    }
                    // The two-argument call is tried first and the one-argument form on failure.
                    // If the type was not found, obj2 is null, both calls throw and are swallowed,
                    // and qdQdLock stays empty.
                    if (File.Exists(tbExtPath))
                    {
                        try
                        {
                            qdQdLock = string.IsNullOrEmpty(obj2.GetTbInfoAttributeValue(tbExtPath, 1)) ? "" : obj2.GetTbInfoAttributeValue(tbExtPath, 1);
                        }
                        catch
                        {
                            //兼容
                            try
                            {
                                qdQdLock = string.IsNullOrEmpty(obj2.GetTbInfoAttributeValue(tbExtPath)) ? "" : obj2.GetTbInfoAttributeValue(tbExtPath);
                            }
                            catch { }
                        }
                    }
                    // ShowEcoQB starts false, and only a bid that reaches the copy step below gets
                    // a clearing check in DoQingBiao.
                    tbInfo.ShowEcoQB = false;
                    tbInfo.EcoQBPath = "";
                    var dic = TBContext.FuncContext[FuncCode].QDContext.GetQDHashTable();
                    if (File.Exists(tbExtPath))
                    {
                        string orgPath = TBContext.FuncContext[FuncCode].QDContext.GetOrgEconXml(tbExtPath);

                        // A check is prepared only when error comparison is enabled and both the
                        // tender bill and the bid's original bill exist on disk.
                        if (BasicDB.Instance.IsNeedErrorCompare && !string.IsNullOrEmpty(checkInfo.ZBQDPath) && File.Exists(checkInfo.ZBQDPath) && !string.IsNullOrEmpty(orgPath) && File.Exists(orgPath))
                        {
                            tbInfo.ShowEcoQB = true;
                            //原始清单作为最终清单
                            string NewTempPathAll = TempFolder + @"\" + compareFileGuid;
                            // TruncateDirPath is called on the bid's TempFolder subfolder before
                            // the original bill is copied in as the bill to check.
                            DirectoryOpi.TruncateDirPath(NewTempPathAll, true);
                            string NewTempPath = NewTempPathAll + @"\" + Path.GetFileName(orgPath);
                            File.Copy(orgPath, NewTempPath, true);
                            tbInfo.EcoQBPath = NewTempPath;
                        }
                        #region 获取投标文件的施工类型

                        // When the hash table has this key and the original bill exists, the value
                        // read from that bill replaces the one taken from tbInfo.xml.
                        if (dic.ContainsKey("QingDan_61590"))
                        {
                            if (File.Exists(orgPath))
                            {
                                qdQdLock = TBContext.ProjectFileInfo.GetQDAttributeValueByPath(orgPath, dic["QingDan_61590"], FuncCode);
                            }
                        }
                        #endregion
                    }
                    tbInfo.QdLock = string.IsNullOrEmpty(qdQdLock) ? "" : qdQdLock;
                    tbInfo.ImportDate = DateTime.Now.ToString();
                    tbInfo.TBFileName = chooseFile;
                    // A second guard keyed by CheckNo, because two different file names can still
                    // carry the same CheckNo.
                    if (mapTBFileInfos.ContainsKey(tbInfo.CheckNo))
                    {
                        MsgBox.ShowInformation("当前文件已经添加");
                        return null;
                    }
                    if (TBContext.Instance.BasicDB.IfGiftedRight)
                    {
                        // The first file sets IsAlvorioSoftWare. Later files re-evaluate it only
                        // while it is still true, so it stays true only if every imported file
                        // reports that software. Once it becomes false, it stays false until the
                        // list is emptied.
                        if (IsFirstCheckAlvorioSoftWare || (!IsFirstCheckAlvorioSoftWare && IsAlvorioSoftWare))
                        {
                            IsAlvorioSoftWare = (tbInfo.SoftWare == "星艺软件");
                            IsFirstCheckAlvorioSoftWare = false;
                        }
                    }
                    // Add happens only after every rejection test, and CurrentCheckNo records the
                    // new key so that a display failure can undo it.
                    mapTBFileInfos.Add(tbInfo.CheckNo, tbInfo);
                    CurrentCheckNo = tbInfo.CheckNo;
                    obj = mapTBFileInfos;
                }
                catch (Exception err)
                {
                    Golobal.Log.Error("解析投标文件异常", err);
                    MsgBox.ShowError("解析投标文件异常,请联系开发人员！");
                }
                finally
                {
                    TBContext.FireDoProcess("生成文件成功", 100);
                    TBContext.FireProcessEnd();
                }
            }
            return obj;
        }

        /// <summary>
        /// 对各投标文件的清单进行检查
        /// </summary>
        /// <returns>参与检查的文件多于一份时返回true</returns>
        protected virtual bool DoQingBiao()
        {
            // Projects of type Alvorio skip the clearing checks altogether and report false.
            if (checkInfo.XMType == ProType.Alvorio)
            {
                return false;
            }
            int count = 0;
            foreach (var item in mapTBFileInfos)
            {
                // Only bids prepared with an original bill are counted and checked. For example,
                // three bids with two flagged gives a count of 2 and a return value of true.
                if (item.Value.ShowEcoQB)
                {
                    count++;
                    // QBInit runs before every bid, and the results are read from the shared
                    // GlobalQingBiao.gDate straight after that bid's DoCheck, so the bids must be
                    // processed one at a time.
                    QingBiaoCommonHelper.QBInit();
                    CheckParams checkParams = InitCheckParams(item.Value);
                    string tempPathAll = TempFolder + @"\" + item.Value.CompareFileGuid;
                    try
                    {
                        // An old QBResult.xml is removed first, and any error while deleting it is
                        // ignored.
                        if (File.Exists(tempPathAll + @"\QBResult.xml"))
                        {
                            File.Delete(tempPathAll + @"\QBResult.xml");
                        }
                    }
                    catch { }
                    CheckBSBase checker = new EconCheckClass();
                    checker.TBContext = TBContext.Instance;
                    checker.FuncCode = FuncCode;
                    // The count was already raised, so a bid whose check returns false still
                    // counts towards the result but keeps its previous QBData.
                    if (checker.DoCheck(checkParams))
                    {
                        List<QDCompareResult> lstresult = new List<QDCompareResult>();
                        QingBiao_Date qbDate = GlobalQingBiao.gDate;
                        // The content fields are cleared on every record before the records are
                        // turned into result rows.
                        qbDate.listQingDanAccordCheck.ForEach(p =>
                        {
                            p.ErrorContent = "";
                            p.RightContent = "";
                        });
                        qbDate.listQingDanAccordCheck.Distinct().ToList().ForEach(p =>
                        {
                            QDCompareResult r = new QDCompareResult();
                            r.DanweiGCName = p.DanWeiGCName;
                            r.DanweiGCNo = p.DanWeiGCNo;
                            r.QingDanName = p.QingDanName;
                            r.QingDanNo = p.QingDanNO;
                            r.ErrorType = p.ErrorType;
                            r.FileName = "";
                            r.TemplateGuid = "";
                            r.CompareErr = "符合性错误";
                            // Compliance rows from the bill, measure and other lists are all
                            // labelled as compliance errors; calculation rows below take their
                            // type from TSXX and their detail from Formula.
                            r.A = p.ErrorContent + p.RightContent;
                            lstresult.Add(r);
                        });
                        qbDate.listMeasureAccordCheck.ForEach(p =>
                        {
                            p.XH = "";
                            p.ErrorContent = "";
                            p.RightContent = "";
                            p.ErrorDescription = "";
                        });
                        qbDate.listMeasureAccordCheck.Distinct().ToList().ForEach(p =>
                        {
                            QDCompareResult r = new QDCompareResult();
                            r.DanweiGCName = p.DanWeiGCName;
                            r.DanweiGCNo = p.DanWeiGCNo;
                            r.QingDanName = "";
                            r.ErrorType = p.ErrorType;
                            r.FileName = "";
                            r.TemplateGuid = "";
                            r.CompareErr = "符合性错误";
                            r.A = p.MeasureItemName + p.ErrorContent + p.RightContent;
                            lstresult.Add(r);
                        });
                        qbDate.listOtherAccordCheck.ForEach(p =>
                        {
                            p.ErrorContent = "";
                            p.RightContent = "";
                            p.XH = "";
                            p.ErrorDescription = "";
                        });
                        qbDate.listOtherAccordCheck.Distinct().ToList().ForEach(p =>
                        {
                            QDCompareResult r = new QDCompareResult();
                            r.DanweiGCName = p.DanWeiGCName;
                            r.DanweiGCNo = p.DanWeiGCNo;
                            r.QingDanName = p.ItemName;
                            r.ErrorType = p.ErrorType;
                            r.FileName = "";
                            r.TemplateGuid = "";
                            r.CompareErr = "符合性错误";
                            r.A = p.ErrorContent + p.RightContent;
                            lstresult.Add(r);
                        });
                        qbDate.listMathErrors.ForEach(p =>
                        {
                            p.TotalPrice = "";
                            p.CalTotalPrice = "";
                            p.ErrorDW = "";
                        });
                        qbDate.listMathErrors.Distinct().ToList().ForEach(p =>
                        {
                            QDCompareResult r = new QDCompareResult();
                            r.DanweiGCName = p.DanWeiGCName;
                            r.DanweiGCNo = p.DanWeiGCNo;
                            r.QingDanName = "";
                            r.FileName = "";
                            r.TemplateGuid = "";
                            r.CompareErr = "计算错误";
                            r.ErrorType = p.TSXX;
                            r.A = p.Formula;
                            lstresult.Add(r);
                        });
                        // The rows are stored on the bid itself, so the result view reads them
                        // from the dictionary it receives.
                        item.Value.QBData = lstresult;
                    }
                }
            }
            // One checked bid gives nothing to compare across, so true needs at least two.
            return count > 1;
        }

        #region ICommonable

        /// <summary>
        /// 常规弹出对话框方式
        /// </summary>
        /// <param name="ofd"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public OpenFileDialog OpenFileDialogMock(OpenFileDialog ofd, IWin32Window owner = null)
        {
            DialogResult dlR;

            // The dialog is shown modally, with an owner when one is given.
            dlR = ((owner != null) ? ofd.ShowDialog(owner) : ofd.ShowDialog());
            if (dlR == DialogResult.OK)
            {
                return ofd;
            }
            else
            {
                // A cancelled dialog comes back with an empty FileName rather than null, which is
                // what the callers test for.
                ofd.FileName = "";
                return ofd;
            }
        }
        public TalreNex.Controls.OpenFileDialogEx OpenFileDialogMock(TalreNex.Controls.OpenFileDialogEx ofd, IWin32Window owner = null)
        {
            DialogResult dlR;

            // This is the same logic as the OpenFileDialog version, for the OpenFileDialogEx type
            // that the import handlers use.
            dlR = ((owner != null) ? ofd.ShowDialog(owner) : ofd.ShowDialog());
            if (dlR == DialogResult.OK)
            {
                return ofd;
            }
            else
            {
                ofd.FileName = "";
                return ofd;
            }
        }

        public string[] OpenFileDialogMockMulti(OpenFileDialog ofd)
        {
            return null;
        }

        public string[] OpenFileDialogMockMulti(TalreNex.Controls.OpenFileDialogEx ofd)
        {
            return null;
        }

        public SaveFileDialog SaveFileDialogMock(SaveFileDialog sfd)
        {
            return null;
        }

        public FolderBrowserDialog FolderBrowserDialogMock(FolderBrowserDialog fbd)
        {
            return null;
        }

        public Form BiaoShuInfoConfirmMock(Form biaoShuInfoConfirm)
        {
            return null;
        }

        #endregion

        public new void Dispose()
        {
            // The loading overlay may not be in this control's Controls collection, so it is
            // disposed explicitly before the normal disposal.
            if (loadingProgress != null)
            {
                loadingProgress.Dispose();
            }
            Dispose(true);
        }

        #region 事件

        public virtual void DgvTbInfo_AcceptTask(object sender, AcceptTaskEventArgs e)
        {
            // Only the "删除" task is handled: the row's Tag holds the dictionary key, the entry is
            // removed and the grid is rebuilt.
            DSkinGridListRow dataRow = (DSkinGridListRow)e.Data;
            if (e.TaskName == "删除")
            {
                this.mapTBFileInfos.Remove(dataRow.Tag.ToString());
                // Deleting the last bid sends ShowInfo down its empty path, which drops the page
                // back to step 2.
                this.ShowInfo("TBFile", this.mapTBFileInfos);
                IsChanged = true;
            }
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 显示招标或投标文件信息
        /// </summary>
        /// <param name="fileType"></param>
        /// <param name="info"></param>
        protected virtual void ShowInfo(string fileType, object info)
        {
            // For a tender, three key/value rows are shown: the section code, the section name and
            // the template ID. The labels of the first two depend on whether the project type is
            // Alvorio.
            if (fileType == "ZBFile")
            {
                ZBFileInfo fileInfo = info as ZBFileInfo;
                DataTable dt = new DataTable();
                dt.Columns.Add("Key");
                dt.Columns.Add("Value");
                DataRow drNew = dt.NewRow();
                if (fileInfo.ProjectType == ProType.Alvorio)
                {
                    drNew[0] = "固化项目名称";
                }
                else
                {
                    drNew[0] = "包编码";
                }
                drNew[1] = fileInfo.BiaoDuanBM;
                dt.Rows.Add(drNew);
                drNew = dt.NewRow();
                if (fileInfo.ProjectType == ProType.Alvorio)
                {
                    drNew[0] = "固化项目ID";
                }
                else
                {
                    drNew[0] = "包名称";
                }
                drNew[1] = fileInfo.BiaoDuanMC;
                dt.Rows.Add(drNew);
                drNew = dt.NewRow();
                drNew[0] = "模板ID";
                drNew[1] = fileInfo.UseZBTempCode;
                dt.Rows.Add(drNew);
                nlbZbInfo.Items.Clear();
                // The list's height is set to the sum of the item heights, so it grows to fit its
                // rows without scrolling.
                int TotalHeight = 0;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    CBInfoListItem dsIn = new CBInfoListItem(nlbZbInfo.Width, dt.Rows[i]["Key"].ToString(), dt.Rows[i]["Value"].ToString(), Color.FromArgb(236, 241, 246));
                    nlbZbInfo.Items.Add(dsIn);
                    TotalHeight = TotalHeight + dsIn.Height;
                }
                nlbZbInfo.Height = TotalHeight;
                nlbZbInfo.Visible = true;
                // Step 2 also hides and clears the bid grid, which matches the bid list being
                // emptied before a tender is parsed.
                this.SetStepView(2);
            }
            else if (fileType == "TBFile")
            {
                // An empty bid list leaves the grid hidden and resets the software flag, so the
                // next bid imported starts that evaluation again.
                if (((Dictionary<string, TBFileInfo>)info).Count == 0)
                {
                    if (TBContext.Instance.BasicDB.IfGiftedRight)
                    {
                        IsFirstCheckAlvorioSoftWare = true;
                    }
                    this.SetStepView(2);
                    return;
                }
                // Columns are rebuilt every time: index, file name, one column per KbInfor row
                // Name taken from the first bid, import time, and an action column. A repeated
                // Name would make Dictionary.Add throw.
                dgvTbInfo.Columns.Clear();
                Dictionary<string, string> dicColInfo = new Dictionary<string, string>();
                dicColInfo.Add("序号", "Index");
                dicColInfo.Add("投标文件名", "TBFileName");
                //动态读取列信息
                var TBFirstItem = ((Dictionary<string, TBFileInfo>)info).First();
                foreach (DataRow item in TBFirstItem.Value.KbInfor.Rows)
                {
                    dicColInfo.Add(item["Name"].ToString(), item["Name"].ToString());
                }
                dicColInfo.Add("导入时间", "ImportDate");
                dicColInfo.Add("操作", "Operator");
                DataTable dt = new DataTable();
                //初始化列信息
                foreach (var item in dicColInfo)
                {
                    // The DataTable columns use the dictionary keys, and each grid column binds to
                    // them through DataPropertyName, while the value becomes the grid column's
                    // Name.
                    dt.Columns.Add(item.Key, Type.GetType("System.String"));
                    if (item.Key == "操作")
                    {
                        dgvTbInfo.Columns.Add(new DSkinGridListColumn { Name = item.Value, DataPropertyName = item.Key, CellTemplate = typeof(TextBtnMultiTemplate) });
                    }
                    else
                    {
                        dgvTbInfo.Columns.Add(new DSkinGridListColumn { Name = item.Value, DataPropertyName = item.Key });
                    }
                }
                ComFunction.SetGridListColumnsWidth(dgvTbInfo);
                int index = 1;
                foreach (var item in mapTBFileInfos)
                {
                    DataRow dr = dt.NewRow();
                    dr["序号"] = index.ToString();
                    dr["投标文件名"] = Path.GetFileNameWithoutExtension(item.Value.TBFileName);
                    foreach (DataRow item2 in item.Value.KbInfor.Rows)
                    {
                        //判断投标人量化中是否有单位工程，如果有，则加进去；如果没有，则不显示
                        if (!string.IsNullOrEmpty(item2["TbLclOrClName"].ToString()))
                        {
                            dr[item2["Name"].ToString()] = item2["Value"].ToString() + item2["TbLclOrClName"].ToString();
                        }
                        else
                        {
                            dr[item2["Name"].ToString()] = item2["Value"].ToString();
                        }
                    }
                    dr["导入时间"] = item.Value.ImportDate;
                    dr["操作"] = "删除";
                    dt.Rows.Add(dr);
                    index = index + 1;
                }
                dgvTbInfo.DataSource = dt;
                ComFunction.SetGridListToolTip(this.dgvTbInfo);
                int i2 = 0;
                // Both loops walk the same dictionary in the same order, so row i's Tag is the
                // CheckNo of the i-th bid, which is the key the delete handler uses.
                foreach (var item in mapTBFileInfos)
                {
                    dgvTbInfo.Rows[i2].Tag = item.Key;
                    i2++;
                }
                dgvTbInfo.Visible = true;
            }
            // Any loaded bid moves the page to step 3, which enables the start button.
            if (mapTBFileInfos.Count > 0)
            {
                this.SetStepView(3);
            }
        }

        /// <summary>
        /// 设置显示样式
        /// </summary>
        /// <param name="step"></param>
        protected void SetStepView(Int32 step)
        {
            // Step 1 allows only the tender import, step 2 adds the bid import, and step 3 also
            // enables starting. Steps 1 and 2 clear and hide the bid grid; step 3 leaves it as it
            // is.
            switch (step)
            {
                case 1:
                    btnImportZBFile.Text = "导入招标";
                    btnImportZBFile.EnableClick = true;

                    btnImportTBFile.EnableClick = false;
                    btnStart.EnableClick = false;

                    picNum2.BackgroundImage = Properties.Resources.circle_notstarted;
                    lblLine2.BackColor = Color.FromArgb(199, 211, 235);
                    picNum3.BackgroundImage = Properties.Resources.circle_notstarted;

                    dgvTbInfo.Rows.Clear();
                    dgvTbInfo.Visible = false;
                    break;
                case 2:
                    btnImportZBFile.Text = "更换招标";
                    btnImportZBFile.EnableClick = true;

                    btnImportTBFile.EnableClick = true;
                    btnStart.EnableClick = false;

                    picNum2.BackgroundImage = Properties.Resources.circle_num;
                    lblLine2.BackColor = Color.FromArgb(13, 94, 250);
                    picNum3.BackgroundImage = Properties.Resources.circle_notstarted;

                    dgvTbInfo.Rows.Clear();
                    dgvTbInfo.Visible = false;
                    break;
                case 3:
                    btnImportZBFile.Text = "更换招标";	
                    btnImportZBFile.EnableClick = true;

                    btnImportTBFile.EnableClick = true;
                    btnStart.EnableClick = true;

                    picNum2.BackgroundImage = Properties.Resources.circle_num;
                    lblLine2.BackColor = Color.FromArgb(13, 94, 250);
                    picNum3.BackgroundImage = Properties.Resources.circle_num;
                    break;
                default:
                    break;
            }
        }

        protected void SetDefaultView()
        {
            this.SetStepView(1);
            nlbZbInfo.Visible = false;
            // The same single-colour brush is used for the normal, hover and pressed headers, so
            // the grid headers do not change colour when the mouse is over them.
            DSkinLinearGradientBrush buttonBrush = new DSkinLinearGradientBrush();
            buttonBrush.Colors.Add(new BlendColor { Color = Color.FromArgb(236, 241, 246) });
            dgvTbInfo.ColumnHeaderBrush = buttonBrush;
            dgvTbInfo.ColumnHeaderHoverBrush = buttonBrush;
            dgvTbInfo.ColumnHeaderPressBrush = buttonBrush;
            // A Title set before Load replaces the designer's heading; an empty or null Title
            // keeps the default.
            if (!string.IsNullOrEmpty(Title))
            {
                lblTitle.Text = Title;
            }
        }

        protected void SetGridTitleView()
        {
            foreach (DSkinGridListColumn item in dgvTbInfo.Columns)
            {
                // Long header texts are cut off with an ellipsis, and the full text appears as the
                // tooltip.
                item.Item.ToolTip = item.Item.Text;
                item.Item.TextInnerPadding = new Padding(0, 10, 0, 10);
                item.Item.AutoEllipsis = true;
            }
        }

        private void dgvTbInfo_SizeChanged(object sender, EventArgs e)
        {
            // The column widths are recalculated whenever the grid is resized, since the grid is
            // anchored on all sides.
            ComFunction.SetGridListColumnsWidth(dgvTbInfo);
        }

        #endregion
    }



}
