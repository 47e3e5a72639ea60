/*
 * Builds three report pages with iTextSharp. Two cover-style pages draw every string at fixed
 * coordinates through the writer's direct content, between one BeginText/EndText pair. The third
 * page is a flowing table section that sums row amounts. Each method first calls
 * AddBlankPageGongCheng and then adds a chapter or section to the document before it writes its
 * own content. The cover methods break long strings into fixed-size chunks and stack them as rows.
 * When the xmdata.Xmxx.Mc string needs extra rows, the offset num2 grows and shifts every later
 * element down the page by the same amount.
 */
namespace PdfReports2
{
    using System;
    using DataBaseInterFace.Model;
    using Alvorio.CreatePdf;
    using ReportData = DataBaseInterFace.Model.Dwgc;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PdfWriting;
    using ReportModels;

    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Draws the summary cover page. From top to bottom it holds the wrapped xmdata.Xmxx.Mc
        /// text with underlines, the title, the "zzj" amount in both written forms, four party
        /// blocks wrapped at 10 characters, two time rows, and small signature captions. Every y
        /// value is a fixed baseline minus num2, so one long first block moves everything below it
        /// down together.
        /// </summary>
        public static void WriteSummaryPage2(XmData xmdata, ReportEntry reportPara, PdfReportWriter writecommon)
        {
            writecommon.AddBlankPageGongCheng(1);
            // The chapter is added to the document before any direct-content drawing, so the
            // absolute-positioned text lands on the page that the chapter opens.
            Chapter chapter = writecommon.CreateChapter(reportPara.ReportChapter, true);
            writecommon.PdfDocument.Add(chapter);

            // DirectContent writes straight to the current page at absolute coordinates. y is
            // measured up from the bottom edge, so a smaller y sits lower on the page.
            PdfContentByte cb = writecommon.Writer.DirectContent;
            // Every ShowTextAligned call below must fall between this BeginText and the EndText at
            // the end of the method. SetFontAndSize must run before the first text is shown.
            cb.BeginText();
            cb.SetFontAndSize(writecommon.LoadBaseFont(), 18);

            string str = xmdata.Xmxx.Mc;
            // num1 is the chunk length in characters, and num2 is the downward shift added by
            // extra rows. For example, a 53-character string gives num3 = 3 rows of 25, 25 and 3
            // characters, and num2 ends at 40.
            int num1 = 25;
            int num2 = 0;
            // This is ceiling division. 50 characters give 2 rows, 51 give 3, and an empty string
            // gives 0 rows, so nothing is drawn, not even the underline.
            int num3 = str.Length % num1 == 0 ? str.Length / num1 : (str.Length / num1) + 1;
            // The underline is 50 underscores, twice the chunk length. The same string is reused
            // on every row and changes only on the last one.
            string strTemp = "".PadLeft(num1 * 2, '_');

            for (int i = 0; i < num3; i++)
            {
                string strT = "";
                if (i == num3 - 1)
                {
                    // The last chunk takes the remainder, or a full 25 characters when the length
                    // divides evenly. This keeps Substring inside the string.
                    strT = str.Substring(i * num1, ((str.Length % num1) != 0 ? (str.Length % num1) : num1));
                    // Only the final row's underline is wrapped in full-width brackets. The rows
                    // above it get the plain underscores.
                    strTemp = "（" + strTemp + "）";
                }
                else
                {
                    strT = str.Substring(i * num1, num1);
                    // Each non-final row adds 20 to num2, although the rows themselves are spaced
                    // 30 apart. With 3 rows, num2 = 40 and the title moves from 680 down to 640.
                    num2 = num2 + 20;
                }

                // Each row is centred 18 points right of the page middle, starting at y 762 and
                // stepping down 30 per row.
                cb.ShowTextAligned(
                                Element.ALIGN_CENTER,
                                strT,
                                writecommon.PdfDocument.PageSize.Width / 2 + 18,
                                762 - (i * 30),
                                0); // 项目名称
                // The underline is drawn 2 points below its text row, at the same centre, so the
                // two overlap like a ruled line.
                cb.ShowTextAligned(
                        Element.ALIGN_CENTER,
                        strTemp,
                        writecommon.PdfDocument.PageSize.Width / 2 + 18,
                        760 - (i * 30),
                        0); // 横线

            }
            // The title is set in 26-point type and placed at 680 minus num2, below the wrapped
            // block.
            cb.SetFontAndSize(writecommon.LoadBaseFont(), 26);
            cb.ShowTextAligned(
                                Element.ALIGN_CENTER,
                                reportPara.ReportTitle.Title,
                                writecommon.PdfDocument.PageSize.Width / 2 + 18,
                                680 - (num2), 0);//封面大标题

            cb.SetFontAndSize(writecommon.LoadBaseFont(), 16);

            // 工程总造价
            str = xmdata.Ztbxx.DicData["zzj"];
            // The label and the value share one baseline. The label is centred 7 points left of
            // the page middle, and the value is centred 18 points right of it.
            cb.ShowTextAligned(
                                Element.ALIGN_CENTER,
                                "小写(￥)：",
                                writecommon.PdfDocument.PageSize.Width / 2 - 7,
                                660 - (num2), 0);
            cb.ShowTextAligned(
                                Element.ALIGN_CENTER,
                                str,
                                writecommon.PdfDocument.PageSize.Width / 2 + 18,
                                660 - (num2), 0);
            cb.ShowTextAligned(
                                Element.ALIGN_CENTER,
                                "大写(￥)：",
                                writecommon.PdfDocument.PageSize.Width / 2 - 7,
                                630 - (num2), 0);
            // Convert.ToDecimal throws on an empty or non-numeric "zzj" string, and that ends the
            // page. The result of MoneyChange is placed right of the second label.
            string strGCZJDZ = WriteCommon.MoneyChange(Convert.ToDecimal(str));
            // Up to 15 characters fit on one row at 630 minus num2. A 20-character result would
            // instead print characters 0–14 at 630 and 15–19 at 607, with a dash row at 605
            // beneath the continuation.
            if (strGCZJDZ.Length <= 15)
            {
                cb.ShowTextAligned(
                                    Element.ALIGN_CENTER,
                                    strGCZJDZ,
                                    writecommon.PdfDocument.PageSize.Width / 2 + 43,
                                    630 - (num2), 0);
            }
            else
            {
                cb.ShowTextAligned(
                                    Element.ALIGN_CENTER,
                                    strGCZJDZ.Substring(0, 15),
                                    writecommon.PdfDocument.PageSize.Width / 2 + 43,
                                    630 - (num2), 0);
                cb.ShowTextAligned(
                                    Element.ALIGN_CENTER,
                                    strGCZJDZ.Substring(15),
                                    writecommon.PdfDocument.PageSize.Width / 2 + 43,
                                    607 - (num2), 0);
                cb.ShowTextAligned(
                                    Element.ALIGN_CENTER,
                                    "—————",
                                    writecommon.PdfDocument.PageSize.Width / 2 + 43,
                                    605 - (num2), 0);
            }


            // The font is set to 16 again before the party blocks. The left labels start 50 points
            // in from the page's left edge.
            cb.SetFontAndSize(writecommon.LoadBaseFont(), 16);
            str = xmdata.Ztbxx.DicData["jsdw"];
            // 建设单位
            cb.ShowTextAligned(
                                Element.ALIGN_LEFT,
                                "建设单位(盖章)：",
                                writecommon.PdfDocument.PageSize.Left + 50,
                                405 - (num2), 0);
            // Party strings wrap at 10 characters. From here on, num1 and num3 are reused for each
            // block in turn.
            num1 = 10;
            num3 = str.Length % num1 == 0 ? str.Length / num1 : (str.Length / num1) + 1;
            for (int i = 0; i < num3; i++)
            {
                string strT = "";
                if (i == num3 - 1)
                {
                    strT = str.Substring(i * num1, ((str.Length % num1) != 0 ? (str.Length % num1) : num1));
                }
                else
                {
                    strT = str.Substring(i * num1, num1);
                }

                // The y formula stacks rows upward so that the last chunk always sits at 407 minus
                // num2, level with the label. For example, 23 characters give num3 = 3 rows at
                // 447, 427 and 407 before the shift.
                cb.ShowTextAligned(
                                Element.ALIGN_LEFT,
                                strT,
                                writecommon.PdfDocument.PageSize.Left + 128,
                                407 + ((num3 - 1) * 20) - (i * 20) - (num2),
                                0);

            }



            // 施工单位
            str = xmdata.Ztbxx.DicData["ssdw"];
            // The right-hand block mirrors the left one. The label is at x 300, and the chunks
            // start at x 390 with the same upward stacking.
            cb.ShowTextAligned(
                                Element.ALIGN_LEFT,
                                "施工单位(盖章)：",
                                writecommon.PdfDocument.PageSize.Left + 300,
                                405 - (num2), 0);

            num1 = 10;
            num3 = str.Length % num1 == 0 ? str.Length / num1 : (str.Length / num1) + 1;
            for (int i = 0; i < num3; i++)
            {
                string strT = "";
                if (i == num3 - 1)
                {
                    strT = str.Substring(i * num1, ((str.Length % num1) != 0 ? (str.Length % num1) : num1));
                }
                else
                {
                    strT = str.Substring(i * num1, num1);
                }

                cb.ShowTextAligned(
                                Element.ALIGN_LEFT,
                                strT,
                                writecommon.PdfDocument.PageSize.Left + 390,
                                407 + ((num3 - 1) * 20) - (i * 20) - (num2),
                                0);
            }



            // This block is the left half of the middle row. Its two label lines sit at 305 and
            // 285, and its value chunks stack upward from 287 at x 124.
            str = xmdata.Ztbxx.DicData["ssdw"];
            cb.ShowTextAligned(
                                Element.ALIGN_LEFT,
                                "编 制 人：",
                                writecommon.PdfDocument.PageSize.Left + 29,
                                305 - (num2), 0);
            cb.ShowTextAligned(
                                Element.ALIGN_LEFT,
                                "（签字盖执业印章）：",
                                writecommon.PdfDocument.PageSize.Left + 29,
                                285 - (num2), 0);

            num1 = 10;
            num3 = str.Length % num1 == 0 ? str.Length / num1 : (str.Length / num1) + 1;

            for (int i = 0; i < num3; i++)
            {
                string strT = "";
                if (i == num3 - 1)
                {
                    strT = str.Substring(i * num1, ((str.Length % num1) != 0 ? (str.Length % num1) : num1));
                }
                else
                {
                    strT = str.Substring(i * num1, num1);
                }

                // As in the blocks above, the value's last chunk shares a baseline 2 points above
                // the second label line. Earlier chunks rise in 20-point steps.
                cb.ShowTextAligned(
                                Element.ALIGN_LEFT,
                                strT,
                                writecommon.PdfDocument.PageSize.Left + 124,
                                287 + ((num3 - 1) * 20) - (i * 20) - (num2),
                                0);

            }
            // The "zjy" value fills the right half of the middle row. Its labels are at x 300, and
            // its chunks are at x 390 on the same baselines as the left half.
            str = xmdata.Ztbxx.DicData["zjy"];
            // 复核人
            cb.ShowTextAligned(
                                Element.ALIGN_LEFT,
                                "编 制 人：",
                                writecommon.PdfDocument.PageSize.Left + 300,
                                305 - (num2), 0);
            cb.ShowTextAligned(
                                Element.ALIGN_LEFT,
                                "（签字盖执业印章）：",
                                writecommon.PdfDocument.PageSize.Left + 300,
                                285 - (num2), 0);

            num1 = 10;
            num3 = str.Length % num1 == 0 ? str.Length / num1 : (str.Length / num1) + 1;

            for (int i = 0; i < num3; i++)
            {
                string strT = "";
                if (i == num3 - 1)
                {
                    strT = str.Substring(i * num1, ((str.Length % num1) != 0 ? (str.Length % num1) : num1));
                }
                else
                {
                    strT = str.Substring(i * num1, num1);
                }

                cb.ShowTextAligned(
                                Element.ALIGN_LEFT,
                                strT,
                                writecommon.PdfDocument.PageSize.Left + 390,
                                287 + ((num3 - 1) * 20) - (i * 20) - (num2),
                                0);
            }




            // This is the lower pair of blocks. The "hz" value is at the left, under a label at y
            // 165, and its chunks stack upward from 167 at x 125.
            str = xmdata.Ztbxx.DicData["hz"];
            cb.ShowTextAligned(
                                Element.ALIGN_LEFT,
                                "法定代表人：",
                                writecommon.PdfDocument.PageSize.Left + 50,
                                165 - (num2), 0);

            num1 = 10;
            num3 = str.Length % num1 == 0 ? str.Length / num1 : (str.Length / num1) + 1;
            for (int i = 0; i < num3; i++)
            {
                string strT = "";
                if (i == num3 - 1)
                {
                    strT = str.Substring(i * num1, ((str.Length % num1) != 0 ? (str.Length % num1) : num1));
                }
                else
                {
                    strT = str.Substring(i * num1, num1);
                }

                cb.ShowTextAligned(
                                Element.ALIGN_LEFT,
                                strT,
                                writecommon.PdfDocument.PageSize.Left + 125,
                                167 + ((num3 - 1) * 20) - (i * 20) - (num2),
                                0);
            }



            // The "gczjr" value is at the right of the lower row. It uses a longer label at x 320,
            // and its chunks start at x 395.
            str = xmdata.Ztbxx.DicData["gczjr"];
            cb.ShowTextAligned(
                                Element.ALIGN_LEFT,
                                "工程造价咨询机构(盖章)：",
                                writecommon.PdfDocument.PageSize.Left + 320,
                                165 - (num2), 0);

            num1 = 10;
            num3 = str.Length % num1 == 0 ? str.Length / num1 : (str.Length / num1) + 1;
            for (int i = 0; i < num3; i++)
            {
                string strT = "";
                if (i == num3 - 1)
                {
                    strT = str.Substring(i * num1, ((str.Length % num1) != 0 ? (str.Length % num1) : num1));
                }
                else
                {
                    strT = str.Substring(i * num1, num1);
                }

                cb.ShowTextAligned(
                                Element.ALIGN_LEFT,
                                strT,
                                writecommon.PdfDocument.PageSize.Left + 395,
                                167 + ((num3 - 1) * 20) - (i * 20) - (num2),
                                0);
            }


            // nTemp is subtracted from the y of the time row. At 0 it leaves that row at 115 minus
            // num2.
            int nTemp = 0;
            cb.ShowTextAligned(
                                Element.ALIGN_LEFT,
                                "编制时间：",
                                writecommon.PdfDocument.PageSize.Left + 42,
                                115 - (num2) - nTemp, 0);

            str = xmdata.Ztbxx.DicData["zzsj"];
            // An empty "zzsj" skips parsing and prints nothing. A non-empty value is parsed with
            // Convert.ToDateTime, which throws if it isn't a date, and is then shown as the year
            // and month without a leading zero.
            if (str != "")
            {
                DateTime date = Convert.ToDateTime(str);
                str = date.ToString("yyyy年M月");
            }
            cb.ShowTextAligned(
                                Element.ALIGN_LEFT,
                                str,
                                writecommon.PdfDocument.PageSize.Left + 142,
                                115 - (num2) - nTemp, 0);

            cb.ShowTextAligned(
                                Element.ALIGN_LEFT,
                                "复核时间：",
                                writecommon.PdfDocument.PageSize.Left + 315,
                                115 - (num2) - nTemp, 0);

            // 复核时间
            str = xmdata.Ztbxx.DicData["fhsj"];
            // "fhsj" follows the same rule as above. It is printed at x 415 on the same row, right
            // of its label.
            if (str != "")
            {
                str = Convert.ToDateTime(str).ToString("yyyy年M月");
            }
            cb.ShowTextAligned(
                                Element.ALIGN_LEFT,
                                str,
                                writecommon.PdfDocument.PageSize.Left + 415,
                                115 - (num2) - nTemp, 0);



            // Small 10-point captions mark where signatures and seals go. Each pair sits about 10
            // points below its block's label row: at 395, 275 and 155, minus num2.
            cb.SetFontAndSize(writecommon.LoadBaseFont(), 10);
            cb.ShowTextAligned(
                                Element.ALIGN_LEFT,
                                "签字盖章处",
                                writecommon.PdfDocument.PageSize.Left + 172,
                                395 - (num2), 0);
            cb.ShowTextAligned(
                                Element.ALIGN_LEFT,
                                "签字盖章处",
                                writecommon.PdfDocument.PageSize.Left + 440,
                                395 - (num2), 0);
            cb.ShowTextAligned(
                    Element.ALIGN_LEFT,
                    "（签字盖执业印章处）",
                    writecommon.PdfDocument.PageSize.Left + 172,
                    275 - (num2), 0);
            cb.ShowTextAligned(
                    Element.ALIGN_LEFT,
                    "（签字盖执业印章处）",
                    writecommon.PdfDocument.PageSize.Left + 440,
                    275 - (num2), 0);

            cb.ShowTextAligned(
                    Element.ALIGN_LEFT,
                    "（签字盖章处）",
                    writecommon.PdfDocument.PageSize.Left + 138,
                    155 - (num2), 0);
            cb.ShowTextAligned(
                    Element.ALIGN_LEFT,
                    "（签字盖章处）",
                    writecommon.PdfDocument.PageSize.Left + 410,
                    155 - (num2), 0);


            // This closes the text block opened at the top. Leaving it out would leave the page's
            // content stream unbalanced.
            cb.EndText();



        }

