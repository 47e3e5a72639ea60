/*
 * Shows the outcome of a document check as a step in a larger form: a tree of files, a tree of
 * check points, a results grid and two counters. DoCheck refuses to run while any input file is
 * open, then starts DoCheckResult on a background STA thread. DoCheckResult builds the
 * manual-review rows, converts every file to PDF and runs the checker through GetCheckResult (or
 * GetCheckResultNew). It then reads the "data" table from template.db3 into lstResult and groups
 * it by document and check-point code into lstResultGroup. Finally it rebinds the trees, grid and
 * counters on the UI thread. Every binder reads these shared lists, so they must be filled first,
 * and BindPointTree must run before BindData and BindStat because it stamps the ParentNodeName and
 * TopNodeName values those two filter on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.Helper;
using TorveRex.UI.TechCheck;
using AlvorioWinLib.Common;
using Alvorio.Data;
using System.Collections.Concurrent;

namespace TorveRex.Pro.ProForm.DocumentOptimize
{
    public partial class CtrFileResult : DSkinUserControl
    {
        #region 对象公共字段
        /// <summary>
        /// Backing delegate for btnNextClick; the custom add/remove accessors combine handlers
        /// here, and BtnOptimize_Click invokes it only when at least one handler is attached.
        /// </summary>
        private EventHandler btnNextHandle;
        /// <summary>
        /// 下一步点击
        /// </summary>
        public event EventHandler btnNextClick
        {
            add { btnNextHandle += value; }
            remove { btnNextHandle -= value; }
        }
        /// <summary>
        /// Backing delegate for btnBackClick, raised by BtnBack_Click with this control as sender.
        /// </summary>
        private EventHandler btnBackHandle;
        /// <summary>
        /// 上一步点击
        /// </summary>
        public event EventHandler btnBackClick
        {
            add { btnBackHandle += value; }
            remove { btnBackHandle -= value; }
        }
        /// <summary>
        /// 模板文件
        /// </summary>
        public string TemplateFilePath = null;

        /// <summary>
        /// 结果Data
        /// </summary>
        public List<FormatResult> lstResult = null;

        /// <summary>
        /// 结果分组Data
        /// </summary>
        public List<FormatResultGroup> lstResultGroup = null;

        /// <summary>
        /// 人工审核Data
        /// </summary>
        List<FormatResult> lstRenGongData = null;

        /// <summary>
        /// 父窗体
        /// </summary>
        public frmDocumentOptimize SourceForm;
        #endregion




        public CtrFileResult()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 页面第一次加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void CtrFileResult_Load(object sender, EventArgs e)
        {
            // Only the grid columns are built on load; the trees stay empty until DoCheckResult
            // finishes, because they need lstResult and lstResultGroup.
            InitColumn();
        }

        #region 初始化页面基本元素


        /// <summary>
        /// 结果列表表头格式初始化
        /// </summary>
        void InitColumn()
        {
            // Each DataPropertyName must match a FormatResult property name; the column order also
            // fixes the cell indexes, so SetCompareResult's index 6 is the seventh column,
            // ErrorSummaryDetail.
            gridResult.Columns.Add(new DSkinGridListColumn() { Name = "序号", DataPropertyName = "Xh", EnabledOrder = false });
            gridResult.Columns.Add(new DSkinGridListColumn() { Name = "文件名", DataPropertyName = "DocName", EnabledOrder = false });
            gridResult.Columns.Add(new DSkinGridListColumn() { Name = "段落位置", DataPropertyName = "ErrorParagraph", EnabledOrder = false });
            gridResult.Columns.Add(new DSkinGridListColumn() { Name = "检查点名称", DataPropertyName = "CheckPointName", EnabledOrder = false });
            gridResult.Columns.Add(new DSkinGridListColumn() { Name = "检查点要求", DataPropertyName = "CheckPointRequirement", EnabledOrder = false });
            gridResult.Columns.Add(new DSkinGridListColumn() { Name = "错误概括", DataPropertyName = "ErrorSummary", EnabledOrder = false });
            gridResult.Columns.Add(new DSkinGridListColumn() { Name = "错误详述", DataPropertyName = "ErrorSummaryDetail", EnabledOrder = false });


            // Passes a width of 10 for column 0 (the Xh column); the other columns are sized by
            // ComFunction.
            ComFunction.SetGridListColumnsWidth(gridResult, new Dictionary<int, int> { { 0, 10 } });//根据列表宽度比设置列表宽度
        }

        #endregion

        #region 文件树
        /// <summary>
        /// Needs lstResultGroup to be filled, so it is only called after DoCheckResult has grouped
        /// the results.
        /// </summary>
        public void BindFileTree(List<FileInfoEntity> files)
        {
            treeFile.Nodes.Clear();
            DSkinTreeViewNode tn_console = new DSkinTreeViewNode();
            tn_console.Text = "全部";

            // Numbering restarts at 1 on every bind, so a filtered search shows "1、", "2、"… for
            // the matches rather than their positions in the full list.
            int nodeIndex = 1;
            foreach (var file in files)
            {
                // Sums the per-code group counts for this file; for groups of 3 and 2 rows the
                // node shows 5, which equals the file's row count in lstResult.
                var errorCount = lstResultGroup.FindAll(p => p.DocName == file.FileName).Sum(p => p.dataCount);
                DSkinTreeViewNode tn_tempConsole = new DSkinTreeViewNode() { Text = (nodeIndex++) + "、" + file.FileNameWithoutEx, Tag = new TemplateNodeTagClass { ErrorCount = errorCount, NodeTag = file, ShowIcon = false, ShowError = false }, Template = typeof(OptNodeItemTemplate) };
                tn_console.Nodes.Add(tn_tempConsole);
            }
            // All file nodes hang under one root node "全部"; the other binders treat a selection of
            // that root, or no selection, as "all files".
            treeFile.Nodes.Add(tn_console);
            treeFile.ExpandAll();
            // Clearing the selection after a rebind puts the check-point tree and grid back in
            // their "all files" state the next time they bind.
            treeFile.SelectedNode = null;
        }
        #endregion

        #region 文件树上搜索

        private void UserSearch1_SearchClick(object sender, EventArgs e)
        {
            string strSearch = userSearch1.Text;
            // An empty search text rebinds every file from SourceForm.lstFile; otherwise only
            // names without extension that contain the text, matched with string.Contains
            // (ordinal, case-sensitive).
            if (string.IsNullOrEmpty(strSearch))
            {
                BindFileTree(SourceForm.lstFile);

            }
            else
            {
                var data = SourceForm.lstFile.FindAll(p => p.FileNameWithoutEx.Contains(strSearch));
                BindFileTree(data);
            }

        }
        #endregion

        #region 检查点列表
        /// <summary>
        /// Rebuilds the two-level check-point tree with error counts for the selected file, then
        /// calls BindData so the grid matches the new tree.
        /// </summary>
        public void BindPointTree()
        {
            treeCheckPoint.Nodes.Clear();
            treeCheckPoint.Visible = true;
            // The service list is always fetched, but for the "docAudit" and "ConstructFileAudit"
            // check types it is replaced by the menu list already held by the parent form.
            List<CheckMenu1> tempMenuList = new TorveRex.Bizlogic.Service.Service_Optimize().GetCheckPoints();
            if (SourceForm.checkType == "docAudit" || SourceForm.checkType == "ConstructFileAudit")
            {
                tempMenuList = SourceForm.menuList;
            }

            foreach (var menu1 in tempMenuList)
            {
                DSkinTreeViewNode tn_tempConsole = new DSkinTreeViewNode();
                tn_tempConsole.Text = menu1.目录名;
                // A top-level node carries the list of second-level menus as its Tag rather than a
                // TemplateNodeTagClass; BindData tells the two levels apart by this.
                tn_tempConsole.Tag = menu1.二级目录;
                foreach (var menu2 in menu1.二级目录)
                {
                    int iErrorCount = 0;
                    List<FormatResultGroup> lstData = new List<FormatResultGroup>();
                    if (treeFile.SelectedNode != null && treeFile.SelectedNode.Text != "全部")
                    {
                        // With a single file selected, counts come only from that file's groups;
                        // the file is found through the NodeTag set in BindFileTree.
                        lstData = lstResultGroup.FindAll(p => p.DocName == ((FileInfoEntity)((TemplateNodeTagClass)treeFile.SelectedNode.Tag).NodeTag).FileName);

                    }
                    else
                    {
                        lstData = lstResultGroup;
                    }
                    foreach (var point in menu2.检测点)
                    {
                        // Adds each point's group counts under this second-level menu; points P1
                        // with 3 rows and P2 with 2 rows give a count of 5.
                        iErrorCount = iErrorCount + lstData.FindAll(p => p.TypeCode == point.NodeCode).Sum(p => p.dataCount);
                        // Stamps the menu names onto every result row with this code, across all
                        // files, so BindData and BindStat can filter rows by menu name.
                        lstResult.FindAll(p => p.CheckPointTypeCode == point.NodeCode).ForEach(p =>
                        {
                            p.ParentNodeName = menu2.目录名;
                            p.TopNodeName = menu1.目录名;
                        });
                    }
                    // CheckTag carries the second-level name, and BindData filters on it when this
                    // node is selected.
                    TemplateNodeTagClass tag = new TemplateNodeTagClass { CheckTag = menu2.目录名, ErrorCount = iErrorCount, NodeTag = menu1.目录名, ShowIcon = true, ShowError = true };

                    DSkinTreeViewNode tn_tempConsole2 = new DSkinTreeViewNode() { Text = menu2.目录名, Tag = tag, Template = typeof(OptNodeItemTemplate) };
                    tn_tempConsole.Nodes.Add(tn_tempConsole2);

                }
                treeCheckPoint.Nodes.Add(tn_tempConsole);

            }
            treeCheckPoint.ExpandAll();
            treeCheckPoint.SelectedNode = null;

            BindData();

        }
        #endregion

        #region 执行术语检查
        /// <summary>
        /// 执行术语检查
        /// </summary>
        public void DoCheck()
        {

            // Any open input file stops the run before the worker starts; FinishLoad clears the
            // parent form's loading state because DoCheckResult will not reach its own call.
            foreach (var file in SourceForm.lstFile)
            {
                if (ComFunction.IsFileOpen(file.FilePath))
                {
                    SourceForm.FinishLoad();
                    MsgBox.ShowInformation("文件已打开，请关闭后重新检查！");
                    return;
                }
            }
            // Background thread, so the process can exit while a check is still running; STA is
            // set because the work on it is run with a single-threaded apartment.
            Thread thread = new Thread(new ThreadStart(DoCheckResult));
            thread.SetApartmentState(ApartmentState.STA); //重点
            thread.IsBackground = true;
            thread.Start();


        }
        /// <summary>
        /// Runs on the worker thread; all control updates after the results are read go through
        /// Invoke.
        /// </summary>
        public virtual void DoCheckResult()
        {
            //获取人工审核检查点结果
            BindRenGongCheck();

            string strZtbFilePath = SourceForm.anBiaoTmpPath; //获取安标po格式文件路径
            string[] CheckFilePath = SourceForm.lstFile.Select(p => p.FilePath).ToArray(); //获取文件路径
            //待检查文件目录

            //转换PDF
            string anbiaoExchangeFormatPath = TemplateFilePath + "\\分析结果目录";
            // The result database is deleted before the run so a stale one is not read if the
            // checker writes nothing; a failed delete is ignored.
            string anbiaoResultPath = anbiaoExchangeFormatPath + "\\template.db3";
            if (File.Exists(anbiaoResultPath))
            {
                try
                {
                    File.Delete(anbiaoResultPath);
                }
                catch
                {

                }
            }

            List<string> CheckPdfPath = new List<string>();
            DirectoryOpi.TruncateDirPath(anbiaoExchangeFormatPath + "\\PDF", true);

            foreach (var file in CheckFilePath)
            {

                // Every PDF goes into one folder named by the file name without extension.
                string pdfpath = anbiaoExchangeFormatPath + "\\PDF" + "\\" + Path.GetFileNameWithoutExtension(file) + ".pdf";
                string error = new ZtbFileExternalProxy().ConvertFile2PDFWithoutLinkNotice(file, pdfpath);
                if (!string.IsNullOrEmpty(error))
                {
                    MsgBox.ShowKnown(Path.GetFileName(file) + "转换PDF错误：" + error);
                    // An empty entry keeps CheckPdfPath aligned by index with CheckFilePath when a
                    // conversion fails, so the checker still gets one PDF slot per file.
                    CheckPdfPath.Add("");
                    continue;
                }
                CheckPdfPath.Add(pdfpath);
            }
            //执行安标语句
            if (strZtbFilePath.EndsWith("data.db3"))
            {
                // A rules path ending in "data.db3" uses GetCheckResultNew; any other path uses
                // GetCheckResult. A null result from either ends the run without binding anything
                // or calling FinishLoad.
                var tt = GetCheckResultNew(CheckFilePath, CheckPdfPath.ToArray(), strZtbFilePath,
                 anbiaoExchangeFormatPath);
                if (tt == null)
                {
                    return;
                }
            }
            else
            {
                var tt = GetCheckResult(CheckFilePath, CheckPdfPath.ToArray(), strZtbFilePath,
                 anbiaoExchangeFormatPath);
                if (tt == null)
                {
                    return;
                }
            }
            //解析执行结果

            Alvorio.Data.DB db = AnBiaoExtensions.CreateDbWithPassword(anbiaoResultPath, ProviderType.SQLite);
            // Reads all rows of the "data" table that the checker wrote into template.db3 under
            // the results folder.
            DataView dv = db.ExecuteDataView(@"select * from data  ", null);
            db.CloseConn();
            DataTable result = dv.ToTable();

            lstResult = ConvertHelper<FormatResult>.ConvertToList(result);
            // Rows without a check-point code are dropped, so they are not counted for files,
            // groups or trees.
            lstResult.RemoveAll(p => p.CheckPointTypeCode == null || p.CheckPointTypeCode == "");
            foreach (var file in SourceForm.lstFile)
            {
                // A file's ErrorCount is its row count after that filter; 4 rows whose DocName
                // matches give 4.
                file.ErrorCount = lstResult.FindAll(p => p.DocName == file.FileName).Count;
            }
            // Groups by (DocName, code); for each group dataCount equals dataResult.Count, and the
            // tree counts are sums of dataCount.
            lstResultGroup = (from x in lstResult
                              group x by new { x.DocName, x.CheckPointTypeCode } into group1
                              select new FormatResultGroup()
                              {
                                  DocName = group1.Key.DocName,
                                  TypeCode = group1.Key.CheckPointTypeCode,
                                  dataCount = group1.Count(),
                                  dataResult = group1.ToList()
                              }).ToList();

            // Invoke blocks the worker until the UI updates finish, so FinishLoad below runs only
            // after the trees, grid and counters are bound.
            this.Invoke(new Action(() =>
            {
            //绑定文件树
            BindFileTree(SourceForm.lstFile);

            //绑定检查点树
            BindPointTree();

            // With no rows left, the next-step button is disabled and drawn in the same colors
            // that GetCheckResult's failure path uses.
            if (lstResult.Count == 0)
            {
                btnOptimize.Enabled = false;
                btnOptimize.BaseColor = Color.FromArgb(173, 210, 248);
                btnOptimize.DuiBackgroundRender.BorderColor = Color.FromArgb(173, 210, 248);
            }
            else
            {
                btnOptimize.Enabled = true;
                btnOptimize.BaseColor = Color.FromArgb(46, 108, 249);
                btnOptimize.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            }
            // The designer sets these two count labels 5 pixels wide with AutoSize off; AutoSize
            // is turned on so counts of any width show in full.
            contentLabel2.AutoSize = true;
            contentLabel4.AutoSize = true;
            BindStat();
            }));


            SourceForm.FinishLoad();
        }



        /// <summary>
        /// Serializes the file paths, PDF paths, rules path and output folder to JSON and runs the
        /// named method "Run_DataCheckResult" through ReflectionFunction. Returns null on any
        /// exception, which DoCheckResult reads as "stop".
        /// </summary>
        public virtual Dictionary<string, string> GetCheckResult(string[] CheckFilePath, string[] CheckPdfPath, string anbiaoFormatPath, string TemplateTmpPath)
        {
            try
            {
                ReflectionFunction reflectionFun = new ReflectionFunction();
                string jsonstr = JSONHelper.JsonSerializer(new AnBiaoJson()
                {
                    MethodName = "CheckFile",
                    XiaQuCode = TBContext.Instance.DQInfo,
                    DQArea = TBContext.Instance.DQInfo,
                    filePath = CheckFilePath,
                    anbiaoFormatPath = anbiaoFormatPath,
                    resultPath = TemplateTmpPath,
                    pdfPath = CheckPdfPath
                });// 文件结果分析
                // The JSON is passed through ProcessJsonByVersion before the call, so the text
                // that is sent may differ from the serialized object.
                jsonstr = AnBiaoExtensions.ProcessJsonByVersion(jsonstr);
                var result = reflectionFun.GetInvokeMethod_List("ReflectionFunction", "Run_DataCheckResult", jsonstr);
                return result;
            }
            catch (Exception ex)
            {
                // On failure the error is logged with its stack trace, the user gets a general
                // message, the next-step button is disabled and the parent's loading view is
                // closed.
                Golobal.Log.Error("检查内部错误，请及时联系开发人员：" + ex.Message + Environment.NewLine + ex.StackTrace);
                MsgBox.ShowError("检查内部错误，请及时联系开发人员");
                btnOptimize.Enabled = false;
                btnOptimize.BaseColor = Color.FromArgb(173, 210, 248);
                btnOptimize.DuiBackgroundRender.BorderColor = Color.FromArgb(173, 210, 248);
                SourceForm.SetLoadingView(false, "检查内部错误");
                return null;
            }
        }

        /// <summary>
        /// 获取单位信息---20230112新安标调整
        /// </summary>
        /// <returns></returns>
        private List<string> GetDWInfoListInfoNew()
        {
            List<string> dlist = new List<string>();
            // Each entry is "key,value"; line breaks become full-width commas and trailing ';' are
            // trimmed, so "A\r\nB;" becomes "dwmc,A，B".
            string datastr_DWMC = "dwmc," + SourceForm.dicDW["dwmc"].Replace("\r\n", "，").Replace("\n", "，").TrimEnd(';');
            dlist.Add(datastr_DWMC);


            string datastr_DWXX = "dwxx," + SourceForm.dicDW["dwyydz"].Replace("\r\n", "，").Replace("\n", "，").TrimEnd(';');
            dlist.Add(datastr_DWXX);


            return dlist;
        }




        #endregion 执行术语检查

        #region 按钮事件

        public void BtnBack_Click(object sender, EventArgs e)
        {
            // Forwards the click to whoever subscribed to btnBackClick.
            if (btnBackHandle != null) btnBackHandle(this, EventArgs.Empty);
        }
        public virtual void BtnOptimize_Click(object sender, EventArgs e)
        {
            // Forwards the click to btnNextClick subscribers; overriding members can change this
            // step.
            if (btnNextHandle != null) btnNextHandle(this, EventArgs.Empty);

        }


        #endregion

        /// <summary>
        /// A file change recounts the check-point tree (which also rebinds the grid), then
        /// refreshes the counters.
        /// </summary>
        private void TreeFile_SelectedNodeChanged(object sender, EventArgs e)
        {
            BindPointTree();
            BindStat();
        }

        private void TreeCheckPoint_SelectedNodeChanged(object sender, EventArgs e)
        {

            BindData();

        }


        void BindData()
        {
            // Copies into a new list so the filters below never change lstResult itself.
            var p = new List<FormatResult>();
            p.AddRange(lstResult);
            if (treeFile.SelectedNode != null && treeFile.SelectedNode.Text != "全部")
            {
                p = p.FindAll(item => item.DocName == ((FileInfoEntity)((TemplateNodeTagClass)treeFile.SelectedNode.Tag).NodeTag).FileName);

            }

            // Manual-review rows are added after the file filter, so they appear whatever file is
            // selected; they are not part of lstResult, so tree counts and BindStat leave them
            // out.
            if (lstRenGongData.Count > 0)
            {
                p.AddRange(lstRenGongData);
            }
            if (treeCheckPoint.SelectedNode != null)
            {
                string ParentNodeName = "";
                // A second-level node (TemplateNodeTagClass tag) filters by ParentNodeName; a
                // top-level node filters by TopNodeName against its own text.
                if (treeCheckPoint.SelectedNode.Tag is TemplateNodeTagClass)
                {

                    ParentNodeName = ((TemplateNodeTagClass)treeCheckPoint.SelectedNode.Tag).CheckTag.ToString();
                    p = p.FindAll(item => item.ParentNodeName == ParentNodeName);

                }
                else
                {
                    ParentNodeName = treeCheckPoint.SelectedNode.Text;
                    p = p.FindAll(item => item.TopNodeName == ParentNodeName);
                }
            }

            //序号排序
            int xh = 1;
            // Xh is written onto the shared row objects, so the same row can get a different
            // number in each view; it always runs 1..n for the rows shown.
            p.ForEach(item =>
            {
                item.Xh = xh;
                xh++;
            });
            gridResult.DataSource = p;
            gridResult.DataBind();
            // Tooltips and the red marking are applied after DataBind, since they work on the rows
            // just created.
            ComFunction.SetGridListToolTip(gridResult); //设置DataGridView的Cell的ToolTip
            SetCompareResult();
        }
        public void SetCompareResult()
        {
            foreach (DSkinGridListRow row in gridResult.Rows)
            {
                // Cells whose seventh-column text is "否" are shown in red.
                if (Convert.ToString(row.Cells[6].Value) == "否")
                {
                    row.Cells[6].ForeColor = Color.Red;//设置为红色
                }
            }
        }


        /// <summary>
        /// 统计列表数据
        /// </summary>
        public void BindStat()
        {
            // Counts rows in lstResult for the selected file (all files when none or the root is
            // selected); manual-review rows are not included.
            var p = lstResult;
            if (treeFile.SelectedNode != null && treeFile.SelectedNode.Text != "全部")
            {
                p = p.FindAll(item => item.DocName == ((FileInfoEntity)((TemplateNodeTagClass)treeFile.SelectedNode.Tag).NodeTag).FileName);

            }
            // Counts distinct non-null menu names; rows under menus A, A and B give 2 in
            // contentLabel2, while contentLabel4 shows 3. Rows without a stamped name are left out
            // of the first count.
            var errorCountByPoint = p.Select(x => x.ParentNodeName).ToList().FindAll(x => x != null).Distinct().Count();
            contentLabel2.Text = errorCountByPoint.ToString();
            contentLabel4.Text = p.Count.ToString();
            contentLabel2.Refresh();
            contentLabel4.Refresh();


        }
        /// <summary>
        /// 人工审核检查
        /// </summary>


        public void BindRenGongCheck()
        {
            // Always makes a new list, so BindData can read it even when no point is marked
            // manual.
            lstRenGongData = new List<FormatResult>();
            foreach (var top in SourceForm.menuList)
            {
                foreach (var menu2 in top.二级目录)
                {
                    foreach (var point in menu2.检测点)
                    {
                        // Only points with IsRenGong equal to "是" get a row.
                        if (point.IsRenGong == "是")
                        {
                            FormatResult formatResult = new FormatResult();
                            formatResult.CheckPointName = point.NodeName;
                            formatResult.CheckPointRequirement = point.NodeValue;
                            // A value that starts with "{" is read as a JSON object, and its
                            // "content" entry becomes the requirement; if parsing fails or the key
                            // is missing, the raw NodeValue set above stays.
                            if (!string.IsNullOrEmpty(point.NodeValue) && point.NodeValue != "是" && point.NodeValue != "无" && point.NodeValue.StartsWith("{"))
                            {
                                try
                                {
                                    Dictionary<string, string> json = JSONHelper.DeserializeObject<Dictionary<string, string>>(point.NodeValue);
                                    formatResult.CheckPointRequirement = json["content"];
                                }
                                catch
                                {

                                }

                            }

                            formatResult.CheckPointTypeCode = point.NodeCode;
                            // ErrorParagraph and both menu names are set here, because these rows
                            // never pass through BindPointTree.
                            formatResult.ErrorParagraph = "否";
                            formatResult.ParentNodeName = menu2.目录名;
                            formatResult.TopNodeName = top.目录名;
                            lstRenGongData.Add(formatResult);
                        }
                    }

                }
            }
        }
        /// <summary>
        /// 输出的结果
        /// </summary>
        public class FormatResult
        {
            /// <summary>
            /// Rows are filled from the database table by ConvertHelper; the grid shows them
            /// through the DataPropertyName values in InitColumn.
            /// </summary>
            public string DocName { get; set; }
            public string CheckPointName { get; set; }
            public string CheckPointRequirement { get; set; }
            public string ErrorSummary { get; set; }
            public string ErrorSummaryDetail { get; set; }
            public string SectionIndex { get; set; }
            public string ErrorPage { get; set; }
            public string ErrorParagraph { get; set; }
            public string ErrorRun { get; set; }
            /// <summary>
            /// Rows with a null or empty code are removed after loading; the code links each row to
            /// its check point in the menus.
            /// </summary>
            public string CheckPointTypeCode { get; set; }
            /// <summary>
            /// Filled in by BindPointTree or BindRenGongCheck, not from the database; BindData and
            /// BindStat filter on it.
            /// </summary>
            public string ParentNodeName { get; set; }
            public string TopNodeName { get; set; }
            /// <summary>
            /// Display number set by BindData for the current view.
            /// </summary>
            public int Xh { get; set; }
        }

        /// <summary>
        /// 输出的结果
        /// </summary>
        public class FormatResultGroup
        {
            public string DocName { get; set; }
            public string TypeCode { get; set; }
            /// <summary>
            /// Number of rows in this (DocName, TypeCode) group; the file and check-point trees sum
            /// it.
            /// </summary>
            public int dataCount { get; set; }
            public List<FormatResult> dataResult { get; set; }
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Designer container, freed by Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DSkinPanel pnlResult;
        private DSkinPanel pnlFile;
        private UserSearch userSearch1;
        private DSkinTreeView treeFile;
        private DSkinPanel pnlTopTip;
        protected DSkinPanel pnlButton;
        private WhiteBlueButton btnBack;
        protected BlueButton btnOptimize;
        private DSkinTreeView treeCheckPoint;
        private ContentLabel contentLabel1;
        protected NormalGridList gridResult;
        private ContentLabel contentLabel5;
        protected ContentLabel contentLabel4;
        private ContentLabel contentLabel3;
        protected ContentLabel contentLabel2;

        /// <summary>
        /// Standard designer dispose: frees the component container only when called from
        /// Dispose(), not from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: on the left, the file panel with the search box and file tree; on the
        /// right, the result panel with the check-point tree, the count labels and the grid; along
        /// the bottom, the back and next buttons. It also wires the Load, selection, search and
        /// click events used above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrFileResult));
            this.pnlResult = new DSkinPanel();
            this.gridResult = new NormalGridList();
            this.treeCheckPoint = new DSkinTreeView();
            this.pnlTopTip = new DSkinPanel();
            this.contentLabel5 = new ContentLabel();
            this.contentLabel4 = new ContentLabel();
            this.contentLabel3 = new ContentLabel();
            this.contentLabel2 = new ContentLabel();
            this.contentLabel1 = new ContentLabel();
            this.pnlFile = new DSkinPanel();
            this.treeFile = new DSkinTreeView();
            this.userSearch1 = new UserSearch();
            this.pnlButton = new DSkinPanel();
            this.btnBack = new WhiteBlueButton();
            this.btnOptimize = new BlueButton();
            this.pnlResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeCheckPoint)).BeginInit();
            this.pnlTopTip.SuspendLayout();
            this.pnlFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeFile)).BeginInit();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlResult
            // 
            this.pnlResult.BackColor = System.Drawing.Color.Transparent;
            this.pnlResult.Controls.Add(this.gridResult);
            this.pnlResult.Controls.Add(this.treeCheckPoint);
            this.pnlResult.Controls.Add(this.pnlTopTip);
            this.pnlResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlResult.Location = new System.Drawing.Point(210, 0);
            this.pnlResult.Name = "pnlResult";
            this.pnlResult.Padding = new System.Windows.Forms.Padding(2, 0, 15, 0);
            this.pnlResult.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlResult.RightBottom")));
            this.pnlResult.Size = new System.Drawing.Size(839, 613);
            this.pnlResult.TabIndex = 2;
            this.pnlResult.Text = "";
            // 
            // gridResult
            // 
            this.gridResult.BackPageButton.AdaptImage = true;
            this.gridResult.BackPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridResult.BackPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridResult.BackPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridResult.BackPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridResult.BackPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridResult.BackPageButton.Location = new System.Drawing.Point(449, 4);
            this.gridResult.BackPageButton.Name = "btnPrevPage";
            this.gridResult.BackPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridResult.BackPageButton.Radius = 0;
            this.gridResult.BackPageButton.Size = new System.Drawing.Size(50, 24);
            this.gridResult.BackPageButton.Text = "上一页";
            this.gridResult.BackPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridResult.BackPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridResult.Borders.AllColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridResult.Borders.BottomColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridResult.Borders.LeftColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridResult.Borders.RightColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridResult.Borders.TopColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridResult.ColumnFill = true;
            this.gridResult.ColumnHeight = 42;
            this.gridResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridResult.DoubleItemsBackColor = System.Drawing.Color.Transparent;
            this.gridResult.EnabledOrder = true;
            this.gridResult.EnablePage = false;
            this.gridResult.FirstPageButton.AdaptImage = true;
            this.gridResult.FirstPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridResult.FirstPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridResult.FirstPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridResult.FirstPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridResult.FirstPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridResult.FirstPageButton.Location = new System.Drawing.Point(401, 4);
            this.gridResult.FirstPageButton.Name = "btnFistPage";
            this.gridResult.FirstPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridResult.FirstPageButton.Radius = 0;
            this.gridResult.FirstPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridResult.FirstPageButton.Text = "首页";
            this.gridResult.FirstPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridResult.FirstPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridResult.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gridResult.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.gridResult.GoPageButton.AdaptImage = true;
            this.gridResult.GoPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridResult.GoPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(30, 0, 0, 0);
            this.gridResult.GoPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridResult.GoPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridResult.GoPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridResult.GoPageButton.Location = new System.Drawing.Point(290, 4);
            this.gridResult.GoPageButton.Name = "btnGoPage";
            this.gridResult.GoPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridResult.GoPageButton.Radius = 0;
            this.gridResult.GoPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridResult.GoPageButton.Text = "跳转";
            this.gridResult.GoPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridResult.GoPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridResult.GridLineColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridResult.HeaderFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gridResult.HeaderForeColor = System.Drawing.Color.Gray;
            this.gridResult.HoverItemsBackColor = System.Drawing.Color.Empty;
            this.gridResult.HScrollBar.AutoSize = false;
            this.gridResult.HScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.gridResult.HScrollBar.Fillet = true;
            this.gridResult.HScrollBar.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridResult.HScrollBar.Location = new System.Drawing.Point(0, 56);
            this.gridResult.HScrollBar.Name = "";
            this.gridResult.HScrollBar.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.gridResult.HScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridResult.HScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridResult.HScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.gridResult.HScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridResult.HScrollBar.Size = new System.Drawing.Size(605, 8);
            this.gridResult.HScrollBar.Visible = false;
            this.gridResult.LastPageButton.AdaptImage = true;
            this.gridResult.LastPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridResult.LastPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridResult.LastPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridResult.LastPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridResult.LastPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridResult.LastPageButton.Location = new System.Drawing.Point(557, 4);
            this.gridResult.LastPageButton.Name = "btnLastPage";
            this.gridResult.LastPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridResult.LastPageButton.Radius = 0;
            this.gridResult.LastPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridResult.LastPageButton.Text = "尾页";
            this.gridResult.LastPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridResult.LastPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridResult.Location = new System.Drawing.Point(219, 52);
            this.gridResult.Margin = new System.Windows.Forms.Padding(0);
            this.gridResult.Name = "gridResult";
            this.gridResult.NextPageButton.AdaptImage = true;
            this.gridResult.NextPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridResult.NextPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridResult.NextPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridResult.NextPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridResult.NextPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridResult.NextPageButton.Location = new System.Drawing.Point(503, 4);
            this.gridResult.NextPageButton.Name = "btnNextPage";
            this.gridResult.NextPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridResult.NextPageButton.Radius = 0;
            this.gridResult.NextPageButton.Size = new System.Drawing.Size(50, 24);
            this.gridResult.NextPageButton.Text = "下一页";
            this.gridResult.NextPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridResult.NextPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridResult.PageSize = 10;
            this.gridResult.RowHeight = 42;
            this.gridResult.SelectedItem = null;
            this.gridResult.SelectedItemsBackColor = System.Drawing.Color.Empty;
            this.gridResult.Size = new System.Drawing.Size(605, 561);
            this.gridResult.TabIndex = 109;
            this.gridResult.VScrollBar.AutoSize = false;
            this.gridResult.VScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.gridResult.VScrollBar.BitmapCache = true;
            this.gridResult.VScrollBar.Fillet = true;
            this.gridResult.VScrollBar.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridResult.VScrollBar.LargeChange = 1000;
            this.gridResult.VScrollBar.Location = new System.Drawing.Point(596, 1);
            this.gridResult.VScrollBar.Margin = new System.Windows.Forms.Padding(1);
            this.gridResult.VScrollBar.Maximum = 10000;
            this.gridResult.VScrollBar.Name = "";
            this.gridResult.VScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridResult.VScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridResult.VScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.gridResult.VScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridResult.VScrollBar.ShowArrow = false;
            this.gridResult.VScrollBar.Size = new System.Drawing.Size(8, 516);
            this.gridResult.VScrollBar.SmallChange = 500;
            this.gridResult.VScrollBar.Visible = false;
            // 
            // treeCheckPoint
            // 
            this.treeCheckPoint.Borders.RightColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.treeCheckPoint.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeCheckPoint.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.treeCheckPoint.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.treeCheckPoint.HorizontalScrollBarVisible = false;
            this.treeCheckPoint.ItemBackColorHover = System.Drawing.Color.FromArgb(235, 240, 244);
            this.treeCheckPoint.ItemBorderColorHover = System.Drawing.Color.FromArgb(235, 240, 244);
            this.treeCheckPoint.ItemSelectedBackColor = System.Drawing.Color.FromArgb(235, 240, 244);
            this.treeCheckPoint.ItemSelectedBorderColor = System.Drawing.Color.FromArgb(235, 240, 244);
            this.treeCheckPoint.Location = new System.Drawing.Point(2, 52);
            this.treeCheckPoint.Name = "treeCheckPoint";
            this.treeCheckPoint.ShowCheckBox = false;
            this.treeCheckPoint.ShowIcon = false;
            this.treeCheckPoint.Size = new System.Drawing.Size(217, 561);
            this.treeCheckPoint.TabIndex = 11;
            this.treeCheckPoint.Text = "dSkinTreeView1";
            this.treeCheckPoint.SelectedNodeChanged += new System.EventHandler(this.TreeCheckPoint_SelectedNodeChanged);
            // 
            // pnlTopTip
            // 
            this.pnlTopTip.BackColor = System.Drawing.Color.Transparent;
            this.pnlTopTip.Controls.Add(this.contentLabel5);
            this.pnlTopTip.Controls.Add(this.contentLabel4);
            this.pnlTopTip.Controls.Add(this.contentLabel3);
            this.pnlTopTip.Controls.Add(this.contentLabel2);
            this.pnlTopTip.Controls.Add(this.contentLabel1);
            this.pnlTopTip.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopTip.Location = new System.Drawing.Point(2, 0);
            this.pnlTopTip.Name = "pnlTopTip";
            this.pnlTopTip.Padding = new System.Windows.Forms.Padding(15);
            this.pnlTopTip.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlTopTip.RightBottom")));
            this.pnlTopTip.Size = new System.Drawing.Size(822, 52);
            this.pnlTopTip.TabIndex = 0;
            this.pnlTopTip.Text = "";
            // 
            // contentLabel5
            // 
            this.contentLabel5.AutoEllipsis = true;
            this.contentLabel5.AutoSize = false;
            this.contentLabel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.contentLabel5.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel5.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.contentLabel5.Location = new System.Drawing.Point(190, 15);
            this.contentLabel5.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel5.Name = "contentLabel5";
            this.contentLabel5.Size = new System.Drawing.Size(48, 22);
            this.contentLabel5.TabIndex = 4;
            this.contentLabel5.Text = "处问题";
            this.contentLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel5.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // contentLabel4
            // 
            this.contentLabel4.AutoEllipsis = true;
            this.contentLabel4.AutoSize = false;
            this.contentLabel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.contentLabel4.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel4.ForeColor = System.Drawing.Color.Red;
            this.contentLabel4.Location = new System.Drawing.Point(185, 15);
            this.contentLabel4.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel4.Name = "contentLabel4";
            this.contentLabel4.Size = new System.Drawing.Size(5, 22);
            this.contentLabel4.TabIndex = 3;
            this.contentLabel4.Text = "、";
            this.contentLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel4.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // contentLabel3
            // 
            this.contentLabel3.AutoEllipsis = true;
            this.contentLabel3.AutoSize = false;
            this.contentLabel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.contentLabel3.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel3.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.contentLabel3.Location = new System.Drawing.Point(38, 15);
            this.contentLabel3.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel3.Name = "contentLabel3";
            this.contentLabel3.Size = new System.Drawing.Size(147, 22);
            this.contentLabel3.TabIndex = 2;
            this.contentLabel3.Text = "类检查点存在问题，共";
            this.contentLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel3.TextInnerPadding = new System.Windows.Forms.Padding(0, 0, -10, 0);
            this.contentLabel3.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // contentLabel2
            // 
            this.contentLabel2.AutoEllipsis = true;
            this.contentLabel2.AutoSize = false;
            this.contentLabel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.contentLabel2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel2.ForeColor = System.Drawing.Color.Red;
            this.contentLabel2.Location = new System.Drawing.Point(33, 15);
            this.contentLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel2.Name = "contentLabel2";
            this.contentLabel2.Size = new System.Drawing.Size(5, 22);
            this.contentLabel2.TabIndex = 1;
            this.contentLabel2.Text = "、";
            this.contentLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // contentLabel1
            // 
            this.contentLabel1.AutoEllipsis = true;
            this.contentLabel1.AutoSize = false;
            this.contentLabel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.contentLabel1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel1.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.contentLabel1.Location = new System.Drawing.Point(15, 15);
            this.contentLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel1.Name = "contentLabel1";
            this.contentLabel1.Size = new System.Drawing.Size(18, 22);
            this.contentLabel1.TabIndex = 0;
            this.contentLabel1.Text = "共";
            this.contentLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlFile
            // 
            this.pnlFile.BackColor = System.Drawing.Color.Transparent;
            this.pnlFile.Borders.RightColor = System.Drawing.Color.FromArgb(235, 240, 244);
            this.pnlFile.Controls.Add(this.treeFile);
            this.pnlFile.Controls.Add(this.userSearch1);
            this.pnlFile.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFile.Location = new System.Drawing.Point(0, 0);
            this.pnlFile.Name = "pnlFile";
            this.pnlFile.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlFile.RightBottom")));
            this.pnlFile.Size = new System.Drawing.Size(210, 613);
            this.pnlFile.TabIndex = 0;
            this.pnlFile.Text = "";
            // 
            // treeFile
            // 
            this.treeFile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeFile.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.treeFile.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.treeFile.HorizontalScrollBarVisible = false;
            this.treeFile.ItemBackColorHover = System.Drawing.Color.FromArgb(235, 240, 244);
            this.treeFile.ItemBorderColorHover = System.Drawing.Color.FromArgb(235, 240, 244);
            this.treeFile.ItemSelectedBackColor = System.Drawing.Color.FromArgb(235, 240, 244);
            this.treeFile.ItemSelectedBorderColor = System.Drawing.Color.FromArgb(235, 240, 244);
            this.treeFile.Location = new System.Drawing.Point(0, 62);
            this.treeFile.Name = "treeFile";
            this.treeFile.ShowCheckBox = false;
            this.treeFile.ShowIcon = false;
            this.treeFile.Size = new System.Drawing.Size(210, 551);
            this.treeFile.TabIndex = 10;
            this.treeFile.Text = "dSkinTreeView1";
            this.treeFile.SelectedNodeChanged += new System.EventHandler(this.TreeFile_SelectedNodeChanged);
            // 
            // userSearch1
            // 
            this.userSearch1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.userSearch1.BackColor = System.Drawing.Color.White;
            this.userSearch1.BitmapCache = false;
            this.userSearch1.Location = new System.Drawing.Point(15, 15);
            this.userSearch1.Margin = new System.Windows.Forms.Padding(0);
            this.userSearch1.Name = "userSearch1";
            this.userSearch1.RightBottom = ((System.Drawing.Image)(resources.GetObject("userSearch1.RightBottom")));
            this.userSearch1.Size = new System.Drawing.Size(182, 32);
            this.userSearch1.TabIndex = 0;
            this.userSearch1.WaterText = "请输入文件名称";
            this.userSearch1.SearchClick += new System.EventHandler(this.UserSearch1_SearchClick);
            // 
            // pnlButton
            // 
            this.pnlButton.BackColor = System.Drawing.Color.Transparent;
            this.pnlButton.Controls.Add(this.btnBack);
            this.pnlButton.Controls.Add(this.btnOptimize);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton.Location = new System.Drawing.Point(0, 613);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlButton.RightBottom")));
            this.pnlButton.Size = new System.Drawing.Size(1049, 62);
            this.pnlButton.TabIndex = 0;
            // 
            // btnBack
            // 
            this.btnBack.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnBack.AutoSize = false;
            this.btnBack.ButtonBorderWidth = 1;
            this.btnBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBack.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnBack.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnBack.DuiBackgroundRender.Radius = 4;
            this.btnBack.DuiBackgroundRender.RenderBorders = true;
            this.btnBack.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnBack.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnBack.HoverColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnBack.HoverImage = null;
            this.btnBack.Location = new System.Drawing.Point(535, 15);
            this.btnBack.Margin = new System.Windows.Forms.Padding(0);
            this.btnBack.Name = "btnBack";
            this.btnBack.NormalImage = null;
            this.btnBack.PressColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnBack.PressedImage = null;
            this.btnBack.Radius = 4;
            this.btnBack.ShowButtonBorder = true;
            this.btnBack.Size = new System.Drawing.Size(89, 32);
            this.btnBack.TabIndex = 0;
            this.btnBack.Text = "上一步";
            this.btnBack.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBack.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnBack.TextPadding = 0;
            this.btnBack.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnBack.Click += new System.EventHandler(this.BtnBack_Click);
            // 
            // btnOptimize
            // 
            this.btnOptimize.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOptimize.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnOptimize.ButtonBorderWidth = 1;
            this.btnOptimize.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOptimize.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOptimize.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnOptimize.DuiBackgroundRender.Radius = 4;
            this.btnOptimize.DuiBackgroundRender.RenderBorders = true;
            this.btnOptimize.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnOptimize.ForeColor = System.Drawing.Color.White;
            this.btnOptimize.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnOptimize.HoverImage = null;
            this.btnOptimize.Location = new System.Drawing.Point(428, 15);
            this.btnOptimize.Margin = new System.Windows.Forms.Padding(0);
            this.btnOptimize.Name = "btnOptimize";
            this.btnOptimize.NormalImage = null;
            this.btnOptimize.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnOptimize.PressedImage = null;
            this.btnOptimize.Radius = 4;
            this.btnOptimize.ShowButtonBorder = true;
            this.btnOptimize.Size = new System.Drawing.Size(89, 32);
            this.btnOptimize.TabIndex = 0;
            this.btnOptimize.Text = "开始优化";
            this.btnOptimize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOptimize.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnOptimize.TextPadding = 0;
            this.btnOptimize.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnOptimize.Click += new System.EventHandler(this.BtnOptimize_Click);
            // 
            // CtrFileResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlResult);
            this.Controls.Add(this.pnlFile);
            this.Controls.Add(this.pnlButton);
            this.Name = "CtrFileResult";
            this.Size = new System.Drawing.Size(1049, 675);
            this.Load += new System.EventHandler(this.CtrFileResult_Load);
            this.pnlResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeCheckPoint)).EndInit();
            this.pnlTopTip.ResumeLayout(false);
            this.pnlFile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeFile)).EndInit();
            this.pnlButton.ResumeLayout(false);
            this.pnlButton.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
