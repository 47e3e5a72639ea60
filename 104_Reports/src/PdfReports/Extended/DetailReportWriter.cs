/*
 * Builds one report section in a PDF: a title, a line made from two cached values, then an
 * eight-column table filled from the children of one node in a cached XML document, closed by a
 * total row. CreateHeaderTable sets up the table and its header row, and WriteCsxm2 fills it.
 * Cells are passed to the PDFGenerate object rather than to the table, so the order of the
 * AddToCell2 calls alone decides where each value lands, eight per row.
 */
using System;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Runtime.CompilerServices;
namespace PdfReports.Extended
{
    public class DetailReportWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate o)
        {
            o.SetFont(Localization.StringTable.Get(846), 10f, 1);
            // These are relative widths: the fourth column gets 5 of the 20 parts, a quarter of
            // the table width.
            float[] s = new float[] { 1, 3, 3, 5, 2, 2, 2, 2  };
            PdfPTable x = o.CreatePDFTable(8, s);
            // Marks the first row as the header, which iTextSharp repeats at the top of every page
            // the table runs onto.
            x.HeaderRows = 1;
            // The six header cells go through o rather than x. The two-wide nested table added
            // below fills the last two of the eight columns.
            o.AddToCell2(Localization.StringTable.Get(854));
            o.AddToCell2(Localization.StringTable.Get(1108));
            o.AddToCell2(Localization.StringTable.Get(862));
            o.AddToCell2(Localization.StringTable.Get(10584));
            o.AddToCell2(Localization.StringTable.Get(1120));
            o.AddToCell2(Localization.StringTable.Get(10600));
            s = new float[] { 2, 2 };
            // This nested two-column table forms the heading above the last two columns.
            PdfPTable cell = o.CreatePDFTable(s);
            cell.AddCell(o.CreateCell2(Localization.StringTable.Get(10610), 1, 2));
            cell.AddCell(o.CreateCell2(Localization.StringTable.Get(10628)));
            cell.AddCell(o.CreateCell2(Localization.StringTable.Get(10640)));
            o.AddToCell2(cell, 1, 2);
            return x;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCsxm2(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(Localization.StringTable.Get(10652), 1, globalCache.chap);
            pdfGenerate.SetFont(Localization.StringTable.Get(898), 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Localization.StringTable.Get(10652)), section);
            pdfGenerate.SetFont(Localization.StringTable.Get(898), 12f, 1);
            Phrase p1 = pdfGenerate.CreatePhrase(Localization.StringTable.Get(926));
            pdfGenerate.SetFont(Localization.StringTable.Get(8680), 12f);
            Chunk ck1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + Localization.StringTable.Get(7136) + globalCache.strDwgcBH + Localization.StringTable.Get(7142));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1, ck1), section);
            PdfPTable table = CreateHeaderTable(pdfGenerate);
            // The data rows use the regular style. The header was set with style argument 1.
            pdfGenerate.SetFont(Localization.StringTable.Get(846), 10f);

            // SelectSingleNode returns null when nothing matches, so a missing block ends the
            // report with a NullReferenceException at the loop.
            XmlNode nodeBlock = globalCache.doc_temp.SelectSingleNode(Localization.StringTable.Get(10682));
            decimal sum;
            sum = 0;
            // Each child becomes either a group row followed by one row per grandchild, or a
            // single data row. Both shapes emit exactly eight cells, which keeps the columns
            // aligned.
            foreach (XmlNode node in nodeBlock.ChildNodes)
            {
               
                // The cast throws InvalidCastException for any child that is not an element, such
                // as a comment or whitespace text.
                XmlElement nodeE = (XmlElement)node;
                if (node.LocalName == Localization.StringTable.Get(1090))
                {
                    // In a group row only the third cell holds a value, left-aligned, and the
                    // other seven are blank.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(nodeE.GetAttribute(Localization.StringTable.Get(1016)), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    // Iterating as XmlElement casts every grandchild, so the element-only rule
                    // also applies one level down.
                    foreach (XmlElement nodeEE in node.ChildNodes)
                    {
                        pdfGenerate.AddToCell2(nodeEE.GetAttribute(Localization.StringTable.Get(1712)));
                        pdfGenerate.AddToCell2(nodeEE.GetAttribute(Localization.StringTable.Get(1712)));
                        pdfGenerate.AddToCell2_Left(nodeEE.GetAttribute(Localization.StringTable.Get(1016)), 1, 1);
                        pdfGenerate.AddToCell2_Left(nodeEE.GetAttribute(Localization.StringTable.Get(1400)), 1, 1);
                        pdfGenerate.AddToCell2(nodeEE.GetAttribute(Localization.StringTable.Get(1278)));
                        pdfGenerate.AddToCell2_Right(nodeEE.GetAttribute(Localization.StringTable.Get(1286)), 1, 1);
                        pdfGenerate.AddToCell2_Right(nodeEE.GetAttribute(Localization.StringTable.Get(3750)), 1, 1);
                        // An empty attribute is replaced by a fallback table string before
                        // parsing. Any other non-numeric text makes Convert.ToDecimal throw
                        // FormatException, parsed with the current culture. The cell shows the raw
                        // attribute, not the parsed number.
                        sum += Convert.ToDecimal(nodeEE.GetAttribute(Localization.StringTable.Get(4854)) == "" ? Localization.StringTable.Get(2786) : nodeEE.GetAttribute(Localization.StringTable.Get(4854)));
                        pdfGenerate.AddToCell2_Right(nodeEE.GetAttribute(Localization.StringTable.Get(4854)), 1, 1);
                    }
                }
                else
                {
                    
                    // A child that is not a group gets the same eight cells as a grandchild row.
                    pdfGenerate.AddToCell2(nodeE.GetAttribute(Localization.StringTable.Get(1712)));
                    pdfGenerate.AddToCell2(nodeE.GetAttribute(Localization.StringTable.Get(1712)));
                    pdfGenerate.AddToCell2_Left(nodeE.GetAttribute(Localization.StringTable.Get(1016)), 1, 1);
                    pdfGenerate.AddToCell2_Left(nodeE.GetAttribute(Localization.StringTable.Get(1400)), 1, 1);
                    pdfGenerate.AddToCell2(nodeE.GetAttribute(Localization.StringTable.Get(1278)));
                    pdfGenerate.AddToCell2_Right(nodeE.GetAttribute(Localization.StringTable.Get(1286)), 1, 1);
                    pdfGenerate.AddToCell2_Right(nodeE.GetAttribute(Localization.StringTable.Get(3750)), 1, 1);
                    sum += Convert.ToDecimal(nodeE.GetAttribute(Localization.StringTable.Get(4854)) == "" ? Localization.StringTable.Get(2786) : nodeE.GetAttribute(Localization.StringTable.Get(4854)));
                    pdfGenerate.AddToCell2_Right(nodeE.GetAttribute(Localization.StringTable.Get(4854)), 1, 1);
                }
            }
            // In the total row the label spans six columns and the sum spans two, so 6 + 2 = 8.
            pdfGenerate.AddToCell2(Localization.StringTable.Get(3726), 1, 6);
            // Math.Round without a mode rounds halves to even, so 2.345 prints as 2.34 and 2.355
            // as 2.36.
            pdfGenerate.AddToCell2(Math.Round(sum, 2).ToString(), 1, 2);
            // The table is added to the section only after every row has been written.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);

        }
    }
}
