/*
 * Builds one PDF report section from XML rows. WriteReportSection opens a section under
 * globalCache.chap and writes a title and a few labelled lines. It then gets a 15-column table
 * from CreateTableHeader and fills it with one row per element selected from globalCache.doc_temp.
 * Fonts and cells go through the shared pdfGenerate object, so the order of SetFont and cell calls
 * decides each text's style and column. The filled table is added to the section, and then a new
 * section page is started.
 */
namespace Reports.Pdf
{
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PdfWriterDialog;
    using System;
    using System.Runtime.CompilerServices;
    using System.Xml;

    /// <summary>
    /// Holds no fields; both methods are static and act only through the pdfGenerate and
    /// globalCache passed in.
    /// </summary>
    public class ReportSection
    {
        /// <summary>
        /// Creates the outer table, sets its header row and returns it so the caller can add data
        /// rows and attach it to a section.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTableHeader(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont(global::StringTable.StringTable.GetString(320), 9f, 1);
            // Fifteen relative widths, one per column, summing to 33. For example, the first
            // column gets 1/33 of the table width and each of the four wide columns gets 3/33.
            float[] relativeWidths = new float[] { 1f, 3f, 3f, 3f, 3f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable tableheader = pdfGenerate.CreatePDFTable(15, relativeWidths);
            // iTextSharp repeats this first row at the top of every page the table spills onto.
            tableheader.HeaderRows = 1;
            pdfGenerate.AddToCell2(global::StringTable.StringTable.GetString(0x148));
            pdfGenerate.AddToCell2(global::StringTable.StringTable.GetString(0x43F0));
            pdfGenerate.AddToCell2(global::StringTable.StringTable.GetString(0x3e8c));
            pdfGenerate.AddToCell2(global::StringTable.StringTable.GetString(0x440C));
            // Ten relative widths summing to 21, giving the nested header table ten columns.
            relativeWidths = new float[] { 3f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable innerTable = pdfGenerate.CreatePDFTable(relativeWidths);
            // One cell built with the arguments 1 and 10, followed by ten cells. Their labels use
            // the same keys that each data row reads as attributes in WriteReportSection.
            innerTable.AddCell(pdfGenerate.CreateCell2(global::StringTable.StringTable.GetString(0x5e0c), 1, 10));
            innerTable.AddCell(pdfGenerate.CreateCell2(global::StringTable.StringTable.GetString(0x5a1c)));
            innerTable.AddCell(pdfGenerate.CreateCell2(global::StringTable.StringTable.GetString(0x5a26)));
            innerTable.AddCell(pdfGenerate.CreateCell2(global::StringTable.StringTable.GetString(0x2A44)));
            innerTable.AddCell(pdfGenerate.CreateCell2(global::StringTable.StringTable.GetString(0x5A3E)));
            innerTable.AddCell(pdfGenerate.CreateCell2(global::StringTable.StringTable.GetString(0x5A46)));
            innerTable.AddCell(pdfGenerate.CreateCell2(global::StringTable.StringTable.GetString(0x5A54)));
            innerTable.AddCell(pdfGenerate.CreateCell2(global::StringTable.StringTable.GetString(0x5A5A)));
            innerTable.AddCell(pdfGenerate.CreateCell2(global::StringTable.StringTable.GetString(0x5A4C)));
            innerTable.AddCell(pdfGenerate.CreateCell2(global::StringTable.StringTable.GetString(0x5CFA)));
            innerTable.AddCell(pdfGenerate.CreateCell2(global::StringTable.StringTable.GetString(0x2568)));
            // The nested table goes in as one header cell. The keys of the four cells before it,
            // its inner cells and the cell after it match, in order, the attributes written per
            // row in WriteReportSection. Reordering one side needs the same change on the other.
            pdfGenerate.AddToCell2(innerTable, 1, 10);
            pdfGenerate.AddToCell2(global::StringTable.StringTable.GetString(0x4DA));
            return tableheader;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReportSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The section is numbered within the chapter held in globalCache.chap, so that chapter
            // must exist before this call.
            Section left1 = pdfGenerate.CreateSection(global::StringTable.StringTable.GetString(0x5E22), 1, globalCache.chap);
            // The title uses size 18 and style 1; the font is set before the paragraph is created
            // so the paragraph picks it up.
            pdfGenerate.SetFont(global::StringTable.StringTable.GetString(320), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, global::StringTable.StringTable.GetString(0x5E22)), left1);
            // Body text drops back to size 9 with no style argument.
            pdfGenerate.SetFont(global::StringTable.StringTable.GetString(320), 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, global::StringTable.StringTable.GetString(0x4a0)), left1);
            // Each line is a fixed label joined directly to a globalCache value, with no separator
            // added here.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, global::StringTable.StringTable.GetString(0x3484) + globalCache.strDwgcBH), left1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, global::StringTable.StringTable.GetString(0x20c) + globalCache.strDwgcMC), left1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(2, global::StringTable.StringTable.GetString(0x5C3C)), left1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, global::StringTable.StringTable.GetString(0x4a0)), left1);
            // CreateTableHeader leaves the font at size 9 with style 1, so the plain size-9 font
            // is set again for the data cells.
            PdfPTable tableheader = CreateTableHeader(pdfGenerate, globalCache);
            pdfGenerate.SetFont(global::StringTable.StringTable.GetString(320), 9f);
            // The XPath comes from the string table. If nothing matches, the loop adds no rows and
            // the table keeps only its header.
            XmlNodeList list = globalCache.doc_temp.SelectNodes(global::StringTable.StringTable.GetString(0x43AA));
            for (int i = 0; i < list.Count; i++)
            {
                // The cast throws InvalidCastException if the XPath selects a node that is not an
                // element.
                XmlElement currentElement = (XmlElement) list[i];
                // A missing attribute reads as an empty string, which is replaced by a fixed
                // fallback string before parsing. Convert.ToDecimal throws FormatException on text
                // that is not a number under the current culture, which stops the whole section.
                decimal num2 = Convert.ToDecimal((currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x5a1c)) == "") ? global::StringTable.StringTable.GetString(0x2c0) : currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x5a1c)));
                decimal num3 = Convert.ToDecimal((currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x5a26)) == "") ? global::StringTable.StringTable.GetString(0x2c0) : currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x5a26)));
                decimal num4 = Convert.ToDecimal((currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x2A44)) == "") ? global::StringTable.StringTable.GetString(0x2c0) : currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x2A44)));
                decimal num5 = Convert.ToDecimal((currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x5A3E)) == "") ? global::StringTable.StringTable.GetString(0x2c0) : currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x5A3E)));
                decimal num6 = Convert.ToDecimal((currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x5A46)) == "") ? global::StringTable.StringTable.GetString(0x2c0) : currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x5A46)));
                decimal num7 = Convert.ToDecimal((currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x5A54)) == "") ? global::StringTable.StringTable.GetString(0x2c0) : currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x5A54)));
                decimal num8 = Convert.ToDecimal((currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x5A5A)) == "") ? global::StringTable.StringTable.GetString(0x2c0) : currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x5A5A)));
                decimal num9 = Convert.ToDecimal((currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x5A4C)) == "") ? global::StringTable.StringTable.GetString(0x2c0) : currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x5A4C)));
                decimal num1 = Convert.ToDecimal((currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x5ECC)) == "") ? global::StringTable.StringTable.GetString(0x2c0) : currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x5ECC)));
                num1 -= ((((num2 + num3) + num4) + num5) + num6) + num7 + num8 + num9;
                // Each element adds exactly 15 cells (one plain, two left-aligned, twelve
                // right-aligned), which fills one row of the 15-column table. Adding or removing a
                // cell shifts every later row. These cell calls take no table argument, so the
                // target is state held inside pdfGenerate.
                pdfGenerate.AddToCell2(currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x148)));
                pdfGenerate.AddToCell2_Left(currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x43F0)), 1, 1);
                pdfGenerate.AddToCell2_Left(currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x3e8c)), 1, 1);
                // ConvertJE formats the raw attribute text, not the decimals parsed above.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x440C))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x5a1c))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x5a26))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x2A44))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x5A3E))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x5A46))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x5A54))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x5A5A))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x5A4C))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x5EE6))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x5ECC))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(currentElement.GetAttribute(global::StringTable.StringTable.GetString(0x4DA))), 1, 1);
            }
            // The table is attached only after all rows are filled.
            pdfGenerate.AddInSection(tableheader, left1);
            // The next section starts on a fresh page.
            pdfGenerate.NewSectionPage(left1);
        }
    }
}
