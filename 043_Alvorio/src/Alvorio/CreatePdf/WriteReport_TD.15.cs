/*
 * Builds two report sections into a PDF with iTextSharp for one unit project gc. The first is a
 * cost table grouped by fee standard; the second is a service-fee table. Both methods follow the
 * same order: start a new page, create a section under chap, add a centered title and a
 * project-name line, and fill a six-column PdfPTable row by row through pdfCommon.AddToCell. When
 * report.ReportTableSum.IsPrint is set they append a total row, and then they add the table to the
 * section and break the page. Fee standards come from the two-level gc.ListJjcx tree, and item
 * rows are picked from gc.ListQtxmEx or gc.ListQtxm by matching their QfID entry against the
 * standard's Fydm.
 */
using System;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;


namespace Alvorio.CreatePdf
{
    class WriteReport_TD
    {
        /// <summary>
        /// For each fee standard, writes a banner row and then three blocks: labor for children
        /// with Fylb "1", materials for "2" and construction machinery for "3". Each block is a
        /// subtotal row followed by its detail rows, and the three printed subtotals accumulate
        /// into dblZjhj for the grand total.
        /// </summary>
        public static void WriteJrg_GX(Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            // The title here uses a fixed 18pt font instead of report.ReportTitle's font settings;
            // Alignment 1 centers it in iTextSharp.
            Paragraph paragraph5 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont("宋体", 18f, 1, Color.BLACK));
            paragraph5.Alignment = 1;
            section.Add(paragraph5);

