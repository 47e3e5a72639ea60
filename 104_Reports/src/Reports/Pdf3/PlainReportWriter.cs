/*
 * Renders one PDF section holding a title, fixed intro paragraphs and a three-column table filled
 * from XML elements in the global cache. WriteReport builds the section and its text, calls
 * CreateHeaderTable to start the table, appends three cells per selected element, then attaches
 * the table and starts a new section page.
 */
namespace Reports.Pdf3
{
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using System.Data;
    using System.Xml;
    using System.Xml.Xsl;
    using System.Xml.XPath;

    public class PlainReportWriter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdf)
        {
            pdf.SetFont(StringResources.StringTable.GetString(0), 9f, 1);
            // One weight per column; the array length has to match the column count of 3 passed
            // next.
            float[] widths = new float[] { 2f, 4f, 3f };
            PdfPTable table = pdf.CreatePDFTable(3, widths);
            pdf.AddToCell2(StringResources.StringTable.GetString(8));
            pdf.AddToCell2(StringResources.StringTable.GetString(17664));
            pdf.AddToCell2(StringResources.StringTable.GetString(66));
            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteReport(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(
                StringResources.StringTable.GetString(17680), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f,
                1);
            pdfGenerate.AddInSection(
                 pdfGenerate.CreateParagraph(1,
                    StringResources.StringTable.GetString(17680)), section);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
            pdfGenerate.AddInSection(
                 pdfGenerate.CreateParagraph(0,
                    StringResources.StringTable.GetString(630)), section);
            // Concatenation treats a null strDwgcMC or strDwgcBH as empty, so a missing value
            // leaves a gap in the text rather than throwing.
            pdfGenerate.AddInSection(
                 pdfGenerate.CreateParagraph(0,
                    StringResources.StringTable.GetString(108) +
                    globalCache.strDwgcMC +
                    StringResources.StringTable.GetString(15800) +
                    globalCache.strDwgcBH +
                    StringResources.StringTable.GetString(15816)),
                section);
            pdfGenerate.AddInSection(
                 pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(630)),
                section);
            PdfPTable table = CreateHeaderTable(pdfGenerate);
            // Resets the font without the third argument used for the headings, so body rows are
            // styled apart from the header row.
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
            // An empty node list yields a table holding only the header row.
            XmlNodeList items = globalCache.doc_temp.SelectNodes(StringResources.StringTable.GetString(17698));
            foreach (XmlNode node in items)
            {
                // The cast throws if the XPath ever selects a non-element node.
                XmlElement item = (XmlElement) node;
                pdfGenerate.AddToCell2(
                    item.GetAttribute(StringResources.StringTable.GetString(4644)));
                pdfGenerate.AddToCell2_Left(
                    item.GetAttribute(StringResources.StringTable.GetString(17748)), 1, 1);
                // Each element adds exactly three cells, one per column; the amount is passed
                // through ConvertQDJE and right-aligned.
                pdfGenerate.AddToCell2_Right(
                    PDFGenerate.ConvertQDJE(item.GetAttribute(StringResources.StringTable.GetString(234))), 1,
                    1);
            }

            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
