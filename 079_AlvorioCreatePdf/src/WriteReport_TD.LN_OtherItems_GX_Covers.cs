/*
 * Draws the cover pages and two table pages of a priced project report into a shared PDF. Project
 * fields come from XmData, unit-project rows from Dwgc, and layout settings from Report. Every
 * method first calls PdfCommon.NewPage(1). It then either writes absolutely positioned text on the
 * writer's DirectContent or builds iTextSharp Chapter, Section and PdfPTable elements. The three
 * cover methods add their chapter to the document first and then draw text between BeginText and
 * EndText, pushing every lower line down by an offset that grows with the number of lines the
 * project name needs. WriteQtxm_LN hangs its table on a section of a chapter passed in by the
 * caller, while ZongSMwrite fills its own chapter and adds it to the document last.
 */
using System;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Alvorio.CreatePdf
{
    partial class WriteReport_TD
    {
        #region 辽宁清单
        /// <summary>
        /// 封面_辽宁清单
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteFy_BD_LN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // The cover is drawn after NewPage(1), so every fixed coordinate below is on the page
            // that is current after that call.
            pdfCommon.NewPage(1);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            // The chapter is added before any drawing; the cover text itself goes to
            // DirectContent, which sits outside the document's element flow.
            pdfCommon.document.Add(chap);
            // DirectContent positions text in absolute page coordinates measured from the
            // bottom-left corner, so a larger y is higher on the page. Every ShowTextAligned call
            // must sit between BeginText and EndText.
            PdfContentByte content = pdfCommon.pdfwriter.DirectContent;
            content.BeginText();
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            string p1 = xm.Xmxx.Mc;
            // The project name is cut into chunks of at most 18 characters, one per line, with a
            // ruled line drawn just under each chunk.
            int maxlen = 18;
            int addlen = 0;
            // tProjectLen is the ceiling of length / 18. Example: a 40-character name gives 40 %
            // 18 = 4, so 40 / 18 + 1 = 3 lines, and a 36-character name gives exactly 2. An empty
            // name gives 0, so the loop draws nothing and addlen stays 0.
            int tProjectLen = p1.Length % maxlen == 0 ? p1.Length / maxlen : p1.Length / maxlen + 1;
            // The underline is 36 underscores, twice maxlen, drawn beneath each name line.
            string gc = "".PadLeft(maxlen * 2, '_');
            for (int i = 0; i < tProjectLen; i++)
            {
                string s1 = "";   ;
                // The last chunk takes the remainder, or a full 18 characters when the length
                // divides evenly. Only that line's underline gets four leading spaces and the
                // suffix 工程, so the suffix prints once, at the end of the name.
                if (i == tProjectLen - 1)
                {
                    s1 = p1.Substring(i * maxlen, p1.Length % maxlen != 0 ? p1.Length % maxlen : maxlen);
                    gc = "    " + gc + "工程";
                }
                else
                {
                    s1 = p1.Substring(i * maxlen, maxlen);
                    // Every line except the last pushes the rest of the cover down 20 points. In
                    // the 3-line example addlen ends at 40, so the title drawn at 650 - addlen
                    // lands at 610.
                    addlen += 20;
                }
                // Lines step down 30 points each (762, 732, 702), centered 18 points right of the
                // page middle; each underline is drawn 2 points below its text.
                content.ShowTextAligned(Element.ALIGN_CENTER, s1, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 30, 0);
                content.ShowTextAligned(Element.ALIGN_CENTER, gc, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 30, 0);
            }

            content.SetFontAndSize(pdfCommon.SetBaseFont(), 26);
            content.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 650 - addlen, 0);
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // Zzj is printed as text on the 小写 line and then parsed with Convert.ToDecimal for the
            // 大写 line, which throws FormatException if the text is empty or not a number.
            p1 = xm.Ztbxx.DicData["Zzj"];
            content.ShowTextAligned(Element.ALIGN_CENTER, "招标控制价(小写): ___________________________________", pdfCommon.document.PageSize.Width / 2 - 7, 600 - addlen, 0);
            content.ShowTextAligned(Element.ALIGN_CENTER, p1, pdfCommon.document.PageSize.Width / 2 + 18, 600 - addlen, 0);
            content.ShowTextAligned(Element.ALIGN_CENTER, "          (大写): ___________________________________", pdfCommon.document.PageSize.Width / 2 - 7, 570 - addlen, 0);
            string p11 = WriteCommon.MoneyChange(Convert.ToDecimal(p1));
            // The MoneyChange text is split at 15 characters: up to 15 fit on the first 大写 line,
            // and the rest continues 28 points lower with its own underline. Example: 20
            // characters print as 15 at 570 - addlen and 5 at 542 - addlen.
            if (p11.Length <= 15)
            {
                content.ShowTextAligned(Element.ALIGN_CENTER, p11, pdfCommon.document.PageSize.Width / 2 + 43, 570 - addlen, 0);
            }
            else
            {
                content.ShowTextAligned(Element.ALIGN_CENTER, p11.Substring(0, 15), pdfCommon.document.PageSize.Width / 2 + 43, 570 - addlen, 0);
                content.ShowTextAligned(Element.ALIGN_CENTER, p11.Substring(15), pdfCommon.document.PageSize.Width / 2 + 43, 542 - addlen, 0);
                content.ShowTextAligned(Element.ALIGN_CENTER, "     ___________________________________", pdfCommon.document.PageSize.Width / 2 + 43, 540 - addlen, 0);
            }
            content.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 50, 460 - addlen, 0);
            p1 = xm.Ztbxx.DicData["Zbr"];
            // Each signature field fits 10 characters on its underline. A longer value puts the
            // first 10 characters 20 points above the line and the rest on it; a 14-character
            // value prints 10 at 482 - addlen and 4 at 462 - addlen. The same rule repeats below
            // for Zxr, ZbrDb, ZxrDb, Bzr and Fhr at their own x positions.
            if (p1.Length <= 10)
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, p1, pdfCommon.document.PageSize.Left + 125, 462 - addlen, 0);
            }
            else
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, p1.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 482 - addlen, 0);
                content.ShowTextAligned(Element.ALIGN_LEFT, p1.Substring(10), pdfCommon.document.PageSize.Left + 125, 462 - addlen, 0);
            }
            content.ShowTextAligned(Element.ALIGN_LEFT, "造价咨询人: ____________________", pdfCommon.document.PageSize.Left + 300, 460 - addlen, 0);
            p1 = xm.Ztbxx.DicData["Zxr"];
            if (p1.Length <= 10)
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, p1, pdfCommon.document.PageSize.Left + 398, 462 - addlen, 0);
            }
            else
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, p1.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 482 - addlen, 0);
                content.ShowTextAligned(Element.ALIGN_LEFT, p1.Substring(10), pdfCommon.document.PageSize.Left + 398, 462 - addlen, 0);
            }
            // This label spans two lines: 法定代表人 sits 20 points above 或其授权人 and its underline, and
            // the value is placed against the lower line.
            content.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 29, 370 - addlen, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29, 350 - addlen, 0);
            p1 = xm.Ztbxx.DicData["ZbrDb"];
            if (p1.Length <= 10)
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, p1, pdfCommon.document.PageSize.Left + 124, 352 - addlen, 0);
            }
            else
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, p1.Substring(0, 10), pdfCommon.document.PageSize.Left + 124, 372 - addlen, 0);
                content.ShowTextAligned(Element.ALIGN_LEFT, p1.Substring(10), pdfCommon.document.PageSize.Left + 124, 352 - addlen, 0);
            }
            content.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 370 - addlen, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300, 350 - addlen, 0);
            p1 = xm.Ztbxx.DicData["ZxrDb"];
            if (p1.Length <= 10)
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, p1, pdfCommon.document.PageSize.Left + 398, 352 - addlen, 0);
            }
            else
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, p1.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 372 - addlen, 0);
                content.ShowTextAligned(Element.ALIGN_LEFT, p1.Substring(10), pdfCommon.document.PageSize.Left + 398, 352 - addlen, 0);
            }
            content.ShowTextAligned(Element.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50, 240 - addlen, 0);
            p1 = p1 = xm.Ztbxx.DicData["Bzr"];
            if (p1.Length <= 10)
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, p1, pdfCommon.document.PageSize.Left + 125, 242 - addlen, 0);
            }
            else
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, p1.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 262 - addlen, 0);
                content.ShowTextAligned(Element.ALIGN_LEFT, p1.Substring(10), pdfCommon.document.PageSize.Left + 125, 242 - addlen, 0);
            }
            content.ShowTextAligned(Element.ALIGN_LEFT, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 320, 240 - addlen, 0);
            p1 = xm.Ztbxx.DicData["Fhr"];
            if (p1.Length <= 10)
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, p1, pdfCommon.document.PageSize.Left + 398, 242 - addlen, 0);
            }
            else
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, p1.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 262 - addlen, 0);
                content.ShowTextAligned(Element.ALIGN_LEFT, p1.Substring(10), pdfCommon.document.PageSize.Left + 398, 242 - addlen, 0);
            }
            p1 = xm.Ztbxx.DicData["BzTime"];
            // BzTime is reformatted only when non-empty, parsed by Convert.ToDateTime under the
            // current culture. An empty value leaves p1 empty, so the blank 年 月 日 placeholder is
            // printed instead.
            if (p1 != "")
            {
                DateTime t = Convert.ToDateTime(p1);
                p1 = t.ToString("yyyy年MM月dd日");
            }
            if (p1.Length == 0)
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, "编制时间: 年 月 日", pdfCommon.document.PageSize.Left + 42, 150 - addlen, 0);
            }
            else
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, "编制时间:" + p1, pdfCommon.document.PageSize.Left + 42, 150 - addlen, 0);
            }
            // The review date is handled the same way as BzTime and printed at the right-hand
            // column.
            p1 = xm.Ztbxx.DicData["FhTime"];
            if (p1 != "")
            {
                p1 = (Convert.ToDateTime(p1)).ToString("yyyy年MM月dd日");
            }
            if (p1.Length == 0)
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, "复核时间: 年 月 日", pdfCommon.document.PageSize.Left + 315, 150 - addlen, 0);
            }
            else
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, "复核时间:" + p1, pdfCommon.document.PageSize.Left + 315, 150 - addlen, 0);
            }
            // The stamp and signature captions are drawn last at 10 points, each 10 points under
            // its underline; for example, the caption at 450 sits under the line at 460.
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            content.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 450 - addlen, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 440, 450 - addlen, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 340 - addlen, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 440, 340 - addlen, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字盖章)", pdfCommon.document.PageSize.Left + 138, 230 - addlen, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 230 - addlen, 0);
            // Closes the text block opened by BeginText; every ShowTextAligned call above depends
            // on running inside it.
            content.EndText();
        }

        /// <summary>
        /// 其他项目_辽宁清单
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteQtxm_LN(Dwgc gc, Chapter chap, Report report,PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            // The section hangs off the caller's chap, so this table is output along with that
            // chapter rather than added to the document here.
            Section sect = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph p1 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p1.Alignment = Element.ALIGN_CENTER;
            sect.Add(p1);
            Font fontheader, fontcontent;
            fontheader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            fontcontent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            Phrase phrase = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            // The heading reads 工程名称： followed by the unit project's Mc with its Bh in
            // parentheses, both in 9-point 宋体.
            Chunk chunk = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phrase.Add(chunk);
            sect.Add(phrase);
            // Five relative column widths, 1:4:2:2:3, for 序号, 项目名称, 金额, 结算金额 and 备注. HeaderRows =
            // 1 makes the first row repeat at the top of each page the table spans.
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 3f };
            PdfPTable table =pdfCommon. CreatePDFTable(widths);
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "金额(元)", 1, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "结算金额（元）", 1, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, fontheader);
            decimal dectotal;
            dectotal = 0;
            // Each item in gc.ListQtxm produces exactly five cells, one table row, which keeps the
            // cells aligned with the five columns.
            foreach (QingBiaoData outxm in gc.ListQtxm)
            {
                // Hj is converted and rounded through MathRound to 4 places before it is both
                // added to the total and printed.
                decimal dechj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(outxm.DicData["Hj"]), 4);
                // Only items whose Xmlb contains no '.', such as "1" or "2", count toward the
                // total; sub-items such as "2.1" are listed but not summed.
                if (outxm.DicData["Xmlb"].IndexOf(".") < 0)
                {
                    dectotal = dectotal + dechj;
                }
                pdfCommon.AddToCell(table, outxm.DicData["Xh"], 1, 1, 1, 5, fontcontent);
                pdfCommon.AddToCell(table, outxm.DicData["Mc"], 1, 1, 0, 5, fontcontent);
                // A row whose Xmlb is exactly "2.1" gets a blank amount cell; every other row
                // shows dechj formatted by ConvertToJe.
                if (outxm.DicData["Xmlb"] == "2.1")
                {
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 2, fontcontent);
                }

                else
                {
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dechj.ToString()), 1, 1, 2, 5, fontcontent);
                }
                // The 结算金额 column is left blank for every row.
                pdfCommon.AddToCell(table, "", 1, 1, 0, 2, fontcontent);
                pdfCommon.AddToCell(table, outxm.DicData["Bz"], 1, 1, 0, 5, fontcontent);
            }
            // The 合计 row is printed only when ReportTableSum.IsPrint is set. Its total is rounded
            // through MathRound to 2 places before formatting.
            if (report.ReportTableSum.IsPrint)
            {
                Font fontsum;
                fontsum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "合计", 1, 2, 1, 5, fontsum);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dectotal, 2).ToString()), 1, 1, 2, 5, fontsum);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, fontsum);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontsum);
            }
            pdfCommon.AddInSection(table, sect);
            // Section.NewPage adds a page break after the table, so whatever follows in the
            // chapter starts on a new page.
            sect.NewPage();
        }
        #endregion

        #region 工总价表
        /// <summary>
        /// 封面_投标_工总_辽宁清单
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void Fm_TB_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Uses the same 18-character name wrapping as WriteFy_BD_LN, but lines step 50 points
            // apart and each non-final line adds 30 to addlen instead of 20.
            pdfCommon.NewPage(1);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chap);
            PdfContentByte content = pdfCommon.pdfwriter.DirectContent;
            content.BeginText();
            string tbr = xm.Ztbxx.DicData["Tbr"];
            string tbtime = xm.Ztbxx.DicData["TbBzTime"];
            // The bid date is reformatted only when non-empty; an empty TbBzTime stays empty and
            // prints as nothing.
            if (tbtime != "")
            {
                tbtime = (Convert.ToDateTime(tbtime)).ToString("yyyy年MM月dd日");
            }
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            string p1 = xm.Xmxx.Mc;
            int maxlen = 18;
            int addlen = 0;
            // Example: a 20-character name gives 2 lines at y 762 and 712 and an addlen of 30, so
            // the 投标总价 title moves from 580 to 550.
            int tProjectLen = p1.Length % maxlen == 0 ? p1.Length / maxlen : p1.Length / maxlen + 1;
            string gc = "".PadLeft(maxlen * 2, '_');
            for (int i = 0; i < tProjectLen; i++)
            {
                string s1 = "";
                if (i == tProjectLen - 1)
                {
                    s1 = p1.Substring(i * maxlen, p1.Length % maxlen != 0 ? p1.Length % maxlen : maxlen);
                    gc = "    " + gc + "工程";
                }
                else
                {
                    s1 = p1.Substring(i * maxlen, maxlen);
                    addlen += 30;
                }
                content.ShowTextAligned(Element.ALIGN_CENTER, s1, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                content.ShowTextAligned(Element.ALIGN_CENTER, gc, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);
            }
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 26);
            content.ShowTextAligned(Element.ALIGN_CENTER, "投   标   总   价", pdfCommon.document.PageSize.Width / 2 + 18, 580 - addlen, 0);
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 16);

            // Below the title, y positions are measured down from the page top (PageSize.Height -
            // n), while the name and title use fixed heights measured from the bottom.
            content.ShowTextAligned(Element.ALIGN_LEFT, "投  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 590 - addlen, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, tbr, 180, pdfCommon.document.PageSize.Height - 588 - addlen, 0);
            // The date prints centered on its own line with no label.
            content.ShowTextAligned(Element.ALIGN_CENTER, tbtime, pdfCommon.document.PageSize.Width / 2, pdfCommon.document.PageSize.Height - 710 - addlen, 0);
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            content.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 610 - addlen, 0);
            content.EndText();
        }

        /// <summary>
        /// 封页_投标_工总_辽宁清单
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void Fy_TB_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Draws the tender cover: the project name wrapped at 26 characters, then 招标人, 工程名称,
            // both amount lines, 投标人 and the signers. addheight pushes everything below the name
            // downward.
            pdfCommon.NewPage(1);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chap);
            var content = pdfCommon.pdfwriter.DirectContent;
            content.BeginText();
            var zbr = xm.Ztbxx.DicData["ZbZbr"];
            var xmname = xm.Xmxx.DicData["Mc"];
            var tbjg = xm.Ztbxx.DicData["Tbzj"];
            var tbr = xm.Ztbxx.DicData["Tbr"];
            var tbtime = xm.Ztbxx.DicData["TbBzTime"];
            if (tbtime != "")
            {
                tbtime = (Convert.ToDateTime(tbtime)).ToString("yyyy年MM月dd日");
            }
            var tbrdb = xm.Ztbxx.DicData["TbrDb"];
            var tbzzr = xm.Ztbxx.DicData["TbBzr"];
            // addheight starts at 30 and grows by 30 per name line, and a single-line name gets
            // another 20. One line gives 30 + 30 + 20 = 80, and two lines give 30 + 60 = 90.
            int addheight = 30;
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 15);
            string s1 = xmname;
            int maxlen = 26;
            int tProjectLen = s1.Length % maxlen == 0 ? s1.Length / maxlen : s1.Length / maxlen + 1;
            string gc = "".PadLeft(maxlen * 2, '_');
            for (int i = 0; i < tProjectLen; i++)
            {
                string s2 = "";
                if (i == tProjectLen - 1)
                {
                    s2 = s1.Substring(i * maxlen, s1.Length % maxlen != 0 ? s1.Length % maxlen : maxlen);
                    gc = "    " + gc + "工程";
                }
                else
                {
                    s2 = s1.Substring(i * maxlen, maxlen);
                }
                content.ShowTextAligned(Element.ALIGN_CENTER, s2, pdfCommon.document.PageSize.Width / 2 - 15, 762 - i * 30, 0);
                content.ShowTextAligned(Element.ALIGN_CENTER, gc, pdfCommon.document.PageSize.Width / 2 - 15, 760 - i * 30, 0);
                addheight += 30;
            }
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 21);
            if (tProjectLen == 1)
            {
                addheight += 20;
            }
            // With a one-line name the title lands at Height - 130; every later line is offset
            // from it by the same addheight.
            content.ShowTextAligned(Element.ALIGN_LEFT, "投标总价", pdfCommon.document.PageSize.Width / 2 - 50, pdfCommon.document.PageSize.Height - 50 - addheight, 0);
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 12);
            content.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 130 - addheight, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, zbr, 180, pdfCommon.document.PageSize.Height - 127 - addheight, 0);
            var fontname = xmname;
            // The 工程名称 value is split by length: under 28 characters it stays on one line, under
            // 56 it splits in halves, under 84 in thirds, and otherwise in quarters. Each extra
            // line sits 20 points lower and raises addheight for everything after it. Example: 50
            // characters print as 25 + 25.
            if (fontname.Length < 28)
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, "工程名称: __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - addheight, 0);
                content.ShowTextAligned(Element.ALIGN_LEFT, fontname, 160, pdfCommon.document.PageSize.Height - 158 - addheight, 0);
            }
            else if (fontname.Length < 56)
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, "工程名称: __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - addheight, 0);
                content.ShowTextAligned(Element.ALIGN_LEFT, fontname.Substring(0, fontname.Length / 2), 160, pdfCommon.document.PageSize.Height - 158 - addheight, 0);
                addheight += 20;
                content.ShowTextAligned(Element.ALIGN_LEFT, "          __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - addheight, 0);
                content.ShowTextAligned(Element.ALIGN_LEFT, fontname.Substring(fontname.Length / 2), 160, pdfCommon.document.PageSize.Height - 158 - addheight, 0);
            }
            else if (fontname.Length < 84)
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, "工程名称: __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - addheight, 0);
                content.ShowTextAligned(Element.ALIGN_LEFT, fontname.Substring(0, fontname.Length / 3), 160, pdfCommon.document.PageSize.Height - 158 - addheight, 0);
                addheight += 20;
                content.ShowTextAligned(Element.ALIGN_LEFT, "          __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - addheight, 0);
                // The middle third starts at Length / 3 and has the same length. The last part
                // takes everything from Length / 3 * 2, so integer-division leftovers land on the
                // final line; 70 characters print as 23, 23 and 24.
                content.ShowTextAligned(Element.ALIGN_LEFT, fontname.Substring(fontname.Length / 3, fontname.Length / 3), 160, pdfCommon.document.PageSize.Height - 158 - addheight, 0);
                addheight += 20;
                content.ShowTextAligned(Element.ALIGN_LEFT, "          __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - addheight, 0);
                content.ShowTextAligned(Element.ALIGN_LEFT, fontname.Substring(fontname.Length / 3 * 2), 160, pdfCommon.document.PageSize.Height - 158 - addheight, 0);
            }
            else
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, "工程名称: __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - addheight, 0);
                content.ShowTextAligned(Element.ALIGN_LEFT, fontname.Substring(0, fontname.Length / 4), 160, pdfCommon.document.PageSize.Height - 158 - addheight, 0);
                addheight += 20;
                content.ShowTextAligned(Element.ALIGN_LEFT, "          __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - addheight, 0);
                content.ShowTextAligned(Element.ALIGN_LEFT, fontname.Substring(fontname.Length / 4, fontname.Length / 4), 160, pdfCommon.document.PageSize.Height - 158 - addheight, 0);
                addheight += 20;
                content.ShowTextAligned(Element.ALIGN_LEFT, "          __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - addheight, 0);
                // Quarters work the same way: the third quarter starts at Length / 4 * 2, and the
                // last line takes everything from Length / 4 * 3. Example: 90 characters print as
                // 22, 22, 22 and 24.
                content.ShowTextAligned(Element.ALIGN_LEFT, fontname.Substring(fontname.Length / 4 * 2, fontname.Length / 4), 160, pdfCommon.document.PageSize.Height - 158 - addheight, 0);
                addheight += 20;
                content.ShowTextAligned(Element.ALIGN_LEFT, "          __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - addheight, 0);
                content.ShowTextAligned(Element.ALIGN_LEFT, fontname.Substring(fontname.Length / 4 * 3), 160, pdfCommon.document.PageSize.Height - 158 - addheight, 0);
            }
            content.ShowTextAligned(Element.ALIGN_LEFT, "投标总价(小写): ____________________________________________________", 85, pdfCommon.document.PageSize.Height - 190 - addheight, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, tbjg, 180, pdfCommon.document.PageSize.Height - 188 - addheight, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "        (大写): ____________________________________________________", 85, pdfCommon.document.PageSize.Height - 210 - addheight, 0);
            // Tbzj is printed as text above and parsed with Convert.ToDecimal here, so an empty or
            // non-numeric value throws FormatException. The whole 大写 text goes on one line, with
            // no 15-character split.
            fontname = WriteCommon.MoneyChange(Convert.ToDecimal(tbjg));
            content.ShowTextAligned(Element.ALIGN_LEFT, fontname, 180, pdfCommon.document.PageSize.Height - 208 - addheight, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "投  标  人: ________________________________________________________", 85, pdfCommon.document.PageSize.Height - 305 - addheight, 0);
            fontname = tbr;
            content.ShowTextAligned(Element.ALIGN_LEFT, fontname, 180, pdfCommon.document.PageSize.Height - 303 - addheight, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", 85, pdfCommon.document.PageSize.Height - 360 - addheight, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ________________________________________________________", 85, pdfCommon.document.PageSize.Height - 375 - addheight, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, tbrdb, 180, pdfCommon.document.PageSize.Height - 363 - addheight, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "编  制  人: ________________________________________________________", 85, pdfCommon.document.PageSize.Height - 445 - addheight, 0);
            fontname = tbzzr;
            content.ShowTextAligned(Element.ALIGN_LEFT, fontname, 180, pdfCommon.document.PageSize.Height - 443 - addheight, 0);
            fontname = "时\u3000\u3000\u3000间: " + tbtime;
            content.ShowTextAligned(Element.ALIGN_LEFT, fontname, 85, pdfCommon.document.PageSize.Height - 510 - addheight, 0);
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // Captions are drawn 10 points under their underlines, starting 20 points left of the
            // page's horizontal middle.
            content.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 315 - addheight, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 385 - addheight, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 455 - addheight, 0);
            content.EndText();
        }
        #endregion

        #region 辽宁定额
        /// <summary>
        /// Writes the 编制说明 page: a centered title, the project name line, and a one-column table
        /// holding the Value of every QtxxList entry whose Key is 编制说明.
        /// </summary>
        public static void ZongSMwrite(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            // Unlike the covers, this chapter is filled first and added to the document only after
            // its page break, so none of its content is output before the last line.
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            Paragraph p1 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            Font fontcontent;
            fontcontent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            p1.Alignment = Element.ALIGN_CENTER;
            chap.Add(p1);
            Phrase phrase = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk chunk = new Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phrase.Add(chunk);
            chap.Add(phrase);
            // A single width gives one full-width column. Each matching entry becomes its own row,
            // in list order; with no match the table is added empty.
            float[] widths = new float[] { 10f };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            foreach (var otherjs in xm.QtxxList)
            {
                if (otherjs.DicData["Key"] == "编制说明")
                {
                    pdfCommon.AddToCell(table, otherjs.DicData["Value"], 1, 1, 0, 5, fontcontent);
                }
            }
            chap.Add(table);
            // Chapter.NewPage adds a page break after the table, so the following report starts on
            // a new page.
            chap.NewPage();
            pdfCommon.document.Add(chap);
        }
        #endregion
    }
}
