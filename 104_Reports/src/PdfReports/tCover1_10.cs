/*
 * Draws a cover page at absolute positions on the page canvas, not through flowing layout. The
 * project name is split into 35-character lines, each with an underscore rule drawn beneath it.
 * Every wrapped line beyond the first pushes the title, bidder label and preparer line down 20
 * points through count1. The project and bidder names are also stored in globalCache for later
 * pages, and a new page is started at the end.
 */
using System;
using Alvorio.ZTB.Core;
using ElvaLio;
using System.Xml;
using iTextSharp.text.pdf;

namespace PdfReports
{
    public class tCover1_10
    {
          /// <summary>
        /// 封面1输出
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNode node;
            XmlElement element;
            iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter("封面");
            pdfGenerate.AddInChapter(chapter, true);
            node = globalCache.ReadNode("/root/Datasheet[@NAME='REPORT_BASE_C65']/Item");
            element = (XmlElement)node;
            globalCache.strXMMC = element.GetAttribute("XMMC");
            // Only the item with STATUS 1 is read. If there is none, strTBDW keeps whatever value
            // globalCache already held and the date stays empty.
            node = globalCache.ReadNode("/root/Datasheet[@NAME='FBGK_SUBOWNER']/Item[@STATUS='1']");
            string strTime="";
            if (node != null)
            {
                element = (XmlElement)node;
                globalCache.strTBDW = element.GetAttribute("OWNERNAME");
                strTime =   element.GetAttribute("UPDATEDATE");;
            }
            DateTime dtTime;
            if(strTime!="" && DateTime.TryParse(strTime, out dtTime))
            {
            // Only a non-empty date is reformatted. Text that cannot be parsed as a date is kept
            // as stored.
            strTime = dtTime.ToString("yyyy年MM月dd日");  
            }
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            // ShowTextAligned calls must sit between BeginText and EndText, with a font set first.
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            string xm = globalCache.strXMMC;
            int count = 35;
            int count1 = 0;

            // The line count is the length divided by 35, rounded up. An 80-character name gives 3
            // lines of 35, 35 and 10 characters, and an empty name draws nothing.
            int num = xm.Length % count == 0 ? xm.Length / count : xm.Length / count + 1;
            string nine = "".PadLeft(count * 2, '_');
            for (int i = 0; i < num; i++)
            {
                string temp = "";
                if (i == num - 1)
                {
                    temp = xm.Substring(i * count, xm.Length % count == 0 ? count : xm.Length % count);
                    // The rule is 70 underscores on every line, and only the last one is wrapped
                    // in brackets.
                    nine = "[" + nine + "]";
                }
                else
                {
                    temp = xm.Substring(i * count, count);
                    count1 += 20;
                }
                // Lines step down 20 points from y 762, and each rule is drawn 2 points below its
                // text so it reads as an underline.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, temp, pdfGenerate.GetPageSize().Width / 2, 762 - i * 20, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, nine, pdfGenerate.GetPageSize().Width / 2, 762 - i * 20 - 2, 0);
            }
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            // For a 3-line name count1 is 40, so the title sits at y 540.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "技  术  标", pdfGenerate.GetPageSize().Width / 2 + 18, 580 - count1, 0);
            //投标单位：xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标单位：", 50, pdfGenerate.GetPageSize().Height - 590-count1, 0);
            xm=globalCache.strTBDW;
            // The bidder name wraps at 25 characters and is stacked upward from this y, so its
            // last line lines up with the label.
            writeMultirow(cb, xm, 25, 145, pdfGenerate.GetPageSize().Height - 590 - count1, 18);
            //编制日期：2016年12月26日
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strTime, pdfGenerate.GetPageSize().Width / 2, pdfGenerate.GetPageSize().Height - 800, 0);
            cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制人：[资质编号：]", pdfGenerate.GetPageSize().Width / 2-20, pdfGenerate.GetPageSize().Height - 610 - count1, 0);
           
            cb.EndText();
            // The page break goes through the shared PDFGenerate.Instance, not through the
            // pdfGenerate argument.
            Alvorio.ZTB.Core.PDFGenerate.Instance.NewPage();
        }

        /// <summary>
        /// 多行文本输出
        /// </summary>
        /// <param name="cb"></param>
        /// <param name="strTemp">文本源</param>
        /// <param name="num">每行字数</param>
        /// <param name="x">其实x坐标</param>
        /// <param name="y">起始y坐标</param>
        /// <param name="lineheight">行高</param>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            // The text is split the same way as the project name, rounding up. An empty string
            // gives n = 0 and draws nothing.
            int n = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i = 0; i < n; i++)
            {
                string temp = "";
                if (i == n - 1)
                {
                    temp = strTemp.Substring(i * num, strTemp.Length % num == 0 ? num : strTemp.Length % num);
                }
                else
                {
                    temp = strTemp.Substring(i * num, num);
                }
                // Lines are drawn bottom-up. With n = 3 and lineheight 18 they land at y + 38, y +
                // 20 and y + 2, so the first line is the highest.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, x, y + 2 + lineheight * (n - i - 1), 0);
            }
        }
    }
}
