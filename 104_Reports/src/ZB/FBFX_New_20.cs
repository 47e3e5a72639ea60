/*
 * Renders one PDF report chapter: a titled section, a caption built from two globalCache strings,
 * and an eight-column table filled from a cached XML node. WriteFbfx opens the section and gets
 * the headed table from CreateFbfxTable. It then writes each record's cells through pdfGenerate,
 * which takes no table argument, so cells must arrive in strict column order after the table is
 * created. The finished table is added to the section, and a new page follows.
 */
namespace ZB
{
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PdfWriterDialog;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Xml;

    public class FBFX_New_20
    {
        /// <summary>
        /// Creates the eight-column table and writes its header row, which HeaderRows = 1 makes
        /// iTextSharp repeat on every page the table spans; the caller then adds body cells to it
        /// through pdfGenerate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateFbfxTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont(Resources.StringLookup.GetString(2170), 9f, 1);
            // Relative widths sum to 18, so the fourth column gets 4/18 of the table width and the
            // first and fifth 1/18 each.
            float[] widths = new float[] { 1f, 3f, 3f, 4f, 1f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(8, widths);
            table.HeaderRows = 1;
            // Six single header cells come first; the nested table added last occupies the two
            // remaining header slots, which body rows fill with blanks.
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(2178));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(66742));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(13928));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(10586));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(69324));
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(66766));
            // A two-column inner table gives a two-level header: its first cell, created with the
            // same 1, 2 arguments, heads the pair, and the next two cells label the columns
            // beneath it.
            widths = new float[] { 2f, 2f };
            PdfPTable table2 = pdfGenerate.CreatePDFTable(widths);
            table2.AddCell(pdfGenerate.CreateCell2(Resources.StringLookup.GetString(2220), 1, 2));
            table2.AddCell(pdfGenerate.CreateCell2(Resources.StringLookup.GetString(4880)));
            table2.AddCell(pdfGenerate.CreateCell2(Resources.StringLookup.GetString(4228)));
            pdfGenerate.AddToCell2((IElement)table2, 1, 2);
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section chapter = pdfGenerate.CreateSection(Resources.StringLookup.GetString(5734), 1, globalCache.chap);
            pdfGenerate.SetFont(Resources.StringLookup.GetString(2170), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Resources.StringLookup.GetString(5734)), chapter);
            pdfGenerate.SetFont(Resources.StringLookup.GetString(2170), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(Resources.StringLookup.GetString(2300));
            // Caption text is the two globalCache values, each followed by a fixed resource
            // string, appended to a labelled phrase.
            Chunk chunk = pdfGenerate.CreateChunk((globalCache.strDwgcMC + Resources.StringLookup.GetString(2314)) + globalCache.strDwgcBH + Resources.StringLookup.GetString(2320));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), chapter);
            // The table header is written at the bold setting, so the 9-point body font is set
            // again before rows are written.
            PdfPTable table = FBFX_New_20.CreateFbfxTable(pdfGenerate, globalCache);
            pdfGenerate.SetFont(Resources.StringLookup.GetString(2170), 9f);
            // Each child of this node is cast to XmlElement, so a comment or text child would
            // throw InvalidCastException.
            XmlNode node = globalCache.ReadNode_Temp(Resources.StringLookup.GetString(69338));
            foreach (XmlNode node2 in node.ChildNodes)
            {
                XmlElement element = (XmlElement)node2;
                // Children whose local name matches this key act as containers: their own children
                // become rows and the container writes nothing itself. Only one level of nesting
                // is unpacked.
                if (node2.LocalName == Resources.StringLookup.GetString(8400))
                {
                    foreach (XmlNode node3 in node2.ChildNodes)
                    {
                        XmlElement element2 = (XmlElement)node3;
                        // Eight cells per record, matching the columns. GetAttribute returns an
                        // empty string for an absent attribute, so a missing field prints as a
                        // blank cell.
                        pdfGenerate.AddToCell2(element2.GetAttribute(Resources.StringLookup.GetString(2736)));
                        pdfGenerate.AddToCell2(element2.GetAttribute(Resources.StringLookup.GetString(4678)));
                        pdfGenerate.AddToCell2_Left(element2.GetAttribute(Resources.StringLookup.GetString(2744)), 1, 1);
                        pdfGenerate.AddToCell2_Left(element2.GetAttribute(Resources.StringLookup.GetString(8422)), 1, 1);
                        pdfGenerate.AddToCell2(element2.GetAttribute(Resources.StringLookup.GetString(4246)));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute(Resources.StringLookup.GetString(2372))), 1, 1);
                        // The last two columns, under the nested header pair, are left empty.
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                }
                else
                {
                    pdfGenerate.AddToCell2(element.GetAttribute(Resources.StringLookup.GetString(2736)));
                    pdfGenerate.AddToCell2(element.GetAttribute(Resources.StringLookup.GetString(4678)));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute(Resources.StringLookup.GetString(2744)), 1, 1);
                    pdfGenerate.AddToCell2_Left(element.GetAttribute(Resources.StringLookup.GetString(8422)), 1, 1);
                    pdfGenerate.AddToCell2(element.GetAttribute(Resources.StringLookup.GetString(4246)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringLookup.GetString(2372))), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
            }
            // Closing row of eight cells with its label in the third column; nothing is summed, so
            // the amount column stays blank.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(Resources.StringLookup.GetString(3116));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right("", 1, 1);
            // The table joins the section only after every row is in; NewSectionPage then ends the
            // chapter.
            pdfGenerate.AddInSection(table, chapter);
            pdfGenerate.NewSectionPage(chapter);
        }
    }
}
