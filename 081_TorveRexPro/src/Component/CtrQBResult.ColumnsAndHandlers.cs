/*
 * Builds the column sets and data lists for the clearing-check result grids, keeps several grid
 * lists' column widths in step with their size, and handles ignoring the prompts and exporting
 * WJJYGridList to an .xls file. GetOldQBListColumn maps a grid name to columns made by GetColumn
 * plus one of the GlobalQingBiao.gDate lists, and returns both in a QBItemResult. Export copies
 * the grid's columns into a title table and its cell values into a source table, then passes both
 * to ExportExcelHelper.Export.
 */
using DSkin.Controls;
using Alvorio.QB.QingBiaoModel;
using TorveRex.Bizlogic.@global;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.Helper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Pro.Component.QingBiao;
using TorveRex.Bizlogic.Common;
using AlvorioWinLib.Common;


namespace TorveRex.Pro.Component
{
    public partial class CtrQBResult : DSkinUserControl
    {
        #region 检查结果加载

        /// <summary>
        /// Matches value against fixed grid names and builds that grid's columns. Each column width
        /// is a fraction of gridList.Width, and each branch's fractions sum to 1.0. Most branches
        /// take one pixel off the last column. For example, with a width of 1000, the first branch
        /// gives 150 for each of its four 0.15 columns, 200 for the 0.2 column, 100 for the next
        /// and 99 for the last.
        /// </summary>
        public virtual QBItemResult GetOldQBListColumn(string value, DSkinGridList gridList)
        {
            QBItemResult result = new QBItemResult();
            // If value matches no branch, this placeholder object and the empty column list are
            // what the caller gets back.
            object dataSource = new object();
            List<DSkinGridListColumn> listGridColumns = new List<DSkinGridListColumn> { };
            if (value == "gridListQingDanAccordCheck")
            {
                //设计要求清单
                listGridColumns.Add(GetColumn("SortNo", "序号", Convert.ToInt32(gridList.Width * 0.15), true));
                // Convert.ToInt32 on a double rounds to the nearest integer, with ties going to
                // the even value. For example, a width of 1005 × 0.15 = 150.75 becomes 151.
                listGridColumns.Add(GetColumn("ProjectTypeName", "专业", Convert.ToInt32(gridList.Width * 0.15), true));
                listGridColumns.Add(GetColumn("UnitName", "单位", Convert.ToInt32(gridList.Width * 0.15), true));
                listGridColumns.Add(GetColumn("ProjectName", "单位工程", Convert.ToInt32(gridList.Width * 0.15), true));
                listGridColumns.Add(GetColumn("QingDanContent", "设计要求清单内容", Convert.ToInt32(gridList.Width * 0.2), true));
                listGridColumns.Add(GetColumn("CollectionOfCourseName", "合并分部", Convert.ToInt32(gridList.Width * 0.1), true));
                listGridColumns.Add(GetColumn("ProjectItemName", "分部", Convert.ToInt32(gridList.Width * 0.1 - 1), true));
                // The grid gets the shared gDate list itself, not a copy, so it reflects whatever
                // that list holds when bound.
                dataSource = GlobalQingBiao.gDate.listQingDanAccordCheck;
            }
            else if (value == "gridListQingDanItemCheck")
            {
                //清单完整性检查

                listGridColumns.Add(GetColumn("SortNo", "序号", Convert.ToInt32(gridList.Width * 0.14), true));
                listGridColumns.Add(GetColumn("ProjectTypeName", "专业", Convert.ToInt32(gridList.Width * 0.14), true));
                listGridColumns.Add(GetColumn("UnitName", "单位", Convert.ToInt32(gridList.Width * 0.12), true));
                listGridColumns.Add(GetColumn("ProjectName", "单位工程", Convert.ToInt32(gridList.Width * 0.2), true));
                listGridColumns.Add(GetColumn("JustificationPrompt", "审计依据", Convert.ToInt32(gridList.Width * 0.1), true));
                listGridColumns.Add(GetColumn("SDInformation", "设计要求文件或图纸", Convert.ToInt32(gridList.Width * 0.2), true));
                // The trailing format argument is passed here and on a few other columns.
                listGridColumns.Add(GetColumn("ValidationType", "文本检查结果", Convert.ToInt32(gridList.Width * 0.1 - 1), true, "文本"));

                // The columns in this branch use fractions 0.14, 0.14, 0.12, 0.2, 0.1, 0.2 and
                // 0.1, which sum to the full width.
                dataSource = GlobalQingBiao.gDate.listQingDanItem;
            }
            else if (value == "gridListMeasureAccordCheck")
            {
                //工程量计算检查
                listGridColumns.Add(GetColumn("CheckGroupName", "检查组", Convert.ToInt32(gridList.Width * 0.1), true));
                listGridColumns.Add(GetColumn("SortNo", "序号", Convert.ToInt32(gridList.Width * 0.15), true));
                listGridColumns.Add(GetColumn("ProjectTypeName", "专业", Convert.ToInt32(gridList.Width * 0.15), true));
                listGridColumns.Add(GetColumn("DrawingContent", "清单中工程量计算方式", Convert.ToInt32(gridList.Width * 0.1), true));
                listGridColumns.Add(GetColumn("QingDanContent", "设计要求清单内容", Convert.ToInt32(gridList.Width * 0.13), true));
                listGridColumns.Add(GetColumn("JustificationPrompt", "审计依据", Convert.ToInt32(gridList.Width * 0.1), true));
                listGridColumns.Add(GetColumn("CollectionOfCourseName", "合并分部", Convert.ToInt32(gridList.Width * 0.17), true));
                listGridColumns.Add(GetColumn("ProjectItemName", "分部", Convert.ToInt32(gridList.Width * 0.1 - 1), true));
                // This branch's eight fractions (0.1, 0.15, 0.15, 0.1, 0.13, 0.1, 0.17, 0.1) sum
                // to 1.0.
                dataSource = GlobalQingBiao.gDate.listMeasureAccordCheck;
            }
            else if (value == "gridListMeasuresXMCheck")
            {
                //措施项目检查
                listGridColumns.Add(GetColumn("CheckGroupName", "检查组", Convert.ToInt32(gridList.Width * 0.1), true));
                listGridColumns.Add(GetColumn("SortNo", "序号", Convert.ToInt32(gridList.Width * 0.15), true));
                listGridColumns.Add(GetColumn("ProjectTypeName", "专业", Convert.ToInt32(gridList.Width * 0.15), true));
                listGridColumns.Add(GetColumn("UnitName", "单位", Convert.ToInt32(gridList.Width * 0.1), true));
                listGridColumns.Add(GetColumn("QTSDInformation", "清单中措施项目名称", Convert.ToInt32(gridList.Width * 0.15), true));
                listGridColumns.Add(GetColumn("JustificationPrompt", "审计依据", Convert.ToInt32(gridList.Width * 0.1), true));
                listGridColumns.Add(GetColumn("SDInformation", "设计要求文件或图纸", Convert.ToInt32(gridList.Width * 0.15), true));
                listGridColumns.Add(GetColumn("ValidationType", "检查结果", Convert.ToInt32(gridList.Width * 0.1 - 1), true));
                dataSource = GlobalQingBiao.gDate.listMeasuresXMCheck;
            }
            else if (value == "gridListOtherAccordCheck")
            {
                //其他项目检查
                listGridColumns.Add(GetColumn("CheckGroupName", "检查组", Convert.ToInt32(gridList.Width * 0.1), true));
                listGridColumns.Add(GetColumn("SortNo", "序号", Convert.ToInt32(gridList.Width * 0.15), true));
                listGridColumns.Add(GetColumn("ProjectTypeName", "专业", Convert.ToInt32(gridList.Width * 0.15), true));
                listGridColumns.Add(GetColumn("OTSDInformation", "单位工程", Convert.ToInt32(gridList.Width * 0.2), true));
                listGridColumns.Add(GetColumn("QingDanContent", "设计要求清单内容", Convert.ToInt32(gridList.Width * 0.1), true));
                listGridColumns.Add(GetColumn("JustificationPrompt", "审计依据", Convert.ToInt32(gridList.Width * 0.1), true));
                listGridColumns.Add(GetColumn("CollectionOfCourseName", "合并分部", Convert.ToInt32(gridList.Width * 0.1), true));
                listGridColumns.Add(GetColumn("ProjectItemName", "分部", Convert.ToInt32(gridList.Width * 0.1), true));
                // Here the last column keeps its full 0.1 share, with no pixel taken off.
                dataSource = GlobalQingBiao.gDate.listOtherAccordCheck;
            }
            else if (value == "gridListQuFeiCheck")
            {
                //取费审核
                listGridColumns.Add(GetColumn("SortNo", "序号", Convert.ToInt32(gridList.Width * 0.14), true));
                listGridColumns.Add(GetColumn("ProjectTypeName", "专业", Convert.ToInt32(gridList.Width * 0.14), true));
                listGridColumns.Add(GetColumn("UnitName", "单位", Convert.ToInt32(gridList.Width * 0.1), true));
                listGridColumns.Add(GetColumn("ProjectName", "单位工程", Convert.ToInt32(gridList.Width * 0.1), true));
                listGridColumns.Add(GetColumn("CostName", "审计依据", Convert.ToInt32(gridList.Width * 0.1), true, "符合/不符合"));
                listGridColumns.Add(GetColumn("CheckResultPrompt", "审计依据", Convert.ToInt32(gridList.Width * 0.2), true));
                listGridColumns.Add(GetColumn("CheckPrompt", "综合取费表要求费用名称", Convert.ToInt32(gridList.Width * 0.12), true, "符合/不符合"));
                listGridColumns.Add(GetColumn("CheckResult", "检查结果", Convert.ToInt32(gridList.Width * 0.1 - 1), true));
                // The fractions here are 0.14, 0.14, 0.1, 0.1, 0.1, 0.2, 0.12 and 0.1, which sum
                // to 1.0 before the last column loses one pixel.
                dataSource = GlobalQingBiao.gDate.listQuFeiCheck;
            }
            else if (value == "gvBaseMathError")
            {
                //算术差错检查
                listGridColumns.Add(GetColumn("SortNo", "序号", Convert.ToInt32(gridList.Width * 0.15), true));
                listGridColumns.Add(GetColumn("ProjectTypeName", "专业", Convert.ToInt32(gridList.Width * 0.15), true));
                listGridColumns.Add(GetColumn("ErrorType", "差错类型", Convert.ToInt32(gridList.Width * 0.1), true));
                listGridColumns.Add(GetColumn("ExpressionDue", "应为", Convert.ToInt32(gridList.Width * 0.1), true));
                listGridColumns.Add(GetColumn("Error", "差错", Convert.ToInt32(gridList.Width * 0.3), true));
                listGridColumns.Add(GetColumn("XiuZhengE", "修正额", Convert.ToInt32(gridList.Width * 0.1), true));
                listGridColumns.Add(GetColumn("Purpose", "目的", Convert.ToInt32(gridList.Width * 0.1), true));
                // Arithmetic-error rows come from listMathErrors. The "Error" column gets the
                // widest share, 0.3.
                dataSource = GlobalQingBiao.gDate.listMathErrors;
            }
            // The caller receives the data source and the columns together and applies both to the
            // grid.
            result.dataSource = dataSource;
            result.listColumn = listGridColumns;
            return result;
        }
        /// <summary>
        /// Binds the column to the property called name and uses the same string as the column
        /// Name. With isSetTooltip, a header longer than seven characters is cut down. For example,
        /// the eight-character "设计要求清单内容" shows as its first seven characters plus "...", and the
        /// full text moves to the tooltip. "序号" stays as it is.
        /// </summary>
        public DSkinGridListColumn GetColumn(string name, string headerText, int width, bool isSetTooltip = false, string format = "")
        {
            DSkinGridListColumn column = new DSkinGridListColumn();
            column.DataPropertyName = name;
            column.Name = name;
            column.Width = width;
            column.Item.Text = headerText;
            // Every call in GetOldQBListColumn passes true, so each result column gets a tooltip
            // holding its full header.
            if (isSetTooltip) { column.Item.Text = headerText.Length > 7 ? headerText.Substring(0, 7) + "..." : headerText; column.Item.ToolTip = headerText; }
            return column;
        }

