/*
 * Builds the same titled section and six-column table as the first writer, but the last column
 * shows a label chosen from each row's feeType attribute. A running sum of one amount attribute is
 * printed in the footer. The sum skips two feeType values and is rounded to two places before it
 * is formatted. Each row and the footer must still add exactly six cells, in column order.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports2
{
public class QtxmSectionWriterV2
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
	{
		pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
		float[] widths = new float[6] { 1f, 4f, 4f, 2f, 2f, 3f };
		PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
		table.HeaderRows = 1;
		pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(8));
		pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(1608));
		pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(144950));
		pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(144968));
		pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(144982));
		pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(1620));
		return table;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void WriteQtxm(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
	{
		Section section = pdfGenerate.CreateSection(StringResources.StringTable.VG969pDU4y(145000), 1, globalCache.chap);
		pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18f, 1);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(145000)), section);
		pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
		Phrase labelPhrase = pdfGenerate.CreatePhrase(StringResources.StringTable.VG969pDU4y(134));
		Chunk nameChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
		pdfGenerate.AddInSection(pdfGenerate.AddChunk(labelPhrase, nameChunk), section);
		PdfPTable table = CreateTable(pdfGenerate);
		XmlNodeList nodes = globalCache.doc_temp.SelectNodes(StringResources.StringTable.VG969pDU4y(136018));
		// Using decimal keeps the sum exact for decimal amounts, so 0.1 + 0.2 gives exactly 0.3,
		// which double would not.
		decimal total = default(decimal);
		for (int i = 0; i < nodes.Count; i++)
		{
			XmlNode node = nodes[i];
			XmlElement element = (XmlElement)node;
			pdfGenerate.AddToCell2(element.GetAttribute(StringResources.StringTable.VG969pDU4y(8)));
			pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringTable.VG969pDU4y(1608)), 1, 1);
			pdfGenerate.AddToCell2_Left("", 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute(StringResources.StringTable.VG969pDU4y(135830))), 1, 1);
			// Only an exact match on the compared value blanks the amount cell, and either branch
			// adds one cell.
			if (element.GetAttribute(StringResources.StringTable.VG969pDU4y(136054)) != StringResources.StringTable.VG969pDU4y(136084))
			{
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringResources.StringTable.VG969pDU4y(133130))), 1, 1);
			}
			else
			{
				pdfGenerate.AddToCell2("");
			}
			// Each branch adds exactly one left-aligned cell, so a feeType that is unmatched or
			// missing (GetAttribute gives an empty string) still keeps six cells per row. The
			// comparisons are exact and case-sensitive, and three values share one label.
			string feeType = element.GetAttribute(StringResources.StringTable.VG969pDU4y(136054));
			if (feeType == StringResources.StringTable.VG969pDU4y(142338))
			{
				pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(145130), 1, 1);
			}
			else if (feeType == StringResources.StringTable.VG969pDU4y(142400))
			{
				pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(145152), 1, 1);
			}
			else if (feeType == StringResources.StringTable.VG969pDU4y(145038))
			{
				pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(145166), 1, 1);
			}
			else if (feeType == StringResources.StringTable.VG969pDU4y(145052))
			{
				pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(145188), 1, 1);
			}
			else if (feeType == StringResources.StringTable.VG969pDU4y(145070))
			{
				pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(145210), 1, 1);
			}
			else if (feeType == StringResources.StringTable.VG969pDU4y(145092))
			{
				pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(145256), 1, 1);
			}
			else if (feeType == StringResources.StringTable.VG969pDU4y(145102))
			{
				pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(145278), 1, 1);
			}
			else if (feeType == StringResources.StringTable.VG969pDU4y(136066)
				|| feeType == StringResources.StringTable.VG969pDU4y(136084)
				|| feeType == StringResources.StringTable.VG969pDU4y(136144))
			{
				pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(145300), 1, 1);
			}
			else if (feeType == StringResources.StringTable.VG969pDU4y(145118))
			{
				pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(145322), 1, 1);
			}
			else
			{
				pdfGenerate.AddToCell2_Left("", 1, 1);
			}
			// Rows with either of the two excluded feeType values add nothing to the total. Rows
			// whose amount cell was left blank above are still summed.
			if (element.GetAttribute(StringResources.StringTable.VG969pDU4y(136054)) != StringResources.StringTable.VG969pDU4y(142400) && element.GetAttribute(StringResources.StringTable.VG969pDU4y(136054)) != StringResources.StringTable.VG969pDU4y(145038))
			{
				// An empty amount attribute is replaced with a fallback string before conversion.
				// Convert.ToDecimal parses with the current culture and throws FormatException on
				// text it cannot parse, which stops the whole section.
				total += System.Convert.ToDecimal((element.GetAttribute(StringResources.StringTable.VG969pDU4y(133130)) == "") ? StringResources.StringTable.VG969pDU4y(2130) : element.GetAttribute(StringResources.StringTable.VG969pDU4y(133130)));
			}
		}
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(145344), 1, 1);
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddToCell2("");
		// MidpointRounding.AwayFromZero turns 12.345 into 12.35 and -12.345 into -12.35, where the
		// default banker's rounding would give 12.34. The total sits in the fifth column, under
		// the per-row amounts.
		pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddInSection(table, section);
		pdfGenerate.NewSectionPage(section);
	}
}
}
