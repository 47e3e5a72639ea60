/*
 * Renders one report block into an iTextSharp PDF section or chapter, and calls data-provider
 * methods named in a block through reflection. RenderSection and RenderChapter run the same steps
 * in the same order. They build fonts from the block's styles and emit up to three leading small
 * titles. They then build a table whose first row nests a multi-row header grid, add an optional
 * page-subtotal row, and emit the data rows with horizontal and vertical merging. Subtotal and sum
 * rows follow, the table is attached, and up to three trailing titles close the block.
 * CountHorizontalSpan and CountVerticalSpan measure runs of equal header strings, so a repeated
 * label becomes one spanned cell.
 */
namespace ReportRendering
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Holds only static members and keeps no state between calls. Every render reads its layout
    /// from the ReportBlock it is given and its values from the ReportRecord.
    /// </summary>
    internal class ReportRenderer
    {
        /// <summary>
        /// Resolves the type and method named in block.GetReportData, creates an instance with
        /// Activator.CreateInstance, and invokes the method. The type therefore needs a public
        /// parameterless constructor. The call passes data followed by each split part of
        /// block.GetReportDataArgs as a string. GetMethod looks up the name alone, so the method
        /// must be public, and its parameters must be one leading data parameter plus exactly that
        /// many strings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object InvokeDataDefinedMethod(DataBaseInterFace.Model.ReportSourceData data, ReportBlock block)
        {
            try
            {
                // Regex.Split treats resource 4790 as a pattern. An empty GetReportDataArgs still
                // yields one empty part, so the invoked method always receives at least one string
                // after data.
                var s = Regex.Split(block.GetReportDataArgs, StringResources.GetString(4790));

                var listStr = new List<string>(s);

                var listObj = new List<object>();

                // data is always the first argument. For args that split into ["a", "b"], the call
                // array is [data, "a", "b"].
                listObj.Add(data);

                listStr.ForEach(z => listObj.Add(z));

                var listArgs = listObj.ToArray();


                // GetReportData joins a type name and a method name with resource 4798, and the
                // text before its last occurrence goes to Type.GetType. An unknown type makes
                // GetType return null, and the next line then throws. If resource 4798 is absent,
                // LastIndexOf returns -1 and Substring throws ArgumentOutOfRangeException.
                var aType = Type.GetType(block.GetReportData.Substring(0, block.GetReportData.LastIndexOf(StringResources.GetString(4798))));

                // The method name is everything from one character after the last occurrence of
                // resource 4798.
                var aMethod = aType.GetMethod(block.GetReportData.Substring(block.GetReportData.LastIndexOf(StringResources.GetString(4798)) + 1));

                if (aMethod == null)
                {
                    // Reached only when the type resolves but has no public method of that name.
                    // The catch below replaces this message with its own.
                    throw new Exception(StringResources.GetString(4804) + block.GetReportData);
                }

                // An instance is created even when the target method is static, because
                // MethodInfo.Invoke ignores the target object for static methods.
                var aObj = Activator.CreateInstance(aType);

                // Invoke returns the method's return value, or null for a void method. An
                // exception thrown inside the target arrives wrapped in TargetInvocationException
                // and is then replaced by the catch below.
                return aMethod.Invoke(aObj, listArgs);
            }
            catch (Exception)
            {
                // Every failure above surfaces as a plain Exception whose message is resource 4824
                // followed by GetReportData. This covers resolving, constructing, invoking and the
                // not-found case. The caught exception is not attached as InnerException, so
                // callers see only the configured name.
                throw new Exception(StringResources.GetString(4824) + block.GetReportData);
            }
        }

        /// <summary>
        /// Uses the same resolution and argument layout as InvokeDataDefinedMethod, with an XmData
        /// as the first argument, but has no try/catch and no not-found check. An unknown type
        /// gives NullReferenceException at GetMethod. An unknown method gives
        /// NullReferenceException at Invoke, after the instance has already been created.
        /// Exceptions from the target reach the caller wrapped in TargetInvocationException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object InvokeXmDataMethod(DataBaseInterFace.Model.XmData data, ReportBlock block)
        {
            var s = Regex.Split(block.GetReportDataArgs, StringResources.GetString(4790));
            var listStr = new List<string>(s);
            var listObj = new List<object>();

            listObj.Add(data);

            listStr.ForEach(z => listObj.Add(z));

            var listArgs = listObj.ToArray();


            var aType = Type.GetType(block.GetReportData.Substring(0, block.GetReportData.LastIndexOf(StringResources.GetString(4798))));

            var aMethod = aType.GetMethod(block.GetReportData.Substring(block.GetReportData.LastIndexOf(StringResources.GetString(4798)) + 1));

            var aObj = Activator.CreateInstance(aType);

            return aMethod.Invoke(aObj, listArgs);
        }

        /// <summary>
        /// Appends one block to section in a fixed order: leading titles, then one table holding
        /// the header, the optional subtotal rows, the body and the optional sum row, then trailing
        /// titles. Cells flow left to right into rows of ColName.Length columns. Each row-building
        /// region below must therefore cover exactly that many columns, counting spans, or later
        /// rows shift.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RenderSection(ReportBlock block, PdfBuilder builder, ReportRecord record, iTextSharp.text.Section section)
        {
            // One font is built per styled part of the block. All five are created before any
            // output, even for parts that are not printed.
            var titleFont = builder.CreateFont(block.ReportSmallTitle.Font, block.ReportSmallTitle.FontSize, block.ReportSmallTitle.FontStyle, block.ReportSmallTitle.FontColor);

            var headFont = builder.CreateFont(block.ReportTableHeader.Font, block.ReportTableHeader.FontSize, block.ReportTableHeader.FontStyle, block.ReportTableHeader.FontColor);

            var contentFont = builder.CreateFont(block.ReportTableContent.Font, block.ReportTableContent.FontSize, block.ReportTableContent.FontStyle, block.ReportTableContent.FontColor);

            var subTotalFont = builder.CreateFont(block.ReportTableSubTotal.Font, block.ReportTableSubTotal.FontSize, block.ReportTableSubTotal.FontStyle, block.ReportTableSubTotal.FontColor);

            var sumFont = builder.CreateFont(block.ReportTableSum.Font, block.ReportTableSum.FontSize, block.ReportTableSum.FontStyle, block.ReportTableSum.FontColor);

            #region 开头小标题

            // Title items 0 to 2 print above the table and items 3 to 5 below it, so
            // GetTitleItems() must return at least six items or the indexing throws. Widths and
            // cells are added under the same IsPrint tests in the same order, so the small table
            // gets as many columns as cells. For example, printing items 0 and 2 gives a
            // two-column table with widths [w0, w2].
            if (block.ReportSmallTitle.GetTitleItems()[0].IsPrint || block.ReportSmallTitle.GetTitleItems()[1].IsPrint || block.ReportSmallTitle.GetTitleItems()[2].IsPrint)
            {
                var listSmallTitleColName = new List<float>();
                if (block.ReportSmallTitle.GetTitleItems()[0].IsPrint)
                {
                    listSmallTitleColName.Add(block.ReportSmallTitle.GetTitleItems()[0].Width);
                }
                if (block.ReportSmallTitle.GetTitleItems()[1].IsPrint)
                {
                    listSmallTitleColName.Add(block.ReportSmallTitle.GetTitleItems()[1].Width);
                }
                if (block.ReportSmallTitle.GetTitleItems()[2].IsPrint)
                {
                    listSmallTitleColName.Add(block.ReportSmallTitle.GetTitleItems()[2].Width);
                }

                var smallTitlePhrase = new iTextSharp.text.Phrase();
                var titleTable = builder.CreateTable(listSmallTitleColName.ToArray());

                if (block.ReportSmallTitle.GetTitleItems()[0].IsPrint)
                {
                    // Content is a key into record.GetFields(), not literal text. The looked-up
                    // value is what prints.
                    var t1Phrase = new iTextSharp.text.Phrase(record.GetFields()[block.ReportSmallTitle.GetTitleItems()[0].Content], titleFont);
                    var t1Cell = new iTextSharp.text.pdf.PdfPCell(t1Phrase);
                    t1Cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                    t1Cell.HorizontalAlignment = block.ReportSmallTitle.GetTitleItems()[0].Alignment;
                    t1Cell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    titleTable.AddCell(t1Cell);
                }
                if (block.ReportSmallTitle.GetTitleItems()[1].IsPrint)
                {
                    var t1Phrase = new iTextSharp.text.Phrase(record.GetFields()[block.ReportSmallTitle.GetTitleItems()[1].Content], titleFont);
                    var t1Cell = new iTextSharp.text.pdf.PdfPCell(t1Phrase);
                    t1Cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                    t1Cell.HorizontalAlignment = block.ReportSmallTitle.GetTitleItems()[1].Alignment;
                    t1Cell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    titleTable.AddCell(t1Cell);
                }
                if (block.ReportSmallTitle.GetTitleItems()[2].IsPrint)
                {
                    var t1Phrase = new iTextSharp.text.Phrase(record.GetFields()[block.ReportSmallTitle.GetTitleItems()[2].Content], titleFont);
                    var t1Cell = new iTextSharp.text.pdf.PdfPCell(t1Phrase);
                    t1Cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                    t1Cell.HorizontalAlignment = block.ReportSmallTitle.GetTitleItems()[2].Alignment;
                    t1Cell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    titleTable.AddCell(t1Cell);
                }
                smallTitlePhrase.Add(titleTable);
                // The title table is wrapped in a Phrase and added to the section before the data
                // table, so it prints above that table.
                section.Add(smallTitlePhrase);
            }
            #endregion

            #region
            // Only printed columns count here. Their widths fix the data table's column count, and
            // every later loop walks the same filtered sequence so that column positions line up.
            var ColName = block.ReportTableHeader.GetColumns().Where(z => z.IsPrint).Select(z => z.Width).ToArray();
            var dataTable = builder.CreateTable(ColName);

            // If no column is printed, FirstOrDefault returns null and reading Title throws
            // NullReferenceException.
            var ColNamea = block.ReportTableHeader.GetColumns().FirstOrDefault(z => z.IsPrint).Title;
            var ColNamea1 = ColNamea.Replace(StringResources.GetString(4790), "");

            // The header row count comes from the first printed column's title. The characters
            // removed by deleting every occurrence of resource 4790 are halved and one is added.
            // This equals the number of title parts only when each removed occurrence is two
            // characters long.
            var rowNameLength = (ColNamea.Length - ColNamea1.Length) / 2 + 1;

            // HeaderRows = 1 makes the first row, the nested header added below, repeat at the top
            // of each page.
            dataTable.HeaderRows = 1;
            // The table event is attached when a page number or a page subtotal is printed. The
            // subtotal column list is parsed even when only the page number prints, so DataColumn
            // must still split into integers or empty parts.
            if (block.ReportTableSubTotal.IsPrint || block.ReportPageNum.IsPrint)
            {
                var listTableSubTotal = Regex.Split(block.ReportTableSubTotal.DataColumn, StringResources.GetString(4790)).ToList();

                var listColumn = new List<int>();

                // DataColumn holds 1-based column numbers; the table event expects 0-based
                // indices, so "1,3" becomes {0, 2}. Empty parts are skipped; every other part must
                // parse as an integer, or Convert throws FormatException.
                listTableSubTotal.ForEach(z => { if (!string.IsNullOrEmpty(z)) listColumn.Add(Convert.ToInt32(z) - 1); });

                // The event gets the table and builder here and is bound as dataTable.TableEvent
                // below, so iTextSharp calls it while laying out the table.
                var pdfPTableEvent1 = new ReportTableEvent(dataTable, builder);

                if (block.ReportPageNum.IsPrint)
                {
                    pdfPTableEvent1.SetPageInfo(block.ReportPageNum.PageInfo_x, block.ReportPageNum.PageInfo_y, block.ReportPageNum.Content, block.ReportPageNum.FontSize);
                }

                if (block.ReportTableSubTotal.IsPrint)
                {
                    pdfPTableEvent1.SetSubTotal(1, block.ReportTableSubTotal.Data, listColumn.ToArray());
                    pdfPTableEvent1.SetSubTotalOptions(0, true);
                    // With HeaderRows = 2 and FooterRows = 1, iTextSharp treats the first row as
                    // the repeated header. The second row, the subtotal row added right after the
                    // header below, becomes a footer repeated at the bottom of each page.
                    // SkipLastFooter leaves that footer off the final page, which is why the
                    // subtotal row must be the second row added.
                    dataTable.HeaderRows = 2;
                    dataTable.FooterRows = 1;
                    dataTable.SkipLastFooter = true;
                }

                dataTable.TableEvent = pdfPTableEvent1;
            }
            // stringArray holds the header text and stringArraya the matching alignment text. Each
            // has one row per title part and one column per printed column. stringArray is blanked
            // as header cells are emitted.
            var stringArray = new string[rowNameLength, ColName.Length];
            var stringArraya = new string[rowNameLength, ColName.Length];

            var pa = 0;


            foreach (var z in block.ReportTableHeader.GetColumns().Where(z => z.IsPrint))
            {
                var zzz = Regex.Split(z.Title, StringResources.GetString(4790));
                var aaa = Regex.Split(z.TitleAlignment, StringResources.GetString(4790));
                // Part i of each title fills header row i. A Title or TitleAlignment with fewer
                // than rowNameLength parts throws IndexOutOfRangeException here.
                for (int i = 0; i < rowNameLength; i++)
                {
                    stringArray[i, pa] = zzz[i];
                    stringArraya[i, pa] = aaa[i];
                }
                pa++;
            }


            var dataTable1 = builder.CreateTable(ColName);
            for (int i = 0; i < rowNameLength; i++)
            {
                for (int j = 0; j < ColName.Length; j++)
                {
                    // A blank entry is either an empty title part or a position already covered by
                    // an earlier spanned cell, and it gets no cell of its own.
                    if (!string.IsNullOrEmpty(stringArray[i, j]))
                    {
                        // Horizontal spans take priority: a vertical span is measured only when
                        // the entry has no equal right neighbour, so one header cell never spans
                        // both ways. Example with two printed columns whose titles split into
                        // ["Name", "Name"] and ["Qty", "Unit"]. At [0,0], "Name" differs from
                        // "Qty", so CountVerticalSpan returns 2 and one cell spans both rows.
                        // "Qty" and "Unit" then get single cells.
                        var colspan = CountHorizontalSpan(stringArray, i, j);

                        if (colspan != 1)
                        {

                            // Text that starts with resource 4846 is a field reference: its first
                            // five characters are dropped and the rest is looked up in
                            // record.GetFields(). Other text prints as it is. The alignment text
                            // must parse as an integer, or Convert.ToInt32 throws.
                            if (stringArray[i, j].StartsWith(StringResources.GetString(4846)))
                            {
                                var s2 = stringArray[i, j].Substring(5);
                                builder.AddCell(dataTable1, record.GetFields()[s2], 1, colspan, Convert.ToInt32(stringArraya[i, j]), 5, headFont);
                            }
                            else
                            {
                                builder.AddCell(dataTable1, stringArray[i, j], 1, colspan, Convert.ToInt32(stringArraya[i, j]), 5, headFont);
                            }

                            
                            // Blanking the covered positions makes the loop skip them. This keeps
                            // the cells in each header row equal to the column count.
                            for (int k = j; k < j + colspan; k++)
                            {
                                stringArray[i, k] = "";
                            }
                        }
                        else
                        {
                            var rowspan = CountVerticalSpan(stringArray, i, j);

                            if (stringArray[i, j].StartsWith(StringResources.GetString(4846)))
                            {
                                var s2 = stringArray[i, j].Substring(5);
                                builder.AddCell(dataTable1, record.GetFields()[s2], rowspan, 1, Convert.ToInt32(stringArraya[i, j]), 5, headFont);
                            }
                            else
                            {
                                builder.AddCell(dataTable1, stringArray[i, j], rowspan, 1, Convert.ToInt32(stringArraya[i, j]), 5, headFont);
                            }

                            
                            // Blanking the cells below stops later header rows from emitting a
                            // second cell where this rowspan already reaches.
                            for (int k = i; k < i + rowspan; k++)
                            {
                                stringArray[k, j] = "";
                            }

                        }
                    }
                }
            }
            // The header grid is built as its own table with the same widths and handed to
            // AddNestedTable with 1 and the column count. It is added before any other row of
            // dataTable, so it is the row HeaderRows refers to.
            builder.AddNestedTable(dataTable, dataTable1, 1, ColName.Length);
            #endregion

            #region 分页小计显示列头处
            // Added right after the header so that it becomes the footer row set up above. Columns
            // before ColumnIndex (1-based) get resource 4850. The Content label spans ColumnSpan
            // columns from there, columns inside that span get nothing, and columns after it get
            // resource 4860. Example with four printed columns, ColumnIndex 2 and ColumnSpan 2:
            // position 0 gets 4850, position 1 the two-column label, position 2 nothing, and
            // position 3 gets 4860.
            if (block.ReportTableSubTotal.IsPrint)
            {
                int haveGoneColSpan1 = 0;
                var listTableSubTotal = Regex.Split(block.ReportTableSum.Data, StringResources.GetString(4790)).ToList();
                var shuzhi = Regex.Split(block.ReportTableSum.DataColumn, StringResources.GetString(4790)).ToList();


                foreach (var z in block.ReportTableHeader.GetColumns().Where(o => o.IsPrint))
                {
                    if (haveGoneColSpan1 < block.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        builder.AddCell(dataTable, StringResources.GetString(4850), 1, 1, 1, 5, subTotalFont);
                    }
                    else if (haveGoneColSpan1 == block.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        builder.AddCell(dataTable, block.ReportTableSubTotal.Content, 1, block.ReportTableSubTotal.ColumnSpan, 1, 5, subTotalFont);
                    }
                    else if (haveGoneColSpan1 > block.ReportTableSubTotal.ColumnIndex + block.ReportTableSubTotal.ColumnSpan - 2)
                    {
                        builder.AddCell(dataTable, StringResources.GetString(4860), 1, 1, 1, 5, subTotalFont);
                    }
                    haveGoneColSpan1++;
                }

            }

            #endregion

            #region 表格主体内容
            // A flat grid of every body value, keyed by row and printed-column position, is built
            // first so that merging can look ahead at cells not yet emitted. Its IsPrint flag
            // starts false and turns true once a merged cell already covers that position.
            var grizdData = new List<GridCell>();

            int row_TableData = 0;
            int column_TableData = 0;
            foreach (var dic in record.GetRows())
            {
                column_TableData = 0;
                foreach (var z in  block.ReportTableHeader.GetColumns().Where(z => z.IsPrint))
                {
                    var cell = new GridCell();
                    cell.Data  = dic[z.Data];
                    cell.SetRow(row_TableData);
                    cell.SetColumn(column_TableData);
                    cell.IsPrint = false;
                    grizdData.Add(cell);

                    column_TableData++;
                }
                row_TableData++;
            }

            row_TableData = 0;
            column_TableData = 0;
            // Values eligible for horizontal merging come from MergeContent plus the record's own
            // list when it has one. An empty MergeContent still splits into one empty string, so
            // runs of empty values qualify when IsMerge is set.
            var fenquanMerge = Regex.Split(block.ReportTableHeader.MergeContent, StringResources.GetString(4790)).ToList();
            if (record.GetMergeContent() != null)
            {
                fenquanMerge.AddRange(record.GetMergeContent());
            }
            foreach (var dic in record.GetRows())
            {
                column_TableData = 0;
                foreach (var z in block.ReportTableHeader.GetColumns().Where(z => z.IsPrint))
                {
                    // A position already covered by a horizontal or vertical merge gets no cell,
                    // since the spanning cell fills it.
                    if (grizdData.Any(o => o.GetRow() == row_TableData && o.GetColumn() == column_TableData && o.IsPrint))
                    {
                        column_TableData++;
                        continue;
                    }



                    // Following cells in the same row come in column order because grizdData was
                    // filled row by row, and counting stops at the first different value. Example:
                    // row ["X", "X", "X", "Y"] with "X" in the list gives count 3. That yields one
                    // cell spanning three columns, with positions 1 and 2 marked covered, and "Y"
                    // then gets its own cell.
                    if (block.ReportTableHeader.IsMerge && fenquanMerge.Contains(dic[z.Data]))
                    {
                        var count = 1;

                        foreach (var grizdD in grizdData.Where(o => o.GetRow() == row_TableData && o.GetColumn() > column_TableData))
                        {
                            if (grizdD.Data != dic[z.Data])
                            {
                                break;
                            }

                            count++;
                            grizdD.IsPrint = true;
                        }
                        // A count of 1 means no equal neighbour. The value then falls through to
                        // the vertical check instead of being emitted here.
                        if (count != 1)
                        {
                            builder.AddCell(dataTable, dic[z.Data], 1, count, Convert.ToInt32(block.ReportTableHeader.MergeAlignment), 5, contentFont);

                            column_TableData++;
                            continue;
                        }

                    }

                    // Vertical merging is a per-column setting. Because horizontal merging is
                    // checked first, a value that merges across a row is never also merged down a
                    // column.
                    // An empty value is never merged down the column; it falls through to a
                    // plain single cell so the remaining columns of the row stay aligned.
                    if (z.IsMerge && !string.IsNullOrEmpty(dic[z.Data]))
                    {
                        var count = 1;


                        // Looks down the same column in row order and marks matching rows as
                        // covered. For example, values "A", "A", "B" give a rowspan-2 cell at row
                        // 0; row 1 is skipped and "B" prints alone. Vertical cells use the
                        // column's DataAlignment, while horizontal merges use the header's
                        // MergeAlignment.
                        foreach (var grizdD in grizdData.Where(o => o.GetColumn() == column_TableData && o.GetRow() >row_TableData))
                        {
                            if (grizdD.Data != dic[z.Data])
                            {
                                break;
                            }

                            count++;
                            grizdD.IsPrint = true;
                        }
                        if (count != 1)
                        {
                            builder.AddCell(dataTable, dic[z.Data], count, 1, Convert.ToInt32(z.DataAlignment), 5, contentFont);

                            column_TableData++;
                            continue;
                        }
                    }

                    // Every position that is neither covered nor merged gets one cell, so each
                    // body row covers all printed columns.
                    builder.AddCell(dataTable, dic[z.Data], 1, 1, Convert.ToInt32(z.DataAlignment), 5, contentFont);
                    column_TableData++;
                }
                row_TableData++;
            }
            #endregion

            #region 合计列小计显示列头处
            // After the body, a second row with the same layout as the one after the header is
            // added, again only when page subtotals print.
            if (block.ReportTableSubTotal.IsPrint)
            {
                int haveGoneColSpan2 = 0;
                var ziduan = Regex.Split(block.ReportTableSum.Data, StringResources.GetString(4790)).ToList();
                var shuzhi = Regex.Split(block.ReportTableSum.DataColumn, StringResources.GetString(4790)).ToList();


                foreach (var z in block.ReportTableHeader.GetColumns().Where(o => o.IsPrint))
                {
                    if (haveGoneColSpan2 < block.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        builder.AddCell(dataTable, StringResources.GetString(4850), 1, 1, 1, 5, subTotalFont);
                    }
                    else if (haveGoneColSpan2 == block.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        builder.AddCell(dataTable, block.ReportTableSubTotal.Content, 1, block.ReportTableSubTotal.ColumnSpan, 1, 5, subTotalFont);
                    }
                    else if (haveGoneColSpan2 > block.ReportTableSubTotal.ColumnIndex + block.ReportTableSubTotal.ColumnSpan - 2)
                    {
                        builder.AddCell(dataTable, StringResources.GetString(4860), 1, 1, 1, 5, subTotalFont);
                    }
                    haveGoneColSpan2++;

                }

            }
            #endregion

            #region 合计列
            // Uses the same column layout as the subtotal row, but the positions before the label
            // hold empty cells. After the label's span, each position p is looked up as the
            // 1-based text of p + 1 in the split DataColumn. The part at the same index in the
            // split Data names the record field to print. Example: DataColumn parts ["4", "5"] and
            // Data parts ["Amount", "Tax"] put GetFields()["Amount"] at position 3 and
            // GetFields()["Tax"] at position 4.
            if (block.ReportTableSum.IsPrint)
            {
                int haveGoneColSpan = 0;
                var ziduan = Regex.Split(block.ReportTableSum.Data, StringResources.GetString(4790)).ToList();
                var shuzhi = Regex.Split(block.ReportTableSum.DataColumn, StringResources.GetString(4790)).ToList();

                foreach (var z in block.ReportTableHeader.GetColumns().Where(o => o.IsPrint))
                {
                    if (haveGoneColSpan < block.ReportTableSum.ColumnIndex - 1)
                    {
                        builder.AddCell(dataTable, "", 1, 1, 1, 5, sumFont);
                    }
                    else if (haveGoneColSpan == block.ReportTableSum.ColumnIndex - 1)
                    {
                        builder.AddCell(dataTable, block.ReportTableSum.Content, 1, block.ReportTableSum.ColumnSpan, 1, 5, sumFont);
                    }
                    else if (haveGoneColSpan > block.ReportTableSum.ColumnIndex + block.ReportTableSum.ColumnSpan - 2)
                    {
                        // IndexOf matches exact text, so a part written as " 4" or "04" never
                        // matches and leaves the cell empty.
                        var xiaojiIndex = shuzhi.IndexOf((haveGoneColSpan + 1).ToString());

                        if (xiaojiIndex == -1)
                        {
                            builder.AddCell(dataTable, "", 1, 1, 1, 5, sumFont);
                        }
                        else
                        {
                            builder.AddCell(dataTable, record.GetFields()[ziduan[xiaojiIndex]], 1, 1, Convert.ToInt32(z.DataAlignment), 5, sumFont);
                        }

                    }
                    haveGoneColSpan++;

                }

            }
            #endregion

            // The table goes into the section only after every row has been added. The trailing
            // titles are added afterwards, so they print below the table.
            builder.AddTableToSection(dataTable, section);

            #region 末尾小标题

            // Built the same way as the leading titles, from items 3 to 5.
            if (block.ReportSmallTitle.GetTitleItems()[3].IsPrint || block.ReportSmallTitle.GetTitleItems()[4].IsPrint || block.ReportSmallTitle.GetTitleItems()[5].IsPrint)
            {
                var listSmallTitleColName = new List<float>();
                if (block.ReportSmallTitle.GetTitleItems()[3].IsPrint)
                {
                    listSmallTitleColName.Add(block.ReportSmallTitle.GetTitleItems()[3].Width);
                }
                if (block.ReportSmallTitle.GetTitleItems()[4].IsPrint)
                {
                    listSmallTitleColName.Add(block.ReportSmallTitle.GetTitleItems()[4].Width);
                }
                if (block.ReportSmallTitle.GetTitleItems()[5].IsPrint)
                {
                    listSmallTitleColName.Add(block.ReportSmallTitle.GetTitleItems()[5].Width);
                }

                var smallTitlePhrase = new iTextSharp.text.Phrase();
                var titleTable = builder.CreateTable(listSmallTitleColName.ToArray());

                if (block.ReportSmallTitle.GetTitleItems()[3].IsPrint)
                {
                    var t1Phrase = new iTextSharp.text.Phrase(record.GetFields()[block.ReportSmallTitle.GetTitleItems()[3].Content], titleFont);
                    var t1Cell = new iTextSharp.text.pdf.PdfPCell(t1Phrase);
                    t1Cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                    t1Cell.HorizontalAlignment = block.ReportSmallTitle.GetTitleItems()[3].Alignment;
                    t1Cell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    titleTable.AddCell(t1Cell);
                }
                if (block.ReportSmallTitle.GetTitleItems()[4].IsPrint)
                {
                    var t1Phrase = new iTextSharp.text.Phrase(record.GetFields()[block.ReportSmallTitle.GetTitleItems()[4].Content], titleFont);
                    var t1Cell = new iTextSharp.text.pdf.PdfPCell(t1Phrase);
                    t1Cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                    t1Cell.HorizontalAlignment = block.ReportSmallTitle.GetTitleItems()[4].Alignment;
                    t1Cell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    titleTable.AddCell(t1Cell);
                }
                if (block.ReportSmallTitle.GetTitleItems()[5].IsPrint)
                {
                    var t1Phrase = new iTextSharp.text.Phrase(record.GetFields()[block.ReportSmallTitle.GetTitleItems()[5].Content], titleFont);
                    var t1Cell = new iTextSharp.text.pdf.PdfPCell(t1Phrase);
                    t1Cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                    t1Cell.HorizontalAlignment = block.ReportSmallTitle.GetTitleItems()[5].Alignment;
                    t1Cell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    titleTable.AddCell(t1Cell);
                }
                smallTitlePhrase.Add(titleTable);
                section.Add(smallTitlePhrase);

            }

            #endregion
        }

        /// <summary>
        /// Runs the same steps as RenderSection on the same inputs, but adds the titles and the
        /// table to a Chapter through chapter.Add and builder.AddTableToChapter. The two bodies
        /// match line for line apart from the target, so sections and chapters render alike only
        /// while both are kept in step.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RenderChapter(ReportBlock block, PdfBuilder builder, ReportRecord record, iTextSharp.text.Chapter chapter)
        {
            var titleFont = builder.CreateFont(block.ReportSmallTitle.Font, block.ReportSmallTitle.FontSize, block.ReportSmallTitle.FontStyle, block.ReportSmallTitle.FontColor);

            var headFont = builder.CreateFont(block.ReportTableHeader.Font, block.ReportTableHeader.FontSize, block.ReportTableHeader.FontStyle, block.ReportTableHeader.FontColor);

            var contentFont = builder.CreateFont(block.ReportTableContent.Font, block.ReportTableContent.FontSize, block.ReportTableContent.FontStyle, block.ReportTableContent.FontColor);

            var subTotalFont = builder.CreateFont(block.ReportTableSubTotal.Font, block.ReportTableSubTotal.FontSize, block.ReportTableSubTotal.FontStyle, block.ReportTableSubTotal.FontColor);

            var sumFont = builder.CreateFont(block.ReportTableSum.Font, block.ReportTableSum.FontSize, block.ReportTableSum.FontStyle, block.ReportTableSum.FontColor);

            #region 开头小标题

            // Items 0 to 2 build the leading title table, with the same six-item requirement as in
            // RenderSection.
            if (block.ReportSmallTitle.GetTitleItems()[0].IsPrint || block.ReportSmallTitle.GetTitleItems()[1].IsPrint || block.ReportSmallTitle.GetTitleItems()[2].IsPrint)
            {
                var listSmallTitleColName = new List<float>();
                if (block.ReportSmallTitle.GetTitleItems()[0].IsPrint)
                {
                    listSmallTitleColName.Add(block.ReportSmallTitle.GetTitleItems()[0].Width);
                }
                if (block.ReportSmallTitle.GetTitleItems()[1].IsPrint)
                {
                    listSmallTitleColName.Add(block.ReportSmallTitle.GetTitleItems()[1].Width);
                }
                if (block.ReportSmallTitle.GetTitleItems()[2].IsPrint)
                {
                    listSmallTitleColName.Add(block.ReportSmallTitle.GetTitleItems()[2].Width);
                }

                var smallTitlePhrase = new iTextSharp.text.Phrase();
                var titleTable = builder.CreateTable(listSmallTitleColName.ToArray());

                if (block.ReportSmallTitle.GetTitleItems()[0].IsPrint)
                {
                    var t1Phrase = new iTextSharp.text.Phrase(record.GetFields()[block.ReportSmallTitle.GetTitleItems()[0].Content], titleFont);
                    var t1Cell = new iTextSharp.text.pdf.PdfPCell(t1Phrase);
                    t1Cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                    t1Cell.HorizontalAlignment = block.ReportSmallTitle.GetTitleItems()[0].Alignment;
                    t1Cell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    titleTable.AddCell(t1Cell);
                }
                if (block.ReportSmallTitle.GetTitleItems()[1].IsPrint)
                {
                    var t1Phrase = new iTextSharp.text.Phrase(record.GetFields()[block.ReportSmallTitle.GetTitleItems()[1].Content], titleFont);
                    var t1Cell = new iTextSharp.text.pdf.PdfPCell(t1Phrase);
                    t1Cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                    t1Cell.HorizontalAlignment = block.ReportSmallTitle.GetTitleItems()[1].Alignment;
                    t1Cell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    titleTable.AddCell(t1Cell);
                }
                if (block.ReportSmallTitle.GetTitleItems()[2].IsPrint)
                {
                    var t1Phrase = new iTextSharp.text.Phrase(record.GetFields()[block.ReportSmallTitle.GetTitleItems()[2].Content], titleFont);
                    var t1Cell = new iTextSharp.text.pdf.PdfPCell(t1Phrase);
                    t1Cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                    t1Cell.HorizontalAlignment = block.ReportSmallTitle.GetTitleItems()[2].Alignment;
                    t1Cell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    titleTable.AddCell(t1Cell);
                }
                smallTitlePhrase.Add(titleTable);
                chapter.Add(smallTitlePhrase);
            }
            #endregion

            #region

            // Same printed-column widths, header row count and null-title behaviour as in
            // RenderSection.
            var ColName = block.ReportTableHeader.GetColumns().Where(z => z.IsPrint).Select(z => z.Width).ToArray();
            var dataTable = builder.CreateTable(ColName);
            var ColNamea = block.ReportTableHeader.GetColumns().FirstOrDefault(z => z.IsPrint).Title;
            var ColNamea1 = ColNamea.Replace(StringResources.GetString(4790), "");
            var rowNameLength = (ColNamea.Length - ColNamea1.Length) / 2 + 1;

            // Same header, footer and table-event setup as RenderSection; the subtotal row must
            // again be the second row added.
            dataTable.HeaderRows = 1;
            if (block.ReportTableSubTotal.IsPrint || block.ReportPageNum.IsPrint)
            {

                var listTableSubTotal = Regex.Split(block.ReportTableSubTotal.DataColumn, StringResources.GetString(4790)).ToList();

                var listColumn = new List<int>();

                listTableSubTotal.ForEach(z => { if (!string.IsNullOrEmpty(z)) listColumn.Add(Convert.ToInt32(z) - 1); });

                var pdfPTableEvent1 = new ReportTableEvent(dataTable, builder);

                if (block.ReportPageNum.IsPrint)
                {
                    pdfPTableEvent1.SetPageInfo(block.ReportPageNum.PageInfo_x, block.ReportPageNum.PageInfo_y, block.ReportPageNum.Content, block.ReportPageNum.FontSize);
                }


                if (block.ReportTableSubTotal.IsPrint)
                {
                    pdfPTableEvent1.SetSubTotal(1, block.ReportTableSubTotal.Data, listColumn.ToArray());
                    pdfPTableEvent1.SetSubTotalOptions(0, true);
                    dataTable.HeaderRows = 2;
                    dataTable.FooterRows = 1;
                    dataTable.SkipLastFooter = true;
                }

                dataTable.TableEvent = pdfPTableEvent1;
            }
            var stringArray = new string[rowNameLength, ColName.Length];
            var stringArraya = new string[rowNameLength, ColName.Length];
            var pa = 0;


            foreach (var z in block.ReportTableHeader.GetColumns().Where(z => z.IsPrint))
            {
                var zzz = Regex.Split(z.Title, StringResources.GetString(4790));
                var aaa = Regex.Split(z.TitleAlignment, StringResources.GetString(4790));
                for (int i = 0; i < rowNameLength; i++)
                {
                    stringArray[i, pa] = zzz[i];
                    stringArraya[i, pa] = aaa[i];
                }
                pa++;
            }


            // The header grid follows the same span and blanking rules as in RenderSection,
            // including the five-character field prefix.
            var dataTable1 = builder.CreateTable(ColName);
            for (int i = 0; i < rowNameLength; i++)
            {
                for (int j = 0; j < ColName.Length; j++)
                {
                    if (!string.IsNullOrEmpty(stringArray[i, j]))
                    {
                        var colspan = CountHorizontalSpan(stringArray, i, j);

                        if (colspan != 1)
                        {

                            if (stringArray[i, j].StartsWith(StringResources.GetString(4846)))
                            {
                                var s2 = stringArray[i, j].Substring(5);
                                builder.AddCell(dataTable1, record.GetFields()[s2], 1, colspan, Convert.ToInt32(stringArraya[i, j]), 5, headFont);
                            }
                            else
                            {
                                builder.AddCell(dataTable1, stringArray[i, j], 1, colspan, Convert.ToInt32(stringArraya[i, j]), 5, headFont);
                            }

                            
                            for (int k = j; k < j + colspan; k++)
                            {
                                stringArray[i, k] = "";
                            }
                        }
                        else
                        {
                            var rowspan = CountVerticalSpan(stringArray, i, j);


                            if (stringArray[i, j].StartsWith(StringResources.GetString(4846)))
                            {
                                var s2 = stringArray[i, j].Substring(5);
                                builder.AddCell(dataTable1, record.GetFields()[s2], rowspan, 1, Convert.ToInt32(stringArraya[i, j]), 5, headFont);
                            }

                            else
                            {
                                builder.AddCell(dataTable1, stringArray[i, j], rowspan, 1, Convert.ToInt32(stringArraya[i, j]), 5, headFont);
                            }


                            for (int k = i; k < i + rowspan; k++)
                            {
                                stringArray[k, j] = "";
                            }

                        }
                    }
                }
            }
            builder.AddNestedTable(dataTable, dataTable1, 1, ColName.Length);
            #endregion

            #region 分页小计显示列头处
            // Page-subtotal row placed right after the header, with the same ColumnIndex and
            // ColumnSpan layout.
            if (block.ReportTableSubTotal.IsPrint)
            {
                int haveGoneColSpan1 = 0;
                var listTableSubTotal = Regex.Split(block.ReportTableSum.Data, StringResources.GetString(4790)).ToList();
                var shuzhi = Regex.Split(block.ReportTableSum.DataColumn, StringResources.GetString(4790)).ToList();


                foreach (var z in block.ReportTableHeader.GetColumns().Where(o => o.IsPrint))
                {
                    if (haveGoneColSpan1 < block.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        builder.AddCell(dataTable, StringResources.GetString(4850), 1, 1, 1, 5, subTotalFont);
                    }
                    else if (haveGoneColSpan1 == block.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        builder.AddCell(dataTable, block.ReportTableSubTotal.Content, 1, block.ReportTableSubTotal.ColumnSpan, 1, 5, subTotalFont);
                    }
                    else if (haveGoneColSpan1 > block.ReportTableSubTotal.ColumnIndex + block.ReportTableSubTotal.ColumnSpan - 2)
                    {
                        builder.AddCell(dataTable, StringResources.GetString(4860), 1, 1, 1, 5, subTotalFont);
                    }
                    haveGoneColSpan1++;
                }

            }

            #endregion

            #region 表格主体内容
            // The grid's IsPrint flag again marks positions already covered by a merge.
            var grizdData = new List<GridCell>();

            int row_TableData = 0;
            int column_TableData = 0;
            foreach (var dic in record.GetRows())
            {
                column_TableData = 0;
                foreach (var z in  block.ReportTableHeader.GetColumns().Where(z => z.IsPrint))
                {
                    var cell = new GridCell();
                    cell.Data = dic[z.Data];
                    cell.SetRow(row_TableData);
                    cell.SetColumn(column_TableData);
                    cell.IsPrint = false;
                    grizdData.Add(cell);

                    column_TableData++;
                }
                row_TableData++;
            }

            row_TableData = 0;
            column_TableData = 0;
            var fenquanMerge = Regex.Split(block.ReportTableHeader.MergeContent, StringResources.GetString(4790)).ToList();
            if (record.GetMergeContent() != null)
            {
                fenquanMerge.AddRange(record.GetMergeContent());
            }
            foreach (var dic in record.GetRows())
            {
                column_TableData = 0;
                foreach (var z in block.ReportTableHeader.GetColumns().Where(z => z.IsPrint))
                {
                    // Covered positions are skipped, as in RenderSection.
                    if (grizdData.Any(o => o.GetRow() == row_TableData && o.GetColumn() == column_TableData && o.IsPrint))
                    {
                        column_TableData++;
                        continue;
                    }

                    // Horizontal merging over the same row in column order; a count of 1 falls
                    // through to the vertical check.
                    if (block.ReportTableHeader.IsMerge && fenquanMerge.Contains(dic[z.Data]))
                    {
                        var count = 1;

                        foreach (var grizdD in grizdData.Where(o => o.GetRow() == row_TableData && o.GetColumn() > column_TableData))
                        {
                            if (grizdD.Data != dic[z.Data])
                            {
                                break;
                            }

                            count++;
                            grizdD.IsPrint = true;
                        }
                        if (count != 1)
                        {
                            builder.AddCell(dataTable, dic[z.Data], 1, count, Convert.ToInt32(block.ReportTableHeader.MergeAlignment), 5, contentFont);

                            column_TableData++;
                            continue;
                        }

                    }

                    // An empty value gets a plain single cell, as in RenderSection.
                    if (z.IsMerge && !string.IsNullOrEmpty(dic[z.Data]))
                    {
                        var count = 1;


                        // Vertical merging down the same column in row order, marking the merged
                        // rows as covered.
                        foreach (var grizdD in grizdData.Where(o => o.GetColumn() == column_TableData && o.GetRow() >row_TableData))
                        {
                            if (grizdD.Data != dic[z.Data])
                            {
                                break;
                            }

                            count++;
                            grizdD.IsPrint = true;
                        }
                        if (count != 1)
                        {
                            builder.AddCell(dataTable, dic[z.Data], count, 1, Convert.ToInt32(z.DataAlignment), 5, contentFont);

                            column_TableData++;
                            continue;
                        }
                    }

                    builder.AddCell(dataTable, dic[z.Data], 1, 1, Convert.ToInt32(z.DataAlignment), 5, contentFont);
                    column_TableData++;
                }
                row_TableData++;
            }
            #endregion

            #region 合计列小计显示列头处
            // The second subtotal-layout row, placed after the body rows.
            if (block.ReportTableSubTotal.IsPrint)
            {
                int haveGoneColSpan2 = 0;
                var ziduan = Regex.Split(block.ReportTableSum.Data, StringResources.GetString(4790)).ToList();
                var shuzhi = Regex.Split(block.ReportTableSum.DataColumn, StringResources.GetString(4790)).ToList();


                foreach (var z in block.ReportTableHeader.GetColumns().Where(o => o.IsPrint))
                {
                    if (haveGoneColSpan2 < block.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        builder.AddCell(dataTable, StringResources.GetString(4850), 1, 1, 1, 5, subTotalFont);
                    }
                    else if (haveGoneColSpan2 == block.ReportTableSubTotal.ColumnIndex - 1)
                    {
                        builder.AddCell(dataTable, block.ReportTableSubTotal.Content, 1, block.ReportTableSubTotal.ColumnSpan, 1, 5, subTotalFont);
                    }
                    else if (haveGoneColSpan2 > block.ReportTableSubTotal.ColumnIndex + block.ReportTableSubTotal.ColumnSpan - 2)
                    {
                        builder.AddCell(dataTable, StringResources.GetString(4860), 1, 1, 1, 5, subTotalFont);
                    }
                    haveGoneColSpan2++;

                }

            }
            #endregion

            #region 合计列
            // Sum row: empty cells before the label, then record fields matched through the
            // 1-based DataColumn text.
            if (block.ReportTableSum.IsPrint)
            {
                int haveGoneColSpan = 0;
                var ziduan = Regex.Split(block.ReportTableSum.Data, StringResources.GetString(4790)).ToList();
                var shuzhi = Regex.Split(block.ReportTableSum.DataColumn, StringResources.GetString(4790)).ToList();

                foreach (var z in block.ReportTableHeader.GetColumns().Where(o => o.IsPrint))
                {
                    if (haveGoneColSpan < block.ReportTableSum.ColumnIndex - 1)
                    {
                        builder.AddCell(dataTable, "", 1, 1, 1, 5, sumFont);
                    }
                    else if (haveGoneColSpan == block.ReportTableSum.ColumnIndex - 1)
                    {
                        builder.AddCell(dataTable, block.ReportTableSum.Content, 1, block.ReportTableSum.ColumnSpan, 1, 5, sumFont);
                    }
                    else if (haveGoneColSpan > block.ReportTableSum.ColumnIndex + block.ReportTableSum.ColumnSpan - 2)
                    {
                        var xiaojiIndex = shuzhi.IndexOf((haveGoneColSpan + 1).ToString());

                        if (xiaojiIndex == -1)
                        {
                            builder.AddCell(dataTable, "", 1, 1, 1, 5, sumFont);
                        }
                        else
                        {
                            builder.AddCell(dataTable, record.GetFields()[ziduan[xiaojiIndex]], 1, 1, Convert.ToInt32(z.DataAlignment), 5, sumFont);
                        }

                    }
                    haveGoneColSpan++;
                }

            }
            #endregion

            // As in RenderSection, the table is attached only after all its rows are added, and
            // the trailing titles follow it in the chapter.
            builder.AddTableToChapter(dataTable, chapter);

            #region 末尾小标题

            // Items 3 to 5 build the trailing title table below the data table.
            if (block.ReportSmallTitle.GetTitleItems()[3].IsPrint || block.ReportSmallTitle.GetTitleItems()[4].IsPrint || block.ReportSmallTitle.GetTitleItems()[5].IsPrint)
            {
                var listSmallTitleColName = new List<float>();
                if (block.ReportSmallTitle.GetTitleItems()[3].IsPrint)
                {
                    listSmallTitleColName.Add(block.ReportSmallTitle.GetTitleItems()[3].Width);
                }
                if (block.ReportSmallTitle.GetTitleItems()[4].IsPrint)
                {
                    listSmallTitleColName.Add(block.ReportSmallTitle.GetTitleItems()[4].Width);
                }
                if (block.ReportSmallTitle.GetTitleItems()[5].IsPrint)
                {
                    listSmallTitleColName.Add(block.ReportSmallTitle.GetTitleItems()[5].Width);
                }

                var smallTitlePhrase = new iTextSharp.text.Phrase();
                var titleTable = builder.CreateTable(listSmallTitleColName.ToArray());

                if (block.ReportSmallTitle.GetTitleItems()[3].IsPrint)
                {
                    var t1Phrase = new iTextSharp.text.Phrase(record.GetFields()[block.ReportSmallTitle.GetTitleItems()[3].Content], titleFont);
                    var t1Cell = new iTextSharp.text.pdf.PdfPCell(t1Phrase);
                    t1Cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                    t1Cell.HorizontalAlignment = block.ReportSmallTitle.GetTitleItems()[3].Alignment;
                    t1Cell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    titleTable.AddCell(t1Cell);
                }
                if (block.ReportSmallTitle.GetTitleItems()[4].IsPrint)
                {
                    var t1Phrase = new iTextSharp.text.Phrase(record.GetFields()[block.ReportSmallTitle.GetTitleItems()[4].Content], titleFont);
                    var t1Cell = new iTextSharp.text.pdf.PdfPCell(t1Phrase);
                    t1Cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                    t1Cell.HorizontalAlignment = block.ReportSmallTitle.GetTitleItems()[4].Alignment;
                    t1Cell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    titleTable.AddCell(t1Cell);
                }
                if (block.ReportSmallTitle.GetTitleItems()[5].IsPrint)
                {
                    var t1Phrase = new iTextSharp.text.Phrase(record.GetFields()[block.ReportSmallTitle.GetTitleItems()[5].Content], titleFont);
                    var t1Cell = new iTextSharp.text.pdf.PdfPCell(t1Phrase);
                    t1Cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                    t1Cell.HorizontalAlignment = block.ReportSmallTitle.GetTitleItems()[5].Alignment;
                    t1Cell.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    titleTable.AddCell(t1Cell);
                }
                smallTitlePhrase.Add(titleTable);
                chapter.Add(smallTitlePhrase);

            }

            #endregion

        }


        /// <summary>
        /// Counts how many cells from [row, column] downward hold the same string, recursing one
        /// row at a time. span carries the running count, and callers leave it at 1. Example: a
        /// column "A", "A", "B" from row 0 compares rows 0 and 1 (equal, span 2), then rows 1 and 2
        /// (different), and returns 2. The result is at least 1, and two empty strings also compare
        /// equal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int CountVerticalSpan(string[,] cells, int row, int column, int span = 1)
        {
            var r = cells.GetLength(0);

            // row > r - 2 means there is no row below to compare; with three rows the recursion
            // stops at row 2 and the count so far is final.
            if (row > r - 2)
            {
                return span;
            }
            if (cells[row, column] == cells[row + 1, column])
            {
                return CountVerticalSpan(cells, row + 1, column, span + 1);
            }
            return span;
        }

        /// <summary>
        /// Works like CountVerticalSpan but across columns. For example, a header row "Total",
        /// "Total", "Qty" scanned from column 0 returns 2. The renderers call it only on a
        /// non-empty entry, and blanked positions to its right hold "" and so cannot match.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int CountHorizontalSpan(string[,] cells, int row, int column, int span = 1)
        {
            var c = cells.GetLength(1);

            // Stops at the last column, where there is no right neighbour; with a single column
            // the starting span is returned at once.
            if (column > c - 2)
            {
                return span;
            }
            if (cells[row, column] == cells[row, column + 1])
            {
                return CountHorizontalSpan(cells, row, column + 1, span + 1);
            }
            return span;
        }

    }
}
