/*
 * Writes one report section to a PDF: a large title, a line of text built from two values held in
 * the global cache, and a six-column table of rows read from an XML node in that cache.
 * CreateHeaderTable sets up the table and its header row. WriteFbfx then walks the node's children
 * and numbers the rows from one shared counter. A child with a particular name forms a group: it
 * gets an unnumbered heading row, followed by one numbered row for each of its own children.
 */
using Alvorio.ZTB.Core;
using ElvaLio;
using System;
using System.Xml;
using iTextSharp.text.pdf;

namespace FbfxReports
{
    public class FbfxReport
    {
        /// <summary>
        /// Sets a 9-point font, creates the six-column table, and adds the six fixed header
        /// captions through the generator before any data rows are added.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont(StringTable.StringTable.vPiPZgPySc(0), 9, 1);

            // Relative column widths: the third and fourth columns are four times as wide as the
            // first, and the others are twice as wide.
            float[] s = new float[] { 1, 2, 4, 4, 2, 2 };
            iTextSharp.text.pdf.PdfPTable x = o.CreatePDFTable(6, s);
            // iTextSharp repeats the first row of the table as a header on every page the table
            // spans.
            x.HeaderRows = 1;
            o.AddToCell2(StringTable.StringTable.vPiPZgPySc(8));
            o.AddToCell2(StringTable.StringTable.vPiPZgPySc(4168));
            o.AddToCell2(StringTable.StringTable.vPiPZgPySc(4180));
            o.AddToCell2(StringTable.StringTable.vPiPZgPySc(27054));
            o.AddToCell2(StringTable.StringTable.vPiPZgPySc(546));
            o.AddToCell2(StringTable.StringTable.vPiPZgPySc(4464));
            return x;
        }

        /// <summary>
        /// Fills a section under the cached chapter, adds the finished table to it, and then starts
        /// a new page.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection(StringTable.StringTable.vPiPZgPySc(27110), 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.StringTable.vPiPZgPySc(0), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.StringTable.vPiPZgPySc(27110)), section);


            pdfGenerate.SetFont(StringTable.StringTable.vPiPZgPySc(0), 9);
            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(StringTable.StringTable.vPiPZgPySc(232));
            // The chunk puts two cached strings between fixed text pieces and is joined to the
            // phrase, so both print on one line.
            iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.StringTable.vPiPZgPySc(246) + globalCache.strDwgcBH + StringTable.StringTable.vPiPZgPySc(252));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            PdfPTable PdfPTable_Data = CreateHeaderTable(pdfGenerate);

            pdfGenerate.SetFont(StringTable.StringTable.vPiPZgPySc(0), 9);

            XmlNode node = globalCache.ReadNode_Temp(StringTable.StringTable.vPiPZgPySc(5460));
            // One counter serves both groups and plain rows, so numbering runs on across groups.
            // For example, a group with two children followed by a plain element numbers 1, 2, 3,
            // and the heading row gets no number.
            int i = 1;
            foreach (XmlNode document in node)
            {
                // The cast throws InvalidCastException if a child is not an element, such as a
                // comment node.
                XmlElement Doc = (XmlElement)document;

                if (document.LocalName == StringTable.StringTable.vPiPZgPySc(5494))
                {
                    // The heading row still adds all six cells, so the rows that follow keep their
                    // column alignment; only the third cell carries the group's attribute.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(Doc.GetAttribute(StringTable.StringTable.vPiPZgPySc(2564)));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    foreach (XmlNode node_1 in document)
                    {
                        XmlElement element = (XmlElement)node_1;
                        pdfGenerate.AddToCell2((i++).ToString());
                        pdfGenerate.AddToCell2(element.GetAttribute(StringTable.StringTable.vPiPZgPySc(4792)));
                        pdfGenerate.AddToCell2_Left(element.GetAttribute(StringTable.StringTable.vPiPZgPySc(2564)), 1, 1);
                        pdfGenerate.AddToCell2_Left(element.GetAttribute(StringTable.StringTable.vPiPZgPySc(6638)), 1, 1);
                        pdfGenerate.AddToCell2(element.GetAttribute(StringTable.StringTable.vPiPZgPySc(3948)));
                        double num = Convert.ToDouble((element.GetAttribute(StringTable.StringTable.vPiPZgPySc(3960)) == "") ? StringTable.StringTable.vPiPZgPySc(408) : element.GetAttribute(StringTable.StringTable.vPiPZgPySc(3960)));
                        // The amount is rounded to four decimals, with midpoints going away from
                        // zero (1.23456 becomes 1.2346), and is then formatted by ConvertJE and
                        // aligned right.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 4, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    }
                }
                else
                {
                    pdfGenerate.AddToCell2((i++).ToString());
                    pdfGenerate.AddToCell2(Doc.GetAttribute(StringTable.StringTable.vPiPZgPySc(4792)));
                    pdfGenerate.AddToCell2_Left(Doc.GetAttribute(StringTable.StringTable.vPiPZgPySc(2564)), 1, 1);
                    pdfGenerate.AddToCell2_Left(Doc.GetAttribute(StringTable.StringTable.vPiPZgPySc(6638)), 1, 1);
                    pdfGenerate.AddToCell2(Doc.GetAttribute(StringTable.StringTable.vPiPZgPySc(3948)));
                    double num2 = Convert.ToDouble((Doc.GetAttribute(StringTable.StringTable.vPiPZgPySc(3960)) == "") ? StringTable.StringTable.vPiPZgPySc(408) : Doc.GetAttribute(StringTable.StringTable.vPiPZgPySc(3960)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 4, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
            }

            // The table is added only after every row is filled, and the section then ends with a
            // page break.
            pdfGenerate.AddInSection(PdfPTable_Data, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
