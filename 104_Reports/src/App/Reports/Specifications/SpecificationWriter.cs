/*
 * Writes a specification section: heading, project line, then a five-column iTextSharp Table with
 * a single header row and one data row for each child of an XML node selected from the cache.
 * After each row FitPage checks the space left. On overflow the row is deleted, the table is
 * flushed to the section, a new page is started, and a fresh table begins with that row written
 * again.
 */
using GlobalCache=ElvaLio.GlobalCache;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using PdfToolkit;

namespace App.Reports.Specifications
{
    internal class SpecificationWriter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static iTextSharp.text.Table CreateSpecTable(PDFGenerate pdf)
        {
            pdf.SetFont(StringTable.Get(0), 10f, 1);
            float[] widths = new float[] {1f, 4f, 2f, 2f, 3f};
            Table table = pdf.CreateTable(5, widths);
            pdf.AddToCell(StringTable.Get(8), 0, 0, 1, 1, 1);
            pdf.AddToCell(StringTable.Get(4014), 0, 1, 1, 1, 1);
            pdf.AddToCell(StringTable.Get(546), 0, 2, 1, 1, 1);
            pdf.AddToCell(StringTable.Get(14838), 0, 3, 1, 1, 1);
            pdf.AddToCell(StringTable.Get(90), 0, 4, 1, 1, 1);
            return table;
        }

        /// <summary>
        /// Writes raw attribute values without NormalizeEmpty and sets no font, so whatever font
        /// the caller last set applies.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AddSpecRow(PDFGenerate pdf, XmlElement element, int row)
        {
            pdf.AddToCell(element.GetAttribute(StringTable.Get(414)), row, 0, 1, 1, 1, 1);
            pdf.AddToCell(element.GetAttribute(StringTable.Get(422)), row, 1, 1, 1, 0, 1);
            pdf.AddToCell(element.GetAttribute(StringTable.Get(708)), row, 2, 1, 1, 0, 1);
            pdf.AddToCell(element.GetAttribute(StringTable.Get(14940)), row, 3, 1, 1, 2, 1);
            pdf.AddToCell(element.GetAttribute(StringTable.Get(474)), row, 4, 1, 1, 0, 1);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteSpecSection(PDFGenerate pdf, GlobalCache cache)
        {
            XmlNode root;
            // Starts at 1 because the header uses row 0 only.
            int rowIndex = 1;
            Section section = pdf.CreateSection(StringTable.Get(14856), 1, cache.chap);
            pdf.SetFont(StringTable.Get(8638), 16f, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, StringTable.Get(14856)), section);
            pdf.SetFont(StringTable.Get(8638), 12f, 1);
            Phrase projectPhrase = pdf.CreatePhrase(StringTable.Get(232));
            pdf.SetFont(StringTable.Get(8646), 12f);
            Chunk projectChunk = pdf.CreateChunk(cache.strDwgcMC + StringTable.Get(246) + cache.strDwgcBH +
                                     StringTable.Get(252));
            pdf.AddInSection(pdf.AddChunk(projectPhrase, projectChunk), section);
            Table table = CreateSpecTable(pdf);
            pdf.SetFont(StringTable.Get(0), 11f);
            root = DocumentHelper.SelectXmlNode(cache,
                StringTable.Get(13992) + cache.strDwgcBH + StringTable.Get(29888));
            int bottomMargin = 50;
            // Every child is cast to XmlElement without a name check, so a non-element child
            // throws InvalidCastException.
            foreach (XmlNode specNode in root.ChildNodes)
            {
                AddSpecRow(pdf, (XmlElement) specNode, rowIndex);
                rowIndex++;
                if (!pdf.FitPage(bottomMargin))
                {
                    // The margin drops from 50 to 10 after the first overflow. This path calls
                    // NewPage rather than NewSectionPage, and it must set the 11-point font again
                    // because CreateSpecTable leaves its 10-point header font active.
                    bottomMargin = 10;
                    pdf.DeleteLastRow();
                    rowIndex = 1;
                    pdf.AddInSection(table, section);
                    pdf.NewPage();
                    table = CreateSpecTable(pdf);
                    pdf.SetFont(StringTable.Get(0), 11f);
                    AddSpecRow(pdf, (XmlElement) specNode, rowIndex);
                    rowIndex++;
                }
            }

            // The last table is flushed after the loop, holding only the header when the node had
            // no children.
            pdf.AddInSection(table, section);
            pdf.NewSectionPage(section);
        }
    }
}
