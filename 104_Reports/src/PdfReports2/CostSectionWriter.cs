/*
 * Builds one PDF section that lists cost items in a twelve-column table, reading the rows from two
 * XML nodes fetched through the global cache. WriteGclQd1 creates the section and its heading
 * lines, then calls CreateItemTable for the table and its two-level header. It walks each XML
 * source in turn and adds cells through pdfGenerate, twelve per row. A child whose name matches a
 * group marker is expanded so that each of its children becomes a row. Any other child is a row
 * itself, and any row may be followed by unnumbered sub-rows. The item number runs on across both
 * sources, and the filled table is added to the section before NewSectionPage is called.
 */
using System;
using Alvorio.ZTB.Core;
using System.Data.SqlClient;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data.OracleClient;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.XPath;

namespace PdfReports2
{
	/// <summary>
	/// Static writer with no fields of its own. All layout state lives in the PDFGenerate instance
	/// and all data in the GlobalCache passed to each call.
	/// </summary>
	public class CostSectionWriter
	{
		/// <summary>
		/// Creates the item table and fills its header row. The widths are 1, 4, 2, 4 and then
		/// eight 2s, which sum to 27, so the first column gets 1/27 of the width and the second and
		/// fourth get 4/27 each. Only the table is returned, yet the header cells are added through
		/// AddToCell2 calls that take no table argument. They reach it only through state kept
		/// inside pdfGenerate, so callers must add body cells the same way and in row order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateItemTable(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
		{
			// Sets the 9-point body size here, so the header cells are made at that size whatever
			// font the caller set before.
			pdfGenerate.SetFont(StringResources.StringTable.Get(0), 9.0f);
			float[] array = new float[]
			{
				1f,
				4f,
				2f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(12, array);
			// Marks the first row as the header, which iText repeats at the top of each page when
			// the table breaks across pages.
			pdfPTable.HeaderRows = 1;
			// Six single header cells fill columns one to six, in the same order the body rows
			// fill them.
			PdfPCell cell = pdfGenerate.AddToCell2(StringResources.StringTable.Get(8));
			pdfGenerate.AddToCell2(StringResources.StringTable.Get(4206));
			pdfGenerate.AddToCell2(StringResources.StringTable.Get(6550));
			pdfGenerate.AddToCell2(StringResources.StringTable.Get(6564));
			pdfGenerate.AddToCell2(StringResources.StringTable.Get(3628));
			pdfGenerate.AddToCell2(StringResources.StringTable.Get(750));
			// The width array is reused for a nested five-column table, which gives the next five
			// columns a two-level header.
			array = new float[]
			{
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable2 = pdfGenerate.CreatePDFTable(array);
			// A title cell spanning all five nested columns forms the nested table's first row.
			// The five cells after it form its second row, one cell under each column.
			pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.Get(6576), 1, 5));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.Get(3636)));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.Get(3646)));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.Get(3656)));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.Get(3666)));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.Get(3676)));
			// The nested table goes into one outer cell spanning five columns, so the header
			// totals 6 + 5 + 1 = 12 cells and matches the twelve columns. Changing any of these
			// counts shifts every body row out of line.
			pdfGenerate.AddToCell2((IElement)pdfPTable2, 1, 5);
			// The last header cell takes column twelve.
			pdfGenerate.AddToCell2(StringResources.StringTable.Get(6120));
			// Returns the table with its header complete. Body cells must follow before the table
			// is added to a section.
			return pdfPTable;
		}

		/// <summary>
		/// Writes the whole section: the title, a line of identifiers and the filled table. Both
		/// XML sources must exist, because the ReadNode_Temp results are used without a null check.
		/// Every child and sub-item node must be an element, or the casts throw
		/// InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteGclQd1(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
		{
			// The section is numbered under globalCache.chap at depth 1 and uses the same title
			// string as the heading paragraph below.
			Section section = pdfGenerate.CreateSection(StringResources.StringTable.Get(6608), 1, globalCache.chap);
			// The larger font applies only to the heading paragraph and is dropped back to 9
			// points straight after, before any body text is created.
			pdfGenerate.SetFont(StringResources.StringTable.Get(0), 18.0f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.Get(6608)), section);
			pdfGenerate.SetFont(StringResources.StringTable.Get(0), 9.0f);
			Phrase p_ = pdfGenerate.CreatePhrase(StringResources.StringTable.Get(108));
			// The identifier line joins globalCache.strDwgcMC and strDwgcBH with a separator and a
			// suffix from the string table. It is appended as a chunk after the label phrase.
			Chunk text_ = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.Get(122) + globalCache.strDwgcBH + StringResources.StringTable.Get(128));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(p_, text_), section);
			// The table is built before any row is added, because the rows below are plain
			// AddToCell2 calls that rely on its header already filling the first row.
			PdfPTable pt_ = CreateItemTable(pdfGenerate, globalCache);
			// The item number is shared by both XML sources, so numbering continues from the first
			// list into the second. Group nodes and sub-rows never take a number: two plain items
			// followed by a group of three children give the numbers 1 to 5.
			int num = 1;
			XmlNode xmlNode = globalCache.ReadNode_Temp(StringResources.StringTable.Get(6208));
			// These hold only the parsed quantity being displayed; nothing is summed.
			decimal num2;
			decimal num3;
			foreach (object obj in xmlNode.ChildNodes)
			{
				XmlNode xmlNode2 = (XmlNode)obj;
				XmlElement xmlElement = (XmlElement)xmlNode2;
				// A child with this group name adds no row of its own; each of its children
				// becomes a numbered row instead. Any other child is itself a row and is handled
				// in the else branch with the same twelve cells.
				if (xmlNode2.LocalName == StringResources.StringTable.Get(6234))
				{
					foreach (object obj2 in xmlNode2.ChildNodes)
					{
						XmlNode xmlNode3 = (XmlNode)obj2;
						XmlElement xmlElement2 = (XmlElement)xmlNode3;
						// Each row adds exactly twelve cells in column order. These are the
						// number, an attribute value, an empty third column, left-aligned text, a
						// plain field, the rounded quantity and six right-aligned values.
						pdfGenerate.AddToCell2(num++.ToString());
						pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringResources.StringTable.Get(6254)));
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(StringResources.StringTable.Get(194)), 1, 1);
						pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringResources.StringTable.Get(900)));
						// GetAttribute returns an empty string for a missing or empty attribute,
						// and that case is replaced by a fixed fallback string before parsing.
						// Convert.ToDecimal parses with the current culture and throws
						// FormatException on any other non-numeric text, which ends the section.
						num2 = Convert.ToDecimal((xmlElement2.GetAttribute(StringResources.StringTable.Get(908)) == "") ? StringResources.StringTable.Get(242) : xmlElement2.GetAttribute(StringResources.StringTable.Get(908)));
						// Rounds to three places with halves away from zero, so 1.2345 shows as
						// 1.235 and -1.2345 as -1.235. A value with fewer decimals keeps its own
						// scale, so 5 stays 5.
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						// The remaining six columns go to ConvertJE as raw attribute text, without
						// the parsing and rounding applied to the quantity.
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringResources.StringTable.Get(6648))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringResources.StringTable.Get(6658))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringResources.StringTable.Get(6668))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringResources.StringTable.Get(6678))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringResources.StringTable.Get(6688))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringResources.StringTable.Get(6314))), 1, 1);
						// Sub-rows are written only when this path finds a node. The sub-rows
						// themselves come from the SelectNodes path below, in document order.
						XmlNode xmlNode4 = xmlNode3.SelectSingleNode(StringResources.StringTable.Get(6696));
						if (xmlNode4 != null)
						{
							foreach (object obj3 in xmlNode3.SelectNodes(StringResources.StringTable.Get(6714)))
							{
								XmlNode xmlNode5 = (XmlNode)obj3;
								XmlElement xmlElement3 = (XmlElement)xmlNode5;
								// A sub-row leaves the number and second columns blank and takes
								// its third column from a different attribute. It still adds
								// twelve cells, so the grid stays aligned.
								pdfGenerate.AddToCell2("");
								pdfGenerate.AddToCell2("");
								pdfGenerate.AddToCell2(xmlElement3.GetAttribute(StringResources.StringTable.Get(6752)));
								pdfGenerate.AddToCell2_Left(xmlElement3.GetAttribute(StringResources.StringTable.Get(194)), 1, 1);
								pdfGenerate.AddToCell2(xmlElement3.GetAttribute(StringResources.StringTable.Get(900)));
								num3 = Convert.ToDecimal((xmlElement3.GetAttribute(StringResources.StringTable.Get(908)) == "") ? StringResources.StringTable.Get(242) : xmlElement3.GetAttribute(StringResources.StringTable.Get(908)));
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num3, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(StringResources.StringTable.Get(6648))), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(StringResources.StringTable.Get(6658))), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(StringResources.StringTable.Get(6668))), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(StringResources.StringTable.Get(6678))), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(StringResources.StringTable.Get(6688))), 1, 1);
								// The last column of a sub-row reads a different attribute from
								// the one used for its parent row.
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(StringResources.StringTable.Get(1088))), 1, 1);
							}
						}
					}
				}
				else
				{
					// The same cell sequence as the grouped branch, applied to the child node
					// itself.
					pdfGenerate.AddToCell2(num++.ToString());
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.Get(6254)));
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.Get(194)), 1, 1);
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.Get(900)));
					num2 = Convert.ToDecimal((xmlElement.GetAttribute(StringResources.StringTable.Get(908)) == "") ? StringResources.StringTable.Get(242) : xmlElement.GetAttribute(StringResources.StringTable.Get(908)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.Get(6648))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.Get(6658))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.Get(6668))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.Get(6678))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.Get(6688))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.Get(6314))), 1, 1);
					XmlNode xmlNode6 = xmlNode2.SelectSingleNode(StringResources.StringTable.Get(6696));
					if (xmlNode6 != null)
					{
						foreach (object obj4 in xmlNode2.SelectNodes(StringResources.StringTable.Get(6714)))
						{
							XmlNode xmlNode7 = (XmlNode)obj4;
							XmlElement xmlElement4 = (XmlElement)xmlNode7;
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2(xmlElement4.GetAttribute(StringResources.StringTable.Get(6752)));
							pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute(StringResources.StringTable.Get(194)), 1, 1);
							pdfGenerate.AddToCell2(xmlElement4.GetAttribute(StringResources.StringTable.Get(900)));
							num3 = Convert.ToDecimal((xmlElement4.GetAttribute(StringResources.StringTable.Get(908)) == "") ? StringResources.StringTable.Get(242) : xmlElement4.GetAttribute(StringResources.StringTable.Get(908)));
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num3, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(StringResources.StringTable.Get(6648))), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(StringResources.StringTable.Get(6658))), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(StringResources.StringTable.Get(6668))), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(StringResources.StringTable.Get(6678))), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(StringResources.StringTable.Get(6688))), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(StringResources.StringTable.Get(1088))), 1, 1);
						}
					}
				}
			}
			// The second source is read only after the first list is fully written, so its rows
			// follow in the same table and the numbering carries on.
			XmlNode xmlNode8 = globalCache.ReadNode_Temp(StringResources.StringTable.Get(6764));
			// Both start at zero but are overwritten by each parse and only carry the value being
			// shown.
			decimal num4 = 0m;
			decimal num5 = 0m;
			foreach (object obj5 in xmlNode8.ChildNodes)
			{
				XmlNode xmlNode9 = (XmlNode)obj5;
				XmlElement xmlElement5 = (XmlElement)xmlNode9;
				// This source has its own group marker, and its second column comes from a
				// different attribute than in the first list. The other columns use the same
				// attributes as before.
				if (xmlNode9.LocalName == StringResources.StringTable.Get(6802))
				{
					foreach (object obj6 in xmlNode9.ChildNodes)
					{
						XmlNode xmlNode10 = (XmlNode)obj6;
						XmlElement xmlElement6 = (XmlElement)xmlNode10;
						pdfGenerate.AddToCell2(num++.ToString());
						pdfGenerate.AddToCell2(xmlElement6.GetAttribute(StringResources.StringTable.Get(6246)));
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Left(xmlElement6.GetAttribute(StringResources.StringTable.Get(194)), 1, 1);
						pdfGenerate.AddToCell2(xmlElement6.GetAttribute(StringResources.StringTable.Get(900)));
						num4 = Convert.ToDecimal((xmlElement6.GetAttribute(StringResources.StringTable.Get(908)) == "") ? StringResources.StringTable.Get(242) : xmlElement6.GetAttribute(StringResources.StringTable.Get(908)));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num4, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement6.GetAttribute(StringResources.StringTable.Get(6648))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement6.GetAttribute(StringResources.StringTable.Get(6658))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement6.GetAttribute(StringResources.StringTable.Get(6668))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement6.GetAttribute(StringResources.StringTable.Get(6678))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement6.GetAttribute(StringResources.StringTable.Get(6688))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement6.GetAttribute(StringResources.StringTable.Get(6314))), 1, 1);
						// Sub-rows of this source are found through their own pair of paths, not
						// the ones used for the first list.
						XmlNode xmlNode11 = xmlNode10.SelectSingleNode(StringResources.StringTable.Get(6820));
						if (xmlNode11 != null)
						{
							foreach (object obj7 in xmlNode10.SelectNodes(StringResources.StringTable.Get(6838)))
							{
								XmlNode xmlNode12 = (XmlNode)obj7;
								XmlElement xmlElement7 = (XmlElement)xmlNode12;
								pdfGenerate.AddToCell2("");
								pdfGenerate.AddToCell2("");
								pdfGenerate.AddToCell2(xmlElement7.GetAttribute(StringResources.StringTable.Get(6752)));
								pdfGenerate.AddToCell2_Left(xmlElement7.GetAttribute(StringResources.StringTable.Get(194)), 1, 1);
								pdfGenerate.AddToCell2(xmlElement7.GetAttribute(StringResources.StringTable.Get(900)));
								num5 = Convert.ToDecimal((xmlElement7.GetAttribute(StringResources.StringTable.Get(908)) == "") ? StringResources.StringTable.Get(242) : xmlElement7.GetAttribute(StringResources.StringTable.Get(908)));
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num5, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement7.GetAttribute(StringResources.StringTable.Get(6648))), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement7.GetAttribute(StringResources.StringTable.Get(6658))), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement7.GetAttribute(StringResources.StringTable.Get(6668))), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement7.GetAttribute(StringResources.StringTable.Get(6678))), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement7.GetAttribute(StringResources.StringTable.Get(6688))), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement7.GetAttribute(StringResources.StringTable.Get(1088))), 1, 1);
							}
						}
					}
				}
				else
				{
					// Ungrouped rows of the second source use the same twelve-cell layout.
					pdfGenerate.AddToCell2(num++.ToString());
					pdfGenerate.AddToCell2(xmlElement5.GetAttribute(StringResources.StringTable.Get(6246)));
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left(xmlElement5.GetAttribute(StringResources.StringTable.Get(194)), 1, 1);
					pdfGenerate.AddToCell2(xmlElement5.GetAttribute(StringResources.StringTable.Get(900)));
					num4 = Convert.ToDecimal((xmlElement5.GetAttribute(StringResources.StringTable.Get(908)) == "") ? StringResources.StringTable.Get(242) : xmlElement5.GetAttribute(StringResources.StringTable.Get(908)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num4, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement5.GetAttribute(StringResources.StringTable.Get(6648))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement5.GetAttribute(StringResources.StringTable.Get(6658))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement5.GetAttribute(StringResources.StringTable.Get(6668))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement5.GetAttribute(StringResources.StringTable.Get(6678))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement5.GetAttribute(StringResources.StringTable.Get(6688))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement5.GetAttribute(StringResources.StringTable.Get(6314))), 1, 1);
					XmlNode xmlNode13 = xmlNode9.SelectSingleNode(StringResources.StringTable.Get(6820));
					if (xmlNode13 != null)
					{
						foreach (object obj8 in xmlNode9.SelectNodes(StringResources.StringTable.Get(6838)))
						{
							XmlNode xmlNode14 = (XmlNode)obj8;
							XmlElement xmlElement8 = (XmlElement)xmlNode14;
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2(xmlElement8.GetAttribute(StringResources.StringTable.Get(6752)));
							pdfGenerate.AddToCell2_Left(xmlElement8.GetAttribute(StringResources.StringTable.Get(194)), 1, 1);
							pdfGenerate.AddToCell2(xmlElement8.GetAttribute(StringResources.StringTable.Get(900)));
							num5 = Convert.ToDecimal((xmlElement8.GetAttribute(StringResources.StringTable.Get(908)) == "") ? StringResources.StringTable.Get(242) : xmlElement8.GetAttribute(StringResources.StringTable.Get(908)));
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num5, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement8.GetAttribute(StringResources.StringTable.Get(6648))), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement8.GetAttribute(StringResources.StringTable.Get(6658))), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement8.GetAttribute(StringResources.StringTable.Get(6668))), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement8.GetAttribute(StringResources.StringTable.Get(6678))), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement8.GetAttribute(StringResources.StringTable.Get(6688))), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement8.GetAttribute(StringResources.StringTable.Get(1088))), 1, 1);
						}
					}
				}
			}
			// The table joins the section only after every row of both sources is in it.
			// NewSectionPage is called on the section once the table is in place.
			pdfGenerate.AddInSection(pt_, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
