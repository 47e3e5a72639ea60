/*
 * Builds one report section as a PDF table. The header row holds six column titles and a nested
 * approval block. The body has rows for the 附图附表 and 设备购置费 items of reportData.ListFbfx, then a
 * 设备购置费 summary row. Next come the Level -1 items of reportData.ListCsxm with a 长期待摊费用 summary
 * row, and, if enabled, a grand-total row. Two running totals are kept per block: the
 * f_ShenheMoney column and the f_JSMoney column. The summary rows and the grand total are built
 * from these totals.
 */
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;

using ReportModels;
using PdfWriting;
using Alvorio.CreatePdf;

namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        /// <summary>
        /// The attribute stops the JIT from inlining this method, so it always runs as its own call
        /// frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildReportSection3(DataBaseInterFace.Model.Dwgc reportData, Chapter chapter, ReportEntry entry, PdfReportWriter writer)
        {
            // The section level is set on the writer before AddSection2 creates the section under
            // the given chapter, and the section uses entry.ReportChapter for its heading.
            writer.SetSectionLevel(1);
            Section section2 = writer.AddSection2(entry.ReportChapter, 1, chapter);

            // The centered title comes first in the section, so it appears above the table, in the
            // title font the entry configures.
            Paragraph pg = new Paragraph(entry.ReportTitle.Title,
                writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            pg.Alignment = Element.ALIGN_CENTER;
            section2.Add(pg);
            Font font = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            // The label phrase and the chunk built from reportData.Mc and reportData.Bh share one
            // 9-point font and one line, and are added above the table.
            Phrase phrase = new Phrase("建设单位填报", 
                writer.CreateFont("宋体", 9f, 0, Color.BLACK));
            Chunk c = new Chunk(reportData.Mc + " 页 第 " + reportData.Bh + "  页",
                writer.CreateFont("宋体", 9f, 0, Color.BLACK));
            phrase.Add(c);
            section2.Add(phrase);

            // Nine relative column widths. Every row below must fill exactly nine cells, counting
            // each cell's column span. For example, a summary row is 1 + 1 + 2 + 1 + 1 + 1 + 1 + 1
            // = 9.
            float[] fa = { 1, 3, 3, 4, 1, 2, 2, 2, 2 };
            PdfPTable table = writer.CreateTable(fa);
            // With one header row, iTextSharp repeats the first row, including the nested approval
            // table, at the top of each page the table spans.
            table.HeaderRows = 1;
            // AddTableCell's numeric arguments are row span then column span, as the 9-column
            // totals in the rows below show.
            writer.AddTableCell(table, "序号", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font);
            writer.AddTableCell(table, "费用名称", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font);
            writer.AddTableCell(table, "费用编码", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font);
            writer.AddTableCell(table, "计算公式", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font);
            writer.AddTableCell(table, "计量单位", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font);
            writer.AddTableCell(table, "送审数量", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font);

            // A three-column nested block. The opinion label spans the full top row. The result
            // and handler labels each span two rows in the first two columns, and the agency and
            // date labels stack in the third column.
            float[] fa1 = { 2, 2, 2 };
            PdfPTable table1 = writer.CreateTable(fa1);
            writer.AddTableCell(table1, "建设单位审核意见：", 1, 3, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font);
            writer.AddTableCell(table1, "办理结果：", 2, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font);
            writer.AddTableCell(table1, "经办人：", 2, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font);
            writer.AddTableCell(table1, "经办机构：", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font);
            writer.AddTableCell(table1, "审核日期：", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font);

            // The nested table fills the last three columns of the header row, so six header
            // titles plus this three-column cell make up the nine columns.
            writer.AddElementCell(table, table1, 1, 3);

            Font font3 = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
            // zong1 and zong2 add up f_ShenheMoney and f_JSMoney over every item printed from
            // ListFbfx, including the children of 附图附表 groups. zon holds only the current group's
            // f_ShenheMoney subtotal.
            decimal zong1 = 0, zong2 = 0;
            decimal son = 0;
            decimal zon = 0;
            // -1 means no level filter. It stays -1 when no item has Level -9999, or when none has
            // a positive level.
            int MinLe = -1;
            if (reportData.ListFbfx.Any(n => n.Level == -9999)){
                // When any item has Level -9999, only the items at the level of the first item
                // with a positive level, if there is one, are printed and summed. Deeper levels
                // of equipment items are skipped.
                MinLe = reportData.ListFbfx.FirstOrDefault(n => n.Level > 0)?.Level ?? -1;
            }
            decimal lie1, lie2;
            // Only items of type 附图附表 or 设备购置费 produce rows; items of any other data type are
            // skipped and add nothing to the totals.
            foreach (DataBaseInterFace.Model.QingBiaoData q in reportData.ListFbfx)
            {
                
                // A group heading row: two blank cells, the group's TableExpression1 across two
                // columns, then five blank cells, for nine columns in all.
                if (q.DataType == DataBaseInterFace.Model.EnumDataType.附图附表)
                {
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
                    writer.AddFormattedCell(table, q.DicData["TableExpression1"], 1, 2, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3, "", null);

                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);

                    // The subtotal is reset per group, so each 合计 row shows only its own group's
                    // children.
                    zon = 0;
                    // Child rows are written without the MinLe check, so every child of a group is
                    // printed and counted, whatever its level.
                    foreach (DataBaseInterFace.Model.QingBiaoData q1 in q.Children)
                    {
                        writer.AddTableCell(table, q1.DicData["Name"], 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
                        writer.AddTableCell(table, q1.DicData["Code"], 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
                        writer.AddFormattedCell(table, q1.DicData["TableExpression1"], 1, 1, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_MIDDLE, font3, "", null);
                        writer.AddFormattedCell(table, q1.DicData["TableExpression2"], 1, 1, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_MIDDLE, font3, "", null);
                        writer.AddFormattedCell(table, q1.DicData["UnitName"], 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3, "", null);
                        WriteCommon.MathRound(WriteCommon.ConvertToDecimal(q1.DicData["f_ShenheSl"]), 6);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(q1.DicData["f_ShenheSl"]), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, font3);
                        WriteCommon.MathRound(WriteCommon.ConvertToDecimal(q1.DicData["f_ShenheUnitPrice"]), 4);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(q1.DicData["f_ShenheUnitPrice"]), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, font3);

                        // Totals use the money value passed through MathRound with 4 places, while
                        // the cell shows the raw string through ConvertToJe. For example, children
                        // with 1.23456 and 2.00004 give 1.2346 and 2.0000 in the sums.
                        son = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(q1.DicData["f_ShenheMoney"]), 4);
                        zon += son;
                        zong1 += son;
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(q1.DicData["f_ShenheMoney"]), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, font3);
                        son = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(q1.DicData["f_JSMoney"]), 4);
                        zong2 += son;
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(q1.DicData["f_JSMoney"]), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, font3);
                    }
                    // The group's 合计 row puts zon in the f_ShenheMoney column. zon is printed by
                    // ToString without the two-place rounding the later summary rows apply, and
                    // the f_JSMoney cell stays blank.
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
                    writer.AddTableCell(table, "合计", 1, 2, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
                    writer.AddTableCell(table, WriteCommon.ConvertToJe(zon.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, font3);
                    writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
                }
                else if (q.DataType == DataBaseInterFace.Model.EnumDataType.设备购置费) {
                    // An equipment item is printed and summed only when no level filter applies or
                    // its level equals MinLe. Items at other levels are dropped from both the
                    // table and zong1/zong2.
                    if (MinLe == -1 || q.Level == MinLe)
                    {
                        writer.AddTableCell(table, q.DicData["Name"], 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
                        writer.AddTableCell(table, q.DicData["Code"], 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
                        writer.AddFormattedCell(table, q.DicData["TableExpression1"], 1, 1, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_MIDDLE, font3, "", null);
                        writer.AddFormattedCell(table, q.DicData["TableExpression2"], 1, 1, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_MIDDLE, font3, "", null);
                        writer.AddFormattedCell(table, q.DicData["UnitName"], 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3, "", null);
                        WriteCommon.MathRound(WriteCommon.ConvertToDecimal(q.DicData["f_ShenheSl"]), 6);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(q.DicData["f_ShenheSl"]), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, font3);
                        WriteCommon.MathRound(WriteCommon.ConvertToDecimal(q.DicData["f_ShenheUnitPrice"]), 4);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(q.DicData["f_ShenheUnitPrice"]), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, font3);
                      
                        son = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(q.DicData["f_ShenheMoney"]), 4);
                        zong1 += son;
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(q.DicData["f_ShenheMoney"]), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, font3);
                        son = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(q.DicData["f_JSMoney"]), 4);
                        zong2 += son;
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(q.DicData["f_JSMoney"]), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, font3);
                    
                    }
                }
            }
            // The equipment summary row shows zong1 and zong2, which also include the children of
            // 附图附表 groups.
            writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
            writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
            writer.AddTableCell(table, "设备购置费", 1, 2, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
            writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
            writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
            writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);

            // Totals are rounded to two places only here, after summing the four-place values. For
            // example, 1.2346 + 2.0000 = 3.2346 is shown from 3.23.
            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zong1, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, font3);
            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zong2, 2).ToString()), 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
            
            // lie1 and lie2 are the f_ShenheMoney and f_JSMoney totals for the ListCsxm block and
            // start from zero here.
            lie1 = 0;lie2 = 0;
            // Only ListCsxm items with Level exactly -1 become rows; every other level is left out
            // of the table and of lie1/lie2.
            foreach (DataBaseInterFace.Model.QingBiaoData q in reportData.ListCsxm.Where(n => n.Level == -1))
            {
                writer.AddTableCell(table, q.DicData["Name"], 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
                writer.AddTableCell(table, q.DicData["Code"], 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
                writer.AddFormattedCell(table, q.DicData["TableExpression1"], 1, 1, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_MIDDLE, font3, "", null);
                writer.AddFormattedCell(table, q.DicData["TableExpression2"], 1, 1, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_MIDDLE, font3, "", null);
                writer.AddFormattedCell(table, q.DicData["UnitName"], 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3, "", null);
                WriteCommon.MathRound(WriteCommon.ConvertToDecimal(q.DicData["f_ShenheSl"]), 6);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(q.DicData["f_ShenheSl"]), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, font3);
                WriteCommon.MathRound(WriteCommon.ConvertToDecimal(q.DicData["f_ShenheUnitPrice"]), 4);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(q.DicData["f_ShenheUnitPrice"]), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, font3);

                // As in the first block, the sums use the value MathRound gives with 4 places,
                // while the displayed cell keeps the raw string.
                son = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(q.DicData["f_ShenheMoney"]), 4);
                lie1 += son;
                writer.AddTableCell(table, WriteCommon.ConvertToJe(q.DicData["f_ShenheMoney"]), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, font3);
                son = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(q.DicData["f_JSMoney"]), 4);
                lie2 += son;
                writer.AddTableCell(table, WriteCommon.ConvertToJe(q.DicData["f_JSMoney"]), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, font3);
            }
            // The 长期待摊费用 summary row has the same nine-column layout as the equipment summary,
            // holding lie1 and lie2 rounded to two places.
            writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
            writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
            writer.AddTableCell(table, "长期待摊费用", 1, 2, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
            writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
            writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
            writer.AddTableCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);
            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(lie1, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, font3);
            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(lie2, 2).ToString()), 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, font3);

            // The grand-total row appears only when the entry's sum setting says to print it. When
            // it is off, the table ends at the 长期待摊费用 row.
            if (entry.ReportTableSum.IsPrint)
            {
                // The grand totals add the unrounded block totals, each at four places, and round
                // once at the end. The result can therefore differ in the last digit from adding
                // the two displayed summary figures.
                decimal czongsh = zong1 + lie1;
                decimal czongjs = lie2 + zong2;

                Font ft_zongshu = writer.CreateFont(entry.ReportTableSum.Font, entry.ReportTableSum.FontSize,
                    entry.ReportTableSum.FontStyle, entry.ReportTableSum.FontColor);

                // The label spans seven columns, so the two totals land under the f_ShenheMoney
                // and f_JSMoney columns to make nine.
                writer.AddTableCell(table, "总计", 1, 7, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, ft_zongshu);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(czongsh, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, ft_zongshu);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(czongjs, 2).ToString()), 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, ft_zongshu);
            }
            // The finished table goes into the section, and NewPage then makes the content that
            // follows start on a new page.
            writer.AddElementToSection(table, section2);
            section2.NewPage();
        }
    }
}
