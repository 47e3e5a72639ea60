/*
 * Extends the base Excel import form so that a worksheet is loaded into a grid, each row gets a
 * type code in an added FF column, and either the grid or a PDF is saved through ConvertContext.
 * FillData reads the workbook, fills the sheet list, loads table and header metadata into
 * tableInfo and HeaderTbl, and inserts a row at position 0 before binding the grid. When
 * ProjectType is "1", CheckData sets FF codes for some tables. btnImport_Click reads FF codes to
 * number rows in FRemark or FB, then clears the target table and imports. tableInfo and HeaderTbl,
 * which FillData loads, are read by the import, column-lookup and checking methods.
 */
using System;
using System.Security.Cryptography;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using AlvorioExcelConverter.Bizlogic;

namespace ObraVan
{
    /// <summary>
    /// Overrides the base form's import, loading and row-checking steps; the grid's DataTable,
    /// tableInfo and HeaderTbl are the state these methods share.
    /// </summary>
    public class ExcelImport :AlvorioExcelConverter.ExcelImport
    {
        /// <summary>
        /// Returns true when content has at least one match for the regex \d, which in .NET also
        /// matches non-ASCII Unicode digits. An empty string gives false, and a null content makes
        /// Regex.Matches throw.
        /// </summary>
        public bool hasDigit(string content)
        {
            bool result = false;
            int iCount = System.Text.RegularExpressions.Regex.Matches(content, @"\d").Count;
            if (iCount != 0)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// When ShowType is "2", takes the grid's DataTable, adds numbering columns for some
        /// tables, clears the target table and imports the rows; otherwise imports from PDFPath.
        /// Either way it reports the saved count and closes the dialog with OK.
        /// </summary>
        override public void btnImport_Click( object sender, EventArgs e)
        {
                int m_SaveOk = 0;
                string strMessage = "";
                string tableName = "";
                string tableKeyName = "";
                string nWhere = "";
                // Only the grid path fills this count; on the PDF path it stays 0, so the format
                // warning cannot appear there.
                int ColNameErrorCount = 0;
                if (ShowType == "2")
                {
                    DataTable dtNew = this.dataGridView1.DataSource as DataTable;

                    tableName = tableInfo[0]["SaveDateTable"].ToString();
                    nWhere = tableInfo[0]["where"].ToString();
                    // Adds an empty FRemark column for this table under project type "1"; unlike
                    // the two list tables below, no values are written into it here.
                    if (tableName.ToString() == "PingBiao_TB_QingDanItemDEZJ" && ConvertContext.Instance.ProjectType == "1")
                    {
                        if (!dtNew.Columns.Contains("FRemark"))
                        {
                            dtNew.Columns.Add("FRemark");
                        }
                    }
                    if ((tableName == "PingBiao_TB_QingDanItem" || tableName == "PingBiao_ZB_QingDanItem") && ConvertContext.Instance.ProjectType == "1")
                    {
                        if (!dtNew.Columns.Contains("FRemark"))
                        {
                            dtNew.Columns.Add("FRemark");
                        }
                        // iW1 and iW2 count FF "3" and FF "4" rows, while W11 and W21 keep the
                        // last label given, so FF "1" and "2" rows copy the label of the nearest
                        // earlier "3" or "4" row. Example: FF 3,1,1,4,2,3,1 gives
                        // 1.1,1.1,1.1,2.1,2.1,1.2,1.2. An FF "1" row before any "3" gets an empty
                        // string.
                        int iW1 = 0;
                        int iW2 = 0;
                        string W11 = "";
                        string W21 = "";
                        int ti = 0;
                        foreach (DataRowView dr in dtNew.DefaultView)
                        {
                            // Skips the first row in view order, which with the grid unsorted is
                            // the row FillData inserted at position 0.
                            if (ti == 0)
                            {
                                ti++;
                                continue;
                            }
                            if (dr["FF"].ToString() == "3")
                            {
                                iW1++;
                                dr["FRemark"] = "1."+iW1.ToString();
                                W11 = dr["FRemark"].ToString();
                            }
                            else if (dr["FF"].ToString() == "4")
                            {
                                iW2++;
                                dr["FRemark"] = "2."+iW2.ToString();
                                W21 = dr["FRemark"].ToString();
                            }                   
                            else if (dr["FF"].ToString() == "1")
                            {
                                dr["FRemark"] = W11;
                            }
                            else if (dr["FF"].ToString() == "2")
                            {
                                dr["FRemark"] = W21;
                            }
                        }
                        // Both measure-item tables are cleared here, before the list table itself
                        // is cleared and imported below.
                        ConvertContext.Instance.ClearData("PingBiao_ZB_MeasureItem", this.DanWeiGCNo, nWhere);
                        ConvertContext.Instance.ClearData("PingBiao_TB_MeasureItem", this.DanWeiGCNo, nWhere);
                    }

                    if (tableName.Contains("PingBiao_ZB_MeasureItem_Main") || tableName.Contains("PingBiao_TB_Csxm1Mx"))
                    {
                        if (!dtNew.Columns.Contains("FB"))
                        {
                            dtNew.Columns.Add("FB");
                        }
                        // Builds outline numbers in FB: an FF "11" row takes the next top-level
                        // number and resets the sub counter, and any other row except FF "-1" gets
                        // parent.sub. Example: FF 11,0,1,11,1 gives 1,1.1,1.2,2,2.1. Rows before
                        // the first "11" get 0.1, 0.2.
                        int iW1 = 0;
                        int iW2 = 0;
                        int ti = 0;
                        foreach (DataRowView dr in dtNew.DefaultView)
                        {
                            if (ti == 0)
                            {
                                ti++;
                                continue;
                            }
                            if (dr["FF"].ToString() != "-1")
                            {
                                if (dr["FF"].ToString() == "11")
                                {
                                    iW1++;
                                    iW2 = 0;
                                    dr["FB"] = iW1;
                                }
                                else
                                {
                                    iW2++;
                                    dr["FB"] = iW1+"."+iW2;
                                }
                            }
                        }
                    }

                    // Clears existing data for the target table, filtered by nWhere, before
                    // importing; an empty SaveDateTable skips the clear but still calls
                    // ImportTable.
                    if (!string.IsNullOrEmpty(tableName))
                        ConvertContext.Instance.ClearData(tableName, this.DanWeiGCName, nWhere);
                    m_SaveOk = ConvertContext.Instance.ImportTable(dtNew, HeaderTbl.Table, tableName, ConvertContext.Instance.BiaoDuanGuid, ConvertContext.Instance.DanWeiGuid,
                        this.DanWeiGCNo, this.DanWeiGCName, out strMessage,out ColNameErrorCount);
                }
                else
                {
                    tableName = tableInfo[0]["SaveDateTable"].ToString();
                    tableKeyName = tableInfo[0]["TableGuid"].ToString();

                    m_SaveOk = ConvertContext.Instance.ImportPDF(this.PDFPath, tableName, tableKeyName, ConvertContext.Instance.BiaoDuanGuid, ConvertContext.Instance.DanWeiGuid,
                        this.DanWeiGCNo, this.DanWeiGCName, ref strMessage);
                }
                // This warning does not stop the flow; the count message and the OK result still
                // follow.
                if (ColNameErrorCount > 0)
                {
                    AlvorioWinLib.Common.MsgBox.ShowInformation("表格格式与规定报表格式不一致，请确认是否选择正确的表格进行导入！");
                }
                // An empty strMessage from either import call is reported as full success.
                if (string.IsNullOrEmpty(strMessage))
                    this.ImportInfo = "成功导入" + m_SaveOk + "条数据！";
                else
                    this.ImportInfo = "导入" + m_SaveOk + "条数据！" + "但出错:"+strMessage;
                // In batch mode the message is only stored in ImportInfo, so no dialog blocks the
                // run.
                if (!IsBatchImport)
                    AlvorioWinLib.Common.MsgBox.ShowInformation(this.ImportInfo);
                this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Maps a header cell name to a 1-based grid column. It finds the Col value of the header
        /// row whose CellName matches (the last match wins), then looks in row 0 of dt for a cell
        /// holding that number and returns its index plus 1. Returns 0 when the name is absent, its
        /// Col is 0, or no cell matches; a non-numeric Col throws in int.Parse.
        /// </summary>
        public int GetColIndex2(string ColHeadName,DataTable dt)
        {
            // The filter stays set on HeaderTbl after return, so later readers of this view see
            // only rows with ShowLength above 0.
            HeaderTbl.RowFilter = "ShowLength>0";

            int iColNo = 0;
            int ColIndex = 0;
            foreach (DataRowView dr in HeaderTbl)
            {
                if (dr["CellName"].ToString().Trim() == ColHeadName)
                {
                    iColNo = int.Parse(dr["Col"].ToString());
                   
                }
            }


            // Compares against row 0, which in FillData is the row filled by CheckData2 and
            // inserted at the top. When several columns match, the last one wins.
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                if (dt.Rows[0][i].ToString() == iColNo.ToString() && iColNo != 0)
                {
                    ColIndex = i + 1;
                }
            }
            return ColIndex;
        }

        /// <summary>
        /// Loads the workbook at ExcelPath, fills the sheet list, loads table metadata for
        /// TableGuid, builds the grid data with a top row and an FF column, and binds it.
        /// </summary>
        override public void FillData()
        {

            imExcel.InitWorkbook(ExcelPath);
            this.sheets = imExcel.GetExcelSheets();
            object selItem = this.comboBox1.SelectedItem;
            // The list is filled only while empty, so later calls keep the current choice; the
            // AlvorioZtb sheet is left out. Selection falls back from the previous item to the
            // title text, then the title with {PDF}, then the first sheet.
            if (comboBox1.Items.Count == 0)
            {
                foreach (System.Data.DataRow dr in this.sheets.Rows)
                {
                    if (dr["Name"].ToString() != "AlvorioZtb")
                    {
                        this.comboBox1.Items.Add(dr["Name"].ToString());
                    }
                }
                this.comboBox1.SelectedItem = selItem;
                if (this.comboBox1.Items.Count > 0 && this.comboBox1.SelectedIndex == -1)
                    this.comboBox1.SelectedItem = this.lblTitle.Text;
                if (this.comboBox1.Items.Count > 0 && this.comboBox1.SelectedIndex == -1)
                    this.comboBox1.SelectedItem = this.lblTitle.Text + "{PDF}";
                if (this.comboBox1.Items.Count > 0 && this.comboBox1.SelectedIndex == -1)
                    this.comboBox1.SelectedIndex = 0;

            }


            tableInfo = ConvertContext.Instance.GetTableInfo(TableGuid);

            HeaderTbl = ConvertContext.Instance.GetTableHeaderInfo(TableGuid);


            string tableName = tableInfo[0]["SaveDateTable"].ToString();
            string nWhere = tableInfo[0]["Where"].ToString();
            // For project type "2" list tables with the tb1 filter, sheets named 100 through 900
            // are gathered and passed together to Getexcel; if that yields no rows, the selected
            // sheet is read instead.
            string[] strarr = { "100", "200", "300", "400", "500", "600", "700", "800", "900" };
            ArrayList alists = new ArrayList();
            if (ProjectType == "2" && (tableName == "PingBiao_ZB_QingDanItem" || tableName == "PingBiao_TB_QingDanItem") && nWhere == "Xmbm='tb1'")
            {
                foreach (DataRowView dr in this.sheets.DefaultView)
                {
                    foreach (string s in strarr)
                    {
                        if (dr["Name"].ToString() == s)
                        {
                            alists.Add(dr["Name"].ToString());
                        }
                    }
                }

                data = Getexcel(alists);
                if (data.Rows.Count == 0)
                {

                    // SelectedItem is null when the combo box has no items, and ToString then
                    // throws.
                    data = imExcel.ExcelToDataTable(this.comboBox1.SelectedItem.ToString());
                }

                // A row filled by CheckData2 goes to index 0, where GetColIndex2 reads it and the
                // import loops skip it. FF is added afterwards, so every existing row starts with
                // FF as DBNull.
                DataRow dr1 = data.NewRow();
                CheckData2(data,dr1);
                data.Rows.InsertAt(dr1, 0);

                data.Columns.Add("FF");
            }
            else
            {
                DataTable datanew = imExcel.ExcelToDataTable(this.comboBox1.SelectedItem.ToString());
                DataRow dr1;

                dr1 = datanew.NewRow();
                CheckData2(datanew, dr1);
                datanew.Rows.InsertAt(dr1, 0);
                datanew.Columns.Add("FF");
                data = datanew;
            }
            // With AutoGenerateColumns off, only columns already defined on the grid are shown,
            // though data keeps every column, including FF.
            dataGridView1.AutoGenerateColumns = false;

            dataGridView1.DataSource = data;


            this.dataGridView1.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(dataGridView1_ColumnWidthChanged);

        }

        /// <summary>
        /// Sets the FF type code on each row after row 0, only for project type "1" and only for
        /// the two list-item tables and PingBiao_TB_FywjMx. Both column lookups must return above
        /// 0, or no row is marked.
        /// </summary>
        override public void CheckData(System.Data.DataTable dt)
        {

            string tableName = tableInfo[0]["SaveDateTable"].ToString();
            string dispName = tableInfo[0]["TableName"].ToString();
            string nWhere = tableInfo[0]["Where"].ToString();
            if (ProjectType == "1")
            {
                if (tableName == "PingBiao_ZB_QingDanItem" || tableName == "PingBiao_TB_QingDanItem")
                {
                    int ColIndex2 = GetColIndex("项目名称", dt);
                    int ColIndex1 = GetColIndex("序号", dt);
                    if (ColIndex2 > 0 && ColIndex1 > 0)
                    {
                        string strMessage = "";
                        for (int i = 1; i < dt.Rows.Count; i++)
                        {
                            string sV1 = dt.Rows[i]["F" + ColIndex2].ToString();
                            string sV2 = dt.Rows[i]["F" + ColIndex1].ToString();

                            // FF 0 marks a heading row. Example: sequence 三 with any name gives 0,
                            // sequence 3 with a name gives 1, and sequence 序号 or a sequence with
                            // an empty name gives -1.
                            if ((sV2.Length == 0 && sV1.Length > 0) || (sV2.Contains("一") || sV2.Contains("二") || sV2.Contains("三") || sV2.Contains("四") || sV2.Contains("五") || sV2.Contains("六") || sV2.Contains("七") || sV2.Contains("八") || sV2.Contains("九") || sV2.Contains("十") || sV2.Contains("十一") || sV2.Contains("十二")))
                            {
                                dt.Rows[i]["FF"] = 0;
                            }
                            else if (sV2.Length > 0 && sV1.Length > 0 && (!sV2.Contains("序号")))
                            {
                                dt.Rows[i]["FF"] = 1;
                            }
                            else
                            {
                                dt.Rows[i]["FF"] = -1;
                            }
                        }
                        if (!string.IsNullOrEmpty(strMessage))
                            AlvorioWinLib.Common.MsgBox.ShowInformation(strMessage);
                    }
                }
                if (tableName == "PingBiao_TB_FywjMx")
                {
                    int ColIndex2 = GetColIndex("项目名称", dt);
                    int ColIndex1 = GetColIndex("序号", dt);
                    if (ColIndex2 > 0 && ColIndex1 > 0)
                    {

                        string strMessage = "";
                        for (int i = 1; i < dt.Rows.Count; i++)
                        {
                            string sV1 = dt.Rows[i]["F" + ColIndex2].ToString();
                            string sV2 = dt.Rows[i]["F" + ColIndex1].ToString();
                            // Rows with both values, and neither 序号 nor 合计 in the sequence, get 1.
                            // A row whose sequence contains 合计 gets 2, even with an empty name,
                            // and any other row gets -1.
                            if (sV2.Length > 0 && sV1.Length > 0 && (!sV2.Contains("序号")) && (!sV2.Contains("合计")))
                            {
                                dt.Rows[i]["FF"] = 1;
                            }
                            else if (sV2.Contains("合计"))
                            {
                                dt.Rows[i]["FF"] = 2;
                            }
                            else
                            {
                                dt.Rows[i]["FF"] = -1;
                            }
                        }
                        if (!string.IsNullOrEmpty(strMessage))
                            AlvorioWinLib.Common.MsgBox.ShowInformation(strMessage);
                    }
                }
            }
        }
    }
}
