/*
 * Draws a tender cover page straight onto the PDF writer's direct content. WriteCover opens a
 * chapter, reads the project name and a date from the project XML through globalCache, and places
 * each text item at fixed coordinates inside one BeginText/EndText block before it moves to a new
 * page. The name is wrapped into centered 35-character rows, and each non-final row adds 20 to an
 * offset that pushes all later items down. writeMultirow wraps other values into fixed-width rows
 * that stack upward from a baseline.
 */
using System;
using Alvorio.ZTB.Core;
using PdfWriterDialog;


/** 1.20版(适用苏交易大平台)招标文件*/
namespace PdfReports
{
    /// <summary>
    /// 封面
    /// </summary>
    public class tCover1_20DE
    {
        /// <summary>
        /// Besides drawing, this overwrites globalCache.strXMMC with the project name read below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCover(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            System.Xml.XmlNode node;
            System.Xml.XmlElement element;
            string strJSDW = string.Empty;

            iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter("封面");
            pdfGenerate.AddInChapter(chapter, true);

            node = globalCache.ReadNode("/@Project/Control_A_XMXX/input_A_XMMC");
            // The cast assumes the node is an XML element; a node of any other type throws
            // InvalidCastException.
            element = (System.Xml.XmlElement)node;
            globalCache.strXMMC = element.GetAttribute("Value");

            //取期订立的天数据
            node = globalCache.ReadNode("/@Project/tab_Project_Property/Rows/Row@ID='25'/Cell@index='0'");
            element = (System.Xml.XmlElement)node;
            string strDate = element.GetAttribute("Value");
            // A non-empty value that parses as a date is rewritten in the yyyy年MM月dd日 form, one
            // that fails to parse is kept as read, and an empty one becomes a bracketed
            // placeholder.
            if(strDate != "")
            {
                try
                {
                    strDate = Convert.ToDateTime(strDate).ToString("yyyy年MM月dd日");
                }
                catch
                {
                    strDate = element.GetAttribute("Value");
                }
            }
            else
            {
                strDate = "【由供应商自行确知】";
            }

            iTextSharp.text.pdf.PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            // Each ShowTextAligned call below has to stay between this BeginText and the EndText
            // near the end, and each call uses the font and size set most recently.
            cb.BeginText();

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);

            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, "招    标    文    件", pdfGenerate.GetPageSize().Width / 2 + 18, 800, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);


            //分长度写项目名称-下划线
            string str = globalCache.strXMMC;
            int wordLen = 35;   //每行35个字符
            int hCount = 0; //一行的高度
            // Row count is the length divided by 35, rounded up. An 80-character name gives 3 rows
            // (35, 35 and 10 characters), a name of exactly 70 gives 2 full rows, and an empty
            // name gives 0 rows and draws nothing.
            int loop = str.Length % wordLen == 0 ? str.Length / wordLen : str.Length / wordLen + 1;
            string strLine = "".PadLeft(wordLen*2,'_');
            for (int i = 0; i < loop; i++)
            {
                string strCenter = "";
                // Only the final row takes the remainder and gets extra characters around its
                // underline; every earlier row adds 20 to hCount, which shifts the large title,
                // the labels and the footer down.
                if (i == loop - 1)
                {
                    strCenter = str.Substring(i * wordLen, (str.Length % wordLen) != 0 ? (str.Length % wordLen) : wordLen);
                    strLine = "​​​​​​​​​​​​​​​  "+ strLine + "​​​​​​​​​​​​​​​";
                }
                else
                {
                    strCenter = str.Substring(i * wordLen, wordLen);
                    hCount += 20;
                }

                // Rows step down 25 points from y 762, and the underline is drawn 2 points below
                // each row at the same center.
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, strCenter, pdfGenerate.GetPageSize().Width / 2, 762 - i * 25, 0f);

                //加下划线
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, strLine, pdfGenerate.GetPageSize().Width / 2, 760 - i * 25, 0f);
            }


            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, "招    标    文    件", pdfGenerate.GetPageSize().Width / 2 + 18, 580 - hCount, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "招标项目编号：", 50, pdfGenerate.GetPageSize().Height - 450 - hCount, 0);



            str = strJSDW;
            writeMultirow(cb, str, 26, 140, pdfGenerate.GetPageSize().Height - 450 - hCount, 15);

            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "文件获取日期：" + strDate, 50, pdfGenerate.GetPageSize().Height - 570 - hCount, 0);


            cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 10);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, "江苏省公共资源交易无纸化系统", pdfGenerate.GetPageSize().Width / 2 + 18, pdfGenerate.GetPageSize().Height - 470 - hCount, 0);


            cb.EndText();
            // Moving to a new page keeps later content from being written over the cover.
            PDFGenerate.Instance.NewPage();
        }

        /// <summary>
        /// Splits strTemp into rows of num characters, drawn left-aligned at x. The last row sits
        /// at y + 2 and each earlier row is lineheight higher, so long text grows upward. For
        /// example, 60 characters with num 26 and lineheight 15 give rows of 26, 26 and 8 at y +
        /// 32, y + 17 and y + 2. An empty string draws nothing. The caller sets the font first.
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
