/*
 * Draws a cover page at absolute positions on the writer's direct content, after adding an empty
 * chapter. WriteCover reads XMXX, keeps its XMMC in globalCache.strXMMC for later use, and prints
 * that name in centred, underlined lines of up to 35 characters. The title is then placed lower
 * the more lines the name took. Two names from BASEINFO are printed through writeMultirow, and a
 * completion date ends the page. All text calls sit inside a single BeginText/EndText pair.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace ZB
{
    public class Cover1_12
    {
        public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Chapter chapter;
            XmlNode xn;
            XmlElement xnNode;
            chapter = pdfGenerate.CreateChapter("");
            pdfGenerate.AddInChapter(chapter, true);

            xn = globalCache.ReadNode("//XMXX");
            xnNode = (XmlElement)xn;
            globalCache.strXMMC = xnNode.GetAttribute("XMMC");

            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            float topPosY = 760;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            string projectName = xnNode.GetAttribute("XMMC");
            int perRow = 35;
            // Ceiling division: an 80-character name gives 2 full lines plus 1 for the remainder,
            // so three lines of 35, 35 and 10 characters. An empty name gives zero lines and draws
            // nothing.
            int rowNum = projectName.Length % perRow == 0 ? projectName.Length / perRow : projectName.Length / perRow + 1;
            string linePath = "".PadLeft(perRow * 2, '_');
            for (int i = 0; i < rowNum; i++)
            {
                string child = "";
                if (i == rowNum - 1)
                {
                    child = projectName.Substring(i * perRow, (projectName.Length % perRow) != 0 ? projectName.Length % perRow : perRow);
                    // Only the last line's underline is wrapped in parentheses. Each text line
                    // sits 2 points above its underline, and each following line is 25 points
                    // lower.
                    linePath = "(" + linePath + ")";
                }
                else
                {
                    child = projectName.Substring(i * perRow, perRow);
                }
                cb.ShowTextAligned(Element.ALIGN_CENTER, child, pdfGenerate.GetPageSize().Width / 2, (topPosY + 2 - i * 25), 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, linePath, pdfGenerate.GetPageSize().Width / 2, topPosY - i * 25, 0);
            }
            int subPos = 0;
            if (rowNum > 1)
                subPos = (rowNum - 1) * 25;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            int subPos2 = 0;
            // One line puts the title at 760 - 0 - 100 = 660, two lines at 760 - 25 - 100 = 635,
            // and three lines at 760 - 50 - 50 = 660.
            if (rowNum <= 2)
                subPos2 = 100;
            else
                subPos2 = 50;
            topPosY = topPosY - subPos - subPos2;
            cb.ShowTextAligned(Element.ALIGN_CENTER, "初    步    设   计    文   件", pdfGenerate.GetPageSize().Width / 2 + 18, topPosY, 0);

            xn = globalCache.ReadNode("//BASEINFO");
            xnNode = (XmlElement)xn;

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            topPosY = topPosY - 180;
            cb.ShowTextAligned(Element.ALIGN_LEFT, "建设单位：", 35, topPosY, 0);
            projectName = xnNode.GetAttribute("DWMC");
            writeMultirow(cb, projectName, 29, 125, topPosY);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "（公章）", 280, topPosY - 20, 0);

            topPosY = topPosY - 180;
            cb.ShowTextAligned(Element.ALIGN_LEFT, "设计单位：", 35, topPosY, 0);
            projectName = xnNode.GetAttribute("SJDW");
            writeMultirow(cb, projectName, 29, 125, topPosY);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "（公章）", 250, topPosY - 20, 0);

            topPosY = topPosY - 90;
            //日期处理
            string dateTemp = xnNode.GetAttribute("CREATEDATE");
            // An empty CREATEDATE prints the current year with blank month and day. Text that
            // Convert.ToDateTime can parse is reformatted, and anything else falls into the catch
            // and is printed as stored.
            if (dateTemp.Length == 0)
            {
                dateTemp = DateTime.Now.Year + "年   月   日";
            }
            else
            {
                try
                {
                    dateTemp = Convert.ToDateTime(dateTemp).ToString("yyyy年MM月dd日");
                }
                catch
                {
                    dateTemp = xnNode.GetAttribute("CREATEDATE");
                }
            }
            cb.ShowTextAligned(Element.ALIGN_CENTER, "完 成 日 期:" + dateTemp, pdfGenerate.GetPageSize().Width / 2, topPosY, 0);
            cb.EndText();
        }
        /// <summary>
        /// 参数传入需要写入的字符串、一行显示的字数、绝对位置的x和y值
        /// </summary>
        /// <param name="cb"></param>
        /// <param name="strTemp"></param>
        /// <param name="num"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y)
        {
            // Rows are stacked upward from y. With 60 characters and num 29 there are three rows
            // of 29, 29 and 2 characters, drawn at y+38, y+20 and y+2. The final piece sits on the
            // label's line, with earlier pieces above it.
            int rowNum = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;

            for (int i = 0; i < rowNum; i++)
            {
                string child = "";
                if (i == rowNum - 1)
                {
                    child = strTemp.Substring(i * num, (strTemp.Length % num) != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    child = strTemp.Substring(i * num, num);
                }
                cb.ShowTextAligned(Element.ALIGN_LEFT, child, x, y + 2 + 18 * (rowNum - i - 1), 0);
            }

        }
    }
}
