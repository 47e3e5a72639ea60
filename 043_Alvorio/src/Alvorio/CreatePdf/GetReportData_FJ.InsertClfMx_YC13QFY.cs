/*
 * Writes material-cost detail blocks into a caller-owned iTextSharp PdfPTable through
 * PdfReportWriter cell calls. The first method lists the materials attached to one bill item. The
 * second first merges resources reached from a measure item's children, through gc's lookup lists,
 * into ReportRow entries and then lists those. Both use the same layout: a leading cell spanning
 * the whole block, a header row, one row per material, two summary rows and a centered closing
 * cell, with 13 columns beside the leading cell in every row. Both read numbers from DicData
 * string entries and turn a blank entry into a fixed fallback text before Convert.ToDecimal.
 */
using DataBaseInterFace.BLL.Dao;
using DataBaseInterFace.Base;
using DataBaseInterFace.Model;
using DataBaseInterFace.Model.CustomerModel;
using DataBaseInterFace.Util;
using Alvorio.CreatePdf.Utility;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using FontFactory = iTextSharp.text.FontFactory;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 福建报表
    /// </summary>
    internal partial class GetReportData_FJ
    {

        /// <summary>
        /// Builds the material block for one bill item from its ListRcj entries, using the item's
        /// Sl and a DicData amount to derive the two summary rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static private void InsertClfMx_YC13QFY(DataBaseInterFace.Model.Dwgc gc, PdfWriting.PdfReportWriter pdfCommon, iTextSharp.text.pdf.PdfPTable table, DataBaseInterFace.Model.QingBiaoData fbfxQd, iTextSharp.text.Font tableFont)
        {//福建材料表
            // Made a list so that Count can size the block before the same items are enumerated
            // for the rows.
            List<DataBaseInterFace.Model.QingBiaoData> fbfxCldqds = fbfxQd.ListRcj.ToList();
            // Counts one header row, one row per material and two summary rows, so 4 materials
            // give a span of 7 for the leading cell written next.
            int hj = fbfxCldqds.Count + 3;
            // The leading cell gets hj as its first span number, so it runs down the left of every
            // row in the block. The header cells after it span 7 plus six single columns, 13 in
            // all, and each later row fills the same 13.
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20930), hj, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20954), 1, 7, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(26734), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(26748), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21022), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21040), 1, 1, 1, 5, tableFont);

            // Running sums over the materials. csxmclfHj comes from the entry printed in the fifth
            // cell of each row and csxmdwTotalfj from the one printed in the last cell.
            decimal csxmclfHj = 0;
            decimal csxmdwTotalfj = 0;
            foreach (var item in fbfxCldqds)
            {
                pdfCommon.AddTextCell(table, item.Mc, 1, 7, 0, 5, tableFont, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                pdfCommon.AddTextCell(table, item.Dw, 1, 1, 1, 5, tableFont, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(item.Sl.ToString()), 1, 1, 2, 5, tableFont);
                // A blank entry is swapped for the fallback text so that Convert.ToDecimal does
                // not throw on it. A non-numeric entry still raises FormatException.
                csxmclfHj += Convert.ToDecimal(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(26762)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(26762)]);
                csxmdwTotalfj += Convert.ToDecimal(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(26774)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(26774)]);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(26790)]), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(26762)]), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(26802)]), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(26774)]), 1, 1, 2, 5, tableFont);
            }
            // sl is the item's quantity. hsbhs is one of the item's DicData amounts, read with the
            // same blank fallback.
            decimal sl = fbfxQd.Sl;
            decimal hsbhs = Convert.ToDecimal(fbfxQd.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20788)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : fbfxQd.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20788)]);

            decimal sjglf = 0;
            // A zero quantity yields a zero share instead of a DivideByZeroException from decimal
            // division.
            if (sl == 0)
            {
                sjglf = 0;
            }
            else
            {
                // Per-unit share of the summed last-column amounts, rounded to 2 places with
                // halves away from zero. For example, 125.50 over a quantity of 4 is 31.375, which
                // becomes 31.38.
                sjglf = Math.Round(csxmdwTotalfj / sl, 2, MidpointRounding.AwayFromZero);
            }

            // First summary row: a label over 9 columns, then label and value pairs. Its value is
            // hsbhs minus the per-unit share minus the material sum, for example 500 - 31.38 - 200
            // = 268.62, and its last value cell stays blank.
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21058), 1, 9, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hsbhs - sjglf - csxmclfHj, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "", 1, 1, 2, 5, tableFont);

            // The second summary row leaves the material sum out. It shows hsbhs minus the share
            // (468.62 in the example above) and the share itself (31.38).
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21080), 1, 9, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hsbhs - sjglf, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sjglf, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddCenteredCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(15864), tableFont, 1, 15);
        }
        /// <summary>
        /// Uses the same block layout for a measure item, but the rows do not come from
        /// CsxmQd.ListRcj. They are built by walking every child's ListRcj entries, resolving each
        /// through gc's lists and merging matches into ReportRow entries keyed by RecordId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static private void InsertCsClfMx_YC13QFY(DataBaseInterFace.Model.Dwgc gc, PdfWriting.PdfReportWriter pdfCommon, iTextSharp.text.pdf.PdfPTable table, DataBaseInterFace.Model.QingBiaoData CsxmQd, iTextSharp.text.Font tableFont)
        {


            var sl = CsxmQd.Sl;
            // hjf, the item's Clf, is the base the summary rows subtract from, in the place that
            // hsbhs takes in the bill-item block.
            var hjf = CsxmQd.Clf;

            var zls = new List<ReportRow>();
            // Starts at 3 for the header and the two summary rows. It is raised exactly where a
            // new ReportRow is added, so it equals zls.Count + 3 when it is used as the leading
            // cell's span, and the two must change together.
            int hjNum = 3;
            // qtfyQds is the pool searched by Id for an entry's parent and grandparent resources.
            // zjfQds is a deferred Where over ListQtxmEx filtered by name text, so the filter runs
            // again on every lookup.
            var qtfyQds = gc.ListRcjhzMx;
            var zjfQds = gc.ListQtxmEx.Where(i => i.Mc.Contains(Resources.NativeCryptoHelper.DecryptPayloadText(27472)));

            decimal csxmdwTotal = 0;
            foreach (QingBiaoData csxmQdrcj in CsxmQd.Children)
            {
                // Sum of one DicData amount over the children, using the blank fallback. It later
                // becomes the per-unit share sjfl.
                csxmdwTotal += Convert.ToDecimal(csxmQdrcj.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : csxmQdrcj.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)]);
                // Child quantity per unit of the parent, or zero when the parent quantity is zero.
                // For example, child Sl 20 under parent Sl 4 gives 5.
                decimal qdzscslf = csxmQdrcj.Sl;
                if (sl != 0)
                    qdzscslf = qdzscslf / sl;
                else
                    qdzscslf = 0;
                foreach (QingBiaoData csxmQdrcj0 in csxmQdrcj.ListRcj)
                {
                    var fyqdRcj = csxmQdrcj0;
                    // Entries whose RcjParent has no match in the pool are skipped and contribute
                    // nothing.
                    var csxmrcj = qtfyQds.Where(i => i.Id == fyqdRcj.RcjParent).FirstOrDefault();
                    if (csxmrcj == null) continue;
                    // Resources of one Rcjlb category are first looked up in zjfQds by their own
                    // RcjParent. All other resources are merged directly under the entry's RcjId.
                    if (csxmrcj.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(14274))
                    {
                        // When a zjfQds match exists, the row is keyed by one of that match's
                        // DicData entries and described by the pool resource its RcjParent points
                        // to. If that second lookup finds nothing, the entry contributes nothing.
                        var zjfrcj = zjfQds.Where(i => i.Id == csxmrcj.RcjParent).FirstOrDefault();
                        if (zjfrcj != null)
                        {
                            var zrcj = qtfyQds.Where(i => i.Id == zjfrcj.RcjParent).FirstOrDefault();
                            if (zrcj != null)
                            {
                                // All three branches share zls and search it linearly by RecordId.
                                // An id produced in one branch therefore merges with a row from
                                // another branch if the strings are equal.
                                var zlhz = zls.Find(i => i.RecordId == zjfrcj.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27326)].ToString());
                                var zjfql = zjfrcj.Sl;
                                if (zlhz != null)
                                {
                                    // The contribution is the entry's Sl times the child share
                                    // times the zjfQds match's Sl. For example, 2 × 5 × 0.5 adds 5
                                    // to Price.
                                    zlhz.Price = zlhz.Price + fyqdRcj.Sl * qdzscslf * zjfql;
                                }
                                else
                                {
                                    hjNum++;
                                    zlhz = new ReportRow();
                                    zlhz.RecordId = zjfrcj.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27326)].ToString();
                                    zlhz.Price = fyqdRcj.Sl * qdzscslf * zjfql;
                                    zlhz.Label = zrcj.Mc;//主量名称赋值
                                    zlhz.Title = zrcj.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12290)];
                                    zlhz.Unit = zrcj.Dw;
                                    // Dj goes to Total when the lower-cased DicData flag equals a
                                    // fixed text, and to Quantity otherwise. Each new row sets
                                    // only one of the two.
                                    if (zrcj.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18024)].ToString().ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(11482))
                                    {
                                        zlhz.Total = zrcj.Dj;
                                    }
                                    else
                                    {
                                        zlhz.Quantity = zrcj.Dj;
                                    }
                                    zls.Add(zlhz);
                                }
                            }
                        }
                        else
                        {
                            // With no zjfQds match, this uses the same keying and description as
                            // the other-category branch below.
                            var zlhz = zls.Find(i => i.RecordId == fyqdRcj.RcjId);
                            if (zlhz != null)
                            {
                                zlhz.Price = zlhz.Price + fyqdRcj.Sl * qdzscslf;
                            }
                            else
                            {
                                hjNum++;
                                zlhz = new ReportRow();
                                zlhz.RecordId = fyqdRcj.RcjId;
                                zlhz.Price = fyqdRcj.Sl * qdzscslf;
                                zlhz.Label = csxmrcj.Mc;//主量名称赋值
                                zlhz.Title = csxmrcj.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12290)];
                                zlhz.Unit = csxmrcj.Dw;
                                if (csxmrcj.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18024)].ToString().ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(11482))
                                {
                                    zlhz.Total = csxmrcj.Dj;
                                }
                                else
                                {
                                    zlhz.Quantity = csxmrcj.Dj;
                                }
                                zls.Add(zlhz);
                            }
                        }
                    }
                    else
                    {
                        // Keyed by the entry's own RcjId, with text fields taken from the pool
                        // resource. Price grows by the entry's Sl times the child share.
                        var zlhz = zls.Find(i => i.RecordId == fyqdRcj.RcjId);
                        if (zlhz != null)
                        {
                            zlhz.Price = zlhz.Price + fyqdRcj.Sl * qdzscslf;
                        }
                        else
                        {
                            hjNum++;
                            zlhz = new ReportRow();
                            zlhz.RecordId = fyqdRcj.RcjId;
                            zlhz.Price = fyqdRcj.Sl * qdzscslf;
                            zlhz.Label = csxmrcj.Mc;//主量名称赋值
                            zlhz.Title = csxmrcj.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12290)];
                            zlhz.Unit = csxmrcj.Dw;
                            if (csxmrcj.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18024)].ToString().ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(11482))
                            {
                                zlhz.Total = csxmrcj.Dj;
                            }
                            else
                            {
                                zlhz.Quantity = csxmrcj.Dj;
                            }
                            zls.Add(zlhz);
                        }
                    }
                }

            }
            var fbfxCldqds = CsxmQd.ListRcj.ToList();

            // The header is written only after aggregation because the leading cell's span needs
            // the final hjNum.
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20930), hjNum, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20954), 1, 7, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(26734), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(26748), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21022), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21040), 1, 1, 1, 5, tableFont);
            decimal zlhzTotal = 0;
            decimal zlhzDwTotal = 0;
            foreach (var zlhz in zls)
            {
                // Price rounded to 3 places, halves away from zero, feeds both amount cells and
                // the running sum, so the amounts match the printed quantity. For example, 1.23456
                // becomes 1.235, which with a Quantity of 10 gives 12.35.
                var zlsl = Math.Round(zlhz.Price, 3, MidpointRounding.AwayFromZero);
                // Row cells, in order: the name joined to Title by a fixed separator text over 7
                // columns, the unit, Price, then Quantity and its amount, then Total and its
                // amount.
                pdfCommon.AddTableCell(table, zlhz.Label + Resources.NativeCryptoHelper.DecryptPayloadText(13102) + zlhz.Title, 1, 7, 0, 5, tableFont);
                pdfCommon.AddTableCell(table, zlhz.Unit, 1, 1, 1, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zlhz.Price, 3).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zlhz.Quantity, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zlhz.Quantity * zlsl, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zlhz.Total, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zlhz.Total * zlsl, 2).ToString()), 1, 1, 2, 5, tableFont);
                // Only the Quantity-based amounts enter zlhzTotal, which the first summary row
                // subtracts.
                zlhzTotal += zlhz.Quantity * zlsl;
                zlhzDwTotal += zlhz.Total * zlsl;
            }

            var sjfl = 0m;
            if (sl == 0)
            {
                sjfl = 0;
            }
            else
            {
                // Same share rule as the bill-item block: summed child amounts per parent unit,
                // rounded to 2 places away from zero, or zero when sl is zero.
                sjfl = Math.Round(csxmdwTotal / sl, 2, MidpointRounding.AwayFromZero);
            }

            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21058), 1, 9, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, tableFont);
            // First summary row: Clf minus the share minus the Quantity-based material sum. The
            // second row leaves that sum out and shows the share beside the result.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((hjf - sjfl - zlhzTotal), 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "", 1, 1, 2, 5, tableFont);

            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21080), 1, 9, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((hjf - sjfl), 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sjfl, 2).ToString()), 1, 1, 2, 5, tableFont);
            // The closing centered cell ends the block after the two summary rows.
            pdfCommon.AddCenteredCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(15864), tableFont, 1, 15);
        }

    }
}
