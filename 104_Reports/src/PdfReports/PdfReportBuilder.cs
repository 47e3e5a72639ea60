/*
 * Renders a PDF section of ten-column tables from the XML in globalCache.doc_temp, one table per
 * qualifying node. WriteReport walks two node sets selected from that document and calls
 * WriteItemTable for each node. WriteItemTable writes a header block, a full-width cell, the
 * column titles and then the detail rows. Detail rows find each child entry in the resources
 * dictionary by an attribute key, sort the entries into three bands in a fixed order, and finish
 * with totals computed from the node's own attributes. All cells are written through the shared
 * PDFGenerate object, between creating a table and adding it to the section.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace PdfReports
{
    public partial class PdfReportBuilder
    {

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void WriteItemHeader(XmlElement element, Alvorio.ZTB.Core.PDFGenerate pdf)
		{
			// The font is set on the shared pdf object before any header cell is added.
			pdf.SetFont(StringResources.StringTable.Get(0), 9f);
			pdf.AddToCell2(StringResources.StringTable.Get(16));
			// The two-column cell comes from one of these two branches, chosen by the element's
			// name; for any other name it is left out and the header row adds up to eight columns,
			// not ten.
			if (element.LocalName == StringResources.StringTable.Get(286))
			{
				pdf.AddToCell2(element.GetAttribute(StringResources.StringTable.Get(3378)), 1, 2);
			}
			else if (element.LocalName == StringResources.StringTable.Get(136052))
			{
				pdf.AddToCell2(element.GetAttribute(StringResources.StringTable.Get(3456)), 1, 2);
			}
			pdf.AddToCell2(StringResources.StringTable.Get(318));
			pdf.AddToCell2(element.GetAttribute(StringResources.StringTable.Get(1746)), 1, 2);
			pdf.AddToCell2(StringResources.StringTable.Get(40));
			pdf.AddToCell2(element.GetAttribute(StringResources.StringTable.Get(136)));
			pdf.AddToCell2(StringResources.StringTable.Get(8980));
			pdf.AddToCell2(PDFGenerate.ConvertJE(element.GetAttribute(StringResources.StringTable.Get(144))));
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void WriteColumnHeaders(PDFGenerate pdf)
		{
			// Column titles are one cell, one cell spanning three columns, then six single cells,
			// for ten columns in all, matching the relative widths set in WriteReport.
			pdf.AddToCell2(StringResources.StringTable.Get(136288));
			pdf.AddToCell2(StringResources.StringTable.Get(136296), 1, 3);
			pdf.AddToCell2(StringResources.StringTable.Get(2126));
			pdf.AddToCell2(StringResources.StringTable.Get(2134));
			pdf.AddToCell2(StringResources.StringTable.Get(12002));
			pdf.AddToCell2(StringResources.StringTable.Get(10140));
			pdf.AddToCell2(StringResources.StringTable.Get(136310));
			pdf.AddToCell2(StringResources.StringTable.Get(136328));
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void WriteDetailRows(XmlNode node, Dictionary<string, XmlNode> resources, PDFGenerate pdf, GlobalCache cache)
		{
			// xmlNodeList stays null when the node's name matches neither branch; then no band
			// rows are written, only the totals.
			XmlNodeList xmlNodeList = null;
			if (node.LocalName == StringResources.StringTable.Get(286))
			{
				xmlNodeList = node.SelectNodes(StringResources.StringTable.Get(12324));
			}
			else if (node.LocalName == StringResources.StringTable.Get(136052))
			{
				xmlNodeList = node.SelectNodes(StringResources.StringTable.Get(133464));
			}
			// it, it2 and it3 hold child entries sorted by a category attribute on their matching
			// resource; they are emitted in this fixed order whatever their order in the XML.
			List<XmlNode> it = new List<XmlNode>();
			List<XmlNode> it2 = new List<XmlNode>();
			List<XmlNode> it3 = new List<XmlNode>();
			if (xmlNodeList != null)
			{
				foreach (XmlNode item2 in xmlNodeList)
				{
					// Each selected node is cast to XmlElement, so a selected non-element node
					// throws InvalidCastException.
					XmlElement xmlElement = (XmlElement)item2;
                    // Entries whose key is not in resources are dropped without notice, and so are
                    // entries whose resource category matches none of the three values.
                    if (resources.ContainsKey(xmlElement.GetAttribute(StringResources.StringTable.Get(12380))))
                    {
                        XmlNode item = resources[xmlElement.GetAttribute(StringResources.StringTable.Get(12380))];
                        XmlElement xmlElement2 = (XmlElement)item;
                        if (xmlElement2.GetAttribute(StringResources.StringTable.Get(12394)) == StringResources.StringTable.Get(1734))
                        {
                            it.Add(item2);
                        }
                        else if (xmlElement2.GetAttribute(StringResources.StringTable.Get(12394)) == StringResources.StringTable.Get(3252))
                        {
                            it2.Add(item2);
                        }
                        else if (xmlElement2.GetAttribute(StringResources.StringTable.Get(12394)) == StringResources.StringTable.Get(9696))
                        {
                            it3.Add(item2);
                        }
                    }
				}
			}
			if (it.Count > 0)
			{
				// The band label spans it.Count rows and one column, so it sits beside every row
				// of the band; with the three-column Left cell, one single cell and five right
				// cells, each row covers 1+3+1+5 = 10 columns.
				pdf.AddToCell2(StringResources.StringTable.Get(136346), it.Count, 1);
				foreach (XmlNode item3 in it)
				{
					XmlElement xmlElement3 = (XmlElement)item3;
					// This lookup cannot miss, because only entries whose key was found were added
					// to the list.
					XmlNode item4 = resources[xmlElement3.GetAttribute(StringResources.StringTable.Get(12380))];
					XmlElement xmlElement4 = (XmlElement)item4;
					pdf.AddToCell2_Left(StringResources.StringTable.Get(136354), 1, 3);
					pdf.AddToCell2(xmlElement4.GetAttribute(StringResources.StringTable.Get(136)));
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(StringResources.StringTable.Get(12438))), 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(StringResources.StringTable.Get(152))), 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(StringResources.StringTable.Get(134182))), 1, 1);
					pdf.AddToCell2_Right(StringResources.StringTable.Get(40), 1, 1);
					pdf.AddToCell2_Right(StringResources.StringTable.Get(40), 1, 1);
				}
			}
			if (it2.Count > 0)
			{
				pdf.AddToCell2(StringResources.StringTable.Get(136370), it2.Count, 1);
				foreach (XmlNode item5 in it2)
				{
					XmlElement xmlElement5 = (XmlElement)item5;
					XmlNode item6 = resources[xmlElement5.GetAttribute(StringResources.StringTable.Get(12380))];
					XmlElement xmlElement6 = (XmlElement)item6;
					// Unlike the first band, this label joins two resource attributes with the
					// Get(1626) text between them.
					pdf.AddToCell2_Left(xmlElement6.GetAttribute(StringResources.StringTable.Get(1746)) + StringResources.StringTable.Get(1626) + xmlElement6.GetAttribute(StringResources.StringTable.Get(2942)), 1, 3);
					pdf.AddToCell2(xmlElement6.GetAttribute(StringResources.StringTable.Get(136)));
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement5.GetAttribute(StringResources.StringTable.Get(12438))), 1, 1);
					// The Get(131054) attribute on the resource decides where the two amounts go:
					// when it equals Get(1970) they fill the last two of the four amount cells,
					// otherwise the first two, with Get(40) text in the other cells.
					if (xmlElement6.GetAttribute(StringResources.StringTable.Get(131054)) == StringResources.StringTable.Get(1970))
					{
						pdf.AddToCell2_Right(StringResources.StringTable.Get(40), 1, 1);
						pdf.AddToCell2_Right(StringResources.StringTable.Get(40), 1, 1);
						pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement6.GetAttribute(StringResources.StringTable.Get(152))), 1, 1);
						pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement5.GetAttribute(StringResources.StringTable.Get(134182))), 1, 1);
					}
					else
					{
						pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement6.GetAttribute(StringResources.StringTable.Get(152))), 1, 1);
						pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement5.GetAttribute(StringResources.StringTable.Get(134182))), 1, 1);
						pdf.AddToCell2_Right(StringResources.StringTable.Get(40), 1, 1);
						pdf.AddToCell2_Right(StringResources.StringTable.Get(40), 1, 1);
					}
				}
			}
			if (it3.Count > 0)
			{
				pdf.AddToCell2(StringResources.StringTable.Get(136378), it3.Count, 1);
				foreach (XmlNode item7 in it3)
				{
					XmlElement xmlElement7 = (XmlElement)item7;
					XmlNode item8 = resources[xmlElement7.GetAttribute(StringResources.StringTable.Get(12380))];
					XmlElement xmlElement8 = (XmlElement)item8;
					pdf.AddToCell2_Left(xmlElement8.GetAttribute(StringResources.StringTable.Get(1746)) + StringResources.StringTable.Get(1626) + xmlElement8.GetAttribute(StringResources.StringTable.Get(2942)), 1, 3);
					pdf.AddToCell2(xmlElement8.GetAttribute(StringResources.StringTable.Get(136)));
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement7.GetAttribute(StringResources.StringTable.Get(12438))), 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement8.GetAttribute(StringResources.StringTable.Get(152))), 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement7.GetAttribute(StringResources.StringTable.Get(134182))), 1, 1);
					pdf.AddToCell2_Right(StringResources.StringTable.Get(40), 1, 1);
					pdf.AddToCell2_Right(StringResources.StringTable.Get(40), 1, 1);
				}
			}
			XmlElement xmlElement9 = (XmlElement)node;
			// An empty attribute falls back to the Get(408) text before parsing; any other
			// non-numeric value makes Convert.ToDecimal throw FormatException, which ends the
			// whole report.
			decimal d = Convert.ToDecimal(string.IsNullOrEmpty(xmlElement9.GetAttribute(StringResources.StringTable.Get(144))) ? StringResources.StringTable.Get(408) : xmlElement9.GetAttribute(StringResources.StringTable.Get(144)));
			decimal num = Convert.ToDecimal(string.IsNullOrEmpty(xmlElement9.GetAttribute(StringResources.StringTable.Get(133260))) ? StringResources.StringTable.Get(408) : xmlElement9.GetAttribute(StringResources.StringTable.Get(133260)));
			decimal d2 = Convert.ToDecimal(string.IsNullOrEmpty(xmlElement9.GetAttribute(StringResources.StringTable.Get(12608))) ? StringResources.StringTable.Get(408) : xmlElement9.GetAttribute(StringResources.StringTable.Get(12608)));
			// Each totals row is a label spanning six columns followed by four single cells; the
			// last row's value spans the remaining four.
			pdf.AddToCell2(StringResources.StringTable.Get(133230), 1, 6);
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement9.GetAttribute(StringResources.StringTable.Get(133260))), 1, 1);
            // The node's Get(144) value times its Get(133260) value, rounded to two places with
            // midpoints away from zero: 3 × 0.835 = 2.505 gives 2.51, where round-to-even would
            // give 2.50.
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d * num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdf.AddToCell2_Right(StringResources.StringTable.Get(40), 1, 1);
			pdf.AddToCell2_Right(StringResources.StringTable.Get(40), 1, 1);
			pdf.AddToCell2(StringResources.StringTable.Get(13020), 1, 6);
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement9.GetAttribute(StringResources.StringTable.Get(12608))), 1, 1);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d * d2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdf.AddToCell2_Right(StringResources.StringTable.Get(40), 1, 1);
			pdf.AddToCell2_Right(StringResources.StringTable.Get(40), 1, 1);
			pdf.AddToCell2(StringResources.StringTable.Get(133306), 1, 6);
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement9.GetAttribute(StringResources.StringTable.Get(9258))), 1, 4);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static bool WriteItemTable(XmlNode node, Dictionary<string, XmlNode> resources, PDFGenerate pdf, GlobalCache cache)
		{
			XmlElement element = (XmlElement)node;
			// Cells are written in call order, so the header, the ten-column cell, the column
			// titles and the rows must be written in this sequence.
			WriteItemHeader(element, pdf);
			pdf.AddToCell2(StringResources.StringTable.Get(135894), 1, 10);
			WriteColumnHeaders(pdf);
			WriteDetailRows(node, resources, pdf, cache);
			return true;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteReport(PDFGenerate pdfGenerate, GlobalCache globalCache, Dictionary<string, XmlNode> MxList)
		{
			// The section is created from the current globalCache.chap before that chapter is
			// passed to AddInChapter and replaced by a new Chapter(1).
			Section section = pdfGenerate.CreateSection(StringResources.StringTable.Get(136386), 1, globalCache.chap);
			pdfGenerate.AddInChapter(globalCache.chap,true);
			globalCache.chap = new Chapter(1);
			pdfGenerate.SetFont(StringResources.StringTable.Get(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.Get(136386)), section);
			pdfGenerate.SetFont(StringResources.StringTable.Get(0), 9f);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.Get(216) + globalCache.strDwgcMC + StringResources.StringTable.Get(238) + globalCache.strDwgcBH + StringResources.StringTable.Get(133616)), section);
			// One relative width per column, with the third and fourth columns twice as wide as
			// the rest; every row written by WriteItemTable spans exactly these ten.
			float[] relativeWidths = new float[10]
			{
				2f,
				2f,
				4f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			// num counts the top-level children that were processed; the batch flush below uses
			// it.
			int num = 0;
			// If this path selects nothing, xmlNode is null and the foreach throws
			// NullReferenceException.
			XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode(StringResources.StringTable.Get(3352));
			foreach (XmlNode childNode in xmlNode.ChildNodes)
			{
				// Children with the Get(1982) name hold further nodes: each non-empty grandchild
				// gets its own table, but the holding child counts only once toward num.
				if (childNode.LocalName == StringResources.StringTable.Get(1982))
				{
					foreach (XmlNode childNode2 in childNode.ChildNodes)
					{
						if (childNode2.ChildNodes.Count != 0)
						{
							PdfPTable table = pdfGenerate.CreatePDFTable(10, relativeWidths);
							WriteItemTable(childNode2, MxList, pdfGenerate, globalCache);
							pdfGenerate.AddToCell2_NoBoard(StringResources.StringTable.Get(133650), 1, 10);
							pdfGenerate.AddInSection(table, section);
						}
					}
				}
				else
				{
					// Empty children are skipped before num is incremented, so they do not count
					// toward the flush interval.
					if (childNode.ChildNodes.Count == 0)
					{
						continue;
					}
					PdfPTable table2 = pdfGenerate.CreatePDFTable(10, relativeWidths);
					WriteItemTable(childNode, MxList, pdfGenerate, globalCache);
					pdfGenerate.AddToCell2_NoBoard(StringResources.StringTable.Get(133650), 1, 10);
					pdfGenerate.AddInSection(table2, section);
				}
				num++;
				// Every 50 counted children, the section's elements are moved into the document
				// and the section is cleared, so it does not keep growing. With 120 counted
				// children this happens at 50 and 100, and the last 20 go out with the final
				// flush.
				if (num % 50 == 0)
				{
                    foreach (IElement item in section) pdfGenerate.document.Add(item);
					(section).Clear();
					GC.Collect();
				}
			}
			// Second pass over another node set; this loop has no batch flush.
			xmlNode = globalCache.doc_temp.SelectSingleNode(StringResources.StringTable.Get(3420));
			foreach (XmlNode childNode3 in xmlNode.ChildNodes)
			{
				XmlElement xmlElement = (XmlElement)childNode3;
				// GetAttribute returns an empty string for a missing attribute, and the test
				// catches that and falls back to Get(408); only nodes whose value parses to
				// nonzero get a table.
				decimal d = Convert.ToDecimal((xmlElement.GetAttribute(StringResources.StringTable.Get(9258)) == "") ? StringResources.StringTable.Get(408) : xmlElement.GetAttribute(StringResources.StringTable.Get(9258)));
				if (d == decimal.Zero)
				{
					continue;
				}
				PdfPTable table3 = pdfGenerate.CreatePDFTable(10, relativeWidths);
				WriteItemTable(childNode3, MxList, pdfGenerate, globalCache);
				pdfGenerate.AddToCell2_NoBoard(StringResources.StringTable.Get(133650), 1, 10);
				pdfGenerate.AddInSection(table3, section);
			}
            // Final flush of whatever is left in the section, including every table from the
            // second pass.
            foreach (IElement item2 in section) pdfGenerate.document.Add(item2);
			(section).Clear();
			pdfGenerate.NewSectionPage(section);
			// globalCache.chap is replaced again after the page break, leaving a fresh Chapter(1)
			// in the shared cache.
			globalCache.chap = new Chapter(1);
		}
	}
}
