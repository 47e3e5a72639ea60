using System;
using System.Xml;


using Alvorio.ZTB.Core;
using System.Runtime.CompilerServices;
using iTextSharp.text.pdf;
using iTextSharp.text;
namespace Pdf.Reports
{
    public class tCover_DL
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            string str = string.Empty;

            Chapter catPart = pdfGenerate.CreateChapter("投  标  文  件");
            XmlNode node;
            XmlElement element;
            pdfGenerate.AddInChapter(catPart, true);
            node = globalCache.ReadNode("//*[@iVerID]");
            element = (XmlElement)node;
            // All drawing sits between BeginText and EndText. PDF coordinates start at the bottom
            // left, so a smaller y is lower on the page.
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            // iText needs a font and size set in the text block before any text is shown.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 17);
            string strBdmc = element.GetAttribute("strCbdwmc");
            node = globalCache.ReadNode("//col[@strqz='第1页']/dt");
            element = (XmlElement)node;

            // rowCount is the length divided by rowNum, rounded up. A 50-character name with
            // rowNum 22 gives three lines of 22, 22 and 6. An empty name gives zero lines and
            // draws nothing.
            int num = 0, idy = 0, rowNum = 22, rowCount = strBdmc.Length % rowNum == 0 ? strBdmc.Length / rowNum : strBdmc.Length / rowNum + 1;
            string str_下划线 = "".PadLeft(rowNum * 2, '_');
            for (num = 0; num < rowCount; num++)
            {
                str = "";
                if (num == rowCount - 1)
                {
                    // The last chunk takes the remainder, or a full rowNum when the length divides
                    // evenly, so Substring stays within the string.
                    str = strBdmc.Substring(num * rowNum, strBdmc.Length % rowNum != 0 ? strBdmc.Length % rowNum : rowNum);
                    str_下划线 = " " + str_下划线 + "   ";
                }
                else
                {
                    str = strBdmc.Substring(num * rowNum, rowNum);
                    // Each line except the last adds 30 to idy, which lowers the second copy and
                    // every later block.
                    idy += 30;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, pdfGenerate.GetPageSize().Width / 2 - 20, 762 - num * 50, 0f);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str_下划线, pdfGenerate.GetPageSize().Width / 2 - 20, 760 - num * 50, 0f);
            }

            // The underline is reset because the previous loop padded it on its last line.
            str_下划线 = "".PadLeft(rowNum * 2, '_');
            for (num = 0; num < rowCount; num++)
            {
                str = "";
                if (num == rowCount - 1)
                {
                    str = strBdmc.Substring(num * rowNum, strBdmc.Length % rowNum != 0 ? strBdmc.Length % rowNum : rowNum);
                    str_下划线 = " " + str_下划线 + "           ";
                }
                else
                {
                    str = strBdmc.Substring(num * rowNum, rowNum);
                    idy += 30;
                }
                // The second copy starts from the idy that the first pass left and keeps raising
                // it. In the 50-character example, idy is 60 when this pass starts and 120 when it
                // ends.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, pdfGenerate.GetPageSize().Width / 2 - 20, 722 - num * 50 - idy, 0f);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str_下划线, pdfGenerate.GetPageSize().Width / 2 - 20, 720 - num * 50 - idy, 0f);
            }


            // From here on every y subtracts idy, so the whole lower block shifts down together.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 21);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "招  标  人", pdfGenerate.GetPageSize().Width / 2 + 18, 620 - idy, 0f);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 12);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招  标  人：", pdfGenerate.GetPageSize().Left + 35, 560 - idy, 0f);

            strBdmc = element.GetAttribute("strZbrmc");

            rowNum = 20;
            rowCount = strBdmc.Length % rowNum == 0 ? strBdmc.Length / rowNum : strBdmc.Length / rowNum + 1;
            str_下划线 = "".PadLeft(rowNum * 2, '_');
            for (int i = 0; i < rowCount; i++)
            {
                str = "";
                if (i == rowCount - 1)
                {
                    str = strBdmc.Substring(i * rowNum, strBdmc.Length % rowNum != 0 ? strBdmc.Length % rowNum : rowNum);
                }
                else
                {
                    str = strBdmc.Substring(i * rowNum, rowNum);
                }
                // Values grow upward. The first chunk is raised by (rowCount - 1) × 20 and each
                // next one drops 20, so the last line sits at 562 - idy beside its label. For
                // example, three lines land at 602, 582 and 562 before idy is subtracted.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfGenerate.GetPageSize().Left + 200, 562 - idy + (rowCount - 1) * 20 - i * 20, 0f);
            }

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "地       址：", pdfGenerate.GetPageSize().Left + 35, 460 - idy, 0f);
            strBdmc = element.GetAttribute("strZbrdz");

            rowNum = 12;
            rowCount = strBdmc.Length % rowNum == 0 ? strBdmc.Length / rowNum : strBdmc.Length / rowNum + 1;
            str_下划线 = "".PadLeft(rowNum * 2, '_');
            for (int i = 0; i < rowCount; i++)
            {
                str = "";
                if (i == rowCount - 1)
                {
                    str = strBdmc.Substring(i * rowNum, strBdmc.Length % rowNum != 0 ? strBdmc.Length % rowNum : rowNum);

                }
                else
                {
                    str = strBdmc.Substring(i * rowNum, rowNum);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfGenerate.GetPageSize().Left + 200, 462 - idy + (rowCount - 1) * 20 - i * 20, 0f);
            }



            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投 标 人：", pdfGenerate.GetPageSize().Left + 35, 360 - idy, 0f);


            strBdmc = element.GetAttribute("strTbrmc");

            rowNum = 20;
            rowCount = strBdmc.Length % rowNum == 0 ? strBdmc.Length / rowNum : strBdmc.Length / rowNum + 1;
            str_下划线 = "".PadLeft(rowNum * 2, '_');
            for (int i = 0; i < rowCount; i++)
            {
                str = "";
                if (i == rowCount - 1)
                {
                    str = strBdmc.Substring(i * rowNum, strBdmc.Length % rowNum != 0 ? strBdmc.Length % rowNum : rowNum);
                }
                else
                {
                    str = strBdmc.Substring(i * rowNum, rowNum);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfGenerate.GetPageSize().Left + 200, 362 - idy + (rowCount - 1) * 20 - i * 20, 0f);
            }

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "日       期：", pdfGenerate.GetPageSize().Left + 35, 200 - idy, 0f);
            strBdmc = element.GetAttribute("bidEndTime");
            // The parts of bidEndTime split on '-' fill the year, month and day slots in order.
            string[] aryStr = strBdmc.Split('-');
            string str_aryStr;
            if (strBdmc.Length == 0)
            {
                str_aryStr = string.Format("{0}  年  {1}  月  {2}  日", "", "", "");
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str_aryStr, pdfGenerate.GetPageSize().Left + 200, 202 - idy, 0f);
            }
            else
            {
                // Parts that are missing are printed blank.
                str_aryStr = string.Format("{0}  年  {1}  月  {2}  日", aryStr[0], aryStr.Length > 1 ? aryStr[1] : "", aryStr.Length > 2 ? aryStr[2] : "");
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str_aryStr, pdfGenerate.GetPageSize().Left + 200, 202 - idy, 0f);
            }



            // These notes use a smaller font and sit to the right of the labels, at the labels'
            // heights.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(招标人全称并盖章)", pdfGenerate.GetPageSize().Left + 380, 560 - idy, 0f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(投标人名称并盖章)", pdfGenerate.GetPageSize().Left + 380, 460 - idy, 0f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(投标人名称并盖章)", pdfGenerate.GetPageSize().Left + 380, 360 - idy, 0f);










            // Every text call above must come before this close of the block that BeginText
            // opened.
            cb.EndText();
        }
    }
}
