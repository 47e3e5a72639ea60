/*
 * Draws the cover page straight onto the writer's direct content at fixed coordinates instead of
 * flowing it through sections. Before drawing, the current chapter from globalCache is passed to
 * AddInChapter and then replaced with a fresh Chapter 1. The project name from dwgcxx is wrapped
 * into 35-character lines, each with an underscore rule beneath, running from the top of the page
 * downward. The heading, bidder and date rows are placed below at offsets that depend on how many
 * lines the name took. Bidder and date values go through writeMultirow, which splits text into
 * fixed-length chunks stacked upward from a baseline.
 */
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace Reporting.Pdf
{
    public class YZ_Cover
    {
        /// <summary>
        /// 封面
        /// </summary>
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlElement dwgcxx)
        {

            string outputPath = string.Empty; ;

            // The section is built in the existing chapter, and only afterwards is
            // globalCache.chap swapped, so later sections go into the new Chapter 1.
            iTextSharp.text.Section section = pdfGenerate.CreateSection("封面", 1, globalCache.chap);
            pdfGenerate.AddInChapter(globalCache.chap, true);

            globalCache.chap = new iTextSharp.text.Chapter(1);

            //获取工程标段
            XmlNode titleNode = globalCache.ReadNode("封面/工程标段");
            XmlElement titleElmt = (XmlElement)titleNode;
            //获取时间
            XmlNode setTimeNode = globalCache.ReadNode("封面/时间设置");

            string strSPTime = string.Empty;
            string strSPSTime = string.Empty;
            string strHBTime = string.Empty;
            string strFBTime = string.Empty;
            // Without a 时间设置 node all four dates stay empty, and writeMultirow draws nothing for
            // an empty string.
            if (setTimeNode != null)
            {
                XmlElement shijianElmt = (XmlElement)setTimeNode;
                strSPTime = shijianElmt.GetAttribute("审批时间");
                strSPSTime = shijianElmt.GetAttribute("审批时间（盖章）");
                strHBTime = shijianElmt.GetAttribute("核备日期（个别）");
                strFBTime = shijianElmt.GetAttribute("发标日期"); ;
            }



            // Direct content uses absolute PDF coordinates in points from the bottom-left corner,
            // and every ShowTextAligned call below must stay between this BeginText and the
            // closing EndText.
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();

            // 760 is the baseline of the first title line, and every later y is worked out
            // downward from it.
            float startY = 760f;
            string strTemp = "";

            //标题----工程项目 单位工程
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            strTemp = dwgcxx.GetAttribute("dwgcmc");
            int oneLineCount = 35;
            // This is ceiling division: a 70-character name gives 2 lines and a 71-character name
            // gives 3.
            int lineCount = strTemp.Length % oneLineCount == 0 ? strTemp.Length / oneLineCount : strTemp.Length / oneLineCount + 1;
            // 70 underscores form the rule drawn under each title line.
            string biaoqianLine = "".PadLeft(oneLineCount * 2, '_');

            for (int i = 0; i < lineCount; i++)
            {
                string temp = "";
                if (i == lineCount - 1)
                {

                    // For 80 characters the last line is Substring(70, 10), and for exactly 70 the
                    // remainder is 0, so a full 35 is taken instead. Because biaoqianLine is
                    // reassigned only here, only the last line's rule gets the 【】 brackets.
                    temp = strTemp.Substring(i * oneLineCount, strTemp.Length % oneLineCount != 0 ? strTemp.Length % oneLineCount : oneLineCount);
                    biaoqianLine = "【" + biaoqianLine + "】";
                }
                else
                {
                    temp = strTemp.Substring(i * oneLineCount, oneLineCount);
                }
                // Each title line sits 2pt above its rule, and each following line steps 20pt
                // lower.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, temp, pdfGenerate.GetPageSize().Width / 2, startY + 2 - (i * 20), 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, biaoqianLine, pdfGenerate.GetPageSize().Width / 2, startY - (i * 20), 0);
            }

            //计算标题平移的偏移量
            int start = 0;
            if (lineCount > 1) start = (lineCount - 1) * 20;


            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26f);

            //计算标题平移的偏移量
            int end;
            if (lineCount <= 2) end = 100; else end = 50;

            // Trace: 1 line gives 760 - 0 - 100 = 660, 2 lines give 760 - 20 - 100 = 640, 3 lines
            // give 760 - 40 - 50 = 670, and an empty name with 0 lines gives 660.
            startY = startY - start - end;
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "投 标 文 件", pdfGenerate.GetPageSize().Width / 2 + 18, startY, 0);


            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16f);
            startY -= 73;//标题和下面的距离

            //投标方
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投  标  人：", 65, startY + 2, 0);
            strTemp = dwgcxx.GetAttribute("tbf");
            // A bidder name over 100 characters switches to size 10 with 37 characters per line
            // and 10pt spacing, while a shorter one keeps size 16 with 26 per line and 14pt
            // spacing. Because writeMultirow stacks upward, a multi-line value rises above the
            // label's baseline instead of running into the row below.
            if (strTemp.Length > 100)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strTemp, 37, 150, startY, 10);//37个
            }
            else
            {
                writeMultirow(cb, strTemp, 26, 150, startY, 14);//26个
            }

            startY -= 92;
            // The font is reset to 15 for each row, since the bidder branch may have left it at
            // 10.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            //日期----左对齐
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "批准日期:", 30, startY, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", 450, startY, 0);
            strTemp = strSPTime;
            if (strTemp.Length > 100)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strTemp, 30, 150, startY, 10);
            }
            else
            {
                writeMultirow(cb, strTemp, 20, 150, startY, 14);
            }
            startY -= 92;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            // This label is raised 20pt so that the 年 月 日 placeholder fits on the row's baseline
            // below it.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "批准日期（盖章）:", 30, startY + 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "年   月   日", 30, startY, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", 450, startY, 0);
            strTemp = strSPSTime;
            if (strTemp.Length > 100)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strTemp, 30, 150, startY, 10);
            }
            else
            {
                writeMultirow(cb, strTemp, 20, 150, startY, 14);
            }
            startY -= 92;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "核备日期（个别）:", 10, startY + 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "年   月   日", 30, startY, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", 450, startY, 0);
            strTemp = strHBTime;
            if (strTemp.Length > 100)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strTemp, 30, 150, startY, 10);
            }
            else
            {
                writeMultirow(cb, strTemp, 20, 150, startY, 14);
            }
            startY -= 92;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "发标日期:", 30, startY, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", 445, startY, 0);
            startY -= 92;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "截至时间:", 30, startY, 0);
            // Unlike the other dates, this value has no size-10 branch for text over 100
            // characters.
            strTemp = strFBTime;
            // The value read from "发标日期" is drawn beside the "发标日期" label, 92pt above "截至时间".
            writeMultirow(cb, strTemp, 30, 150, startY + 92, 14);

            // This closes the text block opened before the title.
            cb.EndText();
        }

        /// <summary>
        /// 自动换行
        /// </summary>
        /// <param name="cb"></param>
        /// <param name="strTemp">内容</param>
        /// <param name="num">每行数量</param>
        /// <param name="x">x轴坐标</param>
        /// <param name="y">y轴起始坐标</param>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int linehight)
        {
            // lineCount is the ceiling of Length / num, so an empty string gives 0 and nothing is
            // drawn.
            int lineCount = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            //i控制行
            for (int i = 0; i < lineCount; i++)
            {
                string temp = "";
                if (i == lineCount - 1) { temp = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num); }
                else { temp = strTemp.Substring(i * num, num); }
                // Lines stack upward from the baseline. For example, 60 characters at num 26 with
                // height 14 split into chunks of 26, 26 and 8, drawn at y+30, y+16 and y+2, so the
                // last chunk sits on the baseline.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, x, y + 2 + linehight * (lineCount - i - 1), 0);
            }

        }
    }
}
