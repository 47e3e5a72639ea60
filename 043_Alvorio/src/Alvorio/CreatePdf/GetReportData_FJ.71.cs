/*
 * Builds iTextSharp PDF tables for a per-item analysis of resources, materials and costs.
 * WriteChapter opens a section under the given chapter and writes a title and a project line. For
 * each qualifying item from ListFbfx and ListCsxm, it then builds a 14-column table by calling the
 * heading, column-heading, data and detail helpers in a fixed order, and adds the finished table
 * to the section. InsertCsClfMx_HB13 merges the resources of an item's children into report rows
 * keyed by record id, each scaled by the child's share of the parent quantity. It then writes
 * those rows and summary amounts derived from the material fee and a per-unit task amount. Fixed
 * captions and dictionary keys are obtained from NativeCryptoHelper.DecryptPayloadText by number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportModels;
using PdfWriting;
using Resources;

// ReSharper disable CheckNamespace
namespace Alvorio.CreatePdf
// ReSharper restore CheckNamespace
{
    internal partial class GetReportData_FJ
    {
        #region InsertCsClfMx

        /// <summary>
        /// 插入耗材量总
        /// </summary>
        /// <param name="gc"></param>     
        /// <param name="pdfCommon"></param>
        /// <param name="table"></param>
        /// <param name="CsxmQd"></param>
        /// <param name="tableFont"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]   //不进行内联优化
        private static void InsertCsClfMx_HB13(ReportData gc, PdfReportWriter pdfCommon, PdfPTable table,
            QingBiaoData CsxmQd, Font tableFont)
        {
            // sl is the parent item's quantity and divides every child quantity and the task total
            // below; clf is the material fee that the summary rows start from.
            var sl = CsxmQd.Sl;
            var clf = CsxmQd.Clf;

            // Rows are merged by id with List.Find, so each distinct resource or counterpart gets
            // one row, and rows are written in the order they were first met.
            var listRcjx = new List<ReportRow>();
            // index grows by one for each new row. It ends as 3 plus the row count: one heading
            // row, one row per entry and two summary rows. That total is passed to the first
            // heading cell so that it runs down beside all of them.
            var index = 3;
            //人材机汇总的主材设备
            var zckjMx = gc.ListRcjhzMx;
            //其他项目
            var qtxm = gc.ListQtxmEx.Where(PredicateCache.Instance.IsDataType61Third);
            //处理公式计算任务金额
            var renwujine = 0M;
            foreach (var item in CsxmQd.Children)
            {
                // Each child's task amount is read from DicData and summed. An empty field is
                // replaced by a fixed substitute text before Convert.ToDecimal, and any other
                // non-numeric text throws FormatException.
                renwujine += Convert.ToDecimal((item.DicData[NativeCryptoHelper.DecryptPayloadText(15814)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : item.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]);
                // glYs is the child's share of the parent quantity. For example, child Sl 6 and
                // parent Sl 4 give 1.5. A zero parent quantity sets the share to 0 instead of
                // dividing by zero.
                var glYs = item.Sl;
                if (sl != 0M)
                {
                    glYs = glYs / sl;
                }
                else
                {
                    glYs = 0M;
                }

                // Each resource of the child is looked up in the summary list. Resources with no
                // summary entry are skipped and add neither a row nor a quantity.
                foreach (var rcj in item.ListRcj)
                {
                    var rcjMatch = new ItemMatchContext();
                    rcjMatch.StateRecordMatch = rcj;
                    var rcjMx = zckjMx.FirstOrDefault(rcjMatch.MatchesDicStateTypes);
                    if (rcjMx != null)
                    {
                        // Summary entries of one fixed category first try a counterpart among the
                        // filtered other-project items. Every other category goes straight to the
                        // plain merge at the bottom.
                        if (rcjMx.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14274))
                        {
                            var qtqtx = new CounterpartMatch();
                            qtqtx.ReferenceRecordItem = qtxm.FirstOrDefault(rcjMatch.MatchesSameId);
                            if (qtqtx.ReferenceRecordItem != null)
                            {
                                // When a counterpart exists but its own summary entry is missing,
                                // nothing is added for this resource, and it does not fall back to
                                // the plain path.
                                var rcjxqtx = zckjMx.FirstOrDefault(qtqtx.MatchesRecordReference);
                                if (rcjxqtx != null)
                                {
                                    // Rows on this path are keyed by the counterpart, so several
                                    // resources linked to the same counterpart merge into one row.
                                    var rcjqd = listRcjx.Find(qtqtx.MatchesReportReference);
                                    var glsl = qtqtx.ReferenceRecordItem.Sl;
                                    if (rcjqd != null)
                                    {
                                        // The counterpart path multiplies resource quantity, share
                                        // and linked quantity, for example 3 × 2 × 0.5 = 3; it
                                        // uses the resource quantity, not the child quantity.
                                        rcjqd.Price += rcjMatch.StateRecordMatch.Sl * glYs * glsl;
                                    }
                                    else
                                    {
                                        index++;
                                        rcjqd = new ReportRow();
                                        // The counterpart's RcjId is converted to text here, while
                                        // the plain paths copy the resource's RcjId as it is.
                                        rcjqd.RecordId = qtqtx.ReferenceRecordItem.RcjId.ToString();
                                        rcjqd.Price = rcjMatch.StateRecordMatch.Sl * glYs * glsl;
                                        rcjqd.Label = rcjxqtx.Mc;
                                        rcjqd.Title = rcjxqtx.DicData[NativeCryptoHelper.DecryptPayloadText(12290)];
                                        rcjqd.Unit = rcjxqtx.Dw;
                                        // A lower-cased flag from the summary entry decides which
                                        // field receives the unit price Dj. Dj goes into Total or
                                        // into Quantity, and that choice later sends the row's
                                        // amount into je2 or je1.
                                        if (rcjxqtx.DicData[NativeCryptoHelper.DecryptPayloadText(18024)].ToString().ToLower() == NativeCryptoHelper.DecryptPayloadText(11482))
                                        {
                                            rcjqd.Total = rcjxqtx.Dj;
                                        }
                                        else
                                        {
                                            rcjqd.Quantity = rcjxqtx.Dj;
                                        }

                                        listRcjx.Add(rcjqd);
                                    }
                                }
                            }
                            else
                            {
                                // With no counterpart, the resource is merged by its own record
                                // id. Its quantity is Sl times share, for example 2 × 1.5 = 3.
                                var rcjqd = listRcjx.Find(rcjMatch.MatchesReportRecordId);
                                if (rcjqd != null)
                                {
                                    rcjqd.Price += rcjMatch.StateRecordMatch.Sl * glYs;
                                }
                                else
                                {
                                    index++;
                                    rcjqd = new ReportRow();
                                    rcjqd.RecordId = rcjMatch.StateRecordMatch.RcjId;
                                    rcjqd.Price = rcjMatch.StateRecordMatch.Sl * glYs;
                                    rcjqd.Label = rcjMx.Mc;
                                    rcjqd.Title = rcjMx.DicData[NativeCryptoHelper.DecryptPayloadText(12290)];
                                    rcjqd.Unit = rcjMx.Dw;
                                    if (rcjMx.DicData[NativeCryptoHelper.DecryptPayloadText(18024)].ToString().ToLower() == NativeCryptoHelper.DecryptPayloadText(11482))
                                    {
                                        rcjqd.Total = rcjMx.Dj;
                                    }
                                    else
                                    {
                                        rcjqd.Quantity = rcjMx.Dj;
                                    }

                                    listRcjx.Add(rcjqd);
                                }
                            }
                        }
                        else
                        {
                            // Other categories match existing rows with MatchesReportRecordKey
                            // instead of MatchesReportRecordId, then fill a new row the same way
                            // as above.
                            var rcjqd = listRcjx.Find(rcjMatch.MatchesReportRecordKey);
                            if (rcjqd != null)
                            {
                                rcjqd.Price += rcjMatch.StateRecordMatch.Sl * glYs;
                            }
                            else
                            {
                                index++;
                                rcjqd = new ReportRow();
                                rcjqd.RecordId = rcjMatch.StateRecordMatch.RcjId;
                                rcjqd.Price = rcjMatch.StateRecordMatch.Sl * glYs;
                                rcjqd.Label = rcjMx.Mc;
                                rcjqd.Title = rcjMx.DicData[NativeCryptoHelper.DecryptPayloadText(12290)];
                                rcjqd.Unit = rcjMx.Dw;
                                if (rcjMx.DicData[NativeCryptoHelper.DecryptPayloadText(18024)].ToString().ToLower() == NativeCryptoHelper.DecryptPayloadText(11482))
                                {
                                    rcjqd.Total = rcjMx.Dj;
                                }
                                else
                                {
                                    rcjqd.Quantity = rcjMx.Dj;
                                }

                                listRcjx.Add(rcjqd);
                            }
                        }
                    }
                }
            }

            // 写表头

            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20930), index, 1, 1, 5, tableFont);

            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20954), 1, 5, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, tableFont);

            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5, tableFont);

            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(26734), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(26748), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21022), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21040), 1, 1, 1, 5, tableFont);



            var je1 = 0M;
            var je2 = 0M;
            foreach (var zckjx in listRcjx)
            {
                // sl1 is the summed quantity rounded to three places away from zero. For example,
                // 3.14159 becomes 3.142, and a Quantity of 10 then gives an amount of 31.42.
                var sl1 = Math.Round(zckjx.Price, 3, MidpointRounding.AwayFromZero);

                pdfCommon.AddTableCell(table, zckjx.Label + NativeCryptoHelper.DecryptPayloadText(13102) + zckjx.Title, 1, 5, 0, 5, tableFont);
                pdfCommon.AddTableCell(table, zckjx.Unit, 1, 1, 1, 5, tableFont);

                // The quantity shown uses WriteCommon.MathRound, while the amounts in the next
                // cells multiply by the separately rounded sl1.
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zckjx.Price, 3).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zckjx.Quantity, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zckjx.Quantity * sl1, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zckjx.Total, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zckjx.Total * sl1, 2).ToString()), 1, 1, 2, 5, tableFont);
                // The totals add the unrounded products, so they can differ in the last cent from
                // the sum of the displayed rounded amounts.
                je1 += zckjx.Quantity * sl1;
                je2 += zckjx.Total * sl1;
            }

            var gfdj = 0M;
            if (sl == 0M)
            {
                gfdj = 0M;
            }
            else
            {
                // gfdj is the task total per unit of parent quantity, rounded to two places. For
                // example, 250 / 4 gives 62.5, and a zero quantity gives 0.
                gfdj = Math.Round(renwujine / sl, 2, MidpointRounding.AwayFromZero);
            }


            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21058), 1, 7, 1, 5, tableFont);

            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, tableFont);
            // The remaining amount is the material fee minus the fee unit price minus the
            // main-material subtotal; the equipment subtotal je2 is subtracted from the fee unit
            // price in the next cell.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf - gfdj - je1, 2).ToString()), 1, 1, 2, 5, tableFont);

            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(gfdj - je2, 2).ToString()), 1, 1, 2, 5, tableFont);

            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21080), 1, 7, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, tableFont);
            // This row shows the fee before the entry subtotals are taken off. For example, clf
            // 100 and gfdj 62.5 give 37.5.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf - gfdj, 2).ToString()), 1, 1, 2, 5, tableFont);

            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(gfdj, 2).ToString()), 1, 1, 2, 5, tableFont);

            // A centered cell closes the table after the two summary rows.
            pdfCommon.AddCenteredCell(table, NativeCryptoHelper.DecryptPayloadText(21412), tableFont, 1, 15);
        }

        #endregion
        #region WriteZhdj_汇总电价

        /// <summary>
        /// 表 11 工程项目人工材机单项电价分析表
        /// </summary>
        /// <param name="gc"></param> 
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]   //不进行内联优化
        public static void WriteChapter(ReportData gc, Chapter chap, ReportEntry report, PdfReportWriter pdfCommon)
        {
            // When this flag in the report data equals a fixed text, nothing is written for this
            // report, including no section and no page break.
            if (gc.DicData[NativeCryptoHelper.DecryptPayloadText(26066)] == NativeCryptoHelper.DecryptPayloadText(14194))
            {
                return;
            }
            pdfCommon.lxofETHI4S(1);
            // The new section is placed under the given chapter, and every table below is added to
            // it.
            var chapter = pdfCommon.AddSection2(report.ReportChapter, 1, chap);
            var title1 = new Paragraph(report.ReportTitle.Title,
                pdfCommon.hinf9qYtcN(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle,
                    report.ReportTitle.FontColor))
            {
                Alignment = Element.ALIGN_CENTER
            };
            chapter.Add(title1);
            // The second line joins a fixed prefix, the project name Mc and a fixed suffix, set
            // left-aligned in 9-point normal black.
            var title2 = new Paragraph(NativeCryptoHelper.DecryptPayloadText(20544) + gc.Mc + NativeCryptoHelper.DecryptPayloadText(21412),
                pdfCommon.hinf9qYtcN(NativeCryptoHelper.DecryptPayloadText(20568), 9f, Font.NORMAL, Color.BLACK))
            {
                Alignment = Element.ALIGN_LEFT
            };
            chapter.Add(title2);

            // There are 14 equal relative widths. Each row the helpers write must fill 14 columns,
            // for example 2+2+2+4+1+1+1+1 in InsertXM_HBQFY.
            var width = new[]
            {
                1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f,
                1.0f, 1.0f, 1.0f
            };
            PdfPTable table = null;

            var tableFontH = pdfCommon.hinf9qYtcN(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var tableFontC = pdfCommon.hinf9qYtcN(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            var zckjMx = gc.ListRcjhzMx;
            // With a null or empty summary list, no tables are built, but the section, titles and
            // page break are still written.
            if (gc.ListRcjhzMx != null && zckjMx.Count != 0)
            {
                // Each matching item gets its own table, filled in a fixed order: item heading, a
                // full-width fixed row, column headings, data rows and material details.
                foreach (var dwqd in gc.ListFbfx.Where(PredicateCache.Instance.IsDataType2Fifteenth))
                {
                    table = pdfCommon.CreateTable(width);
                    InsertXM_HBQFY(pdfCommon, table, dwqd, tableFontH);
                    pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(26818), 1, 14, 1, 5, tableFontC);
                    InsertDeBt_HBQFY(pdfCommon, table, tableFontC);
                    InsertDeData_HBQFY(gc, pdfCommon, table, dwqd, tableFontC);
                    InsertClfMx_HBQFY(gc, pdfCommon, table, dwqd, tableFontC);
                    pdfCommon.AddElementToSection(table, chapter);
                }
                foreach (var qtqt in gc.ListCsxm.Where(PredicateCache.Instance.IsDataType2Sixteenth))
                {
                    // The table is created before the checks. When they fail, it is dropped
                    // without being added to the section.
                    table = pdfCommon.CreateTable(width);
                    if (qtqt.Dj != 0M && gc.ListQtxmEx.Where(PredicateCache.Instance.IsDataType61Fourth) != null)
                    {
                        // A table is written only when the item's Dj is non-zero and at least one
                        // other-project item passes the IsDataType61Fifth filter.
                        if (gc.ListQtxmEx.Where(PredicateCache.Instance.IsDataType61Fifth).Count() != 0)
                        {
                            InsertXM_HBQFY(pdfCommon, table, qtqt, tableFontH);
                            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(26818), 1, 14, 1, 5, tableFontC);
                            InsertDeBt_HBQFY(pdfCommon, table, tableFontC);
                            InsertDeData_HBQFY(gc, pdfCommon, table, qtqt, tableFontC);
                            InsertCsClfMx_HBQFY(gc, pdfCommon, table, qtqt, tableFontC);
                            pdfCommon.AddElementToSection(table, chapter);
                        }
                    }

                }
            }
            // The page break comes after all tables, so the next report starts on a new page.
            chapter.NewPage();

        }

        #endregion
        #region InsertXM-项目

        /// <summary>
        /// 把查询出的数据插入到表的第一行：工程名
        /// </summary>
        /// <param name="pdfCommon"></param>
        /// <param name="table"></param>
        /// <param name="fbfxQd"></param>
        /// <param name="tableFont"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]   //不进行内联优化
        private static void InsertXM_HBQFY(PdfReportWriter pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            // One heading row of four label and value pairs is taken from the item's DicData, and
            // its spans add up to the 14 columns.
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20600), 1, 2, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(12214)], 1, 2, 1, 5, tableFont);

            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20612), 1, 2, 1, 5, tableFont);
            pdfCommon.ugAfANVI80(table, fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 4, 1, 5, tableFont, NativeCryptoHelper.DecryptPayloadText(26516));

            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20624), 1, 1, 1, 5, tableFont);
            pdfCommon.ugAfANVI80(table, fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, tableFont, NativeCryptoHelper.DecryptPayloadText(26516));

            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20636), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(20646)], 1, 1, 1, 5, tableFont);
        }

        #endregion
        #region InsertDeBt

        /// <summary>
        /// 插入第二行各个列名
        /// </summary>
        /// <param name="pdfCommon"></param>
        /// <param name="table"></param>
        /// <param name="tableFont"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]   //不进行内联优化
        private static void InsertDeBt_HBQFY(PdfReportWriter pdfCommon, PdfPTable table, Font tableFont)
        {
            // These first four headings take 2 where later cells take 1, which leaves their
            // columns free in the second heading row.
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20654), 2, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20666), 2, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20682), 2, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20694), 2, 1, 1, 5, tableFont);
            // Two group headings each cover five columns. The two identical five-caption runs
            // below fill them, so the second row has 10 cells beside the four taller ones.
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20702), 1, 5, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20756), 1, 5, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20710), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20720), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(26848), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(26094), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(26130), 1, 1, 1, 5, tableFont);

            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20710), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20720), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(26848), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(26094), 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(26130), 1, 1, 1, 5, tableFont);

        }

        #endregion
    }
}
