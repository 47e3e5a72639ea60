/*
 * Writes a PDF report section listing rows from one query keyed by cache.strDwgcBH in a
 * five-column table. WriteItemsSection adds the titled section and a label line showing
 * cache.strDwgcMC, then gets the table and header from CreateItemsTable. It writes four values
 * plus an empty fifth cell per row and closes the table with a footer row before adding it to the
 * section.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace oebNJotb8xUrZBpCJr
{
    class ItemsReport
    {
        /// <summary>
        /// Doubles single quotes (A'B becomes A''B) so cache.strDwgcBH stays inside its quoted SQL
        /// literal; null becomes an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateItemsTable(PDFGenerate o)
        {
            o.SetFont(Resources.StringDecoder.dAQdNKeaQb(3068), 10f, 1);
            // Widths 1:6:2:2:2 out of 13, giving the second column about 46% of the table.
            float[] widths = new float[5]
            {
                1f,
                6f,
                2f,
                2f,
                2f
            };
            PdfPTable colwidth = o.CreatePDFTable(5, widths);
            colwidth.HeaderRows = 1;
            o.AddToCell2(Resources.StringDecoder.dAQdNKeaQb(3076));
            o.AddToCell2(Resources.StringDecoder.dAQdNKeaQb(20446));
            o.AddToCell2(Resources.StringDecoder.dAQdNKeaQb(14320));
            o.AddToCell2(Resources.StringDecoder.dAQdNKeaQb(20482));
            o.AddToCell2(Resources.StringDecoder.dAQdNKeaQb(3096));
            return colwidth;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteItemsSection(PDFGenerate o, ElvaLio.GlobalCache cache)
        {
            Section section = o.CreateSection(Resources.StringDecoder.dAQdNKeaQb(160362), 1, cache.chap);
            o.SetFont(Resources.StringDecoder.dAQdNKeaQb(3306), 16f, 1);
            o.AddInSection(o.CreateParagraph(1, Resources.StringDecoder.dAQdNKeaQb(160362)), section);
            o.SetFont(Resources.StringDecoder.dAQdNKeaQb(3306), 12f, 1);
            Phrase phrase = o.CreatePhrase(Resources.StringDecoder.dAQdNKeaQb(3160));
            o.SetFont(Resources.StringDecoder.dAQdNKeaQb(3314), 12f);
            Chunk chunk = o.CreateChunk(cache.strDwgcMC);
            o.AddInSection(o.AddChunk(phrase, chunk), section);
            PdfPTable colwidth = CreateItemsTable(o);
            o.SetFont(Resources.StringDecoder.dAQdNKeaQb(3068), 10f);
            DataTable dataTable = DataAccess.DataTableQuery.GetDataTable(cache, Resources.StringDecoder.dAQdNKeaQb(155758) + EscapeSql(cache.strDwgcBH) + Resources.StringDecoder.dAQdNKeaQb(159862));
            foreach (DataRow row in dataTable.Rows)
            {
                string serialNo = row[Resources.StringDecoder.dAQdNKeaQb(3234)].ToString();
                string name = row[Resources.StringDecoder.dAQdNKeaQb(3242)].ToString();
                string description = row[Resources.StringDecoder.dAQdNKeaQb(12110)].ToString();
                string rate = row[Resources.StringDecoder.dAQdNKeaQb(12122)].ToString();
                o.AddToCell2(serialNo);
                o.AddToCell2_Left(name, 1, 1);
                o.AddToCell2_Left(description, 1, 1);
                // The rate string goes through ConvertFl; the fifth cell is left blank in every
                // row.
                o.AddToCell2_Right(PDFGenerate.ConvertFl(rate), 1, 1);
                o.AddToCell2_Right("", 1, 1);
            }
            // Footer row: a decoded label spanning the first four columns plus one empty cell
            // makes five cells, exactly one row; with no query results the table holds only the
            // header and this footer.
            o.AddToCell2(Resources.StringDecoder.dAQdNKeaQb(4648), 1, 4);
            o.AddToCell2_Right("", 1, 1);
            o.AddInSection(colwidth, section);
            o.NewSectionPage(section);
        }
    }
}
