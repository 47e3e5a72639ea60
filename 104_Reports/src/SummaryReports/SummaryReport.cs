/*
 * Builds a report section with a title, a labelled value line from the cache and a five-column
 * table filled from a query on the project code. WriteSummary writes the heading and gets the
 * table from CreateHeaderTable. It writes five cells for each queried row, with the price parsed
 * as a double and rounded to two decimals. After the rows it adds one closing row, then adds the
 * table to the section and starts a new section page.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataPdfHelpers;
using Resources;

namespace SummaryReports
{
    internal class SummaryReport {
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
			o.SetFont(StringTable.SgZPiWSWP9(2940), 10, 1);
            // The width weights sum to 12, and the second column is the widest with 4.
            float[] widths = { 1, 4, 2, 2, 3 };
            PdfPTable table = o.CreatePDFTable(5, widths);
            table.HeaderRows = 1;
            o.AddToCell2(StringTable.SgZPiWSWP9(2948));
            o.AddToCell2(StringTable.SgZPiWSWP9(20142));
            o.AddToCell2(StringTable.SgZPiWSWP9(145038));
            o.AddToCell2(StringTable.SgZPiWSWP9(2968));
            o.AddToCell2(StringTable.SgZPiWSWP9(6422));

            return table;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteSummary(PDFGenerate o, ElvaLio.GlobalCache gc)
        {
            iTextSharp.text.Section section = o.CreateSection(StringTable.SgZPiWSWP9(132906), 1, gc.chap);
            o.SetFont(StringTable.SgZPiWSWP9(3178), 16f, 1);
            o.AddInSection(o.CreateParagraph(1, StringTable.SgZPiWSWP9(132906)), section);
			o.SetFont(StringTable.SgZPiWSWP9(3178), 12f, 1);
            Phrase phraseTop = o.CreatePhrase(StringTable.SgZPiWSWP9(3032));
            o.SetFont(StringTable.SgZPiWSWP9(3186), 12f);
            Chunk cjeZh = o.CreateChunk(gc.strDwgcMC);
            o.AddInSection(o.AddChunk(phraseTop, cjeZh), section);
            // 创建明细表
            PdfPTable table = CreateHeaderTable(o);

            o.SetFont(StringTable.SgZPiWSWP9(2940), 10);
            // Single quotes are doubled because the code is spliced into the query text, and a
            // null code becomes empty.
            string projectCode = (gc.strDwgcBH ?? string.Empty).Replace("'", "''");
            DataTable dt = SharedHelpers.QueryTable(gc, StringTable.SgZPiWSWP9(159318) + projectCode + StringTable.SgZPiWSWP9(158382));
            foreach (DataRow row in dt.Rows)
            {
                var djName = row[StringTable.SgZPiWSWP9(3106)].ToString();
                var djNo = row[StringTable.SgZPiWSWP9(3114)].ToString();
                var dwName = row[StringTable.SgZPiWSWP9(6570)].ToString();
                var djSl = row[StringTable.SgZPiWSWP9(8532)].ToString();
                // double.Parse fails on an empty string, so an empty price becomes a fixed table
                // string first, and parsing follows the current culture.
                var djPrice = double.Parse((row[StringTable.SgZPiWSWP9(3122)].ToString() == "" ? StringTable.SgZPiWSWP9(1818) : row[StringTable.SgZPiWSWP9(3122)].ToString()));
                o.AddToCell2(djName);
                o.AddToCell2_Left(djNo, 1, 1);
                o.AddToCell2(dwName);
                // 3.125 is exactly representable as a double, so AwayFromZero gives 3.13, where
                // banker's rounding would give 3.12.
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(djPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                o.AddToCell2_Left(djSl, 1, 1);
            }
            // The closing row has a fixed caption cell with a second value of 3, an empty cell and
            // a second fixed string, so the three cells together fill five columns.
            o.AddToCell2(StringTable.SgZPiWSWP9(4300), 1, 3);
            o.AddToCell2("");
            o.AddToCell2(StringTable.SgZPiWSWP9(147980));
            o.AddInSection(table, section);
            o.NewSectionPage(section);
        }
	}
}