            Phrase phrase1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9f, 0, Color.BLACK));
            Chunk chunk1 = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9f, 0, Color.BLACK));
            phrase1.Add(chunk1);
            section.Add(phrase1);

            // Six relative widths, one per header column below, so the item name column gets the
            // most room (6 of 15 parts).
            float[] widths = new float[] { 1f, 6f,2f, 2f, 2f, 2f };
            Font font = pdfCommon.SetFont(report.ReportTableHeader.Font,
                report.ReportTableHeader.FontSize,
                report.ReportTableHeader.FontStyle,
                report.ReportTableHeader.FontColor);
            Font _font = pdfCommon.SetFont(report.ReportTableContent.Font,
                report.ReportTableContent.FontSize,
                report.ReportTableContent.FontStyle,
                report.ReportTableContent.FontColor);

            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            // HeaderRows = 1 makes the first row, the six column headings, repeat at the top of
            // each page the table runs onto.
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "编号", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(table, "暂定数量", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(table, "综合单价(元)", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(table, "合价（元)", 1, 1, 1, 5, font);

            // Grand total across every fee standard; only the three per-standard subtotals are
            // added to it, never the detail rows directly.
            decimal dblZjhj = 0;

            // ListJjcx is walked two levels deep, and only the children carry the Fydm and Fymc
            // entries used for the banner and for matching items.
            foreach (var subqfchGroup in gc.ListJjcx)
            {
                //取费标准
                foreach (QingBiaoData subqfch in subqfchGroup.Children)
                {
                    // Banner row: a blank cell, then the label cell, which is passed 5 where
                    // ordinary cells pass 1, so the pair fills the six columns.
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, _font);
                    pdfCommon.AddToCell(table, "取费标准ID：" + subqfch.DicData["Fydm"] + "(" + subqfch.DicData["Fymc"] + ")", 1, 5, 0, 5, _font);
                    decimal RGF_Fy = 0;
                    decimal CLF_Fy = 0;
                    decimal JXF_Fy = 0;

                    // The subtotal row is written before its details, so the matching children's
                    // Hj values are summed in a separate pass first; for example, Hj values 120.50
                    // and 79.25 give a labor subtotal of 199.75. An item matches when its DataType
                    // is QtxmDetail and its QfID entry equals this standard's Fydm.
                    foreach (QingBiaoData subqfbj in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.QtxmDetail && o.DicData["QfID"] == subqfch.DicData["Fydm"]).ToList())
                    {
                        foreach (QingBiaoData subqfbj1 in subqfbj.Children.Where(o => o.Fylb == "1"))
                        {
                            RGF_Fy = RGF_Fy + subqfbj1.Hj;
                        }
                    }

                    pdfCommon.AddToCell(table, "一", 1, 1, 1, 5, _font);
                    pdfCommon.AddToCell(table, "人工", 1, 1, 0, 5, _font);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, _font);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, _font);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, _font);
                    // Subtotal row: block number and heading in the first two cells, three blank
                    // cells, and the amount rounded to 2 places in the last.
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(RGF_Fy, 2).ToString()), 1, 1, 2, 5, _font);
                    // The grand total receives the sum from the first pass over this block.
                    dblZjhj += RGF_Fy;

                    // Second pass over the same matches writes one detail row per child. Quantity
                    // Sl is read from DicData and rounded to 3 places, while unit price Dj and
                    // amount Hj are formatted as stored.
                    foreach (QingBiaoData subqfbj in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.QtxmDetail && o.DicData["QfID"] == subqfch.DicData["Fydm"]).ToList())
                    {
                        foreach (QingBiaoData subqfbj1 in subqfbj.Children.Where(o => o.Fylb == "1"))
                        {
                            decimal Sl = WriteCommon.ConvertToDecimal(subqfbj1.DicData["Sl"]);

                            pdfCommon.AddToCell(table, subqfbj1.Xh, 1, 1, 1, 5, _font);
                            pdfCommon.AddToCell(table, subqfbj1.Mc, 1, 1, 0, 5, _font);
                            pdfCommon.AddToCell(table, subqfbj1.Dw, 1, 1, 1, 5, _font);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Sl, 3).ToString()), 1, 1, 2, 5, _font);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(subqfbj1.Dj.ToString()), 1, 1, 2, 5, _font);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(subqfbj1.Hj.ToString()), 1, 1, 2, 5, _font);
                            RGF_Fy += subqfbj1.Hj;
                        }
                    }


                    // The materials block repeats the labor pattern with Fylb "2": a sum pass, a
                    // subtotal row, then the detail rows.
                    foreach (QingBiaoData subqfbj in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.QtxmDetail && o.DicData["QfID"] == subqfch.DicData["Fydm"]).ToList())
                    {
                        foreach (QingBiaoData subqfbj1 in subqfbj.Children.Where(o => o.Fylb == "2"))
                        {
                            CLF_Fy = CLF_Fy + subqfbj1.Hj;
                        }
                    }


                    pdfCommon.AddToCell(table, "二", 1, 1, 1, 5, _font);
                    pdfCommon.AddToCell(table, "材料", 1, 1, 0, 5, _font);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, _font);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, _font);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, _font);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(CLF_Fy, 2).ToString()), 1, 1, 2, 5, _font);
                    dblZjhj += CLF_Fy;

                    foreach (QingBiaoData subqfbj in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.QtxmDetail && o.DicData["QfID"] == subqfch.DicData["Fydm"]).ToList())
                    {
                        foreach (QingBiaoData subqfbj1 in subqfbj.Children.Where(o => o.Fylb == "2"))
                        {
                            decimal Sl = WriteCommon.ConvertToDecimal(subqfbj1.DicData["Sl"]);
                            pdfCommon.AddToCell(table, subqfbj1.Xh, 1, 1, 1, 5, _font);
                            pdfCommon.AddToCell(table, subqfbj1.Mc, 1, 1, 0, 5, _font);
                            pdfCommon.AddToCell(table, subqfbj1.Dw, 1, 1, 1, 5, _font);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Sl, 3).ToString()), 1, 1, 2, 5, _font);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(subqfbj1.Dj.ToString()), 1, 1, 2, 5, _font);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(subqfbj1.Hj.ToString()), 1, 1, 2, 5, _font);
                            CLF_Fy += subqfbj1.Hj;
                            
                        }
                    }


                    // The machinery block repeats the same pattern with Fylb "3".
                    foreach (QingBiaoData subqfbj in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.QtxmDetail && o.DicData["QfID"] == subqfch.DicData["Fydm"]).ToList())
                    {
                        foreach (QingBiaoData subqfbj1 in subqfbj.Children.Where(o => o.Fylb == "3"))
                        {
                            JXF_Fy += subqfbj1.Hj;
                        }
                    }

                    pdfCommon.AddToCell(table, "三", 1, 1, 1, 5, _font);
                    pdfCommon.AddToCell(table, "施工机械", 1, 1, 0, 5, _font);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, _font);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, _font);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, _font);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(JXF_Fy, 2).ToString()), 1, 1, 2, 5, _font);
                    dblZjhj += JXF_Fy;

                    foreach (QingBiaoData subqfbj in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.QtxmDetail && o.DicData["QfID"] == subqfch.DicData["Fydm"]).ToList())
                    {
                        foreach (QingBiaoData subqfbj1 in subqfbj.Children.Where(o => o.Fylb == "3"))
                        {
                            decimal Sl = WriteCommon.ConvertToDecimal(subqfbj1.DicData["Sl"]);
                            pdfCommon.AddToCell(table, subqfbj1.Xh, 1, 1, 1, 5, _font);
                            pdfCommon.AddToCell(table, subqfbj1.Mc, 1, 1, 0, 5, _font);
                            pdfCommon.AddToCell(table, subqfbj1.Dw, 1, 1, 1, 5, _font);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Sl, 3).ToString()), 1, 1, 2, 5, _font);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(subqfbj1.Dj.ToString()), 1, 1, 2, 5, _font);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(subqfbj1.Hj.ToString()), 1, 1, 2, 5, _font);
                            JXF_Fy += subqfbj1.Hj;
                            
                        }
                    }

                }
            }

            //总计
            if (report.ReportTableSum.IsPrint)
            {
                // Total row: the label cell is passed 5 and followed by the amount cell to fill
                // the six columns. It is printed only when IsPrint is set, while the rows above
                // are written regardless.
                Font _font2 = pdfCommon.SetFont(report.ReportTableSum.Font,
                report.ReportTableSum.FontSize,
                report.ReportTableSum.FontStyle,
                report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "总计", 1, 5, 1, 5, _font2);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dblZjhj, 2).ToString()), 1, 1, 2, 5, _font2);
            }
            // The table is put into the section only after every row has been appended;
            // section.NewPage() then starts a fresh page after it.
            pdfCommon.AddInSection(table, section);
            section.NewPage();


        }
        
        /// <summary>
        /// For each fee standard, writes a banner row and then the ListQtxm items whose QfID
        /// matches the standard's Fydm and whose Xmlb is "8". Each row shows the base Js, the
        /// service content from Bz, the rate and the amount. The 合计 total is summed from items with
        /// Xmlb "7", which are not among the printed rows.
        /// </summary>
        public static void WriteZcbfw_GX(Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            // Unlike WriteJrg_GX, the title font comes from the report.ReportTitle settings.
            Paragraph paragraph1 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font,
                report.ReportTitle.FontSize,
                report.ReportTitle.FontStyle,
                report.ReportTitle.FontColor));
            paragraph1.Alignment = 1;
            section.Add(paragraph1);
            Font _font = pdfCommon.SetFont(report.ReportTableHeader.Font,
                report.ReportTableHeader.FontSize,
                report.ReportTableHeader.FontStyle,
                report.ReportTableHeader.FontColor);

            Font _font1 = pdfCommon.SetFont(report.ReportTableContent.Font,
                report.ReportTableContent.FontSize,
                report.ReportTableContent.FontStyle,
                report.ReportTableContent.FontColor);

            Phrase phrase1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9f, 0, Color.BLACK));
            Chunk chunk1 = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9f, 0, Color.BLACK));
            phrase1.Add(chunk1);
            section.Add(phrase1);

            // Same six-column layout as the cost table, but the name column is narrower (4 parts)
            // to leave room for the base and service columns.
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, _font);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, _font);
            pdfCommon.AddToCell(table, "计算基础", 1, 1, 1, 5, _font);
            pdfCommon.AddToCell(table, "服务内容", 1, 1, 1, 5, _font);
            pdfCommon.AddToCell(table, "费率(%)", 1, 1, 1, 5, _font);
            pdfCommon.AddToCell(table, "金额(元)", 1, 1, 1, 5, _font);
            // Running total for the 合计 row; only items with Xmlb "7" add to it.
            decimal minhj = 0;

            foreach (QingBiaoData subqfch in gc.ListJjcx)
            {
                foreach (QingBiaoData subQfchBj in subqfch.Children)
                {
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, _font1);
                    // Banner row as in WriteJrg_GX: a blank cell, then a label cell passed 5 so
                    // the row spans all six columns.
                    pdfCommon.AddToCell(table, "取费标准ID:" + subQfchBj.DicData["Fydm"] + "(" + subQfchBj.DicData["Fymc"] + ")", 1, 5, 1, 5, _font1);

                    foreach (QingBiaoData subqfchBjQtxm in gc.ListQtxm.Where(o => o.DicData["QfID"] == subQfchBj.DicData["Fydm"]).ToList())
                    {
                        // Only Xmlb values listed in this array produce a row. With the single
                        // entry "8", Array.IndexOf returns 0 for a match and -1 otherwise.
                        string[] xmlblist = { "8" };
                        if (Array.IndexOf(xmlblist, subqfchBjQtxm.Xmlb) >= 0)
                        {
                            pdfCommon.AddToCell(table, subqfchBjQtxm.Xh, 1, 1, 1, 5, _font1);
                            pdfCommon.AddToCell(table, subqfchBjQtxm.Mc, 1, 1, 0, 5, _font1);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(subqfchBjQtxm.Js.ToString()), 1, 1, 2, 5, _font1);
                            pdfCommon.AddToCell(table, subqfchBjQtxm.DicData["Bz"], 1, 1, 0, 5, _font1);
                            // The rate Fl is formatted through ConvertToFl, while the base and the
                            // amount use ConvertToJe.
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(subqfchBjQtxm.Fl.ToString()), 1, 1, 2, 5, _font1);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(subqfchBjQtxm.Hj.ToString()), 1, 1, 2, 5, _font1);
                        }
                        // Checked separately from the row test above, so an item's Hj counts
                        // toward the total whether or not a row was written for it.
                        if (subqfchBjQtxm.Xmlb == "7")
                        {
                            minhj += subqfchBjQtxm.Hj;
                        }
                    }
                }
            }
            //总计
            if (report.ReportTableSum.IsPrint)
            {
                Font _font2 = pdfCommon.SetFont(report.ReportTableSum.Font,
                report.ReportTableSum.FontSize,
                report.ReportTableSum.FontStyle,
                report.ReportTableSum.FontColor);
                // The sum row keeps the six-column layout, with 合计 in the name column, blanks in
                // between, and minhj rounded to 2 places in the amount column.
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, _font2);
                pdfCommon.AddToCell(table, "合计", 1, 1, 1, 5, _font2);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, _font2);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, _font2);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, _font2);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(minhj, 2).ToString()), 1, 1, 2, 5, _font2);
            }
            // As in WriteJrg_GX, the finished table is added to the section before the page break.
            pdfCommon.AddInSection(table, section);
            section.NewPage();
        }
    }
}
