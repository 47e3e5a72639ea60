/*
 * Builds one report section: a section in globalCache.chap with two title lines and a labeled line
 * carrying globalCache.strDwgcMC, then a nine-column table with one row per node that an XPath
 * query selects from globalCache.doc_temp. WriteCbrZjxx gets the table and its header row from
 * CreateTable, then writes cells in column order. The cell calls name no table, so each row must
 * supply exactly nine values for the next row to start in the first column.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports
{
    public partial class DetailListWriter
    {
        /// <summary>
        /// Sets the 9-point font, then creates the table. The relative widths sum to 19, so the
        /// second column gets 4/19 of the width, the first 1/19 and each other column 2/19.
        /// HeaderRows = 1 makes the nine heading cells written here repeat on each page the table
        /// spans.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
            float[] widths = new float[9]
            {
                1f,
                4f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable table = pdfGenerate.CreatePDFTable(9, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(8));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(136228));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(52));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(74));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(136528));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(136546));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(136566));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(136586));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(1620));
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCbrZjxx(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.VG969pDU4y(136872), 1, globalCache.chap);
            // The title paragraphs are created after the 18-point setting, and the phrase and
            // table after the 9-point one, so moving a SetFont call changes which elements it
            // precedes.
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(136672)), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(136934)), section);
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.VG969pDU4y(134));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = CreateTable(pdfGenerate);
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes(StringResources.StringTable.VG969pDU4y(136736));
            for (int i = 0; i < nodes.Count; i++)
            {
                // The cast throws InvalidCastException if the query selects a node that is not an
                // element. GetAttribute returns an empty string for a missing attribute, so if
                // both joined attributes are missing, the second cell holds only the separator
                // string.
                XmlElement element = (XmlElement)nodes[i];
                // Row numbers count from 1 in node order; with no nodes the table has only its
                // header row.
                pdfGenerate.AddToCell2((i + 1).ToString());
                pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringTable.VG969pDU4y(2370)) + StringResources.StringTable.VG969pDU4y(114) + element.GetAttribute(StringResources.StringTable.VG969pDU4y(40)), 1, 1);
                pdfGenerate.AddToCell2(element.GetAttribute(StringResources.StringTable.VG969pDU4y(52)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringResources.StringTable.VG969pDU4y(74))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringResources.StringTable.VG969pDU4y(136816))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringResources.StringTable.VG969pDU4y(136828))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringResources.StringTable.VG969pDU4y(136840))), 1, 1);
                // This empty cell fills the eighth column, which has a heading but no data,
                // keeping each row at nine cells.
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringTable.VG969pDU4y(1620)), 1, 1);
            }
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
