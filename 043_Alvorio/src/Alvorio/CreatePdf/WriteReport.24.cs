/*
 * Draws five variants of a bid-document cover page straight onto the PDF's direct-content layer,
 * placing every string at fixed coordinates instead of using flowing layout. Each method opens a
 * new page and adds a chapter from report.ReportChapter, then draws everything inside one
 * BeginText/EndText block, changing the font size before each group of strings. All five start
 * with the same routine, which breaks the project name into 18-character lines with an underline
 * under each. That routine counts the extra lines into an offset that pushes everything drawn
 * later further down the page. Field values come from xm.Ztbxx.DicData, and date fields are
 * reformatted from their stored text only when they are not empty.
 */
using System;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// 写标书封面
        /// </summary>
        public static void WriteCover1_JALRIREN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // The page and chapter come first because direct-content text is drawn on whatever
            // page is current at the moment it is shown.
            pdfCommon.NewPage(1);
            Chapter catPart = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(catPart);

            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            // Every ShowTextAligned call below must stay between this BeginText and the EndText at
            // the end of the method. A size set by SetFontAndSize stays in force until the next
            // SetFontAndSize call.
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(),23);

            string str = xm.Xmxx.Mc;  //工程名称打印
            int length = 18;  //限定多少字换行

            // num collects the downward shift caused by project-name lines beyond the first, 30
            // points per line here. num2 becomes the number of 18-character lines.
            int num = 0;
            int num2 = 0;

            // This is ceiling division. A 40-character name gives 40 / 18 = 2 remainder 4, so num2
            // = 3, while a 36-character name divides evenly and gives 2. An empty name gives 0, so
            // the loop never runs and num stays 0.
            if (str.Length % length == 0)
                num2 = str.Length / length;
            else
                num2 = str.Length / length + 1;

            // These 36 underscores, twice the line length, form the rule drawn under each name
            // line.
            string bth = "".PadLeft(length * 2, '_');

            for (int i = 0; i < num2; i++)
            {
                string trr = "";

                // Only the last line can be short. Its length is the remainder, or a full 18 when
                // the name divides evenly, so 40 characters split into 0–17, 18–35 and the 4
                // characters from 36. Only the last underline gets four leading spaces and the 工程
                // suffix.
                if (i == num2 - 1)
                {
                    trr = str.Substring(i * length, (str.Length % length != 0) ? str.Length % length : length);
                    bth = "    " + bth + "工程";
                }
                else
                {
                    trr = str.Substring(i * length, length);
                    // Only lines before the last add to num, so a 3-line name moves all later
                    // content down by 60.
                    num += 30;
                }
                // Alignment 1 centers the text on x and 0 left-aligns it at x. Each name line sits
                // 50 points below the one before, and its underline is drawn 2 points lower than
                // the text so the text rests on the rule.
                cb.ShowTextAligned(1, trr, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                cb.ShowTextAligned(1, bth, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);
            }
            //标签后打印标题
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title is left-aligned, starting 50 points left of the page middle, and is
            // measured down from the page height. With a 3-line name (num 60) it lands at Height -
            // 260.
            cb.ShowTextAligned(0, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 - 50, pdfCommon.document.PageSize.Height - num - 200, 0);

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);

            // num3 is the running vertical offset for the form fields. Every field that wraps onto
            // another line adds 20, so all later fields move down with it.
            int num3 = num + 100;
            str = xm.Ztbxx.DicData["Zbr"];
            // A name under 25 characters fits on one underline. Longer ones are cut in half across
            // two underlines, so 31 characters become 15 + 16, with the second half taking any odd
            // character.
            if (str.Length < 25)
            {
                cb.ShowTextAligned(0, "招 标 人: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 130 - num3, 0);
                // A single-line value sits 3 points above its rule, but split halves are drawn at
                // 128, only 2 points above.
                cb.ShowTextAligned(0, str, 130, pdfCommon.document.PageSize.Height - 127 - num3, 0);
            }
            else
            {
                cb.ShowTextAligned(0, "招 标 人: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 130 - num3, 0);
                cb.ShowTextAligned(0, str.Substring(0, str.Length / 2), 130, pdfCommon.document.PageSize.Height - 128 - num3, 0);
                num3 += 20;
                cb.ShowTextAligned(0, "          ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 130 - num3, 0);
                cb.ShowTextAligned(0, str.Substring(str.Length / 2), 130, pdfCommon.document.PageSize.Height - 128 - num3, 0);
            }

            // The project name has three tiers: under 25 characters takes one line, 25–49 takes
            // two halves, and 50 or more takes three parts. In the three-part case the first two
            // parts take Length / 3 each and the last takes everything from 2 * (Length / 3), so
            // 56 characters split as 18, 18, 20.
            str = xm.Xmxx.Mc;
            num3 += 20;
            if (str.Length < 25)
            {
                cb.ShowTextAligned(0, "工程名称: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - num3, 0);
                cb.ShowTextAligned(0, str, 130, pdfCommon.document.PageSize.Height - 158 - num3, 0);
            }
            else if (str.Length < 50)
            {
                cb.ShowTextAligned(0, "工程名称: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - num3, 0);
                cb.ShowTextAligned(0, str.Substring(0, str.Length / 2), 130, pdfCommon.document.PageSize.Height - 158 - num3, 0);
                num3 += 20;
                cb.ShowTextAligned(0, "          ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - num3, 0);
                cb.ShowTextAligned(0, str.Substring(str.Length / 2), 130, pdfCommon.document.PageSize.Height - 158 - num3, 0);
            }
            else
            {
                cb.ShowTextAligned(0, "工程名称: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - num3, 0);
                cb.ShowTextAligned(0, str.Substring(0, str.Length / 3), 130, pdfCommon.document.PageSize.Height - 158 - num3, 0);
                num3 += 20;
                cb.ShowTextAligned(0, "          ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - num3, 0);
                cb.ShowTextAligned(0, str.Substring(str.Length / 3, str.Length / 3), 130, pdfCommon.document.PageSize.Height - 158 - num3, 0);
                num3 += 20;
                cb.ShowTextAligned(0, "          ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - num3, 0);
                cb.ShowTextAligned(0, str.Substring((str.Length / 3) * 2), 130, pdfCommon.document.PageSize.Height - 158 - num3, 0);
            }

            // The total is both printed as stored and parsed with ConvertToDecimal for the
            // written-out amount; an empty total reads as zero.
            string tbze = xm.Ztbxx.DicData["Zzj"];
            // The figure is printed exactly as stored, 2 points above its underline like the other
            // fields.
            cb.ShowTextAligned(0, "投标总价(小写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 190 - num3, 0);
            cb.ShowTextAligned(0, tbze, 180, pdfCommon.document.PageSize.Height - 188 - num3, 0);
            cb.ShowTextAligned(0, "        (大写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 210 - num3, 0);
            str = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(tbze));
            cb.ShowTextAligned(0, str, 180, pdfCommon.document.PageSize.Height - 208 - num3, 0);

            // The wide fixed gaps (300, 420, 540) leave room for signatures and stamps. The
            // 10-point notes at the end sit 20 points below each of these rules.
            cb.ShowTextAligned(0, "投  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 300 - num3, 0);
            str = xm.Ztbxx.DicData["Tbr"];
            cb.ShowTextAligned(0, str, 180, pdfCommon.document.PageSize.Height - 298 - num3, 0);
            cb.ShowTextAligned(0, "法定代表人", 50, pdfCommon.document.PageSize.Height - 400 - num3, 0);
            cb.ShowTextAligned(0, "或其授权人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 420 - num3, 0);
            cb.ShowTextAligned(0, xm.Ztbxx.DicData["TbrDb"], 180, pdfCommon.document.PageSize.Height - 418 - num3, 0);

            cb.ShowTextAligned(0, "编  制  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 540 - num3, 0);
            cb.ShowTextAligned(0, xm.Ztbxx.DicData["Bzr"], 180, pdfCommon.document.PageSize.Height - 538 - num3, 0);
            // An empty date prints only the label. A non-empty one must be text Convert.ToDateTime
            // can parse, otherwise it throws.
            str = xm.Ztbxx.DicData["BzTime"];
            if (str != "")
            {
                str = Convert.ToDateTime(str).ToString("yyyy年MM月dd日");
            }
            str = "编制时间: " + str;
            cb.ShowTextAligned(0, str, 50, pdfCommon.document.PageSize.Height - 580 - num3, 0);

            // The stamp notes use 10 points. The x of Width / 2 - 20 places each note in the right
            // half, beside its signature rule.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cb.ShowTextAligned(0, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 320 - num3, 0);
            cb.ShowTextAligned(0, "(签字或盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 440 - num3, 0);
            cb.ShowTextAligned(0, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 560 - num3, 0);

            cb.EndText();
        }

        /// <summary>
        /// Draws the control-price cover: a fixed heading, the price in figures and in words, then
        /// two columns of parties, signatories and dates. The left column holds 招标人 and its
        /// signatories, the right column 造价咨询人 and its signatories.
        /// </summary>
        public static void WriteBDCover1_JALRIREN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter catPart = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(catPart);

            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(),23);

            string str = xm.Xmxx.Mc;  //工程名称打印
            int length = 18;  //限定多少字换行

            int num = 0;
            int num2 = 0;

            if (str.Length % length == 0)
                num2 = str.Length / length;
            else
                num2 = str.Length / length + 1;


            string bth = "".PadLeft(length * 2, '_');

            // This is the same splitting loop as in WriteCover1_JALRIREN, but each extra line adds
            // 40, and all later y values are counted from the page bottom rather than from its
            // height.
            for (int i = 0; i < num2; i++)
            {
                string trr = "";

                if (i == num2 - 1)
                {
                    trr = str.Substring(i * length, (str.Length % length != 0) ? str.Length % length : length);
                    bth = "    " + bth + "工程";
                }
                else
                {
                    trr = str.Substring(i * length, length);
                    num += 40;
                }
                cb.ShowTextAligned(1, trr, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                cb.ShowTextAligned(1, bth, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);
            }
            //标签后打印标题
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 26);
            // The heading at 660 - num sits below the name block. A 2-line name (num 40) puts it
            // at 620.
            cb.ShowTextAligned(1, "招   标   控   制   价", pdfCommon.document.PageSize.Width / 2 + 18, 660 - num, 0);

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            str = xm.Ztbxx.DicData["Zzj"];
            cb.ShowTextAligned(1, "招标控制价(小写): ___________________________________", pdfCommon.document.PageSize.Width / 2 - 7, 600 - num, 0);
            // The figure is centered 25 points right of its label's center, so it lands over the
            // label's underline.
            cb.ShowTextAligned(1, str, pdfCommon.document.PageSize.Width / 2 + 18, 600 - num, 0);

            cb.ShowTextAligned(1, "          (大写): ___________________________________", pdfCommon.document.PageSize.Width / 2 - 7, 570 - num, 0);
            str = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(str));
            // The amount in words wraps after 15 characters. The first 15 stay on the label line
            // at 570, and the rest go 28 points lower at 542, over an extra underline drawn at
            // 540.
            if (str.Length <= 15)
            {
                cb.ShowTextAligned(1, str, pdfCommon.document.PageSize.Width / 2 + 43, 570 - num, 0);
            }
            else
            {
                cb.ShowTextAligned(1, str.Substring(0, 15), pdfCommon.document.PageSize.Width / 2 + 43, 570 - num, 0);
                cb.ShowTextAligned(1, str.Substring(15), pdfCommon.document.PageSize.Width / 2 + 43, 542 - num, 0);
                cb.ShowTextAligned(1, "     ___________________________________", pdfCommon.document.PageSize.Width / 2 + 43, 540 - num, 0);
            }

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            cb.ShowTextAligned(0, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 50, 460 - num, 0);
            str = xm.Ztbxx.DicData["Zbr"];
            // A value of up to 10 characters sits on the underline at 462. A longer value puts its
            // first 10 characters 20 points higher at 482 and the rest on the line, so it grows
            // upward instead of pushing later fields down. The same pattern repeats for Zxr,
            // ZbrDb, ZxrDb, Bzr and Fhr.
            if (str.Length <= 10)
            {
                cb.ShowTextAligned(0, str, pdfCommon.document.PageSize.Left + 125, 462 - num, 0);
            }
            else
            {
                cb.ShowTextAligned(0, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 482 - num, 0);
                cb.ShowTextAligned(0, str.Substring(10), pdfCommon.document.PageSize.Left + 125, 462 - num, 0);
            }

            // The right column's labels start at Left + 300 and its values at Left + 398. The left
            // column's values start at Left + 125.
            cb.ShowTextAligned(0, "造价咨询人: ____________________", pdfCommon.document.PageSize.Left + 300, 460 - num, 0);
            string gc = xm.Ztbxx.DicData["Zxr"];
            if (gc.Length <= 10)
            {
                cb.ShowTextAligned(0, gc, pdfCommon.document.PageSize.Left + 398, 462 - num, 0);
            }
            else
            {
                cb.ShowTextAligned(0, gc.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 482 - num, 0);
                cb.ShowTextAligned(0, gc.Substring(10), pdfCommon.document.PageSize.Left + 398, 462 - num, 0);
            }

            cb.ShowTextAligned(0, "法定代表人", pdfCommon.document.PageSize.Left + 29, 360 - num, 0);
            cb.ShowTextAligned(0, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29, 340 - num, 0);
            str = xm.Ztbxx.DicData["ZbrDb"];
            if (str.Length <= 10)
            {
                cb.ShowTextAligned(0, str, pdfCommon.document.PageSize.Left + 124, 342 - num, 0);
            }
            else
            {
                cb.ShowTextAligned(0, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 124, 362 - num, 0);
                cb.ShowTextAligned(0, str.Substring(10), pdfCommon.document.PageSize.Left + 124, 342 - num, 0);
            }
            cb.ShowTextAligned(0, "法定代表人", pdfCommon.document.PageSize.Left + 300, 360 - num, 0);
            cb.ShowTextAligned(0, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300, 340 - num, 0);
            str = xm.Ztbxx.DicData["ZxrDb"];
            if (str.Length <= 10)
            {
                cb.ShowTextAligned(0, str, pdfCommon.document.PageSize.Left + 398, 342 - num, 0);
            }
            else
            {
                cb.ShowTextAligned(0, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 362 - num, 0);
                cb.ShowTextAligned(0, str.Substring(10), pdfCommon.document.PageSize.Left + 398, 342 - num, 0);
            }
            cb.ShowTextAligned(0, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50, 220 - num, 0);
            str = xm.Ztbxx.DicData["Bzr"];
            if (str.Length <= 10)
            {
                cb.ShowTextAligned(0, str, pdfCommon.document.PageSize.Left + 125, 222 - num, 0);
            }
            else
            {
                cb.ShowTextAligned(0, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 242 - num, 0);
                cb.ShowTextAligned(0, str.Substring(10), pdfCommon.document.PageSize.Left + 125, 222 - num, 0);
            }

            cb.ShowTextAligned(0, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 320, 220 - num, 0);
            str = xm.Ztbxx.DicData["Fhr"];
            if (str.Length <= 10)
            {
                cb.ShowTextAligned(0, str, pdfCommon.document.PageSize.Left + 398, 222 - num, 0);
            }
            else
            {
                cb.ShowTextAligned(0, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 242 - num, 0);
                cb.ShowTextAligned(0, str.Substring(10), pdfCommon.document.PageSize.Left + 398, 222 - num, 0);
            }

            // Both dates are formatted first, so the empty-length checks below choose between a
            // placeholder and the formatted text. Each non-empty value must parse with
            // Convert.ToDateTime.
            string bztime = xm.Ztbxx.DicData["BzTime"];
            if (bztime != "")
            {
                bztime = Convert.ToDateTime(bztime).ToString("yyyy年MM月dd日");
            }
            string fhtime = xm.Ztbxx.DicData["FhTime"];
            if (fhtime != "")
            {
                fhtime = Convert.ToDateTime(fhtime).ToString("yyyy年MM月dd日");
            }
            // An empty date shows a blank 年 月 日 template to fill in by hand instead of nothing.
            if (bztime.Length == 0)
            {
                cb.ShowTextAligned(0, "编制时间: 年 月 日", pdfCommon.document.PageSize.Left + 42, 130 - num, 0);
            }
            else
            {
                cb.ShowTextAligned(0, "编制时间:" + bztime, pdfCommon.document.PageSize.Left + 42, 130 - num, 0);
            }
            if (fhtime.Length == 0)
            {
                cb.ShowTextAligned(0, "复核时间: 年 月 日", pdfCommon.document.PageSize.Left + 315, 130 - num, 0);
            }
            else
            {
                cb.ShowTextAligned(0, "复核时间:" + fhtime, pdfCommon.document.PageSize.Left + 315, 130 - num, 0);
            }

            // The 10-point notes at 450, 330 and 210 each sit 10 points under the 460, 340 and 220
            // rules they belong to.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cb.ShowTextAligned(0, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 450 - num, 0);
            cb.ShowTextAligned(0, "(单位资质专用章)", pdfCommon.document.PageSize.Left + 440, 450 - num, 0);
            cb.ShowTextAligned(0, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172, 330 - num, 0);
            cb.ShowTextAligned(0, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440, 330 - num, 0);
            cb.ShowTextAligned(0, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Left + 138, 210 - num, 0);
            cb.ShowTextAligned(0, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 210 - num, 0);

            cb.EndText();
        }
        /// <summary>
        /// 企业模板封面
        /// </summary>
        public static void WriteZBCover_Qi_JALRIREN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter catPart = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(catPart);

            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(),23);

            string str = xm.Xmxx.Mc;  //工程名称打印
            int length = 18;  //限定多少字换行

            int num = 0;
            int num2 = 0;

            if (str.Length % length == 0)
                num2 = str.Length / length;
            else
                num2 = str.Length / length + 1;

            string bth = "".PadLeft(length * 2, '_');

            for (int i = 0; i < num2; i++)
            {
                string trr = "";

                if (i == num2 - 1)
                {
                    trr = str.Substring(i * length, (str.Length % length != 0) ? str.Length % length : length);
                    bth = "    " + bth + "工程";
                }
                else
                {
                    trr = str.Substring(i * length, length);
                    num += 30;
                }
                cb.ShowTextAligned(1, trr, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                cb.ShowTextAligned(1, bth, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);
            }
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title is centered at 580 - num from the page bottom, while the fields below are
            // measured from the page height, so a different page size moves these two groups by
            // different amounts.
            cb.ShowTextAligned(1, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2+18, 580 - num, 0);

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // Values start at x 180, 130 points right of their labels, and 2 points above the
            // rule. They are drawn in one piece with no wrapping and no extra offset.
            cb.ShowTextAligned(0, "招  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 470 - num, 0);
            cb.ShowTextAligned(0, xm.Ztbxx.DicData["Zbr"], 180, pdfCommon.document.PageSize.Height - 468 - num, 0);
            cb.ShowTextAligned(0, "造价咨询人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 590 - num, 0);
            cb.ShowTextAligned(0, xm.Ztbxx.DicData["Zxr"], 180, pdfCommon.document.PageSize.Height - 588 - num, 0);

            string tbTime = xm.Ztbxx.DicData["BzTime"];
            // An empty BzTime prints a centered 年 月 日 placeholder. Otherwise the parsed date is
            // shown in the same spot.
            if (tbTime.Length == 0)
            {
                cb.ShowTextAligned(1, "年  月  日", pdfCommon.document.PageSize.Width / 2, pdfCommon.document.PageSize.Height - 710 - num, 0);
            }
            else
            {
                DateTime tbtime = Convert.ToDateTime(tbTime);
                string time = tbtime.ToString("yyyy年MM月dd日");

                cb.ShowTextAligned(1, time, pdfCommon.document.PageSize.Width / 2, pdfCommon.document.PageSize.Height - 710 - num, 0);
            }
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // Each stamp note sits 20 points under its rule: 490 under 470, and 610 under 590.
            cb.ShowTextAligned(0, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 490 - num, 0);
            cb.ShowTextAligned(0, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 610 - num, 0);

            cb.EndText();
        }

        /// <summary>
        /// Draws the bidder-side counterpart with the same name block and title, one 投标人 rule and
        /// the BzTime date. Here an empty date draws an empty string rather than a placeholder.
        /// </summary>
        public static void WriteCover_Qi_JALRIREN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter catPart = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(catPart);

            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(),23);

            string str = xm.Xmxx.Mc;  //工程名称打印
            int length = 18;  //限定多少字换行

            int num = 0;
            int num2 = 0;

            if (str.Length % length == 0)
                num2 = str.Length / length;
            else
                num2 = str.Length / length + 1;

            string bth = "".PadLeft(length * 2, '_');

            for (int i = 0; i < num2; i++)
            {
                string trr = "";

                if (i == num2 - 1)
                {
                    trr = str.Substring(i * length, (str.Length % length != 0) ? str.Length % length : length);
                    bth = "    " + bth + "工程";
                }
                else
                {
                    trr = str.Substring(i * length, length);
                    num += 30;
                }
                cb.ShowTextAligned(1, trr, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                cb.ShowTextAligned(1, bth, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);
            }
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), (float)report.ReportTitle.FontSize);
            cb.ShowTextAligned(1, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 580 - num, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            str = xm.Ztbxx.DicData["Tbr"];
            cb.ShowTextAligned(0, "投  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 590 - num, 0);
            cb.ShowTextAligned(0, str, 180, pdfCommon.document.PageSize.Height - 588 - num, 0);
            str = xm.Ztbxx.DicData["BzTime"];
            if (str != "")
            {
                str = Convert.ToDateTime(str).ToString("yyyy年MM月dd日");
            }
            // The date is centered on Width / 2 with no offset, unlike the name block and title,
            // which center on Width / 2 + 18.
            cb.ShowTextAligned(1, str, pdfCommon.document.PageSize.Width / 2, pdfCommon.document.PageSize.Height - 710 - num, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cb.ShowTextAligned(0, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 610 - num, 0);

            cb.EndText();
        }
        /// <summary>
        /// Uses the same layout as WriteZBCover_Qi_JALRIREN, but the date comes from FhTime, and an
        /// empty date draws an empty string with no placeholder.
        /// </summary>
        public static void WriteBDCover_Qi_JALRIREN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter catPart = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(catPart);

            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(),23);

            string str = xm.Xmxx.Mc;  //工程名称打印
            int length = 18;  //限定多少字换行

            int num = 0;
            int num2 = 0;

            if (str.Length % length == 0)
                num2 = str.Length / length;
            else
                num2 = str.Length / length + 1;

            string bth = "".PadLeft(length * 2, '_');

            for (int i = 0; i < num2; i++)
            {
                string trr = "";

                if (i == num2 - 1)
                {
                    trr = str.Substring(i * length, (str.Length % length != 0) ? str.Length % length : length);
                    bth = "    " + bth + "工程";
                }
                else
                {
                    trr = str.Substring(i * length, length);
                    num += 30;
                }
                cb.ShowTextAligned(1, trr, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                cb.ShowTextAligned(1, bth, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);
            }
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), (float)report.ReportTitle.FontSize);
            cb.ShowTextAligned(1, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 580 - num, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            str = xm.Ztbxx.DicData["Zbr"];
            cb.ShowTextAligned(0, "招  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 470 - num, 0);
            cb.ShowTextAligned(0, str, 180, pdfCommon.document.PageSize.Height - 468 - num, 0);
            str = xm.Ztbxx.DicData["Zxr"];
            cb.ShowTextAligned(0, "造价咨询人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 590 - num, 0);
            cb.ShowTextAligned(0, str, 180, pdfCommon.document.PageSize.Height - 588 - num, 0);
            // Any non-empty FhTime must parse with Convert.ToDateTime. The result is printed as
            // year, month and day.
            str = xm.Ztbxx.DicData["FhTime"];
            if (str != "")
            {
                str = Convert.ToDateTime(str).ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(1, str, pdfCommon.document.PageSize.Width / 2, pdfCommon.document.PageSize.Height - 710 - num, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // These two notes sit 20 points under the 招标人 and 造价咨询人 rules drawn at 470 and 590.
            cb.ShowTextAligned(0, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 490 - num, 0);
            cb.ShowTextAligned(0, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 610 - num, 0);
            cb.EndText();
        }
    }
}