        #endregion

        #region 界面跳动函数

        /// <summary>
        /// Stretches each result item in the flow panel to the panel's width when the panel
        /// resizes.
        /// </summary>
        private void fpnlZS_SizeChanged(object sender, EventArgs e)
        {
            foreach (Control ctr in fpnlZS.Controls)
            {
                // GetType() == typeof requires an exact type match, so a subclass of
                // ZnpsResultItem would keep its old width.
                if (ctr.GetType() == typeof(ZnpsResultItem))
                {
                    ctr.Width = fpnlZS.Width;
                }
            }
        }
        /// <summary>
        /// The dictionary keys are column indexes. The values are passed to
        /// ComFunction.SetGridListColumnsWidth, which sets the widths when the grid resizes.
        /// </summary>
        private void WJJYGridList_SizeChanged(object sender, EventArgs e)
        {
            ComFunction.SetGridListColumnsWidth(WJJYGridList, new Dictionary<int, int> { { 0, 10 } });
        }

        /// <summary>
        /// Virtual, so a derived control can change how the company grid is sized.
        /// </summary>
        public virtual void gridCompanyName_SizeChanged(object sender, EventArgs e)
        {
            ComFunction.SetGridListColumnsWidth(gridCompanyName, new Dictionary<int, int> { { 0, 10 }, { 1, 90 } });
            // ShowNowCompany runs after the columns are resized, so it works with the new widths.
            ShowNowCompany();
        }

