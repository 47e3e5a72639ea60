/*
 * Builds PDF report tables with iTextSharp from a Report layout definition and a ReportData value
 * set, and fetches that data through a provider method found by reflection. GetReportData parses a
 * "Type.Method" string, creates an instance of the type and calls the method with the model object
 * followed by string arguments. Both CreatePDFTable overloads run the same steps in the same
 * order: opening titles, a multi-row header grid merged through GetColumnSpan and GetRowSpan,
 * optional subtotal rows wired to a table event, body rows with horizontal and vertical merging, a
 * sum row, and closing titles. One overload writes into a Section and the other into a Chapter.
 * Every multi-part setting uses ";;" as its separator.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 报表数据公用类
    /// </summary>
    class ReportDataCommon
    {
        /// <summary>
        /// 获得报表数据dll
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="report"></param>
        /// <returns></returns>
        /// <exception cref="Exception">报表获取数据异常</exception>
        /// <exception cref="System.Exception">报表获取数据异常</exception>
        public static object GetReportData(DataBaseInterFace.Model.Dwgc gc, Report report)
        {
            // Every failure inside the try is replaced by one exception that carries the
            // GetReportData string, and this includes the missing-method case below. The caught
            // exception is not attached as the inner exception, so its message does not reach the
            // caller.
            try
            {
                // GetReportDataArgs holds string arguments separated by ";;". Regex.Split on an
                // empty string still returns one empty element, so in that case the provider
                // receives the model plus one empty string.
                string[] args = Regex.Split(report.GetReportDataArgs, ";;");
                List<string> listAll = new List<string>(args);
                List<Object> listObj = new List<Object>();
                // The model always goes first. The provider's first parameter must accept it, and
                // the remaining parameters must be strings, one for each split part. If the count
                // does not match, Invoke throws.
                listObj.Add(gc);
                listAll.ForEach(o=>listObj.Add(o));
                Object[] _objs = listObj.ToArray();//设置参数

                // GetReportData is a dotted name that ends in the method. In "Ns.Provider.Load",
                // everything before the last dot ("Ns.Provider") names the type, and "Load" names
                // the method. A name that is not assembly-qualified is looked up only in the
                // calling assembly and the core library.
                Type type = System.Type.GetType(report.GetReportData.Substring(0, report.GetReportData.LastIndexOf(".")));
                // GetMethod with a name alone finds only public methods. It throws
                // AmbiguousMatchException when the type has several overloads with that name.
                System.Reflection.MethodInfo method = type.GetMethod(report.GetReportData.Substring(report.GetReportData.LastIndexOf(".") + 1));
                if (method == null)
                {
                    throw new Exception("报表未找到方法：" + report.GetReportData);
                }
                // A new instance is created on every call, so the type needs a public
                // parameterless constructor, and instance state does not carry over between calls.
                Object object1 = System.Activator.CreateInstance(type);
                // The provider's return value comes back unchanged as object. An exception thrown
                // inside the provider arrives wrapped in TargetInvocationException before the
                // catch replaces it.
                return method.Invoke(object1, _objs);
            }
            catch (Exception)
            {
                throw new Exception("报表获取数据异常：" + report.GetReportData);
            }
        }

        /// <summary>
        /// 获得报表数据dll
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <returns></returns>
        public static object GetReportData(DataBaseInterFace.Model.XmData xm, Report report)
        {
            // Resolves the provider the same way as the Dwgc overload, with the XmData model as
            // the first argument. There is no try/catch and no null check, so an unknown type or
            // method surfaces as the runtime's own exception, such as a NullReferenceException
            // from calling GetMethod on a null type.
            string[] args = Regex.Split(report.GetReportDataArgs, ";;");
            List<string> listAll = new List<string>(args);
            List<Object> listObj = new List<Object>();
            listObj.Add(xm);
            listAll.ForEach(o => listObj.Add(o));
            Object[] _objs = listObj.ToArray();//设置参数

            Type type = System.Type.GetType(report.GetReportData.Substring(0, report.GetReportData.LastIndexOf(".")));
            System.Reflection.MethodInfo method = type.GetMethod(report.GetReportData.Substring(report.GetReportData.LastIndexOf(".") + 1));
            Object object1 = System.Activator.CreateInstance(type);
            return method.Invoke(object1, _objs);

        }

        /// <summary>
        /// 创建PDFTable
        /// </summary>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        /// <param name="data"></param>
        /// <param name="section"></param>
        public static void CreatePDFTable(Report report, PdfCommon pdfCommon, ReportData data,Section section)
        {
            #region 报表小标题 pageTitle
            //字体
            iTextSharp.text.Font font_pageTitle = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize,
            report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            // One font is built for each report part: the table header, the body content, the
            // subtotal row and the sum row. The page-title font above serves both the opening and
            // the closing titles.
            iTextSharp.text.Font font_tableTitle = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
            report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font font_tableContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
            report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            iTextSharp.text.Font font_subTotal = pdfCommon.SetFont(report.ReportTableSubTotal.Font, report.ReportTableSubTotal.FontSize,
            report.ReportTableSubTotal.FontStyle, report.ReportTableSubTotal.FontColor);
            iTextSharp.text.Font font_tableSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize,
            report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);

            //显示小标题
            if (report.ReportSmallTitle.ReportContents[0].IsPrint || report.ReportSmallTitle.ReportContents[1].IsPrint
                || report.ReportSmallTitle.ReportContents[2].IsPrint)
            {
                // Only printed slots contribute a width, so the title table has exactly as many
                // columns as the cells added below. For example, if left and right are printed,
                // the table has two columns with those two widths.
                List<float> listWidth = new List<float>();
                if (report.ReportSmallTitle.ReportContents[0].IsPrint)
                {
                    listWidth.Add(report.ReportSmallTitle.ReportContents[0].Width);
                }
                if (report.ReportSmallTitle.ReportContents[1].IsPrint)
                {
                    listWidth.Add(report.ReportSmallTitle.ReportContents[1].Width);
                }
                if (report.ReportSmallTitle.ReportContents[2].IsPrint)
                {
                    listWidth.Add(report.ReportSmallTitle.ReportContents[2].Width);
                }
                Phrase pageTitle = new Phrase();
                PdfPTable table = pdfCommon.CreatePDFTable(listWidth.ToArray());

                #region 添加左中右
                if (report.ReportSmallTitle.ReportContents[0].IsPrint)//左
                {
                    // Content is a key into data.DicData, not literal text. A key that is missing
                    // from the dictionary throws KeyNotFoundException.
                    Phrase _left = new Phrase(data.DicData[report.ReportSmallTitle.ReportContents[0].Content], font_pageTitle);
                    PdfPCell cell = new PdfPCell(_left);
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    cell.HorizontalAlignment = report.ReportSmallTitle.ReportContents[0].Alignment;
                    // Border 0 removes the cell lines, so the title cells show as plain text.
                    cell.Border = 0;
                    table.AddCell(cell);
                }
                if (report.ReportSmallTitle.ReportContents[1].IsPrint)//中
                {
                    Phrase _center = new Phrase(data.DicData[report.ReportSmallTitle.ReportContents[1].Content], font_pageTitle);
                    PdfPCell cell = new PdfPCell(_center);
                    cell.VerticalAlignment = Element.ALIGN_CENTER;

                    cell.HorizontalAlignment = report.ReportSmallTitle.ReportContents[1].Alignment;
                    cell.Border = 0;
                    table.AddCell(cell);
                }
                if (report.ReportSmallTitle.ReportContents[2].IsPrint)//右
                {
                    Phrase _right = new Phrase(data.DicData[report.ReportSmallTitle.ReportContents[2].Content], font_pageTitle);
                    PdfPCell cell = new PdfPCell(_right);
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    cell.HorizontalAlignment = report.ReportSmallTitle.ReportContents[2].Alignment;
                    cell.Border = 0;
                    table.AddCell(cell);
                }
                #endregion


                // The title table is wrapped in a Phrase and added to the section ahead of the
                // data table. It is a separate element, not a repeating header row of the data
                // table.
                pageTitle.Add(table);
                section.Add(pageTitle);//起始标题
            }
            #endregion

            // Only columns with IsPrint take part. Every later loop walks the same filtered
            // sequence, so header grid, subtotal, body and sum cells line up by this position.
            float[] body_widths = report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint).Select(o => o.Width).ToArray();
            PdfPTable title = pdfCommon.CreatePDFTable(body_widths);

            #region 纵向双标题
            // The header depth comes from the first printed column only: the number of ";;"
            // separators plus one. For "Name;;First" the lengths are 11 and 9, giving (11-9)/2+1 =
            // 2 rows. Every printed column's Title and TitleAlignment need at least that many
            // parts, or the grid fill below throws IndexOutOfRangeException. With no printed
            // column, FirstOrDefault returns null and reading Title throws.
            string s = report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint).FirstOrDefault().Title;
            string ss = s.Replace(";;", "");
            int count_titleheader = (s.Length - ss.Length) / 2 + 1;
            // The whole nested header becomes a single row of this table (added below as one
            // spanning cell), so this one header row repeats on each page.
            title.HeaderRows = 1;
            // The table event is built and attached only when subtotals or page numbers are
            // wanted; otherwise the table has no event. The subtotal DataColumn is parsed in both
            // cases, so it must be valid even when only page numbers are printed.
            if (report.ReportTableSubTotal.IsPrint || report.ReportPageNum.IsPrint)
            {
                List<string> colSub = Regex.Split(report.ReportTableSubTotal.DataColumn, ";;").ToList();
                List<int> listSubColumn = new List<int>();
                // DataColumn holds 1-based column numbers joined by ";;", and they become 0-based
                // here. Empty parts are skipped, and every other part must parse as an integer.
                colSub.Where(o => o != "").ToList().ForEach(o => listSubColumn.Add(Convert.ToInt32(o) - 1));
                // The event gets the table and PdfCommon at construction and is configured by the
                // calls below before it is assigned to TableEvent.
                PdfPTableEvents eventTitle = new PdfPTableEvents(title, pdfCommon);

                #region 页码
                if (report.ReportPageNum.IsPrint)
                {
                    eventTitle.ShowPageInfoFormat(report.ReportPageNum.PageInfo_x, report.ReportPageNum.PageInfo_y, report.ReportPageNum.Content, report.ReportPageNum.FontSize);
                }
                #endregion

                #region 小计
                // With subtotals on, the table gets two header rows: the nested header and the
                // first subtotal row written below. In iText the footer rows are the last of the
                // header rows, so FooterRows = 1 makes that subtotal row repeat at the foot of
                // each page. SkipLastFooter leaves it out after the final row, where an explicit
                // closing subtotal row is written instead. The event receives the subtotal data
                // keys and the 0-based column indexes parsed above.
                if (report.ReportTableSubTotal.IsPrint)
                {
                    eventTitle.ShowXJCell(1, report.ReportTableSubTotal.Data, listSubColumn.ToArray());
                    eventTitle.SetAfterXJRows(0, true);
                    title.HeaderRows = 2;
                    title.FooterRows = 1;
                    title.SkipLastFooter = true;
                }
                #endregion
                title.TableEvent = eventTitle;
            }
            #endregion

            #region 添加表头

            // aaaa is the header text grid, with rows equal to the header depth and columns equal
            // to the printed columns. aaa is the matching alignment grid. Each column's Title and
            // TitleAlignment are split by ";;" into one entry per header row.
            string[,] aaaa = new string[count_titleheader, body_widths.Length];
            string[,] aaa = new string[count_titleheader, body_widths.Length];
            #region ----------------------------11111-------------
            int count_column = 0;
            foreach (ReportColumn o in report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint))
            {
                String[] t = Regex.Split(o.Title, ";;");
                string[] t1 = Regex.Split(o.TitleAlignment, ";;");
                for (int i = 0; i < count_titleheader; i++)
                {
                    aaaa[i, count_column] = t[i];//先把数组初始化成我想要的样子
                    aaa[i, count_column] = t1[i];
                }
                count_column++;
            }
            // The header is laid out in its own table with the same widths, so its row and column
            // spans stay inside the header and do not touch the body rows.
            PdfPTable table_title1 = pdfCommon.CreatePDFTable(body_widths);

            // Cells are emitted row by row, left to right, the order in which PdfPTable fills
            // them, and any cell emptied by an earlier span is skipped. Column spans take
            // priority, and a row span is tried only when the column span is 1. Example with rows
            // ["Name","Score","Score"] and ["Name","Math","Art"]: (0,0) has column span 1 and row
            // span 2, so Name covers both rows; (0,1) has column span 2, so Score covers two
            // columns; row 1 then emits only Math and Art.
            for (int i = 0; i < count_titleheader; i++)
            {
                for (int j = 0; j < body_widths.Length; j++)
                {
                    if (!string.IsNullOrEmpty(aaaa[i, j]))
                    {
                        int projectColumnSpan = GetColumnSpan(aaaa, i, j);
                        if (projectColumnSpan != 1)
                        {
                            // A "Data:" prefix makes the rest of the text a key into data.DicData,
                            // so header text can come from report values. For example, "Data:Year"
                            // shows DicData["Year"].
                            if (aaaa[i, j].StartsWith("Data:"))
                            {
                                string _data = aaaa[i, j].Substring(5);
                                // Each TitleAlignment part must parse as an integer; otherwise
                                // Convert.ToInt32 throws FormatException.
                                pdfCommon.AddToCell(table_title1, data.DicData[_data], 1, projectColumnSpan, Convert.ToInt32(aaa[i, j]), 5,font_tableTitle);
                            }
                            else
                            {
                                pdfCommon.AddToCell(table_title1, aaaa[i, j], 1, projectColumnSpan, Convert.ToInt32(aaa[i, j]), 5,font_tableTitle);
                            }
                            // The covered positions are set to empty so that the IsNullOrEmpty
                            // test skips them. An empty string also never equals a real title, so
                            // these positions cannot extend a later span.
                            for (int k = j; k < j + projectColumnSpan; k++)
                            {
                                aaaa[i, k] = "";
                            }
                        }
                        else
                        {
                            int projectRowSpan = GetRowSpan(aaaa, i, j);
                            if (aaaa[i, j].StartsWith("Data:"))
                            {
                                string _data = aaaa[i, j].Substring(5);
                                pdfCommon.AddToCell(table_title1, data.DicData[_data], projectRowSpan, 1, Convert.ToInt32(aaa[i, j]), 5,font_tableTitle);
                            }
                            else
                            {
                                pdfCommon.AddToCell(table_title1, aaaa[i, j], projectRowSpan, 1, Convert.ToInt32(aaa[i, j]), 5,font_tableTitle);
                            }
                            // The covered cells below are cleared so that later header rows do not
                            // emit them a second time.
                            for (int k = i; k < i + projectRowSpan; k++)
                            {
                                aaaa[k, j] = "";
                            }
                        }
                    }
                }
            }
            #endregion
            // The finished header table goes into the outer table as one cell spanning every
            // printed column. That single cell is the row counted by HeaderRows = 1.
            pdfCommon.AddToCell(title, table_title1, 1, body_widths.Length);//添加标题
            #endregion

            #region 小计
            // ColumnIndex is 1-based. Columns before it get empty cells, and the label spans
            // ColumnSpan columns. Columns inside the span add nothing because the label already
            // covers them, and each later column gets a single space. Example with ColumnIndex 2,
            // ColumnSpan 2 and five columns: bb 0 is empty, bb 1 holds the label over two columns,
            // bb 2 is skipped (not > 2), and bb 3 and bb 4 get a space each, filling all five
            // columns.
            if (report.ReportTableSubTotal.IsPrint)//小计
            {
                int bb = 0;

                List<string> td = Regex.Split(report.ReportTableSum.Data, ";;").ToList();
                List<string> tc = Regex.Split(report.ReportTableSum.DataColumn, ";;").ToList();
                foreach (ReportColumn o in report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint))
                {
                    if (bb < report.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        pdfCommon.AddToCell(title, "", 1, 1, Element.ALIGN_CENTER, 5,font_subTotal);
                    }
                    else if (bb == report.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        pdfCommon.AddToCell(title, report.ReportTableSubTotal.Content, 1, report.ReportTableSubTotal.ColumnSpan, Element.ALIGN_CENTER, 5,font_subTotal);
                    }
                    else if (bb > report.ReportTableSubTotal.ColumnIndex + report.ReportTableSubTotal.ColumnSpan - 2)
                    {
                        pdfCommon.AddToCell(title, " ", 1, 1, Element.ALIGN_CENTER, 5,font_subTotal);
                    }
                    bb++;
                }
            }
            #endregion

            #region 数据表格意图

            // listMergeRows mirrors the body as one TableData per printed cell, holding its value,
            // row and column. It is filled before any cell is written so that merges can look
            // ahead. In this list, IsPrint = true means the cell is already covered by an earlier
            // merged cell and must be skipped.
            List<TableData> listMergeRows;
            listMergeRows = new List<TableData>();
            int row_TableData = 0, column_TableData = 0;
            foreach (Dictionary<string, string> DicData in data.ListDicData)
            {
                column_TableData = 0;
                foreach (ReportColumn o in report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint))
                {
                    TableData tableData = new TableData();
                    // Every row dictionary must contain the Data key of each printed column, or
                    // the indexer throws KeyNotFoundException.
                    tableData.Data = DicData[o.Data];
                    tableData.Row = row_TableData;
                    tableData.Column = column_TableData;
                    tableData.IsPrint = false;
                    listMergeRows.Add(tableData);
                    column_TableData++;
                }
                row_TableData++;
            }
            // The counters are reset so the writing pass numbers rows and columns the same way as
            // the look-ahead grid.
            row_TableData = 0;
            column_TableData = 0;
            //添加数据
            List<string> dataContentMerge = Regex.Split(report.ReportTableHeader.MergeContent, ";;").ToList();
            // ListData is optional; when it is null, only the MergeContent values qualify.
            if (data.ListData != null)
            {
                dataContentMerge.AddRange(data.ListData);
            }
            // In the writing pass, each printed column of each row emits at most one cell, and
            // emits none when it is already covered.
            foreach (Dictionary<string, string> DicData in data.ListDicData)
            {
                column_TableData = 0;
                foreach (ReportColumn o in report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint))
                {
                    // A position covered by a span from a cell above or to the left is skipped.
                    // The column counter still advances, so later positions stay aligned.
                    if (listMergeRows.Any(t => t.Row == row_TableData && t.Column == column_TableData && t.IsPrint))
                    {
                        column_TableData++;
                        continue;
                    }

                    #region 全部合并
                    // Horizontal merge: when IsMerge is on in the header and the value is listed,
                    // the following cells in the same row are absorbed while they hold the same
                    // value. listMergeRows is in row-major order, so the scan walks this row's
                    // later columns from left to right. Example: a row "Total","Total","Total","5"
                    // starting at column 0 gives column span 3 and marks columns 1 and 2 as
                    // covered.
                    if (report.ReportTableHeader.IsMerge && dataContentMerge.Contains(DicData[o.Data]))
                    {
                        int columnSpan = 1;
                        foreach (TableData table in listMergeRows.Where(t => t.Row == row_TableData && t.Column > column_TableData))
                        {
                            if (table.Data != DicData[o.Data])
                            {
                                break;
                            }
                            columnSpan += 1;
                            table.IsPrint = true;
                        }
                        // A span of 1 means no neighbour matched. Control then falls through to
                        // the vertical check, and the cell may still merge downward.
                        if (columnSpan != 1)
                        {
                            // A horizontally merged cell uses the header's MergeAlignment, not the
                            // column's DataAlignment.
                            pdfCommon.AddToCell(title, DicData[o.Data], 1, columnSpan, Convert.ToInt32(report.ReportTableHeader.MergeAlignment), 5,font_tableContent);
                            column_TableData++;
                            continue;
                        }
                    }
                    #endregion

                    #region 部分合并
                    // A vertical merge joins the cell with the cells below it in the same column
                    // while the value repeats. It stops at the first different value.
                    // An empty value in a merging column is not merged and falls through to a
                    // single cell.
                    if (o.IsMerge && !string.IsNullOrEmpty(DicData[o.Data]))
                    {
                        // Example: the values A, A, A, B down this column, starting at the first
                        // A, give row span 3. The two A cells below are marked as covered and
                        // skipped when their rows are reached.
                        int rowSpan = 1;
                        // Because the list is row-major, this scan visits the later rows of this
                        // column from top to bottom.
                        foreach (TableData table in listMergeRows.Where(t => t.Column == column_TableData && t.Row > row_TableData))
                        {
                            if (table.Data != DicData[o.Data])
                            {
                                break;
                            }
                            rowSpan += 1;
                            table.IsPrint = true;
                        }
                        if (rowSpan != 1)
                        {
                            pdfCommon.AddToCell(title, DicData[o.Data], rowSpan, 1, Convert.ToInt32(o.DataAlignment), 5,font_tableContent);
                            column_TableData++;
                            continue;
                        }
                    }
                    #endregion
                    // The default is a single cell aligned by the column's DataAlignment, which
                    // must parse as an integer.
                    pdfCommon.AddToCell(title, DicData[o.Data], 1, 1, Convert.ToInt32(o.DataAlignment), 5, font_tableContent);
                    column_TableData++;
                }
                row_TableData++;
            }
            #endregion

            #region 结尾小计
            // The closing subtotal row repeats the layout of the footer row. Because
            // SkipLastFooter hides the footer after the final row, this explicit row is what
            // closes the table.
            if (report.ReportTableSubTotal.IsPrint)
            {
                int bb = 0;
                List<string> sdfa = Regex.Split(report.ReportTableSum.Data, ";;").ToList();
                List<string> xda = Regex.Split(report.ReportTableSum.DataColumn, ";;").ToList();
                foreach (ReportColumn o in report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint))
                {
                    if (bb < report.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        pdfCommon.AddToCell(title, "", 1, 1, Element.ALIGN_CENTER, 5,font_subTotal);
                    }
                    else if (bb == report.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        pdfCommon.AddToCell(title, report.ReportTableSubTotal.Content, 1, report.ReportTableSubTotal.ColumnSpan, Element.ALIGN_CENTER, 5,font_subTotal);
                    }
                    else if (bb > report.ReportTableSubTotal.ColumnIndex + report.ReportTableSubTotal.ColumnSpan - 2)
                    {
                        pdfCommon.AddToCell(title, " ", 1, 1, Element.ALIGN_CENTER, 5, font_subTotal);
                    }
                    bb++;
                }
            }
            // In the sum row, columns before the 1-based ColumnIndex get empty cells, and the
            // label spans ColumnSpan columns. Each column after the span looks up its own 1-based
            // number in ReportTableSum.DataColumn.
            if (report.ReportTableSum.IsPrint)
            {
                int bb = 0;
                List<string> td = Regex.Split(report.ReportTableSum.Data, ";;").ToList();
                List<string> tc = Regex.Split(report.ReportTableSum.DataColumn, ";;").ToList();
                foreach (ReportColumn o in report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint))
                {
                    if (bb < report.ReportTableSum.ColumnIndex - 1)
                    {
                        pdfCommon.AddToCell(title, "", 1, 1, Element.ALIGN_CENTER, 5,font_tableSum);
                    }
                    else if (bb == report.ReportTableSum.ColumnIndex - 1)
                    {
                        pdfCommon.AddToCell(title, report.ReportTableSum.Content, 1, report.ReportTableSum.ColumnSpan, Element.ALIGN_CENTER, 5,font_tableSum);
                    }
                    else if (bb > report.ReportTableSum.ColumnIndex + report.ReportTableSum.ColumnSpan - 2)
                    {
                        // The position of the column number in DataColumn selects the key at the
                        // same position in ReportTableSum.Data, so the two lists must stay in
                        // step. Example: with DataColumn "4;;5" and Data "sumA;;sumB", the column
                        // at bb 3 finds "4" at index 0 and shows data.DicData["sumA"]. A column
                        // that is not listed gets an empty cell.
                        int d = tc.IndexOf((bb + 1).ToString());
                        if (d == -1)
                        {
                            pdfCommon.AddToCell(title, "", 1, 1, Element.ALIGN_CENTER, 5, font_tableSum);
                        }
                        else
                        {
                            // Sum values use the column's DataAlignment, while the empty filler
                            // cells are centred.
                            pdfCommon.AddToCell(title, data.DicData[td[d]], 1, 1, Convert.ToInt32(o.DataAlignment), 5, font_tableSum);
                        }
                    }
                    bb++;
                }
            }
            #endregion
            // The table is handed to PdfCommon only after every row is added, so the header,
            // footer and merge spans are complete before the table is placed in the section.
            pdfCommon.AddInSection(title, section);//添加自动分页

            #region 报表结束标题 pageTitle
            //显示结束标题
            if (report.ReportSmallTitle.ReportContents[3].IsPrint || report.ReportSmallTitle.ReportContents[4].IsPrint
                || report.ReportSmallTitle.ReportContents[5].IsPrint)
            {
                // The closing titles use slots 3 to 5 of ReportContents in the same left, centre,
                // right pattern as the opening titles. These slots are read without a check, so
                // ReportContents needs at least six entries.
                List<float> listWidth = new List<float>();
                if (report.ReportSmallTitle.ReportContents[3].IsPrint)
                {
                    listWidth.Add(report.ReportSmallTitle.ReportContents[3].Width);
                }
                if (report.ReportSmallTitle.ReportContents[4].IsPrint)
                {
                    listWidth.Add(report.ReportSmallTitle.ReportContents[4].Width);
                }
                if (report.ReportSmallTitle.ReportContents[5].IsPrint)
                {
                    listWidth.Add(report.ReportSmallTitle.ReportContents[5].Width);
                }
                Phrase pageTitle = new Phrase();
                PdfPTable table = pdfCommon.CreatePDFTable(listWidth.ToArray());

                #region 添加左中右
                if (report.ReportSmallTitle.ReportContents[3].IsPrint)//左
                {
                    // As with the opening titles, Content is a DicData key, not literal text.
                    Phrase _left = new Phrase(data.DicData[report.ReportSmallTitle.ReportContents[3].Content], font_pageTitle);
                    PdfPCell cell = new PdfPCell(_left);
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    cell.HorizontalAlignment = report.ReportSmallTitle.ReportContents[3].Alignment;
                    cell.Border = 0;
                    table.AddCell(cell);
                }
                if (report.ReportSmallTitle.ReportContents[4].IsPrint)//中
                {
                    Phrase _center = new Phrase(data.DicData[report.ReportSmallTitle.ReportContents[4].Content], font_pageTitle);
                    PdfPCell cell = new PdfPCell(_center);
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    cell.HorizontalAlignment = report.ReportSmallTitle.ReportContents[4].Alignment;
                    cell.Border = 0;
                    table.AddCell(cell);
                }
                if (report.ReportSmallTitle.ReportContents[5].IsPrint)//右
                {
                    Phrase _right = new Phrase(data.DicData[report.ReportSmallTitle.ReportContents[5].Content], font_pageTitle);
                    PdfPCell cell = new PdfPCell(_right);
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    cell.HorizontalAlignment = report.ReportSmallTitle.ReportContents[5].Alignment;
                    cell.Border = 0;
                    table.AddCell(cell);
                }
                #endregion

                pageTitle.Add(table);
                // This title is added after the data table, so it follows the table's last row.
                section.Add(pageTitle);//结束标题
            }
            #endregion
        }

        /// <summary>
        ///  创建PDFTable分章节
        /// </summary>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        /// <param name="data"></param>
        /// <param name="chap"></param>
        public static void CreatePDFTable(Report report, PdfCommon pdfCommon, ReportData data, Chapter chap)
        {
            #region 报表小标题 pageTitle
            //字体
            iTextSharp.text.Font font_pageTitle = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize,
            report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            // Follows the same steps as the Section overload and differs only in the container:
            // titles go in through chap.Add and the table through AddInChap. A layout change made
            // in one overload keeps the output matching only if it is made in the other as well.
            iTextSharp.text.Font font_tableTitle = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
            report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font font_tableContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
            report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            iTextSharp.text.Font font_subTotal = pdfCommon.SetFont(report.ReportTableSubTotal.Font, report.ReportTableSubTotal.FontSize,
            report.ReportTableSubTotal.FontStyle, report.ReportTableSubTotal.FontColor);
            iTextSharp.text.Font font_tableSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize,
            report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);

            //显示小标题
            if (report.ReportSmallTitle.ReportContents[0].IsPrint || report.ReportSmallTitle.ReportContents[1].IsPrint
                || report.ReportSmallTitle.ReportContents[2].IsPrint)
            {
                List<float> listWidth = new List<float>();
                if (report.ReportSmallTitle.ReportContents[0].IsPrint)
                {
                    listWidth.Add(report.ReportSmallTitle.ReportContents[0].Width);
                }
                if (report.ReportSmallTitle.ReportContents[1].IsPrint)
                {
                    listWidth.Add(report.ReportSmallTitle.ReportContents[1].Width);
                }
                if (report.ReportSmallTitle.ReportContents[2].IsPrint)
                {
                    listWidth.Add(report.ReportSmallTitle.ReportContents[2].Width);
                }
                Phrase pageTitle = new Phrase();
                PdfPTable table = pdfCommon.CreatePDFTable(listWidth.ToArray());

                #region 添加左中右
                if (report.ReportSmallTitle.ReportContents[0].IsPrint)//左
                {
                    Phrase _left = new Phrase(data.DicData[report.ReportSmallTitle.ReportContents[0].Content], font_pageTitle);
                    PdfPCell cell = new PdfPCell(_left);
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    cell.HorizontalAlignment = report.ReportSmallTitle.ReportContents[0].Alignment;
                    cell.Border = 0;
                    table.AddCell(cell);
                }
                if (report.ReportSmallTitle.ReportContents[1].IsPrint)//中
                {
                    Phrase _center = new Phrase(data.DicData[report.ReportSmallTitle.ReportContents[1].Content], font_pageTitle);
                    PdfPCell cell = new PdfPCell(_center);
                    cell.VerticalAlignment = Element.ALIGN_CENTER;

                    cell.HorizontalAlignment = report.ReportSmallTitle.ReportContents[1].Alignment;
                    cell.Border = 0;
                    table.AddCell(cell);
                }
                if (report.ReportSmallTitle.ReportContents[2].IsPrint)//右
                {
                    Phrase _right = new Phrase(data.DicData[report.ReportSmallTitle.ReportContents[2].Content], font_pageTitle);
                    PdfPCell cell = new PdfPCell(_right);
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    cell.HorizontalAlignment = report.ReportSmallTitle.ReportContents[2].Alignment;
                    cell.Border = 0;
                    table.AddCell(cell);
                }
                #endregion


                pageTitle.Add(table);
                chap.Add(pageTitle);//添加章节小标题
            }
            #endregion

            // The printed columns set the widths and the shared position used by the header, body,
            // subtotal and sum rows.
            float[] body_widths = report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint).Select(o => o.Width).ToArray();
            PdfPTable title = pdfCommon.CreatePDFTable(body_widths);

            #region 纵向双标题
            string s = report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint).FirstOrDefault().Title;
            string ss = s.Replace(";;", "");
            // The header depth comes from the first printed column's ";;" count. For example,
            // "A;;B;;C" gives (7-3)/2+1 = 3 rows.
            int count_titleheader = (s.Length - ss.Length) / 2 + 1;
            title.HeaderRows = 1;
            if (report.ReportTableSubTotal.IsPrint || report.ReportPageNum.IsPrint)
            {
                List<string> colSub = Regex.Split(report.ReportTableSubTotal.DataColumn, ";;").ToList();
                List<int> listSubColumn = new List<int>();
                // DataColumn numbers are 1-based and become 0-based here; empty parts are dropped,
                // and every other part must parse as an integer.
                colSub.Where(o => o != "").ToList().ForEach(o => listSubColumn.Add(Convert.ToInt32(o) - 1));
                PdfPTableEvents eventTitle = new PdfPTableEvents(title, pdfCommon);

                #region 页码
                if (report.ReportPageNum.IsPrint)
                {
                    eventTitle.ShowPageInfoFormat(report.ReportPageNum.PageInfo_x, report.ReportPageNum.PageInfo_y, report.ReportPageNum.Content, report.ReportPageNum.FontSize);
                }
                #endregion

                #region 小计
                // Two header rows with one footer: the first subtotal row repeats at the foot of
                // each page and is skipped after the last row.
                if (report.ReportTableSubTotal.IsPrint)
                {
                    eventTitle.ShowXJCell(1, report.ReportTableSubTotal.Data, listSubColumn.ToArray());
                    eventTitle.SetAfterXJRows(0, true);
                    title.HeaderRows = 2;
                    title.FooterRows = 1;
                    title.SkipLastFooter = true;
                }
                #endregion
                title.TableEvent = eventTitle;
            }
            #endregion

            #region 添加表头

            // These are the text and alignment grids for the nested header, one grid row for each
            // ";;" part of the first printed column's title.
            string[,] aaaa = new string[count_titleheader, body_widths.Length];
            string[,] aaa = new string[count_titleheader, body_widths.Length];
            #region ----------------------------11111-------------
            int count_column = 0;
            foreach (ReportColumn o in report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint))
            {
                String[] t = Regex.Split(o.Title, ";;");
                string[] t1 = Regex.Split(o.TitleAlignment, ";;");
                for (int i = 0; i < count_titleheader; i++)
                {
                    aaaa[i, count_column] = t[i];//先把数组初始化成我想要的样子
                    aaa[i, count_column] = t1[i];
                }
                count_column++;
            }
            PdfPTable table_title1 = pdfCommon.CreatePDFTable(body_widths);

            // Column spans are tried first and row spans second, and covered cells are cleared,
            // exactly as in the Section overload.
            for (int i = 0; i < count_titleheader; i++)
            {
                for (int j = 0; j < body_widths.Length; j++)
                {
                    if (!string.IsNullOrEmpty(aaaa[i, j]))
                    {
                        int projectColumnSpan = GetColumnSpan(aaaa, i, j);
                        if (projectColumnSpan != 1)
                        {
                            if (aaaa[i, j].StartsWith("Data:"))
                            {
                                string _data = aaaa[i, j].Substring(5);
                                // "Data:" header text is resolved through data.DicData, and each
                                // alignment part must parse as an integer.
                                pdfCommon.AddToCell(table_title1, data.DicData[_data], 1, projectColumnSpan, Convert.ToInt32(aaa[i, j]), 5,font_tableTitle);
                            }
                            else
                            {
                                pdfCommon.AddToCell(table_title1, aaaa[i, j], 1, projectColumnSpan, Convert.ToInt32(aaa[i, j]), 5,font_tableTitle);
                            }
                            for (int k = j; k < j + projectColumnSpan; k++)
                            {
                                aaaa[i, k] = "";
                            }
                        }
                        else
                        {
                            int projectRowSpan = GetRowSpan(aaaa, i, j);
                            if (aaaa[i, j].StartsWith("Data:"))
                            {
                                string _data = aaaa[i, j].Substring(5);
                                pdfCommon.AddToCell(table_title1, data.DicData[_data], projectRowSpan, 1, Convert.ToInt32(aaa[i, j]), 5,font_tableTitle);
                            }
                            else
                            {
                                pdfCommon.AddToCell(table_title1, aaaa[i, j], projectRowSpan, 1, Convert.ToInt32(aaa[i, j]), 5,font_tableTitle);
                            }
                            for (int k = i; k < i + projectRowSpan; k++)
                            {
                                aaaa[k, j] = "";
                            }
                        }
                    }
                }
            }
            #endregion
            // The nested header becomes a single cell spanning all printed columns, which is the
            // first header row.
            pdfCommon.AddToCell(title, table_title1, 1, body_widths.Length);//添加标题
            #endregion

            #region 小计
            // The footer subtotal row has empty cells before the 1-based ColumnIndex, the label
            // across ColumnSpan columns, and a space in each column after the span.
            if (report.ReportTableSubTotal.IsPrint)//小计
            {
                int bb = 0;

                List<string> td = Regex.Split(report.ReportTableSum.Data, ";;").ToList();
                List<string> tc = Regex.Split(report.ReportTableSum.DataColumn, ";;").ToList();
                foreach (ReportColumn o in report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint))
                {
                    if (bb < report.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        pdfCommon.AddToCell(title, "", 1, 1, Element.ALIGN_CENTER, 5,font_subTotal);
                    }
                    else if (bb == report.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        pdfCommon.AddToCell(title, report.ReportTableSubTotal.Content, 1, report.ReportTableSubTotal.ColumnSpan, Element.ALIGN_CENTER, 5,font_subTotal);
                    }
                    else if (bb > report.ReportTableSubTotal.ColumnIndex + report.ReportTableSubTotal.ColumnSpan - 2)
                    {
                        pdfCommon.AddToCell(title, " ", 1, 1, Element.ALIGN_CENTER, 5,font_subTotal);
                    }
                    bb++;
                }
            }
            #endregion

            #region 数据表格意图

            // This is the look-ahead grid of body values; IsPrint marks the cells already covered
            // by an earlier merge.
            List<TableData> listMergeRows;
            listMergeRows = new List<TableData>();
            int row_TableData = 0, column_TableData = 0;
            foreach (Dictionary<string, string> DicData in data.ListDicData)
            {
                column_TableData = 0;
                foreach (ReportColumn o in report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint))
                {
                    TableData tableData = new TableData();
                    tableData.Data = DicData[o.Data];
                    tableData.Row = row_TableData;
                    tableData.Column = column_TableData;
                    tableData.IsPrint = false;
                    listMergeRows.Add(tableData);
                    column_TableData++;
                }
                row_TableData++;
            }
            row_TableData = 0;
            column_TableData = 0;
            //添加数据
            List<string> dataContentMerge = Regex.Split(report.ReportTableHeader.MergeContent, ";;").ToList();
            if (data.ListData != null)
            {
                dataContentMerge.AddRange(data.ListData);
            }
            foreach (Dictionary<string, string> DicData in data.ListDicData)
            {
                column_TableData = 0;
                foreach (ReportColumn o in report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint))
                {
                    if (listMergeRows.Any(t => t.Row == row_TableData && t.Column == column_TableData && t.IsPrint))
                    {
                        column_TableData++;
                        continue;
                    }

                    #region 全部合并
                    // Horizontal merge of equal values to the right, for values listed in
                    // MergeContent or data.ListData, using MergeAlignment.
                    if (report.ReportTableHeader.IsMerge && dataContentMerge.Contains(DicData[o.Data]))
                    {
                        int columnSpan = 1;
                        foreach (TableData table in listMergeRows.Where(t => t.Row == row_TableData && t.Column > column_TableData))
                        {
                            if (table.Data != DicData[o.Data])
                            {
                                break;
                            }
                            columnSpan += 1;
                            table.IsPrint = true;
                        }
                        if (columnSpan != 1)
                        {
                            pdfCommon.AddToCell(title, DicData[o.Data], 1, columnSpan, Convert.ToInt32(report.ReportTableHeader.MergeAlignment), 5,font_tableContent);
                            column_TableData++;
                            continue;
                        }
                    }
                    #endregion

                    #region 部分合并
                    // Vertical merge of equal non-empty values below in the same column, stopping
                    // at the first different value.
                    if (o.IsMerge && !string.IsNullOrEmpty(DicData[o.Data]))
                    {
                        int rowSpan = 1;
                        foreach (TableData table in listMergeRows.Where(t => t.Column == column_TableData && t.Row > row_TableData))
                        {
                            if (table.Data != DicData[o.Data])
                            {
                                break;
                            }
                            rowSpan += 1;
                            table.IsPrint = true;
                        }
                        if (rowSpan != 1)
                        {
                            pdfCommon.AddToCell(title, DicData[o.Data], rowSpan, 1, Convert.ToInt32(o.DataAlignment), 5,font_tableContent);
                            column_TableData++;
                            continue;
                        }
                    }
                    #endregion
                    pdfCommon.AddToCell(title, DicData[o.Data], 1, 1, Convert.ToInt32(o.DataAlignment), 5,font_tableContent);
                    column_TableData++;
                }
                row_TableData++;
            }
            #endregion

            #region 结尾小计
            // The closing subtotal row is written explicitly because the footer copy is skipped
            // after the final row.
            if (report.ReportTableSubTotal.IsPrint)
            {
                int bb = 0;
                List<string> sdfa = Regex.Split(report.ReportTableSum.Data, ";;").ToList();
                List<string> xda = Regex.Split(report.ReportTableSum.DataColumn, ";;").ToList();
                foreach (ReportColumn o in report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint))
                {
                    if (bb < report.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        pdfCommon.AddToCell(title, "", 1, 1, Element.ALIGN_CENTER, 5,font_subTotal);
                    }
                    else if (bb == report.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        pdfCommon.AddToCell(title, report.ReportTableSubTotal.Content, 1, report.ReportTableSubTotal.ColumnSpan, Element.ALIGN_CENTER, 5,font_subTotal);
                    }
                    else if (bb > report.ReportTableSubTotal.ColumnIndex + report.ReportTableSubTotal.ColumnSpan - 2)
                    {
                        pdfCommon.AddToCell(title, " ", 1, 1, Element.ALIGN_CENTER, 5, font_subTotal);
                    }
                    bb++;
                }
            }
            // In the sum row, a column whose 1-based number sits at position d of DataColumn shows
            // data.DicData[td[d]]; other columns stay empty.
            if (report.ReportTableSum.IsPrint)
            {
                int bb = 0;
                List<string> td = Regex.Split(report.ReportTableSum.Data, ";;").ToList();
                List<string> tc = Regex.Split(report.ReportTableSum.DataColumn, ";;").ToList();
                foreach (ReportColumn o in report.ReportTableHeader.ReportColumns.Where(o => o.IsPrint))
                {
                    if (bb < report.ReportTableSum.ColumnIndex - 1)
                    {
                        pdfCommon.AddToCell(title, "", 1, 1, Element.ALIGN_CENTER, 5,font_tableSum);
                    }
                    else if (bb == report.ReportTableSum.ColumnIndex - 1)
                    {
                        pdfCommon.AddToCell(title, report.ReportTableSum.Content, 1, report.ReportTableSum.ColumnSpan, Element.ALIGN_CENTER, 5,font_tableSum);
                    }
                    else if (bb > report.ReportTableSum.ColumnIndex + report.ReportTableSum.ColumnSpan - 2)
                    {
                        int d = tc.IndexOf((bb + 1).ToString());
                        if (d == -1)
                        {
                            pdfCommon.AddToCell(title, "", 1, 1, Element.ALIGN_CENTER, 5, font_tableSum);
                        }
                        else
                        {
                            pdfCommon.AddToCell(title, data.DicData[td[d]], 1, 1, Convert.ToInt32(o.DataAlignment), 5, font_tableSum);
                        }
                    }
                    bb++;
                }
            }
            #endregion
            //分章节
            pdfCommon.AddInChap(title, chap);

            #region 报表结束标题 pageTitle
            //显示结束标题
            if (report.ReportSmallTitle.ReportContents[3].IsPrint || report.ReportSmallTitle.ReportContents[4].IsPrint
                || report.ReportSmallTitle.ReportContents[5].IsPrint)
            {
                // The closing titles come from ReportContents slots 3 to 5 and are added to the
                // chapter after the table.
                List<float> listWidth = new List<float>();
                if (report.ReportSmallTitle.ReportContents[3].IsPrint)
                {
                    listWidth.Add(report.ReportSmallTitle.ReportContents[3].Width);
                }
                if (report.ReportSmallTitle.ReportContents[4].IsPrint)
                {
                    listWidth.Add(report.ReportSmallTitle.ReportContents[4].Width);
                }
                if (report.ReportSmallTitle.ReportContents[5].IsPrint)
                {
                    listWidth.Add(report.ReportSmallTitle.ReportContents[5].Width);
                }
                Phrase pageTitle = new Phrase();
                PdfPTable table = pdfCommon.CreatePDFTable(listWidth.ToArray());

                #region 添加左中右
                if (report.ReportSmallTitle.ReportContents[3].IsPrint)//左
                {
                    Phrase _left = new Phrase(data.DicData[report.ReportSmallTitle.ReportContents[3].Content], font_pageTitle);
                    PdfPCell cell = new PdfPCell(_left);
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    cell.HorizontalAlignment = report.ReportSmallTitle.ReportContents[3].Alignment;
                    cell.Border = 0;
                    table.AddCell(cell);
                }
                if (report.ReportSmallTitle.ReportContents[4].IsPrint)//中
                {
                    Phrase _center = new Phrase(data.DicData[report.ReportSmallTitle.ReportContents[4].Content], font_pageTitle);
                    PdfPCell cell = new PdfPCell(_center);
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    cell.HorizontalAlignment = report.ReportSmallTitle.ReportContents[4].Alignment;
                    cell.Border = 0;
                    table.AddCell(cell);
                }
                if (report.ReportSmallTitle.ReportContents[5].IsPrint)//右
                {
                    Phrase _right = new Phrase(data.DicData[report.ReportSmallTitle.ReportContents[5].Content], font_pageTitle);
                    PdfPCell cell = new PdfPCell(_right);
                    cell.VerticalAlignment = Element.ALIGN_CENTER;
                    cell.HorizontalAlignment = report.ReportSmallTitle.ReportContents[5].Alignment;
                    cell.Border = 0;
                    table.AddCell(cell);
                }
                #endregion

                pageTitle.Add(table);
                chap.Add(pageTitle);//添加章节结束标题
            }
            #endregion
        }


        /// <summary>
        /// 获取合并行数
        /// </summary>
        /// <param name="astring">数组</param>
        /// <param name="rowIndex">坐标</param>
        /// <param name="columnIndex">坐标</param>
        /// <param name="rowSpan">合并行</param>
        /// <returns>合并行的值</returns>
        public static int GetRowSpan(string[,] astring, int rowIndex, int columnIndex, int rowSpan = 1)
        {
            // Counts how many cells, starting at rowIndex, hold the same string going down the
            // column, recursing one row at a time with the running count. When rowIndex > rows - 2
            // there is no row below, so the count so far is returned. Example: the column values
            // "Name","Name","Age" from row 0 give 2, because rows 0 and 1 match and rows 1 and 2
            // differ. The comparison is ordinal string equality.
            int maxRowIndex = astring.GetLength(0);
            if (rowIndex > maxRowIndex - 2)
            {
                return rowSpan;
            }
            //如果下一行与此格的值相同，则进入迭代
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
        /// 获取合并列数
        /// </summary>
        /// <param name="astring">数组</param>
        /// <param name="rowIndex">坐标</param>
        /// <param name="columnIndex">坐标</param>
        /// <param name="columnSpan">合并列</param>
        /// <returns>合并列的值</returns>
        public static int GetColumnSpan(string[,] astring, int rowIndex, int columnIndex, int columnSpan = 1)
        {
            // Applies the same recursion across a row: when columnIndex > columns - 2 there is no
            // column to the right. Example: "Score","Score","Score" from column 0 of a
            // three-column row gives 3, because 0 matches 1, 1 matches 2, and column 2 is the
            // last.
            int maxColumnIndex = astring.GetLength(1);
            if (columnIndex > maxColumnIndex - 2)
            {
                return columnSpan;
            }
            //如果下一列与此格的值相同，则进入迭代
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
