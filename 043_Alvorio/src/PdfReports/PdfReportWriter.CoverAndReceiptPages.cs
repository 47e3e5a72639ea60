/*
 * Lays out four report pages with iTextSharp in the partial PdfReportWriter: a table of quality
 * items with an optional total row, two fixed-position cover-style pages, and a one-column
 * conclusion page. Each method first calls pdfCommon.SetPageMode(1). Titles, fonts and chapter
 * settings come from a ReportEntry, and the content comes from ReportData or XmData entries read
 * by fixed keys. The table methods build Paragraph, Phrase and PdfPTable elements and attach them
 * to a Chapter or Section. The two cover-style methods add an empty chapter to
 * pdfCommon.PdfDocument and then draw text straight onto Writer.DirectContent inside one
 * BeginText/EndText pair. The methods are static and keep no fields; they work only through
 * pdfCommon and the data passed in.
 */
using System;
using Alvorio.CreatePdf;
using System.Data.SqlClient;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using System.Data.OleDb;
using iTextSharp.text;

using ReportModels;
using PdfWriting;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.CreatePdf;
using System.Data.Odbc;


using DataBaseInterFace;
using DataBaseInterFace.Model;



namespace PdfReports
{
    partial class PdfReportWriter
    {
        #region YanShou_DuanDiShiGong

        /// <summary>
        /// Writes a titled section into the given chapter. The section holds a five-column table: a
        /// header row, five cells for each entry of data.ListQtxm, and a closing total row when
        /// report.ReportTableSum.IsPrint is set. The section is attached to chapter here, but the
        /// chapter itself is not added to the document by this method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDetailSection(ReportData data, Chapter chapter, ReportEntry report, PdfWriting.PdfReportWriter pdfCommon)
        {
            pdfCommon.SetPageMode(1);
            Section section = pdfCommon.AddSection2(report.ReportChapter, 1, chapter);

            Paragraph title = new iTextSharp.text.Paragraph(report.ReportTitle.Title, pdfCommon.CreateFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
            section.Add(title);

            // Header and body fonts come from the report settings, while the heading line below
            // uses a fixed 9-point black font built from an empty font name.
            iTextSharp.text.Font fHeader = pdfCommon.CreateFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font fTableContent = pdfCommon.CreateFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);


            Phrase v2 = new Phrase("单位工程:", pdfCommon.CreateFont("", 9, 0, Color.BLACK));

            Chunk c2 = new Chunk(data.Mc + " 编号:" + data.Bh, pdfCommon.CreateFont("", 9, 0, Color.BLACK));

            v2.Add(c2);
            section.Add(v2);

            // The relative widths sum to 12, so the second column gets 4/12, a third of the table
            // width, and the first column gets 1/12.
            float[] c3ws = { 1f, 4f, 2f, 2f, 3f };
            PdfPTable table = pdfCommon.CreateTable(c3ws);

            // With HeaderRows = 1, the first five cells form a header row that iTextSharp repeats
            // at the top of every page the table spills onto.
            table.HeaderRows = 1;
           
            pdfCommon.AddTableCell(table, "序号", Element.ALIGN_CENTER, 1, 1,5,fHeader);

            pdfCommon.AddTableCell(table, "质量问题", Element.ALIGN_CENTER, 1, 1, 5, fHeader);
            pdfCommon.AddTableCell(table, "部位", Element.ALIGN_CENTER, 1, 1, 5, fHeader);
            pdfCommon.AddTableCell(table, "整改完成时限", Element.ALIGN_CENTER, 1, 1, 5, fHeader);
            pdfCommon.AddTableCell(table, "整改完成情况", Element.ALIGN_CENTER, 1, 1, 5, fHeader);


            // Running sum of the 工程量 values. Each value is added after MathRound with 4, and the
            // sum is passed to MathRound with 2 only when the total row is printed.
            decimal total = 0;
            foreach (QingBiaoData item in data.ListQtxm)
            {



                decimal mathResult = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["工程量"]), 4);


