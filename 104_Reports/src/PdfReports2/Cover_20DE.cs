/*
 * Draws a fixed-layout cover page straight onto the PDF's direct content at absolute coordinates.
 * WriteCover opens a chapter, reads the project name and three attributes from the cache's XML,
 * and stores the name on globalCache.strXMMC. It then writes the heading, the title wrapped into
 * 35-character rows, two labelled fields, a formatted date and agency captions. Every item after
 * the title moves down by 15 points for each extra title row. writeMultirow draws inside the same
 * BeginText/EndText block and uses whatever font WriteCover last set.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports2
{
    /// <summary>
    /// 2015新标封面
    /// </summary>
    public  class Cover_20DE
    {
        #region 封面
        /// <summary>
        /// 封面写cache
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteCover(PDFGenerate pdfGenerate,PdfWriterDialog.GlobalCache globalCache)
        {
            
            //写封面
            string strTemp = String.Empty;

            Chapter chapterFengmian = pdfGenerate.CreateChapter("第一章");
            pdfGenerate.AddInChapter(chapterFengmian, true);

           // The cast assumes the node exists and is an element: a null node leaves xe null so
           // GetAttribute throws, and a non-element node makes the cast throw.
           XmlNode xn =  globalCache.ReadNode("nodeCover1/strCover");
           XmlElement xe = (XmlElement)xn;
            //工程
           globalCache.strXMMC = xe.GetAttribute("xmmc");

            //项目
            xn = globalCache.ReadNode("nodeCover1/Cover1");
            xe = (XmlElement)xn;
            String fbrq = xe.GetAttribute("fbrq");
            String fwh = xe.GetAttribute("fwh");

            // Coordinates below are PDF units with the origin at bottom-left, so a larger y is
            // higher on the page.
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();

            BaseFont baseFong = pdfGenerate.SetBaseFont();


            float fSizeTitle1 =16f;
            float fSizeTitle=15f;



            cb.SetFontAndSize(baseFong, fSizeTitle1);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "第一章", pdfGenerate.GetPageSize().Width / 2 + 18, 800, 0);
            //----------【标题】工程名字---------
            cb.SetFontAndSize(baseFong, fSizeTitle);




              //*************每行文字比较多的话换行输出文字*********************
            int perLine = 35;
            // Grows by 15 for each title row beyond the first and is subtracted from the y of
            // every later item.
            int lines = 0;
            int zlength;

            // Ceiling division: an 80-character name gives 80/35 = 2 remainder 10, so 3 rows of
            // 35, 35 and 10 and lines = 30; an empty name draws nothing.
            zlength = (globalCache.strXMMC.Length % perLine == 0 ? globalCache.strXMMC.Length / perLine : (globalCache.strXMMC.Length / perLine) + 1); //文字段还有多少行
            string strBottomline20 = "".PadLeft(perLine * 2, '_');

            for (int yj = 0; yj < zlength; yj++)
            {
                string temp2 = "";
                if (yj == zlength - 1)
                {
                    temp2 = globalCache.strXMMC.Substring(yj * perLine, (globalCache.strXMMC.Length % perLine != 0 ? (globalCache.strXMMC.Length % perLine) : perLine));
                    strBottomline20 = "" + strBottomline20 + "";
                }
                else
                {                    
                    temp2 = globalCache.strXMMC.Substring(yj * perLine, perLine);
                    lines += 15;
                }

                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, temp2, pdfGenerate.GetPageSize().Width / 2, 762 - yj * 20, 0); //-----建设项目名字居中输出
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strBottomline20, pdfGenerate.GetPageSize().Width / 2, 760 - yj * 20, 0);//--------标题下划线
            }


            //**************输出文字，预控价 标底价 定标价
            cb.SetFontAndSize(baseFong, 26);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "", pdfGenerate.GetPageSize().Width/2 + 18, 630 - lines, 0);
           
            cb.SetFontAndSize(baseFong, fSizeTitle);

            //编
            strTemp = fbrq;
            // The value's y is 2 above the label's, and writeMultirow adds 2 more, so its last row
            // sits 4 points above the label baseline and extra rows climb upward.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "编     号：", 50, pdfGenerate.GetPageSize().Height - 400 - lines, 0);
            writeMultirow(cb, strTemp, 26, 140, pdfGenerate.GetPageSize().Height - 398 - lines, 15);
            
            //招标人
            strTemp = fwh;
            cb.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人：", 50, pdfGenerate.GetPageSize().Height - 600 - lines, 0);
            writeMultirow(cb, strTemp, 26, 140, pdfGenerate.GetPageSize().Height - 598 - lines, 15);

            //日期 拼接fdate时间格式
            string ftime = xe.GetAttribute("fzbrq");
            // A non-empty value is parsed with Convert.ToDateTime under the current culture and
            // printed as year年month月day日 with unpadded month and day.
            if (ftime != "")
            {
                try
                {
                    ftime = Convert.ToDateTime(ftime).ToString("yyyy年M月d日");
                }
                catch
                {
                    // Any parse exception falls back to the raw attribute, so an unreadable date
                    // is printed as written.
                    ftime = xe.GetAttribute("fzbrq");
                }

            }
            else
            {
                ftime = "";
            }

            cb.ShowTextAligned(Element.ALIGN_LEFT, ftime, 50, pdfGenerate.GetPageSize().Height - 710 - lines, 0);

            cb.SetFontAndSize(baseFong, 10f);
            cb.ShowTextAligned(Element.ALIGN_CENTER, "招标代理机构：", pdfGenerate.GetPageSize().Width/2 + 18, pdfGenerate.GetPageSize().Height - 420 - lines, 0);
            cb.ShowTextAligned(Element.ALIGN_CENTER, "招标代理机构：", pdfGenerate.GetPageSize().Width/2 + 18, pdfGenerate.GetPageSize().Height - 620 - lines, 0);

            // Every ShowTextAligned here and in writeMultirow must fall between BeginText and this
            // call.
            cb.EndText();
        }


        /// <summary>
        /// 写多行文字
        /// </summary>
        /// <param name="cb">PdfContentByte</param>
        /// <param name="strTemp">需要写的文本</param>
        /// <param name="num">每行写入字符数</param>
        /// <param name="x">自定义起始位置X</param>
        /// <param name="y">自定义高度</param>
        /// <param name="lineheight">行高</param>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            //文字 下标分多行输出
            int lines = (strTemp.Length % num == 0 ? strTemp.Length / num : (strTemp.Length / num) + 1); //文字段还有多少行
            // 60 characters with num 26 give 3 rows of 26, 26 and 8; an empty string gives none;
            // num 0 throws DivideByZeroException.
            for (int yj = 0; yj < lines; yj++)
            {
                string temp2 = "";
                //分行输出
                if (yj == lines - 1)
                {
                    temp2 = strTemp.Substring(yj * num, (strTemp.Length % num != 0 ? (strTemp.Length % num) : num));
                }
                else
                {
                    temp2 = strTemp.Substring(yj * num, num);
                }

                // Rows go bottom-up at y + 2 + lineheight × (lines − yj − 1): with lineheight 15
                // the 60-character case lands at y+32, y+17 and y+2, left-aligned at x.
                cb.ShowTextAligned(Element.ALIGN_LEFT, temp2, x, y + 2 + lineheight * (lines - yj - 1), 0); //--文字
            }
        }
        #endregion
    }
}
