/*
 * Renders one PDF section under the chapter held in globalCache: a title, a label line, then a
 * three-column table of grouped XML entries with a grand total. Each group element yields a row
 * with a blank amount. That row is followed by one row per child element carrying its rounded
 * amount. Only child amounts enter the total.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using Alvorio.ZTB.Core;

namespace Reports
{
    public class QtxmReport
    {
        [System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(PDFGenerate pdf)
        {
            // The header uses the title style argument; the font is reset to plain 9 point before
            // the data rows.
            pdf.SetFont(global::StringTable.StringTable.Get(0), 9f, 1);
            float[] widths = new float[] { 1f, 4f, 2f };
            iTextSharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(3, widths);
            table.HeaderRows = 1;
            pdf.AddToCell2(global::StringTable.StringTable.Get(8));
            pdf.AddToCell2(global::StringTable.StringTable.Get(4180));
            pdf.AddToCell2(global::StringTable.StringTable.Get(4354));
            return table;

        }

        [System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteQtxm(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            iTextSharp.text.Section chap = pdfGenerate.CreateSection(global::StringTable.StringTable.Get(14234), 1, globalCache.chap);

            pdfGenerate.SetFont(global::StringTable.StringTable.Get(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, global::StringTable.StringTable.Get(14234)), chap);

            pdfGenerate.SetFont(global::StringTable.StringTable.Get(0), 9f);

            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(global::StringTable.StringTable.Get(232));
            iTextSharp.text.Chunk ck = pdfGenerate.CreateChunk(globalCache.strDwgcMC + global::StringTable.StringTable.Get(246) + globalCache.strDwgcBH + global::StringTable.StringTable.Get(252));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, ck), chap);

            iTextSharp.text.pdf.PdfPTable table = CreateHeaderTable(pdfGenerate);
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes(global::StringTable.StringTable.Get(14350));
            pdfGenerate.SetFont(global::StringTable.StringTable.Get(0), 9f);
            double total = 0;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode childnode = nodes[i];
                XmlElement childe = (XmlElement)childnode;
                // Numbers come from each element's own attribute rather than a counter, for groups
                // and children alike.
                pdfGenerate.AddToCell2(childe.GetAttribute(global::StringTable.StringTable.Get(4732)));
                pdfGenerate.AddToCell2_Left(childe.GetAttribute(global::StringTable.StringTable.Get(2564)), 1, 1);
                // Group rows leave the amount cell blank so that every row still has three cells.
                pdfGenerate.AddToCell2_Right("", 1, 1);
                XmlNodeList childNodes = childnode.ChildNodes;
                // Every child must be an element; a text, comment or whitespace node fails the
                // cast and throws.
                foreach (XmlElement item in childNodes)
                {
                    pdfGenerate.AddToCell2(item.GetAttribute(global::StringTable.StringTable.Get(4732)));
                    pdfGenerate.AddToCell2_Left(item.GetAttribute(global::StringTable.StringTable.Get(2564)), 1, 1);
                    double amount = Convert.ToDouble(item.GetAttribute(global::StringTable.StringTable.Get(2602)) == "" ? global::StringTable.StringTable.Get(408) : item.GetAttribute(global::StringTable.StringTable.Get(2602)));
                    // The unrounded amount is summed and only the sum is rounded. So two amounts
                    // of 0.125 print as 0.13 each but total 0.25, not 0.26.
                    total += amount;
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
            }
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(global::StringTable.StringTable.Get(496), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            pdfGenerate.AddInSection(table, chap);
            // Called last, once the table is in the section.
            pdfGenerate.NewSectionPage(chap);

        }
    }
}
