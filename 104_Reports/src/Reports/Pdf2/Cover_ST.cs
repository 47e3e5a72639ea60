/*
 * Draws a cover page straight onto the PDF's direct content at fixed coordinates, using fields
 * from the cached XML tree. WriteCover opens a chapter and copies the name and number from ZXM/XM
 * into globalCache. It then writes that name as wrapped, underlined, centred rows, a large title,
 * and a grid of labels and ZXM/BM values. Every vertical position descends from y = 760 and is
 * shifted by how many rows the name took. writeMultirow wraps the long values.
 */
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog2;

using System.Runtime.CompilerServices;
namespace Reports.Pdf2
{
    public class Cover_ST
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNode pNode;
            XmlElement pElem;
            Chapter chapter = pdfGenerate.CreateChapter("工程内容");
            pdfGenerate.AddInChapter(chapter, true);

            // The cast assumes ReadNode returns an XmlElement. A null result makes the first
            // GetAttribute call throw NullReferenceException.
            pNode = globalCache.ReadNode("ZXM/XM");
            pElem = (XmlElement)pNode;
            globalCache.strXMMC = pElem.GetAttribute("NAME");
            globalCache.strDwgcBH = pElem.GetAttribute("XMBH");
            // Text operators on DirectContent are valid only between BeginText and EndText, so all
            // drawing below stays inside that pair.
            PdfContentByte content = pdfGenerate.Pdfwriter.DirectContent;
            content.BeginText();
            float y = 760f;

            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            string str1 = globalCache.strXMMC;


            // j is the ceiling of Length / 35. For example, an 80-character name gives j = 3, with
            // rows of 35, 35 and 10 characters. GetAttribute returns an empty string for a missing
            // attribute, so j = 0 and no row or underline is drawn.
            int i = 35;
            int j = str1.Length % i == 0 ? str1.Length / i : (str1.Length / i) + 1;
            string str2 = "".PadLeft(i * 2, '_');
            for (int k = 0; k < j; k++)
            {
                string Temp = "";
                // Only the last pass takes the remainder, or a full 35 when the length divides
                // evenly. str2 is changed only in that pass, so only the final underline gets the
                // bracket and trailing text, while earlier rows get plain underscores.
                if (k == j - 1)
                {
                    Temp = str1.Substring(k * i, (str1.Length % i != 0 ? str1.Length % i : i));
                    str2 = "（" + str2 + "分部分项工程量清";
                }
                else
                {
                    Temp = str1.Substring(k * i, i);
                }

                content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, Temp, pdfGenerate.GetPageSize().Width / 2, (y + 2) - k * 25, 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str2, pdfGenerate.GetPageSize().Width / 2, y - k * 25, 0);
            }
            pNode = globalCache.ReadNode("ZXM/BM");
            pElem = (XmlElement)pNode;


            // Dy1 adds 25 points per extra name row. Dy2 adds a gap of 100, which drops to 50 from
            // three rows on. The title therefore lands at 660 for j = 1, at 635 for j = 2 and at
            // 660 again for j = 3.
            int Dy1;
            int Dy2;
            Dy1 = 0;
            if (j > 1) Dy1 = (j - 1) * 25;
            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            Dy2 = 0;
            if (j > 2) Dy2 = 50;
            else Dy2 = 100;
            y = y - Dy1 - Dy2;

            content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "招 标 控 制 价", pdfGenerate.GetPageSize().Width / 2 + 18, y, 0);
            y -= 150;

            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            // halfnums is the row spacing handed to writeMultirow, and i is the number of
            // characters per row. Both are 14, but a value over 140 characters switches to a
            // 10-point font, 20 characters per row and 10-point spacing.
            int halfnums = 14;
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人：", pdfGenerate.GetPageSize().Left + 20, y, 0);
            str1 = pElem.GetAttribute("CLIENT");
            i = 14;
            if (str1.Length > 140)
            {
                content.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                i = 20;
                halfnums = 10;
            }
            writeMultirow(content, str1, i, pdfGenerate.GetPageSize().Left + 87, y, halfnums);
            // These resets keep a switch to 10 points for one value from carrying over to the next
            // label.
            halfnums = 14;
            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（盖章）", pdfGenerate.GetPageSize().Left + 305, y + 20, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfGenerate.GetPageSize().Left + 305, y, 0);
            str1 = pElem.GetAttribute("LAWMAN");
            i = 14;
            if (str1.Length > 140)
            {
                content.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                i = 20;
                halfnums = 10;
            }
            writeMultirow(content, str1, i, pdfGenerate.GetPageSize().Left + 375, y, halfnums);

            y -= 152;
            halfnums = 14;
            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（盖章）", pdfGenerate.GetPageSize().Left + 10, y + 20, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfGenerate.GetPageSize().Left + 10, y, 0);
            str1 = pElem.GetAttribute("LAWMAN");
            i = 14;
            if (str1.Length > 140)
            {
                content.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                i = 20;
                halfnums = 10;
            }
            writeMultirow(content, str1, i, pdfGenerate.GetPageSize().Left + 87, y, halfnums);
            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            halfnums = 14;
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（盖章）", pdfGenerate.GetPageSize().Left + 290, y + 20, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfGenerate.GetPageSize().Left + 290, y, 0);
            str1 = pElem.GetAttribute("LAWMAN");
            i = 14;
            if (str1.Length > 140)
            {
                content.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                i = 20;
                halfnums = 10;
            }
            writeMultirow(content, str1, i, pdfGenerate.GetPageSize().Left + 375, y, halfnums);

            y -= 152;
            halfnums = 14;
            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程造价", pdfGenerate.GetPageSize().Left + 20, y, 0);
            str1 = pElem.GetAttribute("xmgw");
            i = 14;
            if (str1.Length > 140)
            {
                content.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                i = 20;
                halfnums = 10;
            }
            writeMultirow(content, str1, i, pdfGenerate.GetPageSize().Left + 87, y, halfnums);
            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            halfnums = 14;

            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（签字）", pdfGenerate.GetPageSize().Left + 305, y, 0);
            str1 = pElem.GetAttribute("FBS");
            i = 14;
            if (str1.Length > 140)
            {
                content.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                i = 20;
                halfnums = 10;
            }
            writeMultirow(content, str1, i, pdfGenerate.GetPageSize().Left + 375, y, halfnums);
            content.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);

            // The date marks are placed from the title position: 162 puts them 12 points below the
            // first grid row, and each later 152 step matches the grid's row step. They use the
            // 10-point font set above.
            y = 760 - Dy1 - Dy2 - 162;
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "    年", pdfGenerate.GetPageSize().Left + 160, y, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "月", pdfGenerate.GetPageSize().Left + 440, y, 0);
            y -= 152;
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "    年", pdfGenerate.GetPageSize().Left + 130, y, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "    年", pdfGenerate.GetPageSize().Left + 450, y, 0);
            y -= 152;
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "    年", pdfGenerate.GetPageSize().Left + 130, y, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "月", pdfGenerate.GetPageSize().Left + 425, y, 0);
            content.EndText();
        }

        /// <summary>
        /// Draws strTemp left-aligned at x in rows of num characters, with row k at y + 2 +
        /// lineheight * (j - k - 1). The last row sits at y + 2 and the earlier rows stack above
        /// it. For example, 30 characters with num = 14 and lineheight = 14 give rows of 14, 14 and
        /// 2 at y + 30, y + 16 and y + 2. An empty string draws nothing, and num = 0 throws
        /// DivideByZeroException.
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
