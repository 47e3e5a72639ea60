/*
 * Renders one PDF section with a title, a label followed by gcs.strDwgcMC, and a five-column table
 * of query rows ending in a fixed closing row. CreateHeaderTable creates the table and adds its
 * header cells through o. WriteAmountReport then adds data cells through o without naming the
 * table, so call order decides where each cell lands.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

namespace AmountListReport
{
	internal class AmountReportWriter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			o.SetFont(StringDecoder.FUMdj5m6pW(48), 10f, 1);
			float[] widths = new float[5]
			{
				1f,
				4f,
				2f,
				2f,
				3f
			};
			PdfPTable pdfPTable = o.CreatePDFTable(5, widths);
			pdfPTable.HeaderRows = 1;
			o.AddToCell2(StringDecoder.FUMdj5m6pW(56));
			o.AddToCell2(StringDecoder.FUMdj5m6pW(64));
			o.AddToCell2(StringDecoder.FUMdj5m6pW(4128));
			o.AddToCell2(StringDecoder.FUMdj5m6pW(6796));
			o.AddToCell2(StringDecoder.FUMdj5m6pW(126));
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteAmountReport(PDFGenerate o, GlobalCache gcs)
		{
			Section section = o.CreateSection(StringDecoder.FUMdj5m6pW(12764), 1, gcs.chap);
			o.SetFont(StringDecoder.FUMdj5m6pW(220), 16f, 1);
			o.AddInSection(o.CreateParagraph(1, StringDecoder.FUMdj5m6pW(12764)), section);
			o.SetFont(StringDecoder.FUMdj5m6pW(220), 12f, 1);
			Phrase phrase = o.CreatePhrase(StringDecoder.FUMdj5m6pW(242));
			o.SetFont(StringDecoder.FUMdj5m6pW(2252), 12f);
			Chunk element = o.CreateChunk(gcs.strDwgcMC);
			o.AddInSection(o.AddChunk(phrase, element), section);
			PdfPTable element2 = CreateHeaderTable(o);
			o.SetFont(StringDecoder.FUMdj5m6pW(48), 10f);
			// A null strDwgcBH becomes empty and each single quote is doubled, so ab'c is spliced
			// into the query text as ab''c.
			DataTable dataTable = DatabaseQuery.GetDataTable(gcs, StringDecoder.FUMdj5m6pW(24300) + (gcs.strDwgcBH ?? "").Replace("'", "''") + StringDecoder.FUMdj5m6pW(22326));
			foreach (DataRow row in dataTable.Rows)
			{
				string s = row[StringDecoder.FUMdj5m6pW(486)].ToString();
				string s2 = row[StringDecoder.FUMdj5m6pW(494)].ToString();
				string s3 = row[StringDecoder.FUMdj5m6pW(394)].ToString();
				string s4 = row[StringDecoder.FUMdj5m6pW(426)].ToString();
				// An empty field is swapped for the text from FUMdj5m6pW(510) before double.Parse.
				// That method reads with the current culture and throws on text it cannot parse.
				double num = double.Parse(((row[StringDecoder.FUMdj5m6pW(704)].ToString() == "") ? StringDecoder.FUMdj5m6pW(510) : row[StringDecoder.FUMdj5m6pW(704)].ToString()).ToString());
				o.AddToCell2(s);
				o.AddToCell2_Left(s2, 1, 1);
				o.AddToCell2(s3);
				// Rounds half away from zero to two places, so 1.125 becomes 1.13, before
				// ConvertJE gets the string.
				o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				o.AddToCell2_Left(s4, 1, 1);
			}
			// These three calls fill the five columns only if the last argument is a span: 3 + 1 +
			// 1 = 5. The row holds fixed text, and no sum is computed.
			o.AddToCell2(StringDecoder.FUMdj5m6pW(344), 1, 3);
			o.AddToCell2("");
			o.AddToCell2(StringDecoder.FUMdj5m6pW(6208));
			o.AddInSection(element2, section);
			o.NewSectionPage(section);
		}
	}
}
