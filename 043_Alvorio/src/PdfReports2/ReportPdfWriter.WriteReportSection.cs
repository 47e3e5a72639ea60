/*
 * Builds one report section as a PDF table under the given chapter. It adds a centred title and a
 * project line, then an eight-column table whose header ends in a nested two-column cell. It then
 * emits body rows for every top-level item in reportData.ListQtxmEx according to its PDLB code,
 * with per-group subtotals. An optional grand-total row ends the table. A running total,
 * indexsjPrice, is kept across the whole loop and feeds that final row, so the body rows must all
 * be written before the sum row is added.
 */
using System.Linq;

using DataBaseInterFace.Model;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {

        /// <summary>
        /// Adds the finished table to a new level-1 section of the chapter and ends that section
        /// with a page break; reportEntry supplies the heading texts and all table fonts.
        /// </summary>
        public static void WriteReportSection(DataBaseInterFace.Model.Dwgc reportData, iTextSharp.text.Chapter chapter, ReportModels.ReportEntry reportEntry, PdfWriting.PdfReportWriter writer)
        {
            writer.BeginSection(1);
            iTextSharp.text.Section sSection1 = writer.AddSection2(reportEntry.ReportChapter, 1, chapter);
            // The title paragraph uses a fixed font name and size rather than the reportEntry
            // fonts, which apply only to the table.
            Paragraph para = new Paragraph(reportEntry.ReportTitle.Title, writer.CreateFont("方正宋体", 18, 1, Alvorio.CreatePdf.Color.BLACK));
            para.Alignment = Element.ALIGN_CENTER;
            sSection1.Add(para);

            // The caption and the project-name chunk share one Phrase, so they are laid out
            // together as a single run of text above the table.
            Phrase title1 = new Phrase("送审工程量汇总表", writer.CreateFont("方正宋体", 9, 0, Alvorio.CreatePdf.Color.BLACK));
            Chunk gcmc = new Chunk( reportData.Mc + "     工程名称" + "：" + reportData.Bh + "                   单位（元）", writer.CreateFont("方正宋体", 9, 0, Alvorio.CreatePdf.Color.BLACK));
            title1.Add(gcmc);
            sSection1.Add(title1);

            // These are relative widths for eight columns, so the name column is twice as wide as
            // each of the others; every row below must fill exactly eight cells.
            float[] widths = new float[] { 1.0f, 4.0f, 2.0f, 2.0f, 2.0f,  2.0f, 2.0f, 2.0f };
            iTextSharp.text.Font head_font = writer.CreateFont(reportEntry.ReportTableHeader.Font, reportEntry.ReportTableHeader.FontSize, reportEntry.ReportTableHeader.FontStyle, reportEntry.ReportTableHeader.FontColor);
            iTextSharp.text.Font content_font = writer.CreateFont(reportEntry.ReportTableContent.Font, reportEntry.ReportTableContent.FontSize, reportEntry.ReportTableContent.FontStyle, reportEntry.ReportTableContent.FontColor);
            // Cells are added in row-major order, and a span argument counts as that many cells.
            // For example, a subtotal row is a 6-span label, a value and a blank, which makes
            // 6+1+1=8.
            PdfPTable table = writer.CreateTable(widths);
            table.HeaderRows = 1;    // this is the end of the table header 
            writer.AddTableCell(table, "序号", 1, 1, 1, 5, head_font);
            writer.AddTableCell(table, "子目名称", 1, 1, 1, 5, head_font);
            writer.AddTableCell(table, "施工所耗用人、材", 1, 1, 1, 5, head_font);
            writer.AddTableCell(table, "施工机械台班", 1, 1, 1, 5, head_font);
            writer.AddTableCell(table, "施工组织费用", 1, 1, 1, 5, head_font);
            writer.AddTableCell(table, "施工直接成本", 1, 1, 1, 5, head_font);
            // The nested table makes the last header cell two rows high: the first cell spans both
            // of its columns as a caption, and "小计" and "耗量" sit under it.
            float[] widths22 = new float[] { 2f, 2f };
                PdfPTable table2 = writer.CreateTable(widths22);
                writer.AddTableCell(table2, "　　　　合　　　　计　　　　(人工调整)　　　　", 1, 2, 1, 5, head_font);
                writer.AddTableCell(table2, "小　计", 1, 1, 1, 5, head_font);
                writer.AddTableCell(table2, "耗　量", 1, 1, 1, 5, head_font);
                // The nested table is placed with a column span of 2, so six single header cells
                // plus it give the eight columns the widths require.
                writer.AddElementCell(table, table2, 1, 2);
       

            
                // indexsjPrice accumulates the unrounded subtotal of every group across all items;
                // the other three hold one group's subtotal each and are reset for every item.
                decimal indexsjPrice = 0;
                decimal hBPrice = 0;
                decimal jXPrice = 0;
                decimal jXPrice1 = 0;
                // Only top-level entries (PName null or empty) are iterated, because child rows
                // are reached through each entry's Children. Items whose PDLB is not 1, 2, 3 or 16
                // produce no rows and add nothing to the total.
                foreach (DataBaseInterFace.Model.QingBiaoData f in reportData.ListQtxmEx.Where(d => d.PName == "" || d.PName == null))
                {
                    // The reset keeps each group's subtotal from carrying over from an earlier
                    // item of the same category.
                    hBPrice = 0;
                    jXPrice = 0;
                    jXPrice1 = 0;
                    if (f.DicData["PDLB"].ToString() == "1")//人工
                    {
                        // The parent row shows the item's own Hj in the seventh column. That value
                        // is displayed only: the subtotal and the grand total are built from the
                        // children's Hj instead.
                        writer.AddTableCell(table, f.DicData["Bianhao"], 1, 1, 1, 5, content_font);
                        writer.AddTextCell(table, f.Mc, 1, 1, 0, 5, content_font);
                       
                        writer.AddTableCell(table, "", 1, 1, 1, 5, content_font);

                        writer.AddTableCell(table, "", 1, 1, 1, 5, content_font);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, content_font);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, content_font);
                        writer.AddTableCell(table, f.Hj.ToString(), 1, 1, 2, 5, content_font);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, content_font);
                       
                        // Each child row carries code, name, unit, quantity, a blank, unit price
                        // and amount, then a blank, for eight cells. A group with no children
                        // still gets its subtotal row, showing zero.
                        foreach (var q in f.Children)
                        {
                            writer.AddTableCell(table, q.DicData["Bianhao"], 1, 1, 1, 5, content_font);
                            writer.AddTextCell(table, q.Mc, 1, 1, 0, 5, content_font);
                            writer.AddTextCell(table, q.Dw, 1, 1, 1, 5, content_font);
                            writer.AddTableCell(table, q.Sl.ToString(), 1, 1, 2, 5, content_font);
                            hBPrice = hBPrice + q.Hj;
                            writer.AddTableCell(table, "", 1, 1, 1, 5, content_font);
                            writer.AddTableCell(table, q.Dj.ToString(), 1, 1, 2, 5, content_font);
                            writer.AddTableCell(table, q.Hj.ToString(), 1, 1, 2, 5, content_font);
                            writer.AddTableCell(table, "", 1, 1, 1, 5, content_font);

                        }
                        writer.AddTableCell(table, "工日小计", 1, 6, 1, 5, content_font);
                        // The unrounded subtotal goes into the grand total. For example, child
                        // amounts of 12.345 and 7.5 add 19.845, while the row below shows 19.845
                        // passed through MathRound to two places. The rounded subtotals can
                        // therefore differ from the rounded total at the end.
                        indexsjPrice = indexsjPrice + hBPrice;
                        writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(hBPrice,2).ToString(), 1, 1, 2, 5, content_font);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, content_font);

                    }
                    else if (f.DicData["PDLB"].ToString() == "2")//材
                    {
                        // The material branch repeats the labour layout exactly and differs only
                        // in its accumulator (jXPrice) and its subtotal label.
                        writer.AddTableCell(table, f.DicData["Bianhao"], 1, 1, 1, 5, content_font);
                        writer.AddTextCell(table, f.Mc, 1, 1, 0, 5, content_font);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, content_font);

                        writer.AddTableCell(table, "", 1, 1, 1, 5, content_font);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, content_font);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, content_font);
                        writer.AddTableCell(table, f.Hj.ToString(), 1, 1, 2, 5, content_font);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, content_font);



                        foreach (var q in f.Children)
                        {
                            writer.AddTableCell(table, q.DicData["Bianhao"], 1, 1, 1, 5, content_font);
                            writer.AddTextCell(table, q.Mc, 1, 1, 0, 5, content_font);
                            writer.AddTextCell(table, q.Dw, 1, 1, 1, 5, content_font);
                            writer.AddTableCell(table, q.Sl.ToString(), 1, 1, 2, 5, content_font);
                            jXPrice = jXPrice + q.Hj;
                            writer.AddTableCell(table, "", 1, 1, 1, 5, content_font);
                            writer.AddTableCell(table, q.Dj.ToString(), 1, 1, 2, 5, content_font);
                            writer.AddTableCell(table, q.Hj.ToString(), 1, 1, 2, 5, content_font);
                            writer.AddTableCell(table, "", 1, 1, 1, 5, content_font);

                        }
                        writer.AddTableCell(table, "材料小计", 1, 6, 1, 5, content_font);
                        indexsjPrice = indexsjPrice + jXPrice;
                        writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(jXPrice, 2).ToString(), 1, 1, 2, 5, content_font);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, content_font);
                        
                    }
                    else if (f.DicData["PDLB"].ToString() == "3")//机械
                    {
                        // The machinery branch has the same layout again, summing into jXPrice1
                        // and labelled "台班小计".
                        writer.AddTableCell(table, f.DicData["Bianhao"], 1, 1, 1, 5, content_font);
                        writer.AddTextCell(table, f.Mc, 1, 1, 0, 5, content_font);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, content_font);

                        writer.AddTableCell(table, "", 1, 1, 1, 5, content_font);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, content_font);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, content_font);
                        writer.AddTableCell(table, f.Hj.ToString(), 1, 1, 2, 5, content_font);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, content_font);

                        foreach (var q in f.Children)
                        {
                            writer.AddTableCell(table, q.DicData["Bianhao"], 1, 1, 1, 5, content_font);
                            writer.AddTextCell(table, q.Mc, 1, 1, 0, 5, content_font);
                            writer.AddTextCell(table, q.Dw, 1, 1, 1, 5, content_font);
                            writer.AddTableCell(table, q.Sl.ToString(), 1, 1, 2, 5, content_font);
                            jXPrice1 = jXPrice1 + q.Hj;
                            writer.AddTableCell(table, "", 1, 1, 1, 5, content_font);
                            writer.AddTableCell(table, q.Dj.ToString(), 1, 1, 2, 5, content_font);
                            writer.AddTableCell(table, q.Hj.ToString(), 1, 1, 2, 5, content_font);
                            writer.AddTableCell(table, "", 1, 1, 1, 5, content_font);

                        }
                        writer.AddTableCell(table, "台班小计", 1, 6, 1, 5, content_font);
                        indexsjPrice = indexsjPrice + jXPrice1;
                        writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(jXPrice1, 2).ToString(), 1, 1, 2, 5, content_font);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, content_font);
                        
                    }
                    else if (f.DicData["PDLB"].ToString() == "16")//施工程部分
                    {
                        // A code-16 item is a single row: code and name joined in a 6-column span,
                        // then its amount and a blank. Its children are not listed.
                        writer.AddTextCell(table, f.DicData["Bianhao"] + "  " + f.DicData["Mc"], 1, 6, 0, 5, content_font);
                        // Unlike codes 1 to 3, this adds the item's own Hj directly to the grand
                        // total.
                        indexsjPrice = indexsjPrice + f.Hj;
                        writer.AddTableCell(table, f.Hj.ToString(), 1, 1, 2, 5, content_font);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, content_font);
                    }

                }
            


            // indexsjPrice is accumulated whether or not this flag is set; the flag only decides
            // if the total row is emitted, in its own font.
            if (reportEntry.ReportTableSum.IsPrint)
            {
                iTextSharp.text.Font font_sum = writer.CreateFont(reportEntry.ReportTableSum.Font, reportEntry.ReportTableSum.FontSize, reportEntry.ReportTableSum.FontStyle, reportEntry.ReportTableSum.FontColor);
                writer.AddTableCell(table, "合     计", 1, 6, 1, 5, font_sum);
                // The grand total is rounded once, here, from the unrounded running sum.
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(indexsjPrice, 2).ToString(), 1, 1, 2, 5, font_sum);

                writer.AddTableCell(table, "", 1, 1, 1, 5, font_sum);

            }
            
            // The table is attached only after every row, including the optional sum row, has been
            // added to it.
            writer.AddElementToSection(table, sSection1);
            // The page break is added to the section after the table, so whatever follows starts
            // on a fresh page.
            sSection1.NewPage();
           
        }
    }
}
