/*
 * Adds a section listing one record's detail rows in a three-column table whose header repeats on
 * each page. Cells go in through pdf calls that take no table argument, so each table's cells are
 * written after it is created and before it is added to the section.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;

namespace PdfDetailReports
{
    class DetailSection
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static iTextSharp.text.pdf.PdfPTable CreateDetailTable(PDFGenerate pdf)
		{
			pdf.SetFont(ResourceStrings.Get(1404), 9f, 1);
			// These are relative widths: the middle column gets 5/8 of the table, the first 1/8
			// and the last 2/8.
			float[] array = new float[]
			{
				1f,
				5f,
				2f
			};
			iTextSharp.text.pdf.PdfPTable pdfPTable = pdf.CreatePDFTable(3, array);
			pdfPTable.HeaderRows = 1;
			pdf.AddToCell2(ResourceStrings.Get(1412));
			pdf.AddToCell2(ResourceStrings.Get(8418));
			pdf.AddToCell2(ResourceStrings.Get(1432));
			return pdfPTable;
		}

		private static string EscapeSqlValue(string value)
		{
			// Doubles each single quote so the value fits inside a quoted SQL literal; O'Neil
			// becomes O''Neil. Null is returned as null.
			return value == null ? null : value.Replace("'", "''");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteDetailSection(PDFGenerate pdf, ElvaLio.GlobalCache cache)
		{
			string itemText;
			string itemNumber;
			double amount;
			iTextSharp.text.Section section = pdf.CreateSection(ResourceStrings.Get(63628), 1, cache.chap);
			pdf.SetFont(ResourceStrings.Get(1404), 18f, 1);
			pdf.AddInSection(pdf.CreateParagraph(1, ResourceStrings.Get(63628)), section);
			pdf.SetFont(ResourceStrings.Get(1404), 9f);
			iTextSharp.text.Phrase phrase = pdf.CreatePhrase(ResourceStrings.Get(1508));
			iTextSharp.text.Chunk chunk = pdf.CreateChunk(cache.strDwgcMC + ResourceStrings.Get(1522) + cache.strDwgcBH + ResourceStrings.Get(1528));
			pdf.AddInSection(pdf.AddChunk(phrase, chunk), section);
			iTextSharp.text.pdf.PdfPTable pdfPTable = CreateDetailTable(pdf);
			pdf.SetFont(ResourceStrings.Get(1404), 9f);
			DataTable dataTable = ReportDataAccess.GetDataTable(cache, ResourceStrings.Get(152762) + EscapeSqlValue(cache.strDwgcBH) + ResourceStrings.Get(147846));
			foreach (DataRow dataRow in dataTable.Rows)
			{
				// Rows whose type column equals either of two marker strings print the marker as
				// the number and leave the amount blank. Every other row prints no number, a
				// prefixed text and an amount.
				if (dataRow[ResourceStrings.Get(147876)].ToString() == ResourceStrings.Get(1588))
				{
					itemNumber = ResourceStrings.Get(1588);
					itemText = dataRow[ResourceStrings.Get(1594)].ToString();
					pdf.AddToCell2(itemNumber);
					pdf.AddToCell2_Left(itemText, 1, 1);
					pdf.AddToCell2_Right("", 1, 1);
				}
				else if (dataRow[ResourceStrings.Get(147876)].ToString() == ResourceStrings.Get(1670))
				{
					itemNumber = ResourceStrings.Get(1670);
					itemText = dataRow[ResourceStrings.Get(1594)].ToString();
					pdf.AddToCell2(itemNumber);
					pdf.AddToCell2_Left(itemText, 1, 1);
					pdf.AddToCell2_Right("", 1, 1);
				}
				else
				{
					itemText = ResourceStrings.Get(1662) + dataRow[ResourceStrings.Get(1594)].ToString();
					itemNumber = "";
					// An empty amount is replaced by a fixed fallback string before parsing. The
					// amount is then rounded to two places with midpoints away from zero.
					amount = double.Parse((dataRow[ResourceStrings.Get(1602)].ToString() == "") ? ResourceStrings.Get(1868) : dataRow[ResourceStrings.Get(1602)].ToString());
					pdf.AddToCell2(itemNumber);
					pdf.AddToCell2_Left(itemText, 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				}
			}
			pdf.AddInSection(pdfPTable, section);
			pdf.NewSectionPage(section);
		}
    }
}
