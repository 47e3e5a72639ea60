/*
 * Builds one report section: a heading, a line built from two text fields of the shared
 * GlobalCache, and a five-column table. Each node that an XPath query selects from
 * globalCache.doc_temp gives one row of five cells. A running sum of one numeric attribute feeds a
 * closing total row. CreateHeaderTable runs before any row cells are added, because header and
 * body cells both go through the same PDFGenerate calls in the order the table fills. The table is
 * added to the section, and then a new page is started.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace Reports.Pdf
{
	public class ChildItemTableSectionWriter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			o.SetFont(ResourceStrings.StringLookup.GetString(834), 10f, 1);
			// Read as relative widths, these values total 12, so the second column takes 4/12 of
			// the table width and the first takes 1/12.
			float[] array = new float[]
			{
				1f,
				4f,
				2f,
				2f,
				3f
			};
			PdfPTable pdfPTable = o.CreatePDFTable(5, array);
			// With one header row, the first row repeats at the top of each page the table runs
			// onto.
			pdfPTable.HeaderRows = 1;
			o.AddToCell2(ResourceStrings.StringLookup.GetString(842));
			o.AddToCell2(ResourceStrings.StringLookup.GetString(850));
			o.AddToCell2(ResourceStrings.StringLookup.GetString(1018));
			o.AddToCell2(ResourceStrings.StringLookup.GetString(12904));
			o.AddToCell2(ResourceStrings.StringLookup.GetString(862));
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteQtxm(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(ResourceStrings.StringLookup.GetString(12268), 1, globalCache.chap);
			pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(886), 16f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ResourceStrings.StringLookup.GetString(12268)), section);
			pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(886), 12f, 1);
			Phrase phrase = pdfGenerate.CreatePhrase(ResourceStrings.StringLookup.GetString(914));
			pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(9166), 12f);
			Chunk ck = pdfGenerate.CreateChunk(globalCache.strDwgcMC + ResourceStrings.StringLookup.GetString(7604) + globalCache.strDwgcBH + ResourceStrings.StringLookup.GetString(7610));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, ck), section);
			PdfPTable pdfPTable = ChildItemTableSectionWriter.CreateHeaderTable(pdfGenerate);
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.GetString(88866));
			pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(834), 10f);
			double num = 0.0;
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlNode xmlNode = xmlNodeList[i];
				XmlElement xmlElement = (XmlElement)xmlNode;
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(1564)));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(990)), 1, 1);
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(1186)));
				// An empty attribute is replaced by a looked-up default string before parsing, and
				// any other text that isn't a number in the current culture makes double.Parse
				// throw. For row values 10.5 and 3.256 the sum is 13.756.
				num += double.Parse((xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(1616)) == "") ? ResourceStrings.StringLookup.GetString(1334) : xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(1616)));
				pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(1616)), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(998)), 1, 1);
			}
			// The spanned label and the two cells after it account for all five columns, 3 + 1 +
			// 1, so the total row is complete.
			pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(3772), 1, 3);
			// Math.Round rounds half to even, so 13.756 shows as 13.76, written in the current
			// culture's number format.
			pdfGenerate.AddToCell2_Right(Math.Round(num, 2).ToString(), 1, 1);
			pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(5212));
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
