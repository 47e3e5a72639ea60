/*
 * Draws two fixed-layout cover pages into an iText PDF and provides helpers that cut text into
 * fixed-width lines. Each cover method applies the page layout, adds a chapter, then writes every
 * item at absolute coordinates on the writer's direct content inside a single BeginText/EndText
 * block. Party names, contract fields and dates come from xm.Ztbxx.DicData, and the project name
 * comes from xm.Xmxx.Mc. The project name is split into equal character chunks, centred and
 * underlined near the top, and the number of chunks pushes every later item down the page. Longer
 * field values switch to a smaller font and go through WriteWrappedTextLines, which stacks lines
 * upward from a baseline.
 */
using System;
using System.Windows.Forms;

using DataBaseInterFace.Model;
using Alvorio.CreatePdf;


using iTextSharp.text;
using iTextSharp.text.pdf;


namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        //封面
        public static void WriteBDCover1_HN(XmData xm, ReportModels.ReportEntry report, PdfWriting.PdfReportWriter pdfCommon)
        {
            pdfCommon.SetPageLayout(1);
            // The chapter is added to the document before any absolute drawing, because
            // DirectContent writes onto the writer's current page.
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.PdfDocument.Add(chapter);
            iTextSharp.text.pdf.PdfContentByte tcb = pdfCommon.Writer.DirectContent;//获取内容
            // iText accepts text operators such as SetFontAndSize and ShowTextAligned only between
            // BeginText and the matching EndText at the end of the method.
            tcb.BeginText();

            // Every one of these seven values has .Length read later, so a null value would throw
            // a NullReferenceException; an empty string just draws nothing.
            string 甲方单位名称 = xm.Ztbxx.DicData["甲方单位"];
            string 乙方单位名称 = xm.Ztbxx.DicData["乙方单位"];
            string 丙方单位名称 = xm.Ztbxx.DicData["丙方单位"];
            string xmmc = xm.Ztbxx.DicData["项目名称"];
            string 合同价款 = xm.Ztbxx.DicData["合同价款_最高限价"];
            string hth = xm.Ztbxx.DicData["合同编号"];
            string ddrq = xm.Ztbxx.DicData["订立时间"];

            // This cover's signing date is read from the compile/issue-date key. Empty text stays
            // empty so the blank pattern is drawn later; any other text goes through
            // Convert.ToDateTime, which uses the current culture and throws FormatException on
            // unparsable input, then is re-rendered as a four-digit year and two-digit month and
            // day with Chinese unit characters.
            string 订立时间;
            订立时间 = xm.Ztbxx.DicData["编制时间_发包日期"];
            if (订立时间 != "")
            {
                DateTime dt = Convert.ToDateTime(订立时间);
                订立时间 = dt.ToString("yyyy年MM月dd日");
            }
            string 归档时间;
            归档时间 = xm.Ztbxx.DicData["归档时间"];
            if (归档时间 != "")
            {
                归档时间 = Convert.ToDateTime(归档时间).ToString("yyyy年MM月dd日");
            }


            //甲方
            tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16);
            tcb.ShowTextAligned(Element.ALIGN_CENTER, "", pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 800, 0);

            //项目名称
            tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);
            string projectName = xm.Xmxx.Mc;
            // 英文数字量 is the number of characters per title line and pdds is the vertical step
            // between lines; both are later multiplied by pdj to shift the rest of the page.
            int 英文数字量 = 35;
            int pdds = 20;
            // Names over 140 characters drop to a 10pt font with 55 characters per line and a 13pt
            // step. For 141 characters that gives 3 lines instead of 5 at 35 characters per line.
            if (projectName.Length > 140)
            {
                tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                英文数字量 = 55;
                pdds = 13;
            }
            // Ceiling division. Eighty characters at 35 per line gives 80/35 = 2 with remainder
            // 10, so 3 lines. An empty name gives 0 lines, so only the title and later items are
            // drawn, with no shift.
            int length = (projectName.Length % 英文数字量 == 0) ? (projectName.Length / 英文数字量) : (projectName.Length / 英文数字量) + 1;
            // The underline is twice the chunk width in underscores, for example 70 for
            // 35-character lines.
            string xian = "".PadLeft(英文数字量 * 2, '_');
            int pdj = 0;
            // pdj is declared outside the loop so that after it ends pdj equals the line count,
            // and pdj * pdds is the offset used by every later item.
            for (pdj = 0; pdj < length; pdj++)
            {
                string v = "";
                if (pdj == length - 1)
                {
                    // The last chunk takes the remainder, or a full chunk when the length is an
                    // exact multiple. For 80 characters the last chunk is Substring(70, 10).
                    v = projectName.Substring(pdj * 英文数字量, (projectName.Length % 英文数字量) != 0 ? (projectName.Length % 英文数字量) : 英文数字量);
                    // Only the last line's underline is widened with dashes on both sides, because
                    // xian is reassigned in the last iteration only.
                    xian = "——" + xian + "——";
                }
                else
                {
                    v = projectName.Substring(pdj * 英文数字量, 英文数字量);
                }
                tcb.ShowTextAligned(Element.ALIGN_CENTER, v, pdfCommon.PdfDocument.PageSize.Width / 2, 772 - pdj * pdds, 0);//竖方向
                // The underline is drawn 2pt below the text baseline of the same chunk.
                tcb.ShowTextAligned(Element.ALIGN_CENTER, xian, pdfCommon.PdfDocument.PageSize.Width / 2, 770 - pdj * pdds, 0);//竖方向
            }
            float hh = 0;
            // Names over 105 characters raise everything after the title by 10pt. For example, 140
            // characters at 35 per line is 4 lines, which would otherwise push the lower items
            // down 80pt.
            if (projectName.Length > 105)
            {
                hh = 10;
            }
            tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), report.ReportTitle.FontSize);
            // For an 80-character name (3 lines, 20pt step) the title baseline is 740 - 60 = 680.
            tcb.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 740 + hh - pdj * pdds, 0);//竖方向
            //甲方
            tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16);
            tcb.ShowTextAligned(Element.ALIGN_LEFT, "甲方（盖章）：", pdfCommon.PdfDocument.PageSize.Left + 30, 720 + hh - pdj * pdds, 0);//竖方向
            // The amount text sits 2pt above the label baseline, 150pt to the right of the label.
            tcb.ShowTextAligned(Element.ALIGN_LEFT, 合同价款, pdfCommon.PdfDocument.PageSize.Left + 180, 722 + hh - pdj * pdds, 0);//竖方向
            //合同金额
            tcb.ShowTextAligned(Element.ALIGN_LEFT, "金额（人民币大写）：", pdfCommon.PdfDocument.PageSize.Left + 30, 700 + hh - pdj * pdds, 0);//竖方向
            // Convert.ToDecimal throws on non-numeric text. An empty amount field leaves the
            // uppercase amount blank.
            string heji大写 = 合同价款.Length == 0 ? "" : WriteCommon.MoneyChange(Convert.ToDecimal(合同价款));
            tcb.ShowTextAligned(Element.ALIGN_LEFT, heji大写, pdfCommon.PdfDocument.PageSize.Left + 180, 702 + hh - pdj * pdds, 0);//竖方向
            //乙方（总承包）
            tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16);
            tcb.ShowTextAligned(Element.ALIGN_LEFT, "乙方（工程总承包）：", pdfCommon.PdfDocument.PageSize.Left + 30, 545 + hh - pdj * pdds, 0);//竖方向

            // Up to 100 characters the font stays at 16pt from the label, wrapping every 10
            // characters with a 15pt step. Longer text uses 10pt, 18 characters and a 10pt step.
            if (甲方单位名称.Length <= 100)
            {
                // A 25-character name becomes 3 lines drawn at y+32, y+17 and y+2, so extra lines
                // rise above the label baseline instead of running into the items below.
                WriteWrappedTextLines(tcb, 甲方单位名称, 10, pdfCommon.PdfDocument.PageSize.Left + 110, 545 + hh - pdj * pdds, 15);
            }
            else
            {
                tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                WriteWrappedTextLines(tcb, 甲方单位名称, 18, pdfCommon.PdfDocument.PageSize.Left + 110, 545 + hh - pdj * pdds, 10);
            }

            //丙方（勘察/设计/施工）
            tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16);
            // The font is reset to 16pt because the previous branch may have left it at 10pt.
            tcb.ShowTextAligned(Element.ALIGN_LEFT, "丙方（咨询）：", pdfCommon.PdfDocument.PageSize.Left + 300, 545 + hh - pdj * pdds, 0);//竖方向

            if (乙方单位名称.Length <= 100)
            {
                WriteWrappedTextLines(tcb, 乙方单位名称, 10, pdfCommon.PdfDocument.PageSize.Left + 398, 545 + hh - pdj * pdds, 15);
            }
            else
            {
                tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                WriteWrappedTextLines(tcb, 乙方单位名称, 18, pdfCommon.PdfDocument.PageSize.Left + 398, 545 + hh - pdj * pdds, 10);
            }

            //日期
            tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16);
            // The two date blocks on the left and right follow the same label, placeholder and
            // wrapped-value pattern as the party row above, 145pt lower.
            tcb.ShowTextAligned(Element.ALIGN_LEFT, "归档日期：", pdfCommon.PdfDocument.PageSize.Left + 30, 400 + hh - pdj * pdds, 0);//竖方向

            tcb.ShowTextAligned(Element.ALIGN_LEFT, "年   月   日", pdfCommon.PdfDocument.PageSize.Left + 30, 380 + hh - pdj * pdds, 0);//竖方向

            if (丙方单位名称.Length <= 100)
            {
                WriteWrappedTextLines(tcb, 丙方单位名称, 10, pdfCommon.PdfDocument.PageSize.Left + 120, 380 + hh - pdj * pdds, 15);
            }
            else
            {
                tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                WriteWrappedTextLines(tcb, 丙方单位名称, 18, pdfCommon.PdfDocument.PageSize.Left + 120, 380 + hh - pdj * pdds, 10);
            }

            // The font is reset after a possible switch to 10pt in the previous branch.
            tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16);
            tcb.ShowTextAligned(Element.ALIGN_LEFT, "归档日期：", pdfCommon.PdfDocument.PageSize.Left + 300, 400 + hh - pdj * pdds, 0);//竖方向

            tcb.ShowTextAligned(Element.ALIGN_LEFT, "年   月   日", pdfCommon.PdfDocument.PageSize.Left + 300, 380 + hh - pdj * pdds, 0);//竖方向

            if (xmmc.Length <= 100)
            {
                WriteWrappedTextLines(tcb, xmmc, 10, pdfCommon.PdfDocument.PageSize.Left + 398, 380 + hh - pdj * pdds, 15);
            }
            else
            {
                tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                WriteWrappedTextLines(tcb, xmmc, 18, pdfCommon.PdfDocument.PageSize.Left + 398, 380 + hh - pdj * pdds, 10);
            }

            //合同编号
            tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16);
            tcb.ShowTextAligned(Element.ALIGN_LEFT, "合同编号：", pdfCommon.PdfDocument.PageSize.Left + 30, 215 + hh - pdj * pdds, 0);//竖方向

            if (hth.Length <= 100)
            {
                WriteWrappedTextLines(tcb, hth, 10, pdfCommon.PdfDocument.PageSize.Left + 110, 215 + hh - pdj * pdds, 15);
            }
            else
            {
                tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                WriteWrappedTextLines(tcb, hth, 18, pdfCommon.PdfDocument.PageSize.Left + 110, 215 + hh - pdj * pdds, 10);
            }

            //档案编号
            tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16);
            tcb.ShowTextAligned(Element.ALIGN_LEFT, "档案编号：", pdfCommon.PdfDocument.PageSize.Left + 300, 215 + hh - pdj * pdds, 0);//竖方向


            // This value is the raw 订立时间 text without date parsing, wrapped under the same
            // 100-character rule as the other fields.
            if (ddrq.Length <= 100)
            {
                WriteWrappedTextLines(tcb, ddrq, 10, pdfCommon.PdfDocument.PageSize.Left + 393, 215 + hh - pdj * pdds, 15);
            }
            else
            {
                tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                WriteWrappedTextLines(tcb, ddrq, 18, pdfCommon.PdfDocument.PageSize.Left + 393, 215 + hh - pdj * pdds, 10);
            }


            // The bottom row uses 16pt regardless of which wrap branch ran last.
            tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16);
            // Each date stands by its own label. When the date field is empty, a blank
            // year-month-day pattern is drawn for hand filling. Otherwise the formatted date
            // follows the label.
            if (归档时间.Length == 0)
            {
                tcb.ShowTextAligned(Element.ALIGN_LEFT, "归档时间：      年     月     日", pdfCommon.PdfDocument.PageSize.Left + 30, 90 + hh - pdj * pdds, 0);//竖方向

            }
            else
            {
                tcb.ShowTextAligned(Element.ALIGN_LEFT, "归档时间：      " + 归档时间, pdfCommon.PdfDocument.PageSize.Left + 30, 90 + hh - pdj * pdds, 0);//竖方向

            }

            // 订立时间 holds the reformatted issue date from the top of the method, or empty text when
            // that field was blank.
            if (订立时间.Length == 0)
            {
                tcb.ShowTextAligned(Element.ALIGN_LEFT, "订立时间：      年     月     日", pdfCommon.PdfDocument.PageSize.Left + 300, 90 + hh - pdj * pdds, 0);//竖方向

            }
            else
            {
                tcb.ShowTextAligned(Element.ALIGN_LEFT, "订立时间：      " + 订立时间, pdfCommon.PdfDocument.PageSize.Left + 300, 90 + hh - pdj * pdds, 0);//竖方向
            }



            // The small year/month marks use 10pt at fixed offsets, each 12pt below its row's
            // baseline, and they shift with hh and pdj like everything else.
            tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
            tcb.ShowTextAligned(Element.ALIGN_LEFT, "年", pdfCommon.PdfDocument.PageSize.Left + 172, 533 + hh - pdj * pdds, 0);//竖方向
            tcb.ShowTextAligned(Element.ALIGN_LEFT, "月", pdfCommon.PdfDocument.PageSize.Left + 440, 533 + hh - pdj * pdds, 0);//竖方向
            tcb.ShowTextAligned(Element.ALIGN_LEFT, "年", pdfCommon.PdfDocument.PageSize.Left + 172, 368 + hh - pdj * pdds, 0);//竖方向
            tcb.ShowTextAligned(Element.ALIGN_LEFT, "年", pdfCommon.PdfDocument.PageSize.Left + 440, 368 + hh - pdj * pdds, 0);//竖方向
            tcb.ShowTextAligned(Element.ALIGN_LEFT, "年", pdfCommon.PdfDocument.PageSize.Left + 138, 203 + hh - pdj * pdds, 0);//竖方向
            tcb.ShowTextAligned(Element.ALIGN_LEFT, "月", pdfCommon.PdfDocument.PageSize.Left + 410, 203 + hh - pdj * pdds, 0);//竖方向

            // EndText closes the text block opened at the start. All drawing for the cover must
            // happen before this call.
            tcb.EndText();
        }

        //封面
        public static void WriteZBCover_HN(XmData xm, ReportModels.ReportEntry report, PdfWriting.PdfReportWriter pdfCommon)
        {
            // The page is set up the same way as in WriteBDCover1_HN: the chapter is added before
            // the direct content is used.
            pdfCommon.SetPageLayout(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.PdfDocument.Add(chapter);
            iTextSharp.text.pdf.PdfContentByte tcb = pdfCommon.Writer.DirectContent;//获取内容
            tcb.BeginText();

            tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16);
            tcb.ShowTextAligned(Element.ALIGN_CENTER, "中华人民共和国", pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 800, 0);

            //项目名称
            tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);
            string projectName = xm.Xmxx.Mc;
            int 英文数字量 = 35;
            // Here pdds is not a line step. It accumulates 15pt for each title line except the
            // last, so an 80-character name (3 lines) gives pdds = 30.
            int pdds = 0;
            int length = (projectName.Length % 英文数字量 == 0) ? (projectName.Length / 英文数字量) : (projectName.Length / 英文数字量) + 1;
            string xian = "".PadLeft(英文数字量 * 2, '_');
            for (int j = 0; j < length; j++)
            {
                string v2 = "";
                if (j == length - 1)
                {
                    v2 = projectName.Substring(j * 英文数字量, (projectName.Length % 英文数字量) != 0 ? (projectName.Length % 英文数字量) : 英文数字量);
                    xian = "——" + xian + "——";
                }
                else
                {
                    v2 = projectName.Substring(j * 英文数字量, 英文数字量);
                    pdds += 15;
                }
                // Title lines are spaced a fixed 20pt apart, independent of pdds, which only
                // shifts the items below.
                tcb.ShowTextAligned(Element.ALIGN_CENTER, v2, pdfCommon.PdfDocument.PageSize.Width / 2, 762 - j * 20, 0);//竖方向
                tcb.ShowTextAligned(Element.ALIGN_CENTER, xian, pdfCommon.PdfDocument.PageSize.Width / 2, 760 - j * 20, 0);//竖方向
            }
            //标题
            tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), report.ReportTitle.FontSize);
            // With pdds = 30 the title baseline is 580 - 30 = 550.
            tcb.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 580 - pdds, 0);//竖方向

            tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16);
            // The party rows are placed relative to the page height, not at fixed baselines like
            // the title block.
            tcb.ShowTextAligned(Element.ALIGN_LEFT, "发包人：", 50, pdfCommon.PdfDocument.PageSize.Height - 470 - pdds, 0);//竖方向
            projectName = xm.Ztbxx.DicData["甲方单位"];
            // Up to 150 characters, text wraps every 22 characters at 16pt with a 15pt step.
            // Longer text uses 10pt, 35 characters and a 10pt step.
            if (projectName.Length <= 150)
            {
                WriteWrappedTextLines(tcb, projectName, 22, 180, pdfCommon.PdfDocument.PageSize.Height - 470 - pdds, 15);
            }
            else
            {
                tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                WriteWrappedTextLines(tcb, projectName, 35, 180, pdfCommon.PdfDocument.PageSize.Height - 470 - pdds, 10);
            }

            // The font is reset because the previous branch may have switched to 10pt.
            tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16);
            tcb.ShowTextAligned(Element.ALIGN_LEFT, "承包人：", 50, pdfCommon.PdfDocument.PageSize.Height - 590 - pdds, 0);//竖方向
            projectName = xm.Ztbxx.DicData["乙方单位"];
            if (projectName.Length <= 150)
            {
                WriteWrappedTextLines(tcb, projectName, 22, 180, pdfCommon.PdfDocument.PageSize.Height - 590 - pdds, 15);
            }
            else
            {
                tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                WriteWrappedTextLines(tcb, projectName, 35, 180, pdfCommon.PdfDocument.PageSize.Height - 590 - pdds, 10);
            }

            //时间
            tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 16);
            // An empty date draws a blank year-month-day pattern. Otherwise the date is parsed
            // with Convert.ToDateTime, which throws on unparsable text, and drawn after six spaces
            // of padding.
            string ddrq = xm.Ztbxx.DicData["编制时间_发包日期"];
            if (ddrq.Length == 0)
            {
                tcb.ShowTextAligned(Element.ALIGN_LEFT, "      年     月     日", 50, pdfCommon.PdfDocument.PageSize.Height - 710 - pdds, 0);//竖方向

            }
            else
            {
                DateTime dt = Convert.ToDateTime(ddrq);
                string su1 = "      " + dt.ToString("yyyy年MM月dd日");
                tcb.ShowTextAligned(Element.ALIGN_LEFT, su1, 50, pdfCommon.PdfDocument.PageSize.Height - 710 - pdds, 0);//竖方向

            }
            // The two small 10pt year marks sit 20pt below each party baseline, just left of the
            // page centre.
            tcb.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
            tcb.ShowTextAligned(Element.ALIGN_LEFT, "年", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - 490 - pdds, 0);//竖方向
            tcb.ShowTextAligned(Element.ALIGN_LEFT, "年", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - 610 - pdds, 0);//竖方向
            tcb.EndText();
        }

        /// <summary>
        /// GB81066换行符号
        /// </summary>
        /// <param name="content"></param>
        /// <param name="charlength"></param>
        public static void WriteWrappedLines(PdfContentByte tcb, string content, int charlength, float x, float y, float zhs)
        {
            // Cuts content into lines of charlength characters and places them as a block whose
            // last line is at y+2. Each earlier line is zhs higher, so the text grows upward. A
            // charlength of zero throws DivideByZeroException, and empty content draws nothing.
            int length = (content.Length % charlength == 0) ? (content.Length / charlength) : (content.Length / charlength) + 1;
            for (int i = 0; i < length; i++)
            {
                string v = "";
                if (i == length - 1)
                {
                    v = content.Substring(i * charlength, (content.Length % charlength) != 0 ? (content.Length % charlength) : charlength);
                }
                else
                {
                    v = content.Substring(i * charlength, charlength);
                }
                // Line i is lifted by zhs times the number of lines after it. For 3 lines and zhs
                // 15 the offsets are 30, 15 and 0, plus 2.
                tcb.ShowTextAligned(Element.ALIGN_LEFT, v, x, y + 2 + (zhs * (length - i - 1)), 0);//竖方向
            }
        }

        /// <summary>
        /// Same chunking and upward stacking as WriteWrappedLines, with an integer line step. It
        /// uses whatever font and size the caller last set on tcb, which is why the cover methods
        /// switch to 10pt before the long-text branches.
        /// </summary>
        public static void WriteWrappedTextLines(PdfContentByte tcb, string content, int charlength, float x, float y, int zhs)
        {
            int length = (content.Length % charlength == 0) ? (content.Length / charlength) : (content.Length / charlength) + 1;
            for (int i = 0; i < length; i++)
            {
                string v = "";
                if (i == length - 1)
                {
                    // When the length is an exact multiple of charlength, the last line is a full
                    // chunk rather than an empty remainder.
                    v = content.Substring(i * charlength, (content.Length % charlength) != 0 ? (content.Length % charlength) : charlength);
                }
                else
                {
                    v = content.Substring(i * charlength, charlength);
                }
                // Lines are left-aligned at x. With 25 characters and charlength 10, the three
                // lines are drawn at y+32, y+17 and y+2 when zhs is 15.
                tcb.ShowTextAligned(Element.ALIGN_LEFT, v, x, y + 2 + (zhs * (length - i - 1)), 0);//竖方向
            }
        }
    }
}
