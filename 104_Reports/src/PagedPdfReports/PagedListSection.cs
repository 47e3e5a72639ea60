/*
 * Builds a PDF section that lists records for the project in m in a six-column table with explicit
 * row positions, splitting the table across pages by hand. WritePagedList writes each record with
 * AddRow, then asks z.FitPage whether the row fits. If it does not, the row is removed, the filled
 * table is added to the section, a new page starts, and a fresh header table takes the row as its
 * first data line. The last table is added once the rows run out.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

namespace PagedPdfReports
{
	internal class PagedListSection
	{
		/// <summary>
		/// Header titles occupy row 0, one per column, so data rows start at row 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Table CreateHeaderTable(PDFGenerate z)
		{
			z.SetFont(ResourceStrings.bclAlprsGL(2126), 10f, 1);
			float[] widths = new float[]
			{
				1f,
				4f,
				2f,
				2f,
				2f,
				2f
			};
			Table table = z.CreateTable(6, widths);
			z.AddToCell(ResourceStrings.bclAlprsGL(2134), 0, 0, 1, 1, 1);
			z.AddToCell(ResourceStrings.bclAlprsGL(2142), 0, 1, 1, 1, 1);
			z.AddToCell(ResourceStrings.bclAlprsGL(11844), 0, 2, 1, 1, 1);
			z.AddToCell(ResourceStrings.bclAlprsGL(11862), 0, 3, 1, 1, 1);
			z.AddToCell(ResourceStrings.bclAlprsGL(12170), 0, 4, 1, 1, 1);
			z.AddToCell(ResourceStrings.bclAlprsGL(10832), 0, 5, 1, 1, 1);
			return table;
		}

		/// <summary>
		/// Row is only the table line index: column 0 shows text4, a data field, not the counter.
		/// Both numbers are written with plain ToString, unrounded and in the current culture.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void AddRow(PDFGenerate z, string text4, int Row, string text0, string text1, string text2, double value3, double value6)
		{
			z.AddToCell(text4, Row, 0, 1, 1, 1, 1);
			z.AddToCell(text0, Row, 1, 1, 1, 0, 1);
			z.AddToCell(text1, Row, 2, 1, 1, 0, 1);
			z.AddToCell(text2, Row, 3, 1, 1, 0, 1);
			z.AddToCell(value3.ToString(), Row, 4, 1, 1, 0, 1);
			z.AddToCell(value6.ToString(), Row, 5, 1, 1, 0, 1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WritePagedList(PDFGenerate z, GlobalCache m)
		{
			// Next free line of the current table. It restarts at 1 on each new page, because each
			// page gets its own table with the header in row 0.
			int num = 1;
			// Argument passed to FitPage: 55 while on the first page, and 10 after the first
			// break.
			int num2 = 55;
			Section section = z.CreateSection(ResourceStrings.bclAlprsGL(11874), 1, m.chap);
			z.SetFont(ResourceStrings.bclAlprsGL(2334), 16f, 1);
			z.AddInSection(z.CreateParagraph(1, ResourceStrings.bclAlprsGL(11874)), section);
			z.SetFont(ResourceStrings.bclAlprsGL(2334), 12f, 1);
			Phrase phrase = z.CreatePhrase(ResourceStrings.bclAlprsGL(2190));
			z.SetFont(ResourceStrings.bclAlprsGL(2342), 12f);
			Chunk e = z.CreateChunk(m.strDwgcMC + ResourceStrings.bclAlprsGL(2204) + m.strDwgcBH + ResourceStrings.bclAlprsGL(2210));
			z.AddInSection(z.AddChunk(phrase, e), section);
			Table table = PagedListSection.CreateHeaderTable(z);
			z.SetFont(ResourceStrings.bclAlprsGL(2126), 11f);
			DataTable dataTable = DataQuery.GetDataTable(m, ResourceStrings.bclAlprsGL(168696) + (m.strDwgcBH ?? "").Replace("'", "''") + ResourceStrings.bclAlprsGL(135254));
			foreach (DataRow dataRow in dataTable.Rows)
			{
				string s = dataRow[ResourceStrings.bclAlprsGL(32072)].ToString();
				string text = dataRow[ResourceStrings.bclAlprsGL(3210)].ToString();
				string s2 = dataRow[ResourceStrings.bclAlprsGL(11940)].ToString();
				string text2 = dataRow[ResourceStrings.bclAlprsGL(11952)].ToString();
				double num3 = double.Parse((dataRow[ResourceStrings.bclAlprsGL(8462)].ToString() == "") ? ResourceStrings.bclAlprsGL(628) : dataRow[ResourceStrings.bclAlprsGL(8462)].ToString());
				double num4 = double.Parse((dataRow[ResourceStrings.bclAlprsGL(3218)].ToString() == "") ? ResourceStrings.bclAlprsGL(628) : dataRow[ResourceStrings.bclAlprsGL(3218)].ToString());
				PagedListSection.AddRow(z, s, num, text, s2, text2, num3, num4);
				num++;
				// When the row just written does not fit, it is deleted, the table built so far
				// goes into the section, and the same record is rewritten as the first data row of
				// a new table on the next page.
				if (!z.FitPage(num2))
				{
					num2 = 10;
					z.DeleteLastRow();
					num = 1;
					z.AddInSection(table, section);
					z.NewPage();
					// The new header table leaves the bold header font active, so the body font is
					// restored before the row is rewritten.
					table = PagedListSection.CreateHeaderTable(z);
					z.SetFont(ResourceStrings.bclAlprsGL(2126), 11f);
					PagedListSection.AddRow(z, s, num, text, s2, text2, num3, num4);
					num++;
				}
			}
			// Adds the table of the last page, which holds at least its header row.
			z.AddInSection(table, section);
			z.NewSectionPage(section);
		}
	}
}
