/*
 * Lays out cover pages for cost reports at absolute positions on an iTextSharp PDF page. Each
 * public method starts a page with pdfCommon.NewPage(1) and adds a chapter built from
 * report.ReportChapter. It then opens one text block on the writer's DirectContent canvas, draws
 * every label, underline and value with ShowTextAligned, and closes the block with EndText. The
 * project name comes from xm.Xmxx, and party names and dates are looked up by key in
 * xm.Ztbxx.DicData. Long names are cut into fixed character counts and stacked, and a running
 * offset moves everything below them further down.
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
        /// 封面
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteFm(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            // The chapter is added before any canvas drawing, so the absolute text below lands on
            // whatever page is current once the chapter is in the document.
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);
            // DirectContent draws at absolute coordinates in points, measured from the bottom-left
            // corner. A smaller y is lower on the page, and nothing drawn here flows or wraps by
            // itself.
            PdfContentByte canvas = pdfCommon.pdfwriter.DirectContent;
            // Every ShowTextAligned and SetFontAndSize call below must stay between this BeginText
            // and the EndText at the end of the method.
            canvas.BeginText();
            // y is the baseline of the first project-name underline, and every later row is placed
            // by subtracting from it.
            float y = 760;
            canvas.SetFontAndSize(pdfCommon.SetBaseFont(), 15);
            // The key test is on DicData, but the text is read from the Mc property. When "Mc" is
            // absent the name is empty, partCount is 0, and neither a name line nor an underline
            // is drawn.
            string str = xm.Xmxx.DicData.ContainsKey("Mc") ? xm.Xmxx.Mc : "";
            //工程名称自动换行
            int lineSize = 32;//每行长度
            // Ceiling division of the length by lineSize. For a 70-character name with lineSize
            // 32, 70 % 32 is 6, so partCount is 70 / 32 + 1 = 3.
            int partCount = str.Length % lineSize == 0 ? str.Length / lineSize : str.Length / lineSize + 1;//工程名称行数，可用于换位置
            // The underline is lineSize * 2 underscores (64 here). Only the last line gets four
            // leading spaces and a trailing 工程, so earlier lines show the bare underline.
            string xg = "".PadLeft(lineSize * 2, '_');
            for (int i = 0; i < partCount; i++) {
                string part = "";
                if (i == partCount - 1) {
                    // The last chunk takes the remainder, or a full lineSize when the length
                    // divides evenly. For 70 characters, i = 2 starts at 64 and takes 6.
                    part = str.Substring(i * lineSize, str.Length % lineSize != 0 ? str.Length % lineSize : lineSize);
                    xg = "    " + xg + "工程";
                }
                else {
                    part = str.Substring(i * lineSize, lineSize);
                }
                // Each chunk sits 2 points above its underline, and each further line drops by 25
                // points.
                canvas.ShowTextAligned(PdfContentByte.ALIGN_CENTER, part, pdfCommon.document.PageSize.Width / 2, y + (2) - i * 25, 0);
                canvas.ShowTextAligned(PdfContentByte.ALIGN_CENTER, xg, pdfCommon.document.PageSize.Width / 2, y - (i) * 25, 0);
            }
            //对工程名称行数进行判断，计算差异值
            int diff = 0;
            // diff is the height used by name lines beyond the first, so 3 lines give (3 - 1) * 25
            // = 50.
            if (partCount > 1) {
                diff = (partCount - 1) * 25;
            }

            canvas.SetFontAndSize(pdfCommon.SetBaseFont(), 26);
            int above100 = 0;
            // The gap before the title shrinks from 100 to 50 once the name runs to three or more
            // lines.
            if (partCount <= 2) {
                above100 = 100;
            }
            else {
                above100 = 50;
            }
            // Title baseline: 1 line gives 760 - 0 - 100 = 660, 2 lines give 760 - 25 - 100 = 635,
            // and 3 lines give 760 - 50 - 50 = 660.
            y = y - diff - above100;
            canvas.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title is centred 18 points right of the page centre.
            canvas.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, y, 0);
            canvas.SetFontAndSize(pdfCommon.SetBaseFont(), 15);
            // The tender-issuer row sits 180 points below the title baseline.
            y = y - 180;
            // A missing "Zbr" key yields an empty name rather than an exception.
            str = xm.Ztbxx.DicData.ContainsKey("Zbr") ? xm.Ztbxx.DicData["Zbr"] : "";
            // The label and its long underline start at x = 35. The name itself is handed to
            // writeMultirow at the same y, together with 29, 125 and 15.
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招  标  人: __________________________________________________________", 35, y, 0);
            writeMultirow(canvas, str, 29, 125, y, 15);
            // The canvas keeps the last font size until it is changed. The 10-point seal note must
            // therefore be followed by a switch back to 15 before the next row.
            canvas.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The seal note goes at x = 280, 12 points below the row baseline.
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", 280, y - 12, 0);
            canvas.SetFontAndSize(pdfCommon.SetBaseFont(), 15);
            // The consultant row is another 180 points lower and repeats the same label,
            // writeMultirow and seal-note sequence.
            y = y - 180;
            /*
             *工程造价咨询单位 
             *分行描绘
             */
            str = xm.Ztbxx.DicData.ContainsKey("Zxr") ? xm.Ztbxx.DicData["Zxr"] : "";
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询人: __________________________________________________________", 35, y, 0);
            writeMultirow(canvas, str, 29, 125, y, 15);
            canvas.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", 280, y - 12, 0);
            canvas.SetFontAndSize(pdfCommon.SetBaseFont(), 15);
            // The compile date is centred 90 points below the consultant row.
            y = y - 90;
            str = xm.Ztbxx.DicData.ContainsKey("BzTime") ? xm.Ztbxx.DicData["BzTime"] : "";
            // An empty or missing value skips parsing and draws an empty string. A non-empty value
            // that Convert.ToDateTime cannot parse under the current culture throws a
            // FormatException and stops the page.
            if (str != "") {
                DateTime bzTime = Convert.ToDateTime(str);
                // Reformats the parsed date as a four-digit year, two-digit month and two-digit
                // day joined by 年, 月 and 日.
                str = bzTime.ToString("yyyy年MM月dd日");
            }
            canvas.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, pdfCommon.document.PageSize.Width / 2, y, 0);
            canvas.EndText();
        }

        /// <summary>
        /// 福建省封面
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteFm_LN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);

            pdfCommon.document.Add(chapter);
            PdfContentByte canvas = pdfCommon.pdfwriter.DirectContent;
            canvas.BeginText();
            // This variant sets the name at 18 points with 25 characters per line and uses fixed
            // baselines instead of a running y.
            canvas.SetFontAndSize(pdfCommon.SetBaseFont(), 18);
            // Mc is read without a guard. An empty name draws no name lines, and a null one throws
            // on Length.
            string str = xm.Xmxx.Mc;
            //工程名称自动换行
            int lineSize = 25;//每行长度
            // interval grows by 30 for each name line except the last, and every later row
            // subtracts it. A 60-character name gives 3 lines and an interval of 60.
            int interval = 0;//工程名称换行后需要的间隔
            int partCount = str.Length % lineSize == 0 ? str.Length / lineSize : str.Length / lineSize + 1;//工程名称行数，可用于换位置
            string xg = "".PadLeft(lineSize * 2, '_');
            for (int i = 0; i < partCount; i++) {
                string part = "";
                if (i == partCount - 1) {
                    part = str.Substring(i * lineSize, str.Length % lineSize != 0 ? str.Length % lineSize : lineSize);
                    xg = "    " + xg + "工程";
                }
                else {
                    part = str.Substring(i * lineSize, lineSize);
                    interval = interval + 30;
                }
                // Name lines are 30 points apart with text 2 points above its underline, and both
                // are shifted 18 points right of centre.
                canvas.ShowTextAligned(PdfContentByte.ALIGN_CENTER, part, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 30, 0);
                canvas.ShowTextAligned(PdfContentByte.ALIGN_CENTER, xg, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 30, 0);
            }
            canvas.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title baseline is 660 - interval, for example 600 for a three-line name.
            canvas.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 660 - interval, 0);
            canvas.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            /*
             * 招标单位
             */
            str = xm.Ztbxx.DicData["Zbr"];
            // "Zbr" is indexed without a ContainsKey check, so the key must exist. The row's
            // baseline is measured down from the page height rather than up from the bottom.
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 430 - interval, 0);
            // The issuer name wraps at 24 characters per line.
            lineSize = 24;
            partCount = str.Length % lineSize == 0 ? str.Length / lineSize : str.Length / lineSize + 1;
            xg = "".PadLeft(lineSize * 2, '_');
            for (int i = 0; i < partCount; i++) {
                string part = "";
                if (i == partCount - 1) {
                    part = str.Substring(i * lineSize, str.Length % lineSize != 0 ? str.Length % lineSize : lineSize);
                }
                else {
                    part = str.Substring(i * lineSize, lineSize);
                }
                // Chunks stack upward so the last one sits 2 points above the label row. With 2
                // lines, i = 0 is at Height - 408 and i = 1 at Height - 428, both minus interval.
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, part, 160, pdfCommon.document.PageSize.Height - 428 + (partCount - 1) * 20 - i * 20 - interval, 0);
            }
            /*
             *工程造价咨询单位 
             *分行描绘
             */
            str = xm.Ztbxx.DicData["Zxr"];
            // The consultant row uses the same wrapping and upward stacking as the issuer row, 120
            // points lower.
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 550 - interval, 0);
            lineSize = 24;
            partCount = str.Length % lineSize == 0 ? str.Length / lineSize : str.Length / lineSize + 1;
            xg = "".PadLeft(lineSize * 2, '_');
            for (int i = 0; i < partCount; i++) {
                string part = "";
                if (i == partCount - 1) {
                    part = str.Substring(i * lineSize, str.Length % lineSize != 0 ? str.Length % lineSize : lineSize);
                }
                else {
                    part = str.Substring(i * lineSize, lineSize);
                }
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, part, 160, pdfCommon.document.PageSize.Height - 548 + (partCount - 1) * 20 - i * 20 - interval, 0);
            }
            // "FhTime" is indexed without a guard. Only a non-empty value is parsed and
            // reformatted.
            str = xm.Ztbxx.DicData["FhTime"];
            if (str != "") {
                DateTime bzTime = Convert.ToDateTime(str);
                str = bzTime.ToString("yyyy年MM月dd日");
            }
            // The date is centred 60 points below the consultant row.
            canvas.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, pdfCommon.document.PageSize.Width / 2, pdfCommon.document.PageSize.Height - 610 - interval, 0);

            // Both seal notes are drawn last in 10 point, 20 points below their rows and 20 points
            // left of the page centre. Leaving them to the end keeps the 16-point size for all the
            // text before them.
            canvas.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 450 - interval, 0);
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 570 - interval, 0);
            canvas.EndText();
        }
        /// <summary>
        /// 投标保单封面
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteFm_TB(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);

            pdfCommon.document.Add(chapter);
            PdfContentByte canvas = pdfCommon.pdfwriter.DirectContent;
            canvas.BeginText();
            float y = 760;
            // This variant matches the first cover's name layout but uses 25 characters per line
            // and reads Mc without a key check.
            canvas.SetFontAndSize(pdfCommon.SetBaseFont(), 15);
            string str = xm.Xmxx.Mc;
            //工程名称自动换行
            int lineSize = 25;//每行长度
            // diff collects 25 points for each name line beyond the first.
            int diff = 0;//工程名称差异值，用于计算换行后文本坐标的换位置
            // With 25 per line, 50 characters give exactly 2 lines and 51 give 3.
            int partCount = str.Length % lineSize == 0 ? str.Length / lineSize : str.Length / lineSize + 1;//工程名称行数，可用于换位置
            string xg = "".PadLeft(lineSize * 2, '_');
            for (int i = 0; i < partCount; i++) {
                string part = "";
                if (i == partCount - 1) {
                    part = str.Substring(i * lineSize, str.Length % lineSize != 0 ? str.Length % lineSize : lineSize);
                    xg = "    " + xg + "工程";
                }
                else {
                    part = str.Substring(i * lineSize, lineSize);
                }
                canvas.ShowTextAligned(PdfContentByte.ALIGN_CENTER, part, pdfCommon.document.PageSize.Width / 2, y + (2) - i * 25, 0);
                // Each line gets its own underline, and only the last one carries the four-space
                // prefix and 工程.
                canvas.ShowTextAligned(PdfContentByte.ALIGN_CENTER, xg, pdfCommon.document.PageSize.Width / 2, y - (i) * 25, 0);
            }

            //对工程名称行数进行判断，计算差异值
            if (partCount > 1) {
                diff = (partCount - 1) * 25;
            }

            canvas.SetFontAndSize(pdfCommon.SetBaseFont(), 26);
            int above100 = 0;
            // This is the same gap rule as the first cover, so the title lands at 660, 635 and 660
            // for 1, 2 and 3 name lines.
            if (partCount <= 2) {
                above100 = 100;
            }
            else {
                above100 = 50;
            }
            y = y - diff - above100;
            canvas.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            canvas.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, y, 0);

            //投标单位
            canvas.SetFontAndSize(pdfCommon.SetBaseFont(), 15);
            // The bidder row sits 360 points below the title, covering the span that the first
            // cover splits between two party rows.
            y = y - 360;
            // A missing "Tbr" key passes an empty name to writeMultirow.
            str = xm.Ztbxx.DicData.ContainsKey("Tbr") ? xm.Ztbxx.DicData["Tbr"] : "";
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投  标  人: __________________________________________________________", 35, y, 0);
            writeMultirow(canvas, str, 29, 125, y, 15);
            canvas.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", 280, y - 12, 0);
            canvas.SetFontAndSize(pdfCommon.SetBaseFont(), 15);
            // The date sits 120 points below the bidder row.
            y = y - 120;
            // A missing key and an empty value both leave the date slot empty without parsing.
            if (xm.Ztbxx.DicData.ContainsKey("BzTime")) { str = xm.Ztbxx.DicData["BzTime"]; } else { str = ""; }
            if (str != "") {
                DateTime bzTime = Convert.ToDateTime(str);
                str = bzTime.ToString("yyyy年MM月dd日");
            }
            canvas.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, pdfCommon.document.PageSize.Width / 2, y, 0);
            canvas.EndText();
        }

        /// <summary>
        /// 招标控制价福建验证版封面
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteFm_ZB_YJ(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);
            PdfContentByte canvas = pdfCommon.pdfwriter.DirectContent;
            canvas.BeginText();
            // The name is set at 23 points and cut at 18 characters per line.
            canvas.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            string str = xm.Xmxx.Mc;
            //工程名称自动换行
            int lineSize = 18;//每行长度
            // interval adds 30 per extra name line, although name lines sit 50 points apart. Rows
            // below therefore move down by less than the name block grows.
            int interval = 0;//工程名称换行后需要的间隔
            int partCount = str.Length % lineSize == 0 ? str.Length / lineSize : str.Length / lineSize + 1;//工程名称行数，可用于换位置
            string xg = "".PadLeft(lineSize * 2, '_');
            for (int i = 0; i < partCount; i++) {
                string part = "";
                if (i == partCount - 1) {
                    part = str.Substring(i * lineSize, str.Length % lineSize != 0 ? str.Length % lineSize : lineSize);
                    xg = "    " + xg + "工程";
                }
                else {
                    part = str.Substring(i * lineSize, lineSize);
                    interval = interval + 30;
                }
                // Name line i is placed at 762 - i * 50, with its underline 2 points lower.
                canvas.ShowTextAligned(PdfContentByte.ALIGN_CENTER, part, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                canvas.ShowTextAligned(PdfContentByte.ALIGN_CENTER, xg, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);
            }
            canvas.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title is at 580 - interval, for example 550 for a two-line name.
            canvas.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 580 - interval, 0);
            canvas.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            /*
             * 招标单位
             */
            str = xm.Ztbxx.DicData["Zbr"];
            // The left column of party rows starts at PageSize.Left + 50. The y values here are
            // fixed from the bottom edge, not from the page height.
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 50, 450 - interval, 0);
            // Names of up to 10 characters sit on the underline. Longer ones put the first 10
            // characters 20 points higher and the whole remainder on the underline, so a
            // 14-character name shows 10 at 472 - interval and 4 at 452 - interval.
            if (str.Length <= 10) {
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 128, 452 - interval, 0);

            }
            else {
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 472 - interval, 0);
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(10), pdfCommon.document.PageSize.Left + 125, 452 - interval, 0);
            }
            // "Zxr" is indexed without a guard and goes in the right column at PageSize.Left +
            // 300, with the same 10-character split.
            str = xm.Ztbxx.DicData["Zxr"];
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程造价咨询人", pdfCommon.document.PageSize.Left + 300, 470 - interval, 0);
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标代理机构：____________________", pdfCommon.document.PageSize.Left + 300, 450 - interval, 0);
            if (str.Length <= 10) {
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 415, 452 - interval, 0);

            }
            else {
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 415, 472 - interval, 0);
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(10), pdfCommon.document.PageSize.Left + 415, 452 - interval, 0);
            }


            // The representative rows sit 120 points below the party rows and use the same
            // 10-character split, with "ZbrDb" and "ZxrDb" both read unguarded.
            str = xm.Ztbxx.DicData["ZbrDb"];
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 29, 330 - interval, 0);
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29, 310 - interval, 0);
            if (str.Length <= 10) {
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 124, 312 - interval, 0);

            }
            else {
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 124, 332 - interval, 0);
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(10), pdfCommon.document.PageSize.Left + 124, 312 - interval, 0);
            }

            str = xm.Ztbxx.DicData["ZxrDb"];
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 330 - interval, 0);
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300, 310 - interval, 0);
            if (str.Length <= 10) {
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 398, 312 - interval, 0);

            }
            else {
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 332 - interval, 0);
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(10), pdfCommon.document.PageSize.Left + 398, 312 - interval, 0);
            }

            // The compiler row is at 190 - interval, and "Bzr" is read without a guard.
            str = xm.Ztbxx.DicData["Bzr"];
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50, 190 - interval, 0);
            if (str.Length <= 10) {
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 130, 192 - interval, 0);

            }
            else {
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 212 - interval, 0);
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(10), pdfCommon.document.PageSize.Left + 125, 192 - interval, 0);
            }


            // "Fhr" is the only name here read with a ContainsKey check. A missing key gives an
            // empty string, which takes the short branch and draws nothing visible.
            if (xm.Ztbxx.DicData.ContainsKey("Fhr")) { str = xm.Ztbxx.DicData["Fhr"]; } else { str = ""; }
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 320, 190 - interval, 0);
            if (str.Length <= 10) {
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 398, 192 - interval, 0);

            }
            else {
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 393, 212 - interval, 0);
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(10), pdfCommon.document.PageSize.Left + 393, 192 - interval, 0);
            }


            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 时 间：", pdfCommon.document.PageSize.Left + 42, 100 - interval, 0);
            // "BzTime" is indexed without a guard, whereas "FhTime" below falls back to an empty
            // string when absent.
            str = xm.Ztbxx.DicData["BzTime"];
            if (str != "") {
                DateTime bzTime = Convert.ToDateTime(str);
                str = bzTime.ToString("yyyy年MM月dd日");
            }
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 142, 100 - interval, 0);
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 时 间：", pdfCommon.document.PageSize.Left + 315, 100 - interval, 0);
            string fhTime = "";
            if (xm.Ztbxx.DicData.ContainsKey("FhTime")) { fhTime = xm.Ztbxx.DicData["FhTime"]; } else { fhTime = ""; }
            if (fhTime != "") {
                DateTime aFhTime = Convert.ToDateTime(fhTime);
                fhTime = aFhTime.ToString("yyyy年MM月dd日");
            }
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, fhTime, pdfCommon.document.PageSize.Left + 415, 100 - interval, 0);

            // All six notes are drawn last in 10 point, each 10 points below its row, so the
            // 16-point size above is unaffected.
            canvas.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 440 - interval, 0);
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位资质专用章)", pdfCommon.document.PageSize.Left + 440, 440 - interval, 0);
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172, 300 - interval, 0);
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440, 300 - interval, 0);
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Left + 138, 180 - interval, 0);
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 180 - interval, 0);
            canvas.EndText();
        }

        /// <summary>
        /// 投标价福建验证版封面
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteFm_TB_YJ(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);
            PdfContentByte canvas = pdfCommon.pdfwriter.DirectContent;
            canvas.BeginText();
            // This layout cuts the project name at 25 characters per line.
            int lineSize = 25;//工程名称每行长度
            // diff accumulates the downward shift for the whole page. Each row subtracts its
            // current value, and the closing seal notes use the final total.
            int diff = 0;//计算工程名称换行需要的差异值
            canvas.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // diff is still 0 here, so the title always sits at y = 800, centred.
            canvas.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2, 800 - diff, 0);
            canvas.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            /*
             * 招标单位
             */
            string str = xm.Ztbxx.DicData["Zbr"];
            // Names shorter than 25 characters take one line. Longer names are split at Length / 2
            // onto two underlined lines, the second 20 points lower, and diff is set to 20; a
            // 31-character name splits into 15 and 16.
            if (str.Length < 25) {
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 130, 0);
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, 130, pdfCommon.document.PageSize.Height - 127, 0);
            }
            else {
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 130, 0);
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(0, str.Length / 2), 130, pdfCommon.document.PageSize.Height - 128, 0);
                diff = 20;
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "          ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 130 - diff, 0);
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(str.Length / 2), 130, pdfCommon.document.PageSize.Height - 128 - diff, 0);
            }
            str = xm.Xmxx.Mc;
            // An empty name gives partCount 0, so neither the 工程名称 label nor its underline is
            // drawn.
            int partCount = str.Length % lineSize == 0 ? str.Length / lineSize : str.Length / lineSize + 1;//工程名称行数，可用于换位置
            for (int i = 0; i < partCount; i++) {
                string part = "";
                if (i == partCount - 1) {
                    part = str.Substring(i * lineSize, str.Length % lineSize != 0 ? str.Length % lineSize : lineSize);
                    // Both branches add 20, so even the first name line is shifted. With a short
                    // issuer name and a 30-character project name, i = 0 lands at Height - 180 and
                    // i = 1 at Height - 200, with diff ending at 40.
                    diff = diff + 20;
                }
                else {
                    part = str.Substring(i * lineSize, lineSize);
                    diff = diff + 20;
                }
                // Only the first name line carries the label, and later lines get a blank-padded
                // underline aligned under it.
                if (i == 0)
                    canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程名称: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - diff, 0);
                else
                    canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "          ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - diff, 0);
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, part, 130, pdfCommon.document.PageSize.Height - 158 - diff, 0);
            }
            // "Je" is read from Xmxx.DicData without a guard and drawn as-is in the figures row
            // before being converted.
            str = xm.Xmxx.DicData["Je"];
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标总价(小写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 190 - diff, 0);
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, 180, pdfCommon.document.PageSize.Height - 188 - diff, 0);
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "        (大写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 210 - diff, 0);
            // Convert.ToDecimal throws a FormatException on non-numeric text. The string returned
            // by WriteCommon.MoneyChange goes on the (大写) row.
            str = WriteCommon.MoneyChange(Convert.ToDecimal(str));
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, 180, pdfCommon.document.PageSize.Height - 208 - diff, 0);
            if (xm.Ztbxx.DicData.ContainsKey("Tbr")) { str = xm.Ztbxx.DicData["Tbr"]; } else { str = ""; }
            // The bidder name follows the same split rule as the issuer and adds another 20 to
            // diff when split.
            if (str.Length < 25) {
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 330 - diff, 0);
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, 180, pdfCommon.document.PageSize.Height - 328 - diff, 0);
            }
            else {
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 330 - diff, 0);
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(0, str.Length / 2), 180, pdfCommon.document.PageSize.Height - 328 - diff, 0);
                diff = diff + 20;
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "            __________________________________________________", 50, pdfCommon.document.PageSize.Height - 330 - diff, 0);
                canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(str.Length / 2), 180, pdfCommon.document.PageSize.Height - 328 - diff, 0);
            }
            // "TbrDb" falls back to an empty string and is always drawn on a single line, whatever
            // its length.
            if (xm.Ztbxx.DicData.ContainsKey("TbrDb")) { str = xm.Ztbxx.DicData["TbrDb"]; } else { str = ""; }
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", 50, pdfCommon.document.PageSize.Height - 450 - diff, 0);
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 470 - diff, 0);
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, 180, pdfCommon.document.PageSize.Height - 468 - diff, 0);
            // "Bzr" and "BzTime" are both indexed without a guard.
            str = xm.Ztbxx.DicData["Bzr"];
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编  制  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 590 - diff, 0);
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, 180, pdfCommon.document.PageSize.Height - 588 - diff, 0);
            str = xm.Ztbxx.DicData["BzTime"];
            if (str != "") {
                DateTime bzTime = Convert.ToDateTime(str);
                str = bzTime.ToString("yyyy年MM月dd日");
            }
            string bzTime1 = str;
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 时 间: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 710 - diff, 0);
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, bzTime1, 180, pdfCommon.document.PageSize.Height - 708 - diff, 0);

            // The seal notes use the final diff, so they move down together with every split above
            // them.
            canvas.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 350 - diff, 0);
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 490 - diff, 0);
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 610 - diff, 0);
            canvas.EndText();
        }
    }
}
