/*
 * Draws the 投标函 page directly onto the PDF page at absolute coordinates instead of adding
 * paragraphs to the document flow. WriteCover starts a chapter and then places all text inside one
 * BeginText/EndText pair. It moves a y position (hang) down the page as each block is written, and
 * writeMultirow breaks long values into fixed-width pieces. Along the way it stores the bidder
 * name in globalCache.strTBDW and the txsj value in globalCache.TbrDFSS, and
 * CsxmReportWriter.WriteCsxm1 later reads both.
 */
using System;
using System.Xml;
using System.Data.Common;
using PdfWriterDialog;
using iTextSharp.text;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text.html;


namespace Reports.Pdf
{
    public class tCover_10New
    {
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNode xn;
            Chapter chapter;
            XmlElement xe;
            string strTemp;
            PdfContentByte cb;
            chapter = pdfGenerate.CreateChapter("投标函");
            // The chapter is added before drawing starts; the text below is placed by page
            // coordinates, not as chapter content.
            pdfGenerate.AddInChapter(chapter, true);

            strTemp = string.Empty;
            //获取投标函1节点-投标人名称
            xn = globalCache.ReadNode("tbrmc");
            // Casting null gives null, so a missing tbrmc node leaves xe null and the project name
            // below falls back to an empty string.
            xe = (XmlElement)xn;

            // Direct content uses page coordinates with y measured upward from the bottom edge, so
            // subtracting from hang moves text down the page.
            cb = pdfGenerate.Pdfwriter.DirectContent;
            // Every ShowTextAligned call below must stay between this BeginText and the EndText at
            // the end of the method.
            cb.BeginText();

            float hang = 760;//页面高度840 - 80
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            string tbrsex = xe != null ? xe.GetAttribute("项目（子项目）名称") : "";
            int number = 35;//每行的字符个数
            // Line count, rounded up: an 80-character name gives 80 / 35 = 2 remainder 10, so ls =
            // 3; an empty name gives 0 and the loop draws nothing.
            int ls = tbrsex.Length % number == 0 ? tbrsex.Length / number : tbrsex.Length / number + 1;
            string zhaowei = "".PadLeft(number * 2, '_');
            for (int j = 0; j < ls; j++)
            {
                string str = "";
                if (j == ls - 1)
                {
                    // The last line takes the remainder, or a full 35 characters when the length
                    // divides evenly; in the 80-character case it is 10. Only the last underscore
                    // line is wrapped in full-width parentheses.
                    str = tbrsex.Substring(j * number, (tbrsex.Length % number != 0 ? tbrsex.Length % number : number));
                    zhaowei = "（" + zhaowei + "）";
                }
                else
                {
                    str = tbrsex.Substring(j * number, number);
                }
                // Each name line sits 2 points above its underscore line, and each pair sits 20
                // points below the one before.
                cb.ShowTextAligned(Element.ALIGN_CENTER, str, pdfGenerate.GetPageSize().Width / 2, hang + 2 - (j * 20), 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, zhaowei, pdfGenerate.GetPageSize().Width / 2, hang - (j * 20), 0);

            }
            int tbrsexn = 0;
            if (ls > 1)
            {
                // Extra drop for every name line after the first, so the title moves down as the
                // name wraps.
                tbrsexn = (ls - 1) * 20;
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);

            int tbrsexcs = 0;
            if (ls <= 2)
            {
                tbrsexcs = 100;
            }
            else
            {
                tbrsexcs = 50;
            }
            // Traced: one name line gives 760 - 0 - 100 = 660, and three lines give 760 - 40 - 50
            // = 670.
            hang = hang - tbrsexn - tbrsexcs;

            cb.ShowTextAligned(Element.ALIGN_CENTER, "投标函", pdfGenerate.GetPageSize().Width / 2 + 18, hang, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);

            hang = hang - 80;
            cb.ShowTextAligned(Element.ALIGN_CENTER, "（招标编号：" + "" + "）", pdfGenerate.GetPageSize().Width / 2 + 18, hang + 2, 0);

