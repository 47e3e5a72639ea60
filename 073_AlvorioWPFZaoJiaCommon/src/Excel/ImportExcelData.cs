/*
 * Reads Excel sheets into a DataTable of text columns. InitWorkbook must run first, because every
 * other method reads the workbook it stores, and Dispose hands that workbook back to ExcelHelper
 * for closing. Each sheet's first row supplies the column names and every later row becomes one
 * DataRow, with cells matched to columns by header text. Reading several sheets appends all their
 * rows to one table, so sheets that share header names share columns.
 */
namespace Alvorio.WPF.ZaoJia.Common.Excel
{
    #region 命名空间...

    using System;
    using System.Data;
    using NPOI.SS.UserModel;
    using NPOI.SS.Util;
    using NPOI.Util;
    using System.Collections.Generic;

    #endregion

    /// <summary>
    /// 导入Excel类
    /// </summary>
    public partial class ImportExcelData
    {
        #region 变量

        /// <summary>
        /// Null until InitWorkbook runs; every read method needs it set.
        /// </summary>
        private IWorkbook hssfworkbook;

        #endregion

        #region 属性
        #endregion

        #region 方法

        #region ExcelToDataTable(Excel转DataTable)

        /// <summary>
        /// 初始化excel，后续方法会使用该excel来处理数据
        /// </summary>
        /// <param name="fileName"></param>
        public void InitWorkbook(string fileName)
        {
            hssfworkbook = ExcelHelper.LoadWorkbook(fileName, false);
        }
        /// <summary>
        /// 释放掉Excel文件流
        /// </summary>
        public void Dispose()
        {
            ExcelHelper.CloseWorkbook(hssfworkbook);
        }

        /// <summary>
        /// Returns the sheet names in workbook order, in the form the ExcelToDataTable overloads
        /// take.
        /// </summary>
        public List<string> GetExcelSheets()
        {
            //得到Excel工作表的数量
            int count = hssfworkbook.NumberOfSheets;
            List<string> lstSheetName = new List<string>();
            for (int i = 0; i < count; i++)
            {
                lstSheetName.Add(hssfworkbook.GetSheetAt(i).SheetName);
            }
            return lstSheetName;
        }

        /// <summary>
        /// 将excel文档转换为DataTable
        /// </summary>
        /// <param name="sheetName">工作表</param>
        /// <param name="isDealMergeCell">是否处理合并行列（目前合并行列数据为加载该单元格，其他行列则为空）</param>
        /// <returns></returns>
        public DataTable ExcelToDataTable(string sheetName, bool isDealMergeCell = false)
        {
            DataTable data = new DataTable();
            // The name must match a sheet in the workbook, as listed by GetExcelSheets.
            ISheet sheet = hssfworkbook.GetSheet(sheetName);
            SetTableData(sheet, data, isDealMergeCell);
            return data;
        }

        /// <summary>
        /// 将excel文档转换为DataTable
        /// </summary>
        /// <param name="lstSheetName">工作表</param>
        /// <param name="isDealMergeCell">是否处理合并行列（目前合并行列数据为加载该单元格，其他行列则为空）</param>
        /// <returns></returns>
        public DataTable ExcelToDataTable(List<string> lstSheetName, bool isDealMergeCell = false)
        {
            DataTable data = new DataTable();
            // Columns not seen in earlier sheets are added as they appear, so rows already added
            // hold DBNull for them.
            foreach (var sheetName in lstSheetName)
            {
                ISheet sheet = hssfworkbook.GetSheet(sheetName);
                SetTableData(sheet, data, isDealMergeCell);
            }
            return data;
        }

        /// <summary>
        /// 表格数据转成DateTable
        /// </summary>
        private void SetTableData(ISheet sheet, DataTable data, bool isDealMergeCell)
        {
            //得到Excel工作表的行
            int count = sheet.LastRowNum + 1;
            // A sheet with no first row adds nothing, not even columns.
            IRow headerRow = sheet.GetRow(0);
            if (headerRow == null)
            {
                return;
            }

            //得到Excel工作表的列
            int cellCount = headerRow.LastCellNum;

            // LastCellNum is one past the last cell index, so a header filling A to C gives 3 and
            // j runs 0 to 2. Headers that are blank or repeat an existing column name create no
            // new column.
            for (int j = 0; j < cellCount; j++)
            {
                ICell cell = headerRow.GetCell(j);
                if (cell == null || string.IsNullOrEmpty(cell.ToString()))
                {
                    continue;
                }
                if (!data.Columns.Contains(cell.ToString()))
                {
                    DataColumn column = new DataColumn(cell.ToString(), typeof(string));
                    data.Columns.Add(column);
                }
            }
            // Row 0 is the header, and LastRowNum is a zero-based index, hence the +1 on count; a
            // sheet whose last row is index 10 yields data rows 1 to 10.
            for (int i = 1; i < count; i++)
            {
                IRow row = sheet.GetRow(i);
                DataRow dataRow = data.NewRow();
                // A missing row still adds an empty DataRow, which keeps the table's row count in
                // step with the sheet.
                if (row != null)
                {
                    for (int j = 0; j < cellCount; j++)
                    {
                        ICell headerCell = headerRow.GetCell(j);
                        // Cells under a blank header have no column and are dropped; under a
                        // repeated header, later cells overwrite earlier ones in the same row.
                        if (headerCell == null || !data.Columns.Contains(headerCell.ToString()))
                        {
                            continue;
                        }
                        string columnName = headerCell.ToString();
                        ICell cell = row.GetCell(j);
                        if (cell != null)
                            switch (cell.CellType)
                            {
                                case CellType.Blank:
                                    dataRow[columnName] = "";
                                    // Within a merged block only the top-left cell holds the value
                                    // and the others read as blank, so each blank member copies
                                    // the top-left cell's text. For example, with A2:A4 merged and
                                    // holding "X", rows 3 and 4 also get "X".
                                    if (isDealMergeCell && cell.IsMergedCell)
                                    {
                                        for (int k = 0; k < sheet.NumMergedRegions; k++)
                                        {
                                            CellRangeAddress region = sheet.GetMergedRegion(k);
                                            if (region.IsInRange(cell.RowIndex, cell.ColumnIndex))
                                            {
                                                IRow firstRow = sheet.GetRow(region.FirstRow);
                                                ICell firstCell = firstRow == null ? null : firstRow.GetCell(region.FirstColumn);
                                                if (firstCell != null)
                                                {
                                                    dataRow[columnName] = firstCell.ToString();
                                                }
                                                // A cell lies in at most one merged region, so the
                                                // search stops at the first hit.
                                                break;
                                            }
                                        }
                                    }
                                    break;
                                case CellType.Numeric:
                                    // Excel stores dates as numbers, so the cell's date format
                                    // decides whether a DateTime or a double is assigned.
                                    if (DateUtil.IsCellDateFormatted(cell))
                                    {
                                        dataRow[columnName] = cell.DateCellValue;
                                    }
                                    else
                                    {
                                        dataRow[columnName] = cell.NumericCellValue;
                                    }
                                    break;
                                case CellType.Boolean:
                                    dataRow[columnName] = cell.BooleanCellValue;
                                    break;
                                default:
                                    // Text, formula and error cells fall back to the cell's
                                    // ToString output.
                                    dataRow[columnName] = cell.ToString();
                                    break;
                            }
                    }
                }
                data.Rows.Add(dataRow);
            }
        }

        #endregion

        #endregion
    }
}
