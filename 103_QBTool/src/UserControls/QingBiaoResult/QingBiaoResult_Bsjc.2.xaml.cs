/*
 * Shows a result screen for check items: a tree of categories on one side and, on the left grid,
 * the detail panel for whichever tree node is selected. When the control loads, it builds the tree
 * from the shared check-info list in GlobalQingBiao.gSet, attaches the selection handler, and
 * shows a default review-content panel. Tree nodes carry a Tag that the selection handler switches
 * on to pick a panel: a QingBiaoResult_Wjxy table view, a QingBiaoResult_Tbtz info view, or an
 * anbiaoCheckResult view. Check-item nodes share state with the handler through DicItemNameTable,
 * which maps each node's header text to its table name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using QBTool.Bizlogic.QingBiaoCommon;
using QBTool.Bizlogic.QingBiaoHelper;
using QBTool.Bizlogic.QingBiaoModel;
using QBTool.Common;
using QBTool.UserControls.anbiaoUC;


namespace QBTool.UserControls.QingBiaoResult
{
    public partial class QingBiaoResult_Bsjc : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Maps the exact header text of each check-item child node to its table name. It is filled
        /// by setTreeViewTwo and read back in the selection handler, so the header strings in both
        /// places must match character for character, including any "(N处问题)" suffix.
        /// </summary>
        private Dictionary<string, string> DicItemNameTable;
        private QingBiaoCommonHelper commonHelper;

        /// <summary>
        /// Chooses which branch of the tree starts expanded and selected; see setTreeView.
        /// </summary>
        string _showType;
        public QingBiaoResult_Bsjc(string showType)
        {
            this.DicItemNameTable = new Dictionary<string, string>();
            this.commonHelper = new QingBiaoCommonHelper();
            InitializeComponent();
            _showType = showType;
        }

        /// <summary>
        /// Builds the tree first and only then subscribes to SelectedItemChanged. Any selection
        /// made while building the tree therefore does not run the handler, and the default panel
        /// is added directly at the end of this method instead.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            setTreeView();
            this.treeView_Set.SelectedItemChanged += TreeView_Set_SelectedItemChanged;
            string strType = "审核内容";
            string strName = "ReviewContent";
            // With a count of 3, the default panel gets the header "审核内容(3)" and the flag
            // "ReviewContentError". Neither flag is "4" or "5", and "CheckItemResult" matches no
            // table case, so ChangeTableToName shows only its error grid.
            int iBscSum = commonHelper.getCheckItemResultCnt("ReviewContentError");
            if (iBscSum > 0)
            {
                strType = "审核内容(" + iBscSum +")";
                strName = "ReviewContentError";
            }
            QingBiaoResult_Wjxy tagName_wjxy = ChangeTableToName(strType, strName, "CheckItemResult");
            this.LeftGrid.Children.Add(tagName_wjxy);
        }

        /// <summary>
        /// Rebuilds the top level of the tree from visible items whose ItemFrom is
        /// "CheckItemResult". Xh decides each node's children: "1" gets check-item children, "2"
        /// gets editor-info children, and "3" becomes a Score leaf. A node with any other Xh is
        /// added with no Tag, so selecting it does nothing.
        /// </summary>
        private void setTreeView()
        {
            bool flag = false;
            // flag is true for an empty type or "质量初核". In that case branch "1" is expanded and
            // its "BjblbInfo" child is preselected; otherwise branch "2" is expanded and its
            // "编制人信息" child is preselected.
            if (string.IsNullOrEmpty(_showType) || _showType == "质量初核")
            {
                flag = true;
            }
            treeView_Set.Items.Clear();
            foreach (var item in GlobalQingBiao.gSet.listDQCheckInfo)
            {
                string name = "";
                if (item.IsVisibility && item.ItemFrom== "CheckItemResult")
                {
                    TreeViewItem TreeView_Set = new TreeViewItem();
                    TreeView_Set.Header = item.Mc;
                    name = item.Xh;
                    switch (name)
                    {
                        case "1":
                            TreeView_Set.IsExpanded = flag;
                            TreeView_Set = setTreeViewTwo(TreeView_Set, flag);
                            break;
                        case "2":
                            TreeView_Set.IsExpanded = !flag;
                            TreeView_Set = SetTreeViewThree(TreeView_Set, !flag);
                            break;
                        case "3":
                            // The Score node exists only in advanced mode; continue skips the Add
                            // below, so in other modes the node is dropped.
                            if (!GlobalQingBiao.gPro.IsAdvanced)
                            {
                                continue;
                            }

                            TreeView_Set.Tag = "Score";
                            break;
                    }
                    this.treeView_Set.Items.Add(TreeView_Set);
                }
            }
        }

        /// <summary>
        /// Adds one child per visible "CheckItemResult" item, using the same filter as the top
        /// level. The header includes the problem count when that count is positive. The Tag
        /// encodes which panel to show, and every header is recorded in DicItemNameTable.
        /// </summary>
        private TreeViewItem setTreeViewTwo(TreeViewItem TreeView_Set, bool flag)
        {
            string tableName = "";
            string tagName = "";
            string name = "";
            int cnt = 0;
            // Replaced on every call, so the map only holds the headers from the latest tree
            // build.
            DicItemNameTable = new Dictionary<string, string>();
            foreach (var qingBiao_Set_DQCheckInfo in GlobalQingBiao.gSet.listDQCheckInfo)
            {
                if (qingBiao_Set_DQCheckInfo.IsVisibility && qingBiao_Set_DQCheckInfo.ItemFrom == "CheckItemResult")
                {
                    TreeViewItem TreeView_Set_Two = new TreeViewItem();

                    tableName = string.IsNullOrEmpty(qingBiao_Set_DQCheckInfo.Table) ? "" : qingBiao_Set_DQCheckInfo.Table;
                    tagName = qingBiao_Set_DQCheckInfo.Mc;
                    // The count is fetched before the area-code skip below, so a skipped item
                    // still triggers a count query.
                    cnt = commonHelper.getCheckItemResultCnt(tableName);
                    if (GlobalQingBiao.gPro.XsdAreaCode == "630000" && tagName == "计划造价劳务用工量表")
                    {
                        continue;
                    }

                    if (tagName == "BjblbInfo")
                    {
                        TreeView_Set_Two.IsSelected = flag;
                    }

                    // With Mc "X", Table "QingDanItem" and cnt 2, the header becomes "X(2处问题)",
                    // the Tag is 1, and the map gets "X(2处问题)" mapped to "QingDanItem". With cnt
                    // 0, the header stays "X" and the Tag is 0. The tags 4 and 5 are reserved for
                    // the two review-content names.
                    if (cnt > 0)
                    {
                        name = tagName + "(" + cnt + "处问题)";
                        TreeView_Set_Two.Header = name;
                        if (qingBiao_Set_DQCheckInfo.Mc == "审核内容错误项")
                        {
                            TreeView_Set_Two.Tag = 5;
                        }
                        else
                        {
                            TreeView_Set_Two.Tag = 1;
                        }
                    }
                    else if (cnt < 1)
                    {
                        name = qingBiao_Set_DQCheckInfo.Mc;
                        TreeView_Set_Two.Header = name;
                        if (qingBiao_Set_DQCheckInfo.Mc == "审核内容")
                        {
                            TreeView_Set_Two.Tag = 4;
                        }
                        else
                        {
                            TreeView_Set_Two.Tag = 0;
                        }
                    }
                    TreeView_Set.Items.Add(TreeView_Set_Two);
                    // Dictionary.Add throws ArgumentException if two items produce the same header
                    // text.
                    DicItemNameTable.Add(name, tableName);
                }
            }
            return TreeView_Set;
        }

        /// <summary>
        /// Adds one child per visible "EditerInfo" item. The flag only controls whether "编制人信息"
        /// starts selected.
        /// </summary>
        private TreeViewItem SetTreeViewThree(TreeViewItem TreeView_Set, bool flag)
        {
            foreach (QingBiao_Set_DQCheckInfo qingBiao_Set_DQCheckInfo in GlobalQingBiao.gSet.listDQCheckInfo)
            {
                if (qingBiao_Set_DQCheckInfo.IsVisibility && qingBiao_Set_DQCheckInfo.ItemFrom == "EditerInfo")
                {
                    TreeViewItem TreeView_Set_Two = new TreeViewItem();
                    TreeView_Set_Two.Header = qingBiao_Set_DQCheckInfo.Mc;
                    if (qingBiao_Set_DQCheckInfo.Mc == "编制人信息")
                    {
                        TreeView_Set_Two.IsSelected = flag;
                    }
                    // Xh "9" opens the format-check panel; every other editor-info item opens the
                    // Tbtz info panel through the "ProgrammInf" case.
                    if (qingBiao_Set_DQCheckInfo.Xh == "9")
                    {
                        TreeView_Set_Two.Tag = "EditerInfo";
                    }
                    else
                    {
                        TreeView_Set_Two.Tag = "ProgrammInf";
                    }
                    TreeView_Set.Items.Add(TreeView_Set_Two);
                }
            }
            return TreeView_Set;
        }

        /// <summary>
        /// Replaces the left panel according to the selected node's Tag string. The integer tags
        /// from setTreeViewTwo compare here through ToString, so 1 becomes "1".
        /// </summary>
        private void TreeView_Set_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            TreeViewItem selectedItem = (TreeViewItem)this.treeView_Set.SelectedItem;
            string item = "";
            // Nodes without a Tag leave the current panel in place, because the panel is cleared
            // only inside this check.
            if (selectedItem != null && selectedItem.Tag != null)
            {
                LeftGrid.Children.Clear();
                string tag = selectedItem.Tag.ToString();
                switch (tag)
                {
                    case "0":
                    case "5":
                    case "1":
                    case "4":
                        // The indexer throws KeyNotFoundException if the header was not registered
                        // by setTreeViewTwo in the current build.
                        item = this.DicItemNameTable[selectedItem.Header.ToString()];
                        QingBiaoResult_Wjxy tagName_wjxy = ChangeTableToName(selectedItem.Header.ToString(), selectedItem.Tag.ToString(), item);
                        this.LeftGrid.Children.Add(tagName_wjxy);
                        break;
                    case "Score":
                    case "ProgrammInf":
                        QingBiaoResult_Tbtz tbtz = new QingBiaoResult_Tbtz();
                        LeftGrid.Children.Add(tbtz);
                        // The Score and editor-info nodes share one panel type; only the header
                        // "编制人信息" switches it to the Gbsxx section, and any other header gets
                        // Gqdxx.
                        if (selectedItem.Header.ToString() == "编制人信息")
                        {
                            tbtz.Gbsxx.Visibility = Visibility.Visible;
                            tbtz.Gqdxx.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            tbtz.Gbsxx.Visibility = Visibility.Collapsed;
                            tbtz.Gqdxx.Visibility = Visibility.Visible;
                        }
                        break;
                    case "EditerInfo":
                        string anbiaoFormatPath = GlobalQingBiao.gPro.AnBiaoFormatPath;
                        string supportPath = GlobalQingBiao.gPro.TechDocFilePath + "\\LHCheckAssitFiles";
                        // The reflected call returns a string, and only the exact text "true" lets
                        // the flow continue. Every early break in this case leaves the left grid
                        // empty, because it was cleared above.
                        if (isAnbiaoFormatFileExist(anbiaoFormatPath) != ("true"))
                        {
                            new MessageTip("错误", "安标格式文件不存在请检查！", 3).ShowDialog();
                            break;
                        }
                        // Area "369901" reads from LqCheckAssitFiles. If that folder exists, the
                        // file "01_审核用资料不要整体提交.doc" inside it is passed to UnZipFile as the
                        // archive, with LqCheckAssitFilesNew as the target. All other areas use
                        // the LHCheckAssitFiles folder as it stands.
                        if (GlobalQingBiao.gDate.BphBjInfo.areaCode == "369901")
                        {
                            supportPath = GlobalQingBiao.gPro.TechDocFilePath + "\\LqCheckAssitFiles";
                            string supportPathnew = GlobalQingBiao.gPro.TechDocFilePath + "\\LqCheckAssitFilesNew";
                            if (Directory.Exists(supportPath))
                            {
                                supportPath = supportPath + "\\01_审核用资料不要整体提交.doc";
                                try
                                {
                                    // The third argument is passed as an empty string; an
                                    // exception from the unzip shows a message, and the break
                                    // leaves the switch.
                                    ZTBIntelligentEvaluation.Common.ZipFile.UnZipFile(supportPath, supportPathnew, "");
                                }
                                catch (Exception)
                                {
                                    new MessageTip("错误", "辅助审核用模板文件不在指定位置,请再次解压联审插件！!", 3).ShowDialog();
                                    break;
                                }
                            }
                            // From here on, the extracted folder is used whether or not an unzip
                            // ran in this call, so a folder left by an earlier unzip is also
                            // accepted.
                            supportPath = supportPathnew;
                            if (!Directory.Exists(supportPathnew))
                            {
                                new MessageTip("错误", $"辅助审核用模板文件不在指定位置:{supportPathnew}，请再次解压联审插件！!", 3).ShowDialog();
                                break;
                            }
                        }
                        else
                        {
                            if (!Directory.Exists(supportPath))
                            {
                                new MessageTip("错误", "辅助审核用模板文件未解压,请解压联审插件！", 3).ShowDialog();
                                break;
                            }
                        }
                        anbiaoCheckResult abCheck = new anbiaoCheckResult();
                        LeftGrid.Children.Add(abCheck);
                        // GetFiles with a pattern searches only the top directory, so .xlsx files
                        // in subfolders are not passed on.
                        abCheck.filePath = Directory.GetFiles(supportPath, "*.xlsx");
                        abCheck.anbiaoFormatPath = anbiaoFormatPath;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Serializes the method name, area code and format path into a ProjectJson and calls
        /// QingBiao_Common in the Bizlogic assembly through ReflectionFunction, returning its reply
        /// string unchanged.
        /// </summary>
        public string isAnbiaoFormatFileExist(string anbiaoFormatPath)
        {
            ReflectionFunction refelectFun = new ReflectionFunction();
            ProjectJson project = new ProjectJson();
            project.MethodName = "IsAnbiaoFormatFileExist";
            project.XiaQuCode = GlobalQingBiao.gDate.BphBjInfo.areaCode;
            project.anbiaoFormatPath = anbiaoFormatPath;

            string projectJson = Newtonsoft.Json.JsonConvert.SerializeObject(project);
            string result = refelectFun.GetInvokeMethod("Bizlogic", "Bizlogic.QingBiaoBizlogic.QingBiao_Common", projectJson);
            return result;
        }

        /// <summary>
        /// Returns a new QingBiaoResult_Wjxy that shows either the "all correct" grid or the error
        /// grid plus at most one table grid. The itemName argument is used only for the
        /// correct-grid text.
        /// </summary>
        private QingBiaoResult_Wjxy ChangeTableToName(string itemName, string tableFlag, string tableName)
        {
            QingBiaoResult_Wjxy qsf = new QingBiaoResult_Wjxy();
            // Every grid is collapsed first, so exactly the grids switched on below end up
            // visible.
            qsf.BsjcRightGrid.Visibility = Visibility.Collapsed;
            qsf.BsjcErrGrid.Visibility = Visibility.Collapsed;

            qsf.QingDanAccordCheckNewGrid.Visibility = Visibility.Collapsed;
            qsf.QingDanAccordCheckOldGrid.Visibility = Visibility.Collapsed;
            qsf.QingDanItemNewGrid.Visibility = Visibility.Collapsed;
            qsf.QingDanItemOldGrid.Visibility = Visibility.Collapsed;
            qsf.QuFeiCheckNewGrid.Visibility = Visibility.Collapsed;
            qsf.QuFeiCheckOldGrid.Visibility = Visibility.Collapsed;
            qsf.MathErrorsNewGrid.Visibility = Visibility.Collapsed;
            qsf.MathErrorsOldGrid.Visibility = Visibility.Collapsed;
            qsf.MeasureAccordCheckNewGrid.Visibility = Visibility.Collapsed;
            qsf.MeasureAccordCheckOldGrid.Visibility = Visibility.Collapsed;
            qsf.MeasureItemNewGrid.Visibility = Visibility.Collapsed;
            qsf.MeasureItemOldGrid.Visibility = Visibility.Collapsed;
            qsf.OtherAccordCheckNewGrid.Visibility = Visibility.Collapsed;
            qsf.OtherAccordCheckOldGrid.Visibility = Visibility.Collapsed;

            // Flags "4" and "5" both show the correct grid, with the header followed by "处审核依据充分".
            // Every other flag, including the text flags from UserControl_Loaded, takes the error
            // path.
            if (tableFlag == "4" || tableFlag == "5")
            {
                qsf.BsjcRightGrid.Visibility = Visibility.Visible;
                qsf.BsjcRigthTxt.Text = itemName + "处审核依据充分";
            }
            else
            {
                qsf.BsjcErrGrid.Visibility = Visibility.Visible;
                // IsNewQb chooses between the New and Old variant of the same table grid. A table
                // name that matches no case leaves only the error grid visible.
                if (GlobalQingBiao.gPro.IsNewQb)
                {
                    switch (tableName)
                    {
                        case "QingDanAccordCheck":
                            qsf.QingDanAccordCheckNewGrid.Visibility = Visibility.Visible;
                            break;
                        case "QingDanItem":
                            qsf.QingDanItemNewGrid.Visibility = Visibility.Visible;
                            break;
                        case "MeasureAccordCheck":
                            qsf.MeasureAccordCheckNewGrid.Visibility = Visibility.Visible;
                            break;
                        case "MeasureItem":
                            qsf.MeasureItemNewGrid.Visibility = Visibility.Visible;
                            break;
                        case "OtherAccordCheck":
                            qsf.OtherAccordCheckNewGrid.Visibility = Visibility.Visible;
                            break;
                        case "QuFeiCheckResult":
                            qsf.QuFeiCheckNewGrid.Visibility = Visibility.Visible;
                            break;
                        case "MathErrors":
                            qsf.MathErrorsNewGrid.Visibility = Visibility.Visible;
                            break;
                    }
                }
                else
                {
                    switch (tableName)
                    {
                        case "QingDanAccordCheck":
                            qsf.QingDanAccordCheckOldGrid.Visibility = Visibility.Visible;
                            break;
                        case "QingDanItem":
                            qsf.QingDanItemOldGrid.Visibility = Visibility.Visible;
                            break;
                        case "MeasureAccordCheck":
                            qsf.MeasureAccordCheckOldGrid.Visibility = Visibility.Visible;
                            break;
                        case "MeasureItem":
                            qsf.MeasureItemOldGrid.Visibility = Visibility.Visible;
                            break;
                        case "OtherAccordCheck":
                            qsf.OtherAccordCheckOldGrid.Visibility = Visibility.Visible;
                            break;
                        case "QuFeiCheckResult":
                            qsf.QuFeiCheckOldGrid.Visibility = Visibility.Visible;
                            break;
                        case "MathErrors":
                            qsf.MathErrorsOldGrid.Visibility = Visibility.Visible;
                            break;
                    }
                }
            }
            return qsf;
        }
    }
}
