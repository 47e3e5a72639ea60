/*
 * Renders one report chapter into an iTextSharp PDF through a PdfReportWriter. The layout comes
 * from the ordered TableCell list of a PrintReport, and the values are resolved from a ReportData
 * tree. RenderChapter walks ReportTable twice. The first pass applies configuration and may commit
 * the pending Chapter to the document. The second pass sends each cell, by its name, to a branch
 * that builds spacing, labels, per-item tables, a shared accumulating table, header rows, paged
 * child tables or a table event. The numbering counters, the running totals and the shared table
 * variable live across all branches, so the order of cells in ReportTable decides which counter
 * values and which table a later cell sees. A null resolved value or a failed ApplyConfig ends the
 * call with false, and an exception inside the dispatch loop is logged before false is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Linq.Dynamic;
using System.Runtime.CompilerServices;
using System.Data.SqlClient;
using Alvorio.ImportMem;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Ionic.Zip;
using Ionic.Zlib;
using Ionic.BZip2;
using App.Reporting;
using PdfTableModels;
using PdfTableSummaries;
using PdfWriting;
using Resources;

namespace Alvorio.CreatePdf
{
    public partial class CreatePdf : ICreatePdf, IInit
    {
        /// <summary>
        /// 创建工程报表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool RenderChapter(ReportData m, ref Chapter o, PrintReport p, PdfReportWriter s)
        {
            // Returns true on success and also when there is nothing to print. False means a
            // configuration, lookup or exception failure. Anything already added to s.PdfDocument
            // before the failure stays in the document.
            bool flag = true;
            // When IsPrintItemSource is set, it is resolved against m, and an empty result skips
            // the whole chapter. A null IsPrintItemSource always lets the chapter print.
            if (p.IsPrintItemSource != null)
            {
                List<QingBiaoData> ret = ResolveDataList(m, p.IsPrintItemSource, null);
                if (ret.Count() == 0)
                {
                    flag = false;
                }
            }
            if (!flag)
            {
                // Skipping is reported as success. In that case s.Init is not called, no section
                // is created and nothing is written.
                return true;
            }

            // Init runs only for chapters that passed the item-source check, and always before the
            // first section is added.
            s.Init(1);
            Section sectionChap = null;

            // Without IsChap, one section titled ReportChapter is created up front and every
            // branch writes into it. With IsChap, sectionChap stays null until the foreach branch
            // creates one section per item.
            if (!p.IsChap)
            {
                sectionChap = s.AddSection2(p.ReportChapter, 1, o);
            }

            // The first pass applies each cell's configuration. Outside chapter mode it stops at
            // the first cell named by the 15540 text: it adds chapter o to the document and
            // replaces o with a fresh Chapter(1). Through the ref parameter, the caller also
            // receives that new chapter.
            foreach (TableCell item in p.ReportTable)
            {

                // The result of ApplyConfig is not acted on in this pass. The second pass calls it
                // again for every cell and fails on a false result.
                ApplyConfig(s, item, false);

                if (!p.IsChap && item.GetName() == NativeCryptoHelper.DecryptPayloadText(15540))
                {
                    s.PdfDocument.Add(o);

                    o = new Chapter(1);

                    break;
                }
            }

            // table is shared by the foreach-table, header, PrintByTable and table-event branches.
            // It is added to the section only after the loop, so cells written by later branches
            // still land in it.
            PdfPTable table = null;
            // These counters persist across all cells and items of this chapter unless a branch or
            // ResetAutoNumber changes them. beizhu drops back to 0 whenever mainAutoNumber
            // advances through the 15686 text. So with mainAutoNumber at 3, two cells holding the
            // 15710 text read 3, the 11778 text, 1, and then 3, the 11778 text, 2.
            int mainAutoNumber = 0;
            int subAutoNumber = 0;
            int beizhu = 0;
            int signsAutoNumber = 0;

            // total and totalS build up across rows for the two average branches. They are reset
            // only when an average is actually printed, so unprinted sums carry over to the next
            // average cell.
            decimal total = 0;
            decimal totalS = 0;
            decimal pj;
            // The second pass requires every cell to pass ApplyConfig. The cell's name then
            // selects at most one branch of the else-if chain, and a name that matches no branch
            // produces nothing.
            foreach (TableCell ti in p.ReportTable)
            {
                if (!ApplyConfig(s, ti, false))
                {
                    return false;
                }

                // Any exception from a branch is caught below, logged with the chapter name, and
                // turned into false. This includes int.Parse, Boolean.Parse, Substring and lookups
                // on missing attribute keys.
                try
                {
                    string name = ti.GetName();
                    if (name == NativeCryptoHelper.DecryptPayloadText(17246))
                    {
                        #region space
                        // The whole cell is handed to BuildTableRows together with the current
                        // section and m. In chapter mode sectionChap is the section created most
                        // recently, or null before any foreach item has created one.
                        BuildTableRows(sectionChap, s, m, ti, 0, null, null);
                        #endregion
                    }
                    else if (name == NativeCryptoHelper.DecryptPayloadText(13344))
                    {
                        #region label

                        // A label's text is resolved from the report data m. A null result ends
                        // the call with false; otherwise the paragraph built by CreateParagraph
                        // goes straight into the current section.
                        string lbl = ResolveCellValue2(m, ti);
                        if (lbl == null)
                        {
                            return false;
                        }

                        Paragraph p0 = CreateParagraph(s, lbl, ti);

                        sectionChap.Add(p0);

                        #endregion
                    }
                    else if (name == NativeCryptoHelper.DecryptPayloadText(15540))
                    {
                        #region foreach

                        // Each item of the cell's ItemSource, resolved against m, produces one
                        // table in the section. An empty list produces none here, though the
                        // placeholder code further down may still add one.
                        List<QingBiaoData> datas = ResolveDataList(m, ti.ItemSource, null);

                        // xiaoxuhao counts the items already rendered. It drives the batched flush
                        // to the document, which happens only in non-chapter mode.
                        int xiaoxuhao = 0;

                        foreach (QingBiaoData jsb in datas)
                        {

                            // In chapter mode, the item's own value resolved with ti becomes the
                            // title of a new section in chapter o, so every item starts a section
                            // of its own.
                            if (p.IsChap)
                            {
                                string chapName = ResolveCellValue2(jsb, ti);
                                sectionChap = s.AddSection2(chapName, 1, o);
                            }

                            // Both calculations are called once per item, before the item's table
                            // is created and before any of its subrows is resolved against jsb.
                            CalculateItemTotals(ti, m, jsb);
                            CalculateMaterialCosts(ti, m, jsb);

                            // Each item gets a new table built from ti's layout with the false
                            // flag. It is added to the section once all subrows of the item are
                            // written.
                            PdfPTable static_table = CreateTable(s, ti, false);

                            // Subrows are emitted in their configured order. Each one becomes
                            // either a single cell or, for a nested subrow named by the 15540
                            // text, a block of cells for every row of its own data source.
                            foreach (TableCell subti in ti.GetSubRows())
                            {
                                // A subrow with the 15972 attribute is printed only when that
                                // expression, resolved against jsb with m, yields at least one
                                // element. A skipped subrow also skips the counter resets below
                                // and advances no counter.
                                bool printFlag = true;
                                if (subti.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(15972)))
                                {
                                    var conditon = subti.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(15972)];

                                    if (ResolveDataList(jsb, conditon, m).Count() == 0)
                                    {
                                        printFlag = false;
                                    }
                                }


                                if (printFlag)
                                {
                                    // Both counters are passed by reference to ResetAutoNumber,
                                    // each with its own attribute key and 0. That call can
                                    // therefore change them before this subrow emits any numbered
                                    // cell.
                                    ResetAutoNumber(subti, NativeCryptoHelper.DecryptPayloadText(15652), ref mainAutoNumber, 0);
                                    ResetAutoNumber(subti, NativeCryptoHelper.DecryptPayloadText(16486), ref signsAutoNumber, 0);

                                    // A null isEnable delegate means the subrow is always enabled.
                                    // Otherwise the delegate decides for each item separately.
                                    if (subti.isEnable == null || subti.isEnable(jsb))
                                    {

                                        // For a nested subrow, an optional header comes first. Its
                                        // ItemSource is then resolved against jsb and m, and each
                                        // resulting row writes one cell per child column, using
                                        // row span 1 and the column's own ColSpan.
                                        if (subti.GetName() == NativeCryptoHelper.DecryptPayloadText(15540))
                                        {
                                            if (subti.CreateHeader)
                                            {
                                                CreateHeader(s, subti, static_table);
                                            }
                                            var datasCols = ResolveDataList(jsb, subti.ItemSource, m);

                                            //遍历当前数据源的所有列
                                            var cols = subti.GetChildren().Where(PredicateCache.Instance.IsNotSubTableWithKeyD).ToList();
                                            foreach (var dataCol in datasCols)
                                            {
                                                foreach (var col in cols)
                                                {
                                                    // If ResolveCellText returns null for any column,
                                                    // the whole chapter fails with false, even though
                                                    // cells of this table were already added.
                                                    var value = ResolveCellText(dataCol, col);
                                                    if (value == null)
                                                    {
                                                        return false;
                                                    }

                                                    // Cell text is compared with fixed texts to choose a
                                                    // numbering scheme, and any other text is written as
                                                    // it is. With mainAutoNumber at 4, the 15686 text
                                                    // prints 5 and resets beizhu to 0.
                                                    if (value == NativeCryptoHelper.DecryptPayloadText(15686))
                                                    {
                                                        mainAutoNumber = mainAutoNumber + 1;
                                                        beizhu = 0;
                                                        s.AddTableCell(static_table, mainAutoNumber.ToString(), 1,
                                                             col.ColSpan
                                                            , col.hAlign, col.vAlign, col.ResolveFont(), col.GetGroupId());
                                                    }
                                                    else if (value == NativeCryptoHelper.DecryptPayloadText(15710))
                                                    {
                                                        beizhu++;
                                                        // The secondary number keeps the current main
                                                        // number. Main 5 with beizhu 1 gives 5, then the
                                                        // 11778 text, then 1.
                                                        s.AddTableCell(static_table, mainAutoNumber.ToString() + NativeCryptoHelper.DecryptPayloadText(11778) + beizhu.ToString()
                                                            , 1,
                                                            col.ColSpan
                                                            , col.hAlign, col.vAlign, col.ResolveFont(), col.GetGroupId());
                                                    }
                                                    else if (value == NativeCryptoHelper.DecryptPayloadText(17380))
                                                    {
                                                        // signsAutoNumber has its own sequence, printed
                                                        // between the 17062 and 17068 texts. For example,
                                                        // the third such cell shows 3 between them, unless
                                                        // ResetAutoNumber changed the counter in between.
                                                        signsAutoNumber = signsAutoNumber + 1;
                                                        s.AddTableCell(static_table, NativeCryptoHelper.DecryptPayloadText(17062) + signsAutoNumber.ToString() + NativeCryptoHelper.DecryptPayloadText(17068),
                                                             1,
                                                            col.ColSpan
                                                            , col.hAlign, col.vAlign, col.ResolveFont(), col.GetGroupId());
                                                    }
                                                    else if (value.Contains(NativeCryptoHelper.DecryptPayloadText(16396)))
                                                    {
                                                        // Text containing the 16396 text loses its first 13
                                                        // characters, whatever position the 16396 text has.
                                                        // The rest is followed by the 11778 text and the
                                                        // next main number, so with mainAutoNumber at 6 it
                                                        // ends in 7. Text shorter than 13 characters makes
                                                        // Substring throw, which ends in false.
                                                        mainAutoNumber = mainAutoNumber + 1;
                                                        s.AddTableCell(static_table, value.Substring(13) + NativeCryptoHelper.DecryptPayloadText(11778) + mainAutoNumber.ToString(), 1,
                                                             col.ColSpan
                                                            , col.hAlign, col.vAlign, col.ResolveFont(), col.GetGroupId());
                                                    }
                                                    else
                                                    {
                                                        s.AddTableCell(static_table, value, 1,
                                                             col.ColSpan
                                                            , col.hAlign, col.vAlign, col.ResolveFont(), col.GetGroupId());
                                                    }
                                                }
                                            }
                                            // Skips the single-cell handling below, because the
                                            // nested subrow has already written all its cells.
                                            continue;
                                        }


                                        // With the 15824 attribute, the value is resolved from
                                        // dataModel instead of from the current item jsb.
                                        string cname = "";

                                        if (subti.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(15824)))
                                        {
                                            cname = ResolveCellValue2(dataModel, subti);
                                        }
                                        else
                                        {
                                            cname = ResolveCellValue2(jsb, subti);
                                        }

                                        #region 处理单元格RowSpan ColSpan动态变化

                                        // A null value from either source ends the whole chapter
                                        // with false.
                                        if (cname == null)
                                        {
                                            return false;
                                        }
                                        // The spans are computed from the current item, so the
                                        // same subrow can span differently from one item to the
                                        // next.
                                        int s1 = GetRowSpan(jsb, subti);
                                        int r1 = GetColSpan(jsb, subti);
                                        #endregion

                                        // When either span function returns zero, the cell is
                                        // dropped entirely and no counter or total changes for it.
                                        if (s1 != 0 && r1 != 0)
                                        {
                                            if (cname == NativeCryptoHelper.DecryptPayloadText(15686))
                                            {
                                                mainAutoNumber = mainAutoNumber + 1;
                                                beizhu = 0;
                                                s.AddTableCell(static_table, mainAutoNumber.ToString()
                                                    , s1, r1
                                                    , subti.hAlign, subti.vAlign, subti.ResolveFont(), subti.GetGroupId());
                                            }
                                            else if (cname == NativeCryptoHelper.DecryptPayloadText(15710))
                                            {
                                                beizhu++;
                                                s.AddTableCell(static_table, mainAutoNumber.ToString() + NativeCryptoHelper.DecryptPayloadText(11778) + beizhu.ToString(), s1, r1
                                                    , subti.hAlign, subti.vAlign, subti.ResolveFont(), subti.GetGroupId());
                                            }
                                            else if (cname.Contains(NativeCryptoHelper.DecryptPayloadText(16396)))
                                            {
                                                mainAutoNumber = mainAutoNumber + 1;
                                                s.AddTableCell(static_table, cname.Substring(13) + NativeCryptoHelper.DecryptPayloadText(11778) + mainAutoNumber.ToString(), s1, r1
                                                    , subti.hAlign, subti.vAlign, subti.ResolveFont(), subti.GetGroupId());
                                            }
                                            else if (cname == NativeCryptoHelper.DecryptPayloadText(17408))
                                            {
                                                // Unless ItemSource equals the 15464 text, the rows
                                                // of ItemSource under jsb add their
                                                // TotalAmountWithRef sum to total and their
                                                // TotalAmount sum to totalS. With the 15464 text,
                                                // only the sums carried over from earlier rows are
                                                // used.
                                                if (subti.ItemSource != NativeCryptoHelper.DecryptPayloadText(15464))
                                                {
                                                    var subcvss = ResolveDataList(jsb, subti.ItemSource, null);

                                                    total = total + subcvss.Sum(PredicateCache.Instance.TotalAmountWithRef);

                                                    totalS = totalS + subcvss.Sum(PredicateCache.Instance.TotalAmount);
                                                }
                                                // A nonzero totalS prints the ratio and resets both
                                                // sums. For example, total 300 and totalS 120 give
                                                // 2.5 before MathEx.Round2, shown through
                                                // FormatAmount between the 17062 and 17426 texts.
                                                if (totalS != decimal.Zero)
                                                {
                                                    pj = MathEx.Round2(total / totalS);

                                                    total = decimal.Zero;
                                                    totalS = decimal.Zero;

                                                    s.AddTableCell(static_table, NativeCryptoHelper.DecryptPayloadText(17062) + FormatAmount(pj) + NativeCryptoHelper.DecryptPayloadText(17426)
                                                        , s1, r1
                                                        , subti.hAlign, subti.vAlign, subti.ResolveFont(), subti.GetGroupId());
                                                }
                                                else
                                                {
                                                    // When totalS is zero, the 17440 text is printed and
                                                    // both sums keep their values, carrying into the
                                                    // next average cell.
                                                    s.AddTableCell(static_table, NativeCryptoHelper.DecryptPayloadText(17440)
                                                        , s1, r1
                                                        , subti.hAlign, subti.vAlign, subti.ResolveFont(), subti.GetGroupId());
                                                }
                                            }
                                            else if (cname == NativeCryptoHelper.DecryptPayloadText(17458))
                                            {
                                                // Same averaging, this time over the AmountWithRef
                                                // and Amount sums. Both kinds of average share total
                                                // and totalS, so one kind can consume sums that the
                                                // other built up.
                                                if (subti.ItemSource != NativeCryptoHelper.DecryptPayloadText(15464))
                                                {
                                                    var subcvss = ResolveDataList(jsb, subti.ItemSource, null);

                                                    total = total + subcvss.Sum(PredicateCache.Instance.AmountWithRef);

                                                    totalS = totalS + subcvss.Sum(PredicateCache.Instance.Amount);
                                                }
                                                if (totalS != decimal.Zero)
                                                {
                                                    pj = MathEx.Round2(total / totalS);

                                                    total = decimal.Zero;
                                                    totalS = decimal.Zero;

                                                    s.AddTableCell(static_table, NativeCryptoHelper.DecryptPayloadText(17062) + FormatAmount(pj) + NativeCryptoHelper.DecryptPayloadText(17426)
                                                        , s1, r1
                                                        , subti.hAlign, subti.vAlign, subti.ResolveFont(), subti.GetGroupId());
                                                }
                                                else
                                                {
                                                    s.AddTableCell(static_table, NativeCryptoHelper.DecryptPayloadText(17440)
                                                        , s1, r1
                                                        , subti.hAlign, subti.vAlign, subti.ResolveFont(), subti.GetGroupId());
                                                }
                                            }
                                            else
                                            {

                                                s.AddTableCell(static_table, cname, s1, r1
                                                    , subti.hAlign, subti.vAlign, subti.ResolveFont(), subti.GetGroupId());
                                            }
                                        }
                                    }
                                }
                            }
                            // The finished item table goes into the current section even when
                            // every subrow was skipped.
                            s.AddElementToSection(static_table, sectionChap);

                            // When the 15870 attribute equals the 11482 text, a page break follows
                            // each item's table.
                            if (ti.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(15870))
                                && ti.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(15870)] == NativeCryptoHelper.DecryptPayloadText(11482))
                            {
                                sectionChap.NewPage();
                            }

                            xiaoxuhao++;

                            // In chapter mode nothing is flushed in batches: the item sections
                            // stay attached to chapter o.
                            if (p.IsChap)
                            {
                                continue;
                            }

                            // Every maxRowsPerPage items (after items 50, 100 and so on when it is
                            // 50), the section's elements are added directly to the document, the
                            // section is emptied and a garbage collection is forced. This limits
                            // how many item tables the section holds at once. A zero
                            // maxRowsPerPage throws DivideByZeroException, which ends in false.
                            if (xiaoxuhao % maxRowsPerPage == 0)
                            {
                                foreach (IElement element in sectionChap)
                                {
                                    s.PdfDocument.Add(element);
                                }
                                sectionChap.Clear();
                                GC.Collect();
                            }
                        }

                        // An empty data list with the 15836 attribute equal to the 11482 text
                        // still produces one table. That table is filled from the cells'
                        // configured labels instead of from data.
                        bool newPage = false;

                        if (ti.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(15836))
                            && ti.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(15836)] == NativeCryptoHelper.DecryptPayloadText(11482))
                        {
                            newPage = true;
                        }

                        if (newPage && datas.Count == 0)
                        {
                            PdfPTable static_table = CreateTable(s, ti, false);
                            foreach (var subitem in ti.GetSubRows())
                            {
                                // A nested subrow without its own 15836 flag adds an optional
                                // header and one row of label cells, while a flagged nested subrow
                                // adds nothing. Either way, the subrow then skips the single-cell
                                // code.
                                if (subitem.GetName() == NativeCryptoHelper.DecryptPayloadText(15540))
                                {
                                    if (!subitem.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(15836))
                                        || !(subitem.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(15836)] == NativeCryptoHelper.DecryptPayloadText(11482)))
                                    {
                                        if (subitem.CreateHeader)
                                        {
                                            CreateHeader(s, subitem, static_table);
                                        }

                                        var headerCols = subitem.GetChildren().Where(PredicateCache.Instance.IsNotSubTableWithKeyE).ToList();

                                        // This loop body runs exactly once, so the placeholder
                                        // holds a single row of column labels.
                                        for (var i = 0; i < 1; i++)
                                        {
                                            foreach (TableCell item in headerCols)
                                            {
                                                // The label is taken from the 12804 attribute only
                                                // when three conditions hold: it starts with the
                                                // 12816 text (as judged by StringEx.StartsWithEx),
                                                // and it contains neither the 15686 nor the 17408
                                                // text. The label then loses its first 7 characters;
                                                // otherwise the 15864 text is used.
                                                var lbl1 = "";
                                                if (item.GetAttributes().TryGetValue(NativeCryptoHelper.DecryptPayloadText(12804), out lbl1)
                                                    && StringEx.StartsWithEx(lbl1, NativeCryptoHelper.DecryptPayloadText(12816))
                                                    && !lbl1.Contains(NativeCryptoHelper.DecryptPayloadText(15686)) && !lbl1.Contains(NativeCryptoHelper.DecryptPayloadText(17408)))
                                                {
                                                    lbl1 = lbl1.Substring(7);
                                                }
                                                else
                                                {
                                                    lbl1 = NativeCryptoHelper.DecryptPayloadText(15864);
                                                }
                                                s.AddTableCell(static_table, lbl1, 1,
                                                             item.ColSpan
                                                            , item.hAlign, item.vAlign, item.ResolveFont(), item.GetGroupId());
                                            }
                                        }
                                    }
                                    continue;
                                }

                                var lbl2 = "";

                                if (subitem.GetAttributes().TryGetValue(NativeCryptoHelper.DecryptPayloadText(12804), out lbl2)
                                   && StringEx.StartsWithEx(lbl2, NativeCryptoHelper.DecryptPayloadText(12816))
                                   && !lbl2.Contains(NativeCryptoHelper.DecryptPayloadText(15686)) && !lbl2.Contains(NativeCryptoHelper.DecryptPayloadText(17408)))
                                {
                                    lbl2 = lbl2.Substring(7);
                                }
                                else
                                {
                                    lbl2 = NativeCryptoHelper.DecryptPayloadText(15864);
                                }
                                // The row span starts at 1 and the column span at the subrow's
                                // ColSpan. Either can be overridden by the 13444 or 13528
                                // attribute.
                                int rss = 1;
                                int crs = subitem.ColSpan;

                                if (subitem.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(13444)))
                                {
                                    // The first comma-separated part of the 13444 value is parsed
                                    // from its '+' onward and then incremented. A part such as x+2
                                    // gives +2, which parses to 2, so rss becomes 3. A failed
                                    // TryParse leaves 0, making rss 1. A part without '+' makes
                                    // Substring throw, which ends in false.
                                    var cvs = subitem.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(13444)].Split(',');
                                    Int32.TryParse(cvs[0].Substring(cvs[0].IndexOf('+')), out rss);
                                    rss = rss + 1;
                                }

                                if (subitem.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(13528)))
                                {
                                    // The 13528 value is parsed the same way but without the
                                    // increment. A failed parse gives 0, and the cell is then
                                    // skipped by the check below.
                                    var cvs = subitem.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(13528)].Split(',');
                                    Int32.TryParse(cvs[0].Substring(cvs[0].IndexOf('+')), out crs);
                                }

                                if (rss != 0 && crs != 0)
                                {
                                    s.AddTableCell(static_table, lbl2, rss, crs
                                        , subitem.hAlign, subitem.vAlign, subitem.ResolveFont(), subitem.GetGroupId());
                                }
                            }

                            // In chapter mode sectionChap can still be null here, because no item
                            // created a section. A section is then added to chapter o to hold the
                            // placeholder table.
                            if (sectionChap == null)
                            {
                                sectionChap = s.AddSection2("", 1, o);
                            }
                            s.AddElementToSection(static_table, sectionChap);

                            if (ti.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(15870))
                                && ti.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(15870)] == NativeCryptoHelper.DecryptPayloadText(11482))
                            {
                                sectionChap.NewPage();
                            }
                        }

                        // Chapter mode leaves the content in chapter o. Otherwise the remaining
                        // elements are flushed to the document, the section is emptied, and o is
                        // replaced by a new Chapter(1), which the caller also receives through
                        // ref.
                        if (p.IsChap)
                        {
                            continue;
                        }

                        foreach (IElement element in sectionChap)
                        {
                            s.PdfDocument.Add(element);
                        }
                        sectionChap.Clear();

                        o = new Chapter(1);

                        #endregion
                    }
                    else if (name == NativeCryptoHelper.DecryptPayloadText(17264))
                    {
                        #region foreach table
                        // The shared table is created, with the true flag, only on the first
                        // foreach-table cell, so several such cells append to one table. It
                        // reaches the section only after the dispatch loop.
                        if (table == null)
                        {
                            table = CreateTable(s, ti, true);
                        }

                        foreach (QingBiaoData jsb in ResolveDataList(m, ti.ItemSource, null))
                        {

                            CalculateItemTotals(ti, m, jsb);
                            // subAutoNumber restarts at 0 for every item, while mainAutoNumber and
                            // beizhu continue across items and across cells.
                            subAutoNumber = 0;
                            foreach (TableCell subti in ti.GetSubRows())
                            {
                                bool printFlag = true;
                                if (subti.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(15972)))
                                {
                                    var conditon = subti.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(15972)];

                                    if (ResolveDataList(jsb, conditon, m).Count() == 0)
                                    {
                                        printFlag = false;
                                    }
                                }


                                if (printFlag)
                                {
                                    // In this branch only the main counter is passed to
                                    // ResetAutoNumber.
                                    ResetAutoNumber(subti, NativeCryptoHelper.DecryptPayloadText(15652), ref mainAutoNumber, 0);

                                    if (subti.GetName() == NativeCryptoHelper.DecryptPayloadText(15540))
                                    {
                                        var datasCols = ResolveDataList(jsb, subti.ItemSource, m);

                                        //遍历当前数据源的所有列
                                        var cols = subti.GetChildren().Where(PredicateCache.Instance.IsNotSubTableWithKeyF).ToList();
                                        foreach (var dataCol in datasCols)
                                        {
                                            foreach (var col in cols)
                                            {
                                                var value = ResolveCellText(dataCol, col);
                                                if (value == null)
                                                {
                                                    return false;
                                                }

                                                if (value == NativeCryptoHelper.DecryptPayloadText(15686))
                                                {
                                                    mainAutoNumber = mainAutoNumber + 1;
                                                    beizhu = 0;
                                                    s.AddTableCell(table, mainAutoNumber.ToString(), 1,
                                                         col.ColSpan
                                                        , col.hAlign, col.vAlign, col.ResolveFont(), col.GetGroupId());
                                                }
                                                else if (value == NativeCryptoHelper.DecryptPayloadText(17470))
                                                {
                                                    // The 17470 text shows the per-item sub number
                                                    // between the 11528 and 11558 texts. For example,
                                                    // the second such cell of an item shows 2.
                                                    subAutoNumber++;
                                                    s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(11528) + subAutoNumber.ToString() + NativeCryptoHelper.DecryptPayloadText(11558),
                                                         1,
                                                        col.ColSpan
                                                        , col.hAlign, col.vAlign, col.ResolveFont(), col.GetGroupId());
                                                }
                                                else if (value == NativeCryptoHelper.DecryptPayloadText(17380))
                                                {
                                                    // Here the 17380 text also advances subAutoNumber,
                                                    // so within one item it shares a sequence with the
                                                    // 17470 text. In the per-item branch above, the
                                                    // 17380 text uses signsAutoNumber instead.
                                                    subAutoNumber++;
                                                    s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(17062) + subAutoNumber.ToString() + NativeCryptoHelper.DecryptPayloadText(17068),
                                                         1,
                                                        col.ColSpan
                                                        , col.hAlign, col.vAlign, col.ResolveFont(), col.GetGroupId());
                                                }
                                                else if (value == NativeCryptoHelper.DecryptPayloadText(15710))
                                                {
                                                    beizhu++;
                                                    s.AddTableCell(table, mainAutoNumber.ToString() + NativeCryptoHelper.DecryptPayloadText(11778) + beizhu.ToString()
                                                        , 1,
                                                        col.ColSpan
                                                        , col.hAlign, col.vAlign, col.ResolveFont(), col.GetGroupId());
                                                }
                                                else if (value.Contains(NativeCryptoHelper.DecryptPayloadText(16396)))
                                                {
                                                    mainAutoNumber = mainAutoNumber + 1;
                                                    s.AddTableCell(table, value.Substring(13) + NativeCryptoHelper.DecryptPayloadText(11778) + mainAutoNumber.ToString(), 1,
                                                         col.ColSpan
                                                        , col.hAlign, col.vAlign, col.ResolveFont(), col.GetGroupId());
                                                }
                                                else
                                                {
                                                    s.AddTableCell(table, value, 1,
                                                         col.ColSpan
                                                        , col.hAlign, col.vAlign, col.ResolveFont(), col.GetGroupId());
                                                }
                                            }
                                        }
                                        continue;
                                    }

                                    // The value comes from the item, and the spans from GetRowSpan
                                    // and GetColSpan are passed to AddTableCell as they are
                                    // returned.
                                    string cname = ResolveCellValue2(jsb, subti);

                                    if (cname == null)
                                    {
                                        return false;
                                    }
                                    int s1 = GetRowSpan(jsb, subti);
                                    int r1 = GetColSpan(jsb, subti);

                                    if (cname == NativeCryptoHelper.DecryptPayloadText(15686))
                                    {
                                        mainAutoNumber = mainAutoNumber + 1;
                                        beizhu = 0;
                                        s.AddTableCell(table, mainAutoNumber.ToString()
                                            , s1, r1
                                            , subti.hAlign, subti.vAlign, subti.ResolveFont(), subti.GetGroupId());
                                    }
                                    else if (cname == NativeCryptoHelper.DecryptPayloadText(17470))
                                    {
                                        subAutoNumber++;
                                        s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(11528) + subAutoNumber.ToString() + NativeCryptoHelper.DecryptPayloadText(11558)
                                            , s1, r1
                                            , subti.hAlign, subti.vAlign, subti.ResolveFont(), subti.GetGroupId());
                                    }
                                    else if (cname == NativeCryptoHelper.DecryptPayloadText(15710))
                                    {
                                        beizhu++;
                                        s.AddTableCell(table, mainAutoNumber.ToString() + NativeCryptoHelper.DecryptPayloadText(11778) + beizhu.ToString()
                                            , s1, r1
                                            , subti.hAlign, subti.vAlign, subti.ResolveFont(), subti.GetGroupId());
                                    }
                                    else if (cname.Contains(NativeCryptoHelper.DecryptPayloadText(16396)))
                                    {
                                        mainAutoNumber = mainAutoNumber + 1;
                                        s.AddTableCell(table, cname.Substring(13) + NativeCryptoHelper.DecryptPayloadText(11778) + mainAutoNumber.ToString()
                                            , s1, r1
                                            , subti.hAlign, subti.vAlign, subti.ResolveFont(), subti.GetGroupId());
                                    }
                                    else
                                    {

                                        s.AddTableCell(table, cname, s1, r1
                                            , subti.hAlign, subti.vAlign, subti.ResolveFont(), subti.GetGroupId());
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                    else if (name == NativeCryptoHelper.DecryptPayloadText(17288))
                    {
                        #region foreach 1 table
                        // Each item gets a table of its own, created with the true flag and added
                        // to the section on its own.
                        List<QingBiaoData> foreach_data = ResolveDataList(m, ti.ItemSource, null);
                        for (int i = 0; i < foreach_data.Count; i++)
                        {
                            QingBiaoData jsb = foreach_data[i];
                            PdfPTable static_table_foreach = CreateTable(s, ti, true);
                            CalculateItemTotals(ti, m, jsb);
                            // subAutoNumber restarts for every item, while mainAutoNumber carries
                            // over from the previous item.
                            subAutoNumber = 0;
                            foreach (TableCell subti in ti.GetSubRows())
                            {
                                bool printFlag = true;
                                if (subti.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(15972)))
                                {
                                    var conditon = subti.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(15972)];

                                    if (ResolveDataList(jsb, conditon, m).Count() == 0)
                                    {
                                        printFlag = false;
                                    }
                                }


                                if (printFlag)
                                {
                                    ResetAutoNumber(subti, NativeCryptoHelper.DecryptPayloadText(15652), ref mainAutoNumber, 0);

                                    if (subti.GetName() == NativeCryptoHelper.DecryptPayloadText(15540))
                                    {
                                        var datasCols = ResolveDataList(jsb, subti.ItemSource, m);

                                        //遍历当前数据源的所有列
                                        var cols = subti.GetChildren().Where(PredicateCache.Instance.IsNotSubTableWithKeyG).ToList();
                                        foreach (var dataCol in datasCols)
                                        {
                                            foreach (var col in cols)
                                            {
                                                var value = ResolveCellText(dataCol, col);
                                                if (value == null)
                                                {
                                                    return false;
                                                }

                                                if (value == NativeCryptoHelper.DecryptPayloadText(15686))
                                                {
                                                    mainAutoNumber = mainAutoNumber + 1;
                                                    beizhu = 0;

                                                    s.AddTableCell(static_table_foreach, mainAutoNumber.ToString(), 1,
                                                         col.ColSpan
                                                        , col.hAlign, col.vAlign, col.ResolveFont(), col.GetGroupId());
                                                }
                                                else if (value == NativeCryptoHelper.DecryptPayloadText(17470))
                                                {
                                                    subAutoNumber++;
                                                    s.AddTableCell(static_table_foreach, NativeCryptoHelper.DecryptPayloadText(11528) + subAutoNumber.ToString() + NativeCryptoHelper.DecryptPayloadText(11558),
                                                         1,
                                                        col.ColSpan
                                                        , col.hAlign, col.vAlign, col.ResolveFont(), col.GetGroupId());
                                                }
                                                else if (value == NativeCryptoHelper.DecryptPayloadText(15710))
                                                {
                                                    beizhu++;
                                                    s.AddTableCell(static_table_foreach, mainAutoNumber.ToString() + NativeCryptoHelper.DecryptPayloadText(11778) + beizhu.ToString()
                                                        , 1,
                                                        col.ColSpan
                                                        , col.hAlign, col.vAlign, col.ResolveFont(), col.GetGroupId());
                                                }
                                                else if (value.Contains(NativeCryptoHelper.DecryptPayloadText(16396)))
                                                {
                                                    mainAutoNumber = mainAutoNumber + 1;

                                                    s.AddTableCell(static_table_foreach, value.Substring(13) + NativeCryptoHelper.DecryptPayloadText(11778) + mainAutoNumber.ToString(), 1,
                                                         col.ColSpan
                                                        , col.hAlign, col.vAlign, col.ResolveFont(), col.GetGroupId());
                                                }
                                                else
                                                {
                                                    s.AddTableCell(static_table_foreach, value, 1,
                                                         col.ColSpan
                                                        , col.hAlign, col.vAlign, col.ResolveFont(), col.GetGroupId());
                                                }
                                            }
                                        }
                                        continue;
                                    }


                                    // The value is resolved from the item first and replaced by
                                    // the value from m when the 17498 attribute is present. A null
                                    // from whichever source is used ends the call with false.
                                    string cname = ResolveCellValue2(jsb, subti);

                                    if (subti.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(17498)))
                                    {
                                        cname = ResolveCellValue2(m, subti);
                                    }
                                    if (cname == null)
                                    {
                                        return false;
                                    }
                                    int s1 = GetRowSpan(jsb, subti);
                                    int r1 = GetColSpan(jsb, subti);

                                    if (cname == NativeCryptoHelper.DecryptPayloadText(15686))
                                    {
                                        mainAutoNumber = mainAutoNumber + 1;
                                        beizhu = 0;
                                        s.AddTableCell(static_table_foreach, mainAutoNumber.ToString()
                                            , s1, r1
                                            , subti.hAlign, subti.vAlign, subti.ResolveFont(), subti.GetGroupId());
                                    }
                                    else if (cname == NativeCryptoHelper.DecryptPayloadText(17470))
                                    {
                                        subAutoNumber++;
                                        s.AddTableCell(static_table_foreach, NativeCryptoHelper.DecryptPayloadText(11528) + subAutoNumber.ToString() + NativeCryptoHelper.DecryptPayloadText(11558)
                                            , s1, r1
                                            , subti.hAlign, subti.vAlign, subti.ResolveFont(), subti.GetGroupId());
                                    }
                                    else if (cname == NativeCryptoHelper.DecryptPayloadText(15710))
                                    {
                                        beizhu++;
                                        s.AddTableCell(static_table_foreach, mainAutoNumber.ToString() + NativeCryptoHelper.DecryptPayloadText(11778) + beizhu.ToString()
                                            , s1, r1
                                            , subti.hAlign, subti.vAlign, subti.ResolveFont(), subti.GetGroupId());
                                    }
                                    else if (cname.Contains(NativeCryptoHelper.DecryptPayloadText(16396)))
                                    {
                                        mainAutoNumber = mainAutoNumber + 1;
                                        s.AddTableCell(static_table_foreach, cname.Substring(13) + NativeCryptoHelper.DecryptPayloadText(11778) + mainAutoNumber.ToString()
                                            , s1, r1
                                            , subti.hAlign, subti.vAlign, subti.ResolveFont(), subti.GetGroupId());
                                    }
                                    else
                                    {

                                        s.AddTableCell(static_table_foreach, cname, s1, r1
                                            , subti.hAlign, subti.vAlign, subti.ResolveFont(), subti.GetGroupId());
                                    }
                                }
                            }
                            // Each item table is added to sectionChap, which this branch never
                            // creates, so a section must already exist from an earlier step.
                            if (static_table_foreach != null)
                                s.AddElementToSection(static_table_foreach, sectionChap);

                            // Page breaks go between items but not after the last one: three items
                            // give breaks after the first and the second.
                            if (i < foreach_data.Count - 1)
                            {
                                sectionChap.NewPage();
                            }
                        }
                        #endregion
                    }
                    else if (name == NativeCryptoHelper.DecryptPayloadText(17318))
                    {
                        #region header
                        // The header rows are written into the shared table, so an earlier cell in
                        // ReportTable must already have created it. Values come from m, and the
                        // spans are the subrows' fixed RowSpan and ColSpan.
                        foreach (TableCell subti in ti.GetSubRows())
                        {
                            // Each header subrow can change mainAutoNumber through ResetAutoNumber
                            // before its own numbering is applied.
                            ResetAutoNumber(subti, NativeCryptoHelper.DecryptPayloadText(15652), ref mainAutoNumber, 0);

                            string cname = ResolveCellValue2(m, subti);

                            if (cname == null)
                            {
                                return false;
                            }
                            if (cname == NativeCryptoHelper.DecryptPayloadText(15686))
                            {
                                mainAutoNumber = mainAutoNumber + 1;
                                beizhu = 0;
                                s.AddTableCell(table, mainAutoNumber.ToString()
                                    , subti.RowSpan, subti.ColSpan
                                    , subti.hAlign, subti.vAlign, subti.ResolveFont(), subti.GetGroupId());
                            }
                            else if (cname == NativeCryptoHelper.DecryptPayloadText(15710))
                            {
                                beizhu++;
                                s.AddTableCell(table, mainAutoNumber.ToString() + NativeCryptoHelper.DecryptPayloadText(11778) + beizhu.ToString()
                                    , subti.RowSpan, subti.ColSpan
                                    , subti.hAlign, subti.vAlign, subti.ResolveFont(), subti.GetGroupId());
                            }
                            else if (cname.Contains(NativeCryptoHelper.DecryptPayloadText(16396)))
                            {
                                mainAutoNumber = mainAutoNumber + 1;
                                s.AddTableCell(table, cname.Substring(13) + NativeCryptoHelper.DecryptPayloadText(11778) + mainAutoNumber.ToString()
                                    , subti.RowSpan, subti.ColSpan
                                    , subti.hAlign, subti.vAlign, subti.ResolveFont(), subti.GetGroupId());
                            }
                            else
                            {
                                s.AddTableCell(table, cname
                                    , subti.RowSpan, subti.ColSpan
                                    , subti.hAlign, subti.vAlign, subti.ResolveFont(), subti.GetGroupId());
                            }
                        }
                        #endregion
                    }
                    else if (name == NativeCryptoHelper.DecryptPayloadText(17348))
                    {
                        #region paged children tables
                        // The children of m are spread over page-sized tables. Each page shows up
                        // to pageSize children side by side in the columns flagged with the 17530
                        // attribute.
                        List<ReportData> children = m.Children;
                        // pageSize comes from the 17514 attribute. A missing key or a non-numeric
                        // value throws, which ends in false.
                        int pageSize = int.Parse(ti.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(17514)]);
                        int pageIndex = 0;
                        // pageCount is the ceiling of the division: 25 children with pageSize 10
                        // give 2 + 1 = 3 pages, and 20 children give exactly 2. A zero pageSize
                        // throws DivideByZeroException, and zero children give no pages and no
                        // output.
                        int pageCount = children.Count % pageSize == 0 ? children.Count / pageSize : children.Count / pageSize + 1;
                        int start = 0;

                        while (start < children.Count)
                        {
                            pageIndex++;
                            // The flagged child columns receive, as Header, the Mc of successive
                            // children starting at the page's first child, and the 15864 text once
                            // children run out. With start 10, 12 children and 4 flagged columns,
                            // the columns get children 10 and 11, then the 15864 text twice.
                            int index = start;
                            for (int n = 0; n < ti.GetChildren().Count; n++)
                            {
                                if (ti.GetChildren()[n].GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(17530))
                                    && ti.GetChildren()[n].GetAttributes()[NativeCryptoHelper.DecryptPayloadText(17530)] == NativeCryptoHelper.DecryptPayloadText(11482))
                                {
                                    if (index < children.Count)
                                    {
                                        // The Header is set on the shared TableCell objects before
                                        // CreateTable and CreateHeader read ti. The values of the
                                        // last page remain on them after the loop.
                                        ti.GetChildren()[n].Header = children[index].Mc;
                                        index++;
                                    }
                                    else
                                    {
                                        ti.GetChildren()[n].Header = NativeCryptoHelper.DecryptPayloadText(15864);
                                    }
                                }
                            }

                            // A new table is built for each page, after the column headers for
                            // that page have been assigned.
                            PdfPTable pageTable = CreateTable(s, ti, false);

                            // When the 16010 attribute parses to true, a SummaryTableEvent places
                            // a page label in the table. The label is built from pageIndex and
                            // pageCount (for example 2 and 3), at the row and column given by
                            // 16038 and 16054, with the size from 17558.
                            if (ti.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(16010))
                                && Boolean.Parse(ti.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(16010)]))
                            {
                                int rows = int.Parse(ti.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(16038)]);
                                int cols = int.Parse(ti.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(16054)]);
                                int size = int.Parse(ti.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(17558)]);
                                var pageEvent = new SummaryTableEvent(pageTable, s);
                                pageEvent.SetTextPosition(rows, cols,
                                    NativeCryptoHelper.DecryptPayloadText(17586) + pageIndex + NativeCryptoHelper.DecryptPayloadText(17592) + pageCount + NativeCryptoHelper.DecryptPayloadText(17602),
                                    size);
                                pageTable.TableEvent = pageEvent;
                            }

                            // Subrows matched by HasDicKeyP are written first, resolved from m,
                            // ahead of the column header added by CreateHeader.
                            foreach (TableCell headerCell in ti.GetSubRows().Where(PredicateCache.Instance.HasDicKeyP))
                            {
                                string headerText = ResolveCellValue2(m, headerCell);
                                if (headerText == null)
                                {
                                    return false;
                                }
                                s.AddTableCell(pageTable, headerText, headerCell.RowSpan, headerCell.ColSpan
                                    , headerCell.hAlign, headerCell.vAlign, headerCell.ResolveFont(), headerCell.GetGroupId());
                            }

                            CreateHeader(s, ti, pageTable);

                            index = start;
                            // The remaining subrows fill the body. The 17608 attribute sends index
                            // back to the page's first child, so each such row walks the same
                            // children again. Flagged cells take successive children, and
                            // unflagged cells are resolved from m.
                            foreach (TableCell cell in ti.GetSubRows().Where(PredicateCache.Instance.LacksDicKeyP))
                            {
                                if (cell.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(17608)))
                                {
                                    index = start;
                                }

                                string text = "";
                                if (cell.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(17530))
                                    && cell.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(17530)] == NativeCryptoHelper.DecryptPayloadText(11482))
                                {
                                    // Past the last child, text keeps the value it was initialised
                                    // with and that cell is still added.
                                    if (index < children.Count)
                                    {
                                        text = ResolveCellValue2(children[index], cell);
                                        index++;
                                    }
                                }
                                else
                                {
                                    text = ResolveCellValue2(m, cell);
                                }

                                if (text == null)
                                {
                                    return false;
                                }
                                // In this branch only the 15686 text triggers numbering, and it
                                // draws on the same mainAutoNumber and beizhu as the other
                                // branches.
                                if (text == NativeCryptoHelper.DecryptPayloadText(15686))
                                {
                                    mainAutoNumber = mainAutoNumber + 1;
                                    beizhu = 0;
                                    s.AddTableCell(pageTable, mainAutoNumber.ToString(), cell.RowSpan, cell.ColSpan
                                        , cell.hAlign, cell.vAlign, cell.ResolveFont(), cell.GetGroupId());
                                }
                                else
                                {
                                    s.AddTableCell(pageTable, text, cell.RowSpan, cell.ColSpan
                                        , cell.hAlign, cell.vAlign, cell.ResolveFont(), cell.GetGroupId());
                                }
                            }

                            s.AddElementToSection(pageTable, sectionChap);

                            // A page break is added after every page but the last. With 25
                            // children and pageSize 10, start takes the values 0, 10 and 20, and
                            // breaks follow the first two pages.
                            if (start + pageSize < children.Count)
                            {
                                sectionChap.NewPage();
                            }
                            start += pageSize;
                        }
                        #endregion
                    }
                    else if (name == NativeCryptoHelper.DecryptPayloadText(15582))
                    {
                        #region PrintByTable
                        // The shared table is replaced by a new one. Only the table held at the
                        // end of the loop is added to the section there.
                        table = CreateTable(s, ti, false);

                        foreach (var item in ti.GetSubRows())
                        {
                            // Each subrow can change mainAutoNumber through ResetAutoNumber, but
                            // no numbering text is interpreted in this branch. Values from m are
                            // written as they are.
                            ResetAutoNumber(item, NativeCryptoHelper.DecryptPayloadText(15652), ref mainAutoNumber, 0);

                            var lb3 = ResolveCellValue2(m, item);

                            if (lb3 == null)
                            {
                                return false;
                            }

                            s.AddTableCell(table, lb3, item.RowSpan, item.ColSpan
                                , item.hAlign, item.vAlign, item.ResolveFont(), item.GetGroupId());
                        }

                        // The header is added only when ti has children, and it comes after the
                        // subrow cells already written.
                        if (ti.GetChildren().Count > 0)
                        {
                            CreateHeader(s, ti, table);
                        }
                        #endregion
                    }
                    else if (name == NativeCryptoHelper.DecryptPayloadText(15612))
                    {
                        #region table event
                        // The event is built around the current shared table, so this cell has to
                        // follow the cell that created that table. Every option below is read from
                        // ti's attributes.
                        var t88 = new SummaryTableEvent(table, s);

                        // When 16010 parses to true, text position settings are read. The row
                        // comes from 16038, the column from 16054 and a column count from 16070,
                        // and they are passed together with the 16090 text.
                        if (ti.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(16010))
                            && Boolean.Parse(ti.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(16010)]) == true)
                        {
                            int rows = int.Parse(ti.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(16038)]);
                            int cols = int.Parse(ti.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(16054)]);
                            int ReCols = int.Parse(ti.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(16070)]);
                            t88.SetTextPosition(rows, cols, NativeCryptoHelper.DecryptPayloadText(16090), ReCols);
                        }

                        // TrimTableRows receives the integer from the 16124 attribute, and a
                        // non-numeric value ends in false.
                        if (ti.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(16124)))
                        {
                            s.TrimTableRows(table, int.Parse(ti.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(16124)]));
                        }

                        // SkipLastFooter is set from the 16156 attribute. In iTextSharp, when it
                        // is true, the footer rows are not repeated after the last part of a table
                        // that splits across pages.
                        if (ti.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(16156)))
                        {
                            table.SkipLastFooter = Boolean.Parse(ti.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(16156)]);
                        }

                        // When 16188 parses to true, a column sum is set up. The column comes from
                        // 16208 and the row list from 16236, and the attributes 16264 and 16296
                        // become required as well.
                        if (ti.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(16188))
                            && Boolean.Parse(ti.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(16188)]) == true)
                        {
                            int cols = int.Parse(ti.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(16208)]);
                            string rowsVal = ti.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(16236)];

                            int[] ints = null;

                            // A row value containing the 15474 text is split on commas and each
                            // part parsed, so the parts 2 and 5 give {2, 5}. Any other value is
                            // parsed as a single row. A non-numeric part throws and ends in false.
                            if (rowsVal.Contains(NativeCryptoHelper.DecryptPayloadText(15474)))
                            {
                                var vals = rowsVal.Split(',');
                                ints = new int[vals.Length];
                                for (int z = 0; z < vals.Length; z++)
                                {
                                    int cc = Int32.Parse(vals[z]);
                                    ints[z] = cc;
                                }
                            }
                            else
                            {
                                int cc = Int32.Parse(rowsVal);
                                ints = new int[1];
                                ints[0] = cc;
                            }

                            // GetCellNumber supplies the numeric value of each cell that the event
                            // sums.
                            t88.SetSumByProvider(cols, new SummaryTableEvent.CellValueProvider(GetCellNumber), ints);

                            // SetAfterXJRows takes an integer from 16264 and a boolean from 16296,
                            // and both are parsed without checking that the keys exist.
                            t88.SetAfterXJRows(int.Parse(ti.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(16264)])
                                , Boolean.Parse(ti.GetAttributes()[NativeCryptoHelper.DecryptPayloadText(16296)]));
                        }

                        // Attaching the event to the table means iTextSharp calls it whenever the
                        // table is drawn.
                        table.TableEvent = t88;
                        #endregion
                    }
                }
                catch (Exception ex)
                {
                    // The log line combines the 16426 text with the chapter name, followed by the
                    // exception itself. No cleanup is done on the partly built section.
                    logger.WriteLog(NativeCryptoHelper.DecryptPayloadText(16426) + p.ReportChapter);
                    logger.WriteLog(ex);
                    return false;
                }
            }

            // The shared table is added to the section only here, after every cell has had a
            // chance to write into it.
            if (table != null)
            {
                s.AddElementToSection(table, sectionChap);
            }

            // Outside chapter mode, a page break closes the single section, so the next chapter
            // starts on a fresh page.
            if (!p.IsChap)
            {
                sectionChap.NewPage();
            }
            return true;

        }
    }
}
