/*
 * Renders one PDF section holding a 13-column table built from an XML list in the shared
 * GlobalCache. BuildTableHeader sets up the table, its page event and a nested multi-row header.
 * WriteJscs1 then walks the list's children and writes cells through the PDFGenerate instance
 * without passing the table. There are two kinds of children. A node of one name becomes a label
 * row followed by a row for each of its children, and any other node becomes an item row. Every
 * item row may be followed by sub-rows, and a running total of one attribute of the item rows ends
 * the table.
 */
using System;
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

namespace PdfReports
{
	public class BDJSCS1_New
	{
		/// <summary>
		/// With NoInlining the JIT keeps this method as a separate call, so it appears as its own
		/// frame in stack traces.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static PdfPTable BuildTableHeader(Alvorio.ZTB.Core.PDFGenerate pdf, ElvaLio.GlobalCache cache)
		{
			// SetFont changes state held by pdf, and the cells created afterwards pick it up, so
			// each SetFont call must come before the cells it is meant to style.
			pdf.SetFont(ReportStrings.StringLookup.Get(0), 10f, 1);
			// There are 13 relative widths, one per column. The count must match the 13 passed to
			// CreatePDFTable and every row span used later, such as 6 + 7 in the second title row
			// and 12 + 1 in the total row.
			float[] widths = new float[]
			{
				1f,
				4f,
				5f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				3f,
				3f
			};
			PdfPTable table = pdf.CreatePDFTable(13, widths);
			// The event is attached to the table below, so iTextSharp calls it when the table is
			// laid out. The page-info text and its fixed coordinates go through it rather than
			// through a cell.
			Alvorio.ZTB.Core.TableEvent1 tableEvent = new Alvorio.ZTB.Core.TableEvent1(table, pdf);
			tableEvent.ShowPageInfoFormat(480, 763, ReportStrings.StringLookup.Get(306), 10f);
			tableEvent.SetAfterXJRows(0, true);
			table.TableEvent = tableEvent;
			// iTextSharp repeats the table's first row on every page. The first row written
			// through pdf here is the single 13-column cell holding the nested header, so the
			// whole header repeats.
			table.HeaderRows = 1;
			table.FooterRows = 0;
			table.SkipLastFooter = true;
			pdf.SetFont(ReportStrings.StringLookup.Get(96), 16f, 1);
			// A separate nested table holds the title and column headings. It is added to the main
			// table as one borderless cell at the end, which makes it a single header row.
			PdfPTable header = pdf.CreatePDFTable(widths);
			// The title spans all 13 columns. The same lookup index is used for the section title
			// in WriteJscs1.
			header.AddCell(pdf.CreateCell2_NoBorder(ReportStrings.StringLookup.Get(5682), 1, 13));
			pdf.SetFont(ReportStrings.StringLookup.Get(96), 12f, 1);
			// The project-name line is built by concatenating lookup strings with two cache
			// fields. It spans 6 columns, and the next cell spans the other 7.
			header.AddCell(pdf.CreateCell2_NoBorder_Left(ReportStrings.StringLookup.Get(2532) + cache.strDXGCMC + ReportStrings.StringLookup.Get(2558) + cache.strDwgcMC, 1, 6));
			header.AddCell(pdf.CreateCell2_NoBorder(ReportStrings.StringLookup.Get(4900), 1, 7));
			pdf.SetFont(ReportStrings.StringLookup.Get(0), 10f, 1);
			// These five headings each span two rows (row span 2, column span 1). This leaves the
			// second heading row free for the seven sub-headings under the grouped cell added
			// next.
			header.AddCell(pdf.CreateCell2(ReportStrings.StringLookup.Get(8), 2, 1));
			header.AddCell(pdf.CreateCell2(ReportStrings.StringLookup.Get(5384), 2, 1));
			header.AddCell(pdf.CreateCell2(ReportStrings.StringLookup.Get(5392), 2, 1));
			header.AddCell(pdf.CreateCell2(ReportStrings.StringLookup.Get(2600), 2, 1));
			header.AddCell(pdf.CreateCell2(ReportStrings.StringLookup.Get(36), 2, 1));
			// This heading spans 7 columns on the first heading row. The seven single cells added
			// after the next heading fill those 7 columns on the second heading row, in order.
			header.AddCell(pdf.CreateCell2(ReportStrings.StringLookup.Get(5400), 1, 7));
			// This is the 13th column's heading, and it also spans two rows: 5 + 7 + 1 = 13
			// columns on the first heading row.
			header.AddCell(pdf.CreateCell2(ReportStrings.StringLookup.Get(5432), 2, 1));
			// These seven cells have default spans. They fill the second heading row beneath the
			// 7-column grouped heading.
			header.AddCell(pdf.CreateCell2(ReportStrings.StringLookup.Get(2672)));
			header.AddCell(pdf.CreateCell2(ReportStrings.StringLookup.Get(5446)));
			header.AddCell(pdf.CreateCell2(ReportStrings.StringLookup.Get(2682)));
			header.AddCell(pdf.CreateCell2(ReportStrings.StringLookup.Get(5124)));
			header.AddCell(pdf.CreateCell2(ReportStrings.StringLookup.Get(5144)));
			header.AddCell(pdf.CreateCell2(ReportStrings.StringLookup.Get(5456)));
			header.AddCell(pdf.CreateCell2(ReportStrings.StringLookup.Get(5470)));
			// Adding the nested header with a 1×13 span makes it exactly one full row of the main
			// table, which is the row HeaderRows = 1 repeats.
			pdf.AddToCell2_NoBorder(header, 1, 13);
			return table;
		}

