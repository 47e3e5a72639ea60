/*
 * Builds the cover and title pages of a cost report as PDF pages using iTextSharp, with one public
 * static method per cover variant. Each method asks pdfCommon for a new page, adds a chapter made
 * from report.ReportChapter to the document, and then writes every visible string onto the
 * writer's direct content at fixed coordinates inside one BeginText/EndText block. Project data
 * come from xm.Xmxx (the name and DicData["Bh"]) and from xm.Ztbxx.DicData, which supplies party
 * names, the total price and date strings. Most methods wrap a long project name into 18-character
 * rows and keep a running offset, so every y position below the name block moves down as the name
 * grows.
 */
using DataBaseInterFace.Model;
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 报表处理类
    /// </summary>
    partial class WriteReport
    {
        #region 封面

        /// <summary>
        /// 封面-施工
        /// </summary>
        public static void WriteFm_ZB_SH(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Starts the cover on a fresh page; the chapter, the text block and every coordinate
            // that follows refer to this page.
            pdfCommon.NewPage(1);
            //创建章节
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            // The chapter built from report.ReportChapter goes into the document flow, while all
            // visible cover text below is drawn separately on the direct content at fixed
            // coordinates.
            pdfCommon.document.Add(chapter);
            // Direct content is drawn at absolute positions in PDF points, with the origin at the
            // bottom-left corner and y growing upward, so a smaller y value sits lower on the
            // page.
            PdfContentByte pdfwriter = pdfCommon.pdfwriter.DirectContent;
            // PDF text operators are only valid between BeginText and EndText, so every
            // SetFontAndSize and ShowTextAligned call below must stay inside this block, and a
            // font must be set before the first string is shown.
            pdfwriter.BeginText();

            //设置大标题
            pdfwriter.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            string mc = xm.Xmxx.Mc;
            int l = 18;  //每行字符数
            int biaoquanheight = 0;  //高度增加值
            // The row count is the name length divided by 18, rounded up. A 40-character name
            // gives 40 / 18 = 2 with remainder 4, so 3 rows; a 36-character name gives exactly 2
            // rows; an empty name gives 0 rows, and the loop draws nothing, not even an underline.
            int hangshu = mc.Length % l == 0 ? mc.Length / l : mc.Length / l + 1;  //获取行数

            // The underline is 36 underscores, twice the row width, and it is drawn under every
            // row whatever that row's length.
            string biao = "".PadLeft(l * 2, '_');

            for (int i = 0; i < hangshu; i++)
            {
                string name = "";

                // Only the last row may be shorter. It takes the remainder of the length, or a
                // full 18 characters when the length divides evenly, so Substring never reads past
                // the end. For a 40-character name the rows are characters 0–17, 18–35 and the
                // last 4 starting at index 36.
                if (i == hangshu - 1)
                {
                    name = mc.Substring(i * l, (mc.Length % l) != 0 ? (mc.Length % l) : l);
                }
                else
                {
                    name = mc.Substring(i * l, l);
                    // Each row except the last adds 30 points to biaoquanheight, which later
                    // pushes the title and all lower fields down. A 40-character name gives an
                    // offset of 60, so the title drops from 580 to 520.
                    biaoquanheight += 30;
                }

                // Rows step down 50 points each (762, 712, 662 …) and are centred 18 points right
                // of the page's horizontal middle; each underline is drawn 2 points below its
                // row's text.
                pdfwriter.ShowTextAligned(Element.ALIGN_CENTER, name, pdfCommon.document.PageSize.Width / 2 + 18,
                    762 - i * 50, 0);
                pdfwriter.ShowTextAligned(Element.ALIGN_CENTER, biao, pdfCommon.document.PageSize.Width / 2 + 18,
                    760 - i * 50, 0);
            }

            //设置标题
            pdfwriter.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The report title uses its own font size and stays in the same centred column as the
            // name rows, at 580 minus the wrap offset.
            pdfwriter.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18,
                580 - biaoquanheight, 0);

            pdfwriter.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            //编制人
            mc = xm.Ztbxx.DicData["Bzr"];
            // The label and its blank rule are drawn first. The value is then drawn 2 points
            // higher, starting at x = 180, so it sits on the rule; both y values count down from
            // the page height and also subtract the wrap offset.
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "编制人: __________________________________________________",
                50, pdfCommon.document.PageSize.Height - 450 - biaoquanheight, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc,
                180, pdfCommon.document.PageSize.Height - 448 - biaoquanheight, 0);

            //咨询人
            mc = xm.Ztbxx.DicData["Zxr"];
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "咨询人: __________________________________________________",
                50, pdfCommon.document.PageSize.Height - 570 - biaoquanheight, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc,
                180, pdfCommon.document.PageSize.Height - 568 - biaoquanheight, 0);

            //编制时间
            mc = xm.Ztbxx.DicData["BzTime"];
            // An empty date string is printed as empty. Any other value is parsed with
            // Convert.ToDateTime under the current culture and throws if it is not a recognisable
            // date, which ends the method before EndText runs.
            if (mc != "")
            {
                // The parsed date is printed as a four-digit year, a two-digit month and a
                // two-digit day, each followed by its Chinese unit character.
                mc = Convert.ToDateTime(mc).ToString("yyyy年MM月dd日");
            }
            pdfwriter.ShowTextAligned(Element.ALIGN_CENTER, mc, pdfCommon.document.PageSize.Width / 2,
                pdfCommon.document.PageSize.Height - 690 - biaoquanheight, 0);

            // The seal notes use a 10-point font at x = Width / 2 - 20, each 40 points below its
            // signature rule (Height - 490 under Height - 450, and Height - 610 under Height -
            // 570).
            pdfwriter.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20,
                pdfCommon.document.PageSize.Height - 490 - biaoquanheight, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20,
                pdfCommon.document.PageSize.Height - 610 - biaoquanheight, 0);

            pdfwriter.EndText();
        }

        /// <summary>
        /// 封面-施工
        /// </summary>
        public static void WriteFy_ZB_SH(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Page setup matches the other covers: a new page, a chapter added to the flow, then
            // one direct-content text block.
            pdfCommon.NewPage(1);
            //创建章节
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);
            PdfContentByte pdfwriter = pdfCommon.pdfwriter.DirectContent;
            pdfwriter.BeginText();
            //设置项目编号
            string  mc = xm.Xmxx.Mc;
            pdfwriter.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // The report number from Xmxx.DicData["Bh"] is right-aligned so that it ends at x =
            // 560 from the page's left edge, near the top at y = 780; it sits above the name block
            // and does not move with the wrap offset.
            pdfwriter.ShowTextAligned(Element.ALIGN_RIGHT, "工程报建号：" + xm.Xmxx.DicData["Bh"], pdfCommon.document.PageSize.Left + 560,
                780, 0);

            pdfwriter.SetFontAndSize(pdfCommon.SetBaseFont(), 23);

            int l = 18;  //每行字符数
            int biaoquanheight = 0;  //高度增加值
            // The 18-character wrap works the same way as on the plain cover, but this block
            // starts at 722, 40 points lower, beneath the report number line.
            int hangshu = mc.Length % l == 0 ? mc.Length / l : mc.Length / l + 1;  //获取行数

            string biao = "".PadLeft(l * 2, '_');

            for (int i = 0; i < hangshu; i++)
            {
                string name = "";

                if (i == hangshu - 1)
                {
                    name = mc.Substring(i * l, (mc.Length % l) != 0 ? (mc.Length % l) : l);
                    // On the last row only, the underline gains four leading spaces and a trailing
                    // "工程" suffix. Because this is the final iteration, the widened string is
                    // drawn once, and earlier rows keep the plain 36-underscore rule.
                    biao = "    " + biao + "工程";

                }
                else
                {
                    name = mc.Substring(i * l, l);
                    biaoquanheight += 30;
                }

                pdfwriter.ShowTextAligned(Element.ALIGN_CENTER, name, pdfCommon.document.PageSize.Width / 2 + 18,
                    722 - i * 50, 0);
                pdfwriter.ShowTextAligned(Element.ALIGN_CENTER, biao, pdfCommon.document.PageSize.Width / 2 + 18,
                    720 - i * 50, 0);
            }

            //设置标题
            pdfwriter.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title sits at 600 minus the wrap offset, 20 points higher than on the plain
            // cover.
            pdfwriter.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18,
                600 - biaoquanheight, 0);

            pdfwriter.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            //招标人
            mc = xm.Ztbxx.DicData["Zbr"];
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________",
                pdfCommon.document.PageSize.Left + 50, 420 - biaoquanheight, 0);
            // Names of up to 10 characters fit on one line on the rule. Longer ones are split: the
            // first 10 characters are drawn 20 points above the rule and the rest on the rule
            // itself. A 15-character name therefore prints 10 characters at 442 and 5 at 422, both
            // minus the wrap offset. Every party field below repeats this split.
            if (mc.Length <= 10)
            {
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc,
                    pdfCommon.document.PageSize.Left + 128, 422 - biaoquanheight, 0);
            }
            else
            {
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(0,10),
                pdfCommon.document.PageSize.Left + 125, 442 - biaoquanheight, 0);
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(10),
                pdfCommon.document.PageSize.Left + 125, 422 - biaoquanheight, 0);
            }

            //咨询人
            mc = xm.Ztbxx.DicData["Zxr"];
            // The consultant field has a two-line label: the first line is drawn 20 points above
            // the rule line, and the rule line carries its own label text.
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "工程造价咨询人",
                pdfCommon.document.PageSize.Left + 300, 440 - biaoquanheight, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "招标代理机构: ____________________",
                pdfCommon.document.PageSize.Left + 300, 420 - biaoquanheight, 0);
            // This is the same 10-character split, here in the right-hand column starting at x =
            // 412.
            if (mc.Length <= 10)
            {
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc,
                pdfCommon.document.PageSize.Left + 412, 422 - biaoquanheight, 0);
            }
            else
            {
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(0,10),
                pdfCommon.document.PageSize.Left + 412, 442 - biaoquanheight, 0);
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(10),
                pdfCommon.document.PageSize.Left + 412, 422 - biaoquanheight, 0);
            }

            //招标法定人
            mc = xm.Ztbxx.DicData["ZbrDb"];
            // The legal-representative rows repeat the two-column layout 100 points lower, with
            // the left column at x = 29 and the right column at x = 300, each with a two-line
            // label.
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人",
                    pdfCommon.document.PageSize.Left + 29, 320 - biaoquanheight, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________",
                pdfCommon.document.PageSize.Left + 29, 300 - biaoquanheight, 0);
            if (mc.Length <= 10)
            {
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc,
                      pdfCommon.document.PageSize.Left + 124, 302 - biaoquanheight, 0);
            }
            else
            {
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(0,10),
                      pdfCommon.document.PageSize.Left + 124, 322 - biaoquanheight, 0);
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(10),
                      pdfCommon.document.PageSize.Left + 124, 302 - biaoquanheight, 0);
            }
            //咨询法定人
            mc = xm.Ztbxx.DicData["ZxrDb"];
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人",
                    pdfCommon.document.PageSize.Left + 300, 320 - biaoquanheight, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________",
                pdfCommon.document.PageSize.Left + 300, 300 - biaoquanheight, 0);
            if (mc.Length <= 10)
            {
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc,
                      pdfCommon.document.PageSize.Left + 398, 302 - biaoquanheight, 0);
            }else
            {
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(0,10),
                      pdfCommon.document.PageSize.Left + 398, 322 - biaoquanheight, 0);
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(10),
                      pdfCommon.document.PageSize.Left + 398, 302 - biaoquanheight, 0);
            }

            //编制人
            mc = xm.Ztbxx.DicData["Bzr"];
            // Preparer and reviewer share the row at 180 minus the wrap offset; a split name puts
            // its first 10 characters at 202.
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "编 制 人: ____________________",
                pdfCommon.document.PageSize.Left + 50, 180 - biaoquanheight, 0);
            if (mc.Length <= 10)
            {
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc,
                      pdfCommon.document.PageSize.Left + 130, 182 - biaoquanheight, 0);
            }
            else
            {
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(0,10),
                        pdfCommon.document.PageSize.Left + 125, 202 - biaoquanheight, 0);
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(10),
                        pdfCommon.document.PageSize.Left + 125, 182 - biaoquanheight, 0);
            }
            // The reviewer name comes from DicData["Fhr"] and uses the right column at x = 398, or
            // x = 393 when it is split over two lines.
            mc = xm.Ztbxx.DicData["Fhr"];
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "复 核 人: ____________________",
                pdfCommon.document.PageSize.Left + 320, 180 - biaoquanheight, 0);
            if (mc.Length <= 10)
            {
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc,
                  pdfCommon.document.PageSize.Left + 398, 182 - biaoquanheight, 0);
            }
            else
            {
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(0,10),
                  pdfCommon.document.PageSize.Left + 393, 202 - biaoquanheight, 0);
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(10),
                  pdfCommon.document.PageSize.Left + 393, 182 - biaoquanheight, 0);
            }

            // Both date rows sit at 90 minus the wrap offset, with the label on the left and the
            // formatted value 100 points to its right.
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "编 制 时 间：",
  pdfCommon.document.PageSize.Left + 42, 90 - biaoquanheight, 0);

            //编制时间
            string timeStr = xm.Ztbxx.DicData["BzTime"];
            // Empty dates print nothing; other values go through the same parse-and-format step as
            // on the plain cover and throw on text that is not a date.
            if (timeStr != "")
            {
                DateTime time = Convert.ToDateTime(timeStr);
                timeStr = time.ToString("yyyy年MM月dd日");
            }
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, timeStr, pdfCommon.document.PageSize.Left + 142,
                90 - biaoquanheight, 0);

            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "复 核 时 间：",
