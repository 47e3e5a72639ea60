/*
 * Writes report pages into an iTextSharp document held by a PdfCommon, in two styles. The
 * WritePDF_SH overloads use the document flow: they fetch a ReportData, then add a centred title,
 * a table built by ReportDataCommon.CreatePDFTable and an optional right-aligned closing
 * paragraph, either into a caller's chapter section or into a chapter they add themselves. The
 * three CQ322 cover writers start a page, add an empty chapter, and then draw every label, value
 * and underline at fixed coordinates on the writer's DirectContent between BeginText and EndText.
 * The covers share one wrapping pattern: text is cut into fixed-width rows, and running offsets
 * (spghpx, spghpx1, jpx) push the later blocks down when earlier ones need more rows.
 */
using DataBaseInterFace.Model;
using DataBaseInterFace.Work;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// Builds a section under the caller's chapter from the ReportData fetched for gc: a
        /// centred title, the table, an optional closing note, then a page break; it does not add
        /// chap to the document itself.
        /// </summary>
        public static void WritePDF_SH(XmData xm, Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // The as-cast yields null when GetReportData returns something other than a
            // ReportData, and each later use of data checks for that.
            ReportData data = ReportDataCommon.GetReportData(gc, report) as ReportData;
            pdfCommon.NewPage(1);
            Section s = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //生成标题
            iTextSharp.text.Font fSmallTitle = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            iTextSharp.text.Font fTabelHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font fTableContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            string title = report.ReportTitle.Title;
            // TitleEx is put in front of the configured title, so TitleEx "A" with title "B" gives
            // the heading "AB".
            if (data != null && data.DicData.ContainsKey("TitleEx"))
                title = data.DicData["TitleEx"] + report.ReportTitle.Title;
            iTextSharp.text.Paragraph pTitle = new iTextSharp.text.Paragraph(title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pTitle.Alignment = Element.ALIGN_CENTER;
            s.Add(pTitle);

            // A null result from GetReportData leaves out the table and the closing note.
            if (data != null)
                ReportDataCommon.CreatePDFTable(report, pdfCommon, data, s);

            // The closing text starts with a newline so a blank line separates it from the table,
            // and it uses the small-title font, right-aligned.
            if (data != null && data.DicData != null && data.DicData.ContainsKey("EndText"))
            {
                //生成结尾
                iTextSharp.text.Paragraph pEnd = new iTextSharp.text.Paragraph("\n" + data.DicData["EndText"], fSmallTitle);
                pEnd.Alignment = Element.ALIGN_RIGHT;
                s.Add(pEnd);
            }

            // Adds a page break to the section so that content following it begins on a new page.
            s.NewPage();
        }

        /// <summary>
        /// Same layout as the overload above, but the data comes from xm and the method creates its
        /// own chapter, fills it and adds it to the document.
        /// </summary>
        public static void WritePDF_SH(XmData xm, Report report, PdfCommon pdfCommon)
        {
            ReportData data = ReportDataCommon.GetReportData(xm, report) as ReportData;
            pdfCommon.NewPage(1);
            // Everything is added to chap before document.Add at the end of the method, which is
            // the point where the chapter's content is written out.
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            //生成标题
            iTextSharp.text.Font fSmallTitle = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            //生成子标题
            iTextSharp.text.Font fTabelHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            //生成内容
            iTextSharp.text.Font fTableContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            string title = report.ReportTitle.Title;
            if (data != null && data.DicData.ContainsKey("TitleEx"))
                title = data.DicData["TitleEx"] + report.ReportTitle.Title;
            iTextSharp.text.Paragraph pTitle = new iTextSharp.text.Paragraph(title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pTitle.Alignment = Element.ALIGN_CENTER;
            chap.Add(pTitle);

            if (data != null)
                ReportDataCommon.CreatePDFTable(report, pdfCommon, data, chap);

            if (data != null && data.DicData != null && data.DicData.ContainsKey("EndText"))
            {
                //生成结尾
                iTextSharp.text.Paragraph pEnd = new iTextSharp.text.Paragraph("\n" + data.DicData["EndText"], fSmallTitle);
                pEnd.Alignment = Element.ALIGN_RIGHT;
                chap.Add(pEnd);
            }
            pdfCommon.document.Add(chap);
            chap.NewPage();
        }

        /// <summary>
        /// Draws a cover page at absolute positions: the wrapped project name with underlines, the
        /// report title, the total price in digits and in the text returned by MoneyChange, the
        /// bidder and the preparer with wrapped values, a date line and small stamp hints.
        /// </summary>
        public static void WritetCover_CQ322(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            // The chapter is added empty; the visible cover is drawn afterwards straight onto the
            // current page through DirectContent, outside the document flow.
            pdfCommon.document.Add(chap);

            PdfContentByte CB = pdfCommon.pdfwriter.DirectContent;
            // BeginText opens a PDF text object; every SetFontAndSize and ShowTextAligned call
            // below must come before the EndText call at the end of the method.
            CB.BeginText();
            // 设置字体
            CB.SetFontAndSize(pdfCommon.SetBaseFont(), 18);
            string spg = xm.Xmxx.Mc;
            // spghpx collects 20 points for each name row after the first and lowers every later
            // element by that amount; spgwpx is the number of characters per row.
            int spghpx = 0, spgwpx = 25;//换行距离,每行字数

            // Ceiling division: 53 characters at 25 per row give 3 rows, 50 give exactly 2, and an
            // empty string gives 0, so the loop draws nothing.
            int spghc = (spg.Length % spgwpx == 0 ? spg.Length / spgwpx : spg.Length / spgwpx + 1);//分行数
            // The underline is twice as many underscores as characters per row, 50 here, and is
            // drawn under each row.
            string pgws = "".PadLeft(spgwpx * 2, '_');
            for (int i = 0; i < spghc; i++)
            {
                string c = "";
                if (i == spghc - 1)
                {
                    // The last row takes the remainder, or a full row when the length divides
                    // evenly: 53 characters leave 3 for row 2, and 50 leave 25 for row 1.
                    c = spg.Substring(i * spgwpx, (spg.Length % spgwpx == 0 ? spgwpx : spg.Length % spgwpx));
                    // Only the last row's underline gets the four-space indent and the fixed
                    // suffix, because pgws is changed only on that iteration.
                    pgws = "    " + pgws + "工程";
                }
                else
                {
                    c = spg.Substring(i * spgwpx, spgwpx);
                    // Only non-last rows add to spghpx, so 3 rows add 40 points and a single row
                    // adds none.
                    spghpx += 20;
                }
                // Rows are centred 18 points right of the page middle. They start at y 802 and
                // move 30 points down per row. PDF y grows upward, so each row sits 2 points above
                // the underline drawn at y 800 - i*30.
                CB.ShowTextAligned(Element.ALIGN_CENTER, c, pdfCommon.document.PageSize.Width / 2 + 18, 800 + 2 - (i * 30), 0);
                CB.ShowTextAligned(Element.ALIGN_CENTER, pgws, pdfCommon.document.PageSize.Width / 2 + 18, 800 - (i * 30), 0);
            }

            CB.SetFontAndSize(pdfCommon.SetBaseFont(), 21);
            CB.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title is placed from the top of the page and lowered by spghpx; with 3 name rows
            // it lands at Height - 165.
            CB.ShowTextAligned(Element.ALIGN_LEFT, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 - 50, pdfCommon.document.PageSize.Height - spghpx - 125, 0);
            CB.SetFontAndSize(pdfCommon.SetBaseFont(), 12);
            CB.ShowTextAligned(Element.ALIGN_LEFT, "招    标    人:", 85, pdfCommon.document.PageSize.Height - spghpx - 140, 0);
            // spg is reset and re-measured with 26 characters per row; an empty value gives spghc
            // 0, so the loop below draws nothing and spghpx1 stays 0.
            spg = "";
            spgwpx = 26;
            int spghpx1 = 0;
            spghc = (spg.Length % spgwpx == 0 ? spg.Length / spgwpx : spg.Length / spgwpx + 1);
            pgws = "".PadLeft(spgwpx * 2, '_');
            for (int i = 0; i < spghc; i++)
            {
                string c = "";
                if (i == spghc - 1)
                {
                    c = spg.Substring(i * spgwpx, (spg.Length % spgwpx == 0 ? spgwpx : spg.Length % spgwpx));
                }
                else
                {
                    c = spg.Substring(i * spgwpx, spgwpx);
                    spghpx1 += 20;
                }
                // Text is drawn 2 points above its 52-underscore line at x 180, and rows step 20
                // points down.
                CB.ShowTextAligned(Element.ALIGN_LEFT, c, 180, pdfCommon.document.PageSize.Height - spghpx - 138 - i * 20, 0);
                CB.ShowTextAligned(Element.ALIGN_LEFT, pgws, 180, pdfCommon.document.PageSize.Height - spghpx - 140 - i * 20, 0);
            }
            // The total price string is used twice: as typed, in the blank at x 180, and converted
            // to a decimal for MoneyChange.
            string g = xm.Ztbxx.DicData["Zzj"];
            CB.ShowTextAligned(Element.ALIGN_LEFT, "投标总价(小写): ____________________________________________________", 85, pdfCommon.document.PageSize.Height - spghpx - 180 - spghpx1, 0);
            // The y value is 178 against the label's 180, so the digits sit just above the label's
            // underscores.
            CB.ShowTextAligned(Element.ALIGN_LEFT, g, 180, pdfCommon.document.PageSize.Height - spghpx - 178 - spghpx1, 0);
            CB.ShowTextAligned(Element.ALIGN_LEFT, "        (大写): ____________________________________________________", 85, pdfCommon.document.PageSize.Height - spghpx - 200 - spghpx1, 0);
            // Convert.ToDecimal throws FormatException when the price is not numeric text, and
            // this stops the cover before EndText is reached.
            spg = WriteCommon.MoneyChange(Convert.ToDecimal(g));
            spgwpx = 26;
            spghc = (spg.Length % spgwpx == 0 ? spg.Length / spgwpx : spg.Length / spgwpx + 1);
            // 26 characters per row with 54 underscores, two more than twice the row width.
            pgws = "".PadLeft(spgwpx * 2, '_') + "__";
            for (int i = 0; i < spghc; i++)
            {
                string c = "";
                if (i == spghc - 1)
                {
                    c = spg.Substring(i * spgwpx, (spg.Length % spgwpx == 0 ? spgwpx : spg.Length % spgwpx));
                }
                else
                {
                    c = spg.Substring(i * spgwpx, spgwpx);
                }
                // Each row is drawn at the current spghpx1 offset, and then spghpx1 grows by 20.
                // Rows therefore stack 20 points apart going down, and every row, the last
                // included, lowers the rest of the page: a 30-character text makes 2 rows and
                // moves everything below down 40 points.
                CB.ShowTextAligned(Element.ALIGN_LEFT, c, 180, pdfCommon.document.PageSize.Height - spghpx - 198 - spghpx1, 0);
                CB.ShowTextAligned(Element.ALIGN_LEFT, pgws, 180, pdfCommon.document.PageSize.Height - spghpx - 200 - spghpx1, 0);
                spghpx1 += 20;
            }
            // The bidder line is placed 100 points below the amount line, plus whatever the
            // wrapped amount added to spghpx1.
            CB.ShowTextAligned(Element.ALIGN_LEFT, "投  标  人: ________________________________________________________", 85, pdfCommon.document.PageSize.Height - spghpx - 300 - spghpx1, 0);
            spg = xm.Ztbxx.DicData["Tbr"];
            spgwpx = 25;
            spghc = (spg.Length % spgwpx == 0 ? spg.Length / spgwpx : spg.Length / spgwpx + 1);
            pgws = "".PadLeft(spgwpx * 2, '_');
            for (int i = 0; i < spghc; i++)
            {
                string c = "";
                if (i == spghc - 1)
                {
                    c = spg.Substring(i * spgwpx, (spg.Length % spgwpx == 0 ? spgwpx : spg.Length % spgwpx));
                }
                else
                {
                    c = spg.Substring(i * spgwpx, spgwpx);
                }
                // The block is anchored at its bottom. (spghc - 1) * 20 lifts the first row, so
                // the last row always lands at -298, 2 points above the underline, and extra rows
                // grow upward. For example, 60 characters give rows at +40, +20 and 0.
                CB.ShowTextAligned(Element.ALIGN_LEFT, c, 180, pdfCommon.document.PageSize.Height - spghpx - 298 + (spghc - 1) * 20 - (i * 20) - spghpx1, 0);
            }
            // The two-part label takes two lines, 20 points apart, and the field underline is on
            // the second line.
            CB.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", 85, pdfCommon.document.PageSize.Height - spghpx - 370 - spghpx1, 0);
            CB.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ________________________________________________________", 85, pdfCommon.document.PageSize.Height - spghpx - 390 - spghpx1, 0);
            spg = "";
            spgwpx = 25;
            spghc = (spg.Length % spgwpx == 0 ? spg.Length / spgwpx : spg.Length / spgwpx + 1);
            pgws = "".PadLeft(spgwpx * 2, '_');
            for (int i = 0; i < spghc; i++)
            {
                string c = "";
                if (i == spghc - 1)
                {
                    c = spg.Substring(i * spgwpx, (spg.Length % spgwpx == 0 ? spgwpx : spg.Length % spgwpx));
                }
                else
                {
                    c = spg.Substring(i * spgwpx, spgwpx);
                }
                // Same bottom-anchored, upward-growing wrap as the bidder block, aligned to the
                // underline at -390.
                CB.ShowTextAligned(Element.ALIGN_LEFT, c, 180, pdfCommon.document.PageSize.Height - spghpx - 388 + (spghc - 1) * 20 - (i * 20) - spghpx1, 0);
            }
            CB.ShowTextAligned(Element.ALIGN_LEFT, "编  制  人: ________________________________________________________", 85, pdfCommon.document.PageSize.Height - spghpx - 480 - spghpx1, 0);
            spg = xm.Ztbxx.DicData["Bzr"];
            spgwpx = 25;
            spghc = (spg.Length % spgwpx == 0 ? spg.Length / spgwpx : spg.Length / spgwpx + 1);
            pgws = "".PadLeft(spgwpx * 2, '_');
            for (int i = 0; i < spghc; i++)
            {
                string c = "";
                if (i == spghc - 1)
                {
                    c = spg.Substring(i * spgwpx, (spg.Length % spgwpx == 0 ? spgwpx : spg.Length % spgwpx));
                }
                else
                {
                    c = spg.Substring(i * spgwpx, spgwpx);
                }
                CB.ShowTextAligned(Element.ALIGN_LEFT, c, 180, pdfCommon.document.PageSize.Height - spghpx - 478 + (spghc - 1) * 20 - (i * 20) - spghpx1, 0);
            }
            // BzTime is read with the indexer, so the key has to be present in DicData.
            string time = xm.Ztbxx.DicData["BzTime"];
            // "" and "0" both count as no date. Any other value is reformatted as year, month and
            // day when DateTime.TryParse accepts it under the current culture, and is otherwise
            // printed unchanged.
            if (time != "" && time != "0")
            {
                DateTime dt = new DateTime();
                if (DateTime.TryParse(time, out dt))
                    time = dt.ToString("yyyy年MM月dd日");
            }
            else
            {
                // With no date, a blank placeholder with spaces for hand-filling is printed.
                time = "  年  月  日";
            }
            string Btime = "时 间: " + time;
            // The date line is lowered only by spghpx1, not by spghpx, unlike the lines above it.
            CB.ShowTextAligned(Element.ALIGN_CENTER, Btime, pdfCommon.document.PageSize.Width / 2 + 18, pdfCommon.document.PageSize.Height - 530 - spghpx1, 0);
            // The stamp and signature hints are drawn in 10 points, 10 to 15 points below the
            // bidder, representative and preparer lines they belong to, and follow the same
            // offsets.
            CB.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            CB.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - spghpx - 315 - spghpx1, 0);
            CB.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - spghpx - 405 - spghpx1, 0);
            CB.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - spghpx - 490 - spghpx1, 0);
            CB.EndText();
        }

        /// <summary>
        /// Draws a second cover layout with fixed positions: the title, the control price and a
        /// contained fee in digits and in MoneyChange text, two columns of labelled fields with
        /// wrapped values, a date line and stamp hints.
        /// </summary>
        public static void WritetBDCover_CQ322(XmData xm, Report report, PdfCommon pdfCommon)
        {
            string zzj = string.Empty;
            string anquanf = string.Empty;
            string jsr = string.Empty;
            string shr = string.Empty;
            string sqr = string.Empty;
            string jzsy = string.Empty;
            string jzfhy = string.Empty;
            string zlr = string.Empty;
            string time = string.Empty;
            // The price and the preparer come from Ztbxx.DicData and the fee from Xmxx.DicData;
            // indexer lookups need each key to exist.
            zzj = xm.Ztbxx.DicData["Zzj"];
            anquanf = xm.Xmxx.DicData["Aqwmf"];
            zlr = xm.Ztbxx.DicData["Bzr"];
            time = xm.Ztbxx.DicData["BzTime"];
            if (time != "" && time != "0")
            {
                DateTime dt = new DateTime();
                if (DateTime.TryParse(time, out dt))
                    time = dt.ToString("yyyy年MM月dd日");
            }

            pdfCommon.NewPage(1);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            // As in the other covers, the chapter is added empty and the page content is drawn on
            // DirectContent.
            pdfCommon.document.Add(chap);

            PdfContentByte CB = pdfCommon.pdfwriter.DirectContent;
            CB.BeginText();

            CB.SetFontAndSize(pdfCommon.SetBaseFont(), 23);

            // jpx stays 0 in this method, so each "- jpx * 30" term leaves the base y unchanged.
            int jpx = 0;


            CB.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            CB.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 750 - (jpx * 30), 0);
            CB.SetFontAndSize(pdfCommon.SetBaseFont(), 16);


            CB.ShowTextAligned(Element.ALIGN_CENTER, "招标控制价(小写): ______________________________________", pdfCommon.document.PageSize.Width / 2 - 20, 680 - (jpx * 30), 0);
            // The value is centred 73 points right of its label's centre so that it falls on the
            // blank part of the underscores.
            CB.ShowTextAligned(Element.ALIGN_CENTER, zzj, pdfCommon.document.PageSize.Width / 2 + 53, 680 - (jpx * 30), 0);
            CB.ShowTextAligned(Element.ALIGN_CENTER, "          (大写): ______________________________________", pdfCommon.document.PageSize.Width / 2 - 20, 640 - (jpx * 30), 0);

            // An empty price becomes "0" before conversion, because Convert.ToDecimal throws on
            // empty text.
            String Z_HZ = WriteCommon.MoneyChange(Convert.ToDecimal((zzj == "") ? "0" : zzj));
            // The MoneyChange text is cut at 18 characters: a 25-character result prints 18 at y
            // 660 and the remaining 7 at y 640, on the underline.
            if (Z_HZ.Length <= 18)
            {
                CB.ShowTextAligned(Element.ALIGN_CENTER, Z_HZ, pdfCommon.document.PageSize.Width / 2 + 53, 640 - (jpx * 30), 0);
            }
            else
            {
                CB.ShowTextAligned(Element.ALIGN_CENTER, Z_HZ.Substring(0, 18), pdfCommon.document.PageSize.Width / 2 + 53, 660 - (jpx * 30), 0);
                CB.ShowTextAligned(Element.ALIGN_CENTER, Z_HZ.Substring(18), pdfCommon.document.PageSize.Width / 2 + 53, 640 - (jpx * 30), 0);
            }

            CB.ShowTextAligned(Element.ALIGN_CENTER, "其中：安全文明施工费用(小写): _______________________", pdfCommon.document.PageSize.Width / 2 - 7, 600 - (jpx * 30), 0);
            CB.ShowTextAligned(Element.ALIGN_CENTER, anquanf, pdfCommon.document.PageSize.Width / 2 + 112, 600 - (jpx * 30), 0);
            CB.ShowTextAligned(Element.ALIGN_CENTER, "                      (大写): _______________________", pdfCommon.document.PageSize.Width / 2 - 7, 560 - (jpx * 30), 0);
            // Same empty-to-"0" guard for the fee.
            String HZ = WriteCommon.MoneyChange(Convert.ToDecimal((anquanf == "") ? "0" : anquanf));
            // The fee line is shorter, so it breaks at 11 characters: the first 11 at y 580 and
            // the rest at 560.
            if (HZ.Length <= 11)
            {
                CB.ShowTextAligned(Element.ALIGN_CENTER, HZ, pdfCommon.document.PageSize.Width / 2 + 112, 560 - (jpx * 30), 0);
            }
            else
            {
                CB.ShowTextAligned(Element.ALIGN_CENTER, HZ.Substring(0, 11), pdfCommon.document.PageSize.Width / 2 + 112, 580 - (jpx * 30), 0);
                CB.ShowTextAligned(Element.ALIGN_CENTER, HZ.Substring(11), pdfCommon.document.PageSize.Width / 2 + 112, 560 - (jpx * 30), 0);
            }


            CB.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // Left column fields start at Left + 50, or Left + 29 for the two-line labels, and
            // right column fields at Left + 300 or Left + 320; values go about 75 to 95 points
            // right of where their labels begin.
            CB.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 50, 490 - (jpx * 30), 0);
            int wpx = 10;
            int hc = (jsr.Length % wpx == 0 ? jsr.Length / wpx : jsr.Length / wpx + 1);
            string ws = "".PadLeft(wpx * 2, '_');
            for (int i = 0; i < hc; i++)
            {
                string c = "";
                if (i == hc - 1)
                {
                    c = jsr.Substring(i * wpx, (jsr.Length % wpx == 0 ? wpx : jsr.Length % wpx));
                }
                else
                {
                    c = jsr.Substring(i * wpx, wpx);
                }
                // Ten characters per row, anchored at the bottom: a 25-character value gives 3
                // rows at y 532, 512 and 492, so longer text grows upward from the underline.
                CB.ShowTextAligned(Element.ALIGN_LEFT, c, pdfCommon.document.PageSize.Left + 128, 492 + ((hc - 1) * 20 - i * 20) - (jpx * 30), 0);
            }
            CB.ShowTextAligned(Element.ALIGN_LEFT, "工程造价", pdfCommon.document.PageSize.Left + 300, 510 - (jpx * 30), 0);
            CB.ShowTextAligned(Element.ALIGN_LEFT, "咨 询 人: ____________________", pdfCommon.document.PageSize.Left + 300, 490 - (jpx * 30), 0);
            wpx = 10;
            hc = (shr.Length % wpx == 0 ? shr.Length / wpx : shr.Length / wpx + 1);
            ws = "".PadLeft(wpx * 2, '_');
            for (int i = 0; i < hc; i++)
            {
                string c = "";
                if (i == hc - 1)
                {
                    c = shr.Substring(i * wpx, (shr.Length % wpx == 0 ? wpx : shr.Length % wpx));
                }
                else
                {
                    c = shr.Substring(i * wpx, wpx);
                }
                CB.ShowTextAligned(Element.ALIGN_LEFT, c, pdfCommon.document.PageSize.Left + 390, 492 + ((hc - 1) * 20 - i * 20) - (jpx * 30), 0);
            }

            CB.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 29, 390 - (jpx * 30), 0);
            CB.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29, 370 - (jpx * 30), 0);
            wpx = 10;
            hc = (sqr.Length % wpx == 0 ? sqr.Length / wpx : sqr.Length / wpx + 1);
            ws = "".PadLeft(wpx * 2, '_');
            for (int i = 0; i < hc; i++)
            {
                string c = "";
                if (i == hc - 1)
                {
                    c = sqr.Substring(i * wpx, (sqr.Length % wpx == 0 ? wpx : sqr.Length % wpx));
                }
                else
                {
                    c = sqr.Substring(i * wpx, wpx);
                }
                CB.ShowTextAligned(Element.ALIGN_LEFT, c, pdfCommon.document.PageSize.Left + 124, 372 + ((hc - 1) * 20 - i * 20) - (jpx * 30), 0);
            }

            CB.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 390 - (jpx * 30), 0);
            CB.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300, 370 - (jpx * 30), 0);
            wpx = 10;
            hc = (jzsy.Length % wpx == 0 ? jzsy.Length / wpx : jzsy.Length / wpx + 1);
            ws = "".PadLeft(wpx * 2, '_');
            for (int i = 0; i < hc; i++)
            {
                string c = "";
                if (i == hc - 1)
                {
                    c = jzsy.Substring(i * wpx, (jzsy.Length % wpx == 0 ? wpx : jzsy.Length % wpx));
                }
                else
                {
                    c = jzsy.Substring(i * wpx, wpx);
                }
                CB.ShowTextAligned(Element.ALIGN_LEFT, c, pdfCommon.document.PageSize.Left + 390, 372 + ((hc - 1) * 20 - i * 20) - (jpx * 30), 0);
            }

            CB.ShowTextAligned(Element.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50, 250 - (jpx * 30), 0);
            wpx = 10;
            hc = (zlr.Length % wpx == 0 ? zlr.Length / wpx : zlr.Length / wpx + 1);
            ws = "".PadLeft(wpx * 2, '_');
            for (int i = 0; i < hc; i++)
            {
                string c = "";
                if (i == hc - 1)
                {
                    c = zlr.Substring(i * wpx, (zlr.Length % wpx == 0 ? wpx : zlr.Length % wpx));
                }
                else
                {
                    c = zlr.Substring(i * wpx, wpx);
                }
                CB.ShowTextAligned(Element.ALIGN_LEFT, c, pdfCommon.document.PageSize.Left + 125, 252 + ((hc - 1) * 20 - i * 20) - (jpx * 30), 0);
            }

            CB.ShowTextAligned(Element.ALIGN_LEFT, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 320, 250 - (jpx * 30), 0);
            wpx = 10;
            hc = (jzfhy.Length % wpx == 0 ? jzfhy.Length / wpx : jzfhy.Length / wpx + 1);
            ws = "".PadLeft(wpx * 2, '_');
            for (int i = 0; i < hc; i++)
            {
                string c = "";
                if (i == hc - 1)
                {
                    c = jzfhy.Substring(i * wpx, (jzfhy.Length % wpx == 0 ? wpx : jzfhy.Length % wpx));
                }
                else
                {
                    c = jzfhy.Substring(i * wpx, wpx);
                }
                CB.ShowTextAligned(Element.ALIGN_LEFT, c, pdfCommon.document.PageSize.Left + 395, 252 + ((hc - 1) * 20 - i * 20) - (jpx * 30), 0);
            }
            // "" or "0" prints the blank date placeholder. Otherwise the value is reformatted when
            // it parses and printed as it is when it does not.
            if ((time == "" || time == "0"))
                CB.ShowTextAligned(Element.ALIGN_CENTER, "时 间：  年  月  日", pdfCommon.document.PageSize.Width / 2 + 18, 200 - (jpx * 30), 0);
            else
            {
                DateTime dt = new DateTime();
                if (DateTime.TryParse(time, out dt))
                    time = dt.ToString("yyyy年MM月dd日");
                string Btime = "时 间：" + time;
                CB.ShowTextAligned(Element.ALIGN_CENTER, Btime, pdfCommon.document.PageSize.Width / 2 + 18, 200 - (jpx * 30), 0);
            }

            // The 10-point hints go 10 points below each left and right field line, at x 172 and
            // 440 for the upper pairs.
            CB.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            CB.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 480 - (jpx * 30), 0);
            CB.ShowTextAligned(Element.ALIGN_LEFT, "(单位资质专用章)", pdfCommon.document.PageSize.Left + 440, 480 - (jpx * 30), 0);
            CB.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172, 360 - (jpx * 30), 0);
            CB.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440, 360 - (jpx * 30), 0);
            CB.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Left + 138, 240 - (jpx * 30), 0);
            CB.ShowTextAligned(Element.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 240 - (jpx * 30), 0);
            CB.EndText();
        }

        /// <summary>
        /// Draws a third cover: the project name wrapped at 24 characters with underlines and a
        /// fixed suffix, then the title, two columns of labelled fields, a date line and stamp
        /// hints, all lowered by jpx as the name takes more rows.
        /// </summary>
        public static void WritetZBCover_CQ322(XmData xm, Report report, PdfCommon pdfCommon)
        {
            string mc = string.Empty;
            string zbr = string.Empty;
            string zx = string.Empty;
            string shr = string.Empty;
            string hcr = string.Empty;
            string zlr = string.Empty;
            string time = string.Empty;
            string sh = string.Empty;
            // The name is read from Xmxx.DicData["Mc"], not from the Xmxx.Mc property that
            // WritetCover_CQ322 uses.
            mc = xm.Xmxx.DicData["Mc"];
            zlr = xm.Ztbxx.DicData["Bzr"];
            time = xm.Ztbxx.DicData["BzTime"];
            // On a missing key TryGetValue leaves sh null. The next line turns that into an empty
            // string, so sh.Length is safe and the wrap loop draws nothing.
            xm.Ztbxx.DicData.TryGetValue("Shr", out sh);
            sh = sh ?? string.Empty;
            pdfCommon.NewPage(1);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);            
            pdfCommon.document.Add(chap);

            PdfContentByte CB = pdfCommon.pdfwriter.DirectContent;
            CB.BeginText();


            CB.SetFontAndSize(pdfCommon.SetBaseFont(), 18);

            // jpx grows by 30 for each name row after the first, and every y below subtracts it.
            int wpx = 24;
            int jpx = 0;
            // A 50-character name gives 3 rows (24, 24, 2), jpx 60, and the title at y 630.
            int hc = (mc.Length % wpx == 0 ? mc.Length / wpx : mc.Length / wpx + 1);
            string ws = "".PadLeft(wpx * 2, '_');
            for (int i = 0; i < hc; i++)
            {
                string c = "";
                if (i == hc - 1)
                {
                    c = mc.Substring(i * wpx, (mc.Length % wpx == 0 ? wpx : mc.Length % wpx));
                    // The last row's underline gets the indent and suffix, as in the first cover.
                    ws = "    " + ws + "工程";
                }
                else
                {
                    c = mc.Substring(i * wpx, wpx);
                    jpx += 30;
                }
                // Name rows start at y 762 and step 30 down; each row sits 2 points above its
                // underline at 760 - i*30.
                CB.ShowTextAligned(Element.ALIGN_CENTER, c, pdfCommon.document.PageSize.Width / 2 + 18, 762 - (i * 30), 0);
                CB.ShowTextAligned(Element.ALIGN_CENTER, ws, pdfCommon.document.PageSize.Width / 2 + 18, 760 - (i * 30), 0);
            }

            CB.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            CB.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 690 - (jpx), 0);
            CB.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // The field grid uses the same fixed positions as the previous cover, each lowered by
            // jpx.
            CB.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 50, 490 - (jpx), 0);
            wpx = 10;
            hc = (zbr.Length % wpx == 0 ? zbr.Length / wpx : zbr.Length / wpx + 1);
            ws = "".PadLeft(wpx * 2, '_');
            for (int i = 0; i < hc; i++)
            {
                string c = "";
                if (i == hc - 1)
                {
                    c = zbr.Substring(i * wpx, (zbr.Length % wpx == 0 ? wpx : zbr.Length % wpx));
                }
                else
                {
                    c = zbr.Substring(i * wpx, wpx);
                }
                // Bottom-anchored 10-character rows, as in the previous cover, with the whole
                // block lowered by jpx.
                CB.ShowTextAligned(Element.ALIGN_LEFT, c, pdfCommon.document.PageSize.Left + 128, 492 + ((hc - 1) * 20 - i * 20) - (jpx), 0);
            }
            CB.ShowTextAligned(Element.ALIGN_LEFT, "工程造价", pdfCommon.document.PageSize.Left + 300, 510 - (jpx), 0);
            CB.ShowTextAligned(Element.ALIGN_LEFT, "咨 询 人: ____________________", pdfCommon.document.PageSize.Left + 300, 490 - (jpx), 0);
            wpx = 10;
            hc = (zx.Length % wpx == 0 ? zx.Length / wpx : zx.Length / wpx + 1);
            ws = "".PadLeft(wpx * 2, '_');
            for (int i = 0; i < hc; i++)
            {
                string c = "";
                if (i == hc - 1)
                {
                    c = zx.Substring(i * wpx, (zx.Length % wpx == 0 ? wpx : zx.Length % wpx));
                }
                else
                {
                    c = zx.Substring(i * wpx, wpx);
                }
                CB.ShowTextAligned(Element.ALIGN_LEFT, c, pdfCommon.document.PageSize.Left + 390, 492 + ((hc - 1) * 20 - i * 20) - (jpx), 0);
            }

            CB.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 29, 390 - (jpx), 0);
            CB.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29, 370 - (jpx), 0);
            wpx = 10;
            hc = (shr.Length % wpx == 0 ? shr.Length / wpx : shr.Length / wpx + 1);
            ws = "".PadLeft(wpx * 2, '_');
            for (int i = 0; i < hc; i++)
            {
                string c = "";
                if (i == hc - 1)
                {
                    c = shr.Substring(i * wpx, (shr.Length % wpx == 0 ? wpx : shr.Length % wpx));
                }
                else
                {
                    c = shr.Substring(i * wpx, wpx);
                }
                CB.ShowTextAligned(Element.ALIGN_LEFT, c, pdfCommon.document.PageSize.Left + 124, 372 + ((hc - 1) * 20 - i * 20) - (jpx), 0);
            }

            CB.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 390 - (jpx), 0);
            CB.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300, 370 - (jpx), 0);
            wpx = 10;
            hc = (hcr.Length % wpx == 0 ? hcr.Length / wpx : hcr.Length / wpx + 1);
            ws = "".PadLeft(wpx * 2, '_');
            for (int i = 0; i < hc; i++)
            {
                string c = "";
                if (i == hc - 1)
                {
                    c = hcr.Substring(i * wpx, (hcr.Length % wpx == 0 ? wpx : hcr.Length % wpx));
                }
                else
                {
                    c = hcr.Substring(i * wpx, wpx);
                }
                CB.ShowTextAligned(Element.ALIGN_LEFT, c, pdfCommon.document.PageSize.Left + 390, 372 + ((hc - 1) * 20 - i * 20) - (jpx), 0);
            }
            CB.ShowTextAligned(Element.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50, 250 - (jpx), 0);
            wpx = 10;
            hc = (zlr.Length % wpx == 0 ? zlr.Length / wpx : zlr.Length / wpx + 1);
            ws = "".PadLeft(wpx * 2, '_');
            for (int i = 0; i < hc; i++)
            {
                string c = "";
                if (i == hc - 1)
                {
                    c = zlr.Substring(i * wpx, (zlr.Length % wpx == 0 ? wpx : zlr.Length % wpx));
                }
                else
                {
                    c = zlr.Substring(i * wpx, wpx);
                }
                CB.ShowTextAligned(Element.ALIGN_LEFT, c, pdfCommon.document.PageSize.Left + 125, 252 + ((hc - 1) * 20 - i * 20) - (jpx), 0);
            }

            CB.ShowTextAligned(Element.ALIGN_LEFT, "审 核 人: ____________________", pdfCommon.document.PageSize.Left + 320, 250 - (jpx), 0);
            wpx = 10;
            hc = (sh.Length % wpx == 0 ? sh.Length / wpx : sh.Length / wpx + 1);
            ws = "".PadLeft(wpx * 2, '_');
            for (int i = 0; i < hc; i++)
            {
                string c = "";
                if (i == hc - 1)
                {
                    c = sh.Substring(i * wpx, (sh.Length % wpx == 0 ? wpx : sh.Length % wpx));
                }
                else
                {
                    c = sh.Substring(i * wpx, wpx);
                }
                // The checker field uses the same upward-growing wrap, at x Left + 395.
                CB.ShowTextAligned(Element.ALIGN_LEFT, c, pdfCommon.document.PageSize.Left + 395, 252 + ((hc - 1) * 20 - i * 20) - (jpx), 0);
            }
            // Same date rule as before: "" or "0" prints the placeholder, and other values are
            // reformatted when they parse.
            if ((time == "" || time == "0"))
                CB.ShowTextAligned(Element.ALIGN_CENTER, "时 间：  年  月  日", pdfCommon.document.PageSize.Width / 2 + 18, 200 - (jpx), 0);

            else
            {
                DateTime dt = new DateTime();
                if (DateTime.TryParse(time, out dt))
                    time = dt.ToString("yyyy年MM月dd日");
                string Btime = "时 间：" + time;
                CB.ShowTextAligned(Element.ALIGN_CENTER, Btime, pdfCommon.document.PageSize.Width / 2 + 18, 200 - (jpx), 0);
            }

            // The hints are at the same offsets as in the previous cover, lowered by jpx.
            CB.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            CB.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 480 - (jpx), 0);
            CB.ShowTextAligned(Element.ALIGN_LEFT, "(单位资质专用章)", pdfCommon.document.PageSize.Left + 440, 480 - (jpx), 0);
            CB.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172, 360 - (jpx), 0);
            CB.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440, 360 - (jpx), 0);
            CB.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Left + 138, 240 - (jpx), 0);
            CB.ShowTextAligned(Element.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 240 - (jpx), 0);
            CB.EndText();
        }
    }
}
