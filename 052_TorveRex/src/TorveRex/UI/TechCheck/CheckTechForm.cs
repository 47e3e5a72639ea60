namespace TorveRex.UI.TechCheck 
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Data;

	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.IO;
	using System.Threading;
	using AlvorioWinLib.Common;
	using Alvorio.Data;


    using UI.Properties;
    using static TorveRex.Bizlogic.Golobal;
    using Bizlogic.Common;
    using System.Runtime.InteropServices;
    using Alvorio.ZTB.QingBiao;
    using TorveRex.Bizlogic;
    using TorveRex.Bizlogic.EntityPro;
    using TorveRex.Bizlogic.Helper;
    using System.Diagnostics;
    using Alvorio.ZTB.Core.Functions;
   

    /// <summary>
    /// The members marked virtual (ShowLoad, btnOptimize_Click, GetCheckListResult and the view
    /// setters) are the points a derived form can override. Most state is held in public or
    /// protected fields declared after InitializeComponent, so callers can set it before the form
    /// is shown.
    /// </summary>
    [TBUIAttribute("-103")]
    [ComVisible(true)]
    public class CheckTechForm : BaseForm
    {
        /// <summary>
        /// Defaults to a fresh BaseForm, so a form built with the parameterless constructor still
        /// has an ICommonable when the export path calls SaveFileDialogMock on it.
        /// </summary>
        protected TorveRex.Bizlogic.Common.ICommonable _common = new BaseForm();
        /// <summary>
        /// Chains to the parameterless constructor, so InitializeComponent has already created
        /// every control before the supplied ICommonable replaces the default.
        /// </summary>
        public CheckTechForm(TorveRex.Bizlogic.Common.ICommonable common)
            : this()
        {
            _common = common;
        }
        /// <summary>
        /// Used directly, _common stays the default BaseForm created by the field initializer.
        /// </summary>
        public CheckTechForm()
        {
            InitializeComponent();
        }
        /*--新增属性--*/
        /// <summary>
        /// 是否开启优化工具
        /// </summary>
        private bool enableOptimize = false;
        /// <summary>
        /// When true, ShowLoad hides the check and detail buttons and starts a check at once.
        /// Declining the tips dialog then cancels the whole dialog, and SetBtnView offers
        /// optimize/export buttons in place of btnCheck.
        /// </summary>
        public bool EnableOptimize
        {
            get { return enableOptimize; }
            set { enableOptimize = value; }
        }
        /// <summary>
        /// Passed unchanged to the TechCheckTips dialog that ShowLoad shows before anything else;
        /// null is allowed and simply forwarded.
        /// </summary>
        private string tipContent = null;
        /// <summary>
        /// 弹出检查提示内容
        /// </summary>
        public string TipContent
        {
            get { return tipContent; }
            set { tipContent = value; }
        }
        /// <summary>
        /// 当前项目正式文件路径
        /// </summary>
        private string _anbiaoFormatPath;
        /// <summary>
        /// Every external call sends this path. If it is empty when ShowLoad runs, it is set to the
        /// copy placed in TemplateTmpPath, and its extension then decides TechCheckNewInterface.
        /// </summary>
        public string anbiaoFormatPath
        {
            get { return _anbiaoFormatPath; }
            set { _anbiaoFormatPath = value; }
        }
        /// <summary>
        /// 技术标文件路径
        /// </summary>
        private string[] _filePath;
        /// <summary>
        /// Null when ShowLoad runs means "collect from the UploadFile folder". CheckFormat replaces
        /// it with the reformatted paths after formatting, while FormatAndExport leaves it pointing
        /// at the originals.
        /// </summary>
        public string[] filePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }
        /// <summary>
        /// 需要导出生成pdf文件路径
        /// </summary>
        private string[] _pdfPath;
        /// <summary>
        /// Parallel to the list of Word paths that was last converted: entry i is the PDF for Word
        /// file i, null where that Word entry was null, and an empty string where the file was
        /// missing or conversion failed.
        /// </summary>
        public string[] pdfPath
        {
            get { return _pdfPath; }
            set { _pdfPath = value; }
        }
        /// <summary>
        /// 优化排版之后的文件名
        /// </summary>
        private string _outFileName;
        /// <summary>
        /// 存放格式化后的文件
        /// </summary>
        public Dictionary<string, string> fileName = new Dictionary<string, string>();
        /// <summary>
        /// Used as the default save name when exactly one document is exported, and handed to each
        /// CheckResultDetail built by AddCheckResult.
        /// </summary>
        public string outFileName
        {
            get { return _outFileName; }
            set { _outFileName = value; }
        }

        /// <summary>
        /// 定制打开样式
        /// </summary>
        public override void ShowLoad()
        {
            // Any result other than Yes stops loading: btnCheck is disabled, and in optimize mode
            // DialogResult is set to Cancel, which closes the form when it is shown modally.
            if (new TechCheckTips { TipContent = TipContent }.ShowDialog(this) != System.Windows.Forms.DialogResult.Yes)
            {
                if (EnableOptimize)
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                }
                btnCheck.Enabled = false;
                return;
            }
            try
            {
                // Skipped when the caller has already supplied a rule file, so a preset path is
                // used as is and TechCheckNewInterface keeps whatever value it already has.
                if (string.IsNullOrEmpty(anbiaoFormatPath))
                {
                    string filetext;
                    // The project's template flag read here is passed into the lookup of the
                    // project's own rule file; when that file is absent the standard template
                    // under the startup data folder for the current software area is used.
                    int IsGeneralTemplate = TBContext.ProjectFileInfo.ExecuteToInt("com.alvorio.project.client.Projectfile.projectfile.getIsGeneralTemplate");
                    string filePath = TBContext.ProjectFileInfo.GetFilePathByFileType("030909", out filetext, IsGeneralTemplate);
                    if (!File.Exists(filePath))
                    {
                        filePath = Application.StartupPath + @"\data\" + TBContext.BasicDB.SoftWareArea + @"\TBTool\Template\FBTStandard.anbiaoformat";
                    }
                    if (!File.Exists(filePath))
                    {
                        filePath = Application.StartupPath + @"\data\" + TBContext.BasicDB.SoftWareArea + @"\TBTool\Template\FBTStandard.anbiaoformat";
                    }

                    // Returning here leaves the list unbuilt. Because the return is inside the
                    // try, it also skips the optimize auto-start at the end of the method.
                    if (!File.Exists(filePath))
                    {
                        MsgBox.ShowError("暂无可检查的正式技术标文件，请联系管理员补充！");
                        this.btnCheck.Visible = false;
                        this.btnDetail.Visible = false;
                        return;
                    }

                    // The rule file is copied to a fixed name in TemplateTmpPath, overwriting any
                    // earlier copy, so the source file is never opened by the checker. The flag
                    // set from the copy's extension must be in place before InitUserControls below
                    // chooses which view to build.
                    string dbtemp = TBContext.TemplateTmpPath + @"\TechStdFormat" + Path.GetExtension(filePath);
                    File.Copy(filePath, dbtemp, true);
                    this.anbiaoFormatPath = dbtemp;
                    TechCheckNewInterface = anbiaoFormatPath.EndsWith(TechCheckConst.FileFormatName);
                }
                // State 0 builds the initial view. In the older view this calls
                // GetCheckListRequirement and GetCheckList on the external checker, and an
                // exception there lands in the catch below.
                InitUserControls(0);
                // When no files are passed in, every file except PDFs in the project's UploadFile
                // folder is checked. fileName maps a name without extension to its current path, so two
                // files whose names differ only by extension would make Add throw.
                if (filePath == null)
                {
                    // If the folder does not exist, filePath stays null and btnCheck_Click later
                    // asks the user to upload files first.
                    if (Directory.Exists(TBContext.TemplateSavaPath + @"\UploadFile"))
                    {
                        filePath = Directory.GetFiles(TBContext.TemplateSavaPath + @"\UploadFile").Where(p => !string.Equals(Path.GetExtension(p), ".pdf", StringComparison.OrdinalIgnoreCase)).ToArray();
                        foreach (string path in filePath)
                        {
                            fileName.Add(Path.GetFileNameWithoutExtension(path), path);
                        } }
                }
                else
                {
                    foreach (string path in filePath)
                    {
                        fileName.Add(Path.GetFileNameWithoutExtension(path), path);
                    }
                }

                //如果已有审查结果，直接加载显示
                if (!EnableOptimize && File.Exists(TBContext.TemplateTmpPath + @"\TBToolTechCheck.db"))
                {
                    // A results database left in TemplateTmpPath is replayed without running the
                    // checker: each code whose stored value is the string "false" is marked failed
                    // through SetCheckResult, which also raises errorCount. Optimize mode skips
                    // this and always checks afresh.
                    SetlblFinish(false);
                    Dictionary<string, string> lstItemResult = new Dictionary<string, string>();
                    Alvorio.Data.DB db = TorveRex.Bizlogic.Helper.AnBiaoExtensions.CreateDbWithPassword(TBContext.TemplateTmpPath + @"\TBToolTechCheck.db");
                    System.Data.DataView result = db.ExecuteDataView("SELECT code,value FROM [results]",null);
                    db.CloseConn();
                    foreach (System.Data.DataRowView row in result)
                    {
                        lstItemResult.Add(row["code"].ToString(), row["value"].ToString());
                    }
                    foreach (string key in lstItemResult.Keys)
                    {
                        if (lstItemResult[key] == "false")
                        {
                            SetCheckResult(key); 
                        }
                    }
                    // Rows not marked failed are then given their final image, and the finish
                    // label and buttons are refreshed with the replayed errorCount.
                    SetFinalCheckList();
                    SetlblFinish(true);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and reported, but execution continues, so in optimize
                // mode the check below still starts.
                Log.Error("CheckTech异常信息：" + ex.Message + Environment.NewLine + ex.StackTrace);
                MsgBox.ShowError("打开技术标检查列表发生异常！");
            }
            // Optimize mode starts checking on its own; the null sender and args are never read by
            // btnCheck_Click.
            if (EnableOptimize)
            {
                SetNote();
                btnCheck.Visible = false;
                btnDetail.Visible = false;
                btnCheck_Click(null, null);
            }
        }
        /// <summary>
        /// 点击技术标审查列表的检查按钮响应事件
        /// </summary>
        protected void btnCheck_Click(object sender, EventArgs e)
        {
            // Both null and empty lists stop here, which is the case when ShowLoad found no
            // UploadFile folder or no files in it.
            if (filePath == null || filePath.Length == 0)
            {
                MsgBox.ShowInformation("请先上传文件！");
                return;
            }
            // State 1 sets errorCount to zero and turns every failed row back to its warning
            // state, so a rerun counts failures from scratch.
            InitUserControls(1);
            //将审查操作放到新线程中，为了在检查过程中打开子窗口查看审查项详细情况
            Thread threadCheck = new Thread(CheckFormat);
            // The apartment state must be set before Start. IsBackground lets the process exit
            // even while a check is still running.
            threadCheck.SetApartmentState(ApartmentState.STA);
            threadCheck.IsBackground = true;
            threadCheck.Start();
            // The view swap happens after Start, so the worker may already be running; its UI
            // updates still marshal back to this thread and wait for it.
            if(this.TechCheckNewInterface)
            {
                this.CheckPointList.Visible = true;
                this.panMiddle.Visible = false;
            }
        }
        /// <summary>
        /// 点击审查结果【查看详情】按钮响应事件
        /// </summary>
        private void btnDetail_Click(object sender, EventArgs e)
        {
            // Opens the detail view on the same TBToolTechCheck.db path that ShowLoad reads saved
            // results from.
            new TechResultForm { dbPath = TBContext.TemplateTmpPath + @"\TBToolTechCheck.db" }.ShowDialog();
        }
        /// <summary>
        /// 优化排版操作
        /// </summary>
        public virtual void btnOptimize_Click(object sender, EventArgs e)
        {
            // Any document still open elsewhere aborts the whole operation before a thread starts,
            // so no file is half-processed.
            foreach (string path in filePath)
            {
                if (ComFunction.IsFileOpen(path))
                {
                    MsgBox.ShowInformation(path +
                        "\r\n文档已被打开，请先关闭再进行一致化操作！");
                    return;
                }
            }
            // The newer view formats and rechecks in FormatAndExport under state 2. The older view
            // reuses CheckFormat with IsNeedFormat set. Nothing here clears that flag, so every
            // later CheckFormat run in this form also reformats first.
            if (TechCheckNewInterface)
            {
                IsNeedExport = true;
                InitUserControls(2);
                Thread threadCheck = new Thread(FormatAndExport);
                threadCheck.SetApartmentState(ApartmentState.STA);
                threadCheck.IsBackground = true;
                threadCheck.Start();
            }
            else
            {
                InitUserControls(1);
                IsNeedFormat = true;
                Thread threadCheck = new Thread(CheckFormat);
                threadCheck.SetApartmentState(ApartmentState.STA);
                threadCheck.IsBackground = true;
                threadCheck.Start();
            }
        }

        /// <summary>
        /// 点击导出文档操作
        /// </summary>
        private void btnExportWord_Click(object sender, EventArgs e)
        {
            try
            {
                // With the newer view and a recorded list of failing items, the user is told which
                // nodes failed and the export goes ahead without a question. Otherwise, errors
                // lead to a yes/no question and a No cancels. Example: MsgErrorItems "A、B、" is
                // shown ending in "A、B" after TrimEnd.
                if (errorCount > 0 && TechCheckNewInterface && !string.IsNullOrEmpty(MsgErrorItems))
                {
                    MsgBox.ShowKnown(("经检查，以下节点存在不合规格式问题：" + MsgErrorItems).TrimEnd('、'));
                }
                else if (errorCount > 0 && !MsgBox.ShowQuestionYesNo("您的文档格式尚存问题，确认需要导出文档吗？"))
                {
                    return;
                }
                // A single document with a known output name goes through a save dialog; any other
                // case exports every entry of fileName into a chosen folder.
                if (filePath.Length == 1 && !string.IsNullOrEmpty(outFileName))
                {
                    System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                    // A name without a Word extension gets ".docx" appended, e.g. "技术标" becomes
                    // "技术标.docx", while "技术标.doc" is kept as is.
                    if (!outFileName.EndsWith(".doc") && !outFileName.EndsWith(".docx"))
                    {
                        outFileName = outFileName + ".docx";
                    }
                    saveFileDialog1.FileName = outFileName; //设置默认文件名  
                    saveFileDialog1.Filter = "Word 文档|*.doc|所有的类型|*.*";//保存文件格式  
                    //使webBrowser无模式对话框阻塞问题 
                    saveFileDialog1 = _common.SaveFileDialogMock(saveFileDialog1);
                    string strFileName = saveFileDialog1.FileName;
                    if (strFileName != "")
                    {
                        if (File.Exists(strFileName))
                        {
                            File.Delete(strFileName);
                        }
                        // The source is the current path stored in fileName, which after
                        // formatting is the reformatted document rather than the upload.
                        File.Copy(fileName.First().Value, strFileName, true);
                        MsgBox.ShowOK("文件已导出！");
                        // Explorer is launched with "/select," so the exported file is highlighted
                        // in its folder.
                        ComFunction.CallAppExRun("explorer.exe", "/select," + strFileName, true);
                    }
                }
                else
                {
                    //打开文件浏览选择文件夹
                    FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
                    if (folderBrowser.ShowDialog() == DialogResult.OK)
                    {
                        string newPath;
                        // With errors left the files go straight into the chosen folder. Without
                        // errors they go into a 一致化排版文件 subfolder, which is created if absent.
                        if (errorCount > 0)
                        {
                            newPath = folderBrowser.SelectedPath;
                        }
                        else
                        {
                            newPath = folderBrowser.SelectedPath + @"\一致化排版文件";
                            if (!Directory.Exists(newPath))
                            {
                                Directory.CreateDirectory(newPath);
                            }
                        }
                        bool bTipLog = false;
                        // This first pass only detects whether any target exists. Each target is
                        // named by the dictionary key plus ".doc" when the source path ends in
                        // ".doc", and ".docx" otherwise. Example: key "方案" with source "…\方案.doc"
                        // targets "方案.doc"; with source "…\方案.docx" it targets "方案.docx", because
                        // ".docx" does not end in ".doc".
                        foreach (var keyValue in fileName)
                        {
                            string temp = newPath + @"\" + keyValue.Key + ".docx";
                            if (keyValue.Value.EndsWith(".doc"))
                            {
                                temp = newPath + @"\" + keyValue.Key + ".doc";
                            }
                            if (File.Exists(temp))
                            {
                                bTipLog = true;
                                break;
                            }
                        }
                        // Each case (errors left or none) has its own question, and declining
                        // either one returns before any file is copied, so an export never partly
                        // overwrites a folder.
                        if (bTipLog)
                        {
                            if (errorCount == 0 && !MsgBox.ShowQuestionYesNo("所选文件夹中文件已存在，替换后将无法挽回，确认要替换吗？"))
                            {
                                return;
                            }
                            if (errorCount > 0 && !MsgBox.ShowQuestionYesNo("所选文件夹中文件已存在，您尚未完全消除技术标格式问题，还要覆盖掉现出存在的文件吗"))
                            {
                                return;
                            }
                        }
                        // The second pass repeats the naming rule and copies with overwrite
                        // enabled, replacing files the user agreed to lose.
                        foreach (var keyValue in fileName)
                        {
                            string temp = newPath + @"\" + keyValue.Key + ".docx";
                            if (keyValue.Value.EndsWith(".doc"))
                            {
                                temp = newPath + @"\" + keyValue.Key + ".doc";
                            }
                            File.Copy(keyValue.Value, temp, true);
                        }
                        MsgBox.ShowOK("文件已成功导出到指定路径下！");
                        // The target folder is opened in Explorer after the success message.
                        Process Explorer = new Process();
                        Explorer.StartInfo.FileName = "explorer.exe";
                        Explorer.StartInfo.Arguments = newPath;
                        Explorer.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in dialogs, copying or Explorer launch is shown through a message
                // form and logged; files copied before the failure stay in place.
                new AlvorioWinLib.Common.MessageForm("导出文件出现异常，请联系管理员！", 2, null, "", "", "", 0, 0, true).ShowDialog(this);
                Log.Error("导出文件出现异常：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        /// <summary>
        /// 审查格式操作
        /// </summary>
        public void CheckFormat()
        {
            //日志记录
            ModuleHelper.AddFuncWithExtInfoLogByCode(TBContext, "2.6.4.1.1");
            // Formatting runs only when btnOptimize_Click set IsNeedFormat in the older view. Each
            // document is reformatted by the external checker, which returns a new path.
            if (IsNeedFormat)
            {
                SetFormatView();
                try
                { 
                    List<string> pathFile = new List<string>();
                    foreach (string path in filePath)
                    {
                        string newpath = YHWordFormat(path);
                        pathFile.Add(newpath);
                        if (fileName.ContainsKey(Path.GetFileNameWithoutExtension(path)))
                        {
                            // The dictionary is updated by the key derived from the old path's
                            // name. The value scan below then catches any entry whose key differs
                            // from that name but still holds the old path.
                            fileName[Path.GetFileNameWithoutExtension(path)] = newpath;
                        }
                        if (fileName.ContainsValue(path))
                        {
                            //处理反射方法路径不一致的问题
                            List<string> keys = new List<string>(fileName.Keys);
                            // The keys are copied into a list before the loop because assigning
                            // through the indexer while enumerating the dictionary's own Keys
                            // collection would throw.
                            for (int i = 0; i < fileName.Count; i++)
                            {
                                if (fileName[keys[i]].Equals(path))
                                {
                                    fileName[keys[i]] = newpath;
                                }
                            }
                        }
                    }
                    // From here on filePath holds the reformatted documents, so the check below
                    // and any later rerun use them instead of the uploads.
                    filePath = pathFile.ToArray();
                }
                catch (Exception ex)
                {
                    Log.Error("审查格式出现异常：" + ex.Message + Environment.NewLine + ex.StackTrace);
                    MsgBox.ShowError("审查格式出现异常：" + ex.Message);
                    // The close is marshalled to the UI thread and closes the parent form when
                    // this form is hosted in one; the check below still runs afterwards.
                    Invoke(new System.Action(() => (this.ParentForm ?? this).Close()));
                }
            }
            // Marks the run as in progress before the slow external call.
            SetlblFinish(false);
            if (this.TechCheckNewInterface)
            {
                // A null result means the external call failed and already showed an error; the
                // list is then left as it was and only the finish state is set.
                checkfileResult = GetCheckResultNew(this.filePath);
                if (checkfileResult != null)
                {
                    Invoke(new System.Action(() => CheckPointList.Controls.Clear()));
                    List<QBCheckResultItem> lstQBItem = checkfileResult.sites;
                    // Results are numbered from 1 in the order returned.
                    Dictionary<int, QBCheckResultItem> dicFileReusult = new Dictionary<int, QBCheckResultItem>();
                    int i = 1;
                    foreach (QBCheckResultItem qBItem in lstQBItem)
                    {
                        dicFileReusult.Add(i++, qBItem);
                    }
                    int CtlWidth = CheckPointList.Width;
                    // Cleared first because AddCheckResult appends the name of every failing node
                    // it shows.
                    this.MsgErrorItems = "";
                    // Panels are added from the highest number down because a control docked Top
                    // that is added later is laid out above earlier ones, so item 1 ends up first.
                    // Example: three sites are added as 3, 2, 1 and appear as 1, 2, 3.
                    for (int j = dicFileReusult.Count; j > 0; j--)
                    {
                        AddCheckResult(dicFileReusult[j], j, CtlWidth);
                    }
                    // Hides the loading progress and shows the result legend panel once all panels
                    // are added.
                    SetLoadingView(false);
                }
            }
            else
            {
                try
                {
                    // The older view gets a map from check code to the string "true" or "false",
                    // and every "false" code is marked failed through SetCheckResult, which
                    // marshals to the UI thread itself.
                    Dictionary<string, string> lstItemResult = GetCheckListResult();
                    foreach (string key in lstItemResult.Keys)
                    {
                        if (lstItemResult[key] == "false")
                        {
                            SetCheckResult(key, false);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("获取技术标审查结果出现异常：" + ex.Message + Environment.NewLine + ex.StackTrace);
                    MsgBox.ShowError("获取技术标审查结果出现错误！");
                }
            }
            // SetFinalCheckList only does work in the older view; SetlblFinish(true) then sets the
            // finish label colour from errorCount and refreshes the buttons.
            SetFinalCheckList();
            SetlblFinish(true);
        }

        /// <summary>
        /// 获取审查项数量
        /// </summary>
        public string GetCheckListCount()
        {
            // Every external call follows the same pattern: an AnBiaoJson whose MethodName picks
            // the operation, serialized, passed through ProcessJsonByVersion, then invoked on the
            // CheckTechTemplate type. This one returns the checker's string result unchanged.
            ReflectionFunction reFunc = new ReflectionFunction();
            string param = JSONHelper.JsonSerializer(new AnBiaoJson
            {
                MethodName = "GetCheckListCount",
                XiaQuCode = TBContext.DQInfo,
                DQArea = TBContext.DQInfo,
                anbiaoFormatPath = this.anbiaoFormatPath,
            });
            param = AnBiaoExtensions.ProcessJsonByVersion(param);
            return reFunc.GetInvokeMethod("AlvorioTechBidTemplateCheck", "Alvorio.TechBidTemplateCheck.CheckTechTemplate", param);
        }

        /// <summary>
        /// 获取审查项
        /// </summary>
        public Dictionary<string, string> GetCheckList()
        {
            // Returns check code to check name. SetDefaultView matches these codes against the
            // child item codes of the technical check title.
            ReflectionFunction reFunc = new ReflectionFunction();
            string param = JSONHelper.JsonSerializer(new AnBiaoJson
            {
                MethodName = "GetCheckList",
                XiaQuCode = TBContext.DQInfo,
                DQArea = TBContext.DQInfo,
                anbiaoFormatPath = anbiaoFormatPath
            });
            param = AnBiaoExtensions.ProcessJsonByVersion(param);
            return reFunc.GetInvokeMethod_List("AlvorioTechBidTemplateCheck", "Alvorio.TechBidTemplateCheck.CheckTechTemplate", param);
        }
        /// <summary>
        /// 获取审查项要求
        /// </summary>
        public Dictionary<string, string> GetCheckListRequirement()
        {
            // Unlike the other calls this request sets no XiaQuCode. The result maps a check name
            // to its requirement text, and SetDefaultView looks entries up by name.
            ReflectionFunction reFunc = new ReflectionFunction();
            string param = JSONHelper.JsonSerializer(new AnBiaoJson
            {
                MethodName = "GetCheckListRequirement",
                DQArea = TBContext.DQInfo,
                anbiaoFormatPath = anbiaoFormatPath
            });
            param = AnBiaoExtensions.ProcessJsonByVersion(param);
            return reFunc.GetInvokeMethod_List("AlvorioTechBidTemplateCheck", "Alvorio.TechBidTemplateCheck.CheckTechTemplate", param);
        }
        /// <summary>
        /// 获取审查结果
        /// </summary>
        public virtual Dictionary<string, string> GetCheckListResult()
        {
            // PDFs are produced before the request is serialized so that pdfPath in the JSON
            // matches filePath. resultPath points at the same TemplateTmpPath folder in which
            // ShowLoad looks for the results database.
            ReflectionFunction reFunc = new ReflectionFunction();
            AnBiaoJson anBiaoJson = new AnBiaoJson
            {
                MethodName = "cmdOK",
                XiaQuCode = TBContext.DQInfo,
                DQArea = TBContext.DQInfo,
                filePath = this.filePath,
                anbiaoFormatPath = anbiaoFormatPath,
                resultPath = TBContext.TemplateTmpPath
            };
            ConvertAllDocsToPdf();
            anBiaoJson.pdfPath = pdfPath;
            string param = JSONHelper.JsonSerializer(anBiaoJson);
            param = AnBiaoExtensions.ProcessJsonByVersion(param);
            return reFunc.GetInvokeMethod_List("AlvorioTechBidTemplateCheck", "Alvorio.TechBidTemplateCheck.CheckTechTemplate", param);
        }

        /// <summary>
        /// Takes the paths explicitly so FormatAndExport can check reformatted copies without
        /// changing filePath. Besides PDFs, the request carries the unit info list from
        /// GetDWInfoListInfoNew.
        /// </summary>
        public TorveRex.Bizlogic.EntityPro.Anbiaoformat GetCheckResultNew(string[] CheckFilePath)
        {
            try
            {
                ReflectionFunction reFunc = new ReflectionFunction();
                AnBiaoJson anBiaoJson = new AnBiaoJson
                {
                    MethodName = "GetResultToModel",
                    XiaQuCode = TBContext.DQInfo,
                    DQArea = TBContext.DQInfo,
                    filePath = CheckFilePath,
                    anbiaoFormatPath = anbiaoFormatPath,
                    resultPath = TBContext.TemplateTmpPath
                };
                ConvertAllDocsToPdf(CheckFilePath);
                anBiaoJson.pdfPath = pdfPath;
                List<string> DanWeiNameLst = GetDWInfoListInfoNew();
                anBiaoJson.DanWeiNameLst = DanWeiNameLst;
                string param = JSONHelper.JsonSerializer(anBiaoJson);
                param = AnBiaoExtensions.ProcessJsonByVersion(param);
                // The call returns a wrapper whose anbiaoformat member is the result model; any
                // exception becomes a logged error, a message box and a null return that callers
                // skip.
                return reFunc.GetInvokeMethod_ListNew("AlvorioTechBidTemplateCheck", "Alvorio.TechBidTemplateCheck.CheckTechTemplate", param).anbiaoformat;
            }
            catch (Exception ex)
            {
                Log.Error("获取技术标审查结果出现异常：" + ex.Message + Environment.NewLine + ex.StackTrace);
                MsgBox.ShowError("获取技术标审查结果出现错误！");
                return null;
            }
        }
        /// <summary>
        /// 审查文档，执行反射格式化标格钥要求的文案格式
        /// </summary>
        public string YHWordFormat(string file)
        {
            // Returns the path of the reformatted document. DanWeiName comes from the bidder unit
            // of the current check result.
            ReflectionFunction reFunc = new ReflectionFunction();
            string param = JSONHelper.JsonSerializer(new AnBiaoJson
            {
                MethodName = "YHWordFormat",
                XiaQuCode = TBContext.DQInfo,
                DQArea = TBContext.DQInfo,
                DanWeiName = TBContext.BSCheckProResult.TBDW,
                file = file,
                anbiaoFormatPath = anbiaoFormatPath
            });
            param = AnBiaoExtensions.ProcessJsonByVersion(param);
            return reFunc.GetInvokeMethod("AlvorioTechBidTemplateCheck", "Alvorio.TechBidTemplateCheck.CheckTechTemplate", param);
        }

        /// <summary>
        /// 将所有Word文档转换为PDF文件
        /// </summary>
        protected void ConvertAllDocsToPdf(string[] wordFilePaths = null)
        {
            // An explicit list wins over filePath. Whatever is processed, the outcome is written
            // to pdfPath index by index, with the rules below deciding each entry.
            string[] pathsToProcess = wordFilePaths ?? this.filePath;

            // 如果未指定文档列表且filePath为null，直接返回
            if (pathsToProcess == null)
            {
                pdfPath = null;
                return;
            }

            // 空数组直接返回空数组
            if (pathsToProcess.Length == 0)
            {
                pdfPath = new string[0];
                return;
            }

            // 检查是否已存在有效的PDF文件
            if (HasValidPdfFiles(pathsToProcess))
            {
                return; // 已存在有效的PDF文件，直接返回
            }

            var pdfPaths = new string[pathsToProcess.Length];

            // The loop reads the previous pdfPath as a cache while filling a new array. pdfPath is
            // replaced only after the loop, so the cache is never read half-updated.
            for (int i = 0; i < pathsToProcess.Length; i++)
            {
                var wordPath = pathsToProcess[i];

                // 处理空路径（占位PDF的场景）：如果当前路径为null，保持null
                if (wordPath == null)
                {
                    pdfPaths[i] = null;
                    continue;
                }

                // 如果文件不存在，设置为空字符串（文档检查场景）
                if (string.IsNullOrWhiteSpace(wordPath) || !File.Exists(wordPath))
                {
                    pdfPaths[i] = "";
                    continue;
                }

                // 优先复用已缓存的PDF文件
                // 根据文档名称判断：只有当文档名称相同时才复用PDF文件
                if (!(pdfPath == null || i >= pdfPath.Length) && !string.IsNullOrEmpty(pdfPath[i]))
                {
                    string cachedPdfPath = pdfPath[i];
                    string expectedPdfName = Path.GetFileNameWithoutExtension(wordPath) + ".pdf";
                    string actualPdfName = Path.GetFileName(cachedPdfPath);

                    if (File.Exists(cachedPdfPath) &&
                        actualPdfName.Equals(expectedPdfName, StringComparison.OrdinalIgnoreCase))
                    {
                        // 缓存的PDF文件存在且与文档名称匹配，直接使用
                        pdfPaths[i] = cachedPdfPath;
                        continue;
                    }
                }

                // A PDF with the same name beside the Word file is reused as is; otherwise the
                // conversion writes to exactly that path.
                string pdfFilePath = Path.ChangeExtension(wordPath, ".pdf");
                if (File.Exists(pdfFilePath))
                {
                    pdfPaths[i] = pdfFilePath;
                    continue;
                }

                try
                {
                    //复制转换前的Word文档，避免转换过程中原Word文档被篡改
                    string tempWordPath = Path.Combine(TBContext.TempPath, $"{Guid.NewGuid()}{Path.GetExtension(wordPath)}");
                    try
                    {
                        File.Copy(wordPath, tempWordPath);
                        string ret = new TorveRex.Bizlogic.Common.ZtbFileExternalProxy().ConvertFile2PDFWithoutLinkNotice(tempWordPath, pdfFilePath);

                        // Success needs both an empty return string from the converter and the
                        // output file existing; any other outcome records an empty entry.
                        if (string.IsNullOrEmpty(ret) && File.Exists(pdfFilePath))
                        {
                            pdfPaths[i] = pdfFilePath;
                        }
                        else
                        {
                            pdfPaths[i] = "";
                        }
                    }
                    finally
                    {
                        //无论转换成功与否，最终删除复制的临时文件
                        if (File.Exists(tempWordPath))
                        {
                            try { File.Delete(tempWordPath); }
                            catch { /* 临时文件删除失败不影响主流程 */ }
                        }
                    }
                }
                catch
                {
                    pdfPaths[i] = "";
                }
            }

            pdfPath = pdfPaths;
        }

        /// <summary>
        /// 检查是否已存在有效的PDF文件
        /// </summary>
        /// <param name="wordFilePaths">要检查的Word文档路径数组</param>
        /// <returns>如果已存在有效的PDF文件返回true，否则返回false</returns>
        private bool HasValidPdfFiles(string[] wordFilePaths)
        {
            // pdfPath must exist and have exactly one entry per Word path; any length difference
            // forces a full rebuild.
            if (pdfPath == null || pdfPath.Length != wordFilePaths.Length)
            {
                return false;
            }

            for (int i = 0; i < wordFilePaths.Length; i++)
            {
                string wordPath = wordFilePaths[i];
                string currentPdfPath = pdfPath[i];

                // 如果Word文件为null，对应的PDF也应该为null
                if (wordPath == null)
                {
                    if (currentPdfPath != null)
                    {
                        return false;
                    }
                    continue;
                }

                // 如果Word文件为空字符串，对应的PDF也应该为空字符串
                if (string.IsNullOrWhiteSpace(wordPath))
                {
                    if (!string.IsNullOrEmpty(currentPdfPath))
                    {
                        return false;
                    }
                    continue;
                }

                // 如果Word文件不存在，不检查对应的PDF
                if (!File.Exists(wordPath))
                {
                    continue;
                }

                // Word文件存在，检查对应的PDF文件
                if (string.IsNullOrEmpty(currentPdfPath) || !File.Exists(currentPdfPath))
                {
                    return false;
                }

                // 检查PDF文件名是否与Word文件名匹配，确保文档名称相同
                string wordFileName = Path.GetFileNameWithoutExtension(wordPath);
                string pdfFileName = Path.GetFileNameWithoutExtension(currentPdfPath);
                if (!pdfFileName.Equals(wordFileName, StringComparison.OrdinalIgnoreCase))
                {
                    return false; // PDF文件名与Word文件名不匹配
                }
            }

            return true;
        }

        /// <summary>
        /// 技术标审查列表新UI下最终审查情况设置
        /// </summary>
        public virtual void SetFinalCheckList()
        {
            try
            {
                // Called from the worker thread, this busy-waits until the list's handle exists,
                // returns if the form is being disposed, then re-enters itself on the UI thread
                // through Invoke.
                if (CheckPointList.InvokeRequired)
                {
                    while (!CheckPointList.IsHandleCreated)
                    {
                        if (Disposing || IsDisposed) return;
                    }

                    SetFinalCheckListDelegate d = new SetFinalCheckListDelegate(SetFinalCheckList);
                    CheckPointList.Invoke(d);
                }
                else
                {
                    // Only the older view has TechCheckControl rows to finalize.
                    if (this.TechCheckNewInterface) return;
                    foreach (Control item in CheckPointList.Controls)
                    {
                        if (item is TechCheckControl)
                        {
                            TechCheckControl temp = (TechCheckControl)item;
                            // The row Tag selects the outcome. "OK" gets image 3. "-1" records
                            // IsImageWarm for a row already marked in error and otherwise gives a
                            // warning-state row image 2. Any other tag gives a row still in the
                            // warning state image 2, the same image SetCheckResult uses for a
                            // passing row.
                            if (temp.Tag.ToString() == "OK")
                            {
                                temp.SetImage(3);
                            }
                            else if (String.Equals(temp.Tag.ToString(), "-1"))
                            {
                                if (temp.picTag.Equals(TechCheckConst.ErrorTag))
                                {
                                    IsImageWarm = true;
                                }
                                else if (temp.picTag.Equals(TechCheckConst.WarmTag))
                                {
                                    temp.SetImage(2);
                                }
                            }
                            else if (temp.picTag.Equals(TechCheckConst.WarmTag))
                            {
                                temp.SetImage(2);
                            }
                        }
                    }
                } 
            }
            catch { }
        }

        /// <summary>
        /// 技术标审查列表UI设置
        /// </summary>
        /// <param name="checkName">检查项名称</param>
        /// <param name="isFit">检查结果，True 为合格， False为不合格</param>
        public virtual void SetCheckResult(string checkName, bool isFit = false)
        {
            try
            {
                // Marshals with the same wait as SetFinalCheckList, passing both arguments through
                // the delegate.
                if (CheckPointList.InvokeRequired)
                {
                    while (!CheckPointList.IsHandleCreated)
                    {
                        if (Disposing || IsDisposed) return;
                    }
                    SetTxtDelegate d = new SetTxtDelegate(SetCheckResult);
                    CheckPointList.Invoke(d, new Object[] { checkName, isFit });
                }
                else
                {
                    foreach (Control item in CheckPointList.Controls)
                    {
                        if (item is TechCheckControl)
                        {
                            // A TechCheckControl with a null Tag ends the whole scan, so rows
                            // after it are never matched.
                            if ((item as TechCheckControl).Tag == null) break;
                            string cname = Convert.ToString((item as TechCheckControl).Tag);
                            var isThisControl = false;
                            // A tag containing ConnecterCode is a group built by SetDefaultView,
                            // made of child codes each followed by ConnecterCode. It is split on
                            // ConnecterChar and matched exactly. Example: a tag holding C1 and C2
                            // matches checkName "C2"; a single-code tag must equal checkName.
                            if (cname.Contains(TechCheckConst.ConnecterCode))
                            {
                                isThisControl = ComFunction.GetSplitList(cname, TechCheckConst.ConnecterChar).Contains(checkName);
                            }
                            else
                            {
                                isThisControl = cname.Equals(checkName);
                            }

                            if (isThisControl)
                            {
                                // A pass shows image 2. A failure shows image 1, and only a row
                                // still carrying WarmTag is switched to ErrorTag and counted.
                                // Example: a grouped row whose codes C1 and C2 both fail raises
                                // errorCount once, because the second call finds ErrorTag already
                                // set.
                                if (isFit)
                                {
                                    (item as TechCheckControl).SetImage(2);
                                }
                                else
                                {
                                    (item as TechCheckControl).SetImage(1);
                                    if (((item as TechCheckControl).picTag.Equals(TechCheckConst.WarmTag)))
                                    {
                                        (item as TechCheckControl).picTag = TechCheckConst.ErrorTag;
                                        errorCount++;
                                        lblCheckInfo.Text = "本次上传的文件没有通过 " + errorCount.ToString() + TechCheckConst.SuggestCorrect;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 设置 技术标审查列表 “审查完毕”字体的颜色
        /// </summary>
        /// <param name="isFinish"></param>
        public void SetlblFinish(bool isFinish)
        {
            try
            {
                // Unlike the other marshalling setters this one does not wait for a handle; an
                // Invoke failure is swallowed by the empty catch.
                if (lblFinish.InvokeRequired)
                {
                    SetFinishDelegate d = new SetFinishDelegate(SetlblFinish);
                    lblFinish.Invoke(d, new Object[] { isFinish });
                }
                else
                {
                    // Blue while running. When finished, the label is orange if errorCount is
                    // above zero and green otherwise.
                    lblFinish.Text = isFinish ? "审查完毕" : "正在审查中...（请耐心等待）";
                    lblFinish.ForeColor = Color.FromArgb(64, 151, 239);
                    if (isFinish)
                    {
                        lblFinish.ForeColor = errorCount > 0 ? Color.FromArgb(242, 163, 58) : Color.FromArgb(0, 168, 112);
                    }
                    SetBtnView(isFinish);
                    // Both scroll positions are reset so the top of the list is in view after each
                    // state change.
                    CheckPointList.VerticalScroll.Value = CheckPointList.VerticalScroll.Minimum;
                    CheckPointList.VScrollBar.Value = 0;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 技术标审查列表正在执行格式优化操作设置 「审查完毕」字样和按钮的隐藏状态
        /// </summary>
        public void SetFormatView()
        {
            try
            {
                // Called from the CheckFormat worker before formatting; hiding the buttons stops a
                // second run being started while documents are being rewritten.
                if (this.InvokeRequired)
                {
                    while (!IsHandleCreated)
                    {
                        //关闭的时候不需要继续执行了
                        if (Disposing || IsDisposed) return;
                    }

                    SetFormatDelegate d = new SetFormatDelegate(SetFormatView);
                    Invoke(d);
                }
                else
                {
                    SetBtnView(false);
                }
            }
            catch { }
        }

        /// <summary>
        /// 设置技术标审查列表 按钮的状态
        /// </summary>
        /// <param name="enabled">技术标审查执行状态</param>
        private void SetBtnView(bool enabled)
        {
            // In the newer view, btnRestart appears only once a run has finished.
            if (this.TechCheckNewInterface)
            {
                this.btnRestart.Visible = enabled;
            }
            // Optimize mode swaps btnCheck for the optimize button and, in the older view, the
            // export button. On success it hides optimize and shows btnOK.
            if (EnableOptimize)
            {
                this.btnOptimize.Visible = enabled;
                if (!this.TechCheckNewInterface)
                {
                    this.btnExportWord.Visible = enabled;
                }

                if (enabled)
                {
                    if (errorCount > 0)
                    {
                        picSearch.Image = Resources.exclamation;
                        // When formatting was requested and SetFinalCheckList found a row in error
                        // under tag "-1", a bold red message replaces the count and the optimize
                        // button stays hidden.
                        if (IsNeedFormat && IsImageWarm)
                        {
                            this.lblCheckInfo.Text = "审查结果：当前上传的文档包含图片，无法进行自动优化排版。请删除文档中的所有图片后，再重新上传文档进行自动排版";
                            lblCheckInfo.Font = new Font(lblCheckInfo.Font.Name, 11, FontStyle.Bold);
                            this.lblCheckInfo.ForeColor = Color.Red;
                            btnOptimize.Visible = false;
                        }
                        else
                        {
                            this.lblCheckInfo.Text = "本次上传的文件没有通过 " + errorCount.ToString() + TechCheckConst.SuggestCorrectOptimize;
                        }
                    }
                    else
                    {
                        picSearch.Image = Resources.finish;
                        this.lblCheckInfo.Text = "本次上传的文档已通过格式审查！";
                        this.btnOptimize.Visible = false;
                        this.btnOK.Visible = true;
                    }
                }
            }
            else
            {
                // Outside optimize mode only btnCheck is toggled. Once finished it is relabelled
                // for a rerun, and the icon and message follow errorCount.
                this.btnCheck.Enabled = enabled;
                if (enabled)
                {
                    if (errorCount > 0)
                    {
                        picSearch.Image = Resources.exclamation;
                        //检查结果
                        this.lblCheckInfo.Text = "本次上传的文件没有通过 " + errorCount.ToString() + TechCheckConst.SuggestCorrectMsg;
                    }
                    else
                    {
                        picSearch.Image = Resources.finish;
                        this.lblCheckInfo.Text = "本次上传的文档已通过审查！";
                    }
                    //检查结果
                    btnCheck.Text = "重新检查";
                }
            }
        }
        /// <summary>
        /// 新UI新做的地方，用于技术标审查项与检查项关联后的检查结果视图变更
        /// </summary>
        /// <param name="TotalError">错误数</param>
        /// <param name="ManualCount">基本文本问题数</param>
        private void SetOptimizeResultView(int TotalError, int ManualCount)
        {
            // Runs on the UI thread after FormatAndExport's recheck. It always offers restart and
            // export and hides optimize, whatever the outcome.
            this.btnRestart.Visible = true;
            this.btnOptimize.Visible = false;

            this.btnExportOptimize.Visible = true;
            lblFinish.Text = "审查完毕";
            // This runs on the UI thread after the recheck and touches controls directly. The
            // counts are those tallied after the recheck.
            lblFinish.ForeColor = TotalError > 0 ? Color.FromArgb(242, 163, 58) : Color.FromArgb(0, 168, 112);
            string errormsg = "";
            // Failures raise a warning box with the same text as the label. A pass raises an OK
            // box when ManualCount is zero, and otherwise a warning box reminding the user to
            // check the text.
            if (TotalError > 0)
            {
                picSearch.Image = Resources.exclamation;
                if (IsNeedFormat && IsImageWarm)
                {
                    this.lblCheckInfo.Text = errormsg = "审查结果：当前上传的文档包含图片，无法进行自动优化排版。请删除文档中的所有图片后，再重新上传文档进行自动排版";
                    lblCheckInfo.Font = new Font(lblCheckInfo.Font.Name, 11, FontStyle.Bold);
                    this.lblCheckInfo.ForeColor = Color.Red;
                    btnOptimize.Visible = false;
                }
                else
                {
                    this.lblCheckInfo.Text = errormsg = "本次上传的文件没有通过 " + TotalError.ToString() + "项审查，请根据相关提示自行修改，修改完后，再重新上传并检查";
                }
                MsgBox.ShowWarning(errormsg);
            }
            else
            {
                picSearch.Image = Resources.finish;
                this.lblCheckInfo.Text = "本次上传的文档已通过格式审查！";
                this.btnOptimize.Visible = false;
                this.btnOK.Visible = true;
                if (ManualCount == 0)
                {
                    errormsg = "本次上传的文档已通过审查，请自行核对文档内的各项文字信息的准确性。";
                    MsgBox.ShowOK(errormsg);
                }
                else
                {
                    errormsg = "本次上传的文档已通过审查，请核对文档内的各项文字信息的准确性。";
                    MsgBox.ShowWarning(errormsg);
                }
            }
        }
        /// <summary>
        /// 设置 技术标审查列表初始界面
        /// </summary>
        /// <param name="state">技术标审查执行状态</param>
        public virtual void SetDefaultView(int state)
        {
            // Cancel, restart and optimized export start hidden in every state of the older view.
            btnCancel.Visible = false;
            this.btnRestart.Visible = false;
            this.btnExportOptimize.Visible = false;
            if (state == 0)
            {
                Dictionary<string, string> lstCheckItem = GetCheckListRequirement();
                Dictionary<string, string> lstCheckName = GetCheckList();
                // Takes the first check title whose Tag equals TechFilterCode. With no match,
                // indexing the empty list throws ArgumentOutOfRangeException, which reaches
                // ShowLoad's catch.
                TorveRex.Bizlogic.EntityPro.BSCheckEntity.BSCheckTitle temp = TBContext.CheckBSManage.GetAllCheckTitles().Where<TorveRex.Bizlogic.EntityPro.BSCheckEntity.BSCheckTitle>(ct => ct.Tag == TechCheckConst.TechFilterCode).ToList<TorveRex.Bizlogic.EntityPro.BSCheckEntity.BSCheckTitle>()[0];
                this.dicTechCheckItems = new Dictionary<string, CheckChildEntity>();
                // Each external check code is looked up among the child codes of the title's
                // items. The first matching parent becomes one row keyed by its ItemTag and is
                // added only once. Codes matching no child become their own row under the external
                // name. Example: C1 and C2 both children of P plus unmatched C9 give rows P and
                // C9.
                foreach (KeyValuePair<string, string> kvaCheck in lstCheckName)
                {
                    bool exist = false;
                    foreach (var checkitem in temp.CheckItemList)
                    {
                        foreach (var checkitem2 in checkitem.ItemChildList)
                        {
                            if (kvaCheck.Key.Equals(checkitem2.ItemCode))
                            {
                                exist = true;
                                if (dicTechCheckItems.ContainsKey(checkitem.ItemTag)) break;
                                CheckChildEntity checktag = new CheckChildEntity();
                                checktag.checkName = checkitem.ItemName;
                                checktag.childList = checkitem.ItemChildList;
                                dicTechCheckItems.Add(checkitem.ItemTag, checktag);
                                break;
                            }
                        }
                        if (exist) break;
                    }
                    if (!exist)
                    {
                        CheckChildEntity checktag = new CheckChildEntity();
                        checktag.checkName = kvaCheck.Value;
                        dicTechCheckItems.Add(kvaCheck.Key, checktag);
                    }
                }
                // The label counts rows, not codes; in the example above the count is 2.
                string count = dicTechCheckItems.Count.ToString();
                lblCount.Text = "页面上已有" + count + "项审查项";
                //检查信息
                lblCheckInfo.Text = "上传的文档经过检查失败了" + count + "项检查项，有错误需要修改";
                List<Control> lstControl = new List<Control>();
                bool panColor = true;
                foreach (KeyValuePair<string, CheckChildEntity> kvcheck in dicTechCheckItems)
                {
                    TechCheckControl ctl = new TechCheckControl(lstCheckItem);
                    ctl.Dock = DockStyle.Top;
                    ctl.CheckName = kvcheck.Value.checkName;
                    string checkRequirement = "";
                    string checkChildListCode = "";
                    //存在小项检查
                    if (kvcheck.Value.childList != null && kvcheck.Value.childList.Count > 0)
                    {
                        //检查要求列表
                        foreach (var childItem in kvcheck.Value.childList)
                        {
                            checkChildListCode += childItem.ItemCode + TechCheckConst.ConnecterCode;
                            /*--检查要求可能不存在--*/
                            if (lstCheckItem.ContainsKey(childItem.ItemName))
                            {
                                checkRequirement += lstCheckItem[childItem.ItemName] + TechCheckConst.ConnecterCode;
                            }
                        }
                    }
                    else
                    {
                        // A row without children is tagged with its own code, and its requirement
                        // must exist under the row's check name, since the lookup here uses the
                        // indexer directly.
                        checkChildListCode += kvcheck.Key;
                        checkRequirement = lstCheckItem[kvcheck.Value.checkName];
                    }
                    ctl.CheckRequirement = checkRequirement;
                    ctl.CheckTag = checkChildListCode;
                    // Background shading alternates row by row.
                    ctl.isDrawPanelBackColor = panColor;
                    ctl.Init();
                    lstControl.Add(ctl);
                    panColor = !panColor;
                }
                // Reversed for the same top-docking reason as the result panels, so the first row
                // built is shown first.
                lstControl.Reverse();
                foreach (var item in lstControl)
                {
                    CheckPointList.Controls.Add(item);
                }
            }
            else if (state == 1)
            {
                // State 1 prepares a fresh check: errorCount is zeroed, and every row in ErrorTag
                // returns to WarmTag with image 0. This lets SetCheckResult count it again.
                errorCount = 0;
                btnDetail.Visible = false;
                lblFinish.Text = "正在审查中...（请耐心等待）";
                lblFinish.ForeColor = Color.FromArgb(64, 151, 239);
                lblCheckInfo.Text = "上传正规文件之后点击执行检查";
                picSearch.Image = Resources.search;
                foreach (Control item in CheckPointList.Controls)
                {
                    if (item is TechCheckControl)
                    {
                        if ((item as TechCheckControl).picTag.Equals(TechCheckConst.ErrorTag))
                        {
                            (item as TechCheckControl).picTag = TechCheckConst.WarmTag;
                        }
                        (item as TechCheckControl).SetImage(0);
                    }
                }
            }
            else if (state == 2) //优化排版状态
            {
                // State 2 resets the rows the same way as a check but labels the run as
                // optimizing.
                errorCount = 0;
                btnDetail.Visible = false;
                lblFinish.Text = "正在优化排版...";
                lblFinish.ForeColor = Color.FromArgb(64, 151, 239);
                lblCheckInfo.Text = "上传正规文件之后点击执行检查";
                picSearch.Image = Resources.search;
                foreach (Control item in CheckPointList.Controls)
                {
                    if (item is TechCheckControl)
                    {
                        if ((item as TechCheckControl).picTag.Equals(TechCheckConst.ErrorTag))
                        {
                            (item as TechCheckControl).picTag = TechCheckConst.WarmTag;
                        }
                        (item as TechCheckControl).SetImage(0);
                    }
                }
            }
        }
        /// <summary>
        /// 设置注意事项提示文本
        /// </summary>
        public virtual void SetNote()
        {
            // Only ShowLoad's optimize path shows this note.
            lblNote.Text = "以下的审查项及检查要求，您应在制作技术标图文资料时详细查阅并按相应要求完成，若提交技术标图文资料中包含以下审查项，***将会判为不合格投标。";
            lblNote.Visible = true;
        }

        /// <summary>
        /// 技术视图初始化
        /// </summary>
        /// <param name="state"></param>
        protected void InitUserControls(int state)
        {
            // Marshals through a lambda-wrapped delegate with the same handle wait. On the UI
            // thread the current TechCheckNewInterface picks the new or old view builder.
            if (this.InvokeRequired)
            {
                while (!IsHandleCreated)
                {
                    //关闭的时候不需要继续执行了
                    if (Disposing || IsDisposed) return;
                }

                InitUserControlsCallBack d = new InitUserControlsCallBack((st) => { this.InitUserControls(st); });
                Invoke(d, new object[] { state });
            }
            else
            {
                if (TechCheckNewInterface)
                {
                    SetDefaultViewNew(state);
                }
                else
                {
                    SetDefaultView(state);
                }
            }
        }
        /// <summary>
        /// 设置进度条加载
        /// </summary>
        /// <param name="ShowLoading">开启/关闭</param>
        public void SetLoadingView(bool ShowLoading)
        {
            if (this.InvokeRequired)
            {
                while (!IsHandleCreated)
                {
                    //关闭的时候不需要继续执行了
                    if (Disposing || IsDisposed) return;
                }

                SetLoadingViewDelegate d = new SetLoadingViewDelegate(SetLoadingView);
                Invoke(d, new Object[] { ShowLoading });
            }
            else
            {
                //新交互技术标审查，检查进度条初始化
                if (checkTechProgress == null)
                {
                    this.CheckPointList.Controls.Clear();
                    checkTechProgress = new TalreNex.Controls.LoadingProgress();
                    checkTechProgress.Dock = DockStyle.Fill;
                    this.CheckPointList.Controls.Add(checkTechProgress);
                }
                checkTechProgress.Visible = ShowLoading;
                // The legend panel and the cancel button are shown in opposite states to the
                // progress, so cancel is only offered while loading.
                panMiddleNew.Visible = !ShowLoading;
                btnCancel.Visible = ShowLoading;
                if (ShowLoading == false)
                {
                    checkTechProgress = null;
                }
                else 
                {
                    btnOK.Visible = false;
                    btnOptimize.Visible = false;
                }
                // The optimize legend and the optimized-export button are always hidden by a plain
                // check.
                pnlOptimizePics.Visible = false;
                btnExportOptimize.Visible = false;
            }
        }
        /// <summary>
        /// 设置技术标优化排版进度条加载
        /// </summary>
        /// <param name="ShowLoading">开启/关闭</param>
        public void SetOptimizeLoadingView(bool ShowLoading, string MsgInfo)
        {
            if (this.InvokeRequired)
            {
                while (!IsHandleCreated)
                {
                    //关闭的时候不需要继续执行了
                    if (Disposing || IsDisposed) return;
                }

                SetOptimizeLoadingViewDelegate d = new SetOptimizeLoadingViewDelegate(SetOptimizeLoadingView);
                Invoke(d, new Object[] { ShowLoading, MsgInfo });
            }
            else
            {
                // ProcessInfo is set only when the progress control is created; later calls while
                // that instance exists change visibility but not its text.
                if (OptimizeProgress == null)
                {   
                    this.CheckPointList.Controls.Clear();
                    OptimizeProgress = new TalreNex.Controls.LoadingProgress();
                    OptimizeProgress.ProcessInfo = MsgInfo;
                    OptimizeProgress.Dock = DockStyle.Fill;
                    this.CheckPointList.Controls.Add(OptimizeProgress);
                }
                // Cancel follows the progress; the legend panel and the optimized-export button
                // take the opposite state.
                this.OptimizeProgress.Visible = this.btnCancel.Visible = ShowLoading;
                this.panMiddleNew.Visible = this.btnExportOptimize.Visible = !ShowLoading;
                if (ShowLoading == false)
                {
                    OptimizeProgress = null;
                }
                else
                {
                    btnOK.Visible = false;
                    btnOptimize.Visible = false;
                }
                // The "optimized / not optimized" legend is shown in both states of an optimize
                // run.
                pnlOptimizePics.Visible = true;
            }
        }
        /// <summary>
        /// 优化排版并导出操作，兼容多个文件
        /// </summary>
        public void FormatAndExport()
        {
            try
            {
                // Progress text counts files from 1, e.g. the second of three reads "第2/3个文件"
                // followed by the real file name looked up from the project for that document.
                int FilesCount = filePath.Length;
                int k = 1;
                List<string> lstpath = new List<string>();
                foreach (string path in filePath)
                {
                    string filename = Path.GetFileNameWithoutExtension(path);
                    string OriginNames = TBContext.ProjectFileInfo.ExecuteToString("com.alvorio.project.client.DefaultOutputFileList.defaultoutputfilelist.getRealFileName", new { filename });
                    string pointLog = "正在优化排版第" + k.ToString() + "/" + FilesCount.ToString() + "个文件：" + System.IO.Path.GetFileNameWithoutExtension(OriginNames);
                    SetOptimizeLoadingView(true, pointLog);
                    k++;
                    // Each formatted path replaces the old one in fileName by key and then by
                    // value, as in CheckFormat. The new paths are gathered for the recheck, while
                    // filePath keeps the originals.
                    string newpath = YHWordFormat(path);
                    lstpath.Add(newpath);
                    if (fileName.ContainsKey(Path.GetFileNameWithoutExtension(path)))
                    {
                        fileName[Path.GetFileNameWithoutExtension(path)] = newpath;
                    }
                    if (fileName.ContainsValue(path))
                    {
                        //处理反射方法路径不一致的问题
                        List<string> keys = new List<string>(fileName.Keys);
                        for (int i = 0; i < fileName.Count; i++)
                        {
                            if (fileName[keys[i]].Equals(path))
                            {
                                fileName[keys[i]] = newpath;
                            }
                        }
                    }
                }
                //重新执行检查
                errorCount = 0;
                manualCount = 0;
                this.MsgErrorItems = "";
                SetOptimizeLoadingView(false, "");
                // The recheck uses the reformatted paths and also converts them to PDF through
                // GetCheckResultNew.
                this.optimizeResult = GetCheckResultNew(lstpath.ToArray());
                if (this.optimizeResult != null)
                {
                    List<string> lstErrorNodeCode = new List<string>();
                    // Reads checkfileResult from the earlier check of the originals, so a check
                    // must have completed first. It collects every node code that failed then,
                    // apart from the two structure codes.
                    foreach (QBCheckResultItem qBItem in this.checkfileResult.sites)
                    {
                        qBItem.nodes.Where<QBCheckResultItemNode>(p => (p.CheckResult == "false" && (p.NodeCode != "TechFileStructure_0005" && p.NodeCode != "TechFileStructure_0006"))).ToList<QBCheckResultItemNode>().ForEach(p => lstErrorNodeCode.Add(p.NodeCode));
                    }
                    foreach (QBCheckResultItem qBItem in this.optimizeResult.sites)
                    {
                        // manualCount counts nodes flagged isRenGong "true" plus the two structure
                        // codes, whatever their result.
                        manualCount += qBItem.nodes.Where<QBCheckResultItemNode>(p => (p.isRenGong == "true" || p.NodeCode == "TechFileStructure_0005" || p.NodeCode == "TechFileStructure_0006")).Count<QBCheckResultItemNode>();
                        foreach (QBCheckResultItemNode qBNodeItem in qBItem.nodes.Where<QBCheckResultItemNode>(p => (p.CheckResult == "false" && (p.NodeCode != "TechFileStructure_0005" && p.NodeCode != "TechFileStructure_0006"))).ToList<QBCheckResultItemNode>())
                        {
                            MsgErrorItems += qBNodeItem.NodeName + "、";
                        }
                        // For each code that failed before optimizing, matching nodes in the new
                        // result get OptimizeResult "false" if they still fail and "true" if they
                        // now pass. Example: a code failing before and passing now is marked
                        // "true".
                        foreach (string code in lstErrorNodeCode)
                        {
                            qBItem.nodes.FindAll(p => p.NodeCode == code).ForEach(f => {
                                if (f.CheckResult == "false")
                                {
                                    f.OptimizeResult = "false";
                                }
                                else
                                {
                                    f.OptimizeResult = "true";
                                }
                                });
                        }
                    }
                    // The controls are cleared on the UI thread before re-adding,
                    // and items are added in reverse for the same top-docking reason as in
                    // CheckFormat.
                    Invoke(new System.Action(() => CheckPointList.Controls.Clear()));
                    // Uses the same numbering and reverse adding as CheckFormat; AddCheckResult
                    // rebuilds MsgErrorItems and errorCount from the optimized result.
                    List<QBCheckResultItem> lstQBItem = this.optimizeResult.sites;
                    Dictionary<int, QBCheckResultItem> dicFileReusult = new Dictionary<int, QBCheckResultItem>();
                    int i = 1;
                    foreach (QBCheckResultItem qBItem in lstQBItem)
                    {
                        dicFileReusult.Add(i++, qBItem);
                    }
                    int CtlWidth = CheckPointList.Width;
                    this.MsgErrorItems = "";
                    for (int j = dicFileReusult.Count; j > 0; j--)
                    {
                        AddCheckResult(dicFileReusult[j], j, CtlWidth);
                    }
                    SetFinalCheckList();
                    // errorCount here is the number of failing nodes in the optimized result,
                    // summed by AddCheckResult.
                    Invoke(new System.Action(() => SetOptimizeResultView(errorCount, manualCount)));
                }
            }
            catch (Exception ex)
            {
                Log.Error("审查格式出现异常：" + ex.Message + Environment.NewLine + ex.StackTrace);
                MsgBox.ShowError("审查格式出现异常：" + ex.Message);
                Invoke(new System.Action(() => (this.ParentForm ?? this).Close()));
            }
        }
        /// <summary>
        /// 技术标审查结果展示
        /// </summary>
        /// <param name="checkResult">审查结果</param>
        /// <param name="ShowIndex">当前展示序号</param>
        /// <param name="CtlWidth">控件的宽度</param>
        public void AddCheckResult(QBCheckResultItem checkResult, int ShowIndex, int CtlWidth)
        {
            // Same handle wait and Invoke marshalling as the other setters, passing all three
            // arguments.
            if (CheckPointList.InvokeRequired)
            {
                while (!CheckPointList.IsHandleCreated)
                {
                    if (Disposing || IsDisposed) return;
                }
                AddCheckResultDelegate d = new AddCheckResultDelegate(AddCheckResult);
                CheckPointList.Invoke(d, new object[] { checkResult, ShowIndex, CtlWidth });
            }
            else
            {
                //将手动提交文件，文件结构，文件排序的审查项设置为true防止信息被覆盖
                checkResult.nodes.FindAll(p => (p.NodeCode == "TechFileStructure_0005" || p.NodeCode == "TechFileStructure_0006")).ForEach(f => f.CheckResult = "true");
                // The panel is added before its height is applied, and its height is taken from
                // its TotalHeight after creation.
                CheckResultDetail detail = new CheckResultDetail(checkResult, ShowIndex, CtlWidth);
                detail.Name = "AddCheckResult" + ShowIndex.ToString();
                detail.Dock = DockStyle.Top; 
                detail.TempPathAll = this.TBContext.TemplatePath;
                detail.outFileName = this.outFileName;
                CheckPointList.Controls.Add(detail);
                int tatalHeight = detail.TotalHeight;
                detail.Size = new Size(detail.Width, tatalHeight);
                // Failing nodes are counted after the two structure codes are forced to "true", so
                // those codes never add to errorCount or to the failing-name list.
                List<QBCheckResultItemNode> lstErrorItem = checkResult.nodes.Where<QBCheckResultItemNode>(p => p.CheckResult == "false").ToList<QBCheckResultItemNode>();
                foreach (var temp in lstErrorItem)
                {
                    this.MsgErrorItems += temp.NodeName + "、";
                }
                errorCount += lstErrorItem.Count;
            }
        }
        /// <summary>
        /// 技术标审查结果视图重新设置
        /// </summary>
        /// <param name="state"></param>
        public void SetDefaultViewNew(int state)
        {
            // State 0 only clears the list. States 1 and 2 hide the older panels, show the
            // matching progress and zero errorCount.
            if (state == 0)
            {
                CheckPointList.Controls.Clear();
            }
            else if (state == 1)
            {
                this.btnDetail.Visible = false;
                this.panMiddle.Visible = false;
                CheckPointList.Visible = false;
                this.panMiddle.Visible = false;
                SetLoadingView(true);
                errorCount = 0;
                lblFinish.Text = "正在审查中...（请耐心等待）";
                lblFinish.ForeColor = Color.FromArgb(64, 151, 239);
                picSearch.Image = Resources.search;
            }
            else if (state == 2)
            {
                this.btnDetail.Visible = false;
                this.panMiddle.Visible = false;
                this.panMiddleNew.Visible = false;
                SetOptimizeLoadingView(true, "正在优化排版...");
                errorCount = 0;
                lblFinish.Text = "正在优化排版...";
                lblFinish.ForeColor = Color.FromArgb(64, 151, 239);
                picSearch.Image = Resources.search;
            }
        }
        /// <summary>
        /// Builds the unit info passed as DanWeiNameLst: a bidding-unit line from TBContext.TBDW,
        /// then a qualification line with trailing semicolons trimmed.
        /// </summary>
        private List<string> GetDWInfoListInfoNew()
        {
            List<string> lstInfo = new List<string>();
            string staff = TBContext.TBDW;
            string DW = "投标单位：" + staff;
            lstInfo.Add(DW);
            string Zi = "";
            string DWInfo = "单位资质：" + Zi.TrimEnd(';');
            lstInfo.Add(DWInfo);
            return lstInfo;
        }

        /// <summary>
        /// Both btnOK and btnCancel are wired to this handler.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this sets the event wiring: btnRestart reuses btnCheck_Click,
        /// btnExportOptimize reuses btnExportWord_Click, and btnCancel and btnOK both close through
        /// BtnOK_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckTechForm));
            this.panTopT = new DSkin.Controls.DSkinPanel();
            this.btnCancel = new DSkin.Controls.DSkinButton();
            this.btnOK = new DSkin.Controls.DSkinButton();
            this.btnRestart = new DSkin.Controls.DSkinButton();
            this.btnOptimize = new DSkin.Controls.DSkinButton();
            this.btnExportWord = new DSkin.Controls.DSkinButton();
            this.lblCheckInfo = new DSkin.Controls.DSkinLabel();
            this.btnDetail = new TalreNex.Controls.WhiteBlueButton();
            this.picSearch = new System.Windows.Forms.PictureBox();
            this.lblFinish = new System.Windows.Forms.Label();
            this.btnCheck = new TalreNex.Controls.BlueButton();
            this.panMiddle = new DSkin.Controls.DSkinPanel();
            this.lblNote = new System.Windows.Forms.Label();
            this.lblCount = new DSkin.Controls.DSkinLabel();
            this.picCheckList = new DSkin.Controls.DSkinPictureBox();
            this.label1 = new DSkin.Controls.DSkinLabel();
            this.CheckPointList = new DSkin.Controls.DSkinPanel();
            this.panShadow = new DSkin.Controls.DSkinPanel();
            this.panMiddleNew = new DSkin.Controls.DSkinPanel();
            this.pnlOptimizePics = new DSkin.Controls.DSkinPanel();
            this.dSkinPictureBox4 = new DSkin.Controls.DSkinPictureBox();
            this.contentLabel4 = new TalreNex.Controls.ContentLabel();
            this.dSkinPictureBox6 = new DSkin.Controls.DSkinPictureBox();
            this.contentLabel6 = new TalreNex.Controls.ContentLabel();
            this.pnlPics = new DSkin.Controls.DSkinPanel();
            this.dSkinPictureBox3 = new DSkin.Controls.DSkinPictureBox();
            this.contentLabel3 = new TalreNex.Controls.ContentLabel();
            this.dSkinPictureBox2 = new DSkin.Controls.DSkinPictureBox();
            this.contentLabel2 = new TalreNex.Controls.ContentLabel();
            this.dSkinPictureBox1 = new DSkin.Controls.DSkinPictureBox();
            this.contentLabel1 = new TalreNex.Controls.ContentLabel();
            this.dSkinLabel2 = new DSkin.Controls.DSkinLabel();
            this.btnExportOptimize = new DSkin.Controls.DSkinButton();
            ((System.Windows.Forms.Control)(this.mainPanel)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.panTopT)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSearch)).BeginInit();
            ((System.Windows.Forms.Control)(this.panMiddle)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.panMiddleNew)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.pnlOptimizePics)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.pnlPics)).SuspendLayout();
            ((System.Windows.Forms.Control)(this)).SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.panTop.Size = new System.Drawing.Size(1118, 48);
            // 
            // mainPanel
            // 
            ((System.Windows.Forms.Control)(this.mainPanel)).Controls.Add(this.panMiddleNew);
            ((System.Windows.Forms.Control)(this.mainPanel)).Controls.Add(this.CheckPointList);
            ((System.Windows.Forms.Control)(this.mainPanel)).Controls.Add(this.panMiddle);
            ((System.Windows.Forms.Control)(this.mainPanel)).Controls.Add(this.panShadow);
            ((System.Windows.Forms.Control)(this.mainPanel)).Controls.Add(this.panTopT);
            this.mainPanel.Size = new System.Drawing.Size(1118, 604);
            // 
            // maxBox
            // 
            ((System.Windows.Forms.PictureBox)(this.maxBox)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // panTopT
            // 
            this.panTopT.BackColor = System.Drawing.Color.White;
            this.panTopT.Borders.LeftColor = System.Drawing.Color.Gainsboro;
            this.panTopT.Borders.RightColor = System.Drawing.Color.Gainsboro;
            ((System.Windows.Forms.Control)(this.panTopT)).Controls.Add(this.btnExportOptimize);
            ((System.Windows.Forms.Control)(this.panTopT)).Controls.Add(this.btnCancel);
            ((System.Windows.Forms.Control)(this.panTopT)).Controls.Add(this.btnOK);
            ((System.Windows.Forms.Control)(this.panTopT)).Controls.Add(this.btnRestart);
            ((System.Windows.Forms.Control)(this.panTopT)).Controls.Add(this.btnOptimize);
            ((System.Windows.Forms.Control)(this.panTopT)).Controls.Add(this.btnExportWord);
            ((System.Windows.Forms.Control)(this.panTopT)).Controls.Add(this.lblCheckInfo);
            ((System.Windows.Forms.Control)(this.panTopT)).Controls.Add(this.btnDetail);
            ((System.Windows.Forms.Control)(this.panTopT)).Controls.Add(this.picSearch);
            ((System.Windows.Forms.Control)(this.panTopT)).Controls.Add(this.lblFinish);
            ((System.Windows.Forms.Control)(this.panTopT)).Controls.Add(this.btnCheck);
            this.panTopT.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTopT.Location = new System.Drawing.Point(0, 0);
            this.panTopT.Name = "panTopT";
            this.panTopT.RightBottom = ((System.Drawing.Image)(resources.GetObject("panTopT.RightBottom")));
            this.panTopT.Size = new System.Drawing.Size(1118, 98);
            this.panTopT.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.AdaptImage = true;
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.ButtonBorderWidth = 0;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(64, 151, 239);
            this.btnCancel.HoverColor = System.Drawing.Color.Empty;
            this.btnCancel.HoverImage = null;
            this.btnCancel.Location = new System.Drawing.Point(1000, 33);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalImage = null;
            this.btnCancel.PressColor = System.Drawing.Color.Empty;
            this.btnCancel.PressedImage = null;
            this.btnCancel.Radius = 3;
            this.btnCancel.ShowButtonBorder = false;
            this.btnCancel.Size = new System.Drawing.Size(71, 35);
            this.btnCancel.TabIndex = 132;
            this.btnCancel.Text = "取消";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.TextPadding = 0;
            this.btnCancel.Click += new System.EventHandler(this.BtnOK_Click);

            // 
            // btnOK
            // 
            this.btnOK.AdaptImage = true;
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BaseColor = System.Drawing.Color.FromArgb(64, 151, 239);
            this.btnOK.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.btnOK.ButtonBorderWidth = 0;
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.HoverColor = System.Drawing.Color.Empty;
            this.btnOK.HoverImage = null;
            this.btnOK.Location = new System.Drawing.Point(990, 33);
            this.btnOK.Margin = new System.Windows.Forms.Padding(0);
            this.btnOK.Name = "btnOK";
            this.btnOK.NormalImage = null;
            this.btnOK.PressColor = System.Drawing.Color.Empty;
            this.btnOK.PressedImage = null;
            this.btnOK.Radius = 3;
            this.btnOK.ShowButtonBorder = false;
            this.btnOK.Size = new System.Drawing.Size(66, 35);
            this.btnOK.TabIndex = 131;
            this.btnOK.Text = "确定";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.TextPadding = 0;
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // btnRestart
            // 
            this.btnRestart.AdaptImage = true;
            this.btnRestart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRestart.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.btnRestart.ButtonBorderWidth = 0;
            this.btnRestart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRestart.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnRestart.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnRestart.ForeColor = System.Drawing.Color.FromArgb(64, 151, 239);
            this.btnRestart.HoverColor = System.Drawing.Color.Empty;
            this.btnRestart.HoverImage = null;
            this.btnRestart.Location = new System.Drawing.Point(864, 33);
            this.btnRestart.Margin = new System.Windows.Forms.Padding(0);
            this.btnRestart.Name = "btnRestart";
            this.btnRestart.NormalImage = null;
            this.btnRestart.PressColor = System.Drawing.Color.Empty;
            this.btnRestart.PressedImage = null;
            this.btnRestart.Radius = 3;
            this.btnRestart.ShowButtonBorder = false;
            this.btnRestart.Size = new System.Drawing.Size(83, 35);
            this.btnRestart.TabIndex=130;
            this.btnRestart.Text = "重新检查";
            this.btnRestart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRestart.TextPadding = 0;
            this.btnRestart.Visible = false;
            this.btnRestart.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnOptimize
            // 
            this.btnOptimize.AdaptImage = true;
            this.btnOptimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOptimize.BaseColor = System.Drawing.Color.FromArgb(64, 151, 239);
            this.btnOptimize.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.btnOptimize.ButtonBorderWidth = 0;
            this.btnOptimize.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOptimize.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOptimize.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnOptimize.ForeColor = System.Drawing.Color.White;
            this.btnOptimize.HoverColor = System.Drawing.Color.Empty;
            this.btnOptimize.HoverImage = null;
            this.btnOptimize.Location = new System.Drawing.Point(962, 33);
            this.btnOptimize.Margin = new System.Windows.Forms.Padding(0);
            this.btnOptimize.Name = "btnOptimize";
            this.btnOptimize.NormalImage = null;
            this.btnOptimize.PressColor = System.Drawing.Color.Empty;
            this.btnOptimize.PressedImage = null;
            this.btnOptimize.Radius = 3;
            this.btnOptimize.ShowButtonBorder = false;
            this.btnOptimize.Size = new System.Drawing.Size(94, 35);
            this.btnOptimize.TabIndex = 129;
            this.btnOptimize.Text = "一致化排版";
            this.btnOptimize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOptimize.TextPadding = 0;
            this.btnOptimize.Visible = false;
            this.btnOptimize.Click += new System.EventHandler(this.btnOptimize_Click);
            // 
            // btnExportWord
            // 
            this.btnExportWord.AdaptImage = true;
            this.btnExportWord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportWord.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.btnExportWord.ButtonBorderWidth = 0;
            this.btnExportWord.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExportWord.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnExportWord.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExportWord.ForeColor = System.Drawing.Color.FromArgb(64, 151, 239);
            this.btnExportWord.HoverColor = System.Drawing.Color.Empty;
            this.btnExportWord.HoverImage = null;
            this.btnExportWord.Location = new System.Drawing.Point(825, 33);
            this.btnExportWord.Margin = new System.Windows.Forms.Padding(0);
            this.btnExportWord.Name = "btnExportWord";
            this.btnExportWord.NormalImage = null;
            this.btnExportWord.PressColor = System.Drawing.Color.Empty;
            this.btnExportWord.PressedImage = null;
            this.btnExportWord.Radius = 3;
            this.btnExportWord.ShowButtonBorder = false;
            this.btnExportWord.Size = new System.Drawing.Size(120, 35);
            this.btnExportWord.TabIndex = 128;
            this.btnExportWord.Text = "导出技术标文件";
            this.btnExportWord.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExportWord.TextPadding = 0;
            this.btnExportWord.Visible = false;
            this.btnExportWord.Click += new System.EventHandler(this.btnExportWord_Click);
            // 
            // lblCheckInfo
            // 
            this.lblCheckInfo.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCheckInfo.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblCheckInfo.Location = new System.Drawing.Point(108, 54);
            this.lblCheckInfo.Name = "lblCheckInfo";
            this.lblCheckInfo.Size = new System.Drawing.Size(1, 20);
            this.lblCheckInfo.TabIndex = 88;
            // 
            // btnDetail
            // 
            this.btnDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDetail.AutoSize = false;
            this.btnDetail.ButtonBorderWidth = 1;
            this.btnDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDetail.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDetail.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.btnDetail.DuiBackgroundRender.Radius = 4;
            this.btnDetail.DuiBackgroundRender.RenderBorders = true;
            this.btnDetail.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnDetail.ForeColor = System.Drawing.Color.FromArgb(64, 151, 239);
            this.btnDetail.HoverColor = System.Drawing.Color.Transparent;
            this.btnDetail.HoverImage = null;
            this.btnDetail.Location = new System.Drawing.Point(851, 33);
            this.btnDetail.Margin = new System.Windows.Forms.Padding(0);
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.NormalImage = null;
            this.btnDetail.PressColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnDetail.PressedImage = null;
            this.btnDetail.Radius = 4;
            this.btnDetail.ShowButtonBorder = false;
            this.btnDetail.Size = new System.Drawing.Size(94, 35);
            this.btnDetail.TabIndex = 0;
            this.btnDetail.Text = "查看详情";
            this.btnDetail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDetail.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnDetail.TextPadding = 0;
            this.btnDetail.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
            // 
            // picSearch
            // 
            this.picSearch.Image = global::TorveRex.UI.Properties.Resources.search;
            this.picSearch.Location = new System.Drawing.Point(44, 25);
            this.picSearch.Name = "picSearch";
            this.picSearch.Size = new System.Drawing.Size(49, 49);
            this.picSearch.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picSearch.TabIndex = 86;
            this.picSearch.TabStop = false;
            // 
            // lblFinish
            // 
            this.lblFinish.AutoSize = true;
            this.lblFinish.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFinish.ForeColor = System.Drawing.Color.FromArgb(61, 146, 245);
            this.lblFinish.Location = new System.Drawing.Point(105, 25);
            this.lblFinish.Name = "lblFinish";
            this.lblFinish.Size = new System.Drawing.Size(136, 24);
            this.lblFinish.TabIndex = 84;
            this.lblFinish.Text = "审查完毕";
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.AutoSize = false;
            this.btnCheck.BaseColor = System.Drawing.Color.FromArgb(64, 151, 239);
            this.btnCheck.ButtonBorderWidth = 1;
            this.btnCheck.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCheck.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCheck.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnCheck.DuiBackgroundRender.Radius = 4;
            this.btnCheck.DuiBackgroundRender.RenderBorders = true;
            this.btnCheck.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCheck.ForeColor = System.Drawing.Color.White;
            this.btnCheck.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnCheck.HoverImage = null;
            this.btnCheck.Location = new System.Drawing.Point(962, 33);
            this.btnCheck.Margin = new System.Windows.Forms.Padding(0);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.NormalImage = null;
            this.btnCheck.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnCheck.PressedImage = null;
            this.btnCheck.Radius = 4;
            this.btnCheck.ShowButtonBorder = true;
            this.btnCheck.Size = new System.Drawing.Size(94, 35);
            this.btnCheck.TabIndex = 0;
            this.btnCheck.Text = "执行检查";
            this.btnCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCheck.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnCheck.TextPadding = 0;
            this.btnCheck.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // panMiddle
            // 
            this.panMiddle.BackColor = System.Drawing.Color.Transparent;
            this.panMiddle.Controls.Add(this.lblNote);
            this.panMiddle.Controls.Add(this.lblCount);
            this.panMiddle.Controls.Add(this.picCheckList);
            this.panMiddle.Controls.Add(this.label1);
            this.panMiddle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panMiddle.Location = new System.Drawing.Point(0, 115);
            this.panMiddle.Name = "panMiddle";
            this.panMiddle.RightBottom = ((System.Drawing.Image)(resources.GetObject("panMiddle.RightBottom")));
            this.panMiddle.Size = new System.Drawing.Size(1118, 44);
            this.panMiddle.TabIndex = 1;
            // 
            // lblNote
            // 
            this.lblNote.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblNote.ForeColor = System.Drawing.Color.FromArgb(242, 163, 58);
            this.lblNote.Location = new System.Drawing.Point(332, 8);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(471, 20);
            this.lblNote.TabIndex = 91;
            this.lblNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNote.Visible = false;
            // 
            // lblCount
            // 
            this.lblCount.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCount.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblCount.Location = new System.Drawing.Point(166, 10);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(2, 19);
            this.lblCount.TabIndex = 90;
            // 
            // picCheckList
            // 
            this.picCheckList.Image = global::TorveRex.UI.Properties.Resources.requirement;
            this.picCheckList.Images = new System.Drawing.Image[] {
        global::TorveRex.UI.Properties.Resources.requirement};
            this.picCheckList.Location = new System.Drawing.Point(40, 9);
            this.picCheckList.Name = "picCheckList";
            this.picCheckList.Size = new System.Drawing.Size(18, 20);
            this.picCheckList.TabIndex = 89;
            this.picCheckList.Text = "dSkinPictureBox1";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(68, 106, 175);
            this.label1.Location = new System.Drawing.Point(68, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 24);
            this.label1.TabIndex = 88;
            this.label1.Text = "审查要求列表";
            // 
            // CheckPointList
            // 
            this.CheckPointList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CheckPointList.AutoScroll = true;
            this.CheckPointList.BackColor = System.Drawing.Color.Transparent;
            this.CheckPointList.Location = new System.Drawing.Point(15, 158);
            this.CheckPointList.Name = "CheckPointList";
            this.CheckPointList.RightBottom = ((System.Drawing.Image)(resources.GetObject("CheckPointList.RightBottom")));
            this.CheckPointList.Size = new System.Drawing.Size(1089, 432);
            this.CheckPointList.TabIndex = 2;
            // 
            // panShadow
            // 
            this.panShadow.BackColor = System.Drawing.Color.Transparent;
            this.panShadow.BackgroundImage = global::TorveRex.UI.Properties.Resources.shadow;
            this.panShadow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panShadow.Borders.LeftColor = System.Drawing.Color.Gainsboro;
            this.panShadow.Borders.RightColor = System.Drawing.Color.Gainsboro;
            this.panShadow.Dock = System.Windows.Forms.DockStyle.Top;
            this.panShadow.Location = new System.Drawing.Point(0, 98);
            this.panShadow.Name = "panShadow";
            this.panShadow.RightBottom = ((System.Drawing.Image)(resources.GetObject("panShadow.RightBottom")));
            this.panShadow.Size = new System.Drawing.Size(1118, 17);
            this.panShadow.TabIndex = 92;
            // 
            // panMiddleNew
            // 
            this.panMiddleNew.BackColor = System.Drawing.Color.Transparent;
            this.panMiddleNew.Controls.Add(this.pnlOptimizePics);
            this.panMiddleNew.Controls.Add(this.pnlPics);
            this.panMiddleNew.Controls.Add(this.dSkinLabel2);
            this.panMiddleNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.panMiddleNew.Location = new System.Drawing.Point(0, 159);
            this.panMiddleNew.Name = "panMiddleNew";
            this.panMiddleNew.RightBottom = ((System.Drawing.Image)(resources.GetObject("panMiddleNew.RightBottom")));
            this.panMiddleNew.Size = new System.Drawing.Size(1118, 44);
            this.panMiddleNew.TabIndex = 93;
            this.panMiddleNew.Visible = false;
            // 
            // pnlOptimizePics
            // 
            this.pnlOptimizePics.BackColor = System.Drawing.Color.Transparent;
            this.pnlOptimizePics.Controls.Add(this.dSkinPictureBox4);
            this.pnlOptimizePics.Controls.Add(this.contentLabel4);
            this.pnlOptimizePics.Controls.Add(this.dSkinPictureBox6);
            this.pnlOptimizePics.Controls.Add(this.contentLabel6);
            this.pnlOptimizePics.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlOptimizePics.Location = new System.Drawing.Point(336, 0);
            this.pnlOptimizePics.Name = "pnlOptimizePics";
            this.pnlOptimizePics.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlOptimizePics.RightBottom")));
            this.pnlOptimizePics.Size = new System.Drawing.Size(248, 44);
            this.pnlOptimizePics.TabIndex = 90;
            this.pnlOptimizePics.Text = "pnlPics";
            this.pnlOptimizePics.Visible = false;
            // 
            // dSkinPictureBox4
            // 
            this.dSkinPictureBox4.Dock = System.Windows.Forms.DockStyle.Right;
            this.dSkinPictureBox4.Image = global::TorveRex.UI.Properties.Resources.gou;
            this.dSkinPictureBox4.Images = new System.Drawing.Image[] {
        global::TorveRex.UI.Properties.Resources.gou};
            this.dSkinPictureBox4.Location = new System.Drawing.Point(6, 0);
            this.dSkinPictureBox4.Name = "dSkinPictureBox4";
            this.dSkinPictureBox4.Size = new System.Drawing.Size(24, 44);
            this.dSkinPictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.dSkinPictureBox4.TabIndex = 4;
            this.dSkinPictureBox4.Text = "dSkinPictureBox4";
            // 
            // contentLabel4
            // 
            this.contentLabel4.AutoEllipsis = true;
            this.contentLabel4.AutoSize = false;
            this.contentLabel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.contentLabel4.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel4.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.contentLabel4.Location = new System.Drawing.Point(30, 0);
            this.contentLabel4.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel4.Name = "contentLabel4";
            this.contentLabel4.Size = new System.Drawing.Size(97, 44);
            this.contentLabel4.TabIndex = 5;
            this.contentLabel4.Text = "已优化";
            this.contentLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel4.TextInnerPadding = new System.Windows.Forms.Padding(5, 0, 15, 0);
            this.contentLabel4.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinPictureBox6
            // 
            this.dSkinPictureBox6.Dock = System.Windows.Forms.DockStyle.Right;
            this.dSkinPictureBox6.Image = global::TorveRex.UI.Properties.Resources.error;
            this.dSkinPictureBox6.Images = new System.Drawing.Image[] {
        global::TorveRex.UI.Properties.Resources.error};
            this.dSkinPictureBox6.Location = new System.Drawing.Point(127, 0);
            this.dSkinPictureBox6.Name = "dSkinPictureBox6";
            this.dSkinPictureBox6.Size = new System.Drawing.Size(24, 44);
            this.dSkinPictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.dSkinPictureBox6.TabIndex = 0;
            this.dSkinPictureBox6.Text = "dSkinPictureBox6";
            // 
            // contentLabel6
            // 
            this.contentLabel6.AutoEllipsis = true;
            this.contentLabel6.AutoSize = false;
            this.contentLabel6.Dock = System.Windows.Forms.DockStyle.Right;
            this.contentLabel6.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel6.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.contentLabel6.Location = new System.Drawing.Point(151, 0);
            this.contentLabel6.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel6.Name = "contentLabel6";
            this.contentLabel6.Size = new System.Drawing.Size(97, 44);
            this.contentLabel6.TabIndex = 1;
            this.contentLabel6.Text = "未优化";
            this.contentLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel6.TextInnerPadding = new System.Windows.Forms.Padding(5, 0, 15, 0);
            this.contentLabel6.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlPics
            // 
            this.pnlPics.BackColor = System.Drawing.Color.Transparent;
            this.pnlPics.Controls.Add(this.dSkinPictureBox3);
            this.pnlPics.Controls.Add(this.contentLabel3);
            this.pnlPics.Controls.Add(this.dSkinPictureBox2);
            this.pnlPics.Controls.Add(this.contentLabel2);
            this.pnlPics.Controls.Add(this.dSkinPictureBox1);
            this.pnlPics.Controls.Add(this.contentLabel1);
            this.pnlPics.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlPics.Location = new System.Drawing.Point(584, 0);
            this.pnlPics.Name = "pnlPics";
            this.pnlPics.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlPics.RightBottom")));
            this.pnlPics.Size = new System.Drawing.Size(534, 44);
            this.pnlPics.TabIndex = 89;
            this.pnlPics.Text = "pnlPics";
            // 
            // dSkinPictureBox3
            // 
            this.dSkinPictureBox3.Dock = System.Windows.Forms.DockStyle.Right;
            this.dSkinPictureBox3.Image = global::TorveRex.UI.Properties.Resources.checkTitleRight;
            this.dSkinPictureBox3.Images = new System.Drawing.Image[] {
        global::TorveRex.UI.Properties.Resources.checkTitleRight};
            this.dSkinPictureBox3.Location = new System.Drawing.Point(6, 0);
            this.dSkinPictureBox3.Name = "dSkinPictureBox3";
            this.dSkinPictureBox3.Size = new System.Drawing.Size(24, 44);
            this.dSkinPictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.dSkinPictureBox3.TabIndex = 4;
            this.dSkinPictureBox3.Text = "dSkinPictureBox3";
            // 
            // contentLabel3
            // 
            this.contentLabel3.AutoEllipsis = true;
            this.contentLabel3.AutoSize = false;
            this.contentLabel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.contentLabel3.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel3.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.contentLabel3.Location = new System.Drawing.Point(30, 0);
            this.contentLabel3.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel3.Name = "contentLabel3";
            this.contentLabel3.Size = new System.Drawing.Size(103, 44);
            this.contentLabel3.TabIndex = 5;
            this.contentLabel3.Text = "检查项合格";
            this.contentLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel3.TextInnerPadding = new System.Windows.Forms.Padding(5, 0, 15, 0);
            this.contentLabel3.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinPictureBox2
            // 
            this.dSkinPictureBox2.Dock = System.Windows.Forms.DockStyle.Right;
            this.dSkinPictureBox2.Image = global::TorveRex.UI.Properties.Resources.checkTitleWrong;
            this.dSkinPictureBox2.Images = new System.Drawing.Image[] {
        global::TorveRex.UI.Properties.Resources.checkTitleWrong};
            this.dSkinPictureBox2.Location = new System.Drawing.Point(133, 0);
            this.dSkinPictureBox2.Name = "dSkinPictureBox2";
            this.dSkinPictureBox2.Size = new System.Drawing.Size(24, 44);
            this.dSkinPictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.dSkinPictureBox2.TabIndex = 2;
            this.dSkinPictureBox2.Text = "dSkinPictureBox2";
            // 
            // contentLabel2
            // 
            this.contentLabel2.AutoEllipsis = true;
            this.contentLabel2.AutoSize = false;
            this.contentLabel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.contentLabel2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel2.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.contentLabel2.Location = new System.Drawing.Point(157, 0);
            this.contentLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel2.Name = "contentLabel2";
            this.contentLabel2.Size = new System.Drawing.Size(213, 44);
            this.contentLabel2.TabIndex = 3;
            this.contentLabel2.Text = "检查项不合格【辅助检查人员审查】";
            this.contentLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel2.TextInnerPadding = new System.Windows.Forms.Padding(5, 0, 15, 0);
            this.contentLabel2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinPictureBox1
            // 
            this.dSkinPictureBox1.Dock = System.Windows.Forms.DockStyle.Right;
            this.dSkinPictureBox1.Image = global::TorveRex.UI.Properties.Resources.checkTitleQues;
            this.dSkinPictureBox1.Images = new System.Drawing.Image[] {
        global::TorveRex.UI.Properties.Resources.checkTitleQues};
            this.dSkinPictureBox1.Location = new System.Drawing.Point(370, 0);
            this.dSkinPictureBox1.Name = "dSkinPictureBox1";
            this.dSkinPictureBox1.Size = new System.Drawing.Size(24, 44);
            this.dSkinPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.dSkinPictureBox1.TabIndex = 0;
            this.dSkinPictureBox1.Text = "dSkinPictureBox1";
            // 
            // contentLabel1
            // 
            this.contentLabel1.AutoEllipsis = true;
            this.contentLabel1.AutoSize = false;
            this.contentLabel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.contentLabel1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel1.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.contentLabel1.Location = new System.Drawing.Point(394, 0);
            this.contentLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel1.Name = "contentLabel1";
            this.contentLabel1.Size = new System.Drawing.Size(140, 44);
            this.contentLabel1.TabIndex = 1;
            this.contentLabel1.Text = "检查项疑似不合格";
            this.contentLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel1.TextInnerPadding = new System.Windows.Forms.Padding(5, 0, 15, 0);
            this.contentLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinLabel2
            // 
            this.dSkinLabel2.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinLabel2.ForeColor = System.Drawing.Color.FromArgb(68, 106, 175);
            this.dSkinLabel2.Location = new System.Drawing.Point(12, 6);
            this.dSkinLabel2.Name = "dSkinLabel2";
            this.dSkinLabel2.Size = new System.Drawing.Size(105, 24);
            this.dSkinLabel2.TabIndex = 88;
            this.dSkinLabel2.Text = "检查项审查结果";
            // 
            // btnExportOptimize
            // 
            this.btnExportOptimize.AdaptImage = true;
            this.btnExportOptimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportOptimize.BaseColor = System.Drawing.Color.FromArgb(64, 151, 239);
            this.btnExportOptimize.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.btnExportOptimize.ButtonBorderWidth = 0;
            this.btnExportOptimize.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExportOptimize.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnExportOptimize.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExportOptimize.ForeColor = System.Drawing.Color.White;
            this.btnExportOptimize.HoverColor = System.Drawing.Color.Empty;
            this.btnExportOptimize.HoverImage = null;
            this.btnExportOptimize.Location = new System.Drawing.Point(978, 33);
            this.btnExportOptimize.Margin = new System.Windows.Forms.Padding(0);
            this.btnExportOptimize.Name = "btnExportOptimize";
            this.btnExportOptimize.NormalImage = null;
            this.btnExportOptimize.PressColor = System.Drawing.Color.Empty;
            this.btnExportOptimize.PressedImage = null;
            this.btnExportOptimize.Radius = 3;
            this.btnExportOptimize.ShowButtonBorder = false;
            this.btnExportOptimize.Size = new System.Drawing.Size(94, 35);
            this.btnExportOptimize.TabIndex = 133;
            this.btnExportOptimize.Text = "导出文档";
            this.btnExportOptimize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExportOptimize.TextPadding = 0;
            this.btnExportOptimize.Visible = false;
            this.btnExportOptimize.Click += new System.EventHandler(this.btnExportWord_Click);
            // 
            // CheckTechForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1118, 652);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "CheckTechForm";
            this.ShadowColor = System.Drawing.Color.Gray;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "技术标审查";
            ((System.Windows.Forms.Control)(this.mainPanel)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.panTopT)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.panTopT)).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSearch)).EndInit();
            ((System.Windows.Forms.Control)(this.panMiddle)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.panMiddle)).PerformLayout();
            ((System.Windows.Forms.Control)(this.panMiddleNew)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.panMiddleNew)).PerformLayout();
            ((System.Windows.Forms.Control)(this.pnlOptimizePics)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.pnlPics)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this)).ResumeLayout(false);

        }


        /// <summary>
        /// These delegate types match the signatures of the setters, so each can pass itself to
        /// Control.Invoke when called off the UI thread.
        /// </summary>
        public delegate void AddCheckResultDelegate(QBCheckResultItem qB, int ShowIndex, int CtlWidth);
        public delegate void InitUserControlsCallBack(int state);
        public delegate void SetLoadingViewDelegate(Boolean Show);
        public delegate void SetOptimizeLoadingViewDelegate(Boolean ShowLoading, string MsgInfo);
        public delegate void SetFinalCheckListDelegate();
        public delegate void SetFinishDelegate(bool isFinish);
        public delegate void SetFormatDelegate();
        public delegate void SetTxtDelegate(string lbl, bool isFit);

        /*--新增属性--*/

        public const string FitTag = "OK";//技术标基础检查--当做validdata，标记为OK则表示该项通过了检查
        /// <summary>
        /// Set by btnOptimize_Click in the older view and not cleared here. It makes CheckFormat
        /// reformat and lets the image warning appear.
        /// </summary>
        public bool IsNeedFormat = false;
        /// <summary>
        /// Set by SetFinalCheckList when a row tagged "-1" is in error; SetBtnView and
        /// SetOptimizeResultView read it only together with IsNeedFormat.
        /// </summary>
        public bool IsImageWarm = false;
        public bool IsNeedExport = false;
        /// <summary>
        /// Written by CheckFormat in the newer view. FormatAndExport reads its sites to learn which
        /// nodes failed before optimizing.
        /// </summary>
        private TorveRex.Bizlogic.EntityPro.Anbiaoformat checkfileResult = null;//新的检查文档审查结果
        /// <summary>
        /// Written by FormatAndExport's recheck of the reformatted documents.
        /// </summary>
        private TorveRex.Bizlogic.EntityPro.Anbiaoformat optimizeResult = null;//新的优化文档审查结果
        /// <summary>
        /// Decided in ShowLoad from the rule file's extension; almost every view method branches on
        /// it.
        /// </summary>
        public bool TechCheckNewInterface = false;
        /// <summary>
        /// Reset by states 1 and 2 and by FormatAndExport; raised by SetCheckResult and
        /// AddCheckResult on the UI thread. Labels, colours and export prompts read it.
        /// </summary>
        public int errorCount = 0;
        public int manualCount = 0;
        /// <summary>
        /// Each failing node name followed by "、"; btnExportWord_Click trims the last separator
        /// before showing it.
        /// </summary>
        public string MsgErrorItems = "";
        /// <summary>
        /// Rows of the older view keyed by parent ItemTag or by ungrouped check code, built by
        /// SetDefaultView in state 0.
        /// </summary>
        protected Dictionary<string, TorveRex.Bizlogic.CheckChildEntity> dicTechCheckItems = null;
        /// <summary>
        /// Null whenever no check progress is showing; SetLoadingView creates and drops it.
        /// </summary>
        private TalreNex.Controls.LoadingProgress checkTechProgress;
        /// <summary>
        /// Null whenever no optimize progress is showing; SetOptimizeLoadingView creates and drops
        /// it.
        /// </summary>
        private TalreNex.Controls.LoadingProgress OptimizeProgress;
        private System.ComponentModel.IContainer components;
        private DSkin.Controls.DSkinPanel panTopT;
        private DSkin.Controls.DSkinPanel panMiddle;
        /// <summary>
        /// Hosts whichever content is current: TechCheckControl rows, CheckResultDetail panels, or
        /// a loading progress. Several methods clear it completely.
        /// </summary>
        protected DSkin.Controls.DSkinPanel CheckPointList;
        protected TalreNex.Controls.BlueButton btnCheck;
        protected System.Windows.Forms.Label lblFinish;
        protected System.Windows.Forms.PictureBox picSearch;
        protected TalreNex.Controls.WhiteBlueButton btnDetail;
        private DSkin.Controls.DSkinLabel label1;
        private DSkin.Controls.DSkinPictureBox picCheckList;
        protected DSkin.Controls.DSkinLabel lblCount;
        protected DSkin.Controls.DSkinLabel lblCheckInfo;
        private DSkin.Controls.DSkinButton btnOptimize;
        private DSkin.Controls.DSkinButton btnExportWord;
        public System.Windows.Forms.Label lblNote;
        private DSkin.Controls.DSkinPanel panShadow;
        private DSkin.Controls.DSkinPanel panMiddleNew;
        private DSkin.Controls.DSkinLabel dSkinLabel2;
        private DSkin.Controls.DSkinPanel pnlPics;
        private DSkin.Controls.DSkinPictureBox dSkinPictureBox3;
        private TalreNex.Controls.ContentLabel contentLabel3;
        private DSkin.Controls.DSkinPictureBox dSkinPictureBox2;
        private TalreNex.Controls.ContentLabel contentLabel2;
        private DSkin.Controls.DSkinPictureBox dSkinPictureBox1;
        private TalreNex.Controls.ContentLabel contentLabel1;

        protected DSkin.Controls.DSkinButton btnRestart; 
        private DSkin.Controls.DSkinButton btnOK;
        protected DSkin.Controls.DSkinButton btnCancel;
        private DSkin.Controls.DSkinPanel pnlOptimizePics;
        private DSkin.Controls.DSkinPictureBox dSkinPictureBox4;
        private TalreNex.Controls.ContentLabel contentLabel4;
        private DSkin.Controls.DSkinPictureBox dSkinPictureBox6;
        private TalreNex.Controls.ContentLabel contentLabel6;
        private DSkin.Controls.DSkinButton btnExportOptimize;
    }
}
