/*
 * Fills the result tabs of this control for technical-format checks, the bidder list and
 * seal-signing checks. Technical results either go to a separate CtrQBResult2 control when a
 * pass-result XML exists in TempPathAll, or are queried from QingBiaoTechResult and given a
 * TBFilePath column mapped through key.xml. Each Show method clears and rebuilds its grid's
 * columns, binds a freshly built DataTable, and then calls formHelper.InitPage to bring up its
 * tab. GetReasonColumnName and ProcessBrTagInDataSource pair up: the first picks the reason column
 * for a result table, and the second cleans the line-break tags in that column. SeperateTBFiles
 * fills the shared dvTBFiles view.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Alvorio.Data;
using Alvorio.QB.QingBiaoModel;
using TalreNex.Template;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Common;

namespace TorveRex.Pro.Component
{
    public partial class CtrQBResult : DSkin.Controls.DSkinUserControl
    {
        /// <summary>
        /// Only the three format-check tables have a reason column: "ReasonSuggestion" for the new
        /// layout and "FailReason" otherwise. Any other table yields null, which
        /// ProcessBrTagInDataSource treats as nothing to process.
        /// </summary>
        protected string GetReasonColumnName(string tableName, bool ifNewQB)
        {
            if (ifNewQB)
            {
                if (tableName == "QingBiaoSpecialFormatCheckResult"
                                    || tableName == "QingBiaoTradeFormatCheckResult"
                                    || tableName == "QingBiaoTechFormatCheckResult")
                {
                    return "ReasonSuggestion";
                }
                else
                {
                    return null;
                }
            }
            else
            {
                switch (tableName)
                {
                    case "QingBiaoSpecialFormatCheckResult":
                    case "QingBiaoTradeFormatCheckResult":
                    case "QingBiaoTechFormatCheckResult":
                        return "FailReason";
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// 处理数据源中指定列的特殊换行标签：
        /// DataTable 中去除该标签，对象列表中将该标签替换为换行符
        /// </summary>
        protected object ProcessBrTagInDataSource(object dataSource, string columnName)
        {
            // A null source or an empty column name comes back unchanged, so callers can pass a
            // null from GetReasonColumnName directly.
            if (dataSource == null || string.IsNullOrEmpty(columnName))
            {
                return dataSource;
            }

            // 处理 DataTable 类型的数据源
            if (dataSource is DataTable dataTable)
            {
                // A DataTable is changed in place and the tag is dropped rather than turned into a
                // line break. DBNull cells, non-string cells and tables without the column are
                // left alone.
                if (dataTable.Columns.Contains(columnName))
                {
                    foreach (DataRow row in dataTable.Rows)
                    {
                        if (row[columnName] != DBNull.Value && row[columnName] is string str)
                        {
                            row[columnName] = str.Replace("brTag", "");
                        }
                    }
                }
                return dataTable;
            }

            // 处理 IList（如 List<object>）类型的数据源
            if (dataSource is IList list && list.Count > 0)
            {
                var firstItem = list[0];
                PropertyInfo property = firstItem.GetType().GetProperty(columnName);
                // Only string properties are rewritten. For example, "abrTagc" becomes "a", then
                // Environment.NewLine, then "c". Null items and null or empty values are skipped,
                // and the list's objects are modified in place.
                if (property != null && property.PropertyType == typeof(string))
                {
                    foreach (var item in list)
                    {
                        if (item != null)
                        {
                            string originalValue = (string)property.GetValue(item);
                            if (!string.IsNullOrEmpty(originalValue))
                            {
                                property.SetValue(item, originalValue.Replace("brTag", Environment.NewLine));
                            }
                        }
                    }
                }
            }

            // Sources that are neither a DataTable nor a non-empty IList are returned as given.
            return dataSource;
        }

        private void ShowTechCheckResult(string PointName, object NodeTag)
        {
            //先判断Temp目录下是否有XML文件，
            string QBPath = TempPathAll + "CaCheckBSPassResultToQBResult.xml";
            // When the pass-result XML exists, the whole display is handed to CtrQBResult2 on
            // tabTechCheck2 and gridTechList is not touched. The context, temp path and checkInfo
            // must be set on the child before it is added.
            if (File.Exists(QBPath))
            {
                CtrQBResult2 ctr = TBContext.GetExtType<CtrQBResult2>();
                ctr.resultPath = QBPath;
                ctr.TempPathAll = TempPathAll;
                ctr.Dock = DockStyle.Fill;
                ctr.TBContext = TBContext;
                ctr.checkInfo = checkInfo;
                tabTechCheck2.Controls.Add(ctr);
                formHelper.InitPage(tabTechCheck2, ResultTabControl.TabPages, ResultTabControl);
                return;
            }
            else
            {
                gridTechList.Columns.Clear();
                Alvorio.Data.DB db = new Alvorio.Data.DB(GlobalQingBiao.gPro.DBPath);
                string Sql = "SELECT * FROM QingBiaoTechResult ";
                // A non-empty point name narrows the query. A TemplateNodeTagClass tag filters by
                // its ChildTypes, and any other tag filters by FiletypeName. Single quotes are
                // doubled so that values stay inside their SQL literals.
                if (PointName != "")
                {
                    // 获取该节点下所有对应的文件类型
                    if (NodeTag is TemplateNodeTagClass _NodeTag)
                    {
                        string ChildTypes = _NodeTag.ChildTypes;
                        if (ChildTypes.Contains(";"))
                        {
                            string list = "";
                            foreach (string str in ChildTypes.Split(';'))
                            {
                                // Empty segments are skipped. For example, ChildTypes "1;2;"
                                // builds "'1','2',", and the TrimEnd turns that into IN ( '1','2'
                                // ).
                                list += str == "" ? "" : "\'" + str.Replace("'", "''") + "\',";
                            }
                            Sql += "WHERE FileType IN ( " + list.TrimEnd(',') + " ) ";
                        }
                        else
                        {
                            Sql += "WHERE FileType = \'" + ChildTypes.Replace("'", "''") + "\'";
                        }
                    }
                    else
                    {
                        Sql += "WHERE FiletypeName = \'" + PointName.Replace("'", "''") + "\'";
                    }
                    // Each of the three filters above contains "where filetype" once lowercased,
                    // FiletypeName included. The opinion-type condition is therefore joined with
                    // AND.
                    if (Sql.ToLower().Contains("where filetype"))
                    {
                        Sql += "AND OpinionType = 0";
                    }
                    else
                    {
                        Sql += " WHERE OpinionType = 0";
                    }
                    // The ORDER BY is only added on the filtered path, which keeps rows grouped by
                    // file type and then by serial number.
                    Sql += " ORDER BY FileType,Xh";
                }
                else if (Sql.ToLower().Contains("where filetype"))
                {
                    Sql += "AND OpinionType = 0";
                }
                else
                {
                    // With no point name, every opinion-type-0 row is returned with no explicit
                    // order.
                    Sql += " WHERE OpinionType = 0";
                }
                DataView dv = db.ExecuteDataView(Sql);
                // The connection is closed right after the fetch. The returned DataView is still
                // read below, by GetFileNameDV and the empty-result check.
                db.CloseConn();

                #region 对比XML文件中的关键词映射，对文件名进行批量替换
                // GetFileNameDV copies the view and adds the TBFilePath column. The grid binds to
                // that copy, not to dv.
                DataTable dt = GetFileNameDV(dv);
                #endregion

                // The columns bind by DataPropertyName, and the names must match the SELECT *
                // columns plus TBFilePath. Rebuilding them on every call works because
                // Columns.Clear runs at the start of this branch.
                gridTechList.Columns.Add(new DSkinGridListColumn() { Name = "OrderNum", DataPropertyName = "XmlId", EnabledOrder = false });
                gridTechList.Columns.Add(new DSkinGridListColumn() { Name = "文件名", DataPropertyName = "FileName", EnabledOrder = false });
                gridTechList.Columns.Add(new DSkinGridListColumn() { Name = "TBFilePath", DataPropertyName = "TBFilePath", EnabledOrder = false });
                gridTechList.Columns.Add(new DSkinGridListColumn() { Name = "检查项", DataPropertyName = "PointName", EnabledOrder = false });
                gridTechList.Columns.Add(new DSkinGridListColumn() { Name = "TempXH", DataPropertyName = "Xh", EnabledOrder = false });
                gridTechList.Columns.Add(new DSkinGridListColumn() { Name = "索引号", DataPropertyName = "NodeIndex", EnabledOrder = false });
                gridTechList.Columns.Add(new DSkinGridListColumn() { Name = "检查结果", DataPropertyName = "Check_Result", EnabledOrder = false });
                gridTechList.Columns.Add(new DSkinGridListColumn() { Name = "未通过原因", DataPropertyName = "ReasonSuggestion", EnabledOrder = false });
                ComFunction.SetGridListColumnsWidth(gridTechList, new Dictionary<int, int> { { 0, 10 } });
                gridTechList.DataSource = dt;
                ComFunction.SetGridListToolTip(gridTechList);

                // An empty result still binds the empty table, but it shows the message and
                // returns before InitPage, so the technical tab is not brought up.
                if (dv.Count == 0)
                {
                    SetCorrectLblLocation("未找到 \'" + PointName + "\' 的结果。");
                    return;
                }
            }
            formHelper.InitPage(tabTechCheck, ResultTabControl.TabPages, ResultTabControl);
        }

        /// <summary>
        /// 对比XML文件中的关键词映射，对文件名进行批量替换的方法
        /// </summary>
        /// <param name="dvOrg"></param>
        private DataTable GetFileNameDV(DataView dvOrg)
        {
            // doc.Load is called on key.xml without checking it first. Each Key element maps a
            // name in xm_mlKey to the value in xm_oldkey.
            string XMLPath = TempPathAll + "key.xml";
            XmlDocument doc = new XmlDocument();
            doc.Load(XMLPath);
            DataTable dt = dvOrg.ToTable();
            dt.Columns.Add(new DataColumn("TBFilePath"));
            // The default value comes from the key whose xm_mlKey is -1, compared numerically.
            // Failing that, it comes from the key whose xm_mlKey is the string '0'. Failing both,
            // the built-in text is used.
            XmlNode node0 = doc.SelectSingleNode("//Keys/Key[@xm_mlKey=-1]");
            string xm_defaultKey = "工作人员定义的初始封标范围内的投标人";
            if (node0 != null)
            {
                xm_defaultKey = node0.Attributes["xm_oldkey"].Value.ToString();
            }
            else
            {
                XmlNode node00 = doc.SelectSingleNode("//Keys/Key[@xm_mlKey='0']");
                if (node00 != null)
                {
                    xm_defaultKey = node00.Attributes["xm_oldkey"].Value.ToString();
                }
            }
            // Row i of the view and row i of dt refer to the same record, because ToTable copies
            // the rows in view order.
            for (int i = 0; i < dvOrg.Count; i++)
            {
                XmlNode node1 = doc.SelectSingleNode("//Keys/Key[@xm_mlKey=" + XPathLiteral(dvOrg[i]["FileName"].ToString()) + "]");
                if (node1 == null)
                {
                    // If the full file name has no key, names ending in .dc, .be or .df are tried
                    // again without their extension. For example, "abc.dc" is looked up as "abc".
                    if (dvOrg[i]["FileName"].ToString().EndsWith(".dc") || dvOrg[i]["FileName"].ToString().EndsWith(".be") || dvOrg[i]["FileName"].ToString().EndsWith(".df"))
                    {
                        string tbName = Path.GetFileNameWithoutExtension(dvOrg[i]["FileName"].ToString());
                        node1 = doc.SelectSingleNode("//Keys/Key[@xm_mlKey=" + XPathLiteral(tbName) + "]");
                    }
                }
                if (node1 != null)
                {
                    dt.Rows[i]["TBFilePath"] = node1.Attributes["xm_oldkey"].Value.ToString();
                }
                else
                {
                    // Files with no matching key get the default value, so every row ends up with
                    // a TBFilePath.
                    dt.Rows[i]["TBFilePath"] = xm_defaultKey;
                }
            }
            return dt;
        }

        /// <summary>
        /// XPath 1.0 string literals have no escape character, so the quote style is chosen by
        /// content. When both quote kinds appear, the text is split with concat. For example, a'b"c
        /// becomes concat('a',"'",'b"c').
        /// </summary>
        private static string XPathLiteral(string value)
        {
            if (!value.Contains("'")) return "'" + value + "'";
            if (!value.Contains("\"")) return "\"" + value + "\"";
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }

        private void GetTechCheckResult()
        {
            //存放专用技术标准化章节检查结果
            dicTechResult = new Dictionary<string, int>();
            string Sql = "SELECT CheckPointName,Check_Result FROM QingBiaoTechResult WHERE FileType=0";
            Alvorio.Data.DB db = new Alvorio.Data.DB(GlobalQingBiao.gPro.DBPath);
            DataView dv = db.ExecuteDataView(Sql);
            db.CloseConn();
            foreach (DataRowView drv in dv)
            {
                // Each CheckPointName must be unique, because Dictionary.Add throws on a repeated
                // key. Check_Result must parse as an integer, or Convert.ToInt32 throws.
                dicTechResult.Add(drv["CheckPointName"].ToString(), Convert.ToInt32(drv["Check_Result"].ToString()));
            }
        }

        protected virtual void ShowSpecialUseCheckResult(string nodeStr)
        {
            gridCompanyName.Columns.Clear();
            gridCompanyName.Columns.Add(new DSkinGridListColumn() { Name = "序号", DataPropertyName = "XH", EnabledOrder = true });
            gridCompanyName.Columns.Add(new DSkinGridListColumn() { Name = "投标单位", DataPropertyName = "TenderName", EnabledOrder = false });
            DataTable dt = new DataTable();
            dt.Columns.Add("XH");
            dt.Columns.Add("TenderName");
            // OrderByDescending on a bool puts true first, so the current company
            // (LTempCompanyName) moves to the top. The sort is stable, so the others keep their
            // order. ShowNowCompany relies on this when it marks row 0.
            List<string> SpecialCheckAllPassCompanyNameList = TBContext.CheckBSManage.GetAllCompanyNameList().OrderByDescending(x => x == TBContext.CheckBSManage.LTempCompanyName).ToList();
            if (SpecialCheckAllPassCompanyNameList.Count > 0)
            {
                // Serial numbers start at 1 and follow the sorted order.
                int count = 1;
                foreach (string companyName in SpecialCheckAllPassCompanyNameList)
                {
                    DataRow dr = dt.NewRow();
                    dr[0] = count;
                    dr[1] = companyName;
                    dt.Rows.Add(dr);
                    count++;
                }
            }
            else
            {
                // With no companies, only the message label is shown. The grid keeps its new
                // columns but no data, and the tab is not brought up.
                SetCorrectLblLocation(nodeStr);
                return;
            }
            ComFunction.SetGridListColumnsWidth(gridCompanyName, new Dictionary<int, int> { { 0, 10 }, { 1, 90 } });
            gridCompanyName.DataSource = dt;
            ComFunction.SetGridListToolTip(gridCompanyName);
            formHelper.InitPage(tabSpecialUse, ResultTabControl.TabPages, ResultTabControl);

            // This call must come after the DataSource is bound, because it reads RowCount and the
            // row-0 cells.
            ShowNowCompany();
        }

        /// <summary>
        /// 展示当前投标人
        /// </summary>
        protected void ShowNowCompany()
        {
            // Row 0 is taken to be the current company because of the ordering in
            // ShowSpecialUseCheckResult. Its serial-number cell's controls are replaced by a "当前"
            // badge, and the name cell is recoloured.
            if (gridCompanyName.RowCount > 0)
            {
                gridCompanyName.Rows[0].Cells[0].CellControl.Controls.Clear();
                gridCompanyName.Rows[0].Cells[1].ForeColor = Color.FromArgb(61, 146, 245);
                DuiLabel NowCompany = new DuiLabel();
                NowCompany.Name = "NowCompany";
                NowCompany.BackColor = Color.FromArgb(208, 208, 208);
                NowCompany.ForeColor = Color.White;
                NowCompany.Text = "当前";
                NowCompany.Size = new Size(35, 20);
                // The badge's x position is half of column 0's width plus 15. Its y stays at the
                // new label's default location.
                NowCompany.Location = new Point(gridCompanyName.Columns[0].Width / 2 + 15, NowCompany.Location.Y);
                NowCompany.TextAlign = ContentAlignment.MiddleCenter;
                NowCompany.Font = new Font("微软雅黑", 12, FontStyle.Bold, GraphicsUnit.Pixel);

                gridCompanyName.Rows[0].Cells[0].CellControl.Controls.Add(NowCompany);
            }
        }

        protected virtual void ShowSignCheckResult()
        {
            // Both handlers are attached before binding. AcceptTask receives the tasks raised by
            // the cell templates, and SizeChanged keeps the column widths fitted.
            gridSignResult.AcceptTask += new EventHandler<AcceptTaskEventArgs>(GridSignResult_AcceptTask);
            gridSignResult.SizeChanged += GridSignResult_SizeChanged;
            gridSignResult.Columns.Clear();
            gridSignResult.Columns.Add(new DSkinGridListColumn() { Name = "序号", DataPropertyName = "sXH", DockStyle = DockStyle.Left, EnabledOrder = false });
            gridSignResult.Columns.Add(new DSkinGridListColumn() { Name = "印章", DataPropertyName = "ShowSealName", DockStyle = DockStyle.Left, EnabledOrder = false });
            gridSignResult.Columns.Add(new DSkinGridListColumn() { Name = "印章有无要求", DataPropertyName = "IsSealExit", DockStyle = DockStyle.Left, EnabledOrder = false });
            // Cells in this column are drawn by SignCheckGridCellImgTextTemplate from the
            // CheckResult value. The last column uses SignCheckGridListTextBtnTemplate with the
            // tag "去复检".
            gridSignResult.Columns.Add(new DSkinGridListColumn() { Name = "印章检查", CellTemplate = typeof(SignCheckGridCellImgTextTemplate), DataPropertyName = "CheckResult", DockStyle = DockStyle.Left, EnabledOrder = false });
            gridSignResult.Columns.Add(new DSkinGridListColumn() { Name = "盖章情况", DataPropertyName = "IsSigned", DockStyle = DockStyle.Left, EnabledOrder = false });
            gridSignResult.Columns.Add(new DSkinGridListColumn() { Name = "结果详情", CellTemplate = typeof(SignCheckGridListTextBtnTemplate), Tag = "去复检", DataPropertyName = "Content", DockStyle = DockStyle.Left, EnabledOrder = false });

            DataTable dt = new DataTable();
            dt.Columns.Add("sXH");
            dt.Columns.Add("ShowSealName");
            dt.Columns.Add("IsSealExit");
            dt.Columns.Add("CheckResult");
            dt.Columns.Add("IsSigned");
            dt.Columns.Add("Content");
            // IsHomePageQB has no grid column. It is copied from checkInfo into every row, so the
            // row data carries it.
            dt.Columns.Add("IsHomePageQB");
            // Every row of the table comes from the JSON content of the PDF signing result. Each
            // ResultItem becomes one row in the order it appears.
            SealCheckResult sealCheckResult = JSONHelper.DeserializeObject<SealCheckResult>(TBContext.BSCheckProResult.PDFSign.content);
            foreach (SealCheckResultItem sealCheckResultItem in sealCheckResult.ResultItem)
            {
                DataRow dr = dt.NewRow();
                dr["sXH"] = sealCheckResultItem.Xh;
                dr["ShowSealName"] = sealCheckResultItem.NodeName;
                dr["IsSealExit"] = sealCheckResultItem.IsNeedQianZhang;
                dr["CheckResult"] = sealCheckResultItem.Result;
                dr["IsSigned"] = sealCheckResultItem.SignSituation;
                dr["Content"] = sealCheckResultItem.Detail;
                dr["IsHomePageQB"] = checkInfo.IsHomePageQB;
                dt.Rows.Add(dr);
            }
            // The widths are set here before binding, and again on every SizeChanged by
            // GridSignResult_SizeChanged.
            ComFunction.SetGridListColumnsWidth(gridSignResult);
            gridSignResult.DataSource = dt;
            ComFunction.SetGridListToolTip(gridSignResult);
            SetGridSignResultView();
            formHelper.InitPage(tabSignCheck, ResultTabControl.TabPages, ResultTabControl);
        }

        private void GridSignResult_AcceptTask(object sender, AcceptTaskEventArgs e)
        {
            // Every task other than "GoToCASign" is ignored.
            if (!e.TaskName.Equals("GoToCASign"))
            {
                return;
            }
            // The flag is set before the step is switched, so the signing step sees it when it is
            // selected. The parent form is then closed, which leaves the signing step in view.
            TBContext.CheckBSManage.AutoShowSignForm = true;
            TBContext.ucStepMenu.SelectStepItem("SignNotePan");
            parentFrm.Close();
        }

        private void SetGridSignResultView()
        {
            // One flat colour is used for the normal, hover and pressed header brushes, so the
            // headers do not change on mouse-over or click.
            DSkinLinearGradientBrush brush = new DSkinLinearGradientBrush();
            brush.Colors.Add(new BlendColor { Color = Color.FromArgb(235, 240, 244) });
            gridSignResult.ColumnHeaderBrush = brush;
            gridSignResult.ColumnHeaderHoverBrush = brush;
            gridSignResult.ColumnHeaderPressBrush = brush;
            foreach (DSkinGridListColumn dc in gridSignResult.Columns)
            {
                dc.Item.TextAlign = ContentAlignment.MiddleLeft;
                dc.Item.TextInnerPadding = new Padding(3, 0, 0, 0);
            }
        }

        private void GridSignResult_SizeChanged(object sender, EventArgs e)
        {
            ComFunction.SetGridListColumnsWidth(gridSignResult);
        }

        /// <summary>
        /// 分离转化成PDF文件后的投标文件
        /// </summary>
        public void SeperateTBFiles()
        {
            // With no unencrypted bid file path this is a no-op, and dvTBFiles keeps whatever it
            // held before.
            if (string.IsNullOrEmpty(checkInfo.UnJmTbFilePath))
            {
                return;
            }
            // Each call works in a new GUID-named folder under FileTmpPath, so separate runs do
            // not share files. InitTBInfo must run before SeparateTBFile, and that must run before
            // GetTBFileTender reads the result.
            TBFileInfo tBFileInfo = new TBFileInfo(TBContext.FileTmpPath + "\\" + Guid.NewGuid().ToString());
            tBFileInfo.InitTBInfo(checkInfo.UnJmTbFilePath);
            tBFileInfo.SeparateTBFile();
            dvTBFiles = tBFileInfo.GetTBFileTender();
        }
    }
}
