/*
 * Builds pages of an iTextSharp PDF report from project data. It makes two table pages that fill a
 * section of a chapter passed in by the caller, three cover pages drawn as absolutely positioned
 * text on the writer's direct content, and a description page assembled in its own chapter. Every
 * method takes a shared PdfCommon, which holds the document and writer, and a Report, which
 * supplies titles, fonts and chapter settings. Each method starts with pdfCommon.NewPage(1). Table
 * rows come from QingBiaoData.DicData strings, and amounts are formatted through WriteCommon
 * helpers. Cover pages wrap long names into fixed-length lines and keep a running offset, geshu,
 * that moves every later line down by the extra height.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// Holds no fields: all state lives in the PdfCommon and Report passed to each static method,
    /// so the methods share nothing between calls.
    /// </summary>
    class WriteReport_TD
    {
        /// <summary>
        /// 国防税金
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteGfsj_LN(DataBaseInterFace.Model.Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Builds a section inside the caller's chapter. Nothing here adds that chapter to the
            // document, so the section is output only when the caller's chapter is.
            pdfCommon.NewPage(1);
            Section reportTitleSection = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            #region 标题
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            // In iTextSharp an Alignment of 1 equals Element.ALIGN_CENTER, so the title is
            // centred.
            title.Alignment = 1;
            reportTitleSection.Add(title);
            #endregion
            #region 表头，表内容字体格式
            Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            #endregion
            // The name line prints gc.Mc followed by gc.Bh in parentheses, in a fixed 9-point font
            // rather than one of the report's configured fonts.
            Phrase p = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9f, 0, Color.BLACK));
            Chunk c = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9f, 0, Color.BLACK));
            p.Add(c);
            reportTitleSection.Add(p);

            // These are six relative widths summing to 17, so the first column gets 1/17 of the
            // table width and the second and third get 5/17 each. Every row must fill exactly six
            // columns.
            float[] headerWidths = { 1, 5, 5, 2, 2,2 };
            PdfPTable table = pdfCommon.CreatePDFTable(headerWidths);
            // HeaderRows = 1 makes the first row, the six header cells added next, repeat at the
            // top of each page the table flows onto.
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "计算基础", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "计算基数", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "计算费率(％)", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, 5, headerFont);
            // Stays 0 when no item has Fylb "3", so the total row then prints zero.
            decimal sum_gfsj = 0;
            foreach (DataBaseInterFace.Model.QingBiaoData item in gc.ListGfsj)
            {
                // Items with Fylb "3" produce no table row; their Hj becomes the total. This is an
                // assignment, not a sum, so the last such item wins. Example: items with Fylb 1,
                // 2, 3 and Hj 100, 50, 150 give two rows and a total of 150.
                if (item.DicData["Fylb"] == "3")
                {
                    sum_gfsj = WriteCommon.ConvertToDecimal(item.DicData["Hj"]);
                    continue;
                }
                pdfCommon.AddToCell(table, item.DicData["Xh"], 1, 1, 1, 5, contentFont);
                pdfCommon.AddToCell(table, item.DicData["Mc"], 1, 1, 0, 5, contentFont);
                pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, contentFont);
                // Js and Hj go to ConvertToJe as raw strings. Fl is first parsed to decimal,
                // rounded to 4 places by MathRound, and turned back into text for ConvertToFl.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.DicData["Js"]), 1, 1, 2, 5, contentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Fl"]), 4).ToString()), 1, 1, 2, 5, contentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.DicData["Hj"]), 1, 1, 2, 5, contentFont);
            }

            // When IsPrint is false the total row is omitted, and sum_gfsj is computed but never
            // shown.
            if (report.ReportTableSum.IsPrint)
            {
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The 5 here together with the single amount cell after it adds up to the table's
                // six columns, so this number must change if the column count does.
                pdfCommon.AddToCell(table, "合计", 1, 5, 1, 5, sumFont);
                // The total is rounded to 2 places before formatting, unlike the 4-place rounding
                // applied to rates.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sum_gfsj, 2).ToString()), 1, 1, 2, 5, sumFont);
            }
            pdfCommon.AddInSection(table, reportTitleSection);
            // Adds a page break to the section after the table, so whatever the caller writes next
            // starts on a fresh page.
            reportTitleSection.NewPage();

        }

        /// <summary>
        /// 封面
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteFy_BD_LN(DataBaseInterFace.Model.XmData xm, Report report, PdfCommon pdfCommon)
        {
            // The chapter is created and added to the document before any drawing. The cover text
            // that follows is drawn straight onto the writer's direct content and does not flow
            // through the chapter.
            pdfCommon.NewPage(1);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chap);

            // Direct-content coordinates are in points measured from the bottom-left corner, so a
            // larger y sits higher on the page. Every position below is a fixed offset from the
            // page centre, the left edge or the base line.
            PdfContentByte content = pdfCommon.pdfwriter.DirectContent;
            // All ShowTextAligned calls must fall between BeginText and the EndText at the end,
            // and a font must be set before the first one.
            content.BeginText();
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 23f);
            string gcmc = xm.Xmxx.Mc;
            int len = 18;
            int geshu = 0;
            // Gives the number of 18-character lines needed, rounded up. A 40-character name gives
            // 3, a 36-character name gives 2, and an empty name gives 0, so the loop is skipped
            // and geshu stays 0.
            int sss = ((gcmc.Length % len) == 0) ? (gcmc.Length / len) : (gcmc.Length / len) + 1;
            // Builds an underline string of 36 underscores that is drawn under each title line.
            string temp = "".PadLeft(len * 2, '_');
            for (int i = 0; i < sss; i++)
            {
                string ssss1;
                // The last line takes the leftover characters, or a full 18 when the length is an
                // exact multiple. temp gains the leading spaces and the trailing text only on this
                // iteration, so only the last underline carries them.
                if (i == sss - 1)
                {
                    ssss1 = gcmc.Substring(i * len, ((gcmc.Length % len) != 0) ? (gcmc.Length % len) : len);
                    temp = "    " + temp + "工程";
                }
                else
                {
                    ssss1 = gcmc.Substring(i * len, len);
                    // Each line except the last adds 20 to geshu. A 40-character name ends with
                    // geshu 40, which moves every field below down by 40 points.
                    geshu += 20;
                }
                // Line i is drawn at y 762 − 30i with its underline 2 points lower at 760 − 30i.
                // Both are centred 18 points right of the page middle.
                content.ShowTextAligned(Element.ALIGN_CENTER, ssss1, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 30, 0);
                content.ShowTextAligned(Element.ALIGN_CENTER, temp, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 30, 0);
            }

            #region 地址、电话、邮编等
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 26f);
            // The report title sits at 650 − geshu, so it stays below however many title lines
            // were drawn.
            content.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 650 - geshu, 0);

            content.SetFontAndSize(pdfCommon.SetBaseFont(), 16f);
            // gcmc is reused in turn for each field read from Ztbxx.DicData. Each value is drawn
            // before the variable is overwritten.
            gcmc = xm.Ztbxx.DicData["Zzj"];
            content.ShowTextAligned(Element.ALIGN_CENTER, "招标控制价(小写): ___________________________________", pdfCommon.document.PageSize.Width / 2 - 7, 600 - geshu, 0);
            // The raw Zzj string is drawn unchanged over the first blank line at 600 − geshu.
            content.ShowTextAligned(Element.ALIGN_CENTER, gcmc, pdfCommon.document.PageSize.Width / 2 + 18, 600 - geshu, 0);
            content.ShowTextAligned(Element.ALIGN_CENTER, "          (大写): ___________________________________", pdfCommon.document.PageSize.Width / 2 - 7, 570 - geshu, 0);
            // ConvertToDecimal reads an empty Zzj as zero; a non-numeric one still throws.
            string d_zj = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(gcmc));
            // If the MoneyChange text is longer than 15 characters, the first 15 go on the blank
            // at 570 − geshu. The rest go 28 points lower with an extra underline drawn 2 points
            // beneath them. Example: a 22-character result is split into 15 and 7 characters.
            if (d_zj.Length <= 15)
            {
                content.ShowTextAligned(Element.ALIGN_CENTER, d_zj, pdfCommon.document.PageSize.Width / 2 + 43, 570 - geshu, 0);
            }
            else
            {
                content.ShowTextAligned(Element.ALIGN_CENTER, d_zj.Substring(0, 15), pdfCommon.document.PageSize.Width / 2 + 43, 570 - geshu, 0);
                content.ShowTextAligned(Element.ALIGN_CENTER, d_zj.Substring(15), pdfCommon.document.PageSize.Width / 2 + 43, 542 - geshu, 0);
                content.ShowTextAligned(Element.ALIGN_CENTER, "     ___________________________________", pdfCommon.document.PageSize.Width / 2 + 43, 540 - geshu, 0);
            }
            content.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 50, 460 - geshu, 0);
            gcmc = xm.Ztbxx.DicData["Zbr"];
            // Values of up to 10 characters sit 2 points above the underline. For longer values,
            // the first 10 characters are drawn 20 points higher and the remainder on the line.
            // Example: a 14-character Zbr is split into 10 characters up and 4 on the line. Zxr,
            // ZbrDb, ZxrDb, Bzr and Fhr follow the same rule at their own x and y.
            if (gcmc.Length <= 10)
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc, pdfCommon.document.PageSize.Left + 125, 462 - geshu, 0);
            }
            else
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 482 - geshu, 0);
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(10), pdfCommon.document.PageSize.Left + 125, 462 - geshu, 0);
            }
            content.ShowTextAligned(Element.ALIGN_LEFT, "造价咨询人: ____________________", pdfCommon.document.PageSize.Left + 300, 460 - geshu, 0);
            gcmc = xm.Ztbxx.DicData["Zxr"];
            if (gcmc.Length <= 10)
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc, pdfCommon.document.PageSize.Left + 398, 462 - geshu, 0);
            }
            else
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 482 - geshu, 0);
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(10), pdfCommon.document.PageSize.Left + 398, 462 - geshu, 0);
            }
            content.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 29, 370 - geshu, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29, 350 - geshu, 0);
            gcmc = xm.Ztbxx.DicData["ZbrDb"];
            if (gcmc.Length <= 10)
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc, pdfCommon.document.PageSize.Left + 124, 352 - geshu, 0);
            }
            else
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(0, 10), pdfCommon.document.PageSize.Left + 124, 372 - geshu, 0);
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(10), pdfCommon.document.PageSize.Left + 124, 352 - geshu, 0);
            }
            content.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 370 - geshu, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300, 350 - geshu, 0);
            gcmc = xm.Ztbxx.DicData["ZxrDb"];
            if (gcmc.Length <= 10)
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc, pdfCommon.document.PageSize.Left + 398, 352 - geshu, 0);
            }
            else
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 372 - geshu, 0);
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(10), pdfCommon.document.PageSize.Left + 398, 352 - geshu, 0);
            }
            content.ShowTextAligned(Element.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50, 240 - geshu, 0);
            gcmc = gcmc = xm.Ztbxx.DicData["Bzr"];
            if (gcmc.Length <= 10)
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc, pdfCommon.document.PageSize.Left + 125, 242 - geshu, 0);
            }
            else
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 262 - geshu, 0);
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(10), pdfCommon.document.PageSize.Left + 125, 242 - geshu, 0);
            }
            content.ShowTextAligned(Element.ALIGN_LEFT, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 320, 240 - geshu, 0);
            gcmc = xm.Ztbxx.DicData["Fhr"];
            if (gcmc.Length <= 10)
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc, pdfCommon.document.PageSize.Left + 398, 242 - geshu, 0);
            }
            else
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 262 - geshu, 0);
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(10), pdfCommon.document.PageSize.Left + 398, 242 - geshu, 0);
            }

            gcmc = xm.Ztbxx.DicData["BzTime"];
            // A non-empty BzTime is parsed by Convert.ToDateTime using the current culture, which
            // throws FormatException if the text cannot be parsed. It is then rewritten as year,
            // month and day. An empty value skips parsing, and the blank placeholder is printed.
            if (gcmc != "")
            {
                DateTime bzTime = Convert.ToDateTime(gcmc);
                gcmc = bzTime.ToString("yyyy年MM月dd日");
            }
            if (gcmc.Length == 0)
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, "编制时间: 年 月 日", pdfCommon.document.PageSize.Left + 42, 150 - geshu, 0);
            }
            else
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, "编制时间:" + gcmc, pdfCommon.document.PageSize.Left + 42, 150 - geshu, 0);
            }
            // FhTime follows the same parse-and-reformat rule as BzTime, with its own placeholder
            // at x Left + 315.
            gcmc = xm.Ztbxx.DicData["FhTime"];
            if (gcmc != "")
            {
                gcmc = Convert.ToDateTime(gcmc).ToString("yyyy年MM月dd日");
            }
            if (gcmc.Length == 0)
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, "复核时间: 年 月 日", pdfCommon.document.PageSize.Left + 315, 150 - geshu, 0);
            }
            else
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, "复核时间:" + gcmc, pdfCommon.document.PageSize.Left + 315, 150 - geshu, 0);
            }
            // The 10-point notes each sit 10 points below their blank: 460 to 450, 350 to 340, and
            // 240 to 230, all shifted by geshu.
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 10f);
            content.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 450 - geshu, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 440, 450 - geshu, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 340 - geshu, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 440, 340 - geshu, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字盖章)", pdfCommon.document.PageSize.Left + 138, 230 - geshu, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 230 - geshu, 0);
            #endregion
            // Closes the text block opened by BeginText. Any drawing added to this cover must come
            // before this line.
            content.EndText();
        }

        /// <summary>
        /// 其他项目
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteQtxm_LN(DataBaseInterFace.Model.Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Same setup as the first table page: a new page, then a section inside the caller's
            // chapter, filled with a title and a name line.
            pdfCommon.NewPage(1);
            Section reportTitleSection = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            #region 标题
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = 1;
            reportTitleSection.Add(title);
            #endregion
            #region 表头，表内容字体格式
            Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            #endregion
            Phrase p = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9f, 0, Color.BLACK));
            Chunk c = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9f, 0, Color.BLACK));
            p.Add(c);
            reportTitleSection.Add(p);

            // Five relative widths summing to 12, so each row and the total row must fill exactly
            // five columns.
            float[] headerWidths = { 1, 4, 2, 2, 3 };
            PdfPTable table = pdfCommon.CreatePDFTable(headerWidths);
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "金额(元)", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "结算金额（元）", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, headerFont);
            decimal sum_qtxm = 0;
            foreach (DataBaseInterFace.Model.QingBiaoData item in gc.ListQtxm)
            {
                // Hj is rounded once to 4 places, and that same value is used for both the
                // displayed amount and the total.
                decimal hj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Hj"]), 4);
                // Only entries whose Xmlb contains no "." add to the total, so dotted sub-items
                // are shown but not counted twice. Example: Xmlb 1, 2, 2.1, 2.2 with Hj 100, 300,
                // 120, 80 gives a total of 400.
                if (item.DicData["Xmlb"].IndexOf(".") < 0)
                {
                    sum_qtxm += hj;
                }
                pdfCommon.AddToCell(table, item.DicData["Xh"], 1, 1, 1, 5, contentFont);
                pdfCommon.AddToCell(table, item.DicData["Mc"], 1, 1, 0, 5, contentFont);
                // Only an Xmlb of exactly "2.1" gets an empty amount cell. Other dotted entries
                // still print their amount.
                if (item.DicData["Xmlb"] == "2.1")
                {
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 2, contentFont);
                }
                else
                {
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(hj.ToString()), 1, 1, 2, 5, contentFont);
                }
                // The fourth column is left empty in every row and in the total row.
                pdfCommon.AddToCell(table, "", 1, 1, 0, 2, contentFont);
                pdfCommon.AddToCell(table, item.DicData["Bz"], 1, 1, 0, 5, contentFont);
            }

            if (report.ReportTableSum.IsPrint)
            {
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The label spans 2 columns. The amount and the two empty cells make up the
                // remaining three of the five.
                pdfCommon.AddToCell(table, "合计", 1, 2, 1, 5, sumFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sum_qtxm, 2).ToString()), 1, 1, 2, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumFont);
            }
            pdfCommon.AddInSection(table, reportTitleSection);
            reportTitleSection.NewPage();
        }

        /// <summary>
        /// 投标函书封面
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void Fm_TB_GX(DataBaseInterFace.Model.XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chap);

            PdfContentByte content = pdfCommon.pdfwriter.DirectContent;
            content.BeginText();
            // Tbr and TbBzTime are read before drawing begins. A non-empty TbBzTime is parsed and
            // reformatted as on the cover above, while an empty one stays empty and prints nothing
            // at the date position.
            string tbr = xm.Ztbxx.DicData["Tbr"];
            string tbbzTime = xm.Ztbxx.DicData["TbBzTime"];
            if (tbbzTime != "")
            {
                DateTime dt = Convert.ToDateTime(tbbzTime);
                tbbzTime = dt.ToString("yyyy年MM月dd日");
            }
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 23f);
            string gcmc = xm.Xmxx.Mc;
            int len = 18;
            int geshu = 0;
            // Uses the same 18-character wrapping as the other cover, but lines are 50 points
            // apart and each line except the last adds 30 to geshu. Example: a 40-character name
            // is drawn at y 762, 712 and 662, leaving geshu at 60.
            int sss = ((gcmc.Length % len) == 0) ? (gcmc.Length / len) : (gcmc.Length / len) + 1;
            string temp = "".PadLeft(len * 2, '_');
            for (int i = 0; i < sss; i++)
            {
                string ssss1;
                if (i == sss - 1)
                {
                    ssss1 = gcmc.Substring(i * len, ((gcmc.Length % len) != 0) ? (gcmc.Length % len) : len);
                    temp = "    " + temp + "工程";
                }
                else
                {
                    ssss1 = gcmc.Substring(i * len, len);
                    geshu += 30;
                }
                content.ShowTextAligned(Element.ALIGN_CENTER, ssss1, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                content.ShowTextAligned(Element.ALIGN_CENTER, temp, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);
            }

            #region 地址、电话、邮编等
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 26f);
            // This heading is a fixed string; report.ReportTitle is not used on this page.
            content.ShowTextAligned(Element.ALIGN_CENTER, "投   标   总   价", pdfCommon.document.PageSize.Width / 2 + 18, 580 - geshu, 0);

            content.SetFontAndSize(pdfCommon.SetBaseFont(), 16f);
            gcmc = tbr;
            // Here y is measured down from the page height and x is absolute rather than taken
            // from PageSize.Left. On a page 842 points high with geshu 0, the blank lies at y 252.
            content.ShowTextAligned(Element.ALIGN_LEFT, "投  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 590 - geshu, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, gcmc, 180, pdfCommon.document.PageSize.Height - 588 - geshu, 0);

            gcmc = tbbzTime;
            // The date is centred on the page middle, 120 points below the bidder line.
            content.ShowTextAligned(Element.ALIGN_CENTER, gcmc, pdfCommon.document.PageSize.Width / 2, pdfCommon.document.PageSize.Height - 710 - geshu, 0);
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 10f);
            content.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 610 - geshu, 0);
            #endregion
            content.EndText();
        }
        /// <summary>
        /// 投标函书封面
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void Fy_TB_GX(DataBaseInterFace.Model.XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chap);
            #region 内容

            PdfContentByte content = pdfCommon.pdfwriter.DirectContent;
            content.BeginText();
            // All fields are read up front. Note that the name comes from Xmxx.DicData["Mc"] here,
            // not from Xmxx.Mc as on the other covers.
            string zbr = xm.Ztbxx.DicData["ZbZbr"];
            string gcMc = xm.Xmxx.DicData["Mc"];
            string tbje = xm.Ztbxx.DicData["Tbzj"];
            string tbr = xm.Ztbxx.DicData["Tbr"];
            string tbbzTime = xm.Ztbxx.DicData["TbBzTime"];
            if (tbbzTime != "")
            {
                DateTime dt = Convert.ToDateTime(tbbzTime);
                tbbzTime = dt.ToString("yyyy年MM月dd日");
            }
            string tbrDb = xm.Ztbxx.DicData["TbrDb"];
            string tbbzr = xm.Ztbxx.DicData["TbBzr"];
            // geshu starts at 30, not 0, so every field on this page is 30 points lower than its
            // constant alone would place it.
            int geshu = 30;
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 15f);
            string gcmc = gcMc;
            int len = 26;
            // Gives the number of 26-character lines needed, rounded up. A 60-character name gives
            // 3; an empty name gives 0.
            int sss = ((gcmc.Length % len) == 0) ? (gcmc.Length / len) : (gcmc.Length / len) + 1;
            string temp = "".PadLeft(len * 2, '_');
            for (int i = 0; i < sss; i++)
            {
                string ssss1;
                if (i == sss - 1)
                {
                    ssss1 = gcmc.Substring(i * len, ((gcmc.Length % len) != 0) ? (gcmc.Length % len) : len);
                    temp = "    " + temp + "工程";
                }
                else
                {
                    ssss1 = gcmc.Substring(i * len, len);
                }
                content.ShowTextAligned(Element.ALIGN_CENTER, ssss1, pdfCommon.document.PageSize.Width / 2 - 15, 762 - i * 30, 0);
                content.ShowTextAligned(Element.ALIGN_CENTER, temp, pdfCommon.document.PageSize.Width / 2 - 15, 760 - i * 30, 0);
                // Unlike the other covers, every line, including the last, adds 30. Combined with
                // the extra 20 for a single line below, a one-line name gives geshu 80, two lines
                // give 90, and an empty name stays at 30.
                geshu += 30;
            }
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 21f);
            if (sss == 1)
            {
                geshu += 20;
            }
            // With a one-line name on a page 842 points high, this label lands at y 842 − 50 − 80
            // = 712.
            content.ShowTextAligned(Element.ALIGN_LEFT, "投标总价", pdfCommon.document.PageSize.Width / 2 - 50, pdfCommon.document.PageSize.Height - 50 - geshu, 0);
            #region 地址、电话、邮编等
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 12f);
            content.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 130 - geshu, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, zbr, 180, pdfCommon.document.PageSize.Height - 127 - geshu, 0);
            gcmc = gcMc;
            // The name field is split into one to four lines by the thresholds 28, 56 and 84. Each
            // extra line adds 20 to geshu, which moves every later field down.
            if (gcmc.Length < 28)
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, "工程名称: __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - geshu, 0);
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc, 160, pdfCommon.document.PageSize.Height - 158 - geshu, 0);
            }
            else if (gcmc.Length < 56)
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, "工程名称: __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - geshu, 0);
                // Halves use integer division, so a 31-character name is split into 15 and 16
                // characters.
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(0, gcmc.Length / 2), 160, pdfCommon.document.PageSize.Height - 158 - geshu, 0);
                geshu += 20;
                content.ShowTextAligned(Element.ALIGN_LEFT, "          __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - geshu, 0);
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(gcmc.Length / 2), 160, pdfCommon.document.PageSize.Height - 158 - geshu, 0);
            }
            else if (gcmc.Length < 84)
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, "工程名称: __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - geshu, 0);
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(0, gcmc.Length / 3), 160, pdfCommon.document.PageSize.Height - 158 - geshu, 0);
                geshu += 20;
                content.ShowTextAligned(Element.ALIGN_LEFT, "          __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - geshu, 0);
                // Thirds take length/3 characters each, with the last part taking the rest. A
                // 58-character name gives 19, 19 and 20 characters.
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(gcmc.Length / 3, gcmc.Length / 3), 160, pdfCommon.document.PageSize.Height - 158 - geshu, 0);
                geshu += 20;
                content.ShowTextAligned(Element.ALIGN_LEFT, "          __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - geshu, 0);
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(gcmc.Length / 3 * 2), 160, pdfCommon.document.PageSize.Height - 158 - geshu, 0);
            }
            else
            {
                content.ShowTextAligned(Element.ALIGN_LEFT, "工程名称: __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - geshu, 0);
                // Quarters work the same way. A 90-character name gives three parts of 22
                // characters and a last part of 24.
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(0, gcmc.Length / 4), 160, pdfCommon.document.PageSize.Height - 158 - geshu, 0);
                geshu += 20;
                content.ShowTextAligned(Element.ALIGN_LEFT, "          __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - geshu, 0);
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(gcmc.Length / 4, gcmc.Length / 4), 160, pdfCommon.document.PageSize.Height - 158 - geshu, 0);
                geshu += 20;
                content.ShowTextAligned(Element.ALIGN_LEFT, "          __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - geshu, 0);
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(gcmc.Length / 4 * 2, gcmc.Length / 4), 160, pdfCommon.document.PageSize.Height - 158 - geshu, 0);
                geshu += 20;
                content.ShowTextAligned(Element.ALIGN_LEFT, "          __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - geshu, 0);
                content.ShowTextAligned(Element.ALIGN_LEFT, gcmc.Substring(gcmc.Length / 4 * 3), 160, pdfCommon.document.PageSize.Height - 158 - geshu, 0);
            }
            content.ShowTextAligned(Element.ALIGN_LEFT, "投标总价(小写): ____________________________________________________", 85, pdfCommon.document.PageSize.Height - 190 - geshu, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, tbje, 180, pdfCommon.document.PageSize.Height - 188 - geshu, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "        (大写): ____________________________________________________", 85, pdfCommon.document.PageSize.Height - 210 - geshu, 0);
            // Convert.ToDecimal parses with the current culture and throws FormatException on an
            // empty or non-numeric Tbzj. The other cover instead reads its amount through
            // WriteCommon.ConvertToDecimal.
            gcmc = WriteCommon.MoneyChange(Convert.ToDecimal(tbje));
            content.ShowTextAligned(Element.ALIGN_LEFT, gcmc, 180, pdfCommon.document.PageSize.Height - 208 - geshu, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "投  标  人: ________________________________________________________", 85, pdfCommon.document.PageSize.Height - 305 - geshu, 0);
            gcmc = tbr;
            content.ShowTextAligned(Element.ALIGN_LEFT, gcmc, 180, pdfCommon.document.PageSize.Height - 303 - geshu, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", 85, pdfCommon.document.PageSize.Height - 360 - geshu, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ________________________________________________________", 85, pdfCommon.document.PageSize.Height - 375 - geshu, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, tbrDb, 180, pdfCommon.document.PageSize.Height - 363 - geshu, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "编  制  人: ________________________________________________________", 85, pdfCommon.document.PageSize.Height - 445 - geshu, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, tbbzr, 180, pdfCommon.document.PageSize.Height - 443 - geshu, 0);
            // With an empty TbBzTime, only the label is printed.
            string zsj = "时　　　间: " + tbbzTime;
            content.ShowTextAligned(Element.ALIGN_LEFT, zsj, 85, pdfCommon.document.PageSize.Height - 510 - geshu, 0);
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 10f);
            // The 10-point notes sit 10 points below their blanks: 305 to 315, 375 to 385, and 445
            // to 455, all shifted by geshu.
            content.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 315 - geshu, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 385 - geshu, 0);
            content.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 455 - geshu, 0);
            #endregion
            content.EndText();
            #endregion
        }
        /// <summary>
        /// 总说明
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void ZongSMwrite(DataBaseInterFace.Model.XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            // This chapter is filled with the title, name line and table first, and added to the
            // document only at the end, so all of that content is written with it.
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            Font contentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            title.Alignment = 1;
            chap.Add(title);

            Phrase p = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9f, 0, Color.BLACK));
            Chunk c = new Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9f, 0, Color.BLACK));
            p.Add(c);
            chap.Add(p);

            // A single column, so each row added below spans the full table width.
            float[] headerWidths = { 10 };
            PdfPTable table = pdfCommon.CreatePDFTable(headerWidths);
            foreach (DataBaseInterFace.Model.QingBiaoData item in xm.QtxxList)
            {
                // Only items whose Key exactly matches the description key become rows, one row
                // each. If none match, the table has no rows.
                if (item.DicData["Key"] == "编制说明")
                {
                    pdfCommon.AddToCell(table, item.DicData["Value"], 1, 1, 0, 5, contentFont);
                }
            }
            chap.Add(table);
            // Asks the chapter for a page break after the table, before the chapter is handed to
            // the document.
            chap.NewPage();
            pdfCommon.document.Add(chap);
        }
    }
}
