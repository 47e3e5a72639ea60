/*
 * Draws tender-document cover pages straight onto a PDF page with iTextSharp. Each method fills
 * one cover from the project data in xm, the title text and size in report, and the document and
 * writer held by pdfCommon. Every method follows the same path: start a page and chapter, open a
 * text block on the writer's direct content, place each field at absolute coordinates, and close
 * the block with EndText. Long values are cut into fixed-width character chunks and drawn as
 * stacked lines. A running offset (top1, plus add1 in the last method) moves every later field
 * down by the space those extra lines take. Field values are read by string key from
 * xm.Ztbxx.DicData, and dates are rewritten in the yyyy年MM月dd日 form.
 */
using DataBaseInterFace.Model;
using Alvorio.WebControl.Common;
using Models = Alvorio.CreatePdf;  // Models.Report is this namespace's Report (ReportConfig.cs)
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;

namespace Alvorio.CreatePdf
{
    internal partial class WriteReport
    {
        #region 哈尔滨
        /// <summary>
        /// 生成招标文件封面
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteZBCover_Qi_JALRIREN(XmData xm, Models.Report report, PdfCommon pdfCommon)
        {
            // Direct-content text is drawn on the writer's current page, so the page and chapter
            // calls come before BeginText. Every coordinate below is absolute in points from the
            // bottom-left corner of that page.
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            // Every ShowTextAligned in this method sits between this BeginText and the closing
            // EndText. SetFontAndSize must come before the first string, and each later call
            // changes the font only for the strings drawn after it.
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 18);
            string text = xm.Xmxx.Mc;
            // The project name wraps at 25 characters per line. top1 counts how far the title and
            // all later fields move down because of the extra lines.
            int length = 25;
            int top1 = 0;
            // Ceiling division. A 60-character name gives 60 / 25 = 2 with remainder 10, so len =
            // 3 and the chunks are 25, 25 and 10 characters. An empty name gives len = 0, so the
            // loop is skipped and neither the name nor its underline is drawn.
            int len = text.Length % length == 0 ? text.Length / length : text.Length / length + 1;
            // Fifty underscores, drawn 2 points below each name line so they read as an underline
            // beneath it.
            string huixian = "".PadLeft(length * 2, '_');
            for (int I = 0; I < len; I++)
            {
                string temp = "";
                if (I == len - 1)
                {
                    // The last chunk takes the remainder, or a full 25 when the length divides
                    // evenly. For example, 50 characters give len = 2 and a second chunk of 25
                    // from index 25, so Substring never reads past the end.
                    temp = text.Substring(I * length, text.Length % length != 0 ? text.Length % length : length);
                    // Only the last line's underline carries the 工程 suffix, with four spaces in
                    // front of it. Because the string is centred, both additions change where its
                    // underscores fall.
                    huixian = "    " + huixian + "工程";
                }
                else
                {
                    temp = text.Substring(I * length, length);
                    // Each line except the last adds 20 to top1, while the lines themselves step
                    // 30 apart. With len = 3, top1 = 40 and the title lands at y = 540.
                    top1 += 20;
                }
                // Name lines use fixed y values (762, 732, 702, ...) rather than values based on
                // PageSize.Height. They are centred 18 points right of the page middle, and the
                // underline sits 2 points lower, at 760 - I * 30.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, temp, pdfCommon.document.PageSize.Width / 2 + 18, 762 - I * 30, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, huixian, pdfCommon.document.PageSize.Width / 2 + 18,760 - I * 30, 0);

            }
            // The title's font size comes from the report settings. Its base y of 580 moves down
            // by top1, so a long name pushes it lower.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), (float)report.ReportTitle.FontSize);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 580 - top1, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            text = xm.Ztbxx.DicData["Zbr"];
            // The label string carries its own underline at Height - 430 - top1. The value is
            // drawn separately from x = 160, wrapping at 24 characters.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 430 - top1, 0);
            length = 24;
            len = text.Length % length == 0 ? text.Length / length : text.Length / length + 1;
            huixian = "".PadLeft(length * 2, '_');
            for (int I = 0; I < len; I++)
            {
                string temp = "";
                if (I == len - 1)
                {
                    temp = text.Substring(I * length, text.Length % length != 0 ? text.Length % length : length);
                }
                else
                {
                    temp = text.Substring(I * length, length);
                }
                // Value lines grow upward. The first chunk is raised by (len - 1) * 20, so the
                // last chunk always rests 2 points above the label's underline. For example, 50
                // characters give len = 3, with lines at Height - 388, - 408 and - 428, each less
                // top1. An empty value draws nothing.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, 50 + 110, pdfCommon.document.PageSize.Height - 428 + (len - 1) * 20 - I * 20 - top1, 0);
            }
            text = xm.Ztbxx.DicData["Zxr"];
            // The cost consultant row reuses the same 24-character, upward-growing layout 120
            // points lower, with its underline at Height - 550 - top1.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 550 - top1, 0);
            length = 24;
            len = text.Length % length == 0 ? text.Length / length : text.Length / length + 1;
            huixian = "".PadLeft(length * 2, '_');
            for (int I = 0; I < len; I++)
            {
                string temp = "";
                if (I == len - 1)
                {
                    temp = text.Substring(I * length, text.Length % length != 0 ? text.Length % length : length);
                }
                else
                {
                    temp = text.Substring(I * length, length);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, 50 + 110, pdfCommon.document.PageSize.Height - 548 + (len - 1) * 20 - I * 20 - top1, 0);
            }
            text = xm.Ztbxx.DicData["BzTime"];
            // An empty date is printed as an empty string. Any other value goes through
            // Convert.ToDateTime, which throws FormatException on text it cannot parse, and the
            // exception leaves this method before EndText.
            if (text != "")
            {
                text = Convert.ToDateTime(text).ToString("yyyy年MM月dd日");
            }
            // The date is centred on the exact page middle, without the +18 shift used for the
            // name and title.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, text, pdfCommon.document.PageSize.Width / 2,
                pdfCommon.document.PageSize.Height - 610  - top1, 0);
            // Stamp hints are drawn at size 10, each 20 points below its row's underline (Height -
            // 430 becomes - 450, and - 550 becomes - 570). They start 20 points left of the page
            // middle.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20,
                pdfCommon.document.PageSize.Height - 450  - top1, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20,
                pdfCommon.document.PageSize.Height - 570  - top1, 0);
            cb.EndText();
        }
        /// <summary>
        /// 生成哈尔滨投标文件封面
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteCover_Qi_JALRIREN(XmData xm, Models.Report report, PdfCommon pdfCommon)
        {
            // Uses the same drawing sequence as the first cover. This one shows only the bidder
            // row and spaces the name lines wider.
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 18);
            string text = xm.Xmxx.Mc;
            int length = 25;
            int top1 = 0;
            int len = text.Length % length == 0 ? text.Length / length : text.Length / length + 1;
            string huixian = "".PadLeft(length * 2, '_');
            for (int I = 0; I < len; I++)
            {
                string temp = "";
                if (I == len - 1)
                {
                    temp = text.Substring(I * length, text.Length % length != 0 ? text.Length % length : length);
                    huixian = "    " + huixian + "工程";
                }
                else
                {
                    temp = text.Substring(I * length, length);
                    // Here the name lines step 50 apart and each extra line adds 30 to top1. A
                    // 60-character name (len = 3) puts lines at 762, 712 and 662, and the title at
                    // 580 - 60 = 520.
                    top1 += 30;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, temp, pdfCommon.document.PageSize.Width / 2 + 18, 762 - I * 50, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, huixian, pdfCommon.document.PageSize.Width / 2 + 18, 760 - I * 50, 0);
            }
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), (float)report.ReportTitle.FontSize);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 580 - top1, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            text = xm.Ztbxx.DicData["Tbr"];
            // The bidder row has its underline at Height - 590 - top1. The value grows upward in
            // 24-character lines, ending 2 points above that underline.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 590 - top1, 0);
            length = 24;
            len = text.Length % length == 0 ? text.Length / length : text.Length / length + 1;
            huixian = "".PadLeft(length * 2, '_');
            for (int I = 0; I < len; I++)
            {
                string temp = "";
                if (I == len - 1)
                {
                    temp = text.Substring(I * length, text.Length % length != 0 ? text.Length % length : length);
                }
                else
                {
                    temp = text.Substring(I * length, length);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, 50 + 110, pdfCommon.document.PageSize.Height - 588 + (len - 1) * 20 - I * 20 - top1, 0);
            }
            text = xm.Ztbxx.DicData["BzTime"];
            if (text != "")
            {
                text = Convert.ToDateTime(text).ToString("yyyy年MM月dd日");
            }
            // The date sits at Height - 710 - top1, and the single stamp hint sits 20 points below
            // the bidder underline at Height - 610. The same Convert.ToDateTime rule applies to
            // non-empty dates.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, text, pdfCommon.document.PageSize.Width / 2,
                pdfCommon.document.PageSize.Height - 710  - top1, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20,
                pdfCommon.document.PageSize.Height - 610  - top1, 0);
            cb.EndText();
        }
        /// <summary>
        /// 生成哈尔滨回标文件封面
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteBDCover_Qi_JALRIREN(XmData xm, Models.Report report, PdfCommon pdfCommon)
        {
            // Follows the first cover's tender and cost consultant layout, shifted 20 points
            // lower. Its extra name lines add 30 to top1 while stepping 30 apart, and its date
            // comes from the FhTime key.
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 18);
            string text = xm.Xmxx.Mc;
            int length = 25;
            int top1 = 0;
            int len = text.Length % length == 0 ? text.Length / length : text.Length / length + 1;
            string huixian = "".PadLeft(length * 2, '_');
            for (int I = 0; I < len; I++)
            {
                string temp = "";
                if (I == len - 1)
                {
                    temp = text.Substring(I * length, text.Length % length != 0 ? text.Length % length : length);
                    huixian = "    " + huixian + "工程";
                }
                else
                {
                    temp = text.Substring(I * length, length);
                    // With len = 3, top1 reaches 60, so the title moves to y = 520 and every field
                    // below it drops by 60.
                    top1 += 30;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, temp, pdfCommon.document.PageSize.Width / 2 + 18, 762 - I * 30, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, huixian, pdfCommon.document.PageSize.Width / 2 + 18, 760 - I * 30, 0);
            }
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), (float)report.ReportTitle.FontSize);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 580 - top1, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            text = xm.Ztbxx.DicData["Zbr"];
            // The tender row's underline is at Height - 450 - top1, and the cost consultant row's
            // is 120 points lower, at - 570. Values rest on these underlines as on the first
            // cover.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 450 - top1, 0);
            length = 24;
            len = text.Length % length == 0 ? text.Length / length : text.Length / length + 1;
            huixian = "".PadLeft(length * 2, '_');
            for (int I = 0; I < len; I++)
            {
                string temp = "";
                if (I == len - 1)
                {
                    temp = text.Substring(I * length, text.Length % length != 0 ? text.Length % length : length);
                }
                else
                {
                    temp = text.Substring(I * length, length);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, 50 + 110, pdfCommon.document.PageSize.Height - 448 + (len - 1) * 20 - I * 20 - top1, 0);
            }
            text = xm.Ztbxx.DicData["Zxr"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 570 - top1, 0);
            length = 24;
            len = text.Length % length == 0 ? text.Length / length : text.Length / length + 1;
            huixian = "".PadLeft(length * 2, '_');
            for (int I = 0; I < len; I++)
            {
                string temp = "";
                if (I == len - 1)
                {
                    temp = text.Substring(I * length, text.Length % length != 0 ? text.Length % length : length);
                }
                else
                {
                    temp = text.Substring(I * length, length);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, 50 + 110, pdfCommon.document.PageSize.Height - 568 + (len - 1) * 20 - I * 20 - top1, 0);
            }
            // The date reads FhTime rather than BzTime and is printed at Height - 680 - top1. A
            // non-empty value still goes through Convert.ToDateTime and throws if it cannot be
            // parsed.
            text = xm.Ztbxx.DicData["FhTime"];
            if (text != "")
            {
                text = Convert.ToDateTime(text).ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, text, pdfCommon.document.PageSize.Width / 2,
                pdfCommon.document.PageSize.Height - 680  - top1, 0);
            // The stamp hints keep the 20-point gap below each underline, at Height - 470 and -
            // 590, less top1.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20,
                pdfCommon.document.PageSize.Height - 470  - top1, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20,
                pdfCommon.document.PageSize.Height - 590  - top1, 0);
            cb.EndText();
        }
        #endregion

        #region 齐齐哈尔
        /// <summary>
        /// 招标文件封面 签字盖章
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteZBCover1_Qi_JALRIREN(XmData xm, Models.Report report, PdfCommon pdfCommon)
        {
            // Two-column cover. Left/right pairs at x = Left + 62 and Left + 315 hold the tender
            // and cost consultant parties, their legal representatives, and the compiler and
            // reviewer. The three rows sit 140 points apart, with underlines at Height - 320, -
            // 460 and - 600, less top1.
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;

            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 18);
            string text = xm.Xmxx.Mc;
            int top1 = 0; //行数计数
            int length = 25;         
            int len = text.Length % length == 0 ? text.Length / length : text.Length / length + 1;
            string huixian = "".PadLeft(length * 2, '_');
            for (int I = 0; I < len; I++)
            {
                string temp = "";
                if (I == len - 1)
                {
                    temp = text.Substring(I * length, text.Length % length != 0 ? text.Length % length : length);
                    huixian = "    " + huixian + "工程";
                }
                else
                {
                    temp = text.Substring(I * length, length);                  
                    top1 += 20;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, temp, pdfCommon.document.PageSize.Width / 2 - 15, 762 - I * 30, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, huixian, pdfCommon.document.PageSize.Width / 2 - 15, 760 - I * 30, 0);
            }
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 21);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), (float)report.ReportTitle.FontSize);
            // The title is placed higher than on the other covers, at 680 - top1, and is still
            // centred 18 points right of the middle.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 680 - top1, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 12);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: _______________________________", pdfCommon.document.PageSize.Left + 62, pdfCommon.document.PageSize.Height - 320 - top1, 0);
            text = xm.Ztbxx.DicData["Zbr"];
            // Column values wrap at 15 characters. Left-column values start at Left + 125 and
            // right-column values at Left + 390.
            length = 15;
            len = text.Length % length == 0 ? text.Length / length : text.Length / length + 1;
            huixian = "".PadLeft(length * 2, '_');
            for (int I = 0; I < len; I++)
            {
                string temp = "";
                if (I == len - 1)
                {
                    temp = text.Substring(I * length, text.Length % length != 0 ? text.Length % length : length);
                }
                else
                {
                    temp = text.Substring(I * length, length);
                }
                // Values grow upward as on the other covers. For example, 40 characters give len =
                // 3, with lines at Height - 278, - 298 and - 318, less top1, so the last line
                // rests on the label's underline.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, pdfCommon.document.PageSize.Left + 125, pdfCommon.document.PageSize.Height - 318 + (len - 1) * 20 - I * 20 - top1, 0);
            }
   
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询人: _______________________________", pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 320 - top1, 0);
            text = xm.Ztbxx.DicData["Zxr"];
            length = 15;
            len = text.Length % length == 0 ? text.Length / length : text.Length / length + 1;
            huixian = "".PadLeft(length * 2, '_');
            for (int I = 0; I < len; I++)
            {
                string temp = "";
                if (I == len - 1)
                {
                    temp = text.Substring(I * length, text.Length % length != 0 ? text.Length % length : length);
                }
                else
                {
                    temp = text.Substring(I * length, length);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, pdfCommon.document.PageSize.Left + 390, pdfCommon.document.PageSize.Height - 318 + (len - 1) * 20 - I * 20 - top1, 0);
            }

            // A two-line label: 法定代表人 sits 20 points above the underlined 或其授权人 line at Height -
            // 460, and the representative's value rests on that lower line.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 62, pdfCommon.document.PageSize.Height - 440 - top1, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: _____________________________", pdfCommon.document.PageSize.Left + 62, pdfCommon.document.PageSize.Height - 460 - top1, 0);
            text = xm.Ztbxx.DicData["ZbrDb"];
            length = 15;
            len = text.Length % length == 0 ? text.Length / length : text.Length / length + 1;
            huixian = "".PadLeft(length * 2, '_');
            for (int I = 0; I < len; I++)
            {
                string temp = "";
                if (I == len - 1)
                {
                    temp = text.Substring(I * length, text.Length % length != 0 ? text.Length % length : length);
                }
                else
                {
                    temp = text.Substring(I * length, length);
                }
                // The tender party's representative value starts at Left + 130, 5 points further
                // right than the other left-column values.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, pdfCommon.document.PageSize.Left + 130, pdfCommon.document.PageSize.Height - 458 + (len - 1) * 20 - I * 20 - top1, 0);
            }

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 440 - top1, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: _______________________________", pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 460 - top1, 0);
            text = xm.Ztbxx.DicData["ZxrDb"];
            length = 15;
            len = text.Length % length == 0 ? text.Length / length : text.Length / length + 1;
            huixian = "".PadLeft(length * 2, '_');
            for (int I = 0; I < len; I++)
            {
                string temp = "";
                if (I == len - 1)
                {
                    temp = text.Substring(I * length, text.Length % length != 0 ? text.Length % length : length);
                }
                else
                {
                    temp = text.Substring(I * length, length);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, pdfCommon.document.PageSize.Left + 390, pdfCommon.document.PageSize.Height - 458 + (len - 1) * 20 - I * 20 - top1, 0);
            }

            // The compiler and reviewer row, 140 points below the representatives, uses the same
            // 15-character upward layout.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 人: _______________________________", pdfCommon.document.PageSize.Left + 62, pdfCommon.document.PageSize.Height - 600 - top1, 0);
            text = xm.Ztbxx.DicData["Bzr"];
            length = 15;
            len = text.Length % length == 0 ? text.Length / length : text.Length / length + 1;
            huixian = "".PadLeft(length * 2, '_');
            for (int I = 0; I < len; I++)
            {
                string temp = "";
                if (I == len - 1)
                {
                    temp = text.Substring(I * length, text.Length % length != 0 ? text.Length % length : length);
                }
                else
                {
                    temp = text.Substring(I * length, length);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, pdfCommon.document.PageSize.Left + 125, pdfCommon.document.PageSize.Height - 598 + (len - 1) * 20 - I * 20 - top1, 0);
            }

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 人: _______________________________", pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 600 - top1, 0);
            text = xm.Ztbxx.DicData["Fhr"];
            length = 15;
            len = text.Length % length == 0 ? text.Length / length : text.Length / length + 1;
            huixian = "".PadLeft(length * 2, '_');
            for (int I = 0; I < len; I++)
            {
                string temp = "";
                if (I == len - 1)
                {
                    temp = text.Substring(I * length, text.Length % length != 0 ? text.Length % length : length);
                }
                else
                {
                    temp = text.Substring(I * length, length);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, pdfCommon.document.PageSize.Left + 390, pdfCommon.document.PageSize.Height - 598 + (len - 1) * 20 - I * 20 - top1, 0);
            }
            text = xm.Ztbxx.DicData["BzTime"];
            // Dates are handled differently here. An empty value prints only the label. A value
            // that DateTime.TryParse rejects is printed after the label exactly as entered, with
            // no exception.
            if (text.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制时间：", pdfCommon.document.PageSize.Left + 62, pdfCommon.document.PageSize.Height - 650 - top1, 0);
            }
            else
            {
                // TryParse overwrites dt, and text changes only when the parse succeeds. Parsing
                // follows the current culture's date formats.
                DateTime dt = new DateTime();
                if (DateTime.TryParse(text, out dt))
                {
                    text = dt.ToString("yyyy年MM月dd日");
                }
                string text1 = "编制时间：" + text;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text1, pdfCommon.document.PageSize.Left + 62, pdfCommon.document.PageSize.Height - 650 - top1, 0);
            }
            // The review date mirrors the compile date in the right column at x = Left + 315.
            text = xm.Ztbxx.DicData["FhTime"];
            if (text.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复核时间：", pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 650 - top1, 0);
            }
            else
            {
                DateTime dt = new DateTime();
                if (DateTime.TryParse(text, out dt))
                {
                    text = dt.ToString("yyyy年MM月dd日");
                }
                string text1 = "复核时间：" + text;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text1, pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 650 - top1, 0);
            }

            // Stamp and signature hints are drawn at size 10, 10 points below each row's underline
            // (Height - 320 becomes - 330, - 460 becomes - 470, and - 600 becomes - 610). Left
            // hints start at Left + 160; right hints start at Left + 400 or Left + 410.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 160, pdfCommon.document.PageSize.Height - 330 - top1, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位资质专用章)", pdfCommon.document.PageSize.Left + 400, pdfCommon.document.PageSize.Height - 330 - top1, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 160, pdfCommon.document.PageSize.Height - 470 - top1, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 410, pdfCommon.document.PageSize.Height - 470 - top1, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Left + 160, pdfCommon.document.PageSize.Height - 610 - top1, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, pdfCommon.document.PageSize.Height - 610 - top1, 0);
            cb.EndText();


        }
        /// <summary>
        /// 哈尔滨投标文件封面 签字盖章
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteCover1_Qi_JALRIREN(XmData xm, Models.Report report, PdfCommon pdfCommon)
        {
            // Bidder cover with signature fields in one column: labels at x = 85, values at x =
            // 180. Two offsets move later fields. top1 grows for the tender party's extra lines
            // and for every line of the amount in words; add1 grows for every line of the project
            // name.
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 21);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), (float)report.ReportTitle.FontSize);
            // The title is left-aligned from 50 points left of the middle at a fixed Height - 50,
            // so no field moves it.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 - 50, pdfCommon.document.PageSize.Height - 50, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 12);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招    标    人:", 85, pdfCommon.document.PageSize.Height - 140, 0);
            string text = xm.Ztbxx.DicData["Zbr"];
            int length = 26;
            int top1 = 0;
            int len = text.Length % length == 0 ? text.Length / length : text.Length / length + 1;
            string huixian = "".PadLeft(length * 2, '_');
            // Here each value line draws its own 52-underscore run 2 points below it, stacked
            // downward 20 apart. An empty tender party value therefore shows the label with no
            // underline at all.
            for (int I = 0; I < len; I++)
            {
                string temp = "";
                if (I == len - 1)
                {
                    temp = text.Substring(I * length, text.Length % length != 0 ? text.Length % length : length);
                }
                else
                {
                    temp = text.Substring(I * length, length);
                    // Only the tender party's extra lines add to top1, 20 each, which pushes the
                    // project name down by the same amount.
                    top1 += 20;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, 180, pdfCommon.document.PageSize.Height - 138 - I * 20, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, huixian, 180, pdfCommon.document.PageSize.Height - 140 - I * 20, 0);
            }

            text = xm.Xmxx.Mc;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工  程  名  称:", 85, pdfCommon.document.PageSize.Height - top1 - 165, 0);
            // add1 grows by 20 for every name line, including the last. A one-line name already
            // adds 20, and a 30-character name (len = 2) adds 40.
            int add1 = 0;
            length = 26;
            len = text.Length % length == 0 ? text.Length / length : text.Length / length + 1;
            huixian = "".PadLeft(length * 2, '_');
            for (int I = 0; I < len; I++)
            {
                string temp = "";
                if (I == len - 1)
                {
                    temp = text.Substring(I * length, text.Length % length != 0 ? text.Length % length : length);
                }
                else
                {
                    temp = text.Substring(I * length, length);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, 180, pdfCommon.document.PageSize.Height - 168 - top1 - I * 20, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, huixian, 180, pdfCommon.document.PageSize.Height - 170 - top1 - I * 20, 0);
                add1 += 20;
            }
            // The same string is printed as the figure and parsed for the amount in words. A value
            // that is not numeric, or is empty, is printed as entered in place of the words.
            string sjj = xm.Ztbxx.DicData["Zzj"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标总价(小写): ____________________________________________________", 85, pdfCommon.document.PageSize.Height - 180 - top1 - add1, 0);
            // The figure is printed as entered from x = 180, 2 points above the label's built-in
            // underline.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sjj, 180, pdfCommon.document.PageSize.Height - 178 - top1 - add1, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "        (大写): ____________________________________________________", 85, pdfCommon.document.PageSize.Height - 200 - top1 - add1, 0);
            decimal zj;
            // decimal.TryParse reads sjj with the current culture's number format, so group and
            // decimal separators must match that culture for the amount in words to appear.
            text = decimal.TryParse(sjj, out zj) ? WriteCommon.MoneyChange(zj) : sjj;
            length = 26;
            len = text.Length % length == 0 ? text.Length / length : text.Length / length + 1;
            // The words underline is 54 underscores, two longer than the other runs on this cover.
            huixian = "".PadLeft(length * 2, '_') + "__";
            for (int I = 0; I < len; I++)
            {
                string temp = "";
                if (I == len - 1)
                {
                    temp = text.Substring(I * length, text.Length % length != 0 ? text.Length % length : length);
                }
                else
                {
                    temp = text.Substring(I * length, length);
                }
                // The y value ignores I. Instead, top1 grows by 20 after each chunk, so each next
                // line drops 20 points. That total shift, counting the first line, stays in top1
                // for every field below. An empty amount gives len = 0 and no shift.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, 180, pdfCommon.document.PageSize.Height - 198 - top1 - add1, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, huixian, 180, pdfCommon.document.PageSize.Height - 200 - top1 - add1, 0);
               top1 += 20;
            }

            // The bidder row sits 100 points below the words line. Its value grows upward in
            // 25-character lines, ending at Height - 298, less top1 and add1.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投  标  人: ________________________________________________________", 85, pdfCommon.document.PageSize.Height - 300 - top1 - add1, 0);
            text = xm.Ztbxx.DicData["Tbr"];
            length = 25;
            len = text.Length % length == 0 ? text.Length / length : text.Length / length + 1;
            huixian = "".PadLeft(length * 2, '_');
            for (int I = 0; I < len; I++)
            {
                string temp = "";
                if (I == len - 1)
                {
                    temp = text.Substring(I * length, text.Length % length != 0 ? text.Length % length : length);
                }
                else
                {
                    temp = text.Substring(I * length, length);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, 180, pdfCommon.document.PageSize.Height - 298 + (len - 1) * 20 - I * 20 - top1 - add1, 0);
            }
            // The representative label pair sits 70 and 90 points below the bidder row, and its
            // value rests on the 或其授权人 underline.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", 85, pdfCommon.document.PageSize.Height - 370 - top1 - add1, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ________________________________________________________", 85, pdfCommon.document.PageSize.Height - 390 - top1 - add1, 0);
            text = xm.Ztbxx.DicData["TbrDb"];
            length = 25;
            len = text.Length % length == 0 ? text.Length / length : text.Length / length + 1;
            huixian = "".PadLeft(length * 2, '_');
            for (int I = 0; I < len; I++)
            {
                string temp = "";
                if (I == len - 1)
                {
                    temp = text.Substring(I * length, text.Length % length != 0 ? text.Length % length : length);
                }
                else
                {
                    temp = text.Substring(I * length, length);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, 180, pdfCommon.document.PageSize.Height - 388 + (len - 1) * 20 - I * 20 - top1 - add1, 0);
            }

            // The compiler row sits at Height - 480, 90 points below the representative underline,
            // less top1 and add1.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编  制  人: ________________________________________________________", 85, pdfCommon.document.PageSize.Height - 480 - top1 - add1, 0);
            text = xm.Ztbxx.DicData["Bzr"];
            length = 25;
            len = text.Length % length == 0 ? text.Length / length : text.Length / length + 1;
            huixian = "".PadLeft(length * 2, '_');
            for (int I = 0; I < len; I++)
            {
                string temp = "";
                if (I == len - 1)
                {
                    temp = text.Substring(I * length, text.Length % length != 0 ? text.Length % length : length);
                }
                else
                {
                    temp = text.Substring(I * length, length);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, 180, pdfCommon.document.PageSize.Height - 478 + (len - 1) * 20 - I * 20 - top1 - add1, 0);
            }
            text = xm.Ztbxx.DicData["BzTime"];
            // A non-empty BzTime goes through Convert.ToDateTime, which throws FormatException on
            // text it cannot parse. An empty value leaves only 编制时间: printed.
            if (text != "")
            {
                text = Convert.ToDateTime(text).ToString("yyyy年MM月dd日");
            }
            string text1 = "编制时间: " + text;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text1, 85, pdfCommon.document.PageSize.Height - 510 - top1 - add1, 0);

            // Hints are drawn at size 10 from 20 points left of the middle. They sit 15 points
            // below the bidder and representative underlines (Height - 300 becomes - 315, and -
            // 390 becomes - 405) and 10 points below the compiler's (- 480 becomes - 490), all
            // less top1 and add1.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 315 - top1 - add1, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 405 - top1 - add1, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 490 - top1 - add1, 0);
            cb.EndText();
        }
        #endregion
    }
}
