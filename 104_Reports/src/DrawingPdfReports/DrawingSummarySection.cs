/*
 * Builds a PDF section that lists one row per record for the project in m under a six-column
 * header. WriteSummary writes the heading, takes the header table from CreateHeaderTable and runs
 * a single query. It writes each row's six cells through z in column order, then adds the table to
 * the section and starts a new section page.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

namespace DrawingPdfReports
{
	internal class DrawingSummarySection
	{
		/// <summary>
		/// Sets the bold 9-point font, which is the same size as the body rows, and writes the six
		/// titles in column order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate z)
		{
			z.SetFont(ResourceStrings.bclAlprsGL(2126), 9f, 1);
			float[] widths = new float[]
			{
				1f,
				4f,
				4f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = z.CreatePDFTable(6, widths);
			pdfPTable.HeaderRows = 1;
			z.AddToCell2(ResourceStrings.bclAlprsGL(2134));
			z.AddToCell2(ResourceStrings.bclAlprsGL(8324));
			z.AddToCell2(ResourceStrings.bclAlprsGL(8336));
			z.AddToCell2(ResourceStrings.bclAlprsGL(8360));
			z.AddToCell2(ResourceStrings.bclAlprsGL(8376));
			z.AddToCell2(ResourceStrings.bclAlprsGL(12078));
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteSummary(PDFGenerate z, GlobalCache m)
		{
			Section section = z.CreateSection(ResourceStrings.bclAlprsGL(60726), 1, m.chap);
			z.SetFont(ResourceStrings.bclAlprsGL(2126), 18f, 1);
			z.AddInSection(z.CreateParagraph(1, ResourceStrings.bclAlprsGL(60726)), section);
			// Both the label and the value of the heading line are built under this single regular
			// 9-point setting.
			z.SetFont(ResourceStrings.bclAlprsGL(2126), 9f);
			Phrase phrase = z.CreatePhrase(ResourceStrings.bclAlprsGL(2190));
			Chunk e = z.CreateChunk(m.strDwgcMC + ResourceStrings.bclAlprsGL(2204) + m.strDwgcBH + ResourceStrings.bclAlprsGL(2210));
			z.AddInSection(z.AddChunk(phrase, e), section);
			PdfPTable table = DrawingSummarySection.CreateHeaderTable(z);
			// Resets the regular font, since CreateHeaderTable left the bold one active.
			z.SetFont(ResourceStrings.bclAlprsGL(2126), 9f);
			// The project key is guarded against null and has its quotes doubled so it stays
			// inside the SQL literal.
			DataTable dataTable = DataQuery.GetDataTable(m, ResourceStrings.bclAlprsGL(164264) + (m.strDwgcBH ?? "").Replace("'", "''") + ResourceStrings.bclAlprsGL(164150));
			foreach (DataRow dataRow in dataTable.Rows)
			{
				// The first column comes from a data field, so rows here carry no running number.
				string s = dataRow[ResourceStrings.bclAlprsGL(33206)].ToString();
				string text = dataRow[ResourceStrings.bclAlprsGL(3210)].ToString();
				string s2 = dataRow[ResourceStrings.bclAlprsGL(8426)].ToString();
				string value = dataRow[ResourceStrings.bclAlprsGL(8438)].ToString();
				// A blank number falls back to the shared resource string. Other non-numeric text
				// makes double.Parse throw.
				double value2 = double.Parse((dataRow[ResourceStrings.bclAlprsGL(8454)].ToString() == "") ? ResourceStrings.bclAlprsGL(628) : dataRow[ResourceStrings.bclAlprsGL(8454)].ToString());
				double value3 = double.Parse((dataRow[ResourceStrings.bclAlprsGL(142078)].ToString() == "") ? ResourceStrings.bclAlprsGL(628) : dataRow[ResourceStrings.bclAlprsGL(142078)].ToString());
				z.AddToCell2(s);
				z.AddToCell2_Left(text, 1, 1);
				z.AddToCell2_Left(s2, 1, 1);
				z.AddToCell2(value);
				z.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(value2, 2).ToString()), 1, 1);
				// The last column keeps 3 decimals and goes through TrimDouble instead of
				// ConvertJE. For example, 1.23456 rounds to 1.235.
				z.AddToCell2_Right(PDFGenerate.TrimDouble(Math.Round(value3, 3).ToString()), 1, 1);
			}
			z.AddInSection(table, section);
			z.NewSectionPage(section);
		}
	}
}