pdfCommon.document.PageSize.Left + 315, 90 - biaoquanheight, 0);

            // The review date follows the same rule, taken from its own DicData entry.
            timeStr = xm.Ztbxx.DicData["FhTime"];
            if (timeStr != "")
            {
                timeStr = Convert.ToDateTime(timeStr).ToString("yyyy年MM月dd日");
            }
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, timeStr, pdfCommon.document.PageSize.Left + 415,
                90 - biaoquanheight, 0);
            //盖章
            pdfwriter.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The 10-point notes sit 10 points under the rule they belong to: unit-seal notes
            // under the first party row, signature notes under the representative row and stamp
            // notes under the preparer and reviewer row.
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172,
                410 - biaoquanheight, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 440,
                410 - biaoquanheight, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172,
  290 - biaoquanheight, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440,
                290 - biaoquanheight, 0);


            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Left + 138,
170 - biaoquanheight, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410,
                170 - biaoquanheight, 0);

            pdfwriter.EndText();
        }

        #endregion

        #region 投标

        /// <summary>
        /// 封面-投标
        /// </summary>
        public static void WriteFm_TB_SH(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // The layout matches the plain construction cover, except that the second signature
            // row is filled from the bidder field instead of the consultant field.
            pdfCommon.NewPage(1);
            //创建章节
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);
            PdfContentByte pdfwriter = pdfCommon.pdfwriter.DirectContent;
            pdfwriter.BeginText();

            //设置大标题
            pdfwriter.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            string mc = xm.Xmxx.Mc;
            int l = 18;  //每行字符数
            int biaoquanheight = 0;  //高度增加值
            // The wrap arithmetic is the same: a 20-character name gives 2 rows, a full first row
            // and a 2-character last row, and an offset of 30.
            int hangshu = mc.Length % l == 0 ? mc.Length / l : mc.Length / l + 1;  //获取行数

            string biao = "".PadLeft(l * 2, '_');

            for (int i = 0; i < hangshu; i++)
            {
                string name = "";

                if (i == hangshu - 1)
                {
                    name = mc.Substring(i * l, (mc.Length % l) != 0 ? (mc.Length % l) : l);
                }
                else
                {
                    name = mc.Substring(i * l, l);
                    biaoquanheight += 30;
                }

                pdfwriter.ShowTextAligned(Element.ALIGN_CENTER, name, pdfCommon.document.PageSize.Width / 2 + 18,
                    762 - i * 50, 0);
                pdfwriter.ShowTextAligned(Element.ALIGN_CENTER, biao, pdfCommon.document.PageSize.Width / 2 + 18,
                    760 - i * 50, 0);
            }

            //设置标题
            pdfwriter.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            pdfwriter.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18,
                580 - biaoquanheight, 0);

            pdfwriter.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            //编制人
            mc = xm.Ztbxx.DicData["Bzr"];
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "编制人: __________________________________________________",
                50, pdfCommon.document.PageSize.Height - 450 - biaoquanheight, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc,
                180, pdfCommon.document.PageSize.Height - 448 - biaoquanheight, 0);

            //投标人
            mc = xm.Ztbxx.DicData["Tbr"];
            // The bidder label takes the place of the consultant label at Height - 570, with the
            // value again drawn 2 points above the rule at x = 180.
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "投标人: __________________________________________________",
                50, pdfCommon.document.PageSize.Height - 570 - biaoquanheight, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc,
                180, pdfCommon.document.PageSize.Height - 568 - biaoquanheight, 0);

            //编制时间
            mc = xm.Ztbxx.DicData["BzTime"];
            // The preparation date follows the same empty-or-parse rule and is centred at the
            // page's horizontal middle, not in the name column.
            if (mc != "")
            {
                mc = Convert.ToDateTime(mc).ToString("yyyy年MM月dd日");
            }
            pdfwriter.ShowTextAligned(Element.ALIGN_CENTER, mc, pdfCommon.document.PageSize.Width / 2,
                pdfCommon.document.PageSize.Height - 690 - biaoquanheight, 0);

            // The seal notes sit 40 points below each signature rule, at x = Width / 2 - 20.
            pdfwriter.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20,
                pdfCommon.document.PageSize.Height - 490 - biaoquanheight, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20,
                pdfCommon.document.PageSize.Height - 610 - biaoquanheight, 0);

            pdfwriter.EndText();
        }

        /// <summary>
        /// 封面-投标
        /// </summary>
        public static void WriteFy_TB_SH(XmData xm, Report report,  PdfCommon pdfCommon)
        {
            // Unlike the other covers, this one does not wrap the name into 18-character rows. It
            // lays out the fields from a running offset y and splits the project name into up to
            // four pieces of near-equal length.
            pdfCommon.NewPage(1);
            //创建章节
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);
            PdfContentByte pdfwriter = pdfCommon.pdfwriter.DirectContent;

            pdfwriter.BeginText();
            // The project name here comes from Xmxx.DicData["Mc"], not from Xmxx.Mc as on the
            // other covers.
            string name = xm.Xmxx.DicData["Mc"];
            string zzj = xm.Ztbxx.DicData["Zzj"];
            string tbr = xm.Ztbxx.DicData["Tbr"];
            string bzTime = xm.Ztbxx.DicData["BzTime"];
            // The preparation date is formatted before any string is shown, so a value that is not
            // a date throws before anything appears on the page.
            if (bzTime != "")
            {
                bzTime = Convert.ToDateTime(bzTime).ToString("yyyy年MM月dd日");
            }
            string tbrdb = xm.Ztbxx.DicData["TbrDb"];
            string bzr = xm.Ztbxx.DicData["Bzr"];
            //设置工程名称  
            string mc = name;
            // y starts at 30 and grows by 20 for each extra name line. Every later field subtracts
            // y, so a longer name pushes the whole lower part of the page down.
            int y = 30;

            //设置项目编号
            pdfwriter.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // The report number is right-aligned to x = 560 at y = 780 and does not move with the
            // name length.
            pdfwriter.ShowTextAligned(Element.ALIGN_RIGHT, "工程报建号：" + xm.Xmxx.DicData["Bh"], pdfCommon.document.PageSize.Left + 560,
                780, 0);
            pdfwriter.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title is centred at 760 - y, which is 730 here because no name lines have been
            // added yet.
            pdfwriter.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18,
                760 - y, 0);

            pdfwriter.SetFontAndSize(pdfCommon.SetBaseFont(), 12);
            // Fields use 12-point text, with labels starting at x = 85 and values at x = 180 (160
            // for the name), each value drawn 2 or 3 points above its rule.
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: __________________________________________________________",
85, pdfCommon.document.PageSize.Height - 130 - y, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "",
                180, pdfCommon.document.PageSize.Height - 127 - y, 0);


            mc = name;

            // Names under 28 characters take one line, names under 56 take two halves, names under
            // 84 take three thirds, and anything longer takes four quarters. Each extra line is
            // drawn 20 points lower and adds 20 to y.
            if (mc.Length < 28)
            {
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "工程名称: __________________________________________________________",
                    85, pdfCommon.document.PageSize.Height - 160 - y, 0);
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc,
                    160, pdfCommon.document.PageSize.Height - 158 - y, 0);
            }
            else if (mc.Length < 56)
            {
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "工程名称: __________________________________________________________",
                85, pdfCommon.document.PageSize.Height - 160 - y, 0);
                // The first half is length / 2 characters and the second takes the rest, so an odd
                // length puts the extra character on the second line: 41 characters split as 20
                // and 21.
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(0, mc.Length / 2),
                    160, pdfCommon.document.PageSize.Height - 158 - y, 0);
                y += 20;
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "          __________________________________________________________",
                85, pdfCommon.document.PageSize.Height - 160 - y, 0);
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(mc.Length / 2),
                    160, pdfCommon.document.PageSize.Height - 158 - y, 0);
            }
            else if (mc.Length < 84)
            {
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "工程名称: __________________________________________________________",
                85, pdfCommon.document.PageSize.Height - 160 - y, 0);
                // The first two thirds are length / 3 characters each, and the last piece takes
                // everything after 2 × (length / 3): 70 characters split as 23, 23 and 24.
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(0, mc.Length / 3),
                    160, pdfCommon.document.PageSize.Height - 158 - y, 0);
                y += 20;
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "          __________________________________________________________",
85, pdfCommon.document.PageSize.Height - 160 - y, 0);
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(mc.Length / 3, mc.Length / 3),
                    160, pdfCommon.document.PageSize.Height - 158 - y, 0);
                y += 20;
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "          __________________________________________________________",
85, pdfCommon.document.PageSize.Height - 160 - y, 0);
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(mc.Length / 3 * 2),
                    160, pdfCommon.document.PageSize.Height - 158 - y, 0);
            }
            else
            {
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "工程名称: __________________________________________________________",
                85, pdfCommon.document.PageSize.Height - 160 - y, 0);
                // Quarters follow the same pattern: 90 characters split as 22, 22 and 22, with the
                // remaining 24 taken from index 66.
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(0, mc.Length / 4),
                    160, pdfCommon.document.PageSize.Height - 158 - y, 0);
                y += 20;
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "          __________________________________________________________",
85, pdfCommon.document.PageSize.Height - 160 - y, 0);
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(mc.Length / 4, mc.Length / 4),
                    160, pdfCommon.document.PageSize.Height - 158 - y, 0);
                y += 20;
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "          __________________________________________________________",
85, pdfCommon.document.PageSize.Height - 160 - y, 0);
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(mc.Length / 4 * 2, mc.Length / 4),
                    160, pdfCommon.document.PageSize.Height - 158 - y, 0);
                y += 20;
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "          __________________________________________________________",
85, pdfCommon.document.PageSize.Height - 160 - y, 0);
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(mc.Length / 4 * 3),
                    160, pdfCommon.document.PageSize.Height - 158 - y, 0);
            }
            // The price block starts 30 points below the last name line, because y already
            // includes every extra name line.
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "投标总价(小写): ____________________________________________________",
                    85, pdfCommon.document.PageSize.Height - 190 - y, 0);
            // The figure line shows the Zzj string exactly as stored, without parsing or
            // formatting.
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, zzj,
                180, pdfCommon.document.PageSize.Height - 188 - y, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "        (大写): ____________________________________________________",