                // An item counts toward the total only when its 是否合格 text does not contain 合格
                // anywhere. So 否 is counted, while 合格 and 不合格 both contain it and are skipped.
                // Example: an item with 否 and 3.5 plus an item with 合格 and 2 give a total of 3.5.
                if (item.DicData["是否合格"].IndexOf("合格") < 0)
                {
                    total += mathResult;
                }

                // Each item writes five cells, matching the five columns, so the rows stay
                // aligned: description, location, amount or blank, a blank, then 整改完成时间.
                pdfCommon.AddTableCell(table, item.DicData["问题描述"], Element.ALIGN_CENTER, 1, 1, 5, fTableContent);
                pdfCommon.AddTableCell(table, item.DicData["问题部位"], Element.ALIGN_CENTER, 1, 0, 5, fTableContent);


                // This test is an exact match, unlike the substring test above. For 否 the amount
                // cell stays empty even though the quantity went into the total; any other value
                // prints the amount through ConvertToJe.
                if (item.DicData["是否合格"] == "否")
                {

                      pdfCommon.AddTableCell(table, "", Element.ALIGN_CENTER, 1, 0, 2, fTableContent);
                }
                else
                {
                    pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(mathResult.ToString()), Element.ALIGN_CENTER, 1, 2, 5, fTableContent);
                }
                pdfCommon.AddTableCell(table, "", Element.ALIGN_CENTER, 1, 0, 2,fTableContent);


