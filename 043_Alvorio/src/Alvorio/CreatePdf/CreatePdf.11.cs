/*
 * Renders one chapter of a PDF report with iTextSharp by walking the report's EntityCols in order
 * and choosing a branch by each element's name: paragraphs, self-contained row tables, data-bound
 * tables, one-table-per-item split tables, column-split tables, group and summary rows, header
 * tables, table events and footer rows. The elements share one current PdfPTable, one list of
 * column cells and a five-level running number, so earlier elements decide which table and columns
 * later ones write into, and numbering carries on across tables. Paragraphs, row tables and
 * finished tables are collected in a Chapter that is written to the document at the end, while
 * split-table elements flush their output to the document as they go. An element rejected by
 * ApplyConfig, a value that resolves to null, or any caught exception stops the chapter and makes
 * the method return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ImportMem;
using PdfTableModels;
using PdfTableSummaries;
using PdfWriting;
using App.Reporting;
using Resources;

namespace Alvorio.CreatePdf
{
    public partial class CreatePdf : ICreatePdf, IInit
    {
        /// <summary>
        /// Renders the chapter described by o into the document held by p, reading values from m.
        /// Returns true when the chapter was written, or when it was skipped because its print-item
        /// source is empty. Returns false when ApplyConfig rejects an element, a cell value
        /// resolves to null, or an exception is caught. The NoInlining attribute stops the JIT from
        /// inlining this method into its callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool RenderChapter(XmData m, PrintReport o, PdfReportWriter p)
        {
            // BeginChapter runs before the skip test below, so it is called even for a chapter
            // that ends up writing nothing.
            p.BeginChapter(1);
            // A chapter bound to a print-item source is printed only when that source, resolved
            // from m.xmdw, yields at least one item. An empty list is not an error: the method
            // returns true without creating or adding any chapter.
            if (!string.IsNullOrEmpty(o.IsPrintItemSource) && ResolveDataList(m.xmdw, o.IsPrintItemSource, null).Count == 0)
            {
                return true;
            }

            // Paragraphs, row tables and finished tables are added to this chapter. It reaches the
            // document at the end of the method, or earlier when a split-page element flushes its
            // elements.
            Chapter c = p.CreateChapter(o.ReportChapter, true);

            // The current table is shared by all elements in turn. Data, list and column-split
            // elements create it only while it is null. Group, summary, table-event and footer
            // elements write into or configure whatever table an earlier element left here. A
            // header table replaces it.
            PdfPTable table = null;
            // Set by a footer-row element together with meiyecols. The next data-table element
            // consumes both: it writes the stored sub rows once before its data and then clears
            // the flag. For this to happen, the footer element has to come before the data table
            // in EntityCols.
            bool isMeiYeHeader = false;
            TableCell meiyecols = null;

            // Holds the column cells used for every data row. It is filled only while empty,
            // together with the header row, so later tables reuse the first table's columns. This
            // changes only when an element sets ResetColumns or when the column-split branch
            // clears the list between pages.
            List<TableCell> cols = new List<TableCell>();

            // autoindex and index1 to index4 form a five-level running number shared by all tables
            // of the chapter. A marker at level n increments its own counter, zeroes the deeper
            // ones, and writes the counters down to that level joined by numberSeparator. For
            // example, the markers autoNo1, autoNo2, autoNo2, autoNo3 write 1, then 1 sep 1, then
            // 1 sep 2, then 1 sep 2 sep 1. ResetAutoNumber receives autoindex by reference, so it
            // can change the counter before a cell is resolved.
            int autoindex = 0;
            int index1 = 0;
            int index2 = 0;
            int index3 = 0;
            int index4 = 0;

            // Element names, attribute keys, marker values and fixed texts all come from
            // NativeCryptoHelper.DecryptPayloadText by numeric id and are compared with ordinal
            // string equality. An element whose name matches none of the branches adds nothing
            // beyond its ApplyConfig call.
            string paragraphName = NativeCryptoHelper.DecryptPayloadText(13344);
            string rowTableName = NativeCryptoHelper.DecryptPayloadText(15508);
            string dataTableName = NativeCryptoHelper.DecryptPayloadText(15540);
            string listTableName = NativeCryptoHelper.DecryptPayloadText(14926);
            string columnSplitTableName = NativeCryptoHelper.DecryptPayloadText(14948);
            string groupRowName = NativeCryptoHelper.DecryptPayloadText(15552);
            string summaryRowName = NativeCryptoHelper.DecryptPayloadText(15562);
            string headerTableName = NativeCryptoHelper.DecryptPayloadText(15582);
            string tableEventName = NativeCryptoHelper.DecryptPayloadText(15612);
            string footerRowName = NativeCryptoHelper.DecryptPayloadText(15636);
            string autoNumberKey = NativeCryptoHelper.DecryptPayloadText(15652);
            string autoNo1 = NativeCryptoHelper.DecryptPayloadText(15686);
            string autoNo2 = NativeCryptoHelper.DecryptPayloadText(15710);
            string autoNo3 = NativeCryptoHelper.DecryptPayloadText(15736);
            string autoNo4 = NativeCryptoHelper.DecryptPayloadText(15762);
            string autoNo5 = NativeCryptoHelper.DecryptPayloadText(15788);
            string childSumMarker = NativeCryptoHelper.DecryptPayloadText(15814);
            // Placed between the counters of a multi-level number and before the counter appended
            // to a prefixed number.
            string numberSeparator = NativeCryptoHelper.DecryptPayloadText(11778);
            string prefixedNumberMarker = NativeCryptoHelper.DecryptPayloadText(16396);
            // A row carrying this attribute key is resolved against m.xmdw instead of the current
            // item.
            string rootDataKey = NativeCryptoHelper.DecryptPayloadText(15824);
            // showEmptyKey and enabledValue together switch on the placeholder row that is written
            // for an empty item list.
            string showEmptyKey = NativeCryptoHelper.DecryptPayloadText(15836);
            string enabledValue = NativeCryptoHelper.DecryptPayloadText(11482);
            string disabledValue = NativeCryptoHelper.DecryptPayloadText(11444);
            string emptyCellText = NativeCryptoHelper.DecryptPayloadText(15864);
            // When this attribute is set to enabledValue on a split-page element, a page break is
            // inserted after each per-item table.
            string newPageKey = NativeCryptoHelper.DecryptPayloadText(15870);
            string dynamicHeaderKey = NativeCryptoHelper.DecryptPayloadText(15892);
            // columnsPerPageKey overrides how many plain columns fit on one page of a column-split
            // table. pageMarkKey pins sub rows, and marks nested items, by page.
            string columnsPerPageKey = NativeCryptoHelper.DecryptPayloadText(15920);
            string pageMarkKey = NativeCryptoHelper.DecryptPayloadText(15956);
            // When this attribute is present, a group or summary element is shown only if the
            // source it names yields something. Group elements treat sources that start with
            // listSourcePrefix as lists.
            string visibleSourceKey = NativeCryptoHelper.DecryptPayloadText(15972);
            string listSourcePrefix = NativeCryptoHelper.DecryptPayloadText(13000);

            // The first pass applies the configuration of each element in order, ignoring the
            // result, until it reaches the first element named "SplitPage". Elements up to and
            // including that one are therefore configured twice, because the second pass calls
            // ApplyConfig again.
            foreach (var col in o.EntityCols)
            {
                ApplyConfig(p, col, true);

                if (col.GetName() == "SplitPage")
                {
                    // The chapter returned by CreateChapter, still without content, goes to the
                    // document at once. Everything that follows is collected in a fresh
                    // Chapter(1). The break means only the first SplitPage element triggers this.
                    p.PdfDocument.Add(c);
                    c = new Chapter(1);

                    break;
                }
            }

            foreach (var col in o.EntityCols)
            {
                // In the second pass, a false result from ApplyConfig ends the whole chapter with
                // false before anything of that element is written.
                if (!ApplyConfig(p, col, true))
                    return false;
                // Everything inside this try runs once per element. An exception from any branch,
                // including int.Parse or bool.Parse on a malformed attribute, is logged in the
                // catch below and ends the chapter with false.
                try
                {
                    string name = col.GetName();

                    // A paragraph element resolves its text against m and adds it directly to the
                    // chapter, not to the current table.
                    if (name == paragraphName)
                    {
                        string text = ResolveCellValue2(m, col);
                        // Throughout this method, null from a resolver counts as a resolution
                        // failure: the chapter stops and returns false. An empty string, by
                        // contrast, is simply written as an empty cell.
                        if (text == null)
                        {
                            return false;
                        }
                        Paragraph paragraph = CreateParagraph(p, text, col);
                        c.Add(paragraph);
                    }
                    else if (name == rowTableName)
                    {
                        // A row table is built only from the element's own sub rows. Each cell is
                        // resolved against m, keeps its configured spans and uses group id 0. The
                        // table never touches the shared table or cols, and it goes into the
                        // chapter as soon as it is filled.
                        PdfPTable rowTable = CreateTable(p, col, false);
                        foreach (TableCell cell in col.GetSubRows())
                        {
                            ResetAutoNumber(cell, autoNumberKey, ref autoindex, 0);
                            string value = ResolveCellValue2(m, cell);
                            if (value == null)
                            {
                                return false;
                            }
                            // Auto-number markers are not expanded in a row table. Whatever
                            // ResolveCellValue2 returns is written as it stands, so only the
                            // ResetAutoNumber call above affects the counter.
                            p.AddTableCell(rowTable, value, cell.RowSpan, cell.ColSpan, cell.hAlign, cell.vAlign, cell.ResolveFont(), 0);
                        }
                        c.Add(rowTable);
                    }
                    else if (name == dataTableName)
                    {
                        // An existing shared table is reused, so consecutive data elements append
                        // their rows to one PdfPTable.
                        if (table == null)
                        {
                            table = CreateTable(p, col, false);
                        }
                        if (cols.Count == 0)
                        {
                            // The columns and the header row come from the first element that
                            // finds cols empty. The columns are the children matched by
                            // RootCellWithMarkerJ, and CreateHeader writes the header into the
                            // table just created or reused.
                            cols = col.GetChildren().Where(PredicateCache.Instance.RootCellWithMarkerJ).ToList();
                            CreateHeader(p, col, table);
                        }
                        // Footer rows stored by an earlier footer-row element are resolved against
                        // m and written once, before this element's first data row.
                        if (isMeiYeHeader)
                        {
                            foreach (TableCell cell in meiyecols.GetSubRows())
                            {
                                string value = ResolveCellValue2(m, cell);
                                if (value == null)
                                {
                                    return false;
                                }
                                p.AddTableCell(table, value, cell.RowSpan, cell.ColSpan, cell.hAlign, cell.vAlign, cell.ResolveFont(), 0);
                            }
                            // Clearing the flag means only the first data element after the footer
                            // element repeats these rows.
                            isMeiYeHeader = false;
                        }
                        // Rows come from FilterDwgcs over m for this element's ItemSource. For
                        // each item, the column cells are written when the column filter is absent
                        // or accepts it. The sub rows are then written when the header filter is
                        // absent or accepts it. The two filters are independent, so an item can
                        // contribute sub rows without column cells, or the reverse.
                        foreach (ReportData data in FilterDwgcs(m, col.ItemSource))
                        {
                            if (col.GetColFilter() == null || col.GetColFilter().Invoke(data))
                            {
                                foreach (TableCell column in cols)
                                {
                                    // Top-level column cells always span one row and one column.
                                    // Only sub rows use GetRowSpan and GetColSpan.
                                    string value = ResolveCellText(data, column);
                                    if (value == null)
                                    {
                                        return false;
                                    }
                                    // A level-1 marker writes autoindex alone and clears index1 to
                                    // index4, so the next level-2 row restarts at 1 under the new
                                    // top number. For example, with autoindex at 2, a level-1
                                    // marker writes 3 and the following level-2 marker writes 3
                                    // sep 1.
                                    if (value == autoNo1)
                                    {
                                        autoindex++;
                                        index1 = 0;
                                        index2 = 0;
                                        index3 = 0;
                                        index4 = 0;
                                        p.AddTableCell(table, autoindex.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                    }
                                    else if (value == autoNo2)
                                    {
                                        index1++;
                                        index2 = 0;
                                        index3 = 0;
                                        index4 = 0;
                                        p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                    }
                                    else if (value == autoNo3)
                                    {
                                        // Level 3 keeps autoindex and index1 and restarts only the
                                        // two levels below it. After 3 sep 1, a level-3 marker
                                        // writes 3 sep 1 sep 1.
                                        index2++;
                                        index3 = 0;
                                        index4 = 0;
                                        p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString() + numberSeparator + index2.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                    }
                                    else if (value == autoNo4)
                                    {
                                        index3++;
                                        index4 = 0;
                                        p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString() + numberSeparator + index2.ToString() + numberSeparator + index3.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                    }
                                    else if (value == autoNo5)
                                    {
                                        // Level 5 only increments index4, so five-part numbers
                                        // keep counting up until a higher level resets them.
                                        index4++;
                                        p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString() + numberSeparator + index2.ToString() + numberSeparator + index3.ToString() + numberSeparator + index4.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                    }
                                    else if (value == childSumMarker)
                                    {
                                        // Sums SumHjForGroupXlPoD over the item's children. An
                                        // item with no children sums to zero.
                                        decimal sum = data.Children.Select(PredicateCache.Instance.SumHjForGroupXlPoD).Sum();
                                        // A zero total is written as an empty cell. Any other
                                        // total uses decimal.ToString with the current culture, so
                                        // the decimal separator follows that culture.
                                        if (sum != decimal.Zero)
                                        {
                                            p.AddTableCell(table, sum.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                        }
                                        else
                                        {
                                            p.AddTableCell(table, "", 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                        }
                                    }
                                    else
                                    {
                                        // Any value that is not one of the markers is written as
                                        // resolved.
                                        p.AddTableCell(table, value, 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                    }
                                }
                            }
                            if (col.GetHeaderFilter() == null || col.GetHeaderFilter().Invoke(data))
                            {
                                // Sub rows follow the item's column cells, so each item can add
                                // one or more extra rows beneath its own row.
                                foreach (TableCell row in col.GetSubRows())
                                {
                                    // ResetAutoNumber runs for every sub row before the enable
                                    // test, so a row that is then skipped can still change the
                                    // counter.
                                    ResetAutoNumber(row, autoNumberKey, ref autoindex, 0);
                                    // A row with no isEnable is always written. Otherwise, its
                                    // GetCellPredicate decides for this item.
                                    if (row.isEnable == null || row.GetCellPredicate().Invoke(data))
                                    {
                                        // A sub row with the data-table name is a nested list.
                                        // ResolveDataList reads that row's ItemSource from the
                                        // current item, with m passed as well, and each result is
                                        // written with the shared cols using each column's
                                        // ColSpan. The continue skips the single-cell handling
                                        // below for this row.
                                        if (row.GetName() == dataTableName)
                                        {
                                            foreach (QingBiaoData item in ResolveDataList(data, row.ItemSource, m))
                                            {
                                                foreach (TableCell column in cols)
                                                {
                                                    string itemValue = ResolveCellText(item, column);
                                                    if (itemValue == null)
                                                    {
                                                        return false;
                                                    }
                                                    // Nested rows recognise only the first two numbering
                                                    // levels. Any other value, including the deeper
                                                    // markers, is written as text. Level 1 here clears
                                                    // only index1, so index2 to index4 keep their
                                                    // values.
                                                    if (itemValue == autoNo1)
                                                    {
                                                        autoindex++;
                                                        index1 = 0;
                                                        p.AddTableCell(table, autoindex.ToString(), 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                    }
                                                    else if (itemValue == autoNo2)
                                                    {
                                                        index1++;
                                                        index2 = 0;
                                                        p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString(), 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                    }
                                                    else
                                                    {
                                                        p.AddTableCell(table, itemValue, 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                    }
                                                }
                                            }
                                            continue;
                                        }
                                        // An ordinary sub row is resolved against the current
                                        // item, and its spans are computed per item.
                                        string rowValue = ResolveCellValue2(data, row);
                                        if (rowValue == null)
                                        {
                                            return false;
                                        }
                                        int rowSpan = GetRowSpan(data, row);
                                        int colSpan = GetColSpan(data, row);
                                        // Ordinary sub rows use the full five levels with the same
                                        // reset rules as the top-level columns.
                                        if (rowValue == autoNo1)
                                        {
                                            autoindex++;
                                            index1 = 0;
                                            index2 = 0;
                                            index3 = 0;
                                            index4 = 0;
                                            p.AddTableCell(table, autoindex.ToString(), rowSpan, colSpan, row.hAlign, row.vAlign, row.ResolveFont(), row.GetGroupId());
                                        }
                                        else if (rowValue == autoNo2)
                                        {
                                            index1++;
                                            index2 = 0;
                                            index3 = 0;
                                            index4 = 0;
                                            p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString(), rowSpan, colSpan, row.hAlign, row.vAlign, row.ResolveFont(), row.GetGroupId());
                                        }
                                        else if (rowValue == autoNo3)
                                        {
                                            index2++;
                                            index3 = 0;
                                            index4 = 0;
                                            p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString() + numberSeparator + index2.ToString(), rowSpan, colSpan, row.hAlign, row.vAlign, row.ResolveFont(), row.GetGroupId());
                                        }
                                        else if (rowValue == autoNo4)
                                        {
                                            index3++;
                                            index4 = 0;
                                            p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString() + numberSeparator + index2.ToString() + numberSeparator + index3.ToString(), rowSpan, colSpan, row.hAlign, row.vAlign, row.ResolveFont(), row.GetGroupId());
                                        }
                                        else if (rowValue == autoNo5)
                                        {
                                            index4++;
                                            p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString() + numberSeparator + index2.ToString() + numberSeparator + index3.ToString() + numberSeparator + index4.ToString(), rowSpan, colSpan, row.hAlign, row.vAlign, row.ResolveFont(), row.GetGroupId());
                                        }
                                        else
                                        {
                                            p.AddTableCell(table, rowValue, rowSpan, colSpan, row.hAlign, row.vAlign, row.ResolveFont(), row.GetGroupId());
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (name == listTableName)
                    {
                        // A list table shares the current table and cols in the same way as a data
                        // table. Its first columns are the children matched by
                        // RootCellWithMarkerK.
                        if (table == null)
                        {
                            table = CreateTable(p, col, false);
                        }
                        if (cols.Count == 0)
                        {
                            cols = col.GetChildren().Where(PredicateCache.Instance.RootCellWithMarkerK).ToList();
                            CreateHeader(p, col, table);
                        }
                        // With ResetColumns set, cols is switched to the children matched by
                        // RootCellWithMarkerL each time this element is reached, without writing a
                        // new header. The new list stays in effect for later elements.
                        if (col.ResetColumns)
                        {
                            cols = col.GetChildren().Where(PredicateCache.Instance.RootCellWithMarkerL).ToList();
                        }
                        // Items come from m.xmdw through ResolveDataList. ColBind decides whether
                        // an item gets column cells and RowBind whether it gets sub rows, with
                        // null meaning always. The list is kept so that its count can drive the
                        // empty-placeholder test below.
                        List<QingBiaoData> items = ResolveDataList(m.xmdw, col.ItemSource, null);
                        foreach (QingBiaoData item in items)
                        {
                            if (col.ColBind == null || col.ColBind.Invoke(item))
                            {
                                foreach (TableCell column in cols)
                                {
                                    string value = ResolveCellText(item, column);
                                    if (value == null)
                                    {
                                        return false;
                                    }
                                    if (value == autoNo1)
                                    {
                                        autoindex++;
                                        index1 = 0;
                                        index2 = 0;
                                        index3 = 0;
                                        index4 = 0;
                                        p.AddTableCell(table, autoindex.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                    }
                                    else if (value == autoNo2)
                                    {
                                        index1++;
                                        index2 = 0;
                                        index3 = 0;
                                        index4 = 0;
                                        p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                    }
                                    else if (value == autoNo3)
                                    {
                                        index2++;
                                        index3 = 0;
                                        index4 = 0;
                                        p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString() + numberSeparator + index2.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                    }
                                    else if (value == autoNo4)
                                    {
                                        index3++;
                                        index4 = 0;
                                        p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString() + numberSeparator + index2.ToString() + numberSeparator + index3.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                    }
                                    else if (value == autoNo5)
                                    {
                                        index4++;
                                        p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString() + numberSeparator + index2.ToString() + numberSeparator + index3.ToString() + numberSeparator + index4.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                    }
                                    else if (value.Contains(prefixedNumberMarker))
                                    {
                                        // A value containing prefixedNumberMarker is numbered by
                                        // dropping its first 13 characters and appending
                                        // numberSeparator and the next autoindex. index1 to index4
                                        // are left untouched. A value shorter than 13 characters
                                        // makes Substring throw, which ends the chapter with
                                        // false.
                                        autoindex++;
                                        p.AddTableCell(table, value.Substring(13) + numberSeparator + autoindex.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                    }
                                    else
                                    {
                                        p.AddTableCell(table, value, 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                    }
                                }
                            }
                            if (col.RowBind == null || col.RowBind.Invoke(item))
                            {
                                foreach (TableCell row in col.GetSubRows())
                                {
                                    ResetAutoNumber(row, autoNumberKey, ref autoindex, 0);
                                    // In this branch, isEnable itself is invoked with the item,
                                    // whereas the data-table branch goes through GetCellPredicate.
                                    if (row.isEnable == null || row.isEnable.Invoke(item))
                                    {
                                        if (row.GetName() == dataTableName)
                                        {
                                            foreach (QingBiaoData subItem in ResolveDataList(item, row.ItemSource, m))
                                            {
                                                // When the nested row sets ResetColumns, cols is
                                                // replaced by that row's RootCellWithMarkerM
                                                // children before every sub item. The replacement
                                                // persists for the rest of the chapter.
                                                if (row.ResetColumns)
                                                {
                                                    cols = row.GetChildren().Where(PredicateCache.Instance.RootCellWithMarkerM).ToList();
                                                }
                                                foreach (TableCell column in cols)
                                                {
                                                    string subValue = ResolveCellText(subItem, column);
                                                    if (subValue == null)
                                                    {
                                                        return false;
                                                    }
                                                    if (subValue == autoNo1)
                                                    {
                                                        autoindex++;
                                                        index1 = 0;
                                                        // Nested items handle only levels 1 and 2 here.
                                                        // Level 2 does not clear index2 to index4.
                                                        p.AddTableCell(table, autoindex.ToString(), 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                    }
                                                    else if (subValue == autoNo2)
                                                    {
                                                        index1++;
                                                        p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString(), 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                    }
                                                    else
                                                    {
                                                        p.AddTableCell(table, subValue, 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                    }
                                                }
                                            }
                                            continue;
                                        }
                                        string rowValue = ResolveCellValue2(item, row);
                                        // When the row carries rootDataKey, its value is taken
                                        // from m.xmdw instead of the item, so every item repeats
                                        // the same root-level text. The item-based value computed
                                        // just above is discarded, but the spans below still come
                                        // from the item.
                                        if (row.GetAttributes().ContainsKey(rootDataKey))
                                        {
                                            rowValue = ResolveCellValue2(m.xmdw, row);
                                        }
                                        if (rowValue == null)
                                        {
                                            return false;
                                        }
                                        int rowSpan = GetRowSpan(item, row);
                                        int colSpan = GetColSpan(item, row);
                                        if (rowValue == autoNo1)
                                        {
                                            autoindex++;
                                            index1 = 0;
                                            p.AddTableCell(table, autoindex.ToString(), rowSpan, colSpan, row.hAlign, row.vAlign, row.ResolveFont(), row.GetGroupId());
                                        }
                                        else if (rowValue == autoNo2)
                                        {
                                            index1++;
                                            p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString(), rowSpan, colSpan, row.hAlign, row.vAlign, row.ResolveFont(), row.GetGroupId());
                                        }
                                        else
                                        {
                                            p.AddTableCell(table, rowValue, rowSpan, colSpan, row.hAlign, row.vAlign, row.ResolveFont(), row.GetGroupId());
                                        }
                                    }
                                }
                            }
                        }
                        bool showEmpty = false;
                        // The placeholder applies only when showEmptyKey is present and holds
                        // exactly enabledValue.
                        if (col.GetAttributes().ContainsKey(showEmptyKey) && col.GetAttributes()[showEmptyKey] == enabledValue)
                        {
                            showEmpty = true;
                        }
                        // When the list yielded no items, each child of the element gets one
                        // emptyCellText cell with that child's ColSpan, alignment and font.
                        if (showEmpty && items.Count == 0)
                        {
                            foreach (TableCell child in col.GetChildren())
                            {
                                p.AddTableCell(table, emptyCellText, 1, child.ColSpan, child.hAlign, child.vAlign, child.ResolveFont(), child.GetGroupId());
                            }
                        }
                    }
                    else if (name == "SplitPage")
                    {
                        // In the split-page branch, every item gets a table of its own. Any table
                        // left by earlier elements is added to the chapter first, so it comes
                        // before the split tables.
                        List<QingBiaoData> items = ResolveDataList(m.xmdw, col.ItemSource, null);
                        int tableCount = 0;
                        if (table != null)
                        {
                            c.Add(table);
                        }
                        foreach (QingBiaoData item in items)
                        {
                            // A new table is created for each item, replacing the shared one.
                            table = CreateTable(p, col, false);
                            // cols is empty only on the first item, unless nothing else had set
                            // it, so CreateHeader runs for that first table alone. Later per-item
                            // tables reuse the same cols without a header call.
                            if (cols.Count == 0)
                            {
                                cols = col.GetChildren().Where(PredicateCache.Instance.RootCellWithMarkerN).ToList();
                                CreateHeader(p, col, table);
                            }
                            if (col.ResetColumns)
                            {
                                cols = col.GetChildren().Where(PredicateCache.Instance.RootCellWithMarkerO).ToList();
                            }
                            if (col.ColBind == null || col.ColBind.Invoke(item))
                            {
                                foreach (TableCell column in cols)
                                {
                                    // Column cells follow the same five-level numbering as the
                                    // list table. There is no prefixed-number case here, so such
                                    // values are written as text.
                                    string value = ResolveCellText(item, column);
                                    if (value == null)
                                    {
                                        return false;
                                    }
                                    if (value == autoNo1)
                                    {
                                        autoindex++;
                                        index1 = 0;
                                        index2 = 0;
                                        index3 = 0;
                                        index4 = 0;
                                        p.AddTableCell(table, autoindex.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                    }
                                    else if (value == autoNo2)
                                    {
                                        index1++;
                                        index2 = 0;
                                        index3 = 0;
                                        index4 = 0;
                                        p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                    }
                                    else if (value == autoNo3)
                                    {
                                        index2++;
                                        index3 = 0;
                                        index4 = 0;
                                        p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString() + numberSeparator + index2.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                    }
                                    else if (value == autoNo4)
                                    {
                                        index3++;
                                        index4 = 0;
                                        p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString() + numberSeparator + index2.ToString() + numberSeparator + index3.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                    }
                                    else if (value == autoNo5)
                                    {
                                        index4++;
                                        p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString() + numberSeparator + index2.ToString() + numberSeparator + index3.ToString() + numberSeparator + index4.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                    }
                                    else
                                    {
                                        p.AddTableCell(table, value, 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                    }
                                }
                            }
                            if (col.RowBind == null || col.RowBind.Invoke(item))
                            {
                                foreach (TableCell row in col.GetSubRows())
                                {
                                    ResetAutoNumber(row, autoNumberKey, ref autoindex, 0);
                                    if (row.isEnable == null || row.isEnable.Invoke(item))
                                    {
                                        if (row.GetName() == dataTableName)
                                        {
                                            foreach (QingBiaoData subItem in ResolveDataList(item, row.ItemSource, m))
                                            {
                                                if (row.ResetColumns)
                                                {
                                                    cols = row.GetChildren().Where(PredicateCache.Instance.RootCellWithMarkerP).ToList();
                                                }
                                                foreach (TableCell column in cols)
                                                {
                                                    string subValue = ResolveCellText(subItem, column);
                                                    if (subValue == null)
                                                    {
                                                        return false;
                                                    }
                                                    if (subValue == autoNo1)
                                                    {
                                                        autoindex++;
                                                        index1 = 0;
                                                        p.AddTableCell(table, autoindex.ToString(), 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                    }
                                                    else if (subValue == autoNo2)
                                                    {
                                                        index1++;
                                                        p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString(), 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                    }
                                                    else
                                                    {
                                                        p.AddTableCell(table, subValue, 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                    }
                                                }
                                            }
                                            continue;
                                        }
                                        string rowValue = ResolveCellValue2(item, row);
                                        // As in the list table, rootDataKey swaps the item's value
                                        // for one resolved against m.xmdw.
                                        if (row.GetAttributes().ContainsKey(rootDataKey))
                                        {
                                            rowValue = ResolveCellValue2(m.xmdw, row);
                                        }
                                        if (rowValue == null)
                                        {
                                            return false;
                                        }
                                        int rowSpan = GetRowSpan(item, row);
                                        int colSpan = GetColSpan(item, row);
                                        if (rowValue == autoNo1)
                                        {
                                            autoindex++;
                                            index1 = 0;
                                            p.AddTableCell(table, autoindex.ToString(), rowSpan, colSpan, row.hAlign, row.vAlign, row.ResolveFont(), row.GetGroupId());
                                        }
                                        else if (rowValue == autoNo2)
                                        {
                                            index1++;
                                            p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString(), rowSpan, colSpan, row.hAlign, row.vAlign, row.ResolveFont(), row.GetGroupId());
                                        }
                                        else
                                        {
                                            p.AddTableCell(table, rowValue, rowSpan, colSpan, row.hAlign, row.vAlign, row.ResolveFont(), row.GetGroupId());
                                        }
                                    }
                                }
                            }
                            // Each finished per-item table enters the chapter through
                            // AddElementToChapter, and the count of tables written so far is kept
                            // for the flush below.
                            p.AddElementToChapter(table, c);
                            tableCount++;
                            // When newPageKey equals enabledValue, a page break follows every
                            // per-item table.
                            if (col.GetAttributes().ContainsKey(newPageKey) && col.GetAttributes()[newPageKey] == enabledValue)
                            {
                                c.NewPage();
                            }
                            // Every maxRowsPerPage tables, the chapter's elements are written to
                            // the document and the chapter is cleared. This keeps the chapter from
                            // holding more than that many tables at once. For example, with a
                            // value of 20, the 20th, 40th and 60th tables trigger a flush. The
                            // field must be non-zero, because the modulo otherwise throws.
                            if (tableCount % maxRowsPerPage == 0)
                            {
                                foreach (IElement element in c)
                                {
                                    p.PdfDocument.Add(element);
                                }
                                c.Clear();
                                // Forces a full garbage collection after the cleared elements have
                                // been written out.
                                GC.Collect();
                            }
                        }
                        bool showEmpty = false;
                        if (col.GetAttributes().ContainsKey(showEmptyKey) && col.GetAttributes()[showEmptyKey] == enabledValue)
                        {
                            showEmpty = true;
                        }
                        // The placeholder follows the same rule as for the list table and goes
                        // into whichever table the variable holds at this point.
                        if (showEmpty && items.Count == 0)
                        {
                            foreach (TableCell child in col.GetChildren())
                            {
                                p.AddTableCell(table, emptyCellText, 1, child.ColSpan, child.hAlign, child.vAlign, child.ResolveFont(), child.GetGroupId());
                            }
                        }
                        // Whatever remains in the chapter is written directly to the document. The
                        // chapter and table are then replaced, so nothing from this element
                        // reaches the final chapter add. cols is kept, so a following table
                        // element reuses these columns.
                        foreach (IElement element in c)
                        {
                            p.PdfDocument.Add(element);
                        }
                        c.Clear();
                        c = new Chapter(1);
                        table = null;
                    }
                    else if (name == columnSplitTableName)
                    {
                        // pageCount starts at 1 and grows while the columns are being distributed,
                        // so the page loop below runs until every column has been placed.
                        int pageCount = 1;
                        // Without a columnsPerPageKey attribute, the first page's limit is the
                        // number of children accepted by IsNotSubTableD.
                        int columnsPerPage = col.GetChildren().Where(PredicateCache.Instance.IsNotSubTableD).Count();
                        // When a dynamic-header source is configured, the column template is
                        // expanded before paging into one group of columns per header item.
                        if (col.GetAttributes().ContainsKey(dynamicHeaderKey))
                        {
                            List<QingBiaoData> headerItems = ResolveDataList(m.xmdw, col.GetAttributes()[dynamicHeaderKey], null);
                            if (headerItems.Count == 0)
                            {
                                // An empty header source removes the children matched by
                                // HasMarkerE instead of expanding anything.
                                col.GetChildren().RemoveAll(PredicateCache.Instance.HasMarkerE);
                            }
                            else
                            {
                                List<TableCell> templateCols = col.GetChildren().Where(PredicateCache.Instance.HasMarkerF).ToList();
                                // For n header items, n minus 1 copies of the HasMarkerF template
                                // columns are inserted, so 3 items add two copies. These changes
                                // are made on col's own child list, not on a copy.
                                for (int i = 0; i < headerItems.Count - 1; i++)
                                {
                                    // Each copy goes right after the last child currently matched
                                    // by HasMarkerG. If none matches, LastIndexOf receives null
                                    // and returns -1, so the copies go to the front.
                                    int insertIndex = col.GetChildren().LastIndexOf(col.GetChildren().LastOrDefault(PredicateCache.Instance.HasMarkerG));
                                    List<TableCell> copies = new List<TableCell>();
                                    copies = CloneColumns(templateCols, copies);
                                    col.GetChildren().InsertRange(insertIndex + 1, copies);
                                }
                                // Header texts are filled in order from the header items,
                                // consuming one item per header. The stored header has the form
                                // "key" or "key,argument". If there are more marked headers than
                                // items, the headers past the last item keep their stored text.
                                foreach (TableCell header in col.GetChildren().Where(PredicateCache.Instance.HasOtherMarkerB))
                                {
                                    if (headerItems.Count == 0)
                                    {
                                        break;
                                    }
                                    string[] parts = header.Header.Split(new char[] { ',' });
                                    header.Header = dataCommon.GetKeyString(headerItems.FirstOrDefault(), parts[0], parts.Length == 2 ? parts[1] : "");
                                    headerItems.RemoveAt(0);
                                }
                            }
                        }
                        // Paging works on clones of all columns. This lets col's children be
                        // replaced page by page through SetChildren while the full list stays in
                        // allCols.
                        List<TableCell> allCols = new List<TableCell>();
                        allCols = CloneColumns(col.GetChildren(), allCols);
                        int start = 0;
                        for (int page = 0; page < pageCount; page++)
                        {
                            // The attribute is re-read on every page. If it does not parse,
                            // int.TryParse sets columnsPerPage to 0. Without the attribute, later
                            // pages use the count that the previous page stored further down.
                            if (col.GetAttributes().ContainsKey(columnsPerPageKey))
                            {
                                int.TryParse(col.GetAttributes()[columnsPerPageKey], out columnsPerPage);
                            }
                            int taken = 0;
                            List<TableCell> pageCols = new List<TableCell>();
                            // Columns are taken from start until the page is full. Sub-table
                            // columns do not count toward taken and are never split across pages:
                            // one that would push taken plus its ColWidths.Length past the limit
                            // is moved to a new page, unless it would be the first column on this
                            // page. Example with the limit at 4 and 10 plain columns: page 0 takes
                            // columns 0 to 3, and start becomes 4 and pageCount 2.
                            for (int k = start; k < allCols.Count; k++)
                            {
                                if (allCols[k].isSubTable && pageCols.Count > 0 && taken + allCols[k].ColWidths.Length > columnsPerPage)
                                {
                                    pageCount++;
                                    break;
                                }
                                pageCols.Add(allCols[k]);
                                if (!allCols[k].isSubTable)
                                {
                                    taken++;
                                }
                                start++;
                                if (taken == columnsPerPage)
                                {
                                    // Reaching the limit on the very last column ends the page
                                    // without adding another one.
                                    if (k >= allCols.Count - 1)
                                    {
                                        break;
                                    }
                                    pageCount++;
                                    break;
                                }
                            }
                            // A tail of fewer than 4 columns is folded into the current page
                            // instead of getting a page of its own, and pageCount is lowered to
                            // match. Continuing the example: page 1 takes columns 4 to 7 and adds
                            // a page, sees 2 columns left, appends columns 8 and 9, and drops
                            // pageCount back to 2. So page 1 has 6 columns and the loop ends.
                            if (allCols.Count - start < 4)
                            {
                                for (int k = start; k < allCols.Count; k++)
                                {
                                    pageCols.Add(allCols[k]);
                                }
                                // When every column is already taken, the test above also passes
                                // with nothing to add. That lowers pageCount to the current page
                                // index, which ends the page loop and leaves this page's table
                                // unflushed.
                                pageCount--;
                            }
                            // This is the page's count of columns accepted by IsNotSubTableE. It
                            // is the limit for the written-cell check below and, without
                            // columnsPerPageKey, also the next page's column limit.
                            columnsPerPage = pageCols.Where(PredicateCache.Instance.IsNotSubTableE).Count();
                            // col's children now hold only this page's columns, so CreateTable and
                            // CreateHeader build a table of just this width.
                            col.SetChildren(pageCols);
                            if (table == null)
                            {
                                table = CreateTable(p, col, false);
                            }
                            // The first page uses the shared table and cols if they already exist.
                            // After a page is flushed, both are reset, so each later page gets its
                            // own table and a header built from RootCellWithMarkerQ.
                            if (cols.Count == 0)
                            {
                                cols = col.GetChildren().Where(PredicateCache.Instance.RootCellWithMarkerQ).ToList();
                                CreateHeader(p, col, table);
                            }
                            // If the page's own children yield no columns, cols falls back to
                            // RootCellWithMarkerR over all the clones, and no header is written
                            // for them.
                            if (cols.Count == 0)
                            {
                                cols = allCols.Where(PredicateCache.Instance.RootCellWithMarkerR).ToList();
                            }
                            // Every page re-reads the items from m.xmdw and writes all of them, so
                            // each page repeats the same rows over a different slice of columns.
                            List<QingBiaoData> items = ResolveDataList(m.xmdw, col.ItemSource, null);
                            foreach (QingBiaoData item in items)
                            {
                                if (col.ColBind == null || col.ColBind.Invoke(item))
                                {
                                    foreach (TableCell column in cols)
                                    {
                                        string value = ResolveCellText(item, column);
                                        if (value == null)
                                        {
                                            return false;
                                        }
                                        if (value == autoNo1)
                                        {
                                            autoindex++;
                                            index1 = 0;
                                            index2 = 0;
                                            index3 = 0;
                                            index4 = 0;
                                            p.AddTableCell(table, autoindex.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                        }
                                        else if (value == autoNo2)
                                        {
                                            index1++;
                                            index2 = 0;
                                            index3 = 0;
                                            index4 = 0;
                                            p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                        }
                                        else if (value == autoNo3)
                                        {
                                            index2++;
                                            index3 = 0;
                                            index4 = 0;
                                            p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString() + numberSeparator + index2.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                        }
                                        else if (value == autoNo4)
                                        {
                                            index3++;
                                            index4 = 0;
                                            p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString() + numberSeparator + index2.ToString() + numberSeparator + index3.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                        }
                                        else if (value == autoNo5)
                                        {
                                            index4++;
                                            p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString() + numberSeparator + index2.ToString() + numberSeparator + index3.ToString() + numberSeparator + index4.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                        }
                                        else
                                        {
                                            p.AddTableCell(table, value, 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                        }
                                    }
                                }
                                if (col.RowBind == null || col.RowBind.Invoke(item))
                                {
                                    // written counts the cells written for this item on this page.
                                    // It keeps one item's cells within the page's column count:
                                    // nested items stop once it reaches the number of
                                    // IsNotSubTableF children, and single rows are written only
                                    // while it differs from columnsPerPage.
                                    int written = 0;
                                    foreach (TableCell row in col.GetSubRows())
                                    {
                                        ResetAutoNumber(row, autoNumberKey, ref autoindex, 0);
                                        if (row.isEnable == null || row.isEnable.Invoke(item))
                                        {
                                            if (row.GetName() == dataTableName)
                                            {
                                                foreach (QingBiaoData subItem in ResolveDataList(item, row.ItemSource, m))
                                                {
                                                    if (written == col.GetChildren().Where(PredicateCache.Instance.IsNotSubTableF).Count())
                                                    {
                                                        break;
                                                    }
                                                    foreach (TableCell column in cols)
                                                    {
                                                        string subValue = ResolveCellText(subItem, column);
                                                        if (subValue == null)
                                                        {
                                                            return false;
                                                        }
                                                        if (subValue == autoNo1)
                                                        {
                                                            autoindex++;
                                                            index1 = 0;
                                                            p.AddTableCell(table, autoindex.ToString(), 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                        }
                                                        else if (subValue == autoNo2)
                                                        {
                                                            index1++;
                                                            p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString(), 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                        }
                                                        else
                                                        {
                                                            p.AddTableCell(table, subValue, 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                        }
                                                        written++;
                                                    }
                                                    // After a nested item is written, a pageMarkKey
                                                    // entry equal to enabledValue in its DicData is
                                                    // switched to disabledValue. This changes the item's
                                                    // own dictionary.
                                                    if (subItem.DicData.ContainsKey(pageMarkKey) && subItem.DicData[pageMarkKey] == enabledValue)
                                                    {
                                                        subItem.DicData[pageMarkKey] = disabledValue;
                                                    }
                                                }
                                                continue;
                                            }
                                            if (written != columnsPerPage)
                                            {
                                                // A row without a pageMarkKey attribute is written
                                                // on the first page that reaches it and is then
                                                // tagged with that page index. On later pages the
                                                // tag no longer matches, so the row is skipped. A
                                                // row configured with the tag 1 appears only on page
                                                // 1. The tag lives on the row template, so it holds
                                                // for every remaining item.
                                                if (!row.GetAttributes().ContainsKey(pageMarkKey) || row.GetAttributes()[pageMarkKey] == page.ToString())
                                                {
                                                    string rowValue = ResolveCellValue2(item, row);
                                                    if (rowValue == null)
                                                    {
                                                        return false;
                                                    }
                                                    int rowSpan = GetRowSpan(item, row);
                                                    int colSpan = GetColSpan(item, row);
                                                    if (rowValue == autoNo1)
                                                    {
                                                        autoindex++;
                                                        index1 = 0;
                                                        p.AddTableCell(table, autoindex.ToString(), rowSpan, colSpan, row.hAlign, row.vAlign, row.ResolveFont(), row.GetGroupId());
                                                    }
                                                    else if (rowValue == autoNo2)
                                                    {
                                                        index1++;
                                                        p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString(), rowSpan, colSpan, row.hAlign, row.vAlign, row.ResolveFont(), row.GetGroupId());
                                                    }
                                                    else
                                                    {
                                                        p.AddTableCell(table, rowValue, rowSpan, colSpan, row.hAlign, row.vAlign, row.ResolveFont(), row.GetGroupId());
                                                    }
                                                    written++;
                                                    if (!row.GetAttributes().ContainsKey(pageMarkKey))
                                                    {
                                                        row.GetAttributes().Add(pageMarkKey, page.ToString());
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            bool showEmpty = false;
                            if (col.GetAttributes().ContainsKey(showEmptyKey) && col.GetAttributes()[showEmptyKey] == enabledValue)
                            {
                                showEmpty = true;
                            }
                            if (showEmpty && items.Count == 0)
                            {
                                foreach (TableCell child in col.GetChildren())
                                {
                                    p.AddTableCell(table, emptyCellText, 1, child.ColSpan, child.hAlign, child.vAlign, child.ResolveFont(), child.GetGroupId());
                                }
                            }
                            // On every page except the last, the finished table goes into the
                            // chapter followed by a page break. table and cols are then cleared so
                            // the next page builds a fresh table and header. The last page's table
                            // stays in table for later elements or for the final add.
                            if (page < pageCount - 1)
                            {
                                if (table != null)
                                {
                                    c.Add(table);
                                    c.NewPage();
                                }
                                table = null;
                                cols.Clear();
                            }
                        }
                    }
                    else if (name == groupRowName)
                    {
                        bool visible = true;
                        // When visibleSourceKey is present, an element whose source yields nothing
                        // is hidden. Sources that start with listSourcePrefix are resolved as a
                        // list from m, and all others go through FilterDwgcs.
                        if (col.GetAttributes().ContainsKey(visibleSourceKey))
                        {
                            string source = col.GetAttributes()[visibleSourceKey];
                            if (StringEx.StartsWithEx(source, listSourcePrefix))
                            {
                                if (ResolveDataList(m, source, null).Count() == 0)
                                {
                                    visible = false;
                                }
                            }
                            else if (FilterDwgcs(m, source).Count() == 0)
                            {
                                visible = false;
                            }
                        }
                        if (!visible)
                        {
                            // A hidden element writes no cells, and the loop moves on to the next
                            // element.
                            continue;
                        }
                        // Group rows are resolved against m and written into the current shared
                        // table with their static RowSpan and ColSpan. No table is created here,
                        // so an earlier element must have left one.
                        foreach (TableCell row in col.GetSubRows())
                        {
                            ResetAutoNumber(row, autoNumberKey, ref autoindex, 0);
                            string value = ResolveCellValue2(m, row);
                            if (value == null)
                            {
                                return false;
                            }
                            if (value == autoNo1)
                            {
                                autoindex++;
                                index1 = 0;
                                p.AddTableCell(table, autoindex.ToString(), row.RowSpan, row.ColSpan, row.hAlign, row.vAlign, row.ResolveFont(), row.GetGroupId());
                            }
                            else if (value == autoNo2)
                            {
                                index1++;
                                p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString(), row.RowSpan, row.ColSpan, row.hAlign, row.vAlign, row.ResolveFont(), row.GetGroupId());
                            }
                            else
                            {
                                p.AddTableCell(table, value, row.RowSpan, row.ColSpan, row.hAlign, row.vAlign, row.ResolveFont(), row.GetGroupId());
                            }
                        }
                    }
                    else if (name == summaryRowName)
                    {
                        // The summary row works like the group row, except that its visibility
                        // test always uses FilterDwgcs and its values are resolved against m.xmdw
                        // instead of m.
                        bool visible = true;
                        if (col.GetAttributes().ContainsKey(visibleSourceKey))
                        {
                            string source = col.GetAttributes()[visibleSourceKey];
                            if (FilterDwgcs(m, source).Count() == 0)
                            {
                                visible = false;
                            }
                        }
                        if (!visible)
                        {
                            continue;
                        }
                        foreach (TableCell row in col.GetSubRows())
                        {
                            ResetAutoNumber(row, autoNumberKey, ref autoindex, 0);
                            string value = ResolveCellValue2(m.xmdw, row);
                            if (value == null)
                            {
                                return false;
                            }
                            if (value == autoNo1)
                            {
                                autoindex++;
                                index1 = 0;
                                p.AddTableCell(table, autoindex.ToString(), row.RowSpan, row.ColSpan, row.hAlign, row.vAlign, row.ResolveFont(), row.GetGroupId());
                            }
                            else if (value == autoNo2)
                            {
                                index1++;
                                p.AddTableCell(table, autoindex.ToString() + numberSeparator + index1.ToString(), row.RowSpan, row.ColSpan, row.hAlign, row.vAlign, row.ResolveFont(), row.GetGroupId());
                            }
                            else
                            {
                                p.AddTableCell(table, value, row.RowSpan, row.ColSpan, row.hAlign, row.vAlign, row.ResolveFont(), row.GetGroupId());
                            }
                        }
                    }
                    else if (name == headerTableName)
                    {
                        // A header table always creates a new table and makes it the shared one,
                        // writing its sub rows resolved against m with group id 0. Later data,
                        // list, group and summary elements append to this table, because they
                        // create one only when none exists.
                        table = CreateTable(p, col, false);
                        foreach (TableCell row in col.GetSubRows())
                        {
                            ResetAutoNumber(row, autoNumberKey, ref autoindex, 0);
                            string value = ResolveCellValue2(m, row);
                            if (value == null)
                            {
                                return false;
                            }
                            p.AddTableCell(table, value, row.RowSpan, row.ColSpan, row.hAlign, row.vAlign, row.ResolveFont(), 0);
                        }
                    }
                    else if (name == tableEventName)
                    {
                        // The table event is built on the current table and p, configured from
                        // optional attributes, and assigned to table.TableEvent last. Each
                        // companion attribute is read with the indexer and parsed with int.Parse
                        // or bool.Parse, so a missing key or a malformed value throws and fails
                        // the chapter.
                        SummaryTableEvent tableEvent = new SummaryTableEvent(table, p);
                        // When this flag attribute parses as true, x, y and size are read from
                        // three further attributes and passed to SetTextPosition together with a
                        // fixed text.
                        if (col.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(16010)) && bool.Parse(col.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(16010)]))
                        {
                            int textX = int.Parse(col.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(16038)]);
                            int textY = int.Parse(col.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(16054)]);
                            int textSize = int.Parse(col.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(16070)]);
                            tableEvent.SetTextPosition(textX, textY, NativeCryptoHelper.DecryptPayloadText(16090), textSize);
                        }
                        if (col.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(16124)))
                        {
                            // When present, the parsed count is passed to TrimTableRows for the
                            // current table.
                            p.TrimTableRows(table, int.Parse(col.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(16124)]));
                        }
                        if (col.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(16156)))
                        {
                            // SkipLastFooter is the iTextSharp switch that omits the footer rows
                            // where the table ends.
                            table.SkipLastFooter = bool.Parse(col.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(16156)]);
                        }
                        if (col.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(16188)) && bool.Parse(col.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(16188)]))
                        {
                            // When summing is switched on, the summed column index and the target
                            // text are read. The target text holds either one index or several.
                            int sumColumn = int.Parse(col.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(16208)]);
                            string targetText = col.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(16236)];
                            int[] targets = null;
                            // When the marker test passes, the text is split at ':' and every part
                            // is parsed, so parts 2 and 5 give targets {2, 5}. Otherwise, the
                            // whole text must parse as a single int.
                            if (targetText.Contains(NativeCryptoHelper.DecryptPayloadText(16258)))
                            {
                                string[] parts = targetText.Split(new char[] { ':' });
                                targets = new int[parts.Length];
                                for (int i = 0; i < parts.Length; i++)
                                {
                                    int target = int.Parse(parts[i]);
                                    targets[i] = target;
                                }
                            }
                            else
                            {
                                int target = int.Parse(targetText);
                                targets = new int[1];
                                targets[0] = target;
                            }
                            // GetCellNumber supplies the cell values used for summing.
                            // SetAfterXJRows takes an int and a bool from two further required
                            // attributes.
                            tableEvent.SetSumByProvider(sumColumn, new SummaryTableEvent.CellValueProvider(GetCellNumber), targets);
                            tableEvent.SetAfterXJRows(int.Parse(col.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(16264)]), bool.Parse(col.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(16296)]));
                        }
                        table.TableEvent = tableEvent;
                    }
                    else if (name == footerRowName)
                    {
                        // Stores this element's sub rows for the next data table and, when the
                        // attribute is present, sets the current table's FooterRows. That
                        // attribute requires a table to exist already.
                        isMeiYeHeader = true;
                        meiyecols = col;
                        if (col.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(16332)))
                        {
                            table.FooterRows = int.Parse(col.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(16332)]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the chapter name and the exception, then returns false. Output already
                    // flushed to the document by a split-page element stays there, while content
                    // held only in c is never added.
                    logger.WriteLog("\r\n抛出错误：" + o.ReportChapter);
                    logger.WriteLog(ex);

                    return false;
                }
            }

            // The last table left by any element is added to the chapter here.
            if (table != null)
            {
                c.Add(table);
            }

            // A page break ends the chapter before the chapter itself is written to the document,
            // so the next chapter starts on a new page.
            c.NewPage();
            p.PdfDocument.Add(c);

            return true;
        }
    }
}
