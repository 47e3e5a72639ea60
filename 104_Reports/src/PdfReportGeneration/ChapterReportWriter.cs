/*
 * Builds one chapter of a PDF report from cached report state. WriteChapterSection opens a titled
 * section and adds a line built from two cache fields. It then uses CreateDetailTable to start a
 * five-column table with a header row. It fills one table row per queried record and closes with a
 * row for the summed amounts. Cells are added through pdf without naming the table, so the order
 * of the calls fixes which column each value lands in.
 */
using System;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReportGeneration
{
	internal class ChapterReportWriter
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static iTextSharp.text.pdf.PdfPTable CreateDetailTable(Alvorio.ZTB.Core.PDFGenerate pdf)
		{
			// The header cells use a size-9 font; the section later resets the font before writing
			// any rows.
			pdf.SetFont(Resources.StringLookup.FOgKiVi1Ef(3062), 9, 1);
			float[] widths = new float[]{1, 4, 2, 2, 2};
			iTextSharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(5, widths);
			// Marks the first row as the header, so iTextSharp repeats it when the table spans
			// pages.
			table.HeaderRows = 1;
			pdf.AddToCell2(Resources.StringLookup.FOgKiVi1Ef(3070));
			pdf.AddToCell2(Resources.StringLookup.FOgKiVi1Ef(309046));
			pdf.AddToCell2(Resources.StringLookup.FOgKiVi1Ef(309068));
			pdf.AddToCell2(Resources.StringLookup.FOgKiVi1Ef(18040));
			pdf.AddToCell2(Resources.StringLookup.FOgKiVi1Ef(3090));
			return table;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteChapterSection(Alvorio.ZTB.Core.PDFGenerate pdf, ReportWriterDialog.GlobalCache cache)
		{
			iTextSharp.text.Section section = pdf.CreateSection(Resources.StringLookup.FOgKiVi1Ef(18642), 1, cache.chap);
			pdf.SetFont(Resources.StringLookup.FOgKiVi1Ef(3062), 18, 1);
			pdf.AddInSection(pdf.CreateParagraph(1, Resources.StringLookup.FOgKiVi1Ef(18642)), section);
			pdf.SetFont(Resources.StringLookup.FOgKiVi1Ef(3062), 9);
			iTextSharp.text.Phrase phrase = pdf.CreatePhrase(Resources.StringLookup.FOgKiVi1Ef(3150));
			iTextSharp.text.Chunk unitChunk = pdf.CreateChunk(cache.strDwgcMC + Resources.StringLookup.FOgKiVi1Ef(3164) + cache.strDwgcBH + Resources.StringLookup.FOgKiVi1Ef(3170));
			pdf.AddInSection(pdf.AddChunk(phrase, unitChunk), section);
			iTextSharp.text.pdf.PdfPTable table = CreateDetailTable(pdf);
			pdf.SetFont(Resources.StringLookup.FOgKiVi1Ef(3062), 9);
			int rowNumber = 1;
			double amount = 0;
			double rate = 0;
			double total = 0;
			// The key value has single quotes doubled and null turned into an empty string before
			// it is joined into the query text.
			System.Data.DataTable items = DataQueries.GetDataTable(cache, Resources.StringLookup.FOgKiVi1Ef(6892) + (cache.strDwgcBH ?? "").Replace("'", "''") + Resources.StringLookup.FOgKiVi1Ef(309086));
			foreach(System.Data.DataRow row in items.Rows)
			{
				// An empty field is replaced by a lookup default before parsing, but any other
				// non-numeric text makes double.Parse throw.
				rate = double.Parse((row[Resources.StringLookup.FOgKiVi1Ef(202588)].ToString() == "") ? Resources.StringLookup.FOgKiVi1Ef(6188) : row[Resources.StringLookup.FOgKiVi1Ef(202588)].ToString());
				amount = double.Parse((row[Resources.StringLookup.FOgKiVi1Ef(7222)].ToString() == "") ? Resources.StringLookup.FOgKiVi1Ef(6188) : row[Resources.StringLookup.FOgKiVi1Ef(7222)].ToString());
				total += amount;
				// Post-increment numbers rows from 1.
				pdf.AddToCell2((rowNumber++).ToString());
				pdf.AddToCell2(row[Resources.StringLookup.FOgKiVi1Ef(7134)].ToString() + Resources.StringLookup.FOgKiVi1Ef(21862) + row[Resources.StringLookup.FOgKiVi1Ef(308098)].ToString(), 0, Resources.StringLookup.FOgKiVi1Ef(7148), 1, 1);
				pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(row[Resources.StringLookup.FOgKiVi1Ef(295230)].ToString()), 1, 1);
				// Shown as a percentage: a rate of 0.0375 becomes 3.75.
				pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(System.Math.Round(rate * 100.0, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(row[Resources.StringLookup.FOgKiVi1Ef(7222)].ToString()), 1, 1);
			};

			// Only the summed amounts reach this row, for example 100.5 and 20.25 give 120.75.
			pdf.AddToCell2(Resources.StringLookup.FOgKiVi1Ef(12892), 1, 4);
			pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(total, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdf.AddInSection(table, section);
			pdf.NewSectionPage(section);
		}
	}
}
