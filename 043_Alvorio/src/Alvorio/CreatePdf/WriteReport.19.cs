/*
 * Renders Guangxi-format report pages into a PDF through a shared PdfCommon helper: two fee tables
 * for one unit project (gc), and a cover and title page for a whole project (xm). Each fee-table
 * method asks for a new portrait page, builds a section under the given chapter with a title, a
 * project-name line and a five-column table, then walks every child of gc.ListJjcx and prints the
 * matching gc.ListDwhz rows that the Qdgf setting allows, summing some amounts into an optional
 * total row. The two cover-style methods instead add a chapter and draw text at fixed coordinates
 * on the writer's DirectContent between BeginText and EndText. On those pages the lower blocks
 * move down by xshift whenever the project name wraps onto extra lines.
 */
#region
using System;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace;
using DataBaseInterFace.Model;
#endregion

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// 广西预算编制依据扉页(工建取费表)
        /// </summary>
        /// <param name="gc">单位工程</param>
        /// <param name="chap">章节对象</param>
        /// <param name="report">报表设置</param>
        /// <param name="pdfCommon"></param>
        public static void WriteGfsj_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // The page is requested before the section is created, so the title, name line and
            // table all start on a fresh portrait page; the section is built from
            // report.ReportChapter, level 1 and chap, and collects everything this method adds.
            pdfCommon.NewPage(PageSet.Portrait);
            Section sectionBDTable = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph pTitleBD = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pTitleBD.Alignment = Element.ALIGN_CENTER;//居中
            sectionBDTable.Add(pTitleBD);

            // The header font is used only for the five column titles; the content font is used
            // for every group row and detail row, and the total row gets its own font further
            // down.
            Font boldfont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contentfont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // The Qdgf value picks one of two category whitelists and numbering schemes below; for
            // any other value no detail rows are printed, so the table holds only unnumbered group
            // rows and the total stays 0.
            string sFeiLv = gc.DicData["Qdgf"];

            // The project-name line uses a fixed 9-point font from literal arguments, not the
            // report settings, so changing the report fonts does not affect it.
            iTextSharp.text.Phrase phrase = new iTextSharp.text.Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            iTextSharp.text.Chunk bkgc = new iTextSharp.text.Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            phrase.Add(bkgc);
            sectionBDTable.Add(phrase);

            // Five widths, one for each header cell below; every row this method adds has exactly
            // five AddToCell calls, which keeps the columns aligned.
            float[] gfsjWidth_Gx = { 1, 4, 3, 2, 2 };
            PdfPTable pdfPTable = pdfCommon.CreatePDFTable(gfsjWidth_Gx);

            pdfCommon.AddToCell(pdfPTable, "序号", 1, 1, Element.ALIGN_CENTER, 5, boldfont);
            pdfCommon.AddToCell(pdfPTable, "项目名称", 1, 1, Element.ALIGN_CENTER, 5, boldfont);
            pdfCommon.AddToCell(pdfPTable, "计算基础", 1, 1, Element.ALIGN_CENTER, 5, boldfont);
            pdfCommon.AddToCell(pdfPTable, "计算费率(%)", 1, 1, Element.ALIGN_CENTER, 5, boldfont);
            pdfCommon.AddToCell(pdfPTable, "金额（元）", 1, 1, Element.ALIGN_CENTER, 5, boldfont);
            // Three serial counters that are shared across all groups and never reset: A numbers
            // "1.n" rows, B numbers "1.1.n" rows and C numbers "2.n" rows, so a second group's
            // first "24" row shows "1.2" if the first group already used "1.1"; zdzj sums Hj only
            // for rows given the plain serials "1" or "2".
            int xioahaoA = 1;
            int xioahaoB = 1;
            int xioahaoC = 1;
            decimal zdzj = 0;

            // For each child q of each ListJjcx item, one unnumbered group row shows its Fymc,
            // followed by every ListDwhz row whose QfID equals q's Fydm; ListDwhz is scanned in
            // full for each child, so detail rows keep ListDwhz order and the work grows with
            // children times ListDwhz rows.
            foreach (QingBiaoData xmmc in gc.ListJjcx)
            {
                foreach (QingBiaoData q in xmmc.Children)
                {
                    pdfCommon.AddToCell(pdfPTable, "", 1, 1, Element.ALIGN_CENTER, 5, contentfont);
                    pdfCommon.AddToCell(pdfPTable, q.DicData["Fymc"], 1, 1, Element.ALIGN_LEFT, 5, contentfont);
                    pdfCommon.AddToCell(pdfPTable, "", 1, 1, Element.ALIGN_CENTER, 5, contentfont);
                    pdfCommon.AddToCell(pdfPTable, "", 1, 1, Element.ALIGN_CENTER, 5, contentfont);
                    pdfCommon.AddToCell(pdfPTable, "", 1, 1, Element.ALIGN_CENTER, 5, contentfont);
                    foreach (QingBiaoData data_jjcx in gc.ListDwhz)
                    {
                        // Ordinary string equality, so the link between a detail row and its group
                        // is exact and case-sensitive.
                        if (data_jjcx.DicData["QfID"] == q.DicData["Fydm"])
                        {
                            if (sFeiLv == "2016一般")
                            {
                                // Only rows whose Fylb is in this general-mode whitelist are
                                // printed; rows in other categories are left out of both the table
                                // and the total.
                                string[] lbID = { "8", "25", "26", "27", "24", "10", "13", "11", "12", "15" };
                                string fyje_jgf = "";
                                if (Array.IndexOf(lbID, data_jjcx.DicData["Fylb"]) >= 0)
                                {
                                    if (!(data_jjcx.DicData["Fylb"] == "0" && (data_jjcx.DicData["Mc"].Contains("总造价") || data_jjcx.DicData["Mc"].Contains("报价"))))
                                    {
                                        // Category "8" gets serial "1" and "15" gets serial "2";
                                        // every other whitelisted category leaves this empty and
                                        // is numbered from a counter below instead.
                                        switch (data_jjcx.DicData["Fylb"])
                                        {
                                            case "8":
                                                fyje_jgf = "1";
                                                break;
                                            case "15":
                                                fyje_jgf = "2";
                                                break;
                                        }

                                        // Worked total: a "8" row with Hj 1000.00 and a "15" row
                                        // with Hj 35.50 give zdzj 1035.50; rows in 24, 12 and 13
                                        // are numbered 1.1, 1.2 and so on, and 25, 26, 27, 10 and
                                        // 11 are numbered 1.1.1, 1.1.2 and so on, and none of
                                        // these add to zdzj.
                                        if (data_jjcx.Fylb == "8" || data_jjcx.Fylb == "15")
                                        {
                                            pdfCommon.AddToCell(pdfPTable, fyje_jgf, 1, 1, Element.ALIGN_CENTER, 5, contentfont);
                                            zdzj = zdzj + data_jjcx.Hj;
                                        }
                                        else if (data_jjcx.Fylb == "24" || data_jjcx.Fylb == "12" || data_jjcx.Fylb == "13")
                                        {
                                            pdfCommon.AddToCell(pdfPTable, "1." + (xioahaoA++).ToString(), 1, 1, Element.ALIGN_CENTER, 5, contentfont);
                                        }
                                        else
                                        {
                                            pdfCommon.AddToCell(pdfPTable, "1.1." + (xioahaoB++).ToString(), 1, 1, Element.ALIGN_CENTER, 5, contentfont);
                                        }
                                        // The remaining four cells of the detail row: name, the
                                        // Jsjc text as stored, the rate formatted by ConvertToFl
                                        // and the amount formatted by ConvertToJe, with numbers
                                        // right-aligned.
                                        pdfCommon.AddToCell(pdfPTable, data_jjcx.Mc, 1, 1, Element.ALIGN_LEFT, 5, contentfont, "");
                                        pdfCommon.AddToCell(pdfPTable, data_jjcx.DicData["Jsjc"], 1, 1, Element.ALIGN_LEFT, 5, contentfont);
                                        pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToFl(data_jjcx.Fl.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, contentfont);
                                        pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(data_jjcx.Hj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, contentfont);
                                    }
                                }
                            }
                            else if (sFeiLv == "2016简易")
                            {
                                // The simplified-mode whitelist adds 14 and 16 to 19; here "14"
                                // takes serial "2" and 15 to 19 become its "2.n" rows.
                                string[] lbID = { "8", "25", "26", "27", "24", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19" };

                                string fyje_jgf = "";
                                if (Array.IndexOf(lbID, data_jjcx.DicData["Fylb"]) >= 0)
                                {
                                    if (!(data_jjcx.DicData["Fylb"] == "0" && (data_jjcx.DicData["Mc"].Contains("总造价") || data_jjcx.DicData["Mc"].Contains("报价"))))
                                    {
                                        switch (data_jjcx.DicData["Fylb"])
                                        {
                                            case "8":
                                                fyje_jgf = "1";
                                                break;
                                            case "14":
                                                fyje_jgf = "2";
                                                break;
                                        }

                                        // Trace for simplified mode, rows in order with Fylb 8,
                                        // 24, 11, 14, 15, 16: serials 1, 1.1, 1.1.1, 2, 2.1, 2.2,
                                        // and zdzj gets the Hj of the "8" and "14" rows only.
                                        if (data_jjcx.Fylb == "8" || data_jjcx.Fylb == "14")
                                        {
                                            pdfCommon.AddToCell(pdfPTable, fyje_jgf, 1, 1, Element.ALIGN_CENTER, 5, contentfont);
                                            zdzj = zdzj + data_jjcx.Hj;
                                        }
                                        else if (data_jjcx.Fylb == "24" || data_jjcx.Fylb == "12" || data_jjcx.Fylb == "13")
                                        {
                                            pdfCommon.AddToCell(pdfPTable, "1." + (xioahaoA++).ToString(), 1, 1, Element.ALIGN_CENTER, 5, contentfont);
                                        }
                                        else if (data_jjcx.Fylb == "15" || data_jjcx.Fylb == "16" || data_jjcx.Fylb == "17" || data_jjcx.Fylb == "18" || data_jjcx.Fylb == "19")
                                        {
                                            pdfCommon.AddToCell(pdfPTable, "2." + (xioahaoC++).ToString(), 1, 1, Element.ALIGN_CENTER, 5, contentfont);
                                        }
                                        else
                                        {
                                            pdfCommon.AddToCell(pdfPTable, "1.1." + (xioahaoB++).ToString(), 1, 1, Element.ALIGN_CENTER, 5, contentfont);
                                        }
                                        pdfCommon.AddToCell(pdfPTable, data_jjcx.Mc, 1, 1, Element.ALIGN_LEFT, 5, contentfont, "");
                                        pdfCommon.AddToCell(pdfPTable, data_jjcx.DicData["Jsjc"], 1, 1, Element.ALIGN_LEFT, 5, contentfont);
                                        pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToFl(data_jjcx.Fl.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, contentfont);
                                        pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(data_jjcx.Hj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, contentfont);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The total row is added only when ReportTableSum.IsPrint is set; its four empty cells
            // keep the five-column layout, and zdzj is rounded to 2 decimals by MathRound before
            // ConvertToJe formats it.
            if (report.ReportTableSum.IsPrint)
            {
                Font contentfonttotal = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, Element.ALIGN_RIGHT, 5, contentfonttotal);
                pdfCommon.AddToCell(pdfPTable, "合计", 1, 1, Element.ALIGN_CENTER, 5, contentfonttotal);
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, Element.ALIGN_RIGHT, 5, contentfonttotal);
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, Element.ALIGN_RIGHT, 5, contentfonttotal);
                pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(Convert.ToDecimal(zdzj), 2).ToString()), 1, 1, Element.ALIGN_RIGHT, 5, contentfonttotal);
            }
            // The table is placed into the section only after all rows, including the total, have
            // been added.
            pdfCommon.AddInSection(pdfPTable, sectionBDTable);
            sectionBDTable.NewPage();
        }

        /// <summary>
        /// 广西预算编制依据扉页清单计价工建取费表
        /// </summary>
        /// <param name="gc">单位工程</param>
        /// <param name="chap">章节对象</param>
        /// <param name="report">报表设置</param>
        /// <param name="pdfCommon"></param>
        public static void WriteGfsj_GX_ZB(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Builds the same page, header, grouping, whitelists, numbering and total as
            // WriteGfsj_GX; only the third and fourth cells of each detail row differ.
            pdfCommon.NewPage(PageSet.Portrait);
            Section sectionBDTable = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph pTitleBD = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pTitleBD.Alignment = Element.ALIGN_CENTER;//居中
            sectionBDTable.Add(pTitleBD);

            Font boldfont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contentfont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // As in WriteGfsj_GX, any Qdgf value other than the two handled below leaves only
            // group rows and a zero total.
            string sFeiLv = gc.DicData["Qdgf"];
            iTextSharp.text.Phrase phrase = new iTextSharp.text.Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            iTextSharp.text.Chunk bkgc = new iTextSharp.text.Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            phrase.Add(bkgc);
            sectionBDTable.Add(phrase);

            float[] gfsjWidth_Gx = { 1, 4, 3, 2, 2 };
            PdfPTable pdfPTable = pdfCommon.CreatePDFTable(gfsjWidth_Gx);

            pdfCommon.AddToCell(pdfPTable, "序号", 1, 1, Element.ALIGN_CENTER, 5, boldfont);
            pdfCommon.AddToCell(pdfPTable, "项目名称", 1, 1, Element.ALIGN_CENTER, 5, boldfont);
            pdfCommon.AddToCell(pdfPTable, "计算基础", 1, 1, Element.ALIGN_CENTER, 5, boldfont);
            pdfCommon.AddToCell(pdfPTable, "计算费率(%)", 1, 1, Element.ALIGN_CENTER, 5, boldfont);
            pdfCommon.AddToCell(pdfPTable, "金额（元）", 1, 1, Element.ALIGN_CENTER, 5, boldfont);
            // The counters keep running across all groups and zdzj sums only the rows with serials
            // "1" and "2", the same as in WriteGfsj_GX.
            int xioahaoA = 1;
            int xioahaoB = 1;
            int xioahaoC = 1;
            decimal zdzj = 0;

            foreach (QingBiaoData xmmc in gc.ListJjcx)
            {
                foreach (QingBiaoData q in xmmc.Children)
                {
                    pdfCommon.AddToCell(pdfPTable, "", 1, 1, Element.ALIGN_CENTER, 5, contentfont);
                    pdfCommon.AddToCell(pdfPTable, q.DicData["Fymc"], 1, 1, Element.ALIGN_LEFT, 5, contentfont);
                    pdfCommon.AddToCell(pdfPTable, "", 1, 1, Element.ALIGN_CENTER, 5, contentfont);
                    pdfCommon.AddToCell(pdfPTable, "", 1, 1, Element.ALIGN_CENTER, 5, contentfont);
                    pdfCommon.AddToCell(pdfPTable, "", 1, 1, Element.ALIGN_CENTER, 5, contentfont);
                    // Detail rows come from ListDwhz in list order, matched on QfID equal to the
                    // group's Fydm.
                    foreach (QingBiaoData data_jjcx in gc.ListDwhz)
                    {
                        if (data_jjcx.DicData["QfID"] == q.DicData["Fydm"])
                        {
                            if (sFeiLv == "2016一般")
                            {
                                string[] lbID = { "8", "25", "26", "27", "24", "10", "13", "11", "12", "15" };
                                string fyje_jgf = "";
                                if (Array.IndexOf(lbID, data_jjcx.DicData["Fylb"]) >= 0)
                                {
                                    if (!(data_jjcx.DicData["Fylb"] == "0" && (data_jjcx.DicData["Mc"].Contains("总造价") || data_jjcx.DicData["Mc"].Contains("报价"))))
                                    {
                                        switch (data_jjcx.DicData["Fylb"])
                                        {
                                            case "8":
                                                fyje_jgf = "1";
                                                break;
                                            case "15":
                                                fyje_jgf = "2";
                                                break;
                                        }

                                        // General mode: "8" and "15" rows print "1" and "2" and
                                        // add Hj to zdzj; 24, 12 and 13 take "1.n"; the other
                                        // whitelisted categories take "1.1.n".
                                        if (data_jjcx.Fylb == "8" || data_jjcx.Fylb == "15")
                                        {
                                            pdfCommon.AddToCell(pdfPTable, fyje_jgf, 1, 1, Element.ALIGN_CENTER, 5, contentfont);
                                            zdzj = zdzj + data_jjcx.Hj;
                                        }
                                        else if (data_jjcx.Fylb == "24" || data_jjcx.Fylb == "12" || data_jjcx.Fylb == "13")
                                        {
                                            pdfCommon.AddToCell(pdfPTable, "1." + (xioahaoA++).ToString(), 1, 1, Element.ALIGN_CENTER, 5, contentfont);
                                        }
                                        else
                                        {
                                            pdfCommon.AddToCell(pdfPTable, "1.1." + (xioahaoB++).ToString(), 1, 1, Element.ALIGN_CENTER, 5, contentfont);
                                        }
                                        pdfCommon.AddToCell(pdfPTable, data_jjcx.Mc, 1, 1, Element.ALIGN_LEFT, 5, contentfont, "");
                                        // The third column shows the numeric Js formatted as an
                                        // amount instead of the Jsjc text, and the rate column is
                                        // left blank.
                                        pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(data_jjcx.Js.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, contentfont);
                                        pdfCommon.AddToCell(pdfPTable, "", 1, 1, Element.ALIGN_RIGHT, 5, contentfont);
                                        pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(data_jjcx.Hj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, contentfont);
                                    }
                                }
                            }
                            else if (sFeiLv == "2016简易")
                            {
                                string[] lbID = { "8", "25", "26", "27", "24", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19" };

                                string fyje_jgf = "";
                                if (Array.IndexOf(lbID, data_jjcx.DicData["Fylb"]) >= 0)
                                {
                                    if (!(data_jjcx.DicData["Fylb"] == "0" && (data_jjcx.DicData["Mc"].Contains("总造价") || data_jjcx.DicData["Mc"].Contains("报价"))))
                                    {
                                        switch (data_jjcx.DicData["Fylb"])
                                        {
                                            case "8":
                                                fyje_jgf = "1";
                                                break;
                                            case "14":
                                                fyje_jgf = "2";
                                                break;
                                        }

                                        // Simplified mode: "8" and "14" rows add to zdzj; 15 to 19
                                        // get "2.n"; 24, 12 and 13 get "1.n"; everything else in
                                        // the whitelist gets "1.1.n".
                                        if (data_jjcx.Fylb == "8" || data_jjcx.Fylb == "14")
                                        {
                                            pdfCommon.AddToCell(pdfPTable, fyje_jgf, 1, 1, Element.ALIGN_CENTER, 5, contentfont);
                                            zdzj = zdzj + data_jjcx.Hj;
                                        }
                                        else if (data_jjcx.Fylb == "24" || data_jjcx.Fylb == "12" || data_jjcx.Fylb == "13")
                                        {
                                            pdfCommon.AddToCell(pdfPTable, "1." + (xioahaoA++).ToString(), 1, 1, Element.ALIGN_CENTER, 5, contentfont);
                                        }
                                        else if (data_jjcx.Fylb == "15" || data_jjcx.Fylb == "16" || data_jjcx.Fylb == "17" || data_jjcx.Fylb == "18" || data_jjcx.Fylb == "19")
                                        {
                                            pdfCommon.AddToCell(pdfPTable, "2." + (xioahaoC++).ToString(), 1, 1, Element.ALIGN_CENTER, 5, contentfont);
                                        }
                                        else
                                        {
                                            pdfCommon.AddToCell(pdfPTable, "1.1." + (xioahaoB++).ToString(), 1, 1, Element.ALIGN_CENTER, 5, contentfont);
                                        }
                                        pdfCommon.AddToCell(pdfPTable, data_jjcx.Mc, 1, 1, Element.ALIGN_LEFT, 5, contentfont, "");
                                        // Same cell layout as the general branch: Js as an amount,
                                        // an empty rate cell, then Hj.
                                        pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(data_jjcx.Js.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, contentfont);
                                        pdfCommon.AddToCell(pdfPTable, "", 1, 1, Element.ALIGN_RIGHT, 5, contentfont);
                                        pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(data_jjcx.Hj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, contentfont);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The total row is optional and formatted the same way as in WriteGfsj_GX.
            if (report.ReportTableSum.IsPrint)
            {
                Font contentfonttotal = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, Element.ALIGN_RIGHT, 5, contentfonttotal);
                pdfCommon.AddToCell(pdfPTable, "合计", 1, 1, Element.ALIGN_CENTER, 5, contentfonttotal);
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, Element.ALIGN_RIGHT, 5, contentfonttotal);
                pdfCommon.AddToCell(pdfPTable, "", 1, 1, Element.ALIGN_RIGHT, 5, contentfonttotal);
                pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(Convert.ToDecimal(zdzj), 2).ToString()), 1, 1, Element.ALIGN_RIGHT, 5, contentfonttotal);
            }
            pdfCommon.AddInSection(pdfPTable, sectionBDTable);
            sectionBDTable.NewPage();
        }

        #region 封面

        /// <summary>
        /// 广西造价封面(招标控制价)
        /// </summary>
        /// <param name="xm">项目数据</param>
        /// <param name="report">报表设置</param>
        /// <param name="pdfCommon"></param>
        public static void WriteFm_ZB_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // This page is added to the document as a new chapter rather than a section; all later
            // content is drawn at absolute coordinates, so the layout does not flow.
            pdfCommon.NewPage(PageSet.Portrait);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chap);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            // Text operators on the content byte must sit between BeginText and EndText, and a
            // font must be set before ShowTextAligned is called.
            cb.BeginText();
            //7设置字体大小，需要先设置basefont
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            string sTmpStr = xm.Xmxx.Mc;

            int nCount = 18;
            int xshift = 0;
            // Number of 18-character lines is the ceiling of length over 18: a 40-character name
            // gives 3 lines of 18, 18 and 4; an empty name gives 0 lines, so nothing is drawn and
            // xshift stays 0.
            int nFHcount = sTmpStr.Length % nCount == 0 ? sTmpStr.Length / nCount : sTmpStr.Length / nCount + 1;
            // A rule of 36 underscores is drawn just under every name line; on the last line it
            // gains four leading spaces and a trailing "工程".
            string lineTile = "".PadLeft(nCount * 2, '_');
            for (int i = 0; i < nFHcount; i++)
            {
                string prtstr = "";
                if (i == nFHcount - 1)
                {
                    // The last line takes the remainder, or a full 18 when the length is an exact
                    // multiple: a 36-character name gives Substring(18, 18).
                    prtstr = sTmpStr.Substring(i * nCount, sTmpStr.Length % nCount != 0 ? sTmpStr.Length % nCount : nCount);
                    lineTile = "    " + lineTile + "工程";
                }
                else
                {
                    prtstr = sTmpStr.Substring(i * nCount, nCount);
                    // xshift grows by 30 for every line except the last, so a 40-character name
                    // gives xshift 60 and moves the title from y 580 to 520.
                    xshift += 30;
                }
                // Baselines step down 50 points per line from 762, with the rule 2 points lower at
                // 760, 710 and so on, centred 18 points right of the page centre.
                cb.ShowTextAligned(Element.ALIGN_CENTER, prtstr, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, lineTile, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);

            }

            // The title size comes from the report setting, but its text is drawn with the base
            // font.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);

            cb.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 580 - xshift, 0);


            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);

            //招标单位编制内容
            sTmpStr = xm.Ztbxx.DicData["ZbZbr"];
            // Label and value rows are measured down from the page height and moved down by
            // xshift; each value is drawn 2 points above its label's baseline, starting at x 180
            // over the underscores.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "招  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 450 - xshift, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, sTmpStr, 180, pdfCommon.document.PageSize.Height - 448 - xshift, 0);

            sTmpStr = xm.Ztbxx.DicData["ZbZxr"];
            cb.ShowTextAligned(Element.ALIGN_LEFT, "造价咨询人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 570 - xshift, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, sTmpStr, 180, pdfCommon.document.PageSize.Height - 568 - xshift, 0);

            // An empty date is printed as empty; any other value goes through Convert.ToDateTime,
            // which throws on text it cannot parse, and is then shown as year年month月day日.
            sTmpStr = xm.Ztbxx.DicData["ZbBzTime"];
            if (sTmpStr != "")
            {
                sTmpStr = System.Convert.ToDateTime(sTmpStr).ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(Element.ALIGN_CENTER, sTmpStr, pdfCommon.document.PageSize.Width / 2, pdfCommon.document.PageSize.Height - 690 - xshift, 0);

            // The 10-point stamp notes sit 40 points below each field line, at 490 and 610 below
            // the top plus xshift.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 490 - xshift, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 610 - xshift, 0);
            cb.EndText();

        }

        /// <summary>
        /// 广西造价扉页(招标控制价)
        /// </summary>
        /// <param name="xm">项目数据</param>
        /// <param name="report">报表设置</param>
        /// <param name="pdfCommon"></param>
        public static void WriteFy_ZB_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Draws the same name lines and title as WriteFm_ZB_GX; below them the fields are
            // placed at fixed heights from the page bottom (420, 300, 180, 90), still lowered by
            // xshift.
            pdfCommon.NewPage(PageSet.Portrait);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chap);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();
            //7设置字体大小，需要先设置basefont
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            string sTmpStr = xm.Xmxx.Mc;

            int nCount = 18;
            int xshift = 0;
            // Line count, rule and xshift follow the same rules as the cover: 18 characters per
            // line and 30 points of shift per extra line.
            int nFHcount = sTmpStr.Length % nCount == 0 ? sTmpStr.Length / nCount : sTmpStr.Length / nCount + 1;
            string lineTile = "".PadLeft(nCount * 2, '_');
            int i;
            for (i = 0; i < nFHcount; i++)
            {
                string prtstr = "";
                if (i == nFHcount - 1)
                {
                    prtstr = sTmpStr.Substring(i * nCount, sTmpStr.Length % nCount != 0 ? sTmpStr.Length % nCount : nCount);
                    lineTile = "    " + lineTile + "工程";
                }
                else
                {
                    prtstr = sTmpStr.Substring(i * nCount, nCount);
                    xshift += 30;
                }
                cb.ShowTextAligned(Element.ALIGN_CENTER, prtstr, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, lineTile, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);

            }

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            cb.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 580 - xshift, 0);

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);

            //招标单位编制内容
            sTmpStr = xm.Ztbxx.DicData["ZbZbr"];
            // Each field value of up to 10 characters is drawn 2 points above its label baseline;
            // a longer value is split, with the first 10 characters drawn 22 points above (442
            // against 420) and the rest on the lower line. A 14-character value gives 10
            // characters plus 4, and anything past 20 characters stays on the second line.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 50, 420 - xshift, 0);
            if (sTmpStr.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, sTmpStr, pdfCommon.document.PageSize.Left + 128, 422 - xshift, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, sTmpStr.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 442 - xshift, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, sTmpStr.Substring(10), pdfCommon.document.PageSize.Left + 125, 422 - xshift, 0);
            }
            sTmpStr = xm.Ztbxx.DicData["ZbZxr"];

            // The right-hand column repeats the same split at x offsets near 390 to 398.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "造价咨询人: ____________________", pdfCommon.document.PageSize.Left + 300, 420 - xshift, 0);
            if (sTmpStr.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, sTmpStr, pdfCommon.document.PageSize.Left + 394, 422 - xshift, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, sTmpStr.Substring(0, 10), pdfCommon.document.PageSize.Left + 390, 442 - xshift, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, sTmpStr.Substring(10), pdfCommon.document.PageSize.Left + 390, 422 - xshift, 0);
            }

            // The representative label takes two text lines at 320 and 300, so here a short value
            // sits at 302 and a split value uses 322 and 302.
            sTmpStr = xm.Ztbxx.DicData["ZbZbrDb"];
            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 29, 320 - xshift, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29, 300 - xshift, 0);
            if (sTmpStr.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, sTmpStr, pdfCommon.document.PageSize.Left + 124, 302 - xshift, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, sTmpStr.Substring(0, 10), pdfCommon.document.PageSize.Left + 124, 322 - xshift, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, sTmpStr.Substring(10), pdfCommon.document.PageSize.Left + 124, 302 - xshift, 0);
            }
            sTmpStr = xm.Ztbxx.DicData["ZbZxrDb"];

            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 320 - xshift, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300, 300 - xshift, 0);
            if (sTmpStr.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, sTmpStr, pdfCommon.document.PageSize.Left + 398, 302 - xshift, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, sTmpStr.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 322 - xshift, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, sTmpStr.Substring(10), pdfCommon.document.PageSize.Left + 398, 302 - xshift, 0);
            }

            // The preparer and reviewer fields use the same 10-character split, at 182 and 202.
            sTmpStr = xm.Ztbxx.DicData["Bzr"];
            cb.ShowTextAligned(Element.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50, 180 - xshift, 0);
            if (sTmpStr.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, sTmpStr, pdfCommon.document.PageSize.Left + 130, 182 - xshift, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, sTmpStr.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 202 - xshift, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, sTmpStr.Substring(10), pdfCommon.document.PageSize.Left + 125, 182 - xshift, 0);
            }
            sTmpStr = xm.Ztbxx.DicData["ZbFhr"];

            cb.ShowTextAligned(Element.ALIGN_LEFT, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 320, 180 - xshift, 0);
            if (sTmpStr.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, sTmpStr, pdfCommon.document.PageSize.Left + 398, 182 - xshift, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, sTmpStr.Substring(0, 10), pdfCommon.document.PageSize.Left + 393, 202 - xshift, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, sTmpStr.Substring(10), pdfCommon.document.PageSize.Left + 393, 182 - xshift, 0);
            }

            // Both time fields sit on one row at y 90; the preparation date is formatted the same
            // way as on the cover, and an empty value is drawn as empty.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "编 制 时 间：", pdfCommon.document.PageSize.Left + 42, 90 - xshift, 0);
            //清单编制时间
            sTmpStr = xm.Ztbxx.DicData["ZbBzTime"];
            if (sTmpStr != "")
            {
                DateTime bzTime = Convert.ToDateTime(sTmpStr);
                sTmpStr = bzTime.ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT, sTmpStr, pdfCommon.document.PageSize.Left + 142, 90 - xshift, 0);

            cb.ShowTextAligned(Element.ALIGN_LEFT, "复 核 时 间：", pdfCommon.document.PageSize.Left + 315, 90 - xshift, 0);
            //清单复核时间
            sTmpStr = xm.Ztbxx.DicData["ZbFhTime"];
            if (sTmpStr != "")
            {
                sTmpStr = System.Convert.ToDateTime(sTmpStr).ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT, sTmpStr, pdfCommon.document.PageSize.Left + 415, 90 - xshift, 0);

            // The stamp and signature notes are drawn in 10 point, 10 points below each field line
            // (410, 290 and 170).
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 410 - xshift, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位资质专用章)", pdfCommon.document.PageSize.Left + 440, 410 - xshift, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172, 290 - xshift, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440, 290 - xshift, 0);

            cb.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Left + 138, 170 - xshift, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 170 - xshift, 0);
            // Closes the text block opened by BeginText; every text draw on this page comes before
            // this call.
            cb.EndText();

        }
        #endregion
    }
}
