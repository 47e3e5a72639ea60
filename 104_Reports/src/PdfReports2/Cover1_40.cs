/*
 * Draws a cover page at fixed coordinates onto the writer's direct content: the wrapped,
 * underlined FileInfo XMMC value at the top, a fixed title, the BID001 TBDW name and the BID001
 * BJRQ date. It also copies XMMC and TBDW into globalCache. A single running baseline,
 * floatVHeight, starts at 760 and is lowered step by step, so each block's position depends on the
 * blocks above it. No new page is started here.
 */
using System;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using ElvaLio;
using System.Data.SqlClient;
using System.IO;

namespace PdfReports2
{
    public class Cover1_40
    {
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //封面1.3.2，封面1.4.0 共有属性
            iTextSharp.text.Chapter cp1 = pdfGenerate.CreateChapter("101");
            pdfGenerate.AddInChapter(cp1, true);
            XmlNode xn = globalCache.ReadNode("FileInfo");
            XmlElement xe = (XmlElement)xn;
            globalCache.strXMMC = xe.GetAttribute("XMMC");

            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;

            cb.BeginText();

            float floatVHeight = 760;
           
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            string strTemp = xe.GetAttribute("XMMC");
            int num = 35;
            // Ceiling division into 35-character rows; title rows are 25 points apart, each with
            // an underline 2 points below it.
            int icount =( strTemp.Length%num==0)? strTemp.Length / num : strTemp.Length / num + 1;
            string strBlank = "".PadLeft(num*2, '_');
            for (int i = 0; i <icount; i++)
            {
                string strText = "";
                if (i == icount - 1)
                {
                    strText = strTemp.Substring(i * num, (strTemp.Length % num != 0) ? strTemp.Length % num : num);
                    strBlank = "　" + strBlank+"　";
                }
                else
                {
                    strText = strTemp.Substring(i * num , num);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strText, pdfGenerate.GetPageSize().Width / 2, floatVHeight +2- i * 25, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strBlank, pdfGenerate.GetPageSize().Width / 2, floatVHeight - i * 25, 0);
            }

            int tempHeight = 0;
            // Height taken by the title rows after the first; for example, 3 rows gives 50.
            if (icount > 1) tempHeight = (icount - 1) * 25;

            //非公开招标文件
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            int tempHeight1 = 0;
            // The gap before the title shrinks to 50 once the name takes three or more rows: 1 row
            // puts the title at 660, 2 rows at 635 and 3 rows at 660.
            if (icount > 2) tempHeight1 = 50; else  tempHeight1 =100;
            floatVHeight = floatVHeight - tempHeight - tempHeight1;
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "非 公 开 招 标 文 件", pdfGenerate.GetPageSize().Width / 2+18, floatVHeight, 0);


            //招标人
            xn = globalCache.ReadNode("BID001");
            xe = (XmlElement)xn;
            globalCache.strTBDW = xe.GetAttribute("TBDW");
            // Together with the next line, this puts the label 360 below the title, for example
            // 660 - 360 = 300.
            floatVHeight -= 180;
            floatVHeight -= 180;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
            
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招　标　人：", 35, floatVHeight, 0);
            strTemp = globalCache.strTBDW;
            writeMultirow(cb, strTemp, 25, 130, floatVHeight,pdfGenerate);
            floatVHeight -= 90;
            
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            string sDate = xe.GetAttribute("BJRQ");
           
            // An empty date becomes a blank year-month-day form, and a value that
            // Convert.ToDateTime rejects is drawn as its raw text.
            if (sDate.Length == 0)
            {
                sDate = "____年____月____日";
            }
            else
            {
                try
                {
                    sDate = Convert.ToDateTime(sDate).ToString("yyyy年MM月dd日");
                }
                catch
                {
                    sDate = xe.GetAttribute("BJRQ");
                }
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sDate, pdfGenerate.GetPageSize().Width / 2, floatVHeight, 0);
            
            cb.EndText();
        }


        /// <summary>
        /// Cuts strTemp into rows of num characters and centres each row on the page. The last row
        /// sits at y + 2 and each earlier row 18 points higher, so the block grows upward from the
        /// label's baseline. An empty string draws nothing.
        /// </summary>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, PDFGenerate pdfGenerate)
        {
           
            int icount = (strTemp.Length % num == 0) ? strTemp.Length / num : strTemp.Length / num + 1;
            
            for (int i = 0; i < icount; i++)
            {
                string strText = "";
                if (i == icount - 1)
                {
                    strText = strTemp.Substring(i * num, (strTemp.Length % num != 0) ? strTemp.Length % num : num);
                }
                else
                {
                    strText = strTemp.Substring(i * num, num);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strText, pdfGenerate.GetPageSize().Width / 2, y + 2+18* (icount - i-1), 0);
            }

        }
    }
}
