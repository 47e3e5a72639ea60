/*
 * Draws three cover pages and a project summary table into the document held by PdfCommon, one
 * method per page type. Each method first calls NewPage(1) and builds a chapter from
 * report.ReportChapter. The cover methods write text at fixed coordinates on the writer's direct
 * content between BeginText and EndText. They wrap the project name and long field values over
 * extra lines, and a running offset pushes every later line down. The summary method fills a table
 * from project and agency-fee rows, totals four amount columns, and adds the finished chapter to
 * the document last.
 */
using System;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using DataBaseInterFace.Bl;

namespace Alvorio.CreatePdf
{
    internal partial class WriteReport
    {
        /// <summary>
        /// 封面_总表
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteFy_ZB(XmData xm, Report report, PdfCommon pdfCommon)
        {           
            // The cover is drawn with absolute coordinates, so it needs a page of its own; every y
            // below is measured from the bottom of the page.
            pdfCommon.NewPage(1);

            Chapter chapter;           
            chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            // The chapter goes into the document before any drawing, so the direct content below
            // lands on the page that is current once the chapter is placed.
            pdfCommon.document.Add(chapter);            

            PdfContentByte cb; 
            cb = pdfCommon.pdfwriter.DirectContent;
            // Every ShowTextAligned call below must fall between BeginText and the closing
            // EndText, and the font must be set before the first text is shown.
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23f);            
            