        /// <summary>
        /// Draws a simpler cover page. It has the same wrapped xmdata.Xmxx.Mc header, then the
        /// title, two party rows and one centred "fhsj" time. Rows here are spaced 50 apart, and
        /// each extra header row adds 30 to num2. Most y values are measured down from the page
        /// height instead of being fixed from the bottom.
        /// </summary>
        public static void WriteDetailPage3(XmData xmdata, ReportEntry reportPara, PdfReportWriter writecommon)
        {
            writecommon.AddBlankPageGongCheng(1);
            Chapter chapter = writecommon.CreateChapter(reportPara.ReportChapter, true);
            writecommon.PdfDocument.Add(chapter);
            PdfContentByte cb = writecommon.Writer.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(writecommon.LoadBaseFont(), 18);

            string str = xmdata.Xmxx.Mc;
            int num1 = 25;
            int num2 = 0;
            // Chunking works as on the summary page. For example, 60 characters make 3 rows at
            // 762, 712 and 662, num2 = 60, and the title then sits at 520.
            int num3 = str.Length % num1 == 0 ? str.Length / num1 : (str.Length / num1) + 1;
            string strTemp = "".PadLeft(num1 * 2, '_');

            for (int i = 0; i < num3; i++)
            {
                string strT = "";
                if (i == num3 - 1)
                {
                    strT = str.Substring(i * num1, ((str.Length % num1) != 0 ? (str.Length % num1) : num1));
                    strTemp = "（" + strTemp + "）";
                }
                else
                {
                    strT = str.Substring(i * num1, num1);
                    num2 = num2 + 30;
                }

                cb.ShowTextAligned(
                                Element.ALIGN_CENTER,
                                strT,
                                writecommon.PdfDocument.PageSize.Width / 2 + 18,
                                762 - (i * 50),
                                0); // 项目名称
                cb.ShowTextAligned(
                        Element.ALIGN_CENTER,
                        strTemp,
                        writecommon.PdfDocument.PageSize.Width / 2 + 18,
                        760 - (i * 50),
                        0); // 横线

            }

            // The title size comes from the report settings instead of being fixed, so a larger
            // FontSize grows the title around the same centre point.
            cb.SetFontAndSize(writecommon.LoadBaseFont(), reportPara.ReportTitle.FontSize);
            cb.ShowTextAligned(
                                Element.ALIGN_CENTER,
                                reportPara.ReportTitle.Title,
                                writecommon.PdfDocument.PageSize.Width / 2 + 18,
                                580 - (num2), 0);//封面大标题

            cb.SetFontAndSize(writecommon.LoadBaseFont(), 16);
            str = xmdata.Ztbxx.DicData["jsdw"];
            // x 50 and 180 are absolute, not offsets from PageSize.Left. The value is drawn 2
            // points above its label's baseline and is not wrapped, so long text runs on to the
            // right.
            cb.ShowTextAligned(
                                Element.ALIGN_LEFT,
                                "建设单位：",
                                50,
                                writecommon.PdfDocument.PageSize.Height - 450 - (num2), 0);
            cb.ShowTextAligned(
                                Element.ALIGN_LEFT,
                                str,
                                180,
                                writecommon.PdfDocument.PageSize.Height - 448 - (num2), 0);

            // 施工单位
            str = xmdata.Ztbxx.DicData["ssdw"];
            cb.ShowTextAligned(
                                Element.ALIGN_LEFT,
                                "施工单位：",
                                50,
                                writecommon.PdfDocument.PageSize.Height - 570 - (num2), 0);

            cb.ShowTextAligned(
                                Element.ALIGN_LEFT,
                                str,
                                180,
                                writecommon.PdfDocument.PageSize.Height - 568 - (num2), 0);

            // An empty "fhsj" prints as empty text. Otherwise it is parsed and shown as the year
            // and month, centred exactly on the page middle without the +18 shift used above.
            str = xmdata.Ztbxx.DicData["fhsj"];
            if (str != "")
            {
                str = Convert.ToDateTime(str).ToString("yyyy年M月");
            }
            cb.ShowTextAligned(
                                Element.ALIGN_CENTER,
                                str,
                                writecommon.PdfDocument.PageSize.Width / 2,
                                writecommon.PdfDocument.PageSize.Height - 690 - (num2), 0);

            cb.SetFontAndSize(writecommon.LoadBaseFont(), 10);
            // Both captions are 20 points left of the page middle, 40 points below their party
            // rows.
            cb.ShowTextAligned(
                                Element.ALIGN_LEFT,
                                "签字盖章处",
                                writecommon.PdfDocument.PageSize.Width / 2 - 20,
                                writecommon.PdfDocument.PageSize.Height - 490 - (num2), 0);
            cb.ShowTextAligned(
                                Element.ALIGN_LEFT,
                                "签字盖章处",
                                writecommon.PdfDocument.PageSize.Width / 2 - 20,
                                writecommon.PdfDocument.PageSize.Height - 610 - (num2), 0);


            cb.EndText();


        }

