/*
 * Writes two priced item sections for the code in cache.strDwgcBH, both from the same query.
 * WriteItemSection lays out nine columns with item code, quantity, price and amount per row;
 * WriteSummarySection lays out seven columns and ends with a row holding the sum of all amounts.
 * Each writer titles its section, adds a caption, takes a header-only PdfPTable from its own
 * header method, then fills cells through pdf in row order. Finally the table is placed in the
 * section and a new section page begins.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
namespace PdfTableSections
{
	internal class ItemListReport
	{
		/// <summary>
		/// Nine header cells match the nine widths; every data row in WriteItemSection must also
		/// add nine cells, or later rows shift across columns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateItemTableHeader(PDFGenerate pdf)
		{
			pdf.SetFont(StringLookup.StringResources.GetString(2126), 9f, 1);
			float[] widths = new float[]
			{
				0.5f,
				1f,
				3f,
				2f,
				1f,
				1f,
				1f,
				1f,
				1f
			};
			PdfPTable pdfPTable = pdf.CreatePDFTable(9, widths);
			// iTextSharp repeats this first row at the top of each page the table continues onto.
			pdfPTable.HeaderRows = 1;
			pdf.AddToCell2(StringLookup.StringResources.GetString(2134));
			pdf.AddToCell2(StringLookup.StringResources.GetString(27858));
			pdf.AddToCell2(StringLookup.StringResources.GetString(8324));
			pdf.AddToCell2(StringLookup.StringResources.GetString(8336));
			pdf.AddToCell2(StringLookup.StringResources.GetString(8360));
			pdf.AddToCell2(StringLookup.StringResources.GetString(8368));
			pdf.AddToCell2(StringLookup.StringResources.GetString(158318));
			pdf.AddToCell2(StringLookup.StringResources.GetString(158334));
			pdf.AddToCell2(StringLookup.StringResources.GetString(8404));
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteItemSection(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
		{
			int rowNumber = 1;
			// Each call creates a new section under cache.chap, so calling both writers adds two
			// sections to the same chapter.
			Section section = pdf.CreateSection(StringLookup.StringResources.GetString(60570), 1, cache.chap);
			pdf.SetFont(StringLookup.StringResources.GetString(2126), 18f, 1);
			pdf.AddInSection(pdf.CreateParagraph(1, StringLookup.StringResources.GetString(60570)), section);
			pdf.SetFont(StringLookup.StringResources.GetString(2126), 9f);
			Phrase phrase = pdf.CreatePhrase(StringLookup.StringResources.GetString(2190));
			Chunk element = pdf.CreateChunk(string.Concat(new string[]
			{
				cache.strDwgcMC,
				StringLookup.StringResources.GetString(2204),
				cache.strDwgcBH,
				StringLookup.StringResources.GetString(2210)
			}));
			pdf.AddInSection(pdf.AddChunk(phrase, element), section);
			PdfPTable aTable = ItemListReport.CreateItemTableHeader(pdf);
			pdf.SetFont(StringLookup.StringResources.GetString(2126), 9f);
			// Single quotes are doubled so the code stays inside its quoted literal in the joined
			// query text.
			DataTable dataTable = DataAccess.DataQueries.GetDataTable(cache, string.Concat(new string[]
			{
				StringLookup.StringResources.GetString(163390),
				(cache.strDwgcBH ?? "").Replace("'", "''"),
				StringLookup.StringResources.GetString(163186)
			}));
			foreach (object obj in dataTable.Rows)
			{
				DataRow dataRow = (DataRow)obj;
				string code = dataRow[StringLookup.StringResources.GetString(20346)].ToString();
				string name = dataRow[StringLookup.StringResources.GetString(3210)].ToString();
				string unit = dataRow[StringLookup.StringResources.GetString(8438)].ToString();
				string spec = dataRow[StringLookup.StringResources.GetString(8426)].ToString();
				// Empty numeric cells fall back to a resource string before parsing; any other
				// text double.Parse cannot read throws and ends the section.
				double quantity = double.Parse(dataRow[StringLookup.StringResources.GetString(8446)].ToString() == "" ? StringLookup.StringResources.GetString(628) : dataRow[StringLookup.StringResources.GetString(8446)].ToString());
				double price = double.Parse(dataRow[StringLookup.StringResources.GetString(8454)].ToString() == "" ? StringLookup.StringResources.GetString(628) : dataRow[StringLookup.StringResources.GetString(8454)].ToString());
				double amount = double.Parse(dataRow[StringLookup.StringResources.GetString(8462)].ToString() == "" ? StringLookup.StringResources.GetString(628) : dataRow[StringLookup.StringResources.GetString(8462)].ToString());
				pdf.AddToCell2(rowNumber.ToString());
				pdf.AddToCell2(code);
				pdf.AddToCell2_Left(name, 1, 1);
				pdf.AddToCell2_Left(spec, 1, 1);
				pdf.AddToCell2(unit);
				// These rounds use the default to-even rule, unlike the summary section: a price
				// of 2.125 shows as 2.12 here but 2.13 there. Quantity keeps four places here and
				// three in the summary.
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(quantity, 4).ToString()), 1, 1);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price, 3).ToString()), 1, 1);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount, 2).ToString()), 1, 1);
				// The trailing empty cell fills the ninth column so the next row starts at column
				// one.
				pdf.AddToCell2("");
				rowNumber++;
			}
			pdf.AddInSection(aTable, section);
			pdf.NewSectionPage(section);
		}

		/// <summary>
		/// Seven header cells match the seven widths; each summary row adds seven cells, and the
		/// closing row's empty cell, label given (1, 5) and total cell add up to the same seven.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateSummaryTableHeader(PDFGenerate pdf)
		{
			pdf.SetFont(StringLookup.StringResources.GetString(2126), 9f, 1);
			float[] widths = new float[]
			{
				2f,
				3f,
				3f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = pdf.CreatePDFTable(7, widths);
			pdfPTable.HeaderRows = 1;
			pdf.AddToCell2(StringLookup.StringResources.GetString(2134));
			pdf.AddToCell2(StringLookup.StringResources.GetString(8324));
			pdf.AddToCell2(StringLookup.StringResources.GetString(167956));
			pdf.AddToCell2(StringLookup.StringResources.GetString(8360));
			pdf.AddToCell2(StringLookup.StringResources.GetString(8368));
			pdf.AddToCell2(StringLookup.StringResources.GetString(158318));
			pdf.AddToCell2(StringLookup.StringResources.GetString(8622));
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteSummarySection(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
		{
			int rowNumber = 1;
			// total sums the unrounded amounts and is rounded only at the end, so two rows of
			// 1.004 each show 1.00 while the total, 2.008, shows 2.01.
			double total = 0.0;
			Section section = pdf.CreateSection(StringLookup.StringResources.GetString(60570), 1, cache.chap);
			pdf.SetFont(StringLookup.StringResources.GetString(2126), 18f, 1);
			pdf.AddInSection(pdf.CreateParagraph(1, StringLookup.StringResources.GetString(60570)), section);
			pdf.SetFont(StringLookup.StringResources.GetString(2126), 9f);
			Phrase phrase = pdf.CreatePhrase(StringLookup.StringResources.GetString(2190));
			Chunk element = pdf.CreateChunk(string.Concat(new string[]
			{
				cache.strDwgcMC,
				StringLookup.StringResources.GetString(2204),
				cache.strDwgcBH,
				StringLookup.StringResources.GetString(2210)
			}));
			pdf.AddInSection(pdf.AddChunk(phrase, element), section);
			PdfPTable aTable = ItemListReport.CreateSummaryTableHeader(pdf);
			pdf.SetFont(StringLookup.StringResources.GetString(2126), 9f);
			DataTable dataTable = DataAccess.DataQueries.GetDataTable(cache, string.Concat(new string[]
			{
				StringLookup.StringResources.GetString(163390),
				(cache.strDwgcBH ?? "").Replace("'", "''"),
				StringLookup.StringResources.GetString(163186)
			}));
			foreach (object obj in dataTable.Rows)
			{
				DataRow dataRow = (DataRow)obj;
				string name = dataRow[StringLookup.StringResources.GetString(3210)].ToString();
				string unit = dataRow[StringLookup.StringResources.GetString(8438)].ToString();
				string spec = dataRow[StringLookup.StringResources.GetString(8426)].ToString();
				double quantity = double.Parse(dataRow[StringLookup.StringResources.GetString(8446)].ToString() == "" ? StringLookup.StringResources.GetString(628) : dataRow[StringLookup.StringResources.GetString(8446)].ToString());
				double price = double.Parse(dataRow[StringLookup.StringResources.GetString(8454)].ToString() == "" ? StringLookup.StringResources.GetString(628) : dataRow[StringLookup.StringResources.GetString(8454)].ToString());
				double amount = double.Parse(dataRow[StringLookup.StringResources.GetString(8462)].ToString() == "" ? StringLookup.StringResources.GetString(628) : dataRow[StringLookup.StringResources.GetString(8462)].ToString());
				total += amount;
				pdf.AddToCell2(rowNumber.ToString());
				pdf.AddToCell2_Left(name, 1, 1);
				pdf.AddToCell2_Left(spec, 1, 1);
				pdf.AddToCell2(unit);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				rowNumber++;
			}
			// The closing row follows the last data row; with no data rows it is the only row
			// under the header and the total shown is 0.
			pdf.AddToCell2("");
			pdf.AddToCell2(StringLookup.StringResources.GetString(3780), 1, 5);
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdf.AddInSection(aTable, section);
			pdf.NewSectionPage(section);
		}
	}
}
