/*
 * Exports a C1FlexGrid to an .xlsx file chosen through a save dialog. Save builds a delegate that
 * lays out the sheet and passes it down the chain. SaveBook checks file I/O permission.
 * InternalSave shows the dialog, creates the C1XLBook, runs the delegate on it and writes the book
 * to the chosen stream. The returned string is the saved path, or empty when permission is denied,
 * the dialog is cancelled or anything throws. IsShow controls only whether the success and failure
 * message boxes appear.
 */
using C1.WPF.FlexGrid;
using C1.WPF.Excel;
using System;
using System.Linq;
using Microsoft.Win32;
using System.Windows;
using System.Security.Permissions;
using System.Security;
using System.IO;

namespace PririNia.Model
{
    public class ExcelHelper
    {
        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <param name="Fg"></param>
        /// <param name="FileName"></param>
        /// <param name="IsShow"></param>
        /// <returns></returns>
        public string Save(C1FlexGrid Fg, string FileName, string Title, bool IsShow)
        {
            return SaveBook(delegate (C1XLBook book)
            {
                // Four styles are used: xLStyle for the title (centered, Arial 14 with the bold
                // flag set), xLStyle2 for headers (centered, thin borders), xLStyle3 for ordinary
                // data cells (borders only) and xLStyle4 for boolean cells (borders, centered
                // horizontally).
                XLStyle xLStyle = new XLStyle(book)
                {
                    AlignHorz = XLAlignHorzEnum.Center,
                    AlignVert = XLAlignVertEnum.Center,
                    Font = new XLFont("Arial", 14f, true, false)
                };
                XLStyle xLStyle2 = new XLStyle(book)
                {
                    AlignHorz = XLAlignHorzEnum.Center,
                    AlignVert = XLAlignVertEnum.Center,
                    BorderBottom = XLLineStyleEnum.Thin,
                    BorderLeft = XLLineStyleEnum.Thin,
                    BorderTop = XLLineStyleEnum.Thin,
                    BorderRight = XLLineStyleEnum.Thin
                };
                XLStyle xLStyle3 = new XLStyle(book)
                {
                    BorderBottom = XLLineStyleEnum.Thin,
                    BorderLeft = XLLineStyleEnum.Thin,
                    BorderTop = XLLineStyleEnum.Thin,
                    BorderRight = XLLineStyleEnum.Thin
                };
                XLStyle xLStyle4 = new XLStyle(book)
                {
                    BorderBottom = XLLineStyleEnum.Thin,
                    BorderLeft = XLLineStyleEnum.Thin,
                    BorderTop = XLLineStyleEnum.Thin,
                    BorderRight = XLLineStyleEnum.Thin,
                    AlignHorz = XLAlignHorzEnum.Center
                };

                int c = Fg.Columns.Count;
                int r = Fg.Rows.Count;
                XLSheet sheet = book.Sheets[0];

                // An empty grid leaves the sheet untouched, but InternalSave still writes the
                // book, so the user gets a file with an empty first sheet.
                if (c == 0 || r == 0)
                {
                    return;
                }

                // The sheet layout is: row 0 holds the merged title, row 1 the headers, and later
                // rows the data. The title merge is sized by the visible column count, e.g. 5 grid
                // columns with 1 hidden gives 4.
                XLCellRange xLCellRange = sheet.MergedCells.Add(0, 0, 1, c - Fg.Columns.Where(o => !o.Visible).Count());
                xLCellRange.Value = Title;
                xLCellRange.Style = xLStyle;
                sheet.Rows[0].Height = 500;
                // num3 counts the hidden columns passed so far. Subtracting it packs the visible
                // columns to the left, e.g. grid columns 0, 1 (hidden) and 2 land in sheet columns
                // 0 and 1.
                int num3 = 0;
                for (int i = 0; i < c; i++)
                {
                    if (!Fg.Columns[i].Visible)
                    {
                        num3++;
                        continue;
                    }

                    // Sheet width is the grid width value times 15, raised to at least 1500: a
                    // width of 80 gives 1200 and becomes 1500, while 120 gives 1800.
                    sheet.Columns[i - num3].Width = Convert.ToInt32(Fg.Columns[i].Width.Value) * 15;
                    if (sheet.Columns[i - num3].Width < 1500)
                    {
                        sheet.Columns[i - num3].Width = 1500;
                    }
                    // Header text falls back from Header to BoundPropertyName to ColumnName. If
                    // all three are null, the header cell stays empty but still gets the header
                    // style.
                    if (Fg.Columns[i].Header != null)
                    {
                        sheet[1, i - num3].Value = Fg.Columns[i].Header;
                    }
                    else if (Fg.Columns[i].BoundPropertyName != null)
                    {
                        sheet[1, i - num3].Value = Fg.Columns[i].BoundPropertyName;
                    }
                    else if (Fg.Columns[i].ColumnName != null)
                    {
                        sheet[1, i - num3].Value = Fg.Columns[i].ColumnName;
                    }
                    sheet[1, i - num3].Style = xLStyle2;

                    // Sheet row j holds grid row j - 2, because sheet rows 0 and 1 hold the title
                    // and headers.
                    for (int j = 2; j < r + 2; j++)
                    {
                        // Boolean columns are written as 是 or 否 by parsing the cell's text. A null
                        // or unparsable value leaves the cell blank, but it is still bordered and
                        // centered.
                        if (Fg.Columns[i].DataType == typeof(bool))
                        {
                            var _value = Fg.Cells[j - 2, i];
                            if (_value != null)
                            {
                                bool IsConfirm = false;
                                if (bool.TryParse(_value.ToString(), out IsConfirm))
                                {
                                    if (IsConfirm)
                                        sheet[j, i - num3].Value = "是";
                                    else
                                        sheet[j, i - num3].Value = "否";
                                }
                            }
                            sheet[j, i - num3].Style = xLStyle4;
                            continue;
                        }

                        // Other columns copy the grid cell value as it is.
                        sheet[j, i - num3].Value = Fg.Cells[j - 2, i];

                        sheet[j, i - num3].Style = xLStyle3;
                    }

                }

            }, FileName, IsShow);
        }
        /// <summary>
        /// Shorthand that always shows the result message boxes.
        /// </summary>
        public string Save(C1FlexGrid Fg, string FileName, string Title)
        {
            return this.Save(Fg, FileName, Title, true);
        }

