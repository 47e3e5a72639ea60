/*
 * Draws three variants of a report's first page into a PDF with iTextSharp. Each method sets up
 * the page through the shared PdfReportWriter and adds a chapter named by report.ReportChapter. It
 * then writes every piece of text straight onto the writer's direct content, between one BeginText
 * and one EndText, at fixed coordinates in points from the page's bottom-left corner. Values come
 * from xm.Xmxx.Mc and from string entries in xm.Ztbxx.DicData, and longer ones go through
 * WriteWrappedTextLines, with a length threshold that switches them to 10-point type.
 * WritetCover_HN and WriteBDCover_HN first split the project name into 35-character lines and move
 * every later row down 20 points for each line past the first.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using PdfWriting;
using ReportModels;

namespace PdfReports2 {

    partial class ReportPdfWriter {
        /// <summary>
        /// 写入封面页
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WritetCover_HN(XmData xm, ReportEntry report, PdfReportWriter pdfCommon) {
            pdfCommon.SetPageNumberAndSize(1);

            Chapter chapter1 = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.PdfDocument.Add(chapter1);

            // Direct content draws at absolute positions outside the document's flow. Every
            // ShowTextAligned below must stay between this BeginText and the closing EndText, and
            // a font must be set before the first one.
            PdfContentByte cb = pdfCommon.Writer.DirectContent;
            cb.BeginText();
            //写入标题
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16.0f);
            // The heading is centred 18 points right of the page middle at a fixed y of 800, not
            // measured from the page height.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportChapter, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 800, 0);
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 15.0f);
            string xmmc = xm.Xmxx.Mc;
            int len = 35;
            int xmlen = 0;
            // Ceiling division of the name length by 35. For example, 80 characters give 80 % 35 =
            // 10, so 80 / 35 + 1 = 3 lines, and 70 characters give exactly 2. An empty name gives
            // 0 lines, so the loop is skipped and xmlen stays 0.
            int lines = xmmc.Length % len == 0 ? xmmc.Length / len : (xmmc.Length / len) + 1;
            // The underline is 70 underscores, twice the characters per line.
            string UnderLine = "".PadLeft(len * 2, '_');
            for (int line = 0; line < lines; line++)
            {
                string xmtxt = "";
                if (line == lines - 1)
                {
                    xmtxt = xmmc.Substring(line * len, xmmc.Length % len != 0 ? xmmc.Length % len : len);
                    // UnderLine is reassigned here and the loop ends straight after, so only the
                    // last line's underline gets the 《 》 marks.
                    UnderLine = "《" + UnderLine + "》";
                }
                else
                {
                    xmtxt = xmmc.Substring(line * len, len);
                    // Adds 20 for every line except the last, so a one-line name leaves all later
                    // rows at their base positions. An 80-character name gives xmlen = 40.
                    xmlen += 20;
                }
                // Each name line's baseline starts at 762 and its underline sits 2 points lower at
                // 760, and both step down 20 per line: 762/760, 742/740, 722/720.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, xmtxt, pdfCommon.PdfDocument.PageSize.Width / 2, (float)(762 - (line) * 20), 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, UnderLine, pdfCommon.PdfDocument.PageSize.Width / 2, (float)(760 - (line) * 20), 0);
            }
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), report.ReportTitle.FontSize);
            // The report title sits at 680 minus xmlen, so with three name lines it is drawn at y
            // = 640.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 680 - (float)xmlen, 0);
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16.0f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "不动产登记部门:", 50, pdfCommon.PdfDocument.PageSize.Height - (float)(420 + xmlen), 0);

            xmmc = xm.Ztbxx.DicData["djzxmc"];

            // Values up to 150 characters are written at the current 16-point size with arguments
            // 22 and 15. Longer ones switch to 10 points with 35 and 10, which is why the font is
            // set back to 16 right after.
            if (xmmc.Length <= 150)
                WriteWrappedTextLines(cb, xmmc, 22, 145, pdfCommon.PdfDocument.PageSize.Height - (float)(420 + xmlen), 15);
            else
            {
                cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10.0f);
                WriteWrappedTextLines(cb, xmmc, 35, 145, pdfCommon.PdfDocument.PageSize.Height - (float)(420 + xmlen), 10);
            }
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16.0f);

            string djsj = xm.Ztbxx.DicData["djsj"];
            // An empty value prints the date label alone.
            if (djsj.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "填发时间:", 50, pdfCommon.PdfDocument.PageSize.Height - (float)(540 + xmlen), 0);
            }
            else
            {
                // Convert.ToDateTime throws on text it cannot parse, so a non-empty value that is
                // not a date stops the page from being written.
                DateTime djdate = Convert.ToDateTime(djsj);

                string sdjsj = "填发时间:" + djdate.ToString("yyyy年MM月dd日");
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sdjsj, 50, pdfCommon.PdfDocument.PageSize.Height - (float)(540 + xmlen), 0);
            }
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10.0f);
            // This 10-point text sits 200 points right of centre, 2 points above the baseline of
            // the row drawn at 420 + xmlen.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "fenbenia制", pdfCommon.PdfDocument.PageSize.Width / 2 + 200, pdfCommon.PdfDocument.PageSize.Height - (float)(418 + xmlen), 0);
            cb.EndText();
        }

        /// <summary>
        /// 写入封面1页
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WritetCover1_HN(XmData xm, ReportEntry report, PdfReportWriter pdfCommon)
        {
            pdfCommon.SetPageNumberAndSize(1);

            Chapter chapter1 = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.PdfDocument.Add(chapter1);

            PdfContentByte cb = pdfCommon.Writer.DirectContent;
            cb.BeginText();

            //取值
            string djsj = xm.Ztbxx.DicData["djsj"];
            string pzfs =  xm.Ztbxx.DicData["fwzl"];
            string ssbbzt = xm.Ztbxx.DicData["syqzt"];
            string bdcqzh = xm.Ztbxx.DicData["qlrkm"];
            string djzxmc = xm.Ztbxx.DicData["djzxmc"];
            string hth = xm.Ztbxx.DicData["hth"];
            // Unlike the other two methods, a value TryParse rejects is kept as raw text instead
            // of throwing. An empty value stays empty, so the line at the bottom shows only its
            // label.
            if (djsj != "")
            {
                DateTime djdate;
                if (DateTime.TryParse(djsj, out djdate))
                {
                    djsj = djdate.ToString("yyyy年MM月dd日");
                }
            }

            //打印标题区域

            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16.0f);
            // This heading uses a fixed y of 803, while the report title below is placed 66 points
            // under the page's top edge.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "不动产查询结果证明", pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 803, 0);
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), report.ReportTitle.FontSize);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, pdfCommon.PdfDocument.PageSize.Height - 50 - 16, 0);
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16.0f);

            //打印文本内容区域
            //编号
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编号:", 50, pdfCommon.PdfDocument.PageSize.Height - 150-8, 0);
            // Same 150-character switch as the other methods, but the text starts at x = 130 and
            // the short branch passes 25.
            if (pzfs.Length <= 150)
                WriteWrappedTextLines(cb, pzfs, 25, 130, pdfCommon.PdfDocument.PageSize.Height - 150-8, 15);
            else
            {
                cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10.0f);
                WriteWrappedTextLines(cb, pzfs, 35, 130, pdfCommon.PdfDocument.PageSize.Height - 150-8, 10);
            }
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16.0f);

            //项目名称
            string xmmc = xm.Xmxx.Mc;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目名称:", 50, pdfCommon.PdfDocument.PageSize.Height - (250), 0);
            if (xmmc.Length <= 150)
                WriteWrappedTextLines(cb, xmmc, 25, 130, pdfCommon.PdfDocument.PageSize.Height - (250), 15);
            else
            {
                cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10.0f);
                WriteWrappedTextLines(cb, xmmc, 35, 130, pdfCommon.PdfDocument.PageSize.Height - (250), 10);
            }
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16.0f);

            //出具日期
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "出具日期:", 50, pdfCommon.PdfDocument.PageSize.Height - (280), 0);
            // bdcqzh is drawn here as raw text at x = 180, and the amount row below converts the
            // same value.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, bdcqzh, 180, pdfCommon.PdfDocument.PageSize.Height - (280), 0);

            //收费金额
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "收费金额:", 50, pdfCommon.PdfDocument.PageSize.Height - (322), 0);
            // Convert.ToDecimal throws on non-numeric text. The length of MoneyChange's output,
            // not of the input, picks the font: up to 44 characters stays at 16 points.
            xmmc = WriteCommon.MoneyChange(Convert.ToDecimal(bdcqzh));
            // The wrapped amount starts at Height - 320, 2 points above its label at Height - 322.
            if (xmmc.Length <= 44)
                WriteWrappedTextLines(cb, xmmc, 22, 180, pdfCommon.PdfDocument.PageSize.Height - (320), 15);
            else
            {
                cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10.0f);
                WriteWrappedTextLines(cb, xmmc, 30, 180, pdfCommon.PdfDocument.PageSize.Height - (320), 10);
            }
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16.0f);

            //房屋坐落
            xmmc = djzxmc;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "房屋坐落:", 50, pdfCommon.PdfDocument.PageSize.Height - 440, 0);
            // The threshold for this field is 154 characters rather than 150, and it uses 22/15
            // and 30/10 instead of 35.
            if (xmmc.Length <= 154)
                WriteWrappedTextLines(cb, xmmc, 22, 180, pdfCommon.PdfDocument.PageSize.Height - (float)(440), 15);
            else
            {
                cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10.0f);
                WriteWrappedTextLines(cb, xmmc, 30, 180, pdfCommon.PdfDocument.PageSize.Height - (float)(440), 10);
            }
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16.0f);
            //房屋编号
            
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "房屋编号:", 50, pdfCommon.PdfDocument.PageSize.Height - (float)(540), 0);

            //业务申请号
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "业务申请号：", 50, pdfCommon.PdfDocument.PageSize.Height - (float)(560), 0);
            if (hth.Length <= 154)
                WriteWrappedTextLines(cb, hth, 22, 180, pdfCommon.PdfDocument.PageSize.Height - (float)(560), 15);
            else
            {
                cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10.0f);
                WriteWrappedTextLines(cb, hth, 30, 180, pdfCommon.PdfDocument.PageSize.Height - (float)(560), 10);
            }
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16.0f);
            //受理部备注
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "受理部备注:", 50, pdfCommon.PdfDocument.PageSize.Height - (float)(680), 0);
            if (ssbbzt.Length <= 154)
                WriteWrappedTextLines(cb, ssbbzt, 22, 180, pdfCommon.PdfDocument.PageSize.Height - (float)(680), 15);
            else
            {
                cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10.0f);
                WriteWrappedTextLines(cb, ssbbzt, 30, 180, pdfCommon.PdfDocument.PageSize.Height - (float)(680), 10);
            }
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16.0f);
            //打印时间  
            string sdjsj = "打印时间:" + djsj;
            // The print line is the lowest row, 800 points below the top edge.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sdjsj, 50, pdfCommon.PdfDocument.PageSize.Height - (float)(800), 0);
              

            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10.0f);
            // Each of these three 10-point lines sits 12 points below a field row: 452 under the
            // 440 row, 572 under the 560 row and 692 under the 680 row.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "fenbenia制", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - (452), 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(不动产交易登记专用章)", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - (572), 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(不动产登记专用章)", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - (692), 0);
            cb.EndText();
        }

        /// <summary>
        /// 写入不动产查封押首序金封面页
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteBDCover_HN(XmData xm, ReportEntry report, PdfReportWriter pdfCommon) {
            pdfCommon.SetPageNumberAndSize(1);

            Chapter chapter1 = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.PdfDocument.Add(chapter1);

            PdfContentByte cb = pdfCommon.Writer.DirectContent;
            cb.BeginText();
            //写入标题
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 15.0f);
            string xmmc = xm.Xmxx.Mc;
            int len = 35;
            int xmlen = 0;
            // Splits the project name into 35-character lines exactly as WritetCover_HN does,
            // building the same xmlen offset.
            int lines = xmmc.Length % len == 0 ? xmmc.Length / len : (xmmc.Length / len) + 1;
            string UnderLine = "".PadLeft(len * 2, '_');
            for (int line = 0; line < lines; line++)
            {
                string xmtxt = "";
                if (line == lines - 1)
                {
                    xmtxt = xmmc.Substring(line * len, xmmc.Length % len != 0 ? xmmc.Length % len : len);
                    UnderLine = "《" + UnderLine + "》";
                }
                else
                {
                    xmtxt = xmmc.Substring(line * len, len);
                    xmlen += 20;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, xmtxt, pdfCommon.PdfDocument.PageSize.Width / 2, (float)(762 - (line) * 20), 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, UnderLine, pdfCommon.PdfDocument.PageSize.Width / 2, (float)(760 - (line) * 20), 0);
            }
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16.0f);
            // The heading is drawn after the name lines but at the fixed y of 800, so it still
            // appears above them.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "不动产登记资料查询服务信息单", pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 800, 0);
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), report.ReportTitle.FontSize);
            // The title here sits at 660 minus xmlen, 20 points lower than in WritetCover_HN.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 660 - (float)xmlen, 0);
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16.0f);
            xmmc = xm.Ztbxx.DicData["fwzl"];
            // The field rows here start at x = 150 and sit at 430, 550 and 650 below the top edge,
            // each shifted further down by xmlen.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "查询的不动产坐落：", 50, pdfCommon.PdfDocument.PageSize.Height - (float)(430 + xmlen), 0);

            if (xmmc.Length <= 150)
                WriteWrappedTextLines(cb, xmmc, 25, 150, pdfCommon.PdfDocument.PageSize.Height - (float)(430 + xmlen), 15);
            else
            {
                cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10.0f);
                WriteWrappedTextLines(cb, xmmc, 35, 150, pdfCommon.PdfDocument.PageSize.Height - (float)(430 + xmlen), 10);
            }
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16.0f);
            xmmc = xm.Ztbxx.DicData["fczh"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "不动产权证号：", 50, pdfCommon.PdfDocument.PageSize.Height - (float)(550 + xmlen), 0);
            // Same 150-character switch as the location row, with 25/15 for short values and 35/10
            // for long ones.
            if (xmmc.Length <= 150)
                WriteWrappedTextLines(cb, xmmc, 25, 150, pdfCommon.PdfDocument.PageSize.Height - (float)(550 + xmlen), 15);
            else
            {
                cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10.0f);
                WriteWrappedTextLines(cb, xmmc, 35, 150, pdfCommon.PdfDocument.PageSize.Height - (float)(550 + xmlen), 10);
            }
            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16.0f);

            string djsj = xm.Ztbxx.DicData["djsj"];
            if (djsj.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "查询日期:", 50, pdfCommon.PdfDocument.PageSize.Height - (float)(650 + xmlen), 0);
            }
            else
            {
                // As in WritetCover_HN, an unparseable non-empty value makes Convert.ToDateTime
                // throw, and an empty one prints only the label.
                DateTime djdate = Convert.ToDateTime(djsj);

                string sdjsj = "查询日期:" + djdate.ToString("yyyy年MM月dd日");
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sdjsj, 50, pdfCommon.PdfDocument.PageSize.Height - (float)(650 + xmlen), 0);
            }

            cb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10.0f);
            // These two marks sit 20 points below the location row and the certificate-number row,
            // which are at 430 and 550 plus xmlen.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "fenbenia制", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - (float)(450 + xmlen), 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "fenbenia制", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - (float)(570 + xmlen), 0);
            cb.EndText();
        }
    }
}
