/*
 * Builds one PDF section holding a cost table read from the cached XML document. WriteDWGCJS picks
 * a title by Jsfs, writes a heading and a project line, and sets up the header row through
 * CreateCostTable. WriteCostRows then walks the XML tree depth-first, writing one row per selected
 * node before its children. Cells are added through the shared PDFGenerate object rather than to
 * the returned table, so the order of these calls sets the order of the cells.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using Alvorio.PingBiao.QingBiao;
using PdfWriterDialog;
using StringResources;

namespace PdfReports2
{
    public class DwgPdfExporter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateCostTable(PDFGenerate pdf)
        {
            // Relative column widths summing to 14, so the second and third columns each get 3/14
            // of the table width (about 21 percent) and the others 2/14.
            float[] widths = new float[6]
            {
        2f,
        3f,
        3f,
        2f,
        2f,
        2f
            };
            PdfPTable table = pdf.CreatePDFTable(6, widths);
            // With HeaderRows set to 1, iTextSharp repeats the first row, made of the six header
            // cells added below, at the top of each page the table spans.
            table.HeaderRows = 1;
            // Header text is set in 9 point before the six header cells are added, one per column.
            pdf.SetFont(StringTable.VG969pDU4y(0), 9f);
            pdf.AddToCell2(StringTable.VG969pDU4y(8));
            pdf.AddToCell2(StringTable.VG969pDU4y(133856));
            pdf.AddToCell2(StringTable.VG969pDU4y(141038));
            pdf.AddToCell2(StringTable.VG969pDU4y(148448));
            pdf.AddToCell2(StringTable.VG969pDU4y(148464));
            pdf.AddToCell2(StringTable.VG969pDU4y(1620));
            return table;
        }

        /// <summary>
        /// Writes the whole section for one file: filemc is placed inside the heading text, and the
        /// section joins the chapter held in globalCache.chap.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDWGCJS(PDFGenerate pdfGenerate, GlobalCache globalCache, string Jsfs, string filemc)
        {
            Section section = null;
            // The two branches differ only in the section title and the text around filemc; any
            // Jsfs not equal to the looked-up value takes the else branch.
            if (Jsfs == StringTable.VG969pDU4y(2130))
            {
                section = pdfGenerate.CreateSection(StringTable.VG969pDU4y(148480), 1, globalCache.chap);
                pdfGenerate.SetFont(StringTable.VG969pDU4y(0), 18f, 1);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.VG969pDU4y(148870) + filemc + StringTable.VG969pDU4y(148902)), section);
            }
            else
            {
                section = pdfGenerate.CreateSection(StringTable.VG969pDU4y(148566), 1, globalCache.chap);
                pdfGenerate.SetFont(StringTable.VG969pDU4y(0), 18f, 1);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.VG969pDU4y(148922) + filemc + StringTable.VG969pDU4y(148954)), section);
            }
            // The heading was set at 18 point, so the font goes back to 9 point before the project
            // line and the table rows.
            pdfGenerate.SetFont(StringTable.VG969pDU4y(0), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(StringTable.VG969pDU4y(134));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC + StringTable.VG969pDU4y(148652) + globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = CreateCostTable(pdfGenerate);
            // If summaryNode is not found, summaryElement is null, and a row whose attribute
            // selects a summary value throws NullReferenceException. If rootNode is not found,
            // WriteCostRows throws when it selects children.
            XmlNode rootNode = globalCache.doc_temp.SelectSingleNode(StringTable.VG969pDU4y(148974));
            XmlNode summaryNode = globalCache.doc_temp.SelectSingleNode(StringTable.VG969pDU4y(149000));
            XmlElement summaryElement = (XmlElement)summaryNode;
            // Rows are emitted through pdfGenerate before the table is added to the section, and
            // NewSectionPage runs last.
            WriteCostRows(pdfGenerate, globalCache, rootNode, summaryElement);
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
        /// <summary>
        /// Recursively writes one row per node selected under parent, in pre-order: each node's row
        /// comes before the rows of its own descendants. Nodes that the filter below skips still
        /// have their children visited, because the recursive call sits outside the branches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteCostRows(PDFGenerate pdf, GlobalCache cache, XmlNode parent, XmlElement summary)
        {
            foreach (XmlNode node in parent.SelectNodes(StringTable.VG969pDU4y(142254)))
            {
                // Every selected node must be an element, otherwise this cast throws
                // InvalidCastException.
                XmlElement element=(XmlElement)node;
                string attribute = element.GetAttribute(StringTable.VG969pDU4y(149026));
                // This kind of row starts with one cell given arguments 1, 2 instead of 1, 1 and
                // makes five cell calls, where the other branch makes six.
                if (attribute == StringTable.VG969pDU4y(5228))
                {
                    pdf.AddToCell2(StringTable.VG969pDU4y(141550), 1, 2);
                    pdf.AddToCell2_Left(element.GetAttribute(StringTable.VG969pDU4y(149038)), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute(StringTable.VG969pDU4y(140738))), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringTable.VG969pDU4y(140750))), 1, 1);
                    pdf.AddToCell2(element.GetAttribute(StringTable.VG969pDU4y(135448)));
                }
                else if (attribute != StringTable.VG969pDU4y(5170) && attribute != StringTable.VG969pDU4y(5194))
                {
                    pdf.AddToCell2(element.GetAttribute(StringTable.VG969pDU4y(137284)));
                    pdf.AddToCell2_Left(element.GetAttribute(StringTable.VG969pDU4y(149054)), 1, 1);
                    pdf.AddToCell2_Left(element.GetAttribute(StringTable.VG969pDU4y(149038)), 1, 1);
                    // For ten listed attribute values, the value column is taken from the matching
                    // attribute of the summary element instead of the row. Any other value falls
                    // through to the row's own attribute in the final else.
                    if (element.GetAttribute(StringTable.VG969pDU4y(149026)) == StringTable.VG969pDU4y(146250))
                        pdf.AddToCell2_Right(PDFGenerate.ConvertFl(summary.GetAttribute(StringTable.VG969pDU4y(149066))), 1, 1);
                    else if (element.GetAttribute(StringTable.VG969pDU4y(149026)) == StringTable.VG969pDU4y(4922))
                        pdf.AddToCell2_Right(PDFGenerate.ConvertFl(summary.GetAttribute(StringTable.VG969pDU4y(149084))), 1, 1);
                    else if (element.GetAttribute(StringTable.VG969pDU4y(149026)) == StringTable.VG969pDU4y(5064))
                        pdf.AddToCell2_Right(PDFGenerate.ConvertFl(summary.GetAttribute(StringTable.VG969pDU4y(141854))), 1, 1);
                    else if (element.GetAttribute(StringTable.VG969pDU4y(149026)) == StringTable.VG969pDU4y(148786))
                        pdf.AddToCell2_Right(PDFGenerate.ConvertFl(summary.GetAttribute(StringTable.VG969pDU4y(149098))), 1, 1);
                    else if (element.GetAttribute(StringTable.VG969pDU4y(149026)) == StringTable.VG969pDU4y(148800))
                        pdf.AddToCell2_Right(PDFGenerate.ConvertFl(summary.GetAttribute(StringTable.VG969pDU4y(149116))), 1, 1);
                    else if (element.GetAttribute(StringTable.VG969pDU4y(149026)) == StringTable.VG969pDU4y(148814))
                        pdf.AddToCell2_Right(PDFGenerate.ConvertFl(summary.GetAttribute(StringTable.VG969pDU4y(149134))), 1, 1);
                    else if (element.GetAttribute(StringTable.VG969pDU4y(149026)) == StringTable.VG969pDU4y(148828))
                        pdf.AddToCell2_Right(PDFGenerate.ConvertFl(summary.GetAttribute(StringTable.VG969pDU4y(149152))), 1, 1);
                    else if (element.GetAttribute(StringTable.VG969pDU4y(149026)) == StringTable.VG969pDU4y(148842))
                        pdf.AddToCell2_Right(PDFGenerate.ConvertFl(summary.GetAttribute(StringTable.VG969pDU4y(149170))), 1, 1);
                    else if (element.GetAttribute(StringTable.VG969pDU4y(149026)) == StringTable.VG969pDU4y(2074))
                        pdf.AddToCell2_Right(PDFGenerate.ConvertFl(summary.GetAttribute(StringTable.VG969pDU4y(149188))), 1, 1);
                    else if (element.GetAttribute(StringTable.VG969pDU4y(149026)) == StringTable.VG969pDU4y(6004))
                        pdf.AddToCell2_Right(PDFGenerate.ConvertFl(summary.GetAttribute(StringTable.VG969pDU4y(149200))), 1, 1);
                    else
                        pdf.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute(StringTable.VG969pDU4y(140738))), 1, 1);
                    // The last two columns always come from the row element itself, whichever
                    // source fed the value column.
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringTable.VG969pDU4y(140750))), 1, 1);
                    pdf.AddToCell2(element.GetAttribute(StringTable.VG969pDU4y(135448)));
                }
                // Recursion depth equals the nesting depth of the XML, so each level adds a stack
                // frame.
                WriteCostRows(pdf, cache, node, summary);
            }
        }
    }
}
