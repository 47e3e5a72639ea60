/*
 * Builds two PDF report pages, each as a section under the given chapter, using the helper writer
 * s for fonts, sections, tables and cells. Each method adds a centered title, a caption phrase
 * ending with m.Mc, and a table whose first row is the header, then fills data rows and closes
 * with s.AddElementToSection and a page break. WriteCategorizedReport lists resource rows grouped
 * by category for each selected item, each group followed by subtotal and fee lines, and then rows
 * from m.ListQtxm with a running total. WriteIndexedReport lists measure items under group
 * headings taken from the children of m.ListJjcx. It numbers those items in one running sequence
 * and closes with a total taken from m.ListDwhz.
 */
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportModels;
using Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace PdfReports
{
    /// <summary>
    /// 根据系统字段生成报表
    /// </summary>
    partial class PdfReportWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// 设计概算(预算)总表
        /// </summary>
        /// <param name="m">数据表</param>
        /// <param name="o">章</param>
        /// <param name="p">章设置</param>
        public static void WriteCategorizedReport(ReportData m, Chapter o, ReportEntry p, PdfWriting.PdfReportWriter s)
        {
            // Runs before the section is added, as it does in WriteIndexedReport.
            s.Prepare(1);

            //小节定义
            Section abc = s.AddSection2(p.ReportChapter, 1, o);

            Paragraph pa = new Paragraph(p.ReportTitle.Title, s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            pa.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
            abc.Add(pa);

            //标头格式
            Font fonttou = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);

            //内容格式
            Font font = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);

            // Caption label and m.Mc are drawn in the same fixed 9-point black font, not the
            // configured content font; two separate font objects are created for them.
            iTextSharp.text.Phrase prhase2 = new iTextSharp.text.Phrase(NativeCryptoHelper.DecryptPayloadText(20544), s.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Alvorio.CreatePdf.Color.BLACK));
            Chunk text2 = new Chunk(m.Mc, s.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Alvorio.CreatePdf.Color.BLACK));
            prhase2.Add(text2);
            abc.Add(prhase2);

            //定义报表列宽
            float[] mydws = { 1, 4, 2, 2, 3, 3 };

            //根据报表列宽字符串生成iTextSharp格式报表
            PdfPTable table = s.CreateTable(mydws);
            // One header row makes iText repeat the first row at the top of every page the table
            // spans, so the six header cells below must stay first.
            table.HeaderRows = 1;

            // Header cells use the header font; with the second number read as the column span,
            // these six span-1 cells fill the six widths defined above.
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(40580), 1, 1, 1, 5, fonttou, null);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(40594), 1, 1, 1, 5, fonttou, null);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, fonttou, null);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5, fonttou, null);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(40608), 1, 1, 1, 5, fonttou, null);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, 1, 5, fonttou, null);

            // Items from ListFbfx come first and items from ListCsxm after them, so this is also
            // the order of the blocks in the table.
            List<QingBiaoData> listfbfxcsxm = new List<QingBiaoData>();
            foreach (var item in m.ListFbfx.Where(PredicateCache.Instance.IsDataTypeTwoWithDicDataMatchA))
            {
                listfbfxcsxm.Add(item);
            }
            foreach (var item in m.ListCsxm.Where(PredicateCache.Instance.IsDataTypeTwoWithCslbTwoAndDicDataMatch))
            {
                listfbfxcsxm.Add(item);
            }

            // If neither source yields a matching item, the else branch writes a table holding
            // only the header row and returns.
            if (listfbfxcsxm.Count() > 0)
            {

                foreach (var item in listfbfxcsxm)
                {
                    // The three amounts are read and converted first but printed only after the
                    // resource groups, each rounded to two places.
                    decimal jz = WriteCommon.ConvertToDecimal(item.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
                    decimal ts = WriteCommon.ConvertToDecimal(item.DicData[NativeCryptoHelper.DecryptPayloadText(20808)]);
                    decimal gf = WriteCommon.ConvertToDecimal(item.DicData[NativeCryptoHelper.DecryptPayloadText(20818)]);


                    // Group heading row: an empty cell, a label spanning two columns and three
                    // empty cells, 1+2+1+1+1 = 6 columns.
                    s.AddTableCell(table, "", 1, 1, 1, 5, font, null);
                    s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(40732), 1, 2, 1, 5, font, null);
                    s.AddTableCell(table, "", 1, 1, 1, 5, font, null);
                    s.AddTableCell(table, "", 1, 1, 1, 5, font, null);
                    s.AddTableCell(table, "", 1, 1, 1, 5, font, null);

                    // Subtotal restarts at zero for every item and collects Hj from all three
                    // resource groups below, not just the first.
                    decimal xj = 0;
                    foreach (var itemf in item.ListRcj)
                    {
                        // Each resource of the item is compared against every summary row by
                        // RcjId. A summary row matched by two entries in item.ListRcj is printed
                        // twice and added to xj twice.
                        foreach (var itemz in m.ListRcjhzMx)
                        {
                            // First group: only summary rows whose Rcjlb equals one category
                            // value.
                            if (itemf.RcjId == itemz.RcjId && itemz.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14194))
                            {
                                s.AddTableCell(table, itemz.RcjId, 1, 1, 1, 5, font, null);
                                s.AddTableCell(table, itemz.Mc, 1, 1, 1, 5, font, null);
                                s.AddTableCell(table, itemz.Dw, 1, 1, 1, 5, font, null);
                                s.AddTableCell(table, WriteCommon.ConvertToJe(itemz.Sl.ToString()), 1, 1, 1, 5, font, null);
                                s.AddTableCell(table, WriteCommon.ConvertToJe(itemz.Dj.ToString()), 1, 1, 1, 5, font, null);
                                s.AddTableCell(table, WriteCommon.ConvertToJe(itemz.Hj.ToString()), 1, 1, 1, 5, font, null);
                                // Example: two matched rows with Hj 10.50 and 3.25 give xj = 13.75
                                // after this group.
                                xj = xj + itemz.Hj;
                            }
                        }
                    }

                    s.AddTableCell(table, "", 1, 1, 1, 5, font, null);
                    s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(40746), 1, 2, 1, 5, font, null);
                    s.AddTableCell(table, "", 1, 1, 1, 5, font, null);
                    s.AddTableCell(table, "", 1, 1, 1, 5, font, null);
                    s.AddTableCell(table, "", 1, 1, 1, 5, font, null);

                    foreach (var itemf in item.ListRcj)
                    {
                        foreach (var itemz in m.ListRcjhzMx)
                        {
                            if (itemf.RcjId == itemz.RcjId)
                            {
                                // Second group accepts any of four category values in Rcjlb.
                                if (itemz.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214) || itemz.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14230) || itemz.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14252) || itemz.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14274))
                                {
                                    s.AddTableCell(table, itemz.RcjId, 1, 1, 1, 5, font, null);
                                    s.AddTableCell(table, itemz.Mc, 1, 1, 1, 5, font, null);
                                    s.AddTableCell(table, itemz.Dw, 1, 1, 1, 5, font, null);
                                    s.AddTableCell(table, WriteCommon.ConvertToJe(itemz.Sl.ToString()), 1, 1, 1, 5, font, null);
                                    s.AddTableCell(table, WriteCommon.ConvertToJe(itemz.Dj.ToString()), 1, 1, 1, 5, font, null);
                                    s.AddTableCell(table, WriteCommon.ConvertToJe(itemz.Hj.ToString()), 1, 1, 1, 5, font, null);
                                    xj = xj + itemz.Hj;
                                }
                            }
                        }
                    }
                    s.AddTableCell(table, "", 1, 1, 1, 5, font, null);
                    s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(40760), 1, 2, 1, 5, font, null);
                    s.AddTableCell(table, "", 1, 1, 1, 5, font, null);
                    s.AddTableCell(table, "", 1, 1, 1, 5, font, null);
                    s.AddTableCell(table, "", 1, 1, 1, 5, font, null);

                    foreach (var itemf in item.ListRcj)
                    {
                        foreach (var itemz in m.ListRcjhzMx)
                        {
                            if (itemf.RcjId == itemz.RcjId)
                            {
                                // Third group accepts a single category value.
                                if (itemz.Rcjlb == NativeCryptoHelper.DecryptPayloadText(18910))
                                {
                                    s.AddTableCell(table, itemz.RcjId, 1, 1, 1, 5, font, null);
                                    s.AddTableCell(table, itemz.Mc, 1, 1, 1, 5, font, null);
                                    s.AddTableCell(table, itemz.Dw, 1, 1, 1, 5, font, null);
                                    s.AddTableCell(table, WriteCommon.ConvertToJe(itemz.Sl.ToString()), 1, 1, 1, 5, font, null);
                                    s.AddTableCell(table, WriteCommon.ConvertToJe(itemz.Dj.ToString()), 1, 1, 1, 5, font, null);
                                    s.AddTableCell(table, WriteCommon.ConvertToJe(itemz.Hj.ToString()), 1, 1, 1, 5, font, null);
                                    xj = xj + itemz.Hj;
                                }
                            }
                        }
                    }
                    s.AddTableCell(table, "", 1, 1, 1, 5, font, null);
                    s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(58342), 1, 2, 1, 5, font, null);
                    s.AddTableCell(table, "", 1, 1, 1, 5, font, null);
                    s.AddTableCell(table, "", 1, 1, 1, 5, font, null);
                    // Subtotal is rounded to two places and printed with ToString, not through
                    // ConvertToJe like the per-row amounts.
                    s.AddTableCell(table, WriteCommon.MathRound(xj, 2).ToString(), 1, 1, 1, 5, font, null);
                    s.AddTableCell(table, "", 1, 1, 1, 5, font, null);

                    s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(40688), 1, 2, 1, 5, font, null);
                    s.AddTableCell(table, "", 1, 1, 1, 5, font, null);
                    s.AddTableCell(table, "", 1, 1, 1, 5, font, null);
                    s.AddTableCell(table, WriteCommon.MathRound(ts, 2).ToString(), 1, 1, 1, 5, font, null);
                    s.AddTableCell(table, "", 1, 1, 1, 5, font, null);

                    s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(40702), 1, 2, 1, 5, font, null);
                    s.AddTableCell(table, "", 1, 1, 1, 5, font, null);
                    s.AddTableCell(table, "", 1, 1, 1, 5, font, null);
                    s.AddTableCell(table, WriteCommon.MathRound(gf, 2).ToString(), 1, 1, 1, 5, font, null);
                    s.AddTableCell(table, "", 1, 1, 1, 5, font, null);

                    s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(58360), 1, 2, 1, 5, font, null);
                    s.AddTableCell(table, "", 1, 1, 1, 5, font, null);
                    s.AddTableCell(table, "", 1, 1, 1, 5, font, null);
                    s.AddTableCell(table, WriteCommon.MathRound(jz, 2).ToString(), 1, 1, 1, 5, font, null);
                }
            }
            else
            {
                // Reached only for an empty item list; the ListQtxm rows and the sum row are
                // skipped entirely.
                s.AddElementToSection(table, abc);
                abc.NewPage();
                return;
            }

            decimal syhj = 0;
            foreach (var item in m.ListQtxm)
            {
                // Each amount is rounded to four places before it is accumulated; for example
                // 1.23456 becomes 1.2346, and only the final total is rounded to two places.
                decimal hj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]), 4);
                // Rows whose field contains a given substring are still printed but left out of
                // syhj.
                if (item.DicData[NativeCryptoHelper.DecryptPayloadText(22364)].IndexOf(NativeCryptoHelper.DecryptPayloadText(11778)) < 0)
                {
                    syhj = syhj + hj;
                }

                s.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, font, null);
                // Third number here is 0 instead of 1 used elsewhere; together with 2 for amounts
                // it sets this cell's alignment apart from the centered cells.
                s.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, font, null);

                // For one exact field value the amount cell is left blank; this check is separate
                // from the exclusion above, so a blank row can still add to syhj.
                if (item.DicData[NativeCryptoHelper.DecryptPayloadText(22364)] == NativeCryptoHelper.DecryptPayloadText(18796))
                {
                    s.AddTableCell(table, "", 1, 1, 0, 2, font, null);
                }
                else
                {
                    s.AddTableCell(table, WriteCommon.ConvertToJe(hj.ToString()), 1, 1, 2, 5, font, null);
                }
                s.AddTableCell(table, "", 1, 1, 0, 2, font, null);
                // Last cell spans two columns, so each row is 1+1+1+1+2 = 6 columns.
                s.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 2, 0, 5, font, null);
            }

            //合计行处理

            if (p.ReportTableSum.IsPrint)
            {
                // Sum row has its own font from ReportTableSum; syhj is computed whether or not
                // the row is printed.
                Font qtfontheji = s.CreateFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);

                s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(25774), 1, 2, 1, 5, qtfontheji, null);
                // Total of included rows, rounded to two places and then formatted with
                // ConvertToJe.
                s.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(syhj, 2).ToString()), 1, 1, 2, 5, qtfontheji, null);
                s.AddTableCell(table, "", 1, 1, 2, 5, qtfontheji, null);
                s.AddTableCell(table, "", 1, 2, 1, 5, qtfontheji, null);
            }

            // Appends the filled table to the section, then starts a new page so the next report
            // begins on a fresh page.
            s.AddElementToSection(table, abc);
            abc.NewPage();



        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// 建设项目总概算表
        /// </summary>
        /// <param name="m">数据表</param>
        /// <param name="o">章</param>
        /// <param name="p">章设置</param>
        public static void WriteIndexedReport(ReportData m, Chapter o, ReportEntry p, PdfWriting.PdfReportWriter s)
        {
            // Same opening steps as WriteCategorizedReport, but the table below has seven columns.
            s.Prepare(1);

            //小节定义
            Section abc = s.AddSection2(p.ReportChapter, 1, o);

            Paragraph pa = new Paragraph(p.ReportTitle.Title, s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            pa.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
            abc.Add(pa);

            //标头格式
            Font fonttou = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);

            //内容格式
            Font font = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);

            iTextSharp.text.Phrase prhase2 = new iTextSharp.text.Phrase(NativeCryptoHelper.DecryptPayloadText(20544), s.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Alvorio.CreatePdf.Color.BLACK));
            Chunk text2 = new Chunk(m.Mc, s.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Alvorio.CreatePdf.Color.BLACK));
            prhase2.Add(text2);
            abc.Add(prhase2);

            //定义报表列宽
            float[] mydws = { 1, 3, 4, 2, 2, 2, 2 };

            //根据报表列宽字符串生成iTextSharp格式报表
            PdfPTable table = s.CreateTable(mydws);
            // Header row repeats on each page the table breaks across.
            table.HeaderRows = 1;

            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, fonttou, null);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20600), 1, 1, 1, 5, fonttou, null);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, 1, 5, fonttou, null);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37500), 1, 1, 1, 5, fonttou, null);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(40774), 1, 1, 1, 5, fonttou, null);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37582), 1, 1, 1, 5, fonttou, null);
            s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36362), 1, 1, 1, 5, fonttou, null);

            // Row number runs through all groups and is not reset per heading.
            int i = 1;
            foreach (var item in m.ListJjcx)
            {
                foreach (var item1 in item.Children)
                {
                    s.AddTableCell(table, "", 1, 1, 1, 5, font, null);
                    // Group heading joins labels with two fields of the child and spans the
                    // remaining six columns after the empty first cell, 1+6 = 7.
                    s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(58376) + item1.DicData[NativeCryptoHelper.DecryptPayloadText(18362)] + NativeCryptoHelper.DecryptPayloadText(17062) + item1.DicData[NativeCryptoHelper.DecryptPayloadText(39570)] + NativeCryptoHelper.DecryptPayloadText(17068), 1, 6, 0, 5, font, null);
                    // The filter over ListCsxm is evaluated again for every child. Items are
                    // matched to the child by string equality of one field against the child's
                    // field.
                    foreach (var item2 in m.ListCsxm.Where(PredicateCache.Instance.IsCslbOne))
                    {
                        if (item2.DicData[NativeCryptoHelper.DecryptPayloadText(39582)] == item1.DicData[NativeCryptoHelper.DecryptPayloadText(18362)])
                        {
                            // Number is taken and then incremented, so the first printed item is
                            // 1.
                            s.AddTableCell(table, (i++).ToString(), 1, 1, 1, 5, font, null);
                            s.AddTableCell(table, item2.Bh, 1, 1, 1, 5, font, null);
                            s.AddTableCell(table, item2.Mc, 1, 1, 0, 5, font, null);
                            s.AddTableCell(table, WriteCommon.ConvertToJe(item2.Js.ToString()), 1, 1, 2, 5, font, null);
                            s.AddTableCell(table, WriteCommon.ConvertToFl(item2.Fl.ToString()), 1, 1, 2, 5, font, null);
                            s.AddTableCell(table, WriteCommon.ConvertToJe(item2.Hj.ToString()), 1, 1, 2, 5, font, null);
                            s.AddTableCell(table, item2.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, font, null);
                        }
                    }
                }
            }
            decimal syhj = 0;
            // Assignment, not addition: the last matching ListDwhz entry sets the total, and with
            // no match it stays 0.
            foreach (var item in m.ListDwhz.Where(PredicateCache.Instance.IsFylbKindB))
            {
                syhj = item.Hj;
            }

            if (p.ReportTableSum.IsPrint)
            {
                // Sum row uses the content font, not a ReportTableSum font. The label spans five
                // columns, so label, amount and blank cell fill 5+1+1 = 7.
                s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(25774), 1, 5, 1, 5, font, null);
                // Printed through ConvertToJe without a MathRound step.
                s.AddTableCell(table, WriteCommon.ConvertToJe(syhj.ToString()), 1, 1, 2, 5, font, null);
                s.AddTableCell(table, "", 1, 1, 1, 5, font, null);
            }
            // Table goes into the section last, after all rows exist, followed by a page break.
            s.AddElementToSection(table, abc);
            abc.NewPage();



        }
    }
}
