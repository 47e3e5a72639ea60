/*
 * Draws the cover page straight onto the writer's DirectContent at fixed coordinates instead of
 * through the document flow. WriteCover reads the 报审封面 node and writes the title, the 项目名称, 标段名称
 * and 工程名称 fields, the seal label and the date, all between one BeginText and EndText pair. Long
 * strings are cut into lines of a fixed length. The title grows downward, and each of its lines
 * shifts every later item down by 20 points. writeMultirow cuts the other fields and stacks their
 * lines upward from a base y.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports.Pages
{
    /// <summary>
    /// 封面
    /// </summary>
    public class Cover_JX
    {
        /// <summary>
        /// 写入封面
        /// </summary>
        /// <param name="pdfGenerate">pdf工具类</param>
        /// <param name="globalCache">全局变量类</param>
        public static void WriteCover(Alvorio.ZTB.Core.PDFGenerate pdfGenerate,
            PdfWriterDialog.GlobalCache globalCache)
        {
            string strTemp = string.Empty;

            iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter("封面");
            pdfGenerate.AddInChapter(chapter, true);

            //封面信息
            XmlNode nodeFM = globalCache.ReadNode("/清标报告/清标记录信息/清标报告记录/报审封面");
            XmlElement ele = (XmlElement)nodeFM;

            #region 输出封面信息

            iTextSharp.text.pdf.PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            // Text operators such as SetFontAndSize and ShowTextAligned are only valid between
            // BeginText and EndText, so all drawing up to EndText stays inside this block.
            cb.BeginText();

            //投标人名称
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            strTemp = ele.GetAttribute("投标人名称") + "施工图预算书";
            int num = 35;
            // Number of 35-character lines, rounded up: a 70-character title gives 2 and a
            // 71-character title gives 3. The appended 施工图预算书 keeps the length above zero, so at
            // least one line is drawn.
            int flag = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            int j = 0;
            for (j = 0; j < flag; j++)
            {
                String strTemp1 = "";
                if (j == flag - 1)
                {
                    // The last line takes the remainder, or a full 35 characters when the length
                    // divides evenly.
                    strTemp1 = strTemp.Substring(j * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    strTemp1 = strTemp.Substring(j * num, num);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strTemp1, pdfGenerate.GetPageSize().Width / 2 + 14, 762 - j * 20, 0);
            }

            //项目名称
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            strTemp = "【" + ele.GetAttribute("项目名称") + "】";
            // After the loop, j equals the title's line count. With a two-line title, every y
            // position below is 40 points lower.
            writeMultirow(cb, strTemp, 29, pdfGenerate.GetPageSize().Width / 2 + 18, 610 - j * 20, "");
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "清标时间:", pdfGenerate.GetPageSize().Width / 2 - 50, 595 - j * 20, 0);

            //标段名称
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "【标段名称】", 70, 430 - j * 20, 0);
            strTemp = ele.GetAttribute("标段名称");
            writeMultirow(cb, strTemp, 29, 125, 430 - j * 20, "左对齐");

            //子项目名称
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "【工程名称】", 70, 260 - j * 20, 0);
            strTemp = ele.GetAttribute("工程名称");
            writeMultirow(cb, strTemp, 29, 125, 260 - j * 20, "左对齐");

            //单位名称
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人（盖章）：", pdfGenerate.GetPageSize().Width / 2 + 18, 230 - j * 20, 0);

            //落款日期
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, ele.GetAttribute("落款日期"), pdfGenerate.GetPageSize().Width / 2 + 22, 200 - j * 20, 0);

            cb.EndText();
            #endregion
        }

        public static void writeMultirow(iTextSharp.text.pdf.PdfContentByte cb, string strTemp, int num, float x, float y, string position)
        {
            // Same rounded-up division as in WriteCover. An empty string gives 0, so nothing is
            // drawn.
            int flag = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i = 0; i < flag; i++)
            {
                String strTemp1 = "";
                if (i == flag - 1)
                {
                    strTemp1 = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    strTemp1 = strTemp.Substring(i * num, num);
                }
                // Line i is placed at y + 2 + 18 × (flag − i − 1), so the last line sits at y + 2
                // and earlier lines climb above it. For example, 40 characters with num 29 put 29
                // characters at y + 20 and 11 at y + 2. Only 左对齐 gives left alignment; any other
                // position value centers the text.
                cb.ShowTextAligned(position == "左对齐" ? PdfContentByte.ALIGN_LEFT : PdfContentByte.ALIGN_CENTER
                    , strTemp1, x, y + 2 + 18 * (flag - i - 1), 0);
            }
        }
    }

}
