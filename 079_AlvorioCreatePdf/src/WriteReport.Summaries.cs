/*
 * Renders three pages of a project cost report into a shared PdfCommon, which holds the iTextSharp
 * document and writer. Each writer first calls NewPage(1) and creates a chapter from the report's
 * chapter settings. WriteFy_BD draws a cover page by placing every string at fixed coordinates on
 * the writer's direct content: the wrapped project name, the title, the control price in figures
 * and words, the signatory fields, the dates and the stamp captions. WriteXmhz and WriteDxhz_TB
 * instead build flowing tables. Each table has a header row that nests a three-column subtable,
 * one body row per matching entry in xm.gGcList, and an optional totals row, and the chapter is
 * added to the document only at the end. All values are read as strings from DicData dictionaries
 * and converted to decimals for the totals.
 */
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// Lays out the cover page by absolute positioning, so every string needs a hand-picked x
        /// offset and a running height. The chapter is added to the document before any drawing
        /// starts. Every ShowTextAligned call has to fall between BeginText and EndText on the same
        /// content byte stream.
        /// </summary>
        public static void WriteFy_BD(XmData xm, Alvorio.CreatePdf.Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);
            // Direct content draws at absolute page coordinates, with y measured upward from the
            // bottom edge, so nothing below flows or wraps on its own.
            var contect = pdfCommon.pdfwriter.DirectContent;
            contect.BeginText();
            //设置字体和大小 
            contect.SetFontAndSize(pdfCommon.SetBaseFont(), 15);

            float height = 760;
            string temp = xm.Xmxx.Mc;
            int len = 32;
            // Gives the number of 32-character rows the project name needs, rounded up. A
            // 70-character name leaves remainder 6, so it takes 70/32+1 = 3 rows. An empty name
            // gives 0 rows, so the loop is skipped and neither the underline nor "工程" is drawn.
            int row = temp.Length % len == 0 ? temp.Length / len : temp.Length / len + 1;
            // A run of 64 underscores is drawn at the same position as each name row, so every row
            // of the name sits on a line.
            string temp1 = "".PadLeft(len * 2, '_');
            for (int i = 0; i < row; i++)
            {
                string temp2 = "";
                if (i == row - 1)
                {
                    // The last row takes the remainder, or a full 32 characters when the length is
                    // an exact multiple. For 70 characters the call on i=2 is Substring(64, 6).
                    temp2 = temp.Substring(i * len, temp.Length % len != 0 ? temp.Length % len : len);
                    // temp1 changes only on the last iteration, so only the final underline gains
                    // the leading spaces and the trailing "工程".
                    temp1 = "    " + temp1 + "工程";
                }
                else
                {
                    temp2 = temp.Substring(i * len, len);
                }

                // Each row sits 25 points lower than the one before it. The name and the underline
                // are both centred 18 points right of the page centre.
                contect.ShowTextAligned(Element.ALIGN_CENTER, temp2, pdfCommon.document.PageSize.Width / 2 + 18, height + 2 - i * 25, 0);
                contect.ShowTextAligned(Element.ALIGN_CENTER, temp1, pdfCommon.document.PageSize.Width / 2 + 18, height + 2 - i * 25, 0);
            }
            // temp3 is the extra depth taken by rows after the first, for example 50 for 3 rows.
            // It is reused when the stamp captions are positioned near the end.
            float temp3 = 0;
            if (row > 1)
            {
                temp3 = (row - 1) * 25.0f;
            }


            contect.SetFontAndSize(pdfCommon.SetBaseFont(), 26);
            float temp4 = 0;
            // The gap above the title is 100 points for one or two name rows and 50 for more. For
            // 3 rows the title baseline is 760 - 50 - 50 = 660.
            if (row <= 2)
            {
                temp4 = 100f;
            }
            else
            {
                temp4 = 50f;
            }
            height = height - temp3 - temp4;
            contect.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, height, 0);

            contect.SetFontAndSize(pdfCommon.SetBaseFont(), 14);
            int fontsize = 14;
            height -= 20f;
            // A missing Zzj falls back to "0". The raw string is printed over the underline and
            // then parsed by Convert.ToDecimal for the words line, so a non-numeric value throws
            // FormatException there.
            temp = xm.Ztbxx.DicData.ContainsKey("Zzj") ? xm.Ztbxx.DicData["Zzj"] : "0";
            contect.ShowTextAligned(Element.ALIGN_LEFT, "招标控制价(小写): ____________________________________________", pdfCommon.document.PageSize.Left + 50f, height, 0);
            contect.ShowTextAligned(Element.ALIGN_LEFT, temp, pdfCommon.document.PageSize.Left + 50f + 190f, height, 0);
            height -= 30f;
            contect.ShowTextAligned(Element.ALIGN_LEFT, "          (大写): ____________________________________________", pdfCommon.document.PageSize.Left + 50f, height, 0);
            // The converted amount is written through writeMultirow with 28 passed in the same
            // position where the later calls pass len. It starts 190 points in, over the "(大写)"
            // underline.
            string money = WriteCommon.MoneyChange(Convert.ToDecimal(temp));
            writeMultirow(contect, money, 28, pdfCommon.document.PageSize.Left + 50f + 190f, height, fontsize);

            // The first signatory row sits 140 points below the words line. Rows after it are
            // spaced 142 points apart.
            height -= 140f;
            fontsize = 14;
            contect.SetFontAndSize(pdfCommon.SetBaseFont(), 14);
            temp = xm.Ztbxx.DicData.ContainsKey("Zbr") ? xm.Ztbxx.DicData["Zbr"] : "";
            contect.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________________", pdfCommon.document.PageSize.Left + 15f, height, 0);
            // Each signatory block uses the same pattern. Values longer than 150 characters are
            // written at 10 points with a len of 20 in place of 14 points and 15. The font set
            // here stays on the content stream until it is set again.
            len = 15;
            if (temp.Length > 150)
            {
                contect.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                len = 20;
                fontsize = 10;
            }
            writeMultirow(contect, temp, len, pdfCommon.document.PageSize.Left + 82, height, fontsize);
            // The 14-point font is restored before each block because the block before it may have
            // switched the stream to 10 points.
            fontsize = 14;
            contect.SetFontAndSize(pdfCommon.SetBaseFont(), 14);
            temp = xm.Ztbxx.DicData.ContainsKey("Zxr") ? xm.Ztbxx.DicData["Zxr"] : "";
            contect.ShowTextAligned(Element.ALIGN_LEFT, "造价咨询人: _____________________________", pdfCommon.document.PageSize.Left + 290f, height, 0);
            len = 15;
            if (temp.Length > 150)
            {
                contect.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                len = 20;
                fontsize = 10;
            }
            writeMultirow(contect, temp, len, pdfCommon.document.PageSize.Left + 375f, height, fontsize);
            height -= 142f;
            fontsize = 14;
            contect.SetFontAndSize(pdfCommon.SetBaseFont(), 14);
            temp = xm.Ztbxx.DicData.ContainsKey("ZbrDb") ? xm.Ztbxx.DicData["ZbrDb"] : "";
            // The long label is split over two lines, with "法定代表人" drawn 20 points above the
            // underlined line.
            contect.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 3f, height + 20, 0);
            contect.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________________", pdfCommon.document.PageSize.Left + 3f, height, 0);
            len = 15;
            if (temp.Length > 150)
            {
                contect.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                len = 20;
                fontsize = 10;
            }
            writeMultirow(contect, temp, len, pdfCommon.document.PageSize.Left + 80f, height, fontsize);
            fontsize = 14;
            contect.SetFontAndSize(pdfCommon.SetBaseFont(), 14);
            temp = xm.Ztbxx.DicData.ContainsKey("ZxrDb") ? xm.Ztbxx.DicData["ZxrDb"] : "";
            contect.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 290f, height + 20, 0);
            contect.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: _____________________________", pdfCommon.document.PageSize.Left + 290f, height, 0);
            len = 15;
            if (temp.Length > 150)
            {
                contect.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                len = 20;
                fontsize = 10;
            }
            writeMultirow(contect, temp, len, pdfCommon.document.PageSize.Left + 375f, height, fontsize);
            height -= 142f;
            fontsize = 14;
            contect.SetFontAndSize(pdfCommon.SetBaseFont(), 14);
            temp = xm.Ztbxx.DicData.ContainsKey("Bzr") ? xm.Ztbxx.DicData["Bzr"] : "";
            contect.ShowTextAligned(Element.ALIGN_LEFT, "编 制 人: ____________________________", pdfCommon.document.PageSize.Left + 20f, height, 0);
            len = 15;
            if (temp.Length > 150)
            {
                contect.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                len = 20;
                fontsize = 10;
            }
            writeMultirow(contect, temp, len, pdfCommon.document.PageSize.Left + 87f, height, fontsize);
            fontsize = 14;
            contect.SetFontAndSize(pdfCommon.SetBaseFont(), 14);
            temp = xm.Ztbxx.DicData.ContainsKey("Fhr") ? xm.Ztbxx.DicData["Fhr"] : "";
            contect.ShowTextAligned(Element.ALIGN_LEFT, "复 核 人: _____________________________", pdfCommon.document.PageSize.Left + 305f, height, 0);
            len = 15;
            if (temp.Length > 150)
            {
                contect.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                len = 20;
                fontsize = 10;
            }
            writeMultirow(contect, temp, len, pdfCommon.document.PageSize.Left + 375f, height, fontsize);
            height -= 56f;
            fontsize = 14;
            contect.SetFontAndSize(pdfCommon.SetBaseFont(), 14);
            contect.ShowTextAligned(Element.ALIGN_LEFT, "编 制 时 间：", pdfCommon.document.PageSize.Left + 20f, height, 0);
            // A date is formatted only when present, using Convert.ToDateTime under the current
            // culture. An empty value prints as blank, and an unparseable one throws
            // FormatException.
            var time_temp = xm.Ztbxx.DicData.ContainsKey("BzTime") ? xm.Ztbxx.DicData["BzTime"] : "";
            if (time_temp != "")
            {
                var time_value = Convert.ToDateTime(time_temp);
                time_temp = time_value.ToString("yyyy年MM月dd日");
            }
            contect.ShowTextAligned(Element.ALIGN_LEFT, time_temp, pdfCommon.document.PageSize.Left + 120f, height, 0);
            contect.ShowTextAligned(Element.ALIGN_LEFT, "复 核 时 间：", pdfCommon.document.PageSize.Left + 305f, height, 0);
            var time_temp2 = xm.Ztbxx.DicData.ContainsKey("FhTime") ? xm.Ztbxx.DicData["FhTime"] : "";
            if (time_temp2 != "")
            {
                time_temp2 = Convert.ToDateTime(time_temp2).ToString("yyyy年MM月dd日");
            }
            contect.ShowTextAligned(Element.ALIGN_LEFT, time_temp2, pdfCommon.document.PageSize.Left + 405f, height, 0);

            contect.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // Height is recomputed from the start, so the captions line up with the signatory rows
            // whatever widths the earlier blocks used. The result is 12 points below the first
            // signatory row, which sits at 760 - temp3 - temp4 - 20 - 30 - 140. The two 142-point
            // steps after it match the row spacing.
            height = 760 - temp3 - temp4 - 20 - 30 - 152;
            contect.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 160f, height, 0);
            contect.ShowTextAligned(Element.ALIGN_LEFT, "(单位资质专用章)", pdfCommon.document.PageSize.Left + 440f, height, 0);
            height -= 142f;
            contect.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 160f, height, 0);
            contect.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440f, height, 0);
            height -= 142f;
            contect.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Left + 138f, height, 0);
            contect.ShowTextAligned(Element.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 425f, height, 0);
            // Closes the text block that BeginText opened, and every ShowTextAligned above depends
            // on that pairing.
            contect.EndText();
        }

        /// <summary>
        /// 写入项目汇总表
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        public static void WriteXmhz(XmData xm, Alvorio.CreatePdf.Report report, PdfCommon pdfCommon)
        {
            // Starts the table page on a fresh page. The title and the "工程名称" line go into the
            // chapter ahead of the table.
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            chapter.Add(title);

            Phrase phrase = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, iTextSharp.text.Font.NORMAL));
            Chunk ck = new Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9, iTextSharp.text.Font.NORMAL));
            phrase.Add(ck);
            chapter.Add(phrase); //工程名称

            // The relative widths make six columns. The first three header cells fill the number,
            // name and amount columns, and the nested three-column table supplies the grouped "其中"
            // heading with its three sub-headings.
            float[] width = { 1f, 4f, 2f, 2f, 2f, 2f };
            Font fonttitle = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontcontent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            PdfPTable pdfPTable = pdfCommon.CreatePDFTable(width);
            pdfCommon.AddToCell(pdfPTable, "序号", 1, 1, 1, 5, fonttitle);
            pdfCommon.AddToCell(pdfPTable, "单项工程名称", 1, 1, 1, 5, fonttitle);
            pdfCommon.AddToCell(pdfPTable, "金额（元）", 1, 1, 1, 5, fonttitle);

            width = new float[] { 2f, 2f, 2f };

            PdfPTable pdfCell = pdfCommon.CreatePDFTable(width);
            pdfCommon.AddToCell(pdfCell, "其中：(元)", 1, 4, 1, 5, fonttitle);
            pdfCommon.AddToCell(pdfCell, "暂估价", 1, 1, 1, 5, fonttitle);
            pdfCommon.AddToCell(pdfCell, "安全文明施工费", 1, 1, 1, 5, fonttitle);
            pdfCommon.AddToCell(pdfCell, "规费", 1, 1, 1, 5, fonttitle);
            pdfCommon.AddToCell(pdfPTable, pdfCell, 1, 4);

            int nusub = 1;
            decimal zzj_hj = 0;
            decimal zgj_hj = 0;
            decimal aqwmf_hj = 0;
            decimal gf_hj = 0;
            // Only gGcList entries with Lb == 2 become rows, numbered from 1 in list order. The
            // Mc, Zzj, Zgj, Aqwmf and Gf keys are read with the indexer, without the ContainsKey
            // fallback that the cover page uses.
            foreach (var gcTemp in xm.gGcList.Where(s => s.Lb == 2))
            {
                pdfCommon.AddToCell(pdfPTable, nusub++.ToString(), 1, 1, 1, 5, fontcontent);
                pdfCommon.AddToCell(pdfPTable, gcTemp.DicData["Mc"], 1, 1, 0, 5, fontcontent, "");

                // Each running total adds the value after it is parsed and rounded to 4 places.
                // The cell itself shows ConvertToJe of the raw string, so the totals row is built
                // from the parsed values, not from the displayed text.
                decimal zzj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(gcTemp.DicData["Zzj"]), 4);
                zzj_hj += zzj;
                pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(gcTemp.DicData["Zzj"]), 1, 1, 2, 5, fontcontent);

                decimal zgj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(gcTemp.DicData["Zgj"]), 4);
                zgj_hj += zgj;
                pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(gcTemp.DicData["Zgj"]), 1, 1, 2, 5, fontcontent);

                decimal aqwmf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(gcTemp.DicData["Aqwmf"]), 4);
                aqwmf_hj += aqwmf;
                pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(gcTemp.DicData["Aqwmf"]), 1, 1, 2, 5, fontcontent);

                decimal gf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(gcTemp.DicData["Gf"]), 4);
                gf_hj += gf;
                pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(gcTemp.DicData["Gf"]), 1, 1, 2, 5, fontcontent);
            }
            // Every QtxxList entry keyed "招标代理费" adds another numbered row, continuing the count
            // from the gGcList rows. Its value goes only into the amount total, and the three
            // breakdown cells stay blank so the row still fills all six columns.
            foreach (var gcTemp in xm.QtxxList)
            {
                if (gcTemp.DicData["Key"] == "招标代理费")
                {
                    pdfCommon.AddToCell(pdfPTable, nusub++.ToString(), 1, 1, 1, 5, fontcontent);
                    pdfCommon.AddToCell(pdfPTable, gcTemp.DicData["Key"], 1, 1, 0, 5, fontcontent);

                    decimal zzj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(gcTemp.DicData["Value"]), 4);
                    zzj_hj += zzj;
                    pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(gcTemp.DicData["Value"]), 1, 1, 2, 5, fontcontent);

                    pdfCommon.AddToCell(pdfPTable, "", 1, 1, 2, 5, fonttitle);
                    pdfCommon.AddToCell(pdfPTable, "", 1, 1, 2, 5, fonttitle);
                    pdfCommon.AddToCell(pdfPTable, "", 1, 1, 2, 5, fonttitle);
                }
            }
            // The totals row is emitted only when the report's sum settings ask for it. The four
            // totals are printed in the same column order as the body rows.
            if (report.ReportTableSum.IsPrint)
            {
                //合计金额
                Font fonthz = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(pdfPTable, "合计", 1, 2, 1, 5, fonthz);

                pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(zzj_hj.ToString()), 1, 1, 2, 5, fonthz);

                pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(zgj_hj.ToString()), 1, 1, 2, 5, fonthz);

                pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(aqwmf_hj.ToString()), 1, 1, 2, 5, fonthz);

                pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(gf_hj.ToString()), 1, 1, 2, 5, fonthz);
            }
            // The table is attached to the chapter, and chapter.NewPage makes the next content
            // start on a new page. The chapter reaches the document only after all rows are in
            // place.
            chapter.Add(pdfPTable);
            chapter.NewPage();
            pdfCommon.document.Add(chapter);
        }

        /// <summary>
        /// 单项发承包投标价格汇总表
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        public static void WriteDxhz_TB(XmData xm, Alvorio.CreatePdf.Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            chapter.Add(title);

            Phrase phrase = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, iTextSharp.text.Font.NORMAL));
            Chunk ck = new Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9, iTextSharp.text.Font.NORMAL));
            phrase.Add(ck);
            chapter.Add(phrase); //工程名称

            // The widths differ from the project summary only in the wider third column.
            float[] width = { 1f, 4f, 3f, 2f, 2f, 2f };
            Font fonttitle = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontcontent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            PdfPTable pdfPTable = pdfCommon.CreatePDFTable(width);
            pdfCommon.AddToCell(pdfPTable, "序号", 1, 1, 1, 5, fonttitle);
            pdfCommon.AddToCell(pdfPTable, "单位工程名称", 1, 1, 1, 5, fonttitle);
            pdfCommon.AddToCell(pdfPTable, "金额（元）", 1, 1, 1, 5, fonttitle);

            width = new float[] { 2f, 2f, 2f };

            PdfPTable pdfCell = pdfCommon.CreatePDFTable(width);
            pdfCommon.AddToCell(pdfCell, "其中：(元)", 1, 3, 1, 5, fonttitle);
            pdfCommon.AddToCell(pdfCell, "暂估价", 1, 1, 1, 5, fonttitle);
            pdfCommon.AddToCell(pdfCell, "安全文明施工费", 1, 1, 1, 5, fonttitle);
            pdfCommon.AddToCell(pdfCell, "规费", 1, 1, 1, 5, fonttitle);
            pdfCommon.AddToCell(pdfPTable, pdfCell, 1, 3);

            // hz_hj, hz_hj2, hz_hj3 and zgg_hj2 accumulate the totals across all rows. glf_hj,
            // zgg_hj and qzgg_hj are reset for each row and hold that row's cell values.
            decimal glf_hj = 0;
            decimal zgg_hj = 0;
            decimal zgg_hj2 = 0;
            decimal qzgg_hj = 0;
            decimal hz_hj = 0;
            decimal hz_hj2 = 0;
            decimal hz_hj3 = 0;
            int nusub = 1;
            // Each gGcList entry with Lb == 3 gives one row. Its six cells are filled left to
            // right in this order: number, name, amount, 暂估价, 安全文明施工费 and 规费.
            foreach (var gcTemp in xm.gGcList.Where(s => s.Lb == 3))
            {
                decimal hz = 0;
                glf_hj = 0;
                zgg_hj = 0;
                qzgg_hj = 0;
                pdfCommon.AddToCell(pdfPTable, nusub.ToString(), 1, 1, 1, 5, fontcontent);
                pdfCommon.AddToCell(pdfPTable, gcTemp.DicData["Mc"], 1, 1, 0, 5, fontcontent, "");
                foreach (var dwtemp in gcTemp.ListDwhz)
                {
                    // When more than one ListDwhz entry has Fylb "6", the cell shows only the last
                    // Hj, but every one of them is added to hz_hj. An empty Hj counts as 0.
                    if (dwtemp.DicData["Fylb"] == "6")
                    {
                        glf_hj = Convert.ToDecimal(dwtemp.DicData["Hj"] == "" ? "0" : dwtemp.DicData["Hj"]);
                        hz_hj += glf_hj;
                    }
                    // A Fylb "4" entry fills the 规费 cell, which is written last for the row.
                    // Because of the else, a "4" entry never also counts toward 暂估价.
                    if (dwtemp.DicData["Fylb"] == "4")
                    {
                        zgg_hj = Convert.ToDecimal(dwtemp.DicData["Hj"] == "" ? "0" : dwtemp.DicData["Hj"]);
                        hz_hj2 += zgg_hj;
                    }
                    else if (dwtemp.DicData["Fylb"] == "1" || dwtemp.DicData["Fylb"] == "2.1")
                    {
                        // Entries with Fylb "1" or "2.1" add their Zgj into the row's 暂估价. With
                        // Zgj "200" on the first and "" on the second, hz is 200.
                        hz = hz + Convert.ToDecimal(dwtemp.DicData["Zgj"] == "" ? "0" : dwtemp.DicData["Zgj"]);
                        hz_hj3 = hz_hj3 + Convert.ToDecimal(dwtemp.DicData["Zgj"] == "" ? "0" : dwtemp.DicData["Zgj"]);
                    }
                }
                // The amount cell has to be written here, before the ListQtxm loop, because cells
                // fill left to right and the 暂估价 cell is not complete until that loop ends.
                pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(glf_hj.ToString()), 1, 1, 2, 5, fontcontent);
                foreach (var csxmtemp in gcTemp.ListQtxm)
                {
                    // ListQtxm entries with Xmlb "2.2" add their Hj to the same 暂估价 sum.
                    // Continuing the example, an Hj of "50" makes hz 250.
                    if (csxmtemp.DicData["Xmlb"] == "2.2")
                    {
                        hz = hz + Convert.ToDecimal(csxmtemp.DicData["Hj"] == "" ? "0" : csxmtemp.DicData["Hj"]);
                        hz_hj3 = hz_hj3 + Convert.ToDecimal(csxmtemp.DicData["Hj"] == "" ? "0" : csxmtemp.DicData["Hj"]);
                    }
                }
                pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(hz.ToString()), 1, 1, 2, 5, fontcontent);

                // Only the first ListCsxm entry with Xmlb "1" is used, because of the break. It
                // supplies the 安全文明施工费 cell and its total, and the cell stays 0 when no such entry
                // exists.
                foreach (var qtxmtemp in gcTemp.ListCsxm)
                {
                    if (qtxmtemp.DicData["Xmlb"] == "1")
                    {
                        qzgg_hj = Convert.ToDecimal(qtxmtemp.DicData["Hj"] == "" ? "0" : qtxmtemp.DicData["Hj"]);
                        zgg_hj2 += qzgg_hj;
                        break;
                    }
                }
                pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(qzgg_hj.ToString()), 1, 1, 2, 5, fontcontent);
                pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(zgg_hj.ToString()), 1, 1, 2, 5, fontcontent);
                nusub++;
            }
            // Totals are rounded to 2 places before formatting. The label cell uses the sum font
            // while the amount cells use the content font.
            if (report.ReportTableSum.IsPrint)
            {
                //合计金额
                Font fonthz = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(pdfPTable, "合计", 1, 2, 1, 5, fonthz);
                pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(hz_hj, 2).ToString()), 1, 1, 2, 5, fontcontent);
                pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(hz_hj3, 2).ToString()), 1, 1, 2, 5, fontcontent);
                pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgg_hj2, 2).ToString()), 1, 1, 2, 5, fontcontent);
                pdfCommon.AddToCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(hz_hj2, 2).ToString()), 1, 1, 2, 5, fontcontent);
            }
            // As in the project summary, the chapter goes to the document only after the table is
            // complete, with a page break requested after it.
            chapter.Add(pdfPTable);
            chapter.NewPage();
            pdfCommon.document.Add(chapter);
        }

    }
}