85, pdfCommon.document.PageSize.Height - 210 - y, 0);
            // An empty total prints no words. Any other total must be a decimal string that
            // Convert.ToDecimal accepts under the current culture, or it throws here, partway
            // through the text block.
            mc = zzj != "" ? WriteCommon.MoneyChange(Convert.ToDecimal(zzj)) : "";
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc,
                180, pdfCommon.document.PageSize.Height - 208 - y, 0);

            // The bidder, representative and preparer rows follow at fixed distances below the
            // page height (305, 375 and 445 points), each also minus y.
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "投  标  人: ________________________________________________________",
 85, pdfCommon.document.PageSize.Height - 305 - y, 0);
            mc = tbr;
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc,
                180, pdfCommon.document.PageSize.Height - 303 - y, 0);

            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人",
    85, pdfCommon.document.PageSize.Height - 360 - y, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ________________________________________________________",
    85, pdfCommon.document.PageSize.Height - 375 - y, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, tbrdb,
                180, pdfCommon.document.PageSize.Height - 363 - y, 0);

            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "编  制  人: ________________________________________________________",
85, pdfCommon.document.PageSize.Height - 445 - y, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, bzr,
                180, pdfCommon.document.PageSize.Height - 443 - y, 0);

            //编制时间
            string timeStr = "编制时间: " + bzTime;
            // The preparation date is appended to its label as one string, so an empty date leaves
            // only the label.
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, timeStr, 85,
                pdfCommon.document.PageSize.Height - 510 - y, 0);

            //盖章
            pdfwriter.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The 10-point notes sit at x = Width / 2 - 20, each 10 points below the rule it
            // belongs to.
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20,
                 pdfCommon.document.PageSize.Height - 315 - y, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Width / 2 - 20,
  pdfCommon.document.PageSize.Height - 385 - y, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "（造价人员签字盖专用章）", pdfCommon.document.PageSize.Width / 2 - 20,
                pdfCommon.document.PageSize.Height - 455 - y, 0);

            pdfwriter.EndText();
        }
        #endregion

        #region 结算

        #region 发包封面
        
        /// <summary>
        /// 封面-结算
        /// </summary>
        public static void WriteFy_BD_SH(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // This settlement cover shares the report number, wrapped name and party fields with
            // the construction title page, and adds a total-price block between the title and the
            // parties.
            pdfCommon.NewPage(1);
            //创建章节
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);
            PdfContentByte pdfwriter = pdfCommon.pdfwriter.DirectContent;

            pdfwriter.BeginText();
            //工程名称
            string name = xm.Xmxx.Mc;

            // The total is read once and used both as the printed figure and as input to the words
            // conversion below.
            string zzj = xm.Ztbxx.DicData["Zzj"];

            //设置项目编号
            pdfwriter.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            pdfwriter.ShowTextAligned(Element.ALIGN_RIGHT, "工程报建号：" + xm.Xmxx.DicData["Bh"], pdfCommon.document.PageSize.Left + 560,
                780, 0);
            //设置工程名称
            pdfwriter.SetFontAndSize(pdfCommon.SetBaseFont(), 23);

            int l = 18;  //每行字符数
            int biaoquanheight = 0;  //高度增加值
            // The same 18-character wrap starts at 722: a 50-character name gives 3 rows of 18, 18
            // and 14 characters and an offset of 60.
            int hangshu = name.Length % l == 0 ? name.Length / l : name.Length / l + 1;  //获取行数

            string biao = "".PadLeft(l * 2, '_');

            for (int i = 0; i < hangshu; i++)
            {
                string hangName = "";

                if (i == hangshu - 1)
                {
                    hangName = name.Substring(i * l, (name.Length % l) != 0 ? (name.Length % l) : l);
                    // The last row's underline again gets the four leading spaces and the "工程"
                    // suffix.
                    biao = "    " + biao + "工程";

                }
                else
                {
                    hangName = name.Substring(i * l, l);
                    biaoquanheight += 30;
                }

                pdfwriter.ShowTextAligned(Element.ALIGN_CENTER, hangName, pdfCommon.document.PageSize.Width / 2 + 18,
                    722 - i * 50, 0);
                pdfwriter.ShowTextAligned(Element.ALIGN_CENTER, biao, pdfCommon.document.PageSize.Width / 2 + 18,
                    720 - i * 50, 0);
            }

            //设置固定标题
            pdfwriter.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title sits at 630 minus the offset, higher than on the other covers, and the
            // price block follows below it at 560.
            pdfwriter.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18,
                630 - biaoquanheight, 0);

            //投标总价
            pdfwriter.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "投标总价(小写): ________________________________________________",
                65, 560 - biaoquanheight, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, zzj,
                200, 562 - biaoquanheight, 0);

            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "        (大写): ________________________________________________",
