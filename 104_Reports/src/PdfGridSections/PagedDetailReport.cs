/*
 * Builds one section of a PDF report as a five-column grid of detail rows read for the code in
 * cache.strDwgcBH. WritePagedSection writes a title and caption, takes a header-only grid from
 * CreateTableHeader and adds each data row through AddRow. Cell and font calls act on state held
 * inside pdf, so call order decides which table and font are used. When a row does not fit, the
 * filled grid goes into the section, a page break follows and a fresh grid starts with that row.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
namespace PdfGridSections
{
	internal class PagedDetailReport
	{
		/// <summary>
		/// Header cells sit in grid row 0, so callers number data rows from 1. The bold header font
		/// stays active until the caller sets the body font again, as done after each call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Table CreateTableHeader(PDFGenerate pdf)
		{
			pdf.SetFont(StringLookup.StringResources.GetString(2126), 10f, 1);
			float[] widths = new float[]
			{
				1f,
				4f,
				2f,
				2f,
				3f
			};
			Table table = pdf.CreateTable(5, widths);
			pdf.AddToCell(StringLookup.StringResources.GetString(2134), 0, 0, 1, 1, 1);
			pdf.AddToCell(StringLookup.StringResources.GetString(11832), 0, 1, 1, 1, 1);
			pdf.AddToCell(StringLookup.StringResources.GetString(12054), 0, 2, 1, 1, 1);
			pdf.AddToCell(StringLookup.StringResources.GetString(2154), 0, 3, 1, 1, 1);
			pdf.AddToCell(StringLookup.StringResources.GetString(8404), 0, 4, 1, 1, 1);
			return table;
		}

		/// <summary>
		/// row only picks the grid line; serialText is shown as read from the data. Quantity is
		/// printed with double.ToString, so its format follows the current culture.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void AddRow(PDFGenerate pdf, int row, string serialText, string name, string detailText, double quantity, string remark)
		{
			pdf.AddToCell(serialText, row, 0, 1, 1, 1, 1);
			pdf.AddToCell(name, row, 1, 1, 1, 0, 1);
			pdf.AddToCell(detailText, row, 2, 1, 1, 0, 1);
			pdf.AddToCell(quantity.ToString(), row, 3, 1, 1, 2, 1);
			pdf.AddToCell(remark, row, 4, 1, 1, 0, 1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WritePagedSection(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
		{
			int rowNumber = 1;
			int requiredSpace = 55;
			Section section = pdf.CreateSection(StringLookup.StringResources.GetString(8150), 1, cache.chap);
			pdf.SetFont(StringLookup.StringResources.GetString(2334), 16f, 1);
			pdf.AddInSection(pdf.CreateParagraph(1, StringLookup.StringResources.GetString(8150)), section);
			pdf.SetFont(StringLookup.StringResources.GetString(2334), 12f, 1);
			Phrase phrase = pdf.CreatePhrase(StringLookup.StringResources.GetString(2190));
			pdf.SetFont(StringLookup.StringResources.GetString(2342), 12f);
			Chunk element = pdf.CreateChunk(string.Concat(new string[]
			{
				cache.strDwgcMC,
				StringLookup.StringResources.GetString(2204),
				cache.strDwgcBH,
				StringLookup.StringResources.GetString(2210)
			}));
			pdf.AddInSection(pdf.AddChunk(phrase, element), section);
			Table aTable = PagedDetailReport.CreateTableHeader(pdf);
			pdf.SetFont(StringLookup.StringResources.GetString(2126), 11f);
			// Single quotes in the code are doubled so the value stays inside its quoted literal
			// when joined into the query text.
			DataTable dataTable = DataAccess.DataQueries.GetDataTable(cache, string.Concat(new string[]
			{
				StringLookup.StringResources.GetString(168042),
				(cache.strDwgcBH ?? "").Replace("'", "''"),
				StringLookup.StringResources.GetString(134494)
			}));
			foreach (object obj in dataTable.Rows)
			{
				DataRow dataRow = (DataRow)obj;
				string serialText = dataRow[StringLookup.StringResources.GetString(32072)].ToString();
				string name = dataRow[StringLookup.StringResources.GetString(3210)].ToString();
				string detailText = dataRow[StringLookup.StringResources.GetString(22468)].ToString();
				string remark = dataRow[StringLookup.StringResources.GetString(11078)].ToString();
				// An empty quantity is swapped for a fallback resource string before parsing; any
				// other text double.Parse cannot read throws and stops the section.
				double quantity = double.Parse(dataRow[StringLookup.StringResources.GetString(3218)].ToString() == "" ? StringLookup.StringResources.GetString(628) : dataRow[StringLookup.StringResources.GetString(3218)].ToString());
				PagedDetailReport.AddRow(pdf, rowNumber, serialText, name, detailText, quantity, remark);
				rowNumber++;
				if (!pdf.FitPage(requiredSpace))
				{
					// The overflowing row is removed first, then the grid without it is placed in
					// the section, and only after the page break is a new header grid made, so
					// that row is written again as row 1 on the new page; later pages are checked
					// with 10 instead of 55.
					requiredSpace = 10;
					pdf.DeleteLastRow();
					rowNumber = 1;
					pdf.AddInSection(aTable, section);
					pdf.NewPage();
					aTable = PagedDetailReport.CreateTableHeader(pdf);
					pdf.SetFont(StringLookup.StringResources.GetString(2126), 11f);
					PagedDetailReport.AddRow(pdf, rowNumber, serialText, name, detailText, quantity, remark);
					rowNumber++;
				}
			}
			pdf.AddInSection(aTable, section);
			pdf.NewSectionPage(section);
		}
	}
}
