/*
 * Renders one PDF section laid out like the amount list: a title, a label with gcs.strDwgcMC, and
 * a five-column table of rows from a query built on gcs.strDwgcBH. Each row's fourth value passes
 * through ConvertFl without being parsed, and its fifth cell is left blank. The closing row holds
 * fixed text and no computed sum.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

namespace DataTableSummaryReport
{
	internal class SummaryReportWriter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			o.SetFont(StringDecoder.FUMdj5m6pW(48), 10f, 1);
			float[] widths = new float[5]
			{
				1f,
				6f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = o.CreatePDFTable(5, widths);
			// HeaderRows = 1 marks the first row as a header that iTextSharp repeats on each page
			// the table spans.
			pdfPTable.HeaderRows = 1;
			o.AddToCell2(StringDecoder.FUMdj5m6pW(56));
			o.AddToCell2(StringDecoder.FUMdj5m6pW(64));
			o.AddToCell2(StringDecoder.FUMdj5m6pW(6614));
			o.AddToCell2(StringDecoder.FUMdj5m6pW(12102));
			o.AddToCell2(StringDecoder.FUMdj5m6pW(6796));
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteSummaryReport(PDFGenerate o, GlobalCache gcs)
		{
			Section section = o.CreateSection(StringDecoder.FUMdj5m6pW(23816), 1, gcs.chap);
			o.SetFont(StringDecoder.FUMdj5m6pW(220), 16f, 1);
			o.AddInSection(o.CreateParagraph(1, StringDecoder.FUMdj5m6pW(23816)), section);
			o.SetFont(StringDecoder.FUMdj5m6pW(220), 12f, 1);
			Phrase phrase = o.CreatePhrase(StringDecoder.FUMdj5m6pW(242));
			o.SetFont(StringDecoder.FUMdj5m6pW(2252), 12f);
			Chunk element = o.CreateChunk(gcs.strDwgcMC);
			o.AddInSection(o.AddChunk(phrase, element), section);
			// Header cells use the font CreateHeaderTable set. This SetFont, called without its
			// third argument, applies to the data cells added after it.
			PdfPTable element2 = CreateHeaderTable(o);
			o.SetFont(StringDecoder.FUMdj5m6pW(48), 10f);
			// A null strDwgcBH becomes empty and single quotes are doubled before the value is
			// spliced between the two query fragments.
			DataTable dataTable = DatabaseQuery.GetDataTable(gcs, StringDecoder.FUMdj5m6pW(7214) + (gcs.strDwgcBH ?? "").Replace("'", "''") + StringDecoder.FUMdj5m6pW(22326));
			foreach (DataRow row in dataTable.Rows)
			{
				string s = row[StringDecoder.FUMdj5m6pW(486)].ToString();
				string s2 = row[StringDecoder.FUMdj5m6pW(494)].ToString();
				string text = row[StringDecoder.FUMdj5m6pW(6762)].ToString();
				string s3 = row[StringDecoder.FUMdj5m6pW(6774)].ToString();
				o.AddToCell2(s);
				o.AddToCell2_Left(s2, 1, 1);
				o.AddToCell2_Left(text, 1, 1);
				o.AddToCell2_Right(PDFGenerate.ConvertFl(s3), 1, 1);
				o.AddToCell2_Right("", 1, 1);
			}
			// Read as a span of 4, this plus one blank right-aligned cell fills the 5 columns.
			o.AddToCell2(StringDecoder.FUMdj5m6pW(344), 1, 4);
			o.AddToCell2_Right("", 1, 1);
			o.AddInSection(element2, section);
			o.NewSectionPage(section);
		}
	}
}
