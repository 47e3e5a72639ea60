/*
 * Builds one PDF report section: a large title, a label followed by a cached value, and a
 * nine-column table filled from a cached XML document. CreateHeaderTable makes the table and its
 * header cells; WriteCsxm1 then adds one nine-cell row for each node selected from that document.
 * A final row shows the rounded sum of one attribute across all rows. Cells are added through
 * pdfGenerate without passing the table, so rows must be added in column order, nine cells at a
 * time.
 */
using System;
using System.Xml;
using System.Data;
using System.Text;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using StringResources;

namespace PdfReports
{
	public class CsxmReportWriter 
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringTable.GetString(0), 9f, 1);
			float[] array = new float[9]
			{
				1f,
				3f,
				3f,
				3f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfTable = pdfGenerate.CreatePDFTable(9, array);
			// The first row is marked as the header, so iTextSharp repeats it at the top of every
			// page the table spans.
			pdfTable.HeaderRows = 1;
			pdfGenerate.AddToCell2(StringTable.GetString(102));
			pdfGenerate.AddToCell2(StringTable.GetString(4434));
			pdfGenerate.AddToCell2(StringTable.GetString(144));
			pdfGenerate.AddToCell2(StringTable.GetString(10740));
			pdfGenerate.AddToCell2(StringTable.GetString(6170));
			pdfGenerate.AddToCell2(StringTable.GetString(130));
			pdfGenerate.AddToCell2(StringTable.GetString(11078));
			pdfGenerate.AddToCell2(StringTable.GetString(11096));
			pdfGenerate.AddToCell2(StringTable.GetString(206));
			return pdfTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCsxm1(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(StringTable.GetString(10752), 1, globalCache.chap);
			pdfGenerate.SetFont(StringTable.GetString(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.GetString(10752)), section);
			pdfGenerate.SetFont(StringTable.GetString(0), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase(StringTable.GetString(1086));
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable pdfPTable = CreateHeaderTable(pdfGenerate);
			// Resets the font after the header's styled font, so data rows use plain 9-point text.
			pdfGenerate.SetFont(StringTable.GetString(0), 9f);
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringTable.GetString(5438));
			double num = 0.0;
			// Each node adds exactly nine cells, one per column. The seventh and eighth cells are
			// left empty.
			foreach (XmlNode item in xmlNodeList)
			{
				XmlElement xmlElement = (XmlElement)item;
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.GetString(4982)));
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.GetString(4996)));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.GetString(5012)), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.GetString(16946)), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.GetString(6428))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.GetString(5082))), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.GetString(7540)), 1, 1);
				num += Convert.ToDouble((xmlElement.GetAttribute(StringTable.GetString(5082)) == "") ? StringTable.GetString(386) : xmlElement.GetAttribute(StringTable.GetString(5082)));
			}
			// This label spans five columns, so the total falls in the sixth (amount) column and
			// three blanks complete the row.
			pdfGenerate.AddToCell2(StringTable.GetString(5426), 1, 5);
			// AwayFromZero rounds 10.125 to 10.13 rather than to the even 10.12.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
