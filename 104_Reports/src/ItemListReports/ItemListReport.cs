/*
 * Builds one section of a PDF report with a title, a labelled line showing a value from the cache,
 * and a five-column table filled from a database query. WriteItemList creates the section and
 * writes the heading text, then calls CreateHeaderTable for the table and its header row. It then
 * queries rows for the cache's project code and writes five cells for each row. Finally it adds
 * the table to the section and starts a new section page.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataPdfHelpers;
using Resources;

namespace ItemListReports
{
    internal class ItemListReport {
		
		/// <summary>
		/// Sets the header font, creates a five-column table with width weights 2, 3, 6, 2, 2 (sum
		/// 15, so the third column gets the widest share), and writes the five captions as its
		/// first row.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
			o.SetFont(StringTable.SgZPiWSWP9(2940), 10, 1);
            float[] widths = { 2, 3, 6, 2,2 };
            PdfPTable table = o.CreatePDFTable(5, widths);
            // HeaderRows = 1 makes iTextSharp repeat the first row at the top of every page the
            // table spans.
            table.HeaderRows = 1;
            o.AddToCell2(StringTable.SgZPiWSWP9(2948));
            o.AddToCell2(StringTable.SgZPiWSWP9(20142));
            o.AddToCell2(StringTable.SgZPiWSWP9(14016));
            o.AddToCell2(StringTable.SgZPiWSWP9(159134));
            o.AddToCell2(StringTable.SgZPiWSWP9(2968));

            return table;
        }

        /// <summary>
        /// Fonts are switched before each text element is created, so each SetFont call affects
        /// only the text built after it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteItemList(PDFGenerate o, ElvaLio.GlobalCache gc)
        {
            iTextSharp.text.Section section = o.CreateSection(StringTable.SgZPiWSWP9(133526), 1, gc.chap);
            o.SetFont(StringTable.SgZPiWSWP9(3178), 16f, 1);
            o.AddInSection(o.CreateParagraph(1, StringTable.SgZPiWSWP9(133526)),section);
			o.SetFont(StringTable.SgZPiWSWP9(3178), 12f, 1);
            Phrase phraseTop = o.CreatePhrase(StringTable.SgZPiWSWP9(3032));
            o.SetFont(StringTable.SgZPiWSWP9(3186), 12f);
            Chunk cjeZh = o.CreateChunk(gc.strDwgcMC);
            o.AddInSection(o.AddChunk(phraseTop, cjeZh),section);
            // 创建明细表
            PdfPTable table = CreateHeaderTable(o);

            o.SetFont(StringTable.SgZPiWSWP9(2940), 10);
            // The code is joined straight into the query text, so single quotes are doubled (A'1
            // becomes A''1), and a null code becomes an empty string.
            string projectCode = (gc.strDwgcBH ?? string.Empty).Replace("'", "''");
            DataTable dt = SharedHelpers.QueryTable(gc, StringTable.SgZPiWSWP9(159148) + projectCode + StringTable.SgZPiWSWP9(158382));
            foreach (DataRow row in dt.Rows)
            {
                var djNo = row[StringTable.SgZPiWSWP9(3106)].ToString();
                var djName = row[StringTable.SgZPiWSWP9(3114)].ToString();
                var dwName = row[StringTable.SgZPiWSWP9(11806)].ToString();
                // Convert.ToDecimal throws FormatException on an empty string, so an empty amount
                // is first swapped for a fixed table string.
                var jeHj = Convert.ToDecimal((row[StringTable.SgZPiWSWP9(11818)].ToString() == "" ? StringTable.SgZPiWSWP9(1818) : row[StringTable.SgZPiWSWP9(11818)].ToString()));
                // Rows whose name matches this value get five empty cells, forming a blank row.
                if (djName == StringTable.SgZPiWSWP9(4300))
                {
                    // Both branches add exactly five cells, matching the table's five columns, so
                    // later rows stay aligned.
                    for (int i = 0; i < 5; i++)
                        o.AddToCell2("");
                }
                else
                {
                    o.AddToCell2(djNo);
                    o.AddToCell2_Left(djName, 1, 1);
                    o.AddToCell2_Left(dwName, 1, 1);
                    // The amount goes through ConvertFl and is right-aligned, and the fifth column
                    // is always left empty.
                    o.AddToCell2_Right(PDFGenerate.ConvertFl(jeHj.ToString()), 1, 1);
                    o.AddToCell2_Right("", 1, 1);
                }
            }
            o.AddInSection(table,section);
            o.NewSectionPage(section);
        }
	}
}
