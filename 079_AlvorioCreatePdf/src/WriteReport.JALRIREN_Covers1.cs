/*
 * Draws three fixed-layout cover pages into a PDF with iTextSharp: a tender cover with two
 * signature columns, a bid cover with a total price, and a control-price cover that combines a
 * price block with the same two-column grid. Each method opens a page and adds a chapter through
 * PdfCommon. It then places every label, underline and value at absolute coordinates inside one
 * BeginText/EndText block on the writer's DirectContent. Values come from xm.Xmxx.Mc and from
 * fixed keys of xm.Ztbxx.DicData, and the title text and size come from report.ReportTitle. Long
 * values are cut into fixed-width chunks, and running offsets push lower rows down by 20 or 30
 * points for each extra line.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        #region --黑龙江实际样式--
        /// <summary>
        /// 写封面1JALRIREN--标段封面1（湖南定额）
        /// </summary>
        public static void WriteZBCover1_JALRIREN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            // The chapter comes from PdfCommon and is added to the document before any direct
            // drawing, so the page opened by NewPage is the one the text below is drawn on.
            Chapter chapter1 = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter1);
            // DirectContent draws at absolute page coordinates with the origin at the bottom-left
            // and y growing upward, outside the Document's flowing layout, so every y below is a
            // fixed distance from the bottom edge or from PageSize.Height.
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;

            //开始写入文本
            cb.BeginText();

            // 设置字体和字体大小
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 18);
            // The project name is split into lines of at most width characters; h is the ceiling
            // of Length / width, e.g. 57 characters give h = 3 lines of 25, 25 and 7. An empty
            // name gives h = 0, so the loop draws nothing, not even its underline, and pianyiwei
            // stays 0.
            string str = xm.Xmxx.Mc;
            // pianyiwei holds the downward shift caused by extra name lines; every y drawn after
            // the loop subtracts it.
            int pianyiwei = 0;
            int width = 25;
            int h = str.Length % width == 0 ? str.Length / width : (str.Length / width) + 1;
            // The underline is twice the chunk width in underscores (50 here). It is drawn 2
            // points below each text line so the text sits just above it.
            string sTemp = "".PadLeft(width * 2, '_');
            for (int i = 0; i < h; i++)
            {
                string s = "";
                // Only the last chunk can be short: its length is Length % width, or a full width
                // when the length is an exact multiple (50 characters give two chunks of 25).
                // Asking Substring for a full width past the end would throw, which is why the
                // last line takes its own branch.
                if (i == h - 1)
                {
                    s = str.Substring(i * width, (str.Length % width != 0 ? str.Length % width : width));
                    // The last line's underline gets four leading spaces and a trailing 工程 label.
                    // sTemp is only reassigned here and the loop ends right after, so earlier
                    // lines keep the plain underline.
                    sTemp = "    " + sTemp + "工程";
                }
                else
                {
                    s = str.Substring(i * width, width);
                    // Only non-last lines add to the shift, so a one-line name adds nothing and a
                    // three-line name moves the rest of the page down by 40.
                    pianyiwei += 20;
                }
                // Text and underline share one x, 15 points left of the page middle; each further
                // line moves 30 points down from y = 762.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, s, pdfCommon.document.PageSize.Width / 2 - 15, 762 - i * 30, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sTemp, pdfCommon.document.PageSize.Width / 2 - 15, 760 - i * 30, 0);
            }
            // 设置字体和字体大小
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 21);
            // The title is drawn in report.ReportTitle.FontSize, centred 18 points right of the
            // page middle at y = 680 minus pianyiwei.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            //输出文本
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title,
                pdfCommon.document.PageSize.Width / 2 + 18, 680 - pianyiwei, 0);
            // 设置字体和字体大小
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 12);

            // The fields below form a two-column grid: left labels start at Left + 62 and right
            // labels at Left + 315, and the rows are at Height − 320, − 460 and − 600, each minus
            // pianyiwei.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: _______________________________",
                pdfCommon.document.PageSize.Left + 62, pdfCommon.document.PageSize.Height - 320 - pianyiwei, 0);
            // Grid values wrap at 15 characters. The y formula Height − 318 + (h − 1)·20 − i·20
            // puts the last chunk 2 points above the underline at −320 and stacks earlier chunks
            // upward, 20 points apart: with h = 2 the lines are at Height − 298 and Height − 318.
            // A long value therefore grows toward the row above and does not push later rows down.
            str = xm.Ztbxx.DicData["Zbr"];
            width = 15;
            h = str.Length % width == 0 ? str.Length / width : (str.Length / width) + 1;
            for (int i = 0; i < h; i++)
            {
                string s = "";
                if (i == h - 1)
                {
                    s = str.Substring(i * width, (str.Length % width != 0 ? str.Length % width : width));
                }
                else
                {
                    s = str.Substring(i * width, width);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s,
                    pdfCommon.document.PageSize.Left + 125, pdfCommon.document.PageSize.Height - 318 + (h - 1) * 20 - i * 20 - pianyiwei, 0);

            }

            // The right-column counterpart uses the same 15-character wrap and the same upward
            // stacking, with its values at Left + 390.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询人: _______________________________",
                pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 320 - pianyiwei, 0);
            str = xm.Ztbxx.DicData["Zxr"];
            width = 15;
            h = str.Length % width == 0 ? str.Length / width : (str.Length / width) + 1;
            for (int i = 0; i < h; i++)
            {
                string s = "";
                if (i == h - 1)
                {
                    s = str.Substring(i * width, (str.Length % width != 0 ? str.Length % width : width));
                }
                else
                {
                    s = str.Substring(i * width, width);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s,
                    pdfCommon.document.PageSize.Left + 390, pdfCommon.document.PageSize.Height - 318 + (h - 1) * 20 - i * 20 - pianyiwei, 0);
            }

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 62,
                pdfCommon.document.PageSize.Height - 440 - pianyiwei, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: _____________________________", pdfCommon.document.PageSize.Left + 62,
                pdfCommon.document.PageSize.Height - 460 - pianyiwei, 0);
            str = xm.Ztbxx.DicData["ZbrDb"];
            width = 15;
            h = str.Length % width == 0 ? str.Length / width : (str.Length / width) + 1;
            for (int i = 0; i < h; i++)
            {
                string s = "";
                if (i == h - 1)
                {
                    s = str.Substring(i * width, (str.Length % width != 0 ? str.Length % width : width));
                }
                else
                {
                    s = str.Substring(i * width, width);
                }
                // This value starts at Left + 130, five points further right than the first-row
                // value on the same side.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s, pdfCommon.document.PageSize.Left + 130,
                    pdfCommon.document.PageSize.Height - 458 + (h - 1) * 20 - i * 20 - pianyiwei, 0);
            }

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 440 - pianyiwei, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: _______________________________", pdfCommon.document.PageSize.Left + 315,
                pdfCommon.document.PageSize.Height - 460 - pianyiwei, 0);
            // The right column's representative value wraps and stacks exactly like ZbrDb but sits
            // at Left + 390.
            str = xm.Ztbxx.DicData["ZxrDb"];
            width = 15;
            h = str.Length % width == 0 ? str.Length / width : (str.Length / width) + 1;
            for (int i = 0; i < h; i++)
            {
                string s = "";
                if (i == h - 1)
                {
                    s = str.Substring(i * width, (str.Length % width != 0 ? str.Length % width : width));
                }
                else
                {
                    s = str.Substring(i * width, width);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s,
                    pdfCommon.document.PageSize.Left + 390, pdfCommon.document.PageSize.Height - 458 + (h - 1) * 20 - i * 20 - pianyiwei, 0);
            }


            // The preparer and checker rows repeat the same label-then-upward-value pattern, with
            // underlines at Height − 600 and values ending at −598.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 人: _______________________________", pdfCommon.document.PageSize.Left + 62,
                pdfCommon.document.PageSize.Height - 600 - pianyiwei, 0);
            str = xm.Ztbxx.DicData["Bzr"];
            width = 15;
            h = str.Length % width == 0 ? str.Length / width : (str.Length / width) + 1;
            for (int i = 0; i < h; i++)
            {
                string s = "";
                if (i == h - 1)
                {
                    s = str.Substring(i * width, (str.Length % width != 0 ? str.Length % width : width));
                }
                else
                {
                    s = str.Substring(i * width, width);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s,
                    pdfCommon.document.PageSize.Left + 125, pdfCommon.document.PageSize.Height - 598 + (h - 1) * 20 - i * 20 - pianyiwei, 0);

            }

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 人: _______________________________", pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 600 - pianyiwei, 0);
            str = xm.Ztbxx.DicData["Fhr"];
            width = 15;
            h = str.Length % width == 0 ? str.Length / width : (str.Length / width) + 1;
            for (int i = 0; i < h; i++)
            {
                string s = "";
                if (i == h - 1)
                {
                    s = str.Substring(i * width, (str.Length % width != 0 ? str.Length % width : width));
                }
                else
                {
                    s = str.Substring(i * width, width);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s,
                    pdfCommon.document.PageSize.Left + 390, pdfCommon.document.PageSize.Height - 598 + (h - 1) * 20 - i * 20 - pianyiwei, 0);
            }
            // An empty date prints only the label. Otherwise DateTime.TryParse, which reads the
            // text with the current culture, turns a parseable value into a four-digit year,
            // two-digit month and two-digit day marked with 年, 月 and 日; text it cannot parse is
            // printed unchanged after the label.
            str = xm.Ztbxx.DicData["BzTime"];
            if (str.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制时间：",
                    pdfCommon.document.PageSize.Left + 62, pdfCommon.document.PageSize.Height - 650 - pianyiwei, 0);
            }
            else
            {
                DateTime outDateTime = new DateTime();
                if (DateTime.TryParse(str, out outDateTime))
                {
                    str = outDateTime.ToString("yyyy年MM月dd日");
                }
                string sBzTime = "编制时间：" + str;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sBzTime,
                    pdfCommon.document.PageSize.Left + 62, pdfCommon.document.PageSize.Height - 650 - pianyiwei, 0);
            }
            // The checking time follows the same empty/parsed/unparsed rule in the right column at
            // Left + 315, on the same row at Height − 650.
            str = xm.Ztbxx.DicData["FhTime"];
            if (str.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复核时间：",
                    pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 650 - pianyiwei, 0);
            }
            else
            {
                DateTime outDateTime = new DateTime();
                if (DateTime.TryParse(str, out outDateTime))
                {
                    str = outDateTime.ToString("yyyy年MM月dd日");
                }
                string sFhTime = "复核时间：" + str;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sFhTime,
                    pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 650 - pianyiwei, 0);
            }

            // 设置字体和字体大小
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The stamp and signature hints are set in 10-point type, 10 points below each row's
            // underline (−330, −470, −610). They sit at Left + 160 in the left column and at Left
            // + 400 or + 410 in the right one.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)",
                pdfCommon.document.PageSize.Left + 160, pdfCommon.document.PageSize.Height - 330 - pianyiwei, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位资质专用章)",
                pdfCommon.document.PageSize.Left + 400, pdfCommon.document.PageSize.Height - 330 - pianyiwei, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)",
                pdfCommon.document.PageSize.Left + 160, pdfCommon.document.PageSize.Height - 470 - pianyiwei, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)",
                pdfCommon.document.PageSize.Left + 410, pdfCommon.document.PageSize.Height - 470 - pianyiwei, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖专用章)",
                pdfCommon.document.PageSize.Left + 160, pdfCommon.document.PageSize.Height - 610 - pianyiwei, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价工程师签字盖专用章)",
                pdfCommon.document.PageSize.Left + 410, pdfCommon.document.PageSize.Height - 610 - pianyiwei, 0);

            // EndText closes the block opened by BeginText. Every ShowTextAligned above must stay
            // between the two, and each call uses whichever font was set last inside the block.
            cb.EndText();
        }
        #region  --封面--
        /// <summary>
        /// 写封面1JALRIREN
        /// </summary>
        public static void WriteCover1_JALRIREN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            // The page and chapter setup is the same as on the tender cover; the layout that
            // follows differs.
            Chapter chapter1 = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter1);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;

            //开始写入文本
            cb.BeginText();

            // 设置字体和字体大小
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 18);
            // The name is chunked at 25 characters as on the tender cover, but it is centred 18
            // points right of the middle from y = 802. Each extra line again adds 20 to pianyiwei.
            string str = xm.Xmxx.Mc;
            int width = 25;
            int pianyiwei = 0;
            int h = str.Length % width == 0 ? str.Length / width : (str.Length / width) + 1;
            // The underline is 50 underscores; as before, only the last line gets the four-space
            // prefix and the 工程 suffix.
            string sTemp = "".PadLeft(width * 2, '_');
            for (int i = 0; i < h; i++)
            {
                string s = "";
                if (i == h - 1)
                {
                    s = str.Substring(i * width, (str.Length % width != 0 ? str.Length % width : width));
                    sTemp = "    " + sTemp + "工程";
                }
                else
                {
                    s = str.Substring(i * width, width);
                    pianyiwei += 20;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, s, pdfCommon.document.PageSize.Width / 2 + 18, 802 - i * 30, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sTemp, pdfCommon.document.PageSize.Width / 2 + 18, 800 - i * 30, 0);
            }
            // 设置字体和字体大小
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 21);
            // The title is left-aligned 50 points left of the page middle at Height − 125 −
            // pianyiwei, so its position follows the page height rather than a fixed y.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            //输出文本
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, report.ReportTitle.Title,
                pdfCommon.document.PageSize.Width / 2 - 50, pdfCommon.document.PageSize.Height - pianyiwei - 125, 0);
            // 设置字体和字体大小
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 12);

            // From here on, labels sit at x = 85 and values at x = 180. Each row's y subtracts
            // pianyiwei plus the growth of every multi-line field above it.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招    标    人:", 85, pdfCommon.document.PageSize.Height - pianyiwei - 140, 0);

            // The tenderee value wraps at 26 characters and grows downward: line i is at Height −
            // pianyiwei − 138 − 20·i, with its own 52-underscore underline 2 points below.
            // pyWeiZbr gains 20 per extra line, e.g. 60 characters give h = 3 and pyWeiZbr = 40,
            // which pushes every later row down.
            str = xm.Ztbxx.DicData["Zbr"];
            width = 26;
            int pyWeiZbr = 0;
            h = str.Length % width == 0 ? str.Length / width : (str.Length / width) + 1;
            sTemp = "".PadLeft(width * 2, '_');
            for (int i = 0; i < h; i++)
            {
                string s = "";
                if (i == h - 1)
                {
                    s = str.Substring(i * width, (str.Length % width != 0 ? str.Length % width : width));
                }
                else
                {
                    s = str.Substring(i * width, width);
                    pyWeiZbr += 20;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s,
                    180, pdfCommon.document.PageSize.Height - pianyiwei - 138 - i * 20, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sTemp,
                    180, pdfCommon.document.PageSize.Height - pianyiwei - 140 - i * 20, 0);
            }
            // The project name is drawn a second time here, as a labelled field whose label row
            // already includes pyWeiZbr.
            str = xm.Xmxx.Mc;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工  程  名  称:", 85, pdfCommon.document.PageSize.Height - pianyiwei - pyWeiZbr - 165, 0);
            // pyWei counts every line of the name, the first included, so a one-line name gives 20
            // and a 30-character name (two lines) gives 40. Only the rows after this loop subtract
            // it.
            int pyWei = 0;
            width = 26;
            h = str.Length % width == 0 ? str.Length / width : (str.Length / width) + 1;
            sTemp = "".PadLeft(width * 2, '_');
            for (int i = 0; i < h; i++)
            {
                string s = "";
                if (i == h - 1)
                {
                    s = str.Substring(i * width, (str.Length % width != 0 ? str.Length % width : width));
                }
                else
                {
                    s = str.Substring(i * width, width);
                }
                // Each name line is drawn 30 points below the tenderee's first line (−168 against
                // −138), plus 20 points per line index.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s,
                    180, pdfCommon.document.PageSize.Height - pianyiwei - 168 - pyWeiZbr - i * 20, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sTemp,
                    180, pdfCommon.document.PageSize.Height - pianyiwei - 170 - pyWeiZbr - i * 20, 0);
                pyWei += 20;
            }

            // The total price is printed as its stored text, without reformatting, 2 points above
            // the (小写) underline at x = 180.
            str = xm.Ztbxx.DicData["Zzj"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标总价(小写): ____________________________________________________", 85,
                pdfCommon.document.PageSize.Height - pianyiwei - 180 - pyWeiZbr - pyWei, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, 180,
                pdfCommon.document.PageSize.Height - pianyiwei - 178 - pyWeiZbr - pyWei, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
           "        (大写): ____________________________________________________", 85,
                pdfCommon.document.PageSize.Height - pianyiwei - 200 - pyWeiZbr - pyWei, 0);
            // The amount in words is whatever WriteCommon.MoneyChange returns for
            // WriteCommon.ConvertToDecimal of the same stored text. It wraps at 26 characters
            // under an underline two underscores longer than the others.
            string str_Daxie = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(str));
            width = 26;
            h = str_Daxie.Length % width == 0 ? str_Daxie.Length / width : (str_Daxie.Length / width) + 1;
            sTemp = "".PadLeft(width * 2, '_') + "__";
            for (int i = 0; i < h; i++)
            {
                string s = "";
                if (i == h - 1)
                {
                    s = str_Daxie.Substring(i * width, (str_Daxie.Length % width != 0 ? str_Daxie.Length % width : width));
                }
                else
                {
                    s = str_Daxie.Substring(i * width, width);
                }
                // This y has no i term. Instead pyWeiZbr grows by 20 after every line, the first
                // included, so each chunk lands 20 points below the previous one. Every later row
                // also moves down 20 per amount line, on top of the tenderee's own growth.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s,
                    180, pdfCommon.document.PageSize.Height - pianyiwei - 198 - pyWeiZbr - pyWei, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sTemp,
                    180, pdfCommon.document.PageSize.Height - pianyiwei - 200 - pyWeiZbr - pyWei, 0);
                pyWeiZbr += 20;
            }

            // The bidder row sits 100 points below the amount-in-words base row (−300 against
            // −200), minus all shifts gathered so far.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投  标  人: ________________________________________________________", 85,
                pdfCommon.document.PageSize.Height - pianyiwei - 300 - pyWeiZbr - pyWei, 0);
            // The bidder, representative and preparer values wrap at 25 characters and stack
            // upward, ending 2 points above their underline, with the same formula as the grid
            // fields: with h = 2 the lines are at −278 and −298 before shifts.
            str = xm.Ztbxx.DicData["Tbr"];
            width = 25;
            h = str.Length % width == 0 ? str.Length / width : (str.Length / width) + 1;
            for (int i = 0; i < h; i++)
            {
                string s = "";
                if (i == h - 1)
                {
                    s = str.Substring(i * width, (str.Length % width != 0 ? str.Length % width : width));
                }
                else
                {
                    s = str.Substring(i * width, width);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s,
                    180, pdfCommon.document.PageSize.Height - pianyiwei - 298 + (h - 1) * 20 - i * 20 - pyWeiZbr - pyWei, 0);
            }
            // The representative label takes two lines, and its underline is the lower one at
            // −390; the value loop ends at −388.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", 85, pdfCommon.document.PageSize.Height - pianyiwei - 370 - pyWeiZbr - pyWei, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ________________________________________________________", 85,
                pdfCommon.document.PageSize.Height - pianyiwei - 390 - pyWeiZbr - pyWei, 0);
            str = xm.Ztbxx.DicData["TbrDb"];
            width = 25;
            h = str.Length % width == 0 ? str.Length / width : (str.Length / width) + 1;
            for (int i = 0; i < h; i++)
            {
                string s = "";
                if (i == h - 1)
                {
                    s = str.Substring(i * width, (str.Length % width != 0 ? str.Length % width : width));
                }
                else
                {
                    s = str.Substring(i * width, width);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s,
                    180, pdfCommon.document.PageSize.Height - pianyiwei - 388 + (h - 1) * 20 - i * 20 - pyWeiZbr - pyWei, 0);
            }
            // The preparer row is 90 points below the representative's underline, and its value
            // ends at −478.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编  制  人: ________________________________________________________", 85,
                pdfCommon.document.PageSize.Height - pianyiwei - 480 - pyWeiZbr - pyWei, 0);
            str = xm.Ztbxx.DicData["Bzr"];
            width = 25;
            h = str.Length % width == 0 ? str.Length / width : (str.Length / width) + 1;
            for (int i = 0; i < h; i++)
            {
                string s = "";
                if (i == h - 1)
                {
                    s = str.Substring(i * width, (str.Length % width != 0 ? str.Length % width : width));
                }
                else
                {
                    s = str.Substring(i * width, width);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s,
                    180, pdfCommon.document.PageSize.Height - pianyiwei - 478 + (h - 1) * 20 - i * 20 - pyWeiZbr - pyWei, 0);

            }
            // Only an exact empty string skips the conversion. Any other value goes through
            // Convert.ToDateTime, which throws a FormatException for text it cannot parse, so here
            // BzTime must hold a readable date or be empty.
            string sBzTime = xm.Ztbxx.DicData["BzTime"];
            if (sBzTime != "")
            {
                sBzTime = Convert.ToDateTime(sBzTime).ToString("yyyy年MM月dd日");
            }
            // The label is always printed, followed by the formatted date or by nothing when the
            // value was empty.
            sBzTime = "编制时间: " + sBzTime;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sBzTime, 85,
                pdfCommon.document.PageSize.Height - pianyiwei - 510 - pyWeiZbr - pyWei, 0);
            // 设置字体和字体大小
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The stamp hints are at Width/2 − 20: 15 points below the bidder line (−315), 15
            // below the representative's underline (−405) and 10 below the preparer's (−490), all
            // with the same accumulated shifts.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)",
                pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - pianyiwei - 315 - pyWeiZbr - pyWei, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)",
                pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - pianyiwei - 405 - pyWeiZbr - pyWei, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖专用章)",
                pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - pianyiwei - 490 - pyWeiZbr - pyWei, 0);

            // All drawing for this page must finish before EndText closes the text block.
            cb.EndText();
        }
        #endregion
        #region --标底封面--
        /// <summary>
        /// 写封面1JALRIREN--湖南
        /// </summary>
        public static void WriteBDCover1_JALRIREN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // The page and chapter setup is the same as on the other two covers.
            pdfCommon.NewPage(1);
            Chapter chapter1 = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter1);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;

            //开始写入文本
            cb.BeginText();

            // 设置字体和字体大小
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            // The name uses 23-point type and wraps at 18 characters under 36-underscore
            // underlines. Each extra line adds 30 to pianyiwei, the same as the line spacing, so a
            // 40-character name (h = 3) shifts the rest of the page by 60.
            string str = xm.Xmxx.Mc;
            int width = 18;
            int pianyiwei = 0;
            int h = str.Length % width == 0 ? str.Length / width : (str.Length / width) + 1;
            string sTemp = "".PadLeft(width * 2, '_');
            for (int i = 0; i < h; i++)
            {
                string s = "";
                if (i == h - 1)
                {
                    s = str.Substring(i * width, (str.Length % width != 0 ? str.Length % width : width));
                    sTemp = "    " + sTemp + "工程";
                }
                else
                {
                    s = str.Substring(i * width, width);
                    pianyiwei += 30;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, s, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 30, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sTemp, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 30, 0);
            }
            // 设置字体和字体大小
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 21);
            // The title is left-aligned 100 points left of the page middle at Height − 125 −
            // pianyiwei.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            //输出文本
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, report.ReportTitle.Title,
                pdfCommon.document.PageSize.Width / 2 - 100, pdfCommon.document.PageSize.Height - pianyiwei - 125, 0);
            // 设置字体和字体大小
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // This cover shows the control price in 16-point type, centred rather than
            // left-aligned, above the signature grid.
            str = xm.Ztbxx.DicData["Zzj"];

            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "招标控制价(小写): ___________________________________",
                pdfCommon.document.PageSize.Width / 2 - 7, 600 - pianyiwei, 0);
            // The price text is drawn as stored, centred 25 points right of its label's centre on
            // the same y, so it lands over the label's underscore run.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, pdfCommon.document.PageSize.Width / 2 + 18, 600 - pianyiwei, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "          (大写): ___________________________________",
                pdfCommon.document.PageSize.Width / 2 - 7, 570 - pianyiwei, 0);
            string str_Daxie = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(str));
            if (str_Daxie.Length <= 15)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str_Daxie,
                    pdfCommon.document.PageSize.Width / 2 + 43, 570 - pianyiwei, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str_Daxie.Substring(0, 15),
                   pdfCommon.document.PageSize.Width / 2 + 43, 570 - pianyiwei, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str_Daxie.Substring(15),
                    pdfCommon.document.PageSize.Width / 2 + 43, 542 - pianyiwei, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "     ___________________________________",
               pdfCommon.document.PageSize.Width / 2 + 43, 540 - pianyiwei, 0);
            }
            // 12-point type is used again for a grid with the same offsets and columns as the
            // tender cover. The optional second amount line does not add to pianyiwei, so the
            // grid's position does not depend on the amount's length.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 12);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: _______________________________",
                pdfCommon.document.PageSize.Left + 62, pdfCommon.document.PageSize.Height - 320 - pianyiwei,
                0);
            // Each grid value wraps at 15 characters and stacks upward, ending 2 points above its
            // underline; an empty value draws nothing over the underscores.
            str = xm.Ztbxx.DicData["Zbr"];
            width = 15;
            h = str.Length % width == 0 ? str.Length / width : (str.Length / width) + 1;
            for (int i = 0; i < h; i++)
            {
                string s = "";
                if (i == h - 1)
                {
                    s = str.Substring(i * width, (str.Length % width != 0 ? str.Length % width : width));
                }
                else
                {
                    s = str.Substring(i * width, width);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s,
                    pdfCommon.document.PageSize.Left + 125, pdfCommon.document.PageSize.Height - 318 + (h - 1) * 20 - i * 20 - pianyiwei,
                    0);

            }

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询人: _______________________________",
                pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 320 - pianyiwei, 0);
            // The consultant value in the right column uses Left + 390 and the same upward
            // stacking.
            str = xm.Ztbxx.DicData["Zxr"];
            width = 15;
            h = str.Length % width == 0 ? str.Length / width : (str.Length / width) + 1;
            for (int i = 0; i < h; i++)
            {
                string s = "";
                if (i == h - 1)
                {
                    s = str.Substring(i * width, (str.Length % width != 0 ? str.Length % width : width));
                }
                else
                {
                    s = str.Substring(i * width, width);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s,
                    pdfCommon.document.PageSize.Left + 390, pdfCommon.document.PageSize.Height - 318 + (h - 1) * 20 - i * 20 - pianyiwei, 0);
            }

            // The two-line representative label has its underline at Height − 460, and the value
            // ends at −458 from Left + 130.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 62,
                pdfCommon.document.PageSize.Height - 440 - pianyiwei, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: _____________________________", pdfCommon.document.PageSize.Left + 62,
                pdfCommon.document.PageSize.Height - 460 - pianyiwei, 0);
            str = xm.Ztbxx.DicData["ZbrDb"];
            width = 15;
            h = str.Length % width == 0 ? str.Length / width : (str.Length / width) + 1;
            for (int i = 0; i < h; i++)
            {
                string s = "";
                if (i == h - 1)
                {
                    s = str.Substring(i * width, (str.Length % width != 0 ? str.Length % width : width));
                }
                else
                {
                    s = str.Substring(i * width, width);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s, pdfCommon.document.PageSize.Left + 130,
                    pdfCommon.document.PageSize.Height - 458 + (h - 1) * 20 - i * 20 - pianyiwei, 0);
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 440 - pianyiwei, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: _______________________________", pdfCommon.document.PageSize.Left + 315,
                pdfCommon.document.PageSize.Height - 460 - pianyiwei, 0);
            // The right column's representative value mirrors the left one at Left + 390.
            str = xm.Ztbxx.DicData["ZxrDb"];
            width = 15;
            h = str.Length % width == 0 ? str.Length / width : (str.Length / width) + 1;
            for (int i = 0; i < h; i++)
            {
                string s = "";
                if (i == h - 1)
                {
                    s = str.Substring(i * width, (str.Length % width != 0 ? str.Length % width : width));
                }
                else
                {
                    s = str.Substring(i * width, width);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s,
                    pdfCommon.document.PageSize.Left + 390, pdfCommon.document.PageSize.Height - 458 + (h - 1) * 20 - i * 20 - pianyiwei, 0);
            }


            // The preparer and checker rows sit at Height − 600, with values ending at −598.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 人: _______________________________", pdfCommon.document.PageSize.Left + 62,
                pdfCommon.document.PageSize.Height - 600 - pianyiwei, 0);
            str = xm.Ztbxx.DicData["Bzr"];
            width = 15;
            h = str.Length % width == 0 ? str.Length / width : (str.Length / width) + 1;
            for (int i = 0; i < h; i++)
            {
                string s = "";
                if (i == h - 1)
                {
                    s = str.Substring(i * width, (str.Length % width != 0 ? str.Length % width : width));
                }
                else
                {
                    s = str.Substring(i * width, width);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s,
                    pdfCommon.document.PageSize.Left + 125, pdfCommon.document.PageSize.Height - 598 + (h - 1) * 20 - i * 20 - pianyiwei, 0);

            }

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 人: _______________________________", pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 600 - pianyiwei, 0);
            str = xm.Ztbxx.DicData["Fhr"];
            width = 15;
            h = str.Length % width == 0 ? str.Length / width : (str.Length / width) + 1;
            for (int i = 0; i < h; i++)
            {
                string s = "";
                if (i == h - 1)
                {
                    s = str.Substring(i * width, (str.Length % width != 0 ? str.Length % width : width));
                }
                else
                {
                    s = str.Substring(i * width, width);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s,
                    pdfCommon.document.PageSize.Left + 390, pdfCommon.document.PageSize.Height - 598 + (h - 1) * 20 - i * 20 - pianyiwei, 0);
            }
            // Dates follow the tender cover's rule: an empty value prints only the label,
            // parseable text is reformatted with 年/月/日 markers, and anything else is shown
            // unchanged.
            str = xm.Ztbxx.DicData["BzTime"];
            if (str.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制时间：",
                    pdfCommon.document.PageSize.Left + 62, pdfCommon.document.PageSize.Height - 650 - pianyiwei, 0);
            }
            else
            {
                DateTime outDateTime = new DateTime();
                if (DateTime.TryParse(str, out outDateTime))
                {
                    str = outDateTime.ToString("yyyy年MM月dd日");
                }
                string sBzTime = "编制时间：" + str;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sBzTime,
                    pdfCommon.document.PageSize.Left + 62, pdfCommon.document.PageSize.Height - 650 - pianyiwei, 0);
            }
            // The checking time is placed in the right column on the same −650 row.
            str = xm.Ztbxx.DicData["FhTime"];
            if (str.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复核时间：",
                    pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 650 - pianyiwei, 0);
            }
            else
            {
                DateTime outDateTime = new DateTime();
                if (DateTime.TryParse(str, out outDateTime))
                {
                    str = outDateTime.ToString("yyyy年MM月dd日");
                }
                string sFhTime = "复核时间：" + str;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sFhTime,
                    pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 650 - pianyiwei, 0);
            }
            // 设置字体和字体大小
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The 10-point stamp hints are 10 points below each grid underline, at the same x
            // positions as on the tender cover.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)",
                pdfCommon.document.PageSize.Left + 160, pdfCommon.document.PageSize.Height - 330 - pianyiwei, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位资质专用章)",
                pdfCommon.document.PageSize.Left + 400, pdfCommon.document.PageSize.Height - 330 - pianyiwei, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)",
                pdfCommon.document.PageSize.Left + 160, pdfCommon.document.PageSize.Height - 470 - pianyiwei, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)",
                pdfCommon.document.PageSize.Left + 410, pdfCommon.document.PageSize.Height - 470 - pianyiwei, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖专用章)",
                pdfCommon.document.PageSize.Left + 160, pdfCommon.document.PageSize.Height - 610 - pianyiwei, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价工程师签字盖专用章)",
                pdfCommon.document.PageSize.Left + 410, pdfCommon.document.PageSize.Height - 610 - pianyiwei, 0);

            // EndText must match the BeginText above, and no text may be drawn on this content
            // after it without a new BeginText.
            cb.EndText();
        }
        #endregion
        #endregion
    }
}
