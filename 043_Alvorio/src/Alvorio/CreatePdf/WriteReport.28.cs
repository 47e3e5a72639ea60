/*
 * Lays out several PDF report pages with iTextSharp: a table report with an optional title prefix
 * and a right-aligned end note, three cover pages, and a labour price breakdown table. Every
 * method first calls pdfCommon.NewPage(1), and fonts, titles and chapter settings come from the
 * Report object through pdfCommon. The table reports flow their content into a Section or Chapter.
 * Their rows come from ReportDataCommon or from the unit work's lists. The covers instead add an
 * empty chapter and then draw each string at fixed coordinates on the writer's direct content,
 * between BeginText and EndText. On the covers, long values are cut at fixed character counts into
 * extra lines, and a running offset pushes every later field down the page.
 */
using System;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;


namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 操作报表功能的Class
    /// </summary>
    partial class WriteReport
    {
        #region 水泥砂浆表
        /// <summary>
        /// 写材料差价表
        /// </summary>
        /// <param name="gc">单位工程对象</param>
        /// <param name="chap">章对象</param>
        /// <param name="report">Report对象</param>
        /// <param name="pdfCommon">PdfCommon对象</param>
        public static void WritePDF_SH(XmData xm, Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // The report data comes back null when it is not a ReportData. The title falls back to
            // the plain report title in that case, and the table and end note are left out.
            ReportData reportData = ReportDataCommon.GetReportData(gc, report) as ReportData;
            //另起页
            pdfCommon.NewPage(1);
            //创建节
            Section sectionFirst = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            //设置字体
            Font font = pdfCommon.SetFont(report.ReportSmallTitle.Font,
            report.ReportSmallTitle.FontSize,
            report.ReportSmallTitle.FontStyle,
            report.ReportSmallTitle.FontColor);
            //建立表头字体
            pdfCommon.SetFont(report.ReportTableHeader.Font,
                report.ReportTableHeader.FontSize,
                report.ReportTableHeader.FontStyle,
                report.ReportTableHeader.FontColor);
            //建立表内容字体
            pdfCommon.SetFont(report.ReportTableContent.Font,
                report.ReportTableContent.FontSize,
                report.ReportTableContent.FontStyle,
                report.ReportTableContent.FontColor);
            //标题
            String title = report.ReportTitle.Title;
            // When the TitleEx entry is present, it is put in front of the configured title: with
            // TitleEx "A" and title "B", the heading reads "AB". Without report data, or without
            // that key, the configured title is used alone.
            if (reportData != null)
                if (reportData.DicData.ContainsKey("TitleEx"))
                    title = reportData.DicData["TitleEx"] + report.ReportTitle.Title;
            // The heading gets its own font from the report's title settings and is centred above
            // the table.
            Paragraph paraTitle = new Paragraph(title, pdfCommon.SetFont(report.ReportTitle.Font,
                    report.ReportTitle.FontSize,
                    report.ReportTitle.FontStyle,
                    report.ReportTitle.FontColor));
            paraTitle.Alignment = Element.ALIGN_CENTER;
            sectionFirst.Add(paraTitle);
            // The table is built from reportData straight into the section; with no report data,
            // the section holds only the heading.
            if (reportData != null)
                ReportDataCommon.CreatePDFTable(report, pdfCommon, reportData, sectionFirst);
            //文字或图片注释
            if (reportData != null && reportData.DicData != null && reportData.DicData.ContainsKey("EndText"))
            {
                // The end note is written in the small-title font and aligned right, and the
                // leading newline leaves a blank line between it and the table. It needs report
                // data, a non-null DicData and an EndText key; otherwise nothing follows the
                // table.
                Paragraph paraXH = new Paragraph("\n" + reportData.DicData["EndText"], font);
                paraXH.Alignment = Element.ALIGN_RIGHT;
                sectionFirst.Add(paraXH);
            }

            // The section ends with a page break, so whatever is written next starts on a new
            // page. This overload never adds sectionFirst or chap to pdfCommon.document, unlike
            // the project-level overload below.
            sectionFirst.NewPage();
        }

        /// <summary>
        /// 一级报表_水泥砂浆
        /// </summary>
        /// <param name="xm">工程对象</param>
        /// <param name="report">报表对象</param>
        /// <param name="pdfCommon">PDF操作对象</param>
        public static void WritePDF_SH(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Project-level form of the same report: data is looked up by the project rather than
            // a unit work, and the method builds its own chapter instead of a section under a
            // given chapter. A result that is not a ReportData becomes null, which drops the title
            // prefix, the table and the end note.
            ReportData reportData = ReportDataCommon.GetReportData(xm, report) as ReportData;
            //另起页
            pdfCommon.NewPage(1);
            //创建节
            Chapter curChap = pdfCommon.CreateChapter(report.ReportChapter, true);
            //设置字体
            Font font = pdfCommon.SetFont(report.ReportSmallTitle.Font,
            report.ReportSmallTitle.FontSize,
            report.ReportSmallTitle.FontStyle,
            report.ReportSmallTitle.FontColor);
            //建立表头字体
            pdfCommon.SetFont(report.ReportTableHeader.Font,
                report.ReportTableHeader.FontSize,
                report.ReportTableHeader.FontStyle,
                report.ReportTableHeader.FontColor);
            //建立表内容字体
            pdfCommon.SetFont(report.ReportTableContent.Font,
                report.ReportTableContent.FontSize,
                report.ReportTableContent.FontStyle,
                report.ReportTableContent.FontColor);
            //标题
            String title = report.ReportTitle.Title;
            // Same title rule as the unit-work overload: TitleEx is prefixed to the configured
            // title when the report data has it.
            if (reportData != null)
                if (reportData.DicData.ContainsKey("TitleEx"))
                    title = reportData.DicData["TitleEx"] + report.ReportTitle.Title;
            Paragraph paraTitle = new Paragraph(title, pdfCommon.SetFont(report.ReportTitle.Font,
                    report.ReportTitle.FontSize,
                    report.ReportTitle.FontStyle,
                    report.ReportTitle.FontColor));
            paraTitle.Alignment = Element.ALIGN_CENTER;
            curChap.Add(paraTitle);
            if (reportData != null)
                ReportDataCommon.CreatePDFTable(report, pdfCommon, reportData, curChap);
            //文字或图片注释
            if (reportData != null && reportData.DicData != null && reportData.DicData.ContainsKey("EndText"))
            {
                Paragraph paraXH = new Paragraph("\n" + reportData.DicData["EndText"], font);
                paraXH.Alignment = Element.ALIGN_RIGHT;
                curChap.Add(paraXH);
            }
            // The chapter is filled completely before it is added, so the title, table and note
            // all reach the document together in this one call.
            pdfCommon.document.Add(curChap);
            curChap.NewPage();
        }
        #endregion

        #region 封面 CQ332
        /// <summary>
        /// 输出封面 CQ332
        /// </summary>
        /// <param name="xm">工程对象</param>
        /// <param name="report">报表对象</param>
        /// <param name="pdfCommon">PDF操作对象</param>
        public static void WritetCover_CQ322(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Adding the still-empty chapter puts it in the document ahead of the drawn text.
            // Everything after this is drawn by absolute position rather than flowing through the
            // chapter.
            pdfCommon.NewPage(1);
            Chapter curChap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(curChap);

            // All cover text is placed with coordinates in points from the bottom-left corner of
            // the page, so nothing here wraps or moves to a new page by itself. Every
            // ShowTextAligned call has to stay between BeginText and EndText.
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            //工程名称
            string name = xm.Xmxx.Mc;
            // The project name is cut into pieces of 18 characters, one piece per printed line,
            // and the line count rounds up. A 40-character name gives 40 / 18 = 2 with remainder
            // 4, so 3 lines. A 36-character name gives exactly 2 lines, and an empty name gives 0
            // lines, so the loop is skipped.
            int len = 18;
            int line = name.Length % len == 0 ? name.Length / len : name.Length / len + 1;
            //填写表格
            string xhline = "".PadLeft(len * 2, '_');
            // i is declared outside the loop because its final value, the number of name lines, is
            // reused below to push every later field down by 50 points per line.
            int i = 0;
            //写书的名称(支持换行)
            for (i = 0; i < line; i++)
            {
                string _a = "";
                // Only the last piece can be shorter than 18 characters. It takes the remainder,
                // or a full 18 when the length divides evenly. For the 40-character example, the
                // pieces start at 0, 18 and 36, and the last one takes 4 characters.
                if (i == line - 1)
                {
                    _a = name.Substring(i * len, (name.Length % len) != 0 ? (name.Length % len) : len);
                    // Only the rule under the last piece gets four leading spaces and the suffix
                    // word after it, so the suffix appears once, after the final name line.
                    xhline = "    " + xhline + "工程";
                }
                else
                {
                    _a = name.Substring(i * len, len);
                }
                // Each piece is centred 18 points right of the page middle, and successive lines
                // step down 50 points from 762, so three lines sit at 762, 712 and 662.
                cb.ShowTextAligned(Element.ALIGN_CENTER, _a, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, xhline, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);
            }
            //改变字体大小
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // After the loop, i equals the line count, so the title lands 50 points below the last
            // name line: with 3 lines, it sits at 750 - 150 = 600.
            cb.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 750 - i * 50, 0);
            //改变字体大小
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            //招标人
            cb.ShowTextAligned(Element.ALIGN_LEFT, "招  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 180 - i * 50, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "", 180, pdfCommon.document.PageSize.Height - 178 - i * 50, 0);
            //投标总价(小写)
            string zzj = xm.Ztbxx.DicData["Zzj"];
            cb.ShowTextAligned(Element.ALIGN_LEFT, "投标总价(小写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 230 - i * 50, 0);
            // Values are written at x 180, 2 points above their label's baseline, so they sit on
            // the underscores that follow the label.
            cb.ShowTextAligned(Element.ALIGN_LEFT, zzj, 180, pdfCommon.document.PageSize.Height - 228 - i * 50, 0);
            //投标总价(大写)
            cb.ShowTextAligned(Element.ALIGN_LEFT, "        (大写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 260 - i * 50, 0);
            // An empty total is treated as zero before conversion. Any other text has to parse as
            // a decimal, because Convert.ToDecimal throws on text it cannot read.
            cb.ShowTextAligned(Element.ALIGN_LEFT, WriteCommon.MoneyChange(Convert.ToDecimal((zzj == "") ? "0" : zzj)), 180, pdfCommon.document.PageSize.Height - 258 - i * 50, 0);
            //投标人
            string zr = xm.Ztbxx.DicData["Tbr"];
            cb.ShowTextAligned(Element.ALIGN_LEFT, "投  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 360 - i * 50, 0);
            // This is an extra downward shift, in points, for every field below the bidder. It
            // stays 0 unless the bidder name needs a second line.
            int changekuang = 0;
            // Bidder names of up to 25 characters fit on one line. A 30-character name is split
            // into its first 25 characters and the remaining 5. The second part is drawn on a new
            // underscore rule 20 points lower, and changekuang becomes 20, so the fields below
            // move down with it.
            if (zr.Length <= 25)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, zr, 180, pdfCommon.document.PageSize.Height - 358 - i * 50, 0);
            }
            else
            {
                changekuang = 20;
                cb.ShowTextAligned(Element.ALIGN_LEFT, zr.Substring(0, 25), 180, pdfCommon.document.PageSize.Height - 358 - i * 50, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, "            __________________________________________________", 50, pdfCommon.document.PageSize.Height - 360 - changekuang - i * 50, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, zr.Substring(25), 180, pdfCommon.document.PageSize.Height - 358 - changekuang - i * 50, 0);
            }
            //法定代表人
            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", 50, pdfCommon.document.PageSize.Height - 430 - changekuang - i * 50, 0);
            // From here on, each y coordinate subtracts both changekuang and the name-line offset
            // i * 50, so a wrapped bidder and a long project name both push the lower half of the
            // cover down.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 450 - changekuang - i * 50, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "", 180, pdfCommon.document.PageSize.Height - 448 - changekuang - changekuang - i * 50, 0);
            //编制人
            cb.ShowTextAligned(Element.ALIGN_LEFT, "编  制  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 540 - changekuang - i * 50, 0);
            // The compiler name is read straight from DicData and printed unchanged.
            cb.ShowTextAligned(Element.ALIGN_LEFT, xm.Ztbxx.DicData["Bzr"], 180, pdfCommon.document.PageSize.Height - 538 - changekuang - i * 50, 0);
            //时间
            string date = xm.Ztbxx.DicData["BzTime"];
            // A blank or "0" date prints an empty year-month-day template. Any other value is
            // reformatted as year, month and day when DateTime.TryParse accepts it, and printed as
            // given when it does not.
            if (date != "" && date != "0")
            {
                DateTime timeValue;
                if (DateTime.TryParse(date, out timeValue))
                {
                    date = timeValue.ToString("yyyy年MM月dd日");
                }
            }
            else
            {
                date = "  年  月  日";
            }
            string t1 = "时 间: " + date;
            // The date line is centred like the name lines and placed below the compiler field.
            cb.ShowTextAligned(Element.ALIGN_CENTER, t1, pdfCommon.document.PageSize.Width / 2 + 18, pdfCommon.document.PageSize.Height - 630 - changekuang - i * 50, 0);
            //写签字盖章
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The 10-point hints are drawn just left of the page middle, each 15 points below its
            // field label, and they move down with the same offsets as the labels.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 375 - changekuang - i * 50, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 465 - changekuang - i * 50, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 555 - changekuang - i * 50, 0);
            cb.EndText();
        }
        #endregion

        #region 封面(标底) CQ332
        /// <summary>
        /// 输出标底封面 CQ332
        /// </summary>
        /// <param name="xm">工程对象</param>
        /// <param name="report">报表对象</param>
        /// <param name="pdfCommon">PDF操作对象</param>
        public static void WritetBDCover_CQ322(XmData xm, Report report, PdfCommon pdfCommon)
        {
            string Zzj = string.Empty;
            string Aqwmf = string.Empty;
            string zr = string.Empty;
            string zxr = string.Empty;
            string fddb1 = string.Empty;
            string fddb2 = string.Empty;
            string bzr = string.Empty;
            string bztime = string.Empty;
            string shr = string.Empty;

            // The total, the compiler and the date come from Ztbxx.DicData, while Aqwmf is read
            // from Xmxx.DicData.
            Zzj = xm.Ztbxx.DicData["Zzj"];
            Aqwmf = xm.Xmxx.DicData["Aqwmf"];
            bzr = xm.Ztbxx.DicData["Bzr"];
            bztime = xm.Ztbxx.DicData["BzTime"];

            // Here the date is reformatted up front. Blank, "0" and unparseable values are kept as
            // read, and they are handled when the date line is drawn.
            if (bztime != "" && bztime != "0")
            {
                DateTime timeValue;
                if (DateTime.TryParse(bztime, out timeValue))
                {
                    bztime = timeValue.ToString("yyyy年MM月dd日");
                }
            }

            pdfCommon.NewPage(1);
            Chapter curChap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(curChap);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            // i stays 0 on this cover, so each "- i" below leaves its coordinate unchanged, and
            // every field has a fixed position.
            int i = 0;

            //改变字体大小
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title is drawn at y 750 in the report title's font size, with no project name
            // lines above it on this cover.
            cb.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 750 - i, 0);

            //改变字体大小
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // Price labels are centred 20 points left of the page middle, and their values are
            // centred 53 points right of it, over the underscores.
            cb.ShowTextAligned(Element.ALIGN_CENTER, "招标控制价(小写): ______________________________________", pdfCommon.document.PageSize.Width / 2 - 20, 680 - i, 0);
            cb.ShowTextAligned(Element.ALIGN_CENTER, Zzj, pdfCommon.document.PageSize.Width / 2 + 53, 680 - i, 0);
            cb.ShowTextAligned(Element.ALIGN_CENTER, "          (大写): ______________________________________", pdfCommon.document.PageSize.Width / 2 - 20, 640 - i, 0);
            // The written-form total takes up to 18 characters per line. A longer result is split
            // after character 18: the first part moves up to y 660, and the rest stays at 640 on
            // the label's line, so the extra line grows upward into the gap below the numeric
            // price at 680.
            string changeStr = WriteCommon.MoneyChange(Convert.ToDecimal((Zzj == "") ? "0" : Zzj));
            if (changeStr.Length <= 18)
            {
                cb.ShowTextAligned(Element.ALIGN_CENTER, changeStr, pdfCommon.document.PageSize.Width / 2 + 53, 640 - i, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_CENTER, changeStr.Substring(0, 18), pdfCommon.document.PageSize.Width / 2 + 53, 660 - i, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, changeStr.Substring(18), pdfCommon.document.PageSize.Width / 2 + 53, 640 - i, 0);
            }
            // The rows below the price use a longer label and a shorter rule, so their values are
            // centred 112 points right of the middle.
            cb.ShowTextAligned(Element.ALIGN_CENTER, "其中：安全文明施工费用(小写): _______________________", pdfCommon.document.PageSize.Width / 2 - 7, 600 - i, 0);
            cb.ShowTextAligned(Element.ALIGN_CENTER, Aqwmf, pdfCommon.document.PageSize.Width / 2 + 112, 600 - i, 0);
            cb.ShowTextAligned(Element.ALIGN_CENTER, "                      (大写): _______________________", pdfCommon.document.PageSize.Width / 2 - 7, 560 - i, 0);
            changeStr = WriteCommon.MoneyChange(Convert.ToDecimal((Aqwmf == "") ? "0" : Aqwmf));
            // The written form here fits 11 characters per line. A 15-character result, for
            // example, prints its first 11 characters at y 580 and its last 4 at 560.
            if (changeStr.Length <= 11)
            {
                cb.ShowTextAligned(Element.ALIGN_CENTER, changeStr, pdfCommon.document.PageSize.Width / 2 + 112, 560 - i, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_CENTER, changeStr.Substring(0, 11), pdfCommon.document.PageSize.Width / 2 + 112, 580 - i, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, changeStr.Substring(11), pdfCommon.document.PageSize.Width / 2 + 112, 560 - i, 0);
            }

            //改变字体大小
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            ////招标人
            cb.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 50, 460 - i, 0);
            // Name fields on this cover wrap at 10 characters. A longer value puts its first 10
            // characters 20 points higher, at 482, and the rest on the rule at 462. Values of 10
            // characters or fewer sit on the rule alone.
            if (zr.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, zr, pdfCommon.document.PageSize.Left + 125, 462 - i, 0);
            }
            else //招标人长度大于10做换行处理(因为签字和印章写死了，暂做string.Substring()处理)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, zr.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 482 - i, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, zr.Substring(10), pdfCommon.document.PageSize.Left + 125, 462 - i, 0);
            }
            //工程造价咨询人
            cb.ShowTextAligned(Element.ALIGN_LEFT, "工程造价", pdfCommon.document.PageSize.Left + 317, 480 - i, 0);
            // The right-hand column starts 320 points from the left edge, and its value starts 398
            // points in. Its two-part label is split across y 480 and 460.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "咨 询 人: ____________________", pdfCommon.document.PageSize.Left + 320, 460 - i, 0);
            if (zxr.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, zxr, pdfCommon.document.PageSize.Left + 398, 462 - i, 0);
            }
            else//工程造价咨询人长度大于10做换行处理
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, zxr.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 482 - i, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, zxr.Substring(10), pdfCommon.document.PageSize.Left + 398, 462 - i, 0);
            }
            ////法定代表人或其授权人
            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 29, 360, 0);
            // The representative pair repeats the two-column layout 120 points lower, at y 360 and
            // 340, with the same 10-character wrap.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29, 340 - i, 0);
            if (fddb1.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, fddb1, pdfCommon.document.PageSize.Left + 124, 342 - i, 0);
            }
            else//法定代表人或其授权人长度大于10做换行处理
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, fddb1.Substring(0, 10), pdfCommon.document.PageSize.Left + 124, 362 - i, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, fddb1.Substring(10), pdfCommon.document.PageSize.Left + 124, 342 - i, 0);
            }


            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 360 - i, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300, 340 - i, 0);
            if (fddb2.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, fddb2, pdfCommon.document.PageSize.Left + 398, 342 - i, 0);
            }
            else//法定代表人或其授权人长度大于10做换行处理
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, fddb2.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 362 - i, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, fddb2.Substring(10), pdfCommon.document.PageSize.Left + 398, 342 - i, 0);
            }

            //编制人
            cb.ShowTextAligned(Element.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50, 220 - i, 0);
            // The compiler and reviewer rows form the lowest pair, at y 220, and wrap the same
            // way.
            if (bzr.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, bzr, pdfCommon.document.PageSize.Left + 125, 222 - i, 0);
            }
            else //编制人长度大于10做换行处理(因为签字和印章写死了，暂做string.Substring()处理)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, bzr.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 242 - i, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, bzr.Substring(10), pdfCommon.document.PageSize.Left + 125, 222 - i, 0);
            }
            //复核人
            cb.ShowTextAligned(Element.ALIGN_LEFT, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 320, 220 - i, 0);
            if (shr.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, shr, pdfCommon.document.PageSize.Left + 398, 222 - i, 0);
            }
            else//复核人长度大于10做换行处理
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, shr.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 242 - i, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, shr.Substring(10), pdfCommon.document.PageSize.Left + 398, 222 - i, 0);
            }
            //写时间
            if (bztime == "" || bztime == "0")
            {
                // A blank or "0" date prints the empty template; otherwise, the value prepared at
                // the start is printed, reformatted if it parsed.
                cb.ShowTextAligned(Element.ALIGN_CENTER, "时间：  年  月  日", pdfCommon.document.PageSize.Width / 2 + 18, 130 - i, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_CENTER, "时间：" + bztime, pdfCommon.document.PageSize.Width / 2 + 18, 130 - i, 0);
            }
            //写签字盖章
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The 10-point hints sit 10 points below each row's rule, under the left column at x
            // 172 and the right column at x 440. The longer hints on the last row start at 138 and
            // 410.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 450 - i, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位资质专用章)", pdfCommon.document.PageSize.Left + 440, 450 - i, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172, 330 - i, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440, 330 - i, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Left + 138, 210 - i, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 210 - i, 0);
            cb.EndText();
        }
        #endregion

        #region 最高投标限价封面 CQ332
        /// <summary>
        /// 输出最高投标限价封面 CQ332
        /// </summary>
        /// <param name="xm">工程对象</param>
        /// <param name="report">报表对象</param>
        /// <param name="pdfCommon">PDF操作对象</param>
        public static void WritetZBCover_CQ322(XmData xm, Report report, PdfCommon pdfCommon)
        {
            string mc = string.Empty;
            string zbr = string.Empty;
            string fddb1 = string.Empty;
            string fddb2 = string.Empty;
            string bzr = string.Empty;
            string bztime = string.Empty;
            string shr = string.Empty;
            string zxr = string.Empty;

            // Mc, Bzr and BzTime are read with the indexer. The reviewer is fetched with
            // TryGetValue, so a missing entry leaves shr null, and the reviewer row checks for
            // that before printing.
            mc = xm.Xmxx.DicData["Mc"];
            bzr = xm.Ztbxx.DicData["Bzr"];
            bztime = xm.Ztbxx.DicData["BzTime"];
            //审核人存在低版本中可能没有,因此尝试获取不到则为空
            xm.Ztbxx.DicData.TryGetValue("Shr", out shr);

            pdfCommon.NewPage(1);
            Chapter curChap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(curChap);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();
            // The 23-point size set here is used for the project name lines; the title size is set
            // only after the loop ends.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            int i = 0;

            //工程名称
            string name = mc;
            // The name is split into 18-character pieces as on the bid cover, but the fields below
            // are shifted by startLine instead of by i.
            int len = 18;
            // startLine grows by 30 for each name line except the last, so a one-line name leaves
            // the layout where it is. A 40-character name has 3 lines, so startLine ends at 60,
            // and the title moves from 580 to 520, together with every field below it.
            int startLine = 0;
            int line = name.Length % len == 0 ? name.Length / len : name.Length / len + 1;
            //填写表格
            string xhline = "".PadLeft(len * 2, '_');
            //写书的名称(支持换行)
            for (i = 0; i < line; i++)
            {
                string _a = "";
                if (i == line - 1)
                {
                    // The last piece takes the remainder of the name, or a full 18 characters when
                    // the length divides evenly, and only its rule gets the four spaces and the
                    // suffix.
                    _a = name.Substring(i * len, (name.Length % len) != 0 ? (name.Length % len) : len);
                    xhline = "    " + xhline + "工程";
                }
                else
                {
                    _a = name.Substring(i * len, len);
                    startLine += 30;
                }
                // Name lines step down 50 points from 762, while the rest of the page moves only
                // 30 points per extra line, so the name block takes up part of the gap above the
                // title.
                cb.ShowTextAligned(Element.ALIGN_CENTER, _a, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, xhline, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);
            }
            //章的标题
            //改变字体大小
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title position depends on startLine rather than on i: it is placed at 580 minus
            // startLine.
            cb.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 580 - startLine, 0);

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            //招标人
            cb.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 50, 460 - startLine, 0);
            // Name fields wrap at 10 characters: the first 10 characters are raised 20 points
            // above the rule, and the rest sit on it.
            if (zbr.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, zbr, pdfCommon.document.PageSize.Left + 125, 462 - startLine, 0);
            }
            else //招标人长度大于10做换行处理(因为签字和印章写死了，暂做string.Substring()处理)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, zbr.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 482 - startLine, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, zbr.Substring(10), pdfCommon.document.PageSize.Left + 125, 462 - startLine, 0);
            }
            //工程造价咨询人
            cb.ShowTextAligned(Element.ALIGN_LEFT, "工程造价", pdfCommon.document.PageSize.Left + 317, 480 - startLine, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "咨 询 人: ____________________", pdfCommon.document.PageSize.Left + 320, 460 - startLine, 0);
            if (zxr.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, zxr, pdfCommon.document.PageSize.Left + 390, 462 - startLine, 0);
            }
            else//工程造价咨询人长度大于10做换行处理
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, zxr.Substring(0, 10), pdfCommon.document.PageSize.Left + 390, 482 - startLine, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, zxr.Substring(10), pdfCommon.document.PageSize.Left + 390, 462 - startLine, 0);
            }
            //法定代表人或其授权人
            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 29, 360 - startLine, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29, 340 - startLine, 0);
            if (fddb1.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, fddb1, pdfCommon.document.PageSize.Left + 124, 342 - startLine, 0);
            }
            else//法定代表人或其授权人长度大于10做换行处理
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, fddb1.Substring(0, 10), pdfCommon.document.PageSize.Left + 124, 362 - startLine, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, fddb1.Substring(10), pdfCommon.document.PageSize.Left + 124, 342 - startLine, 0);
            }

            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 360 - startLine, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300, 340 - startLine, 0);
            if (fddb2.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, fddb2, pdfCommon.document.PageSize.Left + 398, 342 - startLine, 0);
            }
            else//法定代表人或其授权人长度大于10做换行处理
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, fddb2.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 362 - startLine, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, fddb2.Substring(10), pdfCommon.document.PageSize.Left + 398, 342 - startLine, 0);
            }

            //编制人
            cb.ShowTextAligned(Element.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50, 220 - startLine, 0);
            if (bzr.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, bzr, pdfCommon.document.PageSize.Left + 125, 222 - startLine, 0);
            }
            else //编制人长度大于10做换行处理(因为签字和印章写死了，暂做string.Substring()处理)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, bzr.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 242 - startLine, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, bzr.Substring(10), pdfCommon.document.PageSize.Left + 125, 222 - startLine, 0);
            }
            //审核人
            cb.ShowTextAligned(Element.ALIGN_LEFT, "审 核 人: ____________________", pdfCommon.document.PageSize.Left + 320, 220 - startLine, 0);
            // The reviewer value is drawn only when the Shr entry was found; the label and its
            // rule print either way.
            if (shr != null)
            {
                if (shr.Length <= 10)
                {
                    cb.ShowTextAligned(Element.ALIGN_LEFT, shr, pdfCommon.document.PageSize.Left + 393, 222 - startLine, 0);
                }
                else//审核人长度大于10做换行处理
                {
                    cb.ShowTextAligned(Element.ALIGN_LEFT, shr.Substring(0, 10), pdfCommon.document.PageSize.Left + 393, 242 - startLine, 0);
                    cb.ShowTextAligned(Element.ALIGN_LEFT, shr.Substring(10), pdfCommon.document.PageSize.Left + 393, 222 - startLine, 0);
                }
            }

            // An empty or "0" date prints the blank template. Otherwise, the date is reformatted
            // when it parses and printed as stored when it does not.
            if (bztime == "" || bztime == "0")
            {
                cb.ShowTextAligned(Element.ALIGN_CENTER, "时 间：  年  月  日", pdfCommon.document.PageSize.Width / 2 + 18, 130 - startLine, 0);
            }
            else
            {
                DateTime timeValue;
                if (DateTime.TryParse(bztime, out timeValue))
                {
                    bztime = timeValue.ToString("yyyy年MM月dd日");
                }

                string t1 = "时 间：" + bztime;
                cb.ShowTextAligned(Element.ALIGN_CENTER, t1, pdfCommon.document.PageSize.Width / 2 + 18, 130 - startLine, 0);
            }
            //写签字盖章
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The hints are 10 points below each rule, and they move with startLine like the
            // fields they belong to.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 450 - startLine, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位资质专用章)", pdfCommon.document.PageSize.Left + 440, 450 - startLine, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172, 330 - startLine, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440, 330 - startLine, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Left + 138, 210 - startLine, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 210 - startLine, 0);
            cb.EndText();
        }
        #endregion

        #region 人工价格组成明细表1 CQ332
        /// <summary>
        /// 写人工价格组成明细表1
        /// </summary>
        /// <param name="gc">单位工程对象</param>
        /// <param name="chap">章对象</param>
        /// <param name="report">Report对象</param>
        /// <param name="pdfCommon">PdfCommon对象</param>
        public static void WriteFbfxZhdj1_CQ322(XmData xm, Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            //另起页
            pdfCommon.NewPage(1);
            //创建节
            Section sectionFirst = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            //设置字体
            Font font = pdfCommon.SetFont(report.ReportSmallTitle.Font,
                report.ReportSmallTitle.FontSize,
                report.ReportSmallTitle.FontStyle,
                report.ReportSmallTitle.FontColor);
            //建立表头字体
            pdfCommon.SetFont(report.ReportTableHeader.Font,
                report.ReportTableHeader.FontSize,
                report.ReportTableHeader.FontStyle,
                report.ReportTableHeader.FontColor);
            //建立表内容字体
            Font fontContent = pdfCommon.SetFont(report.ReportTableContent.Font,
                report.ReportTableContent.FontSize,
                report.ReportTableContent.FontStyle,
                report.ReportTableContent.FontColor);
            //标题
            Paragraph paraTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font,
                    report.ReportTitle.FontSize,
                    report.ReportTitle.FontStyle,
                    report.ReportTitle.FontColor));
            paraTitle.Alignment = Element.ALIGN_CENTER;
            sectionFirst.Add(paraTitle);
            // A blank line, the unit work's name line and another blank line separate the title
            // from the table, all in the small-title font.
            sectionFirst.Add(new Paragraph("\n", font));
            sectionFirst.Add(new Paragraph("工程名称：" + gc.Mc, font));
            sectionFirst.Add(new Paragraph("\n", font));

            // These are sixteen column widths that sum to 38. The second column is the widest at
            // 5, the first is 3, the last is 4, and the thirteen in between are 2 each.
            float[] headerWidths = { 3, 5, 2, 2, 2, 2, 2, 2, 2, 2,
                                      2, 2, 2, 2, 2, 4 };
            PdfPTable table = pdfCommon.CreatePDFTable(headerWidths);

            // Rows are written only when the unit work has ListRcjhzMx entries; with none, an
            // empty table is still added to the section.
            if (gc.ListRcjhzMx.Count > 0)
            {
                // Only ListFbfx entries whose DataType is Data are expanded; entries of any other
                // kind are skipped.
                foreach (QingBiaoData item in gc.ListFbfx.Where(p => p.DataType == EnumDataType.Data))
                {
                    // Each entry is expanded by InsertFbfx1_CQ322, which uses the shared
                    // ListRcjhzMx and ListJjcx lists. A borderless cell holding two newlines then
                    // spaces that entry's block from the next one.
                    InsertFbfx1_CQ322(item, gc.ListRcjhzMx, gc.ListJjcx, table, pdfCommon, fontContent);
                    pdfCommon.AddCellNoBoard(table, "\n\n", fontContent, 1, 20);
                }
            }
            // The finished table is added to the section once all entries are in, and the section
            // then ends with a page break.
            pdfCommon.AddInSection(table, sectionFirst);
            sectionFirst.NewPage();
        }
        #endregion
    }
}
