/*
 * Builds one PDF section from database rows: a large heading, a line built from the cached
 * strDwgcMC and strDwgcBH values, then a four-column table. CreateTable writes only the header
 * row. WriteDataTableSection queries rows matching the escaped strDwgcBH value and appends four
 * cells per row before adding the table to the section.
 */
using System;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;
using DataAccess;
using DataQuery = DataAccess.DataQuery;
using Resources;

internal class DataTableSectionWriter
{
	private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
	{
		pdfGenerate.SetFont(StringTable.StringTable.GetString(320), 9f, 1);
		float[] widths = new float[] { 1f, 4f, 4f, 2f };
		PdfPTable table = pdfGenerate.CreatePDFTable(4, widths);
		// HeaderRows = 1 makes iTextSharp repeat the first row at the top of every page the table
		// spans.
		table.HeaderRows = 1;
		pdfGenerate.AddToCell2(StringTable.StringTable.GetString(328));
		pdfGenerate.AddToCell2(StringTable.StringTable.GetString(1382));
		pdfGenerate.AddToCell2(StringTable.StringTable.GetString(1394));
		pdfGenerate.AddToCell2(StringTable.StringTable.GetString(1418));
		return table;
	}

	public static void WriteDataTableSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
	{
		string itemName, itemUnit, serialNo, itemSpec;
		Section section = pdfGenerate.CreateSection(StringTable.StringTable.GetString(1426), 1, globalCache.chap);
		pdfGenerate.SetFont(StringTable.StringTable.GetString(320), 18f, 1);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.StringTable.GetString(1426)), section);
		pdfGenerate.SetFont(StringTable.StringTable.GetString(320), 9f);
		Phrase phrase = pdfGenerate.CreatePhrase(StringTable.StringTable.GetString(516));
		Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.StringTable.GetString(84) + globalCache.strDwgcBH + StringTable.StringTable.GetString(90));
		pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
		PdfPTable table = CreateTable(pdfGenerate);
		// Switches back from the header font that CreateTable left set, so row cells use the plain
		// 9-point font.
		pdfGenerate.SetFont(StringTable.StringTable.GetString(320), 9f);
		// A null strDwgcBH becomes empty and each single quote is doubled before the value is
		// joined into the query text, so A'B becomes A''B.
		string projectNumber = (globalCache.strDwgcBH ?? "").Replace("'", "''");
		DataTable data = DataQuery.GetDataTable(globalCache, StringTable.StringTable.GetString(1446) + projectNumber + StringTable.StringTable.GetString(1512));
		// Each row adds four cells in header order; with no rows the table holds only its header.
		foreach (DataRow row in data.Rows)
		{
			serialNo = row[StringTable.StringTable.GetString(1542)].ToString();
			itemName = row[StringTable.StringTable.GetString(1068)].ToString();
			itemSpec = row[StringTable.StringTable.GetString(1082)].ToString();
			itemUnit = row[StringTable.StringTable.GetString(444)].ToString();
			pdfGenerate.AddToCell2(serialNo);
			pdfGenerate.AddToCell2_Left(itemName, 1, 1);
			pdfGenerate.AddToCell2_Left(itemSpec, 1, 1);
			pdfGenerate.AddToCell2(itemUnit);
		}
		pdfGenerate.AddInSection(table, section);
	}
}
