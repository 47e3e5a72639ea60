/*
 * Renders one report chapter into a PDF section by walking the chapter's configured rows in order
 * and turning each row into a paragraph, a table, table cells, a table event or a footer setup.
 * FillChapter first picks the section title, then dispatches on each row's name. A shared
 * PdfPTable is created by the first row-table entry and filled by later row-table and
 * page-numbered entries, while a standalone compound table goes into the section at once.
 * Numbering counters, a pending footer row and the column templates are locals that carry over
 * from row to row, so the order of rows in the configuration matters. A failed lookup or an
 * exception stops the chapter with false; the shared table is appended and a page break added only
 * after every row succeeds.
 */
namespace Alvorio.CreatePdf
{
    using DataBaseInterFace;
    using DataBaseInterFace.Model;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PdfTableSummaries;
    using PdfTableModels;
    using PdfWriting;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using App.Reporting;

    public partial class CreatePdf : ICreatePdf, IInit
    {
        /// <summary>
        /// Used by FillChapter's catch block to record the chapter name and then the exception
        /// before the method returns false.
        /// </summary>
        private ClassLog logger;
        /// <summary>
        /// Resolves the section title from report data when the chapter gives ReportChapterData
        /// instead of a literal title.
        /// </summary>
        private DataCommon dataCommon = new DataCommon();

