/*
 * Renders a report section from XML in the global cache. The section has a large heading, a line
 * pairing a label with globalCache.strDwgcMC, and a nine-column item table with a rounded total.
 * WriteCsxm1 first writes the heading and the label line, then asks CreateItemTable for the header
 * row, then adds body cells in column order. Cells go in through pdfGenerate without a table
 * argument, so their position depends purely on call order. Children with the grouping name expand
 * into one row per grandchild, and every other child forms a row itself.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace PdfReports3
{
	public class InvoiceSectionWriterLegacy
	{
		public InvoiceSectionWriterLegacy()
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static PdfPTable CreateItemTable(PDFGenerate o)
		{
			o.SetFont(StringResources.StringLookup.Get(48), 9);
			float[] numArray = new float[] { 1f, 4f, 4f, 4f, 2f, 2f, 2f, 2f, 2f };
			PdfPTable pdfPTable = o.CreatePDFTable(9, numArray);
			pdfPTable.HeaderRows = 1;
			o.AddToCell2(StringResources.StringLookup.Get(56));
			o.AddToCell2(StringResources.StringLookup.Get(6602));
			o.AddToCell2(StringResources.StringLookup.Get(64));
			o.AddToCell2(StringResources.StringLookup.Get(6614));
			o.AddToCell2(StringResources.StringLookup.Get(6626));
			o.AddToCell2(StringResources.StringLookup.Get(6642));
			o.AddToCell2(StringResources.StringLookup.Get(6658));
			o.AddToCell2(StringResources.StringLookup.Get(6676));
			o.AddToCell2(StringResources.StringLookup.Get(126));
			return pdfPTable;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteCsxm1(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			// Depth 1 places this section directly under globalCache.chap. The heading uses size
			// 18 with style 1, and later text returns to size 9.
			Section section = pdfGenerate.CreateSection(StringResources.StringLookup.Get(6696), 1, globalCache.chap);
			pdfGenerate.SetFont(StringResources.StringLookup.Get(48), 18, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringLookup.Get(6696)), section);
			pdfGenerate.SetFont(StringResources.StringLookup.Get(48), 9);
			Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringLookup.Get(242));
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable pdfPTable = InvoiceSectionWriterLegacy.CreateItemTable(pdfGenerate);
			// A missing node gives null here and fails on ChildNodes, so the document must contain
			// it.
			XmlNode xmlNodes = globalCache.doc_temp.SelectSingleNode(StringResources.StringLookup.Get(6724));
			decimal num = new decimal(0);
			foreach (XmlNode childNode in xmlNodes.ChildNodes)
			{
				// Every child is cast before its name is checked. Any non-element child, such as
				// whitespace kept by the loader or a comment, throws.
				XmlElement xmlElements = (XmlElement)childNode;
				if (childNode.LocalName == StringResources.StringLookup.Get(6528))
				{
					// The inner foreach casts each grandchild to XmlElement, so those must be
					// elements too. Each one yields exactly nine cells to keep rows aligned.
					foreach (XmlElement childNode1 in childNode.ChildNodes)
					{
						pdfGenerate.AddToCell2(childNode1.GetAttribute(StringResources.StringLookup.Get(486)));
						pdfGenerate.AddToCell2(childNode1.GetAttribute(StringResources.StringLookup.Get(5692)));
						pdfGenerate.AddToCell2_Left(childNode1.GetAttribute(StringResources.StringLookup.Get(494)), 1, 1);
						pdfGenerate.AddToCell2_Left(childNode1.GetAttribute(StringResources.StringLookup.Get(6762)), 1, 1);
						// The attribute test excludes rows whose attribute holds the looked-up
						// text from the sum but not from the table. A blank amount parses as the
						// fallback string. Parsing follows the current culture, and bad text
						// raises FormatException.
						if (childNode1.GetAttribute(StringResources.StringLookup.Get(4316)).IndexOf(StringResources.StringLookup.Get(4974)) < 0)
						{
							num = num + Convert.ToDecimal((childNode1.GetAttribute(StringResources.StringLookup.Get(704)) == "" ? StringResources.StringLookup.Get(510) : childNode1.GetAttribute(StringResources.StringLookup.Get(704))));
						}
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childNode1.GetAttribute(StringResources.StringLookup.Get(6774))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childNode1.GetAttribute(StringResources.StringLookup.Get(704))), 1, 1);
						pdfGenerate.AddToCell2_Right("", 1, 1);
						pdfGenerate.AddToCell2_Right("", 1, 1);
						pdfGenerate.AddToCell2_Left(childNode1.GetAttribute(StringResources.StringLookup.Get(426)), 1, 1);
					}
				}
				else
				{
					// Mirrors the grouped layout for a plain child. The total is updated here
					// after the fifth cell, not before it, with the same result.
					pdfGenerate.AddToCell2(xmlElements.GetAttribute(StringResources.StringLookup.Get(486)));
					pdfGenerate.AddToCell2(xmlElements.GetAttribute(StringResources.StringLookup.Get(5692)));
					pdfGenerate.AddToCell2_Left(xmlElements.GetAttribute(StringResources.StringLookup.Get(494)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElements.GetAttribute(StringResources.StringLookup.Get(6762)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElements.GetAttribute(StringResources.StringLookup.Get(6774))), 1, 1);
					if (xmlElements.GetAttribute(StringResources.StringLookup.Get(4316)).IndexOf(StringResources.StringLookup.Get(4974)) < 0)
					{
						num = num + Convert.ToDecimal((xmlElements.GetAttribute(StringResources.StringLookup.Get(704)) == "" ? StringResources.StringLookup.Get(510) : xmlElements.GetAttribute(StringResources.StringLookup.Get(704))));
					}
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElements.GetAttribute(StringResources.StringLookup.Get(704))), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElements.GetAttribute(StringResources.StringLookup.Get(426)), 1, 1);
				}
			}
			// Read as a span, the label's 5 covers the columns before the amount, and 5 + 1 + 3
			// fills nine.
			pdfGenerate.AddToCell2(StringResources.StringLookup.Get(344), 1, 5);
			// Only the total is rounded, to two places, away from zero. For example, 1.125 + 1.000
			// = 2.125 prints as 2.13, not the 2.12 of default rounding.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			// Adding the finished table last keeps every cell inside it. A new page then closes
			// the section.
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
