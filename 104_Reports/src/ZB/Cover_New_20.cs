/*
 * Draws the cover page by writing text straight onto the page's direct content at fixed
 * coordinates rather than through flowing paragraphs. The project name from the 分包语 node is
 * wrapped into centered 35-character lines, each with an underline, and the number of those lines
 * decides how far down the title goes. Fields from the 评标基本信息 node are then drawn beside their
 * labels through writeMultirow, and the signature block is placed again relative to the title
 * height.
 */
using System;
using System.Data.SqlClient;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ZB
{
    public class Cover_New_20
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            string str = string.Empty;
            XmlNode xn;
            XmlElement xe;
            //第1章  封面 
            Chapter chap = pdfGenerate.CreateChapter("1、封面");
            pdfGenerate.AddInChapter(chap, true);

            xn = globalCache.ReadNode("分包语");
            xe = (System.Xml.XmlElement)xn;

            //输出工程建设项目名称和标段
            var content = pdfGenerate.Pdfwriter.DirectContent;
            content.BeginText();
            float ty = 760;
            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            string text = xe.GetAttribute("项目名称");
            int lenth = 35;

            // Line count is the ceiling of length / 35; an 80-character name gives 80 % 35 = 10,
            // so num = 3 with lines of 35, 35 and 10 characters, and an empty name gives 0 lines.
            int num = (text.Length % lenth == 0) ? text.Length / lenth : text.Length / lenth + 1;
            // A 70-underscore underline is drawn under every name line.
            string strprex = "".PadLeft(lenth * 2, '_');
            int ai;
            string strchild = "";
            for(ai = 0; ai < num;ai++)
            {
                strchild = "";
                if (ai == num - 1)
                {
                    // The last line takes the remainder, or a full 35 when the length divides
                    // evenly, and only this final underline is wrapped in full-width parentheses.
                    strchild = text.Substring(ai * lenth, (text.Length % lenth != 0) ? text.Length % lenth : lenth);
                    strprex = "（" + strprex + "）";
                }
                else
                {
                    strchild = text.Substring(ai * lenth, lenth);
                }
                // Text sits 2 points above its underline and lines step down by 25, so three lines
                // land at 762/760, 737/735 and 712/710.
                content.ShowTextAligned( PdfContentByte.ALIGN_CENTER, strchild, pdfGenerate.GetPageSize().Width / 2, ty + 2 - ai * 25, 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strprex, pdfGenerate.GetPageSize().Width / 2, ty - ai * 25, 0);
            }
            // The title drops 25 points per extra name line plus a gap of 100 for one or two lines
            // or 50 for three or more: one line puts it at 660, two at 635, three at 660 again,
            // and an empty name also at 660.
            int moveAlign = 0;
            if (num > 1)
                moveAlign = (num - 1) * 25;
            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            int align = 0;
            if (num <= 2)
                align = 100;
            else
                align = 50;
            ty = ty - moveAlign - align;
            content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "评标报告", pdfGenerate.GetPageSize().Width / 2 + 18, ty, 0);
            xn = globalCache.ReadNode("评标基本信息");
            xe = (System.Xml.XmlElement)xn;

            //输出招标人、招标代理机构信息
            ty = ty - 150;
            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            int lineheight = 14;
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标人：", pdfGenerate.GetPageSize().Left + 20, ty, 0);
            text = xe.GetAttribute("招标人名称");
            lenth = 15;
            // Values over 150 characters switch to 10-point text, 20 characters per line and
            // 10-point spacing so they take fewer, tighter lines.
            if (text.Length > 150)
            {
                content.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                lenth = 20;
                lineheight = 10;
            }
            writeMultirow(content, text, lenth, pdfGenerate.GetPageSize().Left + 87, ty, lineheight);
            // The size goes back to 14 because the long-value branch may have set it to 10.
            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            // Labels sit at ty + 20 and ty, while the value's last line is drawn at ty + 2 and
            // earlier lines stack above it.
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "地    址：", pdfGenerate.GetPageSize().Left + 290, ty + 20, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "邮    编：", pdfGenerate.GetPageSize().Left + 290, ty, 0);
            text = xe.GetAttribute("招标人所在地");
            lenth = 15;
            if (text.Length > 150)
            {
                content.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                lenth = 20;
                lineheight = 10;
            }
            writeMultirow(content, text, lenth, pdfGenerate.GetPageSize().Left + 375, ty, lineheight);
            ty = ty - 152;
            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标代理机构：", pdfGenerate.GetPageSize().Left + 20, ty + 20, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "地    址：", pdfGenerate.GetPageSize().Left + 20, ty, 0);
            text = xe.GetAttribute("招标代理机构名称");
            lenth = 15;
            if (text.Length > 150)
            {
                content.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                lenth = 20;
                lineheight = 10;
            }
            writeMultirow(content, text, lenth, pdfGenerate.GetPageSize().Left + 87, ty, lineheight);

            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "地    址：", pdfGenerate.GetPageSize().Left + 290, ty + 20, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "邮    编：", pdfGenerate.GetPageSize().Left + 290, ty, 0);
            text = xe.GetAttribute("代理机构所在地");
            lenth = 15;
            if (text.Length > 150)
            {
                content.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                lenth = 20;
                lineheight = 10;
            }
            writeMultirow(content, text, lenth, pdfGenerate.GetPageSize().Left + 375, ty, lineheight);

            //输出评标日期 //
            ty = ty - 152;
            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "监督部门：", pdfGenerate.GetPageSize().Left + 20, ty, 0);
            text = xe.GetAttribute("监督部门名称");
            lenth = 15;
            if (text.Length > 150)
            {
                content.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                lenth = 20;
                lineheight = 10;
            }
            writeMultirow(content, text, lenth, pdfGenerate.GetPageSize().Left + 87, ty, lineheight);
            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "评标日期：", pdfGenerate.GetPageSize().Left + 305, ty, 0);
            text = xe.GetAttribute("评标日期");
            lenth = 15;
            if (text.Length > 150)
            {
                content.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                lenth = 20;
                lineheight = 10;
            }
            writeMultirow(content, text, lenth, pdfGenerate.GetPageSize().Left + 375, ty, lineheight);

            ty -= 70;
            //格式化一下日期
            string date = xe.GetAttribute("评标结果确定日期"); ;
            // An empty value prints a blank date template, a value Convert.ToDateTime accepts is
            // rewritten in year-month-day form with Chinese units, and one it rejects is printed
            // as stored.
            if (date.Length == 0)
            {
                date = "__ 年 _ 月 _日 ";
            }
            else
            {
                try
                {
                    date = Convert.ToDateTime(date).ToString("yyyy年MM月dd日");
                }
                catch
                {
                    date = xe.GetAttribute("评标结果确定日期");
                }

            }

            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "定标日期：" + date, pdfGenerate.GetPageSize().Width / 2, ty, 0);

            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
            // Signature rows are measured from the title height, not from the field rows: 160
            // points below the title, then 152 apart, so a title at 660 gives 500, 348 and 196.
            ty = 760 - moveAlign - align - 160;

            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "专家：", pdfGenerate.GetPageSize().Left + 160, ty, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "签字：", pdfGenerate.GetPageSize().Left + 440, ty, 0);

            ty -= 152;
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", pdfGenerate.GetPageSize().Left + 130, ty, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "签字：", pdfGenerate.GetPageSize().Left + 450, ty, 0);

            ty -= 152;
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "业主代表：", pdfGenerate.GetPageSize().Left + 130, ty, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "签字：", pdfGenerate.GetPageSize().Left + 425, ty, 0);

            // Closes the text block opened by BeginText.
            content.EndText();
        }

        /// <summary>
        /// Splits strTemp into lines of num characters and draws them left-aligned at x, with the
        /// last line at y + 2 and each earlier line lineheight points higher; 40 characters with
        /// num 15 and lineheight 14 give lines of 15, 15 and 10 at y + 30, y + 16 and y + 2. num
        /// must be above zero, and an empty string draws nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            int lineNum = (strTemp.Length % num == 0) ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i = 0; i < lineNum; i++)
            {

                string strchild = "";
                if (i == lineNum - 1)
                {
                    strchild = strTemp.Substring(i * num, (strTemp.Length % num != 0) ? strTemp.Length % num : num);
                }
                else
                {
                    strchild = strTemp.Substring(i * num, num);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
                                   strchild,
                                   x,
                                   y + 2 + lineheight * (lineNum - i - 1), 0);

            }

        }
    }
}
