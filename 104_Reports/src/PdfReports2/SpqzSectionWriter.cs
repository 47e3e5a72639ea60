/*
 * Writes a titled section with a label and the strDwgcMC value, then a seven-column table of the
 * elements selected from globalCache.doc_temp, followed by a footer row. CreateTable adds the
 * header row first. The loop and the footer must each add exactly seven cells in column order,
 * because AddToCell2 is passed no table.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports2
{
public class SpqzSectionWriter
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
	{
		pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
		// There are seven relative widths, one per column, and the array length must equal the
		// count passed to CreatePDFTable.
		float[] widths = new float[7] { 1f, 4f, 2f, 2f, 2f, 2f, 3f };
		PdfPTable table = pdfGenerate.CreatePDFTable(7, widths);
		table.HeaderRows = 1;
		pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(8));
		pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(145362));
		pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(1912));
		pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(74));
		pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(7620));
		pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(82));
		pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(145384));
		return table;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void WriteSpqz(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
	{
		Section section = pdfGenerate.CreateSection(StringResources.StringTable.VG969pDU4y(145402), 1, globalCache.chap);
		pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18f, 1);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(145402)), section);
		pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
		Phrase labelPhrase = pdfGenerate.CreatePhrase(StringResources.StringTable.VG969pDU4y(134));
		Chunk nameChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
		pdfGenerate.AddInSection(pdfGenerate.AddChunk(labelPhrase, nameChunk), section);
		PdfPTable table = CreateTable(pdfGenerate);
		XmlNodeList nodes = globalCache.doc_temp.SelectNodes(StringResources.StringTable.VG969pDU4y(145440));
		for (int i = 0; i < nodes.Count; i++)
		{
			XmlNode node = nodes[i];
			// The cast throws if the XPath matches a node that is not an element, and a missing
			// attribute gives an empty cell.
			XmlElement element = (XmlElement)node;
			pdfGenerate.AddToCell2(element.GetAttribute(StringResources.StringTable.VG969pDU4y(8)));
			pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringTable.VG969pDU4y(1608)), 1, 1);
			pdfGenerate.AddToCell2(element.GetAttribute(StringResources.StringTable.VG969pDU4y(52)));
			// Only the fourth column goes through ConvertJE. The fifth and sixth are added empty
			// but right-aligned, so the row still has seven cells.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringResources.StringTable.VG969pDU4y(74))), 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringTable.VG969pDU4y(145498)), 1, 1);
		}
		// The footer has seven cells, with only a label in the second column, and no total is
		// computed here.
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(3872), 1, 1);
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddInSection(table, section);
		pdfGenerate.NewSectionPage(section);
	}
}
}
