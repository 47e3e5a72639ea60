/*
 * Draws a cover page as text at fixed coordinates on the writer's direct content, inside a chapter
 * of its own. The project name read from the cover node is stored in `globalCache.strXMMC`,
 * appended with a suffix, and split into centred lines of 35 characters. The number of those lines
 * decides how far the bidder name, subtitle and four labelled fields sit down the page. Each field
 * value is printed by `writeMultirow`, which chops text into fixed-length pieces stacked upward
 * from the label's baseline. The compilation date is reformatted when it parses.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

using Alvorio.ZTB.Core;

namespace Reports.Pdf
{
    public class tCover_SZ2020
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            
            String strTemp = String.Empty;

            XmlNode tempXML = null;
            XmlElement tempEle = null;
            Chapter chptemp = pdfGenerate.CreateChapter("封面");
            pdfGenerate.AddInChapter(chptemp, true);
            // The `prop` attribute of this node supplies both the stored project name and the
            // title text.
            tempXML = globalCache.ReadNode("//调整后招标控制价汇总表/调整后招标控制价/费用汇总表/封面/工程名称");//读取工程名称
            tempEle = (XmlElement)tempXML;
            globalCache.strXMMC = tempEle.GetAttribute("prop");
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;//创建文本内容包
            // Every `ShowTextAligned` call in this method must fall between this call and
            // `EndText`, which closes the text block.
            cb.BeginText();   //开始写文本

            // PDF coordinates run up from the bottom edge, so y starts near the top and each step
            // subtracts points.
            float y = 760;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            string str = tempEle.GetAttribute("prop") + "投标报价";   //工程名称
            int intPage = 35;   //每行数量
            // Ceiling division: an 80-character title gives 80/35 = 2 remainder 10, so 3 lines.
            int iRowNum = str.Length % intPage == 0 ? str.Length / intPage : str.Length / intPage + 1;  //分割行数
            string str1 = "".PadLeft(intPage * 2, '_');
            for (int n = 0; n < iRowNum; n++)
            {
                string strTemp3 = "";
                if (n == iRowNum - 1)
                {
                    // The last line takes the remainder (10 in the 80-character case), or a full
                    // 35 when the length divides evenly.
                    strTemp3 = str.Substring(n * intPage, str.Length % intPage != 0 ? str.Length % intPage : intPage);
                }
                else
                {
                    strTemp3 = str.Substring(n * intPage, intPage);
                }
                // Lines are centred on half the page width, each 20 points below the previous,
                // starting at 762.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strTemp3, pdfGenerate.GetPageSize().Width / 2, y + 2 - n * 20, 0);
            }

            int temp = 0;
            if (iRowNum > 1)
                temp = (iRowNum - 1) * 20;
            int lineHeight = 0;
            if (iRowNum <= 2)
                lineHeight = 100;
            else
                lineHeight = 50;
            // With 3 title lines: temp = 40 and lineHeight = 50, so y = 670; with 1 line: 0 + 100,
            // so y = 660.
            y = y - temp -lineHeight;

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            str = "（" + tempEle.GetAttribute("TBDW") + "）";   //投标单位
            // Continuing the 3-line case, the bidder line sits at 610 and the subtitle at 580.
            y = y - 60;
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, pdfGenerate.GetPageSize().Width / 2, y, 0);
            y = y - 30;

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "调整后投标报价汇总表", pdfGenerate.GetPageSize().Width / 2, y, 0);

            // In the 3-line case the first labelled field lands at 440; later fields are 80 points
            // apart.
            y = y - 140;

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投 标 人：", 70, y, 0);

            

            tempXML = globalCache.ReadNode("//业务设置/相关企业");//读取相关企业
            tempEle = (XmlElement)tempXML;

            strTemp = tempEle.GetAttribute("tbbOrganName");   //投标人
            // Values over 120 characters switch to 10-point text with 40 characters per line and
            // 10-point spacing. Shorter values keep the 14-point font set for the label, with 29
            // characters per line.
            if (strTemp.Length > 120) //如果多行
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strTemp, 40, 130, y, 10);
            }
            else
            {
                writeMultirow(cb, strTemp, 29, 130, y, 14);
            }
            y = y - 80;


            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);  
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人：", 70, y, 0);

            strTemp = tempEle.GetAttribute("ztrName");   //法定代表人
            if (strTemp.Length > 120) //如果多行
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strTemp, 40, 130, y, 10);
            }
            else //如果单行
            {
                writeMultirow(cb, strTemp, 29, 130, y, 14);
            }
            y = y - 80;

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编     制    人：", 70, y, 0);

            // An empty value gives `writeMultirow` zero lines, so only the label is drawn.
            strTemp = "";
            if (strTemp.Length > 120) //如果多行
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strTemp, 40, 150, y, 10);
            }
            else //如果单行
            {
                writeMultirow(cb, strTemp, 29, 150, y, 14);
            }
            y = y - 80;

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 时 间：", 70, y, 0);

            // A non-empty date that `Convert.ToDateTime` accepts under the current culture is
            // reprinted as year, month and day. If it fails, the raw attribute text is kept.
            strTemp = tempEle.GetAttribute("parseUserTime");    //编制时间
            if (strTemp != "")
            {
                try
                {
                    strTemp = Convert.ToDateTime(strTemp).ToString("yyyy年MM月dd日");
                }
                catch
                {
                    strTemp = tempEle.GetAttribute("parseUserTime");
                }
            }
            if (strTemp.Length > 120) //如果多行
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strTemp, 40, 150, y, 10);
            }
            else //如果单行
            {
                writeMultirow(cb, strTemp, 29, 150, y, 14);
            }
            cb.EndText();
        }

        /// <summary>
        /// Splits `strTemp` into pieces of `num` characters and draws them left-aligned at x. The
        /// last piece sits at y+2 and earlier pieces stack above it, so long values grow upward
        /// from the label line.
        /// </summary>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {

            int iRowNum = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;  //分割行数
            
            for (int n = 0; n < iRowNum; n++)
            {
                string strTemp3 = "";
                if (n == iRowNum - 1)
                {
                    strTemp3 = strTemp.Substring(n * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    strTemp3 = strTemp.Substring(n * num, num);
                }
                // For 60 characters with num 29 and lineheight 14: pieces of 29, 29 and 2 are
                // drawn at y+30, y+16 and y+2.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTemp3, x, y + 2 + lineheight * (iRowNum - n - 1), 0);
            }
        }

    }
}
