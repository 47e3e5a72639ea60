/*
 * Writes one titled report section into the chapter from globalCache: a label followed by the
 * strDwgcMC value, then a six-column table with one row per element that the XPath selects from
 * globalCache.doc_temp, and a closing footer row. The AddToCell2 calls pass no table, so cell
 * order alone places each value, and every row must add exactly six cells.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports2
{
public class QtxmSectionWriter
{
	/// <summary>
	/// The 9-point font is set before the header cells so that they use it, and HeaderRows = 1
	/// makes iTextSharp repeat the first row on each page the table spans.
	/// </summary>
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
		// The heading is drawn at 18 points, then the font goes back to 9 points so the label,
		// name and table are not drawn at heading size.
		pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18f, 1);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(145000)), section);
		pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
		Phrase labelPhrase = pdfGenerate.CreatePhrase(StringResources.StringTable.VG969pDU4y(134));
		Chunk nameChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
		pdfGenerate.AddInSection(pdfGenerate.AddChunk(labelPhrase, nameChunk), section);
		PdfPTable table = CreateTable(pdfGenerate);
		XmlNodeList nodes = globalCache.doc_temp.SelectNodes(StringResources.StringTable.VG969pDU4y(136018));
		decimal total = default(decimal);
		for (int i = 0; i < nodes.Count; i++)
		{
			XmlNode node = nodes[i];
			// The cast throws if the XPath matches a node that is not an element, and GetAttribute
			// returns an empty string for a missing attribute, which gives an empty cell.
			XmlElement element = (XmlElement)node;
			pdfGenerate.AddToCell2(element.GetAttribute(StringResources.StringTable.VG969pDU4y(8)));
			pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringTable.VG969pDU4y(1608)), 1, 1);
			pdfGenerate.AddToCell2_Left("", 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute(StringResources.StringTable.VG969pDU4y(135830))), 1, 1);
			// Either branch adds one cell, which keeps the row at six, and an exact match leaves
			// the amount cell blank.
			if (element.GetAttribute(StringResources.StringTable.VG969pDU4y(136054)) != StringResources.StringTable.VG969pDU4y(136084))
			{
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringResources.StringTable.VG969pDU4y(133130))), 1, 1);
			}
			else
			{
				pdfGenerate.AddToCell2("");
			}
			pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringTable.VG969pDU4y(1620)), 1, 1);
		}
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(145344), 1, 1);
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddInSection(table, section);
		pdfGenerate.NewSectionPage(section);
	}
}
}