        #region 生成图表Chapter到pdf文档中
        /// <summary>
        /// Writes chapter p of report data m into document o through writer s. Returns false as
        /// soon as a row cannot be configured, a cell value resolves to null or a row throws, and
        /// true otherwise, including when the chapter is skipped. Elements already added to the
        /// section stay there on a false return, but the shared table is then never attached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        internal bool FillChapter(ReportData m, Chapter o, PrintReport p, PdfReportWriter s)
        {
            bool flag;
            // A chapter tied to an item source is printed only if that source yields at least one
            // record; with no source it always prints. An empty source skips the chapter entirely,
            // with no section and no progress step, yet still returns true, so callers treat it as
            // success.
            if (string.IsNullOrEmpty(p.IsPrintItemSource) || (ResolveDataList(m, p.IsPrintItemSource, null).Count != 0))
            {
                // Advances the writer's progress by one step per printed chapter, before any
                // content is produced.
                s.StepProgress(1);
                Section section = null;
                // With no ReportChapterData, the literal ReportChapter text becomes the level-1
                // section title.
                if (p.ReportChapterData == null)
                {
                    section = s.AddSection2(p.ReportChapter, 1, o);
                }
                else
                {
                    // ReportChapterData is a comma list: the first part is the key, and an
                    // optional second part is the extra argument to GetKeyString. For example
                    // "Title,Field" gives GetKeyString(m, "Title", "Field"), while "Title" alone,
                    // or a list of three parts, passes an empty string.
                    string[] strArray = p.ReportChapterData.Split(new char[] { ',' });
                    string strChartName1 = this.dataCommon.GetKeyString(m, strArray[0], (strArray.Length == 2) ? strArray[1] : "");
                    section = s.AddSection2(strChartName1, 1, o);
                }
                // The shared table is created by the first CompoundRowTable row and later used by
                // CompoundTableHasPageNumber, Image and FooterRow rows. Those rows need a
                // CompoundRowTable before them, because they use table directly. flag2 and item
                // hold a FooterRow until the next CompoundRowTable writes it.
                PdfPTable table = null;
                bool flag2 = false;
                TableCell item = null;
                // Column templates applied to each data record in CompoundRowTable rows. The list
                // is filled while empty and replaced only when a row sets ResetColumns.
                List<TableCell> list = new List<TableCell>();
                // Outline numbering counters shared by all rows: num is level 1, num3 level 2,
                // num5 level 3, num2 level 4 and num4 level 5. In page-numbered rows, stepping a
                // level clears every deeper level. In CompoundRowTable rows, AutoNumber clears
                // only num3, so AutoNumber, AutoNumber2, AutoNumber2, AutoNumber prints "1",
                // "1.1", "1.2", "2".
                int num = 0;
                int num2 = 0;
                int num3 = 0;
                int num4 = 0;
                int num5 = 0;
                // Set once a PublicPageNumber reset has changed num3 within the current
                // CompoundTableHasPageNumber row; it is cleared when that row ends.
                bool flag3 = false;
                // Marks whether the first sub-row's PublicPageNumber reset has been applied for
                // the current page-numbered row.
                int num6 = 0;
                foreach (TableCell row2 in p.Rows)
                {
                    // Configuration is applied to the writer for each row before its content, and
                    // a failure aborts the whole chapter.
                    if (!this.ApplyConfig(s, row2, false))
                    {
                        return false;
                    }
                    // Any exception in a row ends the chapter with false. This covers an attribute
                    // that fails to parse and a required attribute key that is absent.
                    try
                    {
                        switch (row2.GetName())
                        {
                            // A free-text row becomes a paragraph added directly to the section; a
                            // null value means resolution failed.
                            case "annotation":
                                {
                                    string str = this.ResolveCellValue2(m, row2);
                                    if (str == null)
                                    {
                                        return false;
                                    }
                                    Paragraph element = this.CreateParagraph(s, str, row2);
                                    section.Add(element);
                                    break;
                                }
                            // A self-contained table: its own PdfPTable gets one cell per sub-row,
                            // in order, and is added to the section at once. It therefore appears
                            // before the shared table, which is attached only after all rows.
                            case "CompoundTable":
                                {
                                    PdfPTable table2 = this.CreateTable(s, row2, false);
                                    foreach (TableCell column in row2.GetSubRows())
                                    {
                                        // ResetAutoNumber is given the level-1 counter and the
                                        // Completed key, so a marked sub-row can restart numbering
                                        // for later rows. Cells in this table print resolved text
                                        // only and never step the counters.
                                        this.ResetAutoNumber(column, "Completed", ref num, 0);
                                        string str2 = this.ResolveCellValue2(m, column);
                                        if (str2 == null)
                                        {
                                            return false;
                                        }
                                        // Row and column spans come straight from the template,
                                        // and the group id passed is a fixed 0 rather than the
                                        // cell's own.
                                        s.AddTableCell(table2, str2, column.RowSpan, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), new int?(0));
                                    }
                                    s.AddElementToSection(table2, section);
                                    break;
                                }
                            case "CompoundRowTable":
                                {
                                    // A data-driven table: one line of column cells per child
                                    // record of m, plus detail cells from sub-rows. The filter
                                    // delegate is cached on first use and reused afterwards.
                                    var rootFilter = PredicateCache.CachedSectionFilter32 ?? (PredicateCache.CachedSectionFilter32 = PredicateCache.Instance.RootCellWithMarkerS);
                                    num6 = 0;
                                    // Only the first CompoundRowTable creates the table, so later
                                    // ones append cells to the same PdfPTable and share its column
                                    // layout.
                                    if (table == null)
                                    {
                                        table = this.CreateTable(s, row2, false);
                                    }
                                    // The header and the column templates are built while the list
                                    // is empty, normally only for the first such row. If the
                                    // filter finds no children, both are built again on the next
                                    // row.
                                    if (list.Count == 0)
                                    {
                                        list = row2.GetChildren().Where(rootFilter).ToList();
                                        this.CreateHeader(s, row2, table);
                                    }
                                    bool flag5 = true;
                                    // A row with an IsPrintItemSource attribute is skipped when
                                    // that source has no records. The break leaves the table, the
                                    // column list and the counters as they were.
                                    if (row2.GetAttributes().ContainsKey("IsPrintItemSource"))
                                    {
                                        string strItemSource = row2.GetAttributes()["IsPrintItemSource"];
                                        if (this.ResolveDataList(m, strItemSource, null).Count<QingBiaoData>() == 0)
                                        {
                                            flag5 = false;
                                        }
                                    }
                                    if (!flag5)
                                    {
                                        break;
                                    }
                                    // ResetColumns swaps in a different set of child templates,
                                    // chosen with a second cached filter, for this row and later
                                    // ones.
                                    if (row2.ResetColumns)
                                    {
                                        var resetFilter = PredicateCache.CachedSectionFilter33 ?? (PredicateCache.CachedSectionFilter33 = PredicateCache.Instance.RootCellWithMarkerT);
                                        list = row2.GetChildren().Where(resetFilter).ToList();
                                    }
                                    // Completed on the row restarts level-1 numbering, so the
                                    // row's first AutoNumber prints 1 again.
                                    if (row2.GetAttributes().ContainsKey("Completed"))
                                    {
                                        num = 0;
                                    }
                                    // A pending FooterRow is written into the shared table once,
                                    // before this row's data, and then cleared. Its cells keep the
                                    // template spans and group ids.
                                    if (flag2)
                                    {
                                        foreach (TableCell column2 in item.GetSubRows())
                                        {
                                            string str3 = this.ResolveCellValue2(m, column2);
                                            if (str3 == null)
                                            {
                                                return false;
                                            }
                                            s.AddTableCell(table, str3, column2.RowSpan, column2.ColSpan, column2.hAlign, column2.vAlign, column2.ResolveFont(), column2.GetGroupId());
                                        }
                                        flag2 = false;
                                    }
                                    // Each child of m yields a line of column cells when it passes
                                    // the row's column filter, and then detail cells from sub-rows
                                    // when it passes the header filter. A null filter accepts
                                    // every child.
                                    foreach (ReportData child in m.Children)
                                    {
                                        if ((row2.GetColFilter() == null) || row2.GetColFilter()(child))
                                        {
                                            foreach (TableCell column3 in list)
                                            {
                                                // The column template is resolved against the child.
                                                // The result is either a marker word handled below
                                                // or literal text.
                                                string str4 = this.ResolveCellText(child, column3);
                                                if (str4 == null)
                                                {
                                                    return false;
                                                }
                                                // AutoNumber steps level 1 and restarts level 2, so
                                                // with num at 3 it prints "4" and the next
                                                // AutoNumber2 prints "4.1".
                                                if (str4 == "AutoNumber")
                                                {
                                                    num += 1;
                                                    num3 = 0;
                                                    s.AddTableCell(table, num.ToString(), 1, 1, column3.hAlign, column3.vAlign, column3.ResolveFont(), column3.GetGroupId());
                                                }
                                                else if (str4 == "AutoNumber2")
                                                {
                                                    num3 += 1;
                                                    s.AddTableCell(table, num.ToString() + "." + num3.ToString(), 1, 1, column3.hAlign, column3.vAlign, column3.ResolveFont(), column3.GetGroupId());
                                                }
                                                else if (str4 == "Sum")
                                                {
                                                    // Sum totals a value taken from each grandchild
                                                    // through a cached selector; a zero total prints an
                                                    // empty cell instead of 0.
                                                    decimal num8 = child.Children.Select<ReportData, decimal>(PredicateCache.CachedDwgcAmount03 ?? (PredicateCache.CachedDwgcAmount03 = PredicateCache.Instance.SumHjForGroupWCMm)).Sum();
                                                    if (num8 != 0M)
                                                    {
                                                        s.AddTableCell(table, num8.ToString(), 1, 1, column3.hAlign, column3.vAlign, column3.ResolveFont(), column3.GetGroupId());
                                                    }
                                                    else
                                                    {
                                                        s.AddTableCell(table, "", 1, 1, column3.hAlign, column3.vAlign, column3.ResolveFont(), column3.GetGroupId());
                                                    }
                                                }
                                                else
                                                {
                                                    s.AddTableCell(table, str4, 1, 1, column3.hAlign, column3.vAlign, column3.ResolveFont(), column3.GetGroupId());
                                                }
                                            }
                                        }
                                        if ((row2.GetHeaderFilter() == null) || row2.GetHeaderFilter()(child))
                                        {
                                            // Each sub-row's Completed setting is offered to
                                            // ResetAutoNumber for level 1 before the sub-row is
                                            // evaluated for this child.
                                            foreach (TableCell column4 in row2.GetSubRows())
                                            {
                                                this.ResetAutoNumber(column4, "Completed", ref num, 0);
                                                // A sub-row with no isEnable setting always applies;
                                                // otherwise its predicate decides for each child.
                                                if ((column4.isEnable == null) || column4.GetCellPredicate()(child))
                                                {
                                                    // An ItemSource sub-row expands into one line per
                                                    // record of its data list, looked up from the child
                                                    // with m passed as well. Each line uses the column
                                                    // templates.
                                                    if (column4.GetName() == "ItemSource")
                                                    {
                                                        foreach (QingBiaoData record in this.ResolveDataList(child, column4.ItemSource, m))
                                                        {
                                                            foreach (TableCell column5 in list)
                                                            {
                                                                string text3 = this.ResolveCellText(record, column5);
                                                                if (text3 == null)
                                                                {
                                                                    return false;
                                                                }
                                                                // With IncludeDicText, level 1 is not stepped. The
                                                                // text is the current num, followed by "." and the
                                                                // record's ItemValue entry when the record has the
                                                                // key named by the attribute. With num at 2 and an
                                                                // ItemValue of x, this prints "2.x". Without that
                                                                // attribute, num is stepped first. Either way level
                                                                // 2 restarts.
                                                                if (text3 == "AutoNumber")
                                                                {
                                                                    string text1 = num.ToString();
                                                                    if (column5.GetAttributes().ContainsKey("IncludeDicText"))
                                                                    {
                                                                        if (record.DicData.ContainsKey(column5.GetAttributes()["IncludeDicText"]))
                                                                        {
                                                                            text1 = text1 + "." + record.DicData["ItemValue"];
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        num += 1;
                                                                        text1 = num.ToString();
                                                                    }
                                                                    num3 = 0;
                                                                    // Lines from item records always span one row but
                                                                    // take the template's column span.
                                                                    s.AddTableCell(table, text1, 1, column5.ColSpan, column5.hAlign, column5.vAlign, column5.ResolveFont(), column5.GetGroupId());
                                                                }
                                                                else if (text3 == "AutoNumber2")
                                                                {
                                                                    num3 += 1;
                                                                    s.AddTableCell(table, num.ToString() + "." + num3.ToString(), 1, column5.ColSpan, column5.hAlign, column5.vAlign, column5.ResolveFont(), column5.GetGroupId());
                                                                }
                                                                else
                                                                {
                                                                    s.AddTableCell(table, text3, 1, column5.ColSpan, column5.hAlign, column5.vAlign, column5.ResolveFont(), column5.GetGroupId());
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Other sub-rows resolve against the child, and
                                                        // their spans can depend on the child through
                                                        // GetRowSpan and GetColSpan. Column cells, by
                                                        // contrast, always span one row and one column.
                                                        string str8 = this.ResolveCellValue(child, column4);
                                                        if (str8 == null)
                                                        {
                                                            return false;
                                                        }
                                                        int num9 = this.GetRowSpan(child, column4);
                                                        int num10 = this.GetColSpan(child, column4);
                                                        if (str8 == "AutoNumber")
                                                        {
                                                            num += 1;
                                                            num3 = 0;
                                                            s.AddTableCell(table, num.ToString(), num9, num10, column4.hAlign, column4.vAlign, column4.ResolveFont(), column4.GetGroupId());
                                                        }
                                                        else if (str8 == "AutoNumber2")
                                                        {
                                                            num3 += 1;
                                                            s.AddTableCell(table, num.ToString() + "." + num3.ToString(), num9, num10, column4.hAlign, column4.vAlign, column4.ResolveFont(), column4.GetGroupId());
                                                        }
                                                        else
                                                        {
                                                            s.AddTableCell(table, str8, num9, num10, column4.hAlign, column4.vAlign, column4.ResolveFont(), column4.GetGroupId());
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                }
                            // A single line of cells with up to five numbering levels, written
                            // into the shared table. It resolves against m itself rather than
                            // against its children.
                            case "CompoundTableHasPageNumber":
                                {
                                    bool flag7 = true;
                                    // As with CompoundRowTable, an empty IsPrintItemSource list
                                    // skips the row and leaves all shared state untouched.
                                    if (row2.GetAttributes().ContainsKey("IsPrintItemSource"))
                                    {
                                        string strItemSource2 = row2.GetAttributes()["IsPrintItemSource"];
                                        if (this.ResolveDataList(m, strItemSource2, null).Count<QingBiaoData>() == 0)
                                        {
                                            flag7 = false;
                                        }
                                    }
                                    if (!flag7)
                                    {
                                        break;
                                    }
                                    num6 = 0;
                                    // Before the loop, the first sub-row's PublicPageNumber
                                    // setting is offered to ResetAutoNumber for the level-2
                                    // counter.
                                    if (row2.GetSubRows().Count != 0)
                                    {
                                        if (num6 == 0)
                                        {
                                            this.ResetAutoNumber(row2.GetSubRows()[0], "PublicPageNumber", ref num3, 0);
                                            num6++;
                                        }
                                    }
                                    foreach (TableCell column6 in row2.GetSubRows())
                                    {
                                        // Each sub-row can restart level 1 through Completed.
                                        // PublicPageNumber resets of level 2 are tried on each
                                        // sub-row until one changes num3; after that, flag3 blocks
                                        // further resets in this row.
                                        this.ResetAutoNumber(column6, "Completed", ref num, 0);
                                        int num11 = num3;
                                        if (!flag3)
                                        {
                                            this.ResetAutoNumber(column6, "PublicPageNumber", ref num3, 0);
                                            if (num11 != num3)
                                            {
                                                flag3 = true;
                                            }
                                        }
                                        // PageOffset is a comma list whose fourth part names
                                        // another attribute holding two alternatives separated by
                                        // '*'. The first alternative is kept when the data list
                                        // for the whole PageOffset string has records, and the
                                        // second otherwise; "A*B" becomes "A" when records exist.
                                        // The result overwrites that attribute on the template
                                        // itself, so it persists for later uses of the same
                                        // template.
                                        if (column6.GetAttributes().ContainsKey("PageOffset"))
                                        {
                                            bool flag8 = true;
                                            string strPageOffset = column6.GetAttributes()["PageOffset"];
                                            string[] src = strPageOffset.Split(new char[] { ',' });
                                            if (this.ResolveDataList(m, strPageOffset, null).Count<QingBiaoData>() == 0)
                                            {
                                                flag8 = false;
                                            }
                                            if (flag8)
                                            {
                                                column6.GetAttributes()[src[3]] = column6.GetAttributes()[src[3]].Split(new char[] { '*' })[0];
                                            }
                                            else
                                            {
                                                column6.GetAttributes()[src[3]] = column6.GetAttributes()[src[3]].Split(new char[] { '*' })[1];
                                            }
                                        }
                                        // The cell text is resolved against m and may then be
                                        // rewritten. DigitalPointData joins fields from its
                                        // records into the text. btnName is appended when the
                                        // cell's ItemSource is non-empty and has records.
                                        string text5 = this.ResolveCellValue(m, column6);
                                        if (column6.GetAttributes().ContainsKey("DigitalPointData"))
                                        {
                                            List<QingBiaoData> list3 = this.ResolveDataList(m, column6.GetAttributes()["DigitalPointData"], null);
                                            text5 = this.JoinRecordFields(list3, text5, column6.GetAttributes()["DigitalPointData"]);
                                        }
                                        if (column6.GetAttributes().ContainsKey("btnName") && ((column6.ItemSource != "") && (this.ResolveDataList(m, column6.ItemSource, null).Count != 0)))
                                        {
                                            text5 = text5 + column6.GetAttributes()["btnName"];
                                        }
                                        // A null text here stops the chapter.
                                        if (text5 == null)
                                        {
                                            return false;
                                        }
                                        if (text5 == "AutoNumber")
                                        {
                                            num += 1;
                                            num3 = 0;
                                            num5 = 0;
                                            num2 = 0;
                                            num4 = 0;
                                            s.AddTableCell(table, num.ToString(), column6.RowSpan, column6.ColSpan, column6.hAlign, column6.vAlign, column6.ResolveFont(), column6.GetGroupId());
                                        }
                                        else if (text5 == "AutoNumber2")
                                        {
                                            num3 += 1;
                                            num5 = 0;
                                            num2 = 0;
                                            num4 = 0;
                                            s.AddTableCell(table, string.Concat(new object[] { num, ".", num3 }), column6.RowSpan, column6.ColSpan, column6.hAlign, column6.vAlign, column6.ResolveFont(), column6.GetGroupId());
                                        }
                                        else if (text5 == "AutoNumber3")
                                        {
                                            num5++;
                                            num2 = 0;
                                            num4 = 0;
                                            s.AddTableCell(table, string.Concat(new object[] { num, ".", num3, ".", num5 }), column6.RowSpan, column6.ColSpan, column6.hAlign, column6.vAlign, column6.ResolveFont(), column6.GetGroupId());
                                        }
                                        else if (text5 == "AutoNumber4")
                                        {
                                            num2++;
                                            num4 = 0;
                                            s.AddTableCell(table, string.Concat(new object[] { num, ".", num3, ".", num5, ".", num2 }), column6.RowSpan, column6.ColSpan, column6.hAlign, column6.vAlign, column6.ResolveFont(), column6.GetGroupId());
                                        }
                                        else if (text5 == "AutoNumber5")
                                        {
                                            num4++;
                                            s.AddTableCell(table, string.Concat(new object[] { num, ".", num3, ".", num5, ".", num2, ".", num4 }), column6.RowSpan, column6.ColSpan, column6.hAlign, column6.vAlign, column6.ResolveFont(), column6.GetGroupId());
                                        }
                                        else if (text5.Contains("FileNameAutoNumber"))
                                        {
                                            num += 1;
                                            s.AddTableCell(table, text5.Substring(13) + "." + num, 1, column6.ColSpan, column6.hAlign, column6.vAlign, column6.ResolveFont(), column6.GetGroupId());
                                        }
                                        else if (column6.GetAttributes().ContainsKey("defaultIsElement"))
                                        {
                                            bool flag9;
                                            if (bool.TryParse(column6.GetAttributes()["defaultIsElement"], out flag9) && flag9)
                                            {
                                                s.AddTableCell(table, "<chunk>" + text5, column6.RowSpan, column6.ColSpan, column6.hAlign, column6.vAlign, column6.ResolveFont(), column6.GetGroupId());
                                            }
                                            else
                                            {
                                                s.AddTableCell(table, text5, column6.RowSpan, column6.ColSpan, column6.hAlign, column6.vAlign, column6.ResolveFont(), column6.GetGroupId());
                                            }
                                        }
                                        else
                                        {
                                            s.AddTableCell(table, text5, column6.RowSpan, column6.ColSpan, column6.hAlign, column6.vAlign, column6.ResolveFont(), column6.GetGroupId());
                                        }
                                    }
                                    flag3 = false;
                                    break;
                                }
                            // An Image row configures the shared table rather than drawing
                            // anything. It builds a SummaryTableEvent over the table and installs
                            // it as the table's event, replacing any earlier one.
                            case "Image":
                                {
                                    SummaryTableEvent tableEvent = new SummaryTableEvent(table, s);
                                    // isLongPrint places "totalpage" text between StartColIndex
                                    // and EndColIndex using AllRowCount. All three attributes must
                                    // be present and parse as integers, or the row throws.
                                    if (row2.GetAttributes().ContainsKey("isLongPrint") && bool.Parse(row2.GetAttributes()["isLongPrint"]))
                                    {
                                        int startColIndex = int.Parse(row2.GetAttributes()["StartColIndex"]);
                                        int num17 = int.Parse(row2.GetAttributes()["EndColIndex"]);
                                        int num19 = int.Parse(row2.GetAttributes()["AllRowCount"]);
                                        tableEvent.SetTextPosition(startColIndex, num17, "totalpage", num19);
                                    }
                                    // MarginToSpace trims table rows through the writer by the
                                    // given integer.
                                    if (row2.GetAttributes().ContainsKey("MarginToSpace"))
                                    {
                                        s.TrimTableRows(table, int.Parse(row2.GetAttributes()["MarginToSpace"]));
                                    }
                                    if (row2.GetAttributes().ContainsKey("SkipLastFooter"))
                                    {
                                        // SkipLastFooter must parse as a boolean, or the row
                                        // throws.
                                        table.SkipLastFooter = bool.Parse(row2.GetAttributes()["SkipLastFooter"]);
                                    }
                                    // isAllPageRow sums column ColIndex through GetCellNumber.
                                    // beferRowCount is either one integer or a comma list, so
                                    // "2,5" gives {2, 5} and "3" gives {3}.
                                    if (row2.GetAttributes().ContainsKey("isAllPageRow") && bool.Parse(row2.GetAttributes()["isAllPageRow"]))
                                    {
                                        int colIndex = int.Parse(row2.GetAttributes()["ColIndex"]);
                                        string strArray6 = row2.GetAttributes()["beferRowCount"];
                                        int[] numArray = null;
                                        if (strArray6.Contains(","))
                                        {
                                            string[] strArray7 = strArray6.Split(new char[] { ',' });
                                            numArray = new int[strArray7.Length];
                                            for (int j = 0; j < strArray7.Length; j++)
                                            {
                                                int num22 = int.Parse(strArray7[j]);
                                                numArray[j] = num22;
                                            }
                                        }
                                        else
                                        {
                                            int num23 = int.Parse(strArray6);
                                            numArray = new int[1];
                                            numArray[0] = num23;
                                        }
                                        tableEvent.SetSumByProvider(colIndex, new SummaryTableEvent.CellValueProvider(this.GetCellNumber), numArray);
                                        // AllPageRow and AllPageRowIncludeCurrent must parse as an
                                        // integer and a boolean respectively.
                                        tableEvent.SetAfterXJRows(int.Parse(row2.GetAttributes()["AllPageRow"]), bool.Parse(row2.GetAttributes()["AllPageRowIncludeCurrent"]));
                                    }
                                    table.TableEvent = tableEvent;
                                    break;
                                }
                            // A FooterRow is only remembered here; its cells are written by the
                            // next CompoundRowTable. FooterRows, if given, sets the shared table's
                            // footer row count straight away.
                            case "FooterRow":
                                {
                                    flag2 = true;
                                    item = row2;
                                    if (row2.GetAttributes().ContainsKey("FooterRows"))
                                    {
                                        table.FooterRows = int.Parse(row2.GetAttributes()["FooterRows"]);
                                    }
                                    break;
                                }
                        }
                    }
                    catch (Exception exception)
                    {
                        this.logger.WriteLog("WriteReport:" + p.ReportChapter);
                        this.logger.WriteLog(exception);
                        return false;
                    }
                }
                // The shared table joins the section after all rows, so it follows any paragraphs
                // and compound tables regardless of row order. With no CompoundRowTable, nothing
                // is added here.
                if (table != null)
                {
                    s.AddElementToSection(table, section);
                }
                // Each printed chapter ends with a page break, so the next chapter starts on a new
                // page.
                section.NewPage();
                flag = true;
            }
            else
            {
                // Skipped chapters still report success.
                flag = true;
            }
            return flag;
        }
        #endregion
    }
}
