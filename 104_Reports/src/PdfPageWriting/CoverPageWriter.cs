/*
 * Draws a report cover straight onto the PDF's direct content at fixed coordinates, inside one
 * BeginText/EndText block. WriteCover opens a chapter and reads two nodes from globalCache. It
 * prints a large centered title wrapped at 35 characters, then labels at x 70 with values beside
 * them, which ShowWrappedText wraps at 29 characters. Every later y is lowered by 20 for each
 * title line.
 */
using System;
using System.Data;
using System.Xml;
using System.Runtime;



using Alvorio.ZTB.Core;


using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.PingBiao.QingBiao;
using ElvaLio;

namespace PdfPageWriting
{
    //导出Pdf的类

    internal class CoverPageWriter
    {

        #region 编写Pdf文件

        /// <summary>
        /// 编写Pdf
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCover(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {


            string tMsg = string.Empty;
            //报表封面
            XmlNode xmlNode;
            XmlElement xmlElement;

            //Pdf文档一章
            iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter(Resources.StringTable.GetString(0));
            pdfGenerate.AddInChapter(chapter, true);
            // The result of ReadNode is cast and used without a null check, so a missing node
            // throws at GetAttribute.
            xmlNode = globalCache.ReadNode(Resources.StringTable.GetString(127094));
            xmlElement = (XmlElement)xmlNode;
            PdfContentByte pdfcb = pdfGenerate.Pdfwriter.DirectContent;
            pdfcb.BeginText();
            pdfcb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            string kj = xmlElement.GetAttribute(Resources.StringTable.GetString(598)) + Resources.StringTable.GetString(56);
            int lnum = 35;
            // This is the ceiling of length / 35: an 80-character title gives two full lines plus
            // a remainder of 10, so three lines at y 762, 742 and 722.
            int initline = kj.Length % lnum == 0 ? kj.Length / lnum : kj.Length / lnum + 1;
            int n = 0;
            for (n = 0; n < initline; n++)
            {

                string backValue = "";
                if (n == initline - 1)
                {
                    // The last line takes the remainder, or a full 35 when the length divides
                    // evenly, so Substring stays within the string.
                    backValue = kj.Substring(n * lnum, kj.Length % lnum != 0 ? kj.Length % lnum : lnum);
                }
                else
                {
                    backValue = kj.Substring(n * lnum, lnum);
                }
                pdfcb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, backValue, ((pdfGenerate.GetPageSize().Width) / 2) + 14, 762 - n * 20, 0);
            }
            // After the loop, n equals the title's line count, and every y below subtracts n * 20;
            // with a three-line title, each position drops by 60.
            xmlNode = globalCache.ReadNode(Resources.StringTable.GetString(130166));
            xmlElement = (XmlElement)xmlNode;
            pdfcb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            kj = Resources.StringTable.GetString(84) + xmlElement.GetAttribute("") + Resources.StringTable.GetString(90);
            // Only an align value equal to string 127296 gets left alignment; any other value is
            // centered on x.
            ShowWrappedText(pdfcb, kj, 29, (pdfGenerate.GetPageSize().Width) / 2 + 18, 670 - n * 20, "");
            pdfcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.GetString(96), ((pdfGenerate.GetPageSize().Width) / 2) - 50, 655 - n * 20, 0);
            // PDF y runs up from the page bottom. Each value is drawn on its label's baseline, so
            // a value's last line lines up with the label.
            pdfcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.GetString(127162), 70, 490 - n * 20, 0);
            kj = xmlElement.GetAttribute(Resources.StringTable.GetString(8102));
            ShowWrappedText(pdfcb, kj, 29, 125, 490 - n * 20, Resources.StringTable.GetString(127296));
            pdfcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.GetString(127308), 70, 320 - n * 20, 0);
            kj = xmlElement.GetAttribute(Resources.StringTable.GetString(127442));
            ShowWrappedText(pdfcb, kj, 29, 125, 320 - n * 20, Resources.StringTable.GetString(127296));
            pdfcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.GetString(127452), 70, 280 - n * 20, 0);

            // Empty text gives a line count of 0, so nothing is drawn beside this label.
            kj = "";
            ShowWrappedText(pdfcb, kj, 29, 150, 280 - n * 20, Resources.StringTable.GetString(127296));
            pdfcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.GetString(127582), 70, 260 - n * 20, 0);
            string year = xmlElement.GetAttribute(Resources.StringTable.GetString(127712));
            // Convert.ToDateTime uses the current culture and throws FormatException on an
            // unparseable value before EndText runs. An empty value skips parsing.
            if (year != "")
            {
                //年
                year = Convert.ToDateTime(year).ToString(Resources.StringTable.GetString(2556));
            }
            kj = year;
            ShowWrappedText(pdfcb, kj, 29, 150, 260 - n * 20, Resources.StringTable.GetString(127296));
            pdfcb.EndText();
        }

        /// <summary>
        /// 分行输出文字，每行最多 lnum 个字符，首行在最上方
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowWrappedText(PdfContentByte pdfcb, string text, int lnum, float x, float y, string align)
        {
            int lineCount = text.Length % lnum == 0 ? text.Length / lnum : text.Length / lnum + 1;
            int alignment = align == Resources.StringTable.GetString(127296) ? PdfContentByte.ALIGN_LEFT : PdfContentByte.ALIGN_CENTER;
            for (int n = 0; n < lineCount; n++)
            {
                string backValue = "";
                if (n == lineCount - 1)
                {
                    backValue = text.Substring(n * lnum, text.Length % lnum != 0 ? text.Length % lnum : lnum);
                }
                else
                {
                    backValue = text.Substring(n * lnum, lnum);
                }
                pdfcb.ShowTextAligned(alignment, backValue, x, y + 2 + 18 * (lineCount - n - 1), 0);
            }
        }
        #endregion
    }
}
