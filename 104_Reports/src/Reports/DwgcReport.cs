/*
 * Renders a bid quotation summary table into a PDF section, taking its rows from the children of
 * the TZ01New element of an XML document. WriteDWGC writes a title and a bidder line, gets a
 * four-column table with a header row from CreateSummaryTable, and then passes cells to
 * pdfGenerate in column order, four per row. Sums kept while walking the XML fill a closing totals
 * row. That row goes at the end of the table, after which the table is added to the section and a
 * new page is started. Every font change goes through the same shared font name.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace Reports
{
	public partial class DwgcReport
	{
		/// <summary>
		/// Resolved once when the type is initialized and shared by every SetFont call here, so all
		/// text in this report uses one font family and differs only in size and the style
		/// argument.
		/// </summary>
		private static readonly string FontName = Resources.StringTable.qaGh0bsgZP(48);

		/// <summary>
		/// Builds the empty summary table with relative column widths 1:5:2:2, so the item name
		/// column gets half the width. HeaderRows = 1 makes iTextSharp repeat the first row on each
		/// page the table spans. The header cells are passed through pdfGenerate rather than added
		/// to pdfTable, so CreatePDFTable has to run before them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateSummaryTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			pdfGenerate.SetFont(FontName, 9f, 1);
			float[] widths = new float[]
			{
				1f,
				5f,
				2f,
				2f
			};
			PdfPTable pdfTable = pdfGenerate.CreatePDFTable(4, widths);
			pdfTable.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("子目名称");
			pdfGenerate.AddToCell2("金几额（元）");
			pdfGenerate.AddToCell2("其中：暂估价（元）");
			return pdfTable;
		}

		/// <summary>
		/// Top-level items get numbers 1, 2, 3… in document order. Children of a TZ03New item get
		/// numbers such as "3.1", and grandchildren get numbers such as "3.1.2". Only top-level
		/// amounts count toward the totals.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteDWGC(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlDocument xmlDanWeiGCDoc)
		{
			iTextSharp.text.Section section = pdfGenerate.CreateSection("投标报价汇总表", 1, globalCache.chap);
			pdfGenerate.SetFont(FontName, 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标报价汇总表"), section);
			pdfGenerate.SetFont(FontName, 9f);
			Phrase phrase = pdfGenerate.CreatePhrase("投标人：");
			Chunk bidderChunk = pdfGenerate.CreateChunk(globalCache.strDwgcBH + "（" + globalCache.strDwgcMC + "）");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, bidderChunk), section);
			PdfPTable summaryTable = DwgcReport.CreateSummaryTable(pdfGenerate, globalCache);
			pdfGenerate.SetFont(FontName, 9f);
			// If the document has no Root/TZ01New node, rootNode is null and the foreach below
			// throws.
			XmlNode rootNode = xmlDanWeiGCDoc.SelectSingleNode("//Root/TZ01New");
			int rowNumber = 0;
			decimal totalAmount = default(decimal);
			decimal totalProvisional = default(decimal);
			// Each of these holds the row number of the last item of its type group, for the label
			// of the totals row. A group with no rows stays empty, which leaves nothing between
			// its "+" signs.
			string typeOneIndex = "";
			string typeTwoIndex = "";
			string typeThreeIndex = "";
			string otherTypeIndex = "";
			foreach (XmlNode itemNode in rootNode.ChildNodes)
			{
				// A TZ03New item also lists its child and grandchild rows. Any other element gets
				// a single row with the same per-type cells.
				if (itemNode.LocalName == "TZ03New")
				{
					XmlElement itemElement = (XmlElement)itemNode;
					if (itemElement.GetAttribute("TBTYPE") == "1")
					{
						rowNumber++;
						pdfGenerate.AddToCell2(rowNumber.ToString());
						typeOneIndex = rowNumber.ToString();
						pdfGenerate.AddToCell2_Left(itemElement.GetAttribute("TZ03NewD1"), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute("TZ03NewD2")), 1, 1);
						// The path starts from Root, not from TZ01New. SelectSingleNode returns
						// the first match, and its TZ03NewD4 value goes in the fourth column.
						// Every TBTYPE 1 row adds this same value to totalProvisional again.
						XmlNode provisionalNode = xmlDanWeiGCDoc.SelectSingleNode("//Root/TZ03New[@TBTYPE='7']");
						if (provisionalNode != null)
						{
							XmlElement provisionalElement = (XmlElement)provisionalNode;
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(provisionalElement.GetAttribute("TZ03NewD4")), 1, 1);
							// Convert.ToDecimal parses with the current culture. A missing
							// attribute makes GetAttribute return "", which throws a
							// FormatException.
							totalProvisional += Convert.ToDecimal(provisionalElement.GetAttribute("TZ03NewD4"));
						}
						else
						{
							pdfGenerate.AddToCell2("");
						}
					}
					else if (itemElement.GetAttribute("TBTYPE") == "2")
					{
						rowNumber++;
						pdfGenerate.AddToCell2(rowNumber.ToString());
						typeTwoIndex = rowNumber.ToString();
						pdfGenerate.AddToCell2_Left(itemElement.GetAttribute("TZ03NewD1"), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute("TZ03NewD2")), 1, 1);
						// Does the same as the TBTYPE 1 branch, but reads the TZ03New element
						// whose TBTYPE is 8.
						XmlNode provisionalNode = xmlDanWeiGCDoc.SelectSingleNode("//Root/TZ03New[@TBTYPE='8']");
						if (provisionalNode != null)
						{
							XmlElement provisionalElement = (XmlElement)provisionalNode;
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(provisionalElement.GetAttribute("TZ03NewD4")), 1, 1);
							totalProvisional += Convert.ToDecimal(provisionalElement.GetAttribute("TZ03NewD4"));
						}
						else
						{
							pdfGenerate.AddToCell2("");
						}
					}
					else if (itemElement.GetAttribute("TBTYPE") == "3")
					{
						rowNumber++;
						pdfGenerate.AddToCell2(rowNumber.ToString());
						typeThreeIndex = rowNumber.ToString();
						pdfGenerate.AddToCell2_Left(itemElement.GetAttribute("TZ03NewD1"), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute("TZ03NewD2")), 1, 1);
						// Rows of type 3, the "9"/"4ZT"/"9ZT" group and every other type get an
						// empty fourth cell, so that cell is filled only from the type 7 or type 8
						// element.
						pdfGenerate.AddToCell2("");
					}
					else if (itemElement.GetAttribute("TBTYPE") == "9" || itemElement.GetAttribute("TBTYPE") == "4ZT" || itemElement.GetAttribute("TBTYPE") == "9ZT")
					{
						rowNumber++;
						pdfGenerate.AddToCell2(rowNumber.ToString());
						otherTypeIndex = rowNumber.ToString();
						pdfGenerate.AddToCell2_Left(itemElement.GetAttribute("TZ03NewD1"), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute("TZ03NewD2")), 1, 1);
						pdfGenerate.AddToCell2("");
					}
					else
					{
						rowNumber++;
						pdfGenerate.AddToCell2(rowNumber.ToString());
						pdfGenerate.AddToCell2_Left(itemElement.GetAttribute("TZ03NewD1"), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute("TZ03NewD2")), 1, 1);
						pdfGenerate.AddToCell2("");
					}
					// Rows of any TBTYPE are printed, but only these seven values count toward
					// totalAmount. For example, a row with TBTYPE "4" counts even though it went
					// through the else branch above.
					if (itemElement.GetAttribute("TBTYPE") == "1" || itemElement.GetAttribute("TBTYPE") == "2" || itemElement.GetAttribute("TBTYPE") == "3" || itemElement.GetAttribute("TBTYPE") == "4" || itemElement.GetAttribute("TBTYPE") == "4ZT" || itemElement.GetAttribute("TBTYPE") == "9" || itemElement.GetAttribute("TBTYPE") == "9ZT")
					{
						totalAmount += Convert.ToDecimal(itemElement.GetAttribute("TZ03NewD2"));
					}
					decimal childIndex = default(decimal);
					foreach (XmlNode childNode in itemNode.ChildNodes)
					{
						// The cast assumes that every child is an element. A text or comment node
						// under the item would throw an InvalidCastException.
						XmlElement childElement = (XmlElement)childNode;
						childIndex++;
						// With rowNumber 3, the first child gets "3.1". childIndex starts again at
						// zero for each item.
						pdfGenerate.AddToCell2(rowNumber + "." + childIndex);
						pdfGenerate.AddToCell2_Left(childElement.GetAttribute("TZ03NewD1"), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("TZ03NewD2")), 1, 1);
						pdfGenerate.AddToCell2("");
						decimal grandChildIndex = default(decimal);
						foreach (XmlNode grandChildNode in childNode.ChildNodes)
						{
							XmlElement grandChildElement = (XmlElement)grandChildNode;
							grandChildIndex++;
							// Child and grandchild amounts are printed but never added to
							// totalAmount or totalProvisional.
							pdfGenerate.AddToCell2(rowNumber + "." + childIndex + "." + grandChildIndex);
							pdfGenerate.AddToCell2_Left(grandChildElement.GetAttribute("TZ03NewD1"), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(grandChildElement.GetAttribute("TZ03NewD2")), 1, 1);
							pdfGenerate.AddToCell2("");
						}
					}
				}
				else
				{
					// This branch repeats the cell logic above but does not descend into child
					// nodes.
					XmlElement itemElement = (XmlElement)itemNode;
					if (itemElement.GetAttribute("TBTYPE") == "1")
					{
						rowNumber++;
						pdfGenerate.AddToCell2(rowNumber.ToString());
						typeOneIndex = rowNumber.ToString();
						pdfGenerate.AddToCell2_Left(itemElement.GetAttribute("TZ03NewD1"), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute("TZ03NewD2")), 1, 1);
						XmlNode provisionalNode = xmlDanWeiGCDoc.SelectSingleNode("//Root/TZ03New[@TBTYPE='7']");
						if (provisionalNode != null)
						{
							XmlElement provisionalElement = (XmlElement)provisionalNode;
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(provisionalElement.GetAttribute("TZ03NewD4")), 1, 1);
							totalProvisional += Convert.ToDecimal(provisionalElement.GetAttribute("TZ03NewD4"));
						}
						else
						{
							pdfGenerate.AddToCell2("");
						}
					}
					else if (itemElement.GetAttribute("TBTYPE") == "2")
					{
						rowNumber++;
						pdfGenerate.AddToCell2(rowNumber.ToString());
						typeTwoIndex = rowNumber.ToString();
						pdfGenerate.AddToCell2_Left(itemElement.GetAttribute("TZ03NewD1"), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute("TZ03NewD2")), 1, 1);
						XmlNode provisionalNode = xmlDanWeiGCDoc.SelectSingleNode("//Root/TZ03New[@TBTYPE='8']");
						if (provisionalNode != null)
						{
							XmlElement provisionalElement = (XmlElement)provisionalNode;
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(provisionalElement.GetAttribute("TZ03NewD4")), 1, 1);
							totalProvisional += Convert.ToDecimal(provisionalElement.GetAttribute("TZ03NewD4"));
						}
						else
						{
							pdfGenerate.AddToCell2("");
						}
					}
					else if (itemElement.GetAttribute("TBTYPE") == "3")
					{
						rowNumber++;
						pdfGenerate.AddToCell2(rowNumber.ToString());
						typeThreeIndex = rowNumber.ToString();
						pdfGenerate.AddToCell2_Left(itemElement.GetAttribute("TZ03NewD1"), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute("TZ03NewD2")), 1, 1);
						pdfGenerate.AddToCell2("");
					}
					else if (itemElement.GetAttribute("TBTYPE") == "9" || itemElement.GetAttribute("TBTYPE") == "4ZT" || itemElement.GetAttribute("TBTYPE") == "9ZT")
					{
						rowNumber++;
						pdfGenerate.AddToCell2(rowNumber.ToString());
						otherTypeIndex = rowNumber.ToString();
						pdfGenerate.AddToCell2_Left(itemElement.GetAttribute("TZ03NewD1"), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute("TZ03NewD2")), 1, 1);
						pdfGenerate.AddToCell2("");
					}
					else
					{
						rowNumber++;
						pdfGenerate.AddToCell2(rowNumber.ToString());
						pdfGenerate.AddToCell2_Left(itemElement.GetAttribute("TZ03NewD1"), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute("TZ03NewD2")), 1, 1);
						pdfGenerate.AddToCell2("");
					}
					if (itemElement.GetAttribute("TBTYPE") == "1" || itemElement.GetAttribute("TBTYPE") == "2" || itemElement.GetAttribute("TBTYPE") == "3" || itemElement.GetAttribute("TBTYPE") == "4" || itemElement.GetAttribute("TBTYPE") == "4ZT" || itemElement.GetAttribute("TBTYPE") == "9" || itemElement.GetAttribute("TBTYPE") == "9ZT")
					{
						totalAmount += Convert.ToDecimal(itemElement.GetAttribute("TZ03NewD2"));
					}
				}
			}
			// Suppose the rows are: type 1 at row 1, type 2 at row 2, type 3 at row 3, and TBTYPE
			// "9" at row 5. The label then reads "…（1+2+3+5". The 1, 2 arguments let the label
			// take up two columns, so the two amount cells that follow complete the four-column
			// row.
			pdfGenerate.AddToCell2(string.Concat(new string[]
			{
				"其中：材料暂估价合计（",
				typeOneIndex,
				"+",
				typeTwoIndex,
				"+",
				typeThreeIndex,
				"+",
				otherTypeIndex
			}), 1, 2);
			// AwayFromZero rounds 12.345 to 12.35, where the default banker's rounding would give
			// 12.34. Rounding is applied only to the final sums, not to each row.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalProvisional, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			// The table goes into the section only after all its rows have been added. The section
			// then ends its page, so whatever is written next starts on a new page.
			pdfGenerate.AddInSection(summaryTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
