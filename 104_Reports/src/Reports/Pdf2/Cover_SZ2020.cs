/*
 * Draws a cover page onto the PDF's direct content at fixed coordinates, using the cached XML
 * tree. WriteCover takes the project name and client from ZXM/XM, and the consultant name, credit
 * code and date from ZXM/FBS. writeMultirow wraps the long values. Positions descend from y = 760
 * and shift with the number of title rows, and the labels use absolute x positions rather than
 * page-relative ones.
 */
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog2;
using System;

using System.Runtime.CompilerServices;
namespace Reports.Pdf2
{
    public class Cover_SZ2020
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNode pNode;
            XmlElement pElem;
            Chapter chapter = pdfGenerate.CreateChapter("封面");
            pdfGenerate.AddInChapter(chapter, true);

            pNode = globalCache.ReadNode("ZXM/XM");
            pElem = (XmlElement)pNode;
            // globalCache gets the bare name, but the drawn title appends a fixed suffix, so the
            // title wraps sooner than the name alone would.
            globalCache.strXMMC = pElem.GetAttribute("NAME");
            PdfContentByte content = pdfGenerate.Pdfwriter.DirectContent;
            content.BeginText();
            float y = 760f;

            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            string str1 = pElem.GetAttribute("NAME") + "工程名称工程量清单";


            // Title rows hold 35 characters and sit 20 points apart. For example, a 50-character
            // combined string gives j = 2, with rows of 35 and 15.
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
            // The title's height pushes the client line down. For j = 1 it lands at 760 - 100 - 60
            // = 600, and for j = 3 at 760 - 40 - 50 - 60 = 610.
            if (j > 1) Dy1 = (j - 1) * 20;
            Dy2 = 0;
            if (j > 2) Dy2 = 50;
            else Dy2 = 100;
            y = y - Dy1 - Dy2;

            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);

            str1 = "招 标 人：" + pElem.GetAttribute("CLIENT") + "(印章)";

            y -= 60;
            content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str1, pdfGenerate.GetPageSize().Width / 2, y, 0);
            y -= 30;
            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);

            content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "（单位盖章）", pdfGenerate.GetPageSize().Width / 2, y, 0);

            y -= 140;
            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程造价咨询人：", 70, y, 0);
            // pElem now points at ZXM/FBS, so the credit code and date below also come from this
            // element, not from ZXM/XM.
            pNode = globalCache.ReadNode("ZXM/FBS");
            pElem = (XmlElement)pNode;
            str1 = pElem.GetAttribute("NAME");
            // Values over 120 characters drop to a 10-point font in 40-character rows spaced 10
            // apart. Shorter values use 29-character rows spaced 14 apart at the current 14-point
            // font.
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
            str1 = pElem.GetAttribute("FREECODE_payee");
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

            // With an empty string, writeMultirow draws no rows, so only the label appears.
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
            str1 = pElem.GetAttribute("DATE");
            // A non-empty DATE is parsed by Convert.ToDateTime under the current culture and
            // rewritten in year-month-day form. Any exception during parsing falls back to the raw
            // attribute text.
            if (str1 != "")
            {
                try
                {
                    str1 = Convert.ToDateTime(str1).ToString("yyyy年MM月dd日");
                }
                catch
                { str1 = pElem.GetAttribute("DATE"); }
            }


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
        /// Splits strTemp into rows of num characters that grow upward from baseline y + 2 at x.
        /// With num = 29, a value of 29 characters or fewer is a single row at y + 2, and an empty
        /// string draws nothing.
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
