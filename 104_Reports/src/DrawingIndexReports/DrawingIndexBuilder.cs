/*
 * Builds the drawing-index section of a PDF report from an XML tree held in the data cache.
 * WriteDrawingIndex writes a title and a heading line into a new section of the cached chapter,
 * then builds an eight-column table whose header takes row 0. WriteIndexNodes walks the XML
 * depth-first, turning group elements into header-styled rows and leaf elements into plain rows. A
 * single counter passed by reference numbers every row, so the numbering runs on across nesting
 * levels. The table and chapter are committed only when the source node exists.
 */
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using StringResources;

namespace DrawingIndexReports
{
    class DrawingIndexBuilder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateIndexHeaderTable(PDFGenerate pdfDoc)
        {
            pdfDoc.SetFont(Lookup.GetString(0), 10.0f, 1);
            // Eight relative widths, one per column, summing to 18, so column 2 gets 4/18 of the
            // table width and column 0 gets 1/18.
            float[] array = new float[] { 1, 3, 4, 2, 2, 2, 2, 2 };
            PdfPTable pdfPTable = pdfDoc.CreatePDFTable(8, array);
            // Header cells go to row 0 through pdfDoc with no table argument, so data rows must
            // begin at row 1 to avoid overwriting them.
            pdfDoc.AddToCell2(Lookup.GetString(102), 0, 0, 1, 1, 1);
            pdfDoc.AddToCell2(Lookup.GetString(5398), 0, 1, 1, 1, 1);
            pdfDoc.AddToCell2(Lookup.GetString(15174), 0, 2, 1, 1, 1);
            pdfDoc.AddToCell2(Lookup.GetString(5410), 0, 3, 1, 1, 1);
            pdfDoc.AddToCell2(Lookup.GetString(1332), 0, 4, 1, 1, 1);
            pdfDoc.AddToCell2(Lookup.GetString(178), 0, 5, 1, 1, 1);
            pdfDoc.AddToCell2(Lookup.GetString(192), 0, 6, 1, 1, 1);
            pdfDoc.AddToCell2(Lookup.GetString(206), 0, 7, 1, 1, 1);
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddItemRow(PDFGenerate pdfDoc, XmlElement itemElement, int index)
        {
            // Uses the two-argument SetFont, unlike the header and group rows, which pass a
            // trailing 1, so item rows are styled differently from both.
            pdfDoc.SetFont(Lookup.GetString(0), 10.0f);
            pdfDoc.AddToCell2(itemElement.GetAttribute(Lookup.GetString(374)), index, 0, 1, 1, 1, 1);
            pdfDoc.AddToCell2(itemElement.GetAttribute(Lookup.GetString(5584)), index, 1, 1, 1, 1, 1);
            pdfDoc.AddToCell2(itemElement.GetAttribute(Lookup.GetString(224)), index, 2, 1, 1, 0, 1);
            pdfDoc.AddToCell2(itemElement.GetAttribute(Lookup.GetString(236)), index, 3, 1, 1, 1, 1);
            pdfDoc.AddToCell2(itemElement.GetAttribute(Lookup.GetString(244)), index, 4, 1, 1, 1, 1);
            pdfDoc.AddToCell2(ElvaLio.JTQDPDFCreate.StrConvert(itemElement.GetAttribute(Lookup.GetString(252))), index, 5, 1, 1, 2, 1);
            pdfDoc.AddToCell2(ElvaLio.JTQDPDFCreate.StrConvert(itemElement.GetAttribute(Lookup.GetString(260))), index, 6, 1, 1, 2, 1);
            // XmlElement.GetAttribute returns an empty string for a missing attribute, so the
            // fallback attribute is used when the first one is absent or empty.
            string text = "";
            text = ((!string.IsNullOrEmpty(itemElement.GetAttribute(Lookup.GetString(392)))) ? itemElement.GetAttribute(Lookup.GetString(392)) : itemElement.GetAttribute(Lookup.GetString(15186)));
            pdfDoc.AddToCell2(text, index, 7, 1, 1, 2, 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddGroupRow(PDFGenerate pdfDoc, XmlElement itemElement, int index)
        {
            // Same font call as the header. The cells match AddItemRow except column 7, which has
            // no fallback attribute here.
            pdfDoc.SetFont(Lookup.GetString(0), 10.0f, 1);
            pdfDoc.AddToCell2(itemElement.GetAttribute(Lookup.GetString(374)), index, 0, 1, 1, 1, 1);
            pdfDoc.AddToCell2(itemElement.GetAttribute(Lookup.GetString(5584)), index, 1, 1, 1, 1, 1);
            pdfDoc.AddToCell2(itemElement.GetAttribute(Lookup.GetString(224)), index, 2, 1, 1, 0, 1);
            pdfDoc.AddToCell2(itemElement.GetAttribute(Lookup.GetString(236)), index, 3, 1, 1, 1, 1);
            pdfDoc.AddToCell2(itemElement.GetAttribute(Lookup.GetString(244)), index, 4, 1, 1, 1, 1);
            pdfDoc.AddToCell2(ElvaLio.JTQDPDFCreate.StrConvert(itemElement.GetAttribute(Lookup.GetString(252))), index, 5, 1, 1, 2, 1);
            pdfDoc.AddToCell2(ElvaLio.JTQDPDFCreate.StrConvert(itemElement.GetAttribute(Lookup.GetString(260))), index, 6, 1, 1, 2, 1);
            pdfDoc.AddToCell2(itemElement.GetAttribute(Lookup.GetString(392)), index, 7, 1, 1, 2, 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDrawingIndex(PDFGenerate pdfDoc, ElvaLio.GlobalCache g_oDataCache)
        {
            // Starts at 1 because row 0 holds the header.
            int index = 1;
            int pageindex = 50;
            Section section = pdfDoc.CreateSection(Lookup.GetString(15194), 1, g_oDataCache.chap);
            pdfDoc.SetFont(Lookup.GetString(478), 16f, 1);
            pdfDoc.AddInSection(pdfDoc.CreateParagraph(1, Lookup.GetString(15194)), section);
            pdfDoc.SetFont(Lookup.GetString(478), 12.0f, 1);
            Phrase phrase = pdfDoc.CreatePhrase(Lookup.GetString(1086));
            pdfDoc.SetFont(Lookup.GetString(516), 12f);
            Chunk text2 = pdfDoc.CreateChunk(g_oDataCache.strDwgcMC + Lookup.GetString(6054) + g_oDataCache.strDwgcBH + Lookup.GetString(6060));
            pdfDoc.AddInSection(pdfDoc.AddChunk(phrase, text2), section);
            PdfPTable pdfPTable = CreateIndexHeaderTable(pdfDoc);
            pdfDoc.SetFont(Lookup.GetString(0), 11f);
            // When ReadNode returns null, only the title and heading reach the section, and the
            // chapter is never added.
            XmlNode xmlNode = g_oDataCache.ReadNode(Lookup.GetString(2392));
            if (xmlNode != null)
            {
                WriteIndexNodes(ref index, ref pageindex, ref pdfPTable, ref section, ref pdfDoc, xmlNode);
                pdfDoc.AddInSection(pdfPTable, section);
                // Runs after the table is placed in the section, so the chapter is added with the
                // table already in it.
                pdfDoc.AddInChapter(g_oDataCache.chap, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void WriteIndexNodes(ref int seq, ref int i, ref PdfPTable table, ref Section section, ref PDFGenerate pdfDoc, XmlNode node)
        {
            // Child nodes with any other local name, including text and comments, are skipped and
            // use up no row number.
            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode.LocalName == Lookup.GetString(1212))
                {
                    AddItemRow(pdfDoc, (XmlElement)childNode, seq);
                    seq++;
                }
                else if (childNode.LocalName == Lookup.GetString(700))
                {
                    // A group's own row comes before its children. For example, a group holding
                    // two items, written with seq at 1, takes row 1, its items take rows 2 and 3,
                    // and the next sibling takes row 4.
                    AddGroupRow(pdfDoc, (XmlElement)childNode, seq);
                    seq++;
                    // Recursion depth follows XML nesting depth. Passing seq by reference carries
                    // the updated count back to the caller's loop.
                    WriteIndexNodes(ref seq, ref i, ref table, ref section, ref pdfDoc, childNode);
                }
            }
        }
    }
}
