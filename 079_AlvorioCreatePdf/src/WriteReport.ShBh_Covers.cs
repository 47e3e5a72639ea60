/*
 * Draws fixed-layout cover and title pages for tender paperwork: two pages for the tender
 * invitation (the cover and the front page), two for the bid (the same pair), and a page for the
 * maximum bid limit. Each method starts a page, adds a chapter built from report.ReportChapter,
 * opens a text block on the writer's direct content and places every string at absolute
 * coordinates before closing the block. Values come from xm.Xmxx and from the keyed strings in
 * xm.Ztbxx.DicData. Long names are cut into fixed-width chunks. The extra height a wrapped project
 * name takes is kept in a running offset that lowers every element drawn after it.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        #region 封面
        /// <summary>
        /// Draws the invitation cover. The project name wraps at 15 characters per line over an
        /// underline. Below it come the title, the registration number, the tendering party, its
        /// representative and the compile date. Every element after the name is lowered by 30
        /// points for each extra name line.
        /// </summary>
        public static void WriteFm_ZB_ShBh(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // All five methods open with this same sequence: the page call, then adding the
            // chapter to the document, and only then the direct-content text. The text is drawn at
            // absolute positions and is not laid out by the document's flow.
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            // BeginText opens a text block that stays open until the EndText at the end of the
            // method. Each ShowTextAligned call in between uses the font and size from the most
            // recent SetFontAndSize call.
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            //写项目名称前置的下划线数
            //写项目名称
            string mc = xm.Xmxx.Mc;
            int WordNumByLine = 15;
            int XmmcFrontLine = 0;
            // sNo is a ceiling division of the name length by the chunk width. A 32-character name
            // gives 32 / 15 = 2, plus 1 for the remainder of 2, so 3 lines. A 30-character name
            // gives exactly 2 lines. An empty name gives 0, so the loop draws nothing and no
            // offset is added.
            int sNo = (mc.Length % WordNumByLine == 0) ? (mc.Length / WordNumByLine) : (mc.Length / WordNumByLine) + 1;
            // The underline has twice as many underscores as there are characters per line, 30
            // here. It is redrawn under every name line.
            string sXmmcFrontLine = "".PadLeft(WordNumByLine * 2, '_');
            for (int i = 0; i < sNo; i++)
            {
                string s = "";
                // Only the last line takes the remainder. For a 32-character name that is
                // Substring(30, 2). When the length is an exact multiple of 15 the remainder is 0,
                // so a full 15-character chunk is taken instead, which keeps Substring inside the
                // string.
                if (i == sNo - 1)
                {
                    s = mc.Substring(i * WordNumByLine, ((mc.Length % WordNumByLine != 0) ? mc.Length % WordNumByLine : WordNumByLine));
                    // On the last line the underline gains leading spaces and a trailing suffix.
                    // The suffix text then follows the underline on the same row as the final
                    // chunk of the name.
                    sXmmcFrontLine = "            " + sXmmcFrontLine + "项目施工招标";
                }
                else
                {
                    s = mc.Substring(i * WordNumByLine, WordNumByLine);
                    // Each line except the last adds 30 to XmmcFrontLine, the downward shift
                    // applied to every later element. A 3-line name adds 60, moving the title from
                    // y 650 to 590.
                    XmmcFrontLine += 30;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, s, pdfCommon.document.PageSize.Width / 2 - 85, 762 - i * 50, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sXmmcFrontLine, pdfCommon.document.PageSize.Width / 2 - 85, 760 - i * 50, 0);
            }
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 20);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title is centred 18 points right of page centre, at the font size carried by
            // report.ReportTitle.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 650 - XmmcFrontLine, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 18);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "____________________________________（报建编号及标段号）", pdfCommon.document.PageSize.Width / 2 + 18, 582 - XmmcFrontLine, 0);
            // The registration number is drawn at a fixed x of 180 on the same baseline as the
            // centred underline. It lands over the left blank part of that line instead of being
            // centred.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, xm.Xmxx.DicData["Bh"], 180, 582 - XmmcFrontLine, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            //写招标人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 450 - XmmcFrontLine, 0);
            //写法人
            mc = xm.Ztbxx.DicData["Zbr"];
            // The tendering party wraps at 25 characters. A 26-character party takes two lines: 25
            // characters, then 1.
            WordNumByLine = 25;
            sNo = (mc.Length % WordNumByLine == 0) ? (mc.Length / WordNumByLine) : (mc.Length / WordNumByLine) + 1;
            sXmmcFrontLine = "".PadLeft(WordNumByLine * 2, '_');
            for (int i = 0; i < sNo; i++)
            {
                string s = "";
                if (i == sNo - 1)
                {
                    s = mc.Substring(i * WordNumByLine, ((mc.Length % WordNumByLine != 0) ? mc.Length % WordNumByLine : WordNumByLine));
                }
                else
                {
                    s = mc.Substring(i * WordNumByLine, WordNumByLine);
                }
                // The first line of the party sits 2 points above its label's baseline, which is
                // page height minus 450 less the shift. Each further line adds i * 20, so it is
                // placed 20 points higher than the one before.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s, 120, pdfCommon.document.PageSize.Height - 448 + i * 20 - XmmcFrontLine, 0);
            }
            //写法定代表人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人或其授权委托人: ________________________________", 50, pdfCommon.document.PageSize.Height - 570 - XmmcFrontLine, 0);
            mc = xm.Ztbxx.DicData["ZbrDb"];
            // The representative wraps at 16 characters and starts at x 260, after the longer
            // label. Like the party lines, its extra lines step upward by 20 points.
            WordNumByLine = 16;
            sNo = (mc.Length % WordNumByLine == 0) ? (mc.Length / WordNumByLine) : (mc.Length / WordNumByLine) + 1;
            sXmmcFrontLine = "".PadLeft(WordNumByLine * 2, '_');
            for (int i = 0; i < sNo; i++)
            {
                string s = "";
                if (i == sNo - 1)
                {
                    s = mc.Substring(i * WordNumByLine, ((mc.Length % WordNumByLine != 0) ? mc.Length % WordNumByLine : WordNumByLine));
                    sXmmcFrontLine += "项目施工招标";
                }
                else
                {
                    s = mc.Substring(i * WordNumByLine, WordNumByLine);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s, 260, pdfCommon.document.PageSize.Height - 568 + i * 20 - XmmcFrontLine, 0);
            }
            #region 写时间
            mc = xm.Ztbxx.DicData["BzTime"];
            // An empty compile date is drawn as an empty string. Any other value goes through
            // Convert.ToDateTime, which parses using the current culture and throws
            // FormatException on text it cannot read, before EndText is reached.
            if (mc != "")
            {
                mc = Convert.ToDateTime(mc).ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, mc, pdfCommon.document.PageSize.Width / 2, pdfCommon.document.PageSize.Height - 690 - XmmcFrontLine, 0);
            #endregion
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The 10-point hint for the unit seal sits at x 520 on the tendering-party label's
            // baseline. The signature hint below it sits on the representative label's baseline.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位公章)", 520, pdfCommon.document.PageSize.Height - 450 - XmmcFrontLine, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", 520, pdfCommon.document.PageSize.Height - 570 - XmmcFrontLine, 0);
            cb.EndText();
        }

        /// <summary>
        /// Draws the invitation front page. The registration number goes at the top right. The
        /// project name wraps at 18 characters with a suffix on its last underline, followed by the
        /// title. Two columns hold the tendering party and the consultant with their
        /// representatives, then the compiler, the checker and their dates. Everything below the
        /// name is lowered 30 points per extra name line.
        /// </summary>
        public static void WriteFy_ZB_ShBh(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();
            string mc = xm.Xmxx.Mc;
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // ALIGN_RIGHT ends the registration-number text at the page's left edge plus 560, so a
            // longer number grows leftward from that point.
            cb.ShowTextAligned(PdfContentByte.ALIGN_RIGHT, "工程报建号：" + xm.Xmxx.DicData["Bh"], pdfCommon.document.PageSize.Left + 560, 780, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            //写项目名称前置的下划线数
            //写项目名称
            int WordNumByLine = 18;
            int XmmcFrontLine = 0;
            // This is the same ceiling division with 18 characters per line. A 40-character name
            // gives 3 lines and an offset of 60.
            int sNo = (mc.Length % WordNumByLine == 0) ? (mc.Length / WordNumByLine) : (mc.Length / WordNumByLine) + 1;
            string sXmmcFrontLine = "".PadLeft(WordNumByLine * 2, '_');
            for (int i = 0; i < sNo; i++)
            {
                string s = "";
                if (i == sNo - 1)
                {
                    s = mc.Substring(i * WordNumByLine, ((mc.Length % WordNumByLine != 0) ? mc.Length % WordNumByLine : WordNumByLine));
                    sXmmcFrontLine = "    " + sXmmcFrontLine + "工程";
                }
                else
                {
                    s = mc.Substring(i * WordNumByLine, WordNumByLine);
                    XmmcFrontLine += 30;
                }
                // Name lines are centred 18 points right of page centre and step down 50 points
                // each. Each underline sits 2 points below its text.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, s, pdfCommon.document.PageSize.Width / 2 + 18, 722 - i * 50, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sXmmcFrontLine, pdfCommon.document.PageSize.Width / 2 + 18, 720 - i * 50, 0);
            }
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 600 - XmmcFrontLine, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            //写招标人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: ______________________", pdfCommon.document.PageSize.Left + 50, 460 - XmmcFrontLine, 0);
            // The tendering party in the left column wraps at 12 characters at x +125. Its first
            // line sits 2 points above the 460 baseline, and further lines go 20 points higher
            // each.
            mc = xm.Ztbxx.DicData["Zbr"];
            WordNumByLine = 12;
            sNo = (mc.Length % WordNumByLine == 0) ? (mc.Length / WordNumByLine) : (mc.Length / WordNumByLine) + 1;
            sXmmcFrontLine = "".PadLeft(WordNumByLine * 2, '_');
            for (int i = 0; i < sNo; i++)
            {
                string s = "";
                if (i == sNo - 1)
                {
                    s = mc.Substring(i * WordNumByLine, ((mc.Length % WordNumByLine != 0) ? mc.Length % WordNumByLine : WordNumByLine));
                }
                else
                {
                    s = mc.Substring(i * WordNumByLine, WordNumByLine);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s, pdfCommon.document.PageSize.Left + 125, 462 + i * 20 - XmmcFrontLine, 0);
            }
            //写造价咨询人、机构
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程造价", pdfCommon.document.PageSize.Left + 320, 520 - XmmcFrontLine, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "咨 询 人", pdfCommon.document.PageSize.Left + 320, 500 - XmmcFrontLine, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标代理", pdfCommon.document.PageSize.Left + 320, 480 - XmmcFrontLine, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "机   构: ______________________", pdfCommon.document.PageSize.Left + 320, 460 - XmmcFrontLine, 0);
            // The consultant wraps at 12 characters like the party on the left, drawn at x +398.
            mc = xm.Ztbxx.DicData["Zxr"];
            WordNumByLine = 12;
            sNo = (mc.Length % WordNumByLine == 0) ? (mc.Length / WordNumByLine) : (mc.Length / WordNumByLine) + 1;
            sXmmcFrontLine = "".PadLeft(WordNumByLine * 2, '_');
            for (int i = 0; i < sNo; i++)
            {
                string s = "";
                if (i == sNo - 1)
                {
                    s = mc.Substring(i * WordNumByLine, ((mc.Length % WordNumByLine != 0) ? mc.Length % WordNumByLine : WordNumByLine));
                }
                else
                {
                    s = mc.Substring(i * WordNumByLine, WordNumByLine);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s, pdfCommon.document.PageSize.Left + 398, 462 + i * 20 - XmmcFrontLine, 0);
            }

            //写法人代表
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 29, 400 - XmmcFrontLine, 0);
            // The two representative rows share the 380 baseline. The label starts 20 points
            // above, on its own row.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ______________________", pdfCommon.document.PageSize.Left + 29, 380 - XmmcFrontLine, 0);
            //写法定代表人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xm.Ztbxx.DicData["ZbrDb"], pdfCommon.document.PageSize.Left + 124, 382 - XmmcFrontLine, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 400 - XmmcFrontLine, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ______________________", pdfCommon.document.PageSize.Left + 300, 380 - XmmcFrontLine, 0);
            //写法定咨询代表人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xm.Ztbxx.DicData["ZxrDb"], pdfCommon.document.PageSize.Left + 398, 382 - XmmcFrontLine, 0);

            //写编制人、复核人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 人: ______________________", pdfCommon.document.PageSize.Left + 50, 300 - XmmcFrontLine, 0);
            // The compiler and checker values are drawn as single unwrapped strings, 2 points
            // above their label baseline.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xm.Ztbxx.DicData["Bzr"], pdfCommon.document.PageSize.Left + 125, 302 - XmmcFrontLine, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 人: ______________________", pdfCommon.document.PageSize.Left + 320, 300 - XmmcFrontLine, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xm.Ztbxx.DicData["Fhr"], pdfCommon.document.PageSize.Left + 398, 302 - XmmcFrontLine, 0);
            //写编制时间、复核时间
            mc = xm.Ztbxx.DicData["BzTime"];
            // An empty compile date prints a blank year-month-day placeholder with no label. A
            // non-empty date is parsed, formatted and prefixed with its own label, and unreadable
            // text throws FormatException.
            if (mc.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "  年  月  日", pdfCommon.document.PageSize.Left + 42, 220 - XmmcFrontLine, 0);
            }
            else
            {
                DateTime dt = Convert.ToDateTime(mc);
                string str = "编制时间:" + dt.ToString("yyyy年MM月dd日");
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 42, 220 - XmmcFrontLine, 0);
            }
            // The check date follows the same empty-or-parse rule, in the right column at x +315.
            mc = xm.Ztbxx.DicData["FhTime"];
            if (mc.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "  年  月  日", pdfCommon.document.PageSize.Left + 315, 220 - XmmcFrontLine, 0);
            }
            else
            {
                DateTime dt = Convert.ToDateTime(mc);
                string str = "复核时间:" + dt.ToString("yyyy年MM月dd日");
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 315, 220 - XmmcFrontLine, 0);
            }

            // At size 10, the seal hints sit 10 points below the party baseline (450 against 460).
            // The signature hints sit 10 below the representative baseline (370 against 380), and
            // the stamp hints 10 below the compiler row.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 450 - XmmcFrontLine, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 440, 450 - XmmcFrontLine, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172, 370 - XmmcFrontLine, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440, 370 - XmmcFrontLine, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Left + 138, 290 - XmmcFrontLine, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 290 - XmmcFrontLine, 0);
            cb.EndText();
        }
        #endregion

        #region 投标文件
        /// <summary>
        /// Draws the bid cover with the same name, title and number layout as the invitation cover,
        /// but with bidder fields. Here the bidder and representative rows use fixed y values less
        /// the shift, not values taken from the page height. Their extra lines step downward.
        /// </summary>
        public static void WriteFm_TB_ShBh(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            //写项目名称前置的下划线数
            //写项目名称
            string mc = xm.Xmxx.Mc;
            // The project name wraps at 15 characters and shifts later rows by 30 per extra line,
            // as on the invitation cover.
            int WordNumByLine = 15;
            int XmmcFrontLine = 0;
            int sNo = (mc.Length % WordNumByLine == 0) ? (mc.Length / WordNumByLine) : (mc.Length / WordNumByLine) + 1;
            string sXmmcFrontLine = "".PadLeft(WordNumByLine * 2, '_');
            for (int i = 0; i < sNo; i++)
            {
                string s = "";
                if (i == sNo - 1)
                {
                    s = mc.Substring(i * WordNumByLine, ((mc.Length % WordNumByLine != 0) ? mc.Length % WordNumByLine : WordNumByLine));
                    sXmmcFrontLine = "            " + sXmmcFrontLine + "项目施工招标";
                }
                else
                {
                    s = mc.Substring(i * WordNumByLine, WordNumByLine);
                    XmmcFrontLine += 30;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, s, pdfCommon.document.PageSize.Width / 2 - 85, 762 - i * 50, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sXmmcFrontLine, pdfCommon.document.PageSize.Width / 2 - 85, 760 - i * 50, 0);
            }
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 20);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 650 - XmmcFrontLine, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 18);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "____________________________________（报建编号及标段号）", pdfCommon.document.PageSize.Width / 2 + 18, 582 - XmmcFrontLine, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, xm.Xmxx.DicData["Bh"], 180, 582 - XmmcFrontLine, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            //写投标人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人: __________________________________________________", 50, 450 - XmmcFrontLine, 0);
            //投标人
            mc = xm.Ztbxx.DicData["Tbr"];
            // The bidder wraps at 25 characters. Each further line is drawn 20 points lower (450 -
            // i * 20), so a 30-character bidder puts its second line at 430 less the shift.
            WordNumByLine = 25;
            sNo = (mc.Length % WordNumByLine == 0) ? (mc.Length / WordNumByLine) : (mc.Length / WordNumByLine) + 1;
            sXmmcFrontLine = "".PadLeft(WordNumByLine * 2, '_');
            for (int i = 0; i < sNo; i++)
            {
                string s = "";
                if (i == sNo - 1)
                {
                    s = mc.Substring(i * WordNumByLine, ((mc.Length % WordNumByLine != 0) ? mc.Length % WordNumByLine : WordNumByLine));
                }
                else
                {
                    s = mc.Substring(i * WordNumByLine, WordNumByLine);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s, 120, 450 - i * 20 - XmmcFrontLine, 0);
            }
            //写法定代表人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人或其授权委托人: ________________________________", 50, 330 - XmmcFrontLine, 0);
            // The bidder's representative wraps at 16 characters at x 260 and steps downward like
            // the bidder.
            mc = xm.Ztbxx.DicData["TbrDb"];
            WordNumByLine = 16;
            sNo = (mc.Length % WordNumByLine == 0) ? (mc.Length / WordNumByLine) : (mc.Length / WordNumByLine) + 1;
            sXmmcFrontLine = "".PadLeft(WordNumByLine * 2, '_');
            for (int i = 0; i < sNo; i++)
            {
                string s = "";
                if (i == sNo - 1)
                {
                    s = mc.Substring(i * WordNumByLine, ((mc.Length % WordNumByLine != 0) ? mc.Length % WordNumByLine : WordNumByLine));
                }
                else
                {
                    s = mc.Substring(i * WordNumByLine, WordNumByLine);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s, 260, 330 - i * 20 - XmmcFrontLine, 0);
            }
            #region 写时间
            mc = xm.Ztbxx.DicData["BzTime"];
            // An empty date stays empty. Otherwise it is parsed and reformatted, and unreadable
            // text throws FormatException. The result is centred on the page at 210 less the
            // shift.
            if (mc != "")
            {
                mc = Convert.ToDateTime(mc).ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, mc, pdfCommon.document.PageSize.Width / 2, 210 - XmmcFrontLine, 0);
            #endregion
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The hints at x 520 share the baselines of the bidder label (450) and the
            // representative label (330).
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位公章)", 520, 450 - XmmcFrontLine, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", 520, 330 - XmmcFrontLine, 0);
            cb.EndText();
        }

        /// <summary>
        /// Draws the bid front page as labelled rows: tendering party, project name, total price in
        /// figures and in words, bidder, representative, compiler and date. Here the name comes
        /// from DicData["Mc"] instead of Xmxx.Mc. Tzh grows by 20 for each extra name line and
        /// lowers every row after the name.
        /// </summary>
        public static void WriteFy_TB_ShBh(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();
            string mc = xm.Xmxx.DicData["Mc"];
            string zzj = xm.Ztbxx.DicData["Zzj"];
            string tbr = xm.Ztbxx.DicData["Tbr"];
            string bzTime = xm.Ztbxx.DicData["BzTime"];
            // The date is parsed and formatted before any drawing, so a value Convert.ToDateTime
            // cannot read throws before any text is shown. An empty value stays empty, and the
            // date row then shows only its label.
            if (bzTime != "")
            {
                bzTime = Convert.ToDateTime(bzTime).ToString("yyyy年MM月dd日");
            }
            string tbrDb = xm.Ztbxx.DicData["TbrDb"];
            string bzr = xm.Ztbxx.DicData["Bzr"];
            string sMC = mc;
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_RIGHT, "工程报建号：" + xm.Xmxx.DicData["Bh"], pdfCommon.document.PageSize.Left + 560, 780, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            //投标文件致标题
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 760, 0);
            //正文开始
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 12);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 130, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", 150, pdfCommon.document.PageSize.Height - 127, 0);
            sMC = mc;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程名称: __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160, 0);
            int MaxWordNum = 25;//一行最多字数
            int Tzh = 0;
            // With 25 characters per line, a 60-character name gives 3 lines and Tzh of 40. That
            // pushes the total-price row from page height minus 190 to minus 230.
            int sNo = (sMC.Length % MaxWordNum == 0) ? (sMC.Length / MaxWordNum) : (sMC.Length / MaxWordNum) + 1;
            string sBHX = "".PadLeft(MaxWordNum * 2, '_');//写项目名称前置的下划线
            for (int i = 0; i < sNo; i++)
            {
                string s = "";
                if (i == sNo - 1)
                {
                    s = sMC.Substring(i * MaxWordNum, ((sMC.Length % MaxWordNum != 0) ? sMC.Length % MaxWordNum : MaxWordNum));
                }
                else
                {
                    s = sMC.Substring(i * MaxWordNum, MaxWordNum);
                    Tzh += 20;
                }
                // Name lines start 2 points above the label baseline and step down 20 points each,
                // matching the 20 added to Tzh per extra line.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s, 150, pdfCommon.document.PageSize.Height - 158 - i * 20, 0);
            }
            //投标总价计算大小写数目
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标总价(小写): ____________________________________________________", 85, pdfCommon.document.PageSize.Height - 190 - Tzh, 0);
            // The total is drawn as the stored text, without reformatting, at x 180 over its
            // underline.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, zzj, 180, pdfCommon.document.PageSize.Height - 188 - Tzh, 0);
            //大写金额
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "        (大写): ____________________________________________________", 85, pdfCommon.document.PageSize.Height - 210 - Tzh, 0);
            // An empty total prints no words. Otherwise Convert.ToDecimal throws on a non-numeric
            // total. The amount in words comes from WriteCommon.MoneyChange.
            sMC = zzj != "" ? WriteCommon.MoneyChange(Convert.ToDecimal(zzj)) : "";
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sMC, 180, pdfCommon.document.PageSize.Height - 208 - Tzh, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投  标  人: ________________________________________________________", 85, pdfCommon.document.PageSize.Height - 305 - Tzh, 0);
            //投标人
            sMC = tbr;
            // The bidder wraps at the same 25 characters at x 160, stepping down 20 per line.
            // Extra bidder lines do not add to Tzh, so rows after it are placed only by the name's
            // shift.
            sNo = (sMC.Length % MaxWordNum == 0) ? (sMC.Length / MaxWordNum) : (sMC.Length / MaxWordNum) + 1;
            sBHX = "".PadLeft(MaxWordNum * 2, '_');//写项目名称前置的下划线
            for (int i = 0; i < sNo; i++)
            {
                string s = "";
                if (i == sNo - 1)
                {
                    s = sMC.Substring(i * MaxWordNum, ((sMC.Length % MaxWordNum != 0) ? sMC.Length % MaxWordNum : MaxWordNum));
                }
                else
                {
                    s = sMC.Substring(i * MaxWordNum, MaxWordNum);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s, 160, pdfCommon.document.PageSize.Height - 303 - i * 20 - Tzh, 0);
            }
            //法定代表人或授权委托人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", 85, pdfCommon.document.PageSize.Height - 360 - Tzh, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ________________________________________________________", 85, pdfCommon.document.PageSize.Height - 375 - Tzh, 0);
            //写法定代表人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tbrDb, 160, pdfCommon.document.PageSize.Height - 373 - Tzh, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编  制  人: ________________________________________________________", 85, pdfCommon.document.PageSize.Height - 445 - Tzh, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, bzr, 160, pdfCommon.document.PageSize.Height - 443 - Tzh, 0);
            sMC = "编制时间: " + bzTime;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sMC, 85, pdfCommon.document.PageSize.Height - 510 - Tzh, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The 10-point hints sit 20 points left of page centre, 10 points below the baselines
            // of the bidder, representative and compiler rows.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 315 - Tzh, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 385 - Tzh, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（造价人员签字盖专用章）", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 455 - Tzh, 0);
            cb.EndText();
        }
        #endregion
        #region 标底
        /// <summary>
        /// Draws the maximum bid limit page. The project name wraps at 18 characters with 30-point
        /// line spacing and a 20-point shift per extra line. Then come the title, the limit in
        /// figures and in words, two columns for the tendering party and the consultant, their
        /// representatives, the compiler and checker, and both dates.
        /// </summary>
        public static void WriteFy_BD_ShBh(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();
            string mc = xm.Xmxx.Mc;
            string zzj = xm.Ztbxx.DicData["Zzj"];
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_RIGHT, "工程报建号：" + xm.Xmxx.DicData["Bh"], pdfCommon.document.PageSize.Left + 560, 780, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            //写项目名称前置的下划线数
            //写项目名称
            #region 写项目名称
            int WordNumByLine = 18;
            int XmmcFrontLine = 0;
            // This is the same ceiling division with 18 characters per line. A 40-character name
            // gives 3 lines.
            int sNo = (mc.Length % WordNumByLine == 0) ? (mc.Length / WordNumByLine) : (mc.Length / WordNumByLine) + 1;
            string sXmmcFrontLine = "".PadLeft(WordNumByLine * 2, '_');
            for (int i = 0; i < sNo; i++)
            {
                string s = "";
                if (i == sNo - 1)
                {
                    s = mc.Substring(i * WordNumByLine, ((mc.Length % WordNumByLine != 0) ? mc.Length % WordNumByLine : WordNumByLine));
                    sXmmcFrontLine = "    " + sXmmcFrontLine + "工程";
                }
                else
                {
                    s = mc.Substring(i * WordNumByLine, WordNumByLine);
                    // Each line but the last adds 20 to the shift while lines step 30 apart. A
                    // 40-character name shifts later rows by 40, moving the title from 630 to 590.
                    XmmcFrontLine += 20;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, s, pdfCommon.document.PageSize.Width / 2 + 18, 722 - i * 30, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sXmmcFrontLine, pdfCommon.document.PageSize.Width / 2 + 18, 720 - i * 30, 0);
            }
            #endregion
            #region 写标题
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 630 - XmmcFrontLine, 0);
            #endregion
            #region 招标人及机构
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "最高投标限价(小写): ________________________________________________", 33, 560 - XmmcFrontLine, 0);
            #region 写最高限价
            // The limit in figures is the raw stored string, drawn at x 200, 2 points above its
            // label's baseline.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, zzj, 200, 562 - XmmcFrontLine, 0);
            #endregion
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "        (大写): ________________________________________________", 65, 540 - XmmcFrontLine, 0);
            #region 写大写最高限价
            // An empty limit prints no words. Convert.ToDecimal throws on a non-numeric limit; the
            // figure above is drawn before this call, so a bad value fails after part of the page is
            // already written.
            mc = zzj != "" ? WriteCommon.MoneyChange(Convert.ToDecimal(zzj)) : "";
            // The amount in words shares the 200 x position, 2 points above the second label's
            // baseline.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc, 200, 542 - XmmcFrontLine, 0);
            #endregion
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 50, 420 - XmmcFrontLine, 0);
            // The tendering party wraps at 12 characters at x +128. The first line sits 2 points
            // above the 420 baseline, and further lines go 20 points higher each.
            mc = xm.Ztbxx.DicData["Zbr"];
            WordNumByLine = 12;
            sNo = (mc.Length % WordNumByLine == 0) ? (mc.Length / WordNumByLine) : (mc.Length / WordNumByLine) + 1;
            sXmmcFrontLine = "".PadLeft(WordNumByLine * 2, '_');
            for (int i = 0; i < sNo; i++)
            {
                string s = "";
                if (i == sNo - 1)
                {
                    s = mc.Substring(i * WordNumByLine, ((mc.Length % WordNumByLine != 0) ? mc.Length % WordNumByLine : WordNumByLine));
                }
                else
                {
                    s = mc.Substring(i * WordNumByLine, WordNumByLine);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s, pdfCommon.document.PageSize.Left + 128, 422 + i * 20 - XmmcFrontLine, 0);
            }
            //工程造价咨询人及机构
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程造价咨询人", pdfCommon.document.PageSize.Left + 300, 440 - XmmcFrontLine, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标代理机构: ____________________", pdfCommon.document.PageSize.Left + 300, 420 - XmmcFrontLine, 0);
            // The consultant wraps at 12 characters at x +412, with the same upward step.
            mc = xm.Ztbxx.DicData["Zxr"];
            WordNumByLine = 12;
            sNo = (mc.Length % WordNumByLine == 0) ? (mc.Length / WordNumByLine) : (mc.Length / WordNumByLine) + 1;
            sXmmcFrontLine = "".PadLeft(WordNumByLine * 2, '_');
            for (int i = 0; i < sNo; i++)
            {
                string s = "";
                if (i == sNo - 1)
                {
                    s = mc.Substring(i * WordNumByLine, ((mc.Length % WordNumByLine != 0) ? mc.Length % WordNumByLine : WordNumByLine));
                }
                else
                {
                    s = mc.Substring(i * WordNumByLine, WordNumByLine);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s, pdfCommon.document.PageSize.Left + 412, 422 + i * 20 - XmmcFrontLine, 0);
            }
            //写法人代表
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 29, 320 - XmmcFrontLine, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29, 300 - XmmcFrontLine, 0);
            mc = xm.Ztbxx.DicData["ZbrDb"];
            // A representative of up to 10 characters goes on the underline's line. A longer one
            // is split: the first 10 characters go on a row 20 points higher and the whole
            // remainder on the lower row. A 14-character name gives 10 characters above and 4
            // below. No third row is ever made, so the remainder is not wrapped again.
            if (mc.Length <= 10)
            {
                //写法定代表人
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc, pdfCommon.document.PageSize.Left + 124, 302 - XmmcFrontLine, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(0, 10), pdfCommon.document.PageSize.Left + 124, 322 - XmmcFrontLine, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(10), pdfCommon.document.PageSize.Left + 124, 302 - XmmcFrontLine, 0);
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 320 - XmmcFrontLine, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300, 300 - XmmcFrontLine, 0);
            // The consultant's representative uses the same 10-character split at x +398.
            mc = xm.Ztbxx.DicData["ZxrDb"];
            if (mc.Length <= 10)
            {
                //写法定代表人
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc, pdfCommon.document.PageSize.Left + 398, 302 - XmmcFrontLine, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 322 - XmmcFrontLine, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(10), pdfCommon.document.PageSize.Left + 398, 302 - XmmcFrontLine, 0);
            }
            //写编制人、复核人
            mc = xm.Ztbxx.DicData["Bzr"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50, 180 - XmmcFrontLine, 0);
            // The compiler uses the 10-character split as well. The single-row value is drawn at x
            // +130, while a split value uses x +125 for both rows.
            if (mc.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc, pdfCommon.document.PageSize.Left + 130, 182 - XmmcFrontLine, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 202 - XmmcFrontLine, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(10), pdfCommon.document.PageSize.Left + 125, 182 - XmmcFrontLine, 0);
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 320, 180 - XmmcFrontLine, 0);
            mc = xm.Ztbxx.DicData["Fhr"];
            // The checker uses the same 10-character split. The single-row value sits at x +398
            // and the split rows at x +393.
            if (mc.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc, pdfCommon.document.PageSize.Left + 398, 182 - XmmcFrontLine, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(0, 10), pdfCommon.document.PageSize.Left + 393, 202 - XmmcFrontLine, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(10), pdfCommon.document.PageSize.Left + 393, 182 - XmmcFrontLine, 0);
            }
            //编制时间、复核时间
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 时 间：", pdfCommon.document.PageSize.Left + 42, 90 - XmmcFrontLine, 0);
            string str = xm.Ztbxx.DicData["BzTime"];
            // An empty compile date leaves the value blank after its label. Any other string is
            // parsed with Convert.ToDateTime and formatted, and it throws FormatException on text
            // it cannot read.
            if (str != "") { DateTime SR = Convert.ToDateTime(str); str = SR.ToString("yyyy年MM月dd日"); }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 142, 90 - XmmcFrontLine, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 时 间：", pdfCommon.document.PageSize.Left + 315, 90 - XmmcFrontLine, 0);
            string str1 = xm.Ztbxx.DicData["FhTime"];
            // The check date follows the same empty-or-parse rule and is drawn at x +415 beside
            // its label.
            if (str1 != "") { str1 = Convert.ToDateTime(str1).ToString("yyyy年MM月dd日"); }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str1, pdfCommon.document.PageSize.Left + 415, 90 - XmmcFrontLine, 0);
            // At size 10 the hints sit 10 points below their rows. The seal hints are at 410
            // against the 420 party baseline, the signature hints at 290 against 300, and the
            // stamp hints at 170 against 180.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 410 - XmmcFrontLine, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 440, 410 - XmmcFrontLine, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172, 290 - XmmcFrontLine, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440, 290 - XmmcFrontLine, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Left + 138, 170 - XmmcFrontLine, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 170 - XmmcFrontLine, 0);
            #endregion
            cb.EndText();
        }
        #endregion
    }
}
