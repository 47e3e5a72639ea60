/*
 * Builds two summary chapters for a PDF. Each one writes an 18-point title, a note phrase followed
 * by globalCache.strXMMC, and a table whose header comes from a private helper and whose body has
 * one row per node returned by globalCache.ReadNodes. Cells are written through pdfGenerate calls
 * that take no table argument, so every row must write exactly as many cells as the header table
 * has columns. The current font is state held in pdfGenerate: the helper sets it for the header,
 * and the writer resets it before the body rows. Amounts are summed as decimals, and a last row
 * shows the totals rounded to two places.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports2;

public partial class SummaryReport
{
	/// <summary>
	/// Starts a five-column table with relative widths 1:5:3:3:3, so the second column gets 5/15 of
	/// the width, and writes its header row. The row has three plain headings and then a two-column
	/// nested table, a heading over two sub-headings, placed in the remaining outer columns, giving
	/// 3 + 2 = 5.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static PdfPTable CreateSummaryHeader(PDFGenerate pdfGenerate)
	{
		pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(1714), 9f, 1);
		float[] widths = new float[5] { 1f, 5f, 3f, 3f, 3f };
		PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(5, widths);
		// With HeaderRows = 1, iTextSharp repeats this header row at the top of each page the
		// table runs onto.
		pdfPTable.HeaderRows = 1;
		pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(1722));
		pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(104780));
		pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(1882));
		widths = new float[2] { 2f, 2f };
		PdfPTable element = pdfGenerate.CreatePDFTable(widths);
		element.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.GetString(310590), 1, 2));
		element.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.GetString(100278)));
		element.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.GetString(100260)));
		pdfGenerate.AddToCell2(element, 1, 2);
		return pdfPTable;
	}

	/// <summary>
	/// Writes the five-column summary chapter. Each row holds a running number, a name attribute
	/// and three amounts, and a closing row holds the column totals.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void WriteDwhz(PDFGenerate pdfGenerate, GlobalCache globalCache)
	{
		iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter(ResourceStrings.StringLookup.GetString(210554));
		pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(1714), 18f, 1);
		pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, ResourceStrings.StringLookup.GetString(210554)), chapter);
		pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(1714), 9f);
		iTextSharp.text.Phrase phrase_BeiZhu = pdfGenerate.CreatePhrase(ResourceStrings.StringLookup.GetString(1786));
		iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
		pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase_BeiZhu, chunk), chapter);
		PdfPTable table = CreateSummaryHeader(pdfGenerate);
		decimal total1;
		decimal total2;
		decimal total3;
		total1 = default(decimal);
		total2 = default(decimal);
		total3 = default(decimal);
		int rowNumber = 1;
		XmlNodeList xmlNodeList = null;
		// Resets the font to 9 points without the third argument the header helper passed. Without
		// this reset, body rows would keep the header's font.
		pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(1714), 9f);
		xmlNodeList = globalCache.ReadNodes(ResourceStrings.StringLookup.GetString(211148));
		// Each row writes 1 + 1 + 3 = 5 cells to match the header. With an empty node list, the
		// table holds only the header and a totals row built from zero sums.
		foreach (XmlNode item in xmlNodeList)
		{
			// The cast throws InvalidCastException if ReadNodes returns a node that is not an
			// element.
			XmlElement xmlElement = (XmlElement)item;
			// The post-increment puts 1 in the first row and then counts up by one per node.
			pdfGenerate.AddToCell2($"{rowNumber++}");
			pdfGenerate.AddToCell2(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(41122)), 0, ResourceStrings.StringLookup.GetString(96172), 1, 1);
			// An empty attribute is replaced by a fallback lookup string before parsing, so
			// ToDecimal never receives an empty string. The displayed cell below still uses the
			// raw attribute.
			decimal value1 = GlobalCache.ToDecimal(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(100230)) == "" ? ResourceStrings.StringLookup.GetString(2836) : xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(100230)));
			decimal value2 = GlobalCache.ToDecimal(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(100278)) == "" ? ResourceStrings.StringLookup.GetString(2836) : xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(100278)));
			decimal value3 = GlobalCache.ToDecimal(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(100260)) == "" ? ResourceStrings.StringLookup.GetString(2836) : xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(100260)));
			// Each cell shows the attribute text run through ConvertJE, not the parsed decimal.
			// The attributes are written in the same order as the headings: the third heading
			// first, then the two sub-headings.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(100230))), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(100278))), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(100260))), 1, 1);
			// Sums stay unrounded here. Rounding happens only once, in the totals row.
			total1 += value1;
			total2 += value2;
			total3 += value3;
		}
		// The totals row keeps the five-column shape: a blank cell under the number column, a
		// label, then the three sums in the same order as the row amounts.
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(310612));
		// For example, 10.005 + 2.1 = 12.105 rounds to 12.11 with AwayFromZero, whereas the
		// default banker's rounding would give 12.10.
		pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
		pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
		pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
		// The table is added to the chapter only after all body rows and the totals row have been
		// written.
		pdfGenerate.AddInChapter(table, chapter);
		pdfGenerate.AddInChapter(chapter, isNewPage: true);
	}

	/// <summary>
	/// Builds the seven-column header with relative widths 1:5:3:3:3:3:3. Three plain headings are
	/// followed by a four-column nested table, a heading over four sub-headings, filling the
	/// remaining outer columns (3 + 4 = 7).
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static PdfPTable CreateContractSummaryHeader(PDFGenerate pdfGenerate)
	{
		pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(1714), 9f, 1);
		float[] widths = new float[7] { 1f, 5f, 3f, 3f, 3f, 3f, 3f };
		PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(7, widths);
		pdfPTable.HeaderRows = 1;
		pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(1722));
		pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(104780));
		pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(1882));
		widths = new float[4] { 2f, 2f, 2f, 2f };
		PdfPTable element = pdfGenerate.CreatePDFTable(widths);
		element.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.GetString(310590), 1, 4));
		element.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.GetString(100248)));
		element.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.GetString(310634)));
		element.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.GetString(100278)));
		element.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringLookup.GetString(100288)));
		pdfGenerate.AddToCell2(element, 1, 4);
		return pdfPTable;
	}

	/// <summary>
	/// Follows the same flow as WriteDwhz but writes five amount columns. The name cell is written
	/// with AddToCell2_Left instead of AddToCell2's extra arguments.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void WriteDwhz_Zjht(PDFGenerate pdfGenerate, GlobalCache globalCache)
	{
		iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter(ResourceStrings.StringLookup.GetString(210554));
		pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(1714), 18f, 1);
		pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, ResourceStrings.StringLookup.GetString(210554)), chapter);
		pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(1714), 9f);
		iTextSharp.text.Phrase phrase_BeiZhu = pdfGenerate.CreatePhrase(ResourceStrings.StringLookup.GetString(1786));
		iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
		pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase_BeiZhu, chunk), chapter);
		PdfPTable table = CreateContractSummaryHeader(pdfGenerate);
		decimal total1 = default(decimal);
		decimal total4 = default(decimal);
		decimal total3 = default(decimal);
		decimal total2 = default(decimal);
		decimal total5 = default(decimal);
		int rowNumber = 1;
		XmlNodeList xmlNodeList = null;
		// Drops the header helper's font argument so that body rows use the plain 9-point font.
		pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(1714), 9f);
		xmlNodeList = globalCache.ReadNodes(ResourceStrings.StringLookup.GetString(211148));
		// Each row writes 1 + 1 + 5 = 7 cells, matching the seven header columns.
		foreach (XmlNode item in xmlNodeList)
		{
			XmlElement xmlElement = (XmlElement)item;
			pdfGenerate.AddToCell2($"{rowNumber++}");
			pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(41122)), 1, 1);
			// As in WriteDwhz, empty amounts are parsed from the fallback lookup string, while the
			// cells below show the raw attribute text.
			decimal value1 = GlobalCache.ToDecimal(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(100230)) == "" ? ResourceStrings.StringLookup.GetString(2836) : xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(100230)));
			decimal value2 = GlobalCache.ToDecimal(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(100248)) == "" ? ResourceStrings.StringLookup.GetString(2836) : xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(100248)));
			decimal value3 = GlobalCache.ToDecimal(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(100260)) == "" ? ResourceStrings.StringLookup.GetString(2836) : xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(100260)));
			decimal value4 = GlobalCache.ToDecimal(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(100278)) == "" ? ResourceStrings.StringLookup.GetString(2836) : xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(100278)));
			decimal value5 = GlobalCache.ToDecimal(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(100288)) == "" ? ResourceStrings.StringLookup.GetString(2836) : xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(100288)));
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(100230))), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(100248))), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(100260))), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(100278))), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(100288))), 1, 1);
			// The sums are accumulated in a different order from their declaration, but each one
			// is independent. What matters is that totalN collects valueN, because the totals row
			// prints total1 through total5 in the same column order as the row amounts.
			total1 += value1;
			total4 += value4;
			total3 += value3;
			total5 += value5;
			total2 += value2;
		}
		// The totals row writes 2 + 5 = 7 cells: a blank cell, a label, and the five rounded sums.
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(310612));
		pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
		pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
		pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
		pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
		pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
		// The table goes into the chapter only after all rows are written, and the chapter is then
		// added with isNewPage set to true.
		pdfGenerate.AddInChapter(table, chapter);
		pdfGenerate.AddInChapter(chapter, isNewPage: true);
	}
}
