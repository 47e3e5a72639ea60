/*
 * Writes one report section into the PDF, choosing its layout from the "qbb" value in
 * gcData.DicData: "JG08-02" builds the tender review table, "JG08-01" builds the evaluation report
 * table, and any other value writes nothing. Both paths create a section under the given chapter
 * and add a centred title and a project-name line. They then fill a six-column table from the
 * children of gcData.ListJjcx and from the gcData.ListQtxm items linked to each child by Xmlx ==
 * Id. While rows are written, a running total of HsHj for type "003" items is kept and can be
 * printed as a final row. The table is then added to the section, followed by a page break. All
 * drawing goes through the PdfReportWriter passed in, so fonts, cells and sections come from its
 * helpers.
 */
using System;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using ReportModels;
using PdfWriting;
namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its callers, so it always runs
        /// as its own stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReportSection(XmData xmData, ReportData gcData, Chapter chapter, ReportEntry reportConfig, PdfReportWriter write)
        {
            // The two report branches are separate if statements, but one value cannot equal both
            // codes, so at most one branch runs per call.
            if (gcData.DicData["qbb"] == "JG08-02")//清标报告
            {
                // The outline level is set just before AddSection2 attaches the new section to
                // chapter. In this branch the section and title text come from reportConfig,
                // unlike the evaluation branch.
                write.SetOutLineLevel(1);
                Section section = write.AddSection2(reportConfig.ReportChapter, 1, chapter);
                //标题
                Paragraph paragraphTitle = new Paragraph(reportConfig.ReportTitle.Title, write.SetFontStyle(reportConfig.ReportTitle.Font,
                    reportConfig.ReportTitle.FontSize, reportConfig.ReportTitle.FontStyle, reportConfig.ReportTitle.FontColor));
                paragraphTitle.Alignment = Element.ALIGN_CENTER;
                section.Add(paragraphTitle);

                //设置标题格式
                Font fontMainTableHeader = write.SetFontStyle(reportConfig.ReportTableHeader.Font, reportConfig.ReportTableHeader.FontSize,
                    reportConfig.ReportTableHeader.FontStyle, reportConfig.ReportTableHeader.FontColor);
                //设置部分内容表格样式
                Font fontMainTableContent = write.SetFontStyle(reportConfig.ReportTableContent.Font, reportConfig.ReportTableContent.FontSize,
                    reportConfig.ReportTableContent.FontStyle, reportConfig.ReportTableContent.FontColor);

                // The project-name line uses a fixed 9-point font instead of the reportConfig
                // fonts, so changing the configuration does not restyle it.
                Phrase taskInfo = new Phrase("工程名称：", write.SetFontStyle("宋体", 9.0f, Font.NORMAL, Color.BLACK));
                Chunk taskInfoContent = new Chunk(gcData.Mc, write.SetFontStyle("宋体", 9.0f, Font.NORMAL, Color.BLACK));
                taskInfo.Add(taskInfoContent);
                section.Add(taskInfo);


                // Six relative widths give six columns sized 1:3:3:2:2:2 out of 13, so each of the
                // two wide columns takes 3/13 of the table width. Every row below supplies six
                // cell calls in column order; a row with a different count would shift later cells
                // into the wrong columns.
                float[] columnHiddenWidthsJjcx = { 1.0f, 3.0f, 3.0f, 2.0f, 2.0f, 2.0f };
                PdfPTable tableJjcx = write.CreateTable(columnHiddenWidthsJjcx);
                // HeaderRows = 1 makes the first row, the six headers added next, repeat at the
                // top of each page when the table breaks across pages.
                tableJjcx.HeaderRows = 1;
                write.AddTableCell(tableJjcx, "序号", 1, 1, 1, 5, fontMainTableHeader);
                write.AddTableCell(tableJjcx, "工程或费用名称", 1, 1, 1, 5, fontMainTableHeader);
                write.AddTableCell(tableJjcx, "投标报价(元)", 1, 1, 1, 5, fontMainTableHeader);
                write.AddTableCell(tableJjcx, "算术错误修正(元)", 1, 1, 1, 5, fontMainTableHeader);
                write.AddTableCell(tableJjcx, "其他错误(元)", 1, 1, 1, 5, fontMainTableHeader);
                write.AddTableCell(tableJjcx, "修正后投标价(元)", 1, 1, 1, 5, fontMainTableHeader);
                // hj is the grand total across all categories. It is printed only if the sum row
                // is enabled, and then rounded to two decimals.
                decimal hj = 0;
                // Each child of each ListJjcx entry is one category. It gets a heading row with
                // its "mc" name and five blank cells, followed by one numbered row for each
                // matching ListQtxm item.
                foreach (var item1 in gcData.ListJjcx)
                {
                    foreach (var item2 in item1.Children)
                    {
                        write.AddTableCell(tableJjcx, "", 1, 1, 1, 5, fontMainTableContent);
                        write.AddTableCell(tableJjcx, item2.DicData["mc"], 1, 1, 0, 5, fontMainTableContent);
                        write.AddTableCell(tableJjcx, "", 1, 1, 1, 5, fontMainTableContent);
                        write.AddTableCell(tableJjcx, "", 1, 1, 1, 5, fontMainTableContent);
                        write.AddTableCell(tableJjcx, "", 1, 1, 1, 5, fontMainTableContent);
                        write.AddTableCell(tableJjcx, "", 1, 1, 1, 5, fontMainTableContent);
                        // Numbering restarts at 1 for each category, so the first item row under
                        // every heading is numbered 1.
                        var xh = 1;
                        foreach (var item3 in gcData.ListQtxm.Where(a => a.Xmlx == item2.Id))
                        {
                            write.AddTableCell(tableJjcx, (xh++).ToString(), 1, 1, 1, 5, fontMainTableContent);
                            // The item rows mix AddTableCell with SetTableCellValue. The latter
                            // takes an extra final argument from
                            // Resources.NativeCryptoHelper.DecryptPayloadText(26516), the same for
                            // all three of its calls.
                            write.SetTableCellValue(tableJjcx, item3.Mc, 1, 1, 0, 5, fontMainTableContent, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            write.SetTableCellValue(tableJjcx, "", 1, 1, 0, 5, fontMainTableContent, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            // The item's HsHj is formatted by ConvertToJe from its plain ToString
                            // text, without the two-decimal rounding that is applied to the total.
                            write.AddTableCell(tableJjcx, WriteCommon.ConvertToJe(item3.HsHj.ToString()), 1, 1, 2, 5, fontMainTableContent);
                            write.AddTableCell(tableJjcx, "", 1, 1, 2, 5, fontMainTableContent);
                            write.SetTableCellValue(tableJjcx, item3.DicData["fxsm"], 1, 1, 0, 5, fontMainTableContent, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                        }
                        // 确保在处理完item3的foreach循环后，更新示例级别
                        int level = -1;
                        // level defaults to -1 and otherwise takes the Level of the first matching
                        // item in list order. For a category with no items it stays -1, and the
                        // next loop has nothing to match anyway.
                        if (gcData.ListQtxm.Where(a => a.Xmlx == item2.Id).FirstOrDefault() != null)
                        {
                            level = gcData.ListQtxm.Where(a => a.Xmlx == item2.Id).FirstOrDefault().Level;
                        }
                        // Only "003" items at that level add to hj. Example: one category holds
                        // items with levels 1, 2, 2, all "003", with HsHj 100, 40 and 60. level is
                        // 1, so hj grows by 100 only.
                        foreach (var item3 in gcData.ListQtxm.Where(a => a.Xmlx == item2.Id && a.Level == level))
                        {
                            if (item3.Xmlb == "003")
                            {
                                hj += item3.HsHj;
                            }
                        }
                    }
                }
                // The sum row puts "合计" in the second column and the rounded total in the fourth,
                // the same position where each item's HsHj was written. All other cells stay
                // blank. When IsPrint is not true, no sum row is added.
                if (reportConfig.ReportTableSum.IsPrint == true)//打印投标总额
                {
                    Font fontMainTableSum = write.SetFontStyle(reportConfig.ReportTableSum.Font, reportConfig.ReportTableSum.FontSize,
                        reportConfig.ReportTableSum.FontStyle, reportConfig.ReportTableSum.FontColor);
                    write.AddTableCell(tableJjcx, "", 1, 1, 2, 5, fontMainTableSum);
                    write.AddTableCell(tableJjcx, "合计", 1, 1, 1, 5, fontMainTableSum);
                    write.AddTableCell(tableJjcx, "", 1, 1, 2, 5, fontMainTableSum);
                    write.AddTableCell(tableJjcx, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj,2).ToString()), 1, 1, 2, 5, fontMainTableSum);
                    write.AddTableCell(tableJjcx, "", 1, 1, 2, 5, fontMainTableSum);
                    write.AddTableCell(tableJjcx, "", 1, 1, 2, 5, fontMainTableSum);
                }
                // The table is added to the section only after all its rows exist. NewPage then
                // makes whatever follows in the section start on a new page.
                write.AddElementToSection(tableJjcx, section);
                section.NewPage();
            }
            // The evaluation branch has the same structure but uses the fixed heading "一、 总则" for
            // both the section entry and its title, ignoring reportConfig.ReportChapter and
            // ReportTitle.Title.
            if (gcData.DicData["qbb"] == "JG08-01")//评标报告
            {
                write.SetOutLineLevel(1);
                Section section = write.AddSection2("一、 总则", 1, chapter);
                //标题
                Paragraph paragraphTitle = new Paragraph("一、 总则", write.SetFontStyle(reportConfig.ReportTitle.Font,
                    reportConfig.ReportTitle.FontSize, reportConfig.ReportTitle.FontStyle, reportConfig.ReportTitle.FontColor));
                paragraphTitle.Alignment = Element.ALIGN_CENTER;
                section.Add(paragraphTitle);

                //设置标题格式
                Font fontMainTableHeader = write.SetFontStyle(reportConfig.ReportTableHeader.Font, reportConfig.ReportTableHeader.FontSize,
                    reportConfig.ReportTableHeader.FontStyle, reportConfig.ReportTableHeader.FontColor);
                //设置部分内容表格样式
                Font fontMainTableContent = write.SetFontStyle(reportConfig.ReportTableContent.Font, reportConfig.ReportTableContent.FontSize,
                    reportConfig.ReportTableContent.FontStyle, reportConfig.ReportTableContent.FontColor);

                Phrase taskInfo = new Phrase("工程名称：", write.SetFontStyle("宋体", 9.0f, Font.NORMAL, Color.BLACK));
                Chunk taskInfoContent = new Chunk(gcData.Mc, write.SetFontStyle("宋体", 9.0f, Font.NORMAL, Color.BLACK));
                taskInfo.Add(taskInfoContent);
                section.Add(taskInfo);


                float[] columnHiddenWidthsJjcx = { 1.0f, 3.0f, 3.0f, 2.0f, 2.0f, 2.0f };
                PdfPTable tableJjcx = write.CreateTable(columnHiddenWidthsJjcx);
                tableJjcx.HeaderRows = 1;
                write.AddTableCell(tableJjcx, "序号", 1, 1, 1, 5, fontMainTableHeader);
                write.AddTableCell(tableJjcx, "工程或费用名称", 1, 1, 1, 5, fontMainTableHeader);
                write.AddTableCell(tableJjcx, "投标报价(元)", 1, 1, 1, 5, fontMainTableHeader);
                // Only this fourth header differs from the tender review table; the column widths
                // and the six-cell row layout are the same.
                write.AddTableCell(tableJjcx, "非实质性偏差", 1, 1, 1, 5, fontMainTableHeader);
                write.AddTableCell(tableJjcx, "其他错误(元)", 1, 1, 1, 5, fontMainTableHeader);
                write.AddTableCell(tableJjcx, "修正后投标价(元)", 1, 1, 1, 5, fontMainTableHeader);
                decimal hj = 0;
                foreach (var item1 in gcData.ListJjcx)
                {
                    foreach (var item2 in item1.Children)
                    {
                        write.AddTableCell(tableJjcx, "", 1, 1, 1, 5, fontMainTableContent);
                        write.AddTableCell(tableJjcx, item2.DicData["mc"], 1, 1, 0, 5, fontMainTableContent);
                        write.AddTableCell(tableJjcx, "", 1, 1, 1, 5, fontMainTableContent);
                        write.AddTableCell(tableJjcx, "", 1, 1, 1, 5, fontMainTableContent);
                        write.AddTableCell(tableJjcx, "", 1, 1, 1, 5, fontMainTableContent);
                        write.AddTableCell(tableJjcx, "", 1, 1, 1, 5, fontMainTableContent);
                        var xh = 1;
                        // Here level comes from Select(...).FirstOrDefault(), so a category with
                        // no items yields 0 instead of -1. The loop below then sees no items, so
                        // that value is never compared.
                        int level = gcData.ListQtxm.Where(a => a.Xmlx == item2.Id).Select(a => a.Level).FirstOrDefault();
                        foreach (var item3 in gcData.ListQtxm.Where(a => a.Xmlx == item2.Id))
                        {
                            // In the evaluation report, only type "004" items get a row and
                            // consume a sequence number. The total below still adds "003" items
                            // at the first item's level, so printed rows and the total can come
                            // from different items.
                            if (Array.IndexOf(new string[] { "004" }, item3.Xmlb) >= 0)
                            {
                                write.AddTableCell(tableJjcx, (xh++).ToString(), 1, 1, 1, 5, fontMainTableContent);
                                write.SetTableCellValue(tableJjcx, item3.Mc, 1, 1, 0, 5, fontMainTableContent, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                                write.SetTableCellValue(tableJjcx, "", 1, 1, 0, 5, fontMainTableContent, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                                write.AddTableCell(tableJjcx, WriteCommon.ConvertToJe(item3.HsHj.ToString()), 1, 1, 2, 5, fontMainTableContent);
                                write.AddTableCell(tableJjcx, "", 1, 1, 2, 5, fontMainTableContent);
                                write.SetTableCellValue(tableJjcx, item3.DicData["fxsm"], 1, 1, 0, 5, fontMainTableContent, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            }
                            // As in the tender review branch, only items at the level of the
                            // first item of this category are summed.
                            if (item3.Xmlb == "003" && item3.Level == level)
                            {
                                hj += item3.HsHj;
                            }
                        }
                    }
                }
                // Apart from the "投标总价" label, this sum row matches the tender review one, with
                // the total rounded to two decimals in the fourth column.
                if (reportConfig.ReportTableSum.IsPrint == true)//打印投标总额
                {
                    Font fontMainTableSum = write.SetFontStyle(reportConfig.ReportTableSum.Font, reportConfig.ReportTableSum.FontSize,
                        reportConfig.ReportTableSum.FontStyle, reportConfig.ReportTableSum.FontColor);
                    write.AddTableCell(tableJjcx, "", 1, 1, 2, 5, fontMainTableSum);
                    write.AddTableCell(tableJjcx, "投标总价", 1, 1, 1, 5, fontMainTableSum);
                    write.AddTableCell(tableJjcx, "", 1, 1, 2, 5, fontMainTableSum);
                    write.AddTableCell(tableJjcx, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 1, 2, 5, fontMainTableSum);
                    write.AddTableCell(tableJjcx, "", 1, 1, 2, 5, fontMainTableSum);
                    write.AddTableCell(tableJjcx, "", 1, 1, 2, 5, fontMainTableSum);

                }
                // As in the tender review branch, the finished table is attached to the section,
                // and a page break follows it.
                write.AddElementToSection(tableJjcx, section);
                section.NewPage();
            }
        }
    }
}
