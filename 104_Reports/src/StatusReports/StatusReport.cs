/*
 * Builds a report section with a title, a labelled value line from the cache and a six-column
 * table filled from a query on the project code. WriteStatusReport writes the heading, gets the
 * table from CreateHeaderTable, then writes the table one row at a time. A row whose status value
 * matches one of four fixed strings becomes a wide cell followed by one empty cell. Every other
 * row becomes six single cells, with the amount rounded to three decimals.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataPdfHelpers;
using Resources;

namespace StatusReports
{
    internal class StatusReport {
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
			o.SetFont(StringTable.SgZPiWSWP9(2940), 10, 1);
            // The width weights sum to 13, and the second column takes 4 of them.
            float[] widths = { 1, 4, 2, 2, 2, 2 };
            PdfPTable table = o.CreatePDFTable(6, widths);
            table.HeaderRows = 1;
            o.AddToCell2(StringTable.SgZPiWSWP9(2948));
            o.AddToCell2(StringTable.SgZPiWSWP9(20142));
            o.AddToCell2(StringTable.SgZPiWSWP9(6390));
            o.AddToCell2(StringTable.SgZPiWSWP9(8548));
            o.AddToCell2(StringTable.SgZPiWSWP9(8272));
            o.AddToCell2(StringTable.SgZPiWSWP9(6414));

            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteStatusReport(PDFGenerate o, ElvaLio.GlobalCache gc)
        {
            iTextSharp.text.Section section = o.CreateSection(StringTable.SgZPiWSWP9(133016), 1, gc.chap);
            o.SetFont(StringTable.SgZPiWSWP9(3178), 16f, 1);
            o.AddInSection(o.CreateParagraph(1, StringTable.SgZPiWSWP9(133016)), section);
			o.SetFont(StringTable.SgZPiWSWP9(3178), 12f, 1);
            Phrase phraseTop = o.CreatePhrase(StringTable.SgZPiWSWP9(3032));
            o.SetFont(StringTable.SgZPiWSWP9(3186), 12f);
            Chunk cjeZh = o.CreateChunk(gc.strDwgcMC);
            o.AddInSection(o.AddChunk(phraseTop, cjeZh), section);
            // 创建明细表
            PdfPTable table = CreateHeaderTable(o);

            o.SetFont(StringTable.SgZPiWSWP9(2940), 10);
            // Single quotes are doubled because the code is concatenated into the query text, and
            // a null code becomes empty.
            string projectCode = (gc.strDwgcBH ?? string.Empty).Replace("'", "''");
            DataTable dt = SharedHelpers.QueryTable(gc, StringTable.SgZPiWSWP9(159214) + projectCode + StringTable.SgZPiWSWP9(158382));
            foreach (DataRow row in dt.Rows)
            {
                var djName = row[StringTable.SgZPiWSWP9(3106)].ToString();
                var djNo = row[StringTable.SgZPiWSWP9(3114)].ToString();
                var dwName = row[StringTable.SgZPiWSWP9(6570)].ToString();
                var djSx = row[StringTable.SgZPiWSWP9(3516)].ToString();
                // The empty amount text is replaced before conversion, because Convert.ToDecimal
                // rejects an empty string.
                var jeHj = Convert.ToDecimal((row[StringTable.SgZPiWSWP9(6578)].ToString() == "" ? StringTable.SgZPiWSWP9(1818) : row[StringTable.SgZPiWSWP9(6578)].ToString()));
                // In these rows the cell is given a second value of 5, and with the trailing empty
                // cell the row covers all six columns.
                if (djSx == StringTable.SgZPiWSWP9(12288) || djSx == StringTable.SgZPiWSWP9(12294) || djSx == StringTable.SgZPiWSWP9(12300) || djSx == StringTable.SgZPiWSWP9(35600))
                {
                    o.AddToCell2(djNo, 1, 5);
                    o.AddToCell2("");
                }
                else
                {
                    // The non-matching branch writes six cells, the last two empty, to fill the
                    // six header columns.
                    o.AddToCell2(djName);
                    o.AddToCell2_Left(djNo, 1, 1);
                    o.AddToCell2(dwName);
                    // AwayFromZero rounds 12.3445 to 12.345, where the default banker's rounding
                    // would give 12.344, and the result is then formatted by ConvertJE.
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jeHj, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    o.AddToCell2("");
                    o.AddToCell2("");
                }
            }
            o.AddInSection(table,section);
            o.NewSectionPage(section);
        }
	}
}
