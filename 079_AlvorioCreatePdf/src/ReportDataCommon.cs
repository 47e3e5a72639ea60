/*
 * Builds iTextSharp PDF report content from a Report layout definition and a ReportData payload.
 * GetReportData reads a "Type.Method" string from the layout, creates the type by reflection and
 * invokes that method to produce the report's data object. CreatePDFTable comes in a Section form
 * and a Chapter form that do the same work. Each form puts up to three borderless small-title
 * cells above the main table and up to three below it, and builds a multi-row header in which
 * repeated labels become row or column spans through GetColumnSpan and GetRowSpan. It then appends
 * optional subtotal rows, the data rows with value-based merging, and an optional sum row, taking
 * fonts, widths, alignments and visibility from the Report and cell text from ReportData
 * dictionaries keyed by names in the layout.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 报表通用方法
    /// </summary>
    class ReportDataCommon
    {
        /// <summary>
        /// 获取报表数据
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="report"></param>
        /// <returns></returns>
        public static object GetReportData(Dwgc gc, Report report)
        {
            // Every failure inside this block is replaced by one generic exception naming the
            // configured method string, including a missing type, a missing method, a constructor
            // failure and an exception thrown by the target method; the original exception is not
            // attached as an inner exception.
            try
            {
                // Extra arguments are separated by ";;" and reach the target method as strings.
                // For example "2020;;A" becomes "2020" and "A", and an empty string still splits
                // into one empty segment, so the target method always receives at least two
                // arguments.
                List<string> args = new List<string>(Regex.Split(report.GetReportDataArgs, ";;"));
                List<object> listObj = new List<object>();
                // The Dwgc object always goes first, so the target method's first parameter must
                // accept it and its remaining parameters must be strings matching the split
                // segments in count and order.
                listObj.Add(gc);
                args.ForEach(o =>
                {
                    listObj.Add(o);
                });
                object[] obj = listObj.ToArray();
                // Everything before the last dot is taken as the type name and everything after it
                // as the method name, so "Ns.Cls.Load" resolves type "Ns.Cls" and method "Load".
                // Without an assembly-qualified name, Type.GetType searches only the calling
                // assembly and the core library, and it returns null when no match is found.
                Type type = Type.GetType(report.GetReportData.Substring(0, report.GetReportData.LastIndexOf(".")));
                // GetMethod matches by name only, so overloads of the target method with the same
                // name make the lookup ambiguous.
                MethodInfo methodCreate = type.GetMethod(report.GetReportData.Substring(report.GetReportData.LastIndexOf(".") + 1));
                // This check only makes the failure explicit; the catch below still replaces its
                // message with the generic one.
                if (methodCreate == null)
                {
                    throw new Exception("报表未找到方法：" + report.GetReportData);
                }
                // A new instance is created with the parameterless constructor on every call, so
                // the target type needs one, and no state carries over between report requests.
                object type1 = Activator.CreateInstance(type);
                return methodCreate.Invoke(type1, obj);
            }
            catch (Exception)
            {
                // Callers get only the configured method string, not the cause, so diagnosing a
                // failed lookup or data query requires checking the configuration string itself.
                throw new Exception("报表获取数据异常：" + report.GetReportData);
            }
        }

        /// <summary>
        /// 获取报表数据
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <returns></returns>
        public static object GetReportData(XmData xm, Report report)
        {
            // Builds arguments the same way as the Dwgc overload, with the XmData object first and
            // the ";;"-separated strings after it, but it has no try block, so reflection and
            // target-method exceptions reach the caller unchanged.
            List<string> args = new List<string>(Regex.Split(report.GetReportDataArgs, ";;"));
            List<object> listObj = new List<object>();
            listObj.Add(xm);
            args.ForEach(o =>
            {
                listObj.Add(o);
            });
            object[] obj = listObj.ToArray();
            // If the type is not found, type is null and the next line throws a
            // NullReferenceException; a missing method likewise surfaces as a
            // NullReferenceException at Invoke.
            Type type = Type.GetType(report.GetReportData.Substring(0, report.GetReportData.LastIndexOf(".")));
            MethodInfo methodCreate = type.GetMethod(report.GetReportData.Substring(report.GetReportData.LastIndexOf(".") + 1));
            // Invoke passes obj positionally, so the parameter count of the target method must
            // equal one plus the number of split argument segments.
            object type1 = Activator.CreateInstance(type);
            return methodCreate.Invoke(type1, obj);
        }

        /// <summary>
        /// 报表加入表格
        /// </summary>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        /// <param name="data"></param>
        /// <param name="section"></param>
        public static void CreatePDFTable(Report report, PdfCommon pdfCommon, ReportData data, Section section)
        {
            //小标题字体
            Font fontSmallTitle = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            //表头字体
            Font fontTableHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            //内容字体
            Font fontTableContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            //小计字体
            Font fontTableSubTotal = pdfCommon.SetFont(report.ReportTableSubTotal.Font, report.ReportTableSubTotal.FontSize, report.ReportTableSubTotal.FontStyle, report.ReportTableSubTotal.FontColor);
            //合计字体
            Font fontTableSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
            //判断小标题是否打印
            if (report.ReportSmallTitle.ReportContents[0].IsPrint || report.ReportSmallTitle.ReportContents[1].IsPrint || report.ReportSmallTitle.ReportContents[2].IsPrint)
            {
                // Small-title entries 0 to 2 form the strip above the table. Widths are collected
                // only for printed entries and in the same order the cells are added below, so the
                // column count always equals the cell count. With entries 0 and 2 printed, a
                // two-column strip is built.
                List<float> listWidths = new List<float>();
                if (report.ReportSmallTitle.ReportContents[0].IsPrint)
                {
                    listWidths.Add(report.ReportSmallTitle.ReportContents[0].Width);
                }
                if (report.ReportSmallTitle.ReportContents[1].IsPrint)
                {
                    listWidths.Add(report.ReportSmallTitle.ReportContents[1].Width);
                }
                if (report.ReportSmallTitle.ReportContents[2].IsPrint)
                {
                    listWidths.Add(report.ReportSmallTitle.ReportContents[2].Width);
                }
                Phrase phrase = new Phrase();
                //设置小标题表格
                PdfPTable table = pdfCommon.CreatePDFTable(listWidths.ToArray());
                // ReportContents is read at indexes 0 through 5 in this method, so the layout must
                // supply at least six small-title entries even when some are not printed.
                if (report.ReportSmallTitle.ReportContents[0].IsPrint)
                {
                    // Content holds a key into data.DicData, not literal text, so every printed
                    // small title needs a matching entry in the report data.
                    PdfPCell cell = new PdfPCell(new Phrase(data.DicData[report.ReportSmallTitle.ReportContents[0].Content], fontSmallTitle));
                    cell.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell.HorizontalAlignment = report.ReportSmallTitle.ReportContents[0].Alignment;
                    // Small titles carry no border, so they read as free text laid out in columns
                    // rather than as a boxed table.
                    cell.Border = Rectangle.NO_BORDER;
                    table.AddCell(cell);
                }
                if (report.ReportSmallTitle.ReportContents[1].IsPrint)
                {
                    PdfPCell cell = new PdfPCell(new Phrase(data.DicData[report.ReportSmallTitle.ReportContents[1].Content], fontSmallTitle));
                    cell.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell.HorizontalAlignment = report.ReportSmallTitle.ReportContents[1].Alignment;
                    cell.Border = Rectangle.NO_BORDER;
                    table.AddCell(cell);
                }
                if (report.ReportSmallTitle.ReportContents[2].IsPrint)
                {
                    PdfPCell cell = new PdfPCell(new Phrase(data.DicData[report.ReportSmallTitle.ReportContents[2].Content], fontSmallTitle));
                    cell.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell.HorizontalAlignment = report.ReportSmallTitle.ReportContents[2].Alignment;
                    cell.Border = Rectangle.NO_BORDER;
                    table.AddCell(cell);
                }
                // Wrapping the table in a Phrase before adding it to the section places the title
                // strip ahead of the main table in document order.
                phrase.Add(table);
                section.Add(phrase);
            }
            //设置表头表格
            float[] widths = report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint == true).Select(o => o.Width).ToArray();
            // The main table has one column per printed header column, with each width taken from
            // the layout in declaration order; this same widths array sizes the header grid and
            // the nested header table.
            PdfPTable table1 = pdfCommon.CreatePDFTable(widths);
            // The first printed column's title determines how many header rows exist, so at least
            // one column must have IsPrint set; otherwise FirstOrDefault yields null and the Title
            // access throws.
            string title = report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint == true).FirstOrDefault().Title;
            //获取换行行数
            string str = title.Replace(";;", "");
            // Each ";;" separator removes two characters, so the row count is separators plus one.
            // For example "Name;;Name;;Code" has length 16, and without separators it has length
            // 12, which gives (16-12)/2+1 = 3 header rows.
            int num = (title.Length - str.Length) / 2 + 1;
            // One header row means the nested header table placed into table1's first row repeats
            // at the top of every page the table spans.
            table1.HeaderRows = 1;
            //设置表尾行
            if (report.ReportTableSubTotal.IsPrint || report.ReportPageNum.IsPrint)
            {
                // Subtotal column numbers are 1-based in the layout and converted to 0-based
                // indexes, with empty segments skipped, so "3;;5;;" yields 2 and 4. This split
                // runs even when only page numbers are printed, so DataColumn must not be null.
                List<string> listColumn = Regex.Split(report.ReportTableSubTotal.DataColumn, ";;").ToList();
                List<int> listColumn1 = new List<int>();
                listColumn.ForEach(o =>
                {
                    if (o != "")
                        listColumn1.Add(Convert.ToInt32(o) - 1);
                });
                //设置表的回调事件
                PdfPTableEvents events = new PdfPTableEvents(table1, pdfCommon);
                // The page-info text is drawn at the configured x and y position by the table
                // event, using the configured content and font size.
                if (report.ReportPageNum.IsPrint)
                {
                    events.ShowPageInfoFormat(report.ReportPageNum.PageInfo_x, report.ReportPageNum.PageInfo_y, report.ReportPageNum.Content, report.ReportPageNum.FontSize);
                }
                if (report.ReportTableSubTotal.IsPrint)
                {
                    // The table event receives the subtotal data name and the 0-based column
                    // indexes parsed above.
                    events.ShowXJCell(1, report.ReportTableSubTotal.Data, listColumn1.ToArray());
                    events.SetAfterXJRows(0, true);
                    // iTextSharp counts footer rows as the last of the header rows. With two
                    // header rows and one footer row, the subtotal row added right after the
                    // header becomes a footer repeated at the bottom of each page. SkipLastFooter
                    // hides it on the final page, where the trailing subtotal row appears instead.
                    table1.HeaderRows = 2;
                    table1.FooterRows = 1;
                    table1.SkipLastFooter = true;
                }
                // The event is attached only when subtotals or page numbers print; otherwise the
                // table has no table event at all.
                table1.TableEvent = events;
            }
            //将标题打印到表格
            string[,] column = new string[num, widths.Length];
            // The header grid has num rows and one column per printed column. Cell [row, col]
            // holds the col-th printed column's row-th title segment, and align holds the matching
            // TitleAlignment segment as an integer string.
            string[,] align = new string[num, widths.Length];
            int i = 0;
            foreach (ReportColumn o in report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint == true))
            {
                // Each printed column's Title and TitleAlignment must split into at least num
                // segments, because the loop below reads indexes 0 to num-1 and a shorter array
                // throws at that read.
                string[] str1 = Regex.Split(o.Title, ";;");
                string[] str2 = Regex.Split(o.TitleAlignment, ";;");
                for (int j = 0; j < num; j++)
                {
                    column[j, i] = str1[j];
                    align[j, i] = str2[j];
                }
                i++;
            }
            // The header is built as a separate table with the same widths and later placed into a
            // single cell of table1 spanning every column, which is why table1 uses only one
            // header row for it.
            PdfPTable columnTable = pdfCommon.CreatePDFTable(widths);
            //设置跨行跨单元格
            for (int m = 0; m < num; m++)
            {
                // Cells are emitted row by row, left to right, and each spanned area is blanked
                // after it is emitted. Positions already covered by a span are then skipped by the
                // empty check, so the cells added to columnTable fit the grid exactly.
                for (int n = 0; n < widths.Length; n++)
                {
                    // Blank segments, whether blank in the layout or cleared by an earlier span,
                    // produce no cell here.
                    if (!string.IsNullOrEmpty(column[m, n]))
                    {
                        // A horizontal run takes priority. Only when the label differs from its
                        // right neighbour is a vertical run measured, so a label repeated both
                        // across and down spans columns on its first row only.
                        int columns1 = GetColumnSpan(column, m, n);
                        if (columns1 != 1)
                        {
                            // A "Data:" prefix makes the rest of the segment a key into
                            // data.DicData, so "Data:Year" prints the value stored under "Year"
                            // instead of the literal text.
                            if (column[m, n].StartsWith("Data:"))
                            {
                                string r = column[m, n].Substring(5);
                                pdfCommon.AddToCell(columnTable, data.DicData[r], 1, columns1, Convert.ToInt32(align[m, n]), 5, fontTableHeader);
                            }
                            else
                            {
                                pdfCommon.AddToCell(columnTable, column[m, n], 1, columns1, Convert.ToInt32(align[m, n]), 5, fontTableHeader);
                            }
                            // Blanking the covered cells in this row stops the following columns
                            // from emitting the same label again.
                            for (int p = n; p < n + columns1; p++)
                            {
                                column[m, p] = "";
                            }
                        }
                        else
                        {
                            // The row span may be 1 when the label differs from the cell below, or
                            // when this is the last header row.
                            int row1 = GetRowSpan(column, m, n);
                            if (column[m, n].StartsWith("Data:"))
                            {
                                string t = column[m, n].Substring(5);
                                pdfCommon.AddToCell(columnTable, data.DicData[t], row1, 1, Convert.ToInt32(align[m, n]), 5, fontTableHeader);
                            }
                            else
                            {
                                pdfCommon.AddToCell(columnTable, column[m, n], row1, 1, Convert.ToInt32(align[m, n]), 5, fontTableHeader);
                            }
                            // Clearing the cells below this one prevents the later header rows
                            // from emitting a duplicate cell in this column.
                            for (int q = m; q < m + row1; q++)
                            {
                                column[q, n] = "";
                            }
                        }
                    }
                }
            }
            //将表格加入父表中
            pdfCommon.AddToCell(table1, columnTable, 1, widths.Length);
            //生成表格小计
            if (report.ReportTableSubTotal.IsPrint)
            {
                // This block produces the subtotal row that becomes the repeating footer described
                // above, so it must directly follow the header cell. Columns before ColumnIndex
                // get empty cells, and the label spans ColumnSpan columns starting at ColumnIndex
                // (1-based). Columns after the span get a blank cell, and columns inside the span
                // are skipped.
                int k = 0;
                List<string> listData = Regex.Split(report.ReportTableSum.Data, ";;").ToList();
                List<string> listDataColumn = Regex.Split(report.ReportTableSum.DataColumn, ";;").ToList();
                foreach (ReportColumn o in report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint == true))
                {
                    if (k < report.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, fontTableSubTotal);
                    }
                    else if (k == report.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        pdfCommon.AddToCell(table1, report.ReportTableSubTotal.Content, 1, report.ReportTableSubTotal.ColumnSpan, 1, 5, fontTableSubTotal);
                    }
                    else if (k > report.ReportTableSubTotal.ColumnIndex + report.ReportTableSubTotal.ColumnSpan - 2)
                    {
                        pdfCommon.AddToCell(table1, " ", 1, 1, 1, 5, fontTableSubTotal);
                    }
                    k++;
                }
            }
            //设置表格数据
            List<TableData> listTableData = new List<TableData>();
            //每行每列
            int row_TableData = 0;
            // The first pass copies each data row into a flat Row/Column grid of TableData, so the
            // merge pass can look ahead at values to the right and below before they are emitted.
            int column_TableData = 0;
            // Grid entries are appended in row-major order with ascending columns, which the
            // look-ahead filters below depend on to walk neighbours in order.
            foreach (Dictionary<string, string> dicData in data.ListDicData)
            {
                column_TableData = 0;
                //将每行的数据转为每列
                foreach (ReportColumn o in report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint == true))
                {
                    TableData tableData = new TableData();
                    // Every printed column's Data names a key that must exist in every row
                    // dictionary.
                    tableData.Data = dicData[o.Data];
                    tableData.Row = row_TableData;
                    tableData.Column = column_TableData;
                    // Here IsPrint marks a cell already covered by an earlier span, not
                    // visibility; every cell starts uncovered.
                    tableData.IsPrint = false;
                    listTableData.Add(tableData);
                    column_TableData++;
                }
                row_TableData++;
            }
            // The counters are reset because the second pass walks the same rows and columns again
            // and must produce matching coordinates.
            row_TableData = 0;
            column_TableData = 0;
            //合并列内容
            List<string> listMergeContent = Regex.Split(report.ReportTableHeader.MergeContent, ";;").ToList();
            if (data.ListData != null)
            {
                listMergeContent.AddRange(data.ListData);
            }
            //只合并指定数据
            if (data.ListData_Dic != null)
            {
                // When ListData_Dic is present, its keys alone decide which values merge across a
                // row and listMergeContent is not consulted; each key's dictionary value supplies
                // the merged cell's alignment.
                foreach (Dictionary<string, string> dicData in data.ListDicData)
                {
                    column_TableData = 0;
                    foreach (ReportColumn o in report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint == true))
                    {
                        // A covered cell adds nothing, because the spanning cell emitted earlier
                        // already fills its position in the iTextSharp table.
                        if (listTableData.Any(o1 => o1.Row == row_TableData && o1.Column == column_TableData && o1.IsPrint == true))
                        {
                            column_TableData++;
                            continue;
                        }
                        // Horizontal merging needs both the header-level IsMerge flag and a value
                        // listed as a ListData_Dic key.
                        if (report.ReportTableHeader.IsMerge && data.ListData_Dic.Keys.Contains(dicData[o.Data]))
                        {
                            int rowSpan = 1;
                            //往后对比是否有增值
                            foreach (TableData o1 in listTableData.Where(o1 => o1.Row == row_TableData && o1.Column > column_TableData))
                            {
                                // Although named rowSpan, this counts the consecutive equal cells
                                // to the right, starting at 1 for the current cell. Values
                                // "X","X","X","Y" starting at column 0 give 3 and mark columns 1
                                // and 2 as covered.
                                if (o1.Data != dicData[o.Data])
                                {
                                    break;
                                }
                                rowSpan = rowSpan + 1;
                                o1.IsPrint = true;
                            }
                            //若合并
                            if (rowSpan != 1)
                            {
                                // The key is known to exist, so TryGetValue always overwrites the
                                // initial 1 with the configured alignment.
                                int value = 1;
                                data.ListData_Dic.TryGetValue(dicData[o.Data], out value);
                                // The count goes in the same argument position that the header
                                // code uses for columns1, so the cell spans columns.
                                pdfCommon.AddToCell(table1, dicData[o.Data], 1, rowSpan, value, 5, fontTableContent, "");
                                column_TableData++;
                                continue;
                            }
                        }
                        //若列需要合并
                        if (o.IsMerge && !string.IsNullOrEmpty(dicData[o.Data]))
                        {
                            // When the value did not merge across the row, a column flagged
                            // IsMerge tries a downward run instead; empty values never merge
                            // downward.
                            int rowSpan = 1;
                            //往下对比是否有增值
                            foreach (TableData o1 in listTableData.Where(o1 => o1.Column == column_TableData && o1.Row > row_TableData))
                            {
                                // Rows below are scanned in order until the first different value,
                                // so "A","A","B" starting at row 0 gives a span of 2 and marks row
                                // 1 in this column as covered for the later pass.
                                if (o1.Data != dicData[o.Data])
                                {
                                    break;
                                }
                                rowSpan = rowSpan + 1;
                                o1.IsPrint = true;
                            }
                            //若合并
                            if (rowSpan != 1)
                            {
                                // The count goes in the row-span position here, the one the header
                                // code uses for row1.
                                pdfCommon.AddToCell(table1, dicData[o.Data], rowSpan, 1, Convert.ToInt32(o.DataAlignment), 5, fontTableContent, "");
                                column_TableData++;
                                continue;
                            }
                        }
                        //若不合并
                        pdfCommon.AddToCell(table1, dicData[o.Data], 1, 1, Convert.ToInt32(o.DataAlignment), 5, fontTableContent, "");
                        // Every path advances column_TableData exactly once per printed column, so
                        // grid coordinates stay aligned with the TableData entries built earlier.
                        column_TableData++;
                    }
                    row_TableData++;
                }
            }
            else
            {
                // Without ListData_Dic, the combined listMergeContent decides horizontal merging
                // and every merged-across cell uses the single MergeAlignment from the header
                // layout.
                foreach (Dictionary<string, string> dicData in data.ListDicData)
                {
                    column_TableData = 0;
                    foreach (ReportColumn o in report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint == true))
                    {
                        if (listTableData.Any(o1 => o1.Row == row_TableData && o1.Column == column_TableData && o1.IsPrint == true))
                        {
                            column_TableData++;
                            continue;
                        }
                        // Membership is exact string equality, so a value must match a list entry
                        // exactly, including case and spacing.
                        if (report.ReportTableHeader.IsMerge && listMergeContent.Contains(dicData[o.Data]))
                        {
                            int rowSpan = 1;
                            //往后对比是否有增值
                            foreach (TableData o1 in listTableData.Where(o1 => o1.Row == row_TableData && o1.Column > column_TableData))
                            {
                                if (o1.Data != dicData[o.Data])
                                {
                                    break;
                                }
                                rowSpan = rowSpan + 1;
                                o1.IsPrint = true;
                            }
                            //若合并
                            if (rowSpan != 1)
                            {
                                // This branch differs from the ListData_Dic branch only in how the
                                // alignment of a merged-across cell is chosen.
                                pdfCommon.AddToCell(table1, dicData[o.Data], 1, rowSpan, Convert.ToInt32(report.ReportTableHeader.MergeAlignment), 5, fontTableContent, "");
                                column_TableData++;
                                continue;
                            }
                        }
                        //若列需要合并
                        if (o.IsMerge && !string.IsNullOrEmpty(dicData[o.Data]))
                        {
                            int rowSpan = 1;
                            //往下对比是否有增值
                            foreach (TableData o1 in listTableData.Where(o1 => o1.Column == column_TableData && o1.Row > row_TableData))
                            {
                                if (o1.Data != dicData[o.Data])
                                {
                                    break;
                                }
                                rowSpan = rowSpan + 1;
                                o1.IsPrint = true;
                            }
                            //若合并
                            if (rowSpan != 1)
                            {
                                pdfCommon.AddToCell(table1, dicData[o.Data], rowSpan, 1, Convert.ToInt32(o.DataAlignment), 5, fontTableContent, "");
                                column_TableData++;
                                continue;
                            }
                        }
                        //若不合并
                        pdfCommon.AddToCell(table1, dicData[o.Data], 1, 1, Convert.ToInt32(o.DataAlignment), 5, fontTableContent, "");
                        column_TableData++;
                    }
                    row_TableData++;
                }
            }
            //生成表格小计
            if (report.ReportTableSubTotal.IsPrint)
            {
                // This second subtotal row is an ordinary final row after the data. It is visible
                // on the last page, where SkipLastFooter hides the repeating footer copy.
                int k = 0;
                List<string> listData = Regex.Split(report.ReportTableSum.Data, ";;").ToList();
                List<string> listDataColumn = Regex.Split(report.ReportTableSum.DataColumn, ";;").ToList();
                foreach (ReportColumn o in report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint == true))
                {
                    if (k < report.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, fontTableSubTotal);
                    }
                    else if (k == report.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        pdfCommon.AddToCell(table1, report.ReportTableSubTotal.Content, 1, report.ReportTableSubTotal.ColumnSpan, 1, 5, fontTableSubTotal);
                    }
                    else if (k > report.ReportTableSubTotal.ColumnIndex + report.ReportTableSubTotal.ColumnSpan - 2)
                    {
                        pdfCommon.AddToCell(table1, " ", 1, 1, 1, 5, fontTableSubTotal);
                    }
                    k++;
                }
            }
            // The sum row follows the same column layout as the subtotal rows: empty cells before
            // ColumnIndex, one label cell spanning ColumnSpan, and per-column cells after the
            // span.
            if (report.ReportTableSum.IsPrint)
            {
                //设置合计
                int k = 0;
                List<string> listData = Regex.Split(report.ReportTableSum.Data, ";;").ToList();
                List<string> listDataColumn = Regex.Split(report.ReportTableSum.DataColumn, ";;").ToList();
                foreach (ReportColumn o in report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint == true))
                {
                    //前面不需合并的列设为空
                    if (k < report.ReportTableSum.ColumnIndex - 1)
                    {
                        pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, fontTableSum);
                    }
                    else if (k == report.ReportTableSum.ColumnIndex - 1)
                    {
                        // When ContentData is set, the label is Content followed by the value of
                        // that key in data.DicData, so a label "Total: " with a stored "120"
                        // prints "Total: 120".
                        if (!string.IsNullOrEmpty(report.ReportTableSum.ContentData))
                        {
                            //如果需要打印数据
                            pdfCommon.AddToCell(table1, report.ReportTableSum.Content + data.DicData[report.ReportTableSum.ContentData], 1, report.ReportTableSum.ColumnSpan, 1, 5, fontTableSum, "");
                        }
                        else
                        {
                            pdfCommon.AddToCell(table1, report.ReportTableSum.Content, 1, report.ReportTableSum.ColumnSpan, 1, 5, fontTableSum, "");
                        }
                    }
                    //后面不需合并的列设为空
                    else if (k > report.ReportTableSum.ColumnIndex + report.ReportTableSum.ColumnSpan - 2)
                    {
                        // Columns after the span are matched by 1-based number against the ";;"
                        // list in DataColumn, and the same position in Data gives the key to
                        // print. With DataColumn "5;;6" and Data "a;;b", column k=4 prints
                        // DicData["a"] and k=5 prints DicData["b"].
                        int index = listDataColumn.IndexOf((k + 1).ToString());
                        if (index == -1)
                        {
                            pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, fontTableSum);
                        }
                        else
                        {
                            // Sum values use the column's own DataAlignment, unlike the label and
                            // the empty cells.
                            pdfCommon.AddToCell(table1, data.DicData[listData[index]], 1, 1, Convert.ToInt32(o.DataAlignment), 5, fontTableSum, "");
                        }
                    }
                    k++;
                }
            }
            //将表格加入章节中
            pdfCommon.AddInSection(table1, section);
            //判断小标题2是否打印
            if (report.ReportSmallTitle.ReportContents[3].IsPrint || report.ReportSmallTitle.ReportContents[4].IsPrint || report.ReportSmallTitle.ReportContents[5].IsPrint)
            {
                // Small-title entries 3 to 5 form a second strip that is added after the main
                // table, with widths collected and cells added in the same filtered order as the
                // top strip.
                List<float> listWidths = new List<float>();
                if (report.ReportSmallTitle.ReportContents[3].IsPrint)
                {
                    listWidths.Add(report.ReportSmallTitle.ReportContents[3].Width);
                }
                if (report.ReportSmallTitle.ReportContents[4].IsPrint)
                {
                    listWidths.Add(report.ReportSmallTitle.ReportContents[4].Width);
                }
                if (report.ReportSmallTitle.ReportContents[5].IsPrint)
                {
                    listWidths.Add(report.ReportSmallTitle.ReportContents[5].Width);
                }
                Phrase phrase = new Phrase();
                //设置小标题表格
                PdfPTable table = pdfCommon.CreatePDFTable(listWidths.ToArray());
                if (report.ReportSmallTitle.ReportContents[3].IsPrint)
                {
                    PdfPCell cell = new PdfPCell(new Phrase(data.DicData[report.ReportSmallTitle.ReportContents[3].Content], fontSmallTitle));
                    cell.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell.HorizontalAlignment = report.ReportSmallTitle.ReportContents[3].Alignment;
                    cell.Border = Rectangle.NO_BORDER;
                    table.AddCell(cell);
                }
                if (report.ReportSmallTitle.ReportContents[4].IsPrint)
                {
                    PdfPCell cell = new PdfPCell(new Phrase(data.DicData[report.ReportSmallTitle.ReportContents[4].Content], fontSmallTitle));
                    cell.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell.HorizontalAlignment = report.ReportSmallTitle.ReportContents[4].Alignment;
                    cell.Border = Rectangle.NO_BORDER;
                    table.AddCell(cell);
                }
                if (report.ReportSmallTitle.ReportContents[5].IsPrint)
                {
                    PdfPCell cell = new PdfPCell(new Phrase(data.DicData[report.ReportSmallTitle.ReportContents[5].Content], fontSmallTitle));
                    cell.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell.HorizontalAlignment = report.ReportSmallTitle.ReportContents[5].Alignment;
                    cell.Border = Rectangle.NO_BORDER;
                    table.AddCell(cell);
                }
                phrase.Add(table);
                // Adding this phrase after AddInSection places the bottom strip below the table in
                // the section.
                section.Add(phrase);
            }
        }

        /// <summary>
        /// 报表加入表格
        /// </summary>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        /// <param name="data"></param>
        /// <param name="chap"></param>
        public static void CreatePDFTable(Report report, PdfCommon pdfCommon, ReportData data, Chapter chap)
        {
            //小标题字体
            Font fontSmallTitle = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            //表头字体
            Font fontTableHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            //内容字体
            Font fontTableContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            //小计字体
            Font fontTableSubTotal = pdfCommon.SetFont(report.ReportTableSubTotal.Font, report.ReportTableSubTotal.FontSize, report.ReportTableSubTotal.FontStyle, report.ReportTableSubTotal.FontColor);
            //合计字体
            Font fontTableSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
            //判断小标题是否打印
            if (report.ReportSmallTitle.ReportContents[0].IsPrint || report.ReportSmallTitle.ReportContents[1].IsPrint || report.ReportSmallTitle.ReportContents[2].IsPrint)
            {
                // This overload repeats the Section overload step for step but writes to a Chapter
                // through chap.Add and pdfCommon.AddInChap, and its trailing subtotal cells pass
                // the extra empty-string argument. Any change to layout or merging logic has to be
                // made in both overloads to keep them consistent.
                List<float> listWidths = new List<float>();
                if (report.ReportSmallTitle.ReportContents[0].IsPrint)
                {
                    listWidths.Add(report.ReportSmallTitle.ReportContents[0].Width);
                }
                if (report.ReportSmallTitle.ReportContents[1].IsPrint)
                {
                    listWidths.Add(report.ReportSmallTitle.ReportContents[1].Width);
                }
                if (report.ReportSmallTitle.ReportContents[2].IsPrint)
                {
                    listWidths.Add(report.ReportSmallTitle.ReportContents[2].Width);
                }
                Phrase phrase = new Phrase();
                //设置小标题表格
                PdfPTable table = pdfCommon.CreatePDFTable(listWidths.ToArray());
                if (report.ReportSmallTitle.ReportContents[0].IsPrint)
                {
                    PdfPCell cell = new PdfPCell(new Phrase(data.DicData[report.ReportSmallTitle.ReportContents[0].Content], fontSmallTitle));
                    cell.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell.HorizontalAlignment = report.ReportSmallTitle.ReportContents[0].Alignment;
                    cell.Border = Rectangle.NO_BORDER;
                    table.AddCell(cell);
                }
                if (report.ReportSmallTitle.ReportContents[1].IsPrint)
                {
                    PdfPCell cell = new PdfPCell(new Phrase(data.DicData[report.ReportSmallTitle.ReportContents[1].Content], fontSmallTitle));
                    cell.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell.HorizontalAlignment = report.ReportSmallTitle.ReportContents[1].Alignment;
                    cell.Border = Rectangle.NO_BORDER;
                    table.AddCell(cell);
                }
                if (report.ReportSmallTitle.ReportContents[2].IsPrint)
                {
                    PdfPCell cell = new PdfPCell(new Phrase(data.DicData[report.ReportSmallTitle.ReportContents[2].Content], fontSmallTitle));
                    cell.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell.HorizontalAlignment = report.ReportSmallTitle.ReportContents[2].Alignment;
                    cell.Border = Rectangle.NO_BORDER;
                    table.AddCell(cell);
                }
                phrase.Add(table);
                chap.Add(phrase);
            }
            //设置表头表格
            float[] widths = report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint == true).Select(o => o.Width).ToArray();
            // One table column per printed header column, sized from the layout in declaration
            // order.
            PdfPTable table1 = pdfCommon.CreatePDFTable(widths);
            string title = report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint == true).FirstOrDefault().Title;
            //获取换行行数
            string str = title.Replace(";;", "");
            // Two separators, as in "A;;B;;C", give (7-3)/2+1 = 3 header rows; a title without
            // separators gives one.
            int num = (title.Length - str.Length) / 2 + 1;
            table1.HeaderRows = 1;
            //设置表尾行
            if (report.ReportTableSubTotal.IsPrint || report.ReportPageNum.IsPrint)
            {
                List<string> listColumn = Regex.Split(report.ReportTableSubTotal.DataColumn, ";;").ToList();
                List<int> listColumn1 = new List<int>();
                listColumn.ForEach(o =>
                {
                    if (o != "")
                        listColumn1.Add(Convert.ToInt32(o) - 1);
                });
                //设置表的回调事件
                PdfPTableEvents events = new PdfPTableEvents(table1, pdfCommon);
                if (report.ReportPageNum.IsPrint)
                {
                    events.ShowPageInfoFormat(report.ReportPageNum.PageInfo_x, report.ReportPageNum.PageInfo_y, report.ReportPageNum.Content, report.ReportPageNum.FontSize);
                }
                if (report.ReportTableSubTotal.IsPrint)
                {
                    // As in the Section overload, the subtotal row becomes a per-page footer
                    // through the two header rows and one footer row, and it is skipped on the
                    // last page.
                    events.ShowXJCell(1, report.ReportTableSubTotal.Data, listColumn1.ToArray());
                    events.SetAfterXJRows(0, true);
                    table1.HeaderRows = 2;
                    table1.FooterRows = 1;
                    table1.SkipLastFooter = true;
                }
                table1.TableEvent = events;
            }
            //将标题打印到表格
            string[,] column = new string[num, widths.Length];
            string[,] align = new string[num, widths.Length];
            int i = 0;
            foreach (ReportColumn o in report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint == true))
            {
                string[] str1 = Regex.Split(o.Title, ";;");
                string[] str2 = Regex.Split(o.TitleAlignment, ";;");
                for (int j = 0; j < num; j++)
                {
                    // Each printed column needs at least num title and alignment segments, or this
                    // read throws.
                    column[j, i] = str1[j];
                    align[j, i] = str2[j];
                }
                i++;
            }
            PdfPTable columnTable = pdfCommon.CreatePDFTable(widths);
            //设置跨行跨单元格
            for (int m = 0; m < num; m++)
            {
                for (int n = 0; n < widths.Length; n++)
                {
                    if (!string.IsNullOrEmpty(column[m, n]))
                    {
                        // Horizontal spans take priority over vertical ones, and covered cells are
                        // blanked so they are not emitted twice.
                        int columns1 = GetColumnSpan(column, m, n);
                        if (columns1 != 1)
                        {
                            if (column[m, n].StartsWith("Data:"))
                            {
                                string r = column[m, n].Substring(5);
                                pdfCommon.AddToCell(columnTable, data.DicData[r], 1, columns1, Convert.ToInt32(align[m, n]), 5, fontTableHeader);
                            }
                            else
                            {
                                pdfCommon.AddToCell(columnTable, column[m, n], 1, columns1, Convert.ToInt32(align[m, n]), 5, fontTableHeader);
                            }
                            for (int p = n; p < n + columns1; p++)
                            {
                                column[m, p] = "";
                            }
                        }
                        else
                        {
                            int row1 = GetRowSpan(column, m, n);
                            if (column[m, n].StartsWith("Data:"))
                            {
                                string t = column[m, n].Substring(5);
                                pdfCommon.AddToCell(columnTable, data.DicData[t], row1, 1, Convert.ToInt32(align[m, n]), 5, fontTableHeader);
                            }
                            else
                            {
                                pdfCommon.AddToCell(columnTable, column[m, n], row1, 1, Convert.ToInt32(align[m, n]), 5, fontTableHeader);
                            }
                            for (int q = m; q < m + row1; q++)
                            {
                                column[q, n] = "";
                            }
                        }
                    }
                }
            }
            //将表格加入父表中
            pdfCommon.AddToCell(table1, columnTable, 1, widths.Length);
            //生成表格小计
            if (report.ReportTableSubTotal.IsPrint)
            {
                // The subtotal row here must be the row right after the header cell, since it
                // serves as the footer row.
                int k = 0;
                List<string> listData = Regex.Split(report.ReportTableSum.Data, ";;").ToList();
                List<string> listDataColumn = Regex.Split(report.ReportTableSum.DataColumn, ";;").ToList();
                foreach (ReportColumn o in report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint == true))
                {
                    if (k < report.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, fontTableSubTotal);
                    }
                    else if (k == report.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        pdfCommon.AddToCell(table1, report.ReportTableSubTotal.Content, 1, report.ReportTableSubTotal.ColumnSpan, 1, 5, fontTableSubTotal);
                    }
                    else if (k > report.ReportTableSubTotal.ColumnIndex + report.ReportTableSubTotal.ColumnSpan - 2)
                    {
                        pdfCommon.AddToCell(table1, " ", 1, 1, 1, 5, fontTableSubTotal);
                    }
                    k++;
                }
            }
            //设置表格数据
            List<TableData> listTableData = new List<TableData>();
            //每行每列
            int row_TableData = 0;
            int column_TableData = 0;
            // Flattens the data into a Row/Column grid so the merge pass can compare each value
            // with later cells before emitting it.
            foreach (Dictionary<string, string> dicData in data.ListDicData)
            {
                column_TableData = 0;
                //将每行的数据转为每列
                foreach (ReportColumn o in report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint == true))
                {
                    TableData tableData = new TableData();
                    tableData.Data = dicData[o.Data];
                    tableData.Row = row_TableData;
                    tableData.Column = column_TableData;
                    tableData.IsPrint = false;
                    listTableData.Add(tableData);
                    column_TableData++;
                }
                row_TableData++;
            }
            row_TableData = 0;
            column_TableData = 0;
            //合并列内容
            List<string> listMergeContent = Regex.Split(report.ReportTableHeader.MergeContent, ";;").ToList();
            if (data.ListData != null)
            {
                listMergeContent.AddRange(data.ListData);
            }
            //只合并指定数据
            if (data.ListData_Dic != null)
            {
                // Horizontal merge keys and their alignments come from ListData_Dic only in this
                // branch.
                foreach (Dictionary<string, string> dicData in data.ListDicData)
                {
                    column_TableData = 0;
                    foreach (ReportColumn o in report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint == true))
                    {
                        if (listTableData.Any(o1 => o1.Row == row_TableData && o1.Column == column_TableData && o1.IsPrint == true))
                        {
                            column_TableData++;
                            continue;
                        }
                        // A value qualifies for merging across the row only when header merging is
                        // on and it is a key of ListData_Dic.
                        if (report.ReportTableHeader.IsMerge && data.ListData_Dic.Keys.Contains(dicData[o.Data]))
                        {
                            int rowSpan = 1;
                            //往后对比是否有增值
                            foreach (TableData o1 in listTableData.Where(o1 => o1.Row == row_TableData && o1.Column > column_TableData))
                            {
                                if (o1.Data != dicData[o.Data])
                                {
                                    break;
                                }
                                rowSpan = rowSpan + 1;
                                o1.IsPrint = true;
                            }
                            //若合并
                            if (rowSpan != 1)
                            {
                                int value = 1;
                                data.ListData_Dic.TryGetValue(dicData[o.Data], out value);
                                pdfCommon.AddToCell(table1, dicData[o.Data], 1, rowSpan, value, 5, fontTableContent, "");
                                column_TableData++;
                                continue;
                            }
                        }
                        //若列需要合并
                        if (o.IsMerge && !string.IsNullOrEmpty(dicData[o.Data]))
                        {
                            int rowSpan = 1;
                            //往下对比是否有增值
                            foreach (TableData o1 in listTableData.Where(o1 => o1.Column == column_TableData && o1.Row > row_TableData))
                            {
                                if (o1.Data != dicData[o.Data])
                                {
                                    break;
                                }
                                rowSpan = rowSpan + 1;
                                o1.IsPrint = true;
                            }
                            //若合并
                            if (rowSpan != 1)
                            {
                                pdfCommon.AddToCell(table1, dicData[o.Data], rowSpan, 1, Convert.ToInt32(o.DataAlignment), 5, fontTableContent, "");
                                column_TableData++;
                                continue;
                            }
                        }
                        //若不合并
                        pdfCommon.AddToCell(table1, dicData[o.Data], 1, 1, Convert.ToInt32(o.DataAlignment), 5, fontTableContent, "");
                        column_TableData++;
                    }
                    row_TableData++;
                }
            }
            else
            {
                // This branch merges across a row on values from MergeContent plus ListData, using
                // MergeAlignment for merged cells.
                foreach (Dictionary<string, string> dicData in data.ListDicData)
                {
                    column_TableData = 0;
                    foreach (ReportColumn o in report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint == true))
                    {
                        if (listTableData.Any(o1 => o1.Row == row_TableData && o1.Column == column_TableData && o1.IsPrint == true))
                        {
                            column_TableData++;
                            continue;
                        }
                        // Exact string matching against the merge list decides whether a run of
                        // equal values across the row may merge.
                        if (report.ReportTableHeader.IsMerge && listMergeContent.Contains(dicData[o.Data]))
                        {
                            int rowSpan = 1;
                            //往后对比是否有增值
                            foreach (TableData o1 in listTableData.Where(o1 => o1.Row == row_TableData && o1.Column > column_TableData))
                            {
                                if (o1.Data != dicData[o.Data])
                                {
                                    break;
                                }
                                rowSpan = rowSpan + 1;
                                o1.IsPrint = true;
                            }
                            //若合并
                            if (rowSpan != 1)
                            {
                                pdfCommon.AddToCell(table1, dicData[o.Data], 1, rowSpan, Convert.ToInt32(report.ReportTableHeader.MergeAlignment), 5, fontTableContent, "");
                                column_TableData++;
                                continue;
                            }
                        }
                        //若列需要合并
                        if (o.IsMerge && !string.IsNullOrEmpty(dicData[o.Data]))
                        {
                            int rowSpan = 1;
                            //往下对比是否有增值
                            foreach (TableData o1 in listTableData.Where(o1 => o1.Column == column_TableData && o1.Row > row_TableData))
                            {
                                if (o1.Data != dicData[o.Data])
                                {
                                    break;
                                }
                                rowSpan = rowSpan + 1;
                                o1.IsPrint = true;
                            }
                            //若合并
                            if (rowSpan != 1)
                            {
                                pdfCommon.AddToCell(table1, dicData[o.Data], rowSpan, 1, Convert.ToInt32(o.DataAlignment), 5, fontTableContent, "");
                                column_TableData++;
                                continue;
                            }
                        }
                        //若不合并
                        pdfCommon.AddToCell(table1, dicData[o.Data], 1, 1, Convert.ToInt32(o.DataAlignment), 5, fontTableContent, "");
                        column_TableData++;
                    }
                    row_TableData++;
                }
            }
            //生成表格小计
            if (report.ReportTableSubTotal.IsPrint)
            {
                // The trailing subtotal repeats the pre-data subtotal layout, so the last page
                // still shows a subtotal row after SkipLastFooter hides the footer copy.
                int k = 0;
                List<string> listData = Regex.Split(report.ReportTableSum.Data, ";;").ToList();
                List<string> listDataColumn = Regex.Split(report.ReportTableSum.DataColumn, ";;").ToList();
                foreach (ReportColumn o in report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint == true))
                {
                    if (k < report.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, fontTableSubTotal);
                    }
                    else if (k == report.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        pdfCommon.AddToCell(table1, report.ReportTableSubTotal.Content, 1, report.ReportTableSubTotal.ColumnSpan, 1, 5, fontTableSubTotal,"");
                    }
                    else if (k > report.ReportTableSubTotal.ColumnIndex + report.ReportTableSubTotal.ColumnSpan - 2)
                    {
                        pdfCommon.AddToCell(table1, " ", 1, 1, 1, 5, fontTableSubTotal,"");
                    }
                    k++;
                }
            }
            // A sum label of ColumnSpan 1 at ColumnIndex 1 leaves every other column to the
            // DataColumn lookup below.
            if (report.ReportTableSum.IsPrint)
            {
                //设置合计
                int k = 0;
                List<string> listData = Regex.Split(report.ReportTableSum.Data, ";;").ToList();
                List<string> listDataColumn = Regex.Split(report.ReportTableSum.DataColumn, ";;").ToList();
                foreach (ReportColumn o in report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint == true))
                {
                    //前面不需合并的列设为空
                    if (k < report.ReportTableSum.ColumnIndex - 1)
                    {
                        pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, fontTableSum);
                    }
                    else if (k == report.ReportTableSum.ColumnIndex - 1)
                    {
                        if (!string.IsNullOrEmpty(report.ReportTableSum.ContentData))
                        {
                            //如果需要打印数据
                            pdfCommon.AddToCell(table1, report.ReportTableSum.Content + data.DicData[report.ReportTableSum.ContentData], 1, report.ReportTableSum.ColumnSpan, 1, 5, fontTableSum,"");
                        }
                        else
                        {
                            pdfCommon.AddToCell(table1, report.ReportTableSum.Content, 1, report.ReportTableSum.ColumnSpan, 1, 5, fontTableSum,"");
                        }
                    }
                    //后面不需合并的列设为空
                    else if (k > report.ReportTableSum.ColumnIndex + report.ReportTableSum.ColumnSpan - 2)
                    {
                        // With DataColumn "4" and Data "t", only column k=3 prints DicData["t"];
                        // other columns after the label get empty cells.
                        int index = listDataColumn.IndexOf((k + 1).ToString());
                        if (index == -1)
                        {
                            pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, fontTableSum);
                        }
                        else
                        {
                            pdfCommon.AddToCell(table1, data.DicData[listData[index]], 1, 1, Convert.ToInt32(o.DataAlignment), 5, fontTableSum,"");
                        }
                    }
                    k++;
                }
            }
            //将表格加入章节中
            pdfCommon.AddInChap(table1, chap);
            //判断小标题2是否打印
            if (report.ReportSmallTitle.ReportContents[3].IsPrint || report.ReportSmallTitle.ReportContents[4].IsPrint || report.ReportSmallTitle.ReportContents[5].IsPrint)
            {
                // The bottom small-title strip uses entries 3 to 5 and goes after the table in the
                // chapter.
                List<float> listWidths = new List<float>();
                if (report.ReportSmallTitle.ReportContents[3].IsPrint)
                {
                    listWidths.Add(report.ReportSmallTitle.ReportContents[3].Width);
                }
                if (report.ReportSmallTitle.ReportContents[4].IsPrint)
                {
                    listWidths.Add(report.ReportSmallTitle.ReportContents[4].Width);
                }
                if (report.ReportSmallTitle.ReportContents[5].IsPrint)
                {
                    listWidths.Add(report.ReportSmallTitle.ReportContents[5].Width);
                }
                Phrase phrase = new Phrase();
                //设置小标题表格
                PdfPTable table = pdfCommon.CreatePDFTable(listWidths.ToArray());
                if (report.ReportSmallTitle.ReportContents[3].IsPrint)
                {
                    PdfPCell cell = new PdfPCell(new Phrase(data.DicData[report.ReportSmallTitle.ReportContents[3].Content], fontSmallTitle));
                    cell.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell.HorizontalAlignment = report.ReportSmallTitle.ReportContents[3].Alignment;
                    cell.Border = Rectangle.NO_BORDER;
                    table.AddCell(cell);
                }
                if (report.ReportSmallTitle.ReportContents[4].IsPrint)
                {
                    PdfPCell cell = new PdfPCell(new Phrase(data.DicData[report.ReportSmallTitle.ReportContents[4].Content], fontSmallTitle));
                    cell.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell.HorizontalAlignment = report.ReportSmallTitle.ReportContents[4].Alignment;
                    cell.Border = Rectangle.NO_BORDER;
                    table.AddCell(cell);
                }
                if (report.ReportSmallTitle.ReportContents[5].IsPrint)
                {
                    PdfPCell cell = new PdfPCell(new Phrase(data.DicData[report.ReportSmallTitle.ReportContents[5].Content], fontSmallTitle));
                    cell.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell.HorizontalAlignment = report.ReportSmallTitle.ReportContents[5].Alignment;
                    cell.Border = Rectangle.NO_BORDER;
                    table.AddCell(cell);
                }
                phrase.Add(table);
                // Added after AddInChap, so the strip appears below the table.
                chap.Add(phrase);
            }
        }

        /// <summary>
        /// 获取跨行数 
        /// </summary>
        /// <param name="astring"></param>
        /// <param name="rowIndex"></param>
        /// <param name="columnIndex"></param>
        /// <param name="rowSpan"></param>
        /// <returns></returns>
        public static int GetRowSpan(string[,] astring, int rowIndex, int columnIndex, int rowSpan = 1)
        {
            // Counts how many consecutive rows, starting at rowIndex, hold the same string in one
            // column. Equality is string ==, so two empty or two null entries also count as equal.
            int row = astring.GetLength(0);
            // The last row has nothing below it to compare with, so the count gathered so far is
            // returned; a grid with one row always gives 1.
            if (rowIndex > row - 2)
            {
                return rowSpan;
            }
            // Each equal neighbour adds one and recurses. Entries "A","A","B" from row 0 give 2,
            // and "A","A","A" give 3 when the last-row check stops the recursion.
            if (astring[rowIndex, columnIndex] == astring[rowIndex + 1, columnIndex])
            {
                return GetRowSpan(astring, rowIndex + 1, columnIndex, rowSpan + 1);
            }
            else
            {
                return rowSpan;
            }
        }

        /// <summary>
        /// 获取跨列数
        /// </summary>
        /// <param name="astring"></param>
        /// <param name="rowIndex"></param>
        /// <param name="columnIndex"></param>
        /// <param name="columnSpan"></param>
        /// <returns></returns>
        public static int GetColumnSpan(string[,] astring, int rowIndex, int columnIndex, int columnSpan = 1)
        {
            // Counts how many consecutive columns, starting at columnIndex, hold the same string
            // in one row, which is how the header builder detects labels that span columns.
            int column = astring.GetLength(1);
            // The last column has no right neighbour, so the count gathered so far is returned.
            if (columnIndex > column - 2)
            {
                return columnSpan;
            }
            // Only adjacent equal strings extend the run. In a row "Score","Score","Rank" starting
            // at column 0 the result is 2, and the header builder then blanks both cells.
            if (astring[rowIndex, columnIndex] == astring[rowIndex, columnIndex + 1])
            {
                return GetColumnSpan(astring, rowIndex, columnIndex + 1, columnSpan + 1);
            }
            else
            {
                return columnSpan;
            }
        }
    }
}
