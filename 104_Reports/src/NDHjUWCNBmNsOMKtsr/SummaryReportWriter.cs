/*
 * Writes the summary chapter: a titled section, a label carrying the project name and code from
 * cache, and a four-column list queried for that code. The font is switched before each piece so
 * the label is bold and the project text is regular. The table is filled row by row in column
 * order and added to the section once, at the end.
 */
#pragma warning disable 1591

namespace NDHjUWCNBmNsOMKtsr
{
	internal class SummaryReportWriter
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static iTextSharp.text.pdf.PdfPTable CreateListTable(Alvorio.ZTB.Core.PDFGenerate pdf)
		{
			pdf.SetFont(Resources.StringTable.SgZPiWSWP9(2940), 10f, 1);
			float[] widths = new float[] { 1f, 4f, 4f, 2f };
			iTextSharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(4, widths);
			// HeaderRows = 1 makes iTextSharp repeat the first row at the top of every page the
			// table spans.
			table.HeaderRows = 1;
			pdf.AddToCell2(Resources.StringTable.SgZPiWSWP9(2948));
			pdf.AddToCell2(Resources.StringTable.SgZPiWSWP9(8672));
			pdf.AddToCell2(Resources.StringTable.SgZPiWSWP9(8830));
			pdf.AddToCell2(Resources.StringTable.SgZPiWSWP9(6390));
			return table;
		}

		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteSummarySection(Alvorio.ZTB.Core.PDFGenerate pdf, ElvaLio.GlobalCache cache)
		{
			string name, unit, number, feature;
			iTextSharp.text.Section section;

			section = pdf.CreateSection(Resources.StringTable.SgZPiWSWP9(152950), 1, cache.chap);
			pdf.SetFont(Resources.StringTable.SgZPiWSWP9(3178), 16F, 1);
			pdf.AddInSection(pdf.CreateParagraph(1, Resources.StringTable.SgZPiWSWP9(152950)), section);

			pdf.SetFont(Resources.StringTable.SgZPiWSWP9(3178), 12f, 1);
			iTextSharp.text.Phrase phrase = pdf.CreatePhrase(Resources.StringTable.SgZPiWSWP9(3032));

			pdf.SetFont(Resources.StringTable.SgZPiWSWP9(3186), 12f);
			// Joins the project name and code with two fixed fragments. AddChunk then attaches
			// this to the bold label phrase before it goes into the section.
			iTextSharp.text.Chunk chunk = pdf.CreateChunk(cache.strDwgcMC + Resources.StringTable.SgZPiWSWP9(6430) + cache.strDwgcBH + Resources.StringTable.SgZPiWSWP9(6436));
			pdf.AddInSection(pdf.AddChunk(phrase, chunk), section);

			iTextSharp.text.pdf.PdfPTable table = CreateListTable(pdf);
			// Switches back to the regular 10pt font, because CreateListTable leaves its bold
			// header font active.
			pdf.SetFont(Resources.StringTable.SgZPiWSWP9(2940), 10f);
			// The code is escaped before it is spliced between the fragments. Each result row adds
			// four cells in header order, and an empty result leaves only the header.
			global::System.Data.DataTable rows = DataPdfHelpers.SharedHelpers.QueryTable(cache,
					Resources.StringTable.SgZPiWSWP9(152970) + EscapeSql(cache.strDwgcBH) + Resources.StringTable.SgZPiWSWP9(39380));
			foreach (global::System.Data.DataRow row in rows.Rows)
			{
				number = row[Resources.StringTable.SgZPiWSWP9(12456)].ToString();
				name = row[Resources.StringTable.SgZPiWSWP9(3114)].ToString();
				feature = row[Resources.StringTable.SgZPiWSWP9(8760)].ToString();
				unit = row[Resources.StringTable.SgZPiWSWP9(6570)].ToString();

				pdf.AddToCell2(number);
				pdf.AddToCell2_Left(name, 1, 1);
				pdf.AddToCell2_Left(feature, 1, 1);
				pdf.AddToCell2(unit);
			}

			pdf.AddInSection(table, section);

		}
	}
}
