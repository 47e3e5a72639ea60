/*
 * Builds one chapter of a PDF report. It walks the table entries of a PrintReport and, based on
 * each entry's name, turns the entry into paragraphs or iTextSharp table rows filled from the
 * project data. All entries share one running PdfPTable, a list of column templates, a pending
 * header-rows entry and five nested counters, so entry order matters. An entry that creates the
 * shared table must come before any entry that adds rows to it, attaches an event to it or sets
 * its footer rows. Cell text equal to one of five marker strings is replaced by a hierarchical
 * number joined with hyphens. Content collects in a chapter that goes to the PdfReportWriter's
 * document at the end, except that per-record table entries flush the chapter to the document in
 * batches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace;
using Alvorio.ImportMem;
using PdfWriting;
using PdfTableModels;
using PdfTableSummaries;
using App.Reporting;

namespace Alvorio.CreatePdf
{
    public partial class CreatePdf : ICreatePdf, IInit
    {


        /// <summary>
        /// Returns true when the chapter has been written, or when it is skipped because
        /// IsPrintItemSource names a data list that resolves to no records. Returns false as soon
        /// as ApplyConfig rejects an entry, a cell value resolves to null, or any step throws. In
        /// those cases the chapter under construction is never added to the document, although
        /// batches already flushed by a per-record entry, and the title added by the pre-pass, stay
        /// written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool BuildChapter(DataBaseInterFace.Model.XmData m, PrintReport o, PdfReportWriter p)
        {
            p.SetMode(1);
            // An empty IsPrintItemSource means the chapter is always printed; a non-empty one
            // makes printing depend on the resolved list having at least one record. An empty list
            // returns true, so the caller sees success although nothing is written.
            if (!String.IsNullOrEmpty(o.IsPrintItemSource) && ResolveDataList(m.xmdw, o.IsPrintItemSource, null).Count == 0)
            {
                return true;
            }
            // The titled chapter that receives every paragraph and table below; later steps may
            // swap it for an untitled Chapter(1).
            iTextSharp.text.Chapter ch1 = p.CreateChapter(o.ReportChapter, true);
            // Pre-pass that applies each entry's configuration in order until the first per-record
            // table entry. The result of ApplyConfig is ignored here; the main loop applies the
            // configuration again and checks it there.
            foreach (TableCell bindTable in o.Tables)
            {
                ApplyConfig(p, bindTable, true);
                if (bindTable.GetName() == "unitctrlwithconten")
                {
                    // The titled chapter, still empty, reaches the document before anything else,
                    // so its title precedes every element that the per-record entry later flushes
                    // on its own. The untitled replacement then collects all further content.
                    p.PdfDocument.Add(ch1);
                    ch1 = new Chapter(1);
                    break;
                }
            }
            // The running table shared across entries. It is created lazily by "items",
            // "coldwgcqingbiao" and "rowctrlcolconten", replaced by "foldheader" and per record by
            // "unitctrlwithconten", and filled by the two "pdfmemadd" entries. Whatever it holds
            // after the loop is added to the chapter.
            PdfPTable table = null;
            // Set together with tableModel by a "HeaderTable" entry. The next "items" entry writes
            // the sub rows of tableModel into the shared table once, ahead of its own records, and
            // then clears the flag.
            bool hasFooter = false;
            TableCell tableModel = null;
            // Column templates, the children flagged isTableHead, used to lay out one row per
            // record. While the list is empty, the next table-building entry fills it and calls
            // CreateHeader, so the header is written only once. Entries with ResetColumns swap the
            // columns without writing a new header.
            List<TableCell> tableModelList = new List<TableCell>();
            // Five counters for numbering levels 1 to 5, shared by every entry of the chapter. A
            // marker at one level increments that counter and zeroes some or all deeper ones,
            // depending on the branch. The printed number joins the counters from level 1 down to
            // that level with hyphens. Example: the markers "ddbh", "jhbh", "jhbh", "zjdbh",
            // "ddbh" print 1, 1-1, 1-2, 1-2-1, 2.
            int num1 = 0;
            int num2 = 0;
            int num3 = 0;
            int num4 = 0;
            int num5 = 0;
            foreach (TableCell bindTable in o.Tables)
            {
                // Unlike in the pre-pass, a rejected configuration here ends the build with false
                // before the entry is rendered.
                if (!ApplyConfig(p, bindTable, true))
                {
                    return false;
                }
                try
                {
                    // The entry name selects how it is rendered; a name not listed falls to
                    // default and adds nothing.
                    switch (bindTable.GetName())
                    {
                        case "header":
                            {
                                // A text heading resolved against the whole project data m rather
                                // than against a record.
                                string Xmstr = ResolveCellValue2(m, bindTable);

                                if (Xmstr == null)
                                {
                                    return false;
                                }
                                // The paragraph goes into the chapter outside any table. If the
                                // shared table has not been added to the chapter yet, the
                                // paragraph appears above it, even when an earlier entry started
                                // that table.
                                Paragraph p1 = CreateParagraph(p, Xmstr, bindTable);

                                ch1.Add(p1);
                                break;
                            }
                        case "heightheader":
                            {
                                // A self-contained table, separate from the shared one. Its cells
                                // come from m with group id 0 and no marker numbering, and it is
                                // added to the chapter as soon as its rows are written.
                                PdfPTable ptable = CreateTable(p, bindTable, false);
                                foreach (TableCell bindCell in bindTable.GetSubRows())
                                {
                                    // Gives ResetAutoNumber the chance to set num1, passed by
                                    // reference together with 0, from this cell's "ResetNum"
                                    // setting before later rows are numbered.
                                    ResetAutoNumber(bindCell, "ResetNum", ref num1, 0);
                                    String xmStr = ResolveCellValue2(m, bindCell);
                                    if (xmStr == null)
                                    {
                                        return false;
                                    }
                                    p.AddTableCell(ptable, xmStr, bindCell.RowSpan, bindCell.ColSpan, bindCell.hAlign, bindCell.vAlign, bindCell.ResolveFont(), 0);
                                }
                                ch1.Add(ptable);
                                break;
                            }
                        case "items":
                            {
                                // The shared table is created only once, so consecutive "items"
                                // entries append their rows to the same table.
                                if (table == null)
                                {
                                    table = CreateTable(p, bindTable, false);
                                }

                                // Only the first table-building entry defines the columns and
                                // writes the header row through CreateHeader; later entries reuse
                                // those columns.
                                if (tableModelList.Count == 0)
                                {
                                    tableModelList = bindTable.GetChildren().Where(c => c.isTableHead).ToList();
                                    CreateHeader(p, bindTable, table);
                                }
                                // Consumes the pending "HeaderTable" entry. Its sub rows, resolved
                                // against m with their own row and column spans and group id 0,
                                // are written into the shared table before this entry's records,
                                // and only once.
                                if (hasFooter)
                                {
                                    foreach (TableCell bindCell in tableModel.GetSubRows())
                                    {
                                        String xmStr = ResolveCellValue2(m, bindCell);
                                        if (xmStr == null)
                                        {
                                            return false;
                                        }
                                        p.AddTableCell(table, xmStr, bindCell.RowSpan, bindCell.ColSpan, bindCell.hAlign, bindCell.vAlign, bindCell.ResolveFont(), 0);
                                    }
                                    hasFooter = false;
                                }
                                // One block of rows for each record that FilterDwgcs returns for
                                // this entry's ItemSource. Each record first gets a column row,
                                // written when ColFilter is unset or accepts the record. It then
                                // gets its sub rows, written when the header filter is unset or
                                // accepts the record.
                                foreach (DataBaseInterFace.Model.ReportData dwgc in FilterDwgcs(m, bindTable.ItemSource))
                                {
                                    // Column row: one 1x1 cell per template column, whose text
                                    // ResolveCellText takes from the record.
                                    if (bindTable.GetColFilter() == null || bindTable.GetColFilter()(dwgc))
                                    {
                                        foreach (TableCell tableHeadBind in tableModelList)
                                        {
                                            String Xmstr = ResolveCellText(dwgc, tableHeadBind);
                                            if (Xmstr == null)
                                            {
                                                return false;
                                            }
                                            // Level-1 marker. It zeroes all deeper counters, so
                                            // the next level-2 number under it starts again at 1.
                                            if (Xmstr == "ddbh")
                                            {
                                                num1++;
                                                num2 = 0;
                                                num3 = 0;
                                                num4 = 0;
                                                num5 = 0;
                                                p.AddTableCell(table, num1.ToString(), 1, 1, tableHeadBind.hAlign, tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                            }
                                            else if (Xmstr == "jhbh")
                                            {
                                                // Level-2 marker. It keeps num1 and zeroes levels 3
                                                // to 5. Example: with num1 1 and num2 already 1, it
                                                // prints 1-2.
                                                num2++;
                                                num3 = 0;
                                                num4 = 0;
                                                num5 = 0;
                                                p.AddTableCell(table, num1.ToString() + "-" + num2.ToString(), 1, 1, tableHeadBind.hAlign, tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                            }
                                            else if (Xmstr == "zjdbh")
                                            {
                                                // Level-3 marker. It prints the first three
                                                // counters, for example 1-2-1, and zeroes levels 4
                                                // and 5.
                                                num3++;
                                                num4 = 0;
                                                num5 = 0;
                                                p.AddTableCell(table, num1.ToString() + "-" + num2.ToString() + "-" + num3.ToString(), 1, 1, tableHeadBind.hAlign, tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                            }
                                            else if (Xmstr == "zjdzbh")
                                            {
                                                // Level-4 marker. It zeroes only level 5 and prints
                                                // four counters, for example 1-2-1-1.
                                                num4++;
                                                num5 = 0;
                                                p.AddTableCell(table, num1.ToString() + "-" + num2.ToString() + "-" + num3.ToString()+"-"+num4.ToString(), 1, 1, tableHeadBind.hAlign, tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                            }
                                            else if (Xmstr == "xh")
                                            {
                                                // Level-5 marker. It never resets anything, so
                                                // consecutive occurrences print 1-2-1-1-1, 1-2-1-1-2
                                                // and so on.
                                                num5++;
                                                p.AddTableCell(table, num1.ToString() + "-" + num2.ToString() + "-" + num3.ToString() + "-" + num4.ToString()+"-"+num5.ToString(), 1, 1, tableHeadBind.hAlign, tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                            }
                                            else if (Xmstr == "gczj")
                                            {
                                                // The "gczj" marker shows the sum of Zj over the
                                                // record's children. A sum of 0, including a record
                                                // with no children, prints as an empty cell instead
                                                // of "0".
                                                decimal gczj = dwgc.Children.Sum(c => c.Zj);
                                                if (gczj != 0)
                                                {
                                                    p.AddTableCell(table, gczj.ToString(), 1, 1, tableHeadBind.hAlign, tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                                }
                                                else
                                                {
                                                    p.AddTableCell(table, "", 1, 1, tableHeadBind.hAlign, tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                                }
                                            }
                                            else
                                            {
                                                // Any other text, including an empty string, is
                                                // written as it is.
                                                p.AddTableCell(table, Xmstr, 1, 1, tableHeadBind.hAlign, tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                            }
                                        }
                                    }
                                    // Sub rows are gated by the header filter independently of
                                    // ColFilter, so a record can contribute sub rows without a
                                    // column row, or the reverse.
                                    if (bindTable.GetHeaderFilter() == null || bindTable.GetHeaderFilter()(dwgc))
                                    {
                                        foreach (TableCell bindCell in bindTable.GetSubRows())
                                        {
                                            ResetAutoNumber(bindCell, "ResetNum", ref num1, 0);
                                            // A cell is written when isEnable is unset; otherwise
                                            // the predicate returned by GetCellPredicate decides
                                            // for this record.
                                            if (bindCell.isEnable == null || bindCell.GetCellPredicate()(dwgc))
                                            {
                                                // A nested "items" sub row expands to one row per
                                                // child record from ResolveDataList(record,
                                                // ItemSource, m), laid out by the template columns
                                                // with their column spans. The continue then skips
                                                // the single-cell handling below. In these nested
                                                // rows the level-1 marker zeroes only num2, and any
                                                // other marker text is written literally.
                                                if (bindCell.GetName() == "items")
                                                {
                                                    foreach (DataBaseInterFace.Model.QingBiaoData qdata in ResolveDataList(dwgc, bindCell.ItemSource, m))
                                                    {
                                                        foreach (TableCell qbCell in tableModelList)
                                                        {
                                                            String qbstr = ResolveCellText(qdata, qbCell);
                                                            if (qbstr == null)
                                                            {
                                                                return false;
                                                            }
                                                            if (qbstr == "ddbh")
                                                            {
                                                                num1++;
                                                                num2 = 0;
                                                                p.AddTableCell(table, num1.ToString(), 1, qbCell.ColSpan, qbCell.hAlign, qbCell.vAlign, qbCell.ResolveFont(), qbCell.GetGroupId());
                                                            }
                                                            else if (qbstr == "jhbh")
                                                            {
                                                                num2++;
                                                                num3 = 0;
                                                                p.AddTableCell(table, num1.ToString() + "-" + num2.ToString(), 1, qbCell.ColSpan, qbCell.hAlign, qbCell.vAlign, qbCell.ResolveFont(), qbCell.GetGroupId());
                                                            }
                                                            else
                                                            {
                                                                p.AddTableCell(table, qbstr, 1, qbCell.ColSpan, qbCell.hAlign, qbCell.vAlign, qbCell.ResolveFont(), qbCell.GetGroupId());
                                                            }
                                                        }
                                                    }
                                                    continue;
                                                }
                                                // A plain sub-row cell takes its value from the
                                                // record; a null value ends the whole build with
                                                // false.
                                                string Xmstr = ResolveCellValue2(dwgc, bindCell);
                                                if (Xmstr == null)
                                                {
                                                    return false;
                                                }
                                                // Row and column spans can depend on the record,
                                                // unlike the column row, where every cell spans 1x1.
                                                int testDemo = GetRowSpan(dwgc, bindCell);
                                                int testDemo2 = GetColSpan(dwgc, bindCell);
                                                if (Xmstr == "ddbh")
                                                {
                                                    num1++;
                                                    num2 = 0;
                                                    num3 = 0;
                                                    num4 = 0;
                                                    num5 = 0;
                                                    // Same marker numbering as in the column row, but
                                                    // the cell keeps the spans computed above.
                                                    p.AddTableCell(table, num1.ToString(), testDemo, testDemo2, bindCell.hAlign, bindCell.vAlign, bindCell.ResolveFont(), bindCell.GetGroupId());
                                                }
                                                else if (Xmstr == "jhbh")
                                                {
                                                    num2++;
                                                    num3 = 0;
                                                    num4 = 0;
                                                    num5 = 0;
                                                    p.AddTableCell(table, num1.ToString() + "-" + num2.ToString(), testDemo, testDemo2, bindCell.hAlign, bindCell.vAlign, bindCell.ResolveFont(), bindCell.GetGroupId());
                                                }
                                                else if (Xmstr == "zjdbh")
                                                {
                                                    num3++;
                                                    num4 = 0;
                                                    num5 = 0;
                                                    p.AddTableCell(table, num1.ToString() + "-" + num2.ToString() + "-" + num3.ToString(), testDemo, testDemo2, bindCell.hAlign, bindCell.vAlign, bindCell.ResolveFont(), bindCell.GetGroupId());
                                                }
                                                else if (Xmstr == "zjdzbh")
                                                {
                                                    num4++;
                                                    num5 = 0;
                                                    p.AddTableCell(table, num1.ToString() + "-" + num2.ToString() + "-" + num3.ToString() + "-" + num4.ToString(), testDemo, testDemo2, bindCell.hAlign,  bindCell.vAlign, bindCell.ResolveFont(), bindCell.GetGroupId());
                                                }
                                                else if (Xmstr == "xh")
                                                {
                                                    num5++;
                                                    p.AddTableCell(table, num1.ToString() + "-" + num2.ToString() + "-" + num3.ToString() + "-" + num4.ToString() + "-" + num5.ToString(), testDemo, testDemo2, bindCell.hAlign, bindCell.vAlign, bindCell.ResolveFont(), bindCell.GetGroupId());
                                                }
                                                else
                                                {
                                                    p.AddTableCell(table, Xmstr, testDemo, testDemo2, bindCell.hAlign, bindCell.vAlign, bindCell.ResolveFont(), bindCell.GetGroupId());
                                                }
                                            }
                                        }
                                    }

                                }
                                break;
                            }
                        // Works like "items", but its records are QingBiaoData resolved from
                        // m.xmdw, and ColBind and RowBind serve as the row predicates.
                        case "coldwgcqingbiao":
                            {
                                if (table == null)
                                {
                                    table = CreateTable(p, bindTable, false);
                                }

                                if (tableModelList.Count == 0)
                                {
                                    tableModelList = bindTable.GetChildren().Where(c => c.isTableHead).ToList();
                                    CreateHeader(p, bindTable, table);
                                }
                                // ResetColumns swaps the column templates for this entry's own
                                // head cells even when the list is already set, without writing
                                // another header. The new list stays in force for the following
                                // entries too.
                                if (bindTable.ResetColumns)
                                {
                                    tableModelList = bindTable.GetChildren().Where(c => c.isTableHead).ToList();
                                }
                                // A "ResetNum" attribute on the entry restarts level-1 numbering:
                                // num1 is zeroed, so the first level-1 marker of this entry prints
                                // 1.
                                if (bindTable.GetAttributes().ContainsKey("ResetNum"))
                                {
                                    num1 = 0;
                                }
                                // The list is kept so that the footer check after the loop can see
                                // whether it was empty.
                                var qblist = ResolveDataList(m.xmdw, bindTable.ItemSource, null);
                                foreach (DataBaseInterFace.Model.QingBiaoData qdata in qblist)
                                {
                                    if (bindTable.ColBind == null || bindTable.ColBind(qdata))
                                    {
                                        for (int i = 0; i < tableModelList.Count; i++)
                                        {
                                            var tableHeadBind = tableModelList[i];
                                            // Here the ResetAutoNumber check runs for each
                                            // template column of each record, not only once per
                                            // sub row.
                                            ResetAutoNumber(tableHeadBind, "ResetNum", ref num1, 0);
                                            String Xmstr = ResolveCellText(qdata, tableHeadBind);
                                            if (Xmstr == null)
                                            {
                                                return false;
                                            }
                                            if (Xmstr == "ddbh")
                                            {
                                                num1++;
                                                num2 = 0;
                                                num3 = 0;
                                                num4 = 0;
                                                num5 = 0;
                                                p.AddTableCell(table, num1.ToString(), 1, 1, tableHeadBind.hAlign, tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                            }
                                            else if (Xmstr == "jhbh")
                                            {
                                                num2++;
                                                num3 = 0;
                                                num4 = 0;
                                                num5 = 0;
                                                p.AddTableCell(table, num1.ToString() + "-" + num2.ToString(), 1, 1, tableHeadBind.hAlign, tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                            }
                                            else if (Xmstr == "zjdbh")
                                            {
                                                num3++;
                                                num4 = 0;
                                                num5 = 0;
                                                p.AddTableCell(table, num1.ToString() + "-" + num2.ToString() + "-" + num3.ToString(), 1, 1, tableHeadBind.hAlign, tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                            }
                                            else if (Xmstr == "zjdzbh")
                                            {
                                                num4++;
                                                num5 = 0;
                                                p.AddTableCell(table, num1.ToString() + "-" + num2.ToString() + "-" + num3.ToString() + "-" + num4.ToString(), 1, 1, tableHeadBind.hAlign, tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                            }
                                            else if (Xmstr == "xh")
                                            {
                                                num5++;
                                                p.AddTableCell(table, num1.ToString() + "-" + num2.ToString() + "-" + num3.ToString() + "-" + num4.ToString() + "-" + num5.ToString(), 1, 1, tableHeadBind.hAlign,  tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                            }

                                            else
                                            {
                                                p.AddTableCell(table, Xmstr, 1, 1, tableHeadBind.hAlign, tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                            }
                                        }
                                    }
                                    // Sub rows follow when RowBind is unset or accepts the record,
                                    // independently of the column row above.
                                    if (bindTable.RowBind == null || bindTable.RowBind(qdata))
                                    {
                                        foreach (TableCell bindCell in bindTable.GetSubRows())
                                        {
                                            ResetAutoNumber(bindCell, "ResetNum", ref num1, 0);
                                            // In this entry, isEnable itself is invoked as the
                                            // cell predicate.
                                            if (bindCell.isEnable == null || bindCell.isEnable(qdata))
                                            {
                                                if (bindCell.GetName() == "items")
                                                {
                                                    foreach (DataBaseInterFace.Model.QingBiaoData q3 in ResolveDataList(qdata, bindCell.ItemSource, m))
                                                    {
                                                        // A nested cell with ResetColumns replaces the
                                                        // shared column list with its own head cells for
                                                        // every child record. The replacement is not undone,
                                                        // so later records and entries use these columns
                                                        // too.
                                                        if (bindCell.ResetColumns)
                                                        {
                                                            tableModelList = bindCell.GetChildren().Where(c => c.isTableHead).ToList();
                                                        }
                                                        for (int i = 0; i < tableModelList.Count; i++)
                                                        {
                                                            var qbCell = tableModelList[i];
                                                            String qbstr = ResolveCellText(q3, qbCell);
                                                            if (qbstr == null)
                                                            {
                                                                return false;
                                                            }
                                                            // In nested rows, "ddbh" zeroes only num2 and "jhbh"
                                                            // zeroes nothing. "zjdbh" zeroes levels 4 and 5; the
                                                            // other two markers fall through and are written as
                                                            // their literal text.
                                                            if (qbstr == "ddbh")
                                                            {
                                                                num1++;
                                                                num2 = 0;
                                                                p.AddTableCell(table, num1.ToString(), 1, qbCell.ColSpan, qbCell.hAlign, qbCell.vAlign, qbCell.ResolveFont(), qbCell.GetGroupId());
                                                            }
                                                            else if (qbstr == "jhbh")
                                                            {
                                                                num2++;
                                                                p.AddTableCell(table, num1.ToString() + "-" + num2.ToString(), 1, qbCell.ColSpan, qbCell.hAlign, qbCell.vAlign, qbCell.ResolveFont(), qbCell.GetGroupId());
                                                            }
                                                            else if (qbstr == "zjdbh")
                                                            {
                                                                num3++;
                                                                num4 = 0;
                                                                num5 = 0;
                                                                p.AddTableCell(table, num1.ToString() + "-" + num2.ToString() + "-" + num3.ToString(), 1, qbCell.ColSpan, qbCell.hAlign, qbCell.vAlign, qbCell.ResolveFont(), qbCell.GetGroupId());
                                                            }
                                                            else
                                                            {
                                                                p.AddTableCell(table, qbstr, 1, qbCell.ColSpan, qbCell.hAlign, qbCell.vAlign, qbCell.ResolveFont(), qbCell.GetGroupId());
                                                            }
                                                        }
                                                    }
                                                    continue;
                                                }
                                                string Xmstr = ResolveCellValue2(qdata, bindCell);
                                                // With a "fillType" attribute, the value comes from
                                                // m.xmdw instead of the record, so the same
                                                // project-level text repeats for every record. The
                                                // record-level result computed just before is
                                                // discarded.
                                                if (bindCell.GetAttributes().ContainsKey("fillType"))
                                                {
                                                    Xmstr = ResolveCellValue2(m.xmdw, bindCell);
                                                }
                                                if (Xmstr == null)
                                                {
                                                    return false;
                                                }
                                                // Spans are still computed from the record, even
                                                // when the text came from m.xmdw.
                                                int testDemo = GetRowSpan(qdata, bindCell);
                                                int testDemo2 = GetColSpan(qdata, bindCell);
                                                if (Xmstr == "ddbh")
                                                {
                                                    num1++;
                                                    num2 = 0;
                                                    p.AddTableCell(table, num1.ToString(), testDemo, testDemo2,  bindCell.hAlign, bindCell.vAlign, bindCell.ResolveFont(), bindCell.GetGroupId());
                                                }
                                                else if (Xmstr == "jhbh")
                                                {
                                                    num2++;
                                                    p.AddTableCell(table, num1.ToString() + "-" + num2.ToString(), testDemo, testDemo2,  bindCell.hAlign, bindCell.vAlign, bindCell.ResolveFont(), bindCell.GetGroupId());
                                                }
                                                else if (Xmstr == "zjdbh")
                                                {
                                                    num3++;
                                                    num4 = 0;
                                                    num5 = 0;
                                                    p.AddTableCell(table, num1.ToString() + "-" + num2.ToString() + "-" + num3.ToString(), testDemo, testDemo2, bindCell.hAlign, bindCell.vAlign, bindCell.ResolveFont(), bindCell.GetGroupId());
                                                }
                                                else
                                                {
                                                    p.AddTableCell(table, Xmstr, testDemo, testDemo2, bindCell.hAlign, bindCell.vAlign, bindCell.ResolveFont(), bindCell.GetGroupId());
                                                }
                                            }

                                        }
                                    }

                                }
                                // Footer handling: with isFooter set to "true" and no records, the
                                // entry writes one placeholder cell per child, each with that
                                // child's column span, so the table shows an explicit no-data row.
                                // In every other case the entry ends at the break below.
                                bool isFooter = false;
                                if (bindTable.GetAttributes().ContainsKey("isFooter") && bindTable.GetAttributes()["isFooter"] == "true")
                                {
                                    isFooter = true;
                                }
                                if (!isFooter || qblist.Count != 0)
                                {
                                    break;
                                }
                                foreach (TableCell tableHeadBind in bindTable.GetChildren())
                                {
                                    p.AddTableCell(table, "无数据", 1, tableHeadBind.ColSpan, tableHeadBind.hAlign,  tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                }
                                break;
                            }
                        case "unitctrlwithconten":
                            {
                                // One separate table per record. The tables are collected in the
                                // chapter and flushed to the document in batches to limit memory
                                // use on large reports.
                                // A shared table opened by an earlier case is placed in the
                                // chapter before the per-record tables replace it.
                                if (table != null)
                                {
                                    ch1.Add(table);
                                }
                                // Every record gets a fresh table in the shared variable, and i
                                // counts the tables already placed in the chapter for the batch
                                // flush.
                                var qblist = ResolveDataList(m.xmdw, bindTable.ItemSource, null);
                                int i = 0;
                                foreach (DataBaseInterFace.Model.QingBiaoData qdata in qblist)
                                {
                                    table = CreateTable(p, bindTable, false);
                                    // CreateHeader runs only while the column list is empty, so
                                    // normally only the first per-record table of the chapter gets
                                    // it.
                                    if (tableModelList.Count == 0)
                                    {
                                        tableModelList = bindTable.GetChildren().Where(c => c.isTableHead).ToList();
                                        CreateHeader(p, bindTable, table);
                                    }
                                    if (bindTable.ResetColumns)
                                    {
                                        tableModelList = bindTable.GetChildren().Where(c => c.isTableHead).ToList();
                                    }
                                    if (bindTable.ColBind == null || bindTable.ColBind(qdata))
                                    {
                                        for (int j = 0; j < tableModelList.Count; j++)
                                        {
                                            var tableHeadBind = tableModelList[j];
                                            String Xmstr = ResolveCellText(qdata, tableHeadBind);
                                            if (Xmstr == null)
                                            {
                                                return false;
                                            }
                                            if (Xmstr == "ddbh")
                                            {
                                                num1++;
                                                num2 = 0;
                                                num3 = 0;
                                                num4 = 0;
                                                num5 = 0;
                                                p.AddTableCell(table, num1.ToString(), 1, 1, tableHeadBind.hAlign, tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                            }
                                            else if (Xmstr == "jhbh")
                                            {
                                                num2++;
                                                num3 = 0;
                                                num4 = 0;
                                                num5 = 0;
                                                p.AddTableCell(table, num1.ToString() + "-" + num2.ToString(), 1, 1, tableHeadBind.hAlign, tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                            }
                                            else if (Xmstr == "zjdbh")
                                            {
                                                num3++;
                                                num4 = 0;
                                                num5 = 0;
                                                p.AddTableCell(table, num1.ToString() + "-" + num2.ToString() + "-" + num3.ToString(), 1, 1, tableHeadBind.hAlign, tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                            }
                                            else if (Xmstr == "zjdzbh")
                                            {
                                                num4++;
                                                num5 = 0;
                                                p.AddTableCell(table, num1.ToString() + "-" + num2.ToString() + "-" + num3.ToString() + "-" + num4.ToString(), 1, 1, tableHeadBind.hAlign, tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                            }
                                            else if (Xmstr == "xh")
                                            {
                                                num5++;
                                                p.AddTableCell(table, num1.ToString() + "-" + num2.ToString() + "-" + num3.ToString() + "-" + num4.ToString() + "-" + num5.ToString(), 1, 1, tableHeadBind.hAlign, tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                            }
                                            else
                                            {
                                                p.AddTableCell(table, Xmstr, 1, 1, tableHeadBind.hAlign, tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                            }
                                        }
                                    }
                                    // Sub rows follow the same rules as in "coldwgcqingbiao",
                                    // including fillType and the nested ResetColumns swap, but
                                    // they are written into this record's own table.
                                    if (bindTable.RowBind == null || bindTable.RowBind(qdata))
                                    {

                                        foreach (TableCell bindCell in bindTable.GetSubRows())
                                        {
                                            ResetAutoNumber(bindCell, "ResetNum", ref num1, 0);
                                            if (bindCell.isEnable == null || bindCell.isEnable(qdata))
                                            {
                                                if (bindCell.GetName() == "items")
                                                {
                                                    foreach (DataBaseInterFace.Model.QingBiaoData q2 in ResolveDataList(qdata, bindCell.ItemSource, m))
                                                    {
                                                        if (bindCell.ResetColumns)
                                                        {
                                                            tableModelList = bindCell.GetChildren().Where(c => c.isTableHead).ToList();
                                                        }
                                                        for (int j = 0; j < tableModelList.Count; j++)
                                                        {
                                                            var qbCell = tableModelList[j];
                                                            String qbstr = ResolveCellText(q2, qbCell);
                                                            if (qbstr == null)
                                                            {
                                                                return false;
                                                            }
                                                            if (qbstr == "ddbh")
                                                            {
                                                                num1++;
                                                                num2 = 0;
                                                                p.AddTableCell(table, num1.ToString(), 1, qbCell.ColSpan, qbCell.hAlign, qbCell.vAlign, qbCell.ResolveFont(), qbCell.GetGroupId());
                                                            }
                                                            else if (qbstr == "jhbh")
                                                            {
                                                                num2++;
                                                                p.AddTableCell(table, num1.ToString() + "-" + num2.ToString(), 1,qbCell.ColSpan,  qbCell.hAlign, qbCell.vAlign, qbCell.ResolveFont() , qbCell.GetGroupId());
                                                            }
                                                            else
                                                            {
                                                                p.AddTableCell(table, qbstr, 1, qbCell.ColSpan, qbCell.hAlign, qbCell.vAlign, qbCell.ResolveFont(), qbCell.GetGroupId());
                                                            }
                                                        }
                                                    }
                                                    continue;
                                                }
                                                string Xmstr = ResolveCellValue2(qdata, bindCell);
                                                if (bindCell.GetAttributes().ContainsKey("fillType"))
                                                {
                                                    Xmstr = ResolveCellValue2(m.xmdw, bindCell);
                                                }
                                                if (Xmstr == null)
                                                {
                                                    return false;
                                                }
                                                int testDemo = GetRowSpan(qdata, bindCell);
                                                int testDemo2 = GetColSpan(qdata, bindCell);
                                                if (Xmstr == "ddbh")
                                                {
                                                    num1++;
                                                    num2 = 0;
                                                    p.AddTableCell(table, num1.ToString(), testDemo, testDemo2, bindCell.hAlign, bindCell.vAlign, bindCell.ResolveFont(), bindCell.GetGroupId());
                                                }
                                                else if (Xmstr == "jhbh")
                                                {
                                                    num2++;
                                                    p.AddTableCell(table, num1.ToString() + "-" + num2.ToString(), testDemo, testDemo2, bindCell.hAlign, bindCell.vAlign,  bindCell.ResolveFont(), bindCell.GetGroupId());
                                                }
                                                else
                                                {
                                                    p.AddTableCell(table, Xmstr, testDemo, testDemo2, bindCell.hAlign, bindCell.vAlign,  bindCell.ResolveFont(), bindCell.GetGroupId());
                                                }
                                            }

                                        }
                                    }
                                    // AddElementToChapter places the finished table in the
                                    // chapter. A "NewPage" attribute of "true" then starts a page
                                    // after each record's table.
                                    p.AddElementToChapter(table, ch1);
                                    i++;
                                    if (bindTable.GetAttributes().ContainsKey("NewPage") && bindTable.GetAttributes()["NewPage"] == "true")
                                    {
                                        ch1.NewPage();
                                    }
                                    // Example: with maxRowsPerPage 50, the chapter's elements go
                                    // straight to the document after the 50th and 100th tables,
                                    // and the remainder after the loop. The loops cast the chapter
                                    // to ArrayList to enumerate and empty its elements, and
                                    // GC.Collect forces a full collection after each batch.
                                    if (i % maxRowsPerPage == 0)
                                    {
                                        foreach (IElement pd in (ArrayList)ch1)
                                        {
                                            p.PdfDocument.Add(pd);
                                        }
                                        ((ArrayList)ch1).Clear();
                                        System.GC.Collect();
                                    }
                                }
                                // With no records the loop never created a table, so the
                                // placeholder cells go into the table that the shared variable
                                // held before this entry, which was already placed in the chapter
                                // above.
                                bool isFooter1 = false;
                                if (bindTable.GetAttributes().ContainsKey("isFooter") && bindTable.GetAttributes()["isFooter"] == "true")
                                {
                                    isFooter1 = true;
                                }
                                if (isFooter1 && qblist.Count == 0)
                                {
                                    foreach (TableCell tableHeadBind in bindTable.GetChildren())
                                    {
                                        p.AddTableCell(table, "无数据", 1, tableHeadBind.ColSpan, tableHeadBind.hAlign, tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                    }
                                }
                                // The last partial batch is flushed. The chapter and shared table
                                // are then reset, so following entries start an empty untitled
                                // chapter and build a new shared table. The column list is kept,
                                // so a later table-building entry does not write another header.
                                foreach (IElement pd in (ArrayList)ch1)
                                {
                                    p.PdfDocument.Add(pd);
                                }
                                ((ArrayList)ch1).Clear();
                                ch1 = new Chapter(1);
                                table = null;
                                break;
                            }
                        // Splits one wide template into several tables. Each table holds up to i5
                        // non-subtable cells and renders all records once. i4 is the number of
                        // slices, and it grows while the slicing finds more cells than fit.
                        case "rowctrlcolconten":
                            {
                                int i4 = 1;
                                int i5 = bindTable.GetChildren().Where(c => !c.isSubTable).Count();//总行列数
                                // HeaderItemSource makes the columns data-driven. The changes
                                // below edit the entry's children and header texts in place, so
                                // they remain on the template after this call.
                                if (bindTable.GetAttributes().ContainsKey("HeaderItemSource"))
                                {
                                    List<DataBaseInterFace.Model.QingBiaoData> targetRows = ResolveDataList(m.xmdw, bindTable.GetAttributes()["HeaderItemSource"], null);
                                    if (targetRows.Count == 0)
                                    {
                                        // With no header records, every "body" child is removed
                                        // before slicing.
                                        bindTable.GetChildren().RemoveAll(c => c.TableType == "body");
                                    }
                                    else
                                    {
                                        var itemsRows = bindTable.GetChildren().Where(c => c.GetName() == "items").ToList();
                                        // For N header records, N-1 extra clones of the "items"
                                        // children are inserted after whichever child is the last
                                        // "body" one at that moment. Example: 3 header records add
                                        // 2 copies.
                                        for (int ii = 0; ii < targetRows.Count - 1; ii++)//生成行
                                        {
                                            int l1 = bindTable.GetChildren().LastIndexOf(bindTable.GetChildren().LastOrDefault(c => c.TableType == "body"));
                                            List<TableCell> l2 = new List<TableCell>();
                                            l2 = CloneColumns(itemsRows, l2);//重复body内容类型有items的内容
                                            bindTable.GetChildren().InsertRange(l1 + 1, l2);
                                        }
                                        // Each "header" child consumes one header record in order.
                                        // Once the records run out, the remaining header children
                                        // keep their existing text.
                                        foreach (TableCell bindCell in bindTable.GetChildren().Where(c => c.TableType == "header"))
                                        {
                                            if (targetRows.Count == 0)
                                            {
                                                break;
                                            }
                                            // A "key,extra" Header is split at the comma and
                                            // replaced by dataCommon.GetKeyString(record, key,
                                            // extra). A text with any other number of parts passes
                                            // "" as the extra argument. Example: "Name,fmt" passes
                                            // key "Name" and extra "fmt".
                                            string[] header = bindCell.Header.Split(',');//填表头
                                            bindCell.Header = dataCommon.GetKeyString(targetRows.FirstOrDefault(), header[0], header.Length == 2 ? header[1] : "");
                                            targetRows.RemoveAt(0);
                                        }
                                    }
                                }
                                List<TableCell> allCells = new List<TableCell>();
                                // The slices are built from clones of all children. SetChildren
                                // then replaces the entry's children with each slice in turn, and
                                // the last slice stays there after the loop.
                                allCells = CloneColumns(bindTable.GetChildren(), allCells);
                                // Cursor into allCells that persists across passes, so each slice
                                // continues where the previous one stopped.
                                int rowNow = 0;
                                // i4 can grow or shrink inside the body, and the for condition
                                // re-reads it on each pass.
                                for (int i = 0; i < i4; i++)
                                {
                                    if (bindTable.GetAttributes().ContainsKey("HeadRowNum"))
                                    {
                                        // HeadRowNum overrides the slice capacity at the start of
                                        // every pass; an unparsable value leaves it 0, because
                                        // TryParse sets the out value to 0 on failure.
                                        int.TryParse(bindTable.GetAttributes()["HeadRowNum"], out i5);
                                    }
                                    int rowIndex = 0;
                                    List<TableCell> tableModelList1 = new List<TableCell>();
                                    for (int ii = rowNow; ii < allCells.Count; ii++)
                                    {
                                        // A subtable never counts toward rowIndex but needs
                                        // ColWidths.Length of room. If it would push a non-empty
                                        // slice past i5, it starts the next slice instead.
                                        if (allCells[ii].isSubTable && tableModelList1.Count > 0 && rowIndex + allCells[ii].ColWidths.Length > i5)
                                        {
                                            i4++;
                                            break;
                                        }
                                        tableModelList1.Add(allCells[ii]);
                                        if(!allCells[ii].isSubTable)
                                        {
                                            rowIndex++;
                                        }
                                        rowNow++;
                                        // A full slice ends the pass, and another pass is
                                        // scheduled only when cells remain after it.
                                        if (rowIndex == i5)
                                        {
                                            if (ii < allCells.Count - 1)
                                            {
                                                i4++;
                                            }
                                            break;
                                        }
                                    }
                                    // Fewer than 4 leftover cells are folded into this slice
                                    // instead of forming their own, and i4 drops by one. Example
                                    // with 10 plain cells and i5 4: pass 0 takes cells 0-3 and
                                    // raises i4 to 2. Pass 1 takes cells 4-7 and raises i4 to 3,
                                    // then appends cells 8 and 9 and lowers i4 to 2, giving two
                                    // tables of 4 and 6 cells.
                                    if (allCells.Count - rowNow < 4)
                                    {
                                        for (int ii = rowNow; ii < allCells.Count; ii++)
                                        {
                                            tableModelList1.Add(allCells[ii]);
                                        }
                                        i4--;
                                    }
                                    // The capacity becomes the slice's own plain-cell count, which
                                    // the sub-row loop compares k against.
                                    i5 = tableModelList1.Where(c => !c.isSubTable).Count();
                                    bindTable.SetChildren(tableModelList1);
                                    if (table == null)
                                    {
                                        table = CreateTable(p, bindTable, false);
                                    }

                                    if (tableModelList.Count == 0)
                                    {
                                        tableModelList = bindTable.GetChildren().Where(c => c.isTableHead).ToList();
                                        CreateHeader(p, bindTable, table);
                                    }
                                    // A slice without head cells falls back to the head cells of
                                    // all the clones for its column rows.
                                    if (tableModelList.Count == 0)
                                    {
                                        tableModelList = allCells.Where(c => c.isTableHead).ToList();
                                    }
                                    // Records are resolved again on each pass, so every slice
                                    // renders the same records.
                                    var qblist = ResolveDataList(m.xmdw, bindTable.ItemSource, null);
                                    foreach (DataBaseInterFace.Model.QingBiaoData qdata in qblist)
                                    {
                                        if (bindTable.ColBind == null || bindTable.ColBind(qdata))
                                        {
                                            for (int j = 0; j < tableModelList.Count; j++)
                                            {
                                                var tableHeadBind = tableModelList[j];
                                                String Xmstr = ResolveCellText(qdata, tableHeadBind);
                                                if (Xmstr == null)
                                                {
                                                    return false;
                                                }
                                                if (Xmstr == "ddbh")
                                                {
                                                    num1++;
                                                    num2 = 0;
                                                    num3 = 0;
                                                    num4 = 0;
                                                    num5 = 0;
                                                    p.AddTableCell(table, num1.ToString(), 1, 1, tableHeadBind.hAlign, tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                                }
                                                else if (Xmstr == "jhbh")
                                                {
                                                    num2++;
                                                    num3 = 0;
                                                    num4 = 0;
                                                    num5 = 0;
                                                    p.AddTableCell(table, num1.ToString() + "-" + num2.ToString(), 1, 1, tableHeadBind.hAlign, tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                                }
                                                else if (Xmstr == "zjdbh")
                                                {
                                                    num3++;
                                                    num4 = 0;
                                                    num5 = 0;
                                                    p.AddTableCell(table, num1.ToString() + "-" + num2.ToString() + "-" + num3.ToString(), 1, 1, tableHeadBind.hAlign, tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                                }
                                                else if (Xmstr == "zjdzbh")
                                                {
                                                    num4++;
                                                    num5 = 0;
                                                    p.AddTableCell(table, num1.ToString() + "-" + num2.ToString() + "-" + num3.ToString() + "-" + num4.ToString(), 1, 1, tableHeadBind.hAlign, tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                                }
                                                else if (Xmstr == "xh")
                                                {
                                                    num5++;
                                                    p.AddTableCell(table, num1.ToString() + "-" + num2.ToString() + "-" + num3.ToString() + "-" + num4.ToString() + "-" + num5.ToString(), 1, 1, tableHeadBind.hAlign, tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                                }
                                                else
                                                {
                                                    p.AddTableCell(table, Xmstr, 1, 1, tableHeadBind.hAlign, tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                                }
                                            }
                                        }
                                        if (bindTable.RowBind == null || bindTable.RowBind(qdata))
                                        {
                                            // k counts the cells written for the current record
                                            // and caps how many go into this slice.
                                            int k = 0;
                                            foreach (TableCell bindCell in bindTable.GetSubRows())
                                            {
                                                ResetAutoNumber(bindCell, "ResetNum", ref num1, 0);
                                                if (bindCell.isEnable == null || bindCell.isEnable(qdata))
                                                {
                                                    if (bindCell.GetName() == "items")
                                                    {
                                                        foreach (DataBaseInterFace.Model.QingBiaoData q3 in ResolveDataList(qdata, bindCell.ItemSource, m))
                                                        {
                                                            // Nested rows stop once k reaches the plain-cell
                                                            // count of the slice now set as the entry's
                                                            // children.
                                                            if (k == bindTable.GetChildren().Where(c => !c.isSubTable).Count())
                                                            {
                                                                break;
                                                            }
                                                            for (int j = 0; j < tableModelList.Count; j++)
                                                            {
                                                                var qbCell = tableModelList[j];
                                                                String qbstr = ResolveCellText(q3, qbCell);
                                                                if (qbstr == null)
                                                                {
                                                                    return false;
                                                                }
                                                                if (qbstr == "ddbh")
                                                                {
                                                                    num1++;
                                                                    num2 = 0;
                                                                    p.AddTableCell(table, num1.ToString(), 1, qbCell.ColSpan, qbCell.hAlign, qbCell.vAlign, qbCell.ResolveFont(), qbCell.GetGroupId());
                                                                }
                                                                else if (qbstr == "jhbh")
                                                                {
                                                                    num2++;
                                                                    p.AddTableCell(table, num1.ToString() + "-" + num2.ToString(), 1, qbCell.ColSpan, qbCell.hAlign, qbCell.vAlign, qbCell.ResolveFont(), qbCell.GetGroupId());
                                                                }
                                                                else
                                                                {
                                                                    p.AddTableCell(table, qbstr, 1, qbCell.ColSpan, qbCell.hAlign, qbCell.vAlign, qbCell.ResolveFont(), qbCell.GetGroupId());
                                                                }
                                                                k++;
                                                            }
                                                            // After a child record's row is written, a currRow
                                                            // flag of "true" on that record is set to "false".
                                                            if (q3.DicData.ContainsKey("currRow") && q3.DicData["currRow"] == "true")
                                                            {
                                                                q3.DicData["currRow"] = "false";
                                                            }
                                                        }
                                                        continue;
                                                    }
                                                    // Plain sub-row cells are written until k equals the
                                                    // capacity i5. A cell already tagged with another
                                                    // pass's currRow is skipped. A cell written here is
                                                    // tagged with the current pass index i, so it is not
                                                    // written again in a later pass.
                                                    if (k != i5)
                                                    {
                                                        if (!(bindCell.GetAttributes().ContainsKey("currRow") && bindCell.GetAttributes()["currRow"] != i.ToString()))
                                                        {
                                                            String Xmstr = ResolveCellValue2(qdata, bindCell);
                                                            if (Xmstr == null)
                                                            {
                                                                return false;
                                                            }
                                                            int testDemo = GetRowSpan(qdata, bindCell);
                                                            int testDemo2 = GetColSpan(qdata, bindCell);
                                                            if (Xmstr == "ddbh")
                                                            {
                                                                num1++;
                                                                num2 = 0;
                                                                p.AddTableCell(table, num1.ToString(), testDemo, testDemo2, bindCell.hAlign, bindCell.vAlign, bindCell.ResolveFont(), bindCell.GetGroupId());
                                                            }
                                                            else if (Xmstr == "jhbh")
                                                            {
                                                                num2++;
                                                                p.AddTableCell(table, num1.ToString() + "-" + num2.ToString(), testDemo, testDemo2, bindCell.hAlign, bindCell.vAlign, bindCell.ResolveFont(), bindCell.GetGroupId());
                                                            }
                                                            else
                                                            {
                                                                p.AddTableCell(table, Xmstr, testDemo, testDemo2, bindCell.hAlign, bindCell.vAlign, bindCell.ResolveFont(), bindCell.GetGroupId());
                                                            }
                                                            k++;
                                                            if (!bindCell.GetAttributes().ContainsKey("currRow"))
                                                            {
                                                                bindCell.GetAttributes().Add("currRow", i.ToString());
                                                            }
                                                        }
                                                    }

                                                }
                                            }
                                        }
                                    }
                                    bool isFooter = false;
                                    if (bindTable.GetAttributes().ContainsKey("isFooter") && bindTable.GetAttributes()["isFooter"] == "true")
                                    {
                                        isFooter = true;
                                    }
                                    // The placeholder row is written for each slice when the entry
                                    // is marked isFooter and there were no records.
                                    if (isFooter && qblist.Count == 0)
                                    {
                                        foreach (var tableHeadBind in bindTable.GetChildren())
                                        {
                                            p.AddTableCell(table, "无数据", 1, tableHeadBind.ColSpan, tableHeadBind.hAlign, tableHeadBind.vAlign, tableHeadBind.ResolveFont(), tableHeadBind.GetGroupId());
                                        }
                                    }
                                    // Every slice except the last is closed here: it is added to
                                    // the chapter and followed by a page break. The table and
                                    // column list are then reset, so the next pass creates its own
                                    // table and header. The last slice stays in the shared
                                    // variable for later entries or for the final add after the
                                    // loop.
                                    if (i < i4 - 1)
                                    {
                                        if (table != null)
                                        {
                                            ch1.Add(table);
                                            ch1.NewPage();
                                        }
                                        table = null;
                                        tableModelList.Clear();
                                    }
                                }
                                break;
                            }

                        // Adds rows from the project data to the shared table, but only when the
                        // PdfMemName data is non-empty. Names starting with "_xmdw" are resolved
                        // as a data list from m; other names are filtered through FilterDwgcs.
                        // Without the attribute, the rows are always added.
                        case "foldpdfmemadd":
                            {
                                bool isNextContinue = true;
                                if (bindTable.GetAttributes().ContainsKey("PdfMemName"))
                                {
                                    string memName = bindTable.GetAttributes()["PdfMemName"];
                                    if (memName.StartsWithEx("_xmdw"))
                                    {
                                        List<DataBaseInterFace.Model.QingBiaoData> qblist = ResolveDataList(m, memName, null);
                                        if (qblist.Count == 0)
                                        {
                                            isNextContinue = false;
                                        }
                                    }
                                    else
                                    {
                                        var Dwgclist = FilterDwgcs(m, memName);
                                        if (Dwgclist.Count() == 0)
                                        {
                                            isNextContinue = false;
                                        }
                                    }
                                }
                                if (!isNextContinue)
                                {
                                    // The continue skips to the next table entry, because the
                                    // switch sits directly inside the foreach.
                                    continue;
                                }
                                // The rows go into the shared table as it stands, so an entry that
                                // creates that table must come first. Values are resolved against
                                // m itself.
                                foreach (TableCell bindCell1 in bindTable.GetSubRows())
                                {
                                    ResetAutoNumber(bindCell1, "ResetNum", ref num1, 0);
                                    string Xmstr = ResolveCellValue2(m, bindCell1);
                                    if (Xmstr == null)
                                    {
                                        return false;
                                    }
                                    if (Xmstr == "ddbh")
                                    {
                                        num1++;
                                        num2 = 0;
                                        p.AddTableCell(table, num1.ToString(), bindCell1.RowSpan, bindCell1.ColSpan, bindCell1.hAlign, bindCell1.vAlign, bindCell1.ResolveFont(), bindCell1.GetGroupId());
                                    }
                                    else if (Xmstr == "jhbh")
                                    {
                                        num2++;
                                        p.AddTableCell(table, num1.ToString() + "-" + num2.ToString(), bindCell1.RowSpan, bindCell1.ColSpan, bindCell1.hAlign, bindCell1.vAlign, bindCell1.ResolveFont(), bindCell1.GetGroupId());
                                    }
                                    else
                                    {
                                        p.AddTableCell(table, Xmstr, bindCell1.RowSpan, bindCell1.ColSpan, bindCell1.hAlign, bindCell1.vAlign, bindCell1.ResolveFont(), bindCell1.GetGroupId());
                                    }
                                }
                                break;
                            }
                        // Same as "foldpdfmemadd", except that PdfMemName always goes through
                        // FilterDwgcs and cell values are resolved against m.xmdw.
                        case "unitpdfmemadd":
                            {
                                bool isNextContinue = true;
                                if (bindTable.GetAttributes().ContainsKey("PdfMemName"))
                                {
                                    string memName = bindTable.GetAttributes()["PdfMemName"];
                                    var Dwgclist = FilterDwgcs(m, memName);
                                    if (Dwgclist.Count() == 0)
                                    {
                                        isNextContinue = false;
                                    }
                                }
                                if (!isNextContinue)
                                {
                                    continue;
                                }
                                foreach (TableCell bindCell1 in bindTable.GetSubRows())
                                {
                                    ResetAutoNumber(bindCell1, "ResetNum", ref num1, 0);
                                    string Xmstr = ResolveCellValue2(m.xmdw, bindCell1);
                                    if (Xmstr == null)
                                    {
                                        return false;
                                    }
                                    if (Xmstr == "ddbh")
                                    {
                                        num1++;
                                        num2 = 0;
                                        p.AddTableCell(table, num1.ToString(), bindCell1.RowSpan, bindCell1.ColSpan, bindCell1.hAlign, bindCell1.vAlign, bindCell1.ResolveFont(), bindCell1.GetGroupId());
                                    }
                                    else if (Xmstr == "jhbh")
                                    {
                                        num2++;
                                        p.AddTableCell(table, num1.ToString() + "-" + num2.ToString(), bindCell1.RowSpan, bindCell1.ColSpan, bindCell1.hAlign, bindCell1.vAlign, bindCell1.ResolveFont(), bindCell1.GetGroupId());
                                    }
                                    else
                                    {
                                        p.AddTableCell(table, Xmstr, bindCell1.RowSpan, bindCell1.ColSpan, bindCell1.hAlign, bindCell1.vAlign, bindCell1.ResolveFont(), bindCell1.GetGroupId());
                                    }
                                }
                                break;
                            }
                        case "foldheader":
                            {
                                // Always starts a new shared table, replacing whatever the shared
                                // variable held, so rows from later entries follow these header
                                // rows.
                                table = CreateTable(p, bindTable, false);
                                foreach (TableCell bindCell in bindTable.GetSubRows())
                                {
                                    ResetAutoNumber(bindCell, "ResetNum", ref num1, 0);
                                    String xmStr = ResolveCellValue2(m, bindCell);
                                    if (xmStr == null)
                                    {
                                        return false;
                                    }
                                    // Header cells use their configured spans, group id 0 and no
                                    // marker numbering.
                                    p.AddTableCell(table, xmStr, bindCell.RowSpan, bindCell.ColSpan, bindCell.hAlign, bindCell.vAlign, bindCell.ResolveFont(), 0);
                                }
                                break;
                            }
                        case "EventTable":
                            {
                                // Attaches a SummaryTableEvent to the shared table, so this entry
                                // must follow the entry that creates it. With no table, the
                                // property assignments below throw and the catch returns false.
                                SummaryTableEvent evt1 = new SummaryTableEvent(table, p);
                                // A HasSerial value of "true" adds the serial-number column text
                                // through SetTextPosition. SerialInterval, SerialWidth and
                                // SerialStartNum must parse as integers, since int.Parse throws
                                // otherwise and the build then fails.
                                if (bindTable.GetAttributes().ContainsKey("HasSerial") && bool.Parse(bindTable.GetAttributes()["HasSerial"]) == true)
                                {
                                    int evt1Info1 = int.Parse(bindTable.GetAttributes()["SerialInterval"]);
                                    int evt1Info2 = int.Parse(bindTable.GetAttributes()["SerialWidth"]);
                                    int evt1Info3 = int.Parse(bindTable.GetAttributes()["SerialStartNum"]);
                                    evt1.SetTextPosition(evt1Info1, evt1Info2, "序号", evt1Info3);
                                }
                                if (bindTable.GetAttributes().ContainsKey("SplitRows"))
                                {
                                    // SplitRows is parsed as an integer and passed to
                                    // TrimTableRows for the shared table.
                                    p.TrimTableRows(table, int.Parse(bindTable.GetAttributes()["SplitRows"]));
                                }
                                if (bindTable.GetAttributes().ContainsKey("SkipLastFooter"))
                                {
                                    // SkipLastFooter is parsed with bool.Parse, so only "true" or
                                    // "false" in any letter case is accepted.
                                    table.SkipLastFooter = bool.Parse(bindTable.GetAttributes()["SkipLastFooter"]);
                                }
                                // An IsEnable value of "true" sets up summing: SetSumByProvider
                                // receives BackRowNum, the GetCellNumber delegate and the parsed
                                // column list.
                                if (bindTable.GetAttributes().ContainsKey("IsEnable") && bool.Parse(bindTable.GetAttributes()["IsEnable"]) == true)
                                {
                                    int evt2Info1 = int.Parse(bindTable.GetAttributes()["BackRowNum"]);
                                    string evt2Info2 = bindTable.GetAttributes()["BackColNums"];
                                    int[] evt2Info3 = null;
                                    // BackColNums is either one number or numbers separated by
                                    // colons. Example: "2:5:7" gives {2, 5, 7}, and "4" gives {4}.
                                    if (evt2Info2.Contains(":"))
                                    {
                                        string[] evt2Info4 = evt2Info2.Split(':');
                                        evt2Info3 = new int[evt2Info4.Length];
                                        for (int nextCol = 0; nextCol < evt2Info4.Length; nextCol++)
                                        {
                                            int colNum = int.Parse(evt2Info4[nextCol]);
                                            evt2Info3[nextCol] = colNum;
                                        }
                                    }
                                    else
                                    {
                                        int colNum1 = int.Parse(evt2Info2);
                                        evt2Info3 = new int[1];
                                        evt2Info3[0] = colNum1;
                                    }
                                    evt1.SetSumByProvider(evt2Info1, new SummaryTableEvent.CellValueProvider(GetCellNumber), evt2Info3);
                                    // AfterBackRows and AfterNewPage are parsed as an integer and
                                    // a bool, and they are read only in this branch.
                                    evt1.SetAfterXJRows(int.Parse(bindTable.GetAttributes()["AfterBackRows"]), bool.Parse(bindTable.GetAttributes()["AfterNewPage"]));
                                }
                                // The event replaces any event the table already had.
                                table.TableEvent = evt1;
                                break;
                            }
                        case "HeaderTable":
                            {

                                // Arms the pending header rows that the next "items" entry
                                // consumes; nothing is written here.
                                hasFooter = true;
                                tableModel = bindTable;
                                // HeaderRows is stored as FooterRows of the shared table, which
                                // must already exist.
                                if (bindTable.GetAttributes().ContainsKey("HeaderRows"))
                                {
                                    table.FooterRows = int.Parse(bindTable.GetAttributes()["HeaderRows"]);
                                }
                                break;
                            }
                        default: break;
                    }
                }
                catch (Exception exx)
                {
                    // Any exception inside an entry is logged with the chapter name and ends the
                    // build with false, and the chapter built so far is not added to the document.
                    logger.WriteLog("创建报表失败,失败章节为： " + o.ReportChapter);
                    logger.WriteLog(exx);
                    return false;
                }
            }
            // Whatever the shared table holds is added last, after all paragraphs and tables
            // already in the chapter.
            if (table != null)
            {
                ch1.Add(table);
            }
            // A page break closes the chapter. On success this is the only place where the working
            // chapter itself is added to the document.
            ch1.NewPage();
            p.PdfDocument.Add(ch1);
            return true;
        }
    }
}
