/*
 * Lays out two fixed-position cover pages of a PDF report with iTextSharp, placing every piece of
 * text at absolute coordinates on the writer's direct content instead of using flowing layout
 * elements. Each method first starts a new chapter through the PdfReportWriter. It then opens one
 * text block, draws labels and values read from the Xmxx and Ztbxx dictionaries of the XmData, and
 * closes the block. Long values are cut into fixed-width rows, and the value's length picks both
 * the font size and the characters per row. The local adjust grows with each extra row the project
 * name needs and is subtracted from the y of everything drawn after the name, so that content
 * moves down to make room.
 */
using System;

using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;

using DataBaseInterFace.Model;
using ReportModels;
using PdfWriting;
using Resources;

namespace PdfReports2 {
    partial class ReportPdfWriter {
        /// <summary>
        /// 生成封面部分
        /// </summary>
        /// <param name="m">业务数据</param>
        /// <param name="o">报表头设置</param>
        /// <param name="p">PDF输出器</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RenderCoverPage(XmData m, ReportEntry o, PdfReportWriter p) {
            // The order matters: bookmark, then chapter, then the chapter is added to the document
            // before any drawing, so the absolute text below goes onto the page that chapter
            // starts. Every ShowTextAligned sits between BeginText and EndText after a
            // SetFontAndSize, because iTextSharp needs a font and size in the text block before it
            // can show text. Coordinates are PDF points, with y counted up from the bottom of the
            // page.
            p.AddBookmark(1);//添加书签
            Chapter Fi_Fc = p.CreateChapter(o.ReportChapter, true);//创建一个Chapter（封面）
            p.PdfDocument.Add(Fi_Fc);//将Chapter添加到Document中
            PdfContentByte cb = p.Writer.DirectContent;

            cb.BeginText();
            // The project name is drawn at 23pt when it has at most 15 characters. Longer names
            // drop to 12pt with 38 characters per row so that more text fits across the page.
            cb.SetFontAndSize(p.LoadBaseFont(), 23);

            string reportName = m.Xmxx.Mc;
            int perRowCount = 15;
            if (reportName.Length > 15) {
                cb.SetFontAndSize(p.LoadBaseFont(), 12);
                perRowCount = 38;
            }

            // adjust gains 30 points for every title row except the last. A 40-character name
            // makes two rows and adjust becomes 30, so the report title below lands at 720 - 30 =
            // 690.
            int adjust = 0;//调整线的位置。因为字体考试会变大。

            // This is ceiling division, giving the number of perRowCount-sized slices. For 40
            // characters at 38 per row it gives 40 / 38 + 1 = 2 rows. An empty name gives 0 rows,
            // so nothing is drawn and adjust stays 0.
            int totalRow = reportName.Length % perRowCount == 0 ? reportName.Length / perRowCount : reportName.Length / perRowCount + 1;
            // The underline has twice as many underscores as the row has characters: 30 for short
            // names and 76 for long ones.
            string titleLine = "".PadLeft(perRowCount * 2, '_');
            for (int i = 0; i < totalRow; i++) {
                string curRowTitle = null;
                if (i == totalRow - 1) {
                    // The last slice takes the remainder, or a full row when the length divides
                    // evenly. For 40 characters it starts at index 38 and takes 2. Only this row's
                    // underline is padded on both sides with the texts from
                    // DecryptPayloadText(14530) and (54060).
                    curRowTitle = reportName.Substring(i * perRowCount, reportName.Length % perRowCount != 0 ? reportName.Length % perRowCount : perRowCount);
                    titleLine = NativeCryptoHelper.DecryptPayloadText(14530) + titleLine + NativeCryptoHelper.DecryptPayloadText(54060);
                } else {
                    curRowTitle = reportName.Substring(i * perRowCount, perRowCount);
                    // Only rows that are not last add to adjust, so a one-row name leaves the
                    // later content where it is.
                    adjust += 30;
                }
                // Alignment 1 centres each row 25 points left of the page middle, and the
                // underline sits 2 points below the row's baseline. Long names step 15 points down
                // per row. A name of 15 characters or fewer always fits in one row, so the
                // 50-point step is only ever used with i equal to 0.
                if (reportName.Length > 15) {
                    cb.ShowTextAligned(1, curRowTitle, p.PdfDocument.PageSize.Width / 2.0f - 25f, 762 - i * 15, 0);
                    cb.ShowTextAligned(1, titleLine, p.PdfDocument.PageSize.Width / 2.0f - 25f, 760 - i * 15, 0);
                } else {
                    cb.ShowTextAligned(1, curRowTitle, p.PdfDocument.PageSize.Width / 2.0f - 25f, 762 - i * 50, 0);
                    cb.ShowTextAligned(1, titleLine, p.PdfDocument.PageSize.Width / 2.0f - 25f, 760 - i * 50, 0);
                }
            }

