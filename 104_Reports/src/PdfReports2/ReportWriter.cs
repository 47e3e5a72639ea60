/*
 * Builds one PDF section: a title, a labelled value line and a nine-column table with one row per
 * node selected from the cached XML document, followed by a closing row. CreateHeaderTable opens
 * the table and writes its header; WriteCsxm1 then fills the data rows. Cells are added through
 * pdfGenerate rather than through the returned table, so every row must be written after
 * CreatePDFTable and before the table is added to the section. Each cell takes whatever font was
 * last set with SetFont, so the order of SetFont calls decides the cell styles.
 */
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports2;

public partial class ReportWriter
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
	{
		pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f, 1);
		// The nine relative widths match the nine header cells added below, so the column count
		// and these widths must change together.
		float[] widths = new float[9] { 1f, 2f, 3f, 3f, 2f, 2f, 2f, 2f, 2f };
		PdfPTable table = pdfGenerate.CreatePDFTable(9, widths);
		// Marks the first row as the header row so that iTextSharp repeats it on each page the
		// table spans.
		table.HeaderRows = 1;
		pdfGenerate.AddToCell2(StringResources.StringTable.GetString(102));
		pdfGenerate.AddToCell2(StringResources.StringTable.GetString(4434));
		pdfGenerate.AddToCell2(StringResources.StringTable.GetString(144));
		pdfGenerate.AddToCell2(StringResources.StringTable.GetString(10740));
		pdfGenerate.AddToCell2(StringResources.StringTable.GetString(11510));
		pdfGenerate.AddToCell2(StringResources.StringTable.GetString(4568));
		pdfGenerate.AddToCell2(StringResources.StringTable.GetString(11078));
		pdfGenerate.AddToCell2(StringResources.StringTable.GetString(11096));
		pdfGenerate.AddToCell2(StringResources.StringTable.GetString(206));
		return table;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void WriteCsxm1(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
	{
		Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(10752), 1, globalCache.chap);
		pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(10752)), section);
		pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
		Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(1086));
		Chunk value = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
		pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, value), section);
		PdfPTable table = CreateHeaderTable(pdfGenerate);
		// Resets the font because CreateHeaderTable leaves its style-1 header font active.
		pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
		XmlNodeList nodes = globalCache.doc_temp.SelectNodes(StringResources.StringTable.GetString(5438));
		// Each element adds exactly nine cells: three attributes, five empty cells and a final
		// attribute, keeping each row aligned with the nine columns.
		foreach (XmlNode item in nodes)
		{
			XmlElement xmlElement = (XmlElement)item;
			pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(4982)));
			pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(4996)));
			pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(5012)), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(7540)), 1, 1);
		}
		// If this cell spans five columns, the four empty cells that follow bring the final row to
		// nine.
		pdfGenerate.AddToCell2(StringResources.StringTable.GetString(5426), 1, 5);
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddToCell2("");
		pdfGenerate.AddInSection(table, section);
		// Starts a new page once the table is in place.
		pdfGenerate.NewSectionPage(section);
	}
}
