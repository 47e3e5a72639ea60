/*
 * Writes a PDF section with a four-column cost table built from one node of globalCache.doc_temp,
 * followed by a total row. WriteCsxm1 writes the heading paragraphs, gets the header row from
 * CreateHeaderTable, resets the static totalAmount and passes the selected node to WriteRows.
 * WriteRows recurses through that node's children, printing a row for each one and adding amounts
 * to the total. The footer then shows the total rounded to two places.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System.Xml;

namespace Reports.Cost
{
	public class CostReportWriter
	{
		/// <summary>
		/// Sum built up by the recursive WriteRows. It is static so every recursion level adds to
		/// the same value, and it is zeroed at the start of each WriteCsxm1 call.
		/// </summary>
		private static decimal totalAmount;

		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 9f);
			float[] widths = new float[]
			{
				2f,
				5f,
				3f,
				4f
			};
			PdfPTable pdfptable = pdfGenerate.CreatePDFTable(4, widths);
			// Setting HeaderRows to 1 makes iText repeat the first row at the top of each page the
			// table spans.
			pdfptable.HeaderRows = 1;
			pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(56));
			pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(64));
			pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(462));
			pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(15480));
			return pdfptable;
		}

		public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(StringResources.StringLookup.FgcKMb7oDK(15488), 1, globalCache.chap);
			pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringLookup.FgcKMb7oDK(15488)), section);
			pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 9f);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringLookup.FgcKMb7oDK(2916)), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringLookup.FgcKMb7oDK(14726) + globalCache.strDwgcBH), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringLookup.FgcKMb7oDK(242) + globalCache.strDwgcMC), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringLookup.FgcKMb7oDK(2916)), section);
			PdfPTable pdfptable = CostReportWriter.CreateHeaderTable(pdfGenerate);
			pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 9f);
			CostReportWriter.totalAmount = default(decimal);
			// SelectSingleNode returns null when the XPath matches nothing, and WriteRows would
			// then throw NullReferenceException on parent.ChildNodes, so the document must contain
			// this node.
			XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode(StringResources.StringLookup.FgcKMb7oDK(15510));
			CostReportWriter.WriteRows(pdfGenerate, globalCache, xmlNode);
			pdfGenerate.AddToCell2("");
			// The footer is one blank cell, a label spanning two columns and the total, so 1 + 2 +
			// 1 = 4 cells. Rounding is half away from zero, so 7.005 shows as 7.01.
			pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(344), 1, 2);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(CostReportWriter.totalAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddInSection(pdfptable, section);
			pdfGenerate.NewSectionPage(section);
		}

		/// <summary>
		/// The foreach casts every child to XmlElement, so a text or comment child throws
		/// InvalidCastException.
		/// </summary>
		private static void WriteRows(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode parent)
		{
			foreach (XmlElement xmlElement in parent.ChildNodes)
			{
				// LocalName ignores any namespace prefix. A group row shows one amount attribute
				// and then recurses, but that amount counts toward the total only when the group
				// has no children. For example, a group of 100 holding leaves of 60 and 40 adds
				// 100 once, not 200.
				if (StringResources.StringLookup.FgcKMb7oDK(14786).Equals(xmlElement.LocalName))
				{
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(486)));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(494)), 1, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(704)), 1, 1);
					if (xmlElement.ChildNodes.Count == 0)
					{
						CostReportWriter.totalAmount += Convert.ToDecimal((xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(704)) == "") ? StringResources.StringLookup.FgcKMb7oDK(510) : xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(704)));
					}
					CostReportWriter.WriteRows(pdfGenerate, globalCache, xmlElement);
				}
				else
				{
					// A leaf row always adds its amount. An empty attribute is replaced by a
					// fallback lookup string first, and Convert.ToDecimal throws FormatException
					// on text that is not a number.
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(486)));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(494)), 1, 1);
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(394)));
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(6552)), 1, 1);
					CostReportWriter.totalAmount += Convert.ToDecimal((xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(6552)) == "") ? StringResources.StringLookup.FgcKMb7oDK(510) : xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(6552)));
				}
			}
		}
	}
}
