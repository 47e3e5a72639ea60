/*
 * Draws two fixed-layout PDF pages by placing text at absolute coordinates on the writer's direct
 * content. Each method opens a new page and adds a chapter. It then draws the name from m.Xmxx
 * split into fixed-width lines with an underline row, a title pushed down by the extra name lines,
 * and six labelled value blocks from m.Ztbxx.DicData in three rows of two columns, followed by two
 * date fields. WriteHeaderPage measures from fixed offsets shifted by jianjNum, while
 * WriteDetailsPage moves a running y value, vulue, down after each row.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        /// <summary>
        /// Lays out the header page. Every coordinate comes either from a fixed top (762, 760, 680)
        /// or from PageSize.Height, and is lowered by jianjNum so that a name wrapping onto more
        /// lines pushes the title and the field grid down. NoInlining keeps the method as its own
        /// frame at run time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteHeaderPage(DataBaseInterFace.Model.XmData m, ReportModels.ReportEntry o, PdfWriting.PdfReportWriter p)
        {
            // The page and chapter are set up before BeginText; the direct-content text below uses
            // fixed coordinates and does not flow with the chapter.
            p.NewPage(1);
            Chapter chapterF = p.CreateChapter(o.ReportChapter, true);
            p.PdfDocument.Add(chapterF);

            // Direct content is drawn in PDF user space, where the origin is the bottom-left
            // corner and larger y is higher on the page. Every ShowTextAligned between BeginText
            // and EndText relies on the most recent SetFontAndSize.
            PdfContentByte cb = p.Writer.DirectContent;
            cb.BeginText();

            cb.SetFontAndSize(p.LoadBaseFont(), 18);

            String jsonName = "";

            // The name is taken from Mc only when DicData holds this key. Otherwise it stays
            // empty, count becomes 0, the loop draws nothing and jianjNum stays 0.
            if (m.Xmxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(12252)))
            {
                jsonName = m.Xmxx.Mc;
            }
            // Grows by 20 for every name line except the last, and is subtracted from every later
            // y coordinate on this page.
            int jianjNum = 0;
            int len = 25;//一行字体数
            // Ceiling division into 25-character lines. A 60-character name gives 60 % 25 = 10, so
            // count = 60 / 25 + 1 = 3; a 50-character name gives exactly 2.
            int count = jsonName.Length % len == 0 ? jsonName.Length / len : jsonName.Length / len + 1;
            // Fifty underscores drawn 2 points below each name line.
            var bianhaoStr = "".PadLeft(len * 2, '_');//编号空格数
            string json;
            for (var i = 0; i < count; i++)
            {
                String str = "";
                //最后一行
                if (i == count - 1)
                {
                    // The last line takes the remainder, or a full 25 when the length divides
                    // evenly. For 60 characters this is Substring(50, 10).
                    str = jsonName.Substring(i * len, jsonName.Length % len != 0 ? jsonName.Length % len : len);

                    // Only the final underline is wrapped in the two extra strings; earlier lines
                    // show bare underscores.
                    bianhaoStr = Resources.NativeCryptoHelper.DecryptPayloadText(14446) + bianhaoStr + Resources.NativeCryptoHelper.DecryptPayloadText(14458);
                }
                else
                {
                    // Each full line adds 20. For 60 characters the two full lines give jianjNum =
                    // 40, which moves the title from y 680 down to 640.
                    str = jsonName.Substring(i * len, len);
                    jianjNum += 20;
                }
                // Name lines step down 30 points from y 762 and are centred 15 points left of the
                // page middle; the underline uses the same x, 2 points lower.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, p.PdfDocument.PageSize.Width / 2 - 15, 762 - i * 30, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, bianhaoStr, p.PdfDocument.PageSize.Width / 2 - 15, 760 - i * 30, 0);

            }
            //标题要根据字数动态的增加
            cb.SetFontAndSize(p.LoadBaseFont(), 21);
            // The title size comes from ReportTitle.FontSize. The title is centred 18 points right
            // of the middle, at 680 minus jianjNum, so it stays below the last name line.
            cb.SetFontAndSize(p.LoadBaseFont(), o.ReportTitle.FontSize);

            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, o.ReportTitle.Title, p.PdfDocument.PageSize.Width / 2 + 18, 680 - jianjNum, 0);


            // Labels and values below use 12 points until the 10-point captions near the end.
            cb.SetFontAndSize(p.LoadBaseFont(), 12);

            //参建单位
            var cjdw = Resources.NativeCryptoHelper.DecryptPayloadText(41712);
            // First grid row: the left label is at x Left+62 and the right label at Left+315, both
            // at Height-320 less jianjNum.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, cjdw, p.PdfDocument.PageSize.Left + 62, p.PdfDocument.PageSize.Height - 320 - jianjNum, 0);

            // A missing key yields an empty string, so count is 0 and no value lines are drawn
            // beside the label.
            json = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(19468)) ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(19468)] : "";
            len = 15;
            // Values wrap every 15 characters, with the same ceiling division as the name.
            count = json.Length % len == 0 ? json.Length / len : json.Length / len + 1;
            bianhaoStr = "".PadLeft(len * 2, '_');//编号空格数
            for (var i = 0; i < count; i++)
            {
                String str = "";
                if (i == count - 1)
                {
                    str = json.Substring(i * len, json.Length % len != 0 ? json.Length % len : len);
                }
                else
                {
                    str = json.Substring(i * len, len);
                }
                // The last value line lands 2 points above the label baseline, and earlier lines
                // stack upward 20 points apart. A 40-character value gives count 3 and lines at
                // Height-278, -298 and -318, each less jianjNum.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, p.PdfDocument.PageSize.Left + 125, p.PdfDocument.PageSize.Height - 318 + (count - 1) * 20 - i * 20 - jianjNum, 0);

            }

            // Right column of the first row; its value goes at x Left+390 with the same upward
            // stacking.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(41792), p.PdfDocument.PageSize.Left + 315, p.PdfDocument.PageSize.Height - 320 - jianjNum, 0);
            json = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(32660)) ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(32660)] : "";
            len = 15;
            count = json.Length % len == 0 ? json.Length / len : json.Length / len + 1;
            bianhaoStr = "".PadLeft(len * 2, '_');//编号空格数
            for (var i = 0; i < count; i++)
            {
                String str = "";
                if (i == count - 1)
                {
                    str = json.Substring(i * len, json.Length % len != 0 ? json.Length % len : len);
                }
                else
                {
                    str = json.Substring(i * len, len);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, p.PdfDocument.PageSize.Left + 390, p.PdfDocument.PageSize.Height - 318 + (count - 1) * 20 - i * 20 - jianjNum, 0);

            }
            //line 2
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20176), p.PdfDocument.PageSize.Left + 62, p.PdfDocument.PageSize.Height - 330 - 110 - jianjNum, 0);
            // Second row: two stacked labels 20 points apart, at Height-440 and Height-460 less
            // jianjNum, and the value block is anchored to the lower one.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(36012), p.PdfDocument.PageSize.Left + 62, p.PdfDocument.PageSize.Height - 330 - 130 - jianjNum, 0);
            json = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(33348)) ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33348)] : "";
            len = 15;
            count = json.Length % len == 0 ? json.Length / len : json.Length / len + 1;
            bianhaoStr = "".PadLeft(len * 2, '_');//编号空格数
            for (var i = 0; i < count; i++)
            {
                String str = "";
                if (i == count - 1)
                {
                    str = json.Substring(i * len, json.Length % len != 0 ? json.Length % len : len);
                }
                else
                {
                    str = json.Substring(i * len, len);
                }
                // Same stacking as the first row, offset by 130. With count 1 the value sits at
                // Height-458-jianjNum, 2 points above the lower label.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, p.PdfDocument.PageSize.Left + 130, p.PdfDocument.PageSize.Height - 328 + (count - 1) * 20 - i * 20 - 130 - jianjNum, 0);

            }

            // Right column of the second row repeats the first stacked label at Left+315.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20176), p.PdfDocument.PageSize.Left + 315, p.PdfDocument.PageSize.Height - 330 - 110 - jianjNum, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(41872), p.PdfDocument.PageSize.Left + 315, p.PdfDocument.PageSize.Height - 330 - 130 - jianjNum, 0);

            json = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(33420)) ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33420)] : "";
            len = 15;
            count = json.Length % len == 0 ? json.Length / len : json.Length / len + 1;
            bianhaoStr = "".PadLeft(len * 2, '_');//编号空格数
            for (var i = 0; i < count; i++)
            {
                String str = "";
                if (i == count - 1)
                {
                    str = json.Substring(i * len, json.Length % len != 0 ? json.Length % len : len);
                }
                else
                {
                    str = json.Substring(i * len, len);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, p.PdfDocument.PageSize.Left + 390, p.PdfDocument.PageSize.Height - 328 + (count - 1) * 20 - i * 20 - 130 - jianjNum, 0);

            }
            //line 3
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(41952), p.PdfDocument.PageSize.Left + 62, p.PdfDocument.PageSize.Height - 340 - 260 - jianjNum, 0);

            // Third row, 260 below the first: the label at Height-600 and a single-line value at
            // Height-598, both less jianjNum.
            json = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(33434)) ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33434)] : "";
            len = 15;
            count = json.Length % len == 0 ? json.Length / len : json.Length / len + 1;
            bianhaoStr = "".PadLeft(len * 2, '_');//编号空格数
            for (var i = 0; i < count; i++)
            {
                String str = "";
                if (i == count - 1)
                {
                    str = json.Substring(i * len, json.Length % len != 0 ? json.Length % len : len);
                }
                else
                {
                    str = json.Substring(i * len, len);
                }
                // Value x of Left+125 matches the first row's left column, so both columns line up
                // vertically.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, p.PdfDocument.PageSize.Left + 125, p.PdfDocument.PageSize.Height - 338 + (count - 1) * 20 - i * 20 - 260 - jianjNum, 0);

            }

            // Right column of the third row; its value goes at Left+390.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(42032), p.PdfDocument.PageSize.Left + 315, p.PdfDocument.PageSize.Height - 340 - 260 - jianjNum, 0);
            json = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(33502)) ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33502)] : "";
            len = 15;
            count = json.Length % len == 0 ? json.Length / len : json.Length / len + 1;
            bianhaoStr = "".PadLeft(len * 2, '_');//编号空格数
            for (var i = 0; i < count; i++)
            {
                String str = "";
                if (i == count - 1)
                {
                    str = json.Substring(i * len, json.Length % len != 0 ? json.Length % len : len);
                }
                else
                {
                    str = json.Substring(i * len, len);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, p.PdfDocument.PageSize.Left + 390, p.PdfDocument.PageSize.Height - 338 + (count - 1) * 20 - i * 20 - 260 - jianjNum, 0);

            }
            // The two date fields share one baseline at Height-650-jianjNum, the left at Left+62
            // and the right at Left+315.
            json = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(32804)) ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(32804)] : "";
            // An empty or missing value prints the label alone.
            if (json.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(42112), p.PdfDocument.PageSize.Left + 62, p.PdfDocument.PageSize.Height - 370 - 280 - jianjNum, 0);
            }
            else
            {
                DateTime dttime = new DateTime();
                // TryParse uses the current culture. On success the value is rewritten with the
                // format string; on failure the raw text is appended unchanged.
                if (DateTime.TryParse(json, out dttime))
                {
                    json = dttime.ToString(Resources.NativeCryptoHelper.DecryptPayloadText(14090));
                }
                var tempDD = Resources.NativeCryptoHelper.DecryptPayloadText(42112) + json;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tempDD, p.PdfDocument.PageSize.Left + 62, p.PdfDocument.PageSize.Height - 370 - 280 - jianjNum, 0);

            }

            // Second date, with the same empty and parse handling but its own label string.
            json = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(33060)) ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33060)] : "";
            if (json.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(42126), p.PdfDocument.PageSize.Left + 315, p.PdfDocument.PageSize.Height - 370 - 280 - jianjNum, 0);
            }
            else
            {
                DateTime dttime = new DateTime();
                if (DateTime.TryParse(json, out dttime))
                {
                    json = dttime.ToString(Resources.NativeCryptoHelper.DecryptPayloadText(14090));
                }
                var tempDD = Resources.NativeCryptoHelper.DecryptPayloadText(42126) + json;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tempDD, p.PdfDocument.PageSize.Left + 315, p.PdfDocument.PageSize.Height - 370 - 280 - jianjNum, 0);
            }

            //标准内容
            cb.SetFontAndSize(p.LoadBaseFont(), 10);
            // Small captions under the value columns, one pair per row: the first row's at
            // Height-330, the second's at Height-470 and the third's at Height-610, each less
            // jianjNum.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20482), p.PdfDocument.PageSize.Left + 160, p.PdfDocument.PageSize.Height - 330 - jianjNum, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(42140), p.PdfDocument.PageSize.Left + 400, p.PdfDocument.PageSize.Height - 330 - jianjNum, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20498), p.PdfDocument.PageSize.Left + 160, p.PdfDocument.PageSize.Height - 340 - 130 - jianjNum, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20498), p.PdfDocument.PageSize.Left + 410, p.PdfDocument.PageSize.Height - 340 - 130 - jianjNum, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(38962), p.PdfDocument.PageSize.Left + 160, p.PdfDocument.PageSize.Height - 350 - 260 - jianjNum, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(33632), p.PdfDocument.PageSize.Left + 410, p.PdfDocument.PageSize.Height - 350 - 260 - jianjNum, 0);
            // Closes the text object; any further text on this content byte needs a new BeginText.
            cb.EndText();
        }

        /// <summary>
        /// Lays out the details page around a running baseline, vulue. It starts at 760 and is
        /// lowered after the name, the title and each row, so every row moves together when the
        /// name wraps.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDetailsPage(DataBaseInterFace.Model.XmData m, ReportModels.ReportEntry o, PdfWriting.PdfReportWriter p)
        {
            p.NewPage(1);
            Chapter chapterF = p.CreateChapter(o.ReportChapter, true);
            p.PdfDocument.Add(chapterF);

            PdfContentByte cb = p.Writer.DirectContent;
            cb.BeginText();
            // Current baseline; each row's labels, values and captions are placed relative to it.
            float vulue = 760;

            string json;
            int len;
            int count;

            cb.SetFontAndSize(p.LoadBaseFont(), 15);

            String jsonName = "";
            // As on the header page, the name is used only when the key exists; otherwise no name
            // lines are drawn.
            if (m.Xmxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(12252)))
            {
                jsonName = m.Xmxx.Mc;
            }


            int jianjNum = 0;
            // Name lines here hold 32 characters at 15 points and step down 25 points each.
            len = 32;//一行字体数
            count = jsonName.Length % len == 0 ? jsonName.Length / len : jsonName.Length / len + 1;
            var bianhaoStr = "".PadLeft(len * 2, '_');//编号空格数
            for (var i = 0; i < count; i++)
            {
                String str = "";
                //最后一行
                if (i == count - 1)
                {
                    // The last line takes the remainder or a full 32. A 70-character name gives
                    // count 3, with Substring(64, 6) as the last line.
                    str = jsonName.Substring(i * len, jsonName.Length % len != 0 ? jsonName.Length % len : len);

                    // Only the last underline gets the extra strings around it.
                    bianhaoStr = Resources.NativeCryptoHelper.DecryptPayloadText(14446) + bianhaoStr + Resources.NativeCryptoHelper.DecryptPayloadText(14458);
                }
                else
                {
                    str = jsonName.Substring(i * len, len);
                    jianjNum += 20;
                }
                // Name text sits 2 points above its underline, both centred on the exact page
                // middle.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, p.PdfDocument.PageSize.Width / 2, vulue + 2 - i * 25, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, bianhaoStr, p.PdfDocument.PageSize.Width / 2, vulue - i * 25, 0);
            }

            // Replaces the loop's sum of 20 per extra line with 25 per line, matching the 25-point
            // line step, so 3 lines give jianjNum = 50.
            if (count > 1)
            {
                jianjNum = (count - 1) * 25;
            }

            //标题要根据字数动态的增加
            cb.SetFontAndSize(p.LoadBaseFont(), 26);
            int subCY = 0;
            // Gap before the title: 100 points for one or two name lines, 50 for more. A count of
            // 1 gives vulue 660, a count of 2 gives 760-25-100 = 635, and a count of 3 gives
            // 760-50-50 = 660.
            if (count <= 2)
            {
                subCY = 100;
            }
            else
            {
                subCY = 50;
            }
            vulue = vulue - jianjNum - subCY;
            cb.SetFontAndSize(p.LoadBaseFont(), 21);
            cb.SetFontAndSize(p.LoadBaseFont(), o.ReportTitle.FontSize);
            // The title is centred 18 points right of the middle at the computed vulue, with the
            // size from ReportTitle.FontSize.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, o.ReportTitle.Title, p.PdfDocument.PageSize.Width / 2 + 18, vulue, 0);

            cb.SetFontAndSize(p.LoadBaseFont(), 14);
            // First row baseline is 150 points below the title; its left label is at Left+20.
            vulue = vulue - 150;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(35256), p.PdfDocument.PageSize.Left + 20, vulue, 0);

            json = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(19468)) ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(19468)] : "";
            // Values longer than 125 characters switch to 10-point text and pass 20 and 10 to
            // WriteWrappedTextLines instead of 14 and 14. The call always gets the column x and
            // the row baseline.
            if (json.Length > 125)
            {
                cb.SetFontAndSize(p.LoadBaseFont(), 10);
                WriteWrappedTextLines(cb, json, 20, p.PdfDocument.PageSize.Left + 87, vulue, 10);
            }
            else
            {
                WriteWrappedTextLines(cb, json, 14, p.PdfDocument.PageSize.Left + 87, vulue, 14);
            }
            // The font is reset to 10 because the short-value branch leaves 14 in effect. The
            // caption sits 12 points below the row baseline.
            cb.SetFontAndSize(p.LoadBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20482), p.PdfDocument.PageSize.Left + 160, vulue - 12, 0);

            // Back to 14 for the right column's label, since the caption just set 10.
            cb.SetFontAndSize(p.LoadBaseFont(), 14);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(35330), p.PdfDocument.PageSize.Left + 290, vulue, 0);

            // Right column of the first row; the value wraps at x Left+375 with the same
            // length-based font choice.
            json = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(32660)) ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(32660)] : "";
            if (json.Length > 125)
            {
                cb.SetFontAndSize(p.LoadBaseFont(), 10);
                WriteWrappedTextLines(cb, json, 20, p.PdfDocument.PageSize.Left + 375, vulue, 10);
            }
            else
            {
                WriteWrappedTextLines(cb, json, 14, p.PdfDocument.PageSize.Left + 375, vulue, 14);
            }
            cb.SetFontAndSize(p.LoadBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(42140), p.PdfDocument.PageSize.Left + 440, vulue - 12, 0);
            // Second row, 152 points lower, with two labels per column at vulue+20 and vulue.
            vulue = vulue - 152;
            //line 2
            cb.SetFontAndSize(p.LoadBaseFont(), 14);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20176), p.PdfDocument.PageSize.Left + 10, vulue + 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(42164), p.PdfDocument.PageSize.Left + 10, vulue, 0);
            // Left value of the second row; an empty string still goes through
            // WriteWrappedTextLines.
            json = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(33348)) ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33348)] : "";
            if (json.Length > 125)
            {
                cb.SetFontAndSize(p.LoadBaseFont(), 10);
                WriteWrappedTextLines(cb, json, 20, p.PdfDocument.PageSize.Left + 87, vulue, 10);
            }
            else
            {
                WriteWrappedTextLines(cb, json, 14, p.PdfDocument.PageSize.Left + 87, vulue, 14);
            }
            cb.SetFontAndSize(p.LoadBaseFont(), 10);
            // Caption x differs per column: Left+130 on the left and Left+450 on the right.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20498), p.PdfDocument.PageSize.Left + 130, vulue - 12, 0);

            cb.SetFontAndSize(p.LoadBaseFont(), 14);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20176), p.PdfDocument.PageSize.Left + 290, vulue + 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(36012), p.PdfDocument.PageSize.Left + 290, vulue, 0);

            // Right value of the second row at Left+375.
            json = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(33420)) ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33420)] : "";
            if (json.Length > 125)
            {
                cb.SetFontAndSize(p.LoadBaseFont(), 10);
                WriteWrappedTextLines(cb, json, 20, p.PdfDocument.PageSize.Left + 375, vulue, 10);
            }
            else
            {
                WriteWrappedTextLines(cb, json, 14, p.PdfDocument.PageSize.Left + 375, vulue, 14);
            }
            cb.SetFontAndSize(p.LoadBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20498), p.PdfDocument.PageSize.Left + 450, vulue - 12, 0);
            // Third row, another 152 points lower.
            vulue = vulue - 152;
            //line 3
            cb.SetFontAndSize(p.LoadBaseFont(), 14);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(35480), p.PdfDocument.PageSize.Left + 20, vulue, 0);

            // Left value of the third row at Left+87, using the same 125-character threshold.
            json = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(33434)) ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33434)] : "";
            if (json.Length > 125)
            {
                cb.SetFontAndSize(p.LoadBaseFont(), 10);
                WriteWrappedTextLines(cb, json, 20, p.PdfDocument.PageSize.Left + 87, vulue, 10);
            }
            else
            {
                WriteWrappedTextLines(cb, json, 14, p.PdfDocument.PageSize.Left + 87, vulue, 14);
            }
            cb.SetFontAndSize(p.LoadBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(38962), p.PdfDocument.PageSize.Left + 130, vulue - 12, 0);

            cb.SetFontAndSize(p.LoadBaseFont(), 14);
            // The right label of this row starts at Left+305 rather than Left+290, while its value
            // stays at Left+375.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(36088), p.PdfDocument.PageSize.Left + 305, vulue, 0);


            // Right value of the third row; its caption follows at Left+425.
            json = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(33502)) ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33502)] : "";
            if (json.Length > 125)
            {
                cb.SetFontAndSize(p.LoadBaseFont(), 10);
                WriteWrappedTextLines(cb, json, 20, p.PdfDocument.PageSize.Left + 375, vulue, 10);
            }
            else
            {
                WriteWrappedTextLines(cb, json, 14, p.PdfDocument.PageSize.Left + 375, vulue, 14);
            }
            cb.SetFontAndSize(p.LoadBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(33632), p.PdfDocument.PageSize.Left + 425, vulue - 12, 0);

            // Date row 70 points below the third row, in 14-point text, with the left date at
            // Left+20 and the right at Left+305.
            vulue = vulue - 70;
            cb.SetFontAndSize(p.LoadBaseFont(), 14);
            json = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(32804)) ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(32804)] : "";
            // An empty or missing date prints only its label.
            if (json.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(42112), p.PdfDocument.PageSize.Left + 20,vulue, 0);
            }
            else
            {
                DateTime dttime = new DateTime();
                // When the text parses as a date in the current culture it is reformatted;
                // otherwise it is shown as stored.
                if (DateTime.TryParse(json, out dttime))
                {
                    json = dttime.ToString(Resources.NativeCryptoHelper.DecryptPayloadText(14090));
                }
                var tempDD = Resources.NativeCryptoHelper.DecryptPayloadText(42112) + json;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tempDD, p.PdfDocument.PageSize.Left + 20, vulue, 0);

            }

            // Second date field, handled the same way with its own label.
            json = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(33060)) ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33060)] : "";
            if (json.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(42126), p.PdfDocument.PageSize.Left + 305, vulue, 0);
            }
            else
            {
                DateTime dttime = new DateTime();
                if (DateTime.TryParse(json, out dttime))
                {
                    json = dttime.ToString(Resources.NativeCryptoHelper.DecryptPayloadText(14090));
                }
                var tempDD = Resources.NativeCryptoHelper.DecryptPayloadText(42126) + json;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tempDD, p.PdfDocument.PageSize.Left + 305, vulue, 0);
            }
            // Closes the text object opened after the chapter was added.
            cb.EndText();
        }

    }
}