        /// <summary>
        /// Adds a section under the given chapter with a title, an info line and a five-column
        /// table. The table has one row for each entry in dwgc.ListQtxm and an optional total row.
        /// The section ends with a page break.
        /// </summary>
        public static void AppendItemTable(ReportData dwgc, Chapter chapter, ReportEntry reportPara, PdfReportWriter writecommon)
        {
            writecommon.AddBlankPageGongCheng(1);
            // AddSection2 attaches the section to the chapter that was passed in. Nothing here
            // adds that chapter to the document.
            Section section = writecommon.AddSection2(reportPara.ReportChapter, 1, chapter);
            Paragraph paraTitle = new Paragraph(reportPara.ReportTitle.Title, writecommon.CreateFont(reportPara.ReportTitle.Font, reportPara.ReportTitle.FontSize, reportPara.ReportTitle.FontStyle, reportPara.ReportTitle.FontColor));
            paraTitle.Alignment = Element.ALIGN_CENTER;
            section.Add(paraTitle);

            Font fTableHeader = writecommon.CreateFont(reportPara.ReportTableHeader.Font, reportPara.ReportTableHeader.FontSize, reportPara.ReportTableHeader.FontStyle, reportPara.ReportTableHeader.FontColor);
            Font fTableContent = writecommon.CreateFont(reportPara.ReportTableContent.Font, reportPara.ReportTableContent.FontSize, reportPara.ReportTableContent.FontStyle, reportPara.ReportTableContent.FontColor);

            Phrase binfo = new Phrase("单项工程名称：", writecommon.CreateFont("宋体", 9, 0, Color.BLACK));
            // The info line joins dwgc.Mc and dwgc.Bh into one chunk. Bh is followed by a percent
            // sign after the rate label.
            Chunk cinfo = new Chunk(dwgc.Mc + "    费率：" + dwgc.Bh + "%", writecommon.CreateFont("宋体", 9, 0, Color.BLACK));
            binfo.Add(cinfo);
            section.Add(binfo);

            // The widths are relative. The five columns take 1/12, 4/12, 2/12, 2/12 and 3/12 of
            // the table width.
            float[] tableWidth = new float[] { 1f, 4, 2, 2, 3 };
            PdfPTable tableA = writecommon.CreateTable(tableWidth);
            // With HeaderRows = 1, iTextSharp repeats the first row at the top of each page when
            // the table breaks across pages.
            tableA.HeaderRows = 1;
            writecommon.AddTableCell(tableA, "序号", 1, 1, Element.ALIGN_CENTER, 5, fTableHeader);
            writecommon.AddTableCell(tableA, "单位工程名称", 1, 1, Element.ALIGN_CENTER, 5, fTableHeader);
            writecommon.AddTableCell(tableA, "工程类别", 1, 1, Element.ALIGN_CENTER, 5, fTableHeader);
            writecommon.AddTableCell(tableA, "清单数量", 1, 1, Element.ALIGN_CENTER, 5, fTableHeader);
            writecommon.AddTableCell(tableA, "造价合计（元）", 1, 1, Element.ALIGN_CENTER, 5, fTableHeader);

            // dSum keeps four-decimal row amounts and is rounded to two places only when printed
            // in the total row.
            decimal dSum = 0;

            foreach (QingBiaoData qingBiaoData in dwgc.ListQtxm)
            {
                // The "TotMoney" string is converted and rounded to 4 places. Every row, included
                // in the total or not, shows this rounded figure.
                decimal d = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qingBiaoData.DicData["TotMoney"]), 4);
                // Any "Gclb" containing "规费" is left out of the total. This is looser than the
                // exact match below, so a value such as "规费合计" is excluded from dSum but still
                // shows its amount.
                if (qingBiaoData.DicData["Gclb"].IndexOf("规费") < 0)
                {
                    dSum = dSum + d;
                }

