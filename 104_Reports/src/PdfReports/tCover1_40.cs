/*
 * Draws a cover page for the chapter at fixed canvas positions, working down from a running
 * yHeight that starts at 760. The project name wraps at 35 characters on 25-point steps. The
 * title, bidder name and date are then each placed a set distance below the item before them.
 * Project and bidder names are written back into globalCache, and the text block ends without a
 * new page being started.
 */
using System;
using Alvorio.ZTB.Core;
using ElvaLio;
using System.Xml;
using iTextSharp.text.pdf;

namespace PdfReports
{
    public class tCover1_40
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
            iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter("技术标签章");
            pdfGenerate.AddInChapter(chapter, true);//签章加密必须
            //封面数据
            node = globalCache.ReadNode("/root/Datasheet[@NAME='REPORT_BASE_C65']/Item");
            // Requires a REPORT_BASE_C65 item, since its element is used directly.
            element = (XmlElement)node;
            globalCache.strXMMC = element.GetAttribute("XMMC");
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();//开始
            float yHeight = 760;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);

            string xm = element.GetAttribute("XMMC");

            int count = 35;
            // The name length is divided by 35 and rounded up. An empty name gives num = 0, so no
            // lines or rules are drawn.
            int num = xm.Length % count == 0 ? xm.Length / count : xm.Length / count + 1;
            string nine = "".PadLeft(count * 2, '_');
            for (int i = 0; i < num; i++)
            {
                string temp = "";
                if (i == num - 1)
                {
                    temp = xm.Substring(i * count, xm.Length % count == 0 ? count : xm.Length % count);
                    nine = "[" + nine + "]";
                }
                else
                {
                    temp = xm.Substring(i * count, count);
                }
                // Each text line sits 2 points above its underscore rule, and both step down 25
                // points per line.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, temp, pdfGenerate.GetPageSize().Width / 2, yHeight + 2 - i * 25, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, nine, pdfGenerate.GetPageSize().Width / 2, yHeight - i * 25, 0);
            }
            int countH = 0;
            if (num > 1)
                countH = (num - 1) * 25;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            int countHeigh = 0;
            if (num <= 2)
                countHeigh = 100;
            else
                countHeigh = 50;

            // For a 1-line name countH is 0 and countHeigh is 100, so the title lands at y 660. A
            // 2-line name gives 760 − 25 − 100 = 635.
            yHeight = yHeight - countH - countHeigh;
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "投  标  保  证  金", pdfGenerate.GetPageSize().Width / 2 + 18, yHeight, 0);

         
            //投标单位数据
            node = globalCache.ReadNode("/root/Datasheet[@NAME='FBGK_SUBOWNER']/Item[@STATUS='1']");
            // If no item has STATUS 1, the company name and date are left empty.
            element = (XmlElement)node;
            globalCache.strTBDW = element == null ? "" : element.GetAttribute("OWNERNAME");
            //投标单位
            yHeight -= 130+50;
            // Together with the line above, this lowers yHeight by 360, so the bidder label for a
            // 1-line name sits at y 300.
            yHeight -= 180;

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
          
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标单位：", 35, yHeight, 0);
            xm = globalCache.strTBDW;
            // This overload ignores x. It centres each 25-character line across the page and uses
            // a fixed 18-point line height.
            writeMultirow(cb, xm, 25, 130, yHeight, pdfGenerate);

            //日期数据
            yHeight -= 90;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            string bbsj = element == null ? "" : element.GetAttribute("UPDATEDATE");
            // A missing owner item also reaches this branch, because bbsj is then empty. As a
            // result, the catch below only runs when element is non-null.
            if (bbsj.Length == 0)
            {
                bbsj = "[日期一定要和基本信息页的日期保持一致。]";
            }
            else
            {
                try
                {
                    // Convert.ToDateTime throws on text it cannot parse, and the catch then shows
                    // the stored text unchanged.
                    bbsj = Convert.ToDateTime(bbsj).ToString("yyyy年MM月dd日");
                }
                catch
                {
                    bbsj = element.GetAttribute("UPDATEDATE");
                }
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, bbsj, pdfGenerate.GetPageSize().Width / 2, yHeight, 0);

            cb.EndText();//结束
        }

        /// <summary>
        /// 多行文本输出
        /// </summary>
        /// <param name="cb"></param>
        /// <param name="strTemp">文本源</param>
        /// <param name="num">每行字数</param>
        /// <param name="x">其实x坐标</param>
        /// <param name="y">起始y坐标</param>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, PDFGenerate pdfGenerate)
        {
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
                // Lines stack upward from y + 2 with the first line highest, so the label drawn at
                // the same y lines up with the last line.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, temp, pdfGenerate.GetPageSize().Width / 2, y + 2 + 18 * (n - i - 1), 0);
            }
        }
    }
}