        /// <summary>
        /// Mc is passed through as the dialog's default file name. When the permission check fails,
        /// a warning is shown even if IsShow is false, and an empty string is returned.
        /// </summary>
        private string SaveBook(Action<C1XLBook> action, string Mc, bool IsShow)
        {
            string result = string.Empty;
            if (!ExcelHelper.IsPermissionGranted(new FileIOPermission(PermissionState.Unrestricted)))
            {
                MessageBox.Show("没有打开该文件的权限，请与文件所有者或管理员联系以获得相应权限", "警告", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            else
            {
                result = ExcelHelper.InternalSave(action, Mc, IsShow);
            }
            return result;
        }
        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <param name="action"></param>
        /// <param name="Mc"></param>
        /// <param name="IsShow"></param>
        /// <returns></returns>
        private static string InternalSave(Action<C1XLBook> action, string Mc, bool IsShow)
        {
            // ret is set only after the book has been written, so every failure path returns an
            // empty string.
            string ret = string.Empty;
            var saveFileDialog = new SaveFileDialog { Filter = "Excel文件(*.xlsx)|*.xlsx" };
            //设置默认文件名
            saveFileDialog.FileName = Mc;
            // ShowDialog returns a nullable bool; anything but true (cancelled or closed) returns
            // the empty string without building a book.
            if (saveFileDialog.ShowDialog() == true)
            {
                try
                {
                    // The layout delegate runs inside the try, so an exception while filling the
                    // sheet is reported the same way as a write failure.
                    var book = new C1XLBook();
                    if (action != null)
                    {
                        action(book);
                    }
                    // OpenFile opens the chosen path for writing, and the using block closes the
                    // stream before the path is returned.
                    using (var stream = saveFileDialog.OpenFile())
                    {
                        book.Save((Stream)stream);
                    }
                    ret = saveFileDialog.FileName;
                    if (IsShow)
                        MessageBox.Show("导出为Excel文件成功", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return ret;
                }
                catch (Exception ex)
                {
                    if (IsShow)
                        MessageBox.Show("导出为Excel文件失败，原因：" + ex.Message, "警告", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return ret;
                }
            }
            else
            {
                return ret;
            }
        }
        /// <summary>
        /// 判断是否有权限打开该文件
        /// </summary>
        /// <param name="requestedPermission"></param>
        /// <returns></returns>
        internal static bool IsPermissionGranted(CodeAccessPermission requestedPermission)
        {
            try
            {

                // Demand throws when the permission is not granted. Any exception of any kind is
                // read as no permission.
                requestedPermission.Demand();
                return true;

            }
            catch
            {
                return false;
            }
        }
    }
}
