/*
 * Lays out cover pages in an iTextSharp PDF by placing text at fixed coordinates on the writer's
 * direct content, outside the document's flowing layout. Each of the four static methods runs the
 * same sequence: page break and chapter through pdfCommon, open a text block, draw the project
 * name xm.Xmxx.Mc in fixed-width chunks, then the report title, then labelled values from
 * xm.Ztbxx.DicData, then close the block. A local offset, mRun, grows for each extra name line and
 * is subtracted from later y coordinates, so a long name pushes the rest of the page down. The
 * methods differ in fields drawn, offsets, line pitch, wrap width and date handling.
 */
using System;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using ReportModels;
using PdfWriting;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        #region 不动产封面
        /// <summary>
        /// 调用封面方法(智力成果)
        /// </summary>
        public static void WriteZBCover_Qi_JALRIREN(XmData xm, ReportEntry report, PdfReportWriter pdfCommon)
        {
            //分页符
            pdfCommon.AddPageBreak(1);
            //章节标题
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            // The chapter goes in through the normal document flow first, so the absolute-position
            // text below lands on the page that is current after the page break and chapter
            // heading.
            pdfCommon.PdfDocument.Add(chapter);
            // Direct content draws at absolute page coordinates with the origin at the
            // bottom-left, so larger y values sit higher on the page.
            PdfContentByte cb = pdfCommon.Writer.DirectContent;
            // iTextSharp requires every ShowTextAligned call to fall between BeginText and
            // EndText, and a font must be set before the first one. Every font change in this
            // method therefore happens inside the same text block.
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 18);
            //不动产权证申请书
            string dicData = xm.Xmxx.Mc;
            // mVertival is the number of characters per wrapped line. mRun starts at zero and
            // collects the downward shift caused by extra name lines.
            int mVertival = 25;
            int mRun = 0;
            int groupCount;
            // Ceiling division that gives the number of chunks. A 60-character name gives 60 % 25
            // = 10, so groupCount = 2 + 1 = 3. An empty name gives 0, so the loop never runs and
            // no name or underline is drawn.
            groupCount = dicData.Length % mVertival == 0 ? dicData.Length / mVertival : dicData.Length / mVertival + 1;
            // Builds a run of 50 underscores that is drawn under each name chunk as a fill-in
            // line.
            string strBlank = "".PadLeft(mVertival * 2, '_');

            for (int j = 0; j < groupCount; j++)
            {
                string strpartData = "";
                // Only the last chunk may be shorter. If the length divides evenly, it takes a
                // full 25 characters; otherwise it takes the remainder. For 60 characters, the
                // last chunk is Substring(50, 10).
                if (j == groupCount - 1)
                {
                    strpartData = dicData.Substring(j * mVertival, dicData.Length % mVertival == 0 ? mVertival : dicData.Length % mVertival);
                    // Only the last iteration wraps the underline in full-width parentheses, so
                    // earlier lines get a bare underline and the final line gets the bracketed
                    // one.
                    strBlank = "（" + strBlank + "）";
                }
                else
                {
                    strpartData = dicData.Substring(j * mVertival, mVertival);
                    // Every chunk except the last adds 20 to mRun. A three-line name gives mRun =
                    // 40, which moves the title from 580 down to 540.
                    mRun += 20;
                }
                // Chunks are centred 18 points right of the page centre and step down 30 points
                // per line, starting at y = 762.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strpartData, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 762 - j * 30, 0);
                // The underline is drawn 2 points below its chunk, so it overlaps the baseline of
                // the text it underlines.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strBlank, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 760 - j * 30, 0);
            }

            // The title uses the font size carried on report.ReportTitle. Its y position is
            // absolute and not based on page height, so only mRun moves it.
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), report.ReportTitle.FontSize);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 580 - mRun, 0);
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16);

            // Reading Length on a null value from DicData throws NullReferenceException. An empty
            // string gives groupCount 0 and draws only the label.
            dicData = xm.Ztbxx.DicData["ZW"];
            // The label's y is measured down from the page height, unlike the name and title
            // above, so this block tracks the page size.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "权       属    人： ", 50, pdfCommon.PdfDocument.PageSize.Height - 430 - mRun, 0);
            mVertival = 24;
            // Same ceiling division with 24 characters per line. strBlank is rebuilt here, but
            // none of the value loops below draw it.
            groupCount = dicData.Length % mVertival == 0 ? dicData.Length / mVertival : dicData.Length / mVertival + 1;
            strBlank = "".PadLeft(mVertival * 2, '_');
            for (int j = 0; j < groupCount; j++)
            {
                string strpartData = "";
                if (j == groupCount - 1)
                {
                    strpartData = dicData.Substring(j * mVertival, dicData.Length % mVertival == 0 ? mVertival : dicData.Length % mVertival);
                }
                else
                {
                    strpartData = dicData.Substring(j * mVertival, mVertival);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strpartData, 160, pdfCommon.PdfDocument.PageSize.Height - 428 + (groupCount - 1) * 20 - j * 20 - mRun, 0);
            }

            // Second field block, placed 120 points below the first, with the same 24-character
            // wrap and upward growth.
            dicData = xm.Ztbxx.DicData["BDCDYH"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "不  动  产  单  元  号： ", 50, pdfCommon.PdfDocument.PageSize.Height - 550 - mRun, 0);
            mVertival = 24;
            groupCount = dicData.Length % mVertival == 0 ? dicData.Length / mVertival : dicData.Length / mVertival + 1;
            strBlank = "".PadLeft(mVertival * 2, '_');
            for (int j = 0; j < groupCount; j++)
            {
                string strpartData = "";
                if (j == groupCount - 1)
                {
                    strpartData = dicData.Substring(j * mVertival, dicData.Length % mVertival == 0 ? mVertival : dicData.Length % mVertival);
                }
                else
                {
                    strpartData = dicData.Substring(j * mVertival, mVertival);
                }
                // Same upward-stacking formula as the owner block, anchored 120 points lower at H
                // - 548.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strpartData, 160, pdfCommon.PdfDocument.PageSize.Height - 548 + (groupCount - 1) * 20 - j * 20 - mRun, 0);
            }

            dicData = xm.Ztbxx.DicData["TZRQ"];
            // An empty value skips conversion and draws an empty string. A non-empty value must
            // parse as a date.
            if (dicData != "")
            {
                // Convert.ToDateTime throws FormatException on unparsable text, which aborts the
                // method before EndText runs.
                dicData = Convert.ToDateTime(dicData).ToString("yyyy年MM月dd日");
            }
            // The date is centred exactly on the page midline, without the +18 shift used for the
            // name and title.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, dicData, pdfCommon.PdfDocument.PageSize.Width / 2, pdfCommon.PdfDocument.PageSize.Height - 610 - mRun, 0);
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
            // The two seal marks are set in 10-point type, 20 points left of centre. Each sits 20
            // points below its field row (H - 450 vs H - 430, and H - 570 vs H - 550).
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（印章）", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - 450 - mRun, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（印章）", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - 570 - mRun, 0);
            // Closes the text block opened after the chapter was added. Any further direct-content
            // text needs a new BeginText.
            cb.EndText();
        }
        /// <summary>
        /// 调用封面方法
        /// </summary>
        public static void WriteCover_Qi_JALRIREN(XmData xm, ReportEntry report, PdfReportWriter pdfCommon)
        {
            //分页符
            pdfCommon.AddPageBreak(1);
            //章节标题
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            // Same chapter-then-absolute-text sequence as the first method.
            pdfCommon.PdfDocument.Add(chapter);
            PdfContentByte cb = pdfCommon.Writer.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 18);
            //不动产权证申请书
            string dicData = xm.Xmxx.Mc;
            int mVertival = 25;
            int mRun = 0;
            int groupCount;
            groupCount = dicData.Length % mVertival == 0 ? dicData.Length / mVertival : dicData.Length / mVertival + 1;
            string strBlank = "".PadLeft(mVertival * 2, '_');
            for (int j = 0; j < groupCount; j++)
            {
                string strpartData = "";
                if (j == groupCount - 1)
                {
                    strpartData = dicData.Substring(j * mVertival, dicData.Length % mVertival == 0 ? mVertival : dicData.Length % mVertival);
                    strBlank = "（" + strBlank + "）";
                }
                else
                {
                    strpartData = dicData.Substring(j * mVertival, mVertival);
                    // This variant adds 30 per extra name line, and lines are 50 points apart, so
                    // a wrapped name pushes the body down further than in WriteZBCover_Qi_JALRIREN.
                    mRun += 30;
                }
                // Each name chunk is drawn 50 points below the previous one, with its underline
                // again 2 points lower.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strpartData, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 762 - j * 50, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strBlank, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 760 - j * 50, 0);
            }

            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), report.ReportTitle.FontSize);
            // With a two-line name, mRun is 30, so the title moves from 580 to 550.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 580 - mRun, 0);
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16);

            dicData = xm.Ztbxx.DicData["ZW"];
            // The owner row sits 160 points lower than in WriteZBCover_Qi_JALRIREN (H - 590 vs H -
            // 430). This variant draws no second field block.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "权       属    人： ", 50, pdfCommon.PdfDocument.PageSize.Height - 590 - mRun, 0);
            mVertival = 24;
            groupCount = dicData.Length % mVertival == 0 ? dicData.Length / mVertival : dicData.Length / mVertival + 1;
            strBlank = "".PadLeft(mVertival * 2, '_');
            for (int j = 0; j < groupCount; j++)
            {
                string strpartData = "";
                if (j == groupCount - 1)
                {
                    strpartData = dicData.Substring(j * mVertival, dicData.Length % mVertival == 0 ? mVertival : dicData.Length % mVertival);
                }
                else
                {
                    strpartData = dicData.Substring(j * mVertival, mVertival);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strpartData, 160, pdfCommon.PdfDocument.PageSize.Height - 588 + (groupCount - 1) * 20 - j * 20 - mRun, 0);
            }

            //发证
            string strResult = xm.Ztbxx.DicData["TZRQ"];
            // A non-empty value goes through Convert.ToDateTime, which throws FormatException on
            // text it cannot parse. An empty value is drawn as an empty string.
            if (strResult != "")
            {
                strResult = Convert.ToDateTime(strResult).ToString("yyyy年MM月dd日");
            }
            string sResult = strResult;
            // Centred on the page midline, 120 points below the owner row.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sResult, pdfCommon.PdfDocument.PageSize.Width / 2, pdfCommon.PdfDocument.PageSize.Height - 710 - mRun, 0);
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
            // A single seal mark, 20 points below the owner row.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（印章）", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - 610 - mRun, 0);
            cb.EndText();
        }

        /// <summary>
        /// 调用封面方法(不动产权电子证书)
        /// </summary>
        public static void WriteBDCover_Qi_JALRIREN(XmData xm, ReportEntry report, PdfReportWriter pdfCommon)
        {
            //分页符
            pdfCommon.AddPageBreak(1);
            //章节标题
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            // Same opening sequence as the other cover methods.
            pdfCommon.PdfDocument.Add(chapter);
            PdfContentByte cb = pdfCommon.Writer.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 18);
            //不动产权证申请书
            string dicData = xm.Xmxx.Mc;
            int mVertival = 25;
            int mRun = 0;
            int groupCount;
            groupCount = dicData.Length % mVertival == 0 ? dicData.Length / mVertival : dicData.Length / mVertival + 1;
            string strBlank = "".PadLeft(mVertival * 2, '_');
            for (int j = 0; j < groupCount; j++)
            {
                string strpartData = "";
                if (j == groupCount - 1)
                {
                    strpartData = dicData.Substring(j * mVertival, dicData.Length % mVertival == 0 ? mVertival : dicData.Length % mVertival);
                    strBlank = "（" + strBlank + "）";
                }
                else
                {
                    strpartData = dicData.Substring(j * mVertival, mVertival);
                    // Same 30-point mRun step as WriteCover_Qi_JALRIREN, but the name lines keep the
                    // 30-point pitch.
                    mRun += 30;
                }
                // Name chunks step down 30 points per line, as in the first method, while mRun
                // grows by 30 per extra line.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strpartData, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 762 - j * 30, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strBlank, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 760 - j * 30, 0);
            }
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), report.ReportTitle.FontSize);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 580 - mRun, 0);
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16);
            dicData = xm.Ztbxx.DicData["ZW"];
            // Layout matches WriteZBCover_Qi_JALRIREN, but every field row sits 20 points lower (H
            // - 450 vs H - 430).
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "权       属    人： ", 50, pdfCommon.PdfDocument.PageSize.Height - 450 - mRun, 0);
            mVertival = 24;
            groupCount = dicData.Length % mVertival == 0 ? dicData.Length / mVertival : dicData.Length / mVertival + 1;
            strBlank = "".PadLeft(mVertival * 2, '_');
            for (int j = 0; j < groupCount; j++)
            {
                string strpartData = "";
                if (j == groupCount - 1)
                {
                    strpartData = dicData.Substring(j * mVertival, dicData.Length % mVertival == 0 ? mVertival : dicData.Length % mVertival);
                }
                else
                {
                    strpartData = dicData.Substring(j * mVertival, mVertival);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strpartData, 160, pdfCommon.PdfDocument.PageSize.Height - 448 + (groupCount - 1) * 20 - j * 20 - mRun, 0);
            }
            // Second field block, 120 points below the owner row, with the same 24-character wrap.
            dicData = xm.Ztbxx.DicData["BDCDYH"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "不  动  产  单  元  号： ", 50, pdfCommon.PdfDocument.PageSize.Height - 570 - mRun, 0);
            mVertival = 24;
            groupCount = dicData.Length % mVertival == 0 ? dicData.Length / mVertival : dicData.Length / mVertival + 1;
            strBlank = "".PadLeft(mVertival * 2, '_');
            for (int j = 0; j < groupCount; j++)
            {
                string strpartData = "";
                if (j == groupCount - 1)
                {
                    strpartData = dicData.Substring(j * mVertival, dicData.Length % mVertival == 0 ? mVertival : dicData.Length % mVertival);
                }
                else
                {
                    strpartData = dicData.Substring(j * mVertival, mVertival);
                }
                // Anchored 2 points above its label at H - 570, growing upward for values longer
                // than 24 characters.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strpartData, 160, pdfCommon.PdfDocument.PageSize.Height - 568 + (groupCount - 1) * 20 - j * 20 - mRun, 0);
            }
            //发证
            string strResult = xm.Ztbxx.DicData["TZRQ"];
            if (strResult != "")
            {
                strResult = Convert.ToDateTime(strResult).ToString("yyyy年MM月dd日");
            }
            string sResult = strResult;
            // A non-empty date is reformatted with the same throwing Convert.ToDateTime path as
            // above, then centred at H - 680.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sResult, pdfCommon.PdfDocument.PageSize.Width / 2, pdfCommon.PdfDocument.PageSize.Height - 680 - mRun, 0);

            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
            // Each seal mark sits 20 points below its field row: H - 470 under H - 450, and H -
            // 590 under H - 570.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（印章）", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - 470 - mRun, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（印章）", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - 590 - mRun, 0);
            cb.EndText();
        }

        /// <summary>
        /// 调用封面方法
        /// </summary>
        public static void WriteZBCover1_Qi_JALRIREN(XmData xm, ReportEntry report, PdfReportWriter pdfCommon)
        {
            //分页符
            pdfCommon.AddPageBreak(1);
            //章节标题
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            // Same opening sequence. This variant lays out fields in two columns instead of one.
            pdfCommon.PdfDocument.Add(chapter);
            PdfContentByte cb = pdfCommon.Writer.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 18);
            //不动产权证申请书
            string dicData = xm.Xmxx.Mc;
            int mVertival = 25;
            int mRun = 0;
            int groupCount;
            groupCount = dicData.Length % mVertival == 0 ? dicData.Length / mVertival : dicData.Length / mVertival + 1;
            string strBlank = "".PadLeft(mVertival * 2, '_');
            for (int j = 0; j < groupCount; j++)
            {
                string strpartData = "";
                if (j == groupCount - 1)
                {
                    strpartData = dicData.Substring(j * mVertival, dicData.Length % mVertival == 0 ? mVertival : dicData.Length % mVertival);
                    strBlank = "（" + strBlank + "）";
                }
                else
                {
                    strpartData = dicData.Substring(j * mVertival, mVertival);
                    mRun += 20;
                }
                // Name chunks are centred 15 points left of the page centre, unlike the other
                // methods, which shift 18 points right.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strpartData, pdfCommon.PdfDocument.PageSize.Width / 2 - 15, 762 - j * 30, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strBlank, pdfCommon.PdfDocument.PageSize.Width / 2 - 15, 760 - j * 30, 0);
            }

            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 21);
            // The size set on the previous line is replaced before any text is drawn, so the title
            // renders at report.ReportTitle.FontSize.
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), report.ReportTitle.FontSize);
            // The title starts at 680, 100 points higher than in the other variants, and still
            // moves down by mRun, which grows 20 per extra name line.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 680 - mRun, 0);
            // Every field and label below is drawn in 12-point type until the font drops to 10 for
            // the seal marks.
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 12);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "申  请  人： ", pdfCommon.PdfDocument.PageSize.Left + 62, pdfCommon.PdfDocument.PageSize.Height - 320 - mRun, 0);
            //申请人
            dicData = xm.Ztbxx.DicData["ZW"];
            // Values in this layout wrap at 15 characters. A 32-character value gives 32 % 15 = 2,
            // so groupCount = 3 with chunks of 15, 15 and 2 characters.
            mVertival = 15;
            groupCount = dicData.Length % mVertival == 0 ? dicData.Length / mVertival : dicData.Length / mVertival + 1;
            strBlank = "".PadLeft(mVertival * 2, '_');
            for (int j = 0; j < groupCount; j++)
            {
                string strpartData = "";
                if (j == groupCount - 1)
                {
                    strpartData = dicData.Substring(j * mVertival, dicData.Length % mVertival == 0 ? mVertival : dicData.Length % mVertival);
                }
                else
                {
                    strpartData = dicData.Substring(j * mVertival, mVertival);
                }
                // Left-column values start at x = Left + 125. The last line sits 2 points above
                // the label row at H - 320, and earlier lines stack upward 20 points apart.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strpartData, pdfCommon.PdfDocument.PageSize.Left + 125, pdfCommon.PdfDocument.PageSize.Height - 318 + (groupCount - 1) * 20 - j * 20 - mRun, 0);
            }
     
            // The right column starts at Left + 315 for labels and Left + 390 for values, on the
            // same row as the left column.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "证 件 种 类： ", pdfCommon.PdfDocument.PageSize.Left + 315, pdfCommon.PdfDocument.PageSize.Height - 320 - mRun, 0);
            //证件种类
            dicData = xm.Ztbxx.DicData["BDCDYH"];
            mVertival = 15;
            groupCount = dicData.Length % mVertival == 0 ? dicData.Length / mVertival : dicData.Length / mVertival + 1;
            strBlank = "".PadLeft(mVertival * 2, '_');
            for (int j = 0; j < groupCount; j++)
            {
                string strpartData = "";
                if (j == groupCount - 1)
                {
                    strpartData = dicData.Substring(j * mVertival, dicData.Length % mVertival == 0 ? mVertival : dicData.Length % mVertival);
                }
                else
                {
                    strpartData = dicData.Substring(j * mVertival, mVertival);
                }
                // Right-column values use the same upward-stacking formula at x = Left + 390.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strpartData, pdfCommon.PdfDocument.PageSize.Left + 390, pdfCommon.PdfDocument.PageSize.Height - 318 + (groupCount - 1) * 20 - j * 20 - mRun, 0);
            }

            // Two label rows are drawn 20 points apart. The value below is anchored at H - 458,
            // the second of the two rows.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工 作 单 号： ", pdfCommon.PdfDocument.PageSize.Left + 62, pdfCommon.PdfDocument.PageSize.Height - 440 - mRun, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "证 件 编 号： ", pdfCommon.PdfDocument.PageSize.Left + 62, pdfCommon.PdfDocument.PageSize.Height - 460 - mRun, 0);
            //工作单号
            dicData = xm.Ztbxx.DicData["GZDH"];
            mVertival = 15;
            groupCount = dicData.Length % mVertival == 0 ? dicData.Length / mVertival : dicData.Length / mVertival + 1;
            strBlank = "".PadLeft(mVertival * 2, '_');
            for (int j = 0; j < groupCount; j++)
            {
                string strpartData = "";
                if (j == groupCount - 1)
                {
                    strpartData = dicData.Substring(j * mVertival, dicData.Length % mVertival == 0 ? mVertival : dicData.Length % mVertival);
                }
                else
                {
                    strpartData = dicData.Substring(j * mVertival, mVertival);
                }
                // Values in this block start at Left + 130, 5 points further right than in the
                // other left-column blocks.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strpartData, pdfCommon.PdfDocument.PageSize.Left + 130, pdfCommon.PdfDocument.PageSize.Height - 458 + (groupCount - 1) * 20 - j * 20 - mRun, 0);
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工 作 单 号： ", pdfCommon.PdfDocument.PageSize.Left + 315, pdfCommon.PdfDocument.PageSize.Height - 440 - mRun, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "发  证  机  关： ", pdfCommon.PdfDocument.PageSize.Left + 315, pdfCommon.PdfDocument.PageSize.Height - 460 - mRun, 0);
            //权证编号
            dicData = xm.Ztbxx.DicData["QZBH"];
            mVertival = 15;
            groupCount = dicData.Length % mVertival == 0 ? dicData.Length / mVertival : dicData.Length / mVertival + 1;
            strBlank = "".PadLeft(mVertival * 2, '_');
            for (int j = 0; j < groupCount; j++)
            {
                string strpartData = "";
                if (j == groupCount - 1)
                {
                    strpartData = dicData.Substring(j * mVertival, dicData.Length % mVertival == 0 ? mVertival : dicData.Length % mVertival);
                }
                else
                {
                    strpartData = dicData.Substring(j * mVertival, mVertival);
                }
                // Right-column value for the same pair of rows, also anchored at the lower row, H
                // - 458.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strpartData, pdfCommon.PdfDocument.PageSize.Left + 390, pdfCommon.PdfDocument.PageSize.Height - 458 + (groupCount - 1) * 20 - j * 20 - mRun, 0);
            }

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "保  险  期  限： ", pdfCommon.PdfDocument.PageSize.Left + 62, pdfCommon.PdfDocument.PageSize.Height - 600 - mRun, 0);
            //保险期限
            dicData = xm.Ztbxx.DicData["QSRQ"];
            mVertival = 15;
            groupCount = dicData.Length % mVertival == 0 ? dicData.Length / mVertival : dicData.Length / mVertival + 1;
            strBlank = "".PadLeft(mVertival * 2, '_');
            for (int j = 0; j < groupCount; j++)
            {
                string strpartData = "";
                if (j == groupCount - 1)
                {
                    strpartData = dicData.Substring(j * mVertival, dicData.Length % mVertival == 0 ? mVertival : dicData.Length % mVertival);
                }
                else
                {
                    strpartData = dicData.Substring(j * mVertival, mVertival);
                }
                // Start-date value, drawn raw without date parsing, wrapped at 15 characters.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strpartData, pdfCommon.PdfDocument.PageSize.Left + 125, pdfCommon.PdfDocument.PageSize.Height - 598 + (groupCount - 1) * 20 - j * 20 - mRun, 0);
            }

            // Connector label for the end of the range. It is padded with full-width spaces and
            // draws no value of its own.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "至　　　　　　　　 　　　　　　　　 ", pdfCommon.PdfDocument.PageSize.Left + 315, pdfCommon.PdfDocument.PageSize.Height - 600 - mRun, 0);

            dicData = xm.Ztbxx.DicData["ZZRQ"];
            mVertival = 15;
            groupCount = dicData.Length % mVertival == 0 ? dicData.Length / mVertival : dicData.Length / mVertival + 1;
            strBlank = "".PadLeft(mVertival * 2, '_');
            for (int j = 0; j < groupCount; j++)
            {
                string strpartData = "";
                if (j == groupCount - 1)
                {
                    strpartData = dicData.Substring(j * mVertival, dicData.Length % mVertival == 0 ? mVertival : dicData.Length % mVertival);
                }
                else
                {
                    strpartData = dicData.Substring(j * mVertival, mVertival);
                }
                // End-date value, drawn raw in the right column on the same row as the start date.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strpartData, pdfCommon.PdfDocument.PageSize.Left + 390, pdfCommon.PdfDocument.PageSize.Height - 598 + (groupCount - 1) * 20 - j * 20 - mRun, 0);
            }

            //发证
            string strResult = xm.Ztbxx.DicData["TZRQ"];
            // An empty value prints the blank date template. A null value would throw on Length
            // before reaching either branch.
            if (strResult.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "发证日期        年     月    日", pdfCommon.PdfDocument.PageSize.Left + 62, pdfCommon.PdfDocument.PageSize.Height - 650 - mRun, 0);
            }
            else
            {
                DateTime dt;
                // TryParse does not throw. On failure the raw text is kept and appended unchanged.
                if (DateTime.TryParse(strResult, out dt))
                {
                    strResult = dt.ToString("yyyy年MM月dd日");
                }
                // The formatted date is appended after the full template, blanks included, rather
                // than filling the blanks in.
                string sResult = "发证日期        年     月    日" + strResult;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sResult, pdfCommon.PdfDocument.PageSize.Left + 62, pdfCommon.PdfDocument.PageSize.Height - 650 - mRun, 0);
            }
            // Same empty-or-append handling for the right-hand date, on the same row at Left +
            // 315.
            strResult = xm.Ztbxx.DicData["YEFT"];
            if (strResult.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "有效期截至        年     月    日", pdfCommon.PdfDocument.PageSize.Left + 315, pdfCommon.PdfDocument.PageSize.Height - 650 - mRun, 0);
            }
            else
            {
                DateTime dt;
                if (DateTime.TryParse(strResult, out dt))
                {
                    strResult = dt.ToString("yyyy年MM月dd日");
                }
                string sResult = "有效期截至        年     月    日" + strResult;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sResult, pdfCommon.PdfDocument.PageSize.Left + 315, pdfCommon.PdfDocument.PageSize.Height - 650 - mRun, 0);
            }
            // All remaining marks and labels use 10-point type.
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);

            // Seal marks sit 10 points below the first label row (H - 330 vs H - 320), one per
            // column.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（印章）", pdfCommon.PdfDocument.PageSize.Left + 160, pdfCommon.PdfDocument.PageSize.Height - 330 - mRun, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（印 章） ", pdfCommon.PdfDocument.PageSize.Left + 400, pdfCommon.PdfDocument.PageSize.Height - 330 - mRun, 0);

            // Clerk labels sit 10 points below the second label pair (H - 470 vs H - 460), at x =
            // Left + 160 and Left + 410.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "登 记 录 入 员 ： ", pdfCommon.PdfDocument.PageSize.Left + 160, pdfCommon.PdfDocument.PageSize.Height - 470 - mRun, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "登 记 录 入 员 ： ", pdfCommon.PdfDocument.PageSize.Left + 410, pdfCommon.PdfDocument.PageSize.Height - 470 - mRun, 0);
            // The last seal pair sits 10 points below the date-range row at H - 600.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（印 章）", pdfCommon.PdfDocument.PageSize.Left + 160, pdfCommon.PdfDocument.PageSize.Height - 610 - mRun, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（印 章） ", pdfCommon.PdfDocument.PageSize.Left + 410, pdfCommon.PdfDocument.PageSize.Height - 610 - mRun, 0);
            // Ends the single text block that holds every string drawn by this method.
            cb.EndText();
        }

        #endregion
    }
}
