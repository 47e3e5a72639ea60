/*
 * Builds one PDF report section from XML data held in a GlobalCache, and only if a flag attribute
 * in the cache holds the expected table string. WriteReportSection creates the section, turns a
 * second cache node into a DataView used as a lookup table, and hands a root node to
 * WriteItemSections. WriteItemSections walks that node tree depth first. For each qualifying item
 * it sums priced child entries into four category subtotals, combines them with amounts read from
 * the item's attributes, and writes a seven-column cost table into the section. CreateItemTable
 * supplies the empty table and its heading rows.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Xml;

namespace Reports.Pdf
{
	public partial class ReportSectionWriter
	{
		/// <summary>
		/// Returns an empty seven-column table whose first row repeats as a header, after building
		/// a separate heading table (title row plus seven column captions) and passing it to pdf.
		/// The cache parameter is not read here.
		/// </summary>
		private static PdfPTable CreateItemTable(PDFGenerate pdf, GlobalCache cache, string title)
		{
			// The font set here applies to the heading cells created below; WriteItemSections sets
			// the body font again after this call returns.
			pdf.SetFont(global::StringTable.StringTable.GetString(320), 10f, 1);
			// Relative column widths: the second column, which holds the left-aligned row labels,
			// gets twice the width of each of the other six (4 of a total 16 parts, or 25%).
			float[] array = new float[]
			{
				2f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			// The 7 passed here must match the number of cells each body row adds later, or rows
			// would wrap into the next line.
			PdfPTable pdfPTable = pdf.CreatePDFTable(7, array);
			// In iTextSharp, HeaderRows = 1 repeats the table's first row at the top of every page
			// the table spans.
			pdfPTable.HeaderRows = 1;
			array = new float[]
			{
				2f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			// A second table with the same widths holds the title and column captions; it is built
			// here and handed to pdf below, never returned.
			PdfPTable pdfPTable2 = pdf.CreatePDFTable(array);
			// The title cell gets 1 and 7, the column count, so the title fills a row of its own
			// and the seven captions after it form the next row.
			pdfPTable2.AddCell(pdf.CreateCell2(title, 1, 7));
			pdfPTable2.AddCell(pdf.CreateCell2(global::StringTable.StringTable.GetString(328)));
			pdfPTable2.AddCell(pdf.CreateCell2(global::StringTable.StringTable.GetString(1762)));
			pdfPTable2.AddCell(pdf.CreateCell2(global::StringTable.StringTable.GetString(16012)));
			pdfPTable2.AddCell(pdf.CreateCell2(global::StringTable.StringTable.GetString(360)));
			pdfPTable2.AddCell(pdf.CreateCell2(global::StringTable.StringTable.GetString(1508)));
			pdfPTable2.AddCell(pdf.CreateCell2(global::StringTable.StringTable.GetString(13414)));
			pdfPTable2.AddCell(pdf.CreateCell2(global::StringTable.StringTable.GetString(10764)));
			// The heading table is passed with the same 1 and 7 arguments used for the title cell.
			pdf.AddToCell2(pdfPTable2, 1, 7);
			return pdfPTable;
		}

		/// <summary>
		/// Entry point: writes nothing unless the flag check passes; otherwise adds one section to
		/// the cache's chapter, fills it with an item table per qualifying item and ends with a new
		/// page.
		/// </summary>
		public static void WriteReportSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			// Reads a configuration node and compares one attribute with a fixed table string; any
			// other value, including a missing attribute (empty string), skips the whole section.
			// The cast requires that node to be an element.
			if (((XmlElement)globalCache.ReadNode(global::StringTable.StringTable.GetString(19212))).GetAttribute(global::StringTable.StringTable.GetString(19236)) != global::StringTable.StringTable.GetString(20040))
			{
				return;
			}
			// The section is created inside globalCache.chap, so the chapter must already exist
			// before this method runs.
			Section section = pdfGenerate.CreateSection(global::StringTable.StringTable.GetString(19260), 1, globalCache.chap);
			pdfGenerate.SetFont(global::StringTable.StringTable.GetString(516), 16f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, global::StringTable.StringTable.GetString(19260)), section);
			// Converts the outer XML of another cache node into a DataSet and keeps the default
			// view of its first table. Every child entry of every item is later looked up in this
			// table by id, so the node must yield at least one table.
			DataView defaultView = PDFCommon.ConvertXMLToDataSet(globalCache.ReadNode(global::StringTable.StringTable.GetString(19292)).OuterXml).Tables[0].DefaultView;
			// Root of the node tree that WriteItemSections walks; all item tables come from this
			// subtree.
			XmlNode xmlNode = globalCache.ReadNode(global::StringTable.StringTable.GetString(15272));
			ArrayList arrayList = new ArrayList();
			// The list argument is passed down the recursion unchanged.
			WriteItemSections(pdfGenerate, globalCache, arrayList, xmlNode, defaultView, section);
			// Runs only after all item tables have been added, so the new page follows the whole
			// section.
			pdfGenerate.NewSectionPage(section);
		}

		/// <summary>
		/// Depth-first walk. Nested nodes are handled before the items at the current level, so a
		/// parent's items appear after those of its descendants in the PDF. For each qualifying
		/// item, four passes over its child entries repeat the same lookup and price choice, and
		/// each pass lists the entries that match one subtotal.
		/// </summary>
		private static void WriteItemSections(PDFGenerate pdf, GlobalCache cache, ArrayList list, XmlNode parent, DataView view, Section section)
		{
			// Recursing first means the order of tables follows the tree bottom-up. A cycle is
			// impossible in XmlNode trees, so the recursion always ends.
			foreach (XmlNode childNode in parent.SelectNodes(global::StringTable.StringTable.GetString(7372)))
			{
				WriteItemSections(pdf, cache, list, childNode, view, section);
			}
			// Every node matched here is cast to XmlElement, so the query must return elements
			// only.
			foreach (XmlNode itemNode in parent.SelectNodes(global::StringTable.StringTable.GetString(582)))
			{
				XmlElement xmlElement = (XmlElement)itemNode;
				// Substring test: the item qualifies when its attribute contains the table string
				// anywhere, not only when it equals it. An item without the attribute yields an
				// empty string and is skipped.
				if (xmlElement.GetAttribute(global::StringTable.StringTable.GetString(432)).Contains(global::StringTable.StringTable.GetString(15382)))
				{
					// Three heading paragraphs and a spacer paragraph come before the table; two
					// of them add item attributes to fixed table strings.
					pdf.SetFont(global::StringTable.StringTable.GetString(516), 12f, 1);
					pdf.AddInSection(pdf.CreateParagraph(0, global::StringTable.StringTable.GetString(1184)), section);
					pdf.AddInSection(pdf.CreateParagraph(1, xmlElement.GetAttribute(global::StringTable.StringTable.GetString(1484)) + global::StringTable.StringTable.GetString(2848)), section);
					pdf.AddInSection(pdf.CreateParagraph(0, global::StringTable.StringTable.GetString(19340) + xmlElement.GetAttribute(global::StringTable.StringTable.GetString(432))), section);
					pdf.AddInSection(pdf.CreateParagraph(0, global::StringTable.StringTable.GetString(1184)), section);
					// The item's title attribute becomes the full-width first row of the heading
					// table.
					PdfPTable value = CreateItemTable(pdf, cache, xmlElement.GetAttribute(global::StringTable.StringTable.GetString(12762)));
					// Body font for all the cells that follow; the heading font was set inside
					// CreateItemTable.
					pdf.SetFont(global::StringTable.StringTable.GetString(320), 10f);
					// Four running subtotals, each a sum of price × quantity over the child
					// entries in one category: d, d2, d3 and d4. All start at zero, so an item
					// with no matching entries shows 0 for that category.
					decimal d = default(decimal);
					decimal d2 = default(decimal);
					decimal d3 = default(decimal);
					decimal d4 = default(decimal);
					// The item must have this child node; if SelectSingleNode returns null,
					// reading ChildNodes throws. Each child is cast to XmlElement, so text or
					// comment nodes here would also throw.
					foreach (XmlNode xmlNode in itemNode.SelectSingleNode(global::StringTable.StringTable.GetString(19416)).ChildNodes)
					{
						// Read from the item, not the child, so the same price column is chosen
						// for every entry of one item.
						string attribute = ((XmlElement)itemNode).GetAttribute(global::StringTable.StringTable.GetString(19436));
						XmlElement xmlElement2 = (XmlElement)xmlNode;
						// Entries with an empty reference attribute are skipped entirely; they add
						// to no subtotal and, in the later passes, print no row.
						if (!(xmlElement2.GetAttribute(global::StringTable.StringTable.GetString(18846)) == ""))
						{
							// Finds the lookup row by building a DataTable.Select filter string
							// around the entry's reference. Only the first match is used; if no
							// row matches, the [0] index throws, so every non-empty reference must
							// exist in the lookup table.
							DataRow dataRow = view.Table.Select(global::StringTable.StringTable.GetString(19450) + xmlElement2.GetAttribute(global::StringTable.StringTable.GetString(18846)) + global::StringTable.StringTable.GetString(19468))[0];
							// Three classifier columns from the lookup row decide which subtotals
							// the entry feeds.
							string text = dataRow[global::StringTable.StringTable.GetString(18860)].ToString();
							string text2 = dataRow[global::StringTable.StringTable.GetString(19474)].ToString();
							string text3 = dataRow[global::StringTable.StringTable.GetString(20052)].ToString();
							// A missing quantity attribute is replaced by a fixed table string
							// before Convert.ToDecimal. A non-numeric value throws
							// FormatException.
							decimal num = Convert.ToDecimal((xmlElement2.GetAttribute(global::StringTable.StringTable.GetString(18874)) == "") ? global::StringTable.StringTable.GetString(704) : xmlElement2.GetAttribute(global::StringTable.StringTable.GetString(18874)));
							decimal price = 0m;
							// Chooses one of two price columns depending on the item-level
							// attribute read above. Either column falls back to the same fixed
							// string when empty.
							if (attribute == global::StringTable.StringTable.GetString(19482))
							{
								price = Convert.ToDecimal((dataRow[global::StringTable.StringTable.GetString(460)].ToString() == "") ? global::StringTable.StringTable.GetString(704) : dataRow[global::StringTable.StringTable.GetString(460)].ToString());
							}
							else
							{
								price = Convert.ToDecimal((dataRow[global::StringTable.StringTable.GetString(19008)].ToString() == "") ? global::StringTable.StringTable.GetString(704) : dataRow[global::StringTable.StringTable.GetString(19008)].ToString());
							}
							// The category tests below are independent ifs, not else-ifs, so one
							// entry can add to more than one subtotal. For example, an entry that
							// passes this test and also the last one counts in both d and d4.
							if (text2 == global::StringTable.StringTable.GetString(18914))
							{
								decimal amount = price * num;
								d += amount;
							}
							// d2 takes entries with the first classifier value that are neither in
							// d's category nor in d4's category.
							if (text == global::StringTable.StringTable.GetString(6930) && text2 != global::StringTable.StringTable.GetString(18914) && text3 != global::StringTable.StringTable.GetString(11642))
							{
								decimal amount2 = price * num;
								d2 += amount2;
							}
							// d3 takes entries with the second classifier value, excluding d's
							// category and one further value of the same column.
							if (text == global::StringTable.StringTable.GetString(6982) && text2 != global::StringTable.StringTable.GetString(18914) && text2 != global::StringTable.StringTable.GetString(18988))
							{
								decimal amount3 = price * num;
								d3 += amount3;
							}
							// d4 depends only on the third classifier column, regardless of the
							// first two.
							if (text3 == global::StringTable.StringTable.GetString(11642))
							{
								decimal amount4 = price * num;
								d4 += amount4;
							}
						}
					}
					// Item-level amounts are read from attributes, each falling back to the fixed
					// table string when empty.
					decimal num2 = Convert.ToDecimal((xmlElement.GetAttribute(global::StringTable.StringTable.GetString(20064)) == "") ? global::StringTable.StringTable.GetString(704) : xmlElement.GetAttribute(global::StringTable.StringTable.GetString(20064)));
					decimal num3 = Convert.ToDecimal((xmlElement.GetAttribute(global::StringTable.StringTable.GetString(19496)) == "") ? global::StringTable.StringTable.GetString(704) : xmlElement.GetAttribute(global::StringTable.StringTable.GetString(19496)));
					// Derived totals, traced with an example: d=100, d2=50, d3=30, num3=20 gives
					// d6=200. With num2=10, d5=210. With num4=5, d8=3+2=5 and d10=4+6=10, d7=230.
					// With num7=1, num8=2 and num9=3, d12=236. With num10=4 and d11=7+1+2=10,
					// d9=250.
					decimal d6 = d + d2 + d3 + num3;
					// d5 adds num2 to d6, so it includes all three subtotals d, d2 and d3 as well
					// as num3.
					decimal d5 = num2 + d6;
					decimal num4 = Convert.ToDecimal((xmlElement.GetAttribute(global::StringTable.StringTable.GetString(16306)) == "") ? global::StringTable.StringTable.GetString(704) : xmlElement.GetAttribute(global::StringTable.StringTable.GetString(16306)));
					decimal num5 = Convert.ToDecimal((xmlElement.GetAttribute(global::StringTable.StringTable.GetString(19506)) == "") ? global::StringTable.StringTable.GetString(704) : xmlElement.GetAttribute(global::StringTable.StringTable.GetString(19506)));
					decimal num6 = Convert.ToDecimal((xmlElement.GetAttribute(global::StringTable.StringTable.GetString(19524)) == "") ? global::StringTable.StringTable.GetString(704) : xmlElement.GetAttribute(global::StringTable.StringTable.GetString(19524)));
					// d8 pairs two item attributes into one amount, shown later on its own row.
					decimal d8 = num5 + num6;
					decimal num7 = Convert.ToDecimal((xmlElement.GetAttribute(global::StringTable.StringTable.GetString(16320)) == "") ? global::StringTable.StringTable.GetString(704) : xmlElement.GetAttribute(global::StringTable.StringTable.GetString(16320)));
					decimal num8 = Convert.ToDecimal((xmlElement.GetAttribute(global::StringTable.StringTable.GetString(10066)) == "") ? global::StringTable.StringTable.GetString(704) : xmlElement.GetAttribute(global::StringTable.StringTable.GetString(10066)));
					decimal num9 = Convert.ToDecimal((xmlElement.GetAttribute(global::StringTable.StringTable.GetString(19556)) == "") ? global::StringTable.StringTable.GetString(704) : xmlElement.GetAttribute(global::StringTable.StringTable.GetString(19556)));
					decimal num10 = Convert.ToDecimal((xmlElement.GetAttribute(global::StringTable.StringTable.GetString(16330)) == "") ? global::StringTable.StringTable.GetString(704) : xmlElement.GetAttribute(global::StringTable.StringTable.GetString(16330)));
					decimal num11 = Convert.ToDecimal((xmlElement.GetAttribute(global::StringTable.StringTable.GetString(20078)) == "") ? global::StringTable.StringTable.GetString(704) : xmlElement.GetAttribute(global::StringTable.StringTable.GetString(20078)));
					decimal num12 = Convert.ToDecimal((xmlElement.GetAttribute(global::StringTable.StringTable.GetString(20090)) == "") ? global::StringTable.StringTable.GetString(704) : xmlElement.GetAttribute(global::StringTable.StringTable.GetString(20090)));
					// d10 likewise combines two item attributes for a single row.
					decimal d10 = num11 + num12;
					decimal num13 = Convert.ToDecimal((xmlElement.GetAttribute(global::StringTable.StringTable.GetString(19354)) == "") ? global::StringTable.StringTable.GetString(704) : xmlElement.GetAttribute(global::StringTable.StringTable.GetString(19354)));
					decimal num14 = Convert.ToDecimal((xmlElement.GetAttribute(global::StringTable.StringTable.GetString(19364)) == "") ? global::StringTable.StringTable.GetString(704) : xmlElement.GetAttribute(global::StringTable.StringTable.GetString(19364)));
					// d11 combines the d4 subtotal with the two amounts that are also printed as
					// their own numbered rows near the end.
					decimal d11 = d4 + num13 + num14;
					// d7 builds on d5, so every subtotal except d4 flows into it.
					decimal d7 = d5 + num4 + d8 + d10;
					// d9, the grand total shown near the end, is d12 plus num10 and d11. This is
					// the only place d4 reaches a total.
					decimal d9 = d7 + num7 + num8 + num9 + num10 + d11;
					// d12 is d9 without num10 and d11; it is shown beside num10 on a later row.
					decimal d12 = d7 + num7 + num8 + num9;
					// Each summary row adds seven cells in order: a code from the table, a
					// left-aligned label, the item's unit attribute, a fixed string, two
					// right-aligned cells and the right-aligned amount. The cells go through pdf
					// calls that take no table argument, so which table receives them is decided
					// inside pdf.
					pdf.AddToCell2(global::StringTable.StringTable.GetString(8254));
					pdf.AddToCell2_Left(global::StringTable.StringTable.GetString(19586), 1, 1);
					pdf.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(1190)));
					pdf.AddToCell2(global::StringTable.StringTable.GetString(18806));
					pdf.AddToCell2_Right(xmlElement.GetAttribute(""), 1, 1);
					pdf.AddToCell2_Right(xmlElement.GetAttribute(""), 1, 1);
					// Math.Round on decimal uses banker's rounding by default: 2.345 becomes 2.34,
					// while 2.355 becomes 2.36. Unlike the other amount cells, this one is written
					// without ConvertJE.
					pdf.AddToCell2_Right(Math.Round(d7, 2).ToString(), 1, 1);
					pdf.AddToCell2(global::StringTable.StringTable.GetString(20104));
					pdf.AddToCell2_Left(global::StringTable.StringTable.GetString(16388), 1, 1);
					pdf.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(1190)));
					pdf.AddToCell2(global::StringTable.StringTable.GetString(18806));
					pdf.AddToCell2_Right(xmlElement.GetAttribute(""), 1, 1);
					pdf.AddToCell2_Right(xmlElement.GetAttribute(""), 1, 1);
					// Rows appear in the order they are added, so moving a block of calls moves
					// its row in the PDF.
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d5, 2).ToString()), 1, 1);
					pdf.AddToCell2(global::StringTable.StringTable.GetString(990));
					pdf.AddToCell2_Left(global::StringTable.StringTable.GetString(16374), 1, 1);
					pdf.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(1190)));
					pdf.AddToCell2(global::StringTable.StringTable.GetString(18806));
					pdf.AddToCell2_Right(xmlElement.GetAttribute(""), 1, 1);
					pdf.AddToCell2_Right(xmlElement.GetAttribute(""), 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d6, 2).ToString()), 1, 1);
					// Subtotal row for d; the entries that fed d are listed right after it.
					pdf.AddToCell2(global::StringTable.StringTable.GetString(15408));
					pdf.AddToCell2_Left(global::StringTable.StringTable.GetString(9394), 1, 1);
					pdf.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(1190)));
					pdf.AddToCell2(global::StringTable.StringTable.GetString(18806));
					pdf.AddToCell2_Right("", 1, 1);
					pdf.AddToCell2_Right("", 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 2).ToString()), 1, 1);
					// Second pass over the same entries, with the same lookup and price choice as
					// the first. Its filter matches d's test, so the rows printed here are the
					// entries summed into d.
					foreach (XmlNode xmlNode2 in itemNode.SelectSingleNode(global::StringTable.StringTable.GetString(19416)).ChildNodes)
					{
						string attribute2 = ((XmlElement)itemNode).GetAttribute(global::StringTable.StringTable.GetString(19436));
						XmlElement xmlElement3 = (XmlElement)xmlNode2;
						if (!(xmlElement3.GetAttribute(global::StringTable.StringTable.GetString(18846)) == ""))
						{
							DataRow dataRow2 = view.Table.Select(global::StringTable.StringTable.GetString(19450) + xmlElement3.GetAttribute(global::StringTable.StringTable.GetString(18846)) + global::StringTable.StringTable.GetString(19468))[0];
							string text4 = dataRow2[global::StringTable.StringTable.GetString(19474)].ToString();
							decimal num24 = Convert.ToDecimal((xmlElement3.GetAttribute(global::StringTable.StringTable.GetString(18874)) == "") ? global::StringTable.StringTable.GetString(704) : xmlElement3.GetAttribute(global::StringTable.StringTable.GetString(18874)));
							decimal num25 = 0m;
							if (attribute2 == global::StringTable.StringTable.GetString(19482))
							{
								num25 = Convert.ToDecimal((dataRow2[global::StringTable.StringTable.GetString(460)].ToString() == "") ? global::StringTable.StringTable.GetString(704) : dataRow2[global::StringTable.StringTable.GetString(460)].ToString());
							}
							else
							{
								num25 = Convert.ToDecimal((dataRow2[global::StringTable.StringTable.GetString(19008)].ToString() == "") ? global::StringTable.StringTable.GetString(704) : dataRow2[global::StringTable.StringTable.GetString(19008)].ToString());
							}
							// Same test as the one that adds to d. Changing one without the other
							// makes the listed rows disagree with the subtotal.
							if (text4 == global::StringTable.StringTable.GetString(18914))
							{
								pdf.AddToCell2("");
								pdf.AddToCell2_Left(dataRow2[global::StringTable.StringTable.GetString(1484)].ToString(), 1, 1);
								pdf.AddToCell2(dataRow2[global::StringTable.StringTable.GetString(1190)].ToString());
								pdf.AddToCell2(text4);
								// Quantity is shown with 3 decimals and price with 2. The line
								// amount is rounded on its own, so the listed amounts may not add
								// up exactly to the rounded subtotal: with banker's rounding, two
								// lines of 1.005 each show 1.00, but their subtotal of 2.01 shows
								// 2.01.
								pdf.AddToCell2_Right(Math.Round(num24, 3).ToString(), 1, 1);
								pdf.AddToCell2_Right(Math.Round(num25, 2).ToString(), 1, 1);
								// The unrounded price is multiplied by the unrounded quantity, and
								// only the product is rounded.
								pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num25 * num24, 2).ToString()), 1, 1);
							}
						}
					}
					// Subtotal row for d2, followed by its entries.
					pdf.AddToCell2(global::StringTable.StringTable.GetString(19682));
					pdf.AddToCell2_Left(global::StringTable.StringTable.GetString(9404), 1, 1);
					pdf.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(1190)));
					pdf.AddToCell2(global::StringTable.StringTable.GetString(18806));
					pdf.AddToCell2_Right("", 1, 1);
					pdf.AddToCell2_Right("", 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2, 2).ToString()), 1, 1);
					// Third pass; its filter must stay identical to the d2 test in the first pass.
					foreach (XmlNode xmlNode3 in itemNode.SelectSingleNode(global::StringTable.StringTable.GetString(19416)).ChildNodes)
					{
						string attribute3 = ((XmlElement)itemNode).GetAttribute(global::StringTable.StringTable.GetString(19436));
						XmlElement xmlElement4 = (XmlElement)xmlNode3;
						if (!(xmlElement4.GetAttribute(global::StringTable.StringTable.GetString(18846)) == ""))
						{
							DataRow dataRow3 = view.Table.Select(global::StringTable.StringTable.GetString(19450) + xmlElement4.GetAttribute(global::StringTable.StringTable.GetString(18846)) + global::StringTable.StringTable.GetString(19468))[0];
							string text5 = dataRow3[global::StringTable.StringTable.GetString(18860)].ToString();
							string text6 = dataRow3[global::StringTable.StringTable.GetString(19474)].ToString();
							string text7 = dataRow3[global::StringTable.StringTable.GetString(20052)].ToString();
							decimal num26 = Convert.ToDecimal((xmlElement4.GetAttribute(global::StringTable.StringTable.GetString(18874)) == "") ? global::StringTable.StringTable.GetString(704) : xmlElement4.GetAttribute(global::StringTable.StringTable.GetString(18874)));
							decimal num27 = 0m;
							if (attribute3 == global::StringTable.StringTable.GetString(19482))
							{
								num27 = Convert.ToDecimal((dataRow3[global::StringTable.StringTable.GetString(460)].ToString() == "") ? global::StringTable.StringTable.GetString(704) : dataRow3[global::StringTable.StringTable.GetString(460)].ToString());
							}
							else
							{
								num27 = Convert.ToDecimal((dataRow3[global::StringTable.StringTable.GetString(19008)].ToString() == "") ? global::StringTable.StringTable.GetString(704) : dataRow3[global::StringTable.StringTable.GetString(19008)].ToString());
							}
							// Same three-part test as the d2 accumulation.
							if (text5 == global::StringTable.StringTable.GetString(6930) && text6 != global::StringTable.StringTable.GetString(18914) && text7 != global::StringTable.StringTable.GetString(11642))
							{
								pdf.AddToCell2("");
								pdf.AddToCell2_Left(dataRow3[global::StringTable.StringTable.GetString(1484)].ToString(), 1, 1);
								pdf.AddToCell2(dataRow3[global::StringTable.StringTable.GetString(1190)].ToString());
								pdf.AddToCell2(text6);
								pdf.AddToCell2_Right(Math.Round(num26, 3).ToString(), 1, 1);
								pdf.AddToCell2_Right(Math.Round(num27, 2).ToString(), 1, 1);
								pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num27 * num26, 2).ToString()), 1, 1);
							}
						}
					}
					// Subtotal row for d3, followed by its entries.
					pdf.AddToCell2(global::StringTable.StringTable.GetString(11826));
					pdf.AddToCell2_Left(global::StringTable.StringTable.GetString(19642), 1, 1);
					pdf.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(1190)));
					pdf.AddToCell2(global::StringTable.StringTable.GetString(18806));
					pdf.AddToCell2_Right("", 1, 1);
					pdf.AddToCell2_Right("", 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d3, 2).ToString()), 1, 1);
					// Fourth pass; its filter must match the d3 test.
					foreach (XmlNode xmlNode4 in itemNode.SelectSingleNode(global::StringTable.StringTable.GetString(19416)).ChildNodes)
					{
						string attribute4 = ((XmlElement)itemNode).GetAttribute(global::StringTable.StringTable.GetString(19436));
						XmlElement xmlElement5 = (XmlElement)xmlNode4;
						if (!(xmlElement5.GetAttribute(global::StringTable.StringTable.GetString(18846)) == ""))
						{
							DataRow dataRow4 = view.Table.Select(global::StringTable.StringTable.GetString(19450) + xmlElement5.GetAttribute(global::StringTable.StringTable.GetString(18846)) + global::StringTable.StringTable.GetString(19468))[0];
							string text8 = dataRow4[global::StringTable.StringTable.GetString(18860)].ToString();
							string text9 = dataRow4[global::StringTable.StringTable.GetString(19474)].ToString();
							decimal num28 = Convert.ToDecimal((xmlElement5.GetAttribute(global::StringTable.StringTable.GetString(18874)) == "") ? global::StringTable.StringTable.GetString(704) : xmlElement5.GetAttribute(global::StringTable.StringTable.GetString(18874)));
							decimal num29 = 0m;
							if (attribute4 == global::StringTable.StringTable.GetString(19482))
							{
								num29 = Convert.ToDecimal((dataRow4[global::StringTable.StringTable.GetString(460)].ToString() == "") ? global::StringTable.StringTable.GetString(704) : dataRow4[global::StringTable.StringTable.GetString(460)].ToString());
							}
							else
							{
								num29 = Convert.ToDecimal((dataRow4[global::StringTable.StringTable.GetString(19008)].ToString() == "") ? global::StringTable.StringTable.GetString(704) : dataRow4[global::StringTable.StringTable.GetString(19008)].ToString());
							}
							// Same test as the d3 accumulation.
							if (text8 == global::StringTable.StringTable.GetString(6982) && text9 != global::StringTable.StringTable.GetString(18914) && text9 != global::StringTable.StringTable.GetString(18988))
							{
								pdf.AddToCell2("");
								pdf.AddToCell2_Left(dataRow4[global::StringTable.StringTable.GetString(1484)].ToString(), 1, 1);
								pdf.AddToCell2(dataRow4[global::StringTable.StringTable.GetString(1190)].ToString());
								pdf.AddToCell2(text9);
								pdf.AddToCell2_Right(Math.Round(num28, 3).ToString(), 1, 1);
								pdf.AddToCell2_Right(Math.Round(num29, 2).ToString(), 1, 1);
								pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num29 * num28, 2).ToString()), 1, 1);
							}
						}
					}
					// Rows below show the item-level amounts num3 and num2, which also feed d6 and
					// d5.
					pdf.AddToCell2(global::StringTable.StringTable.GetString(11836));
					pdf.AddToCell2_Left(global::StringTable.StringTable.GetString(20114), 1, 1);
					pdf.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(1190)));
					pdf.AddToCell2(global::StringTable.StringTable.GetString(18806));
					pdf.AddToCell2_Right(xmlElement.GetAttribute(""), 1, 1);
					pdf.AddToCell2_Right(xmlElement.GetAttribute(""), 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num3, 2).ToString()), 1, 1);
					// A table string used as a row code here is also used as a classifier value in
					// the category tests.
					pdf.AddToCell2(global::StringTable.StringTable.GetString(6930));
					pdf.AddToCell2_Left(global::StringTable.StringTable.GetString(20124), 1, 1);
					pdf.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(1190)));
					pdf.AddToCell2(global::StringTable.StringTable.GetString(18806));
					pdf.AddToCell2_Right(xmlElement.GetAttribute(""), 1, 1);
					pdf.AddToCell2_Right(xmlElement.GetAttribute(""), 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 2).ToString()), 1, 1);
					// In this row and several after it, the fifth column holds an attribute-based
					// figure with a fixed suffix string appended, and the sixth holds a related
					// total.
					pdf.AddToCell2(global::StringTable.StringTable.GetString(20138));
					pdf.AddToCell2_Left(global::StringTable.StringTable.GetString(16338), 1, 1);
					pdf.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(1190)));
					pdf.AddToCell2(global::StringTable.StringTable.GetString(18806));
					// Four attributes, each with the empty-string fallback, are summed only for
					// display in this row: for example 1+2+3+4 shows 10.
					decimal num15 = Convert.ToDecimal((xmlElement.GetAttribute(global::StringTable.StringTable.GetString(19692)) == "") ? global::StringTable.StringTable.GetString(704) : xmlElement.GetAttribute(global::StringTable.StringTable.GetString(19692)));
					decimal num16 = Convert.ToDecimal((xmlElement.GetAttribute(global::StringTable.StringTable.GetString(19710)) == "") ? global::StringTable.StringTable.GetString(704) : xmlElement.GetAttribute(global::StringTable.StringTable.GetString(19710)));
					decimal num17 = Convert.ToDecimal((xmlElement.GetAttribute(global::StringTable.StringTable.GetString(19728)) == "") ? global::StringTable.StringTable.GetString(704) : xmlElement.GetAttribute(global::StringTable.StringTable.GetString(19728)));
					decimal num18 = Convert.ToDecimal((xmlElement.GetAttribute(global::StringTable.StringTable.GetString(20148)) == "") ? global::StringTable.StringTable.GetString(704) : xmlElement.GetAttribute(global::StringTable.StringTable.GetString(20148)));
					decimal num19 = num15 + num16 + num17 + num18;
					// The fixed suffix string is appended after ConvertJE, so it is not part of
					// the converted value.
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num19, 2).ToString()) + global::StringTable.StringTable.GetString(18976), 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d5, 2).ToString()), 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num4, 2).ToString()), 1, 1);
					// Next row sums two attributes directly.
					pdf.AddToCell2(global::StringTable.StringTable.GetString(20164));
					pdf.AddToCell2_Left(global::StringTable.StringTable.GetString(19744), 1, 1);
					pdf.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(1190)));
					pdf.AddToCell2(global::StringTable.StringTable.GetString(18806));
					// These two attributes are converted without the empty-string fallback that
					// the other amounts use, so both must hold numeric text.
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE((Convert.ToDecimal(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(19756))) + Convert.ToDecimal(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(19778)))).ToString()) + global::StringTable.StringTable.GetString(18976), 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 2).ToString()), 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d8, 2).ToString()), 1, 1);
					// Row for d10, the combined pair of attributes.
					pdf.AddToCell2(global::StringTable.StringTable.GetString(20174));
					pdf.AddToCell2_Left(global::StringTable.StringTable.GetString(20184), 1, 1);
					pdf.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(1190)));
					pdf.AddToCell2(global::StringTable.StringTable.GetString(18806));
					pdf.AddToCell2_Right("", 1, 1);
					pdf.AddToCell2_Right("", 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d10, 2).ToString()), 1, 1);
					// Shows an attribute with the suffix, the d subtotal, and num7.
					pdf.AddToCell2(global::StringTable.StringTable.GetString(8306));
					pdf.AddToCell2_Left(global::StringTable.StringTable.GetString(16352), 1, 1);
					pdf.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(1190)));
					pdf.AddToCell2(global::StringTable.StringTable.GetString(18806));
					pdf.AddToCell2_Right(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(19800)) + global::StringTable.StringTable.GetString(18976), 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 2).ToString()), 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num7, 2).ToString()), 1, 1);
					// The sixth cell is d7 + num7, the running total at this row, before num8 is
					// added.
					pdf.AddToCell2(global::StringTable.StringTable.GetString(10872));
					pdf.AddToCell2_Left(global::StringTable.StringTable.GetString(9556), 1, 1);
					pdf.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(1190)));
					pdf.AddToCell2(global::StringTable.StringTable.GetString(18806));
					pdf.AddToCell2_Right(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(19814)) + global::StringTable.StringTable.GetString(18976), 1, 1);
					// With the example above this shows 230 + 1 = 231.
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d7 + num7, 2).ToString()), 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num8, 2).ToString()), 1, 1);
					pdf.AddToCell2(global::StringTable.StringTable.GetString(10914));
					pdf.AddToCell2_Left(global::StringTable.StringTable.GetString(9680), 1, 1);
					pdf.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(1190)));
					pdf.AddToCell2(global::StringTable.StringTable.GetString(18806));
					pdf.AddToCell2_Right(xmlElement.GetAttribute(""), 1, 1);
					pdf.AddToCell2_Right(xmlElement.GetAttribute(""), 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num9, 2).ToString()), 1, 1);
					// This row shows the d12 total beside num10.
					pdf.AddToCell2(global::StringTable.StringTable.GetString(19042));
					pdf.AddToCell2_Left(global::StringTable.StringTable.GetString(6706), 1, 1);
					pdf.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(1190)));
					pdf.AddToCell2(global::StringTable.StringTable.GetString(18806));
					pdf.AddToCell2_Right(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(19844)) + global::StringTable.StringTable.GetString(18976), 1, 1);
					// d12 already includes num7, num8 and num9 from the rows above it: 236 in the
					// example.
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d12, 2).ToString()), 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num10, 2).ToString()), 1, 1);
					// Row for d11. The numbered rows below list what it is made of: the d4 entries
					// and then the two attribute amounts.
					pdf.AddToCell2(global::StringTable.StringTable.GetString(19018));
					pdf.AddToCell2_Left(global::StringTable.StringTable.GetString(13252), 1, 1);
					pdf.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(1190)));
					pdf.AddToCell2(global::StringTable.StringTable.GetString(18806));
					pdf.AddToCell2_Right("", 1, 1);
					pdf.AddToCell2_Right("", 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d11, 2).ToString()), 1, 1);
					// Counter for the first column of the rows that make up d11. It is advanced
					// only for matching entries and for the two fixed rows after the loop.
					int number = 1;
					foreach (XmlNode xmlNode5 in itemNode.SelectSingleNode(global::StringTable.StringTable.GetString(19416)).ChildNodes)
					{
						string attribute5 = ((XmlElement)itemNode).GetAttribute(global::StringTable.StringTable.GetString(19436));
						XmlElement xmlElement6 = (XmlElement)xmlNode5;
						if (!(xmlElement6.GetAttribute(global::StringTable.StringTable.GetString(18846)) == ""))
						{
							DataRow dataRow5 = view.Table.Select(global::StringTable.StringTable.GetString(19450) + xmlElement6.GetAttribute(global::StringTable.StringTable.GetString(18846)) + global::StringTable.StringTable.GetString(19468))[0];
							dataRow5[global::StringTable.StringTable.GetString(18860)].ToString();
							string text10 = dataRow5[global::StringTable.StringTable.GetString(19474)].ToString();
							string text11 = dataRow5[global::StringTable.StringTable.GetString(20052)].ToString();
							decimal num30 = Convert.ToDecimal((xmlElement6.GetAttribute(global::StringTable.StringTable.GetString(18874)) == "") ? global::StringTable.StringTable.GetString(704) : xmlElement6.GetAttribute(global::StringTable.StringTable.GetString(18874)));
							decimal num31 = 0m;
							if (attribute5 == global::StringTable.StringTable.GetString(19482))
							{
								num31 = Convert.ToDecimal((dataRow5[global::StringTable.StringTable.GetString(460)].ToString() == "") ? global::StringTable.StringTable.GetString(704) : dataRow5[global::StringTable.StringTable.GetString(460)].ToString());
							}
							else
							{
								num31 = Convert.ToDecimal((dataRow5[global::StringTable.StringTable.GetString(19008)].ToString() == "") ? global::StringTable.StringTable.GetString(704) : dataRow5[global::StringTable.StringTable.GetString(19008)].ToString());
							}
							// Same test as the d4 accumulation, so these rows are the entries
							// summed into d4.
							if (text11 == global::StringTable.StringTable.GetString(11642))
							{
								// Post-increment prints the current number and then advances it:
								// with two matching entries, they show 1 and 2.
								pdf.AddToCell2((number++).ToString());
								pdf.AddToCell2_Left(dataRow5[global::StringTable.StringTable.GetString(1484)].ToString(), 1, 1);
								pdf.AddToCell2(dataRow5[global::StringTable.StringTable.GetString(1190)].ToString());
								pdf.AddToCell2(text10);
								pdf.AddToCell2_Right(Math.Round(num30, 3).ToString(), 1, 1);
								pdf.AddToCell2_Right(Math.Round(num31, 2).ToString(), 1, 1);
								pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num31 * num30, 2).ToString()), 1, 1);
							}
						}
					}
					// The two fixed rows continue the numbering, so with two matching entries they
					// show 3 and 4; with none they show 1 and 2.
					pdf.AddToCell2((number++).ToString());
					pdf.AddToCell2_Left(global::StringTable.StringTable.GetString(19390), 1, 1);
					pdf.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(1190)));
					pdf.AddToCell2(global::StringTable.StringTable.GetString(18806));
					pdf.AddToCell2_Right("", 1, 1);
					pdf.AddToCell2_Right("", 1, 1);
					// Prints the same attributes that fed num13 and num14, passed to ConvertJE as
					// raw text without rounding or the empty-string fallback.
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(19354))), 1, 1);
					pdf.AddToCell2((number++).ToString());
					pdf.AddToCell2_Left(global::StringTable.StringTable.GetString(19400), 1, 1);
					pdf.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(1190)));
					pdf.AddToCell2(global::StringTable.StringTable.GetString(18806));
					pdf.AddToCell2_Right("", 1, 1);
					pdf.AddToCell2_Right("", 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(19364))), 1, 1);
					// Grand-total row: the code cell and unit cell are left empty.
					pdf.AddToCell2("");
					pdf.AddToCell2_Left(global::StringTable.StringTable.GetString(1242), 1, 1);
					pdf.AddToCell2("");
					pdf.AddToCell2(global::StringTable.StringTable.GetString(18806));
					pdf.AddToCell2_Right(xmlElement.GetAttribute(""), 1, 1);
					pdf.AddToCell2_Right(xmlElement.GetAttribute(""), 1, 1);
					// d9 rounded to 2 places; 250 in the example.
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d9, 2).ToString()), 1, 1);
					// The last table row shows an item attribute as-is in the amount column.
					pdf.AddToCell2("");
					pdf.AddToCell2_Left(global::StringTable.StringTable.GetString(19856), 1, 1);
					pdf.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(1190)));
					pdf.AddToCell2(global::StringTable.StringTable.GetString(18806));
					pdf.AddToCell2_Right(xmlElement.GetAttribute(""), 1, 1);
					pdf.AddToCell2_Right(xmlElement.GetAttribute(""), 1, 1);
					// Printed as raw attribute text, without conversion or rounding.
					pdf.AddToCell2_Right(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(9872)), 1, 1);
					// Collects one attribute from every child of another required item node into a
					// single separator-joined string. A missing node makes ChildNodes throw.
					string names = "";
					foreach (object obj in itemNode.SelectSingleNode(global::StringTable.StringTable.GetString(10132)).ChildNodes)
					{
						XmlElement xmlElement7 = (XmlElement)((XmlNode)obj);
						// Each name is followed by the separator, including the last one, which
						// the check below removes.
						names = names + xmlElement7.GetAttribute(global::StringTable.StringTable.GetString(10014)) + global::StringTable.StringTable.GetString(19872);
					}
					// The check only runs when names ends with the separator. With no children,
					// names stays empty and nothing is removed.
					if (names.EndsWith(global::StringTable.StringTable.GetString(19872)))
					{
						// Removes a single trailing character.
						names = names.Substring(0, names.Length - 1);
					}
					// Two final full-width rows, passed 1 and 7 like the title cell: the joined
					// names after a fixed prefix, then a fixed text.
					pdf.AddToCell2_NoBoard_Left(global::StringTable.StringTable.GetString(19878) + names, 1, 7);
					pdf.AddToCell2_NoBoard(global::StringTable.StringTable.GetString(19890), 1, 7);
					// The table from CreateItemTable is added to the section only after all its
					// rows have been written.
					pdf.AddInSection(value, section);
				}
			}
		}
	}
}
