/*
 * Finds ruled tables on one page of a PdfPig document using Tabula's spreadsheet algorithm, and
 * returns their text grids and boxes as ExtractedTable items. ExtractTables extracts the page
 * objects, runs the algorithm, and keeps only the tables ProcessTable accepts. Any exception is
 * logged, and the tables collected before it are returned. ToTableInfo turns an accepted table
 * into a TableInfo with approximate row and column sizes.
 */
using Alvorio.Ztb.PdfToMd.Models;
using TorveRex.Bizlogic;
using System;
using System.Collections.Generic;
using Tabula;
using Tabula.Extractors;
using UglyToad.PdfPig;

namespace Alvorio.Ztb.PdfToMd.Service
{
    /// <summary>
    /// 使用 Tabula.Net 从 PDF 中检测并提取表格。
    /// 
    /// 策略：
    /// 1. 用 Tabula ObjectExtractor 提取页面字符对象
    /// 2. 使用 SpreadsheetExtractor 找结构化表格
    /// 3. 返回 ExtractedTable 列表（含 Data[][] 文本 + BoundingBox）
    /// </summary>
    public static class TabulaTableExtractor
    {
        /// <summary>
        /// 从 PdfPig 的 PdfDocument 对象中检测页面表格
        /// </summary>
        /// <param name="pdfDoc">PdfPig 文档对象</param>
        /// <param name="pageNumber">页码（1-based）</param>
        /// <param name="pageWidth">页面宽度（pt）</param>
        /// <param name="pageHeight">页面高度（pt）</param>
        /// <returns>检测到的表格列表（PdfPig 坐标系，Y 从下往上）</returns>
        public static List<ExtractedTable> ExtractTables(
            PdfDocument pdfDoc,
            int pageNumber,
            double pageWidth,
            double pageHeight)
        {
            var results = new List<ExtractedTable>();
            try
            {
                var page = ObjectExtractor.Extract(pdfDoc, pageNumber);

                // 使用 Spreadsheet 算法检测有格子线（边框）的表格
                var sa = new SpreadsheetExtractionAlgorithm();
                var tables = sa.Extract(page);

                // idx counts only accepted tables, so indices stay consecutive even when some
                // detected tables are rejected.
                int idx = 0;
                foreach (var t in tables)
                {
                    var extracted = ProcessTable(t, pageHeight, idx, pageNumber);
                    if (extracted != null)
                    {
                        results.Add(extracted);
                        idx++;
                    }
                }

                if (results.Count > 0)
                    Golobal.Log.Info($"[Tabula] 页 {pageNumber} Spreadsheet 模式检测到 {results.Count} 个表格");
            }
            catch (Exception ex)
            {
                // The failure is logged and not rethrown, so the caller receives the tables
                // gathered so far instead of an exception.
                Golobal.Log.Info($"[Tabula] 页 {pageNumber} 提取失败: {ex.Message}");
            }
            return results;
        }

        private static ExtractedTable ProcessTable(Table table, double pageHeight, int tableIndex, int pageNumber)
        {
            int rows = table.RowCount;
            int cols = table.ColumnCount;

            // Rejects grids with fewer than 3 rows or fewer than 2 columns by returning null: a 2
            // x 5 grid is dropped, while a 3 x 2 grid is kept.
            if (rows < 3) return null;  // 至少3行（含表头 + 数据）
            if (cols < 2) return null;

            // Data[0] 是表头行
            var data = new string[rows][];
            for (int i = 0; i < rows; i++)
            {
                data[i] = new string[cols];
                for (int j = 0; j < cols; j++)
                {
                    var cell = table[i, j];
                    // Missing cells or text become empty strings and text is trimmed, so Data
                    // holds no nulls and is always rows x cols.
                    data[i][j] = cell?.GetText()?.Trim() ?? "";
                }
            }

            // 将 Tabula 的边界矩形转换为 BoundingBox
            var tabulaRect = table.BoundingBox;
            // Left, Bottom, Right and Top map to X0, Y0, X1 and Y1 as they are, so the box keeps
            // the extractor's coordinates; pageHeight appears only in the log line.
            var bbox = new BoundingBox
            {
                X0 = tabulaRect.Left,
                Y0 = tabulaRect.Bottom,
                X1 = tabulaRect.Right,
                Y1 = tabulaRect.Top
            };

            Golobal.Log.Info($"[Tabula] 页 {pageNumber} 原始: Rect=[L={tabulaRect.Left:F1},T={tabulaRect.Top:F1},R={tabulaRect.Right:F1},B={tabulaRect.Bottom:F1}], pageH={pageHeight:F1}] " +
                $"→ bbox=[{bbox.X0:F1},{bbox.Y0:F1},{bbox.X1:F1},{bbox.Y1:F1}]");

            Golobal.Log.Info($"[Tabula] 页 {pageNumber} 检测到表格 #{tableIndex}: " +
                $"[{bbox.X0:F0},{bbox.Y0:F0},{bbox.X1:F0},{bbox.Y1:F0}], {rows}行 x {cols}列");

            return new ExtractedTable
            {
                RegionIndex = tableIndex,  // 复用字段存储索引
                Data = data,
                BoundingBox = bbox,
                Rows = rows,
                Columns = cols
            };
        }

        /// <summary>
        /// 将提取的表格转换为 TableInfo
        /// </summary>
        public static TableInfo ToTableInfo(ExtractedTable table, int order)
        {
            // Pads order to three digits: order 7 gives tabula_table_007. Cells stays empty, and
            // the cell text remains in the ExtractedTable's Data.
            var info = new TableInfo
            {
                Id = $"tabula_table_{order:D3}",
                Order = order,
                Rows = table.Rows,
                Columns = table.Columns,
                BoundingBox = table.BoundingBox
            };

            // 近似计算行高和列宽
            double tableWidth = table.BoundingBox.X1 - table.BoundingBox.X0;
            double tableHeight = table.BoundingBox.Y1 - table.BoundingBox.Y0;
            // Adds one average row height and one average column width, not one per row or column.
            // For example, a 300 x 120 pt box with 4 rows and 3 columns gets RowHeights [30] and
            // ColumnWidths [100].
            info.RowHeights.Add(tableHeight / table.Rows);
            info.ColumnWidths.Add(tableWidth / table.Columns);

            return info;
        }
    }

    /// <summary>
    /// 从 Tabula 检测到的表格（含具体的数据）
    /// </summary>
    public class ExtractedTable
    {
        /// <summary>
        /// Position of the table among the accepted tables on its page, counting from 0.
        /// </summary>
        public int RegionIndex { get; set; }
        /// <summary>
        /// Data[row][col] holds trimmed cell text, with row 0 as the header row, sized Rows by
        /// Columns.
        /// </summary>
        public string[][] Data { get; set; }
        public BoundingBox BoundingBox { get; set; }
        public int Rows { get; set; }
        public int Columns { get; set; }
    }
}
