/*
 * Writes a PDF section that lists selected child elements of the cached XML document as a numbered
 * ten-column table. The section heading and a combined label line come first. Then
 * CreateHeaderTable adds the title row, one row follows per element whose filter attribute
 * matches, and finally the table is placed in the section and NewSectionPage is called. Fonts and
 * cells go through the shared PDFGenerate object, so each SetFont call governs the cells added
 * after it.
 */
using Reports.Details;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using System.Runtime.CompilerServices;

namespace Reports.Details
{
    class DetailSectionWriter
    {
        /// <summary>
        /// Builds a ten-column table whose first row holds the column titles. The widths are
        /// relative, so the second column gets four times the first column's share. HeaderRows = 1
        /// makes iTextSharp repeat that title row on each page the table spans. The 9-point font
        /// set here stays in effect for the data rows that WriteDetailSection adds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate doc)
        {
            doc.SetFont(Localization.StringResolver.lFeGTvJw0g(320), 9);
            float[] widths = new float[] { 1, 4, 3, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = doc.CreatePDFTable(10, widths);
            table.HeaderRows = 1;
            doc.AddToCell2(Localization.StringResolver.lFeGTvJw0g(328));
            doc.AddToCell2(Localization.StringResolver.lFeGTvJw0g(7888));
            doc.AddToCell2(Localization.StringResolver.lFeGTvJw0g(7900));
            doc.AddToCell2(Localization.StringResolver.lFeGTvJw0g(7924));
            doc.AddToCell2(Localization.StringResolver.lFeGTvJw0g(4234));
            doc.AddToCell2(Localization.StringResolver.lFeGTvJw0g(384));
            doc.AddToCell2(Localization.StringResolver.lFeGTvJw0g(7946));
            doc.AddToCell2(Localization.StringResolver.lFeGTvJw0g(7954));
            doc.AddToCell2(Localization.StringResolver.lFeGTvJw0g(7962));
            doc.AddToCell2(Localization.StringResolver.lFeGTvJw0g(412));
            return table;
        }
        /// <summary>
        /// Adds the detail section under the chapter held in gs.chap: an 18-point bold heading,
        /// then a 9-point line built from cached strings, then the filtered table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDetailSection(Alvorio.ZTB.Core.PDFGenerate doc, ElvaLio.GlobalCache gs)
        {
            Section section = doc.CreateSection(Localization.StringResolver.lFeGTvJw0g(8730), 1, gs.chap);
            doc.SetFont(Localization.StringResolver.lFeGTvJw0g(320), 18, 1);
            doc.AddInSection(doc.CreateParagraph(1, Localization.StringResolver.lFeGTvJw0g(8730)), section);

            doc.SetFont(Localization.StringResolver.lFeGTvJw0g(320), 9);
            Phrase phrase = doc.CreatePhrase(Localization.StringResolver.lFeGTvJw0g(524));
            // The chunk joins gs.strDwgcMC and gs.strDwgcBH with two resolved separator strings
            // and is appended to the phrase, so the label and the values print as one line.
            Chunk chunk = doc.CreateChunk(gs.strDwgcMC + Localization.StringResolver.lFeGTvJw0g(84) + gs.strDwgcBH + Localization.StringResolver.lFeGTvJw0g(90));
            doc.AddInSection(doc.AddChunk(phrase, chunk), section);

            PdfPTable table = CreateHeaderTable(doc);
            // Row numbers start at 1 and advance only for rows actually written, so skipped
            // elements leave no gaps. For example, if the third of three elements is the only
            // match, it is numbered 1.
            int maxrow = 1;
            XmlNodeList xd = gs.doc_temp.SelectNodes(Localization.StringResolver.lFeGTvJw0g(8888));
            for (int m = 0; m < xd.Count; m++)
            {
                XmlNode xdn = xd[m];
                XmlElement xe = (XmlElement)xdn;
                if (xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(8932)) == Localization.StringResolver.lFeGTvJw0g(8826))
                {
                    // Exactly ten cells are added per row to match the ten columns; adding or
                    // dropping one would shift every later cell into the wrong column.
                    doc.AddToCell2((maxrow++).ToString());
                    doc.AddToCell2_Left(xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(1252)), 1, 1);
                    doc.AddToCell2_Left(xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(1266)), 1, 1);
                    doc.AddToCell2(xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(444)));
                    // Only these two numeric attributes pass through ConvertJE and are
                    // right-aligned; the remaining attributes are written as raw text.
                    doc.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(452))), 1, 1);
                    doc.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(8948))), 1, 1);
                    doc.AddToCell2_Left(xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(8038)), 1, 1);
                    doc.AddToCell2_Left(xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(8046)), 1, 1);
                    doc.AddToCell2_Left(xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(8962)), 1, 1);
                    doc.AddToCell2_Left(xe.GetAttribute(Localization.StringResolver.lFeGTvJw0g(476)), 1, 1);
                }
            }
            // The table is added to the section only after all rows are filled.
            doc.AddInSection(table, section);

            doc.NewSectionPage(section);
        }
    }
}