65, 540 - biaoquanheight, 0);

            // An empty zzj prints no words; any other zzj must parse as a decimal, or the cover
            // throws before any party fields are drawn.
            string money = zzj != "" ? WriteCommon.MoneyChange(Convert.ToDecimal(zzj)) : "";
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, money,
                200, 542 - biaoquanheight, 0);

            // The party fields, the 10-character split and the date rows below use the same
            // positions as on the construction title page, all shifted by the wrap offset.
            string mc = xm.Ztbxx.DicData["Zbr"];
            //招标人

            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________",
                pdfCommon.document.PageSize.Left + 50, 420 - biaoquanheight, 0);
            if (mc.Length <= 10)
            {
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc,
                      pdfCommon.document.PageSize.Left + 128, 422 - biaoquanheight, 0);
            }
            else
            {
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(0, 10),
                      pdfCommon.document.PageSize.Left + 125, 442 - biaoquanheight, 0);
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(10),
                      pdfCommon.document.PageSize.Left + 125, 422 - biaoquanheight, 0);
            }

            //咨询人
            mc = xm.Ztbxx.DicData["Zxr"];
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "工程造价咨询人",
                pdfCommon.document.PageSize.Left + 300, 440 - biaoquanheight, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "招标代理机构: ____________________",
                pdfCommon.document.PageSize.Left + 300, 420 - biaoquanheight, 0);
            if (mc.Length <= 10)
            {
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc,
                 pdfCommon.document.PageSize.Left + 412, 422 - biaoquanheight, 0);
            }
            else
            {
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(0, 10),
                 pdfCommon.document.PageSize.Left + 412, 442 - biaoquanheight, 0);
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(10),
                 pdfCommon.document.PageSize.Left + 412, 422 - biaoquanheight, 0);
            }

            mc = xm.Ztbxx.DicData["ZbrDb"];
            //招标法定人
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人",
                pdfCommon.document.PageSize.Left + 29, 320 - biaoquanheight, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________",
                pdfCommon.document.PageSize.Left + 29, 300 - biaoquanheight, 0);
            if (mc.Length <= 10)
            {
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc,
                     pdfCommon.document.PageSize.Left + 124, 302 - biaoquanheight, 0);
            }
            else
            {
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(0, 10),
                      pdfCommon.document.PageSize.Left + 124, 322 - biaoquanheight, 0);
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(10),
                      pdfCommon.document.PageSize.Left + 124, 302 - biaoquanheight, 0);
            }

            //咨询法定人
            mc = xm.Ztbxx.DicData["ZxrDb"];
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人",
                pdfCommon.document.PageSize.Left + 300, 320 - biaoquanheight, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________",
                pdfCommon.document.PageSize.Left + 300, 300 - biaoquanheight, 0);
            if (mc.Length <= 10)
            {
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc,
                    pdfCommon.document.PageSize.Left + 398, 302 - biaoquanheight, 0);
            }else
            {
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(0, 10),
                     pdfCommon.document.PageSize.Left + 398, 322 - biaoquanheight, 0);
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(10),
                      pdfCommon.document.PageSize.Left + 398, 302 - biaoquanheight, 0);
            }

            //编制人
            mc = xm.Ztbxx.DicData["Bzr"];
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "编 制 人: ____________________",
                pdfCommon.document.PageSize.Left + 50, 180 - biaoquanheight, 0);
            if (mc.Length <= 10)
            {
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc,
           pdfCommon.document.PageSize.Left + 130, 182 - biaoquanheight, 0);
            }
            else
            {
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(0, 10),
      pdfCommon.document.PageSize.Left + 125, 202 - biaoquanheight, 0);
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(10),
      pdfCommon.document.PageSize.Left + 125, 182 - biaoquanheight, 0);
            }

            mc = xm.Ztbxx.DicData["Fhr"];
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "复 核 人: ____________________",
                pdfCommon.document.PageSize.Left + 320, 180 - biaoquanheight, 0);
            if (mc.Length <= 10)
            {
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc,
                 pdfCommon.document.PageSize.Left + 398, 182 - biaoquanheight, 0);
            }
            else
            {
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(0,10),
                 pdfCommon.document.PageSize.Left + 393, 202 - biaoquanheight, 0);
                pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, mc.Substring(10),
                 pdfCommon.document.PageSize.Left + 393, 182 - biaoquanheight, 0);
            }

            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "编 制 时 间：",
    pdfCommon.document.PageSize.Left + 42, 90 - biaoquanheight, 0);

            //编制时间
            string timeStr = xm.Ztbxx.DicData["BzTime"];
            // Empty preparation dates print nothing; any other value must parse as a date, or the
            // method stops here with the price and party blocks already drawn.
            if (timeStr != "")
            {
                DateTime time = Convert.ToDateTime(timeStr);
                timeStr = time.ToString("yyyy年MM月dd日");
            }
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, timeStr, pdfCommon.document.PageSize.Left + 142,
                90 - biaoquanheight, 0);

            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "复 核 时 间：",
    pdfCommon.document.PageSize.Left + 315, 90 - biaoquanheight, 0);

            timeStr = xm.Ztbxx.DicData["FhTime"];
            if (timeStr != "")
            {
                timeStr = Convert.ToDateTime(timeStr).ToString("yyyy年MM月dd日");
            }
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, timeStr, pdfCommon.document.PageSize.Left + 415,
                90 - biaoquanheight, 0);

            //盖章
            pdfwriter.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The 10-point seal, signature and stamp notes match the construction title page, each
            // 10 points under its rule.
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)",  pdfCommon.document.PageSize.Left + 172,
                410 - biaoquanheight, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)",  pdfCommon.document.PageSize.Left + 440,
                410 - biaoquanheight, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)",pdfCommon.document.PageSize.Left + 172,
  290 - biaoquanheight, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)",pdfCommon.document.PageSize.Left + 440,
                290 - biaoquanheight, 0);


            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字盖专用章)",pdfCommon.document.PageSize.Left + 138,
170 - biaoquanheight, 0);
            pdfwriter.ShowTextAligned(Element.ALIGN_LEFT, "(造价工程师签字盖专用章)",pdfCommon.document.PageSize.Left + 410,
                170 - biaoquanheight, 0);



            pdfwriter.EndText();
        }

        #endregion
        #endregion
    }
}
