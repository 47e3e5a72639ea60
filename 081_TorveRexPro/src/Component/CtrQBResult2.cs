/*
 * Shows check results as a list of per-site detail panels, and lets the user run an optimization
 * pass over the technical documents and export the converted files. On load, the JSON file at
 * resultPath is parsed into dicResult and into one tree node per non-empty site. BindResult and
 * BindOptimizeResult turn either dictionary into stacked detail controls inside dSkinPanel2, and
 * SizeChanged rebuilds whichever one exists. The optimize button checks the TechDoc folder under
 * TempPathAll, then runs CheckFormat on a background thread. CheckFormat converts and re-checks
 * each file, marks earlier failures that now pass, and fills OptimizeNewPath, which export later
 * copies from.
 */
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex.Controls;
using TalreNex.Template;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Helper;
using TorveRex.UI.TechCheck;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.Pro.Component
{
    public partial class CtrQBResult2 : DSkin.Controls.DSkinUserControl
    {
        /// <summary>
        /// Check tag of the selected item; if it is still null after load, the first site's name is
        /// used.
        /// </summary>
        public string selCheckItem;

        public List<BSCheckEntity.BSCheckTitle> bsCheckTitles;

        /// <summary>
        /// Backing field for the TBContext property; CheckFormat and YHWordFormat read project,
        /// region and company data from it, so it must be set before optimizing.
        /// </summary>
        private TorveRex.Bizlogic.@global.TBContext TB;

        /// <summary>
        /// Working root folder; the optimize step reads its TechDoc subfolder, and each detail
        /// control is given this path.
        /// </summary>
        public string TempPathAll;

        /// <summary>
        /// Path of the UTF-8 JSON file that the Load handler parses; it must exist before the
        /// control loads.
        /// </summary>
        public string resultPath;

        /// <summary>
        /// Supplies AnbiaoFormatPath for each conversion request built in YHWordFormat.
        /// </summary>
        public BSCheckInfo checkInfo;

        /// <summary>
        /// Failure count shown in the header; each bind method resets and recounts it, so it
        /// reflects the last list drawn.
        /// </summary>
        private int errorCount;

        /// <summary>
        /// Count of nodes whose isRenGong is "否" or whose NodeCode is "3" or "4" in the optimized
        /// results; when positive, the final message gets an extra line.
        /// </summary>
        private int manualSiteCount;

        /// <summary>
        /// Original results keyed 1..n with no gaps, because the loop that fills it skips empty
        /// sites before numbering them; both bind loops index it by every integer from n down to 1.
        /// </summary>
        private Dictionary<int, QBCheckResultItem> dicResult;

        /// <summary>
        /// Files found in TechDoc at click time; CheckFormat converts them in this order.
        /// </summary>
        public string[] TechDocFiles;

        /// <summary>
        /// Timestamped export folder created by the last export.
        /// </summary>
        public string TempTechDocFilePath;

        /// <summary>
        /// PointList.xml, loaded on the UI thread before the worker starts and read only by
        /// CheckFormat.
        /// </summary>
        public XmlDocument xmlDoc;

        /// <summary>
        /// Results of the optimization pass, keyed from 1 in the order they were returned; once
        /// set, it takes priority over dicResult on resize.
        /// </summary>
        private Dictionary<int, QBCheckResultItem> dicOptimize;

        /// <summary>
        /// Maps each converted file path (key, the copy source) to the file name used on export
        /// (value).
        /// </summary>
        private Dictionary<string, string> OptimizeNewPath;

        /// <summary>
        /// Progress view placed in dSkinPanel2 while optimizing; it is set back to null when
        /// hidden, so the next show builds a new one.
        /// </summary>
        private LoadingProgress OptimizeProgress = null;

        public TorveRex.Bizlogic.@global.TBContext TBContext
        {
            get
            {
                return this.TB;
            }
            set
            {
                this.TB = value;
            }
        }

        public CtrQBResult2()
        {
            this.InitializeComponent();
        }

        private void SetControlsStyle()
        {
        }

        private void CtrQBResult_Load(object sender, EventArgs e)
        {
            // Builds one root node that cannot be selected, and adds one child under it for each
            // site that has nodes.
            TViewNodeParentTagClass templateNodeParentTagClass = new TViewNodeParentTagClass();
            DSkinTreeViewNode dSkinTreeViewNode = new DSkinTreeViewNode();
            templateNodeParentTagClass.CheckTag = "清标检查项";
            templateNodeParentTagClass.ErrorCount = 0;
            templateNodeParentTagClass.IsSelected = true;
            templateNodeParentTagClass.CanSelect = false;
            dSkinTreeViewNode.Text = templateNodeParentTagClass.CheckTag;
            dSkinTreeViewNode.Tag = templateNodeParentTagClass;
            dSkinTreeViewNode.Template = typeof(BSJCTViewNodeParentTemplate);
            // The file is parsed in three steps: the top-level object's "checkResult" value is
            // turned back into text and parsed again, and the "bsCheckProResult" value inside it
            // is then parsed as the list of site results.
            List<QBCheckResultItem> jchenglist = TorveRex.Bizlogic.Common.JSONHelper.DeserializeObject<List<QBCheckResultItem>>(TorveRex.Bizlogic.Common.JSONHelper.DeserializeObject<Dictionary<string, object>>(TorveRex.Bizlogic.Common.JSONHelper.DeserializeObject<Dictionary<string, object>>(System.IO.File.ReadAllText(this.resultPath, Encoding.UTF8))["checkResult"].ToString())["bsCheckProResult"].ToString());

            int num = 0;
            this.dicResult = new Dictionary<int, QBCheckResultItem>();
            foreach (QBCheckResultItem bsCheckResultItem in jchenglist)
            {
                // Sites with no nodes get no tree entry and no dictionary key, so num only counts
                // sites that are shown.
                if (bsCheckResultItem.nodes.Count == 0)
                    continue;
                num++;
                // A site's error count is the number of its nodes whose CheckResult is exactly
                // "no".
                int num1 = bsCheckResultItem.nodes.FindAll((QBCheckResultItemNode s) => s.CheckResult == "no").Count;

                TalreNex.Template.TemplateNodeTagClass templateNodeTagClass = new TalreNex.Template.TemplateNodeTagClass();
                templateNodeTagClass.CheckTag = bsCheckResultItem.sitename;

                // Compared against the full list count, including skipped sites.
                bool isLast = num == jchenglist.Count;
                templateNodeTagClass.IsLast = isLast;
                templateNodeTagClass.ErrorCount = num1;

                dSkinTreeViewNode.Item.MouseClick += Item_MouseClick;
                dSkinTreeViewNode.Nodes.Add(new DSkinTreeViewNode()
                {
                    Text = bsCheckResultItem.sitename,
                    Tag = templateNodeTagClass,
                    Template = typeof(BSJCTViewNodeItemTemplate)
                });

                // Keys follow num, for example 1, 2, 3 when three of four sites have nodes.
                this.dicResult.Add(num, bsCheckResultItem);
            }

            this.BSJCTreeView.Nodes.Add(dSkinTreeViewNode);
            // IsSelected was set to true above, so the root is always expanded here and the first
            // child's tag becomes the default selection.
            if (templateNodeParentTagClass.IsSelected)
            {
                dSkinTreeViewNode.Open();
                if (this.selCheckItem == null)
                {
                    this.selCheckItem = ((TalreNex.Template.TemplateNodeTagClass)dSkinTreeViewNode.Nodes[0].Tag).CheckTag;
                }
            }
            this.SetBtnView(false);
            this.SetControlsStyle();
        }

        private void Item_MouseClick(object sender, DuiMouseEventArgs e)
        {
            // A null event argument means the sender is the tree node itself; otherwise the text
            // comes from the clicked element.
            var nodename = e == null ? ((DSkinTreeViewNode)sender).Text : e.OriginalSource.Text;
            if (!string.IsNullOrEmpty(nodename))
            {
                // Keeps the text before the first space, for example "Site A" becomes "Site"; text
                // without a space is kept whole.
                int num = (nodename.IndexOf(" ") > -1 ? nodename.IndexOf(" ") : nodename.Length);
                nodename = nodename.Substring(0, num);
            }
        }

        private void CtrQBResult2_SizeChanged(object sender, EventArgs e)
        {
            // Optimized results win over the original ones, so a resize after optimizing redraws
            // the optimized list.
            if (dicOptimize != null)
            {
                BindOptimizeResult();
                return;
            }
            if (dicResult != null)
            {
                BindResult();
                return;
            }
        }

        public void BindResult()
        {
            int count = this.dicResult.Count;
            // Usable width excludes the panel's side padding, for example 1062 - 10 - 10 = 1042,
            // so each detail control is laid out to fit inside the scroll area.
            int width = this.dSkinPanel2.Width - this.dSkinPanel2.Padding.Left - this.dSkinPanel2.Padding.Right;
            this.dSkinPanel2.Controls.Clear();
            this.errorCount = 0;
            // Adds from the highest key down, because controls docked Top that are added later
            // dock nearer the top; this way key 1 ends up first on screen.
            for (int i = count; i > 0; i--)
            {
                TorveRex.Pro.Component.QingBiao.CtrQBResult2Detail ctrQBResult2Detail = new TorveRex.Pro.Component.QingBiao.CtrQBResult2Detail(this.dicResult[i], i, width);
                ctrQBResult2Detail.Name = string.Concat("clb_", i.ToString());
                ctrQBResult2Detail.Dock = System.Windows.Forms.DockStyle.Top;
                ctrQBResult2Detail.TempPathAll = this.TempPathAll;
                this.dSkinPanel2.Controls.Add(ctrQBResult2Detail);
                int totalHeight = ctrQBResult2Detail.TotalHeight;
                // The height is read after adding, and each detail control is sized to its own
                // TotalHeight so the stacked list scrolls as a whole.
                ctrQBResult2Detail.Size = new System.Drawing.Size(ctrQBResult2Detail.Width, totalHeight);
                this.errorCount += this.dicResult[i].nodes.FindAll((QBCheckResultItemNode s) => s.CheckResult == "no").Count;
            }
        }

        private void BtnOptimize_Click(object sender, EventArgs e)
        {
            // Directory.GetFiles throws if the TechDoc folder does not exist; an empty folder
            // shows a message instead.
            this.TechDocFiles = Directory.GetFiles(this.TempPathAll + "/TechDoc");
            if (this.TechDocFiles.Length == 0)
            {
                MsgBox.ShowInformation("没有发现技术标文件，请检查导入的标书文件，或查看插件日志。");
                return;
            }
            if (!File.Exists(this.TempPathAll + "/TechDoc/PointList.xml"))
            {
                MsgBox.ShowInformation("没有发现技术标文件，请检查导入的标书文件，或查看插件日志。");
                return;
            }
            this.xmlDoc = new XmlDocument();
            // With no resolver, external resources referenced by the XML are not fetched while
            // loading.
            this.xmlDoc.XmlResolver = null;
            this.xmlDoc.Load(this.TempPathAll + "/TechDoc/PointList.xml");
            string attributeValue = this.xmlDoc.GetElementsByTagName("Page")[0].Attributes["TBLB"].Value;
            string[] techDocFiles = this.TechDocFiles;
            for (int i = 0; i < techDocFiles.Length; i++)
            {
                // Stops at the first file that ComFunction.IsFileOpen reports as open, before any
                // conversion starts.
                if (ComFunction.IsFileOpen(techDocFiles[i]))
                {
                    MsgBox.ShowInformation(string.Concat(techDocFiles[i], "（文件被占用，请解除占用后重试）"));
                    return;
                }
            }
            // The button is hidden before the thread starts, so a second click cannot start
            // another run; the finally block in CheckFormat shows it again.
            this.btnOptimize.Visible = false;
            (new Thread(new ThreadStart(this.CheckFormat))
            {
                IsBackground = true
            }).Start();
        }

        /// <summary>
        /// Runs on a background thread; UI updates inside go through SetOptimizeLoadingView and
        /// BindOptimizeResult, which marshal to the UI thread.
        /// </summary>
        public void CheckFormat()
        {
            this.btnOptimize.Enabled = false;
            try
            {
                try
                {
                    this.OptimizeNewPath = new Dictionary<string, string>();
                    this.SetOptimizeLoadingView(true, "文件优化中...");
                    Dictionary<string, string> strs = new Dictionary<string, string>();
                    // Builds a map from each point's NewFileName without its extension to its
                    // PageFilePath, for example "a.docx" becomes key "a"; points with a blank
                    // value in either attribute are skipped.
                    foreach (XmlNode elementsByTag in this.xmlDoc.GetElementsByTagName("Point"))
                    {
                        if (string.IsNullOrEmpty(elementsByTag.Attributes["NewFileName"].Value.Trim()) || string.IsNullOrEmpty(elementsByTag.Attributes["PageFilePath"].Value.Trim()))
                        {
                            continue;
                        }
                        // Dictionary.Add throws on a repeated name, and the outer catch then
                        // reports it as a parse error.
                        strs.Add(elementsByTag.Attributes["NewFileName"].Value.Replace(Path.GetExtension(elementsByTag.Attributes["NewFileName"].Value), ""), elementsByTag.Attributes["PageFilePath"].Value);
                    }

                    List<string> strs1 = new List<string>();
                    int length = this.TechDocFiles.Length;
                    int num1 = 1;
                    this.errorCount = 0;
                    string[] techDocFiles = this.TechDocFiles;
                    for (int i = 0; i < techDocFiles.Length; i++)
                    {
                        // Converts the file first; the returned string is used as the converted
                        // file's path.
                        string str = this.YHWordFormat(techDocFiles[i]);
                        string str1 = Path.GetFileNameWithoutExtension(techDocFiles[i]);
                        // Export name lookup: first the PointList map by file name without
                        // extension, then the FileInfo table by FileCode, and otherwise the raw
                        // file name.
                        if (strs.ContainsKey(str1))
                        {
                            str1 = strs[str1];
                        }
                        else
                        {
                            try
                            {
                                // Single quotes are doubled so that the file code stays inside the
                                // SQL string literal; any error in this lookup is ignored and the
                                // name is left unchanged.
                                string fileName = this.TBContext.ProjectFileInfo.ExecuteToString("select FileName from FileInfo where FileCode='" + str1.Replace("'", "''") + "'", null);
                                if (!string.IsNullOrEmpty(fileName))
                                {
                                    str1 = fileName;
                                }
                            }
                            catch
                            {
                            }
                        }
                        this.SetOptimizeLoadingView(true, string.Concat(new object[] { "文件转换中，正在转换第", num1, "个，共", length, "个：", str1 }));
                        num1++;
                        str1 = string.Concat(str1, ".docx");
                        strs1.Add(str);
                        // Adding the same converted path twice throws, which ends the run through
                        // the catch below.
                        this.OptimizeNewPath.Add(str, str1);
                    }
                    this.SetOptimizeLoadingView(true, "技术文件信息正在读取中...");
                    string str2 = "";
                    // The converted paths are checked again; if the result's sites list is null,
                    // dicOptimize stays empty and nothing is bound.
                    List<QBCheckResultItem> checkResultNew = this.GetCheckResultNew(strs1.ToArray()).sites;
                    this.dicOptimize = new Dictionary<int, QBCheckResultItem>();
                    if (checkResultNew != null)
                    {
                        List<string> lstErrorNodeCode = new List<string>();
                        foreach (QBCheckResultItem value in this.dicResult.Values)
                        {
                            // Collects the node codes that failed in the original results, leaving
                            // out codes "3" and "4", which both counts here treat separately.
                            value.nodes.Where((QBCheckResultItemNode s) => s.CheckResult == "no" && s.NodeCode != "3" && s.NodeCode != "4").ToList().ForEach((QBCheckResultItemNode p) => lstErrorNodeCode.Add(p.NodeCode));
                        }
                        int num2 = 1;
                        this.manualSiteCount = 0;
                        List<QBCheckResultItem>.Enumerator enumerator = checkResultNew.GetEnumerator();
                        while (enumerator.MoveNext())
                        {
                            QBCheckResultItem current = enumerator.Current;
                            this.manualSiteCount = this.manualSiteCount + current.nodes.Where((QBCheckResultItemNode p) => p.isRenGong == "否" || p.NodeCode == "3" || p.NodeCode == "4").Count();
                            List<QBCheckResultItemNode> list = current.nodes.Where((QBCheckResultItemNode s) => s.CheckResult == "no" && s.NodeCode != "3" && s.NodeCode != "4").ToList<QBCheckResultItemNode>();
                            this.errorCount = this.errorCount + list.Count;
                            foreach (QBCheckResultItemNode qBCheckResultItemNode in list)
                            {
                                str2 = string.Concat(str2, qBCheckResultItemNode.NodeName, "：无\n");
                            }
                            foreach (string str3 in lstErrorNodeCode)
                            {
                                // Marks each node whose code failed before: "no" if it still
                                // fails, "yes" if it now passes. For example, code "7" failed
                                // before and has CheckResult "yes" now, so its OptimizeResult
                                // becomes "yes".
                                current.nodes.FindAll((QBCheckResultItemNode p) => p.NodeCode == str3).ForEach((QBCheckResultItemNode f) =>
                                {
                                    if (f.CheckResult == "no")
                                    {
                                        f.OptimizeResult = "no";
                                        return;
                                    }
                                    f.OptimizeResult = "yes";
                                });
                            }
                            this.dicOptimize.Add(num2++, current);
                        }

                        // Binding recounts errorCount over every "no" node, and SetBtnView then
                        // reads that recounted value.
                        this.BindOptimizeResult();
                        this.SetBtnView(true);
                    }
                }
                catch (Exception exception)
                {
                    TorveRex.Bizlogic.Golobal.Log.Error("数据解析错误～" + exception.Message + Environment.NewLine + exception.StackTrace);
                    MsgBox.ShowError("数据解析错误～" + exception.Message);
                    // Returns the header to its pre-optimize state after a failure.
                    this.SetBtnView(false);
                }
            }
            finally
            {
                this.btnOptimize.Visible = true;
                this.btnOptimize.Enabled = true;
            }
        }

        public string YHWordFormat(string file)
        {
            ReflectionFunction reflectionFunction = new ReflectionFunction();
            // Builds the JSON request for the "FormatFileList" method; both region fields take the
            // same DQInfo value.
            string str = JSONHelper.JsonSerializer(new AnBiaoJson()
            {
                MethodName = "FormatFileList",
                XiaQuCode = this.TBContext.DQInfo,
                DQArea = this.TBContext.DQInfo,
                DanWeiName = this.TBContext.BSCheckProResult.TBDW,
                file = file,
                anbiaoFormatPath = this.checkInfo.AnbiaoFormatPath
            });
            str = TorveRex.Bizlogic.Helper.AnBiaoExtensions.ProcessJsonByVersion(str);
            // Runs the request through a version-dependent rewrite, then invokes the evaluation
            // entry point by reflection and returns its string result unchanged.
            return reflectionFunction.GetInvokeMethod("IntelligentEvaluationDLL.dll", "IntelligentEvaluationClass.Evaluation", str);
        }

        private void BtnExport_Click(object sender, EventArgs e)
        {
            // Export needs at least one converted file from a finished optimization run.
            if (this.OptimizeNewPath == null || this.OptimizeNewPath.Count == 0)
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("没有可供导出的文件，请先生成报告～");
                return;
            }
            FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            folderBrowserDialog.Description = "请选择文件存放路径";
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // A new subfolder named bsPoint plus a yyyyMMddHHmmss timestamp is created for
                // each export.
                this.TempTechDocFilePath = string.Concat(folderBrowserDialog.SelectedPath, "\\bsPoint", DateTime.Now.ToString("yyyyMMddHHmmss"));
                TorveRex.Bizlogic.Common.DirectoryOpi.TruncateDirPath(this.TempTechDocFilePath, true);
                // Full export root with exactly one trailing separator, so the prefix test below
                // cannot match a sibling folder whose name starts with the same text.
                string exportRoot = Path.GetFullPath(this.TempTechDocFilePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                foreach (KeyValuePair<string, string> oldFilePath in this.OptimizeNewPath)
                {
                    string targetPath = Path.GetFullPath(string.Concat(this.TempTechDocFilePath, "\\", oldFilePath.Value));
                    // Skips any entry whose resolved target, for example a name containing "..\",
                    // would land outside the export folder.
                    if (!targetPath.StartsWith(exportRoot, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    // GetAvailableFileName supplies the target name when a file of that name is
                    // already there.
                    File.Copy(oldFilePath.Key, TorveRex.Bizlogic.Common.FileOpi.GetAvailableFileName(targetPath));
                }
                TorveRex.Bizlogic.ComFunction.CallAppExRun("Explorer.exe", this.TempTechDocFilePath, true);
            }
        }

        /// <summary>
        /// Pass true to show the final result header and message boxes, or false for the
        /// pre-optimize view, which has the optimize bar and no result header.
        /// </summary>
        private void SetBtnView(bool enabled)
        {
            // Only the optimize button depends on this directly; the other controls are set in the
            // branches below.
            this.btnOptimize.Visible = !enabled;
            if (enabled)
            {
                this.SetOptimizeLoadingView(false, "");
                this.lblFinish.Text = "您的招标文件已全部完成检查";
                this.pnlTop1.Visible = false;
                DSkinPanel dSkinPanel = this.pnlPicLine;
                DSkinPanel dSkinPanel1 = this.pnlTop;
                bool flag = true;
                bool flag1 = flag;
                this.btnExport.Visible = flag;
                bool flag2 = flag1;
                bool flag3 = flag2;
                dSkinPanel.Visible = flag2;
                dSkinPanel1.Visible = flag3;
                string str = "";
                // With no errors, an OK message is shown; if manual items remain, it becomes a
                // warning with an extra hint line.
                if (this.errorCount <= 0)
                {
                    this.picSearch.Image = TorveRex.Pro.Properties.Resources.check_OK;
                    this.lblCheckInfo.Text = "您的招标文件未识别出风险";
                    str = "您的招标文件已全部完成检查，未识别出风险";
                    if (this.manualSiteCount > 0)
                    {
                        str = string.Concat(str, "\n如还需对投标文件检查，请点击左上角的文件列表图标");
                        AlvorioWinLib.Common.MsgBox.ShowWarning(str);
                        return;
                    }
                    AlvorioWinLib.Common.MsgBox.ShowOK(str);
                }
                else
                {
                    this.picSearch.Image = TorveRex.Pro.Properties.Resources.check_Error;
                    DSkinLabel label = this.lblCheckInfo;
                    string str1 = string.Concat("您的招标文件已被识别出", this.errorCount.ToString(), "处风险，请及时查看并处理");
                    string str2 = str1;
                    label.Text = str1;
                    str = str2;
                    // The hint line is added only when manualSiteCount is positive.
                    str = string.Concat(str, this.manualSiteCount > 0 ? "\n如还需对投标文件检查，请点击左上角的文件列表图标" : "");
                    AlvorioWinLib.Common.MsgBox.ShowWarning(str);
                }
            }
            else
            {
                // Shows the optimize bar and hides the result header and legend line.
                this.pnlTop1.Visible = true;
                DSkinPanel dSkinPanel2 = this.pnlPicLine;
                DSkinPanel dSkinPanel3 = this.pnlTop;
                bool flag4 = false;
                bool flag5 = flag4;
                bool flag6 = flag5;
                bool flag7 = flag6;
                dSkinPanel2.Visible = flag6;
                dSkinPanel3.Visible = flag7;
            }
        }

        public void SetOptimizeLoadingView(bool ShowLoading, string Info)
        {
            // When called from the worker thread, it waits until the handle exists, gives up if
            // the control is being disposed, and then re-runs itself on the UI thread with the
            // same arguments.
            if (base.InvokeRequired)
            {
                while (!base.IsHandleCreated)
                {
                    if (base.Disposing || base.IsDisposed)
                    {
                        return;
                    }
                }
                SetOptimizeLoadingViewDelegate loadingViewDelegate = new SetOptimizeLoadingViewDelegate(this.SetOptimizeLoadingView);

                base.Invoke(loadingViewDelegate, new object[] { ShowLoading, Info });
                return;
            }
            if (this.OptimizeProgress == null)
            {
                // The first show clears the result list and fills the panel with a new progress
                // view.
                this.dSkinPanel2.Controls.Clear();
                this.OptimizeProgress = new LoadingProgress();
                this.OptimizeProgress.Dock = System.Windows.Forms.DockStyle.Fill;
                this.dSkinPanel2.Controls.Add(this.OptimizeProgress);
            }
            this.OptimizeProgress.Visible = ShowLoading;
            // Hiding drops the reference, so a later show clears the panel again and creates a
            // fresh view.
            if (!ShowLoading)
            {
                this.OptimizeProgress = null;
            }
            else
            {
                this.OptimizeProgress.DoProcess(Info);
            }
            // The optimize legend becomes visible on every call, whether the progress view is
            // shown or hidden.
            this.pnlOptimizePics.Visible = true;
        }

        public void BindOptimizeResult()
        {
            // Uses the same thread marshaling as SetOptimizeLoadingView, because CheckFormat calls
            // this from its worker thread.
            if (base.InvokeRequired)
            {
                while (!base.IsHandleCreated)
                {
                    if (base.Disposing || base.IsDisposed)
                    {
                        return;
                    }
                }
                BindOptimizeResultDelegate bindDelegate = new BindOptimizeResultDelegate(this.BindOptimizeResult);
                base.Invoke(bindDelegate, null);
                return;
            }
            // Same layout as BindResult, but reads dicOptimize, whose keys also run from 1 to n.
            int count = this.dicOptimize.Count;
            int width = this.dSkinPanel2.Width - this.dSkinPanel2.Padding.Left - this.dSkinPanel2.Padding.Right;
            this.dSkinPanel2.Controls.Clear();
            this.errorCount = 0;
            for (int i = count; i > 0; i--)
            {
                TorveRex.Pro.Component.QingBiao.CtrQBResult2Detail ctrQBResult2Detail = new TorveRex.Pro.Component.QingBiao.CtrQBResult2Detail(this.dicOptimize[i], i, width);
                ctrQBResult2Detail.Name = string.Concat("clb_", i.ToString());
                ctrQBResult2Detail.Dock = System.Windows.Forms.DockStyle.Top;
                ctrQBResult2Detail.TempPathAll = this.TempPathAll;
                this.dSkinPanel2.Controls.Add(ctrQBResult2Detail);
                int totalHeight = ctrQBResult2Detail.TotalHeight;
                ctrQBResult2Detail.Size = new System.Drawing.Size(ctrQBResult2Detail.Width, totalHeight);
                this.errorCount += this.dicOptimize[i].nodes.FindAll((QBCheckResultItemNode s) => s.CheckResult == "no").Count;
            }
        }

        /// <summary>
        /// Used by BindOptimizeResult to re-invoke itself on the UI thread.
        /// </summary>
        public delegate void BindOptimizeResultDelegate();

        public delegate void InitCheckResultDelegate();

        public delegate void SetCheckResultDelegate(string lbl, bool isFit);

        /// <summary>
        /// Used by SetOptimizeLoadingView to re-invoke itself on the UI thread with its two
        /// arguments.
        /// </summary>
        public delegate void SetOptimizeLoadingViewDelegate(bool ShowLoading, string Info);
    }
}