        private void gridTechList_SizeChanged(object sender, EventArgs e)
        {
            ComFunction.SetGridListColumnsWidth(gridTechList, new Dictionary<int, int> { { 0, 10 } });
        }

        /// <summary>
        /// This handler sends its five-entry width map to gridTechList.
        /// </summary>
        private void QDTBFileCheckGridList_SizeChanged(object sender, EventArgs e)
        {
            ComFunction.SetGridListColumnsWidth(gridTechList, new Dictionary<int, int> { { 0, 5 }, { 1, 10 }, { 2, 35 }, { 3, 35 }, { 4, 15 } });
        }

        private void ZnpsResultGridList_SizeChanged(object sender, EventArgs e)
        {
            // The three values (5, 20, 75) add up to 100 across the grid's three columns.
            ComFunction.SetGridListColumnsWidth(ZnpsResultGridList, new Dictionary<int, int> { { 0, 5 }, { 1, 20 }, { 2, 75 } });
        }

        private void TBPriceCheckList_SizeChanged(object sender, EventArgs e)
        {
            ComFunction.SetGridListColumnsWidth(TBPriceCheckList, new Dictionary<int, int> { { 0, 5 }, { 1, 20 }, { 2, 15 }, { 3, 20 }, { 4, 15 } });
        }

