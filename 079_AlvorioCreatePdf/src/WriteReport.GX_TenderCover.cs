/*
 * Builds three pages of a tender report in a PDF with iTextSharp: a fee-and-tax pricing table, a
 * cover page and a signature page. The table method walks each group in gc.ListJjcx and its
 * children. For every child it picks the matching rows from gc.ListDwhz, filters and numbers them
 * by fee-category code (the codes differ between the "2016一般" and "2016简易" modes) and sums the
 * top-level amounts into an optional footer total. The two page methods each start a page and a
 * chapter, then draw text directly on the writer's content layer at fixed coordinates. They wrap
 * long names into fixed-width lines and push later text down by an offset that grows with each
 * extra line. All three methods draw through the document and writer held by pdfCommon, and the
 * page methods keep their drawing between one BeginText and one EndText.
 */
using System;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace;
using System.Linq;
namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        //规费、税金报表
        public static void WriteGfsj_GX_ZB(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            // This mode string picks both the title and the detail branch. Any value other than
            // the two handled strings gets the tax title and only the child heading rows, and the
            // total stays 0.
            string gclb = gc.DicData["Qdgf"];
            Section sect = null;
            Paragraph p = null;
            // Only the "2016一般" mode uses the VAT wording in the section name and the visible
            // title; every other mode uses the generic tax wording.
            if (gclb == "2016一般")
            {
                sect = pdfCommon.CreateSection("规费、增值税项目计价表", 1, chap);
                p = new Paragraph("规费、增值税项目计价表", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            }
            else
            {
                sect = pdfCommon.CreateSection("规费、税金项目计价表", 1, chap);
                p = new Paragraph("规费、税金项目计价表", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));

            }

            p.Alignment = Element.ALIGN_CENTER;
            sect.Add(p);

            // The header and body fonts come from the report's style settings, while the
            // project-name line below uses a fixed 9pt 宋体 font.
            iTextSharp.text.Font thFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font tdFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            Phrase ph = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk ch = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            ph.Add(ch);
            sect.Add(ph);

            // These are relative widths for five columns in the ratio 1:4:3:2:2. Every row below
            // adds exactly five cells in column order, so the cells line up with the header.
            float[] xmzd = { 1f, 4f, 3f, 2f, 2f };//列宽
            PdfPTable pdfTable = pdfCommon.CreatePDFTable(xmzd);
            pdfCommon.AddToCell(pdfTable, "序号", 1, 1, 1, 5, thFont, null);
            pdfCommon.AddToCell(pdfTable, "项目名称", 1, 1, 1, 5, thFont, null);
            pdfCommon.AddToCell(pdfTable, "计算基础", 1, 1, 1, 5, thFont, null);
            pdfCommon.AddToCell(pdfTable, "计算费率(%)", 1, 1, 1, 5, thFont, null);
            pdfCommon.AddToCell(pdfTable, "金额（元）", 1, 1, 1, 5, thFont, null);
            // These are running counters for the "1.n", "2.n" and "1.1.n" sub-numbers. Each one
            // starts at 1 and is reset for every child, so numbering restarts under each child
            // heading.
            int num_2 = 1;
            int num_222 = 1;
            int num_23 = 1;
            decimal total = 0;
            // A group in ListJjcx prints nothing itself; only its Children produce heading rows.
            foreach (QingBiaoData qb in gc.ListJjcx)
            {
                foreach (QingBiaoData zfy in qb.Children)
                {
                    // The child heading row shows the child's Fymc in the second column and leaves
                    // the other four cells empty.
                    pdfCommon.AddToCell(pdfTable, "", 1, 1, 1, 5, tdFont, null);
                    pdfCommon.AddToCell(pdfTable, zfy.DicData["Fymc"], 1, 1, 0, 5, tdFont, null);
                    pdfCommon.AddToCell(pdfTable, "", 1, 1, 1, 5, tdFont, null);
                    pdfCommon.AddToCell(pdfTable, "", 1, 1, 1, 5, tdFont, null);
                    pdfCommon.AddToCell(pdfTable, "", 1, 1, 1, 5, tdFont, null);
                    num_2 = 1;
                    num_222 = 1;
                    num_23 = 1;
                    // The whole summary list is scanned for every child. Rows whose QfID equals
                    // the child's Fydm belong under that child, and they print in list order.
                    foreach (QingBiaoData dwhz in gc.ListDwhz)
                    {
                        if (dwhz.DicData["QfID"] == zfy.DicData["Fydm"])
                        {
                            if (gclb == "2016一般")
                            {
                                #region 2016一般
                                // Whitelisted fee-category codes for the 2016一般 mode. A summary
                                // row with any other code is skipped and adds nothing to the table
                                // or the total.
                                string[] arr = { "8", "24", "25", "26", "27", "10", "11", "12", "13", "15" };

                                string strsubj1 = "";
                                string strsubj2 = "00";
                                if (Array.IndexOf(arr, dwhz.DicData["Fylb"]) >= 0)
                                {
                                    if (!(dwhz.DicData["Fylb"] == "0" && (dwhz.DicData["Mc"].Contains("总造价") || dwhz.DicData["Mc"].Contains("报价"))))
                                    {
                                        switch (dwhz.DicData["Fylb"])
                                        {
                                            case "8":
                                                strsubj1 = "1";
                                                strsubj2 = "";
                                                break;
                                            case "15":
                                                strsubj1 = "2";
                                                break;
                                        }
                                        if (strsubj2 != "")
                                        {
                                            strsubj2 = dwhz.Fl.ToString();
                                        }
                                        // Codes 8 and 15 are the top-level rows, numbered "1" and
                                        // "2" from strsubj1. These are the only rows whose Hj is
                                        // added to the footer total, so sub-rows are not counted
                                        // twice.
                                        if (dwhz.Fylb == "8" || dwhz.Fylb == "15")
                                        {
                                            pdfCommon.AddToCell(pdfTable, strsubj1, 1, 1, 1, 5, tdFont, null);
                                            total += dwhz.Hj;
                                        }
                                        else if (dwhz.Fylb == "24" || dwhz.Fylb == "12" || dwhz.Fylb == "13")
                                        {
                                            // Codes 24, 12 and 13 are numbered "1.1", "1.2" and so
                                            // on in the order they appear. The post-increment
                                            // means the first such row gets 1.
                                            pdfCommon.AddToCell(pdfTable, "1." + num_2++.ToString(), 1, 1, 1, 5, tdFont, null);
                                        }
                                        else
                                        {
                                            // The remaining whitelisted codes (25, 26, 27, 10, 11)
                                            // are numbered "1.1.1", "1.1.2" and so on.
                                            pdfCommon.AddToCell(pdfTable, "1.1." + num_23++.ToString(), 1, 1, 1, 5, tdFont, null);
                                        }




                                        // These are the other four cells of a detail row: the
                                        // name, the base Js and the amount Hj (both formatted by
                                        // ConvertToJe), with the rate column left empty.
                                        pdfCommon.AddToCell(pdfTable, dwhz.Mc, 1, 1, 0, 5, tdFont, "");
                                        pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(dwhz.Js.ToString()), 1, 1, 2, 5, tdFont, null);
                                        pdfCommon.AddToCell(pdfTable, "", 1, 1, 2, 5, tdFont, null);
                                        pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(dwhz.Hj.ToString()), 1, 1, 2, 5, tdFont, null);
                                    }
                                }
                                #endregion
                                #region 2016简易
                            }
                            else if (gclb == "2016简易")
                            {
                                // The 2016简易 list adds codes 14 and 16 to 19. In this mode code 14
                                // instead of 15 acts as the second top-level row.
                                string[] arr = { "8", "24", "25", "26", "27", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19" };
                                string strsubj1 = "";
                                string strsubj2 = "00";
                                if (Array.IndexOf(arr, dwhz.DicData["Fylb"]) >= 0)
                                {
                                    if (!(dwhz.DicData["Fylb"] == "0" && (dwhz.DicData["Mc"].Contains("总造价") || dwhz.DicData["Mc"].Contains("报价"))))
                                    {
                                        switch (dwhz.DicData["Fylb"])
                                        {
                                            case "8":
                                                strsubj1 = "1";
                                                strsubj2 = "";
                                                break;
                                            case "14":
                                                strsubj1 = "2";
                                                break;
                                        }
                                        if (strsubj2 != "")
                                        {
                                            strsubj2 = dwhz.Fl.ToString();
                                        }
                                        // Codes 8 and 14 are the top-level rows here, and only
                                        // their Hj feeds the total.
                                        if (dwhz.Fylb == "8" || dwhz.Fylb == "14")
                                        {
                                            pdfCommon.AddToCell(pdfTable, strsubj1, 1, 1, 1, 5, tdFont, null);
                                            total += dwhz.Hj;
                                        }
                                        else if (dwhz.Fylb == "24" || dwhz.Fylb == "12" || dwhz.Fylb == "13")
                                        {
                                            pdfCommon.AddToCell(pdfTable, "1." + num_2++.ToString(), 1, 1, 1, 5, tdFont, null);
                                        }
                                        else if (dwhz.Fylb == "15" || dwhz.Fylb == "16" || dwhz.Fylb == "17" || dwhz.Fylb == "18" || dwhz.Fylb == "19")
                                        {
                                            // Codes 15 to 19 number under row 2. For example, a
                                            // child whose rows come in code order 8, 24, 25, 14,
                                            // 15, 16 prints 1, 1.1, 1.1.1, 2, 2.1, 2.2.
                                            pdfCommon.AddToCell(pdfTable, "2." + num_222++.ToString(), 1, 1, 1, 5, tdFont, null);
                                        }
                                        else
                                        {
                                            // Codes 25, 26, 27, 10 and 11 fall through to the
                                            // "1.1.n" numbering, the same as in the 一般 branch.
                                            pdfCommon.AddToCell(pdfTable, "1.1." + num_23++.ToString(), 1, 1, 1, 5, tdFont, null);
                                        }




                                        pdfCommon.AddToCell(pdfTable, dwhz.Mc, 1, 1, 0, 5, tdFont, "");
                                        pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(dwhz.Js.ToString()), 1, 1, 2, 5, tdFont, null);
                                        pdfCommon.AddToCell(pdfTable, "", 1, 1, 2, 5, tdFont, null);
                                        pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(dwhz.Hj.ToString()), 1, 1, 2, 5, tdFont, null);
                                    }
                                }
                                #endregion
                            }

                        }
                    }
                }
            }

            //总价
            if (report.ReportTableSum.IsPrint)
            {
                // The footer row appears only when the report asks for it, but total is summed
                // either way. It adds up the top-level rows of every child across all groups and
                // is rounded to 2 decimals before formatting.
                iTextSharp.text.Font tabFoot = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, 2, 5, tabFoot, null);
                pdfCommon.AddToCell(pdfTable, "合计", 1, 1, 1, 5, tabFoot, null);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, 2, 5, tabFoot, null);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, 2, 5, tabFoot, null);
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(total,2) + ""), 1, 1, 2, 5, tabFoot, null);
            }
            // The table goes into the section only after all rows are added, and the section then
            // ends with a page break.
            pdfCommon.AddInSection(pdfTable, sect);
            sect.NewPage();
        }


        /// <summary>
        /// Draws the cover page. The project name is wrapped at 18 characters per line in 23pt with
        /// an underline and a trailing "工程". Below it come the report title, the tenderer and
        /// consultant lines, the compile date and the seal hints, all shifted down by the space the
        /// extra name lines take.
        /// </summary>
        public static void WriteFm_ZB_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            // The chapter is created and added to the document before any direct drawing on the
            // new page.
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chap);

            // DirectContent draws at absolute PDF coordinates measured in points from the
            // bottom-left corner, outside any layout flow. That is why every position below is
            // computed by hand.
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            //画字符串
            string txt = xm.Xmxx.Mc;

            // n is the number of characters per line. num is the line count, the ceiling of Length
            // / n: a 40-character name gives 3 lines (18, 18, 4), and an empty name gives 0 lines,
            // so nothing is drawn and yizhi stays 0.
            int n = 18, yizhi = 0;
            int num = txt.Length % n == 0 ? txt.Length / n : txt.Length / n + 1;
            // The underline is 36 underscores drawn under each line. On the last line it gains
            // four leading spaces and a trailing "工程".
            string tail = "".PadLeft(n * 2, '_');//结尾

            //渲染段落填入对应页面的框内,文字自动保存到文本对象中
            for (int i = 0; i < num; i++)
            {
                string next = "";
                if (i == num - 1)
                {
                    // The last chunk takes the remainder, or a full n when the length is an exact
                    // multiple. For example, 36 characters give two 18-character lines rather than
                    // a zero-length tail.
                    next = txt.Substring(i * n, (txt.Length % n != 0 ? txt.Length % n : n));

                    tail = "    " + tail + "工程";
                }
                else
                {
                    next = txt.Substring(i * n, n);
                    // Every line except the last adds 30 to yizhi. A 40-character name therefore
                    // gives yizhi = 60, and all later text moves down by 60 points.
                    yizhi += 30;
                }
                // Each line sits 50 points below the previous one. The underscores are drawn 2
                // points below the text baseline, so they read as an underline.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, next, pdfCommon.document.PageSize.Width / 2 + 18, 762 - (i * 50), 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, tail, pdfCommon.document.PageSize.Width / 2 + 18, 760 - (i * 50), 0);
            }

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title's height subtracts yizhi so it stays clear of the wrapped name lines.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 580 - yizhi, 0);

            //内容
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            txt = xm.Ztbxx.DicData["ZbZbr"];
            // The label with its blank line is drawn first. The value is then drawn 2 points
            // higher, starting at x=180, so it sits on the blank.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 450 - yizhi, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, txt, 180, pdfCommon.document.PageSize.Height - 448 - yizhi, 0);

            txt = xm.Ztbxx.DicData["ZbZxr"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 570 - yizhi, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, txt, 180, pdfCommon.document.PageSize.Height - 568 - yizhi, 0);

            txt = xm.Ztbxx.DicData["ZbBzTime"];
            // Convert.ToDateTime throws a FormatException for text it cannot parse. An empty value
            // skips the conversion, so no date is shown.
            if (txt != "") txt = Convert.ToDateTime(txt).ToString("yyyy年MM月dd日");
            // The date is centred on the true page middle, without the +18 shift used for the name
            // and title.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, txt, pdfCommon.document.PageSize.Width / 2, pdfCommon.document.PageSize.Height - 690 - yizhi, 0);//计算中间点
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The seal hints sit 40 points below the tenderer and consultant lines, starting 20
            // points left of the page centre.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 490 - yizhi, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 610 - yizhi, 0);

            cb.EndText();

        }
        /// <summary>
        /// Draws the signature page. The project name is wrapped at 25 characters in 18pt, followed
        /// by the title. Two columns of party, representative and reviewer fields each wrap at 15
        /// characters, then come the two dates and the 10pt signing hints.
        /// </summary>
        public static void WriteFy_ZB_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chap);

            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 18);
            //画字符串
            string txt = xm.Xmxx.DicData.ContainsKey("Mc") ? xm.Xmxx.Mc : "";

            // Lines here are 30 points apart, and each line before the last adds 20 to yizhi, so a
            // 60-character name (3 lines) shifts everything below by 40.
            int n = 25, yizhi = 0;
            int num = txt.Length % n == 0 ? txt.Length / n : txt.Length / n + 1;
            string tail = "".PadLeft(n * 2, '_');//结尾

            //渲染段落填入对应页面的框内,文字自动保存到文本对象中
            for (int i = 0; i < num; i++)
            {
                string next = "";
                if (i == num - 1)
                {
                    next = txt.Substring(i * n, (txt.Length % n != 0 ? txt.Length % n : n));

                    tail = "    " + tail + "工程";
                }
                else
                {
                    next = txt.Substring(i * n, n);
                    yizhi += 20;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, next, pdfCommon.document.PageSize.Width / 2 - 15, 762 - (i * 30), 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, tail, pdfCommon.document.PageSize.Width / 2 - 15, 760 - (i * 30), 0);

            }

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 21);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 680 - yizhi, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 12);

            //招标人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: _______________________________", pdfCommon.document.PageSize.Left + 62, pdfCommon.document.PageSize.Height - 320 - yizhi, 0);
            // Each party field falls back to an empty string when its key is absent, so its loop
            // draws nothing and only the blank line remains.
            txt = xm.Ztbxx.DicData.ContainsKey("Zbr") ? xm.Ztbxx.DicData["Zbr"] : "";

            n = 15;
            num = txt.Length % n == 0 ? txt.Length / n : txt.Length / n + 1;
            tail = "".PadLeft(n * 2, '_');//结尾

            //渲染段落填入对应页面的框内,文字自动保存到文本对象中
            for (int i = 0; i < num; i++)
            {
                string next = "";
                if (i == num - 1)
                {
                    next = txt.Substring(i * n, (txt.Length % n != 0 ? txt.Length % n : n));
                }
                else
                {
                    next = txt.Substring(i * n, n);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, next, pdfCommon.document.PageSize.Left + 125, pdfCommon.document.PageSize.Height - 318 + (num - 1) * 20 - (i * 20) - yizhi, 0);
            }

            //咨询人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询人: _______________________________", pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 320 - yizhi, 0);
            txt = xm.Ztbxx.DicData.ContainsKey("Zxr") ? xm.Ztbxx.DicData["Zxr"] : "";

            n = 15;
            num = txt.Length % n == 0 ? txt.Length / n : txt.Length / n + 1;
            tail = "".PadLeft(n * 2, '_');//结尾

            //渲染段落填入对应页面的框内,文字自动保存到文本对象中
            for (int i = 0; i < num; i++)
            {
                string next = "";
                if (i == num - 1)
                {
                    next = txt.Substring(i * n, (txt.Length % n != 0 ? txt.Length % n : n));
                }
                else
                {
                    next = txt.Substring(i * n, n);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, next, pdfCommon.document.PageSize.Left + 390, pdfCommon.document.PageSize.Height - 318 + (num - 1) * 20 - (i * 20) - yizhi, 0);
            }

            //法定代表人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 62, pdfCommon.document.PageSize.Height - 440 - yizhi, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: _____________________________", pdfCommon.document.PageSize.Left + 62, pdfCommon.document.PageSize.Height - 460 - yizhi, 0);
            txt = xm.Ztbxx.DicData.ContainsKey("ZbrDb") ? xm.Ztbxx.DicData["ZbrDb"] : "";
            n = 15;
            num = txt.Length % n == 0 ? txt.Length / n : txt.Length / n + 1;
            tail = "".PadLeft(n * 2, '_');//结尾

            //渲染段落填入对应页面的框内,文字自动保存到文本对象中
            for (int i = 0; i < num; i++)
            {
                string next = "";
                if (i == num - 1)
                {
                    next = txt.Substring(i * n, (txt.Length % n != 0 ? txt.Length % n : n));
                }
                else
                {
                    next = txt.Substring(i * n, n);
                }
                // The value starts at Left+130, 5 points further right than the other left-column
                // values, because of the longer label text.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, next, pdfCommon.document.PageSize.Left + 130, pdfCommon.document.PageSize.Height - 458 + (num - 1) * 20 - (i * 20) - yizhi, 0);
            }




            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 440 - yizhi, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: _______________________________", pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 460 - yizhi, 0);
            txt = xm.Ztbxx.DicData.ContainsKey("ZxrDb") ? xm.Ztbxx.DicData["ZxrDb"] : "";
            n = 15;
            num = txt.Length % n == 0 ? txt.Length / n : txt.Length / n + 1;
            tail = "".PadLeft(n * 2, '_');//结尾

            //渲染段落填入对应页面的框内,文字自动保存到文本对象中
            for (int i = 0; i < num; i++)
            {
                string next = "";
                if (i == num - 1)
                {
                    next = txt.Substring(i * n, (txt.Length % n != 0 ? txt.Length % n : n));
                }
                else
                {
                    next = txt.Substring(i * n, n);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, next, pdfCommon.document.PageSize.Left + 390, pdfCommon.document.PageSize.Height - 458 + (num - 1) * 20 - (i * 20) - yizhi, 0);
            }



            //编制人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 人: _______________________________", pdfCommon.document.PageSize.Left + 62, pdfCommon.document.PageSize.Height - 600 - yizhi, 0);
            // The compiler and reviewer fields use the same upward-growing layout, with a base of
            // Height-598 and the blank line at Height-600.
            txt = xm.Ztbxx.DicData.ContainsKey("Bzr") ? xm.Ztbxx.DicData["Bzr"] : "";
            n = 15;
            num = txt.Length % n == 0 ? txt.Length / n : txt.Length / n + 1;
            tail = "".PadLeft(n * 2, '_');//结尾

            //渲染段落填入对应页面的框内,文字自动保存到文本对象中
            for (int i = 0; i < num; i++)
            {
                string next = "";
                if (i == num - 1)
                {
                    next = txt.Substring(i * n, (txt.Length % n != 0 ? txt.Length % n : n));
                }
                else
                {
                    next = txt.Substring(i * n, n);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, next, pdfCommon.document.PageSize.Left + 125, pdfCommon.document.PageSize.Height - 598 + (num - 1) * 20 - (i * 20) - yizhi, 0);
            }
            //复核人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 人: _______________________________", pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 600 - yizhi, 0);
            txt = xm.Ztbxx.DicData.ContainsKey("Fhr") ? xm.Ztbxx.DicData["Fhr"] : "";
            n = 15;
            num = txt.Length % n == 0 ? txt.Length / n : txt.Length / n + 1;
            tail = "".PadLeft(n * 2, '_');//结尾

            //渲染段落填入对应页面的框内,文字自动保存到文本对象中
            for (int i = 0; i < num; i++)
            {
                string next = "";
                if (i == num - 1)
                {
                    next = txt.Substring(i * n, (txt.Length % n != 0 ? txt.Length % n : n));
                }
                else
                {
                    next = txt.Substring(i * n, n);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, next, pdfCommon.document.PageSize.Left + 390, pdfCommon.document.PageSize.Height - 598 + (num - 1) * 20 - (i * 20) - yizhi, 0);
            }


            //编制时间
            txt = xm.Ztbxx.DicData.ContainsKey("BzTime") ? xm.Ztbxx.DicData["BzTime"] : "";
            // An empty date prints only the label, and the text after it stays blank.
            if (txt.Length == 0)
            {

                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制时间：", pdfCommon.document.PageSize.Left + 62, pdfCommon.document.PageSize.Height - 650 - yizhi, 0);
            }
            else
            {
                DateTime dtt = new DateTime();
                // TryParse leaves unparsable text unchanged, so such a value is printed as entered
                // after the label instead of throwing an exception.
                if (DateTime.TryParse(txt, out dtt))
                {
                    txt = dtt.ToString("yyyy年MM月dd日");
                }
                string t1 = "编制时间：" + txt;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, t1, pdfCommon.document.PageSize.Left + 62, pdfCommon.document.PageSize.Height - 650 - yizhi, 0);
            }

            txt = xm.Ztbxx.DicData.ContainsKey("FhTime") ? xm.Ztbxx.DicData["FhTime"] : "";
            if (txt.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复核时间：", pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 650 - yizhi, 0);
            }
            else
            {
                DateTime dtt = new DateTime();
                if (DateTime.TryParse(txt, out dtt))
                {
                    txt = dtt.ToString("yyyy年MM月dd日");
                }
                string t1 = "复核时间：" + txt;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, t1, pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 650 - yizhi, 0);
            }
            // The signing hints are set in 10pt, 10 points below each field's blank line. The
            // right-column hints start further right to clear the longer labels.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 160, pdfCommon.document.PageSize.Height - 330 - yizhi, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位资质专用盖章)", pdfCommon.document.PageSize.Left + 400, pdfCommon.document.PageSize.Height - 330 - yizhi, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 160, pdfCommon.document.PageSize.Height - 470 - yizhi, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 410, pdfCommon.document.PageSize.Height - 470 - yizhi, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字)", pdfCommon.document.PageSize.Left + 160, pdfCommon.document.PageSize.Height - 610 - yizhi, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, pdfCommon.document.PageSize.Height - 610 - yizhi, 0);
            // This closes the text block opened before the name loop. Every ShowTextAligned call
            // above must run between this pair.
            cb.EndText();

        }
    }
}
