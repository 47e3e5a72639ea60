/*
 * Draws the report cover directly onto the PDF page at absolute coordinates, after adding a
 * chapter titled "目录". WriteCover reads /root/xmmc through globalCache.ReadNode and copies the
 * evaluating unit and project name into globalCache.strTBDW and strXMMC. It then places the title,
 * tender number, representative names and evaluation date. writeMultirow splits long values into
 * fixed-width lines. All text calls sit between BeginText and EndText on the writer's
 * DirectContent.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using DateTime = System.DateTime;
using iTextSharp.text;
using System.Runtime.CompilerServices;
using iTextSharp.text.pdf;

namespace Reports.Gclqd
{
    public class tCover_JX
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            String str = String.Empty;
            Chapter theChapter = pdfGenerate.CreateChapter("目录");
            pdfGenerate.AddInChapter(theChapter, true);

            XmlNode Cover = globalCache.ReadNode("/root/xmmc");
            //用ReadNode返回的是XmlNode，需要转换成XmlElement，才能使用其Attributes[]
            XmlElement cover= (XmlElement)Cover;
            globalCache.strTBDW = cover.GetAttribute("商务评估单位");
            globalCache.strXMMC = cover.GetAttribute("项目名称");
            PdfContentByte pcb = pdfGenerate.Pdfwriter.DirectContent;

            pcb.BeginText();
            pcb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);

            str = cover.GetAttribute("项目名称")+"商务评估报告";
            int num = 35;
            // Line count is the length divided by 35, rounded up. The title always has at least
            // six characters because of the appended suffix, so there is at least one line. For 80
            // characters this gives 3 lines, covering 0–34, 35–69 and 70–79, at y 762, 742 and
            // 722.
            int num1 = str.Length % num == 0 ? str.Length / num : str.Length / num + 1;

            int k = 0;
            // k is declared outside the loop and ends equal to the line count. Every later y
            // subtracts k*20, so the rest of the cover moves down 20 points per title line.
            for (k = 0; k < num1; k++)
            {
                string s1 = "";
                if (k == num1 - 1)
                {
                    s1 = str.Substring(k * num, (str.Length % num) != 0 ? str.Length % num : num);
                }
                else
                {
                    s1 = str.Substring(k * num, num);
                }
                pcb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, s1, pdfGenerate.GetPageSize().Width / 2 + 14, 762 - k * 20, 0);
            }

            pcb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            str = "招标项目编号：" + cover.GetAttribute("招标编号") + "";
            writeMultirow(pcb, str, 29, pdfGenerate.GetPageSize().Width / 2 + 18, 610 - k * 20, "");



            pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "评 估 单 位：", pdfGenerate.GetPageSize().Width / 2 - 50, 595 - k * 20, 0);


            pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法 定 代 表 人：", 70, 430 - k * 20, 0);
            str = cover.GetAttribute("法定代表人");
            writeMultirow(pcb, str, 29, 125, 430 - k * 20, "居中");


            pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "委 托 代 理 人：", 70, 260 - k * 20, 0);
            str = cover.GetAttribute("委托代理人");
            writeMultirow(pcb, str, 29, 125, 260 - k * 20, "居中");



            pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "评估日期：", pdfGenerate.GetPageSize().Width / 2 + 18, 230 - k * 20, 0);
            pcb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, cover.GetAttribute("评估时间"),
                pdfGenerate.GetPageSize().Width / 2 + 22, 200 - k * 20, 0);
            pcb.EndText();

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, string position)
        {
            // Line count is the length divided by num, rounded up. An empty string gives 0 and
            // draws nothing; a num of zero throws DivideByZeroException.
            int num1 = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i = 0; i < num1; i++)
            {
                string s1 = "";
                if (i == num1 - 1)
                {
                    s1 = strTemp.Substring(i * num, (strTemp.Length % num) != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    s1 = strTemp.Substring(i * num, num);
                }
                // Lines stack upward from y: the last chunk sits at y+2, and each earlier one sits
                // 18 points higher. For 40 characters and num 29, the 29-character chunk goes at
                // y+20 and the 11-character one at y+2. "居中" selects left alignment at x; any
                // other value centers on x.
                cb.ShowTextAligned(position == "居中" ? PdfContentByte.ALIGN_LEFT : PdfContentByte.ALIGN_CENTER, s1, x, y + 2 + 18 * (num1 - i - 1), 0);
            }
        }
    }
}
