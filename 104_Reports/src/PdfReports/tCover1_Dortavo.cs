/*
 * Renders a single cover page on the PDF's direct content. WriteCover reads the project name, the
 * project number and a date attribute from the project XML held by globalCache, writes all text at
 * absolute positions in one text block, and then starts a new page. The name is wrapped at 35
 * characters per centered row, and an offset of 20 per non-final row moves the remaining items
 * down. writeMultirow lays out the project number in 26-character rows.
 */
using System;
using Alvorio.ZTB.Core;
using PdfWriterDialog;


/** 免审-前置机*/
namespace PdfReports
{
    /// <summary>
    /// 封面
    /// </summary>
    public class tCover1_Dortavo
    {
        /// <summary>
        /// Also overwrites globalCache.strXMMC with the name read below; these lookups use the txt_
        /// element paths.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCover(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            System.Xml.XmlNode node;
            System.Xml.XmlElement element;
            string strJSDW = string.Empty;

            iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter("封面");
            pdfGenerate.AddInChapter(chapter, true);

            node = globalCache.ReadNode("/@Project/Control_A_XMXX/txt_A_XMMC");
            element = (System.Xml.XmlElement)node;
            globalCache.strXMMC = element.GetAttribute("Value");

            //取得项目编号
            node = globalCache.ReadNode("/@Project/Control_A_XMXX/txt_A_BianHao");
            element = (System.Xml.XmlElement)node;
            // The project number is kept in strJSDW and drawn later beside its label.
            strJSDW = element.GetAttribute("Value");



            //取期订立的天数据
            node = globalCache.ReadNode("/@Project/tab_Project_Property/Rows/Row@ID='6'/Cell@index='0'");
            element = (System.Xml.XmlElement)node;
            // The date is attribute Value2 of the first cell of row ID 6. A parsable value becomes
            // yyyy年MM月dd日, an unparsable one is left as read, and an empty one is replaced by a
            // bracketed placeholder.
            string strDate = element.GetAttribute("Value2");
            if (strDate != "")
            {
                try
                {
                    strDate = Convert.ToDateTime(strDate).ToString("yyyy年MM月dd日");
                }
                catch
                {
                    strDate = element.GetAttribute("Value2");
                }
            }
            else
            {
                strDate = "【由供应商自行确知】";
            }

            iTextSharp.text.pdf.PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            // All drawing below happens inside this text block and uses whichever font was set
            // last on cb.
            cb.BeginText();

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);

            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, "招    标    文    件", pdfGenerate.GetPageSize().Width / 2 + 18, 800, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);


            //分长度写项目名称-下划线
            string str = globalCache.strXMMC;
            int wordLen = 35;   //每行35个字符
            int hCount = 0; //一行的高度
            // Rows are the length divided by 35, rounded up. For example, 100 characters give 3
            // rows of 35, 35 and 30 characters, and hCount ends at 40. An empty name skips the
            // loop.
            int loop = str.Length % wordLen == 0 ? str.Length / wordLen : str.Length / wordLen + 1;
            string strLine = "".PadLeft(wordLen*2,'_');
            for (int i = 0; i < loop; i++)
            {
                string strCenter = "";
                if (i == loop - 1)
                {
                    // On the last row the length is the remainder, or a full 35 when the length
                    // divides evenly.
                    strCenter = str.Substring(i * wordLen, (str.Length % wordLen) != 0 ? (str.Length % wordLen) : wordLen);
                    // Only the final underline gets extra characters before and after it; earlier
                    // rows use the plain 70 underscores.
                    strLine = "​​​​​​​​​​​​​​​  " + strLine + "​​​​​​​​​​​​​​​";
                }
                else
                {
                    strCenter = str.Substring(i * wordLen, wordLen);
                    hCount += 20;
                }

                // Each row sits 25 points below the previous one, starting at y 762, and its
                // underline is drawn 2 points lower.
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, strCenter, pdfGenerate.GetPageSize().Width / 2, 762 - i * 25, 0f);

                //加下划线
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, strLine, pdfGenerate.GetPageSize().Width / 2, 760 - i * 25, 0f);

            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            // The large title starts at y 580 and moves down by hCount, 20 points for each extra
            // name row.
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, "招    标    文    件", pdfGenerate.GetPageSize().Width / 2 + 18, 580 - hCount, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "招标项目编号：", 50, pdfGenerate.GetPageSize().Height - 450 - hCount, 0);

            str = strJSDW;
            // The number is drawn on the label's baseline at x 140; a number longer than 26
            // characters adds rows above that baseline.
            writeMultirow(cb, str, 26, 140, pdfGenerate.GetPageSize().Height - 450 - hCount, 15);

            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "文件获取日期：" + strDate, 50, pdfGenerate.GetPageSize().Height - 570 - hCount, 0);

            cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 10);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, "江苏省公共资源交易无纸化系统", pdfGenerate.GetPageSize().Width / 2 + 18, pdfGenerate.GetPageSize().Height - 470 - hCount, 0);

            cb.EndText();
            // Starting a new page keeps later content off the cover.
            PDFGenerate.Instance.NewPage();
        }

        /// <summary>
        /// Cuts strTemp into chunks of num characters and draws them left-aligned at x. The final
        /// chunk sits at y + 2 and each earlier one is lineheight higher. For example, 30
        /// characters with num 26 and lineheight 15 give "26 chars" at y + 17 and "4 chars" at y +
        /// 2. An empty string draws nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void writeMultirow(iTextSharp.text.pdf.PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            int len = 0;
            string tempstrline;
            len = (strTemp.Length % num) != 0 ? (strTemp.Length / num + 1) : strTemp.Length / num;
            for (int i = 0; i < len; i++)
            {
                tempstrline = "";
                if (i == (len - 1))
                {
                    tempstrline = strTemp.Substring(i * num, (strTemp.Length % num) != 0 ? (strTemp.Length % num) : num);
                }
                else
                {
                    tempstrline = strTemp.Substring(i * num, num);
                }
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, tempstrline, x, y + 2 + lineheight * (len - i - 1), 0);
            }
        }
    }
}
