/*
 * Draws pages of a PDF report with iTextSharp, using project values from XmData and layout
 * settings from ReportDefinition, all through one shared PdfDocumentContext. The two cover writers
 * open a chapter and then place each label and value at fixed coordinates on the writer's direct
 * content, between BeginText and EndText. They wrap long values by fixed character counts and push
 * later blocks down by offsets built up during that wrapping. The section and chapter writers
 * build flowing content instead: a centered title, data written by ReportDataService, an optional
 * right-aligned date, then a new page. ShowWrappedValue is the two-line helper used by the first
 * cover.
 */
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using FontStyle = System.Drawing.FontStyle;
using System;
using System.Runtime.CompilerServices;

namespace PdfReports
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// 绘制报告封面（含单位与日期栏）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteRecordPage(XmData xm, ReportDefinition report, PdfDocumentContext pdfCommon)
        {
            // Page mode is set before the chapter is created, so the chapter opens under that
            // mode.
            pdfCommon.SetPageMode(1);
            var chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            // The chapter is added before any direct-content drawing, so the absolute-positioned
            // text below lands on the page that is current after this add.
            pdfCommon.Document.Add(chapter);
            var cb = pdfCommon.Writer.DirectContent;
            // Every ShowTextAligned call from here to EndText must stay inside this text block,
            // and a font must be set before the first one.
            cb.BeginText();
            // The project name must not be null, because its Length drives the wrapping loop
            // below.
            string curText = xm.Xmxx.Mc;
            // The amount is read from the "jsdwId" entry and is written in words later only when
            // it parses as a decimal.
            string amountText = xm.Ztbxx.DicData["jsdwId"];
            float left = pdfCommon.Document.PageSize.Left;
            cb.SetFontAndSize(pdfCommon.GetBaseFont(), 16);
            // Alignment 2 is right alignment in iTextSharp, so this 16pt line ends at left + 560,
            // near the top of the page at y 780.
            cb.ShowTextAligned(2, TextResources.StringLookup.Get(37752) + xm.Xmxx.DicData[TextResources.StringLookup.Get(11318)], left + 560, 780, 0);
            // 项目名称
            cb.SetFontAndSize(pdfCommon.GetBaseFont(), 23);
            // The name is cut into lines of 18 characters. For example, 40 characters gives 40 %
            // 18 = 4, so 40 / 18 + 1 = 3 lines holding 18, 18 and 4 characters.
            int paddingRightLen = 18;
            // Each line before the last adds 30 here, and every block below is moved down by this
            // total. In the 40-character example it ends at 60.
            int rewriteTitleH = 0;
            var rewriteTitleNum = curText.Length % paddingRightLen == 0 ? curText.Length / paddingRightLen : curText.Length / paddingRightLen + 1;
            // The underline is 36 underscores, twice the line length. It is drawn 2 points below
            // each line of the name.
            string replaceString = "".PadLeft(paddingRightLen * 2, '_');
            for (int i = 0; i < rewriteTitleNum; i++)
            {
                string curRewriteContent = "";
                if (i == rewriteTitleNum - 1)
                {
                    // The last chunk takes the remainder, or a full 18 characters when the length
                    // divides evenly, so Substring never runs past the end.
                    curRewriteContent = curText.Substring(i * paddingRightLen, curText.Length % paddingRightLen != 0 ? curText.Length % paddingRightLen : paddingRightLen);
                    // Only the last underline gets 6 leading and 4 trailing spaces. Since it is
                    // centered, this widens it to both sides.
                    replaceString = "      " + replaceString + "    ";
                }
                else
                {
                    curRewriteContent = curText.Substring(i * paddingRightLen, paddingRightLen);
                    rewriteTitleH += 30;
                }
                // Alignment 1 centers the text at the page's middle plus 18. Each line sits 50
                // points below the previous one: y 722, 672, 622 in the example.
                cb.ShowTextAligned(1, curRewriteContent, pdfCommon.Document.PageSize.Width / 2 + 18, 722 - i * 50, 0);
                cb.ShowTextAligned(1, replaceString, pdfCommon.Document.PageSize.Width / 2 + 18, 720 - i * 50, 0);
            }
            // 报告标题
            cb.SetFontAndSize(pdfCommon.GetBaseFont(), report.ReportTitle.FontSize);
            // The title is centered and moved down by rewriteTitleH, so a longer project name
            // pushes it lower.
            cb.ShowTextAligned(1, report.ReportTitle.Title, pdfCommon.Document.PageSize.Width / 2 + 18, 630 - rewriteTitleH, 0);
            // 金额
            cb.SetFontAndSize(pdfCommon.GetBaseFont(), 16);
            cb.ShowTextAligned(0, TextResources.StringLookup.Get(38110), 65, 560 - rewriteTitleH, 0);
            // The raw amount text is printed as read. Its converted form goes on the next row, 20
            // points lower.
            cb.ShowTextAligned(0, amountText, 200, 562 - rewriteTitleH, 0);
            cb.ShowTextAligned(0, TextResources.StringLookup.Get(38230), 65, 540 - rewriteTitleH, 0);
            decimal amountValue;
            // decimal.TryParse uses the current culture. If the text does not parse, the converted
            // row is left blank instead of throwing.
            curText = decimal.TryParse(amountText, out amountValue) ? WriteCommon.MoneyChange(amountValue) : "";
            cb.ShowTextAligned(0, curText, 200, 542 - rewriteTitleH, 0);
            // 单位模块
            curText = xm.Ztbxx.DicData[TextResources.StringLookup.Get(10168)];
            cb.ShowTextAligned(0, TextResources.StringLookup.Get(23628), left + 50, 420 - rewriteTitleH, 0);
            // The value shows on one line at left + 128 if it has 10 characters or fewer.
            // Otherwise it is split at left + 125 over two rows.
            ShowWrappedValue(cb, curText, left + 128, left + 125, 422 - rewriteTitleH);

            curText = xm.Ztbxx.DicData[TextResources.StringLookup.Get(23074)];
            // The right-hand block has two label rows, 440 and 420, with the value aligned to the
            // lower row.
            cb.ShowTextAligned(0, TextResources.StringLookup.Get(23686), left + 300, 440 - rewriteTitleH, 0);
            cb.ShowTextAligned(0, TextResources.StringLookup.Get(37768), left + 300, 420 - rewriteTitleH, 0);
            ShowWrappedValue(cb, curText, left + 412, left + 412, 422 - rewriteTitleH);

            curText = xm.Ztbxx.DicData[TextResources.StringLookup.Get(23762)];
            // The two lower unit blocks share the same label pair. Only the x positions and the
            // looked-up value differ.
            cb.ShowTextAligned(0, "施工单位（盖印）：", left + 29, 320 - rewriteTitleH, 0);
            cb.ShowTextAligned(0, TextResources.StringLookup.Get(23776), left + 29, 300 - rewriteTitleH, 0);
            ShowWrappedValue(cb, curText, left + 124, left + 124, 302 - rewriteTitleH);

            curText = xm.Ztbxx.DicData[TextResources.StringLookup.Get(23834)];
            cb.ShowTextAligned(0, "施工单位（盖印）：", left + 300, 320 - rewriteTitleH, 0);
            cb.ShowTextAligned(0, TextResources.StringLookup.Get(23776), left + 300, 300 - rewriteTitleH, 0);
            ShowWrappedValue(cb, curText, left + 398, left + 398, 302 - rewriteTitleH);

            curText = xm.Ztbxx.DicData["ReportDate"];
            cb.ShowTextAligned(0, TextResources.StringLookup.Get(23858), left + 50, 180 - rewriteTitleH, 0);
            // The report date is wrapped like the unit values, so a string longer than 10
            // characters runs over two rows.
            ShowWrappedValue(cb, curText, left + 130, left + 125, 182 - rewriteTitleH);

            curText = xm.Ztbxx.DicData[TextResources.StringLookup.Get(23916)];
            cb.ShowTextAligned(0, TextResources.StringLookup.Get(23926), left + 320, 180 - rewriteTitleH, 0);
            ShowWrappedValue(cb, curText, left + 398, left + 393, 182 - rewriteTitleH);
            // 日期模块
            cb.ShowTextAligned(0, TextResources.StringLookup.Get(23984), left + 42, 90 - rewriteTitleH, 0);
            string startDate = xm.Ztbxx.DicData["ImportStartTime"];
            // An empty or zero start date is shown blank. Any other value must parse as a date, or
            // Convert.ToDateTime throws.
            if (startDate != "" && startDate != "0000-00-00 00:00:00")
            {
                // The result is reformatted as year-month-day, so any time part of the stored
                // value is dropped.
                startDate = Convert.ToDateTime(startDate).ToString("yyyy-MM-dd");
            }
            else
            {
                startDate = "";
            }
            cb.ShowTextAligned(0, startDate, left + 142, 90 - rewriteTitleH, 0);
            cb.ShowTextAligned(0, TextResources.StringLookup.Get(24004), left + 315, 90 - rewriteTitleH, 0);
            string endDate = xm.Ztbxx.DicData[TextResources.StringLookup.Get(23474)];
            // Only an empty end date skips conversion. Any other value goes through
            // Convert.ToDateTime and must parse.
            if (endDate != "")
            {
                endDate = Convert.ToDateTime(endDate).ToString("yyyy-MM-dd");
            }
            cb.ShowTextAligned(0, endDate, left + 415, 90 - rewriteTitleH, 0);
            // 签字栏
            cb.SetFontAndSize(pdfCommon.GetBaseFont(), 10);
            cb.ShowTextAligned(0, TextResources.StringLookup.Get(11182), left + 172, 410 - rewriteTitleH, 0);
            cb.ShowTextAligned(0, TextResources.StringLookup.Get(11182), left + 440, 410 - rewriteTitleH, 0);
            cb.ShowTextAligned(0, TextResources.StringLookup.Get(11198), left + 172, 290 - rewriteTitleH, 0);
            cb.ShowTextAligned(0, TextResources.StringLookup.Get(11198), left + 440, 290 - rewriteTitleH, 0);
            cb.ShowTextAligned(0, TextResources.StringLookup.Get(11216), left + 138, 170 - rewriteTitleH, 0);
            cb.ShowTextAligned(0, TextResources.StringLookup.Get(24046), left + 410, 170 - rewriteTitleH, 0);
            // Closes the text block opened at BeginText. The content stream is not balanced
            // without it.
            cb.EndText();
        }

        /// <summary>
        /// 输出一个值，超过10个字符时分两行显示
        /// </summary>
        private static void ShowWrappedValue(PdfContentByte cb, string text, float shortX, float longX, float baseY)
        {
            // The split is fixed at 10 characters with no further wrapping. A 14-character value
            // gives 10 characters 20 points above baseY and the remaining 4 on baseY. A
            // 35-character value leaves 25 characters on the second row. A null text throws here.
            if (text.Length <= 10)
            {
                cb.ShowTextAligned(0, text, shortX, baseY, 0);
            }
            else
            {
                cb.ShowTextAligned(0, text.Substring(0, 10), longX, baseY + 20, 0);
                cb.ShowTextAligned(0, text.Substring(10), longX, baseY, 0);
            }
        }

        /// <summary>
        /// 绘制施工报告小节
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSectionHeader(XmData xm, ProjectData project, Chapter chapter, ReportDefinition report, PdfDocumentContext pdfCommon)
        {
            // The "as" cast yields null when the helper returns anything other than a ReportData,
            // and the null checks below rely on that.
            ReportData reportData = ReportDataService.ReportHelper.GetReportData(project, report) as ReportData;
            pdfCommon.SetPageMode(1);
            // The section is attached to the chapter passed in. Nothing here adds it to the
            // document, so it is written only when that chapter is added.
            var ls = pdfCommon.CreateSection(report.ReportChapter, 1, chapter);
            //标题样式
            var needParaFont = pdfCommon.CreateFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            //表格标头样式
            var tableHeaderFont = pdfCommon.CreateFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            //表格内容样式
            var tableContentFont = pdfCommon.CreateFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            string curRewriteContent = report.ReportTitle.Title;
            // When the values contain "GDText", that text is placed directly in front of the
            // configured title, with no separator.
            if (reportData != null && reportData.GetValues().ContainsKey("GDText"))
            {
                curRewriteContent = reportData.GetValues()["GDText"] + report.ReportTitle.Title;
            }
            var ccTitle = new Paragraph(curRewriteContent, pdfCommon.CreateFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            ccTitle.Alignment = Element.ALIGN_CENTER;
            ls.Add(ccTitle);
            //施工数据
            ReportDataService.ReportHelper.WriteSectionData(report, pdfCommon, reportData, ls);
            //日期
            if (reportData != null && reportData.GetValues() != null)
            {
                // The date paragraph is added only when "GDTime" is present. It is right-aligned
                // in the small-title font.
                if (reportData.GetValues().ContainsKey("GDTime"))
                {
                    Paragraph cc = new Paragraph("施工日期：" + reportData.GetValues()["GDTime"], needParaFont);
                    cc.Alignment = Element.ALIGN_RIGHT;
                    ls.Add(cc);
                }
            }

            // Forces following content onto a new page once this section is rendered.
            ls.NewPage();
        }

        /// <summary>
        /// 绘制工作报告
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteChapterSection(XmData xm, ReportDefinition report, PdfDocumentContext pdfCommon)
        {
            // Here the report data is fetched from XmData rather than from a ProjectData. The cast
            // yields null for any other result type.
            ReportData reportData = ReportDataService.ReportHelper.GetReportData(xm, report) as ReportData;
            pdfCommon.SetPageMode(1);
            // Unlike the section writer, this creates its own chapter and adds it to the document
            // only at the end.
            var chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            //标题样式
            var needParaFont = pdfCommon.CreateFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            //表格标头样式
            var tableHeaderFont = pdfCommon.CreateFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            //表格内容样式
            var tableContentFont = pdfCommon.CreateFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            string curRewriteContent = report.ReportTitle.Title;
            // Same title rule as the section writer: "GDText" is prefixed to the configured title
            // when present.
            if (reportData != null && reportData.GetValues().ContainsKey("GDText"))
            {
                curRewriteContent = reportData.GetValues()["GDText"] + report.ReportTitle.Title;
            }
            var ccTitle = new Paragraph(curRewriteContent, pdfCommon.CreateFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            ccTitle.Alignment = Element.ALIGN_CENTER;
            chapter.Add(ccTitle);
            //施工数据
            ReportDataService.ReportHelper.WriteChapterData(report, pdfCommon, reportData, chapter);
            //日期
            if (reportData != null && reportData.GetValues() != null)
            {
                if (reportData.GetValues().ContainsKey("GDTime"))
                {
                    Paragraph cc = new Paragraph("施工日期：" + reportData.GetValues()["GDTime"], needParaFont);
                    cc.Alignment = Element.ALIGN_RIGHT;
                    chapter.Add(cc);
                }
            }

            // All content is added to the chapter first. The chapter is written to the document at
            // this call.
            pdfCommon.Document.Add(chapter);
            chapter.NewPage();
        }

        /// <summary>
        /// 绘制2.32施工报告封皮
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WritetCover_CQ322(XmData xm, ReportDefinition report, PdfDocumentContext pdfCommon)
        {

            // Same setup as WriteRecordPage: chapter added first, then absolute text on the direct
            // content.
            pdfCommon.SetPageMode(1);
            var chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.Document.Add(chapter);
            var cb = pdfCommon.Writer.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.GetBaseFont(), 18);
            // 项目名称
            string curText = xm.Xmxx.Mc;
            // Names wrap at 25 characters here, with lines spaced 30 points apart from y 802. Each
            // extra line adds 20 to rewriteTitleH. For example, 60 characters gives 3 lines (25,
            // 25, 10) and rewriteTitleH = 40.
            int paddingRightLen = 25;
            int rewriteTitleH = 0;
            var rewriteTitleNum = curText.Length % paddingRightLen == 0 ? curText.Length / paddingRightLen : curText.Length / paddingRightLen + 1;
            string replaceString = "".PadLeft(paddingRightLen * 2, '_');
            for (int i = 0; i < rewriteTitleNum; i++)
            {
                string curRewriteContent = "";
                if (i == rewriteTitleNum - 1)
                {
                    curRewriteContent = curText.Substring(i * paddingRightLen, curText.Length % paddingRightLen != 0 ? curText.Length % paddingRightLen : paddingRightLen);
                    replaceString = "      " + replaceString + "    ";
                }
                else
                {
                    curRewriteContent = curText.Substring(i * paddingRightLen, paddingRightLen);
                    rewriteTitleH += 20;
                }
                cb.ShowTextAligned(1, curRewriteContent, pdfCommon.Document.PageSize.Width / 2 + 18, 802 - i * 30, 0);
                cb.ShowTextAligned(1, replaceString, pdfCommon.Document.PageSize.Width / 2 + 18, 800 - i * 30, 0);
            }
            // This 21pt setting is replaced on the next call before any text is drawn.
            cb.SetFontAndSize(pdfCommon.GetBaseFont(), 21);
            // 报告标题
            cb.SetFontAndSize(pdfCommon.GetBaseFont(), report.ReportTitle.FontSize);
            // The title is left-aligned from 50 points left of center. Its y is measured from the
            // page height, so it follows the page size as well as the name's wrap height.
            cb.ShowTextAligned(0, report.ReportTitle.Title, (pdfCommon.Document.PageSize.Width) / 2 - 50, pdfCommon.Document.PageSize.Height - (rewriteTitleH) - 125, 0);
            // 合同段模块
            cb.SetFontAndSize(pdfCommon.GetBaseFont(), 12);
            cb.ShowTextAligned(0, "合 同 段：", 85, pdfCommon.Document.PageSize.Height - (rewriteTitleH) - 140, 0);
            curText = "";
            paddingRightLen = 26;
            int rewriteTitleMinus = 0;
            // The same wrap pattern at 26 characters. Each extra line would add 20 to
            // rewriteTitleMinus, which moves every later block down.
            rewriteTitleNum = curText.Length % paddingRightLen == 0 ? curText.Length / paddingRightLen : curText.Length / paddingRightLen + 1;
            replaceString = "".PadLeft(paddingRightLen * 2, '_');
            for (int i = 0; i < rewriteTitleNum; i++)
            {
                string curRewriteContent = "";
                if (i == rewriteTitleNum - 1)
                {
                    curRewriteContent = curText.Substring(i * paddingRightLen, curText.Length % paddingRightLen != 0 ? curText.Length % paddingRightLen : paddingRightLen);
                }
                else
                {
                    curRewriteContent = curText.Substring(i * paddingRightLen, paddingRightLen);
                    rewriteTitleMinus += 20;
                }

                cb.ShowTextAligned(0, curRewriteContent, 180, pdfCommon.Document.PageSize.Height - (rewriteTitleH) - 138 - i * 20, 0);
                cb.ShowTextAligned(0, replaceString, 180, pdfCommon.Document.PageSize.Height - (rewriteTitleH) - 140 - i * 20, 0);//定义工程名称线
            }
            // 设计和施工单位模块
            string shuilu = xm.Ztbxx.DicData["jsdwId"];
            cb.ShowTextAligned(0, "设计单位：", 85, pdfCommon.Document.PageSize.Height - (rewriteTitleH) - 180 - rewriteTitleMinus, 0);
            cb.ShowTextAligned(0, shuilu, 180, pdfCommon.Document.PageSize.Height - (rewriteTitleH) - 178 - rewriteTitleMinus, 0);
            cb.ShowTextAligned(0, "施工单位：", 85, pdfCommon.Document.PageSize.Height - (rewriteTitleH) - 200 - rewriteTitleMinus, 0);
            // The amount from "jsdwId" is converted to text and wrapped at 26 characters under the
            // construction-unit label, only when it parses as a decimal.
            decimal amountValue;
            string restrewriteText = decimal.TryParse(shuilu, out amountValue) ? WriteCommon.MoneyChange(amountValue) : "";
            paddingRightLen = 26;
            // For example, a 30-character converted text gives 2 lines of 26 and 4 characters.
            rewriteTitleNum = restrewriteText.Length % paddingRightLen == 0 ? restrewriteText.Length / paddingRightLen : restrewriteText.Length / paddingRightLen + 1;
            // Every line of this block gets the same underline, followed by the seal note.
            replaceString = "".PadLeft(paddingRightLen * 2, '_') + " (盖印)";
            for (int i = 0; i < rewriteTitleNum; i++)
            {
                string curRewriteContent = "";
                if (i == rewriteTitleNum - 1)
                {
                    curRewriteContent = restrewriteText.Substring(i * paddingRightLen, restrewriteText.Length % paddingRightLen != 0 ? restrewriteText.Length % paddingRightLen : paddingRightLen);
                }
                else
                {
                    curRewriteContent = restrewriteText.Substring(i * paddingRightLen, paddingRightLen);
                }

                cb.ShowTextAligned(0, curRewriteContent, 180, pdfCommon.Document.PageSize.Height - (rewriteTitleH) - 198 - rewriteTitleMinus, 0);
                cb.ShowTextAligned(0, replaceString, 180, pdfCommon.Document.PageSize.Height - (rewriteTitleH) - 200 - rewriteTitleMinus, 0);
                // The offset grows after each line is drawn, so each line sits 20 points lower
                // than the last. All later blocks shift down by 20 per line: 40 in the
                // 30-character example.
                rewriteTitleMinus += 20;
            }

            // This label sits 100 points below the construction-unit block, plus the accumulated
            // offsets.
            cb.ShowTextAligned(0, "监理单位：", 85, pdfCommon.Document.PageSize.Height - (rewriteTitleH) - 300 - rewriteTitleMinus, 0);
            shuilu = xm.Ztbxx.DicData["jldwId"];
            paddingRightLen = 25;
            rewriteTitleNum = shuilu.Length % paddingRightLen == 0 ? shuilu.Length / paddingRightLen : shuilu.Length / paddingRightLen + 1;
            replaceString = "".PadLeft(paddingRightLen * 2, '_');
            for (int i = 0; i < rewriteTitleNum; i++)
            {
                string curRewriteContent = "";
                if (i == rewriteTitleNum - 1)
                {
                    curRewriteContent = shuilu.Substring(i * paddingRightLen, shuilu.Length % paddingRightLen != 0 ? shuilu.Length % paddingRightLen : paddingRightLen);
                }
                else
                {
                    curRewriteContent = shuilu.Substring(i * paddingRightLen, paddingRightLen);
                }

                // The lines stack upward from a fixed baseline: (n-1)*20 raises the first line and
                // i*20 lowers each next one. For 60 characters, n is 3 and the offsets are -258,
                // -278, -298, so the last line always sits at -298. This block does not add to
                // rewriteTitleMinus.
                cb.ShowTextAligned(0, curRewriteContent, 180, pdfCommon.Document.PageSize.Height - (rewriteTitleH) - 298 + (rewriteTitleNum - 1) * 20 - i * 20 - rewriteTitleMinus, 0);
            }


            // Both seal labels are placed 20 points apart, under the same accumulated offsets as
            // the blocks above.
            cb.ShowTextAligned(0, "施工单位（盖印）：", 85, pdfCommon.Document.PageSize.Height - (rewriteTitleH) - 370 - rewriteTitleMinus, 0);
            cb.ShowTextAligned(0, "监理单位（盖印）：", 85, pdfCommon.Document.PageSize.Height - (rewriteTitleH) - 390 - rewriteTitleMinus, 0);
            shuilu = "";
            paddingRightLen = 25;
            rewriteTitleNum = shuilu.Length % paddingRightLen == 0 ? shuilu.Length / paddingRightLen : shuilu.Length / paddingRightLen + 1;
            replaceString = "".PadLeft(paddingRightLen * 2, '_');
            for (int i = 0; i < rewriteTitleNum; i++)
            {
                string curRewriteContent = "";
                if (i == rewriteTitleNum - 1)
                {
                    curRewriteContent = shuilu.Substring(i * paddingRightLen, shuilu.Length % paddingRightLen != 0 ? shuilu.Length % paddingRightLen : paddingRightLen);
                }
                else
                {
                    curRewriteContent = shuilu.Substring(i * paddingRightLen, paddingRightLen);
                }

                // Same upward stacking as the supervision block, with the last line anchored at
                // -388.
                cb.ShowTextAligned(0, curRewriteContent, 180, pdfCommon.Document.PageSize.Height - (rewriteTitleH) - 388 + (rewriteTitleNum - 1) * 20 - i * 20 - rewriteTitleMinus, 0);
            }

            // 填报日期模块
            cb.ShowTextAligned(0, "填报日期：", 85, pdfCommon.Document.PageSize.Height - (rewriteTitleH) - 480 - rewriteTitleMinus, 0);
            // The report date is drawn with the same upward stacking, its last line anchored at
            // -478.
            shuilu = xm.Ztbxx.DicData["ReportDate"];
            paddingRightLen = 25;
            rewriteTitleNum = shuilu.Length % paddingRightLen == 0 ? shuilu.Length / paddingRightLen : shuilu.Length / paddingRightLen + 1;
            replaceString = "".PadLeft(paddingRightLen * 2, '_');
            for (int i = 0; i < rewriteTitleNum; i++)
            {
                string curRewriteContent = "";
                if (i == rewriteTitleNum - 1)
                {
                    curRewriteContent = shuilu.Substring(i * paddingRightLen, shuilu.Length % paddingRightLen != 0 ? shuilu.Length % paddingRightLen : paddingRightLen);
                }
                else
                {
                    curRewriteContent = shuilu.Substring(i * paddingRightLen, paddingRightLen);
                }

                cb.ShowTextAligned(0, curRewriteContent, 180, pdfCommon.Document.PageSize.Height - (rewriteTitleH) - 478 + (rewriteTitleNum - 1) * 20 - i * 20 - rewriteTitleMinus, 0);
            }

            string szriqi = xm.Ztbxx.DicData["ImportStartTime"];
            // An empty or all-zero start date is replaced with a blank year-month-day template for
            // handwriting.
            if (szriqi != "" && szriqi != "0000-00-00 00:00:00")
            {
                DateTime dGKAAA;
                // Unlike WriteRecordPage, a value that fails to parse does not throw here. It is
                // printed as stored.
                if (DateTime.TryParse(szriqi, out dGKAAA))
                {
                    szriqi = dGKAAA.ToString("yyyy-MM-dd");
                }
            }
            else
            {
                szriqi = "    年   月   日";
            }

            string sdsc = "资料报送日期：" + szriqi;
            // This line is centered. Its y subtracts only rewriteTitleMinus, not rewriteTitleH, so
            // a longer project name does not move it.
            cb.ShowTextAligned(1, sdsc, pdfCommon.Document.PageSize.Width / 2 + 18, pdfCommon.Document.PageSize.Height - (530) - rewriteTitleMinus, 0);
            cb.SetFontAndSize(pdfCommon.GetBaseFont(), 10);
            // The three 10pt captions sit 20 points left of center. Each is 15 or 10 points below
            // its block's label row: -300, -390 and -480.
            cb.ShowTextAligned(0, TextResources.StringLookup.Get(11182), pdfCommon.Document.PageSize.Width / 2 - 20, pdfCommon.Document.PageSize.Height - (rewriteTitleH) - 315 - rewriteTitleMinus, 0);
            cb.ShowTextAligned(0, TextResources.StringLookup.Get(11198), pdfCommon.Document.PageSize.Width / 2 - 20, pdfCommon.Document.PageSize.Height - (rewriteTitleH) - 405 - rewriteTitleMinus, 0);
            cb.ShowTextAligned(0, TextResources.StringLookup.Get(11216), pdfCommon.Document.PageSize.Width / 2 - 20, pdfCommon.Document.PageSize.Height - (rewriteTitleH) - 490 - rewriteTitleMinus, 0);
            // Ends the text block that began after the chapter was added.
            cb.EndText();
        }
    }
}