            cb.SetFontAndSize(p.LoadBaseFont(), 20);

            // The report title's font size and text come from the ReportEntry settings. The title
            // is centred 18 points right of the page middle, under the name block.
            cb.SetFontAndSize(p.LoadBaseFont(), o.ReportTitle.FontSize);

            cb.ShowTextAligned(1, o.ReportTitle.Title, p.PdfDocument.PageSize.Width / 2.0f + 18f, 720 - adjust, 0);

            cb.SetFontAndSize(p.LoadBaseFont(), 18);
            // A centred fixed label and, at x 180, the Xmxx value under key
            // DecryptPayloadText(12214) share the baseline 652 - adjust.
            cb.ShowTextAligned(1, NativeCryptoHelper.DecryptPayloadText(54076),
                    p.PdfDocument.PageSize.Width / 2.0f + 18f, 652 - adjust, 0);

            cb.ShowTextAligned(1, m.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(12214)],
                180, 652 - adjust, 0);

            // From here reportName is reused to hold each following field. It is reset to ""
            // before each lookup, so a Ztbxx key that is absent leaves an empty value, which
            // produces zero rows and draws nothing.
            reportName = "";

            cb.SetFontAndSize(p.LoadBaseFont(), 16);
            // Alignment 0 is left-aligned, placed at x 50. From this point the y values are
            // measured down from the page height instead of being fixed numbers.
            cb.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(54172),
                50, p.PdfDocument.PageSize.Height - 350 - adjust, 0);
            if (m.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(19468))) {
                reportName = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(19468)];
            }

            // A value over 200 characters switches to 10pt with 39 characters per row and rows 12
            // points apart. A shorter value keeps 16pt with 25 per row and rows 20 points apart.
            // For example, 230 characters give 230 / 39 = 5 full rows plus a sixth row of 35.
            if (reportName.Length > 200) {
                cb.SetFontAndSize(p.LoadBaseFont(), 10);
                perRowCount = 39;
                totalRow = reportName.Length % perRowCount == 0 ? reportName.Length / perRowCount : reportName.Length / perRowCount + 1;
                titleLine = "".PadLeft(perRowCount * 2, '_');
                for (int i = 0; i < totalRow; i++) {
                    string curRowTitle = null;
                    if (i == totalRow - 1) {
                        curRowTitle = reportName.Substring(i * perRowCount, reportName.Length % perRowCount != 0 ? reportName.Length % perRowCount : perRowCount);
                    } else {
                        curRowTitle = reportName.Substring(i * perRowCount, perRowCount);
                    }
                    // Rows start 2 points above the label's baseline at x 120. Each later row is
                    // placed higher, because i is added to y and PDF y grows upward.
                    cb.ShowTextAligned(0, curRowTitle, 120, p.PdfDocument.PageSize.Height - 348 + i * 12 - adjust, 0);
                }
            } else {
                perRowCount = 25;
                totalRow = reportName.Length % perRowCount == 0 ? reportName.Length / perRowCount : reportName.Length / perRowCount + 1;
                titleLine = "".PadLeft(perRowCount * 2, '_');
                for (int i = 0; i < totalRow; i++) {
                    string curRowTitle = null;
                    if (i == totalRow - 1) {
                        curRowTitle = reportName.Substring(i * perRowCount, reportName.Length % perRowCount != 0 ? reportName.Length % perRowCount : perRowCount);
                    } else {
                        curRowTitle = reportName.Substring(i * perRowCount, perRowCount);
                    }
                    cb.ShowTextAligned(0, curRowTitle, 120, p.PdfDocument.PageSize.Height - 348 + i * 20 - adjust, 0);
                }
            }

            reportName = "";

            // The font is set back to 16pt before each field, so a 10pt switch made by a long
            // previous field does not carry over.
            cb.SetFontAndSize(p.LoadBaseFont(), 16);
            cb.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(54286),
                50, p.PdfDocument.PageSize.Height - 500 - adjust, 0);
            if (m.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(33348))) {
                reportName = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33348)];
            }

            // This field, under key 33348, is cut at 112 characters. Above that it uses 10pt with
            // 26 per row; otherwise it uses 16pt with 16 per row. Both start at x 260 and y H -
            // 498, beside the label drawn at H - 500.
            if (reportName.Length > 112) {
                cb.SetFontAndSize(p.LoadBaseFont(), 10);
                perRowCount = 26;
                totalRow = reportName.Length % perRowCount == 0 ? reportName.Length / perRowCount : reportName.Length / perRowCount + 1;
                titleLine = "".PadLeft(perRowCount * 2, '_');
                for (int i = 0; i < totalRow; i++) {
                    string curRowTitle = null;
                    if (i == totalRow - 1) {
                        curRowTitle = reportName.Substring(i * perRowCount, reportName.Length % perRowCount != 0 ? reportName.Length % perRowCount : perRowCount);
                    } else {
                        curRowTitle = reportName.Substring(i * perRowCount, perRowCount);
                    }
                    cb.ShowTextAligned(0, curRowTitle, 260, p.PdfDocument.PageSize.Height - 498 + i * 12 - adjust, 0);
                }
            } else {
                perRowCount = 16;
                totalRow = reportName.Length % perRowCount == 0 ? reportName.Length / perRowCount : reportName.Length / perRowCount + 1;
                titleLine = "".PadLeft(perRowCount * 2, '_');
                for (int i = 0; i < totalRow; i++) {
                    string curRowTitle = null;
                    if (i == totalRow - 1) {
                        curRowTitle = reportName.Substring(i * perRowCount, reportName.Length % perRowCount != 0 ? reportName.Length % perRowCount : perRowCount);
                    } else {
                        curRowTitle = reportName.Substring(i * perRowCount, perRowCount);
                    }
                    cb.ShowTextAligned(0, curRowTitle, 260, p.PdfDocument.PageSize.Height - 498 + i * 20 - adjust, 0);
                }
            }


            reportName = "";
            cb.SetFontAndSize(p.LoadBaseFont(), 16);
            // The date under key 32804 is reformatted with the format string from
            // DecryptPayloadText(14090). Convert.ToDateTime throws FormatException when the text
            // is not a readable date, so a non-empty value must be one. An empty value skips the
            // conversion and draws as an empty centred string.
            if (m.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(32804))) {
                reportName = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(32804)];
            }
            if (reportName != "") {
                reportName = Convert.ToDateTime(reportName).ToString(NativeCryptoHelper.DecryptPayloadText(14090));
            }

            cb.ShowTextAligned(1, reportName,
                    p.PdfDocument.PageSize.Width / 2f, p.PdfDocument.PageSize.Height - 600 - adjust, 0);

            cb.SetFontAndSize(p.LoadBaseFont(), 10);
            // Two 10pt labels at x 520 sit on the same heights as the two wrapped fields, H - 348
            // and H - 498, to the right of their values.
            cb.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(54382),
                520, p.PdfDocument.PageSize.Height - 348 - adjust, 0);
            cb.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(20498),
                520, p.PdfDocument.PageSize.Height - 498 - adjust, 0);

            // This closes the text block opened at the start. No text may be shown after it
            // without another BeginText.
            cb.EndText();
        }

        /// <summary>
        /// 生成封面部分
        /// </summary>
        /// <param name="m">业务数据</param>
        /// <param name="o">报表头设置</param>
        /// <param name="p">PDF输出器</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RenderFormPage3(XmData m, ReportEntry o, PdfReportWriter p) {
            // This follows the same sequence as the cover page: bookmark, chapter, and the chapter
            // added before drawing. Here x values are offsets from PageSize.Left and y values are
            // fixed numbers, so the layout assumes a page of fixed height. The fields form a
            // two-column grid of three rows with two dates below it.
            p.AddBookmark(1);//添加书签
            Chapter Fi_Fc = p.CreateChapter(o.ReportChapter, true);//创建一个Chapter（封面）
            p.PdfDocument.Add(Fi_Fc);//将Chapter添加到Document中
            PdfContentByte cb = p.Writer.DirectContent;

            cb.BeginText();

            string reportName = m.Xmxx.Mc;

            cb.SetFontAndSize(p.LoadBaseFont(), 16);
            // ALIGN_RIGHT makes this text end at Left + 4 * 140 = Left + 560. It joins a decrypted
            // prefix to the same Xmxx value under key 12214 that the cover page shows. It is drawn
            // before adjust is known, so it never moves.
            cb.ShowTextAligned(PdfContentByte.ALIGN_RIGHT, NativeCryptoHelper.DecryptPayloadText(50730) + m.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(12214)],
                p.PdfDocument.PageSize.Left + 4f * 140, 780, 0);


            // Names of up to 18 characters use 23pt; longer ones use 12pt with 42 per row. A
            // one-row name draws at 742 with its underline at 740.
            cb.SetFontAndSize(p.LoadBaseFont(), 23);
            int perRowCount = 18;
            if (reportName.Length > 18) {
                cb.SetFontAndSize(p.LoadBaseFont(), 12);
                perRowCount = 42;
            }
            // adjust follows the same rule of 30 points per row except the last. A 100-character
            // name at 42 per row gives 100 / 42 + 1 = 3 rows (the last holds 16), adjust 60, and a
            // title at 710 - 60 = 650.
            int adjust = 0;
            int totalRow = reportName.Length % perRowCount == 0 ? reportName.Length / perRowCount : reportName.Length / perRowCount + 1;
            string titleLine = "".PadLeft(perRowCount * 2, '_');
            for (int i = 0; i < totalRow; i++) {
                string curRowTitle = null;
                if (i == totalRow - 1) {
                    curRowTitle = reportName.Substring(i * perRowCount, reportName.Length % perRowCount != 0 ? reportName.Length % perRowCount : perRowCount);
                    // The last row's underline is padded on both sides with the texts from
                    // DecryptPayloadText(14446) and (14458).
                    titleLine = NativeCryptoHelper.DecryptPayloadText(14446) + titleLine + NativeCryptoHelper.DecryptPayloadText(14458);
                } else {
                    curRowTitle = reportName.Substring(i * perRowCount, perRowCount);
                    adjust += 30;
                }
                if (reportName.Length > 18) {
                    // Rows are centred 18 points right of the page middle. Long names step 15
                    // points per row; short names only ever have row 0.
                    cb.ShowTextAligned(1, curRowTitle, p.PdfDocument.PageSize.Width / 2f + 18f, 742 - i * 15, 0);
                    cb.ShowTextAligned(1, titleLine, p.PdfDocument.PageSize.Width / 2f + 18f, 740 - i * 15, 0);
                } else {
                    cb.ShowTextAligned(1, curRowTitle, p.PdfDocument.PageSize.Width / 2f + 18f, 742 - i * 50, 0);
                    cb.ShowTextAligned(1, titleLine, p.PdfDocument.PageSize.Width / 2f + 18f, 740 - i * 50, 0);
                }
            }

            cb.SetFontAndSize(p.LoadBaseFont(), o.ReportTitle.FontSize);
            cb.ShowTextAligned(1, o.ReportTitle.Title, p.PdfDocument.PageSize.Width / 2f + 18f, 710 - adjust, 0);

            reportName = "";
            cb.SetFontAndSize(p.LoadBaseFont(), 16);
            // This is the first grid cell: the label at Left + 50 on y 590, with the value under
            // key 19468 starting at Left + 125 on y 592.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(54398), p.PdfDocument.PageSize.Left + 50, 590 - adjust, 0);
            if (m.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(19468))) {
                reportName = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(19468)];
            }
            // Over 84 characters, the value uses 10pt with 18 per row and rows 12 points apart.
            // Otherwise it uses 16pt with 12 per row and rows 20 points apart. For example, 30
            // characters give rows of 12, 12 and 6, and 90 characters give exactly 5 full rows,
            // since 90 % 18 is 0.
            if (reportName.Length > 84) {
                cb.SetFontAndSize(p.LoadBaseFont(), 10);
                perRowCount = 18;
                totalRow = reportName.Length % perRowCount == 0 ? reportName.Length / perRowCount : reportName.Length / perRowCount + 1;
                titleLine = "".PadLeft(perRowCount * 2, '_');
                for (int i = 0; i < totalRow; i++) {
                    string curRowTitle = null;
                    if (i == totalRow - 1) {
                        curRowTitle = reportName.Substring(i * perRowCount, reportName.Length % perRowCount != 0 ? reportName.Length % perRowCount : perRowCount);
                    } else {
                        curRowTitle = reportName.Substring(i * perRowCount, perRowCount);
                    }
                    cb.ShowTextAligned(0, curRowTitle, p.PdfDocument.PageSize.Left + 125, 592 + i * 12 - adjust, 0);
                }
            } else {
                perRowCount = 12;
                totalRow = reportName.Length % perRowCount == 0 ? reportName.Length / perRowCount : reportName.Length / perRowCount + 1;
                titleLine = "".PadLeft(perRowCount * 2, '_');
                for (int i = 0; i < totalRow; i++) {
                    string curRowTitle = null;
                    if (i == totalRow - 1) {
                        curRowTitle = reportName.Substring(i * perRowCount, reportName.Length % perRowCount != 0 ? reportName.Length % perRowCount : perRowCount);
                    } else {
                        curRowTitle = reportName.Substring(i * perRowCount, perRowCount);
                    }
                    cb.ShowTextAligned(0, curRowTitle, p.PdfDocument.PageSize.Left + 125, 592 + i * 20 - adjust, 0);
                }
            }

            reportName = "";
            cb.SetFontAndSize(p.LoadBaseFont(), 16);
            // This is the right cell: four labels stacked 20 points apart from 650 down to 590 at
            // Left + 320. The value under key 32660 starts beside the lowest label at Left + 398,
            // with the same 84-character rule.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(54460), p.PdfDocument.PageSize.Left + 320, 650 - adjust, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(54472), p.PdfDocument.PageSize.Left + 320, 630 - adjust, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(54486), p.PdfDocument.PageSize.Left + 320, 610 - adjust, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(54498), p.PdfDocument.PageSize.Left + 320, 590 - adjust, 0);
            if (m.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(32660))) {
                reportName = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(32660)];
            }
            if (reportName.Length > 84) {
                cb.SetFontAndSize(p.LoadBaseFont(), 10);
                perRowCount = 18;
                totalRow = reportName.Length % perRowCount == 0 ? reportName.Length / perRowCount : reportName.Length / perRowCount + 1;
                titleLine = "".PadLeft(perRowCount * 2, '_');
                for (int i = 0; i < totalRow; i++) {
                    string curRowTitle = null;
                    if (i == totalRow - 1) {
                        curRowTitle = reportName.Substring(i * perRowCount, reportName.Length % perRowCount != 0 ? reportName.Length % perRowCount : perRowCount);
                    } else {
                        curRowTitle = reportName.Substring(i * perRowCount, perRowCount);
                    }
                    cb.ShowTextAligned(0, curRowTitle, p.PdfDocument.PageSize.Left + 398, 592 + i * 12 - adjust, 0);
                }
            } else {
                perRowCount = 12;
                totalRow = reportName.Length % perRowCount == 0 ? reportName.Length / perRowCount : reportName.Length / perRowCount + 1;
                titleLine = "".PadLeft(perRowCount * 2, '_');
                for (int i = 0; i < totalRow; i++) {
                    string curRowTitle = null;
                    if (i == totalRow - 1) {
                        curRowTitle = reportName.Substring(i * perRowCount, reportName.Length % perRowCount != 0 ? reportName.Length % perRowCount : perRowCount);
                    } else {
                        curRowTitle = reportName.Substring(i * perRowCount, perRowCount);
                    }
                    cb.ShowTextAligned(0, curRowTitle, p.PdfDocument.PageSize.Left + 398, 592 + i * 20 - adjust, 0);
                }
            }

            reportName = "";
            cb.SetFontAndSize(p.LoadBaseFont(), 16);
            // The middle grid row uses the same two labels (20176 and 54560) at 460 and 440 in
            // both columns. The left value comes from key 33348 and the right from key 33420, both
            // starting at y 442. The cut here is 80 characters instead of 84.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20176), p.PdfDocument.PageSize.Left + 29, 460 - adjust, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(54560), p.PdfDocument.PageSize.Left + 29, 440 - adjust, 0);
            if (m.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(33348))) {
                reportName = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33348)];
            }
            // For instance, 81 characters give 81 / 18 + 1 = 5 rows, the last holding 9
            // characters, each 12 points above the one before.
            if (reportName.Length > 80) {
                cb.SetFontAndSize(p.LoadBaseFont(), 10);
                perRowCount = 18;
                totalRow = reportName.Length % perRowCount == 0 ? reportName.Length / perRowCount : reportName.Length / perRowCount + 1;
                titleLine = "".PadLeft(perRowCount * 2, '_');
                for (int i = 0; i < totalRow; i++) {
                    string curRowTitle = null;
                    if (i == totalRow - 1) {
                        curRowTitle = reportName.Substring(i * perRowCount, reportName.Length % perRowCount != 0 ? reportName.Length % perRowCount : perRowCount);
                    } else {
                        curRowTitle = reportName.Substring(i * perRowCount, perRowCount);
                    }
                    cb.ShowTextAligned(0, curRowTitle, p.PdfDocument.PageSize.Left + 124, 442 + i * 12 - adjust, 0);
                }
            } else {
                perRowCount = 12;
                totalRow = reportName.Length % perRowCount == 0 ? reportName.Length / perRowCount : reportName.Length / perRowCount + 1;
                titleLine = "".PadLeft(perRowCount * 2, '_');
                for (int i = 0; i < totalRow; i++) {
                    string curRowTitle = null;
                    if (i == totalRow - 1) {
                        curRowTitle = reportName.Substring(i * perRowCount, reportName.Length % perRowCount != 0 ? reportName.Length % perRowCount : perRowCount);
                    } else {
                        curRowTitle = reportName.Substring(i * perRowCount, perRowCount);
                    }
                    cb.ShowTextAligned(0, curRowTitle, p.PdfDocument.PageSize.Left + 124, 442 + i * 20 - adjust, 0);
                }
            }

            reportName = "";
            cb.SetFontAndSize(p.LoadBaseFont(), 16);
            // These are the same label pair as the left column, moved to Left + 300. The value
            // goes to Left + 398, matching the right column of the other rows.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20176), p.PdfDocument.PageSize.Left + 300, 460 - adjust, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(54560), p.PdfDocument.PageSize.Left + 300, 440 - adjust, 0);
            if (m.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(33420))) {
                reportName = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33420)];
            }
            if (reportName.Length > 80) {
                cb.SetFontAndSize(p.LoadBaseFont(), 10);
                perRowCount = 18;
                totalRow = reportName.Length % perRowCount == 0 ? reportName.Length / perRowCount : reportName.Length / perRowCount + 1;
                titleLine = "".PadLeft(perRowCount * 2, '_');
                for (int i = 0; i < totalRow; i++) {
                    string curRowTitle = null;
                    if (i == totalRow - 1) {
                        curRowTitle = reportName.Substring(i * perRowCount, reportName.Length % perRowCount != 0 ? reportName.Length % perRowCount : perRowCount);
                    } else {
                        curRowTitle = reportName.Substring(i * perRowCount, perRowCount);
                    }
                    cb.ShowTextAligned(0, curRowTitle, p.PdfDocument.PageSize.Left + 398, 442 + i * 12 - adjust, 0);
                }
            } else {
                perRowCount = 12;
                totalRow = reportName.Length % perRowCount == 0 ? reportName.Length / perRowCount : reportName.Length / perRowCount + 1;
                titleLine = "".PadLeft(perRowCount * 2, '_');
                for (int i = 0; i < totalRow; i++) {
                    string curRowTitle = null;
                    if (i == totalRow - 1) {
                        curRowTitle = reportName.Substring(i * perRowCount, reportName.Length % perRowCount != 0 ? reportName.Length % perRowCount : perRowCount);
                    } else {
                        curRowTitle = reportName.Substring(i * perRowCount, perRowCount);
                    }
                    cb.ShowTextAligned(0, curRowTitle, p.PdfDocument.PageSize.Left + 398, 442 + i * 20 - adjust, 0);
                }
            }

            reportName = "";
            cb.SetFontAndSize(p.LoadBaseFont(), 16);
            // The bottom grid row sits at 290. The left label at Left + 50 takes the key 33434
            // value at Left + 125; the right label at Left + 405's partner position Left + 320
            // takes key 33502 at Left + 398. Both use the 80-character rule.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(54622), p.PdfDocument.PageSize.Left + 50, 290 - adjust, 0);
            if (m.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(33434))) {
                reportName = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33434)];
            }
            if (reportName.Length > 80) {
                cb.SetFontAndSize(p.LoadBaseFont(), 10);
                perRowCount = 18;
                totalRow = reportName.Length % perRowCount == 0 ? reportName.Length / perRowCount : reportName.Length / perRowCount + 1;
                titleLine = "".PadLeft(perRowCount * 2, '_');
                for (int i = 0; i < totalRow; i++) {
                    string curRowTitle = null;
                    if (i == totalRow - 1) {
                        curRowTitle = reportName.Substring(i * perRowCount, reportName.Length % perRowCount != 0 ? reportName.Length % perRowCount : perRowCount);
                    } else {
                        curRowTitle = reportName.Substring(i * perRowCount, perRowCount);
                    }
                    cb.ShowTextAligned(0, curRowTitle, p.PdfDocument.PageSize.Left + 125, 292 + i * 12 - adjust, 0);
                }
            } else {
                perRowCount = 12;
                totalRow = reportName.Length % perRowCount == 0 ? reportName.Length / perRowCount : reportName.Length / perRowCount + 1;
                titleLine = "".PadLeft(perRowCount * 2, '_');
                for (int i = 0; i < totalRow; i++) {
                    string curRowTitle = null;
                    if (i == totalRow - 1) {
                        curRowTitle = reportName.Substring(i * perRowCount, reportName.Length % perRowCount != 0 ? reportName.Length % perRowCount : perRowCount);
                    } else {
                        curRowTitle = reportName.Substring(i * perRowCount, perRowCount);
                    }
                    cb.ShowTextAligned(0, curRowTitle, p.PdfDocument.PageSize.Left + 125, 292 + i * 20 - adjust, 0);
                }
            }

            reportName = "";
            cb.SetFontAndSize(p.LoadBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(54684), p.PdfDocument.PageSize.Left + 320, 290 - adjust, 0);
            if (m.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(33502))) {
                reportName = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33502)];
            }
            if (reportName.Length > 80) {
                cb.SetFontAndSize(p.LoadBaseFont(), 10);
                perRowCount = 18;
                totalRow = reportName.Length % perRowCount == 0 ? reportName.Length / perRowCount : reportName.Length / perRowCount + 1;
                titleLine = "".PadLeft(perRowCount * 2, '_');
                for (int i = 0; i < totalRow; i++) {
                    string curRowTitle = null;
                    if (i == totalRow - 1) {
                        curRowTitle = reportName.Substring(i * perRowCount, reportName.Length % perRowCount != 0 ? reportName.Length % perRowCount : perRowCount);
                    } else {
                        curRowTitle = reportName.Substring(i * perRowCount, perRowCount);
                    }
                    cb.ShowTextAligned(0, curRowTitle, p.PdfDocument.PageSize.Left + 398, 292 + i * 12 - adjust, 0);
                }
            } else {
                perRowCount = 12;
                totalRow = reportName.Length % perRowCount == 0 ? reportName.Length / perRowCount : reportName.Length / perRowCount + 1;
                titleLine = "".PadLeft(perRowCount * 2, '_');
                for (int i = 0; i < totalRow; i++) {
                    string curRowTitle = null;
                    if (i == totalRow - 1) {
                        curRowTitle = reportName.Substring(i * perRowCount, reportName.Length % perRowCount != 0 ? reportName.Length % perRowCount : perRowCount);
                    } else {
                        curRowTitle = reportName.Substring(i * perRowCount, perRowCount);
                    }
                    cb.ShowTextAligned(0, curRowTitle, p.PdfDocument.PageSize.Left + 398, 292 + i * 20 - adjust, 0);
                }
            }

            cb.SetFontAndSize(p.LoadBaseFont(), 16);
            reportName = "";
            // Both dates sit on y 220. When the value is empty, the text from
            // DecryptPayloadText(14116) is drawn instead. Otherwise a prefix is joined to the date
            // formatted with format 14090. Convert.ToDateTime here requires the text to be a
            // readable date.
            if (m.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(32804))) {
                reportName = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(32804)];
            }
            if (reportName.Length == 0) {
                cb.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(14116),
                  p.PdfDocument.PageSize.Left + 42, 220 - adjust, 0);
            } else {
                DateTime t = Convert.ToDateTime(reportName); ;
                string temp_str = NativeCryptoHelper.DecryptPayloadText(35202) + t.ToString(NativeCryptoHelper.DecryptPayloadText(14090));
                cb.ShowTextAligned(0, temp_str,
                 p.PdfDocument.PageSize.Left + 42, 220 - adjust, 0);
            }

            reportName = "";
            if (m.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(33060))) {
                reportName = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33060)];
            }
            // This is the second date, with the same empty rule, drawn at X = Left + 315. Text that
            // is no date is drawn as it stands.
            if (reportName.Length == 0) {
                cb.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(14116),
                    p.PdfDocument.PageSize.Left + 315, 220 - adjust, 0);
            } else {
                DateTime t;
                // DateTime.TryParse leaves t unused when it fails, so the conditional picks the
                // raw string. This prefix comes from key 35242, unlike the 35202 used for the
                // first date.
                string temp_str = NativeCryptoHelper.DecryptPayloadText(35242) + (DateTime.TryParse(reportName, out t) ? t.ToString(NativeCryptoHelper.DecryptPayloadText(14090)) : reportName);
                cb.ShowTextAligned(0, temp_str,
                 p.PdfDocument.PageSize.Left + 315, 220 - adjust, 0);
            }

            // These 10pt labels sit beside each grid row at 578, 430 and 278. In the left column
            // they are at Left + 172, or Left + 2 * 69 = Left + 138 for the bottom row. In the
            // right column they are at Left + 440, or Left + 410 for the bottom row.
            cb.SetFontAndSize(p.LoadBaseFont(), 10);
            cb.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(20482),
                p.PdfDocument.PageSize.Left + 172, 578 - adjust, 0);
            cb.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(20482),
                p.PdfDocument.PageSize.Left + 440, 578 - adjust, 0);

            cb.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(20498),
                p.PdfDocument.PageSize.Left + 172, 430 - adjust, 0);
            cb.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(20498),
                p.PdfDocument.PageSize.Left + 440, 430 - adjust, 0);

            cb.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(20516),
               p.PdfDocument.PageSize.Left + 2f * 69, 278 - adjust, 0);
            cb.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(33632),
                p.PdfDocument.PageSize.Left + 410, 278 - adjust, 0);

            // This ends the text block. Every draw call above relies on it having been opened once
            // at the top of the method.
            cb.EndText();
        }
    }
}
