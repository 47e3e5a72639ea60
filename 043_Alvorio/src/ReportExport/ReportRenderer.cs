/*
 * Renders one configured report as an iTextSharp table and places it in a PDF section or chapter.
 * GetReportData resolves a configured type and method by reflection and calls it to obtain the
 * report rows. AddSectionTable and AddChapterTable then run the same fixed sequence: a title row
 * above, and a multi-row header whose equal neighbours are merged through CountHorizontalSpan and
 * CountVerticalSpan. After that come an optional repeating subtotal footer with a table event, the
 * data rows with merges tracked in a GridCell list, closing subtotal and total rows, and a title
 * row below. Row order matters because HeaderRows and FooterRows count from the first rows added.
 * No state is kept between calls; everything lives in locals and the passed-in writer, context and
 * container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using DataBaseInterFace.BLL;
using DataBaseInterFace.Model;
using Alvorio.ImportMem;
using iTextSharp.text.pdf;
using GridModel;
using DataBaseInterFace.Util;
using System.Drawing;
using System.Text.RegularExpressions;
using ReportColumns;
using ReportModels;
using ReportModels2;
using PdfWriting;
using PdfTableSummaries;
using Resources;

namespace ReportExport
{
    /// <summary>
    /// Has only static methods and no fields. The report entry, the writer and the table context
    /// carry all configuration, drawing helpers and data for each call.
    /// </summary>
    internal class ReportRenderer
    {
        /// <summary>
        /// Loads report rows by reflection. GetReportData names a type and an instance method,
        /// split at the last separator. The method receives gc first, followed by each part of
        /// GetReportDataArgs as a string, so its signature must match that count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object GetReportData(ReportData gc, ReportEntry report)
        {
            // MethodInfo.Invoke wraps an exception thrown inside the report method in a
            // TargetInvocationException. The catch below replaces that as well, so the new
            // exception has the configured path in its message but no inner exception.
            try
            {

                // Regex.Split treats the separator as a regular-expression pattern, not literal
                // text. An empty GetReportDataArgs still yields one empty string, so the target
                // method then receives gc plus one empty-string argument.
                List<string> list = new List<string>(Regex.Split(report.GetReportDataArgs, NativeCryptoHelper.DecryptPayloadText(19344)));
                List<object> plist = new List<object>();
                // gc is added first so that it binds to the target method's first parameter. The
                // split strings follow in the order they appear in the configuration.
                plist.Add(gc);
                list.ForEach(p => { plist.Add(p); });
                // Invoke needs an array whose length matches the method's parameter count. A
                // mismatch throws TargetParameterCountException, which the catch turns into the
                // generic exception.
                object[] param = plist.ToArray();
                // Everything before the last separator is the type name. Type.GetType needs an
                // assembly-qualified name unless the type is in the calling assembly or mscorlib,
                // and it returns null for an unresolved name. If the separator is absent,
                // LastIndexOf gives -1 and Substring throws.
                Type t = Type.GetType(report.GetReportData.Substring(0, report.GetReportData.LastIndexOf(NativeCryptoHelper.DecryptPayloadText(11778))));
                // Everything after the last separator is the method name. GetMethod with a name
                // alone searches public members and throws AmbiguousMatchException when more than
                // one public overload has that name.
                MethodInfo miGetReportData = t.GetMethod(report.GetReportData.Substring(report.GetReportData.LastIndexOf(NativeCryptoHelper.DecryptPayloadText(11778)) + 1));
                // A null result means the type resolved but has no public method with that name.
                if (miGetReportData == null)
                {
                    throw new Exception(NativeCryptoHelper.DecryptPayloadText(19352) + report.GetReportData);
                }
                // The type needs a public parameterless constructor, because the method is called
                // on a new instance.
                object obj = Activator.CreateInstance(t);
                // The method's return value comes back as object, and a value-type result is
                // boxed.
                return miGetReportData.Invoke(obj, param);
            }
            catch (Exception)
            {
                // Every failure, including a missing type or method, comes out as this one
                // exception with the configured path appended.
                throw new Exception(NativeCryptoHelper.DecryptPayloadText(19372) + report.GetReportData);
            }
        }

        /// <summary>
        /// Same lookup as the overload above, with xm as the first argument. Failures surface as
        /// the raw reflection exceptions here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object GetReportData(XmData xm, ReportEntry report)
        {
            // The arguments are built as in the overload above: the separator is a regex pattern,
            // and an empty args string still adds one empty-string argument.
            List<string> list = new List<string>(Regex.Split(report.GetReportDataArgs, NativeCryptoHelper.DecryptPayloadText(19344)));
            List<object> plist = new List<object>();
            // xm fills the first parameter slot, so the target method's first parameter must
            // accept an XmData.
            plist.Add(xm);
            list.ForEach(p => { plist.Add(p); });
            object[] param = plist.ToArray();
            Type t = Type.GetType(report.GetReportData.Substring(0, report.GetReportData.LastIndexOf(NativeCryptoHelper.DecryptPayloadText(11778))));
            // The MethodInfo is not checked for null here, so a method name that does not match
            // leads to a NullReferenceException when Invoke is called.
            MethodInfo miGetReportData = t.GetMethod(report.GetReportData.Substring(report.GetReportData.LastIndexOf(NativeCryptoHelper.DecryptPayloadText(11778)) + 1));
            object obj = Activator.CreateInstance(t);
            return miGetReportData.Invoke(obj, param);
        }

        /// <summary>
        /// Builds one complete report table and appends it to section, with optional title rows
        /// before and after it. context supplies a single row map used for titles, header lookups
        /// and totals, plus the list of row maps that become the data rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddSectionTable(ReportEntry report, PdfReportWriter writer, TableContext context, iTextSharp.text.Section section)
        {
            // Each of the five fonts is resolved once from its configuration block and reused for
            // every cell of that kind in this call.
            iTextSharp.text.Font FontReportSmallTitle = writer.GetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            iTextSharp.text.Font FontReportTableHeader = writer.GetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font FontReportTableContent = writer.GetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            iTextSharp.text.Font FontReportTableSubTotal = writer.GetFont(report.ReportTableSubTotal.Font, report.ReportTableSubTotal.FontSize, report.ReportTableSubTotal.FontStyle, report.ReportTableSubTotal.FontColor);
            iTextSharp.text.Font FontReportTableSum = writer.GetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
            #region ReportSmallTitle
            // Title items 0 to 2 form the row above the table and items 3 to 5 the row below it,
            // so GetTitleItems() must return at least six entries.
            if (report.ReportSmallTitle.GetTitleItems()[0].IsPrint || report.ReportSmallTitle.GetTitleItems()[1].IsPrint || report.ReportSmallTitle.GetTitleItems()[2].IsPrint)
            {
                // Widths are collected only for printed items, so the column count matches the
                // number of cells added below. A partly filled row would not be rendered.
                List<float> fh = new List<float>();
                if (report.ReportSmallTitle.GetTitleItems()[0].IsPrint)
                {
                    fh.Add(report.ReportSmallTitle.GetTitleItems()[0].Width);
                }
                if (report.ReportSmallTitle.GetTitleItems()[1].IsPrint)
                {
                    fh.Add(report.ReportSmallTitle.GetTitleItems()[1].Width);
                }
                if (report.ReportSmallTitle.GetTitleItems()[2].IsPrint)
                {
                    fh.Add(report.ReportSmallTitle.GetTitleItems()[2].Width);
                }

                iTextSharp.text.Phrase ChapterTitlePhrase = new iTextSharp.text.Phrase();
                // Each printed item becomes one column. With only items 0 and 2 printed, for
                // example, the table has two columns whose widths are those of items 0 and 2, in
                // that order.
                PdfPTable ChapterTitleTable = writer.CreateTable(fh.ToArray());
                if (report.ReportSmallTitle.GetTitleItems()[0].IsPrint)
                {
                    // Content is a key into the report's row map, not literal text. A missing key
                    // throws.
                    PdfPCell cell1 = new PdfPCell(new iTextSharp.text.Phrase(context.GetRowMap()[report.ReportSmallTitle.GetTitleItems()[0].Content], FontReportSmallTitle));
                    // Title cells have no border and are centred vertically. Alignment is passed
                    // straight through as the iText horizontal alignment value.
                    cell1.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell1.HorizontalAlignment = report.ReportSmallTitle.GetTitleItems()[0].Alignment;
                    cell1.Border = 0;
                    ChapterTitleTable.AddCell(cell1);

                }
                if (report.ReportSmallTitle.GetTitleItems()[1].IsPrint)
                {
                    PdfPCell cell2 = new PdfPCell(new iTextSharp.text.Phrase(context.GetRowMap()[report.ReportSmallTitle.GetTitleItems()[1].Content], FontReportSmallTitle));
                    cell2.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell2.HorizontalAlignment = report.ReportSmallTitle.GetTitleItems()[1].Alignment;
                    cell2.Border = 0;
                    ChapterTitleTable.AddCell(cell2);
                }
                if (report.ReportSmallTitle.GetTitleItems()[2].IsPrint)
                {
                    PdfPCell cell3 = new PdfPCell(new iTextSharp.text.Phrase(context.GetRowMap()[report.ReportSmallTitle.GetTitleItems()[2].Content], FontReportSmallTitle));
                    cell3.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell3.HorizontalAlignment = report.ReportSmallTitle.GetTitleItems()[2].Alignment;
                    cell3.Border = 0;
                    ChapterTitleTable.AddCell(cell3);
                }
                ChapterTitlePhrase.Add(ChapterTitleTable);
                // The top title goes into the section before the report table, so it appears above
                // it.
                section.Add(ChapterTitlePhrase);
            }
            #endregion

            // Every later loop walks the same IsPrint-filtered column list, so position h or
            // Column here always means the same printed column.
            float[] width = report.ReportTableHeader.GetColumns().Where(p => p.IsPrint).Select(p => p.Width).ToArray();
            // ReportTable has one column per printed column. Every row added later must fill
            // exactly that many positions, counting spans, or the rows do not line up. If no
            // column is printed, the FirstOrDefault below returns null and reading Title throws.
            PdfPTable ReportTable = writer.CreateTable(width);
            // The header row count comes from the first printed column only. Every other printed
            // column's Title and TitleAlignment must split into at least that many parts, or k[i]
            // and l[i] throw.
            string title = report.ReportTableHeader.GetColumns().FirstOrDefault(p => p.IsPrint).Title;
            // total is the title length with all separators removed.
            int total = title.Replace(NativeCryptoHelper.DecryptPayloadText(19344), "").Length;
            // The removed length divided by 2 counts the separators, since each separator is taken
            // as two characters long. One more than that gives the header row count. Example: a
            // 20-character title that shrinks to 16 has 2 separators and 3 header rows.
            int rows = (title.Length - total) / 2 + 1;
            // The nested header table added further down is one row of ReportTable, so it repeats
            // on each page as a single header row.
            ReportTable.HeaderRows = 1; //表头行数
            // With page numbering alone, the event is attached but HeaderRows stays at 1 and no
            // footer row is configured.
            if ((report.ReportTableSubTotal.IsPrint || report.ReportPageNum.IsPrint))
            {
                List<int> pos = new List<int>();
                // DataColumn holds 1-based column numbers, which are turned into 0-based positions
                // for the table event. Every non-empty part must parse as an integer, or
                // Convert.ToInt32 throws.
                List<string> sumcolumn = Regex.Split(report.ReportTableSubTotal.DataColumn, NativeCryptoHelper.DecryptPayloadText(19344)).ToList();
                sumcolumn.ForEach(p => { if (!string.IsNullOrEmpty(p)) pos.Add(Convert.ToInt32(p) - 1); });
                // The same event object serves both page numbering and running subtotals, so it is
                // attached whenever either one is printed.
                SummaryTableEvent pdfptableeventchange = new SummaryTableEvent(ReportTable, writer);
                if (report.ReportPageNum.IsPrint)
                {
                    // The page text is placed at the configured x and y coordinates, with Content
                    // as its text and its own font size.
                    pdfptableeventchange.SetTextPosition(report.ReportPageNum.PageInfo_x, report.ReportPageNum.PageInfo_y, report.ReportPageNum.Content, report.ReportPageNum.FontSize);
                }
                if (report.ReportTableSubTotal.IsPrint)
                {
                    // The event receives the row-map keys in Data and the 0-based positions in
                    // pos. For example, DataColumn entries 3 and 5 give pos values 2 and 4.
                    pdfptableeventchange.SetSumByMethod(1, report.ReportTableSubTotal.Data, pos.ToArray());
                    pdfptableeventchange.SetAfterXJRows(0, true);
                    // In iText, FooterRows are counted inside HeaderRows. With 2 and 1, row 0 (the
                    // header) repeats at the top of each page, and row 1 (the subtotal row written
                    // just below) is drawn at the bottom of each page.
                    ReportTable.HeaderRows = 2;
                    ReportTable.FooterRows = 1;
                    // The repeated subtotal footer is left off the last page, because the subtotal
                    // row written after the data ends the table there.
                    ReportTable.SkipLastFooter = true;
                }
                // Setting TableEvent makes iText call the event each time part of the table is
                // drawn, so page text and subtotals are produced page by page.
                ReportTable.TableEvent = pdfptableeventchange;
            }



            // r holds the header text grid [header row, printed column] and sp holds the matching
            // alignment grid. Cells are blanked as they are consumed, so a spanned cell is emitted
            // only once.
            string[,] r = new string[rows, width.Length];
            string[,] sp = new string[rows, width.Length];
            // h counts printed columns. It is advanced once per printed column, so it ends equal
            // to width.Length.
            int h = 0;
            foreach (var item in report.ReportTableHeader.GetColumns().Where(p => p.IsPrint))
            {
                // Parts beyond the row count are ignored. A column whose title has more parts than
                // the first printed column therefore loses its extra lower header lines.
                string[] k = Regex.Split(item.Title, NativeCryptoHelper.DecryptPayloadText(19344));
                string[] l = Regex.Split(item.TitleAlignment, NativeCryptoHelper.DecryptPayloadText(19344));
                for (int i = 0; i < rows; i++)
                {
                    r[i, h] = k[i];
                    sp[i, h] = l[i];
                }
                h++;
            }


            // The header is built as its own table and placed in a single cell of ReportTable, so
            // row and column spans inside it cannot clash with the data rows.
            PdfPTable tt = writer.CreateTable(width);

            #region 标题
            // Cells are visited row by row and left to right, which is the order iText fills table
            // positions. Each emitted cell's span reserves the positions it covers, and blanking
            // those positions in r keeps the emitted cells matching the grid.
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < width.Length; j++)
                {
                    // An empty entry was either blank in the configuration or already absorbed by
                    // an earlier span.
                    if (string.IsNullOrEmpty(r[i, j]))
                    {
                        continue;
                    }
                    // A horizontal span is checked first, so a block of equal texts that spans
                    // both ways is emitted as a row span only.
                    int r1 = CountHorizontalSpan(r, i, j);
                    // r1 is 1 when the right neighbour differs or j is the last column. The cell
                    // then goes to the vertical check instead.
                    if (r1 != 1)
                    {
                        // A title with this prefix is looked up in the row map. The prefix is
                        // taken to be five characters long, as Substring(5) shows.
                        if (r[i, j].StartsWithEx(NativeCryptoHelper.DecryptPayloadText(19310)))
                        {
                            String s1 = r[i, j].Substring(5);
                            // The two numbers after the text are row span and column span, here 1
                            // and r1. The alignment comes from the matching TitleAlignment part
                            // and must parse as an integer.
                            writer.AddTableCell(tt, context.GetRowMap()[s1], 1, r1, Convert.ToInt32(sp[i, j]), 5, FontReportTableHeader, null);
                        }
                        else
                        {
                            writer.AddTableCell(tt, r[i, j], 1, r1, Convert.ToInt32(sp[i, j]), 5, FontReportTableHeader, null);
                        }
                        // Blanking the absorbed cells to the right keeps later j iterations from
                        // emitting them again.
                        for (int p1 = j; p1 < j + r1; p1++)
                        {
                            r[i, p1] = "";
                        }
                    }
                    else
                    {
                        // Equal text in the rows below becomes a row span. Example: a 3-row header
                        // whose first column reads A, A, A gives one cell spanning 3 rows.
                        int r2 = CountVerticalSpan(r, i, j);
                        // A vertical run of 1 still ends up here and emits a plain single cell.
                        if (r[i, j].StartsWithEx(NativeCryptoHelper.DecryptPayloadText(19310)))
                        {
                            string s1 = r[i, j].Substring(5);
                            writer.AddTableCell(tt, context.GetRowMap()[s1], r2, 1, Convert.ToInt32(sp[i, j]), 5, FontReportTableHeader, null);
                        }
                        else
                        {
                            writer.AddTableCell(tt, r[i, j], r2, 1, Convert.ToInt32(sp[i, j]), 5, FontReportTableHeader, null);
                        }
                        // Blanking downward keeps the later rows from emitting the absorbed cells
                        // again.
                        for (int p1 = i; p1 < i + r2; p1++)
                        {
                            // Blanking also clears row i itself. A column span of one never needs
                            // the horizontal blanking above.
                            r[p1, j] = "";
                        }

                    }
                }
            }

            // The whole header table spans all printed columns as one row of ReportTable. It must
            // be added before any other row so that HeaderRows counts it.
            writer.AddElementCell(ReportTable, tt, 1, width.Length);
            #endregion

            //标题小计
            if (report.ReportTableSubTotal.IsPrint)
            {
                // i counts printed columns from 0. Each printed column yields at most one call, so
                // the row fills correctly only when ColumnIndex + ColumnSpan - 1 does not exceed
                // the number of printed columns.
                int i = 0;
                foreach (var item in report.ReportTableHeader.GetColumns().Where(p => p.IsPrint))
                {
                    // ColumnIndex is 1-based. Example: ColumnIndex 2, ColumnSpan 3 over 6 columns
                    // gives a blank cell at i=0, the label spanning i=1..3, nothing at i=2 and 3
                    // (covered by the span), and placeholder text at i=4 and 5.
                    if (i < report.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        // Cells to the left of the label are empty and use alignment value 1 like
                        // the rest of this row.
                        writer.AddTableCell(ReportTable, "", 1, 1, 1, 5, FontReportTableSubTotal, null);
                    }
                    else
                        if (i == report.ReportTableSubTotal.ColumnIndex - 1)
                        {
                            writer.AddTableCell(ReportTable, report.ReportTableSubTotal.Content, 1, report.ReportTableSubTotal.ColumnSpan, 1, 5, FontReportTableSubTotal, null);
                        }
                        else
                            if (i > report.ReportTableSubTotal.ColumnIndex + report.ReportTableSubTotal.ColumnSpan - 2)
                            {
                                // Every column after the label span gets the same fixed text,
                                // whether or not that column appears in DataColumn.
                                writer.AddTableCell(ReportTable, NativeCryptoHelper.DecryptPayloadText(13102), 1, 1, 1, 5, FontReportTableSubTotal, null);
                            }
                    // i advances on every printed column, including those covered by the label
                    // span, so positions stay aligned with the header.
                    i++;
                }
            }

            #region 表内容
            // The grid holds one GridCell per data row and printed column. IsPrint set to true
            // here means the cell is already covered by an earlier merged cell and must be
            // skipped.
            var table = new List<GridCell>();

            // Row and Column are 0-based grid indices. They are reset before the rendering pass so
            // that it numbers cells exactly as the grid was built.
            int Row = 0;
            //生成数据table
            foreach (var d in context.GetRowMaps())
            {
                int Column = 0;
                foreach (var d1 in report.ReportTableHeader.GetColumns().Where(p => p.IsPrint))
                {
                    var tabled = new GridCell();
                    // Each printed column's Data key is looked up in each row map, so every row
                    // map must contain the key of every printed column.
                    tabled.Data = d[d1.Data];
                    tabled.Row = Row;
                    tabled.Column = Column;
                    tabled.IsPrint = false;
                    table.Add(tabled);
                    Column++;
                }
                Row++;
            }

            // The rendering pass walks the row maps in the same order as the grid pass, so Row
            // matches GridCell.Row again.
            Row = 0;
            // Values listed here, plus any names from the context, may be merged across a row when
            // the header allows merging.
            List<string> mdata = Regex.Split(report.ReportTableHeader.MergeContent, NativeCryptoHelper.DecryptPayloadText(19344)).ToList();

            // Names from the context extend the merge list. An empty MergeContent still adds one
            // empty string, so empty cell values also count as candidates for a row merge.
            if (context.GetNameList() != null)
            {
                mdata.AddRange(context.GetNameList());
            }

            // When a count map is present, its keys decide which values merge across a row, and
            // mdata is not used.
            if (context.GetCountMap() != null)
            {
                // Only the keys of the count map are used to choose merge values. Its values are
                // read below for the merged cell.
                foreach (var d in context.GetRowMaps())
                {
                    int Column = 0;
                    foreach (var d1 in report.ReportTableHeader.GetColumns().Where(p => p.IsPrint))
                    {
                        // The cell is already covered by a horizontal or vertical merge from an
                        // earlier cell.
                        if (table.Any(o => o.Row == Row && o.Column == Column && o.IsPrint))
                        {
                            Column++;
                            continue;
                        }

                        // Horizontal merge takes the current cell plus the run of equal values
                        // directly to its right. The run stops at the first different value.
                        if (report.ReportTableHeader.IsMerge && context.GetCountMap().Keys.Contains(d[d1.Data]))
                        {
                            int i1 = 1;
                            // The grid was filled row by row and left to right, so this Where
                            // yields the cells to the right in ascending column order, and the
                            // first mismatch can end the run. Example: values X, X, X, Y starting
                            // here give i1 = 3.
                            foreach (var t in table.Where(o => o.Row == Row && o.Column > Column))
                            {
                                if (t.Data == d[d1.Data])
                                {
                                    i1++;
                                    // Marking the absorbed cells makes the skip check above pass
                                    // over them when the loop reaches their columns.
                                    t.IsPrint = true;
                                }
                                else
                                {
                                    break;
                                }
                            }

                            // With no matching neighbour, the cell is not emitted here and falls
                            // through to the vertical check.
                            if (i1 != 1)
                            {
                                // realspan is passed in the position the other calls use for
                                // alignment. The key was checked just above, so TryGetValue finds
                                // it.
                                int realspan = 1;
                                context.GetCountMap().TryGetValue(d[d1.Data], out realspan);
                                writer.AddEncodedTableCell(ReportTable, d[d1.Data], 1, i1, realspan, 5, FontReportTableContent, NativeCryptoHelper.DecryptPayloadText(19394), null);
                                Column++;
                                continue;
                            }
                        }

                        // Vertical merge takes the run of equal values directly below in the same
                        // column, and marks those cells so their rows skip them.
                        // An empty value in a merge column is not merged; it gets a plain cell.
                        if (d1.IsMerge && !String.IsNullOrEmpty(d[d1.Data]))
                        {
                            int i1 = 1;
                            // Cells below in the same column come in ascending row order. Example:
                            // a merge column reading P, P, Q over three rows gives i1 = 2 at row
                            // 0, and row 1 then skips its cell.
                            foreach (var t in table.Where(o => o.Column == Column && o.Row > Row))
                            {
                                if (t.Data == d[d1.Data])
                                {
                                    i1++;
                                    t.IsPrint = true;
                                }
                                else
                                {
                                    break;
                                }
                            }

                            if (i1 != 1)
                            {
                                // The cell spans i1 rows and one column. iText reserves the
                                // positions below it, which are the cells just marked, so the
                                // later rows add one cell fewer in this column.
                                writer.AddEncodedTableCell(ReportTable, d[d1.Data], i1, 1, Convert.ToInt32(d1.DataAlignment), 5, FontReportTableContent, NativeCryptoHelper.DecryptPayloadText(19394), null);
                                Column++;
                                continue;
                            }
                        }
                        // Unmerged cells use the column's own DataAlignment, which must parse as
                        // an integer.
                        writer.AddEncodedTableCell(ReportTable, d[d1.Data], 1, 1, Convert.ToInt32(d1.DataAlignment), 5, FontReportTableContent, NativeCryptoHelper.DecryptPayloadText(19394), null);
                        Column++;
                    }
                    // Row advances once per row map, whether or not any of its cells were skipped.
                    Row++;
                }
            }
            else
            {
                //各表内容
                foreach (var d in context.GetRowMaps())
                {
                    int Column = 0;
                    foreach (var d1 in report.ReportTableHeader.GetColumns().Where(p => p.IsPrint))
                    {
                        if (table.Any(o => o.Row == Row && o.Column == Column && o.IsPrint))
                        {
                            Column++;
                            continue;
                        }

                        // Same rules as the count-map branch. Here the merge list decides which
                        // values merge, and MergeAlignment aligns the merged cell.
                        if (report.ReportTableHeader.IsMerge && mdata.Contains(d[d1.Data]))
                        {
                            int i1 = 1;
                            foreach (var t in table.Where(o => o.Row == Row && o.Column > Column))
                            {
                                if (t.Data == d[d1.Data])
                                {
                                    i1++;
                                    t.IsPrint = true;
                                }
                                else
                                {
                                    break;
                                }
                            }


                            if (i1 != 1)
                            {
                                writer.AddEncodedTableCell(ReportTable, d[d1.Data], 1, i1, Convert.ToInt32(report.ReportTableHeader.MergeAlignment), 5, FontReportTableContent, NativeCryptoHelper.DecryptPayloadText(19394), null);
                                Column++;
                                continue;
                            }
                        }

                        // Vertical merging works the same here as in the count-map branch.
                        if (d1.IsMerge && !String.IsNullOrEmpty(d[d1.Data]))
                        {
                            int i1 = 1;
                            foreach (var t in table.Where(o => o.Column == Column && o.Row > Row))
                            {
                                if (t.Data == d[d1.Data])
                                {
                                    i1++;
                                    t.IsPrint = true;
                                }
                                else
                                {
                                    break;
                                }
                            }

                            if (i1 != 1)
                            {
                                writer.AddEncodedTableCell(ReportTable, d[d1.Data], i1, 1, Convert.ToInt32(d1.DataAlignment), 5, FontReportTableContent, NativeCryptoHelper.DecryptPayloadText(19394), null);
                                Column++;
                                continue;
                            }
                        }
                        // Every unmerged cell passes through here, so DataAlignment must parse as
                        // an integer for every printed column that has such cells.
                        writer.AddEncodedTableCell(ReportTable, d[d1.Data], 1, 1, Convert.ToInt32(d1.DataAlignment), 5, FontReportTableContent, NativeCryptoHelper.DecryptPayloadText(19394), null);
                        Column++;
                    }
                    Row++;
                }
            }
            #endregion


            #region 小计
            // The closing subtotal row after the data follows the same column layout as the footer
            // row above.
            if (report.ReportTableSubTotal.IsPrint)
            {
                // The label and the trailing cells in this row use AddTableCell, while
                // AddChapterTable uses AddEncodedTableCell for them.
                int i = 0;
                foreach (var item in report.ReportTableHeader.GetColumns().Where(p => p.IsPrint))
                {
                    if (i < report.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        writer.AddTableCell(ReportTable, "", 1, 1, 1, 5, FontReportTableSubTotal, null);
                    }
                    else
                        if (i == report.ReportTableSubTotal.ColumnIndex - 1)
                        {
                            writer.AddTableCell(ReportTable, report.ReportTableSubTotal.Content, 1, report.ReportTableSubTotal.ColumnSpan, 1, 5, FontReportTableSubTotal, null);
                        }
                        else
                            if (i > report.ReportTableSubTotal.ColumnIndex + report.ReportTableSubTotal.ColumnSpan - 2)
                            {
                                writer.AddTableCell(ReportTable, NativeCryptoHelper.DecryptPayloadText(13102), 1, 1, 1, 5, FontReportTableSubTotal, null);
                            }
                    i++;
                }
            }
            #endregion

            //表格页脚
            {
                // The grand-total row uses the same ColumnIndex and ColumnSpan layout as the
                // subtotal row.
                if (report.ReportTableSum.IsPrint)
                {
                    // i again counts printed columns from 0, so the row layout matches the header
                    // columns.
                    int i = 0;
                    // Data and DataColumn are parallel lists. The n-th entry of DataColumn is a
                    // 1-based column number whose value is the row-map key at the n-th entry of
                    // Data.
                    List<string> ssmdata = Regex.Split(report.ReportTableSum.Data, NativeCryptoHelper.DecryptPayloadText(19344)).ToList();
                    List<string> ssmcolumn = Regex.Split(report.ReportTableSum.DataColumn, NativeCryptoHelper.DecryptPayloadText(19344)).ToList();
                    foreach (var item in report.ReportTableHeader.GetColumns().Where(p => p.IsPrint))
                    {
                        if (i < report.ReportTableSum.ColumnIndex - 1)
                        {
                            writer.AddTableCell(ReportTable, "", 1, 1, 1, 5, FontReportTableSum, null);
                        }
                        else
                            if (i == report.ReportTableSum.ColumnIndex - 1)
                            {
                                // When ContentData is set, the label is Content followed by the
                                // row-map value for that key.
                                if (!String.IsNullOrEmpty(report.ReportTableSum.ContentData))
                                {
                                    // ContentData must be a key in the row map, and its value is
                                    // appended directly after Content with nothing added between
                                    // them.
                                    writer.AddEncodedTableCell(ReportTable, report.ReportTableSum.Content + context.GetRowMap()[report.ReportTableSum.ContentData], 1, report.ReportTableSum.ColumnSpan, 1, 5, FontReportTableSum, NativeCryptoHelper.DecryptPayloadText(19394), null);
                                }
                                else
                                {
                                    writer.AddEncodedTableCell(ReportTable, report.ReportTableSum.Content, 1, report.ReportTableSum.ColumnSpan, 1, 5, FontReportTableSum, NativeCryptoHelper.DecryptPayloadText(19394), null);
                                }
                            }
                            else
                                if (i > report.ReportTableSum.ColumnIndex + report.ReportTableSum.ColumnSpan - 2)
                                {
                                    // i + 1 turns the 0-based position back into the 1-based
                                    // numbers stored in DataColumn. Example: DataColumn entries 5
                                    // and 7 put the first and second Data values under columns 5
                                    // and 7, and other columns stay blank.
                                    int num = ssmcolumn.IndexOf((i + 1).ToString());
                                    // A column not listed in DataColumn gets an empty cell.
                                    // ssmdata[num] requires Data to have at least as many entries
                                    // as DataColumn up to that position.
                                    if (num == -1)
                                    {
                                        writer.AddTableCell(ReportTable, "", 1, 1, 1, 5, FontReportTableSum, null);
                                    }
                                    else
                                    {
                                        // Total values use the column's own DataAlignment, while
                                        // the label uses alignment value 1.
                                        writer.AddEncodedTableCell(ReportTable, context.GetRowMap()[ssmdata[num]], 1, 1, Convert.ToInt32(item.DataAlignment), 5, FontReportTableSum, NativeCryptoHelper.DecryptPayloadText(19394), null);
                                    }
                                }
                        i++;
                    }
                }
            }

            // The table is complete only after all rows are added. The title row below goes after
            // it in the section.
            writer.AddElementToSection(ReportTable, section);

            #region ReportSmallTitle
            // The bottom title row follows the same rules as the top one, using items 3 to 5. It
            // is added after the table, so it comes after it in the section.
            if (report.ReportSmallTitle.GetTitleItems()[3].IsPrint || report.ReportSmallTitle.GetTitleItems()[4].IsPrint || report.ReportSmallTitle.GetTitleItems()[5].IsPrint)
            {
                List<float> fh = new List<float>();
                if (report.ReportSmallTitle.GetTitleItems()[3].IsPrint)
                {
                    fh.Add(report.ReportSmallTitle.GetTitleItems()[3].Width);
                }
                if (report.ReportSmallTitle.GetTitleItems()[4].IsPrint)
                {
                    fh.Add(report.ReportSmallTitle.GetTitleItems()[4].Width);
                }
                if (report.ReportSmallTitle.GetTitleItems()[5].IsPrint)
                {
                    fh.Add(report.ReportSmallTitle.GetTitleItems()[5].Width);
                }

                iTextSharp.text.Phrase ChapterTitlePhrase = new iTextSharp.text.Phrase();
                PdfPTable ChapterTitleTable = writer.CreateTable(fh.ToArray());
                if (report.ReportSmallTitle.GetTitleItems()[3].IsPrint)
                {
                    // Content is a row-map key here too, so each printed item's key must exist in
                    // the row map.
                    PdfPCell cell1 = new PdfPCell(new iTextSharp.text.Phrase(context.GetRowMap()[report.ReportSmallTitle.GetTitleItems()[3].Content], FontReportSmallTitle));
                    cell1.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell1.HorizontalAlignment = report.ReportSmallTitle.GetTitleItems()[3].Alignment;
                    cell1.Border = 0;
                    ChapterTitleTable.AddCell(cell1);

                }
                if (report.ReportSmallTitle.GetTitleItems()[4].IsPrint)
                {
                    PdfPCell cell2 = new PdfPCell(new iTextSharp.text.Phrase(context.GetRowMap()[report.ReportSmallTitle.GetTitleItems()[4].Content], FontReportSmallTitle));
                    cell2.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell2.HorizontalAlignment = report.ReportSmallTitle.GetTitleItems()[4].Alignment;
                    cell2.Border = 0;
                    ChapterTitleTable.AddCell(cell2);
                }
                if (report.ReportSmallTitle.GetTitleItems()[5].IsPrint)
                {
                    PdfPCell cell3 = new PdfPCell(new iTextSharp.text.Phrase(context.GetRowMap()[report.ReportSmallTitle.GetTitleItems()[5].Content], FontReportSmallTitle));
                    cell3.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell3.HorizontalAlignment = report.ReportSmallTitle.GetTitleItems()[5].Alignment;
                    cell3.Border = 0;
                    ChapterTitleTable.AddCell(cell3);
                }
                ChapterTitlePhrase.Add(ChapterTitleTable);
                // Nothing is added to the section after this row.
                section.Add(ChapterTitlePhrase);
            }
            #endregion
        }

        /// <summary>
        /// Same layout as AddSectionTable, but the result goes into a chapter, and the closing
        /// subtotal row uses encoded cells.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddChapterTable(ReportEntry report, PdfReportWriter writer, TableContext context, iTextSharp.text.Chapter chapter)
        {
            // Fonts are resolved exactly as in AddSectionTable, one per configuration block.
            iTextSharp.text.Font FontReportSmallTitle = writer.GetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            iTextSharp.text.Font FontReportTableHeader = writer.GetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font FontReportTableContent = writer.GetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            iTextSharp.text.Font FontReportTableSubTotal = writer.GetFont(report.ReportTableSubTotal.Font, report.ReportTableSubTotal.FontSize, report.ReportTableSubTotal.FontStyle, report.ReportTableSubTotal.FontColor);
            iTextSharp.text.Font FontReportTableSum = writer.GetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
            #region ReportSmallTitle
            if (report.ReportSmallTitle.GetTitleItems()[0].IsPrint || report.ReportSmallTitle.GetTitleItems()[1].IsPrint || report.ReportSmallTitle.GetTitleItems()[2].IsPrint)
            {
                List<float> fh = new List<float>();
                if (report.ReportSmallTitle.GetTitleItems()[0].IsPrint)
                {
                    fh.Add(report.ReportSmallTitle.GetTitleItems()[0].Width);
                }
                if (report.ReportSmallTitle.GetTitleItems()[1].IsPrint)
                {
                    fh.Add(report.ReportSmallTitle.GetTitleItems()[1].Width);
                }
                if (report.ReportSmallTitle.GetTitleItems()[2].IsPrint)
                {
                    fh.Add(report.ReportSmallTitle.GetTitleItems()[2].Width);
                }

                iTextSharp.text.Phrase ChapterTitlePhrase = new iTextSharp.text.Phrase();
                PdfPTable ChapterTitleTable = writer.CreateTable(fh.ToArray());
                if (report.ReportSmallTitle.GetTitleItems()[0].IsPrint)
                {
                    PdfPCell cell1 = new PdfPCell(new iTextSharp.text.Phrase(context.GetRowMap()[report.ReportSmallTitle.GetTitleItems()[0].Content], FontReportSmallTitle));
                    cell1.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell1.HorizontalAlignment = report.ReportSmallTitle.GetTitleItems()[0].Alignment;
                    cell1.Border = 0;
                    ChapterTitleTable.AddCell(cell1);

                }
                if (report.ReportSmallTitle.GetTitleItems()[1].IsPrint)
                {
                    PdfPCell cell2 = new PdfPCell(new iTextSharp.text.Phrase(context.GetRowMap()[report.ReportSmallTitle.GetTitleItems()[1].Content], FontReportSmallTitle));
                    cell2.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell2.HorizontalAlignment = report.ReportSmallTitle.GetTitleItems()[1].Alignment;
                    cell2.Border = 0;
                    ChapterTitleTable.AddCell(cell2);
                }
                if (report.ReportSmallTitle.GetTitleItems()[2].IsPrint)
                {
                    PdfPCell cell3 = new PdfPCell(new iTextSharp.text.Phrase(context.GetRowMap()[report.ReportSmallTitle.GetTitleItems()[2].Content], FontReportSmallTitle));
                    cell3.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell3.HorizontalAlignment = report.ReportSmallTitle.GetTitleItems()[2].Alignment;
                    cell3.Border = 0;
                    ChapterTitleTable.AddCell(cell3);
                }
                ChapterTitlePhrase.Add(ChapterTitleTable);
                // The top title is added to the chapter, before the report table.
                chapter.Add(ChapterTitlePhrase);
            }
            #endregion

            // As in AddSectionTable, width is empty when no column is printed, and the
            // FirstOrDefault below then yields null, so reading Title throws.
            float[] width = report.ReportTableHeader.GetColumns().Where(p => p.IsPrint).Select(p => p.Width).ToArray();
            PdfPTable ReportTable = writer.CreateTable(width);
            string title = report.ReportTableHeader.GetColumns().FirstOrDefault(p => p.IsPrint).Title;
            int total = title.Replace(NativeCryptoHelper.DecryptPayloadText(19344), "").Length;
            // Worked example: an 11-character title with one separator gives total 9, and (11 - 9)
            // / 2 + 1 = 2 header rows.
            int rows = (title.Length - total) / 2 + 1;
            ReportTable.HeaderRows = 1; //表头行数
            // The event setup matches AddSectionTable. The event is bound to this table and this
            // writer.
            if ((report.ReportTableSubTotal.IsPrint || report.ReportPageNum.IsPrint))
            {
                List<int> pos = new List<int>();
                List<string> sumcolumn = Regex.Split(report.ReportTableSubTotal.DataColumn, NativeCryptoHelper.DecryptPayloadText(19344)).ToList();
                sumcolumn.ForEach(p => { if (!string.IsNullOrEmpty(p)) pos.Add(Convert.ToInt32(p) - 1); });
                SummaryTableEvent pdfptableeventchange = new SummaryTableEvent(ReportTable, writer);
                if (report.ReportPageNum.IsPrint)
                {
                    pdfptableeventchange.SetTextPosition(report.ReportPageNum.PageInfo_x, report.ReportPageNum.PageInfo_y, report.ReportPageNum.Content, report.ReportPageNum.FontSize);
                }
                if (report.ReportTableSubTotal.IsPrint)
                {
                    pdfptableeventchange.SetSumByMethod(1, report.ReportTableSubTotal.Data, pos.ToArray());
                    pdfptableeventchange.SetAfterXJRows(0, true);
                    // HeaderRows 2 with FooterRows 1 repeats the header table on every page and
                    // draws the subtotal row at each page bottom, except on the last page.
                    ReportTable.HeaderRows = 2;
                    ReportTable.FooterRows = 1;
                    ReportTable.SkipLastFooter = true;
                }
                ReportTable.TableEvent = pdfptableeventchange;
            }



            // r and sp hold one entry per header row and printed column. Cells are blanked as
            // their spans are emitted.
            string[,] r = new string[rows, width.Length];
            string[,] sp = new string[rows, width.Length];
            int h = 0;
            foreach (var item in report.ReportTableHeader.GetColumns().Where(p => p.IsPrint))
            {
                string[] k = Regex.Split(item.Title, NativeCryptoHelper.DecryptPayloadText(19344));
                string[] l = Regex.Split(item.TitleAlignment, NativeCryptoHelper.DecryptPayloadText(19344));
                for (int i = 0; i < rows; i++)
                {
                    r[i, h] = k[i];
                    sp[i, h] = l[i];
                }
                h++;
            }


            // tt has the same column widths as ReportTable, so the nested header lines up with the
            // data columns.
            PdfPTable tt = writer.CreateTable(width);

            #region 标题
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < width.Length; j++)
                {
                    if (string.IsNullOrEmpty(r[i, j]))
                    {
                        continue;
                    }
                    // The horizontal run is checked first, as in AddSectionTable, so a block of
                    // equal texts becomes a column span.
                    int r1 = CountHorizontalSpan(r, i, j);
                    if (r1 != 1)
                    {
                        if (r[i, j].StartsWithEx(NativeCryptoHelper.DecryptPayloadText(19310)))
                        {
                            String s1 = r[i, j].Substring(5);
                            writer.AddTableCell(tt, context.GetRowMap()[s1], 1, r1, Convert.ToInt32(sp[i, j]), 5, FontReportTableHeader, null);
                        }
                        else
                        {
                            writer.AddTableCell(tt, r[i, j], 1, r1, Convert.ToInt32(sp[i, j]), 5, FontReportTableHeader, null);
                        }
                        for (int p1 = j; p1 < j + r1; p1++)
                        {
                            r[i, p1] = "";
                        }
                    }
                    else
                    {
                        int r2 = CountVerticalSpan(r, i, j);
                        if (r[i, j].StartsWithEx(NativeCryptoHelper.DecryptPayloadText(19310)))
                        {
                            string s1 = r[i, j].Substring(5);
                            writer.AddTableCell(tt, context.GetRowMap()[s1], r2, 1, Convert.ToInt32(sp[i, j]), 5, FontReportTableHeader, null);
                        }
                        else
                        {
                            writer.AddTableCell(tt, r[i, j], r2, 1, Convert.ToInt32(sp[i, j]), 5, FontReportTableHeader, null);
                        }
                        for (int p1 = i; p1 < i + r2; p1++)
                        {
                            r[p1, j] = "";
                        }

                    }
                }
            }

            // The header table fills one row of ReportTable across all printed columns. It is
            // added before the subtotal footer row so that the header-row count covers it.
            writer.AddElementCell(ReportTable, tt, 1, width.Length);
            #endregion

            //标题小计
            if (report.ReportTableSubTotal.IsPrint)
            {
                // This subtotal row is the repeating footer. It must come right after the header
                // table, because it is the second row counted in HeaderRows.
                int i = 0;
                foreach (var item in report.ReportTableHeader.GetColumns().Where(p => p.IsPrint))
                {
                    if (i < report.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        writer.AddTableCell(ReportTable, "", 1, 1, 1, 5, FontReportTableSubTotal, null);
                    }
                    else
                        if (i == report.ReportTableSubTotal.ColumnIndex - 1)
                        {
                            writer.AddTableCell(ReportTable, report.ReportTableSubTotal.Content, 1, report.ReportTableSubTotal.ColumnSpan, 1, 5, FontReportTableSubTotal, null);
                        }
                        else
                            if (i > report.ReportTableSubTotal.ColumnIndex + report.ReportTableSubTotal.ColumnSpan - 2)
                            {
                                writer.AddTableCell(ReportTable, NativeCryptoHelper.DecryptPayloadText(13102), 1, 1, 1, 5, FontReportTableSubTotal, null);
                            }
                    i++;
                }
            }

            #region 表内容
            // The GridCell list has one entry per data row and printed column. IsPrint marks cells
            // already absorbed by a merge.
            var table = new List<GridCell>();

            int Row = 0;
            //生成数据table
            foreach (var d in context.GetRowMaps())
            {
                int Column = 0;
                foreach (var d1 in report.ReportTableHeader.GetColumns().Where(p => p.IsPrint))
                {
                    var tabled = new GridCell();
                    tabled.Data = d[d1.Data];
                    tabled.Row = Row;
                    tabled.Column = Column;
                    tabled.IsPrint = false;
                    table.Add(tabled);
                    Column++;
                }
                Row++;
            }

            Row = 0;
            // The merge list has the configured MergeContent values plus any names from the
            // context. It is used only when there is no count map.
            List<string> mdata = Regex.Split(report.ReportTableHeader.MergeContent, NativeCryptoHelper.DecryptPayloadText(19344)).ToList();

            if (context.GetNameList() != null)
            {
                mdata.AddRange(context.GetNameList());
            }

            // When a count map is present, its keys choose which values merge across a row.
            if (context.GetCountMap() != null)
            {
                foreach (var d in context.GetRowMaps())
                {
                    int Column = 0;
                    foreach (var d1 in report.ReportTableHeader.GetColumns().Where(p => p.IsPrint))
                    {
                        if (table.Any(o => o.Row == Row && o.Column == Column && o.IsPrint))
                        {
                            Column++;
                            continue;
                        }

                        // The count value for the key is passed in the slot the other calls use
                        // for alignment.
                        if (report.ReportTableHeader.IsMerge && context.GetCountMap().Keys.Contains(d[d1.Data]))
                        {
                            int i1 = 1;
                            foreach (var t in table.Where(o => o.Row == Row && o.Column > Column))
                            {
                                if (t.Data == d[d1.Data])
                                {
                                    i1++;
                                    t.IsPrint = true;
                                }
                                else
                                {
                                    break;
                                }
                            }

                            if (i1 != 1)
                            {
                                int realspan = 1;
                                // The key was checked just above, so TryGetValue finds it and
                                // overwrites the initial 1.
                                context.GetCountMap().TryGetValue(d[d1.Data], out realspan);
                                writer.AddEncodedTableCell(ReportTable, d[d1.Data], 1, i1, realspan, 5, FontReportTableContent, NativeCryptoHelper.DecryptPayloadText(19394), null);
                                Column++;
                                continue;
                            }
                        }

                        if (d1.IsMerge && !String.IsNullOrEmpty(d[d1.Data]))
                        {
                            int i1 = 1;
                            foreach (var t in table.Where(o => o.Column == Column && o.Row > Row))
                            {
                                if (t.Data == d[d1.Data])
                                {
                                    i1++;
                                    t.IsPrint = true;
                                }
                                else
                                {
                                    break;
                                }
                            }

                            if (i1 != 1)
                            {
                                writer.AddEncodedTableCell(ReportTable, d[d1.Data], i1, 1, Convert.ToInt32(d1.DataAlignment), 5, FontReportTableContent, NativeCryptoHelper.DecryptPayloadText(19394), null);
                                Column++;
                                continue;
                            }
                        }
                        // An unmerged cell takes its column's DataAlignment, which must parse as
                        // an integer.
                        writer.AddEncodedTableCell(ReportTable, d[d1.Data], 1, 1, Convert.ToInt32(d1.DataAlignment), 5, FontReportTableContent, NativeCryptoHelper.DecryptPayloadText(19394), null);
                        Column++;
                    }
                    Row++;
                }
            }
            else
            {
                //各表内容
                foreach (var d in context.GetRowMaps())
                {
                    int Column = 0;
                    foreach (var d1 in report.ReportTableHeader.GetColumns().Where(p => p.IsPrint))
                    {
                        if (table.Any(o => o.Row == Row && o.Column == Column && o.IsPrint))
                        {
                            Column++;
                            continue;
                        }

                        // The merge list decides row merges here, and MergeAlignment aligns a
                        // merged cell.
                        if (report.ReportTableHeader.IsMerge && mdata.Contains(d[d1.Data]))
                        {
                            int i1 = 1;
                            foreach (var t in table.Where(o => o.Row == Row && o.Column > Column))
                            {
                                if (t.Data == d[d1.Data])
                                {
                                    i1++;
                                    t.IsPrint = true;
                                }
                                else
                                {
                                    break;
                                }
                            }


                            if (i1 != 1)
                            {
                                writer.AddEncodedTableCell(ReportTable, d[d1.Data], 1, i1, Convert.ToInt32(report.ReportTableHeader.MergeAlignment), 5, FontReportTableContent, NativeCryptoHelper.DecryptPayloadText(19394), null);
                                Column++;
                                continue;
                            }
                        }

                        if (d1.IsMerge && !String.IsNullOrEmpty(d[d1.Data]))
                        {
                            int i1 = 1;
                            foreach (var t in table.Where(o => o.Column == Column && o.Row > Row))
                            {
                                if (t.Data == d[d1.Data])
                                {
                                    i1++;
                                    t.IsPrint = true;
                                }
                                else
                                {
                                    break;
                                }
                            }

                            if (i1 != 1)
                            {
                                writer.AddEncodedTableCell(ReportTable, d[d1.Data], i1, 1, Convert.ToInt32(d1.DataAlignment), 5, FontReportTableContent, NativeCryptoHelper.DecryptPayloadText(19394), null);
                                Column++;
                                continue;
                            }
                        }
                        writer.AddEncodedTableCell(ReportTable, d[d1.Data], 1, 1, Convert.ToInt32(d1.DataAlignment), 5, FontReportTableContent, NativeCryptoHelper.DecryptPayloadText(19394), null);
                        Column++;
                    }
                    Row++;
                }
            }
            #endregion


            #region 小计
            // The closing subtotal row goes after the last data row. Its label and trailing cells
            // go through AddEncodedTableCell with the same extra argument as the data cells.
            if (report.ReportTableSubTotal.IsPrint)
            {
                int i = 0;
                foreach (var item in report.ReportTableHeader.GetColumns().Where(p => p.IsPrint))
                {
                    if (i < report.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        writer.AddTableCell(ReportTable, "", 1, 1, 1, 5, FontReportTableSubTotal, null);
                    }
                    else
                        if (i == report.ReportTableSubTotal.ColumnIndex - 1)
                        {
                            writer.AddEncodedTableCell(ReportTable, report.ReportTableSubTotal.Content, 1, report.ReportTableSubTotal.ColumnSpan, 1, 5, FontReportTableSubTotal, NativeCryptoHelper.DecryptPayloadText(19394), null);
                        }
                        else
                            if (i > report.ReportTableSubTotal.ColumnIndex + report.ReportTableSubTotal.ColumnSpan - 2)
                            {
                                writer.AddEncodedTableCell(ReportTable, NativeCryptoHelper.DecryptPayloadText(13102), 1, 1, 1, 5, FontReportTableSubTotal, NativeCryptoHelper.DecryptPayloadText(19394), null);
                            }
                    i++;
                }
            }
            #endregion

            //表格页脚
            {
                // The total row shares the ColumnIndex and ColumnSpan layout of the subtotal row.
                if (report.ReportTableSum.IsPrint)
                {
                    int i = 0;
                    List<string> ssmdata = Regex.Split(report.ReportTableSum.Data, NativeCryptoHelper.DecryptPayloadText(19344)).ToList();
                    List<string> ssmcolumn = Regex.Split(report.ReportTableSum.DataColumn, NativeCryptoHelper.DecryptPayloadText(19344)).ToList();
                    foreach (var item in report.ReportTableHeader.GetColumns().Where(p => p.IsPrint))
                    {
                        if (i < report.ReportTableSum.ColumnIndex - 1)
                        {
                            writer.AddTableCell(ReportTable, "", 1, 1, 1, 5, FontReportTableSum, null);
                        }
                        else
                            if (i == report.ReportTableSum.ColumnIndex - 1)
                            {
                                if (!String.IsNullOrEmpty(report.ReportTableSum.ContentData))
                                {
                                    writer.AddEncodedTableCell(ReportTable, report.ReportTableSum.Content + context.GetRowMap()[report.ReportTableSum.ContentData], 1, report.ReportTableSum.ColumnSpan, 1, 5, FontReportTableSum, NativeCryptoHelper.DecryptPayloadText(19394), null);
                                }
                                else
                                {
                                    writer.AddEncodedTableCell(ReportTable, report.ReportTableSum.Content, 1, report.ReportTableSum.ColumnSpan, 1, 5, FontReportTableSum, NativeCryptoHelper.DecryptPayloadText(19394), null);
                                }
                            }
                            else
                                if (i > report.ReportTableSum.ColumnIndex + report.ReportTableSum.ColumnSpan - 2)
                                {
                                    // Example: with ColumnIndex 1 and ColumnSpan 2 over five
                                    // columns, i = 0 emits the label spanning two columns. i = 1
                                    // emits nothing because 1 is not greater than 1. Then i = 2, 3
                                    // and 4 look up "3", "4" and "5" in DataColumn.
                                    int num = ssmcolumn.IndexOf((i + 1).ToString());
                                    if (num == -1)
                                    {
                                        writer.AddTableCell(ReportTable, "", 1, 1, 1, 5, FontReportTableSum, null);
                                    }
                                    else
                                    {
                                        writer.AddEncodedTableCell(ReportTable, context.GetRowMap()[ssmdata[num]], 1, 1, Convert.ToInt32(item.DataAlignment), 5, FontReportTableSum, NativeCryptoHelper.DecryptPayloadText(19394), null);
                                    }
                                }
                        i++;
                    }
                }
            }

            // The table enters the chapter before the bottom title, so the chapter order is top
            // title, table, bottom title.
            writer.AddElementToChapter(ReportTable, chapter);

            #region ReportSmallTitle
            // The bottom title row uses items 3 to 5. GetTitleItems must therefore return at least
            // six entries.
            if (report.ReportSmallTitle.GetTitleItems()[3].IsPrint || report.ReportSmallTitle.GetTitleItems()[4].IsPrint || report.ReportSmallTitle.GetTitleItems()[5].IsPrint)
            {
                List<float> fh = new List<float>();
                if (report.ReportSmallTitle.GetTitleItems()[3].IsPrint)
                {
                    fh.Add(report.ReportSmallTitle.GetTitleItems()[3].Width);
                }
                if (report.ReportSmallTitle.GetTitleItems()[4].IsPrint)
                {
                    fh.Add(report.ReportSmallTitle.GetTitleItems()[4].Width);
                }
                if (report.ReportSmallTitle.GetTitleItems()[5].IsPrint)
                {
                    fh.Add(report.ReportSmallTitle.GetTitleItems()[5].Width);
                }

                iTextSharp.text.Phrase ChapterTitlePhrase = new iTextSharp.text.Phrase();
                PdfPTable ChapterTitleTable = writer.CreateTable(fh.ToArray());
                if (report.ReportSmallTitle.GetTitleItems()[3].IsPrint)
                {
                    PdfPCell cell1 = new PdfPCell(new iTextSharp.text.Phrase(context.GetRowMap()[report.ReportSmallTitle.GetTitleItems()[3].Content], FontReportSmallTitle));
                    cell1.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell1.HorizontalAlignment = report.ReportSmallTitle.GetTitleItems()[3].Alignment;
                    cell1.Border = 0;
                    ChapterTitleTable.AddCell(cell1);

                }
                if (report.ReportSmallTitle.GetTitleItems()[4].IsPrint)
                {
                    PdfPCell cell2 = new PdfPCell(new iTextSharp.text.Phrase(context.GetRowMap()[report.ReportSmallTitle.GetTitleItems()[4].Content], FontReportSmallTitle));
                    cell2.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell2.HorizontalAlignment = report.ReportSmallTitle.GetTitleItems()[4].Alignment;
                    cell2.Border = 0;
                    ChapterTitleTable.AddCell(cell2);
                }
                if (report.ReportSmallTitle.GetTitleItems()[5].IsPrint)
                {
                    PdfPCell cell3 = new PdfPCell(new iTextSharp.text.Phrase(context.GetRowMap()[report.ReportSmallTitle.GetTitleItems()[5].Content], FontReportSmallTitle));
                    cell3.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                    cell3.HorizontalAlignment = report.ReportSmallTitle.GetTitleItems()[5].Alignment;
                    cell3.Border = 0;
                    ChapterTitleTable.AddCell(cell3);
                }
                ChapterTitlePhrase.Add(ChapterTitleTable);
                // Nothing is added to the chapter after this row.
                chapter.Add(ChapterTitlePhrase);
            }
            #endregion
        }


        /// <summary>
        /// Counts how many cells, starting at row, hold text equal to cells[row, column] going
        /// down. The result is at least 1 (count) and never runs past the last row. Example: A, A,
        /// B gives 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int CountVerticalSpan(string[,] cells, int row, int column, int count = 1)
        {
            // rowCount is the number of header rows in the grid. Recursion goes one level deeper
            // for each matching row, so the depth equals the span length.
            int rowCount = cells.GetLength(0);
            // The last row has nothing below it, so the run ends there.
            if (row > rowCount - 2)
            {
                // A single-row grid returns the starting count of 1 at once.
                return count;
            }
            // The texts are compared by value. Trace for A, A, B from row 0: row 0 matches row 1
            // and recurses with count 2, then row 1 differs from row 2 and returns 2.
            if (cells[row, column] == cells[row + 1, column])
            {
                // count grows by one per matching row below. The call for the last row returns
                // through the check above.
                return CountVerticalSpan(cells, row + 1, column, count + 1);
            }
            else
            {
                // The run stops at the first differing cell, even if an equal text appears again
                // further down.
                return count;
            }
        }


        /// <summary>
        /// Counts equal texts to the right of column in the same row. The result is at least 1 and
        /// stops at the last column.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int CountHorizontalSpan(string[,] cells, int row, int column, int count = 1)
        {
            // columnCount is the number of printed columns in the grid.
            int columnCount = cells.GetLength(1);
            // With the default count of 1, the result ranges from 1 to columnCount - column.
            // Example: four columns reading X, X, X, Y from column 0 give 3.
            if (column > columnCount - 2)
            {
                return count;
            }
            // String == compares values, so equal texts from separately split titles count as one
            // run.
            if (cells[row, column] == cells[row, column + 1])
            {
                // Each matching neighbour adds one and moves one column right, so the recursion
                // depth equals the span length.
                return CountHorizontalSpan(cells, row, column + 1, count + 1);
            }
            else
            {
                // The run ends at the first differing text. An equal text further right after a
                // gap is not counted.
                return count;
            }
        }


    }
}
