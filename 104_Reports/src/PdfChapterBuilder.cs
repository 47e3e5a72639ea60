/*
 * Builds one PDF chapter: a title, a line combining two cache values, and a four-column table
 * listing one row per XML node read from the cache. A final row carries the sum of all amounts.
 * Header and row helpers place cells by row and column index through the same pdf object that
 * created the table.
 */
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using StringLookup;

internal class PdfChapterBuilder
{
	private static PdfPTable CreateItemTable(Alvorio.ZTB.Core.PDFGenerate pdf)
	{
		pdf.SetFont(StringResources.StringResources.Get(2126), 10f, 1);
		// Relative widths, so the second column gets four ninths of the table width.
		float[] widths = new float[] { 1f, 4f, 2f, 2f };
		PdfPTable table = pdf.CreatePDFTable(4, widths);
		// Row 0 holds the header, which is why item rows start at 1.
		pdf.AddToCell2(StringResources.StringResources.Get(152632), 0, 0, 1, 1, 1);
		pdf.AddToCell2(StringResources.StringResources.Get(2142), 0, 1, 1, 1, 1);
		pdf.AddToCell2(StringResources.StringResources.Get(2154), 0, 2, 1, 1, 1);
		pdf.AddToCell2(StringResources.StringResources.Get(8404), 0, 3, 1, 1, 1);
		return table;
	}

	private static void AddItemRow(Alvorio.ZTB.Core.PDFGenerate pdf, string number, int row, string name, double amount, string remark)
	{
		pdf.SetFont(StringResources.StringResources.Get(2126), 11f);
		pdf.AddToCell2(number, row, 0, 1, 1, 1, 1);
		pdf.AddToCell2(name, row, 1, 1, 1, 0, 1);
		pdf.AddToCell2(amount.ToString(), row, 2, 1, 1, 2, 1);
		pdf.AddToCell2(remark, row, 3, 1, 1, 2, 1);
	}

	public static void WriteReportChapter(Alvorio.ZTB.Core.PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
	{
		string name, number;
		string remark = "";
		// Next free table row; after the loop it is the index used for the total row.
		int row = 1;
		double amount = 0d;
		double total = 0d;
		Chapter chapter = pdf.CreateChapter(StringResources.StringResources.Get(152640));
		pdf.SetFont(StringResources.StringResources.Get(2334), 16f, 1);
		pdf.AddInChapter(pdf.CreateParagraph(1, StringResources.StringResources.Get(152640)), chapter);
		pdf.SetFont(StringResources.StringResources.Get(2334), 12f, 1);
		Phrase phrase = pdf.CreatePhrase(StringResources.StringResources.Get(2190));
		pdf.SetFont(StringResources.StringResources.Get(2342), 12f);
		Chunk chunk = pdf.CreateChunk(cache.strDwgcMC + StringResources.StringResources.Get(2204) + cache.strDwgcBH + StringResources.StringResources.Get(2210));
		pdf.AddInChapter(pdf.AddChunk(phrase, chunk), chapter);
		PdfPTable table = CreateItemTable(pdf);
		pdf.SetFont(StringResources.StringResources.Get(2126), 11f);
		XmlNodeList nodes = cache.ReadNodes(StringResources.StringResources.Get(152658));
		foreach (XmlElement node in nodes)
		{
			number = node.GetAttribute(StringResources.StringResources.Get(30966));
			name = node.GetAttribute(StringResources.StringResources.Get(46));
			// An empty attribute falls back to a resource string before parsing; double.Parse uses
			// the current culture and throws on text it cannot read.
			amount = double.Parse(node.GetAttribute(StringResources.StringResources.Get(8462)) == "" ? StringResources.StringResources.Get(628) : node.GetAttribute(StringResources.StringResources.Get(8462)));
			remark = node.GetAttribute(StringResources.StringResources.Get(11078));
			total += amount;
			AddItemRow(pdf, number, row, name, amount, remark);
			row++;
		}
		// For two nodes with amounts 3 and 4.5, the items fill rows 1 and 2, and this row 3 shows
		// 7.5.
		AddItemRow(pdf, "", row, StringResources.StringResources.Get(152704), total, "");
		pdf.AddInChapter(table, chapter);
		pdf.AddInChapter(chapter, true);
	}
}
