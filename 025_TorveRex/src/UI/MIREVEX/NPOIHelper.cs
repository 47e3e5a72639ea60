/*
 * Writes and reads Excel workbooks with NPOI for sub-section quote tables. Export and ExportUP
 * write one header row, with captions chosen by the suffix of each DataTable column name. For each
 * row of dvXH they filter the source table's default view to that XH value and write the matching
 * rows in order. Each group of two or more rows is merged down one column. The workbook is built
 * in memory and then written to the target file, replacing any existing file. ImportExcel reads
 * such a file back into a table of strings, but only if its first sheet has the expected name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using NPOI;
using System.Data;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using TorveRex.Bizlogic.Common;
using System.Data.SqlClient;
using NPOI.SS.Formula.Functions;
using TorveRex.Bizlogic;
using System.Windows.Forms;

namespace TorveRex.UI.MIREVEX
{
    /// <summary>
    /// Keeps no state between calls; only ImportExcel is static.
    /// </summary>
    public class NPOIHelper
    {

        /// <summary>
        /// 导出DataTable数据为Excel
        /// </summary>
        /// <param name="dtSource">datatable数据</param>
        /// <param name="strFileName">保存位置</param>
        /// <param name="dvXH">DataView</param>
        public void Export(DataTable dtSource, string strFileName, DataView dvXH)
        {
            // Export always produces xlsx content in a sheet with a fixed name, whatever the
            // extension of strFileName.
            XSSFWorkbook xssfworkbook = new XSSFWorkbook();
            ISheet sheet = xssfworkbook.CreateSheet("子标段报价表");
            //给sheet1添加第一行的头部标题
            ICellStyle dateStyle = xssfworkbook.CreateCellStyle();
            IDataFormat format = xssfworkbook.CreateDataFormat();
            dateStyle.DataFormat = format.GetFormat("yyyy-mm-dd");

            ICellStyle textStyle = xssfworkbook.CreateCellStyle();
            textStyle.DataFormat = format.GetFormat("text");//设置为文本格式
            //取得列宽
            int[] arrColWidth = new int[dtSource.Columns.Count];
            foreach (DataColumn item in dtSource.Columns)
            {
                // Width is measured in bytes of code page 936 text, e.g. a two-character Chinese
                // caption measures 4 bytes.
                arrColWidth[item.Ordinal] = Encoding.GetEncoding(936).GetBytes(item.ColumnName.ToString()).Length;//获取当前列头的文本长度
            }

            for (int i = 0; i < dtSource.Rows.Count; i++)
            {
                for (int j = 0; j < dtSource.Columns.Count; j++)
                {
                    int intTemp = Encoding.GetEncoding(936).GetBytes(dtSource.Rows[i][j].ToString()).Length;
                    if (intTemp > arrColWidth[j])
                    {
                        arrColWidth[j] = intTemp;
                    }
                    // Each column is set to 5760 units, which is 5760/256 = 22.5 characters.
                    sheet.SetColumnWidth(j, 5760);
                }
            }

            int rowIndex = 0;
            IRow headerRow = sheet.CreateRow(0);
            //新增单元格
            for (int j = 0; j < dtSource.Columns.Count; ++j)
            {
                string headerStr = dtSource.Columns[j].ToString();
                // Suffixes are tested in this order and the first match wins. A column named
                // TotalPrice gets the total-price caption, while one named Remark keeps Remark as
                // its caption.
                if (dtSource.Columns[j].ColumnName.EndsWith("XH"))
                {
                    headerStr = "序号";
                }
                else if (dtSource.Columns[j].ColumnName.EndsWith("ZiBiaoDuanName"))
                {
                    headerStr = "子标段名称";
                }
                else if (dtSource.Columns[j].ColumnName.EndsWith("BiaoName"))
                {
                    headerStr = "标的名称";
                }
                else if (dtSource.Columns[j].ColumnName.EndsWith("BiaoDiscription"))
                {
                    headerStr = "标的描述";
                }
                else if (dtSource.Columns[j].ColumnName.EndsWith("departureplace"))
                {
                    headerStr = "发货地";
                }
                else if (dtSource.Columns[j].ColumnName.EndsWith("destination"))
                {
                    headerStr = "目的地";
                }
                else if (dtSource.Columns[j].ColumnName.EndsWith("Num"))
                {
                    headerStr = "数量";
                }
                else if (dtSource.Columns[j].ColumnName.EndsWith("Unit"))
                {
                    headerStr = "单位";
                }
                else if (dtSource.Columns[j].ColumnName.EndsWith("UnitPrice"))
                {
                    headerStr = "单价（元）";
                }
                else if (dtSource.Columns[j].ColumnName.EndsWith("TotalPrice"))
                {
                    headerStr = "总价（元）";
                }
                else if (dtSource.Columns[j].ColumnName.EndsWith("Summation"))
                {
                    headerStr = "合计（元）";
                }
                headerRow.HeightInPoints = 35;
                // rowIndex counts header columns here, so it equals j and each caption lands in
                // its own column.
                headerRow.CreateCell(rowIndex).SetCellValue(headerStr);

                //样式设置
                ICellStyle unitStyle = xssfworkbook.CreateCellStyle();
                // A new wrapped, 12-point style with Boldweight 360 is created for every header
                // cell.
                unitStyle.WrapText = true;
                IFont font = xssfworkbook.CreateFont();
                font.FontHeightInPoints = 12;
                font.Boldweight = 360;
                unitStyle.SetFont(font);
                //文章自动换行
                headerRow.GetCell(rowIndex).CellStyle = unitStyle;

                rowIndex++;
            }

            int rowcount = 1;

            // rowXH counts groups from 1, and cell20 is the sheet row where the current group
            // starts, since row 0 is the header.
            int rowXH = 1;
            int cell20 = 1;

            // The filter set below stays on the source table's default view after the method
            // returns.
            DataView dVstr = dtSource.DefaultView;

            foreach (DataRowView row in dvXH)
            {
                int Count = 0;
                // Keeps only source rows whose XH matches this group's value, quoted as a string
                // in the filter expression.
                dVstr.RowFilter = "XH='" + row["XH"]?.ToString() + "'";
                foreach (DataRowView rowview in dVstr)
                {
                    IRow dRow2 = sheet.CreateRow(rowcount);
                    //新增单元格
                    dRow2.CreateCell(0).SetCellValue(rowview["XH"].ToString());
                    // Cells 0 to 10 are read by fixed column names, so the table must have every
                    // one of them or the indexer throws.
                    dRow2.CreateCell(1).SetCellValue(rowview["ZiBiaoDuanName"].ToString());
                    dRow2.CreateCell(2).SetCellValue(rowview["BiaoName"].ToString());
                    dRow2.CreateCell(3).SetCellValue(rowview["BiaoDiscription"].ToString());
                    dRow2.CreateCell(4).SetCellValue(rowview["departureplace"].ToString());
                    dRow2.CreateCell(5).SetCellValue(rowview["destination"].ToString());
                    dRow2.CreateCell(6).SetCellValue(rowview["Num"].ToString());
                    dRow2.CreateCell(7).SetCellValue(rowview["Unit"].ToString());
                    dRow2.CreateCell(8).SetCellValue(rowview["UnitPrice"].ToString());
                    dRow2.CreateCell(9).SetCellValue(rowview["TotalPrice"].ToString());
                    dRow2.CreateCell(10).SetCellValue(rowview["Summation"].ToString());

                    rowcount++;
                    Count++;
                }
                if (rowXH == 1)
                {
                    // A group of fewer than two rows is not merged.
                    if (Count > 1)
                        sheet.AddMergedRegion(new CellRangeAddress(cell20, Count, 10, 10));
                    // For the first group cell20 is 1, so Count equals cell20 + Count - 1 and both
                    // branches merge the same span. For example, groups of 3 then 2 rows merge
                    // rows 1 to 3 and 4 to 5 in column 10.
                    cell20 += Count;
                }
                else
                {
                    if (Count > 1)
                        sheet.AddMergedRegion(new CellRangeAddress(cell20, cell20 + Count - 1, 10, 10));
                    cell20 += Count;
                }
                rowXH++;
            }

            //写入文件
            System.IO.MemoryStream ms = new System.IO.MemoryStream();

            // FileMode.Create replaces any existing file at strFileName.
            xssfworkbook.Write(ms);
            byte[] bytes = ms.ToArray();
            using (System.IO.FileStream fs = new System.IO.FileStream(strFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                fs.Write(bytes, 0, bytes.Length);
                fs.Flush();
            }
        }


        /// <summary>
        /// 导出报价_UP
        /// </summary>
        /// <param name="dtSource"></param>
        /// <param name="strFileName"></param>
        /// <param name="dvXH"></param>
        public void ExportUP(DataTable dtSource, string strFileName, DataView dvXH, string worksheetName, string suffix)
        {
            // Only a suffix of exactly "xls", compared case-sensitively, gives the binary HSSF
            // format; anything else, including "XLS", gives XSSF.
            IWorkbook workbook;
            if (suffix.Equals("xls"))
                workbook = new HSSFWorkbook();             //创建Excel2003工作簿
            else
                workbook = new XSSFWorkbook();             //创建Excel2007工作簿

            // ImportExcel refuses a file whose first sheet name differs from the name it is given,
            // so a round trip needs the same name.
            ISheet sheet = workbook.CreateSheet(worksheetName);

            //给sheet1添加第一行的头部标题
            ICellStyle dateStyle = workbook.CreateCellStyle();
            IDataFormat format = workbook.CreateDataFormat();
            dateStyle.DataFormat = format.GetFormat("yyyy-mm-dd");

            ICellStyle textStyle = workbook.CreateCellStyle();
            textStyle.DataFormat = format.GetFormat("text");//设置为文本格式


            int rowIndex = 0;
            IRow headerRow = sheet.CreateRow(0);
            //新增单元格
            for (int i = 0; i < dtSource.Columns.Count; ++i)
            {
                string headerStr = dtSource.Columns[i].ToString();
                if (dtSource.Columns[i].ColumnName.EndsWith("XH"))
                {
                    headerStr = "序号";
                    // Widths are in 1/256 of a character, e.g. 1600 is 6.25 characters and 10000
                    // is about 39.
                    sheet.SetColumnWidth(rowIndex, 1600);
                }
                else if (dtSource.Columns[i].ColumnName.EndsWith("ZiBiaoDuanName"))
                {
                    headerStr = "子标段名称";
                    sheet.SetColumnWidth(rowIndex, 10000);
                }
                else if (dtSource.Columns[i].ColumnName.EndsWith("BiaoName"))
                {
                    headerStr = "标的名称";
                    sheet.SetColumnWidth(rowIndex, 10000);
                }
                else if (dtSource.Columns[i].ColumnName.EndsWith("BiaoDiscription"))
                {
                    headerStr = "标的描述";
                    sheet.SetColumnWidth(rowIndex, 10000);
                }
                else if (dtSource.Columns[i].ColumnName.EndsWith("departureplace"))
                {
                    headerStr = "发货地";
                    sheet.SetColumnWidth(rowIndex, 10000);
                }
                else if (dtSource.Columns[i].ColumnName.EndsWith("destination"))
                {
                    headerStr = "目的地";
                    sheet.SetColumnWidth(rowIndex, 10000);
                }
                else if (dtSource.Columns[i].ColumnName.EndsWith("Num"))
                {
                    headerStr = "数量";
                    sheet.SetColumnWidth(rowIndex, 3000);
                }
                else if (dtSource.Columns[i].ColumnName.EndsWith("Unit"))
                {
                    headerStr = "单位";
                    sheet.SetColumnWidth(rowIndex, 2000);
                }
                else if (dtSource.Columns[i].ColumnName.EndsWith("UnitPrice"))
                {
                    headerStr = "单价（元）";
                    sheet.SetColumnWidth(rowIndex, 3000);
                }
                else if (dtSource.Columns[i].ColumnName.EndsWith("ID"))
                {
                    headerStr = "ID";
                    sheet.SetColumnWidth(rowIndex, 3000);
                    // A column ending in ID keeps width 3000 but is hidden, so the identifier
                    // stays in the sheet without being shown.
                    sheet.SetColumnHidden(rowIndex, true);
                }
                headerRow.HeightInPoints = 35;
                headerRow.CreateCell(rowIndex).SetCellValue(headerStr);

                //样式设置
                ICellStyle unitStyle = workbook.CreateCellStyle();
                unitStyle.WrapText = true;
                IFont font = workbook.CreateFont();
                font.FontHeightInPoints = 12;
                font.Boldweight = 360;
                unitStyle.SetFont(font);
                //文章自动换行
                headerRow.GetCell(rowIndex).CellStyle = unitStyle;

                rowIndex++;
            }

            int rowcount = 1;

            int rowXH = 1;
            int cell20 = 1;

            DataView dVstr = dtSource.DefaultView;

            foreach (DataRowView row in dvXH)
            {
                int Count = 0;
                dVstr.RowFilter = "XH='" + row["XH"]?.ToString() + "'";
                foreach (DataRowView rowview in dVstr)
                {
                    IRow dRow2 = sheet.CreateRow(rowcount);
                    //新增单元格
                    dRow2.CreateCell(0).SetCellValue(rowview["XH"].ToString());
                    dRow2.CreateCell(1).SetCellValue(rowview["ZiBiaoDuanName"].ToString());
                    dRow2.CreateCell(2).SetCellValue(rowview["BiaoName"].ToString());
                    dRow2.CreateCell(3).SetCellValue(rowview["BiaoDiscription"].ToString());
                    dRow2.CreateCell(4).SetCellValue(rowview["departureplace"].ToString());
                    dRow2.CreateCell(5).SetCellValue(rowview["destination"].ToString());
                    dRow2.CreateCell(6).SetCellValue(rowview["Num"].ToString());
                    dRow2.CreateCell(7).SetCellValue(rowview["Unit"].ToString());
                    // Column 8 is written as an empty string instead of a source value, and column
                    // 9 carries the row's ID.
                    dRow2.CreateCell(8).SetCellValue("");
                    dRow2.CreateCell(9).SetCellValue(rowview["ID"].ToString());

                    rowcount++;
                    Count++;
                }
                if (rowXH == 1)
                {
                    // Here the merge spans column 0, so each group's XH value shows once over its
                    // rows; the row arithmetic matches Export.
                    if (Count > 1)
                        sheet.AddMergedRegion(new CellRangeAddress(cell20, Count, 0, 0));
                    cell20 += Count;
                }
                else
                {
                    if (Count > 1)
                        sheet.AddMergedRegion(new CellRangeAddress(cell20, cell20 + Count - 1, 0, 0));
                    cell20 += Count;
                }
                rowXH++;
            }

            //写入文件
            System.IO.MemoryStream ms = new System.IO.MemoryStream();

            // The same write-to-memory-then-create pattern as Export replaces any existing file.
            workbook.Write(ms);
            byte[] bytes = ms.ToArray();
            using (System.IO.FileStream fs = new System.IO.FileStream(strFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                fs.Write(bytes, 0, bytes.Length);
                fs.Flush();
            }
        }
        /// <summary>
        /// 获取Excel文件转换为DataTable
        /// </summary>
        /// <param name="strFileName">Excel文件名</param>
        /// <param name="worksheetName">Sheet表名</param>
        /// <returns>DataTable</returns>
        public static DataTable ImportExcel(string strFileName, string worksheetName)
        {
            // Returns an empty table if the first sheet has the wrong name, and null if reading
            // the rows throws. Otherwise it returns one string column per non-empty header cell
            // and one row per non-blank sheet row. Errors while opening the file are not caught.
            DataTable dt = new DataTable();

            IWorkbook hssfworkbook;
            using (FileStream file = new FileStream(strFileName, FileMode.Open, FileAccess.Read))
            {
                //创建对文件的操作流文件
                if (Path.GetExtension(strFileName).ToLower().Equals(".xlsx"))
                {
                    hssfworkbook = new XSSFWorkbook(file);
                }
                else
                {
                    hssfworkbook = new HSSFWorkbook(file);
                }
            }
            if (!hssfworkbook.GetSheetName(0).Equals(worksheetName))
            {
                Golobal.Log.Error("读取导入的Excel文件失败:工作表名称错误，不是本标段导出！");
                return dt;
            }
            //指向Excel中的sheet
            ISheet sheet = hssfworkbook.GetSheet(worksheetName);
            System.Collections.IEnumerator rows = sheet.GetRowEnumerator();
            //表头   
            IRow headerRow = sheet.GetRow(0);
            // LastCellNum is one past the last header cell index, so it serves as the exclusive
            // bound of the loops below.
            int cellCount = headerRow.LastCellNum;
            try
            {


                for (int j = 0; j < cellCount; j++)
                {
                    ICell cell = headerRow.GetCell(j);
                    // A header cell with empty text adds no column.
                    if (!string.IsNullOrEmpty(cell.ToString()))
                    {
                        dt.Columns.Add(cell.ToString());
                    }
                }

                // Data starts on the row after the first row present; rows absent from the sheet
                // are skipped.
                for (int i = (sheet.FirstRowNum + 1); i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);
                    DataRow dataRow = dt.NewRow();
                    bool isnullrow = true;
                    if (row != null)
                    {
                        // Each value goes to the same column index it had in the sheet, starting
                        // at the row's first cell, as the text returned by ICell.ToString.
                        for (int j = row.FirstCellNum; j < cellCount; j++)
                        {
                            if (row.GetCell(j) != null && !string.IsNullOrEmpty(row.GetCell(j).ToString()))
                            {
                                dataRow[j] = row.GetCell(j).ToString();
                                isnullrow = false;
                            }
                        }
                        // A row is kept only if at least one cell had text, so fully blank rows
                        // are dropped.
                        if (!isnullrow)
                        {
                            dt.Rows.Add(dataRow);
                        }

                    }
                }
                return dt;
            }
            catch (Exception e)
            {
                // Any failure while reading rows is logged and returned as null instead of being
                // thrown.
                Golobal.Log.Error("读取导入的Excel文件失败：" + e?.ToString());
                dt = null;
                return dt;
            }
        }
    }
}
