/*
 * Writes one section of a PDF report: a titled section inside cache.chap, a label line built from
 * cache.strDwgcMC and cache.strDwgcBH, and a four-column table filled from a query keyed by
 * cache.strDwgcBH. WriteRemarksSection drives the flow and calls CreateRemarksTable to build the
 * table and its header row before adding rows. Each element takes the font set just before it, so
 * the order of SetFont calls matters.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports.Remarks
{
    class RemarksReport
    {
        /// <summary>
        /// Doubles each single quote, so A'B becomes A''B, which keeps a quote in the value from
        /// ending the SQL literal it is spliced into; null gives an empty string instead of
        /// throwing.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateRemarksTable(PDFGenerate o)
        {
            o.SetFont(Resources.StringDecoder.dAQdNKeaQb(3068), 10f, 1);
            float[] widths = new float[4]
            {
                1f,
                4f,
                4f,
                2f
            };
            PdfPTable colwidth = o.CreatePDFTable(4, widths);
            // iTextSharp repeats this first row, the header added below, at the top of every page
            // the table breaks onto.
            colwidth.HeaderRows = 1;
            // These cell calls name no table, so they rely on the table just made by
            // CreatePDFTable; keep them right after it.
            o.AddToCell2(Resources.StringDecoder.dAQdNKeaQb(3076));
            o.AddToCell2(Resources.StringDecoder.dAQdNKeaQb(8976));
            o.AddToCell2(Resources.StringDecoder.dAQdNKeaQb(9134));
            o.AddToCell2(Resources.StringDecoder.dAQdNKeaQb(6706));
            return colwidth;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteRemarksSection(PDFGenerate o, ElvaLio.GlobalCache cache)
        {
            Section section = o.CreateSection(Resources.StringDecoder.dAQdNKeaQb(154188), 1, cache.chap);
            o.SetFont(Resources.StringDecoder.dAQdNKeaQb(3306), 16f, 1);
            o.AddInSection(o.CreateParagraph(1, Resources.StringDecoder.dAQdNKeaQb(154188)), section);
            o.SetFont(Resources.StringDecoder.dAQdNKeaQb(3306), 12f, 1);
            Phrase phrase = o.CreatePhrase(Resources.StringDecoder.dAQdNKeaQb(3160));
            o.SetFont(Resources.StringDecoder.dAQdNKeaQb(3314), 12f);
            Chunk chunk = o.CreateChunk(cache.strDwgcMC + Resources.StringDecoder.dAQdNKeaQb(6746) + cache.strDwgcBH + Resources.StringDecoder.dAQdNKeaQb(6752));
            o.AddInSection(o.AddChunk(phrase, chunk), section);
            PdfPTable colwidth = CreateRemarksTable(o);
            o.SetFont(Resources.StringDecoder.dAQdNKeaQb(3068), 10f);
            DataTable dataTable = DataAccess.DataTableQuery.GetDataTable(cache, Resources.StringDecoder.dAQdNKeaQb(154208) + EscapeSql(cache.strDwgcBH) + Resources.StringDecoder.dAQdNKeaQb(39684));
            // Each row adds exactly four cells, one per column; an empty result leaves only the
            // header row.
            foreach (DataRow row in dataTable.Rows)
            {
                string serialNo = row[Resources.StringDecoder.dAQdNKeaQb(12760)].ToString();
                string name = row[Resources.StringDecoder.dAQdNKeaQb(3242)].ToString();
                string content = row[Resources.StringDecoder.dAQdNKeaQb(9064)].ToString();
                string unit = row[Resources.StringDecoder.dAQdNKeaQb(6874)].ToString();
                o.AddToCell2(serialNo);
                o.AddToCell2_Left(name, 1, 1);
                o.AddToCell2_Left(content, 1, 1);
                o.AddToCell2(unit);
            }
            o.AddInSection(colwidth, section);
        }
    }
}
