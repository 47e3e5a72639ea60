/*
 * Builds one PDF report section: a heading block, then a seven-column table with one row per
 * element selected from globalCache.doc_temp. WriteFbrCl drives the work and gets the table, with
 * its header row already filled, from CreateHeaderTable. Cells go through pdfGenerate rather than
 * to the table object, so pdfGenerate holds the current table and font, and the order of the calls
 * decides where each cell lands.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace App.Pdf.Sections
{
	public class ReportWriterOne
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
		{
			// The font is set before the table is created so the header cells use it; WriteFbrCl
			// resets the font afterward for the body rows.
			pdfGenerate.SetFont(StringTable.Get(320), 9f, 1);
			// These relative column widths sum to 18, so the first column gets 1/18 of the table
			// width and the second gets 4/18.
			float[] array =
			{
				1f,
				4f,
				3f,
				2f,
				3f,
				2f,
				3f
			};
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(7, array);
			// Seven header cells fill exactly one row, so each record must also add seven cells to
			// keep its values under their headings.
			pdfGenerate.AddToCell2(StringTable.Get(328));
			pdfGenerate.AddToCell2(StringTable.Get(2540));
			pdfGenerate.AddToCell2(StringTable.Get(16012));
			pdfGenerate.AddToCell2(StringTable.Get(360));
			pdfGenerate.AddToCell2(StringTable.Get(16828));
			pdfGenerate.AddToCell2(StringTable.Get(16844));
			pdfGenerate.AddToCell2(StringTable.Get(412));
			return pdfPTable;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteFbrCl(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(StringTable.Get(16970), 1, globalCache.chap);
			pdfGenerate.SetFont(StringTable.Get(320), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.Get(16970)), section);
			pdfGenerate.SetFont(StringTable.Get(320), 9f);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.Get(1184)), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.Get(13444) + globalCache.strDwgcBH), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.Get(524) + globalCache.strDwgcMC), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.Get(1184)), section);

			PdfPTable pdfPTable = CreateHeaderTable(pdfGenerate);
			pdfGenerate.SetFont(StringTable.Get(320), 9f);
			// If no nodes match, the table holds only the header row. Each node is cast to
			// XmlElement, so the query must select only elements or the cast throws.
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringTable.Get(16998));
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlElement xmlElement = (XmlElement)xmlNodeList[i];
				// GetAttribute returns an empty string for a missing attribute, so a missing value
				// gives an empty cell instead of shifting the row.
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.Get(328)));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(2540)), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(16012)), 1, 1);
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.Get(360)));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(17052))), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(16844)), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(412)), 1, 1);
			}
			// The table is added to the section only after every row is filled, and NewSectionPage
			// is called last.
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
