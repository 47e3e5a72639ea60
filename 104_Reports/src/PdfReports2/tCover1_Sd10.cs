/*
 * Draws a cover page straight onto the PDF content layer and then starts a new page. WriteCover
 * reads the project name from the XMXX node and the unit name and TBKBRQ date from TBDWXX, and
 * stores the name and unit in globalCache. It then writes, from the top of the page down, the
 * wrapped project name over an underscore rule, a 26-point title, a label with the unit name, a
 * small seal note and the date. writeMultirow breaks a string into fixed-width rows that grow
 * upward from a baseline. Every ShowTextAligned call sits between BeginText and EndText, and
 * EndText comes before NewPage.
 */
using System;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;
using PdfWriterDialog;

namespace PdfReports2
{
    public class tCover1_Sd10
    {
        public static void WriteCover(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //第零页章节
            Chapter chapterCover0 = pdfGenerate.CreateChapter("");
            pdfGenerate.AddInChapter(chapterCover0);

            //封面
            XmlNode node = globalCache.ReadNode("XMXX");
            XmlElement element = (XmlElement)node;
            globalCache.strXMMC = element.GetAttribute("XM_NAME");

            node = globalCache.ReadNode("TBDWXX");
            element = (XmlElement)node;
            string kbrq = "";
            // When TBDWXX is absent, strTBDW keeps whatever value it already had and the date
            // stays empty.
            if (node != null)
            {
                globalCache.strTBDW = element.GetAttribute("TBDW_MC");
                kbrq = element.GetAttribute("TBKBRQ");
                if (kbrq != "")
                {
                    // Parses the stored date with the current culture and keeps only the day part,
                    // e.g. "yyyy-MM-dd".
                    kbrq = Convert.ToDateTime(kbrq).ToString("yyyy-MM-dd");
                }
            }

            //封面begin
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();

            float yPosition = 760f;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);

            string strTemp = globalCache.strXMMC;
            int num = 35;
            // Ceiling division gives the row count, e.g. 80 characters at 35 per row: 80 % 35 =
            // 10, so 80 / 35 + 1 = 3 rows. An empty name gives 0 rows and draws nothing.
            int ht = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            // A rule of 70 underscores is drawn under each row of the name.
            string pad = "".PadLeft(num * 2, '_');
            for (int i = 0; i < ht; i++)
            {
                string sText = "";
                if (i == ht - 1)
                {
                    // The last row takes the remainder (10 in the example above), or a full 35
                    // when the length divides evenly.
                    sText = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                    // Only the last row's rule is wrapped in full-width parentheses.
                    pad = "（" + pad + "）";
                }
                else
                {
                    sText = strTemp.Substring(i * num, num);
                }
                // Text sits 2 points above its rule, and each row is 25 points lower than the one
                // before.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sText, pdfGenerate.GetPageSize().Width / 2, yPosition + 2 - i * 25, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, pad, pdfGenerate.GetPageSize().Width / 2, yPosition - i * 25, 0);
            }

            // Extra descent for rows past the first, e.g. 3 rows move the title down by 50.
            int moiveLineNum = 0;
            if (ht > 1)
                moiveLineNum = (ht - 1) * 25;

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26f);

            int moveOffset = 0;
            if (ht <= 2)
                moveOffset = 100;
            else
                moveOffset = 50;
            // For a one-row name: 760 - 0 - 100 = 660.
            yPosition = yPosition - moiveLineNum - moveOffset;

            // The title is centred on a point 18 units right of the page middle.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "招  标  文  件", pdfGenerate.GetPageSize().Width / 2 + 18, yPosition, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            // From 660 this puts the label line at 300.
            yPosition -= 360;

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "收件（受益）人：", 35, yPosition, 0);
            strTemp = globalCache.strTBDW;

            // The unit name is wrapped at 29 characters, and its last row rests on the label's
            // baseline.
            writeMultirow(cb, strTemp, 29, 125, yPosition);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
            // The small note goes 12 points below the label line, in 10-point type. The size is
            // restored to 15 right after so the date uses it.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（响应签章）", 280, yPosition - 12, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);

            yPosition -= 120;

            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, kbrq, pdfGenerate.GetPageSize().Width / 2, yPosition, 0);

            cb.EndText();

            // Calls the shared Instance rather than the pdfGenerate parameter.
            Alvorio.ZTB.Core.PDFGenerate.Instance.NewPage();
        }

        /// <summary>
        /// Rows stack upward at 18-point spacing so the last row lands at y + 2. For example, 60
        /// characters at 29 per row give 3 rows drawn at y + 38, y + 20 and y + 2.
        /// </summary>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y)
        {

            int ht = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i = 0; i < ht; i++)
            {
                string sText = "";
                if (i == ht - 1)
                {
                    sText = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    sText = strTemp.Substring(i * num, num);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sText, x, y + 2 + 18 * (ht - i - 1), 0);
            }

        }

    }
}
