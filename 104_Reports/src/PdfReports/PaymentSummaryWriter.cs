/*
 * Writes a report section with one of two titles chosen by Jsfs, a labeled line carrying
 * globalCache.strDwgcMC plus a fixed suffix, and a five-column table of elements that an XPath
 * query selects from globalCache.doc_temp. The table ends with a totals row. Each element's tested
 * attribute decides its row: numbered and summed, numbered only, a sub-row labeled under the last
 * numbered row, or no row at all. The loop carries index, subIndex and total, and the totals row
 * reads them.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports
{
    public class PaymentSummaryWriter
    {
        /// <summary>
        /// The relative widths sum to 12. The fourth heading's column gets an empty cell in every
        /// row, the totals row included.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
            float[] widths = new float[5]
            {
                1f,
                4f,
                2f,
                2f,
                3f
            };
            PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(8));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(1608));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(2280));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(145506));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(1620));
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteQtxm(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, string Jsfs)
        {
            Section section;
            // Only an exact match with this table entry takes the first branch; any other value,
            // null included, gets the second title pair.
            if (Jsfs == StringResources.StringTable.VG969pDU4y(2050))
            {
                section = pdfGenerate.CreateSection(StringResources.StringTable.VG969pDU4y(147320), 1, globalCache.chap);
                pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18f, 1);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(240386)), section);
            }
            else
            {
                section = pdfGenerate.CreateSection(StringResources.StringTable.VG969pDU4y(147406), 1, globalCache.chap);
                pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18f, 1);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(240450)), section);
            }
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.VG969pDU4y(134));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.VG969pDU4y(137546));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = CreateTable(pdfGenerate);
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes(StringResources.StringTable.VG969pDU4y(2890));
            decimal total = 0m;
            // index holds the number the next numbered row will get, so index - 1 is the last
            // number written.
            int index = 1;
            // subIndex restarts at 1 for each numbered row: two sub-rows under item 1 and one
            // under item 2 give 1?1, 1?2, 2?1.
            int subIndex = 1;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlElement element = (XmlElement)nodes[i];
                string type = element.GetAttribute(StringResources.StringTable.VG969pDU4y(2878));
                // Only these three values add to total; rows from the other branches show their
                // amount but leave total unchanged.
                if (type == StringResources.StringTable.VG969pDU4y(5156) || type == StringResources.StringTable.VG969pDU4y(5170) || type == StringResources.StringTable.VG969pDU4y(5194))
                {
                    subIndex = 1;
                    pdfGenerate.AddToCell2((index++).ToString());
                    pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringTable.VG969pDU4y(1714)), 1, 1);
                    string amount = element.GetAttribute(StringResources.StringTable.VG969pDU4y(2362));
                    // An empty amount is replaced by a fixed table string before conversion. Any
                    // other text must parse as a decimal under the current culture, or
                    // Convert.ToDecimal throws FormatException and the table is never added to the
                    // section.
                    total += Convert.ToDecimal(amount == "" ? StringResources.StringTable.VG969pDU4y(2130) : amount);
                }
                else if (type == StringResources.StringTable.VG969pDU4y(4922) || type == StringResources.StringTable.VG969pDU4y(5064))
                {
                    // A sub-row that comes before any numbered row gets 0 as its leading number,
                    // since index is still 1.
                    pdfGenerate.AddToCell2((index - 1) + StringResources.StringTable.VG969pDU4y(2062) + (subIndex++).ToString());
                    pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringTable.VG969pDU4y(1714)), 1, 1);
                }
                else if (type != StringResources.StringTable.VG969pDU4y(5248))
                {
                    subIndex = 1;
                    pdfGenerate.AddToCell2((index++).ToString());
                    pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringResources.StringTable.VG969pDU4y(2362))), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringTable.VG969pDU4y(1714)), 1, 1);
                }
            }
            // The totals row takes the number after the last numbered row: three numbered rows
            // leave index at 4. With no nodes, it is numbered 1 and shows a total of 0.
            pdfGenerate.AddToCell2(index.ToString());
            pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(5256), 1, 1);
            // Rounding is away from zero to two places, so a total of 10.005 shows as 10.01 rather
            // than the 10.00 that banker's rounding gives. decimal.ToString formats it under the
            // current culture before ConvertJE receives it.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // These two empty cells complete the five-cell totals row.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
