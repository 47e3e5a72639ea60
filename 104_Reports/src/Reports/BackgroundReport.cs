/*
 * Writes one PDF chapter: an 18-point heading, a labelled line and a fixed three-column table
 * whose texts all come from TextResources.StringTable by id. PDFGenerate keeps the current font as
 * state, so each SetFont must come before the elements it should style.
 */
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace Reports
{
	public  class BackgroundReport
	{
		/// <summary>
		/// Fifteen rows of three string ids; row i becomes one table row, with column 0 plain and
		/// columns 1 and 2 left-aligned.
		/// </summary>
		private static readonly int[,] RowTextIds = new int[,]
		{
			{802, 158956, 158974},
			{830, 836, 158996},
			{868, 98342, 159018},
			{938, 874, 159040},
			{984, 944, 159062},
			{1040, 990, 159084},
			{1104, 1046, 159106},
			{1160, 1110, 159132},
			{1210, 1166, 159154},
			{1276, 1216, 159180},
			{1334, 1284, 159206},
			{1380, 1342, 159232},
			{1440, 5422, 159258},
			{1494, 1448, 159284},
			{155532, 1502, 159306}
		};

		private static PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			o.SetFont(TextResources.StringTable.GetString(320), 9f);
			float[] widths = new float[]{1f, 5f, 2f};
			PdfPTable table = o.CreatePDFTable(3, widths);
			// The first row is the header row, which iText repeats when the table runs onto later
			// pages.
			table.HeaderRows = 1;
			o.AddToCell2(TextResources.StringTable.GetString(718));
			o.AddToCell2(TextResources.StringTable.GetString(730));
			o.AddToCell2(TextResources.StringTable.GetString(742));
			return table;
		}
		public	static	void Writebg(PDFGenerate pdfGenerate,GlobalCache globalCache)
		{
			Chapter chapter=pdfGenerate.CreateChapter(TextResources.StringTable.GetString(115564));
			pdfGenerate.SetFont(TextResources.StringTable.GetString(320), 18F, 1);

			pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, TextResources.StringTable.GetString(115564)),chapter);
			// The font goes back to 9 point before the phrase, or the label line would use the
			// heading font.
			pdfGenerate.SetFont(TextResources.StringTable.GetString(320), 9f);

			Phrase phrase=pdfGenerate.CreatePhrase(TextResources.StringTable.GetString(1496));
			Chunk chunk=pdfGenerate.CreateChunk("用转账存根资产");
			pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase,chunk),chapter);
			//display items
			PdfPTable table=CreateHeaderTable(pdfGenerate);
			// GetLength(0) is the row count, so rows added to RowTextIds print without changing
			// this loop.
			for (int i = 0; i < RowTextIds.GetLength(0); i++)
			{
				pdfGenerate.AddToCell2(TextResources.StringTable.GetString(RowTextIds[i, 0]));
				pdfGenerate.AddToCell2_Left(TextResources.StringTable.GetString(RowTextIds[i, 1]), 1, 1);
				pdfGenerate.AddToCell2_Left(TextResources.StringTable.GetString(RowTextIds[i, 2]), 1, 1);
			}
			pdfGenerate.AddInSection(table,chapter);
			pdfGenerate.AddInChapter(chapter, true);
		}
	}
}
