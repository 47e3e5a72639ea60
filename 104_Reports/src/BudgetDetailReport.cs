/*
 * Builds a PDF section that lists budget items from a database query in a twelve-column table,
 * with each item's sub-items listed under it. WriteDetailSection is the entry point. It writes the
 * section title and a caption line, then gets the header from CreateDetailTable and runs one query
 * for the item rows. For each item it runs a second query for that item's sub-rows. Numeric
 * columns are read through ReadDecimal and formatted by AddNumberCells. Text pasted into both
 * queries first passes through EscapeSql.
 */
using System;
using System.Data;
using Alvorio.ZTB.Core;
using GlobalCacheA = ElvaLio.GlobalCache;

internal class BudgetDetailReport
{
	/// <summary>
	/// Builds the table header from six single cells, a nested five-column block and a final cell,
	/// so the header fills 6 + 5 + 1 = 12 columns.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private static iTextSharp.text.pdf.PdfPTable CreateDetailTable(PDFGenerate pdf)
	{
		pdf.SetFont(ResourceStrings.ResourceStrings.TYGnRBcGDu(3272), 10f, 1);
		// These are relative widths: their twelve entries must match the column count passed to
		// CreatePDFTable, and each one sets a column's share of the table width.
		float[] columnWidths = new float[]
		{
			2f,
			4f,
			5f,
			2f,
			2f,
			2f,
			2f,
			2f,
			2f,
			2f,
			2f,
			2f
		};
		iTextSharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(12, columnWidths);
		// With HeaderRows set to 1, iTextSharp repeats the first row at the top of every page the
		// table breaks onto.
		table.HeaderRows = 1;
		pdf.AddToCell2(ResourceStrings.ResourceStrings.TYGnRBcGDu(3280));
		pdf.AddToCell2(ResourceStrings.ResourceStrings.TYGnRBcGDu(8636));
		pdf.AddToCell2(ResourceStrings.ResourceStrings.TYGnRBcGDu(164156));
		pdf.AddToCell2(ResourceStrings.ResourceStrings.TYGnRBcGDu(155402));
		pdf.AddToCell2(ResourceStrings.ResourceStrings.TYGnRBcGDu(6938));
		pdf.AddToCell2(ResourceStrings.ResourceStrings.TYGnRBcGDu(164174));
		float[] subWidths = new float[]
		{
			2f,
			2f,
			2f,
			2f,
			2f
		};
		// The nested table has a title cell that spans its five columns, then one label for each
		// of those five columns.
		iTextSharp.text.pdf.PdfPTable subHeader = pdf.CreatePDFTable(subWidths);
		subHeader.AddCell(pdf.CreateCell2(ResourceStrings.ResourceStrings.TYGnRBcGDu(164192), 1, 5));
		subHeader.AddCell(pdf.CreateCell2(ResourceStrings.ResourceStrings.TYGnRBcGDu(8644)));
		subHeader.AddCell(pdf.CreateCell2(ResourceStrings.ResourceStrings.TYGnRBcGDu(8702)));
		subHeader.AddCell(pdf.CreateCell2(ResourceStrings.ResourceStrings.TYGnRBcGDu(19132)));
		subHeader.AddCell(pdf.CreateCell2(ResourceStrings.ResourceStrings.TYGnRBcGDu(8774)));
		subHeader.AddCell(pdf.CreateCell2(ResourceStrings.ResourceStrings.TYGnRBcGDu(8792)));
		// The nested table is added as one cell spanning five columns of the outer table, which
		// keeps the header row at twelve columns.
		pdf.AddToCell2(subHeader, 1, 5);
		pdf.AddToCell2(ResourceStrings.ResourceStrings.TYGnRBcGDu(6954));
		return table;
	}

	/// <summary>
	/// Doubles each single quote, which is how SQL writes a quote inside a string literal. A null
	/// value comes back as null.
	/// </summary>
	private static string EscapeSql(string value)
	{
		return value == null ? null : value.Replace("'", "''");
	}

	private static decimal ReadDecimal(DataRow row, string column)
	{
		// Both an empty cell and DBNull (whose ToString is empty) are swapped for a fixed resource
		// string before conversion, so empty text never reaches Convert.ToDecimal.
		return Convert.ToDecimal((row[column].ToString() == "") ? ResourceStrings.ResourceStrings.TYGnRBcGDu(1936) : row[column]);
	}

