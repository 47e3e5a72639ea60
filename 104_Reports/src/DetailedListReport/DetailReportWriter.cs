/*
 * Renders one PDF section listing query rows in a nine-column table, numbering them from 1 in the
 * first column. The header puts its last three columns into a nested three-column table, with one
 * cell across the top and three below. Each data row fills six columns and leaves the last three
 * blank. The closing row spans seven columns, followed by two blanks.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

namespace DetailedListReport
{
	internal class DetailReportWriter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			o.SetFont(StringDecoder.FUMdj5m6pW(48), 10f, 1);
			// The widths are relative and sum to 20, so the fourth column gets 4/20 of the table
			// width.
			float[] widths = new float[9]
			{
				1f,
				3f,
				3f,
				4f,
				1f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = o.CreatePDFTable(9, widths);
			pdfPTable.HeaderRows = 1;
			o.AddToCell2(StringDecoder.FUMdj5m6pW(56));
			o.AddToCell2(StringDecoder.FUMdj5m6pW(6602));
			o.AddToCell2(StringDecoder.FUMdj5m6pW(64));
			o.AddToCell2(StringDecoder.FUMdj5m6pW(7076));
			o.AddToCell2(StringDecoder.FUMdj5m6pW(4128));
			o.AddToCell2(StringDecoder.FUMdj5m6pW(88));
			widths = new float[3]
			{
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable2 = o.CreatePDFTable(widths);
			pdfPTable2.AddCell(o.CreateCell2(StringDecoder.FUMdj5m6pW(7092), 1, 3));
			pdfPTable2.AddCell(o.CreateCell2(StringDecoder.FUMdj5m6pW(7110)));
			pdfPTable2.AddCell(o.CreateCell2(StringDecoder.FUMdj5m6pW(2326)));
			pdfPTable2.AddCell(o.CreateCell2(StringDecoder.FUMdj5m6pW(23912)));
			// Six single header cells plus this nested table across the remaining 3 columns give 6
			// + 3 = 9, matching CreatePDFTable(9, ...).
			o.AddToCell2(pdfPTable2, 1, 3);
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteDetailReport(PDFGenerate o, GlobalCache gcs)
		{
			// This row counter goes into the first cell of each data row. It counts query rows and
			// is not a database value.
			int num = 1;
			Section section = o.CreateSection(StringDecoder.FUMdj5m6pW(10356), 1, gcs.chap);
			o.SetFont(StringDecoder.FUMdj5m6pW(220), 16f, 1);
			o.AddInSection(o.CreateParagraph(1, StringDecoder.FUMdj5m6pW(10356)), section);
			o.SetFont(StringDecoder.FUMdj5m6pW(220), 12f, 1);
			Phrase phrase = o.CreatePhrase(StringDecoder.FUMdj5m6pW(242));
			o.SetFont(StringDecoder.FUMdj5m6pW(2252), 12f);
			Chunk element = o.CreateChunk(gcs.strDwgcMC);
			o.AddInSection(o.AddChunk(phrase, element), section);
			PdfPTable element2 = CreateHeaderTable(o);
			o.SetFont(StringDecoder.FUMdj5m6pW(48), 10f);
			DataTable dataTable = DatabaseQuery.GetDataTable(gcs, StringDecoder.FUMdj5m6pW(23928) + (gcs.strDwgcBH ?? "").Replace("'", "''") + StringDecoder.FUMdj5m6pW(22326));
			foreach (DataRow row in dataTable.Rows)
			{
				string s = row[StringDecoder.FUMdj5m6pW(10328)].ToString();
				string s2 = row[StringDecoder.FUMdj5m6pW(494)].ToString();
				string text = row[StringDecoder.FUMdj5m6pW(7152)].ToString();
				string s3 = row[StringDecoder.FUMdj5m6pW(394)].ToString();
				// An empty field is swapped for the text from FUMdj5m6pW(510) so double.Parse has
				// input.
				double num2 = double.Parse(((row[StringDecoder.FUMdj5m6pW(402)].ToString() == "") ? StringDecoder.FUMdj5m6pW(510) : row[StringDecoder.FUMdj5m6pW(402)].ToString()).ToString());
				o.AddToCell2(num.ToString());
				o.AddToCell2(s);
				o.AddToCell2_Left(s2, 1, 1);
				o.AddToCell2_Left(text, 1, 1);
				o.AddToCell2(s3);
				// Unlike the amount list, this rounds to three places half away from zero, so
				// 0.0625 becomes 0.063.
				o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				o.AddToCell2("");
				o.AddToCell2("");
				o.AddToCell2("");
				num++;
			}
			// Read as a span of 7, this plus two blanks fills the 9 columns.
			o.AddToCell2(StringDecoder.FUMdj5m6pW(344), 1, 7);
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddInSection(element2, section);
			o.NewSectionPage(section);
		}
	}
}
