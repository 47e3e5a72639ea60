/*
 * Builds one report section as a PDF: a centred title, a line identifying the unit, and a table
 * with one row per line item, with optional subtotal rows and a final totals row. Header cells,
 * including a nested three-column sub-table, are added first. Then each entry of m.ListFbfx is
 * written either as a category row followed by its children or as a single data row. Running sums
 * of quantity and computed cost are kept across the whole loop and feed the closing totals row.
 * The filled table goes into a new section under chapter o, and a page break follows it.
 */
using System;
using System.Linq;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using ReportModels;
using PdfWriting;

namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its callers, so it always runs
        /// as its own stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddReportSection(ReportData m, Chapter o, ReportEntry p, PdfReportWriter s)
        {
            s.lxofETHI4S(1);

            // The title, the unit line and the table are all added to this section, and the page
            // break at the end also goes through it.
            Section sec1 = s.AddSection2(p.ReportChapter, 1, o);
            Paragraph p1 = new Paragraph(p.ReportTitle.Title, s.hinf9qYtcN(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            // In iTextSharp, alignment 1 is Element.ALIGN_CENTER, so the title is centred.
            p1.Alignment = 1;
            sec1.Add(p1);

            Font fontHead = s.hinf9qYtcN(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
            Phrase phrase1 = new Phrase("建设(施工)单位：", s.hinf9qYtcN("仿宋", 9, 0, Color.BLACK));
            // The chunk is appended to the phrase, so the label and the values print as one run in
            // the same 9-point font.
            Chunk cunk = new Chunk(m.Mc + "            企业类型：" + "            第" + m.Bh + "行", s.hinf9qYtcN("仿宋", 9, 0, Color.BLACK));
            phrase1.Add(cunk);
            sec1.Add(phrase1);

            // Nine widths summing to 20; the fourth column gets 4 of the 20 parts.
            float[] width = new float[] { 1f, 3f, 3f, 4f, 1f, 2f, 2f, 2f, 2f };
            PdfPTable table = s.CreateTable(width);
            // iTextSharp repeats the first row on every page the table spills onto, so every
            // header cell must be added before any data cell.
            table.HeaderRows = 1;

            s.AddTableCell(table, "序号", 1, 1, 1, 5, fontHead);
            s.AddTableCell(table, "清册编码", 1, 1, 1, 5, fontHead);
            s.AddTableCell(table, "施工（功效）部位", 1, 1, 1, 5, fontHead);
            s.AddTableCell(table, "施工（功效）部位", 1, 1, 1, 5, fontHead);
            s.AddTableCell(table, "施工（功效）部位", 1, 1, 1, 5, fontHead);
            s.AddTableCell(table, "项目特征", 1, 1, 1, 5, fontHead);

            // The nested header table is built separately and then placed into the main table as a
            // single cell.
            width = new float[] { 2, 2, 2 };
            PdfPTable table3 = s.CreateTable(width);
            s.AddTableCell(table3, "工程名称", 1, 3, 1, 5, fontHead);
            s.AddTableCell(table3, "人工费", 2, 1, 1, 5, fontHead);
            s.AddTableCell(table3, "人工费", 2, 1, 1, 5, fontHead);
            s.AddTableCell(table3, "施工险", 1, 1, 1, 5, fontHead);
            s.AddTableCell(table3, "工日小计", 1, 1, 1, 5, fontHead);

            s.AddElementCell(table, table3, 1, 3);
            Font font1 = s.hinf9qYtcN(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);

            // DecGcfHeJi and DecSingleGrandHeJi are running totals for the whole table, while
            // DecSingleFvalue2 is reset for each category to give its subtotal.
            decimal DecGcfHeJi = 0;
            decimal DecSingleH = 0;
            decimal DecSingleFvalue = 0;
            decimal DecSingleH2 = 0;
            decimal DecSingleFvalue2 = 0;
            decimal DecSingleGrandHeJi = 0;
            decimal DecSingleC = 0;

            // If any data row is flagged IsLevelData, the level of the first such row becomes the
            // only level of data rows that gets printed; -1 means print all data rows.
            var index = -1;
            if(m.ListFbfx.Any(t => t.DataType == EnumDataType.Data && t.IsLevelData))
            {
                index = m.ListFbfx.FirstOrDefault(t => t.DataType == EnumDataType.Data && t.IsLevelData).Level;
            }

            foreach (var d in m.ListFbfx)
            {
                //1.行 为 类别行时
                if (d.DataType == EnumDataType.Type)
                {
                    // A category row leaves its code cells blank and shows only its name, with the
                    // remaining cells padded so that the row is complete.
                    s.AddTableCell(table, "", 1, 1, 1, 5, font1);
                    s.AddTableCell(table, "", 1, 1, 1, 5, font1);
                    s.ugAfANVI80(table, d.DicData["GongChengMingCheng"], 1, 2, 1, 5, font1, "Left");
                    s.AddTableCell(table, "", 1, 1, 1, 5, font1);
                    s.AddTableCell(table, "", 1, 1, 1, 5, font1);
                    s.AddTableCell(table, "", 1, 1, 1, 5, font1);
                    s.AddTableCell(table, "", 1, 1, 1, 5, font1);
                    s.AddTableCell(table, "", 1, 1, 1, 5, font1);

                    DecSingleFvalue2 = 0m;

                    int level2 = 0;
                    foreach (var d1 in d.Children)
                    {
                        // Only the last child's level survives the loop, and the subtotal test
                        // below uses that level. With no children, level2 stays 0.
                        level2 = d1.Level;

                        // Children are written without checking their DataType or the index
                        // filter, and their own children are not visited.
                        s.AddTableCell(table, d1.DicData["GongChengBianMa"], 1, 1, 1, 5, font1);
                        s.AddTableCell(table, d1.DicData["JingJiBianMa"], 1, 1, 1, 5, font1);
                        s.ugAfANVI80(table, d1.DicData["GongChengMingCheng"], 1, 1, 0, 5, font1, "Left");
                        s.ugAfANVI80(table, d1.DicData["TeZhengXingShu"], 1, 1, 0, 5, font1, "Left");
                        s.ugAfANVI80(table, d1.DicData["DanWei"], 1, 1, 1, 5, font1, "Left");

                        DecSingleH = WriteCommon.ConvertToDecimal(d1.DicData["danji"]);
                        s.AddTableCell(table, DecSingleH.ToString(), 1, 1, 2, 5, font1);

                        DecSingleH2 = WriteCommon.ConvertToDecimal(d1.DicData["Calc_DanWeiPrice_A"]);
                        s.AddTableCell(table, DecSingleH2.ToString(), 1, 1, 2, 5, font1);

                        DecSingleFvalue = WriteCommon.ConvertToDecimal(d1.DicData["Calc_QuantityValue"]);

                        // A child's quantity counts toward both its category subtotal and the
                        // table total.
                        DecSingleFvalue2 += DecSingleFvalue;
                        DecGcfHeJi += DecSingleFvalue;

                        s.AddTableCell(table, DecSingleFvalue.ToString(), 1, 1, 2, 5, font1);

                        var add=WriteCommon.ConvertToDecimal(d1.DicData["Calc_JiSuanFei"]);
                        var minus= WriteCommon.ConvertToDecimal(d1.DicData["Calc_JieZhuanFei"]);

                        // The cost is (Calc_JiSuanFei + Calc_JieZhuanFei) × danji passed to
                        // MathRound with 2 places. For example, (3 + 1.5) × 12.34 = 55.53.
                        DecSingleC = WriteCommon.MathRound((add+minus) * DecSingleH, 2);

                        DecSingleGrandHeJi += DecSingleC;
                        s.AddTableCell(table, WriteCommon.MathRound(DecSingleC,2).ToString() , 1, 1, 2, 5, font1);
                    }


                    // The subtotal row is added only when the last child is exactly one level
                    // below the category, for example a category at level 1 with its last child at
                    // level 2.
                    if (level2 - d.Level == 1)
                    {
                        s.AddTableCell(table, "", 1, 1, 1, 5, font1);
                        s.AddTableCell(table, "", 1, 1, 1, 5, font1);

                        //该类别合计
                        s.AddTableCell(table, "其中小计", 1, 2, 1, 5, font1);

                        s.AddTableCell(table, "", 1, 1, 1, 5, font1);
                        s.AddTableCell(table, "", 1, 1, 1, 5, font1);
                        s.AddTableCell(table, "", 1, 1, 1, 5, font1);
                        // The subtotal shows only the summed quantity. The cost column for the
                        // subtotal row is left blank.
                        s.AddTableCell(table, DecSingleFvalue2.ToString(), 1, 1, 2, 5, font1);//工日
                        s.AddTableCell(table, "", 1, 1, 1, 5, font1);
                    }

                }

                //2.行 为 数据行时
                else if (d.DataType == EnumDataType.Data)
                {
                    // Data rows that fail this filter are skipped entirely, so they add nothing to
                    // either total.
                    if (index == -1 || d.Level == index)
                    {

                        s.AddTableCell(table, d.DicData["GongChengBianMa"], 1, 1, 1, 5, font1);
                        s.AddTableCell(table, d.DicData["JingJiBianMa"], 1, 1, 1, 5, font1);
                        s.ugAfANVI80(table, d.DicData["GongChengMingCheng"], 1, 1, 0, 5, font1, "Left");
                        s.ugAfANVI80(table, d.DicData["TeZhengXingShu"], 1, 1, 0, 5, font1, "Left");
                        s.ugAfANVI80(table, d.DicData["DanWei"], 1, 1, 1, 5, font1, "Left");

                        DecSingleH = WriteCommon.ConvertToDecimal(d.DicData["danji"]);
                        s.AddTableCell(table, DecSingleH.ToString(), 1, 1, 2, 5, font1);

                        DecSingleH2 = WriteCommon.ConvertToDecimal(d.DicData["Calc_DanWeiPrice_A"]);
                        s.AddTableCell(table, DecSingleH2.ToString(), 1, 1, 2, 5, font1);

                        DecSingleFvalue = WriteCommon.ConvertToDecimal(d.DicData["Calc_QuantityValue"]);

                        // A top-level data row adds to the table total but not to any category
                        // subtotal.
                        DecGcfHeJi += DecSingleFvalue;

                        s.AddTableCell(table, DecSingleFvalue.ToString(), 1, 1, 2, 5, font1);

                        var add = WriteCommon.ConvertToDecimal(d.DicData["Calc_JiSuanFei"]);
                        var minus = WriteCommon.ConvertToDecimal(d.DicData["Calc_JieZhuanFei"]);

                        DecSingleC = WriteCommon.MathRound((add + minus) * DecSingleH, 2);

                        DecSingleGrandHeJi += DecSingleC;
                        s.AddTableCell(table, WriteCommon.MathRound(DecSingleC,2).ToString(), 1, 1, 2, 5, font1);
                    }
                }

            }

            // The sums are accumulated whether or not this row is printed. The flag only decides
            // whether the totals row is output.
            if (p.ReportTableSum.IsPrint)
            {
                var decTotalC = DecGcfHeJi;
                var decSingleC = DecSingleGrandHeJi;

                Font font2 = s.hinf9qYtcN(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);

                // The label cell covers the first columns, followed by the total quantity and then
                // the total cost.
                s.AddTableCell(table, "合    计", 1, 7, 1, 5, font2);
                s.AddTableCell(table, WriteCommon.MathRound(decTotalC,2).ToString(), 1, 1, 2, 5, font2);
                s.AddTableCell(table, WriteCommon.MathRound(decSingleC,2).ToString(), 1, 1, 1, 5, font2);
            }

            // The table is attached to the section only after all rows exist. NewPage then makes
            // the content that follows start on a fresh page.
            s.AddElementToSection(table, sec1);
            sec1.NewPage();
        }
    }
}