	/// <summary>
	/// Writes one right-aligned quantity cell rounded to three places and passed through
	/// TrimDouble. It then writes one cell per amount, rounded to two places and passed through
	/// ConvertJE, in argument order.
	/// </summary>
	private static void AddNumberCells(PDFGenerate pdf, decimal quantity, params decimal[] amounts)
	{
		pdf.AddToCell2_Right(PDFGenerate.TrimDouble(Math.Round(quantity, 3).ToString()), 1, 1);
		foreach (decimal amount in amounts)
		{
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount, 2).ToString()), 1, 1);
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void WriteDetailSection(PDFGenerate pdf, GlobalCacheA cache)
	{
		iTextSharp.text.Section section = pdf.CreateSection(ResourceStrings.ResourceStrings.TYGnRBcGDu(143812), 1, cache.chap);
		pdf.SetFont(ResourceStrings.ResourceStrings.TYGnRBcGDu(3510), 16f, 1);
		pdf.AddInSection(pdf.CreateParagraph(1, ResourceStrings.ResourceStrings.TYGnRBcGDu(143812)), section);
		pdf.SetFont(ResourceStrings.ResourceStrings.TYGnRBcGDu(3510), 12f, 1);
		iTextSharp.text.Phrase phrase = pdf.CreatePhrase(ResourceStrings.ResourceStrings.TYGnRBcGDu(3364));
		pdf.SetFont(ResourceStrings.ResourceStrings.TYGnRBcGDu(3518), 12f);
		iTextSharp.text.Chunk chunk = pdf.CreateChunk(cache.strDwgcMC + ResourceStrings.ResourceStrings.TYGnRBcGDu(6970) + cache.strDwgcBH + ResourceStrings.ResourceStrings.TYGnRBcGDu(6976));
		pdf.AddInSection(pdf.AddChunk(phrase, chunk), section);
		iTextSharp.text.pdf.PdfPTable table = CreateDetailTable(pdf);
		// The header was written with style 1; this resets the font for the body rows.
		pdf.SetFont(ResourceStrings.ResourceStrings.TYGnRBcGDu(3272), 10f);
		DataTable items = BudgetQueries.GetDataTable(cache, ResourceStrings.ResourceStrings.TYGnRBcGDu(165718) + EscapeSql(cache.strDwgcBH) + ResourceStrings.ResourceStrings.TYGnRBcGDu(9906));
		// Each item writes four text cells and eight numeric cells, which fills exactly one
		// twelve-column row.
		foreach (DataRow row in items.Rows)
		{
			string serialNo = row[ResourceStrings.ResourceStrings.TYGnRBcGDu(3438)].ToString();
			string code = row[ResourceStrings.ResourceStrings.TYGnRBcGDu(8464)].ToString();
			string unit = row[ResourceStrings.ResourceStrings.TYGnRBcGDu(7098)].ToString();
			string name = row[ResourceStrings.ResourceStrings.TYGnRBcGDu(3446)].ToString();
			decimal quantity = ReadDecimal(row, ResourceStrings.ResourceStrings.TYGnRBcGDu(7106));
			decimal price = ReadDecimal(row, ResourceStrings.ResourceStrings.TYGnRBcGDu(8582));
			decimal amount1 = ReadDecimal(row, ResourceStrings.ResourceStrings.TYGnRBcGDu(8812));
			decimal amount2 = ReadDecimal(row, ResourceStrings.ResourceStrings.TYGnRBcGDu(12426));
			decimal amount3 = ReadDecimal(row, ResourceStrings.ResourceStrings.TYGnRBcGDu(8842));
			decimal amount4 = ReadDecimal(row, ResourceStrings.ResourceStrings.TYGnRBcGDu(8866));
			decimal amount5 = ReadDecimal(row, ResourceStrings.ResourceStrings.TYGnRBcGDu(8884));
			decimal total = ReadDecimal(row, ResourceStrings.ResourceStrings.TYGnRBcGDu(8476));
			pdf.AddToCell2(serialNo);
			pdf.AddToCell2(code);
			pdf.AddToCell2_Left(name, 1, 1);
			pdf.AddToCell2(unit);
			// Price, the five amounts and the total make seven amounts after the quantity. For
			// example, a quantity of 1.23456 is shown from 1.235.
			AddNumberCells(pdf, quantity, price, amount1, amount2, amount3, amount4, amount5, total);
			// One extra query runs for every item row, keyed on that item's code and the same BH
			// value as the outer query.
			DataTable subItems = BudgetQueries.GetDataTable(cache, ResourceStrings.ResourceStrings.TYGnRBcGDu(165784) + EscapeSql(code) + ResourceStrings.ResourceStrings.TYGnRBcGDu(165860) + EscapeSql(cache.strDwgcBH) + ResourceStrings.ResourceStrings.TYGnRBcGDu(9906));
			foreach (DataRow subRow in subItems.Rows)
			{
				string subCode = subRow[ResourceStrings.ResourceStrings.TYGnRBcGDu(13290)].ToString();
				unit = subRow[ResourceStrings.ResourceStrings.TYGnRBcGDu(7098)].ToString();
				name = subRow[ResourceStrings.ResourceStrings.TYGnRBcGDu(3446)].ToString();
				decimal subQuantity = ReadDecimal(subRow, ResourceStrings.ResourceStrings.TYGnRBcGDu(7106));
				// Sub-rows read their price and total from different columns than the item rows,
				// while the quantity and the five amount columns are the same.
				decimal subPrice = ReadDecimal(subRow, ResourceStrings.ResourceStrings.TYGnRBcGDu(7114));
				decimal subAmount1 = ReadDecimal(subRow, ResourceStrings.ResourceStrings.TYGnRBcGDu(8812));
				decimal subAmount2 = ReadDecimal(subRow, ResourceStrings.ResourceStrings.TYGnRBcGDu(12426));
				decimal subAmount3 = ReadDecimal(subRow, ResourceStrings.ResourceStrings.TYGnRBcGDu(8842));
				decimal subAmount4 = ReadDecimal(subRow, ResourceStrings.ResourceStrings.TYGnRBcGDu(8866));
				decimal subAmount5 = ReadDecimal(subRow, ResourceStrings.ResourceStrings.TYGnRBcGDu(8884));
				decimal subTotal = ReadDecimal(subRow, ResourceStrings.ResourceStrings.TYGnRBcGDu(7122));
				// A blank first cell leaves the serial-number column empty, which sets sub-rows
				// apart from their parent item.
				pdf.AddToCell2("");
				pdf.AddToCell2(subCode);
				pdf.AddToCell2_Left(name, 1, 1);
				pdf.AddToCell2(unit);
				AddNumberCells(pdf, subQuantity, subPrice, subAmount1, subAmount2, subAmount3, subAmount4, subAmount5, subTotal);
			}
		}
		// The table is attached only after all items and sub-items are added, and then a new page
		// is started for the section.
		pdf.AddInSection(table, section);
		pdf.NewSectionPage(section);
	}
}
