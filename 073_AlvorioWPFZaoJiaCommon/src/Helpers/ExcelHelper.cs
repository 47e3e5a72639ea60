/*
 * Exports the visible columns and rows of a C1FlexGrid into an Excel workbook built with C1XLBook,
 * saves it, and can then open the saved file. Save supplies a callback that fills one sheet: row 0
 * holds the title, row 1 the column headers, and grid data starts at row 2. win_Export creates the
 * book, runs that callback, saves the file and optionally starts it. Errors are reported as a
 * returned message instead of a thrown exception. A static overload first asks for the path
 * through a save dialog.
 */
namespace Alvorio.WPF.ZaoJia.Common.Helpers
{
    using C1.WPF.Excel;
    using C1.WPF.FlexGrid;
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;

    public class ExcelHelper
    {
        private Dictionary<int, string> ColumnTypes;
        private Dictionary<int, string> cols;
        private Dictionary<int, string> rows;

        /// <summary>
        /// Returns an empty string on success or an error message; the sheet is named after Title,
        /// and any exception raised while filling or saving is caught by win_Export.
        /// </summary>
        public string Save(C1FlexGrid Fg, string FileName, string Title, bool IsShow)
        {
            return this.win_Export(delegate (C1XLBook book) {
                XLSheet sheet = book.Sheets.Add(Title);
                sheet.ShowGridLines = false;
                // Only visible columns are exported, so sheet column i maps to source[i] rather
                // than to the grid's own column number; source[i].Index is used below to read the
                // grid.
                List<Column> source = Fg.Columns.Where<Column>(delegate (Column c) {
                    return c.Visible;
                }).ToList<Column>();

                XLStyle headerStyle = new XLStyle(book);
                headerStyle.Font = new XLFont("微软雅黑", 11, true, false);
                headerStyle.ForeColor = Colors.White;
                headerStyle.BackColor = Colors.SteelBlue;
                headerStyle.AlignHorz = XLAlignHorzEnum.Center;
                headerStyle.AlignVert = XLAlignVertEnum.Center;
                headerStyle.BorderTop = XLLineStyleEnum.Thin;
                headerStyle.BorderBottom = XLLineStyleEnum.Thin;
                headerStyle.BorderLeft = XLLineStyleEnum.Thin;
                headerStyle.BorderRight = XLLineStyleEnum.Thin;

                XLStyle cellStyle = new XLStyle(book);
                cellStyle.AlignVert = XLAlignVertEnum.Center;
                cellStyle.BorderTop = XLLineStyleEnum.Thin;
                cellStyle.BorderBottom = XLLineStyleEnum.Thin;
                cellStyle.BorderLeft = XLLineStyleEnum.Thin;
                cellStyle.BorderRight = XLLineStyleEnum.Thin;

                sheet[0, 0].Value = Title;
                sheet[0, 0].Style = headerStyle;
                // A merge needs at least two columns; with one column the title simply stays in
                // cell (0,0).
                if (source.Count > 1)
                {
                    sheet.MergedCells.Add(new XLCellRange(0, 0, 0, source.Count - 1));
                }
                sheet.Rows[0].Height = C1XLBook.PixelsToTwips(20);
                sheet.Rows[1].Height = C1XLBook.PixelsToTwips(20);

                for (int i = 0; i < source.Count; i++)
                {
                    Column column = source[i];
                    sheet[1, i].Value = Convert.ToString(column.Header ?? column.ColumnName);
                    sheet[1, i].Style = headerStyle;
                    // Non-absolute widths such as star or auto sizing have no fixed pixel value,
                    // so the rendered ActualWidth is used instead.
                    if (column.Width.IsAbsolute)
                    {
                        sheet.Columns[i].Width = C1XLBook.PixelsToTwips(column.Width.Value);
                    }
                    else
                    {
                        sheet.Columns[i].Width = C1XLBook.PixelsToTwips(column.ActualWidth);
                    }
                }

                // rowIndex advances only for visible rows, so hidden grid rows leave no gaps: with
                // grid rows 0 to 3 and row 1 hidden, grid rows 0, 2 and 3 land on sheet rows 2, 3
                // and 4.
                int rowIndex = 2;
                foreach (Row row in Fg.Rows)
                {
                    if (!row.Visible)
                    {
                        continue;
                    }
                    sheet.Rows[rowIndex].Height = C1XLBook.PixelsToTwips(20);
                    for (int i = 0; i < source.Count; i++)
                    {
                        // The grid is read by its own row and column indexes, while the sheet is
                        // written by the compacted rowIndex and i.
                        object value = Fg[row.Index, source[i].Index];
                        // Null cells get no value but still get the bordered style, so the table
                        // outline stays unbroken.
                        if (value != null)
                        {
                            sheet[rowIndex, i].Value = value;
                        }
                        sheet[rowIndex, i].Style = cellStyle;
                    }
                    rowIndex++;
                }
            }, FileName, IsShow);
        }

        public string Save(C1FlexGrid Fg, string FileName, string Title)
        {
            return this.Save(Fg, FileName, Title, true);
        }

        /// <summary>
        /// Calls Action, then Save, then the optional start, in that order; the first failure
        /// returns its message, so a failure while starting the file still reports an error even
        /// though the file was already written.
        /// </summary>
        private string win_Export(Action<C1XLBook> Action, string FileName, bool IsShow)
        {
            string text3;
            C1XLBook book = new C1XLBook();
            try
            {
                Action(book);
                book.Save(FileName);
                if (IsShow)
                {
                    System.Diagnostics.Process.Start(FileName);
                }
                text3 = "";
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
            return text3;
        }

        /// <summary>
        /// sender must be a DependencyObject so that its window can own the dialog; a cancelled
        /// dialog returns a fixed non-empty message, while success still returns an empty string.
        /// </summary>
        private static string win_Export(Action<C1XLBook> Action, object sender, bool IsShow)
        {
            SaveFileDialog dialog = new SaveFileDialog {
                FileName = "导出列表",
                Filter = "Excel Files (*.xlsx)|*.xlsx"
            };
            if (dialog.ShowDialog(Window.GetWindow((DependencyObject) sender)) != true)
            {
                return "用户已取消！";
            }
            return new ExcelHelper().win_Export(Action, dialog.FileName, IsShow);
        }
    }
}
