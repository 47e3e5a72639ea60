/*
 * Draws a cover page straight onto the PDF content stream, using attributes from two nodes read
 * through the global cache. The first node's attribute is stored in globalCache.strXMMC, the same
 * field DetailSummaryWriter.WriteDwhz prints, and the title loop reads it back from there. All
 * text sits at absolute coordinates inside one BeginText/EndText block. Long values are cut into
 * fixed-width slices and stacked. The offset jnxh grows by 20 for each extra title line and is
 * subtracted from every later y coordinate, so a long title pushes the rest of the cover down.
 */
using System;
using System.Data.Common;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using System.Xml;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace PdfReports
{
    public class BDCover_SYTAVIO
    {
        /// <summary>
        /// Both ReadNode results are cast straight to XmlElement. A non-element node therefore
        /// throws InvalidCastException, and a null result makes the next GetAttribute call throw
        /// NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            string strBiaoduanmc = string.Empty;
            Chapter chapter = pdfGenerate.CreateChapter(StringResources.Strings.Get(0));
            pdfGenerate.AddInChapter(chapter, true);
            XmlNode xmlNode2 = globalCache.ReadNode(StringResources.Strings.Get(11820));
            XmlElement gyso = (XmlElement)xmlNode2;
            // This writes shared cache state. Whatever strXMMC held before this call is replaced.
            globalCache.strXMMC = gyso.GetAttribute(StringResources.Strings.Get(888));
            xmlNode2 = globalCache.ReadNode(StringResources.Strings.Get(125270));
            gyso = (XmlElement)xmlNode2;
            // strBiaoduanmc is printed as text and is also parsed as a decimal for the
            // amount-in-words line further down.
            strBiaoduanmc = gyso.GetAttribute(StringResources.Strings.Get(98630));
            string gysdz = gyso.GetAttribute(StringResources.Strings.Get(11934));
            string gysdh = gyso.GetAttribute(StringResources.Strings.Get(11944));
            string gyslxr = gyso.GetAttribute(StringResources.Strings.Get(12034));
            string gysfrdb = gyso.GetAttribute(StringResources.Strings.Get(98604));
            string gyskhyh = gyso.GetAttribute(StringResources.Strings.Get(12162));
            string gysyhzh = gyso.GetAttribute(StringResources.Strings.Get(12248));
            string gyswtrdate = gyso.GetAttribute(StringResources.Strings.Get(12334));
            // A date is reformatted only when the attribute is present. An empty one stays empty,
            // so the closing date lines pick their label-only branch. A value that is not a date
            // makes Convert.ToDateTime throw FormatException.
            if (gyswtrdate != "")
            {
                gyswtrdate = Convert.ToDateTime(gyswtrdate).ToString(StringResources.Strings.Get(846));
            }
            string gyszdate = gyso.GetAttribute(StringResources.Strings.Get(12346));
            if (gyszdate != "")
            {
                gyszdate = Convert.ToDateTime(gyszdate).ToString(StringResources.Strings.Get(846));
            }
            // DirectContent places text at page coordinates regardless of the chapter flow. Every
            // ShowTextAligned below must run between BeginText and EndText.
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 18f);
            string str = globalCache.strXMMC;
            int lineCount = 25;
            int jnxh = 0;
            int i;
            // Ceiling division gives the number of 25-character slices. A 60-character title gives
            // 60/25+1 = 3, a 50-character title gives 2, and an empty title gives 0, which skips
            // the loop and leaves jnxh at 0.
            i = str.Length % lineCount == 0 ? str.Length / lineCount : str.Length / lineCount + 1;
            string temp;
            // The underline is 50 underscores, twice the slice width.
            temp = "".PadLeft(lineCount * 2, '_');
            for (int j = 0; j < i; j++)
            {
                string tzm = "";
                if (j == i - 1)
                {
                    // The last slice takes the remainder, or a full 25 characters when the length
                    // is an exact multiple. For 60 characters, j=2 starts at index 50 and takes
                    // 10.
                    tzm = str.Substring(j * lineCount, str.Length % lineCount != 0 ? str.Length % lineCount : lineCount);
                    // Only the last line's underline gets the two resource strings wrapped around
                    // it.
                    temp = StringResources.Strings.Get(46) + temp + StringResources.Strings.Get(58);
                }
                else
                {
                    tzm = str.Substring(j * lineCount, lineCount);
                    // Only non-last lines add to jnxh. A 3-line title leaves jnxh at 40, which
                    // moves every later element 40 points lower.
                    jnxh = jnxh + 20;
                }
                // Each title line sits 30 points below the previous one (y = 762, 732, 702), and
                // its underline is drawn 2 points lower at the same x.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, tzm, pdfGenerate.GetPageSize().Width / 2 + 18, 762 - j * 30, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, temp, pdfGenerate.GetPageSize().Width / 2 + 18, 760 - j * 30, 0);
            }
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 21f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringResources.Strings.Get(88974), pdfGenerate.GetPageSize().Width / 2 + 18, 680 - jnxh, 0);
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 12f);
            str = strBiaoduanmc;
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringResources.Strings.Get(124908), pdfGenerate.GetPageSize().Width / 2 - 7, 660 - jnxh, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, pdfGenerate.GetPageSize().Width / 2 + 18, 660 - jnxh, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringResources.Strings.Get(125294), pdfGenerate.GetPageSize().Width / 2 - 7, 630 - jnxh, 0);
            string dxs;
            // GetAttribute returns an empty string for a missing attribute, and Convert.ToDecimal
            // throws FormatException on an empty or non-numeric string. So this value must be
            // numeric for the cover to be drawn at all.
            dxs = PDFCommon.MoneyChange(Convert.ToDecimal(str));
            // Text longer than 15 characters is split. The first 15 characters stay on this line,
            // the rest go 23 points lower, and one more resource string is drawn 2 points below
            // that. A 20-character result puts 15 characters at 630-jnxh and 5 at 607-jnxh.
            if (dxs.Length <= 15)
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, dxs, pdfGenerate.GetPageSize().Width / 2 + 43, 630 - jnxh, 0);
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, dxs.Substring(0, 15), pdfGenerate.GetPageSize().Width / 2 + 43, 630 - jnxh, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, dxs.Substring(15), pdfGenerate.GetPageSize().Width / 2 + 43, 607 - jnxh, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringResources.Strings.Get(125400), pdfGenerate.GetPageSize().Width / 2 + 43, 605 - jnxh, 0);
            }
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 12f);
            str = gysdz;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.Strings.Get(11832), pdfGenerate.GetPageSize().Left + 50, 405 - jnxh, 0);
            // The remaining fields use 13-character slices with the same ceiling count and
            // last-slice rule as the title.
            lineCount = 13;
            i = str.Length % lineCount == 0 ? str.Length / lineCount : str.Length / lineCount + 1;
            for (int j = 0; j < i; j++)
            {
                string tzm = "";
                if (j == i - 1)
                {
                    tzm = str.Substring(j * lineCount, str.Length % lineCount != 0 ? str.Length % lineCount : lineCount);
                }
                else
                {
                    tzm = str.Substring(j * lineCount, lineCount);
                }
                // The y formula puts the first slice highest, and the last slice always lands at
                // 407-jnxh, so a long value grows upward from its label's baseline. With i=3, the
                // slices sit at 447, 427 and 407 before jnxh is subtracted.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tzm, pdfGenerate.GetPageSize().Left + 128, 407 + (i - 1) * 20 - j * 20 - jnxh, 0);
            }
            str = gysdh;
            // gysdh uses the same slicing, drawn in a right-hand column at Left+390 on the same
            // baseline as gysdz.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.Strings.Get(125484), pdfGenerate.GetPageSize().Left + 300, 405 - jnxh, 0);
            lineCount = 13;
            i = str.Length % lineCount == 0 ? str.Length / lineCount : str.Length / lineCount + 1;
            for (int j = 0; j < i; j++)
            {
                string tzm = "";
                if (j == i - 1)
                {
                    tzm = str.Substring(j * lineCount, str.Length % lineCount != 0 ? str.Length % lineCount : lineCount);
                }
                else
                {
                    tzm = str.Substring(j * lineCount, lineCount);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tzm, pdfGenerate.GetPageSize().Left + 390, 407 + (i - 1) * 20 - j * 20 - jnxh, 0);
            }
            str = gyslxr;
            // Two labels are stacked 20 points apart. The gyslxr slices are anchored so that the
            // last one ends at 287-jnxh.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.Strings.Get(11472), pdfGenerate.GetPageSize().Left + 29, 305 - jnxh, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.Strings.Get(12058), pdfGenerate.GetPageSize().Left + 29, 285 - jnxh, 0);
            lineCount = 13;
            i = str.Length % lineCount == 0 ? str.Length / lineCount : str.Length / lineCount + 1;
            for (int j = 0; j < i; j++)
            {
                string tzm = "";
                if (j == i - 1)
                {
                    tzm = str.Substring(j * lineCount, str.Length % lineCount != 0 ? str.Length % lineCount : lineCount);
                }
                else
                {
                    tzm = str.Substring(j * lineCount, lineCount);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tzm, pdfGenerate.GetPageSize().Left + 124, 287 + (i - 1) * 20 - j * 20 - jnxh, 0);
            }
            str = gysfrdb;
            // The same two labels repeat at Left+300 for the gysfrdb column.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.Strings.Get(11472), pdfGenerate.GetPageSize().Left + 300, 305 - jnxh, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.Strings.Get(12058), pdfGenerate.GetPageSize().Left + 300, 285 - jnxh, 0);
            lineCount = 13;
            i = str.Length % lineCount == 0 ? str.Length / lineCount : str.Length / lineCount + 1;
            for (int j = 0; j < i; j++)
            {
                string tzm = "";
                if (j == i - 1)
                {
                    tzm = str.Substring(j * lineCount, str.Length % lineCount != 0 ? str.Length % lineCount : lineCount);
                }
                else
                {
                    tzm = str.Substring(j * lineCount, lineCount);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tzm, pdfGenerate.GetPageSize().Left + 390, 287 + (i - 1) * 20 - j * 20 - jnxh, 0);
            }
            str = gyskhyh;
            // gyskhyh and gysyhzh form the lowest field row, anchored at 167-jnxh.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.Strings.Get(12172), pdfGenerate.GetPageSize().Left + 50, 165 - jnxh, 0);
            lineCount = 13;
            i = str.Length % lineCount == 0 ? str.Length / lineCount : str.Length / lineCount + 1;
            for (int j = 0; j < i; j++)
            {
                string tzm = "";
                if (j == i - 1)
                {
                    tzm = str.Substring(j * lineCount, str.Length % lineCount != 0 ? str.Length % lineCount : lineCount);
                }
                else
                {
                    tzm = str.Substring(j * lineCount, lineCount);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tzm, pdfGenerate.GetPageSize().Left + 125, 167 + (i - 1) * 20 - j * 20 - jnxh, 0);
            }
            str = gysyhzh;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.Strings.Get(12258), pdfGenerate.GetPageSize().Left + 320, 165 - jnxh, 0);
            lineCount = 13;
            i = str.Length % lineCount == 0 ? str.Length / lineCount : str.Length / lineCount + 1;
            for (int j = 0; j < i; j++)
            {
                string tzm = "";
                if (j == i - 1)
                {
                    tzm = str.Substring(j * lineCount, str.Length % lineCount != 0 ? str.Length % lineCount : lineCount);
                }
                else
                {
                    tzm = str.Substring(j * lineCount, lineCount);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tzm, pdfGenerate.GetPageSize().Left + 395, 167 + (i - 1) * 20 - j * 20 - jnxh, 0);
            }
            // An empty date prints only a label. Otherwise a different label string is printed
            // with the formatted date appended.
            if (gyswtrdate.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.Strings.Get(89286), pdfGenerate.GetPageSize().Left + 42, 115 - jnxh, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.Strings.Get(89312) + gyswtrdate, pdfGenerate.GetPageSize().Left + 42, 115 - jnxh, 0);
            }
            if (gyszdate.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.Strings.Get(89326), pdfGenerate.GetPageSize().Left + 315, 115 - jnxh, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.Strings.Get(89352) + gyszdate, pdfGenerate.GetPageSize().Left + 315, 115 - jnxh, 0);
            }
            // The 10-point captions are drawn last, at fixed offsets under the value columns, and
            // they shift by jnxh like everything else.
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.Strings.Get(364), pdfGenerate.GetPageSize().Left + 172, 395 - jnxh, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.Strings.Get(11722), pdfGenerate.GetPageSize().Left + 440, 395 - jnxh, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.Strings.Get(11744), pdfGenerate.GetPageSize().Left + 172, 275 - jnxh, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.Strings.Get(11744), pdfGenerate.GetPageSize().Left + 440, 275 - jnxh, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.Strings.Get(11762), pdfGenerate.GetPageSize().Left + 138, 155 - jnxh, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.Strings.Get(11790), pdfGenerate.GetPageSize().Left + 410, 155 - jnxh, 0);
            // This closes the text block opened by BeginText, which must happen before anything
            // else draws on cb.
            cb.EndText();
        }
    }
}
