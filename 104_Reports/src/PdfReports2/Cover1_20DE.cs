/*
 * Draws a fixed-layout cover page onto the current PDF page, placing every piece of text at
 * absolute coordinates. WriteCover adds a chapter, then reads two nodes from the global cache and
 * writes labels and attribute values through the writer's direct content, all inside one
 * BeginText/EndText block. The project name wraps into rows, and each extra row adds 20 to len20,
 * which every later y coordinate subtracts so the rest of the page moves down. Field values go
 * through writeMultirow, which cuts a string into fixed-width chunks and stacks them upward from a
 * baseline.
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
    //封面1的PDF
    public class Cover1_20DE
    {
        /// <summary>
        /// Coordinates are PDF points measured from the bottom-left of the page, so a larger y is
        /// higher up. Font size is part of the text state and stays in effect until the next
        /// SetFontAndSize, which is why the code resets it to 15pt after every branch that drops to
        /// 10pt.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            string guid = string.Empty;
            System.Xml.XmlNode globalNode;
            System.Xml.XmlElement globalNodeEle;
            //封皮
            iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter("开标一览表");
            pdfGenerate.AddInChapter(chapter, true);

            globalNode = globalCache.ReadNode("开标一览表");

            // The cast needs the cached node to be an XmlElement. GetAttribute returns an empty
            // string for a missing attribute, and an empty string gives zero rows below.
            globalNodeEle = (System.Xml.XmlElement)globalNode;
            iTextSharp.text.pdf.PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText(); //设置可写状态
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16f);
            // The title sits at a fixed height and is not shifted by len20.
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, "开标一览表", pdfGenerate.GetPageSize().Width / 2 + 18, 800, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);

            string xmmc = globalNodeEle.GetAttribute("项目名称");
            // num is the number of characters per project-name row: 35 at 15pt, or 55 once a name
            // longer than 140 characters switches the font to 10pt.
            int num = 35;
            if (xmmc.Length > 140)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                num = 55;
            }
            // len20 holds the extra height taken by the project name. Every position drawn after
            // the loop subtracts it.
            int len20 = 0;
            // This is a ceiling division. An 80-character name gives 80 % 35 = 10, so 80 / 35 + 1
            // = 3 rows. A 70-character name gives exactly 2 rows. An empty name gives 0 rows, and
            // the loop is skipped.
            int length = xmmc.Length % num == 0 ? xmmc.Length / num : xmmc.Length / num + 1;
            // The underline is twice as many underscores as the row has characters. It is drawn 2
            // points below each row, and the last row's copy is wrapped in full-width brackets.
            string str20 = "".PadLeft(num * 2, '_');
            for (int i = 0; i < length; i++)
            {
                var temp = "";
                if (i == length - 1)
                {
                    // The last row takes the remainder, or a full num characters when the length
                    // divides evenly. For 80 characters this is Substring(70, 10).
                    temp = xmmc.Substring(i * num, xmmc.Length % num != 0 ? xmmc.Length % num : num);
                    str20 = "（" + str20 + "）";
                }
                else
                {
                    temp = xmmc.Substring(i * num, num);
                    // Only rows before the last add 20. Three rows give len20 = 40, which matches
                    // the drop from the first row to the last (762 to 722).
                    len20 += 20;
                }
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, temp, pdfGenerate.GetPageSize().Width / 2, 762 - i * 20, 0);//第二个参数是获取的文字信息，后面三个是坐标
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, str20, pdfGenerate.GetPageSize().Width / 2, 760 - i * 20, 0);//第二个参数是获取的文字信息，后面三个是坐标
            }

            //开标时间
            globalNode = globalCache.ReadNode("封皮开标时间");
            // From here on globalNodeEle is the second node, and it supplies every field value
            // below. The time line itself is fixed text.
            globalNodeEle = (System.Xml.XmlElement)globalNode;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26f);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, "北京时间：开标时间已加密", pdfGenerate.GetPageSize().Width / 2 + 18, 706 - len20, 0);//第二个参数是获取的文字信息，后面三个是坐标

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "投标人名称", pdfGenerate.GetPageSize().Left + 25, 560 - len20, 0);
            xmmc = globalNodeEle.GetAttribute("投标人名称");
            // Values of up to 130 characters are written 13 per line with 14.5-point spacing.
            // Longer values switch to 10pt, 19 per line and 10-point spacing.
            if (xmmc.Length <= 130)
            {
                writeMultirow(cb, xmmc, 13, pdfGenerate.GetPageSize().Left + 203, 560 - len20, 14.5f);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                writeMultirow(cb, xmmc, 19, pdfGenerate.GetPageSize().Left + 203, 560 - len20, 10);
            }
            // This reset is needed because the long-value branch leaves the font at 10pt for the
            // next label.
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
            // The value goes through Convert.ToDateTime, which parses using the current culture.
            // If it parses, it prints as yyyy-MM-dd. If parsing throws, the catch re-reads the raw
            // attribute, so the text appears unchanged. An empty value prints as 无.
            string taxnum = globalNodeEle.GetAttribute("投标企业统一社会信用代码");
            if (taxnum != "")
            {
                try
                {
                    taxnum = Convert.ToDateTime(taxnum).ToString("yyyy-MM-dd");
                }
                catch
                {
                    taxnum = globalNodeEle.GetAttribute("投标企业统一社会信用代码");
                }
            }
            else
            {
                taxnum = "无";
            }
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "投标文件生成时间:" + taxnum, pdfGenerate.GetPageSize().Left + 25, 120 - len20, 0);
            // This follows the same parse-or-keep-raw rule as above, and the result is shown as
            // the signing time.
            string taxnum2 = globalNodeEle.GetAttribute("投标时间");
            if (taxnum2 != "")
            {
                try
                {
                    taxnum2 = Convert.ToDateTime(taxnum2).ToString("yyyy-MM-dd");
                }
                catch
                {
                    taxnum2 = globalNodeEle.GetAttribute("投标时间");
                }
            }
            else
            {
                taxnum2 = "无";
            }
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "投标文件签字时间:" + taxnum2, pdfGenerate.GetPageSize().Left + 300, 120 - len20, 0);
            // These status labels are fixed text at 10pt. They are drawn whatever the attributes
            // hold, shifted only by len20.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "盖章无效", pdfGenerate.GetPageSize().Left + 172, 549 - len20, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "法人无效", pdfGenerate.GetPageSize().Left + 440, 549 - len20, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "MD5无效", pdfGenerate.GetPageSize().Left + 172, 392 - len20, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "MD5无效", pdfGenerate.GetPageSize().Left + 440, 392 - len20, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "保证金账号未填写", pdfGenerate.GetPageSize().Left + 138, 235 - len20, 0);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "CA未填写", pdfGenerate.GetPageSize().Left + 410, 235 - len20, 0);
            // This closes the text block opened by BeginText. Every ShowTextAligned call above
            // must come before it.
            cb.EndText();
        }
        /// <summary>
        /// Splits strTemp into chunks of num characters and draws each one centred on x. The last
        /// chunk sits at y + 2, and each earlier chunk is lineheight higher, so the text grows
        /// upward from y. For example, 30 characters with num 13 and lineheight 14.5 give chunks of
        /// 13, 13 and 4 at y + 31, y + 16.5 and y + 2. The caller sets the font first, and num must
        /// be positive. An empty string draws nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void writeMultirow(iTextSharp.text.pdf.PdfContentByte cb, string strTemp, int num, float x, float y, float lineheight)
        {
            // This is a ceiling division of the length by num, and it gives the number of lines.
            int length = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i = 0; i < length; i++)
            {
                var temp = "";
                if (i == length - 1)
                {
                    temp = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    temp = strTemp.Substring(i * num, num);
                }
                // The offset (length - i - 1) is largest for the first chunk, so the first chunk
                // ends up on top.
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, temp, x, y + 2 + lineheight * (length - i - 1), 0);//第二个参数是获取的文字信息，后面三个是坐标
            }
        }
    }
}
