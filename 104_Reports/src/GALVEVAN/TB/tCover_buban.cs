/*
 * Draws the cover page text straight onto the page's content stream at fixed coordinates, not
 * through tables or paragraphs. WriteCover wraps the project name plus a fixed suffix into
 * 35-character lines. It then places the labels and values lower on the page, each pushed down 20
 * points for every title line. Values that may be long go through writeMultirow, which splits them
 * into fixed-length pieces. All of the drawing happens between one BeginText and one EndText.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ElvaLio;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;


#pragma warning disable 1591

namespace GALVEVAN.TB
{
    public class tCover_buban
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Chapter chapter = pdfGenerate.CreateChapter("封面页");
            pdfGenerate.AddInChapter(chapter, true);
            XmlNode projinfo = globalCache.ReadNode("/工程计价/工程基本信息表/projinfo");
            XmlElement xmlElement = (XmlElement)projinfo;
            PdfContentByte directContent = pdfGenerate.Pdfwriter.DirectContent;
            directContent.BeginText();
            directContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 16f);
            string text2 = xmlElement.GetAttribute("cproject") + "电子投标文件";
            int num = 35;
            // Ceiling of length / 35: a 40-character title gives 2 lines of 35 and 5 characters,
            // and the suffix guarantees at least one line.
            int num2 = ((text2.Length % num == 0) ? (text2.Length / num) : (text2.Length / num + 1));
            // j is declared outside the loop because its final value, the number of title lines,
            // lowers every later y position by 20 points per line.
            int j;
            for (j = 0; j < num2; j = j + 1)
            {
                string str = "";
                if (j == num2 - 1)
                {
                    // The last piece takes the remainder, or a full 35 when the length divides
                    // evenly, so Substring never reads past the end.
                    str = text2.Substring(j * num, ((text2.Length % num != 0) ? (text2.Length % num) : num));
                }
                else
                {
                    str = text2.Substring(j * num, num);
                }
                directContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, pdfGenerate.GetPageSize().Width / 2f + 14f, 762 - j * 20, 0f);
            }


            directContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 16f);
            text2 = StringResources.StringTable.tmIZkF6J2S(137336);
            tCover_buban.writeMultirow(directContent, text2, 29, pdfGenerate.GetPageSize().Width / 2f + 18f, 610 - j * 20, "");



            directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程造价咨询企业", pdfGenerate.GetPageSize().Width / 2f - 50f, 595 - j * 20, 0f);

            string text3 = "";
            string text4 = "";
            string text5 = "";
            // Only the first matching node is read; if there is none, or it lacks jingliquaunxian,
            // the three values stay empty and writeMultirow draws nothing for them.
            XmlNodeList xmlNodeList = globalCache.ReadNodes("/工程计价/工程基本信息表/xiangmujinglis/xiangmujinglirenyuan");
            if (xmlNodeList.Count > 0)
            {
                XmlNode xmlNode = xmlNodeList[0].SelectSingleNode("jingliquaunxian");
                if (xmlNode != null)
                {
                    XmlElement xmlElement2 = (XmlElement)xmlNode;
                    text3 = xmlElement2.GetAttribute("qualificationname");
                    text4 = xmlElement2.GetAttribute("certificatenum");
                    text5 = xmlElement2.GetAttribute("managecardcode");
                }
            }

            // 证书

            directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "证书名称及编号：", 70f, 430 - j * 20, 0f);
            text2 = text3;
            tCover_buban.writeMultirow(directContent, text2, 29, 125f, 430 - j * 20, "ALIGN_RIGHT");

            directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "不动产身份证号：", 70f, 310 - j * 20, 0f);
            text2 = text4;
            tCover_buban.writeMultirow(directContent, text2, 29, 125f, 310 - j * 20, "ALIGN_RIGHT");

            directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "个人社保编号：", 70f, 200 - j * 20, 0f);
            text2 = text5;
            tCover_buban.writeMultirow(directContent, text2, 29, 150f, 200 - j * 20, "ALIGN_RIGHT");

            // 备注
            directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "备注：", 70f, 100 - j * 20, 0f);
            text2 = xmlElement.GetAttribute("ckongf");
            tCover_buban.writeMultirow(directContent, text2, 29, 150f, 100 - j * 20, "ALIGN_RIGHT");

            directContent.EndText();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, string position)
        {
            // 计算分成的行数 
            int j = ((strTemp.Length % num == 0) ? (strTemp.Length / num) : (strTemp.Length / num + 1));

            int i;

            // Pieces stack upward from y: 60 characters with num 29 give j = 3, and pieces of 29,
            // 29 and 2 characters land at y+38, y+20 and y+2, so the last piece sits on the
            // caller's baseline. An empty string gives zero pieces.
            for (i = 0; i < j; i = i + 1)
            {
                string text = "";
                if (i == j - 1)
                {
                    text = strTemp.Substring(i * num, (strTemp.Length % num != 0) ? (strTemp.Length % num) : num);
                }
                else
                {
                    text = strTemp.Substring(i * num, num);
                }
                // The string "ALIGN_RIGHT" selects 0, which is PdfContentByte.ALIGN_LEFT, so the
                // text starts at x; any other value selects 1, ALIGN_CENTER, and the text is
                // centred on x.
                cb.ShowTextAligned((position == "ALIGN_RIGHT") ? 0 : 1, text, x, y + 2f + 18 * (j - i - 1), 0f);
            }
        }
    }
}
