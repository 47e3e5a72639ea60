/*
 * Draws three kinds of report cover page onto a PDF with iTextSharp, each as one static method of
 * the partial WriteReport class. Every method starts a page with pdfCommon.NewPage(1), adds a
 * chapter built from report.ReportChapter to the document, and then writes all fields at fixed
 * coordinates on pdfwriter.DirectContent inside a single BeginText/EndText block. Field values
 * come from xm.Xmxx.Mc, xm.Xmxx.DicData and xm.Ztbxx.DicData. Long values are cut into
 * fixed-length chunks on successive rows, and running offsets push the rows below them further
 * down. Amounts go through WriteCommon.MoneyChange, and date strings are parsed with
 * Convert.ToDateTime and rewritten as year/month/day.
 */
using DataBaseInterFace.Model;

using iTextSharp.text;
using iTextSharp.text.pdf;

using System;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// 封面 = 编制与审核人员情况表
        /// </summary>
        public static void WriteFm_BD_YJ(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // The chapter goes into the document's flow, while every visible field below is placed
            // on the writer's direct content at absolute coordinates, so the layout does not
            // depend on where that flow ends.
            pdfCommon.NewPage(1);
            Chapter HeadChapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(HeadChapter);

            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;

            // This text object stays open until EndText at the end of the method. iTextSharp needs
            // SetFontAndSize before the first ShowTextAligned, which is why a font is set right
            // after BeginText.
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23f);
            string MC = xm.Xmxx.Mc;
            // spaceheight does two jobs: it is the chunk length of 18 characters for the name and
            // the horizontal shift added to the page centre. heigth collects 20 points for each
            // name row after the first, and every later field is lowered by that amount.
            int spaceheight = 18;
            int heigth = 0;
            // Ceiling division gives the number of rows. A 40-character name gives 40 / 18 = 2
            // with remainder 4, so 3 rows. A 36-character name gives exactly 2. An empty name
            // gives 0, so the loop is skipped and heigth stays 0.
            int total = MC.Length % spaceheight == 0 ? MC.Length / spaceheight : MC.Length / spaceheight + 1;
            // Each chunk is underlined with 36 underscores. Only the last row gets four leading
            // spaces and the trailing suffix, because Lines changes only on the final pass and
            // nothing is drawn after it.
            string Lines = "".PadLeft(spaceheight * 2, '_');

            string showm = "";
            for (int i = 0; i < total; i++)
            {
                string temp = "";
                if (i == total - 1)
                {
                    // The last chunk takes the remainder, or a full 18 when the length is an exact
                    // multiple. For 40 characters, i = 2 gives Substring(36, 4).
                    temp = MC.Substring(i * spaceheight, MC.Length % spaceheight != 0 ? MC.Length % spaceheight : spaceheight);
                    Lines = "    " + Lines + "工程";
                }
                else
                {
                    temp = MC.Substring(i * spaceheight, spaceheight);
                    // Only non-final rows add to heigth. A 3-row name therefore gives heigth = 40,
                    // even though the rows themselves are drawn 30 points apart.
                    heigth = heigth + 20;

                }
                // The chunk sits at 762 - i*30 and its underline at 760 - i*30, so the text rides
                // 2 points above its rule.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, temp, pdfCommon.document.PageSize.Width / 2 + spaceheight, 762 - (i * 30), 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, Lines, pdfCommon.document.PageSize.Width / 2 + spaceheight, 760 - (i * 30), 0);
            }
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 26f);
            // The title is drawn at 26pt, 650 - heigth, so a longer name lowers it.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + spaceheight, 650 - heigth, 0);

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16f);
            // Je is read without a ContainsKey check, unlike Fhr and FhTime further down. The same
            // raw string is shown as the figure and is then converted for the written-out amount.
            MC = xm.Xmxx.DicData["Je"];
            // The label and its underline are centred 7 points left of centre. The value is
            // centred 18 points right of centre on the same baseline, so it lands over the rule.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "最高投标限价(小写): ___________________________________", pdfCommon.document.PageSize.Width / 2 - 7, 600 - heigth, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, MC, pdfCommon.document.PageSize.Width / 2 + spaceheight, 600 - heigth, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "            (大写): ___________________________________", pdfCommon.document.PageSize.Width / 2 - 7, 570 - heigth, 0);
            // Convert.ToDecimal throws a FormatException for text that is not a number, including
            // an empty string. In that case the remaining fields are never drawn.
            showm = WriteCommon.MoneyChange(Convert.ToDecimal(MC));
            // A written-out amount longer than 15 characters is split once. The first 15
            // characters stay at 570 - heigth. The rest goes 28 points lower, over an extra rule
            // 30 points lower. A 20-character result gives rows of 15 and 5.
            if (showm.Length <= 15)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, showm, pdfCommon.document.PageSize.Width / 2 + 43, 570-heigth, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, showm.Substring(0, 15), pdfCommon.document.PageSize.Width / 2 + 43, 570 - heigth, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, showm.Substring(15), pdfCommon.document.PageSize.Width / 2 + 43, 570 - 28 - heigth, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "     ___________________________________", pdfCommon.document.PageSize.Width / 2 +43, 570 - 30 - heigth, 0);
            }

            // The signature grid follows one pattern. The label and rule are at baseline 460, and
            // a value of up to 10 characters sits 2 points higher. Longer values put their first
            // 10 characters 20 points above that and the whole remainder on the normal row. A
            // 25-character value gives rows of 10 and 15.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 50, 460 - heigth, 0);
            string str = xm.Ztbxx.DicData["Zbr"];
            if (str.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 125, 462 - heigth, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 482 - heigth, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(10), pdfCommon.document.PageSize.Left + 125, 462 - heigth, 0);
            }

            // Right-hand column: the caption line goes 20 points above the label row, and the
            // value is placed at x = Left + 415.
            str = xm.Ztbxx.DicData["Zxr"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程造价咨询人", pdfCommon.document.PageSize.Left + 300, 480 - heigth, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标代理机构：____________________", pdfCommon.document.PageSize.Left + 300, 460 - heigth, 0);
            if (str.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 415, 462 - heigth, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 415, 482 - heigth, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(10), pdfCommon.document.PageSize.Left + 415, 462 - heigth, 0);
            }

            // Two-line label for the left representative. Its value uses the same split-at-10
            // rule, with the upper row at 372.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 29, 370 - heigth, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29, 350 - heigth, 0);
            str = xm.Ztbxx.DicData["ZbrDb"];
            if (str.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 124, 352 - heigth, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 124, 372 - heigth, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(10), pdfCommon.document.PageSize.Left + 124, 352 - heigth, 0);
            }

            // Right-hand representative. Its value goes at Left + 398, which lines up with the Fhr
            // value below.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 370 - heigth, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300, 350 - heigth, 0);
            str = xm.Ztbxx.DicData["ZxrDb"];
            if (str.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 398, 352 - heigth, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 372 - heigth, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(10), pdfCommon.document.PageSize.Left + 398, 352 - heigth, 0);
            }

            // The people row sits at 240 - heigth. Bzr is read directly, while Fhr on the right
            // falls back to an empty string when its key is absent.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50, 240 - heigth, 0);
            str = xm.Ztbxx.DicData["Bzr"];
            if (str.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 125, 242 - heigth, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 262 - heigth, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(10), pdfCommon.document.PageSize.Left + 125, 242 - heigth, 0);
            }

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 320, 240 - heigth, 0);
            str = xm.Ztbxx.DicData.ContainsKey("Fhr") ? xm.Ztbxx.DicData["Fhr"] : "";
            if (str.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 398, 242 - heigth, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 262 - heigth, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(10), pdfCommon.document.PageSize.Left + 398, 242 - heigth, 0);
            }

            // BzTime must be present. If it is non-empty, it is parsed with the current culture's
            // date rules and rewritten with a four-digit year and two-digit month and day.
            str = xm.Ztbxx.DicData["BzTime"];
            if (str != "")
            {
                DateTime dt = Convert.ToDateTime(str);
                str = dt.ToString("yyyy年MM月dd日");
            }
            // A reformatted date is never empty, so this branch is taken only when the stored
            // string was empty. It prints the label with blank year, month and day slots.
            if (str.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制时间: 年 月 日", pdfCommon.document.PageSize.Left + 42, 150 - heigth, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制时间:" + str, pdfCommon.document.PageSize.Left + 42, 150 - heigth, 0);
            }
            // FhTime is optional. A missing key is treated as empty and gets the same blank-slot
            // label as an empty value.
            str = xm.Ztbxx.DicData.ContainsKey("FhTime")?xm.Ztbxx.DicData["FhTime"] : "";
            if (str != "")
            {
                DateTime dt1 = Convert.ToDateTime(str);
                str = dt1.ToString("yyyy年MM月dd日");
            }
            if (str.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复核时间: 年 月 日", pdfCommon.document.PageSize.Left + 315, 150 - heigth, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复核时间:" + str, pdfCommon.document.PageSize.Left + 315, 150 - heigth, 0);
            }
            // The 10pt captions sit just under the matching rows. For example, 450 is 10 points
            // below the 460 name row and 340 is 10 points below the 350 representative row. They
            // share the same heigth shift, so they stay paired with their fields.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 450 - heigth, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 440, 450 - heigth, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172, 340 - heigth, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440, 340 - heigth, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Left + 138, 230 - heigth, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 230 - heigth, 0);

            // This closes the text object opened after the chapter was added. Every
            // ShowTextAligned above depends on it being open.
            cb.EndText();
        }

        /// <summary>
        /// 封面 = 工程招标控制价
        /// </summary>
        public static void WriteFy_ZB(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Same page setup as the other covers, but the layout here is driven by one running
            // baseline, start, rather than fixed heights.
            pdfCommon.NewPage(1);
            Chapter HeadChapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(HeadChapter);

            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;

            cb.BeginText();

            // start begins at 760 and is lowered step by step as each section is drawn.
            float start =  760f;
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 15f);
            string MC = xm.Xmxx.Mc;
            // Name rows hold 32 characters, sit 25 points apart, and are underlined with 64
            // underscores. The last row gets the same padding and suffix as on the first cover.
            int maxlen = 32;//单行长度
            int total = MC.Length % maxlen == 0 ? MC.Length / maxlen : MC.Length / maxlen + 1;
            string Lines = "".PadLeft(maxlen * 2, '_');

            for (int i = 0; i < total; i++)
            {
                string temp = "";
                if (i == total - 1)
                {
                    temp = MC.Substring(i * maxlen, MC.Length % maxlen != 0 ? MC.Length % maxlen : maxlen);
                    Lines = "    " + Lines + "工程";
                }
                else
                {
                    temp = MC.Substring(i * maxlen, maxlen);
                }
                // Each chunk is drawn 2 points above its rule, centred 18 points right of the page
                // centre.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, temp, pdfCommon.document.PageSize.Width / 2 + 18, start + 2 - (i * 25), 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, Lines, pdfCommon.document.PageSize.Width / 2 + 18, start - (i * 25), 0);
            }

            // nameh is the extra height taken by name rows beyond the first: (total - 1) * 25. It
            // is 0 when there are zero or one rows.
            int nameh = 0;
            if (total > 1)
            {
                nameh = (total - 1) * 25;
            }
            int start2 =  0;
            // The gap before the title shrinks from 100 to 50 once the name needs three or more
            // rows. A 40-character name gives 2 rows, nameh 25 and start2 100, so the title is at
            // 635. A 70-character name gives 3 rows, nameh 50 and start2 50, so the title is at
            // 660.
            if (total <= 2)
            {
                start2 = 100;
            }
            else
            {
                start2 = 50;

            }
            start = start - nameh - start2;

            // The title size comes from report.ReportTitle.FontSize rather than a fixed value.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, start, 0);

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 14f);
            // The first field row is 150 points below the title. Every key in this method is
            // looked up with ContainsKey and falls back to an empty string.
            start = start - 150;
            string str = xm.Ztbxx.DicData.ContainsKey("Zbr") ? xm.Ztbxx.DicData["Zbr"] : "";
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: ____________________________", pdfCommon.document.PageSize.Left + 20, start, 0);
            // Values of up to 130 characters are passed to writeMultirow with 14pt font and the
            // arguments 14 and 15. Longer ones switch the font to 10pt first and pass 20 and 10.
            if (str.Length <= 130)
            {
                writeMultirow(cb, str, 14, pdfCommon.document.PageSize.Left + 87, start,15);
            }
            else
            {
                cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                writeMultirow(cb, str, 20, pdfCommon.document.PageSize.Left + 87, start,10);
            }

            // The font is set back to 14pt before each label, because the long-value branch above
            // may have left it at 10pt.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 14f);
            str = xm.Ztbxx.DicData.ContainsKey("Zxr") ?xm.Ztbxx.DicData["Zxr"]:"";
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询人: _____________________________", pdfCommon.document.PageSize.Left + 290, start, 0);
            if (str.Length <= 130)
            {
                writeMultirow(cb, str, 14, pdfCommon.document.PageSize.Left + 375, start,15);
            }
            else
            {
                cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                writeMultirow(cb, str, 20, pdfCommon.document.PageSize.Left + 375, start,10);
            }

            start = start-152;
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 14f);
            str =xm.Ztbxx.DicData.ContainsKey("ZbrDb")? xm.Ztbxx.DicData["ZbrDb"]:"";
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 10, start + 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ____________________________", pdfCommon.document.PageSize.Left + 10, start, 0);
            if (str.Length <= 130)
            {
                writeMultirow(cb, str, 14, pdfCommon.document.PageSize.Left + 87, start,15);
            }
            else
            {
                cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                writeMultirow(cb, str, 20, pdfCommon.document.PageSize.Left + 87, start,10);
            }

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 14f);
            str = xm.Ztbxx.DicData.ContainsKey("ZxrDb") ?xm.Ztbxx.DicData["ZxrDb"]:"";
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left+290, start+20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ____________________________", pdfCommon.document.PageSize.Left+290, start, 0);
            if (str.Length <= 130)
            {
                writeMultirow(cb, str, 14, pdfCommon.document.PageSize.Left + 375, start,15);
            }
            else
            {
                cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                writeMultirow(cb, str, 20, pdfCommon.document.PageSize.Left + 375, start,10);
            }

            // The people row is another 152 points down, with Fhr in the right column at Left +
            // 305.
            start = start-152;
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 14f);
            str = xm.Ztbxx.DicData.ContainsKey("Bzr") ? xm.Ztbxx.DicData["Bzr"] : "";
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 人: ____________________________", pdfCommon.document.PageSize.Left + 20, start, 0);
            if (str.Length <= 130)
            {
                writeMultirow(cb, str, 14, pdfCommon.document.PageSize.Left + 87, start,15);
            }
            else
            {
                cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                writeMultirow(cb, str, 20, pdfCommon.document.PageSize.Left + 87, start,10);
            }

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 14f);
            str = xm.Ztbxx.DicData.ContainsKey("Fhr") ? xm.Ztbxx.DicData["Fhr"] : "";
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 人: ____________________________", pdfCommon.document.PageSize.Left + 305, start, 0);
            if (str.Length <= 130)
            {
                writeMultirow(cb, str, 14, pdfCommon.document.PageSize.Left + 375, start,15);
            }
            else
            {
                cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                writeMultirow(cb, str, 20, pdfCommon.document.PageSize.Left + 375, start,10);
            }

            // The dates go 70 points below the people row. Both are optional here. An empty value
            // leaves only the label with nothing after it.
            start = start - 70;
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 14f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 时 间：", pdfCommon.document.PageSize.Left + 42, start, 0);
            str = xm.Ztbxx.DicData.ContainsKey("BzTime") ? xm.Ztbxx.DicData["BzTime"] : "";
            if (str != "")
            {
                DateTime dt = Convert.ToDateTime(str);
                str = dt.ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 142, start, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 时 间：", pdfCommon.document.PageSize.Left + 315, start, 0);
            str = xm.Ztbxx.DicData.ContainsKey("FhTime") ? xm.Ztbxx.DicData["FhTime"] : "";
            if (str != "")
            {
                // Dates use the same current-culture parse and year/month/day rewrite as BzTime
                // above.
                str = Convert.ToDateTime(str).ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 415, start, 0);

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10f);
            // Caption placement starts again from 760 instead of the running start. 760 - nameh -
            // start2 is the title baseline, and the first field row is 150 below it, so
            // subtracting 162 puts the captions 12 points under that row. The 152 steps below keep
            // that 12-point gap for the next two groups.
            start = 760 - nameh - start2 - 162;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 160, start, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位资质专用章)", pdfCommon.document.PageSize.Left + 440, start, 0);

            start = start - 152;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 130, start, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 450, start, 0);

            start = start - 152;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Left + 130, start, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 425, start, 0);

            // This closes the text object opened at the start of the method.
            cb.EndText();
        }

        /// <summary>
        /// 封面 = 投标报价
        /// </summary>
        public static void WriteFy_TB(XmData xm, Report report,
            PdfCommon pdfCommon)
        {
            // This cover measures its rows down from the page top, PageSize.Height, while the
            // other two covers use fixed baselines. The title is the exception and is placed at
            // 800.
            pdfCommon.NewPage(1);
            Chapter HeadChapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(HeadChapter);

            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;

            cb.BeginText();

            // Zbr is split into 25-character rows that are 20 points apart. height adds 20 for
            // each row after the first, and every later field is lowered by height.
            int spacelenth = 25;
            int height = 0;
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2, 800 - height, 0);

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16f);
            string MC = xm.Ztbxx.DicData.ContainsKey("Zbr") ? xm.Ztbxx.DicData["Zbr"] : "";
            // Labels start at x = 50 and values at x = 130, so a value begins inside the label's
            // rule.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: ____________________________________________________", 50f, pdfCommon.document.PageSize.Height - 130, 0);
            // For example, a 60-character value gives 60 / 25 = 2 with remainder 10, so 3 rows.
            // height becomes 40 and the name label moves 40 points down.
            int total = MC.Length % spacelenth == 0 ? MC.Length / spacelenth : MC.Length / spacelenth + 1;
            string lines = "".PadLeft(spacelenth * 2, '_');
            for (int i = 0; i < total; i++)
            {
                string temp = "";
                if (i == total - 1)
                {
                    temp = MC.Substring(i * spacelenth, MC.Length % spacelenth != 0 ? MC.Length % spacelenth : spacelenth);
                }
                else
                {
                    temp = MC.Substring(i * spacelenth, spacelenth);
                    height = height + 20;
                }
                // Each chunk sits 2 points above a 50-underscore rule. The first rule overlaps the
                // label's own rule at Height - 130.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, 130f, pdfCommon.document.PageSize.Height - 128 - (i * 20), 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, lines, 130f, pdfCommon.document.PageSize.Height - 130 - (i * 20), 0);
            }

            MC = xm.Xmxx.Mc;
            int nameheight = 0;

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程名称: ____________________________________________________", 50f, pdfCommon.document.PageSize.Height - 160 - height, 0);

            // Name rows are 26 characters long, and nameheight grows by 20 for each extra row.
            // Everything from the amount down subtracts both height and nameheight.
            spacelenth = 26;
            total = MC.Length % spacelenth == 0 ? MC.Length / spacelenth : MC.Length / spacelenth + 1;
            lines = "".PadLeft(spacelenth * 2, '_');

            for (int i = 0; i < total; i++)
            {
                string temp = "";
                if (i == total - 1)
                {
                    temp = MC.Substring(i * spacelenth, MC.Length % spacelenth != 0 ? MC.Length % spacelenth : spacelenth);
                }
                else
                {
                    temp = MC.Substring(i * spacelenth, spacelenth);
                    nameheight = nameheight + 20;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, 130, pdfCommon.document.PageSize.Height - 158 - (i * 20) - height, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, lines, 130, pdfCommon.document.PageSize.Height - 160 - (i * 20) - height, 0);

            }

            // A missing or empty total counts as 0 for MoneyChange. A present but non-numeric value
            // still throws.
            MC = xm.Ztbxx.DicData.ContainsKey("Zzj") ? xm.Ztbxx.DicData["Zzj"] : "0";

            // The figure is drawn as stored, at x = 180, 2 points above the rule.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标总价(小写): ______________________________________________", 50f, pdfCommon.document.PageSize.Height - 190 - height - nameheight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, MC, 180f, pdfCommon.document.PageSize.Height - 188 - height - nameheight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "        (大写): ______________________________________________", 50f, pdfCommon.document.PageSize.Height - 210 - height - nameheight, 0);
            MC = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(MC));
            // A written-out amount longer than 20 characters is cut in half by length. A
            // 25-character result gives 12 and 13. height is then raised by 20 for good, so every
            // row below drops by 20 and an extra rule is drawn for the second half.
            if (MC.Length <= 20)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, MC, 180f, pdfCommon.document.PageSize.Height - 208 - height - nameheight, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, MC.Substring(0, MC.Length / 2), 180f, pdfCommon.document.PageSize.Height - 208 - height - nameheight, 0);
                height = height + 20;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "                ______________________________________________", 50f, pdfCommon.document.PageSize.Height - 210 - height - nameheight, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, MC.Substring(MC.Length / 2), 180f, pdfCommon.document.PageSize.Height - 208 - height - nameheight, 0);
            }

            // Tbr uses 25-character chunks. The first chunk starts (total - 1) * 20 points above
            // the label baseline and each next chunk steps down 20, so the last chunk lands on the
            // label row. Extra rows therefore stack upward and do not move later fields. A 3-row
            // value starts 40 points above the label.
            MC = xm.Ztbxx.DicData.ContainsKey("Tbr")?xm.Ztbxx.DicData["Tbr"]:"";
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投  标  人: __________________________________________________", 50f, pdfCommon.document.PageSize.Height - 330 - height - nameheight, 0);
            spacelenth = 25;
            total = MC.Length % spacelenth == 0 ? MC.Length / spacelenth : MC.Length / spacelenth + 1;
            for (int i = 0; i < total; i++)
            {
                string temp = "";
                if (i == total - 1)
                {
                    temp = MC.Substring(i * spacelenth, MC.Length % spacelenth != 0 ? MC.Length % spacelenth : spacelenth);
                }
                else
                {
                    temp = MC.Substring(i * spacelenth, spacelenth);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, 140f, pdfCommon.document.PageSize.Height - 328+(total-1)*20 - (i * 20) - height - nameheight, 0);
            }

            // The representative value stacks upward in the same way. Its last chunk lines up with
            // the second label line at Height - 440.
            MC = xm.Ztbxx.DicData.ContainsKey("TbrDb")?xm.Ztbxx.DicData["TbrDb"]:"";
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", 50f, pdfCommon.document.PageSize.Height - 420 - height - nameheight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: __________________________________________________", 50f, pdfCommon.document.PageSize.Height - 440 - height - nameheight, 0);

            spacelenth = 25;
            total = MC.Length % spacelenth == 0 ? MC.Length / spacelenth : MC.Length / spacelenth + 1;
            for (int i = 0; i < total; i++)
            {
                string temp = "";
                if (i == total - 1)
                {
                    temp = MC.Substring(i * spacelenth, MC.Length % spacelenth != 0 ? MC.Length % spacelenth : spacelenth);
                }
                else
                {
                    temp = MC.Substring(i * spacelenth, spacelenth);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, 140f, pdfCommon.document.PageSize.Height - 438 + (total - 1) * 20 - (i * 20) - height - nameheight, 0);
            }

            // Bzr follows the same upward stacking, ending on the Height - 530 rule.
            MC = xm.Ztbxx.DicData.ContainsKey("Bzr")?xm.Ztbxx.DicData["Bzr"]:"";
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编  制  人: __________________________________________________", 50f, pdfCommon.document.PageSize.Height - 530 - height - nameheight, 0);

            spacelenth = 25;
            total = MC.Length % spacelenth == 0 ? MC.Length / spacelenth : MC.Length / spacelenth + 1;
            for (int i = 0; i < total; i++)
            {
                string temp = "";
                if (i == total - 1)
                {
                    temp = MC.Substring(i * spacelenth, MC.Length % spacelenth != 0 ? MC.Length % spacelenth : spacelenth);
                }
                else
                {
                    temp = MC.Substring(i * spacelenth, spacelenth);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, 140f, pdfCommon.document.PageSize.Height - 528 + (total - 1) * 20 - (i * 20) - height - nameheight, 0);
            }


            // An empty or missing date leaves the label with nothing after it. Otherwise it is
            // rewritten as year/month/day.
            MC = xm.Ztbxx.DicData.ContainsKey("BzTime") ? xm.Ztbxx.DicData["BzTime"] : "";
            if (MC != "")
            {
                MC = Convert.ToDateTime(MC).ToString("yyyy年MM月dd日");
            }
            string time = "时　　　间: " + MC;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, time, 50f, pdfCommon.document.PageSize.Height - 570 - height - nameheight, 0);

            // The 10pt captions sit 20 points below the three label rows at 330, 440 and 530. They
            // start 20 points left of the page centre and carry the same height and nameheight
            // shift.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 350 - height - nameheight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 450 - height - nameheight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 550 - height - nameheight, 0);
            // This closes the text object, and the cover's direct content ends here.
            cb.EndText();
        }
    }
}
