/*
 * Builds a PDF section that lists summary lines from one database query in a five-column table.
 * WriteSummarySection writes the title and a caption, gets the header from CreateSummaryTable,
 * then adds one row per query result. A row whose name matches a marker string is written as five
 * empty cells instead of its data.
 */
using System;
using System.Data;
using Alvorio.ZTB.Core;
using GlobalCacheA = ElvaLio.GlobalCache;

internal class BudgetSummaryReport
{
	/// <summary>
	/// Writes five header labels, one for each relative width.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private static iTextSharp.text.pdf.PdfPTable CreateSummaryTable(PDFGenerate pdf)
	{
		pdf.SetFont(ResourceStrings.ResourceStrings.TYGnRBcGDu(3272), 10f, 1);
		float[] columnWidths = new float[]
		{
			2f,
			3f,
			6f,
			2f,
			2f
		};
		iTextSharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(5, columnWidths);
		// The header row repeats at the top of each page the table spans.
		table.HeaderRows = 1;
		pdf.AddToCell2(ResourceStrings.ResourceStrings.TYGnRBcGDu(3280));
		pdf.AddToCell2(ResourceStrings.ResourceStrings.TYGnRBcGDu(25164));
		pdf.AddToCell2(ResourceStrings.ResourceStrings.TYGnRBcGDu(14728));
		pdf.AddToCell2(ResourceStrings.ResourceStrings.TYGnRBcGDu(169312));
		pdf.AddToCell2(ResourceStrings.ResourceStrings.TYGnRBcGDu(3300));
		return table;
	}

	/// <summary>
	/// Doubles single quotes for use inside an SQL string literal and returns null unchanged.
	/// </summary>
	private static string EscapeSql(string value)
	{
		return value == null ? null : value.Replace("'", "''");
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void WriteSummarySection(PDFGenerate pdf, GlobalCacheA cache)
	{
		iTextSharp.text.Section section = pdf.CreateSection(ResourceStrings.ResourceStrings.TYGnRBcGDu(143746), 1, cache.chap);
		pdf.SetFont(ResourceStrings.ResourceStrings.TYGnRBcGDu(3510), 16f, 1);
		pdf.AddInSection(pdf.CreateParagraph(1, ResourceStrings.ResourceStrings.TYGnRBcGDu(143746)), section);
		pdf.SetFont(ResourceStrings.ResourceStrings.TYGnRBcGDu(3510), 12f, 1);
		iTextSharp.text.Phrase phrase = pdf.CreatePhrase(ResourceStrings.ResourceStrings.TYGnRBcGDu(3364));
		pdf.SetFont(ResourceStrings.ResourceStrings.TYGnRBcGDu(3518), 12f);
		iTextSharp.text.Chunk chunk = pdf.CreateChunk(cache.strDwgcMC);
		pdf.AddInSection(pdf.AddChunk(phrase, chunk), section);
		iTextSharp.text.pdf.PdfPTable table = CreateSummaryTable(pdf);
		// The header used style 1; body rows use the plain style.
		pdf.SetFont(ResourceStrings.ResourceStrings.TYGnRBcGDu(3272), 10f);
		DataTable items = BudgetQueries.GetDataTable(cache, ResourceStrings.ResourceStrings.TYGnRBcGDu(169326) + EscapeSql(cache.strDwgcBH) + ResourceStrings.ResourceStrings.TYGnRBcGDu(168836));
		foreach (DataRow row in items.Rows)
		{
			string serialNo = row[ResourceStrings.ResourceStrings.TYGnRBcGDu(3438)].ToString();
			string name = row[ResourceStrings.ResourceStrings.TYGnRBcGDu(3446)].ToString();
			string description = row[ResourceStrings.ResourceStrings.TYGnRBcGDu(12334)].ToString();
			// An empty amount cell, or DBNull, is replaced by a fixed resource string before
			// conversion.
			decimal amount = Convert.ToDecimal(((row[ResourceStrings.ResourceStrings.TYGnRBcGDu(12346)].ToString() == "") ? ResourceStrings.ResourceStrings.TYGnRBcGDu(1936) : row[ResourceStrings.ResourceStrings.TYGnRBcGDu(12346)].ToString()));
			// Rows named with the marker string become five empty cells, which keeps the row count
			// and column alignment while showing no data.
			if (name == ResourceStrings.ResourceStrings.TYGnRBcGDu(4852))
			{
				pdf.AddToCell2("");
				pdf.AddToCell2("");
				pdf.AddToCell2("");
				pdf.AddToCell2("");
				pdf.AddToCell2("");
			}
			else
			{
				pdf.AddToCell2(serialNo);
				pdf.AddToCell2_Left(name, 1, 1);
				pdf.AddToCell2_Left(description, 1, 1);
				// The amount is formatted by ConvertFl, and the fifth column stays empty on every
				// data row.
				pdf.AddToCell2_Right(PDFGenerate.ConvertFl(amount.ToString()), 1, 1);
				pdf.AddToCell2_Right("", 1, 1);
			}
		}
		// The section gets the table after all rows are written, then starts a new page.
		pdf.AddInSection(table, section);
		pdf.NewSectionPage(section);
	}
}
