/*
 * Builds two fixed-layout cover pages for a PDF report on the `PdfReportWriter` it is given. Each
 * method first calls `IsHasZS(1)` and adds a chapter built from the report entry. It then places
 * every label and value at absolute coordinates inside one `BeginText`/`EndText` block on the
 * writer's direct content. Values come from `xm.Xmxx.Mc` and keys of `xm.Ztbxx.DicData`. Long
 * values are cut into fixed-width character chunks drawn one row apart, and the counters `nAdd`
 * and `allAdd` push every later row down by the extra space. Amount text that parses as a decimal
 * goes through `MoneyChange`, and date text is reformatted as yyyy年MM月dd日.
 */
using System;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportModels;
using PdfWriting;
using DataBaseInterFace.Model;
using DataBaseInterFace;

/// <summary>
/// 封面
/// </summary>
namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// 封面#1、
        /// </summary>
        /// <param name="report">封面报告信息</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover1_Qi_JALRIREN(XmData xm, ReportEntry report, PdfReportWriter pdfCommon)
        {
            pdfCommon.IsHasZS(1);

            // The chapter is added to the document before any drawing. The text that follows goes
            // through direct content, so it is placed by coordinates and not by the document's
            // flowing layout.
            var chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.PdfDocument.Add(chapter);


            // Direct content uses page coordinates with the origin at the bottom-left, so
            // `PageSize.Height - k` is a baseline k points below the top edge.
            PdfContentByte cb = pdfCommon.Writer.DirectContent;
            // The text object opened here stays open until the matching `EndText` at the end of
            // the method. iText needs a font set inside it before the first `ShowTextAligned`,
            // which the next lines provide.
            cb.BeginText();

            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 21);
            // The size 21 set just above is replaced at once by the title's own size. The title
            // starts 50 points left of the page centre and 50 points below the top.
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), report.ReportTitle.FontSize);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, report.ReportTitle.Title, pdfCommon.PdfDocument.PageSize.Width / 2 - 50, pdfCommon.PdfDocument.PageSize.Height - 50, 0);

            // An alignment argument of 0 is `ALIGN_LEFT`. Labels start at x=85 and their values at
            // x=180.
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 12);
            cb.ShowTextAligned(0, "案    号", 85, pdfCommon.PdfDocument.PageSize.Height - 140, 0);
            string str = xm.Ztbxx.DicData["AH"];
            // `nBeginTop` is a chunk width in characters, not a coordinate. Every value block
            // below reuses it with its own width.
            int nBeginTop = 26;

            // `nAdd` holds the extra vertical space taken by rows beyond the first. Everything
            // drawn after this block is shifted down by it.
            int nAdd = 0;
            // Ceiling division gives the chunk count. A 60-character value gives 3 chunks (26, 26,
            // 8), a 52-character value gives 2, and an empty string gives 0, so nothing is drawn
            // and `nAdd` stays 0.
            int allSub = str.Length % nBeginTop == 0 ? str.Length / nBeginTop : str.Length / nBeginTop + 1;

            // The underline is twice the chunk width, here 52 underscores.
            string line = "".PadLeft(nBeginTop * 2, '_');
            for (int i = 0; i < allSub; i++)
            {
                string str2 = "";
                // The last chunk takes the remainder, or a full 26 characters when the length is
                // an exact multiple, so `Substring` never runs past the end.
                if (i == allSub - 1)
                {
                    str2 = str.Substring(i * nBeginTop, str.Length % nBeginTop == 0 ? nBeginTop : str.Length % nBeginTop);

                }
                else
                {
                    str2 = str.Substring(i * nBeginTop, nBeginTop);
                    // Only non-final chunks add 20, so `nAdd` ends at (allSub-1)*20. A
                    // 60-character case value gives 40.
                    nAdd += 20;
                }

                // Each chunk sits 2 points above its underline, and successive chunks are 20
                // points lower.
                cb.ShowTextAligned(0, str2, 180, pdfCommon.PdfDocument.PageSize.Height - 138 - i * 20, 0);
                cb.ShowTextAligned(0, line, 180, pdfCommon.PdfDocument.PageSize.Height - 140 - i * 20, 0);
            }

            str = xm.Xmxx.Mc;
            // The label's y includes `nAdd`, so it drops by one row for each extra case-value
            // line.
            cb.ShowTextAligned(0, "被告人 ", 85, pdfCommon.PdfDocument.PageSize.Height - nAdd - 165, 0);

            // Unlike `nAdd`, `allAdd` adds 20 for every chunk, the last one included. A
            // 30-character name gives 2 chunks and `allAdd` 40, and every later row subtracts both
            // counters.
            int allAdd = 0;
            nBeginTop = 26;
            allSub = str.Length % nBeginTop == 0 ? str.Length / nBeginTop : str.Length / nBeginTop + 1;

            line = "".PadLeft(nBeginTop * 2, '_');
            for (int i = 0; i < allSub; i++)
            {
                string str2 = "";
                if (i == allSub - 1)
                {
                    str2 = str.Substring(i * nBeginTop, str.Length % nBeginTop == 0 ? nBeginTop : str.Length % nBeginTop);

                }
                else
                {
                    str2 = str.Substring(i * nBeginTop, nBeginTop);

                }

                // The name rows start 30 points below the case rows' base, shifted by `nAdd`.
                cb.ShowTextAligned(0, str2, 180, pdfCommon.PdfDocument.PageSize.Height - 168 - nAdd - i * 20, 0);
                cb.ShowTextAligned(0, line, 180, pdfCommon.PdfDocument.PageSize.Height - 170 - nAdd - i * 20, 0);
                allAdd += 20;
            }

            // The value is drawn once here, unconverted, beside the 请 求 人 label. The chunked
            // drawing further down uses the possibly converted text.
            str = xm.Ztbxx.DicData["JSJKTQYJME"];
            cb.ShowTextAligned(0, "请 求 人", 85, pdfCommon.PdfDocument.PageSize.Height - 180 - nAdd - allAdd, 0);
            cb.ShowTextAligned(0, str, 180, pdfCommon.PdfDocument.PageSize.Height - 178 - nAdd - allAdd, 0);


            // This label's row is where the chunks of the converted amount are drawn next.
            cb.ShowTextAligned(0, "检察官", 85, pdfCommon.PdfDocument.PageSize.Height - 200 - nAdd - allAdd, 0);


            // str still holds the JSJKTQYJME value. Text that is not a number, including an empty
            // string, is kept as it stands, and parsing uses the current culture.
            decimal amount; if (decimal.TryParse(str, out amount)) { str=Alvorio.CreatePdf.WriteCommon.MoneyChange(amount); }

            // The text is re-measured because `MoneyChange` can change its length.
            nBeginTop = 26;
            allSub = str.Length % nBeginTop == 0 ? str.Length / nBeginTop : str.Length / nBeginTop + 1;

            // The underline carries a trailing (大写) marker on every chunk row.
            line = "".PadLeft(nBeginTop * 2, '_') + "(大写)";
            for (int i = 0; i < allSub; i++)
            {
                string str2 = "";
                if (i == allSub - 1)
                {
                    str2 = str.Substring(i * nBeginTop, str.Length % nBeginTop == 0 ? nBeginTop : str.Length % nBeginTop);

                }
                else
                {
                    str2 = str.Substring(i * nBeginTop, nBeginTop);

                }

                // The y value has no `i` term. Instead, `nAdd` grows by 20 after each chunk, which
                // moves the next chunk down and shifts all later rows by allSub*20. A 30-character
                // converted amount adds 40 to `nAdd`.
                cb.ShowTextAligned(0, str2, 180, pdfCommon.PdfDocument.PageSize.Height - 198 - nAdd - allAdd, 0);
                cb.ShowTextAligned(0, line, 180, pdfCommon.PdfDocument.PageSize.Height - 200 - nAdd - allAdd, 0);
                nAdd += 20;
            }



            // This fixed label sits 100 points below the amount rows' base, using the now-enlarged
            // `nAdd`.
            cb.ShowTextAligned(0, "代 表 检 察 院", 85, pdfCommon.PdfDocument.PageSize.Height - 300 - nAdd - allAdd, 0);

            str = xm.Ztbxx.DicData["JCY"];
            // This value and the following ones use 25-character chunks.
            nBeginTop = 25;
            allSub = str.Length % nBeginTop == 0 ? str.Length / nBeginTop : str.Length / nBeginTop + 1;

            line = "".PadLeft(nBeginTop * 2, '_');
            for (int i = 0; i < allSub; i++)
            {
                string str2 = "";
                if (i == allSub - 1)
                {
                    str2 = str.Substring(i * nBeginTop, str.Length % nBeginTop == 0 ? nBeginTop : str.Length % nBeginTop);

                }
                else
                {
                    str2 = str.Substring(i * nBeginTop, nBeginTop);
                }
                // The block is bottom-anchored: the first chunk is raised by (allSub-1)*20, so the
                // last chunk always lands at H-298 minus the offsets. With 60 characters, the
                // chunks sit 40, 20 and 0 points above that baseline. The block grows upward, and
                // nothing after it is shifted.
                cb.ShowTextAligned(0, str2, 180, pdfCommon.PdfDocument.PageSize.Height - 298 + (allSub - 1) * 20 - i * 20 - nAdd - allAdd, 0);


            }
            // Two fixed text rows, 20 points apart, are unaffected by the `JCY` length.
            cb.ShowTextAligned(0, "人 民 检 察 院 民 行 申 诉 检", 85, pdfCommon.PdfDocument.PageSize.Height - 370 - nAdd - allAdd, 0);
            cb.ShowTextAligned(0, "察机关对哈尔滨市中级人民法院", 85, pdfCommon.PdfDocument.PageSize.Height - 390 - nAdd - allAdd, 0);
            // `FY` uses the same upward-growing layout, ending at the H-388 baseline beside the
            // second fixed row.
            str = xm.Ztbxx.DicData["FY"];
            nBeginTop = 25;
            allSub = str.Length % nBeginTop == 0 ? str.Length / nBeginTop : str.Length / nBeginTop + 1;

            line = "".PadLeft(nBeginTop * 2, '_');
            for (int i = 0; i < allSub; i++)
            {
                string str2 = "";
                if (i == allSub - 1)
                {
                    str2 = str.Substring(i * nBeginTop, str.Length % nBeginTop == 0 ? nBeginTop : str.Length % nBeginTop);

                }
                else
                {
                    str2 = str.Substring(i * nBeginTop, nBeginTop);
                }
                cb.ShowTextAligned(0, str2, 180, pdfCommon.PdfDocument.PageSize.Height - 388 + (allSub - 1) * 20 - i * 20 - nAdd - allAdd, 0);


            }
            // This label's row is the baseline for the `YSRXM` block below.
            cb.ShowTextAligned(0, "对被告人异议，原审被告人 ", 85, pdfCommon.PdfDocument.PageSize.Height - 480 - nAdd - allAdd, 0);

            // `YSRXM` is drawn upward from H-478, two points above the label row.
            str = xm.Ztbxx.DicData["YSRXM"];
            nBeginTop = 25;
            allSub = str.Length % nBeginTop == 0 ? str.Length / nBeginTop : str.Length / nBeginTop + 1;

            line = "".PadLeft(nBeginTop * 2, '_');
            for (int i = 0; i < allSub; i++)
            {
                string str2 = "";
                if (i == allSub - 1)
                {
                    str2 = str.Substring(i * nBeginTop, str.Length % nBeginTop == 0 ? nBeginTop : str.Length % nBeginTop);

                }
                else
                {
                    str2 = str.Substring(i * nBeginTop, nBeginTop);
                }
                cb.ShowTextAligned(0, str2, 180, pdfCommon.PdfDocument.PageSize.Height - 478 + (allSub - 1) * 20 - i * 20 - nAdd - allAdd, 0);


            }

            str = xm.Ztbxx.DicData["SQSJNK"];


            // An empty date is left empty, so only the indentation is drawn.
            if (str != "")
            {
                // `Convert.ToDateTime` parses with the current culture and throws a
                // `FormatException` on text it cannot read. The second method uses `TryParse`
                // instead.
                str = Convert.ToDateTime(str).ToString("yyyy年MM月dd日");
            }

            // Eight spaces indent the date inside the x=85 column.
            string str3 = "        " + str;
            cb.ShowTextAligned(0, str3, 85, pdfCommon.PdfDocument.PageSize.Height - 510 - nAdd - allAdd, 0);


            // Three 10-point date blanks are centred near the page middle, at 315, 405 and 490
            // points below the top plus the running offsets.
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
            cb.ShowTextAligned(0, "年     月     日", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - 315 - nAdd - allAdd, 0);
            cb.ShowTextAligned(0, "年     月     日", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - 405 - nAdd - allAdd, 0);
            cb.ShowTextAligned(0, "年     月     日", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - 490 - nAdd - allAdd, 0);

            // This closes the text object opened after getting the direct content. Every drawing
            // call above depends on that pairing.
            cb.EndText();

        }





        /// <summary>
        /// Draws the second cover layout. It has a centred heading from `Mc` whose extra lines push
        /// down the title and the rest of the page, then two columns of labels at Left+62 and
        /// Left+315. In this layout, only the heading's extra lines shift later content, through
        /// `nAdd`.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteBDCover1_Qi_JALRIREN(XmData xm, ReportEntry report, PdfReportWriter pdfCommon)
        {

            pdfCommon.IsHasZS(1);

            var chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.PdfDocument.Add(chapter);


            PdfContentByte cb = pdfCommon.Writer.DirectContent;
            cb.BeginText();

            // The 23-point size applies to the heading chunks only.
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 23);

            string str = xm.Xmxx.Mc;
            // The heading uses 18-character chunks with a 36-underscore underline.
            int nBeginTop = 18;

            int nAdd = 0;
            int allSub = str.Length % nBeginTop == 0 ? str.Length / nBeginTop : str.Length / nBeginTop + 1;

            string line = "".PadLeft(nBeginTop * 2, '_');
            for (int i = 0; i < allSub; i++)
            {
                string str2 = "";
                if (i == allSub - 1)
                {
                    str2 = str.Substring(i * nBeginTop, str.Length % nBeginTop == 0 ? nBeginTop : str.Length % nBeginTop);
                    // Only the last chunk's underline is wrapped in full-width parentheses,
                    // because the loop ends right after that reassignment.
                    line = "（" + line + "）";
                }
                else
                {
                    str2 = str.Substring(i * nBeginTop, nBeginTop);
                    // Non-final heading lines add 30 each, so a 40-character name makes 3 chunks
                    // and sets `nAdd` to 60.
                    nAdd += 30;
                }

                // The chunks are centred 18 points right of the page middle. They sit at a fixed
                // 762 points from the bottom, not from `Height`, and step down 30 points per line.
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, str2, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 762 - i * 30, 0);
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, line, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 760 - i * 30, 0);
            }



            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 21);
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), report.ReportTitle.FontSize);
            // The title is positioned from the top and dropped by the heading's extra lines.
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, report.ReportTitle.Title, pdfCommon.PdfDocument.PageSize.Width / 2 - 100, pdfCommon.PdfDocument.PageSize.Height - nAdd - 125, 0);


            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16);
            string str3 = xm.Ztbxx.DicData["JSJKTQYJME"];
            // The label and the raw value share the baseline 600-`nAdd`, with centres 25 points
            // apart.
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, "哈尔滨市市南区人民检察院 ", pdfCommon.PdfDocument.PageSize.Width / 2 - 7, 600 - nAdd, 0);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, str3, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 600 - nAdd, 0);

            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, "请  求  人 ", pdfCommon.PdfDocument.PageSize.Width / 2 - 7, 570 - nAdd, 0);
            // Non-numeric or empty input is kept as it stands rather than converted to uppercase
            // words.
            decimal amount; if (decimal.TryParse(str3, out amount)) { str3 = Alvorio.CreatePdf.WriteCommon.MoneyChange(amount); }

            // A converted amount longer than 15 characters is split once. A 22-character amount
            // draws 15 characters at 570-`nAdd` and 7 at 542-`nAdd`. The remainder is not wrapped
            // again, and the (大写) marker appears only in this split case.
            if (str3.Length <= 15)
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, str3, pdfCommon.PdfDocument.PageSize.Width / 2 + 43, 570 - nAdd, 0);
            }
            else
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, str3.Substring(0, 15), pdfCommon.PdfDocument.PageSize.Width / 2 + 43, 570 - nAdd, 0);
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, str3.Substring(15), pdfCommon.PdfDocument.PageSize.Width / 2 + 43, 542 - nAdd, 0);
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, "(大写)  ", pdfCommon.PdfDocument.PageSize.Width / 2 + 43, 540 - nAdd, 0);
            }



            // The body text switches to 12 points. Each row pairs a left phrase at Left+62 with a
            // right phrase at Left+315, and values fill the gaps at Left+125 to Left+130 and
            // Left+390.
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 12);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "根据      等相关法律法规的规定,针对", pdfCommon.PdfDocument.PageSize.Left + 62, pdfCommon.PdfDocument.PageSize.Height - 320 - nAdd, 0);

            // `AH` fills the gap in the first left-column phrase.
            str =xm.Ztbxx.DicData["AH"];

            nBeginTop =15;
            allSub = str.Length % nBeginTop == 0 ? str.Length / nBeginTop : str.Length / nBeginTop + 1;
            
             line = "".PadLeft(nBeginTop * 2, '_');
            for (int i = 0; i < allSub; i++)
            {
                string str2 = "";
                if (i == allSub - 1)
                {
                    str2 = str.Substring(i * nBeginTop, str.Length % nBeginTop == 0 ? nBeginTop : str.Length % nBeginTop);

                }
                else
                {
                    str2 = str.Substring(i * nBeginTop, nBeginTop);
                }
                // The same bottom-anchored layout as the first method applies: the last chunk
                // lands at H-318-`nAdd`, and extra chunks rise above it.
                cb.ShowTextAligned(0, str2, pdfCommon.PdfDocument.PageSize.Left + 125, pdfCommon.PdfDocument.PageSize.Height - 318 + (allSub - 1) * 20 - i * 20 - nAdd, 0);


            }


            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "号《刑事申请再审决定书》，", pdfCommon.PdfDocument.PageSize.Left + 315, pdfCommon.PdfDocument.PageSize.Height - 320 - nAdd, 0);
            // `JSJJSDH` fills the right column of the same row at Left+390.
            str = xm.Ztbxx.DicData["JSJJSDH"];

            nBeginTop = 15;
            allSub = str.Length % nBeginTop == 0 ? str.Length / nBeginTop : str.Length / nBeginTop + 1;

            line = "".PadLeft(nBeginTop * 2, '_');
            for (int i = 0; i < allSub; i++)
            {
                string str2 = "";
                if (i == allSub - 1)
                {
                    str2 = str.Substring(i * nBeginTop, str.Length % nBeginTop == 0 ? nBeginTop : str.Length % nBeginTop);

                }
                else
                {
                    str2 = str.Substring(i * nBeginTop, nBeginTop);
                }
                cb.ShowTextAligned(0, str2, pdfCommon.PdfDocument.PageSize.Left + 390, pdfCommon.PdfDocument.PageSize.Height - 318 + (allSub - 1) * 20 - i * 20 - nAdd, 0);


            }

            // The next pair of rows, at 440 and 460 below the top, holds the fixed phrases for
            // both columns.
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "人 民 检 察 院 民 行 申 诉 检", pdfCommon.PdfDocument.PageSize.Left + 62, pdfCommon.PdfDocument.PageSize.Height - 440 - nAdd, 0);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "罪名罪状是否正 确、量", pdfCommon.PdfDocument.PageSize.Left + 62, pdfCommon.PdfDocument.PageSize.Height - 460 - nAdd, 0);

            // `PCZMZZSFZQ` grows upward from the H-458 baseline in the left column.
            str = xm.Ztbxx.DicData["PCZMZZSFZQ"];

            nBeginTop = 15;
            allSub = str.Length % nBeginTop == 0 ? str.Length / nBeginTop : str.Length / nBeginTop + 1;

            line = "".PadLeft(nBeginTop * 2, '_');
            for (int i = 0; i < allSub; i++)
            {
                string str2 = "";
                if (i == allSub - 1)
                {
                    str2 = str.Substring(i * nBeginTop, str.Length % nBeginTop == 0 ? nBeginTop : str.Length % nBeginTop);

                }
                else
                {
                    str2 = str.Substring(i * nBeginTop, nBeginTop);
                }
                cb.ShowTextAligned(0, str2, pdfCommon.PdfDocument.PageSize.Left + 130, pdfCommon.PdfDocument.PageSize.Height - 458 + (allSub - 1) * 20 - i * 20 - nAdd, 0);


            }
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "人 民 检 察 院 民 行 申 诉 检", pdfCommon.PdfDocument.PageSize.Left + 315, pdfCommon.PdfDocument.PageSize.Height - 440 - nAdd, 0);

            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "否正确。", pdfCommon.PdfDocument.PageSize.Left + 315, pdfCommon.PdfDocument.PageSize.Height - 460 - nAdd, 0);

            // `PCZMZZSFZQ2` grows upward from the same baseline in the right column.
            str = xm.Ztbxx.DicData["PCZMZZSFZQ2"];

            nBeginTop = 15;
            allSub = str.Length % nBeginTop == 0 ? str.Length / nBeginTop : str.Length / nBeginTop + 1;

            line = "".PadLeft(nBeginTop * 2, '_');
            for (int i = 0; i < allSub; i++)
            {
                string str2 = "";
                if (i == allSub - 1)
                {
                    str2 = str.Substring(i * nBeginTop, str.Length % nBeginTop == 0 ? nBeginTop : str.Length % nBeginTop);

                }
                else
                {
                    str2 = str.Substring(i * nBeginTop, nBeginTop);
                }
                cb.ShowTextAligned(0, str2, pdfCommon.PdfDocument.PageSize.Left + 390, pdfCommon.PdfDocument.PageSize.Height - 458 + (allSub - 1) * 20 - i * 20 - nAdd, 0);


            }
            // The row at 600 below the top repeats the two-column pattern with `YSRXM` and
            // `YSRZZ`.
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "依法提出《刑事抗诉书》", pdfCommon.PdfDocument.PageSize.Left + 62, pdfCommon.PdfDocument.PageSize.Height - 600 - nAdd, 0);
            str = xm.Ztbxx.DicData["YSRXM"];

            nBeginTop = 15;
            allSub = str.Length % nBeginTop == 0 ? str.Length / nBeginTop : str.Length / nBeginTop + 1;

            line = "".PadLeft(nBeginTop * 2, '_');
            for (int i = 0; i < allSub; i++)
            {
                string str2 = "";
                if (i == allSub - 1)
                {
                    str2 = str.Substring(i * nBeginTop, str.Length % nBeginTop == 0 ? nBeginTop : str.Length % nBeginTop);

                }
                else
                {
                    str2 = str.Substring(i * nBeginTop, nBeginTop);
                }
                cb.ShowTextAligned(0, str2, pdfCommon.PdfDocument.PageSize.Left + 125, pdfCommon.PdfDocument.PageSize.Height - 598 + (allSub - 1) * 20 - i * 20 - nAdd, 0);


            }

            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "一案再审改判的情况作出审查后，认为符合下列", pdfCommon.PdfDocument.PageSize.Left + 315, pdfCommon.PdfDocument.PageSize.Height - 600 - nAdd, 0);

            // `YSRZZ` is placed at Left+390, level with `YSRXM`.
            str = xm.Ztbxx.DicData["YSRZZ"];

            nBeginTop = 15;
            allSub = str.Length % nBeginTop == 0 ? str.Length / nBeginTop : str.Length / nBeginTop + 1;

            line = "".PadLeft(nBeginTop * 2, '_');
            for (int i = 0; i < allSub; i++)
            {
                string str2 = "";
                if (i == allSub - 1)
                {
                    str2 = str.Substring(i * nBeginTop, str.Length % nBeginTop == 0 ? nBeginTop : str.Length % nBeginTop);

                }
                else
                {
                    str2 = str.Substring(i * nBeginTop, nBeginTop);
                }
                cb.ShowTextAligned(0, str2, pdfCommon.PdfDocument.PageSize.Left + 390, pdfCommon.PdfDocument.PageSize.Height - 598 + (allSub - 1) * 20 - i * 20 - nAdd, 0);


            }


            str = xm.Ztbxx.DicData["SQSJNK"];
            // An empty value draws only the fixed phrase. Otherwise, the value is appended after
            // that phrase.
            if (str.Length==0)
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "   于年月日以", pdfCommon.PdfDocument.PageSize.Left + 62, pdfCommon.PdfDocument.PageSize.Height - 650 - nAdd, 0);
            }
            else
            {
                // `TryParse` does not throw. Parseable text becomes yyyy年MM月dd日, and anything else
                // is appended as it stands.
                DateTime result; if (DateTime.TryParse(str, out result)) { str = result.ToString("yyyy年MM月dd日"); }
                string str4 = "   于年月日以" + str;
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, str4, pdfCommon.PdfDocument.PageSize.Left + 62, pdfCommon.PdfDocument.PageSize.Height - 650 - nAdd, 0);
            }

             str = xm.Ztbxx.DicData["SQRGZZNK"];
             // `SQRGZZNK` follows the same empty-or-append rule in the right column, on the same
             // row.
             if (str.Length==0)
             {
                 cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "不服      作出   年月日刑事判决。", pdfCommon.PdfDocument.PageSize.Left + 315, pdfCommon.PdfDocument.PageSize.Height - 650 - nAdd, 0);
             }
             else
             {
                 DateTime result; if (DateTime.TryParse(str, out result)) { str = result.ToString("yyyy年MM月dd日"); }
                 string str2 = "不服      作出   年月日刑事判决。" + str;
                 cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, str2, pdfCommon.PdfDocument.PageSize.Left + 315, pdfCommon.PdfDocument.PageSize.Height - 650 - nAdd, 0);
             }


             // Six 10-point date blanks sit in two columns at 330, 470 and 610 points below the
             // top, each shifted by the heading's `nAdd`.
             cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
             cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "年     月     日", pdfCommon.PdfDocument.PageSize.Left + 160, pdfCommon.PdfDocument.PageSize.Height - 330 - nAdd, 0);
             cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "年     月     日", pdfCommon.PdfDocument.PageSize.Left + 400, pdfCommon.PdfDocument.PageSize.Height - 330 - nAdd, 0);
             cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "年     月     日", pdfCommon.PdfDocument.PageSize.Left + 160, pdfCommon.PdfDocument.PageSize.Height - 470 - nAdd, 0);
             cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "年     月     日", pdfCommon.PdfDocument.PageSize.Left + 410, pdfCommon.PdfDocument.PageSize.Height - 470 - nAdd, 0);
             cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "年     月     日", pdfCommon.PdfDocument.PageSize.Left + 160, pdfCommon.PdfDocument.PageSize.Height - 610 - nAdd, 0);
             cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "年     月     日", pdfCommon.PdfDocument.PageSize.Left + 410, pdfCommon.PdfDocument.PageSize.Height - 610 - nAdd, 0);



             // This closes the text object opened after getting the direct content.
             cb.EndText();

        }
    }
}
