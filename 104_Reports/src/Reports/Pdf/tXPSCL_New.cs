/*
 * Builds a report section that lists each child of one node in globalCache.doc_temp as a six-cell
 * table row, after the same heading and name line the other section writers produce. Unlike them,
 * it keeps no running total and adds no closing row, so the table holds only the header row and
 * one row per child.
 */
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace Reports.Pdf
{
	public class tXPSCL_New
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			o.SetFont(ResourceStrings.StringLookup.GetString(834), 10f, 1);
			// Read as relative widths, these values total 17, and the two wide text columns take
			// 5/17 each.
			float[] array = new float[]
			{
				1f,
				5f,
				5f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = o.CreatePDFTable(6, array);
			// Marking the first row as a header makes it repeat on each page the table spans.
			pdfPTable.HeaderRows = 1;
			o.AddToCell2(ResourceStrings.StringLookup.GetString(842));
			o.AddToCell2(ResourceStrings.StringLookup.GetString(1876));
			o.AddToCell2(ResourceStrings.StringLookup.GetString(11772));
			o.AddToCell2(ResourceStrings.StringLookup.GetString(1348));
			o.AddToCell2(ResourceStrings.StringLookup.GetString(88902));
			o.AddToCell2(ResourceStrings.StringLookup.GetString(13208));
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteXPSCL(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(ResourceStrings.StringLookup.GetString(88912), 1, globalCache.chap);
			pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(886), 16f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ResourceStrings.StringLookup.GetString(88912)), section);
			pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(886), 12f, 1);
			Phrase phrase = pdfGenerate.CreatePhrase(ResourceStrings.StringLookup.GetString(914));
			pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(9166), 12f);
			Chunk ck = pdfGenerate.CreateChunk(globalCache.strDwgcMC + ResourceStrings.StringLookup.GetString(7604) + globalCache.strDwgcBH + ResourceStrings.StringLookup.GetString(7610));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, ck), section);
			PdfPTable pdfPTable = tXPSCL_New.CreateHeaderTable(pdfGenerate);
			pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(834), 10f);
			// The query must match a node, because SelectSingleNode returns null otherwise and the
			// loop reads ChildNodes without a check.
			XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode(ResourceStrings.StringLookup.GetString(88928));
			foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
			{
				// Each child is cast to XmlElement, so a comment or other non-element child throws
				// InvalidCastException.
				XmlElement xmlElement = (XmlElement)xmlNode2;
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(1564)));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(990)), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(2272)), 1, 1);
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(1186)));
				// This attribute is shown as raw text and is not parsed, so empty or non-numeric
				// values pass through without error.
				pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(1194)), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(3096))), 1, 1);
			}
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
