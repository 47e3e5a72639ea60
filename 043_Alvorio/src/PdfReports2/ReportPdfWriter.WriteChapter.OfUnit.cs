/*
 * Builds one PDF chapter as an eight-column table. For every child of each ListJjcx group, the
 * table lists the matching ListFbfx entries, then a fixed VAT row, then the matching ListCsxm
 * entries, and after all groups it adds one block of grand totals. WriteChapter drives the whole
 * flow: it opens a document and section on the PdfReportWriter, adds the title and project name,
 * builds a header row that holds a nested three-column tax table, then appends the body rows and
 * finally the table with a page break. An entry is tied to the current child when its ParentDm
 * text equals the child's Dm text. The cells fill the table left to right, so every branch must
 * add exactly eight cells per row, or all later rows shift.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriting;
using ReportModels;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Static and self-contained: it takes the report data, chapter and writer and starts from
        /// NewDocument, so nothing built earlier on the writer's current document is reused.
        /// NoInlining stops the JIT from inlining this method into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteChapter(ReportData data, Chapter chapter, ReportEntry report, PdfReportWriter write)
        {
            // The new document must exist before AddSection2 runs; every element below goes into
            // the section it returns.
            write.NewDocument(1);
            Section section = write.AddSection2(report.ReportChapter, 1, chapter);

            //标题
            Paragraph title = new Paragraph(report.ReportTitle.Title, write.CreateFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            section.Add(title);

            //工程名称
            Font headerFont = write.CreateFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            // The label and the project name from data.Mc use a fixed 9-point 宋体 black font, not
            // the report's configured fonts. The value is added as a Chunk so both sit in one
            // Phrase.
            Phrase projectName = new Phrase("工程名称：", write.CreateFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            Chunk projectNameValue = new Chunk(data.Mc, write.CreateFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            projectName.Add(projectNameValue);
            // Added to the section before the table, so it appears between the title and the
            // table.
            section.Add(projectName);

            //表头
            float[] widths = new float[] { 1f, 3f, 5f, 1f, 2f, 2f, 2f, 2f };
            // The eight relative widths add up to 18, and the third column gets the largest share
            // (5 of 18). Every header, body and totals row below must supply exactly eight cells.
            PdfPTable table = write.CreateTable(widths);
            // Marks the first row as a header row, which iTextSharp repeats on every page the
            // table spans.
            table.HeaderRows = 1;
            // These five single cells take the first five columns. The last three are taken by the
            // nested tax table added below.
            write.AddTableCell(table, "序号", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, headerFont, null);
            write.AddTableCell(table, "名称", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, headerFont, null);
            write.AddTableCell(table, "设备安装工程", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, headerFont, null);
            write.AddTableCell(table, "合计", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, headerFont, null);
            write.AddTableCell(table, "增值税(元)", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, headerFont, null);

            // The widths variable is reused for a three-column nested table. Its first cell,
            // "增值税计算", is added with the arguments 1, 3, and the three sub-headings follow it.
            widths = new float[] { 2f, 2f, 2f };
            PdfPTable taxTable = write.CreateTable(widths);
            write.AddTableCell(taxTable, "增值税计算", 1, 3, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, headerFont, null);
            write.AddTableCell(taxTable, "是否包含设备费", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, headerFont, null);
            write.AddTableCell(taxTable, "项目分类", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, headerFont, null);
            write.AddTableCell(taxTable, "适用税率", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, headerFont, null);
            // The nested table goes in as one cell with the arguments 1, 3, covering the three
            // columns left after the five header cells, so the header row comes to eight columns.
            write.AddElementCell(table, taxTable, 1, 3);

            //内容
            Font contentFont = write.CreateFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // Running totals for ListFbfx rows. They are never reset per child, so they become
            // grand totals over every group and child, and they feed only the totals block at the
            // end.
            decimal fbfxJl = 0;
            decimal fbfxAmount = 0;
            decimal fbfxEquipment = 0;
            decimal fbfxLabour = 0;
            decimal fbfxFjjy = 0;
            decimal fbfxQufjh = 0;
            decimal fbfxZhh = 0;
            // The same set of totals for ListCsxm rows. Each is added to its ListFbfx counterpart
            // when the totals block is printed.
            decimal csxmJl = 0;
            decimal csxmAmount = 0;
            decimal csxmEquipment = 0;
            decimal csxmLabour = 0;
            decimal csxmFjjy = 0;
            decimal csxmQufjh = 0;
            decimal csxmZhh = 0;

            // Row numbers for the first column. Both are reset to 1 at each child heading, so
            // numbering restarts under every heading, and ListFbfx and ListCsxm rows are numbered
            // separately.
            int fbfxIndex = 1;
            int csxmIndex = 1;

            // Level filter for FeiYongZu entries in ListFbfx, where -1 means no filter. The level
            // is taken from the first entry accepted by ReportFilter067, and only when some entry
            // passes ReportFilter066.
            int fbfxLevel = -1;
            // Each ReportFilter field is filled with its delegate on first use, and later calls
            // reuse the stored one.
            if (data.ListFbfx.Any(PredicateCache.ReportFilter066 ?? (PredicateCache.ReportFilter066 = new Func<QingBiaoData, bool>(PredicateCache.SharedInstance.IsDataType1J))))
            {
                fbfxLevel = data.ListFbfx.FirstOrDefault(PredicateCache.ReportFilter067 ?? (PredicateCache.ReportFilter067 = new Func<QingBiaoData, bool>(PredicateCache.SharedInstance.IsDataType1K))).Level;
            }

            // Level filter for FeiYongZu entries in ListCsxm. It uses ReportFilter068 for both the
            // test and the lookup, so the lookup finds an entry whenever the test passes.
            int csxmLevel = -1;
            if (data.ListCsxm.Any(PredicateCache.ReportFilter068 ?? (PredicateCache.ReportFilter068 = new Func<QingBiaoData, bool>(PredicateCache.SharedInstance.IsDataType1CslbTwo))))
            {
                csxmLevel = data.ListCsxm.FirstOrDefault(PredicateCache.ReportFilter068 ?? (PredicateCache.ReportFilter068 = new Func<QingBiaoData, bool>(PredicateCache.SharedInstance.IsDataType1CslbTwo))).Level;
            }

            // fbfxList refers to the same List object as data.ListFbfx. SetRelation is called on
            // it before the loops below read each entry's Children.
            List<QingBiaoData> fbfxList = data.ListFbfx;
            DataCommon.SetRelation(fbfxList, 0);

            // Each child of each ListJjcx group becomes one heading. Everything printed until the
            // next heading is matched to that child's Dm.
            foreach (QingBiaoData group in data.ListJjcx)
            {
                foreach (QingBiaoData child in group.Children)
                {
                    // ChildRow2 holds the child as Reference and caches its Predicate delegate.
                    // The delegate is created at most once per heading and is reused for every
                    // ListFbfx group tested under it.
                    ChildRow2 current = new ChildRow2();
                    current.Reference = child;
                    fbfxIndex = 1;
                    csxmIndex = 1;
                    // Heading row: only the third cell, the child's Mc, has text. The seven blank
                    // cells keep the row at eight cells.
                    write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                    write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                    write.AddTableCell(table, current.Reference.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, contentFont, null);
                    write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                    write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                    write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                    write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                    write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);

                    // First pass over ListFbfx for this heading. Only XiangMuJi groups under the
                    // fixed parent id below and FeiYongZu entries print. Entries of any other
                    // DataType add nothing.
                    foreach (QingBiaoData item in fbfxList)
                    {
                        if (item.DataType == EnumDataType.XiangMuJi)
                        {
                            // This is an exact string comparison with a fixed identifier. A group
                            // with any other ParentDm is skipped together with its children.
                            if (item.DicData["ParentDm"] == "{BF623DE7-881F-4F08-8F39-F39C2F8F7C48}")
                            {
                                // The group row and its details print only when at least one child
                                // passes the heading's cached predicate. Otherwise the group adds
                                // no cells at all.
                                if (item.Children.Where(current.Predicate ?? (current.Predicate = new Func<QingBiaoData, bool>(current.MatchesTypeTwoDicData))).Count() != 0)
                                {
                                    // The result is read by index: element 0 goes to column seven
                                    // and element 1 to column eight, each rounded to two places.
                                    List<decimal> sums = SumMatchingItems(item, current.Reference.DicData["Dm"]);
                                    // Group row layout: blank number, group Mc, Dw, three blanks,
                                    // then the two sums, eight cells in all.
                                    write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                                    write.AddTableCell(table, item.DicData["Mc"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                                    // Unit text goes through AddTableCellWithFont with the extra
                                    // 宋体 argument, as do Dw and Gcl in the detail rows. Names and
                                    // money use plain AddTableCell.
                                    write.AddTableCellWithFont(table, item.DicData["Dw"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, contentFont, "宋体", null);
                                    write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                                    write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                                    write.AddTableCell(table, "", 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);
                                    // These sums are only printed. They are never added to a
                                    // running total; only detail and FeiYongZu rows feed the
                                    // totals block.
                                    write.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sums[0], 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);
                                    write.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sums[1], 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);

                                    // Only children that pass ReportFilter070 are considered. Of
                                    // those, only the ones whose ParentDm equals the heading's Dm
                                    // print, as numbered detail rows.
                                    foreach (QingBiaoData detail in item.Children.Where(PredicateCache.ReportFilter070 ?? (PredicateCache.ReportFilter070 = new Func<QingBiaoData, bool>(PredicateCache.SharedInstance.IsDataType2F))))
                                    {
                                        if (detail.DicData["ParentDm"] == current.Reference.DicData["Dm"])
                                        {
                                            // Detail row layout: number, Mc, unit, Gcl, Dj, Dh,
                                            // Jl, then the computed amount, eight cells in all.
                                            // Post-increment makes the first detail under a
                                            // heading show 1.
                                            write.AddTableCell(table, (fbfxIndex++).ToString(), 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                                            write.AddTableCell(table, detail.DicData["Mc"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                                            // DwExtend is optional and, when present, is appended
                                            // to Dw with no separator. All other keys are read
                                            // without a presence check.
                                            if (detail.DicData.ContainsKey("DwExtend"))
                                            {
                                                write.AddTableCellWithFont(table, detail.DicData["Dw"] + detail.DicData["DwExtend"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, contentFont, "宋体", null);
                                            }
                                            else
                                            {
                                                write.AddTableCellWithFont(table, detail.DicData["Dw"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, contentFont, "宋体", null);
                                            }
                                            write.AddTableCellWithFont(table, detail.DicData["Gcl"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, "宋体", null);
                                            // Dj, Dh and Jl are printed from their stored text
                                            // through ConvertToJe. Only the amount cell is
                                            // recomputed.
                                            write.AddTableCell(table, WriteCommon.ConvertToJe(detail.DicData["Dj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);
                                            write.AddTableCell(table, WriteCommon.ConvertToJe(detail.DicData["Dh"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);
                                            write.AddTableCell(table, WriteCommon.ConvertToJe(detail.DicData["Jl"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);
                                            // Dj serves as price and Gcl as quantity. For example,
                                            // Gcl 2 and Dj 1.0625 give 2.125 before rounding.
                                            decimal price = WriteCommon.ConvertToDecimal(detail.DicData["Dj"]);
                                            decimal quantity = WriteCommon.ConvertToDecimal(detail.DicData["Gcl"]);
                                            write.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(quantity * price, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);
                                            decimal equipment = WriteCommon.ConvertToDecimal(detail.DicData["Shebeyhd"]);
                                            decimal labour = WriteCommon.ConvertToDecimal(detail.DicData["Rgcbf"]);
                                            decimal zyhd = WriteCommon.ConvertToDecimal(detail.DicData["Zyhd"]);
                                            decimal qgcl = WriteCommon.ConvertToDecimal(detail.DicData["Qgcl"]);
                                            decimal fjjy = WriteCommon.ConvertToDecimal(detail.DicData["Fjjyf"]);
                                            decimal qufjh = WriteCommon.ConvertToDecimal(detail.DicData["Qufjhf"]);
                                            decimal zhh = WriteCommon.ConvertToDecimal(detail.DicData["Zhhf"]);
                                            // Jl is added as parsed, with no rounding. Every other
                                            // total adds values that were already rounded per
                                            // line, so it is a sum of rounded lines, not a rounded
                                            // raw sum.
                                            fbfxJl += WriteCommon.ConvertToDecimal(detail.DicData["Jl"]);
                                            // The amount total uses Math.Round with AwayFromZero,
                                            // so the 2.125 above adds 2.13. The printed cell goes
                                            // through WriteCommon.MathRound instead.
                                            fbfxAmount += Math.Round(quantity * price, 2, MidpointRounding.AwayFromZero);
                                            // These components are multiplied by Dj, not by Gcl.
                                            // For example, Shebeyhd 0.5 and Dj 40 add 20.00 to the
                                            // equipment total whatever the quantity.
                                            fbfxEquipment += WriteCommon.MathRound(equipment * price, 2);
                                            // Rgcbf, Zyhd and Qgcl are added before the multiply,
                                            // so they share one rounding. For example, 0.1 + 0.2 +
                                            // 0.3 with Dj 10 adds 6.00.
                                            fbfxLabour += WriteCommon.MathRound((labour + zyhd + qgcl) * price, 2);
                                            fbfxFjjy += WriteCommon.MathRound(fjjy * price, 2);
                                            fbfxQufjh += WriteCommon.MathRound(qufjh * price, 2);
                                            fbfxZhh += WriteCommon.MathRound(zhh * price, 2);
                                        }
                                    }
                                }
                            }
                        }
                        else if (item.DataType == EnumDataType.FeiYongZu)
                        {
                            // FeiYongZu entries need no group row or fixed parent. When a level
                            // was found only entries at that level qualify; -1 lets every level
                            // through.
                            if (fbfxLevel == -1 || item.Level == fbfxLevel)
                            {
                                // The entry's own ParentDm is matched, so it prints directly under
                                // its heading. It uses the same eight-cell layout and feeds the
                                // same fbfx totals as a group detail.
                                if (item.DicData["ParentDm"] == current.Reference.DicData["Dm"])
                                {
                                    write.AddTableCell(table, (fbfxIndex++).ToString(), 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                                    write.AddTableCell(table, item.DicData["Mc"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                                    if (item.DicData.ContainsKey("DwExtend"))
                                    {
                                        write.AddTableCellWithFont(table, item.DicData["Dw"] + item.DicData["DwExtend"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, contentFont, "宋体", null);
                                    }
                                    else
                                    {
                                        write.AddTableCellWithFont(table, item.DicData["Dw"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, contentFont, "宋体", null);
                                    }
                                    write.AddTableCellWithFont(table, item.DicData["Gcl"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, "宋体", null);
                                    write.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["Dj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);
                                    write.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["Dh"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);
                                    write.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["Jl"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);
                                    decimal price = WriteCommon.ConvertToDecimal(item.DicData["Dj"]);
                                    decimal quantity = WriteCommon.ConvertToDecimal(item.DicData["Gcl"]);
                                    write.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(quantity * price, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);
                                    decimal equipment = WriteCommon.ConvertToDecimal(item.DicData["Shebeyhd"]);
                                    decimal labour = WriteCommon.ConvertToDecimal(item.DicData["Rgcbf"]);
                                    decimal zyhd = WriteCommon.ConvertToDecimal(item.DicData["Zyhd"]);
                                    decimal qgcl = WriteCommon.ConvertToDecimal(item.DicData["Qgcl"]);
                                    decimal fjjy = WriteCommon.ConvertToDecimal(item.DicData["Fjjyf"]);
                                    decimal qufjh = WriteCommon.ConvertToDecimal(item.DicData["Qufjhf"]);
                                    decimal zhh = WriteCommon.ConvertToDecimal(item.DicData["Zhhf"]);
                                    // The accumulation is identical to the group details above, so
                                    // both row kinds add to one set of fbfx totals.
                                    fbfxJl += WriteCommon.ConvertToDecimal(item.DicData["Jl"]);
                                    fbfxAmount += Math.Round(quantity * price, 2, MidpointRounding.AwayFromZero);
                                    fbfxEquipment += WriteCommon.MathRound(equipment * price, 2);
                                    fbfxLabour += WriteCommon.MathRound((labour + zyhd + qgcl) * price, 2);
                                    fbfxFjjy += WriteCommon.MathRound(fjjy * price, 2);
                                    fbfxQufjh += WriteCommon.MathRound(qufjh * price, 2);
                                    fbfxZhh += WriteCommon.MathRound(zhh * price, 2);
                                }
                            }
                        }
                    }

                    // Fixed VAT row after the ListFbfx rows of each heading. Its labels and the 9%
                    // rate are literal text, no value is computed, and the row repeats under every
                    // heading.
                    write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                    write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                    write.AddTableCell(table, "增值税", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, contentFont, null);
                    write.AddTableCell(table, "一般计税", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                    write.AddTableCell(table, "9%", 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);
                    write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                    write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                    write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);

                    // Second pass for this heading, over only the ListCsxm entries that pass
                    // ReportFilter071. Its rows follow the VAT row, are numbered with csxmIndex
                    // and feed the csxm totals.
                    foreach (QingBiaoData item in data.ListCsxm.Where(PredicateCache.ReportFilter071 ?? (PredicateCache.ReportFilter071 = new Func<QingBiaoData, bool>(PredicateCache.SharedInstance.IsCslbTwoB))))
                    {
                        // A XiangMuJi group prints its own row only when it is a direct child of
                        // the heading. Its children are scanned either way, so details can appear
                        // without a group row above them.
                        if (item.DataType == EnumDataType.XiangMuJi)
                        {
                            if (current.Reference.DicData["Dm"] == item.DicData["ParentDm"])
                            {
                                // Same eight-cell group row as in ListFbfx: blank number, Mc, Dw,
                                // three blanks, then the two sums.
                                write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                                write.AddTableCell(table, item.DicData["Mc"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                                write.AddTableCellWithFont(table, item.DicData["Dw"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, contentFont, "宋体", null);
                                write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                                write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                                write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                                // These print the sums over the group's children under the
                                // current heading.
                                List<decimal> sums = SumMatchingItems(item, current.Reference.DicData["Dm"]);
                                write.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sums[0], 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);
                                write.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sums[1], 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);
                            }
                            foreach (QingBiaoData detail in item.Children)
                            {
                                if (current.Reference.DicData["Dm"] == detail.DicData["ParentDm"])
                                {
                                    // Same eight-cell detail layout and per-line rounding as the
                                    // ListFbfx details, but numbered by csxmIndex.
                                    write.AddTableCell(table, (csxmIndex++).ToString(), 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                                    write.AddTableCell(table, detail.DicData["Mc"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                                    if (detail.DicData.ContainsKey("DwExtend"))
                                    {
                                        write.AddTableCellWithFont(table, detail.DicData["Dw"] + detail.DicData["DwExtend"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, contentFont, "宋体", null);
                                    }
                                    else
                                    {
                                        write.AddTableCellWithFont(table, detail.DicData["Dw"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, contentFont, "宋体", null);
                                    }
                                    write.AddTableCellWithFont(table, detail.DicData["Gcl"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, "宋体", null);
                                    write.AddTableCell(table, WriteCommon.ConvertToJe(detail.DicData["Dj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);
                                    write.AddTableCell(table, WriteCommon.ConvertToJe(detail.DicData["Dh"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);
                                    write.AddTableCell(table, WriteCommon.ConvertToJe(detail.DicData["Jl"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);
                                    decimal price = WriteCommon.ConvertToDecimal(detail.DicData["Dj"]);
                                    decimal quantity = WriteCommon.ConvertToDecimal(detail.DicData["Gcl"]);
                                    write.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(quantity * price, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);
                                    decimal equipment = WriteCommon.ConvertToDecimal(detail.DicData["Shebeyhd"]);
                                    decimal labour = WriteCommon.ConvertToDecimal(detail.DicData["Rgcbf"]);
                                    decimal zyhd = WriteCommon.ConvertToDecimal(detail.DicData["Zyhd"]);
                                    decimal qgcl = WriteCommon.ConvertToDecimal(detail.DicData["Qgcl"]);
                                    decimal fjjy = WriteCommon.ConvertToDecimal(detail.DicData["Fjjyf"]);
                                    decimal qufjh = WriteCommon.ConvertToDecimal(detail.DicData["Qufjhf"]);
                                    decimal zhh = WriteCommon.ConvertToDecimal(detail.DicData["Zhhf"]);
                                    // As in ListFbfx, Jl is summed unrounded while the other
                                    // totals add per-line rounded values.
                                    csxmJl += WriteCommon.ConvertToDecimal(detail.DicData["Jl"]);
                                    csxmAmount += Math.Round(quantity * price, 2, MidpointRounding.AwayFromZero);
                                    csxmEquipment += WriteCommon.MathRound(equipment * price, 2);
                                    csxmLabour += WriteCommon.MathRound((labour + zyhd + qgcl) * price, 2);
                                    csxmFjjy += WriteCommon.MathRound(fjjy * price, 2);
                                    csxmQufjh += WriteCommon.MathRound(qufjh * price, 2);
                                    csxmZhh += WriteCommon.MathRound(zhh * price, 2);
                                }
                            }
                            // A XiangMuJi entry is fully handled once its children are scanned, so
                            // the FeiYongZu test below is skipped.
                            continue;
                        }
                        if (item.DataType == EnumDataType.FeiYongZu)
                        {
                            // Same level rule as for ListFbfx, using csxmLevel.
                            if (csxmLevel == -1 || item.Level == csxmLevel)
                            {
                                if (current.Reference.DicData["Dm"] == item.DicData["ParentDm"])
                                {
                                    // Same row and totals as a ListFbfx FeiYongZu entry, numbered
                                    // by csxmIndex and added to the csxm totals.
                                    write.AddTableCell(table, (csxmIndex++).ToString(), 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                                    write.AddTableCell(table, item.DicData["Mc"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
                                    if (item.DicData.ContainsKey("DwExtend"))
                                    {
                                        write.AddTableCellWithFont(table, item.DicData["Dw"] + item.DicData["DwExtend"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, contentFont, "宋体", null);
                                    }
                                    else
                                    {
                                        write.AddTableCellWithFont(table, item.DicData["Dw"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, contentFont, "宋体", null);
                                    }
                                    write.AddTableCellWithFont(table, item.DicData["Gcl"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, "宋体", null);
                                    write.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["Dj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);
                                    write.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["Dh"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);
                                    write.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["Jl"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);
                                    decimal price = WriteCommon.ConvertToDecimal(item.DicData["Dj"]);
                                    decimal quantity = WriteCommon.ConvertToDecimal(item.DicData["Gcl"]);
                                    write.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(quantity * price, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);
                                    decimal equipment = WriteCommon.ConvertToDecimal(item.DicData["Shebeyhd"]);
                                    decimal labour = WriteCommon.ConvertToDecimal(item.DicData["Rgcbf"]);
                                    decimal zyhd = WriteCommon.ConvertToDecimal(item.DicData["Zyhd"]);
                                    decimal qgcl = WriteCommon.ConvertToDecimal(item.DicData["Qgcl"]);
                                    decimal fjjy = WriteCommon.ConvertToDecimal(item.DicData["Fjjyf"]);
                                    decimal qufjh = WriteCommon.ConvertToDecimal(item.DicData["Qufjhf"]);
                                    decimal zhh = WriteCommon.ConvertToDecimal(item.DicData["Zhhf"]);
                                    csxmJl += WriteCommon.ConvertToDecimal(item.DicData["Jl"]);
                                    csxmAmount += Math.Round(quantity * price, 2, MidpointRounding.AwayFromZero);
                                    csxmEquipment += WriteCommon.MathRound(equipment * price, 2);
                                    csxmLabour += WriteCommon.MathRound((labour + zyhd + qgcl) * price, 2);
                                    csxmFjjy += WriteCommon.MathRound(fjjy * price, 2);
                                    csxmQufjh += WriteCommon.MathRound(qufjh * price, 2);
                                    csxmZhh += WriteCommon.MathRound(zhh * price, 2);
                                }
                            }
                        }
                    }
                }
            }

            //合计
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            // The totals block is printed once after all headings. Each value is the ListFbfx
            // total plus the ListCsxm total, rounded again to two places. This row shows the Jl
            // total in column seven and the amount total in column eight.
            write.AddTableCell(table, "合计", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(fbfxJl + csxmJl, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);
            // For example, fbfxAmount 37.04 and csxmAmount 2.13 print as 39.17.
            write.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(fbfxAmount + csxmAmount, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);

            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "其中:甲供材料费", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            // Equipment total, built from Shebeyhd × Dj. In this row and the breakdown rows after
            // it, the eighth cell is left blank.
            write.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(fbfxEquipment + csxmEquipment, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);

            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "其中:安全文明措施费", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            // Filled from the labour totals, which were built from (Rgcbf + Zyhd + Qgcl) × Dj.
            write.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(fbfxLabour + csxmLabour, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);

            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "其中:其中:排污费", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            // Filled from the totals built from Fjjyf × Dj.
            write.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(fbfxFjjy + csxmFjjy, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);

            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "其中:社会保险费、住房公积金", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            // Filled from the totals built from Qufjhf × Dj.
            write.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(fbfxQufjh + csxmQufjh, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);

            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "其中:其他", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);
            // Filled from the totals built from Zhhf × Dj.
            write.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(fbfxZhh + csxmZhh, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, contentFont, null);
            write.AddTableCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, contentFont, null);

            // The table is added to the section only here, after every row is built. NewPage then
            // adds a page break after it.
            write.AddElementToSection(table, section);
            section.NewPage();
        }
    }
}
