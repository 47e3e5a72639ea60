/*
 * Renders three table pages of a PDF report from one Dwgc. Each method creates a section under
 * chap, writes a centered title and a project-name line, then builds a PdfPTable by walking the
 * Children of each gc.ListJjcx entry. Under each child it prints numbered rows for the gc.ListQtxm
 * entries attached to that child whose Xmlb is in the method's accepted set. Fonts come from the
 * Report settings, and amounts are formatted by WriteCommon.ConvertToJe. A total row is added only
 * when ReportTableSum.IsPrint is set, and the table is placed in the section only after all its
 * rows exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    internal partial class WriteReport
    {
        #region 其他项目
        
        /// <summary>
        /// 其他项目 
        /// </summary>
        /// <param name="pdfCommon">PDF操作公用类</param>
        public static void WriteQtxm_GX(Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            // Everything below, including the title, the project line and the table, goes into
            // this section rather than directly into chap.
            Section mychapter1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph p = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p.Alignment= Element.ALIGN_CENTER;
            mychapter1.Add(p);

            Font fonthead = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font font = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // The project-name line uses a fixed 9-point 宋体 black font instead of the Report
            // settings, so changing report styles does not restyle it.
            Phrase tit = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            Chunk tit2 = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            tit.Add(tit2);
            mychapter1.Add(tit);
            
            // These are relative widths for number, name, amount and remark; they sum to 9, so the
            // name column gets 4/9 of the table width. PdfPTable fills cells row by row, so every
            // row below must add exactly four cells or later cells shift into the wrong columns.
            float[] FloArr = { (float)1, (float)4, (float)2, (float)2 }; 
            PdfPTable pdfPTable = pdfCommon.CreatePDFTable(FloArr);
            pdfPTable.HeaderRows = 1;  //重复第1行
            pdfCommon.AddToCell(pdfPTable, "序号", 1, 1, 1,5, fonthead);
            pdfCommon.AddToCell(pdfPTable, "项目名称", 1, 1, 1, 5, fonthead);
            pdfCommon.AddToCell(pdfPTable, "金额(元)", 1, 1, 1, 5, fonthead);
            pdfCommon.AddToCell(pdfPTable, "备注", 1, 1, 1, 5, fonthead);

            // This is one running total across all children; it is not reset per child.
            decimal sum = 0;
            foreach (QingBiaoData qfch in gc.ListJjcx)
            {
                // Only the children of each ListJjcx entry are printed, and the top-level entries
                // themselves add no row. Each child gets a heading row with its Fymc in the name
                // column, even when no ListQtxm entry matches it.
                foreach (QingBiaoData subqfch in qfch.Children)
                {
                    pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, font);
                    pdfCommon.AddToCell(pdfPTable, subqfch.DicData["Fymc"], 1, 1, align:0, font:font);
                    pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, font);
                    pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, font);

                    // Numbering restarts at 1 for each child and advances only on printed rows.
                    // For example, matching items of types 1, 3 and 4 are numbered 1 and 2,
                    // because the type 3 item is skipped.
                    int index = 1;
                    List<QingBiaoData> chifts = gc.ListQtxm;
                    // The whole ListQtxm is rescanned for each child, keeping entries whose QfID
                    // equals the child's Fydm.
                    foreach (QingBiaoData item in chifts.Where(o => o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        string[] tb = { "1", "4", "5", "7", "9" };
                        // Array.IndexOf matches by string equality, so a null Xmlb, or any value
                        // outside the five listed (such as "2"), is left out of this table.
                        if (System.Array.IndexOf(tb, item.Xmlb) >= 0)
                        {
                            // Type 4 items are listed but not added to the total. With items of
                            // 100.50 (type 1), 20 (type 4) and 30.25 (type 5), the printed total
                            // is 130.75.
                            if (item.Xmlb != "4")
                            {
                                sum += item.Hj;
                            }
                            pdfCommon.AddToCell(pdfPTable, (index++).ToString(), 1, 1, 1, 5, font);
                            pdfCommon.AddToCell(pdfPTable, item.Mc, 1, 1, align: 0, font: font, del: "");
                            pdfCommon.AddToCell(pdfPTable, (WriteCommon.ConvertToJe(item.Hj.ToString())), 1, 1, 2, 5, font);
                            pdfCommon.AddToCell(pdfPTable, item.DicData["Bz"], 1, 1, align: 0, font: font);
                        }
                    }
                }
            }

            //汇总
            if (report.ReportTableSum.IsPrint)
            {
                // The total row fills the four columns as blank, 合计, the sum rounded to two places
                // by WriteCommon.MathRound and then formatted, and blank. When IsPrint is false,
                // the sum is still accumulated but never shown.
                Font fonthj = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, 2, 5, fonthj);
                pdfCommon.AddToCell(pdfPTable, "合计", 1, 1, 1, 5, fonthj);
                pdfCommon.AddToCell(pdfPTable, (WriteCommon.ConvertToJe(WriteCommon.MathRound(sum,2).ToString())), 1, 1, 2, 5, fonthj);
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, 2, 5, fonthj);
            }

            // The table is attached only after all its rows have been added. Section.NewPage then
            // puts a page break after it, so whatever follows in the chapter starts on a new page.
            pdfCommon.AddInSection(pdfPTable, mychapter1);
            mychapter1.NewPage();
        }

        /// <summary>
        /// Prints the same rows as WriteQtxm_GX, items of type 1, 4, 5, 7 and 9 under each child of
        /// gc.ListJjcx, but keeps no running total, so the optional total row carries only the 合计
        /// label and empty cells.
        /// </summary>
        public static void WriteQtxm_GX_ZB(Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section mychapter1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph p = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p.Alignment = Element.ALIGN_CENTER;
            mychapter1.Add(p);

            Font fonthead = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font font = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase tit = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            Chunk tit2 = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            tit.Add(tit2);
            mychapter1.Add(tit);
            
            // This uses the same 1:4:2:2 layout as WriteQtxm_GX, so each row below again needs
            // exactly four cells.
            float[] FloArr = { (float)1, (float)4, (float)2, (float)2 }; 
            PdfPTable pdfPTable = pdfCommon.CreatePDFTable(FloArr);
            pdfPTable.HeaderRows = 1;  //重复第1行
            pdfCommon.AddToCell(pdfPTable, "序号", 1, 1, 1, 5, fonthead);
            pdfCommon.AddToCell(pdfPTable, "项目名称", 1, 1, 1, 5, fonthead);
            pdfCommon.AddToCell(pdfPTable, "金额(元)", 1, 1, 1, 5, fonthead);
            pdfCommon.AddToCell(pdfPTable, "备注", 1, 1, 1, 5, fonthead);

            foreach (QingBiaoData qfch in gc.ListJjcx)
            {
                foreach (QingBiaoData subqfch in qfch.Children)
                {
                    pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, font);
                    pdfCommon.AddToCell(pdfPTable, subqfch.DicData["Fymc"], 1, 1, align: 0, font: font);
                    pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, font);
                    pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, font);

                    // Numbering restarts for each child and counts only the rows that pass the
                    // type filter below.
                    int index = 1;
                    List<QingBiaoData> chifts = gc.ListQtxm;
                    foreach (QingBiaoData item in chifts.Where(o => o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        string[] tb = { "1", "4", "5", "7", "9" };
                        if (System.Array.IndexOf(tb, item.Xmlb) >= 0)
                        {
                            pdfCommon.AddToCell(pdfPTable, (index++).ToString(), 1, 1, 1, 5, font);
                            pdfCommon.AddToCell(pdfPTable, item.Mc, 1, 1, align: 0, font: font, del: "");
                            pdfCommon.AddToCell(pdfPTable, (WriteCommon.ConvertToJe(item.Hj.ToString())), 1, 1, 2, 5, font);
                            pdfCommon.AddToCell(pdfPTable, item.DicData["Bz"], 1, 1, align: 0, font: font);
                        }
                    }
                }
            }
            //汇总
            if (report.ReportTableSum.IsPrint)
            {
                Font fonthj = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // Only three cells are added here against four columns. The 合计 cell passes 2 in
                // the position where every other cell in these tables passes 1.
                pdfCommon.AddToCell(pdfPTable, "合计", 1, 2, 1, 5, fonthj);
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, 2, 5, fonthj);
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, 2, 5, fonthj);
            }

            pdfCommon.AddInSection(pdfPTable, mychapter1);
            mychapter1.NewPage();
        }


        /// <summary>
        /// Lists items of type "2" under each child of gc.ListJjcx in a five-column table that adds
        /// the item's unit (Dw) between the name and the amount.
        /// </summary>
        public static void WriteZlje_GX(Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section mychapter1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph p = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p.Alignment = Element.ALIGN_CENTER;
            mychapter1.Add(p);

            Font fonthead = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font font = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase tit = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            Chunk tit2 = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            tit.Add(tit2);
            mychapter1.Add(tit);

            // These widths sum to 11, so the name column gets 4/11 of the table width. Every row
            // below adds five cells to match the five headers.
            float[] FloArr = { (float)1, (float)4, (float)2, (float)2, (float)2 };
            PdfPTable pdfPTable = pdfCommon.CreatePDFTable(FloArr);
            pdfPTable.HeaderRows = 1;  //重复第1行
            pdfCommon.AddToCell(pdfPTable, "序号", 1, 1, 1, 5, fonthead);
            pdfCommon.AddToCell(pdfPTable, "项目名称", 1, 1, 1, 5, fonthead);
            pdfCommon.AddToCell(pdfPTable, "计量单位", 1, 1, 1, 5, fonthead);
            pdfCommon.AddToCell(pdfPTable, "暂定金额(元)", 1, 1, 1, 5, fonthead);
            pdfCommon.AddToCell(pdfPTable, "备注", 1, 1, 1, 5, fonthead);

            decimal sum = 0;
            foreach (QingBiaoData qfch in gc.ListJjcx)
            {
                foreach (QingBiaoData subqfch in qfch.Children)
                {
                    // The heading row for each child needs five cells here, one more than in the
                    // four-column tables above.
                    pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, font);
                    pdfCommon.AddToCell(pdfPTable, subqfch.DicData["Fymc"], 1, 1, align: 0, font: font);
                    pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, font);
                    pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, font);
                    pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, font);

                    int index = 1;
                    List<QingBiaoData> chifts = gc.ListQtxm;
                    foreach (QingBiaoData item in chifts.Where(o => o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        // Only type "2" items are printed, numbered from 1 within each child. Any
                        // other Xmlb, including null, gets no row.
                        string[] tb = { "2" };
                        if (System.Array.IndexOf(tb, item.Xmlb) >= 0)
                        {
                            pdfCommon.AddToCell(pdfPTable, (index++).ToString(), 1, 1, 1, 5, font);
                            pdfCommon.AddToCell(pdfPTable, item.Mc, 1, 1, align: 0, font: font, del: "");
                            pdfCommon.AddToCell(pdfPTable, item.Dw, 1, 1, align: 0, font: font, del: "");
                            pdfCommon.AddToCell(pdfPTable, (WriteCommon.ConvertToJe(item.Hj.ToString())), 1, 1, 2, 5, font);
                            pdfCommon.AddToCell(pdfPTable, item.DicData["Bz"], 1, 1, align: 0, font: font);
                        }
                        if (item.Xmlb == "1")
                        {
                            sum += item.Hj;
                        }
                    }
                }
            }
            //汇总
            if (report.ReportTableSum.IsPrint)
            {
                Font fonthj = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // Like the other rows, the total row supplies five cells: blank, 合计, blank unit,
                // the amount, and blank remark.
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, 2, 5, fonthj);
                pdfCommon.AddToCell(pdfPTable, "合计", 1, 1, 1, 5, fonthj);
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, 2, 5, fonthj);
                // The sum is rounded to two places by WriteCommon.MathRound and formatted before
                // going under 暂定金额, the fourth column.
                pdfCommon.AddToCell(pdfPTable, (WriteCommon.ConvertToJe(WriteCommon.MathRound(sum, 2).ToString())), 1, 1, 2, 5, fonthj);
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, 2, 5, fonthj);
            }

            // The table joins the section only once all rows exist, and the trailing NewPage puts
            // a page break after it.
            pdfCommon.AddInSection(pdfPTable, mychapter1);
            mychapter1.NewPage();
        }
        #endregion 
    }
}
