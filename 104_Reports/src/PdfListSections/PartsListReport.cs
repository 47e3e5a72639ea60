/*
 * Writes a section listing parts for the code in cache.strDwgcBH as a five-column PdfPTable: a
 * title, a caption, numbered data rows and a closing row. CreatePartsTableHeader returns the table
 * with its header cells, and the AddToCell2 calls then fill the table pdf currently holds, five
 * cells per row in order.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
namespace PdfListSections
{
	internal class PartsListReport
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreatePartsTableHeader(PDFGenerate pdf)
		{
			pdf.SetFont(StringLookup.StringResources.GetString(2126), 9f, 1);
			float[] widths = new float[]
			{
				1f,
				4f,
				4f,
				2f,
				2f
			};
			PdfPTable pdfPTable = pdf.CreatePDFTable(5, widths);
			// With HeaderRows set to 1, iTextSharp repeats the first row at the top of every page
			// the table spans.
			pdfPTable.HeaderRows = 1;
			pdf.AddToCell2(StringLookup.StringResources.GetString(2134));
			pdf.AddToCell2(StringLookup.StringResources.GetString(8324));
			pdf.AddToCell2(StringLookup.StringResources.GetString(167956));
			pdf.AddToCell2(StringLookup.StringResources.GetString(8360));
			pdf.AddToCell2(StringLookup.StringResources.GetString(8368));
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WritePartsSection(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
		{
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
			PdfPTable aTable = PartsListReport.CreatePartsTableHeader(pdf);
			pdf.SetFont(StringLookup.StringResources.GetString(2126), 9f);
			DataTable dataTable = DataAccess.DataQueries.GetDataTable(cache, string.Concat(new string[]
			{
				StringLookup.StringResources.GetString(168658),
				(cache.strDwgcBH ?? "").Replace("'", "''"),
				StringLookup.StringResources.GetString(163186)
			}));
			// Row numbers are generated here, starting at 1, rather than read from the data.
			int rowNumber = 1;
			foreach (object obj in dataTable.Rows)
			{
				DataRow dataRow = (DataRow)obj;
				string name = dataRow[StringLookup.StringResources.GetString(3210)].ToString();
				string spec = dataRow[StringLookup.StringResources.GetString(8426)].ToString();
				string unit = dataRow[StringLookup.StringResources.GetString(8438)].ToString();
				// An empty quantity falls back to a resource string before parsing; any other text
				// double.Parse cannot read throws.
				double quantity = double.Parse(dataRow[StringLookup.StringResources.GetString(8446)].ToString() == "" ? StringLookup.StringResources.GetString(628) : dataRow[StringLookup.StringResources.GetString(8446)].ToString());
				PDFGenerate generator = pdf;
				int currentNumber = rowNumber++;
				generator.AddToCell2(currentNumber.ToString());
				pdf.AddToCell2_Left(name, 1, 1);
				pdf.AddToCell2_Left(spec, 1, 1);
				pdf.AddToCell2(unit);
				// The quantity is rounded to three places with halves away from zero, so 2.0625
				// becomes 2.063, before ConvertJE formats it.
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			}
			// The empty cell and the label cell given (1, 4) finish the table; their counts add up
			// to the five columns, so keep them in step if columns change.
			pdf.AddToCell2("");
			pdf.AddToCell2(StringLookup.StringResources.GetString(3780), 1, 4);
			pdf.AddInSection(aTable, section);
		}
	}
}
