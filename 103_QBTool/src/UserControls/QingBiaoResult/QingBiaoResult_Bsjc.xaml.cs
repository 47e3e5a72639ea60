/*
 * Shows the results of the submission and bid-list checks: a tree of check categories on one side
 * and, in LeftGrid, a result panel for whichever node is selected. When the control loads,
 * bindTreeView builds the tree from the visible entries of GlobalQingBiao.gSet.showDQCheckInfo,
 * and the two child builders fill it. Then a summary panel is shown from the count of failed
 * items. Tree_Clicked reads the selected node's Tag and swaps in the matching panel. The dic field
 * links the two steps: bingQingBiaoCheckTreeNode fills it with node header to table name, and the
 * "NoChecked" branch reads it back.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using ActiproSoftware.Windows.Controls.Docking;
using ActiproSoftware.Windows.Controls.Docking.Serialization;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using QBTool.Common;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.XmlModel;
using Alvorio.QB.QingBiaoCommon;
using QBTool.UserControls.anbiaoUC;
using Newtonsoft.Json;

namespace QBTool.UserControls.QingBiaoResult
{
    public partial class QingBiaoResult_Bsjc : UserControl
    {
        /// <summary>
        /// Maps a check node's displayed header, including any "(n条)" suffix, to its table name;
        /// rebuilt by bingQingBiaoCheckTreeNode and read by Tree_Clicked to pass a set id to
        /// createRigthGrid.
        /// </summary>
        private Dictionary<string, string> dic = new Dictionary<string, string>();

        /// <summary>
        /// Mode passed in by the creator; only bindTreeView reads it, to choose which top-level
        /// branch opens expanded with a preselected child.
        /// </summary>
        private string showType;
        public QingBiaoResult_Bsjc(string showType)
        {
            InitializeComponent();
            this.showType = showType;
        }

        /// <summary>
        /// Builds the tree before hooking SelectedItemChanged, then puts an initial summary panel
        /// into LeftGrid.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

            this.bindTreeView();
            treeView_Set.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(Tree_Clicked);
            
            
            // Defaults to the passing header and the "QingDan" tag; both are replaced below when
            // any failed item exists.
            string bsjcHeaderStr="报送检查：通过验证";
            string bsjcTagStr = "QingDan";
            // Counts the failed items recorded under the configured checkRult_NoOk key; for
            // example a count of 3 gives the header "报送检查：未通过验证：3条" and the tag "NoChecked".
            int erCnt = QingBiaoCommonHelper.getCheckItemResultCnt(QingBizConfig.gDate.gQdgz.checkRult_NoOk);
            if (erCnt > 0)
            {
                bsjcHeaderStr = "报送检查：未通过验证：" + erCnt + "条";
                bsjcTagStr = "NoChecked";
            }
            // With "QingDan" the panel shows the passing grid. With "NoChecked" it shows only the
            // error grid, because "清单文件" matches none of the set ids in createRigthGrid's
            // switches.
            QingBiaoResult_Wjxy QingBiaoResult_Wjxy = createRigthGrid(bsjcHeaderStr, bsjcTagStr, "清单文件");

            this.LeftGrid.Children.Add(QingBiaoResult_Wjxy);
        }

        /// <summary>
        /// Rebuilds the root level of the tree from scratch on every call. Each visible local-check
        /// entry becomes a top-level node, and its Xh value decides which children it gets.
        /// </summary>
        private void bindTreeView()
        {
            // True for an empty or null showType or "全部检查". It expands the "-1" branch and selects
            // its quick-check child; otherwise the "-2" branch is expanded and its child selected.
            bool checkedFlag = false;
            if (string.IsNullOrEmpty(this.showType) || this.showType=="全部检查")
            {
                checkedFlag = true;
            }
            treeView_Set.Items.Clear();
            // Only entries marked visible and coming from the local-check source become root
            // nodes; an empty result leaves the tree empty.
            List<QingBiao_Set_DQCheckInfoMx> DomainDataResult = GlobalQingBiao.gSet.showDQCheckInfo.Where(f => f.IsVisibility && f.ItemFrom == QBInitDefault.DQ_Local_Check).ToList();
            string treeId = "";
            if (DomainDataResult.Count > 0)
            {
                foreach (var item in DomainDataResult)
                {
                    TreeViewItem treeItem = new TreeViewItem();
                    treeItem.Header = item.Mc;

                    treeId = item.Xh;
                    switch (treeId)
                    {
                        case "-1":
                            treeItem.IsExpanded = checkedFlag;
                            treeItem = bingQingBiaoCheckTreeNode(treeItem, checkedFlag);
                            break;
                        // Takes the inverse flag, so exactly one of the "-1" and "-2" branches
                        // starts expanded with a selected child.
                        case "-2":
                            treeItem.IsExpanded = !checkedFlag;
                            treeItem = bingQingZTBCheckTreeNode(treeItem, !checkedFlag);
                            break;
                        // The "-3" node gets the "Anbiao" tag only when the project is both
                        // advanced and allowed that check.
                        case "-3":
                            if (GlobalQingBiao.gPro.IsAdvanced && GlobalQingBiao.gPro.IsAllowAnBiao)
                            {
                                treeItem.Tag = "Anbiao";
                            }
                            else
                            {
                                // Skips the Add below, so the node is left out of the tree
                                // entirely instead of appearing untagged.
                                continue;
                            }
                            break;
                        // Any other Xh is added as a leaf with a null Tag, so selecting it does
                        // nothing in Tree_Clicked.
                        default:
                            break;
                    }
                    treeView_Set.Items.Add(treeItem);
                }
            }
        }

        /// <summary>
        /// Adds one child under a for every visible list-check entry, shows its failure count in
        /// the header, encodes the result in Tag, and records header to table in dic.
        /// </summary>
        private TreeViewItem bingQingBiaoCheckTreeNode(TreeViewItem a, bool select)
        {

            string Table = "";
            string Mc = "";
            string header = "";

            int cnt = 0;
            // Replaced rather than cleared, so only the headers from the latest build can be
            // looked up.
            dic = new Dictionary<string, string>();
            List<QingBiao_Set_DQCheckInfoMx> DomainDataResult = GlobalQingBiao.gSet.showDQCheckInfo.Where(f => f.IsVisibility && f.ItemFrom == QBInitDefault.DQ_QingB_Check).ToList();
            if (DomainDataResult.Count > 0)
            {
                foreach (var item in DomainDataResult)
                {
                    TreeViewItem treeItem = new TreeViewItem();
                    // A null table name becomes an empty string, both for the count lookup and for
                    // the value stored in dic.
                    Table = string.IsNullOrEmpty(item.Table) ? "" : item.Table;
                    Mc = item.Mc;
                    cnt = QingBiaoCommonHelper.getCheckItemResultCnt(Table);

                    // Only the child whose name equals the quick-check constant takes the select
                    // flag; all others stay unselected.
                    if (Mc == QBInitDefault.QingBiaoCheck_Quick)
                    {
                        treeItem.IsSelected = select;
                    }
                    // Tag encoding: with failures the Tbtz entry gets 5 and the others 1. For
                    // example, name "X" with 2 failures gets the header "X(2条)".
                    if (cnt > 0)
                    {
                        header = Mc + "(" + cnt + "条)";
                        treeItem.Header = header;
                        if (item.Mc == QBInitDefault.QingBiaoCheck_Tbtz)
                        {
                            treeItem.Tag = 5;
                        }
                        else
                        {
                            treeItem.Tag = 1;
                        }
                    }
                    else if (cnt < 1)
                    {
                        // Without failures the header is the bare name, and the tags are 4 for the
                        // Tbtz entry and 0 for the others; since cnt is an int, this branch covers
                        // every case the first one does not.
                        header = item.Mc;
                        treeItem.Header = header;
                        if (item.Mc == QBInitDefault.QingBiaoCheck_Tbtz)
                        {
                            treeItem.Tag = 4;
                        }
                        else
                        {
                            treeItem.Tag = 0;
                        }
                    }

                    a.Items.Add(treeItem);

                    // Dictionary.Add throws on a duplicate key, so two entries producing the same
                    // header would stop the build with an exception.
                    this.dic.Add(header, Table);
                }
            }

            return a;
        }

        /// <summary>
        /// Adds one child per visible entry from the tender-document check source; it does not
        /// touch dic.
        /// </summary>
        private TreeViewItem bingQingZTBCheckTreeNode(TreeViewItem a, bool select)
        {
            List<QingBiao_Set_DQCheckInfoMx> DomainDataResult = GlobalQingBiao.gSet.showDQCheckInfo.Where(f => f.IsVisibility && f.ItemFrom == QBInitDefault.DQ_ZTB_Check).ToList();
            if (DomainDataResult.Count > 0)
            {
                foreach (var item in DomainDataResult)
                {
                    TreeViewItem treeItem = new TreeViewItem();
                    treeItem.Header = item.Mc;
                    // Only the node with this exact name takes the select flag.
                    if (item.Mc == "初步具有响应性")
                    {
                        treeItem.IsSelected = select;
                    }
                    // The entry with Xh "999" carries the DQ_ZTB_Check_XYX constant as its tag;
                    // every other entry is tagged "ztbCheck".
                    if (item.Xh == "999")
                    {
                        treeItem.Tag = QBInitDefault.DQ_ZTB_Check_XYX;
                    }
                    else
                    {
                        treeItem.Tag = "ztbCheck";
                    }
                    a.Items.Add(treeItem);
                }
            }

            return a;
        }

        /// <summary>
        /// Swaps the LeftGrid contents according to the selected node's Tag text. Any exception is
        /// logged rather than rethrown, so a failed lookup leaves the panel as it was at the point
        /// of failure.
        /// </summary>
        private void Tree_Clicked(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // Every node is created as a TreeViewItem and added directly, so SelectedItem is
                // the node itself and the cast holds for this tree.
                TreeViewItem tvi = (TreeViewItem)this.treeView_Set.SelectedItem;
                string setId = "";
                if (tvi != null)
                {
                    // A node with a null Tag leaves the current panel untouched. Any non-null tag
                    // clears it first, so a tag matching no case below leaves LeftGrid empty.
                    if (tvi.Tag != null)
                    {
                        LeftGrid.Children.Clear();
                        switch (tvi.Tag.ToString())
                        {
                            case "NoChecked":
                                {
                                    // Throws KeyNotFoundException when the header was not recorded
                                    // by the latest bingQingBiaoCheckTreeNode build; the outer
                                    // catch logs it.
                                    setId = dic[tvi.Header.ToString()];
                                    QingBiaoResult_Wjxy QingBiaoResult_Wjxy = createRigthGrid(tvi.Header.ToString(), tvi.Tag.ToString(), setId);
                                    LeftGrid.Children.Add(QingBiaoResult_Wjxy);
                                    break;
                                }
                            // One Tbtz panel serves two views. This header shows its bid-info
                            // grid; any other shows the listing grid.
                            case "QingDan":
                                {
                                    QingBiaoResult_Tbtz QingBiaoResult_Tbtz = new QingBiaoResult_Tbtz();
                                    LeftGrid.Children.Add(QingBiaoResult_Tbtz);
                                    if (tvi.Header.ToString() == "招标文件编制规范性检查")
                                    {
                                        QingBiaoResult_Tbtz.BidInfoGrid.Visibility = Visibility.Visible;
                                        QingBiaoResult_Tbtz.ListingGrid.Visibility = Visibility.Collapsed;

                                        // The warning appears after the panel is added, so the
                                        // panel stays visible behind the dialog.
                                        if (!GlobalQingBiao.gPro.IsZnQb)
                                            //提示信息
                                            new MessageTip("清标日志信息", "智能清标目前只支持GCCloud格式清单文件，当前清单文件格式暂不支持，请更换清单文件或使用其他检查功能。", "关闭", MessageType.WARNING).ShowDialog();

                                    }
                                    else
                                    {
                                        QingBiaoResult_Tbtz.BidInfoGrid.Visibility = Visibility.Collapsed;
                                        QingBiaoResult_Tbtz.ListingGrid.Visibility = Visibility.Visible;
                                        // A warning is shown when no list messages have been
                                        // loaded, null or empty, and its wording depends on the
                                        // city code prefix.
                                        if (GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage == null || GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage.Count < 1)
                                        {
                                            // A null CityCode throws here, and the outer catch
                                            // logs it.
                                            if (GlobalQingBiao.gPro.CityCode.StartsWith("1303")
                                                || GlobalQingBiao.gPro.CityCode.StartsWith("3304")
                                                || GlobalQingBiao.gPro.CityCode.StartsWith("3205")
                                                || GlobalQingBiao.gPro.CityCode.StartsWith("3502")
                                                || GlobalQingBiao.gPro.CityCode.StartsWith("7006")
                                                || GlobalQingBiao.gPro.CityCode.StartsWith("2102"))
                                            {
                                                //提示信息
                                                new MessageTip("清标日志信息", "暂不支持Excel格式清单编制规范性检查。", "关闭", MessageType.WARNING).ShowDialog();
                                            }
                                            else
                                            {
                                                //提示信息
                                                new MessageTip("清标日志信息", "当前标段暂未识别到有效的清单文件，请检查是否已加载清单文件。", "关闭", MessageType.WARNING).ShowDialog();
                                            }
                                        }
                                    }

                                    break;
                                }
                            // Resolves the format-checker path and the folder of submitted files,
                            // verifies both, and then hosts anbiaoCheckResult; any failed step
                            // shows a warning and breaks out of the switch.
                            case "Anbiao":
                                {
                                    string folderpath = GlobalQingBiao.gPro.AnBiaoFormatPath;
                                    string filepath = GlobalQingBiao.gPro.TechDocFilePath + @"\安标格式检查";
                                    // For this area code, the global AnBiaoFormatPath is
                                    // overwritten with an exe under the application base
                                    // directory, so the change outlives this click.
                                    if (GlobalQingBiao.gDate.BphBjInfo.areaCode == "1303")
                                    {
                                        GlobalQingBiao.gPro.AnBiaoFormatPath = AppDomain.CurrentDomain.BaseDirectory + "设备\\格式检查系统1.0.2（上澳版）.exe";
                                        folderpath = GlobalQingBiao.gPro.AnBiaoFormatPath;
                                    }

                                    // Only this exact return text stops the flow; any other result
                                    // from the plugin call lets the check continue.
                                    if (isAnbiaoFormatFileExist(folderpath) == "安标检查格式服务器连接失败")
                                    {
                                        //提示信息
                                        new MessageTip("清标日志信息", "安标检查地址服务器连接失败，请检查网络设置。", "关闭", MessageType.WARNING).ShowDialog();
                                        break;
                                    }

                                    // This area keeps submitted material as a zip in one folder
                                    // and unpacks it into a second folder, which is the one used
                                    // afterward.
                                    if (GlobalQingBiao.gDate.BphBjInfo.areaCode == "1303")
                                    {
                                        filepath = GlobalQingBiao.gPro.TechDocFilePath + @"\全部响应性\安标格式检查";
                                        string filepath1 = GlobalQingBiao.gPro.TechDocFilePath + @"\技术文档\全部响应性\安标格式检查";
                                        // When the zip folder is missing, nothing is unpacked, and
                                        // the target folder must already exist for the check to go
                                        // on.
                                        if (System.IO.Directory.Exists(filepath))
                                        {
                                            //文件获取压缩包
                                            filepath = filepath + @"\安标格式检查材料.zip";
                                            try
                                            {
                                                // Extracts into filepath1 with an empty third
                                                // argument; an exception is logged and reported, and
                                                // the break leaves the switch.
                                                Alvorio.ZTBIntelligentEvaluation.Common.ZipFile.UnZipFile(filepath, filepath1, "");
                                            }
                                            catch (Exception ex2)
                                            {
                                                Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("检查格式失败" + ex2.Message + Environment.NewLine + ex2.StackTrace);
                                                //提示信息
                                                new MessageTip("清标日志信息", "安标检查格式失败，请检查安标是否提交还是检查网络是否断开。", "关闭", MessageType.WARNING).ShowDialog();
                                                break;
                                            }

                                        }
                                        // From here on, only the extraction target is used,
                                        // whether or not an unpack took place.
                                        filepath = filepath1;
                                        if (!System.IO.Directory.Exists(filepath1))
                                        {
                                            //提示信息
                                            new MessageTip("清标日志信息", "安标检查地址不存在，请检查安标是否提交【全部响应性】文件夹。", "关闭", MessageType.WARNING).ShowDialog();
                                            break;
                                        }

                                    }
                                    else
                                    {
                                        // Other areas read the files straight from the
                                        // technical-document folder, which must exist.
                                        if (!System.IO.Directory.Exists(filepath))
                                        {
                                            //提示信息
                                            new MessageTip("清标日志信息", "安标检查地址不存在，请检查技术文件提交文件夹中是否有【安标格式检查】文件夹。", "关闭", MessageType.WARNING).ShowDialog();
                                            break;
                                        }
                                    }

                                    // The control is added to LeftGrid before its two properties
                                    // are set.
                                    anbiaoCheckResult anbiaoResult = new anbiaoCheckResult();
                                    LeftGrid.Children.Add(anbiaoResult);
                                    // Collects only the .exe files at the top level of the folder;
                                    // subfolders are not searched.
                                    anbiaoResult.filePath = System.IO.Directory.GetFiles(filepath, "*.exe");
                                    anbiaoResult.anbiaoFormatPath = folderpath;
                                    break;

                                }
                            default:
                                {

                                    break;
                                }
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                // Logs with the class and method name as a prefix, followed by the message and
                // stack trace.
                Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("QingBiaoResult_Bsjc：Tree_Clicked" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }


        /// <summary>
        /// Serializes the area code, region and the given path, together with the method name
        /// "AnbiaoFormatIsFileExist", into JSON with Newtonsoft. It then passes the JSON through
        /// ReflectionFunction to "PlugInAnBiaoFormat" and returns whatever string comes back.
        /// </summary>
        public String isAnbiaoFormatFileExist( string anbiaoFormatPath)
        {
            ReflectionFunction refMethod = new ReflectionFunction();
            AnBiaoJson anBiaoJson = new AnBiaoJson();
            anBiaoJson.MethodName = "AnbiaoFormatIsFileExist";
            anBiaoJson.XiaQuCode = GlobalQingBiao.gDate.BphBjInfo.areaCode;
            anBiaoJson.DQArea = GlobalQingBiao.gDate.BphBjInfo.DQArea;
            anBiaoJson.anbiaoFormatPath = anbiaoFormatPath;
            string jsonStr = JsonConvert.SerializeObject(anBiaoJson);
            var resultd = refMethod.GetInvokeMethod("PlugInAnBiaoFormat", "PlugInAnBiaoFormat", jsonStr);
            return resultd;
        }

        /// <summary>
        /// Builds a Wjxy result panel: a is the header text, d the tag that decides pass or fail,
        /// and e the table name that picks the detail grid. Everything starts collapsed, and then
        /// only the grids for this case are shown.
        /// </summary>
        private QingBiaoResult_Wjxy createRigthGrid(string a, string d, string e)
        {
            QingBiaoResult_Wjxy QingBiaoResult_Wjxy = new QingBiaoResult_Wjxy();
            QingBiaoResult_Wjxy.BsjcRightGrid.Visibility = Visibility.Collapsed;
            QingBiaoResult_Wjxy.BsjcErrGrid.Visibility = Visibility.Collapsed;

            QingBiaoResult_Wjxy.QingDanAccordCheckNewGrid.Visibility = Visibility.Collapsed;
            QingBiaoResult_Wjxy.QingDanAccordCheckOldGrid.Visibility = Visibility.Collapsed;
            QingBiaoResult_Wjxy.QingDanItemNewGrid.Visibility = Visibility.Collapsed;
            QingBiaoResult_Wjxy.QingDanItemOldGrid.Visibility = Visibility.Collapsed;

            QingBiaoResult_Wjxy.QuFeiCheckNewGrid.Visibility = Visibility.Collapsed;
            QingBiaoResult_Wjxy.QuFeiCheckOldGrid.Visibility = Visibility.Collapsed;

            QingBiaoResult_Wjxy.MathErrorsNewGrid.Visibility = Visibility.Collapsed;
            QingBiaoResult_Wjxy.MathErrorsOldGrid.Visibility = Visibility.Collapsed;

            QingBiaoResult_Wjxy.MeasureAccordCheckNewGrid.Visibility = Visibility.Collapsed;
            QingBiaoResult_Wjxy.MeasureAccordCheckOldGrid.Visibility = Visibility.Collapsed;
            QingBiaoResult_Wjxy.MeasureItemNewGrid.Visibility = Visibility.Collapsed;
            QingBiaoResult_Wjxy.MeasureItemOldGrid.Visibility = Visibility.Collapsed;

            QingBiaoResult_Wjxy.OtherAccordCheckNewGrid.Visibility = Visibility.Collapsed;
            QingBiaoResult_Wjxy.OtherAccordCheckOldGrid.Visibility = Visibility.Collapsed;
            // Both "QingDan" and "Anbiao" count as passing; with a = "X" the text becomes "X通过验证"
            // and no detail grid is shown.
            if (d == "QingDan" || d == "Anbiao")
            {
                QingBiaoResult_Wjxy.BsjcRightGrid.Visibility = Visibility.Visible;
                QingBiaoResult_Wjxy.BsjcRigthTxt.Text = a + "通过验证";
            }
            else
            {
                // Failing panels always show the error grid, plus at most one detail grid when e
                // matches one of the seven table names.
                QingBiaoResult_Wjxy.BsjcErrGrid.Visibility = Visibility.Visible;

                // The same seven table names map to the New variants of the grids here and to the
                // Old variants below, depending on IsNewQb.
                if (GlobalQingBiao.gPro.IsNewQb)
                {
                    switch (e)
                    {
                        case "QingBiaoCheck_GCLQDFGFX":
                            {
                                QingBiaoResult_Wjxy.QingDanAccordCheckNewGrid.Visibility = Visibility.Visible;
                                break;
                            }
                        case "QingBiaoCheck_GCLQDQLXJZ":
                            {
                                QingBiaoResult_Wjxy.QingDanItemNewGrid.Visibility = Visibility.Visible;
                                break;
                            }

                        case "QingBiaoCheck_GCLJLFGFX":
                            {
                                QingBiaoResult_Wjxy.MeasureAccordCheckNewGrid.Visibility = Visibility.Visible;
                                break;
                            }
                        case "QingBiaoCheck_GCLJLXD":
                            {
                                QingBiaoResult_Wjxy.MeasureItemNewGrid.Visibility = Visibility.Visible;
                                break;
                            }
                        case "QingBiaoCheck_JSCZX":
                            {
                                QingBiaoResult_Wjxy.OtherAccordCheckNewGrid.Visibility = Visibility.Visible;
                                break;
                            }
                        case "QingBiaoCheck_GCLQFJC":
                            {
                                QingBiaoResult_Wjxy.QuFeiCheckNewGrid.Visibility = Visibility.Visible;
                                break;
                            }
                        case "QingBiaoCheck_SXJSTGCSJBZX":
                            {
                                QingBiaoResult_Wjxy.MathErrorsNewGrid.Visibility = Visibility.Visible;
                                break;
                            }

                        default:
                            {
                                break;
                            }
                    }
                    // Returns early so the Old switch below never runs for new-format projects.
                    return QingBiaoResult_Wjxy;
                }


                // Old-format mapping; an unmatched e leaves only the error grid visible.
                switch (e)
                {
                    case "QingBiaoCheck_GCLQDFGFX":
                        {
                            QingBiaoResult_Wjxy.QingDanAccordCheckOldGrid.Visibility = Visibility.Visible;

                            break;
                        }
                    case "QingBiaoCheck_GCLQDQLXJZ":
                        {
                            QingBiaoResult_Wjxy.QingDanItemOldGrid.Visibility = Visibility.Visible;

                            break;
                        }

                    case "QingBiaoCheck_GCLJLFGFX":
                        {
                            QingBiaoResult_Wjxy.MeasureAccordCheckOldGrid.Visibility = Visibility.Visible;

                            break;
                        }
                    case "QingBiaoCheck_GCLJLXD":
                        {
                            QingBiaoResult_Wjxy.MeasureItemOldGrid.Visibility = Visibility.Visible;

                            break;
                        }
                    case "QingBiaoCheck_JSCZX":
                        {
                            QingBiaoResult_Wjxy.OtherAccordCheckOldGrid.Visibility = Visibility.Visible;

                            break;
                        }
                    case "QingBiaoCheck_GCLQFJC":
                        {
                            QingBiaoResult_Wjxy.QuFeiCheckOldGrid.Visibility = Visibility.Visible;

                            break;
                        }
                    case "QingBiaoCheck_SXJSTGCSJBZX":
                        {
                            QingBiaoResult_Wjxy.MathErrorsOldGrid.Visibility = Visibility.Visible;

                            break;
                        }

                    default:
                        {
                            break;
                        }
                }
            }
            return QingBiaoResult_Wjxy;
        }

    }
}
