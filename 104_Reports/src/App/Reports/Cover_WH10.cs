/*
 * Draws the report's cover page as absolutely positioned text after opening a new chapter. A title
 * built from an attribute of one cached XML node is drawn in 16-point type, wrapped every 35
 * characters into centred lines. The remaining label and value pairs come from a second node and
 * are drawn in 14-point type, with values wrapped every 29 characters by writeMultirow. The
 * title's line count shifts every later line down, and all drawing must stay inside the one
 * BeginText/EndText block.
 */
#region

using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System;
using System.Xml;

#endregion

namespace App.Reports
{
    using StringTable = Resources.StringTable;
    public class Cover_WH10
    {
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            string tempStr = string.Empty;

            XmlNode node;
            XmlElement element;

            Chapter chap = pdfGenerate.CreateChapter(StringTable.GetString(0));
            pdfGenerate.AddInChapter(chap, true);

            node = globalCache.ReadNode(StringTable.GetString(18));
            element = (XmlElement)node;

            // Direct content places text at fixed page coordinates, with y measured up from the
            // bottom of the page, so none of this text flows with the chapter's other content.
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            // BeginText opens the text block that EndText closes at the end; setting the font and
            // every ShowTextAligned call must fall between the two.
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);

            tempStr = element.GetAttribute(StringTable.GetString(44)) + StringTable.GetString(56);

            int num = 35;
            // Ceiling division by 35 gives the title's line count. For 36 characters, 36 % 35 = 1,
            // so the count is 36 / 35 + 1 = 2; an empty string gives 0 lines and draws nothing.
            int linenum = (tempStr.Length % num == 0) ? tempStr.Length / num : tempStr.Length / num + 1;
            // k is declared outside the loop because it still equals linenum once the loop ends.
            // Every later y coordinate subtracts k * 20, so each title line pushes the rest of the
            // page down by 20 units.
            int k = 0;
            for (k = 0; k < linenum; k++)
            {
                string temp = "";

                if (k == linenum - 1)
                {
                    // The last piece takes the remainder, or a full 35 characters when the length
                    // is an exact multiple, so Substring never reads past the end.
                    temp = tempStr.Substring(k * num, tempStr.Length % num != 0 ? tempStr.Length % num : num);
                }
                else
                {
                    temp = tempStr.Substring(k * num, num);
                }

                // Title lines start at 762 and each is 20 units below the one before, centred 14
                // units right of the page's middle.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, temp, pdfGenerate.GetPageSize().Width / 2 + 14, 762 - k * 20, 0);

            }

            node = globalCache.ReadNode(StringTable.GetString(2496));
            element = (XmlElement)node;


            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            tempStr = StringTable.GetString(84) + element.GetAttribute(StringTable.GetString(68)) + StringTable.GetString(90);
            // An empty position argument centres the text. With a two-line title, this call's y is
            // 670 - 40 = 630.
            writeMultirow(cb, tempStr, 29, pdfGenerate.GetPageSize().Width / 2 + 18, 670 - k * 20, "");

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(96), pdfGenerate.GetPageSize().Width / 2 - 50, 655 - k * 20, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(127162), 70, 490 - k * 20, 0);
            tempStr = element.GetAttribute(StringTable.GetString(198));
            writeMultirow(cb, tempStr, 29, 125, 490 - k * 20, StringTable.GetString(127296));

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(127308), 70, 320 - k * 20, 0);
            tempStr = element.GetAttribute(StringTable.GetString(284));
            writeMultirow(cb, tempStr, 29, 125, 320 - k * 20, StringTable.GetString(127296));

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(127452), 70, 280 - k * 20, 0);
            tempStr = "";
            // An empty string gives writeMultirow zero lines, so only the label drawn on the line
            // above appears.
            writeMultirow(cb, tempStr, 29, 150, 280 - k * 20, StringTable.GetString(127296));

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(127582), 70, 260 - k * 20, 0);
            tempStr = element.GetAttribute(StringTable.GetString(3276));
            // Only non-empty text is converted, since Convert.ToDateTime throws a FormatException
            // on an empty string.
            if (tempStr != "")
            {
                tempStr = Convert.ToDateTime(tempStr).ToString(StringTable.GetString(2556));
            }

            writeMultirow(cb, tempStr, 29, 150, 260 - k * 20, StringTable.GetString(127296));

            cb.EndText();
        }

        /// <summary>
        /// 文字输出
        /// </summary>
        /// <param name="strTemp"></param>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, string position)
        {
            // The string is split into pieces of num characters each, using the same ceiling
            // division and last-piece rule as the title loop in WriteCover.
            int linenum = (strTemp.Length % num == 0) ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int k = 0; k < linenum; k++)
            {
                string temp = "";

                if (k == linenum - 1)
                {
                    temp = strTemp.Substring(k * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    temp = strTemp.Substring(k * num, num);
                }

                // Pieces stack upward: the first is highest and the last sits at y + 2. For
                // example, 60 characters with num 29 give 3 lines at y + 38, y + 20 and y + 2, so
                // the bottom line stays level with a label drawn at y. Text is left-aligned only
                // when position equals the string at index 127296; any other value centres it.
                cb.ShowTextAligned(position == StringTable.GetString(127296) ? PdfContentByte.ALIGN_LEFT : PdfContentByte.ALIGN_CENTER, temp, x, y + 2 + 18 * (linenum - k - 1), 0);
            }
        }
    }
}