                // Each entry adds five cells in this order: Index, Gclbmc, the amount or a blank,
                // an always-blank cell, and Jtgcbz. Together they fill one table row.
                writecommon.AddTableCell(tableA, qingBiaoData.DicData["Index"], 1, 1, Element.ALIGN_CENTER, 5, fTableContent);
                writecommon.SetPdfPTableCellValue(tableA, qingBiaoData.DicData["Gclbmc"], 1, 1, Element.ALIGN_LEFT, 5, fTableContent, "宋体");
                // Only an exact "规费" gets a blank amount cell. The blank cells use 2 where the
                // filled cells use 5 in that argument.
                if (qingBiaoData.DicData["Gclb"] == "规费")
                {
                    writecommon.AddTableCell(tableA, "", 1, 1, Element.ALIGN_LEFT, 2, fTableContent);
                }
                else
                {
                    writecommon.AddTableCell(tableA, d.ToString(), 1, 1, Element.ALIGN_RIGHT, 5, fTableContent);
                }
                writecommon.AddTableCell(tableA, "", 1, 1, Element.ALIGN_LEFT, 2, fTableContent);
                writecommon.SetPdfPTableCellValue(tableA, qingBiaoData.DicData["Jtgcbz"], 1, 1, Element.ALIGN_LEFT, 5, fTableContent, "宋体");

            }
            // When the sum row is off, the table ends after the last data row. An empty ListQtxm
            // with the sum on gives a total of 0.
            if (reportPara.ReportTableSum.IsPrint)
            {
                Font fSumHead = writecommon.CreateFont(reportPara.ReportTableSum.Font, reportPara.ReportTableSum.FontSize, reportPara.ReportTableSum.FontStyle, reportPara.ReportTableSum.FontColor);
                // Four cells make up this row. The label's call passes 2 where the other cells
                // pass 1, so the row still spans five columns.
                writecommon.AddTableCell(tableA, "单项工程造价合计", 1, 2, Element.ALIGN_CENTER, 5, fSumHead);
                writecommon.AddTableCell(tableA, WriteCommon.MathRound(dSum, 2).ToString(), 1, 1, Element.ALIGN_RIGHT, 5, fSumHead);
                writecommon.AddTableCell(tableA, "", 1, 1, Element.ALIGN_RIGHT, 5, fSumHead);
                writecommon.AddTableCell(tableA, "", 1, 1, Element.ALIGN_CENTER, 5, fSumHead);
            }
            // The table is added to the section before NewPage. The break then comes after the
            // table, so the next content starts on a fresh page.
            writecommon.AddElementToSection(tableA, section);
            section.NewPage();

        }
    }
}
