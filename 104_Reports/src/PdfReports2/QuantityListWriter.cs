/*
 * Writes a report section whose three-column table shows each node selected from the cached
 * temporary document as a heading row. Each heading row is followed by one row per child element,
 * with a prefixed name and an amount. Only the child amounts feed the running double total, which
 * is rounded and printed in a closing row. CreateTable writes the header cells in its own font, so
 * the body font is set only after that call.
 */
namespace PdfReports2
{
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PdfWriterDialog2;
    using StringResources;
    using System;
    using System.Runtime.CompilerServices;
    using System.Xml;

    public class QuantityListWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringTable.GetString(0), 9f, 1);
            float[] widths = new float[] { 1f, 4f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(3, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringTable.GetString(8));
            pdfGenerate.AddToCell2(StringTable.GetString(16));
            pdfGenerate.AddToCell2(StringTable.GetString(66));
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteQtxm(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNodeList list;
            Section section = pdfGenerate.CreateSection(StringTable.GetString(14588), 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.GetString(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.GetString(14588)), section);
            pdfGenerate.SetFont(StringTable.GetString(0), 9f);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pdfGenerate.CreatePhrase(StringTable.GetString(108)), pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.GetString(122) + globalCache.strDwgcBH + StringTable.GetString(128))), section);
            PdfPTable table2 = CreateTable(pdfGenerate);
            list = globalCache.doc_temp.SelectNodes(StringTable.GetString(14720));
            pdfGenerate.SetFont(StringTable.GetString(0), 9f);
            double total = 0.0;
            for (int i = 0; i < list.Count; i++)
            {
                XmlNode node = list[i];
                XmlElement element = (XmlElement) node;
                pdfGenerate.AddToCell2(element.GetAttribute(StringTable.GetString(3872)));
                pdfGenerate.AddToCell2_Left(element.GetAttribute(StringTable.GetString(2620)), 1, 1);
                // Parent rows leave the amount column blank and add nothing to the total.
                pdfGenerate.AddToCell2_Right("", 1, 1);
                // The foreach casts every child node to XmlElement, so a comment or whitespace
                // text node under a parent throws InvalidCastException.
                foreach (XmlElement childElement in node.ChildNodes)
                {
                    pdfGenerate.AddToCell2(childElement.GetAttribute(StringTable.GetString(3872)));
                    pdfGenerate.AddToCell2_Left(StringTable.GetString(4710) + childElement.GetAttribute(StringTable.GetString(2620)), 1, 1);
                    // The amount is parsed before its cell is written, so a non-numeric value
                    // throws after two cells of this row have already been added. An empty value
                    // is replaced by a fallback table string. Example: children with "10.5" and
                    // "2.25" raise the total by 12.75.
                    double amount = Convert.ToDouble(childElement.GetAttribute(StringTable.GetString(2658)) == "" ? StringTable.GetString(242) : childElement.GetAttribute(StringTable.GetString(2658)));
                    total += amount;
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute(StringTable.GetString(2658))), 1, 1);
                }
            }
            // The footer fills all three columns with a blank first cell, the label, and the
            // rounded total.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(StringTable.GetString(248), 1, 1);
            // double.ToString uses the current culture and drops trailing zeros, so a total of
            // 12.0 reaches ConvertJE as "12" and 12.75 as "12.75".
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(table2, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
