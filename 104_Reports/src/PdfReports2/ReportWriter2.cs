/*
 * Writes one section of a PDF report: a large title, a labelled line carrying a value from the
 * cache, and a nine-column table built from the children of a node in the cached XML document. All
 * calls go through one PDFGenerate object that keeps the current font and the table being filled.
 * So the order of the SetFont, CreatePDFTable and AddToCell2 calls decides each cell's style and
 * column.
 */
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace PdfReports2;

public class ReportWriter2
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
	{
		pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f, 1);
		float[] array = new float[9] { 1f, 3f, 4f, 4f, 2f, 2f, 2f, 2f, 2f };
		PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(9, array);
		// A value of 1 makes the first row repeat on each page the table spans. The AddToCell2
		// calls name no table, so they fill the table pdfGenerate created just above, left to
		// right in column order.
		pdfPTable.HeaderRows = 1;
		pdfGenerate.AddToCell2(StringResources.StringTable.GetString(102));
		pdfGenerate.AddToCell2(StringResources.StringTable.GetString(4434));
		pdfGenerate.AddToCell2(StringResources.StringTable.GetString(144));
		pdfGenerate.AddToCell2(StringResources.StringTable.GetString(5118));
		pdfGenerate.AddToCell2(StringResources.StringTable.GetString(4554));
		pdfGenerate.AddToCell2(StringResources.StringTable.GetString(1332));
		// The final header block is a nested three-column table whose first cell gets 1, 3. It is
		// added with 1, 3, which together with the six single headings accounts for the nine
		// columns.
		array = new float[3] { 2f, 2f, 2f };
		PdfPTable pdfPTable2 = pdfGenerate.CreatePDFTable(array);
		pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(4568), 1, 3));
		pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(5130)));
		pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(5154)));
		pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(11942)));
		pdfGenerate.AddToCell2(pdfPTable2, 1, 3);
		return pdfPTable;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void WriteCsxm2(PDFGenerate pdfGenerate, GlobalCache globalCache)
	{
		Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(4612), 1, globalCache.chap);
		pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(4612)), section);
		pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
		Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(1086));
		Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
		pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
		PdfPTable pdfPTable = CreateHeaderTable(pdfGenerate);
		// Resets to 9 point without the style argument, so the data rows use a different style
		// from the header.
		pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
		XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode(StringResources.StringTable.GetString(4754));
		XmlNode xmlNode2 = globalCache.doc_temp.SelectSingleNode(StringResources.StringTable.GetString(4850));
		// Rows are written only when both nodes are found; otherwise the table holds just the
		// header and the closing row.
		if (xmlNode != null && xmlNode2 != null)
		{
			foreach (XmlNode childNode in xmlNode.ChildNodes)
			{
				// Every child must be an element, since any other node type makes this cast throw.
				XmlElement xmlElement = (XmlElement)childNode;
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(4982)));
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(4996)));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(5012)), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(5024)), 1, 1);
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(5036)));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.GetString(5048))), 1, 1);
				// Three fixed entries pad each data row out to the nine columns.
				pdfGenerate.AddToCell2(StringResources.StringTable.GetString(8));
				pdfGenerate.AddToCell2(StringResources.StringTable.GetString(8));
				pdfGenerate.AddToCell2(StringResources.StringTable.GetString(8));
			}
		}
		// The closing row is one cell given 1, 7 plus two fixed entries, laid out in nine columns
		// like the header row.
		pdfGenerate.AddToCell2(StringResources.StringTable.GetString(5426), 1, 7);
		pdfGenerate.AddToCell2(StringResources.StringTable.GetString(8));
		pdfGenerate.AddToCell2(StringResources.StringTable.GetString(8));
		pdfGenerate.AddInSection(pdfPTable, section);
		pdfGenerate.NewSectionPage(section);
	}
}
