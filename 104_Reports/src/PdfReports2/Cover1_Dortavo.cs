/*
 * Draws a fixed-layout response-file cover onto the current PDF page with absolutely positioned
 * text. WriteCover adds a chapter, reads the title node and then a second cache node for the field
 * values, and writes everything through the direct content inside one BeginText/EndText block.
 * Each project-name row beyond the first adds 20 to len20, and every later y coordinate subtracts
 * that amount. Field values are laid out by writeMultirow, which stacks fixed-width chunks upward
 * from a baseline.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Newtonsoft.Json.Linq;
using PdfWriterDialog;

namespace PdfReports2
{
    //封面1_qzpfjs的PDF
    public class Cover1_Dortavo
    {
        /// <summary>
        /// Coordinates are PDF points from the bottom-left of the page. Font size stays in effect
        /// until changed, so each 10pt branch is followed by a reset to 15pt.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            string guid = string.Empty;
            System.Xml.XmlNode globalNode;
            System.Xml.XmlElement globalNodeEle;
            //封皮
            iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter("响应文件封面");
            pdfGenerate.AddInChapter(chapter, true);

            globalNode = globalCache.ReadNode("响应文件封面");

            // The cast needs the node to be an XmlElement. Missing attributes come back as empty
            // strings, which produce no rows.
            globalNodeEle = (System.Xml.XmlElement)globalNode;
            iTextSharp.text.pdf.PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText(); //设置可写状态
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16f);
            // The title is drawn at a fixed height and ignores len20.
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, "响应文件封面", pdfGenerate.GetPageSize().Width / 2 + 18, 800, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);

            string xmmc = globalNodeEle.GetAttribute("项目名称");
            // Characters per project-name row: 35 at 15pt, or 55 after switching to 10pt for names
            // longer than 140 characters.
            var num = 35;
            if (xmmc.Length > 140)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                num = 55;
            }
            // len20 accumulates 20 points for each project-name row except the last. Everything
            // drawn after the loop moves down by it.
            var len20 = 0;
            // This is a ceiling division. For 100 characters, 100 % 35 = 30, so 100 / 35 + 1 = 3
            // rows. For 35 characters there is 1 row, and for an empty name there are 0 rows and
            // no underline.
            int length = xmmc.Length % num == 0 ? xmmc.Length / num : xmmc.Length / num + 1;
            // The underline has num * 2 underscores and is drawn 2 points under each row. The last
            // row's copy gets full-width brackets.
            string str20 = "".PadLeft(num * 2, '_');
            for (int i = 0; i < length; i++)
            {
                var temp = "";
                if (i == length - 1)
                {
                    // The last row takes the remainder, or num characters when the length divides
                    // evenly. For 100 characters this is Substring(70, 30).
                    temp = xmmc.Substring(i * num, xmmc.Length % num != 0 ? xmmc.Length % num : num);
                    str20 = "（" + str20 + "）";
                }
                else
                {
                    temp = xmmc.Substring(i * num, num);
                    // With 3 rows, len20 ends at 40, equal to the 20-point steps from the first
                    // row at 762 to the last at 722.
                    len20 += 20;
                }
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, temp, pdfGenerate.GetPageSize().Width / 2, 762 - i * 20, 0);//第二个参数是获取的文字信息，后面三个是坐标
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, str20, pdfGenerate.GetPageSize().Width / 2, 760 - i * 20, 0);//第二个参数是获取的文字信息，后面三个是坐标
            }

            //开标时间
            globalNode = globalCache.ReadNode("封皮开标时间QZJS");
            // globalNodeEle now refers to the second node, which supplies all the field values
            // below. The time line is fixed text.
            globalNodeEle = (System.Xml.XmlElement)globalNode;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26f);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, "北京时间：开标时间已加密", pdfGenerate.GetPageSize().Width / 2 + 18, 706 - len20, 0);//第二个参数是获取的文字信息，后面三个是坐标

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "投标人名称", pdfGenerate.GetPageSize().Left + 25, 560 - len20, 0);
            xmmc = globalNodeEle.GetAttribute("投标人名称");
            // Values of up to 130 characters go 13 per line at 14.5-point spacing. Longer ones use
            // 10pt, 19 per line and 10-point spacing.
            if (xmmc.Length <= 130)
            {
                writeMultirow(cb, xmmc, 13, pdfGenerate.GetPageSize().Left + 203, 560 - len20, 14.5f);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                writeMultirow(cb, xmmc, 19, pdfGenerate.GetPageSize().Left + 203, 560 - len20, 10);
            }
            // This restores 15pt, which the long-value branch may have changed, before the next
            // label.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "包组编号", pdfGenerate.GetPageSize().Left + 300, 560 - len20, 0);
            xmmc = globalNodeEle.GetAttribute("包号");
            if (xmmc.Length <= 130)
            {
                writeMultirow(cb, xmmc, 13, pdfGenerate.GetPageSize().Left + 480, 560 - len20, 14.5f);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                writeMultirow(cb, xmmc, 19, pdfGenerate.GetPageSize().Left + 480, 560 - len20, 10);
            }
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "单投AB", pdfGenerate.GetPageSize().Left + 25, 423 - len20, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "分账号资质证明文件", pdfGenerate.GetPageSize().Left + 25, 403 - len20, 0);
            xmmc = globalNodeEle.GetAttribute("账号身份");
            if (xmmc.Length <= 130)
            {
                writeMultirow(cb, xmmc, 13, pdfGenerate.GetPageSize().Left + 203, 403 - len20, 14.5f);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                writeMultirow(cb, xmmc, 19, pdfGenerate.GetPageSize().Left + 203, 403 - len20, 10);
            }
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "单投AB", pdfGenerate.GetPageSize().Left + 300, 423 - len20, 0);//第二个参数是获取的文字信息，后面三个是坐标
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "分账号资质证明文件", pdfGenerate.GetPageSize().Left + 300, 403 - len20, 0);
            xmmc = globalNodeEle.GetAttribute("供应商");
            if (xmmc.Length <= 130)
            {
                // For long values this field is placed at 480 rather than 478.
                writeMultirow(cb, xmmc, 13, pdfGenerate.GetPageSize().Left + 478, 403 - len20, 14.5f);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                writeMultirow(cb, xmmc, 19, pdfGenerate.GetPageSize().Left + 480, 403 - len20, 10);
            }
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "投标文件所属账号", pdfGenerate.GetPageSize().Left + 25, 246 - len20, 0);
            xmmc = globalNodeEle.GetAttribute("账号");
            if (xmmc.Length <= 130)
            {
                writeMultirow(cb, xmmc, 13, pdfGenerate.GetPageSize().Left + 203, 246 - len20, 14.5f);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                writeMultirow(cb, xmmc, 19, pdfGenerate.GetPageSize().Left + 203, 246 - len20, 10);
            }
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "投标截止时间", pdfGenerate.GetPageSize().Left + 300, 246 - len20, 0);
            xmmc = globalNodeEle.GetAttribute("录入开始时间");
            if (xmmc.Length <= 130)
            {
                writeMultirow(cb, xmmc, 13, pdfGenerate.GetPageSize().Left + 480, 246 - len20, 14.5f);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                writeMultirow(cb, xmmc, 19, pdfGenerate.GetPageSize().Left + 480, 246 - len20, 10);
            }
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            // Here the generation time comes from this attribute. It is parsed with
            // Convert.ToDateTime under the current culture and printed as yyyy-MM-dd. If parsing
            // throws, the raw attribute is printed, and an empty value prints as 无.
            string taxnum = globalNodeEle.GetAttribute("响应时间");
            if (taxnum != "")
            {
                try
                {
                    taxnum = Convert.ToDateTime(taxnum).ToString("yyyy-MM-dd");
                }
                catch
                {
                    taxnum = globalNodeEle.GetAttribute("响应时间");
                }
            }
            else
            {
                taxnum = "无";
            }
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "投标文件生成时间:" + taxnum, pdfGenerate.GetPageSize().Left + 25, 120 - len20, 0);
            // The signing-time line uses this attribute with the same parse-or-keep-raw rule, so a
            // value that is not a date is printed unchanged.
            string taxnum2 = globalNodeEle.GetAttribute("投标人统一社会信用代码");
            if (taxnum2 != "")
            {
                try
                {
                    taxnum2 = Convert.ToDateTime(taxnum2).ToString("yyyy-MM-dd");
                }
                catch
                {
                    taxnum2 = globalNodeEle.GetAttribute("投标人统一社会信用代码");
                }
            }
            else
            {
                taxnum2 = "无";
            }
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "投标文件签字时间:" + taxnum2, pdfGenerate.GetPageSize().Left + 300, 120 - len20, 0);
            // These status labels are fixed 10pt text that does not depend on the node. They move
            // only with len20.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "盖章无效", pdfGenerate.GetPageSize().Left + 172, 549 - len20, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "法人无效", pdfGenerate.GetPageSize().Left + 440, 549 - len20, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "MD5无效", pdfGenerate.GetPageSize().Left + 172, 392 - len20, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "MD5无效", pdfGenerate.GetPageSize().Left + 440, 392 - len20, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "保证金账号未填写", pdfGenerate.GetPageSize().Left + 138, 235 - len20, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "CA未填写", pdfGenerate.GetPageSize().Left + 410, 235 - len20, 0);
            // This closes the text block opened by BeginText, and must come after all text
            // drawing.
            cb.EndText();
        }
        /// <summary>
        /// Cuts strTemp into chunks of num characters and draws each one centred at x. The last
        /// chunk is at y + 2 and earlier chunks rise by lineheight each. For example, 40 characters
        /// with num 19 and lineheight 10 give chunks of 19, 19 and 2 at y + 22, y + 12 and y + 2.
        /// The font must already be set, and num must be positive. An empty string draws nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void writeMultirow(iTextSharp.text.pdf.PdfContentByte cb, string strTemp, int num, float x, float y, float lineheight)
        {
            // This is the ceiling of the length divided by num, and gives the number of lines to
            // draw.
            int length = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i = 0; i < length; i++)
            {
                var temp = "";
                if (i == length - 1)
                {
                    // The final chunk is the remainder, or a full num characters when the length
                    // divides evenly.
                    temp = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    temp = strTemp.Substring(i * num, num);
                }
                // (length - i - 1) makes the first chunk the highest and the last chunk sit on the
                // baseline.
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, temp, x, y + 2 + lineheight * (length - i - 1), 0);//第二个参数是获取的文字信息，后面三个是坐标
            }
        }
    }
}
