/*
 * Writes two detail blocks into an iTextSharp PdfPTable through the PdfReportWriter cell helpers.
 * The first lists the resource records of one bill item directly. The second merges the resources
 * of a measure item's children into aggregated rows and then lists those rows. Each block has a
 * header row, then the detail rows, then two summary rows. The summary figures are a parent amount
 * minus a per-unit value, and the first summary row also subtracts the summed detail amounts. A
 * leading cell spans every row of the block, so its span has to match the number of rows actually
 * written.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Resources;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// Lists each resource of fbfxQd.ListRcj as one row, totalling two of its DicData fields
        /// along the way, and then writes two summary rows derived from those totals and from
        /// fbfxQd.Sl.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InsertClfMx_YC13(ReportData gc, PdfWriting.PdfReportWriter pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            List<QingBiaoData> ch = fbfxQd.ListRcj.ToList();
            // The leading cell spans one header row, one row per resource and the two summary
            // rows. With 4 resources it spans 7 rows. If a row is added or removed, this count has
            // to change with it.
            int count = ch.Count + 3;
            // Column widths add up the same way in every row: this spanning cell plus 11 columns,
            // i.e. 5+6 in the header, 5+1+1+4 in each item row and 7+1+1+1+1 in each summary row.
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20930), count, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20954), 1, 5, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(26734), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(26748), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21022), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21040), 1, 1, 1, 5, tableFont);
            decimal num3;
            decimal d = num3 = 0m;
            foreach (QingBiaoData item2 in ch)
            {
                // Each item row writes name, unit and quantity, then the four DicData amount
                // columns. Two of those amounts are also accumulated into num3 and d.
                pdfCommon.AddFormattedCell(table, item2.Mc, 1, 5, 0, 5, tableFont, NativeCryptoHelper.DecryptPayloadText(26516));
                pdfCommon.AddFormattedCell(table, item2.Dw, 1, 1, 1, 5, tableFont, NativeCryptoHelper.DecryptPayloadText(26516));
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(item2.Sl.ToString()), 1, 1, 2, 5, tableFont);
                // An empty dictionary value is replaced by a fixed text before Convert.ToDecimal,
                // because converting an empty string would throw. A missing key still throws from
                // the indexer.
                num3 += Convert.ToDecimal((item2.DicData[NativeCryptoHelper.DecryptPayloadText(26762)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : item2.DicData[NativeCryptoHelper.DecryptPayloadText(26762)]);
                d += Convert.ToDecimal((item2.DicData[NativeCryptoHelper.DecryptPayloadText(26774)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : item2.DicData[NativeCryptoHelper.DecryptPayloadText(26774)]);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(item2.DicData[NativeCryptoHelper.DecryptPayloadText(26790)]), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(item2.DicData[NativeCryptoHelper.DecryptPayloadText(26762)]), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(item2.DicData[NativeCryptoHelper.DecryptPayloadText(26802)]), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(item2.DicData[NativeCryptoHelper.DecryptPayloadText(26774)]), 1, 1, 2, 5, tableFont);
            }
            decimal sl = fbfxQd.Sl;
            decimal num = Convert.ToDecimal((fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(20788)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(20788)]);
            decimal num2 = 0m;
            // The summed amount is divided by the item quantity and rounded to 2 places, away from
            // zero. With d = 10 and sl = 3 the result is 3.33. A zero quantity yields 0 instead of
            // a DivideByZeroException.
            num2 = ((!(sl == decimal.Zero)) ? Math.Round(d / sl, 2, MidpointRounding.AwayFromZero) : 0m);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21058), 1, 7, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, tableFont);
            // First summary row: the parent amount minus the per-unit value minus the summed
            // detail amount. With num = 20, num2 = 3.33 and num3 = 5 it shows 11.67.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(num - num2 - num3, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, tableFont);
            // This summary row leaves its last value column blank. The second summary row fills
            // it.
            pdfCommon.AddTableCell(table, "", 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21080), 1, 7, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, tableFont);
            // The second summary row shows the parent amount minus the per-unit value, then the
            // per-unit value itself. Together the two cells add back to num.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(num - num2, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(num2, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddCenteredCell(table, NativeCryptoHelper.DecryptPayloadText(15864), tableFont, 1, 15);
        }

        /// <summary>
        /// Walks every child of CsxmQd and looks up each child resource in gc.ListRcjhzMx.
        /// Resources are merged into ReportRow entries keyed by record id, so a resource repeated
        /// across children gives one row with a summed amount. The rows are then written the same
        /// way as in InsertClfMx_YC13.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InsertCsClfMx_YC13(ReportData gc, PdfWriting.PdfReportWriter pdfCommon, PdfPTable table, QingBiaoData CsxmQd, Font tableFont)
        {
            decimal num = CsxmQd.Sl;
            decimal clf = CsxmQd.Clf;
            List<ReportRow> list = new List<ReportRow>();
            // The row span starts at 3 (the header plus two summary rows) and grows by one only
            // when a new ReportRow is created. Merged duplicates do not add a row.
            int num2 = 3;
            List<QingBiaoData> listRcjhzMx = gc.ListRcjhzMx;
            // This Where is deferred, so the filter runs again on every lookup inside the loop.
            IEnumerable<QingBiaoData> enumerable = gc.ListQtxmEx.Where(PredicateCache.Instance.IsDataType61I);
            decimal d3 = 0m;
            foreach (QingBiaoData child in CsxmQd.Children)
            {
                d3 += Convert.ToDecimal((child.DicData[NativeCryptoHelper.DecryptPayloadText(15814)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : child.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]);
                // The child's share per unit of the parent quantity. A child Sl of 6 under a
                // parent Sl of 2 gives 3. A zero parent quantity makes every share 0, so those
                // resources add nothing.
                decimal glzybhl = child.Sl;
                if (num != decimal.Zero)
                {
                    glzybhl /= num;
                }
                else
                {
                    glzybhl = default(decimal);
                }
                foreach (QingBiaoData rcj in child.ListRcj)
                {
                    // A new matcher is made for each resource. AnchorU must be set before any of
                    // its predicates run, because they all compare against it.
                    DicFlagRecordMatcher rcjMatcher = new DicFlagRecordMatcher();
                    rcjMatcher.AnchorU = rcj;
                    QingBiaoData qingBiaoData = listRcjhzMx.Where(rcjMatcher.MatchesFlaggedKind).FirstOrDefault();
                    // A resource with no record in gc.ListRcjhzMx is skipped entirely: it gets no
                    // row and does not add to the span.
                    if (qingBiaoData == null)
                    {
                        continue;
                    }
                    // Resources of one category are first checked against the filtered extra
                    // items. If one matches, the row is built from the record that matches that
                    // extra item instead of from the resource's own record.
                    if (qingBiaoData.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14274))
                    {
                        DicIdMatcher qtxmMatcher = new DicIdMatcher();
                        // The found extra item is stored on the matcher, so that Matches and
                        // MatchesRow compare against it in the next lookups.
                        qtxmMatcher.MatchedItem = enumerable.Where(rcjMatcher.MatchesId).FirstOrDefault();
                        if (qtxmMatcher.MatchedItem != null)
                        {
                            QingBiaoData mcdj = listRcjhzMx.Where(qtxmMatcher.Matches).FirstOrDefault();
                            if (mcdj == null)
                            {
                                // If the extra item matched but no record in gc.ListRcjhzMx
                                // matches it, the resource is dropped. The code does not fall back
                                // to the resource's own row.
                                continue;
                            }
                            decimal glzybhlDj = qtxmMatcher.MatchedItem.Sl;
                            ReportRow reportRow2 = list.Find(qtxmMatcher.MatchesRow);
                            if (reportRow2 != null)
                            {
                                // Here the resource quantity is multiplied by the sub-item's share
                                // and by the extra's quantity. For example, 2 × 0.5 × 3 gives 3.
                                reportRow2.Price = reportRow2.Price + (rcjMatcher.AnchorU.Sl * glzybhl * glzybhlDj);
                                continue;
                            }
                            // Incrementing here, after the Find has failed, keeps the span equal
                            // to the number of rows in list.
                            num2++;
                            reportRow2 = new ReportRow();
                            // Rows built from an extra item take their id from its DicData. This
                            // lets later resources mapping to the same extra item merge into this
                            // row.
                            reportRow2.RecordId = qtxmMatcher.MatchedItem.DicData[NativeCryptoHelper.DecryptPayloadText(27326)].ToString();
                            // Price holds the accumulated amount, not a unit price. The unit price
                            // Dj goes into either Total or Quantity further down.
                            reportRow2.Price = rcjMatcher.AnchorU.Sl * glzybhl * glzybhlDj;
                            reportRow2.Label = mcdj.Mc;
                            reportRow2.Title = mcdj.DicData[NativeCryptoHelper.DecryptPayloadText(12290)];
                            reportRow2.Unit = mcdj.Dw;
                            // A record's Dj fills exactly one of Total or Quantity, chosen by a
                            // case-insensitive comparison of one DicData field. The other one is
                            // never assigned here, so each row feeds only one of the two product
                            // columns.
                            if (mcdj.DicData[NativeCryptoHelper.DecryptPayloadText(18024)].ToString().ToLower() == NativeCryptoHelper.DecryptPayloadText(11482))
                            {
                                reportRow2.Total = mcdj.Dj;
                            }
                            else
                            {
                                reportRow2.Quantity = mcdj.Dj;
                            }
                            list.Add(reportRow2);
                        }
                        else
                        {
                            // When no extra item matches, the resource is merged by its own RcjId
                            // and scaled only by the child share.
                            ReportRow reportRow3 = list.Find(rcjMatcher.MatchesRowId);
                            if (reportRow3 != null)
                            {
                                reportRow3.Price = reportRow3.Price + (rcjMatcher.AnchorU.Sl * glzybhl);
                                continue;
                            }
                            num2++;
                            reportRow3 = new ReportRow();
                            reportRow3.RecordId = rcjMatcher.AnchorU.RcjId;
                            reportRow3.Price = rcjMatcher.AnchorU.Sl * glzybhl;
                            reportRow3.Label = qingBiaoData.Mc;
                            reportRow3.Title = qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(12290)];
                            reportRow3.Unit = qingBiaoData.Dw;
                            if (qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(18024)].ToString().ToLower() == NativeCryptoHelper.DecryptPayloadText(11482))
                            {
                                reportRow3.Total = qingBiaoData.Dj;
                            }
                            else
                            {
                                reportRow3.Quantity = qingBiaoData.Dj;
                            }
                            list.Add(reportRow3);
                        }
                    }
                    else
                    {
                        // Resources of any other category follow the same merge-by-RcjId path, but
                        // through a separate matcher predicate.
                        ReportRow reportRow = list.Find(rcjMatcher.MatchesRowIdAlt);
                        if (reportRow != null)
                        {
                            reportRow.Price = reportRow.Price + (rcjMatcher.AnchorU.Sl * glzybhl);
                            continue;
                        }
                        num2++;
                        reportRow = new ReportRow();
                        reportRow.RecordId = rcjMatcher.AnchorU.RcjId;
                        reportRow.Price = rcjMatcher.AnchorU.Sl * glzybhl;
                        reportRow.Label = qingBiaoData.Mc;
                        reportRow.Title = qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(12290)];
                        reportRow.Unit = qingBiaoData.Dw;
                        if (qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(18024)].ToString().ToLower() == NativeCryptoHelper.DecryptPayloadText(11482))
                        {
                            reportRow.Total = qingBiaoData.Dj;
                        }
                        else
                        {
                            reportRow.Quantity = qingBiaoData.Dj;
                        }
                        list.Add(reportRow);
                    }
                }
            }
            List<QingBiaoData> list2 = CsxmQd.ListRcj.ToList();
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20930), num2, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20954), 1, 5, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(26734), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(26748), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21022), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21040), 1, 1, 1, 5, tableFont);
            decimal num3 = default(decimal);
            decimal d2 = num3 = 0m;
            foreach (ReportRow item in list)
            {
                // The amount is rounded to 3 places once, and both products use this rounded
                // value. With Price 1.23456 it becomes 1.235, so a Quantity of 10 shows 12.35.
                decimal num4 = Math.Round(item.Price, 3, MidpointRounding.AwayFromZero);
                // The name cell joins Label and Title with a fixed separator text.
                pdfCommon.AddTableCell(table, item.Label + NativeCryptoHelper.DecryptPayloadText(13102) + item.Title, 1, 5, 0, 5, tableFont);
                pdfCommon.AddTableCell(table, item.Unit, 1, 1, 1, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(item.Price, 3).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(item.Quantity, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(item.Quantity * num4, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(item.Total, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(item.Total * num4, 2).ToString()), 1, 1, 2, 5, tableFont);
                // The running sums add the unrounded products. Their total can therefore differ
                // slightly from the sum of the 2-place cells shown above.
                num3 += item.Quantity * num4;
                d2 += item.Total * num4;
            }
            decimal value = default(decimal);
            // The same per-unit rule as in the first block: d3, summed from the children's
            // DicData, is divided by the parent quantity and rounded to 2 places, or set to 0 when
            // that quantity is zero.
            value = ((!(num == decimal.Zero)) ? Math.Round(d3 / num, 2, MidpointRounding.AwayFromZero) : 0m);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21058), 1, 7, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, tableFont);
            // This uses CsxmQd.Clf as the parent amount. With clf = 50, value = 4.5 and num3 =
            // 30.2 it shows 15.3.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf - value - num3, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "", 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21080), 1, 7, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf - value, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(value, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddCenteredCell(table, NativeCryptoHelper.DecryptPayloadText(15864), tableFont, 1, 15);
        }
    }
}
