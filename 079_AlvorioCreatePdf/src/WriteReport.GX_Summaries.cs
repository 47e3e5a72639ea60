/*
 * Renders five report pages into the shared PdfCommon document: a bid cover page drawn at absolute
 * positions, a compilation-notes page, two project summary tables that differ only in their total
 * row, and a per-unit summary table. Each method first calls pdfCommon.NewPage(1) and builds a
 * chapter from report.ReportChapter. The cover page adds that chapter empty and then writes
 * straight into the writer's direct content. The other pages fill the chapter with a title, a
 * project-name line and a PdfPTable, then add the chapter to pdfCommon.document. Amounts are
 * parsed with WriteCommon.ConvertToDecimal and formatted with WriteCommon.ConvertToJe.
 */
using System;
using System.Linq;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Alvorio.CreatePdf
{
    internal partial class WriteReport
    {
        public static void Fy_TB_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);

            Chapter objChapter = pdfCommon.CreateChapter(report.ReportChapter, true);

            //主体:
            pdfCommon.document.Add(objChapter);
            // Direct content ignores the document's flowing layout, so each string below needs
            // explicit coordinates and nothing here advances the text cursor.
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            // Every ShowTextAligned call below must stay between this BeginText and the EndText at
            // the end of the method.
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 18);

            // The presence check is on the "Mc" dictionary key, but the text comes from the Mc
            // property. When the key is absent the string is empty, so temp is 0, the loop draws
            // nothing and iGsh stays 0.
            string strGcmc = xm.Xmxx.DicData.ContainsKey("Mc") ? xm.Xmxx.Mc : "";

            int length = 25;
            int iGsh = 0;
            // temp is the ceiling of Length / length, i.e. the number of chunks. For a
            // 60-character name: 60 % 25 = 10, so temp = 60 / 25 + 1 = 3, giving chunks of 25, 25
            // and 10.
            int temp = strGcmc.Length % length == 0 ? (strGcmc.Length / length) : (strGcmc.Length / length) + 1;
            // A 50-underscore rule. It is only prefixed with spaces and suffixed with 工程 on the
            // last pass, so just the final line carries that suffix.
            string strGgx = "".PadLeft(length * 2, '_');
            for (int i = 0; i < temp; i++)
            {
                string stemp = "";
                if (i == temp - 1)
                {
                    // The last chunk takes the remainder, or a full 25 when the length is an exact
                    // multiple. For 50 characters: temp = 2 and the last call is Substring(25,
                    // 25).
                    stemp = strGcmc.Substring(i * length, strGcmc.Length % length == 0 ? length : strGcmc.Length % length);
                    strGgx = "    " + strGgx + "工程";
                }
                else
                {
                    stemp = strGcmc.Substring(i * length, length);
                    // iGsh grows by 20 for every chunk except the last. The 60-character example
                    // gives iGsh = 40, which lowers the title and every row below it.
                    iGsh += 20;
                }
                // Chunks are centred 18 points right of the page middle, starting at baseline 802
                // and stepping down 30 per chunk. The rule at 800 sits 2 points lower.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, stemp, pdfCommon.document.PageSize.Width / 2 + 18, 802 - i * 30, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strGgx, pdfCommon.document.PageSize.Width / 2 + 18, 800 - i * 30, 0);
            }

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 21);
            // This configured title size is the one in effect when the title is drawn.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title starts 50 points left of centre, 125 points below the top, minus iGsh.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 - 50, pdfCommon.document.PageSize.Height - iGsh - 125, 0);

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 12);

            // Labels start at x = 85 and values at x = 180 for every row on this page.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招    标    人:", 85, pdfCommon.document.PageSize.Height - iGsh - 140, 0);
            strGcmc = xm.Ztbxx.DicData.ContainsKey("Zbr") ? xm.Ztbxx.DicData["Zbr"] : "";
            length = 26;
            int iGsh1 = 0;
            // The 招标人 value wraps at 26 characters. iGsh1 gains 20 for each chunk beyond the
            // first, which moves every row below down.
            temp = strGcmc.Length % length == 0 ? (strGcmc.Length / length) : (strGcmc.Length / length) + 1;
            strGgx = "".PadLeft(length * 2, '_');

            for (int i = 0; i < temp; i++)
            {
                string stemp = "";
                if (i == temp - 1)
                {
                    stemp = strGcmc.Substring(i * length, strGcmc.Length % length == 0 ? length : strGcmc.Length % length);
                }
                else
                {
                    stemp = strGcmc.Substring(i * length, length);
                    iGsh1 += 20;
                }
                // Successive chunks step down 20 points. The value baseline sits 2 points above
                // its underscore rule.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, stemp, 180, pdfCommon.document.PageSize.Height - iGsh - 138 - i * 20, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strGgx, 180, pdfCommon.document.PageSize.Height - iGsh - 140 - i * 20, 0);
            }
            strGcmc = xm.Xmxx.DicData.ContainsKey("Mc") ? xm.Xmxx.Mc : "";
            // From here on, row heights subtract both iGsh and iGsh1, so growth in either the
            // cover name or 招标人 shifts this row.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工  程  名  称:", 85, pdfCommon.document.PageSize.Height - iGsh - iGsh1 - 165, 0);

            // Unlike iGsh and iGsh1, iGsh2 grows by 20 on every pass, including the first. A
            // 30-character name gives temp = 2 and iGsh2 = 40; an empty name gives 0.
            int iGsh2 = 0;
            length = 26;
            temp = strGcmc.Length % length == 0 ? (strGcmc.Length / length) : (strGcmc.Length / length) + 1;
            strGgx = "".PadLeft(length * 2, '_');

            for (int i = 0; i < temp; i++)
            {
                string stemp = "";
                if (i == temp - 1)
                {
                    stemp = strGcmc.Substring(i * length, strGcmc.Length % length == 0 ? length : strGcmc.Length % length);
                }
                else
                {
                    stemp = strGcmc.Substring(i * length, length);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, stemp, 180, pdfCommon.document.PageSize.Height - iGsh - 168 - iGsh1 - i * 20, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strGgx, 180, pdfCommon.document.PageSize.Height - iGsh - 170 - iGsh1 - i * 20, 0);
                iGsh2 += 20;
            }

            // The raw Zzj text is printed as-is on the lower-case row. It is also converted to a
            // decimal for the upper-case row.
            string tbzj = xm.Ztbxx.DicData.ContainsKey("Zzj") ? xm.Ztbxx.DicData["Zzj"] : "";
            // The label string carries its own underscore rule. The value is drawn 2 points above
            // it at x = 180.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标总价(小写): ____________________________________________________", 85, pdfCommon.document.PageSize.Height - iGsh - 180 - iGsh1 - iGsh2, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tbzj, 180, pdfCommon.document.PageSize.Height - iGsh - 178 - iGsh1 - iGsh2, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "        (大写): ____________________________________________________", 85, pdfCommon.document.PageSize.Height - iGsh - 200 - iGsh1 - iGsh2, 0);
            // An empty total becomes "0" before conversion. Convert.ToDecimal parses with the
            // current culture and throws FormatException on non-numeric text.
            strGcmc = WriteCommon.MoneyChange(Convert.ToDecimal(tbzj == "" ? "0" : tbzj));
            length = 26;
            temp = strGcmc.Length % length == 0 ? (strGcmc.Length / length) : (strGcmc.Length / length) + 1;
            // This rule is 54 underscores long: 26 × 2 plus 2.
            strGgx = "".PadLeft(length * 2, '_') + "__";

            for (int i = 0; i < temp; i++)
            {
                string stemp = "";
                if (i == temp - 1)
                {
                    stemp = strGcmc.Substring(i * length, strGcmc.Length % length == 0 ? length : strGcmc.Length % length);
                }
                else
                {
                    stemp = strGcmc.Substring(i * length, length);
                }
                // The y value here has no term in i.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, stemp, 180, pdfCommon.document.PageSize.Height - iGsh - 198 - iGsh1 - iGsh2, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strGgx, 180, pdfCommon.document.PageSize.Height - iGsh - 200 - iGsh1 - iGsh2, 0);
                // iGsh1 is reused, so it now carries both the 招标人 wrap and the money-text chunk
                // count. For example, a 30-character 招标人 (20) plus one money chunk (20) gives
                // iGsh1 = 40 for every later row.
                iGsh1 += 20;
            }

            // This signature row sits 100 points below the upper-case money row.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投  标  人: ________________________________________________________", 85, pdfCommon.document.PageSize.Height - iGsh - 300 - iGsh1 - iGsh2, 0);
            strGcmc = xm.Ztbxx.DicData.ContainsKey("Tbr") ? xm.Ztbxx.DicData["Tbr"] : "";
            length = 25;
            temp = strGcmc.Length % length == 0 ? (strGcmc.Length / length) : (strGcmc.Length / length) + 1;
            strGgx = "".PadLeft(length * 2, '_');
            for (int i = 0; i < temp; i++)
            {
                string stemp = "";
                if (i == temp - 1)
                {
                    stemp = strGcmc.Substring(i * length, strGcmc.Length % length == 0 ? length : strGcmc.Length % length);
                }
                else
                {
                    stemp = strGcmc.Substring(i * length, length);
                }
                // The first chunk is raised by (temp - 1) × 20 and later chunks step down 20, so
                // the last chunk lands 2 points above the label's rule. With temp = 3 the offsets
                // are -258, -278 and -298, so a long value grows upward without moving later rows.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, stemp, 180, pdfCommon.document.PageSize.Height - iGsh - 298 + (temp - 1) * 20 - i * 20 - iGsh1 - iGsh2, 0);
            }

            // The label spans two lines; the rule sits on the second line, 20 points lower.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", 85, pdfCommon.document.PageSize.Height - iGsh - 370 - iGsh1 - iGsh2, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ________________________________________________________", 85, pdfCommon.document.PageSize.Height - iGsh - 390 - iGsh1 - iGsh2, 0);
            strGcmc = xm.Ztbxx.DicData.ContainsKey("TbrDb") ? xm.Ztbxx.DicData["TbrDb"] : "";
            length = 25;
            temp = strGcmc.Length % length == 0 ? (strGcmc.Length / length) : (strGcmc.Length / length) + 1;
            strGgx = "".PadLeft(length * 2, '_');

            for (int i = 0; i < temp; i++)
            {
                string stemp = "";
                if (i == temp - 1)
                {
                    stemp = strGcmc.Substring(i * length, strGcmc.Length % length == 0 ? length : strGcmc.Length % length);
                }
                else
                {
                    stemp = strGcmc.Substring(i * length, length);
                }
                // This uses the same upward-growing layout as 投标人, anchored 2 points above the
                // rule at offset 390.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, stemp, 180, pdfCommon.document.PageSize.Height - iGsh - 388 + (temp - 1) * 20 - i * 20 - iGsh1 - iGsh2, 0);
            }
            // The compiler row sits 90 points below the authorised-signer rule.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编  制  人: ________________________________________________________", 85, pdfCommon.document.PageSize.Height - iGsh - 480 - iGsh1 - iGsh2, 0);
            strGcmc = xm.Ztbxx.DicData.ContainsKey("Bzr") ? xm.Ztbxx.DicData["Bzr"] : "";
            length = 25;
            temp = strGcmc.Length % length == 0 ? (strGcmc.Length / length) : (strGcmc.Length / length) + 1;
            strGgx = "".PadLeft(length * 2, '_');
            for (int i = 0; i < temp; i++)
            {
                string stemp = "";
                if (i == temp - 1)
                {
                    stemp = strGcmc.Substring(i * length, strGcmc.Length % length == 0 ? length : strGcmc.Length % length);
                }
                else
                {
                    stemp = strGcmc.Substring(i * length, length);
                }
                // The same upward layout again, anchored at offset 478 so the last chunk meets the
                // rule at 480.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, stemp, 180, pdfCommon.document.PageSize.Height - iGsh - 478 + (temp - 1) * 20 - i * 20 - iGsh1 - iGsh2, 0);
            }
            string str = xm.Ztbxx.DicData.ContainsKey("BzTime") ? xm.Ztbxx.DicData["BzTime"] : "";
            // A non-empty BzTime is parsed with Convert.ToDateTime under the current culture,
            // which throws FormatException on unparsable text. An empty value leaves the label
            // with no date.
            str = str != "" ? Convert.ToDateTime(str).ToString("yyyy年MM月dd日") : "";
            string str1 = "时    间: " + str;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str1, 85, pdfCommon.document.PageSize.Height - iGsh - 510 - iGsh1 - iGsh2, 0);
            // The 10-point stamp hints below sit 15, 15 and 10 points under the 300, 390 and 480
            // rows. They start 20 points left of centre.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - iGsh - 315 - iGsh1 - iGsh2, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - iGsh - 405 - iGsh1 - iGsh2, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - iGsh - 490 - iGsh1 - iGsh2, 0);

            // This closes the text block opened before the project name was drawn.
            cb.EndText();
        }

        /// <summary>
        /// Builds the compilation-notes page: a centred title, the project name, then a one-column
        /// table. The table gets one cell for each QtxxList entry whose "Key" is 编制说明. Several
        /// matches give several rows; no match leaves the table without body cells. The chapter is
        /// added to the document only after all content is in place.
        /// </summary>
        public static void ZongSMwrite(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);

            Chapter objChapter = pdfCommon.CreateChapter(report.ReportChapter, true);

            ///标题
            Paragraph ph_BigTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, (int)report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            // The content font is built early because only the notes cells use it.
            Font tablecontent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, (int)report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            {
                ph_BigTitle.Alignment = Element.ALIGN_CENTER;
                objChapter.Add(ph_BigTitle);
            }

            //工程名称
            {
                // The project-name label and value use a fixed 9-point 宋体 font, independent of the
                // report's font settings.
                Phrase ph_gcmc = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                iTextSharp.text.Chunk cr_Gcmc = new iTextSharp.text.Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                ph_gcmc.Add(cr_Gcmc);
                objChapter.Add(ph_gcmc);
            }

            // With a single width entry, that column takes the whole table width.
            float[] dims = { 10 };
            PdfPTable tb1 = pdfCommon.CreatePDFTable(dims);

            foreach (var qb in xm.QtxxList)
            {
                if (qb.DicData["Key"] == "编制说明")
                {
                    pdfCommon.AddToCell(tb1, qb.DicData["Value"], 1, 1, 0, 5, tablecontent);
                }
            }

            objChapter.Add(tb1);

            // This marks a page break inside the chapter after the table. The chapter, with
            // everything added to it, reaches the document in the single Add call that follows.
            objChapter.NewPage();
            pdfCommon.document.Add(objChapter);
        }

        /// <summary>
        /// Builds the project summary: one row for each gGcList entry with Lb == 2, in list order.
        /// The amount comes from the entry's own Zzj. 暂估价 and 安全文明施工费 are summed from its
        /// Children's Zgj and Aqwmf. Three running totals feed an optional total row.
        /// </summary>
        public static void WriteXmhz_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);

            Chapter objChapter = pdfCommon.CreateChapter(report.ReportChapter, true);

            ///表头
            Paragraph ph_BigTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, (int)report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            {
                ph_BigTitle.Alignment = Element.ALIGN_CENTER;
                objChapter.Add(ph_BigTitle);
            }

            //工程名称
            {

                Phrase ph_gcmc = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                iTextSharp.text.Chunk cr_Gcmc = new iTextSharp.text.Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                ph_gcmc.Add(cr_Gcmc);
                objChapter.Add(ph_gcmc);
            }

            //表格
            float[] dims = { 1f, 5f, 3f, 3f, 3f };
            Font tableheader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, (int)report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tablecontent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, (int)report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            // Widths are relative, 1:5:3:3:3 out of 15. The 序号 column gets 1/15 of the table width
            // and the name column 5/15.
            PdfPTable tb1 = pdfCommon.CreatePDFTable(dims);

            pdfCommon.AddToCell(tb1, "序号", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(tb1, "单项工程名称", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(tb1, "金额（元）", 1, 1, 1, 5, tableheader);

            float[] dims11 = { 2f, 2f };
            // tb12 is a nested two-column table holding the 其中 heading over 暂估价 and 安全文明施工费. It
            // stands in for tb1's last two header columns.
            PdfPTable tb12 = pdfCommon.CreatePDFTable(dims11);
            pdfCommon.AddToCell(tb12, "其中：(元)", 1, 2, 1, 5, tableheader);
            pdfCommon.AddToCell(tb12, "暂估价", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(tb12, "安全文明施工费", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(tb1, tb12, 1, 2);

            // These totals hold, in order, the sum of Zzj, the children's 暂估价 and the children's
            // 安全文明施工费; go by the assignments below, not the names.
            decimal dw_Wjbf = 0;
            decimal dw_Gcxj = 0;
            decimal dw_Rgf = 0;
            // Row numbers start at 1 and advance only for rows that pass the Lb filter.
            int rowIndex = 1;

            foreach (Dwgc dg in xm.gGcList.Where(s => s.Lb == 2))
            {
                pdfCommon.AddToCell(tb1, (rowIndex++).ToString(), 1, 1, 1, 5, tablecontent);
                pdfCommon.AddToCell(tb1, dg.DicData["Mc"], 1, 1, 0, 5, tablecontent, "");

                // The total uses the parsed decimal, while the cell shows ConvertToJe of the raw
                // string, so both come from the same Zzj value by separate conversions.
                decimal ww = WriteCommon.ConvertToDecimal(dg.DicData["Zzj"]);

                pdfCommon.AddToCell(tb1, WriteCommon.ConvertToJe(dg.DicData["Zzj"].ToString()), 1, 1, 2, 5, tablecontent);
                // The per-row sums restart at 0 for each entry. For children with Zgj 100 and
                // 50.5, xg = 150.5. An entry with no children shows 0 in both columns.
                decimal wx = 0, xg = 0;
                foreach (Dwgc gc in dg.Children)
                {
                    xg += WriteCommon.ConvertToDecimal(gc.DicData["Zgj"]);
                    wx += WriteCommon.ConvertToDecimal(gc.DicData["Aqwmf"]);
                }
                pdfCommon.AddToCell(tb1, WriteCommon.ConvertToJe(xg.ToString()), 1, 1, 2, 5, tablecontent);
                pdfCommon.AddToCell(tb1, WriteCommon.ConvertToJe(wx.ToString()), 1, 1, 2, 5, tablecontent);

                // These accumulate the grand totals across all printed rows.
                dw_Wjbf += ww;
                dw_Gcxj += xg;
                dw_Rgf += wx;
            }

            // The total row is emitted only when configured. A blank cell fills the 序号 column so
            // that five cells complete the row.
            if (report.ReportTableSum.IsPrint)
            {
                Font tablesum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, (int)report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(tb1, "", 1, 1, 1, 5, tablesum);
                pdfCommon.AddToCell(tb1, "预算价合计", 1, 1, 1, 5, tablesum);
                pdfCommon.AddToCell(tb1, WriteCommon.ConvertToJe(dw_Wjbf.ToString()), 1, 1, 2, 5, tablesum);
                pdfCommon.AddToCell(tb1, WriteCommon.ConvertToJe(dw_Gcxj.ToString()), 1, 1, 2, 5, tablesum);
                pdfCommon.AddToCell(tb1, WriteCommon.ConvertToJe(dw_Rgf.ToString()), 1, 1, 2, 5, tablesum);
            }
            objChapter.Add(tb1);

            objChapter.NewPage();
            pdfCommon.document.Add(objChapter);

        }


        /// <summary>
        /// Same table as WriteXmhz_GX, built row for row the same way. Only the total row differs:
        /// it has four cells, with 预算价合计 given a 2 in its span argument in place of the blank 序号
        /// cell plus a label.
        /// </summary>
        public static void WriteXmhz_BD_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);

            Chapter objChapter = pdfCommon.CreateChapter(report.ReportChapter, true);

            ///表头
            Paragraph ph_BigTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, (int)report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            {
                ph_BigTitle.Alignment = Element.ALIGN_CENTER;
                objChapter.Add(ph_BigTitle);
            }

            //工程名称
            {

                Phrase ph_gcmc = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                iTextSharp.text.Chunk cr_Gcmc = new iTextSharp.text.Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                ph_gcmc.Add(cr_Gcmc);
                objChapter.Add(ph_gcmc);
            }

            //表格
            float[] dims = { 1f, 5f, 3f, 3f, 3f };
            Font tableheader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, (int)report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tablecontent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, (int)report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            PdfPTable tb1 = pdfCommon.CreatePDFTable(dims);

            pdfCommon.AddToCell(tb1, "序号", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(tb1, "单项工程名称", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(tb1, "金额（元）", 1, 1, 1, 5, tableheader);

            float[] dims11 = { 2f, 2f };
            PdfPTable tb12 = pdfCommon.CreatePDFTable(dims11);
            pdfCommon.AddToCell(tb12, "其中：(元)", 1, 2, 1, 5, tableheader);
            pdfCommon.AddToCell(tb12, "暂估价", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(tb12, "安全文明施工费", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(tb1, tb12, 1, 2);

            decimal dw_Wjbf = 0;
            decimal dw_Gcxj = 0;
            decimal dw_Rgf = 0;
            int rowIndex = 1;

            foreach (Dwgc dg in xm.gGcList.Where(s => s.Lb == 2))
            {
                pdfCommon.AddToCell(tb1, (rowIndex++).ToString(), 1, 1, 1, 5, tablecontent);
                pdfCommon.AddToCell(tb1, dg.DicData["Mc"], 1, 1, 0, 5, tablecontent, "");

                decimal ww = WriteCommon.ConvertToDecimal(dg.DicData["Zzj"]);

                pdfCommon.AddToCell(tb1, WriteCommon.ConvertToJe(dg.DicData["Zzj"].ToString()), 1, 1, 2, 5, tablecontent);
                decimal wx = 0, xg = 0;
                foreach (Dwgc gc in dg.Children)
                {
                    xg += WriteCommon.ConvertToDecimal(gc.DicData["Zgj"]);
                    wx += WriteCommon.ConvertToDecimal(gc.DicData["Aqwmf"]);
                }
                pdfCommon.AddToCell(tb1, WriteCommon.ConvertToJe(xg.ToString()), 1, 1, 2, 5, tablecontent);
                pdfCommon.AddToCell(tb1, WriteCommon.ConvertToJe(wx.ToString()), 1, 1, 2, 5, tablecontent);

                dw_Wjbf += ww;
                dw_Gcxj += xg;
                dw_Rgf += wx;
            }

            if (report.ReportTableSum.IsPrint)
            {
                Font tablesum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, (int)report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // Four cells here against five in WriteXmhz_GX; the label cell's 2 argument keeps
                // the row aligned with the five columns.
                pdfCommon.AddToCell(tb1, "预算价合计", 1, 2, 1, 5, tablesum);
                pdfCommon.AddToCell(tb1, WriteCommon.ConvertToJe(dw_Wjbf.ToString()), 1, 1, 2, 5, tablesum);
                pdfCommon.AddToCell(tb1, WriteCommon.ConvertToJe(dw_Gcxj.ToString()), 1, 1, 2, 5, tablesum);
                pdfCommon.AddToCell(tb1, WriteCommon.ConvertToJe(dw_Rgf.ToString()), 1, 1, 2, 5, tablesum);
            }
            objChapter.Add(tb1);
            objChapter.NewPage();
            pdfCommon.document.Add(objChapter);

        }

        /// <summary>
        /// Builds the unit summary from gGcList entries with Lb == 3. Unlike the project summaries,
        /// every amount is read from the entry's own Zzj, Zgj and Aqwmf, with no summing over
        /// children. The total row uses the same four-cell layout as WriteXmhz_BD_GX.
        /// </summary>
        public static void WriteDxhz_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);

            Chapter objChapter = pdfCommon.CreateChapter(report.ReportChapter, true);

            ///表头
            Paragraph ph_BigTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, (int)report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            {
                ph_BigTitle.Alignment = Element.ALIGN_CENTER;
                objChapter.Add(ph_BigTitle);
            }

            //工程名称
            {

                Phrase ph_gcmc = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                iTextSharp.text.Chunk cr_Gcmc = new iTextSharp.text.Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                ph_gcmc.Add(cr_Gcmc);
                objChapter.Add(ph_gcmc);
            }

            //表格
            float[] dims = { 1f, 5f, 3f, 3f, 3f };
            Font tableheader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, (int)report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tablecontent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, (int)report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            PdfPTable tb1 = pdfCommon.CreatePDFTable(dims);

            pdfCommon.AddToCell(tb1, "序号", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(tb1, "单位工程名称", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(tb1, "金额（元）", 1, 1, 1, 5, tableheader);

            float[] dims11 = { 2f, 2f };
            PdfPTable tb12 = pdfCommon.CreatePDFTable(dims11);
            pdfCommon.AddToCell(tb12, "其中：(元)", 1, 2, 1, 5, tableheader);
            pdfCommon.AddToCell(tb12, "暂估价", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(tb12, "安全文明施工费", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(tb1, tb12, 1, 2);

            decimal dw_Wjbf = 0;
            decimal dw_Gcxj = 0;
            decimal dw_Rgf = 0;
            int rowIndex = 1;

            foreach (Dwgc dg in xm.gGcList.Where(s => s.Lb == 3))
            {
                pdfCommon.AddToCell(tb1, (rowIndex++).ToString(), 1, 1, 1, 5, tablecontent);
                pdfCommon.AddToCell(tb1, dg.DicData["Mc"], 1, 1, 0, 5, tablecontent, "");

                decimal ww = WriteCommon.ConvertToDecimal(dg.DicData["Zzj"]);
                // Each value is read straight from the row's dictionary. Two rows with Zgj 100 and
                // 200 give a 暂估价 total of 300.
                decimal xg = WriteCommon.ConvertToDecimal(dg.DicData["Zgj"]);
                decimal wx = WriteCommon.ConvertToDecimal(dg.DicData["Aqwmf"]);

                // Each cell formats the raw string again, while the totals use the parsed decimals
                // from the lines above.
                pdfCommon.AddToCell(tb1, WriteCommon.ConvertToJe(dg.DicData["Zzj"].ToString()), 1, 1, 2, 5, tablecontent);
                pdfCommon.AddToCell(tb1, WriteCommon.ConvertToJe(dg.DicData["Zgj"].ToString()), 1, 1, 2, 5, tablecontent);
                pdfCommon.AddToCell(tb1, WriteCommon.ConvertToJe(dg.DicData["Aqwmf"].ToString()), 1, 1, 2, 5, tablecontent);

                dw_Wjbf += ww;
                dw_Gcxj += xg;
                dw_Rgf += wx;
            }

            if (report.ReportTableSum.IsPrint)
            {
                Font tablesum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, (int)report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The label cell's 2 argument fills the first two columns, so the three totals
                // line up under the amount columns.
                pdfCommon.AddToCell(tb1, "预算价合计", 1, 2, 1, 5, tablesum);
                pdfCommon.AddToCell(tb1, WriteCommon.ConvertToJe(dw_Wjbf.ToString()), 1, 1, 2, 5, tablesum);
                pdfCommon.AddToCell(tb1, WriteCommon.ConvertToJe(dw_Gcxj.ToString()), 1, 1, 2, 5, tablesum);
                pdfCommon.AddToCell(tb1, WriteCommon.ConvertToJe(dw_Rgf.ToString()), 1, 1, 2, 5, tablesum);
            }
            objChapter.Add(tb1);
            objChapter.NewPage();
            pdfCommon.document.Add(objChapter);
        }
    }
}
