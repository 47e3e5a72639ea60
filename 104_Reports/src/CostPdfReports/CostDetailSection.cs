/*
 * Builds a PDF section that lists the cost entries for the project in m, with each entry followed
 * by its child lines. WriteCostDetail writes the heading, gets a 13-column header table from
 * CreateHeaderTable and runs one query for the entries. It then runs one more query per entry for
 * that entry's child lines and writes every cell through z in column order. The finished table is
 * added to the section only after all rows are written, and a new section page follows.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

namespace CostPdfReports
{
	internal class CostDetailSection
	{
		/// <summary>
		/// Sets the bold 10-point font, creates a 13-column table whose widths add up to 30, marks
		/// one header row and writes the 13 titles in column order. Callers must reset the font
		/// afterwards, because this setting stays active.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate z)
		{
			z.SetFont(ResourceStrings.bclAlprsGL(2126), 10f, 1);
			float[] widths = new float[]
			{
				1f,
				2f,
				4f,
				4f,
				3f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = z.CreatePDFTable(13, widths);
			pdfPTable.HeaderRows = 1;
			z.AddToCell2(ResourceStrings.bclAlprsGL(2134));
			z.AddToCell2(ResourceStrings.bclAlprsGL(19758));
			z.AddToCell2(ResourceStrings.bclAlprsGL(2142));
			z.AddToCell2(ResourceStrings.bclAlprsGL(12054));
			z.AddToCell2(ResourceStrings.bclAlprsGL(10066));
			z.AddToCell2(ResourceStrings.bclAlprsGL(8360));
			z.AddToCell2(ResourceStrings.bclAlprsGL(10102));
			z.AddToCell2(ResourceStrings.bclAlprsGL(10112));
			z.AddToCell2(ResourceStrings.bclAlprsGL(10122));
			z.AddToCell2(ResourceStrings.bclAlprsGL(10132));
			z.AddToCell2(ResourceStrings.bclAlprsGL(10142));
			z.AddToCell2(ResourceStrings.bclAlprsGL(14682));
			z.AddToCell2(ResourceStrings.bclAlprsGL(10712));
			return pdfPTable;
		}

		/// <summary>
		/// Cells are written through z without naming the table, so the order of the AddToCell2
		/// calls alone decides each value's column. The table reference is used only at the end,
		/// when it is added to the section.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCostDetail(PDFGenerate z, GlobalCache m)
		{
			// Running entry number for the first column. It rises once per entry, never per child
			// line.
			int num = 1;
			Section section = z.CreateSection(ResourceStrings.bclAlprsGL(60378), 1, m.chap);
			z.SetFont(ResourceStrings.bclAlprsGL(2334), 16f, 1);
			z.AddInSection(z.CreateParagraph(1, ResourceStrings.bclAlprsGL(60378)), section);
			z.SetFont(ResourceStrings.bclAlprsGL(2334), 12f, 1);
			Phrase phrase = z.CreatePhrase(ResourceStrings.bclAlprsGL(2190));
			// The label phrase was created under the bold 12-point setting and the value chunk is
			// created after this regular one, so the two parts of the heading line are built under
			// different fonts.
			z.SetFont(ResourceStrings.bclAlprsGL(2342), 12f);
			Chunk e = z.CreateChunk(m.strDwgcMC + ResourceStrings.bclAlprsGL(2204) + m.strDwgcBH + ResourceStrings.bclAlprsGL(2210));
			z.AddInSection(z.AddChunk(phrase, e), section);
			PdfPTable table = CostDetailSection.CreateHeaderTable(z);
			// Restores the regular body font, since CreateHeaderTable left its bold header font
			// active.
			z.SetFont(ResourceStrings.bclAlprsGL(2126), 11f);
			// The project key is guarded against null and has its single quotes doubled so it
			// stays inside the SQL string literal. For example, A'B becomes A''B.
			DataTable dataTable = DataQuery.GetDataTable(m, ResourceStrings.bclAlprsGL(167892) + (m.strDwgcBH ?? "").Replace("'", "''") + ResourceStrings.bclAlprsGL(167958));
			foreach (DataRow dataRow in dataTable.Rows)
			{
				string value = dataRow[ResourceStrings.bclAlprsGL(10840)].ToString();
				string s = dataRow[ResourceStrings.bclAlprsGL(3210)].ToString();
				string s2 = dataRow[ResourceStrings.bclAlprsGL(10800)].ToString();
				string s3 = dataRow[ResourceStrings.bclAlprsGL(8438)].ToString();
				// A blank amount falls back to the same resource string before parsing. Any other
				// text that is not a number in the current culture makes double.Parse throw, which
				// aborts the whole section.
				double num2 = double.Parse((dataRow[ResourceStrings.bclAlprsGL(10162)].ToString() == "") ? ResourceStrings.bclAlprsGL(628) : dataRow[ResourceStrings.bclAlprsGL(10162)].ToString());
				double num3 = double.Parse((dataRow[ResourceStrings.bclAlprsGL(10172)].ToString() == "") ? ResourceStrings.bclAlprsGL(628) : dataRow[ResourceStrings.bclAlprsGL(10172)].ToString());
				double num4 = double.Parse((dataRow[ResourceStrings.bclAlprsGL(10182)].ToString() == "") ? ResourceStrings.bclAlprsGL(628) : dataRow[ResourceStrings.bclAlprsGL(10182)].ToString());
				double num5 = double.Parse((dataRow[ResourceStrings.bclAlprsGL(10192)].ToString() == "") ? ResourceStrings.bclAlprsGL(628) : dataRow[ResourceStrings.bclAlprsGL(10192)].ToString());
				double num6 = double.Parse((dataRow[ResourceStrings.bclAlprsGL(10202)].ToString() == "") ? ResourceStrings.bclAlprsGL(628) : dataRow[ResourceStrings.bclAlprsGL(10202)].ToString());
				double num7 = double.Parse((dataRow[ResourceStrings.bclAlprsGL(21902)].ToString() == "") ? ResourceStrings.bclAlprsGL(628) : dataRow[ResourceStrings.bclAlprsGL(21902)].ToString());
				double num8 = double.Parse((dataRow[ResourceStrings.bclAlprsGL(10498)].ToString() == "") ? ResourceStrings.bclAlprsGL(628) : dataRow[ResourceStrings.bclAlprsGL(10498)].ToString());
				int num9 = 1;
				// One query per entry fetches its child lines, filtered by both the entry key and
				// the project key, each with its quotes escaped.
				DataTable dataTable2 = DataQuery.GetDataTable(m, ResourceStrings.bclAlprsGL(167982) + value.Replace("'", "''") + ResourceStrings.bclAlprsGL(168058) + (m.strDwgcBH ?? "").Replace("'", "''") + ResourceStrings.bclAlprsGL(10436));
				// Number of table lines the entry spans: one for itself plus one per child line.
				// For example, 3 child lines give 4.
				num9 += dataTable2.Rows.Count;
				// The first four cells get num9 as their second argument. With 13 columns this
				// leaves 9 cells per following line, which is exactly how many each child line
				// writes below.
				z.AddToCell2(num.ToString(), num9, 1);
				z.AddToCell2(value, num9, 1);
				z.AddToCell2_Left(s, num9, 1);
				z.AddToCell2_Left(s2, num9, 1);
				// Left blank on the entry line. Child lines put their own label in this column.
				z.AddToCell2("");
				z.AddToCell2(s3);
				// Rounded to 2 places with Math.Round's default to-even rule before ConvertJE
				// formats the value. For example, 0.125 becomes 0.12.
				z.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 2).ToString()), 1, 1);
				z.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num3, 2).ToString()), 1, 1);
				z.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num4, 2).ToString()), 1, 1);
				z.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num5, 2).ToString()), 1, 1);
				z.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num6, 2).ToString()), 1, 1);
				z.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num7, 2).ToString()), 1, 1);
				z.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num8, 2).ToString()), 1, 1);
				// Each child line fills 9 cells: its label, the field that the entry shows in its
				// sixth column, six amounts, and a blank under the entry's seventh amount.
				foreach (DataRow dataRow2 in dataTable2.Rows)
				{
					string s4 = dataRow2[ResourceStrings.bclAlprsGL(168086)].ToString();
					string s5 = dataRow2[ResourceStrings.bclAlprsGL(8438)].ToString();
					double num10 = double.Parse((dataRow2[ResourceStrings.bclAlprsGL(10162)].ToString() == "") ? ResourceStrings.bclAlprsGL(628) : dataRow2[ResourceStrings.bclAlprsGL(10162)].ToString());
					double num11 = double.Parse((dataRow2[ResourceStrings.bclAlprsGL(10172)].ToString() == "") ? ResourceStrings.bclAlprsGL(628) : dataRow2[ResourceStrings.bclAlprsGL(10172)].ToString());
					double num12 = double.Parse((dataRow2[ResourceStrings.bclAlprsGL(10182)].ToString() == "") ? ResourceStrings.bclAlprsGL(628) : dataRow2[ResourceStrings.bclAlprsGL(10182)].ToString());
					double num13 = double.Parse((dataRow2[ResourceStrings.bclAlprsGL(10192)].ToString() == "") ? ResourceStrings.bclAlprsGL(628) : dataRow2[ResourceStrings.bclAlprsGL(10192)].ToString());
					double num14 = double.Parse((dataRow2[ResourceStrings.bclAlprsGL(10202)].ToString() == "") ? ResourceStrings.bclAlprsGL(628) : dataRow2[ResourceStrings.bclAlprsGL(10202)].ToString());
					double num15 = double.Parse((dataRow2[ResourceStrings.bclAlprsGL(21902)].ToString() == "") ? ResourceStrings.bclAlprsGL(628) : dataRow2[ResourceStrings.bclAlprsGL(21902)].ToString());
					z.AddToCell2_Left(s4, 1, 1);
					z.AddToCell2(s5);
					z.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num10, 2).ToString()), 1, 1);
					z.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num11, 2).ToString()), 1, 1);
					z.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num12, 2).ToString()), 1, 1);
					z.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num13, 2).ToString()), 1, 1);
					z.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num14, 2).ToString()), 1, 1);
					z.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num15, 2).ToString()), 1, 1);
					z.AddToCell2("");
				}
				// Incremented only after the child lines, so numbering follows entries.
				num++;
			}
			// With no rows returned, the table holds only its header line.
			z.AddInSection(table, section);
			z.NewSectionPage(section);
		}
	}
}