                pdfCommon.AddTableCell(table, item.DicData["整改完成时间"], Element.ALIGN_CENTER, 1, 0, 5,fTableContent);
            }


            // The total row is written only when the report settings ask for it, in its own font.
            // It adds four cells, and the first passes 2 in the argument where every other call
            // here passes 1.
            if (report.ReportTableSum.IsPrint)
            {

                Font fTableContent_sum = pdfCommon.CreateFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);

                pdfCommon.AddTableCell(table, "本期累计", Element.ALIGN_CENTER, 2, 1, 5,fTableContent_sum);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()), Element.ALIGN_CENTER, 1,2, 5,fTableContent_sum);
                pdfCommon.AddTableCell(table, "", Element.ALIGN_CENTER, 1, 2,5,fTableContent_sum);
                pdfCommon.AddTableCell(table, "", Element.ALIGN_CENTER, 1, 1, 5, fTableContent_sum);

            }
            // The table is attached only after all rows exist. NewPage then adds a page break at
            // the end of the section.
            pdfCommon.AddElementToSection(table, section);
            section.NewPage();
        }
        #endregion

        #region YanShou_GuoChengYanShou_TuBa
        /// <summary>
        /// Draws a title page at fixed coordinates: the wrapped and underlined xm.Xmxx.Mc, a
        /// 26-point heading, the JSDW value, the formatted CREATEDATE, and a small note. An empty
        /// chapter from report.ReportChapter is added to the document first. Everything else goes
        /// onto Writer.DirectContent, outside the document's flowing layout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCoverPage(XmData xm, ReportEntry report, PdfWriting.PdfReportWriter pdfCommon)
        {
            pdfCommon.SetPageMode(1);
            Chapter m = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.PdfDocument.Add(m);


            PdfContentByte cb = pdfCommon.Writer.DirectContent;

            // Every SetFontAndSize and ShowTextAligned call below must sit between this BeginText
            // and the closing EndText, because PDF text operators are only valid inside a text
            // block.
            cb.BeginText();

            String jsdw = xm.Ztbxx.DicData["JSDW"];
            String createDate = xm.Ztbxx.DicData["CREATEDATE"];
            // An empty date stays empty. Any other value is parsed by Convert.ToDateTime, which
            // throws FormatException on text it cannot read, and is then reformatted as
            // yyyy年MM月dd日.
            if (createDate != "")
            {
                createDate = Convert.ToDateTime(createDate).ToString("yyyy年MM月dd日");
            }

            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 23);

            string mcValue = xm.Xmxx.Mc;
            int lineSize = 18;//单行显示多少个字

            int lineHeight = 0;//行高

            // Ceiling of the length divided by 18. A 40-character name gives 3 lines holding 18,
            // 18 and 4 characters. An empty name gives 0 lines, so no name or underline is drawn
            // and lineHeight stays 0.
            int lineCount = mcValue.Length % lineSize == 0 ? mcValue.Length / lineSize : (mcValue.Length / lineSize) + 1;
            // 36 underscores act as the underline. temp is reassigned only on the last line, where
            // it is wrapped in full-width parentheses, so earlier lines get the bare underscores.
            string temp = "".PadLeft(lineSize * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string subMCValue = "";
                if (i == lineCount - 1)
                {
                    // The last chunk takes the leftover length, or a full 18 when the length
                    // divides evenly, so Substring stays within the string.
                    subMCValue = mcValue.Substring(i * lineSize, (mcValue.Length % lineSize != 0 ? mcValue.Length % lineSize : lineSize));
                    temp = "（" + temp + "）";
                }
                else
                {
                    subMCValue = mcValue.Substring(i * lineSize, lineSize);
                    // lineHeight grows by 30 for every line except the last, so a 3-line name
                    // gives 60, and everything below moves down by that much. The name lines
                    // themselves step 50 apart.
                    lineHeight += 30;
                }
                // Each name line sits at y = 762 - 50i, measured from the page bottom, with its
                // underscores 2 points lower. Both are centred 18 points right of the page middle.
                cb.ShowTextAligned(Element.ALIGN_CENTER, subMCValue, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, temp, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 760 - i * 50, 0);

            }

            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 26);
            // In the 3-line example the heading lands at 580 - 60 = 520, below the last name line
            // at 662.
            cb.ShowTextAligned(Element.ALIGN_CENTER, "过程验收记录表", pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 580 - lineHeight, 0);

            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16);

            string jsdwText = jsdw;
            // The rows below are placed from the page top, as PageSize.Height minus an offset
            // minus lineHeight. The value at x 180 is drawn 2 points above its label.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "施工单位：", (50), pdfCommon.PdfDocument.PageSize.Height - 590 - lineHeight, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, jsdwText, (180), pdfCommon.PdfDocument.PageSize.Height - (588) - lineHeight, 0);
            string createDateText = createDate;

            cb.ShowTextAligned(Element.ALIGN_CENTER, createDateText, (pdfCommon.PdfDocument.PageSize.Width / 2), (pdfCommon.PdfDocument.PageSize.Height - (710) - lineHeight), 0);



            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "（格式以当地质监规定为准）", (pdfCommon.PdfDocument.PageSize.Width / 2 - 20), pdfCommon.PdfDocument.PageSize.Height - (610) - lineHeight, 0);
            cb.EndText();


        }

        #endregion
        #region YanShou_GuoChengYanShou_TuBaFy
        /// <summary>
        /// Draws a second fixed-layout page. The ZXSDWMC value is wrapped at 26 characters and
        /// underlined at the top, followed by a 21-point heading, labelled rows of values from
        /// xm.Ztbxx and xm.Xmxx, an amount in words, and three 10-point notes. Vertical placement
        /// depends on lineSzie, which starts at 30 and grows with the wrapped lines, so every row
        /// below shifts down together.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteReceiptPage(XmData xm, ReportEntry report, PdfWriting.PdfReportWriter pdfCommon)
        {
            pdfCommon.SetPageMode(1);
            Chapter m = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.PdfDocument.Add(m);


            PdfContentByte cb = pdfCommon.Writer.DirectContent;

            cb.BeginText();

            // JSDW is read into both sgdw and bagh, so the same text is shown in the 单位工程名称 row
            // and the 工程项目负责人 row.
            String sgdw = xm.Ztbxx.DicData["JSDW"];
            String jldw = xm.Xmxx.DicData["ZXSDWMC"];
            String zjgcs = xm.Ztbxx.DicData["JLDWFZR"];
            String bagh = xm.Ztbxx.DicData["JSDW"];
            String createDate = xm.Ztbxx.DicData["CREATEDATE"];
            // Same date handling as the cover page: an empty value is kept, and anything else must
            // parse as a date.
            if (createDate != "")
            {
                createDate = Convert.ToDateTime(createDate).ToString("yyyy年MM月dd日");
            }

            string fj = xm.Ztbxx.DicData["FJ"];

            string cbdw = xm.Ztbxx.DicData["CBDW"];

            int lineSzie = 30;

            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);

            string mcValue = jldw;
            int lineSize = 26;//单行显示多少个字

            // Same ceiling division as the cover page, but with 26 characters. A 60-character
            // value gives 3 lines of 26, 26 and 8; an empty value gives 0 lines and draws nothing.
            int lineCount = mcValue.Length % lineSize == 0 ? mcValue.Length / lineSize : (mcValue.Length / lineSize) + 1;
            string temp = "".PadLeft(lineSize * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string subMCValue = "";
                if (i == lineCount - 1)
                {
                    subMCValue = mcValue.Substring(i * lineSize, (mcValue.Length % lineSize != 0 ? mcValue.Length % lineSize : lineSize));

                    temp = "（" + temp + "）";
                }
                else
                {
                    subMCValue = mcValue.Substring(i * lineSize, lineSize);
                }
                // Lines step 30 apart from y 762, centred 15 points left of the page middle, with
                // the underscores 2 points lower.
                cb.ShowTextAligned(Element.ALIGN_CENTER, subMCValue, pdfCommon.PdfDocument.PageSize.Width / 2 - 15, 762 - i * 30, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, temp, pdfCommon.PdfDocument.PageSize.Width / 2 - 15, 760 - i * 30, 0);

                // Unlike the cover page, lineSzie grows on every line, including the last: 1 line
                // brings it to 60 and 3 lines bring it to 120.
                lineSzie += 30;
            }

            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 21);
            // A one-line value gets 20 more, so 1 line ends at 80 and 2 lines at 90. The heading
            // then sits at PageSize.Height - 50 - lineSzie.
            if (lineCount == 1)
            {
                lineSzie += 20;
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT, "过程验收记录表", pdfCommon.PdfDocument.PageSize.Width / 2 - 50, pdfCommon.PdfDocument.PageSize.Height - 50 - lineSzie, 0);

            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 12);

            string bagh1Text = bagh;
            string createDateText = createDate;
            string sgdwText = sgdw;
            string jldwText = jldw;
            string zjgcsText = zjgcs;
            string fjText = fj;
            string cbdwText = cbdw;
            cb.ShowTextAligned(Element.ALIGN_LEFT, "单位工程名称:", 85, pdfCommon.PdfDocument.PageSize.Height - 130 - lineSzie, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, sgdwText, 180, pdfCommon.PdfDocument.PageSize.Height - 127 - lineSzie, 0);

            mcValue = jldwText;


            // The same value is split again here by length bands of 28: under 28 gives one line,
            // under 56 halves, under 84 thirds, and anything longer quarters. Each extra line adds
            // 20 to lineSzie. Integer division sends the leftover characters to the last piece, so
            // 61 characters give pieces of 20, 20 and 21.
            if (mcValue.Length < 28)
            {

                cb.ShowTextAligned(Element.ALIGN_LEFT, "施工单位名称:", 85, pdfCommon.PdfDocument.PageSize.Height - 160 - lineSzie, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, mcValue, 160, pdfCommon.PdfDocument.PageSize.Height - 158 - lineSzie, 0);

            }
            else if (mcValue.Length < 56)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "施工单位名称:", 85, pdfCommon.PdfDocument.PageSize.Height - 160 - lineSzie, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, mcValue.Substring(0, mcValue.Length / 2), 160, pdfCommon.PdfDocument.PageSize.Height - 158 - lineSzie, 0);
                lineSzie += 20;

                // Continuation lines put four spaces in the label column at x 85, so only the
                // value column shows text.
                cb.ShowTextAligned(Element.ALIGN_LEFT, "    ", 85, pdfCommon.PdfDocument.PageSize.Height - 160 - lineSzie, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, mcValue.Substring(mcValue.Length / 2), 160, pdfCommon.PdfDocument.PageSize.Height - 158 - lineSzie, 0);
            }
            else if (mcValue.Length < 84)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "施工单位名称:", 85, pdfCommon.PdfDocument.PageSize.Height - 160 - lineSzie, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, mcValue.Substring(0, mcValue.Length / 3), 160, pdfCommon.PdfDocument.PageSize.Height - 158 - lineSzie, 0);
                lineSzie += 20;
                cb.ShowTextAligned(Element.ALIGN_LEFT, "    ", 85, pdfCommon.PdfDocument.PageSize.Height - 160 - lineSzie, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, mcValue.Substring(mcValue.Length / 3, mcValue.Length / 3), 160, pdfCommon.PdfDocument.PageSize.Height - 158 - lineSzie, 0);
                lineSzie += 20;
                cb.ShowTextAligned(Element.ALIGN_LEFT, "    ", 85, pdfCommon.PdfDocument.PageSize.Height - 160 - lineSzie, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, mcValue.Substring(mcValue.Length / 3 * 2), 160, pdfCommon.PdfDocument.PageSize.Height - 158 - lineSzie, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "施工单位名称:", 85, pdfCommon.PdfDocument.PageSize.Height - 160 - lineSzie, 0);
                // A 90-character value gives quarters of 22, 22, 22 and 24, with the last
                // Substring taking everything from index 66 on.
                cb.ShowTextAligned(Element.ALIGN_LEFT, mcValue.Substring(0, mcValue.Length / 4), 160, pdfCommon.PdfDocument.PageSize.Height - 158 - lineSzie, 0);
                lineSzie += 20;
                cb.ShowTextAligned(Element.ALIGN_LEFT, "    ", 85, pdfCommon.PdfDocument.PageSize.Height - 160 - lineSzie, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, mcValue.Substring(mcValue.Length / 4, mcValue.Length / 4), 160, pdfCommon.PdfDocument.PageSize.Height - 158 - lineSzie, 0);
                lineSzie += 20;
                cb.ShowTextAligned(Element.ALIGN_LEFT, "    ", 85, pdfCommon.PdfDocument.PageSize.Height - 160 - lineSzie, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, mcValue.Substring(mcValue.Length / 4 * 2, mcValue.Length / 4), 160, pdfCommon.PdfDocument.PageSize.Height - 158 - lineSzie, 0);
                lineSzie += 20;
                cb.ShowTextAligned(Element.ALIGN_LEFT, "    ", 85, pdfCommon.PdfDocument.PageSize.Height - 160 - lineSzie, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, mcValue.Substring(mcValue.Length / 4 * 3), 160, pdfCommon.PdfDocument.PageSize.Height - 158 - lineSzie, 0);
            }

            // From here each offset is fixed relative to lineSzie, so the whole lower block moves
            // down by the lines added above. zjgcsText is drawn as text in this row and also feeds
            // the amount below.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "监理单位名称:", 85, pdfCommon.PdfDocument.PageSize.Height - 190 - lineSzie, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, zjgcsText, 180, pdfCommon.PdfDocument.PageSize.Height - 188 - lineSzie, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "合格金额：", 85, pdfCommon.PdfDocument.PageSize.Height - 210 - lineSzie, 0);
            // WriteCommon.ConvertToDecimal turns this text into a decimal, and MoneyChange turns
            // the decimal into the amount shown in words.
            mcValue = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(zjgcsText));
            cb.ShowTextAligned(Element.ALIGN_LEFT, mcValue, 180, pdfCommon.PdfDocument.PageSize.Height - 208 - lineSzie, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "工程项目负责人:", 85, pdfCommon.PdfDocument.PageSize.Height - 305 - lineSzie, 0);
            mcValue = bagh1Text;
         
            cb.ShowTextAligned(Element.ALIGN_LEFT, mcValue, 180, pdfCommon.PdfDocument.PageSize.Height - 303 - lineSzie, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "监理单位名称:", 85, pdfCommon.PdfDocument.PageSize.Height - 360 - lineSzie, 0);
            // fjText is drawn twice: once under the label at x 85 and once beside it at x 180.
            cb.ShowTextAligned(Element.ALIGN_LEFT, fjText, 85, pdfCommon.PdfDocument.PageSize.Height - 375 - lineSzie, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, fjText, 180, pdfCommon.PdfDocument.PageSize.Height - 363 - lineSzie, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "施工单位名称:", 85, pdfCommon.PdfDocument.PageSize.Height - 445 - lineSzie, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, cbdwText, 180, pdfCommon.PdfDocument.PageSize.Height - 443 - lineSzie, 0);
            string create = "工程质量检验时间：" + createDateText;
            cb.ShowTextAligned(Element.ALIGN_LEFT, create, 85, pdfCommon.PdfDocument.PageSize.Height - 510 - lineSzie, 0);


            // The three notes use 10 points at x = width/2 - 20, each 10 points below the row it
            // follows: 315 under 305, 385 under 375, and 455 under 445.
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "（格式以当地质监规定为准）", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - 315 - lineSzie, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "（格式以当地行政主管部门规定为准）", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - 385 - lineSzie, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "此项目由工程质量监督机构组织检查", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - 455 - lineSzie, 0);
            cb.EndText();

        }

        #endregion
        #region YanShou_GuoChengYanShou_ZhongSM

        /// <summary>
        /// Builds a chapter with a centred title, a 结论说明: line followed by xm.Xmxx.Mc, and a
        /// one-column table. The table holds the BZ text of each xm.QtxxList entry whose TabNum
        /// equals 附录 exactly. Other entries are skipped, and if none match, the table has no rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ZongSMwrite(XmData xm, ReportEntry report, PdfWriting.PdfReportWriter pdfCommon)
        {
            pdfCommon.SetPageMode(1);
            Chapter m = pdfCommon.CreateChapter(report.ReportChapter, true);
            Paragraph title = new iTextSharp.text.Paragraph(report.ReportTitle.Title, pdfCommon.CreateFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            Font contentFont = pdfCommon.CreateFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);


            title.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
            m.Add(title);


            Phrase conclusion = new Phrase("结论说明:", pdfCommon.CreateFont("", 9, 0, Color.BLACK));

            Chunk nameChunk = new Chunk(xm.Xmxx.Mc, pdfCommon.CreateFont("", 9, 0, Color.BLACK));

            conclusion.Add(nameChunk);
            m.Add(conclusion);




            // A single relative width gives a one-column table, so each AddTableCell call forms
            // its own row.
            float[] fItems_css = { 10 };

            PdfPTable table = pdfCommon.CreateTable(fItems_css);

           

            foreach (QingBiaoData item in xm.QtxxList)
            {

                if (item.DicData["TabNum"] == "附录")
                {

                    pdfCommon.AddTableCell(table, item.DicData["BZ"], Element.ALIGN_CENTER, 1, 0, 5,contentFont);
                }

            }

            m.Add(table);


            m.NewPage();

            // Only this call hands the chapter to the document. The title, heading line, table and
            // page break are all placed into m before it.
            pdfCommon.PdfDocument.Add(m);


        }

        #endregion

    }
}
