/*
 * Builds a report section the same way as ReportWriterOne, but with a nine-column table whose
 * eighth header cell is a nested two-cell table. WriteFbrCl writes the heading block, gets the
 * header table from CreateHeaderTable, then adds nine cells for each element selected from
 * globalCache.doc_temp. Both methods add cells through pdfGenerate, which holds the current table
 * and font, so the order of the calls decides where each cell lands.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace App.Pdf.Sections
{
	public class ReportWriterTwo
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			pdfGenerate.SetFont(StringTable.Get(320), 9f, 1);
			// These relative widths sum to 16, so columns one, seven and nine each get 1/16 of the
			// table width.
			float[] array =
			{
				1f,
				3f,
				2f,
				2f,
				2f,
				2f,
				1f,
				2f,
				1f
			};
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(9, array);
			pdfGenerate.AddToCell2(StringTable.Get(328));
			pdfGenerate.AddToCell2(StringTable.Get(17110));
			pdfGenerate.AddToCell2(StringTable.Get(16012));
			pdfGenerate.AddToCell2(StringTable.Get(17122));
			pdfGenerate.AddToCell2(StringTable.Get(17308));
			pdfGenerate.AddToCell2(StringTable.Get(360));
			pdfGenerate.AddToCell2(StringTable.Get(1508));
			// A single width gives a one-column table, so its two cells stack vertically inside
			// one header cell.
			array = new float[]
			{
				2f
			};
			PdfPTable pdfPTable2 = pdfGenerate.CreatePDFTable(array);
			pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringTable.Get(17150), 1, 1));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringTable.Get(17160)));
			// The nested table goes in after seven text cells, as the eighth header cell, so the
			// header stays at nine cells with the final label.
			pdfGenerate.AddToCell2(pdfPTable2, 1, 1);
			pdfGenerate.AddToCell2(StringTable.Get(412));
			return pdfPTable;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteFbrCl(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(StringTable.Get(17180), 1, globalCache.chap);
			pdfGenerate.SetFont(StringTable.Get(320), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.Get(17180)), section);
			pdfGenerate.SetFont(StringTable.Get(320), 9f);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.Get(1184)), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.Get(13444) + globalCache.strDwgcBH), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.Get(524) + globalCache.strDwgcMC), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.Get(1184)), section);

			PdfPTable pdfPTable = CreateHeaderTable(pdfGenerate, globalCache);
			pdfGenerate.SetFont(StringTable.Get(320), 9f);
			// An empty result leaves only the header row. A node that is not an element would make
			// the XmlElement cast throw.
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringTable.Get(17322));
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlElement xmlElement = (XmlElement)xmlNodeList[i];
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.Get(328)));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(17392)), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(16012)), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(17122)), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(17404)), 1, 1);
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.Get(360)));
				// Columns seven and eight pass through ConvertJE and are right-aligned, unlike the
				// left-aligned text columns.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(1508))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(17420))), 1, 1);
				// This empty ninth cell completes each nine-cell row, so the next record starts
				// again in column one.
				pdfGenerate.AddToCell2_Left("", 1, 1);
			}
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
