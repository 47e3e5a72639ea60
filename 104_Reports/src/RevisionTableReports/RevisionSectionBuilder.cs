/*
 * Writes two revision sections into the cached chapter of a PDF report. Each public method starts
 * a section with a title and the same drawing heading line. It then builds a six-column table with
 * a repeating header and fills it from a DataTable queried by the drawing value strDwgcBH. Each
 * data row becomes six sequential cell calls, and a closing row follows the last data row. The
 * list variant adds a fixed leading row before the data. Both methods finish by adding the table
 * to the section and calling NewSectionPage.
 */
using System.Data;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using StringResources;
using DataAccess;

namespace RevisionTableReports
{
	internal class RevisionSectionBuilder
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateRevisionHeaderTable(PDFGenerate pdfDoc)
		{
			pdfDoc.SetFont(Lookup.GetString(0), 9f, 1);
			// Six relative widths summing to 15, so column 1 gets 4/15 of the width.
			float[] widths = new float[6] { 2f, 4f, 3f, 2f, 2f, 2f };
			PdfPTable pdfPTable = pdfDoc.CreatePDFTable(6, widths);
			// In iTextSharp this marks the first row as a header that repeats at the top of each
			// page the table spans.
			pdfPTable.HeaderRows = 1;
			pdfDoc.AddToCell2(Lookup.GetString(102));
			pdfDoc.AddToCell2(Lookup.GetString(144));
			pdfDoc.AddToCell2(Lookup.GetString(19442));
			pdfDoc.AddToCell2(Lookup.GetString(16570));
			pdfDoc.AddToCell2(Lookup.GetString(130));
			pdfDoc.AddToCell2(Lookup.GetString(206));
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteRevisionSection(PDFGenerate pdfDoc, ElvaLio.GlobalCache g_oDataCache)
		{
			Section section = pdfDoc.CreateSection(Lookup.GetString(19742), 1, g_oDataCache.chap);
			pdfDoc.SetFont(Lookup.GetString(0), 18f, 1);
			pdfDoc.AddInSection(pdfDoc.CreateParagraph(1, Lookup.GetString(19742)), section);
			pdfDoc.SetFont(Lookup.GetString(0), 9f);
			Phrase phrase = pdfDoc.CreatePhrase(Lookup.GetString(1086));
			Chunk text = pdfDoc.CreateChunk(g_oDataCache.strDwgcMC + Lookup.GetString(6054) + g_oDataCache.strDwgcBH + Lookup.GetString(6060));
			pdfDoc.AddInSection(pdfDoc.AddChunk(phrase, text), section);
			PdfPTable pdfPTable = CreateRevisionHeaderTable(pdfDoc);
			pdfDoc.SetFont(Lookup.GetString(0), 9f);
			int num = 1;
			// The query text is built by placing strDwgcBH between two looked-up strings.
			DataTable dataTable = DrawingDataAccess.GetDataTable(g_oDataCache, Lookup.GetString(19770) + g_oDataCache.strDwgcBH + Lookup.GetString(19862));
			// Each pass makes exactly six cell calls, one per column width, so adding or removing
			// a call shifts every later row.
			foreach (DataRow row in dataTable.Rows)
			{
				string text2 = row[Lookup.GetString(16846)].ToString();
				// A DBNull field's ToString gives an empty string, which is replaced by a
				// looked-up default before parsing. Any other non-numeric text makes double.Parse
				// throw and stops the section.
				double num2 = double.Parse((row[Lookup.GetString(16860)].ToString() == "") ? Lookup.GetString(386) : row[Lookup.GetString(16860)].ToString());
				double num3 = double.Parse((row[Lookup.GetString(16880)].ToString() == "") ? Lookup.GetString(386) : row[Lookup.GetString(16880)].ToString());
				// Post-increment prints the current value, so rows are numbered 1, 2, 3 and so on.
				pdfDoc.AddToCell2(num++.ToString());
				pdfDoc.AddToCell2_Left(text2, 1, 1);
				pdfDoc.AddToCell2("");
				pdfDoc.AddToCell2("");
				pdfDoc.AddToCell2("");
				pdfDoc.AddToCell2(row[Lookup.GetString(19916)].ToString());
			}
			// Closing row, written once after all data rows, even when the query returns no rows.
			pdfDoc.AddToCell2(Lookup.GetString(19938), 1, 4);
			pdfDoc.AddToCell2("");
			pdfDoc.AddToCell2("");
			pdfDoc.AddInSection(pdfPTable, section);
			// Comes after the table is added, so the page break follows the table's content.
			pdfDoc.NewSectionPage(section);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateRevisionListHeaderTable(PDFGenerate pdfDoc)
		{
			// Same font, widths, header row and labels as CreateRevisionHeaderTable, so both
			// sections share one column layout.
			pdfDoc.SetFont(Lookup.GetString(0), 9f, 1);
			float[] widths = new float[6] { 2f, 4f, 3f, 2f, 2f, 2f };
			PdfPTable pdfPTable = pdfDoc.CreatePDFTable(6, widths);
			pdfPTable.HeaderRows = 1;
			pdfDoc.AddToCell2(Lookup.GetString(102));
			pdfDoc.AddToCell2(Lookup.GetString(144));
			pdfDoc.AddToCell2(Lookup.GetString(19442));
			pdfDoc.AddToCell2(Lookup.GetString(16570));
			pdfDoc.AddToCell2(Lookup.GetString(130));
			pdfDoc.AddToCell2(Lookup.GetString(206));
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteRevisionListSection(PDFGenerate pdfDoc, ElvaLio.GlobalCache g_oDataCache)
		{
			Section section = pdfDoc.CreateSection(Lookup.GetString(19524), 1, g_oDataCache.chap);
			pdfDoc.SetFont(Lookup.GetString(0), 18f, 1);
			pdfDoc.AddInSection(pdfDoc.CreateParagraph(1, Lookup.GetString(19524)), section);
			pdfDoc.SetFont(Lookup.GetString(0), 9f);
			Phrase phrase = pdfDoc.CreatePhrase(Lookup.GetString(1086));
			Chunk text = pdfDoc.CreateChunk(g_oDataCache.strDwgcMC + Lookup.GetString(6054) + g_oDataCache.strDwgcBH + Lookup.GetString(6060));
			pdfDoc.AddInSection(pdfDoc.AddChunk(phrase, text), section);
			PdfPTable pdfPTable = CreateRevisionListHeaderTable(pdfDoc);
			pdfDoc.SetFont(Lookup.GetString(0), 9f);
			int num = 1;
			DataTable dataTable = DrawingDataAccess.GetDataTable(g_oDataCache, Lookup.GetString(19770) + g_oDataCache.strDwgcBH + Lookup.GetString(19862));
			// A fixed leading row of six cells, with only a left-aligned label in column 1. It
			// precedes the numbered data rows, so numbering still starts at 1.
			pdfDoc.AddToCell2("");
			pdfDoc.AddToCell2_Left(Lookup.GetString(19956), 1, 1);
			pdfDoc.AddToCell2("");
			pdfDoc.AddToCell2("");
			pdfDoc.AddToCell2("");
			pdfDoc.AddToCell2("");
			// Row content matches WriteRevisionSection; only the leading row and the section title
			// differ.
			foreach (DataRow row in dataTable.Rows)
			{
				string text2 = row[Lookup.GetString(16846)].ToString();
				double num2 = double.Parse((row[Lookup.GetString(16860)].ToString() == "") ? Lookup.GetString(386) : row[Lookup.GetString(16860)].ToString());
				double num3 = double.Parse((row[Lookup.GetString(16880)].ToString() == "") ? Lookup.GetString(386) : row[Lookup.GetString(16880)].ToString());
				pdfDoc.AddToCell2(num++.ToString());
				pdfDoc.AddToCell2_Left(text2, 1, 1);
				pdfDoc.AddToCell2("");
				pdfDoc.AddToCell2("");
				pdfDoc.AddToCell2("");
				pdfDoc.AddToCell2(row[Lookup.GetString(19916)].ToString());
			}
			pdfDoc.AddToCell2(Lookup.GetString(19938), 1, 4);
			pdfDoc.AddToCell2("");
			pdfDoc.AddToCell2("");
			// As in WriteRevisionSection, the table is added after the closing row and before the
			// page break.
			pdfDoc.AddInSection(pdfPTable, section);
			pdfDoc.NewSectionPage(section);
		}
	}
}