        private void TBNameCheckList_SizeChanged(object sender, EventArgs e)
        {
            ComFunction.SetGridListColumnsWidth(TBNameCheckList, new Dictionary<int, int> { { 0, 5 }, { 1, 15 }, { 2, 15 }, { 3, 20 }, { 4, 10 } });
        }


        #endregion

        #region 界面功能函数

        /// <summary>
        /// If the user cancels, nothing changes. On OK, the flag is set before the parent form
        /// closes, so the flag is already in place when the form closes.
        /// </summary>
        private void btnIgnoreRisk_Click(object sender, EventArgs e)
        {
            if (!MsgBox.ShowQuestionOKCancel("是否忽略清标提示信息"))
            {
                return;
            }
            // TBContext.IfHideRisk is shared context that other code can read after this form is
            // gone.
            TBContext.IfHideRisk = true;
            Log.Info((DateTime.Now.ToString() + "忽略清标提示信息"));
            parentFrm.Close();
        }

        /// <summary>
        /// Any exception during dialog, table building or export is caught below, logged with its
        /// message and reported with a generic error box. In that case the folder is not opened.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                fbd.Description = "请选择要保存情标底稿的文件夹";
                if (fbd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The name is the chosen folder, then TableName, then a 14-digit yyyyMMddHHmmss
                // timestamp, then ".xls". FileOpi.GetAvailableFileName then resolves it to the
                // path that is used.
                string fileName = FileOpi.GetAvailableFileName(fbd.SelectedPath + "\\" + TableName + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls");
                DataTable titleTable = new DataTable();
                titleTable.Columns.Add(new DataColumn("TitleName"));
                titleTable.Columns.Add(new DataColumn("TitleText"));
                // There is one title row per grid column, pairing the data property name with the
                // column's Name as its display text.
                DataTable sourceTale = new DataTable();
                for (int i = 0; i < WJJYGridList.Columns.Count; i++)
                {
                    DataRow dr = titleTable.NewRow();
                    dr["TitleName"] = WJJYGridList.Columns[i].DataPropertyName;
                    dr["TitleText"] = WJJYGridList.Columns[i].Name;
                    titleTable.Rows.Add(dr);
                    // A repeated DataPropertyName would make Columns.Add throw, and the catch
                    // block below would then report the failure.
                    sourceTale.Columns.Add(WJJYGridList.Columns[i].DataPropertyName);
                }
                for (int i = 0; i < WJJYGridList.Rows.Count; i++)
                {
                    DataRow dr = sourceTale.NewRow();
                    for (int j = 0; j < WJJYGridList.Columns.Count; j++)
                    {
                        // Cells are read by position j, so the value lands in the column that was
                        // added at that same index.
                        dr[WJJYGridList.Columns[j].DataPropertyName] = WJJYGridList.Rows[i].Cells.InnerList[j].Value;
                    }
                    sourceTale.Rows.Add(dr);
                }
                for (int i = 0; i < titleTable.Rows.Count; i++)
                {
                    // Places each data column at the index of its title row. Since both were added
                    // in grid order, this keeps the source columns and the titles aligned for the
                    // export.
                    sourceTale.Columns[titleTable.Rows[i]["TitleName"].ToString()].SetOrdinal(i);
                }
                // The last argument tells the helper how many title columns there are.
                ExportExcelHelper.Export(sourceTale, titleTable, fileName, TableName, titleTable.Rows.Count);
                MsgBox.ShowOK("清标底稿导出成功");
                // After a successful export, Explorer opens the chosen folder so the user can see
                // the new file.
                Process.Start("Explorer.exe", fbd.SelectedPath);
            }
            catch (Exception ex)
            {
                Log.Error("导出清标底稿时错误" + ex.Message);
                MsgBox.ShowError("导出清标底稿时错误");
            }
        }
        #endregion

        /// <summary>
        /// Releases the designer's component container only during an explicit Dispose (disposing
        /// true), and always lets the base control dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
