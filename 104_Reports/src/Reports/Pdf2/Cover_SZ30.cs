/*
 * Draws a cover page onto the PDF's direct content, taking every field from the single GCInfo
 * element of the cached XML tree. WriteCover writes the wrapped title, the client line, and
 * labelled rows for the consultant, credit code, seal and date. Values are wrapped through
 * writeMultirow. Unlike its sibling covers, it writes nothing back to globalCache.
 */
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog2;

using System.Runtime.CompilerServices;
namespace Reports.Pdf2
{
    public class Cover_SZ30
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNode pNode;
            XmlElement pElem;
            Chapter chapter = pdfGenerate.CreateChapter("工程内容");
            pdfGenerate.AddInChapter(chapter, true);

            // Every attribute below comes from this one element. If ReadNode returns null, the
            // first GetAttribute call throws NullReferenceException.
            pNode = globalCache.ReadNode("GCInfo");
            pElem = (XmlElement)pNode;

            PdfContentByte content = pdfGenerate.Pdfwriter.DirectContent;
            content.BeginText();
            float y = 760f;

            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            string str1 = pElem.GetAttribute("xmmc") + "工程名称工程量清单";


            // The title is split into 35-character rows drawn 20 points apart. A missing xmmc
            // still leaves the fixed suffix, so at least one row is always drawn.
            int i = 35;
            int j = str1.Length % i == 0 ? str1.Length / i : (str1.Length / i) + 1;
            for (int k = 0; k < j; k++)
            {
                string Temp = "";
                if (k == j - 1)
                {
                    Temp = str1.Substring(k * i, (str1.Length % i != 0 ? str1.Length % i : i));

                }
                else
                {
                    Temp = str1.Substring(k * i, i);
                }

                content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, Temp, pdfGenerate.GetPageSize().Width / 2, (y + 2) - k * 20, 0);
            }
            int Dy1;
            int Dy2;
            Dy1 = 0;
            // Dy1 and Dy2 push the client line down by the title's height. For example, j = 2
            // gives 760 - 20 - 100 - 60 = 580.
            if (j > 1) Dy1 = (j - 1) * 20;
            Dy2 = 0;
            if (j > 2) Dy2 = 50;
            else Dy2 = 100;
            y = y - Dy1 - Dy2;

            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);

            str1 = "招 标 人：" + pElem.GetAttribute("zbr") + "(印章)";

            y -= 60;
            content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str1, pdfGenerate.GetPageSize().Width / 2, y, 0);
            y -= 30;
            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);

            content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "（单位盖章）", pdfGenerate.GetPageSize().Width / 2, y, 0);

            y -= 140;
            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程造价咨询人：", 70, y, 0);
            str1 = pElem.GetAttribute("xmgw");
            // Above 120 characters, the value switches to a 10-point font with 40-character rows
            // spaced 10 apart. The next block sets the font back to 14 before drawing its label.
            if (str1.Length > 120)
            {
                content.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(content, str1, 40, 130, y, 10);
            }
            else
            {
                writeMultirow(content, str1, 29, 130, y, 14);
            }


            y -= 80;
            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程造价咨询统一社会信用代码：", 70, y, 0);
            str1 = pElem.GetAttribute("xmxxh");
            if (str1.Length > 120)
            {
                content.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(content, str1, 40, 130, y, 10);
            }
            else
            {
                writeMultirow(content, str1, 29, 130, y, 14);
            }
            y -= 80;
            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "咨询人印章：", 70, y, 0);

            // An empty string makes writeMultirow draw nothing, so only the label is shown.
            str1 = "";
            if (str1.Length > 120)
            {
                content.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(content, str1, 40, 150, y, 10);
            }
            else
            {
                writeMultirow(content, str1, 29, 150, y, 14);
            }

            y -= 80;
            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 时 间：", 70, y, 0);
            // editdate is printed exactly as stored, with no parsing or reformatting.
            str1 = pElem.GetAttribute("editdate");

            if (str1.Length > 120)
            {
                content.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(content, str1, 40, 150, y, 10);
            }
            else
            {
                writeMultirow(content, str1, 29, 150, y, 14);
            }

            content.EndText();
        }

        /// <summary>
        /// Splits strTemp into rows of num characters and draws them left-aligned at x, with row k
        /// at y + 2 + lineheight * (j - k - 1). The final row rests on the baseline and earlier
        /// rows sit above it. num = 0 throws DivideByZeroException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {

            int j = strTemp.Length % num == 0 ? strTemp.Length / num : (strTemp.Length / num) + 1;

            for (int k = 0; k < j; k++)
            {
                string Temp = "";
                if (k == j - 1)
                {
                    Temp = strTemp.Substring(k * num, (strTemp.Length % num != 0 ? strTemp.Length % num : num));

                }
                else
                {
                    Temp = strTemp.Substring(k * num, num);
                }

                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Temp, x, y + 2 + lineheight * (j - k - 1), 0);
            }


        }

    }

}
