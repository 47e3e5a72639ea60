/*
 * Builds one PDF report section from XML data in the global cache. WriteClzg opens a section under
 * the cache's chapter, writes a title and a caption line, then fills a six-column table whose
 * header row comes from CreateHeaderTable. Each child element of one selected node becomes one
 * numbered row. Each SetFont call sets the font for the cells added after it, so the order of font
 * calls and cell calls matters.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports2
{
	public class ClzgReportWriter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f, 1);
			// Relative widths summing to 13, so the third column takes 4/13 of the table width and
			// each other column 1/13 or 2/13.
			float[] widths = new float[]
			{
				1f,
				2f,
				4f,
				2f,
				2f,
				2f
			};
			PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
			// Marks the first row as a header, so iTextSharp repeats it on each page the table
			// spans.
			table.HeaderRows = 1;
			// Cell calls take no table argument and follow CreatePDFTable, filling its six header
			// cells in column order.
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(102));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(7940));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(7140));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(4458));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(8258));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(206));
			return table;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteClzg(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(7164), 1, globalCache.chap);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(7164)), section);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(1086)), pdfGenerate.CreateChunk(globalCache.strDwgcMC)), section);
			PdfPTable numTable = ClzgReportWriter.CreateHeaderTable(pdfGenerate);
			// Drops the style argument used for the header, so data rows use this call's default
			// style.
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
			// The selected node must exist, and each of its children must be an element, because
			// the cast below accepts no other node type.
			XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode(StringResources.StringTable.GetString(8128));
			int num = 1;
			foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
			{
				XmlElement xmlElement = (XmlElement)xmlNode2;
				// Post-increment numbers the rows from 1, so the first element shows 1 and the
				// third shows 3.
				pdfGenerate.AddToCell2((num++).ToString());
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(8284)));
				// Joins two attributes around a fixed separator into one left-aligned cell; a
				// missing attribute contributes an empty string.
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(5012)) + StringResources.StringTable.GetString(4676) + xmlElement.GetAttribute(StringResources.StringTable.GetString(8204)), 1, 1);
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(5036)));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.GetString(8234))), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(7540)), 1, 1);
			}
			// The table is added only after the loop, so it holds every row when it is placed.
			pdfGenerate.AddInSection(numTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
