/*
 * Draws a bid-document cover page by placing text at fixed coordinates on the direct content layer
 * of a newly added chapter. The project code from the cache is split into 22-character lines, each
 * drawn with an underline. The count of those lines then moves every later label down by 50 units
 * per line, keeping the layout below the title. The text block is opened once, font sizes are
 * switched between sections, and the block is closed at the end; each `ShowTextAligned` call needs
 * a font already set inside that open block.
 */
namespace PdfCoverPages
{
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using Newtonsoft.Json.Linq;
    using ReportWriterDialog;
    using System;
    using System.Data;
    using System.Windows.Forms;

    internal class CoverPageBuilder
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildCoverPage(PDFGenerate pdf, GlobalCache cache)
        {
            // The chapter is added before drawing so the direct-content text below lands on the
            // page that chapter starts.
            Chapter chapter = pdf.CreateChapter("");
            pdf.AddInChapter(chapter, true);
            PdfContentByte content = pdf.Pdfwriter.DirectContent;
            // `BeginText` opens the text block that the `EndText` call at the end of the method
            // closes; every `SetFontAndSize` and `ShowTextAligned` call below must run between the
            // two.
            content.BeginText();

            content.SetFontAndSize(pdf.SetBaseFont(), 17);
            string xmbh = DataQueries.GetValue(cache,"XMBH");
            int startDotIndex = 0;
            int charsPerLine = 22;
            // Ceiling division of the code length by 22: a 50-character code gives 50 / 22 = 2,
            // with remainder 6, so 3 lines; an empty code gives 0 lines and the loop below draws
            // nothing.
            int lineCount = (xmbh.Length % charsPerLine == 0) ? (xmbh.Length / charsPerLine) : ((xmbh.Length / charsPerLine) + 1);
            // Underline of 44 underscores, twice the characters per line, drawn under each line of
            // the code.
            string lineDot = "".PadLeft(charsPerLine * 2, '_');
            startDotIndex = 0;
            // When the loop ends, `startDotIndex` equals `lineCount`, and every later y coordinate
            // subtracts `startDotIndex * 50` so the rest of the page shifts down by one 50-unit
            // step per line drawn.
            while (startDotIndex < lineCount)
            {
                string strLine = "";
                if (startDotIndex == lineCount - 1)
                {
                    // The last line takes only the remainder, or a full 22 characters when the
                    // length divides evenly; for the 50-character example it is the 6 characters
                    // from index 44.
                    strLine = xmbh.Substring(startDotIndex * charsPerLine, (xmbh.Length % charsPerLine) == 0 ? charsPerLine : (xmbh.Length % charsPerLine));
                    // `lineDot` is reassigned here, and only the last line's underline is wrapped
                    // in the bracket characters; the loop ends right after, so no earlier
                    // underline is affected.
                    lineDot = "【" + lineDot + "】";
                }
                else
                {
                    strLine = xmbh.Substring(startDotIndex * charsPerLine, charsPerLine);
                }
                // Each code line sits 2 units above its underline, and successive lines step down
                // by 50 units from y 762.
                content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strLine, pdf.GetPageSize().Width / 2 - 20, 762 - startDotIndex * 50, 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, lineDot, pdf.GetPageSize().Width / 2 - 20, 760 - startDotIndex * 50, 0);
                startDotIndex++;
            }
            content.SetFontAndSize(pdf.SetBaseFont(), 21);
            // With one code line the title sits at y 670, 50 below the 720 base.
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, "投  标  文  件", pdf.GetPageSize().Width / 2 + 18, 720 - startDotIndex * 50, 0);
            
            
            content.SetFontAndSize(pdf.SetBaseFont(), 12);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "投标人名称：", pdf.GetPageSize().Left + 62, 590 - startDotIndex * 50, 0);
            string toubiaoren = "";
            // A value over 10 characters is split, with the first 10 drawn 20 units higher and the
            // rest on the label's baseline.
            if(toubiaoren.Length<=10)
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, toubiaoren, pdf.GetPageSize().Left + 145, 592 - startDotIndex * 50, 0);
            else
            {
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, toubiaoren.Substring(0, 10), pdf.GetPageSize().Left + 145, 612 - startDotIndex * 50, 0);
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, toubiaoren.Substring(10), pdf.GetPageSize().Left + 145, 592 - startDotIndex * 50, 0);
            }
            
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "代理单位名称：", pdf.GetPageSize().Left + 315, 612 - startDotIndex * 50, 0);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "项目编码：", pdf.GetPageSize().Left + 315, 590 - startDotIndex * 50, 0);
            string pfdjh = "";
            if (pfdjh.Length <= 10)
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, pfdjh, pdf.GetPageSize().Left + 390, 592 - startDotIndex * 50, 0);
            else
            {
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, pfdjh.Substring(0, 10), pdf.GetPageSize().Left + 390, 612 - startDotIndex * 50, 0);
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, pfdjh.Substring(10), pdf.GetPageSize().Left + 390, 592 - startDotIndex * 50, 0);
            }
            
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "分标名称：", pdf.GetPageSize().Left + 62, 490 - startDotIndex * 50, 0);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "分标编号：", pdf.GetPageSize().Left + 62, 470 - startDotIndex * 50, 0);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "", pdf.GetPageSize().Left + 144, 472 - startDotIndex * 50, 0);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "分标名称：", pdf.GetPageSize().Left + 315, 490 - startDotIndex * 50, 0);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "分标编号：", pdf.GetPageSize().Left + 315, 470 - startDotIndex * 50, 0);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "", pdf.GetPageSize().Left + 398, 472 - startDotIndex * 50, 0);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "供应商参与竞谈通知时间：", pdf.GetPageSize().Left + 62, 350 - startDotIndex * 50, 0);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "", pdf.GetPageSize().Left + 145, 352 - startDotIndex * 50, 0);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "投标文件形成时间：", pdf.GetPageSize().Left + 315, 350 - startDotIndex * 50, 0);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "", pdf.GetPageSize().Left + 393, 352 - startDotIndex * 50, 0);
           

            string kssj = "";
            // An empty value draws only the label; otherwise the text is parsed with
            // `Convert.ToDateTime` and appended in a year-month-day hour:minute:second format.
            if (kssj.Length == 0)
            {
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "供应商参与竞谈通知时间：", pdf.GetPageSize().Left + 62, 260 - startDotIndex * 50, 0);
            }
            else
            {
                DateTime oTime = Convert.ToDateTime(kssj);
                string strTime = "供应商参与竞谈通知时间：" + oTime.ToString("yyyy年MM月dd日 HH:mm:ss");
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, strTime, pdf.GetPageSize().Left + 62, 260 - startDotIndex * 50, 0);
            }
            kssj = "";
            if (kssj.Length == 0)
            {
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "投标文件形成时间：", pdf.GetPageSize().Left + 315, 260 - startDotIndex * 50, 0);
            }
            else
            {
                DateTime oTime = Convert.ToDateTime(kssj);
                string strTime = "投标文件形成时间：" + oTime.ToString("yyyy年MM月dd日 HH:mm:ss");
                content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, strTime, pdf.GetPageSize().Left + 315, 260 - startDotIndex * 50, 0);
            }
            // The remaining notice lines use the smaller 10-point size, keeping the same downward
            // shift as the fields above.
            content.SetFontAndSize(pdf.SetBaseFont(), 10);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "注：根据《电子招标投标办法》（国家发展改革委、工业和信息化部等九部委第20号令）规定，", pdf.GetPageSize().Left + 160, 578 - startDotIndex * 50, 0);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "本文件不能在线下拆分、部分投递。", pdf.GetPageSize().Left + 400, 578 - startDotIndex * 50, 0);

            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "电子投标文件（格式文件）为供应商参与项目所需，只用于标前相应文件，", pdf.GetPageSize().Left + 160, 458 - startDotIndex * 50, 0);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "电子投标文件（格式文件）为供应商参与项目所需，只用于标前相应文件，", pdf.GetPageSize().Left + 410, 458 - startDotIndex * 50, 0);
            
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "本电子投标文件是在其竞谈通知规定的通知时间内，根据格式", pdf.GetPageSize().Left + 130, 338 - startDotIndex * 50, 0);
            content.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "文件中的要求，经编辑、填充并递交。", pdf.GetPageSize().Left + 380, 338 - startDotIndex * 50, 0);
            // Closes the text block opened by `BeginText`; no text may be drawn on this content
            // after this call without opening a new block.
            content.EndText();
        }
    }
}
