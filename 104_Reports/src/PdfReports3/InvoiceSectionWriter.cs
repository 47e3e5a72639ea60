/*
 * Builds one section of a PDF report from an XML tree held in the global cache. The section has a
 * bold 18-point heading, a labelled line that carries globalCache.strDwgcMC, and a nine-column
 * item table that ends with a total row. WriteCsxm1 drives the work and calls CreateItemTable for
 * the header row. No cell call names a table, so each cell relies on pdfGenerate filling the table
 * that CreatePDFTable last created. Rows come from direct children of the selected node or, for
 * children matching the grouping name, from each of their own children.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace PdfReports3
{
	public class InvoiceSectionWriter
	{
		public InvoiceSectionWriter()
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
			// The section hangs under globalCache.chap at depth 1. The font goes back to 9 points
			// after the heading, so the label line and the table use the smaller size.
			Section section = pdfGenerate.CreateSection(StringResources.StringLookup.Get(6696), 1, globalCache.chap);
			pdfGenerate.SetFont(StringResources.StringLookup.Get(48), 18, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringLookup.Get(6696)), section);
			pdfGenerate.SetFont(StringResources.StringLookup.Get(48), 9);
			Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringLookup.Get(242));
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable pdfPTable = InvoiceSectionWriter.CreateItemTable(pdfGenerate);
			// SelectSingleNode returns null when nothing matches, and the loop then throws, so the
			// cached document must contain this node.
			XmlNode xmlNodes = globalCache.doc_temp.SelectSingleNode(StringResources.StringLookup.Get(6724));
			decimal num = new decimal(0);
			foreach (XmlNode childNode in xmlNodes.ChildNodes)
			{
				// The cast runs before the name test, so every child must be an element, grouped
				// or not. A comment or text child throws InvalidCastException.
				XmlElement xmlElements = (XmlElement)childNode;
				if (childNode.LocalName == StringResources.StringLookup.Get(6528))
				{
					foreach (XmlElement childNode1 in childNode.ChildNodes)
					{
						// Each grandchild makes one row of nine cells, matching the header count:
						// two plain, two left-aligned, two amounts, two blank and one left-aligned
						// last cell.
						pdfGenerate.AddToCell2(childNode1.GetAttribute(StringResources.StringLookup.Get(486)));
						pdfGenerate.AddToCell2(childNode1.GetAttribute(StringResources.StringLookup.Get(5692)));
						pdfGenerate.AddToCell2_Left(childNode1.GetAttribute(StringResources.StringLookup.Get(494)), 1, 1);
						pdfGenerate.AddToCell2_Left(childNode1.GetAttribute(StringResources.StringLookup.Get(6762)), 1, 1);
						// A row counts toward the total only when this attribute lacks the
						// looked-up text. Other rows still print their amount. An empty amount is
						// swapped for a fallback string, and Convert.ToDecimal parses with the
						// current culture and throws FormatException on non-numeric text.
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
					// Uses the same nine-cell layout and total rule, read from the child itself.
					// The sum is taken after the fifth cell here, which leaves the output
					// unchanged.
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
			// The 5 matches the five columns ahead of the amount column. Taken as a span, 5 + 1 +
			// 3 = 9 cells closes the row with the total under the amounts.
			pdfGenerate.AddToCell2(StringResources.StringLookup.Get(344), 1, 5);
			// Rounding is away from zero. Amounts 10.005 and 2.5 sum to 12.505, which shows as
			// 12.51, where default banker's rounding would give 12.50.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			// The table is attached only after its last cell, and then the section ends with a new
			// page.
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