            string gcmc = xm.Xmxx.Mc;
            // The project name is cut into rows of at most 18 characters. endint collects how far
            // the title and all later blocks must move down to make room for the extra rows.
            int fenge = 18;
            int endint = 0;
            // This is a ceiling division. For a 40-character name, 40 % 18 = 4, so there are 40 /
            // 18 + 1 = 3 rows holding 18, 18 and 4 characters. An empty name gives 0 rows, and
            // then neither the name nor its underline is drawn.
            int NowRowCount = gcmc.Length % fenge == 0 ? gcmc.Length / fenge : gcmc.Length / fenge + 1;
            // qh is the underline drawn under each name row: 36 underscores, two per allowed
            // character.
            string qh = "".PadLeft(fenge * 2, '_');
            for (int i = 0; i < NowRowCount; i++)
            {
                string text = "";               
                if (i == NowRowCount - 1)
                {
                    // The last row takes the remainder, or a full 18 when the length is an exact
                    // multiple. For example, 36 characters give two rows of 18.
                    text = gcmc.Substring(i * fenge, (gcmc.Length % fenge != 0 ? gcmc.Length % fenge : fenge));
                    // Only the last row's underline gets the four-space prefix and the trailing
                    // 工程. Earlier rows draw plain underscores.
                    qh = "    " + qh + "工程";
                }
                else
                {
                    text = gcmc.Substring(i * fenge, fenge);
                    // Each row except the last adds 30 to endint. The 40-character example ends
                    // with endint = 60, so the title moves from 580 down to 520.
                    endint += 30;
                }
                // The name is centred 18 points right of the page centre and sits 2 points above
                // its underline. Rows step down 50 points each.
                cb.ShowTextAligned(Element.ALIGN_CENTER, text, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, qh, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);
            }

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title uses the report's configured font size. Its y, and every y after it,
            // subtracts endint so the blocks follow the name downward.
            cb.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 580 - endint, 0);

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16f);
            
            // Each party field follows the same rule. A value of up to 10 characters is drawn 2
            // points above its underline. A longer value puts its first 10 characters 20 points
            // higher and the rest on the underline. For example, 14 characters become 10 above and
            // 4 on the line. The remainder is never wrapped again.
            gcmc = xm.Ztbxx.DicData["Zbr"];
            cb.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 50, 450 - endint, 0);
            if (gcmc.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc, pdfCommon.document.PageSize.Left + 128, 452 - endint, 0);
            }
            else
            {
                // For long values the x moves a few points left (125 instead of 128), so the split
                // text starts slightly earlier than a short value.
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 472 - endint, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(10), pdfCommon.document.PageSize.Left + 125, 452 - endint, 0);
            }
            gcmc = xm.Ztbxx.DicData["Zxr"];
            cb.ShowTextAligned(Element.ALIGN_LEFT, "造价咨询人: ____________________", pdfCommon.document.PageSize.Left + 300, 450 - endint, 0);
            if (gcmc.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc, pdfCommon.document.PageSize.Left + 394, 452 - endint, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(0, 10), pdfCommon.document.PageSize.Left + 390, 472 - endint, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(10), pdfCommon.document.PageSize.Left + 390, 452 - endint, 0);
            }


            gcmc = xm.Ztbxx.DicData["ZbrDb"];
            // The representative labels take two lines, 法定代表人 and then 或其授权人, and the value shares
            // the second line's underline.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 29, 330 - endint, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29, 310 - endint, 0);

            if (gcmc.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc, pdfCommon.document.PageSize.Left + 124, 312 - endint, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(0, 10), pdfCommon.document.PageSize.Left + 124, 332 - endint, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(10), pdfCommon.document.PageSize.Left + 124, 312 - endint, 0);
            }

            gcmc = xm.Ztbxx.DicData["ZxrDb"];
            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 330 - endint, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300, 310 - endint, 0);
           
            if (gcmc.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc, pdfCommon.document.PageSize.Left + 398, 312 - endint, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 332 - endint, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(10), pdfCommon.document.PageSize.Left + 398, 312 - endint, 0);
            }

            // The preparer and reviewer fields use the same 10-character split, 80 points below
            // the representative block.
            gcmc = xm.Ztbxx.DicData["Bzr"];
            cb.ShowTextAligned(Element.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50, 190 - endint, 0);
            if (gcmc.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc, pdfCommon.document.PageSize.Left + 130, 192 - endint, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 212 - endint, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(10), pdfCommon.document.PageSize.Left + 125, 192 - endint, 0);
            }


            gcmc = xm.Ztbxx.DicData["Fhr"];
            cb.ShowTextAligned(Element.ALIGN_LEFT, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 320, 190 - endint, 0);
            if (gcmc.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc, pdfCommon.document.PageSize.Left + 398, 192 - endint, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(0, 10), pdfCommon.document.PageSize.Left + 393, 212 - endint, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(10), pdfCommon.document.PageSize.Left + 393, 192 - endint, 0);                
            }

            cb.ShowTextAligned(Element.ALIGN_LEFT, "编 制 时 间：", pdfCommon.document.PageSize.Left + 42, 100 - endint, 0);
            string tempstr1 = xm.Ztbxx.DicData["BzTime"];
            // An empty stored date stays empty, so nothing follows the label. Any other value is
            // parsed by Convert.ToDateTime under the current culture and reprinted as year, month
            // and day in Chinese. A value that cannot be parsed throws FormatException.
            if (tempstr1 != "")
            {
                DateTime dt = Convert.ToDateTime(tempstr1);
                tempstr1 = dt.ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT, tempstr1, pdfCommon.document.PageSize.Left + 142, 100 - endint, 0);



            cb.ShowTextAligned(Element.ALIGN_LEFT, "复 核 时 间：", pdfCommon.document.PageSize.Left + 315, 100 - endint, 0);
            // The review date goes through the same empty-or-parse rule as the preparation date
            // above.
            string tempstr2 = xm.Ztbxx.DicData["FhTime"];
            if (tempstr2 != "")
            {
                tempstr2 = Convert.ToDateTime(tempstr2).ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT, tempstr2, pdfCommon.document.PageSize.Left + 415, 100 - endint, 0);

            //设印章字体            
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10f);

            // The captions under each signature line are drawn at 10 points, 10 points below their
            // field's underline, and they take the same endint shift.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 440 - endint, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位资质专用章)", pdfCommon.document.PageSize.Left + 440, 440 - endint, 0);

            cb.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172, 300 - endint, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440, 300 - endint, 0);

            cb.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Left + 138, 180 - endint, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 180 - endint, 0);

            // Closes the text block opened by BeginText; leaving it open would leave the content
            // stream unbalanced.
            cb.EndText();
           
        }



        /// <summary>
        /// 封面_投标价
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteFy_TB(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Same page and chapter setup as the first cover. Here the lines are placed relative
            // to the page height, and yidongjuli is the running downward offset.
            pdfCommon.NewPage(1);

            Chapter chapter;
            chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);

            PdfContentByte cb;
            cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();

            //设置工程名称每排可容纳字符数
            int fenge = 25;
            // yidongjuli starts at 0 and grows as the tenderee, project name and bidder lines
            // wrap. Every later line subtracts it.
            int yidongjuli = 0;

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // Unlike the other covers, the title is centred exactly on the page centre.
            cb.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2, 800 - yidongjuli, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16f);

            string tempstr = xm.Ztbxx.DicData["Zbr"];

            // A tenderee name of 25 characters or more is split in half over two underlines.
            // Integer division sends an odd character to the second half: 31 characters become 15
            // and 16.
            if (tempstr.Length < 25)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 130, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, tempstr, 130, pdfCommon.document.PageSize.Height - 127, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 130, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, tempstr.Substring(0, tempstr.Length / 2), 130, pdfCommon.document.PageSize.Height - 128, 0);

                // This is an assignment, not +=, because nothing has moved the layout yet. The
                // second line sits 20 points below the first.
                yidongjuli = 20;


                // The leading spaces stand in for the label, so the second underline lines up
                // under the first.
                cb.ShowTextAligned(Element.ALIGN_LEFT, "          ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 130 - yidongjuli, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, tempstr.Substring(tempstr.Length / 2), 130, pdfCommon.document.PageSize.Height - 128 - yidongjuli, 0);
            }



            tempstr = xm.Xmxx.Mc;
            // This is a ceiling division by 25. A 60-character name gives 3 rows of 25, 25 and 10,
            // and a 50-character name gives 2 full rows.
            int NowRowCount = tempstr.Length % fenge == 0 ? tempstr.Length / fenge : tempstr.Length / fenge + 1;

            // Both branches add 20 before the row is drawn, so the first row already sits 20
            // points below Height-160. With a short tenderee and a 60-character name, yidongjuli
            // ends at 60 and the rows' underlines fall at Height-180, -200 and -220.
            for (int i = 0; i < NowRowCount; i++)
            {
                string text = "";
                if (i == NowRowCount - 1)
                {
                    text = tempstr.Substring(i * fenge, (tempstr.Length % fenge != 0 ? tempstr.Length % fenge : fenge));
                    yidongjuli += 20;
                }
                else
                {
                    text = tempstr.Substring(i * fenge, fenge);
                    yidongjuli += 20;

                }
                // Only the first row carries the 工程名称 label; later rows get a bare underline at
                // the same x. An empty name draws neither.
                if (i==0)
                {
                    cb.ShowTextAligned(Element.ALIGN_LEFT, "工程名称: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - yidongjuli, 0); 
                }
                else
                {
                    cb.ShowTextAligned(Element.ALIGN_LEFT, "          ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - yidongjuli, 0);                         

                }
                cb.ShowTextAligned(Element.ALIGN_LEFT, text, 130, pdfCommon.document.PageSize.Height - 158 - yidongjuli, 0);
            }


            // The total price is printed as stored in figures. Continuing the example with
            // yidongjuli = 60, its line falls at Height-250 and the amount in words 20 points
            // lower.
            tempstr = xm.Ztbxx.DicData["Zzj"];
            cb.ShowTextAligned(Element.ALIGN_LEFT, "投标总价(小写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 190 - yidongjuli, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, tempstr, 180, pdfCommon.document.PageSize.Height - 188 - yidongjuli, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "        (大写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 210 - yidongjuli, 0);
            // ConvertToDecimal reads an empty total as zero; a non-numeric one still throws.
            tempstr = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(tempstr));
            cb.ShowTextAligned(Element.ALIGN_LEFT, tempstr, 180, pdfCommon.document.PageSize.Height - 208 - yidongjuli, 0);

            tempstr = xm.Ztbxx.DicData["Tbr"];

            // The bidder uses the same 25-character half split as the tenderee, but its value
            // starts at x 180 to clear the wider label.
            if (tempstr.Length < 25)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "投  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 330 - yidongjuli, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, tempstr, 180, pdfCommon.document.PageSize.Height - 328 - yidongjuli, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "投  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 330 - yidongjuli, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, tempstr.Substring(0,tempstr.Length/2), 180, pdfCommon.document.PageSize.Height - 328 - yidongjuli, 0);

                // This uses += because yidongjuli already holds the tenderee and name offsets. The
                // extra 20 also pushes the representative, preparer, date and caption lines down.
                yidongjuli += 20;

                cb.ShowTextAligned(Element.ALIGN_LEFT, "            __________________________________________________", 50, pdfCommon.document.PageSize.Height - 330 - yidongjuli, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, tempstr.Substring(tempstr.Length/2), 180, pdfCommon.document.PageSize.Height - 328 - yidongjuli, 0);
            }

            tempstr = xm.Ztbxx.DicData["TbrDb"];
            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", 50, pdfCommon.document.PageSize.Height - 450 - yidongjuli, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 470 - yidongjuli, 0);
            // The representative and preparer values are drawn on one line whatever their length;
            // only the tenderee, name and bidder wrap.
            cb.ShowTextAligned(Element.ALIGN_LEFT, tempstr, 180, pdfCommon.document.PageSize.Height - 468 - yidongjuli, 0);

            tempstr = xm.Ztbxx.DicData["Bzr"];
            cb.ShowTextAligned(Element.ALIGN_LEFT, "编  制  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 590 - yidongjuli, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, tempstr, 180, pdfCommon.document.PageSize.Height - 588 - yidongjuli, 0);

            // An empty preparation date leaves just the label. Otherwise the date is parsed and
            // reformatted as in the first cover, with the same FormatException on bad input. The
            // label is padded with full-width spaces.
            tempstr = xm.Ztbxx.DicData["BzTime"];
            if (tempstr != "")
            {
                tempstr = Convert.ToDateTime(tempstr).ToString("yyyy年MM月dd日");
            }
            string str="时　　　间: "+ tempstr;
            cb.ShowTextAligned(Element.ALIGN_LEFT, str, 50, pdfCommon.document.PageSize.Height - 710 - yidongjuli, 0);

            //设印章字体
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10f);

            // Each caption sits 20 points below its field's underline: 350 under 330, 490 under
            // 470 and 610 under 590. Because it shares yidongjuli, the bidder caption follows a
            // wrapped second bidder line.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 350 - yidongjuli, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 490 - yidongjuli, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 610 - yidongjuli, 0);

            // Ends the text block begun after the chapter was added.
            cb.EndText();
        }

        /// <summary>
        /// 封面_招标控制价
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteFy_BD(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Same setup as the first cover; the name wrapping repeats with tighter spacing.
            pdfCommon.NewPage(1);

            Chapter chapter;

            chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);

            PdfContentByte cb;
            cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23f);
            string gcmc = xm.Xmxx.Mc;
            int fenge = 18;
            int endint = 0;
            // The split is the same ceiling division by 18 as the first cover. For a 40-character
            // name the rows fall at y 762, 732 and 702.
            int NowRowCount = gcmc.Length % fenge == 0 ? gcmc.Length / fenge : gcmc.Length / fenge + 1;
            string qh = "".PadLeft(fenge * 2, '_');
            for (int i = 0; i < NowRowCount; i++)
            {
                string text = "";
                if (i == NowRowCount - 1)
                {
                    text = gcmc.Substring(i * fenge, (gcmc.Length % fenge != 0 ? gcmc.Length % fenge : fenge));
                    qh = "    " + qh + "工程";
                }
                else
                {
                    text = gcmc.Substring(i * fenge, fenge);
                    // Only non-last rows add 20, so the 40-character example ends with endint = 40
                    // and the title drops from 650 to 610.
                    endint += 20;
                }
                // Rows step down 30 points here, compared with 50 on the first cover.
                cb.ShowTextAligned(Element.ALIGN_CENTER, text, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 30, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, qh, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 30, 0);

            }

            // The title size is fixed at 26 here instead of coming from
            // report.ReportTitle.FontSize.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 26f);
            cb.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 650 - endint, 0);

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16f);
            gcmc = xm.Ztbxx.DicData["Zzj"];
            // The label is centred 7 points left of the page centre and the figure 18 points right
            // of it, so the figure lands on the label's underline.
            cb.ShowTextAligned(Element.ALIGN_CENTER, "招标控制价(小写): ___________________________________", pdfCommon.document.PageSize.Width / 2 - 7, 600 - endint, 0);
            cb.ShowTextAligned(Element.ALIGN_CENTER, gcmc, pdfCommon.document.PageSize.Width / 2 + 18, 600 - endint, 0);
            cb.ShowTextAligned(Element.ALIGN_CENTER, "          (大写): ___________________________________", pdfCommon.document.PageSize.Width / 2 - 7, 570 - endint, 0);
            // An empty stored price reads as zero; one that is not a number still throws.
            string dxzj = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(gcmc));
            // Up to 15 characters of the amount in words fit on one line. Longer text puts the
            // first 15 on the line at 570 and the rest 28 points lower on an extra underline,
            // drawn 2 points beneath it. There is only one extra line.
            if (dxzj.Length <= 15)
            {
                cb.ShowTextAligned(Element.ALIGN_CENTER, dxzj, pdfCommon.document.PageSize.Width / 2 + 43, 570 - endint, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_CENTER, dxzj.Substring(0, 15), pdfCommon.document.PageSize.Width / 2 + 43, 570 - endint, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, dxzj.Substring(15), pdfCommon.document.PageSize.Width / 2 + 43, 542 - endint, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, "     ___________________________________", pdfCommon.document.PageSize.Width / 2 + 43, 540 - endint, 0);
            }

            // Each party field here uses the same 10-character split as the first cover. Long
            // values put the first part 20 points above the underline and the rest on it.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 50, 460 - endint, 0);
            gcmc = xm.Ztbxx.DicData["Zbr"];
            if ( gcmc.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc, pdfCommon.document.PageSize.Left + 125, 462 - endint, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 482 - endint, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(10), pdfCommon.document.PageSize.Left + 125, 462 - endint, 0);
            }          

            cb.ShowTextAligned(Element.ALIGN_LEFT, "造价咨询人: ____________________", pdfCommon.document.PageSize.Left + 300, 460 - endint, 0);
            gcmc = xm.Ztbxx.DicData["Zxr"];
            if (gcmc.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc, pdfCommon.document.PageSize.Left + 398, 462 - endint, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 482 - endint, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(10), pdfCommon.document.PageSize.Left + 398, 462 - endint, 0);
            }
            
            
            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 29, 370 - endint, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29, 350 - endint, 0);
            // The representative values follow the same rule, on the second label line at 350.
            gcmc = xm.Ztbxx.DicData["ZbrDb"];
            if ( gcmc.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc, pdfCommon.document.PageSize.Left + 124, 352 - endint, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(0, 10), pdfCommon.document.PageSize.Left + 124, 372 - endint, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(10), pdfCommon.document.PageSize.Left + 124, 352 - endint, 0);
            }

            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 370 - endint, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300, 350 - endint, 0);
            gcmc = xm.Ztbxx.DicData["ZxrDb"];
            if ( gcmc.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc, pdfCommon.document.PageSize.Left + 398, 352 - endint, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 372 - endint, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(10), pdfCommon.document.PageSize.Left + 398, 352 - endint, 0);
            }
            

            cb.ShowTextAligned(Element.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50, 240 - endint, 0);
            gcmc = gcmc = xm.Ztbxx.DicData["Bzr"];
            if (gcmc.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc, pdfCommon.document.PageSize.Left + 125, 242 - endint, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 262 - endint, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(10), pdfCommon.document.PageSize.Left + 125, 242 - endint, 0);
            }

           
            cb.ShowTextAligned(Element.ALIGN_LEFT, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 320, 240 - endint, 0);
            gcmc = xm.Ztbxx.DicData["Fhr"];
            if (gcmc.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc, pdfCommon.document.PageSize.Left + 398, 242 - endint, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 262 - endint, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(10), pdfCommon.document.PageSize.Left + 398, 242 - endint, 0);                
            }

            // An empty stored date stays empty, and other values are parsed and reformatted. A
            // formatted date is never empty, so the Length check below is true just when the
            // stored date was empty, and then a blank year, month and day template is printed
            // instead.
            gcmc = xm.Ztbxx.DicData["BzTime"];
            if (gcmc != "")
            {
                DateTime dt = Convert.ToDateTime(gcmc);
                gcmc = dt.ToString("yyyy年MM月dd日");
            }
            if (gcmc.Length == 0)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "编制时间: 年 月 日", pdfCommon.document.PageSize.Left + 42, 150 - endint, 0);
            }
            else {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "编制时间:" + gcmc, pdfCommon.document.PageSize.Left + 42, 150 - endint, 0); 
            }

            // The review date follows the same empty-or-template rule as the preparation date.
            gcmc = xm.Ztbxx.DicData["FhTime"];
            if (gcmc != "")
            {
                gcmc = Convert.ToDateTime(gcmc).ToString("yyyy年MM月dd日");
            }
            if (gcmc.Length == 0)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "复核时间: 年 月 日", pdfCommon.document.PageSize.Left + 315, 150 - endint, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "复核时间:" + gcmc, pdfCommon.document.PageSize.Left + 315, 150 - endint, 0);
            }
           
            //设印章字体
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10f);

            // The captions sit 10 points below their underlines (450 under 460, 340 under 350, 230
            // under 240) and share the endint shift.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 450 - endint, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位资质专用章)", pdfCommon.document.PageSize.Left + 440, 450 - endint, 0);

            cb.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172, 340 - endint, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440, 340 - endint, 0);

            cb.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Left + 138, 230 - endint, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 230 - endint, 0);



            // Closes the text block; all cover drawing for this page is done.
            cb.EndText();
        }

        /// <summary>
        /// 项目汇总表_总表
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteXmhz(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Unlike the covers, this page is built as flowing content inside the chapter, and the
            // chapter is added to the document only at the end.
            pdfCommon.NewPage(1);
            Chapter chapter;
            chapter = pdfCommon.CreateChapter(report.ReportChapter, true);

            Paragraph paragraph;

            // The centred title takes its font, size, style and colour from the report's title
            // settings.
            paragraph = new Paragraph(report.ReportTitle.Title,
                                  pdfCommon.SetFont(report.ReportTitle.Font,
                                                 report.ReportTitle.FontSize,
                                                 report.ReportTitle.FontStyle,
                                                 report.ReportTitle.FontColor));

            paragraph.Alignment = Element.ALIGN_CENTER;
            chapter.Add(paragraph);

            // The label is a phrase with the project name appended as a chunk in the same 9-point
            // font, so both print as one line.
            Phrase _phrase = new Phrase("工程名称:", pdfCommon.SetFont("宋体",
                                                                    9,
                                                                    Font.NORMAL,
                                                                    iTextSharp.text.Color.BLACK));
            Chunk _chunk = new Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体",
                                                                   9,
                                                                   Font.NORMAL,
                                                                   iTextSharp.text.Color.BLACK));
            _phrase.Add(_chunk);
            chapter.Add(_phrase);
            // These are relative widths: index 1, name 4, and four amount columns at 2 each, so
            // the name column is twice as wide as an amount column.
            float[] _tableRelativeWidths = { 1f, 4f, 2f, 2f, 2f, 2f };
            Font _fontTitle = pdfCommon.SetFont(report.ReportTableHeader.Font,
                                             report.ReportTableHeader.FontSize,
                                             report.ReportTableHeader.FontStyle,
                                             report.ReportTableHeader.FontColor);
            Font _fontContent = pdfCommon.SetFont(report.ReportTableContent.Font,
                                                 report.ReportTableContent.FontSize,
                                                 report.ReportTableContent.FontStyle,
                                                 report.ReportTableContent.FontColor);
            PdfPTable tab = pdfCommon.CreatePDFTable(_tableRelativeWidths);

            pdfCommon.AddToCell(tab, "序号", 1, 1, 1, 5, _fontTitle);
            pdfCommon.AddToCell(tab, "单项工程名称", 1, 1, 1, 5, _fontTitle);
            pdfCommon.AddToCell(tab, "金额（元）", 1, 1, 1, 5, _fontTitle);

            // The array is reused for the nested header. The 其中 caption sits above three equal
            // sub-headings, 暂估价, 安全文明施工费 and 规费, and the nested table is placed in the outer
            // header after 金额.
            _tableRelativeWidths = new float[] { 2f, 2f, 2f };
            PdfPTable innerTable1 = pdfCommon.CreatePDFTable(_tableRelativeWidths);
            pdfCommon.AddToCell(innerTable1, "其中：(元)", 1, 4, 1, 5, _fontTitle);
            pdfCommon.AddToCell(innerTable1, "暂估价", 1, 1, 1, 5, _fontTitle);
            pdfCommon.AddToCell(innerTable1, "安全文明施工费", 1, 1, 1, 5, _fontTitle);
            pdfCommon.AddToCell(innerTable1, "规费", 1, 1, 1, 5, _fontTitle);
            pdfCommon.AddToCell(tab, innerTable1, 1, 4);

            // index is shared by both loops below, so agency-fee rows continue the numbering after
            // the project rows.
            int index = 1;
            decimal totalzzj = 0;
            decimal totalgcj = 0;
            decimal totalaqimt = 0;
            decimal totalgf = 0;
            // Only entries with Lb equal to 2 are listed. Each one adds six cells, one full table
            // row, in column order.
            foreach (Dwgc Dwgc in xm.gGcList.Where(s => s.Lb == 2))
            {
                pdfCommon.AddToCell(tab, index++.ToString(), 1, 1, 1, 5, _fontContent);
                pdfCommon.AddToCell(tab, Dwgc.DicData["Mc"], 1, 1, 0, 5, _fontContent);

                // Each amount is read from its DicData string, passed through ConvertToDecimal and
                // MathRound(…, 4), and added to its total before display. The totals therefore add
                // up exactly the values the rows pass to ConvertToJe. Zzj feeds the amount column,
                // Zgj the 暂估价 column, Aqwmf the safety column and Gf the fee column.
                decimal zzj = Alvorio.CreatePdf.WriteCommon.MathRound(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(Dwgc.DicData["Zzj"]), 4);
                totalzzj += zzj;
                pdfCommon.AddToCell(tab, Alvorio.CreatePdf.WriteCommon.ConvertToJe(zzj.ToString()), 1, 1, 2, 5, _fontContent);

                decimal gcj = Alvorio.CreatePdf.WriteCommon.MathRound(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(Dwgc.DicData["Zgj"]), 4);
                totalgcj += gcj;
                pdfCommon.AddToCell(tab, Alvorio.CreatePdf.WriteCommon.ConvertToJe(gcj.ToString()), 1, 1, 2, 5, _fontContent);

                decimal aqimt = Alvorio.CreatePdf.WriteCommon.MathRound(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(Dwgc.DicData["Aqwmf"]), 4);
                totalaqimt += aqimt;

                pdfCommon.AddToCell(tab, Alvorio.CreatePdf.WriteCommon.ConvertToJe(aqimt.ToString()), 1, 1, 2, 5, _fontContent);

                decimal gf = Alvorio.CreatePdf.WriteCommon.MathRound(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(Dwgc.DicData["Gf"]), 4);

                totalgf += gf;
                pdfCommon.AddToCell(tab, Alvorio.CreatePdf.WriteCommon.ConvertToJe(gf.ToString()), 1, 1, 2, 5, _fontContent);

            }

            // Every QtxxList entry whose Key equals 招标代理费 exactly adds its own row. Its value
            // counts only toward the amount total, so two matching entries add two rows and both
            // values.
            foreach (QingBiaoData Qingbiao in xm.QtxxList)
            {
                if (Qingbiao.DicData["Key"] == "招标代理费")
                {
                    pdfCommon.AddToCell(tab, index++.ToString(), 1, 1, 1, 5, _fontContent);
                    pdfCommon.AddToCell(tab, Qingbiao.DicData["Key"], 1, 1, 0, 5, _fontContent);
                    decimal val = Alvorio.CreatePdf.WriteCommon.MathRound(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(Qingbiao.DicData["Value"]), 4);
                    totalzzj += val;
                    pdfCommon.AddToCell(tab, Alvorio.CreatePdf.WriteCommon.ConvertToJe(val.ToString()), 1, 1, 2, 5, _fontContent);
                    // The three empty cells fill out the row to six cells so that following rows
                    // stay aligned.
                    pdfCommon.AddToCell(tab, "", 1, 1, 2, 5, _fontTitle);
                    pdfCommon.AddToCell(tab, "", 1, 1, 2, 5, _fontTitle);
                    pdfCommon.AddToCell(tab, "", 1, 1, 2, 5, _fontTitle);
                }
            }

            // The totals are accumulated whether or not this row prints; the flag only controls
            // drawing.
            if (report.ReportTableSum.IsPrint)
            {
                Font _fontSum = pdfCommon.SetFont(report.ReportTableSum.Font,
                                                 report.ReportTableSum.FontSize,
                                                 report.ReportTableSum.FontStyle,
                                                 report.ReportTableSum.FontColor);
                // The 合计 cell takes the place of the index and name columns, and the four total
                // cells below line up under the four amount columns.
                pdfCommon.AddToCell(tab, "合计", 1, 2, 1, 5, _fontSum);
                pdfCommon.AddToCell(tab, Alvorio.CreatePdf.WriteCommon.ConvertToJe(totalzzj.ToString()),1, 1, 2, 5, _fontSum);
                pdfCommon.AddToCell(tab, Alvorio.CreatePdf.WriteCommon.ConvertToJe(totalgcj.ToString()), 1, 1, 2, 5, _fontSum);
                pdfCommon.AddToCell(tab, Alvorio.CreatePdf.WriteCommon.ConvertToJe(totalaqimt.ToString()), 1, 1, 2, 5, _fontSum);
                pdfCommon.AddToCell(tab, Alvorio.CreatePdf.WriteCommon.ConvertToJe(totalgf.ToString()), 1, 1, 2, 5, _fontSum);
            }
            // The table joins the chapter only after all rows are added, so it is rendered
            // complete.
            chapter.Add(tab);
            // Adds a page break at the end of the chapter so whatever the document receives next
            // starts on a fresh page.
            chapter.NewPage();
            // The chapter goes to the document last, carrying the title, name line and table added
            // above.
            pdfCommon.document.Add(chapter);
            
        }
    }
}
