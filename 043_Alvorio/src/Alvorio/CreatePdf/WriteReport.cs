/*
 * Draws two styles of cover page straight onto the PDF's direct content at fixed coordinates. Each
 * method opens a new page, adds a chapter, and then writes all text between one BeginText and one
 * EndText pair. The project name is split into rows of 18 characters, each with an underline row.
 * The offset yy grows by 30 for every row except the last and moves every later item down the
 * page. WriteFm writes two party lines with seal labels; WriteFm_TB writes one.
 */
using System;
using DataBaseInterFace.Model;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {

        public static void WriteFm(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;

            cb.BeginText();//书写操作标志——开始
            BaseFont bfComic = pdfCommon.SetBaseFont();
            #region 项目名称
            cb.SetFontAndSize(bfComic, 23);
            string ggg = xm.Xmxx.Mc;
            int ss = 18; int yy = 0;
            // Ceiling division: a 40-character name gives 40 % 18 = 4, so hh = 3, while a
            // 36-character name gives hh = 2. An empty name gives hh = 0, so no rows are drawn and
            // yy stays 0.
            int hh = ggg.Length % ss == 0 ? ggg.Length / ss : ggg.Length / ss + 1;
            // A row of 36 underscores, drawn beneath each name row.
            string str = "".PadLeft(ss * 2, '_');
            for (int i = 0; i < hh; i++)
            {
                string ys = "";
                if (i == hh - 1)
                {
                    // The last row takes the remainder, or a full 18 when the length divides
                    // evenly. For 40 characters with i = 2 this is Substring(36, 4).
                    ys = ggg.Substring(i * ss, ggg.Length % ss != 0 ? ggg.Length % ss : ss);
                    // Only the last underline row is indented and ends with the "工程" suffix.
                    str = "    " + str + "工程";
                }
                else
                {
                    ys = ggg.Substring(i * ss, ss);
                    // yy counts only the non-final rows, so a 40-character name gives yy = 60 and
                    // moves the title from 580 to 520.
                    yy += 30;
                }
                // Each row sits 50 points below the one before. The underline on the next line is
                // drawn 2 points lower, at 760 against 762.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, ys, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);
            }

            #endregion

            #region 主标题
            cb.SetFontAndSize(bfComic, report.ReportTitle.FontSize);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 580 - yy, 0);
            #endregion

            #region 项目金额
            cb.SetFontAndSize(bfComic, 16);

            // Unlike WriteFm_TB, this reads "Zbr", "Zxr" and "BzTime" with no ContainsKey check.
            ggg = xm.Ztbxx.DicData["Zbr"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 450-yy, 0);
            // The value starts at x = 180 inside the underscores and sits 2 points above them, so
            // it appears to rest on the line.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, ggg, 180, pdfCommon.document.PageSize.Height - 448-yy, 0);

            ggg = xm.Ztbxx.DicData["Zxr"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 570-yy, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, ggg, 180, pdfCommon.document.PageSize.Height - 568-yy, 0);

            ggg = xm.Ztbxx.DicData["BzTime"];
            // An empty date skips parsing and prints as blank. Any other text must be something
            // Convert.ToDateTime accepts.
            if (ggg != "")
            {
                ggg = Convert.ToDateTime(ggg).ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, ggg, pdfCommon.document.PageSize.Width / 2, pdfCommon.document.PageSize.Height - 690-yy, 0);

            cb.SetFontAndSize(bfComic, 10);
            // Each seal label is placed 40 points below its party line: 490 against 450, and 610
            // against 570.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 -20, pdfCommon.document.PageSize.Height - 490-yy, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 -20, pdfCommon.document.PageSize.Height - 610-yy, 0);
            #endregion

            // Ends the text block opened by BeginText; every ShowTextAligned call above must fall
            // between the two.
            cb.EndText();//书写操作标志——结束
        }


        /// <summary>
        /// Uses the same title and name layout as WriteFm but writes only the "Tbr" party. That
        /// line sits at the lower 570 position, with its seal label at 610.
        /// </summary>
        public static void WriteFm_TB(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;

            cb.BeginText();//书写操作标志——开始
            BaseFont bfComic = pdfCommon.SetBaseFont();
            #region 项目名称
            cb.SetFontAndSize(bfComic, 23);
            string ggg = xm.Xmxx.Mc;
            int ss = 18; int yy = 0;
            int hh = ggg.Length % ss == 0 ? ggg.Length / ss : ggg.Length / ss + 1;
            string str = "".PadLeft(ss * 2, '_');
            for (int i = 0; i < hh; i++)
            {
                string ys = "";
                if (i == hh - 1)
                {
                    ys = ggg.Substring(i * ss, ggg.Length % ss != 0 ? ggg.Length % ss : ss);
                    str = "    " + str + "工程";
                }
                else
                {
                    ys = ggg.Substring(i * ss, ss);
                    yy += 30;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, ys, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);
            }

            #endregion

            #region 主标题
            cb.SetFontAndSize(bfComic, report.ReportTitle.FontSize);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 580 - yy, 0);
            #endregion

            #region 项目金额
            cb.SetFontAndSize(bfComic, 16);

            ggg = xm.Ztbxx.DicData["Tbr"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投 标 人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 570 - yy, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, ggg, 180, pdfCommon.document.PageSize.Height - 568 - yy, 0);

            // A missing "BzTime" key is treated the same as an empty date, so no date is printed.
            if (xm.Ztbxx.DicData.ContainsKey("BzTime"))
            {
                ggg = xm.Ztbxx.DicData["BzTime"];
            }
            else
            {
                ggg = "";
            }
            if (ggg != "")
            {
                ggg = Convert.ToDateTime(ggg).ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, ggg, pdfCommon.document.PageSize.Width / 2, pdfCommon.document.PageSize.Height - 690 - yy, 0);
            cb.SetFontAndSize(bfComic, 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 610 - yy, 0);
            #endregion

            cb.EndText();//书写操作标志——结束
        }
        


    }

}
