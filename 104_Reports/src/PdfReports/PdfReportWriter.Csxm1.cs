/*
 * Renders one report section into a PDF from XML held in globalCache.doc_temp, in two layouts that
 * share the six-column header built by CreateHeaderTable. WriteCsxm1 walks the children of one
 * selected node; children with a given local name are groups whose own children become rows, and
 * other children are rows themselves. WriteCsxm1_2 scans one flat node list twice, split by an
 * attribute value, with a label row before each pass. Both layouts compute a per-row ratio of
 * amount to quantity and keep a running amount total that skips rows caught by a substring test on
 * the first-column attribute. Each then writes a totals row, adds the table to a new section and
 * calls NewSectionPage.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using System;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports
{
	public partial class PdfReportWriter
	{
		/// <summary>
		/// Builds the shared two-row header. The first row is two text cells that join fixed labels
		/// with globalCache.strDwgcMC and globalCache.strXMMC. The second row is four column labels
		/// followed by a nested two-column table for the last two columns. Callers write their body
		/// cells after this returns and add the table to their section only after the last row.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			pdfGenerate.SetFont(LocalizedStrings.StringLookup.l29Qe7kagr(910), 9f, 1);
			// Relative widths that sum to 15, so the second column gets 4/15 of the table width
			// and the first gets 1/15.
			float[] widths = new float[6]
			{
				1f,
				4f,
				2f,
				2f,
				3f,
				3f
			};
			PdfPTable result = pdfGenerate.CreatePDFTable(6, widths);
			// The trailing 3s on the next two calls add up to the six columns of the first row.
			// The second row is four single cells plus the nested table with trailing 2, which
			// also makes six. HeaderRows makes iTextSharp repeat both rows on every page the table
			// spans.
			result.HeaderRows = 2;
			pdfGenerate.AddToCell2_NoBoard_Left(LocalizedStrings.StringLookup.l29Qe7kagr(982) + globalCache.strDwgcMC, 1, 3);
			pdfGenerate.AddToCell2_NoBoard_Left(LocalizedStrings.StringLookup.l29Qe7kagr(10494) + globalCache.strXMMC, 1, 3);
			pdfGenerate.AddToCell2(LocalizedStrings.StringLookup.l29Qe7kagr(918));
			pdfGenerate.AddToCell2(LocalizedStrings.StringLookup.l29Qe7kagr(926));
			pdfGenerate.AddToCell2(LocalizedStrings.StringLookup.l29Qe7kagr(1154));
			pdfGenerate.AddToCell2(LocalizedStrings.StringLookup.l29Qe7kagr(1166));
			// The nested table has two equal columns.
			widths = new float[2]
			{
				2f,
				2f
			};
			PdfPTable amountTable = pdfGenerate.CreatePDFTable(widths);
			// The trailing 2 on this cell matches the nested table's two widths, so this cell
			// fills the first nested row by itself and the next two cells fill the second row.
			amountTable.AddCell(pdfGenerate.CreateCell2(LocalizedStrings.StringLookup.l29Qe7kagr(2128), 1, 2));
			amountTable.AddCell(pdfGenerate.CreateCell2(LocalizedStrings.StringLookup.l29Qe7kagr(12576)));
			amountTable.AddCell(pdfGenerate.CreateCell2(LocalizedStrings.StringLookup.l29Qe7kagr(10486)));
			// The trailing 2 here, with the four single cells before it, completes the six-column
			// second header row.
			pdfGenerate.AddToCell2(amountTable, 1, 2);
			return result;
		}

		/// <summary>
		/// Writes the grouped layout. A group element yields a header row and then one row per
		/// child; a plain child yields one row. Every row emits exactly six cells so the columns
		/// stay aligned with the header.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			// The same looked-up title serves as the section name and as the heading paragraph
			// below it.
			Section section = pdfGenerate.CreateSection(LocalizedStrings.StringLookup.l29Qe7kagr(5520), 1, globalCache.chap);
			pdfGenerate.SetFont(LocalizedStrings.StringLookup.l29Qe7kagr(910), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, LocalizedStrings.StringLookup.l29Qe7kagr(5520)), section);
			pdfGenerate.SetFont(LocalizedStrings.StringLookup.l29Qe7kagr(910), 9f);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, LocalizedStrings.StringLookup.l29Qe7kagr(962)), section);
			// CreateHeaderTable sets its own font, so the 9f body font is set again on the next
			// line before any body cell is written.
			PdfPTable table = CreateHeaderTable(pdfGenerate, globalCache);
			pdfGenerate.SetFont(LocalizedStrings.StringLookup.l29Qe7kagr(910), 9f);
			// When nothing matches, SelectSingleNode returns null. The loop is then skipped, and
			// only the totals row is written, with a total of 0.
			XmlNode rootNode = globalCache.doc_temp.SelectSingleNode(LocalizedStrings.StringLookup.l29Qe7kagr(12600));
			// Sums only the amounts of priced rows, meaning rows outside the two special attribute
			// values, whose first-column attribute lacks the excluded substring.
			decimal total = default(decimal);
			if (rootNode != null)
			{
				foreach (XmlNode groupNode in rootNode.ChildNodes)
				{
					// The cast runs before the LocalName test, so every child must be an element.
					// A comment or text child would throw InvalidCastException.
					XmlElement groupElement = (XmlElement)groupNode;
					// Only one level of nesting is read. Children of a group's items are never
					// visited.
					if (groupNode.LocalName == LocalizedStrings.StringLookup.l29Qe7kagr(12712))
					{
						// Group header row: two attributes of the group, a blank cell, a fixed
						// looked-up label in the quantity column and two blank right-aligned
						// cells. The group itself adds nothing to the total.
						pdfGenerate.AddToCell2(groupElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(918)));
						pdfGenerate.AddToCell2_Left(groupElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1724)), 1, 1);
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Right(LocalizedStrings.StringLookup.l29Qe7kagr(1324), 1, 1);
						pdfGenerate.AddToCell2_Right("", 1, 1);
						pdfGenerate.AddToCell2_Right("", 1, 1);
						foreach (XmlNode itemNode in groupNode.ChildNodes)
						{
							XmlElement itemElement = (XmlElement)itemNode;
							// Items whose attribute matches either of two looked-up values show
							// their quantity but leave the ratio and amount columns blank, and
							// they never reach the total. Both branches still emit six cells.
							if (itemElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(17962)) == LocalizedStrings.StringLookup.l29Qe7kagr(13362) || itemElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(17962)) == LocalizedStrings.StringLookup.l29Qe7kagr(17974))
							{
								pdfGenerate.AddToCell2(itemElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(918)));
								pdfGenerate.AddToCell2_Left(itemElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1724)), 1, 1);
								pdfGenerate.AddToCell2(itemElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1732)));
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1740))), 1, 1);
								pdfGenerate.AddToCell2_Right("", 1, 1);
								pdfGenerate.AddToCell2_Right("", 1, 1);
							}
							else
							{
								pdfGenerate.AddToCell2(itemElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(918)));
								pdfGenerate.AddToCell2_Left(itemElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1724)), 1, 1);
								pdfGenerate.AddToCell2(itemElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1732)));
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1740))), 1, 1);
								// GetAttribute returns "" for a missing attribute, and that empty
								// value is swapped for a fixed looked-up string before conversion.
								// Any other non-numeric text makes Convert.ToDecimal throw
								// FormatException, and parsing follows the current culture. The
								// quantity cell above shows the raw attribute, so for empty values
								// the display and the arithmetic can differ.
								decimal quantity = Convert.ToDecimal(itemElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1740)) == "" ? LocalizedStrings.StringLookup.l29Qe7kagr(1654) : itemElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1740)));
								decimal amount = Convert.ToDecimal(itemElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(15364)) == "" ? LocalizedStrings.StringLookup.l29Qe7kagr(1654) : itemElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(15364)));
								// A zero quantity gives a ratio of 0 instead of a
								// DivideByZeroException. For example, amount 100 and quantity 3
								// give 33.333..., which rounds to 33.33. AwayFromZero turns 2.005
								// into 2.01 rather than the banker's 2.00.
								decimal ratio = quantity == decimal.Zero ? decimal.Zero : amount / quantity;
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ratio, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(15364))), 1, 1);
								// The amount is still shown, but it is left out of the total when
								// the first-column attribute contains the looked-up substring. For
								// example, rows of 50 and 30 where only the second contains it
								// give a total of 50. IndexOf(string) compares using the current
								// culture.
								if (itemElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(918)).IndexOf(LocalizedStrings.StringLookup.l29Qe7kagr(1428)) < 0)
								{
									total += amount;
								}
							}
						}
					}
					else
					{
						// A top-level non-group child gets the same two-way split as a group item,
						// with identical cells and the same total rule.
						if (groupElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(17962)) == LocalizedStrings.StringLookup.l29Qe7kagr(13362) || groupElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(17962)) == LocalizedStrings.StringLookup.l29Qe7kagr(17974))
						{
							pdfGenerate.AddToCell2(groupElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(918)));
							pdfGenerate.AddToCell2_Left(groupElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1724)), 1, 1);
							pdfGenerate.AddToCell2(groupElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1732)));
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(groupElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1740))), 1, 1);
							pdfGenerate.AddToCell2_Right("", 1, 1);
							pdfGenerate.AddToCell2_Right("", 1, 1);
						}
						else
						{
							pdfGenerate.AddToCell2(groupElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(918)));
							pdfGenerate.AddToCell2_Left(groupElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1724)), 1, 1);
							pdfGenerate.AddToCell2(groupElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1732)));
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(groupElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1740))), 1, 1);
							// Same empty-value substitution and parsing as for group items, with
							// the same FormatException on non-numeric text.
							decimal quantity = Convert.ToDecimal(groupElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1740)) == "" ? LocalizedStrings.StringLookup.l29Qe7kagr(1654) : groupElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1740)));
							decimal amount = Convert.ToDecimal(groupElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(15364)) == "" ? LocalizedStrings.StringLookup.l29Qe7kagr(1654) : groupElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(15364)));
							decimal ratio = quantity == decimal.Zero ? decimal.Zero : amount / quantity;
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ratio, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(groupElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(15364))), 1, 1);
							// Same substring exclusion as for group items.
							if (groupElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(918)).IndexOf(LocalizedStrings.StringLookup.l29Qe7kagr(1428)) < 0)
							{
								total += amount;
							}
						}
					}
				}
			}
			// Totals row: five cells including a looked-up label, then the rounded total in the
			// sixth column.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2(LocalizedStrings.StringLookup.l29Qe7kagr(12698));
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// Math.Round lowers the scale to at most two decimals but never pads it. So 12.5 stays
			// 12.5 and an empty report prints 0, and ToString follows the current culture.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			// The table is placed in the section only after its last row, and the page break comes
			// after that.
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}

		/// <summary>
		/// Writes the flat layout. One node list is scanned in two passes, each opened by a label
		/// row and each keeping only elements whose split attribute equals that pass's looked-up
		/// value. One running total covers both passes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCsxm1_2(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			XmlNodeList xmlNodeList;
			Section section = pdfGenerate.CreateSection(LocalizedStrings.StringLookup.l29Qe7kagr(5520), 1, globalCache.chap);
			pdfGenerate.SetFont(LocalizedStrings.StringLookup.l29Qe7kagr(910), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, LocalizedStrings.StringLookup.l29Qe7kagr(5520)), section);
			pdfGenerate.SetFont(LocalizedStrings.StringLookup.l29Qe7kagr(910), 9f);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, LocalizedStrings.StringLookup.l29Qe7kagr(962)), section);
			PdfPTable table = CreateHeaderTable(pdfGenerate, globalCache);
			pdfGenerate.SetFont(LocalizedStrings.StringLookup.l29Qe7kagr(910), 9f);
			// The list is queried once and scanned twice. An element appears in the first pass,
			// the second pass or neither, depending on its split attribute.
			xmlNodeList = globalCache.doc_temp.SelectNodes(LocalizedStrings.StringLookup.l29Qe7kagr(12356));
			// These are declared outside the loops but overwritten by every row that uses them, so
			// no value carries from one row to the next. Only total accumulates.
			decimal ratio = default(decimal);
			decimal quantity = default(decimal);
			decimal amount = default(decimal);
			decimal total = default(decimal);
			// Label row opening the first pass, six cells wide like every body row.
			pdfGenerate.AddToCell2(LocalizedStrings.StringLookup.l29Qe7kagr(12408));
			pdfGenerate.AddToCell2_Left(LocalizedStrings.StringLookup.l29Qe7kagr(12414), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlElement xmlElement = (XmlElement)xmlNodeList[i];
				if (xmlElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(12430)) == LocalizedStrings.StringLookup.l29Qe7kagr(4066))
				{
					// In the first pass, rows with either special value show their quantity with
					// two plain blank cells and skip the total. Because of the else-if, the
					// substring test only applies to the other rows.
					if (xmlElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(17962)) == LocalizedStrings.StringLookup.l29Qe7kagr(13362) || xmlElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(17962)) == LocalizedStrings.StringLookup.l29Qe7kagr(17974))
					{
						pdfGenerate.AddToCell2(xmlElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(918)));
						pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1724)), 1, 1);
						pdfGenerate.AddToCell2(xmlElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1732)));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1740))), 1, 1);
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
					}
					else if (xmlElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(918)).IndexOf(LocalizedStrings.StringLookup.l29Qe7kagr(1428)) < 0)
					{
						// A priced row that counts toward the total.
						pdfGenerate.AddToCell2(xmlElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(918)));
						pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1724)), 1, 1);
						pdfGenerate.AddToCell2(xmlElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1732)));
						quantity = Convert.ToDecimal(xmlElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1740)) == "" ? LocalizedStrings.StringLookup.l29Qe7kagr(1654) : xmlElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1740)));
						amount = Convert.ToDecimal(xmlElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(15364)) == "" ? LocalizedStrings.StringLookup.l29Qe7kagr(1654) : xmlElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(15364)));
						ratio = quantity == decimal.Zero ? decimal.Zero : amount / quantity;
						// Adding to the total before writing the cells has no effect on the
						// output, because the cells below reformat the attribute strings or the
						// ratio, not total.
						total += amount;
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1740))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ratio, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(15364))), 1, 1);
					}
					else
					{
						// A row caught by the substring test: the same six cells are written, but
						// the amount is not added to the total.
						pdfGenerate.AddToCell2(xmlElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(918)));
						pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1724)), 1, 1);
						pdfGenerate.AddToCell2(xmlElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1732)));
						quantity = Convert.ToDecimal(xmlElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1740)) == "" ? LocalizedStrings.StringLookup.l29Qe7kagr(1654) : xmlElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1740)));
						amount = Convert.ToDecimal(xmlElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(15364)) == "" ? LocalizedStrings.StringLookup.l29Qe7kagr(1654) : xmlElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(15364)));
						ratio = quantity == decimal.Zero ? decimal.Zero : amount / quantity;
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1740))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ratio, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(15364))), 1, 1);
					}
				}
			}
			// Label row opening the second pass.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Left(LocalizedStrings.StringLookup.l29Qe7kagr(12442), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlElement xmlElement2 = (XmlElement)xmlNodeList[i];
				// The second pass does not test the two special values. Every selected row gets a
				// computed ratio and amount, and only the substring test decides whether it is
				// totalled.
				if (xmlElement2.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(12430)) == LocalizedStrings.StringLookup.l29Qe7kagr(4044))
				{
					if (xmlElement2.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(918)).IndexOf(LocalizedStrings.StringLookup.l29Qe7kagr(1428)) < 0)
					{
						pdfGenerate.AddToCell2(xmlElement2.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(918)));
						pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1724)), 1, 1);
						pdfGenerate.AddToCell2(xmlElement2.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1732)));
						quantity = Convert.ToDecimal(xmlElement2.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1740)) == "" ? LocalizedStrings.StringLookup.l29Qe7kagr(1654) : xmlElement2.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1740)));
						amount = Convert.ToDecimal(xmlElement2.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(15364)) == "" ? LocalizedStrings.StringLookup.l29Qe7kagr(1654) : xmlElement2.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(15364)));
						ratio = quantity == decimal.Zero ? decimal.Zero : amount / quantity;
						// The total carries over from the first pass, so the totals row sums both
						// passes.
						total += amount;
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1740))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ratio, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(15364))), 1, 1);
					}
					else
					{
						pdfGenerate.AddToCell2(xmlElement2.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(918)));
						pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1724)), 1, 1);
						pdfGenerate.AddToCell2(xmlElement2.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1732)));
						quantity = Convert.ToDecimal(xmlElement2.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1740)) == "" ? LocalizedStrings.StringLookup.l29Qe7kagr(1654) : xmlElement2.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1740)));
						amount = Convert.ToDecimal(xmlElement2.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(15364)) == "" ? LocalizedStrings.StringLookup.l29Qe7kagr(1654) : xmlElement2.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(15364)));
						ratio = quantity == decimal.Zero ? decimal.Zero : amount / quantity;
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(1740))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ratio, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(15364))), 1, 1);
					}
				}
			}
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2(LocalizedStrings.StringLookup.l29Qe7kagr(12698));
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// Same rounding and formatting as the grouped layout's totals row.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			// The table joins the section only after both passes and the totals row, and then
			// NewSectionPage is called.
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