            strTemp = "";
            if (strTemp.Length > 100)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strTemp, 37, 150, hang, 10);
            }
            else
            {
                writeMultirow(cb, strTemp, 26, 150, hang, 14);
            }


            //投标函2
            xn = globalCache.ReadNode("dw_SLXXGL_GCJS");
            xe = (XmlElement)xn;
            hang = hang - 108;  ////页面高度
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);

            cb.ShowTextAligned(Element.ALIGN_LEFT, "致：", 450, hang, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "我方：", 30, hang, 0);


            if (xn != null)
            {
                strTemp = xe.GetAttribute("_Name");
            }
            else
            {
                strTemp = "";
            }
            // Assigned whether or not the node exists, so each call replaces the value WriteCsxm1
            // will read.
            globalCache.strTBDW = strTemp;
            // Names longer than 120 characters are drawn at 10 points, 30 per line, 10 points
            // apart; shorter ones keep 15 points, 20 per line, 14 apart.
            if (strTemp.Length > 120)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strTemp, 15 * 2, 150, hang, 10);
            }
            else
            {
                writeMultirow(cb, strTemp, 10 * 2, 150, hang, 14);
            }




            hang = hang - 108;  ////页面高度
            // Resets the size to 15, since the long-name branch above may have left it at 10.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);

            cb.ShowTextAligned(Element.ALIGN_LEFT, "（建设单位全称）                              ：", 30, hang + 20, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "   在收悉贵方（", 30, hang, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "  ）                                                 号招标文件后，经详细", 450, hang, 0);
            if (xn != null)
            {
                strTemp = xe.GetAttribute("Name");
            }
            else
            {
                strTemp = "";
            }
            if (strTemp.Length > 120)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strTemp, 15 * 2, 150, hang, 10);
            }
            else
            {
                writeMultirow(cb, strTemp, 10 * 2, 150, hang, 14);
            }


            hang = hang - 108;  ////页面高度
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);

            cb.ShowTextAligned(Element.ALIGN_LEFT, "（工程名称）                              ", 30, hang + 20, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "研究并充分理解上述文件的全部内容后，我方愿", 30, hang, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "（工程地点）                             ", 450, hang, 0);

            strTemp = "";
            if (strTemp.Length > 120)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strTemp, 15 * 2, 150, hang, 10);
            }
            else
            {
                writeMultirow(cb, strTemp, 10 * 2, 150, hang, 14);
            }


            //投标函3
            hang = hang - 108;  ////页面高度
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "按照上述招标文件的要求等，提供这份投标函及其附件。投", 30, hang, 0);


            strTemp = "";

            if (xn != null)
            {
                strTemp = xe.GetAttribute("txsj");
            }
            else
            {
                strTemp = "";
            }

            if (strTemp.Length == 0)
            {
                strTemp = "";
            }
            else
            {
                try
                {
                    // Convert.ToDateTime parses with the current culture; on failure the catch
                    // keeps the raw attribute, so TbrDFSS ends up holding either yyyy-MM-dd or the
                    // original text.
                    strTemp = Convert.ToDateTime(strTemp).ToString("yyyy-MM-dd");
                }
                catch
                {
                    if (xn != null)
                    {
                        strTemp = xe.GetAttribute("txsj");
                    }
                    else
                    {
                        strTemp = "";
                    }
                }
            }
            // WriteCsxm1 reads this value and splits it at 年, 月 and 日.
            globalCache.TbrDFSS = strTemp;

            writeMultirow(cb, strTemp, 10 * 2, 150, hang, 14);


            cb.EndText();
        }

        /// <summary>
        /// Splits strTemp into pieces of num characters and draws them left-aligned at x, stacking
        /// upward so that the last piece sits at y + 2 with earlier pieces above it. For 45
        /// characters, num 20 and lineheight 14, pieces of 20, 20 and 5 land at y + 30, y + 16 and
        /// y + 2. An empty string draws nothing, and num must be positive or the modulo throws.
        /// </summary>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            int intTemp;
            int i;
            // Piece count rounded up: 45 characters with num 20 gives 2 remainder 5, so 3 pieces.
            intTemp = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (i = 0; i < intTemp; i++)
            {
                string str = "";
                if (i == intTemp - 1)
                {
                    str = strTemp.Substring(i * num, (strTemp.Length % num != 0 ? strTemp.Length % num : num));
                }
                else
                {
                    str = strTemp.Substring(i * num, num);
                }
                // piece i is raised by lineheight × (count - i - 1), so the first piece ends up
                // highest.
                cb.ShowTextAligned(Element.ALIGN_LEFT, str, x, y + 2 + (lineheight * (intTemp - i - 1)), 0);
            }
        }
    }
}
