/*
 * Builds a PDF section that lists the XML elements selected from a global cache as a four-column
 * table under a heading and two info lines. WriteDrawingSection writes the heading and paragraphs,
 * gets the header-only table from CreateItemTable, and adds one row per element. The generator
 * keeps a current font that each SetFont call changes. Cells are added through the generator
 * without naming the table, so the order of the calls sets where each cell goes.
 */
using System.Data;
using System.Text;
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace Drawing.Reports
{
    public class DrawingReportBuilder
    {
        /// <summary>
        /// Sets a 10-point font with style 1 so the four header cells use it. It then creates a
        /// table with relative column widths of 2:6:3:3, so the second column gets 6 of 14 parts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateItemTable(PDFGenerate generator)
        {
            generator.SetFont(StringResources.StringTable.GetString(0), 10f, 1);
            PdfPTable pdfPTable = generator.CreatePDFTable(4, new float[] { 2f, 6f, 3f, 3f });
            generator.AddToCell2(StringResources.StringTable.GetString(2206));
            generator.AddToCell2(StringResources.StringTable.GetString(27224));
            generator.AddToCell2(StringResources.StringTable.GetString(4568));
            generator.AddToCell2(StringResources.StringTable.GetString(206));
            return pdfPTable;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDrawingSection(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // The section is numbered under the chapter held in globalCache.chap.
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(4514), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(4514)), section);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(5814)), section);
            // Each label string is joined directly to a cached value, with no separator added
            // here.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(21356) + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(1086) + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(5814)), section);
            PdfPTable pdfTable = CreateItemTable(pdfGenerate);
            // Drops back to 9 points so the data rows do not keep the header's 10-point style-1
            // font.
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
            XmlNodeList selectNodes = globalCache.ReadNodes(StringResources.StringTable.GetString(25886));
            foreach (XmlNode xmlNode in selectNodes)
            {
                XmlElement xmlElement = (XmlElement)xmlNode;
                // Four cells per element match the four columns, so each element fills one row. A
                // missing attribute gives an empty string.
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(346)));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(1608)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.GetString(366))), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(392)), 1, 1);
            }
            // The table goes into the section only after all rows are added. If no nodes are
            // found, only the header row appears.
            pdfGenerate.AddInSection(pdfTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