		/// <summary>
		/// Like BuildTableHeader, this method is marked NoInlining so it stays a separate frame.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteJscs1(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			// The section is created first. The table is only placed into it at the end, after
			// every row has been written.
			Section section = pdfGenerate.CreateSection(ReportStrings.StringLookup.Get(5682), 1, globalCache.chap);
			// The header must be built before any data cells are added, because data cells are
			// appended after the header row in the order they are written.
			PdfPTable table = BDJSCS1_New.BuildTableHeader(pdfGenerate, globalCache);
			// This resets the font for body cells. It is called without the style argument the
			// header calls pass, so data rows do not inherit the header's larger title fonts.
			pdfGenerate.SetFont(ReportStrings.StringLookup.Get(0), 10f);
			// SelectSingleNode returns null when the path matches nothing. The foreach below would
			// then throw NullReferenceException on listNode.ChildNodes.
			System.Xml.XmlNode listNode = globalCache.doc_temp.SelectSingleNode(ReportStrings.StringLookup.Get(2692));
			// The running total covers only item rows: top-level non-label nodes and the children
			// of label nodes. Sub-rows are never added to it.
			decimal grandTotal = new decimal(0);
			decimal value1 = new decimal(0);
			decimal baseValue = new decimal(0);
			foreach (System.Xml.XmlNode node in listNode.ChildNodes)
			{
				// The cast throws InvalidCastException if the list contains a non-element child
				// such as a text or comment node.
				System.Xml.XmlElement element = (System.Xml.XmlElement)node;
				// The LocalName picks the branch. A matching node is a label with item children,
				// and any other node is itself an item.
				if (node.LocalName == ReportStrings.StringLookup.Get(2730))
				{
					// A label row holds 13 cells: two blanks, the label text left-aligned in the
					// third column, then ten blanks. A different count would shift every later row
					// across the columns.
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left(element.GetAttribute(ReportStrings.StringLookup.Get(184)), 1, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					// The typed foreach casts each child to XmlElement, so a non-element child of
					// a label node throws here.
					foreach (System.Xml.XmlElement child in node.ChildNodes)
					{
						// Each item row writes 13 cells in this order: four text cells, a
						// quantity, then eight amounts. The order must match the header columns.
						pdfGenerate.AddToCell2(child.GetAttribute(ReportStrings.StringLookup.Get(176)));
						pdfGenerate.AddToCell2(child.GetAttribute(ReportStrings.StringLookup.Get(2748)));
						pdfGenerate.AddToCell2_Left(child.GetAttribute(ReportStrings.StringLookup.Get(184)), 1, 1);
						pdfGenerate.AddToCell2(child.GetAttribute(ReportStrings.StringLookup.Get(192)));
						// An empty attribute falls back to a lookup string instead of being
						// parsed. Convert.ToDecimal would throw FormatException on empty text, and
						// it still throws on any non-numeric value, parsed with the current
						// culture.
						decimal quantity = System.Convert.ToDecimal((!(child.GetAttribute(ReportStrings.StringLookup.Get(282)) == "")) ? child.GetAttribute(ReportStrings.StringLookup.Get(282)) : ReportStrings.StringLookup.Get(2978));
						// The quantity keeps 3 decimals and uses Math.Round's default to-even
						// rounding. For example, 1.2345 becomes 1.234, not 1.235. The result is
						// then formatted by ConvertJE.
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(quantity, 3).ToString()), 1, 1);
						// baseValue is read for every row but is not written to any cell.
						baseValue = System.Convert.ToDecimal((!(child.GetAttribute(ReportStrings.StringLookup.Get(4958)) == "")) ? child.GetAttribute(ReportStrings.StringLookup.Get(4958)) : ReportStrings.StringLookup.Get(2978));
						value1 = System.Convert.ToDecimal((!(child.GetAttribute(ReportStrings.StringLookup.Get(5478)) == "")) ? child.GetAttribute(ReportStrings.StringLookup.Get(5478)) : ReportStrings.StringLookup.Get(2978));
						decimal value2 = System.Convert.ToDecimal((!(child.GetAttribute(ReportStrings.StringLookup.Get(4990)) == "")) ? child.GetAttribute(ReportStrings.StringLookup.Get(4990)) : ReportStrings.StringLookup.Get(2978));
						decimal value3 = System.Convert.ToDecimal((!(child.GetAttribute(ReportStrings.StringLookup.Get(5022)) == "")) ? child.GetAttribute(ReportStrings.StringLookup.Get(5022)) : ReportStrings.StringLookup.Get(2978));
						decimal value4 = System.Convert.ToDecimal((!(child.GetAttribute(ReportStrings.StringLookup.Get(5134)) == "")) ? child.GetAttribute(ReportStrings.StringLookup.Get(5134)) : ReportStrings.StringLookup.Get(2978));
						decimal value5 = System.Convert.ToDecimal((!(child.GetAttribute(ReportStrings.StringLookup.Get(5152)) == "")) ? child.GetAttribute(ReportStrings.StringLookup.Get(5152)) : ReportStrings.StringLookup.Get(2978));
						decimal value6 = System.Convert.ToDecimal((!(child.GetAttribute(ReportStrings.StringLookup.Get(5172)) == "")) ? child.GetAttribute(ReportStrings.StringLookup.Get(5172)) : ReportStrings.StringLookup.Get(2978));
						// Item rows take the last two amounts from these two keys. Sub-rows read
						// the same two columns from different keys.
						decimal value7 = System.Convert.ToDecimal((!(child.GetAttribute(ReportStrings.StringLookup.Get(2772)) == "")) ? child.GetAttribute(ReportStrings.StringLookup.Get(2772)) : ReportStrings.StringLookup.Get(2978));
						decimal value8 = System.Convert.ToDecimal((!(child.GetAttribute(ReportStrings.StringLookup.Get(2784)) == "")) ? child.GetAttribute(ReportStrings.StringLookup.Get(2784)) : ReportStrings.StringLookup.Get(2978));
						// Amounts use two decimals with AwayFromZero, so 1.005 shows as 1.01. The
						// eight cells follow the header's column order.
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value1, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value2, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value3, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value4, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value5, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value6, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value7, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value8, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
						// The same key as value8 is parsed again. The unrounded value is added to
						// the total, so the total can differ from the sum of the rounded cells
						// shown.
						grandTotal += System.Convert.ToDecimal((!(child.GetAttribute(ReportStrings.StringLookup.Get(2784)) == "")) ? child.GetAttribute(ReportStrings.StringLookup.Get(2784)) : ReportStrings.StringLookup.Get(2978));
						// The XPath is evaluated relative to this child, so only its own sub-nodes
						// are written, directly after its row.
						foreach (object subItem in child.SelectNodes(ReportStrings.StringLookup.Get(5730)))
						{
							System.Xml.XmlNode subNode = (System.Xml.XmlNode)subItem;
							System.Xml.XmlElement subElement = (System.Xml.XmlElement)subNode;
							// The first cell of a sub-row reads the attribute named by an empty
							// string.
							pdfGenerate.AddToCell2(subElement.GetAttribute(""));
							pdfGenerate.AddToCell2(subElement.GetAttribute(ReportStrings.StringLookup.Get(5528)));
							pdfGenerate.AddToCell2_Left(subElement.GetAttribute(ReportStrings.StringLookup.Get(184)), 1, 1);
							pdfGenerate.AddToCell2(subElement.GetAttribute(ReportStrings.StringLookup.Get(192)));
							// Sub-rows reuse the outer quantity and value variables. They follow
							// the same 13-cell layout and the same empty-attribute fallback as
							// item rows.
							quantity = System.Convert.ToDecimal((!(subElement.GetAttribute(ReportStrings.StringLookup.Get(282)) == "")) ? subElement.GetAttribute(ReportStrings.StringLookup.Get(282)) : ReportStrings.StringLookup.Get(2978));
							pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(quantity, 3).ToString()), 1, 1);
							baseValue = System.Convert.ToDecimal((!(subElement.GetAttribute(ReportStrings.StringLookup.Get(4958)) == "")) ? subElement.GetAttribute(ReportStrings.StringLookup.Get(4958)) : ReportStrings.StringLookup.Get(2978));
							value1 = System.Convert.ToDecimal((!(subElement.GetAttribute(ReportStrings.StringLookup.Get(5478)) == "")) ? subElement.GetAttribute(ReportStrings.StringLookup.Get(5478)) : ReportStrings.StringLookup.Get(2978));
							value2 = System.Convert.ToDecimal((!(subElement.GetAttribute(ReportStrings.StringLookup.Get(4990)) == "")) ? subElement.GetAttribute(ReportStrings.StringLookup.Get(4990)) : ReportStrings.StringLookup.Get(2978));
							value3 = System.Convert.ToDecimal((!(subElement.GetAttribute(ReportStrings.StringLookup.Get(5022)) == "")) ? subElement.GetAttribute(ReportStrings.StringLookup.Get(5022)) : ReportStrings.StringLookup.Get(2978));
							value4 = System.Convert.ToDecimal((!(subElement.GetAttribute(ReportStrings.StringLookup.Get(5134)) == "")) ? subElement.GetAttribute(ReportStrings.StringLookup.Get(5134)) : ReportStrings.StringLookup.Get(2978));
							value5 = System.Convert.ToDecimal((!(subElement.GetAttribute(ReportStrings.StringLookup.Get(5152)) == "")) ? subElement.GetAttribute(ReportStrings.StringLookup.Get(5152)) : ReportStrings.StringLookup.Get(2978));
							value6 = System.Convert.ToDecimal((!(subElement.GetAttribute(ReportStrings.StringLookup.Get(5172)) == "")) ? subElement.GetAttribute(ReportStrings.StringLookup.Get(5172)) : ReportStrings.StringLookup.Get(2978));
							// A sub-row's last two amounts come from these keys rather than the
							// item-row keys, and none of its values feed grandTotal.
							value7 = System.Convert.ToDecimal((!(subElement.GetAttribute(ReportStrings.StringLookup.Get(290)) == "")) ? subElement.GetAttribute(ReportStrings.StringLookup.Get(290)) : ReportStrings.StringLookup.Get(2978));
							value8 = System.Convert.ToDecimal((!(subElement.GetAttribute(ReportStrings.StringLookup.Get(298)) == "")) ? subElement.GetAttribute(ReportStrings.StringLookup.Get(298)) : ReportStrings.StringLookup.Get(2978));
							pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value1, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value2, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value3, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value4, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value5, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value6, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value7, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value8, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
						}
					}
				}
				else
				{
					// A non-label node is written as one item row, in the same 13-cell layout as a
					// label node's children.
					pdfGenerate.AddToCell2(element.GetAttribute(ReportStrings.StringLookup.Get(176)));
					pdfGenerate.AddToCell2(element.GetAttribute(ReportStrings.StringLookup.Get(2748)));
					pdfGenerate.AddToCell2_Left(element.GetAttribute(ReportStrings.StringLookup.Get(184)), 1, 1);
					pdfGenerate.AddToCell2(element.GetAttribute(ReportStrings.StringLookup.Get(192)));
					decimal quantity = System.Convert.ToDecimal((!(element.GetAttribute(ReportStrings.StringLookup.Get(282)) == "")) ? element.GetAttribute(ReportStrings.StringLookup.Get(282)) : ReportStrings.StringLookup.Get(2978));
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(quantity, 3).ToString()), 1, 1);
					baseValue = System.Convert.ToDecimal((!(element.GetAttribute(ReportStrings.StringLookup.Get(4958)) == "")) ? element.GetAttribute(ReportStrings.StringLookup.Get(4958)) : ReportStrings.StringLookup.Get(2978));
					value1 = System.Convert.ToDecimal((!(element.GetAttribute(ReportStrings.StringLookup.Get(5478)) == "")) ? element.GetAttribute(ReportStrings.StringLookup.Get(5478)) : ReportStrings.StringLookup.Get(2978));
					decimal value2 = System.Convert.ToDecimal((!(element.GetAttribute(ReportStrings.StringLookup.Get(4990)) == "")) ? element.GetAttribute(ReportStrings.StringLookup.Get(4990)) : ReportStrings.StringLookup.Get(2978));
					decimal value3 = System.Convert.ToDecimal((!(element.GetAttribute(ReportStrings.StringLookup.Get(5022)) == "")) ? element.GetAttribute(ReportStrings.StringLookup.Get(5022)) : ReportStrings.StringLookup.Get(2978));
					decimal value4 = System.Convert.ToDecimal((!(element.GetAttribute(ReportStrings.StringLookup.Get(5134)) == "")) ? element.GetAttribute(ReportStrings.StringLookup.Get(5134)) : ReportStrings.StringLookup.Get(2978));
					decimal value5 = System.Convert.ToDecimal((!(element.GetAttribute(ReportStrings.StringLookup.Get(5152)) == "")) ? element.GetAttribute(ReportStrings.StringLookup.Get(5152)) : ReportStrings.StringLookup.Get(2978));
					decimal value6 = System.Convert.ToDecimal((!(element.GetAttribute(ReportStrings.StringLookup.Get(5172)) == "")) ? element.GetAttribute(ReportStrings.StringLookup.Get(5172)) : ReportStrings.StringLookup.Get(2978));
					decimal value7 = System.Convert.ToDecimal((!(element.GetAttribute(ReportStrings.StringLookup.Get(2772)) == "")) ? element.GetAttribute(ReportStrings.StringLookup.Get(2772)) : ReportStrings.StringLookup.Get(2978));
					decimal value8 = System.Convert.ToDecimal((!(element.GetAttribute(ReportStrings.StringLookup.Get(2784)) == "")) ? element.GetAttribute(ReportStrings.StringLookup.Get(2784)) : ReportStrings.StringLookup.Get(2978));
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value1, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value2, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value3, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value4, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value5, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value6, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value7, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value8, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
					// Top-level items add their unrounded value8 attribute to the total, the same
					// way as children of label nodes.
					grandTotal += System.Convert.ToDecimal((!(element.GetAttribute(ReportStrings.StringLookup.Get(2784)) == "")) ? element.GetAttribute(ReportStrings.StringLookup.Get(2784)) : ReportStrings.StringLookup.Get(2978));
					// Sub-nodes of a top-level item are written straight after it, just as for
					// items under a label.
					foreach (object subItem in element.SelectNodes(ReportStrings.StringLookup.Get(5730)))
					{
						System.Xml.XmlNode subNode = (System.Xml.XmlNode)subItem;
						System.Xml.XmlElement subElement = (System.Xml.XmlElement)subNode;
						pdfGenerate.AddToCell2(subElement.GetAttribute(""));
						pdfGenerate.AddToCell2(subElement.GetAttribute(ReportStrings.StringLookup.Get(5528)));
						pdfGenerate.AddToCell2_Left(subElement.GetAttribute(ReportStrings.StringLookup.Get(184)), 1, 1);
						pdfGenerate.AddToCell2(subElement.GetAttribute(ReportStrings.StringLookup.Get(192)));
						quantity = System.Convert.ToDecimal((!(subElement.GetAttribute(ReportStrings.StringLookup.Get(282)) == "")) ? subElement.GetAttribute(ReportStrings.StringLookup.Get(282)) : ReportStrings.StringLookup.Get(2978));
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(quantity, 3).ToString()), 1, 1);
						baseValue = System.Convert.ToDecimal((!(subElement.GetAttribute(ReportStrings.StringLookup.Get(4958)) == "")) ? subElement.GetAttribute(ReportStrings.StringLookup.Get(4958)) : ReportStrings.StringLookup.Get(2978));
						value1 = System.Convert.ToDecimal((!(subElement.GetAttribute(ReportStrings.StringLookup.Get(5478)) == "")) ? subElement.GetAttribute(ReportStrings.StringLookup.Get(5478)) : ReportStrings.StringLookup.Get(2978));
						value2 = System.Convert.ToDecimal((!(subElement.GetAttribute(ReportStrings.StringLookup.Get(4990)) == "")) ? subElement.GetAttribute(ReportStrings.StringLookup.Get(4990)) : ReportStrings.StringLookup.Get(2978));
						value3 = System.Convert.ToDecimal((!(subElement.GetAttribute(ReportStrings.StringLookup.Get(5022)) == "")) ? subElement.GetAttribute(ReportStrings.StringLookup.Get(5022)) : ReportStrings.StringLookup.Get(2978));
						value4 = System.Convert.ToDecimal((!(subElement.GetAttribute(ReportStrings.StringLookup.Get(5134)) == "")) ? subElement.GetAttribute(ReportStrings.StringLookup.Get(5134)) : ReportStrings.StringLookup.Get(2978));
						value5 = System.Convert.ToDecimal((!(subElement.GetAttribute(ReportStrings.StringLookup.Get(5152)) == "")) ? subElement.GetAttribute(ReportStrings.StringLookup.Get(5152)) : ReportStrings.StringLookup.Get(2978));
						value6 = System.Convert.ToDecimal((!(subElement.GetAttribute(ReportStrings.StringLookup.Get(5172)) == "")) ? subElement.GetAttribute(ReportStrings.StringLookup.Get(5172)) : ReportStrings.StringLookup.Get(2978));
						value7 = System.Convert.ToDecimal((!(subElement.GetAttribute(ReportStrings.StringLookup.Get(290)) == "")) ? subElement.GetAttribute(ReportStrings.StringLookup.Get(290)) : ReportStrings.StringLookup.Get(2978));
						value8 = System.Convert.ToDecimal((!(subElement.GetAttribute(ReportStrings.StringLookup.Get(298)) == "")) ? subElement.GetAttribute(ReportStrings.StringLookup.Get(298)) : ReportStrings.StringLookup.Get(2978));
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value1, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value2, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value3, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value4, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value5, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value6, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value7, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(value8, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
					}
				}
			}
			// The total row's caption spans 12 columns, and the amount fills the 13th, which keeps
			// the row aligned to the 13-column grid.
			pdfGenerate.AddToCell2(ReportStrings.StringLookup.Get(2824), 1, 12);
			// The total uses default to-even rounding and no ConvertJE formatting. For example,
			// items of 10.005 and 2.5 show as 10.01 and 2.5, but their total 12.505 is written as
			// 12.50.
			pdfGenerate.AddToCell2_Right(System.Math.Round(grandTotal, 2).ToString(), 1, 1);
			// This fill call comes after the last data row and before the table is placed into the
			// section.
			pdfGenerate.AddEmptyRowToFill(1);
			// Only now is the finished table, header included, placed into the section. Rows added
			// after this call would not be part of what is placed here.
			pdfGenerate.AddInSection(table, section);
			// The section is handed off last, after the table has been added to it.
			pdfGenerate.NewSectionPage(section);
		}
	}
}
