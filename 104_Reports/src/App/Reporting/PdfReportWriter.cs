/*
 * Writes one report section into a PDF: a titled section, an introductory line built from two
 * cached project fields, and a five-column table filled from a query on the project code. The cell
 * and font calls name no table, so they rely on state kept in the pdf object since the last
 * SetFont and CreatePDFTable, and their order matters. Each data row yields five cells: a running
 * number, two text fields, the rate as a percentage and an empty cell. The table joins the section
 * only after its last cell.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using DataAccess;
using iTextSharp.text;
using iTextSharp.text.pdf;
using StringResources;

namespace App.Reporting
{
	internal class PdfReportWriter
	{
		/// <summary>
		/// Creates the five-column table, with widths in the ratio 1:4:4:2:2, and writes its five
		/// header cells, one per column.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(global::Alvorio.ZTB.Core.PDFGenerate pdf)
		{
			pdf.SetFont(StringTable.GetString(0), 9f, 1);
			float[] widths = new float[5] { 1f, 4f, 4f, 2f, 2f };
			PdfPTable result = pdf.CreatePDFTable(5, widths);
			// HeaderRows = 1 makes iTextSharp repeat the first row at the top of each page the
			// table spans.
			result.HeaderRows = 1;
			pdf.AddToCell2(StringTable.GetString(102));
			pdf.AddToCell2(StringTable.GetString(144));
			pdf.AddToCell2(StringTable.GetString(10740));
			pdf.AddToCell2(StringTable.GetString(11510));
			pdf.AddToCell2(StringTable.GetString(130));
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteReportSection(global::Alvorio.ZTB.Core.PDFGenerate pdf, global::PdfWriterDialog.GlobalCache cache)
		{
			Section section = pdf.CreateSection(StringTable.GetString(13908), 1, cache.chap);
			pdf.SetFont(StringTable.GetString(0), 18f, 1);
			Paragraph title = pdf.CreateParagraph(1, StringTable.GetString(13908));
			pdf.AddInSection(title, section);
			pdf.SetFont(StringTable.GetString(0), 9f);
			Phrase content = pdf.CreatePhrase(StringTable.GetString(1086));
			Chunk chunk = pdf.CreateChunk(cache.strDwgcMC + StringTable.GetString(4198) + cache.strDwgcBH + StringTable.GetString(4204));
			pdf.AddInSection(pdf.AddChunk(content, chunk), section);
			PdfPTable table = CreateHeaderTable(pdf);
			pdf.SetFont(StringTable.GetString(0), 9f);
			string category;
			int rowNumber = 1;
			int groupHeaderCount = 0;
			double rate = 0.0;
			// Null becomes empty and each single quote is doubled, because the code is spliced
			// into the query text between two table strings.
			string projectCode = (cache.strDwgcBH ?? string.Empty).Replace("'", "''");
			DataTable items = ReportQueries.ExecuteQuery(cache, StringTable.GetString(13932) + projectCode + StringTable.GetString(14086));
			foreach (DataRow row in items.Rows)
			{
				category = row[StringTable.GetString(14202)].ToString();
				string rateText = row[StringTable.GetString(6724)].ToString();
				rate = Convert.ToDouble(rateText == "" ? StringTable.GetString(386) : rateText);
				bool inFirstGroup = category == StringTable.GetString(14218)
					|| category == StringTable.GetString(14226)
					|| category == StringTable.GetString(14234)
					|| category == StringTable.GetString(14240)
					|| category == StringTable.GetString(14246)
					|| category == StringTable.GetString(14254);
				bool inSecondGroup = category == StringTable.GetString(2308)
					|| category == StringTable.GetString(2314)
					|| category == StringTable.GetString(2320)
					|| category == StringTable.GetString(14288);
				// All four branches emit the same five cells, matching the five columns. Only the
				// second group differs, by its one-time heading row.
				if (inFirstGroup)
				{
					pdf.AddToCell2((rowNumber++).ToString());
					pdf.AddToCell2(row[StringTable.GetString(6756)].ToString(), 0, StringTable.GetString(6770), 1, 1);
					pdf.AddToCell2(row[StringTable.GetString(14262)].ToString(), 0, StringTable.GetString(6770), 1, 1);
					// The rate is shown times 100 and rounded to four places, with halves going
					// away from zero: 0.12345678 gives 12.345678, then 12.3457.
					pdf.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertFl(Math.Round(rate * 100.0, 4, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdf.AddToCell2("");
				}
				else if (inSecondGroup)
				{
					// groupHeaderCount stays 1 after the first second-group row, so the heading
					// row appears once, just before that row. The heading takes a running number
					// of its own, so a second-group row that would have been 4 becomes 5.
					if (groupHeaderCount == 0)
					{
						pdf.AddToCell2((rowNumber++).ToString());
						pdf.AddToCell2_Left(StringTable.GetString(14294), 1, 1);
						pdf.AddToCell2("");
						pdf.AddToCell2("");
						pdf.AddToCell2("");
						groupHeaderCount++;
					}
					pdf.AddToCell2((rowNumber++).ToString());
					pdf.AddToCell2(row[StringTable.GetString(6756)].ToString(), 0, StringTable.GetString(6770), 1, 1);
					pdf.AddToCell2(row[StringTable.GetString(14262)].ToString(), 0, StringTable.GetString(6770), 1, 1);
					pdf.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertFl(Math.Round(rate * 100.0, 4, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdf.AddToCell2("");
				}
				else if (category == StringTable.GetString(14318))
				{
					pdf.AddToCell2((rowNumber++).ToString());
					pdf.AddToCell2(row[StringTable.GetString(6756)].ToString(), 0, StringTable.GetString(6770), 1, 1);
					pdf.AddToCell2(row[StringTable.GetString(14262)].ToString(), 0, StringTable.GetString(6770), 1, 1);
					pdf.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertFl(Math.Round(rate * 100.0, 4, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdf.AddToCell2("");
				}
				else
				{
					pdf.AddToCell2((rowNumber++).ToString());
					pdf.AddToCell2(row[StringTable.GetString(6756)].ToString(), 0, StringTable.GetString(6770), 1, 1);
					pdf.AddToCell2(row[StringTable.GetString(14262)].ToString(), 0, StringTable.GetString(6770), 1, 1);
					pdf.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertFl(Math.Round(rate * 100.0, 4, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdf.AddToCell2("");
				}
			}
			// A closing row follows the data rows, even when the query returned none.
			pdf.AddToCell2(StringTable.GetString(5426), 1, 4);
			pdf.AddToCell2("");
			// The table is added only once complete, then NewSectionPage is called on the finished
			// section.
			pdf.AddInSection(table, section);
			pdf.NewSectionPage(section);
		}
	}
}
