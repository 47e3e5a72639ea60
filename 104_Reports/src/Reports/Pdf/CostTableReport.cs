/*
 * Turns an XML cost tree into the cost-breakdown chapter of a PDF. WriteReport opens a titled
 * section, walks the children of a node read from the global cache, and calls WriteNodeTables for
 * children whose type attribute matches one of two values. WriteNodeTables recurses into nested
 * groups first, then builds one seven-column table per item node with CreateHeaderTable and fills
 * it with cost rows, looking up resources by id in the dictionary passed as MxList. Rows for
 * repeated or linked resources are merged in Entity_Zycl lists before printing. All content
 * collects in one shared Section, which is copied into the document and cleared after each
 * top-level child and after every fiftieth table of a call.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using StringResources;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml;

namespace Reports.Pdf
{
	/// <summary>
	/// Holds only static methods and no fields; state moves through the PDFGenerate instance,
	/// globalCache.chap and the Section argument. Strings below are named by their
	/// StringTable.SHhuG63R74 argument, for example "string 2308".
	/// </summary>
	public class CostTableReport
	{
		/// <summary>
		/// Builds the table for one item node and fills its heading: a row with two attribute
		/// values, a row of joined codes and units from matching child elements, a row with one
		/// wide value, and a nested table of seven column labels. Returns the outer table; the
		/// label table exists only as a cell inside it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache, XmlNode node)
		{
			// This font applies to the heading value rows; it is switched again before the column
			// labels are written.
			pdf.SetFont(StringTable.SHhuG63R74(0), 10f);
			// Relative widths summing to 15, so the second column takes 4/15 of the table and the
			// last takes 1/15.
			float[] widths = new float[7]
			{
				2f,
				4f,
				2f,
				2f,
				2f,
				2f,
				1f
			};
			PdfPTable table = pdf.CreatePDFTable(7, widths);
			// In iTextSharp, HeaderRows 0 means no row is repeated at the top when the table
			// breaks across pages.
			table.HeaderRows = 0;
			// Direct cast, so node must be an XmlElement or an InvalidCastException is thrown.
			XmlElement element = (XmlElement)node;
			// The spans in each heading row add up to the seven columns: label 1, value 3, label
			// 1, value 2.
			pdf.AddToCell2(StringTable.SHhuG63R74(1584));
			pdf.AddToCell2_Left(element.GetAttribute(StringTable.SHhuG63R74(1608)), 1, 3);
			pdf.AddToCell2(StringTable.SHhuG63R74(1308));
			pdf.AddToCell2(element.GetAttribute(StringTable.SHhuG63R74(4470)), 1, 2);
			// Both strings stay empty when no child matches the selection below.
			string codes = "";
			string units = "";
			int count = 0;
			// Joins the attribute values of all matches with string 15646 between them. An empty
			// attribute becomes string 386. For three matches with codes A, empty and C, codes
			// becomes A, separator, string 386, separator, C.
			foreach (XmlElement item in node.SelectNodes(StringTable.SHhuG63R74(26528)))
			{
				// count only marks the first match, so that value is stored without a leading
				// separator.
				if (count == 0)
				{
					codes = Convert.ToString((!(item.GetAttribute(StringTable.SHhuG63R74(26566)) == "")) ? item.GetAttribute(StringTable.SHhuG63R74(26566)) : StringTable.SHhuG63R74(386));
					units = Convert.ToString((!(item.GetAttribute(StringTable.SHhuG63R74(236)) == "")) ? item.GetAttribute(StringTable.SHhuG63R74(236)) : StringTable.SHhuG63R74(386));
					count = 1;
					continue;
				}
				codes = codes + StringTable.SHhuG63R74(15646) + Convert.ToString((!(item.GetAttribute(StringTable.SHhuG63R74(26566)) == "")) ? item.GetAttribute(StringTable.SHhuG63R74(26566)) : StringTable.SHhuG63R74(386));
				units = units + StringTable.SHhuG63R74(15646) + Convert.ToString((!(item.GetAttribute(StringTable.SHhuG63R74(236)) == "")) ? item.GetAttribute(StringTable.SHhuG63R74(236)) : StringTable.SHhuG63R74(386));
			}
			// Second heading row: joined codes across three columns and joined units across two.
			pdf.AddToCell2(StringTable.SHhuG63R74(29274));
			pdf.AddToCell2_Left(codes, 1, 3);
			pdf.AddToCell2(StringTable.SHhuG63R74(29286));
			pdf.AddToCell2(units, 1, 2);
			// A label plus one attribute spanning the remaining six columns completes seven.
			pdf.AddToCell2(StringTable.SHhuG63R74(29298));
			pdf.AddToCell2_Left(element.GetAttribute(StringTable.SHhuG63R74(4682)), 1, 6);
			// A fresh array with the same proportions, so the column labels line up with the body
			// columns the caller adds later.
			PdfPTable headerTable = pdf.CreatePDFTable(widths = new float[7]
			{
				2f,
				4f,
				2f,
				2f,
				2f,
				2f,
				1f
			});
			// The labels use style 1. WriteNodeTables resets the font to 9f without a style before
			// it adds body rows.
			pdf.SetFont(StringTable.SHhuG63R74(0), 10f, 1);
			headerTable.AddCell(pdf.CreateCell2(StringTable.SHhuG63R74(1308)));
			headerTable.AddCell(pdf.CreateCell2(StringTable.SHhuG63R74(26020)));
			headerTable.AddCell(pdf.CreateCell2(StringTable.SHhuG63R74(30)));
			headerTable.AddCell(pdf.CreateCell2(StringTable.SHhuG63R74(38)));
			headerTable.AddCell(pdf.CreateCell2(StringTable.SHhuG63R74(23012)));
			headerTable.AddCell(pdf.CreateCell2(StringTable.SHhuG63R74(2214)));
			headerTable.AddCell(pdf.CreateCell2(StringTable.SHhuG63R74(206)));
			// Nests the label table as a single cell spanning all seven columns. This is the last
			// heading row.
			pdf.AddToCell2(headerTable, 1, 7);
			return table;
		}

		/// <summary>
		/// Writes the whole chapter. It creates a section from the current cached chapter, commits
		/// that chapter, and adds two paragraphs. It then handles each child of the cached node.
		/// Pending section content goes into the document after every child, whether or not that
		/// child produced tables.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteReport(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, Dictionary<string, XmlNode> MxList)
		{
			Section section = pdfGenerate.CreateSection(StringTable.SHhuG63R74(29172), 1, globalCache.chap);
			// The section was created from the current chapter, so that chapter goes to
			// AddInChapter before globalCache.chap is replaced.
			pdfGenerate.AddInChapter(globalCache.chap, true);
			globalCache.chap = new Chapter(1);
			// Size 18, style 1 for the title paragraphs below.
			pdfGenerate.SetFont(StringTable.SHhuG63R74(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.SHhuG63R74(29172)), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.SHhuG63R74(5814)), section);
			// The result is used without a null check. Each child is cast directly to XmlElement,
			// so a comment or text child throws InvalidCastException.
			XmlNode root = globalCache.ReadNode(StringTable.SHhuG63R74(23052));
			ArrayList elements = new ArrayList();
			foreach (XmlNode child in root.ChildNodes)
			{
				XmlElement element = (XmlElement)child;
				// Only children whose attribute 23926 equals string 2308 or string 14288 get
				// tables. Other children still reach the flush below.
				if (element.GetAttribute(StringTable.SHhuG63R74(23926)) == StringTable.SHhuG63R74(2308) || element.GetAttribute(StringTable.SHhuG63R74(23926)) == StringTable.SHhuG63R74(14288))
				{
					WriteNodeTables(pdfGenerate, globalCache, elements, child, MxList, section);
				}
				// Copies pending elements into the document and clears the section, so they are
				// not added again on the next iteration.
				foreach (IElement pdfElement in section)
				{
					pdfGenerate.document.Add(pdfElement);
				}
				(section).Clear();
			}
			// Leaves a fresh chapter in the cache instead of the one this report used.
			globalCache.chap = new Chapter(1);
		}

		/// <summary>
		/// Walks depth-first. Nested groups go through the same section and list, then this node's
		/// items each get one table. tableCount is local, so it counts only this call's items and
		/// not those written by recursive calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteNodeTables(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache, ArrayList elements, XmlNode node, Dictionary<string, XmlNode> materials, Section section)
		{
			int tableCount = 0;
			// Recursing before the own items puts nested groups' tables ahead of this node's items
			// in the section.
			foreach (XmlNode child in node.SelectNodes(StringTable.SHhuG63R74(13176)))
			{
				WriteNodeTables(pdf, cache, elements, child, materials, section);
			}
			foreach (XmlNode itemNode in node.SelectNodes(StringTable.SHhuG63R74(1212)))
			{
				XmlElement itemElement = (XmlElement)itemNode;
				// Every body row added below has seven cells: code, left-aligned name, unit,
				// quantity, unit price, amount, then a blank last column. The three number columns
				// are right-aligned.
				PdfPTable table = CreateHeaderTable(pdf, cache, itemNode);
				pdf.SetFont(StringTable.SHhuG63R74(0), 9f);
				// total sums the direct cost, three fees, the price difference and the tax. The
				// labour, material and machine rows are displayed but not added. Example: 100 + 5
				// + 3 + 2 + 4 + 10 gives 124.
				decimal total = default(decimal);
				// Each listing below starts from a new list, so merging never crosses listings.
				List<Entity_Zycl> rows = new List<Entity_Zycl>();
				pdf.AddToCell2(StringTable.SHhuG63R74(2308));
				pdf.AddToCell2_Left(StringTable.SHhuG63R74(3824), 1, 1);
				pdf.AddToCell2("");
				pdf.AddToCell2_Right("", 1, 1);
				pdf.AddToCell2_Right("", 1, 1);
				// A missing attribute falls back to string 386. Text that is not numeric makes
				// Convert.ToDecimal throw FormatException.
				decimal directCost = Convert.ToDecimal((!(itemElement.GetAttribute(StringTable.SHhuG63R74(25404)) == "")) ? itemElement.GetAttribute(StringTable.SHhuG63R74(25404)) : StringTable.SHhuG63R74(386));
				// Divisor for every per-unit quantity below; zero makes decimal division throw
				// DivideByZeroException as soon as a usage row is built.
				decimal itemQuantity = Convert.ToDecimal((!(itemElement.GetAttribute(StringTable.SHhuG63R74(244)) == "")) ? itemElement.GetAttribute(StringTable.SHhuG63R74(244)) : StringTable.SHhuG63R74(386));
				total += directCost;
				// Shows the raw attribute text, while total uses the parsed value.
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringTable.SHhuG63R74(25404))), 1, 1);
				pdf.AddToCell2("");
				pdf.AddToCell2(StringTable.SHhuG63R74(14794));
				pdf.AddToCell2_Left(StringTable.SHhuG63R74(28122), 1, 1);
				pdf.AddToCell2("");
				pdf.AddToCell2_Right("", 1, 1);
				decimal labourCost = Convert.ToDecimal((!(itemElement.GetAttribute(StringTable.SHhuG63R74(23938)) == "")) ? itemElement.GetAttribute(StringTable.SHhuG63R74(23938)) : StringTable.SHhuG63R74(386));
				decimal materialCost = Convert.ToDecimal((!(itemElement.GetAttribute(StringTable.SHhuG63R74(23948)) == "")) ? itemElement.GetAttribute(StringTable.SHhuG63R74(23948)) : StringTable.SHhuG63R74(386));
				decimal machineCost = Convert.ToDecimal((!(itemElement.GetAttribute(StringTable.SHhuG63R74(23958)) == "")) ? itemElement.GetAttribute(StringTable.SHhuG63R74(23958)) : StringTable.SHhuG63R74(386));
				// Shown rounded to two places, away from zero: 30.125 + 50 + 20 = 100.125 prints
				// as 100.13.
				decimal subtotal = labourCost + materialCost + machineCost;
				pdf.AddToCell2_Right("", 1, 1);
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subtotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdf.AddToCell2("");
				pdf.AddToCell2(StringTable.SHhuG63R74(26144));
				pdf.AddToCell2_Left(StringTable.SHhuG63R74(21500), 1, 1);
				pdf.AddToCell2("");
				pdf.AddToCell2_Right("", 1, 1);
				pdf.AddToCell2_Right("", 1, 1);
				// The labour row shows the raw attribute that was parsed into labourCost.
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringTable.SHhuG63R74(23938))), 1, 1);
				pdf.AddToCell2("");
				// The listings, the fee rows and the price-difference row exist only when node
				// 27588 is present. Without it the table holds the direct cost, subtotal, labour,
				// tax and total rows, and total is direct cost plus tax.
				if (itemNode.SelectSingleNode(StringTable.SHhuG63R74(27588)) != null)
				{
					int rowNumber = 1;
					// Lists entries whose resource has attribute 21434 equal to string 2308.
					// Entries with an empty or unknown id are skipped, and the numbering counts
					// only rows that are written.
					foreach (XmlNode entryNode in itemNode.SelectSingleNode(StringTable.SHhuG63R74(27588)).ChildNodes)
					{
						XmlElement entry = (XmlElement)entryNode;
						if (entry.GetAttribute(StringTable.SHhuG63R74(24726)) == "" || !materials.ContainsKey(entry.GetAttribute(StringTable.SHhuG63R74(24726))))
						{
							continue;
						}
						XmlNode resourceNode = materials[entry.GetAttribute(StringTable.SHhuG63R74(24726)).ToString()];
						XmlElement resource = (XmlElement)resourceNode;
						if (!(resource.GetAttribute(StringTable.SHhuG63R74(21434)) != StringTable.SHhuG63R74(2308)))
						{
							string unit = resource.GetAttribute(StringTable.SHhuG63R74(236));
							string name = resource.GetAttribute(StringTable.SHhuG63R74(1608));
							decimal price = Convert.ToDecimal((!(resource.GetAttribute(StringTable.SHhuG63R74(21462)) == "")) ? resource.GetAttribute(StringTable.SHhuG63R74(21462)) : StringTable.SHhuG63R74(386));
							pdf.AddToCell2(StringTable.SHhuG63R74(28136) + rowNumber++);
							pdf.AddToCell2_Left(name, 1, 1);
							pdf.AddToCell2(unit);
							pdf.AddToCell2_Right(PDFGenerate.ConvertJE(entry.GetAttribute(StringTable.SHhuG63R74(26200))), 1, 1);
							pdf.AddToCell2_Right(PDFGenerate.ConvertJE(price.ToString()), 1, 1);
							decimal amount = Convert.ToDecimal((!(entry.GetAttribute(StringTable.SHhuG63R74(26200)) == "")) ? entry.GetAttribute(StringTable.SHhuG63R74(26200)) : StringTable.SHhuG63R74(386));
							// Rounded only for display. Price 4.5 × amount 3.333 = 14.9985, which
							// prints as 15.00.
							decimal cost = price * amount;
							pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(cost, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdf.AddToCell2("");
						}
					}
					// The material row shows the raw attribute text that was parsed into
					// materialCost.
					pdf.AddToCell2(StringTable.SHhuG63R74(26214));
					pdf.AddToCell2_Left(StringTable.SHhuG63R74(21510), 1, 1);
					pdf.AddToCell2("");
					pdf.AddToCell2_Right("", 1, 1);
					pdf.AddToCell2_Right("", 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringTable.SHhuG63R74(23948))), 1, 1);
					pdf.AddToCell2("");
					rowNumber = 1;
					rows = new List<Entity_Zycl>();
					// Collects usages of resources that pass four tests and merges them by ItemId.
					// The numbering restarts at 1 with a new prefix.
					foreach (XmlElement usage in itemNode.SelectNodes(StringTable.SHhuG63R74(28152)))
					{
						// Read before the id check, so every usage needs attribute 244 on its
						// grandparent. A missing attribute makes the Attributes indexer return
						// null, and .Value then throws NullReferenceException.
						decimal parentQuantity = PDFCommon.ToDecimal((!(usage.ParentNode.ParentNode.Attributes[StringTable.SHhuG63R74(244)].Value == "")) ? usage.ParentNode.ParentNode.Attributes[StringTable.SHhuG63R74(244)].Value : StringTable.SHhuG63R74(386), 0m);
						if (!materials.ContainsKey(usage.GetAttribute(StringTable.SHhuG63R74(24726))))
						{
							continue;
						}
						XmlNode resourceNode = materials[usage.GetAttribute(StringTable.SHhuG63R74(24726))];
						XmlElement resource = (XmlElement)resourceNode;
						decimal usageAmount = Convert.ToDecimal((!(usage.GetAttribute(StringTable.SHhuG63R74(26200)) == "")) ? usage.GetAttribute(StringTable.SHhuG63R74(26200)) : StringTable.SHhuG63R74(386));
						decimal secondaryPrice = Convert.ToDecimal((!(resource.GetAttribute(StringTable.SHhuG63R74(28252)) == "")) ? resource.GetAttribute(StringTable.SHhuG63R74(28252)) : StringTable.SHhuG63R74(386));
						decimal price = Convert.ToDecimal((!(resource.GetAttribute(StringTable.SHhuG63R74(21462)) == "")) ? resource.GetAttribute(StringTable.SHhuG63R74(21462)) : StringTable.SHhuG63R74(386));
						string resourceType = resource.GetAttribute(StringTable.SHhuG63R74(21434));
						string unit = resource.GetAttribute(StringTable.SHhuG63R74(236));
						// Passes when the type is string 2314, the unit is not string 24938, and
						// attributes 28260 and 28278 both equal string 24636.
						if (!(resourceType != StringTable.SHhuG63R74(2314)) && !(unit == StringTable.SHhuG63R74(24938)) && !(resource.GetAttribute(StringTable.SHhuG63R74(28260)) != StringTable.SHhuG63R74(24636)) && !(resource.GetAttribute(StringTable.SHhuG63R74(28278)) != StringTable.SHhuG63R74(24636)))
						{
							decimal unitPrice = default(decimal);
							// When the resource has linked entries, those linked resources are
							// listed in its place, each scaled by its link quantity. Without
							// links, the resource itself is listed.
							XmlNodeList links = resourceNode.SelectNodes(StringTable.SHhuG63R74(28290));
							if (links.Count > 0)
							{
								foreach (XmlNode linkNode in links)
								{
									XmlElement link = (XmlElement)linkNode;
									if (!materials.ContainsKey(link.GetAttribute(StringTable.SHhuG63R74(24726))))
									{
										continue;
									}
									XmlNode linkedNode = materials[link.GetAttribute(StringTable.SHhuG63R74(24726)).ToString()];
									XmlElement linked = (XmlElement)linkedNode;
									// Find scans the list by ItemId. A repeated id only adds
									// quantity; the row keeps the UnitPrice set when it was first
									// created.
									Entity_Zycl row = rows.Find((Entity_Zycl candidate) => candidate.ItemId == link.GetAttribute(StringTable.SHhuG63R74(24726)));
									decimal linkedSecondaryPrice = Convert.ToDecimal((!(linked.GetAttribute(StringTable.SHhuG63R74(28252)) == "")) ? linked.GetAttribute(StringTable.SHhuG63R74(28252)) : StringTable.SHhuG63R74(386));
									decimal linkedPrice = Convert.ToDecimal((!(linked.GetAttribute(StringTable.SHhuG63R74(21462)) == "")) ? linked.GetAttribute(StringTable.SHhuG63R74(21462)) : StringTable.SHhuG63R74(386));
									// A nonzero secondary price chooses the lower of the two
									// prices. Price 12 with secondary 10 gives 10; with secondary
									// 15 it gives 12; with secondary 0 it gives 12.
									if (linkedSecondaryPrice != decimal.Zero)
									{
										unitPrice = ((!(linkedSecondaryPrice > linkedPrice)) ? linkedSecondaryPrice : linkedPrice);
									}
									else
									{
										unitPrice = linkedPrice;
									}
									if (row != null)
									{
										// Link quantity × usage amount × parent quantity ÷ item
										// quantity: 2 × 0.5 × 10 ÷ 5 = 2.
										row.Quantity += PDFCommon.ToDecimal((!(link.GetAttribute(StringTable.SHhuG63R74(244)) == "")) ? link.GetAttribute(StringTable.SHhuG63R74(244)) : StringTable.SHhuG63R74(386), 0m) * usageAmount * parentQuantity / itemQuantity;
										continue;
									}
									row = new Entity_Zycl();
									row.UnitPrice = unitPrice;
									row.ItemId = link.GetAttribute(StringTable.SHhuG63R74(24726));
									row.Name = linked.GetAttribute(StringTable.SHhuG63R74(1608));
									row.Unit = linked.GetAttribute(StringTable.SHhuG63R74(236));
									row.Quantity = PDFCommon.ToDecimal((!(link.GetAttribute(StringTable.SHhuG63R74(244)) == "")) ? link.GetAttribute(StringTable.SHhuG63R74(244)) : StringTable.SHhuG63R74(386), 0m) * usageAmount * parentQuantity / itemQuantity;
									rows.Add(row);
								}
							}
							else
							{
								if (secondaryPrice != decimal.Zero)
								{
									unitPrice = ((!(secondaryPrice > price)) ? secondaryPrice : price);
								}
								else
								{
									unitPrice = price;
								}
								Entity_Zycl row = rows.Find((Entity_Zycl candidate) => candidate.ItemId == usage.GetAttribute(StringTable.SHhuG63R74(24726)));
								if (row != null)
								{
									// Same scaling without the link factor: 0.5 × 10 ÷ 5 = 1.
									row.Quantity += usageAmount * parentQuantity / itemQuantity;
								}
								else
								{
									row = new Entity_Zycl();
									row.UnitPrice = unitPrice;
									row.ItemId = resource.GetAttribute(StringTable.SHhuG63R74(24726));
									row.Name = resource.GetAttribute(StringTable.SHhuG63R74(1608));
									row.Unit = unit;
									row.Quantity = usageAmount * parentQuantity / itemQuantity;
									rows.Add(row);
								}
							}
						}
					}
					// Rows print in first-seen order. Quantity is rounded to three places and
					// price to two. When the unit equals string 24662 the amount is divided by
					// 100: quantity 250 at 3 gives 7.50 instead of 750.00.
					foreach (Entity_Zycl row in rows)
					{
						if (row.Unit == StringTable.SHhuG63R74(24662))
						{
							pdf.AddToCell2(StringTable.SHhuG63R74(28316) + rowNumber++);
							pdf.AddToCell2_Left(row.Name, 1, 1);
							pdf.AddToCell2(row.Unit);
							pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(row.Quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(row.UnitPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(row.Quantity * row.UnitPrice / 100m, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdf.AddToCell2("");
						}
						else
						{
							pdf.AddToCell2(StringTable.SHhuG63R74(28316) + rowNumber++);
							pdf.AddToCell2_Left(row.Name, 1, 1);
							pdf.AddToCell2(row.Unit);
							pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(row.Quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(row.UnitPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(row.Quantity * row.UnitPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdf.AddToCell2("");
						}
					}
					pdf.AddToCell2(StringTable.SHhuG63R74(26290));
					pdf.AddToCell2_Left(StringTable.SHhuG63R74(28332), 1, 1);
					pdf.AddToCell2("");
					pdf.AddToCell2_Right("", 1, 1);
					pdf.AddToCell2_Right("", 1, 1);
					// Re-reads the attribute already parsed for the subtotal, so the value is the
					// same; here it is shown rounded to two places.
					machineCost = Convert.ToDecimal((!(itemElement.GetAttribute(StringTable.SHhuG63R74(23958)) == "")) ? itemElement.GetAttribute(StringTable.SHhuG63R74(23958)) : StringTable.SHhuG63R74(386));
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(machineCost, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdf.AddToCell2("");
					rows = new List<Entity_Zycl>();
					rowNumber = 1;
					// Machine listing: only resources whose attribute 21434 equals string 2320 are
					// collected, with no link expansion. Empty or unknown ids are skipped before
					// the grandparent is read.
					foreach (XmlElement usage in itemNode.SelectNodes(StringTable.SHhuG63R74(28152)))
					{
						if (usage.GetAttribute(StringTable.SHhuG63R74(24726)) == "")
						{
							continue;
						}
						if (!materials.ContainsKey(usage.GetAttribute(StringTable.SHhuG63R74(24726)).ToString()))
						{
							continue;
						}
						XmlNode resourceNode = materials[usage.GetAttribute(StringTable.SHhuG63R74(24726)).ToString()];
						XmlElement material = (XmlElement)resourceNode;
						// Parsed with Convert.ToDecimal, so unlike the previous listing,
						// non-numeric text throws instead of going through PDFCommon.ToDecimal.
						decimal parentQuantity = Convert.ToDecimal((!(usage.ParentNode.ParentNode.Attributes[StringTable.SHhuG63R74(244)].Value == "")) ? usage.ParentNode.ParentNode.Attributes[StringTable.SHhuG63R74(244)].Value : StringTable.SHhuG63R74(386));
						decimal price = Convert.ToDecimal((!(material.GetAttribute(StringTable.SHhuG63R74(21462)) == "")) ? material.GetAttribute(StringTable.SHhuG63R74(21462)) : StringTable.SHhuG63R74(386));
						decimal secondaryPrice = Convert.ToDecimal((!(material.GetAttribute(StringTable.SHhuG63R74(28252)) == "")) ? material.GetAttribute(StringTable.SHhuG63R74(28252)) : StringTable.SHhuG63R74(386));
						decimal unitPrice = default(decimal);
						// Same lower-price rule as the material listing: nonzero secondary 8
						// against price 9 gives 8.
						if (secondaryPrice != decimal.Zero)
						{
							unitPrice = ((!(secondaryPrice > price)) ? secondaryPrice : price);
						}
						else
						{
							unitPrice = price;
						}
						if (!(material.GetAttribute(StringTable.SHhuG63R74(21434)) != StringTable.SHhuG63R74(2320)))
						{
							Entity_Zycl row = rows.Find((Entity_Zycl candidate) => candidate.ItemId == material.GetAttribute(StringTable.SHhuG63R74(24726)));
							if (row != null)
							{
								// Usage amount × parent quantity ÷ item quantity, summed per
								// ItemId: usages of 1.5 and 0.5 under a parent of 4 with item
								// quantity 2 give 3 + 1 = 4.
								row.Quantity += PDFCommon.ToDecimal((!(usage.GetAttribute(StringTable.SHhuG63R74(26200)) == "")) ? usage.GetAttribute(StringTable.SHhuG63R74(26200)) : StringTable.SHhuG63R74(386), 0m) * parentQuantity / itemQuantity;
								continue;
							}
							row = new Entity_Zycl();
							row.UnitPrice = unitPrice;
							row.ItemId = material.GetAttribute(StringTable.SHhuG63R74(24726));
							row.Name = material.GetAttribute(StringTable.SHhuG63R74(1608));
							row.Unit = material.GetAttribute(StringTable.SHhuG63R74(236));
							row.Quantity = PDFCommon.ToDecimal((!(usage.GetAttribute(StringTable.SHhuG63R74(26200)) == "")) ? usage.GetAttribute(StringTable.SHhuG63R74(26200)) : StringTable.SHhuG63R74(386), 0m) * parentQuantity / itemQuantity;
							rows.Add(row);
						}
					}
					// Same printing rule as the material listing, including division by 100 for
					// unit string 24662, with prefix string 28342.
					foreach (Entity_Zycl row in rows)
					{
						if (row.Unit == StringTable.SHhuG63R74(24662))
						{
							pdf.AddToCell2(StringTable.SHhuG63R74(28342) + rowNumber++);
							pdf.AddToCell2_Left(row.Name, 1, 1);
							pdf.AddToCell2(row.Unit);
							pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(row.Quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(row.UnitPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(row.Quantity * row.UnitPrice / 100m, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdf.AddToCell2("");
						}
						else
						{
							pdf.AddToCell2(StringTable.SHhuG63R74(28342) + rowNumber++);
							pdf.AddToCell2_Left(row.Name, 1, 1);
							pdf.AddToCell2(row.Unit);
							pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(row.Quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(row.UnitPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(row.Quantity * row.UnitPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdf.AddToCell2("");
						}
					}
					// Four fee rows follow. This first one shows attributes 28358 and 23472 but is
					// not added to total; the next three are added.
					pdf.AddToCell2(StringTable.SHhuG63R74(26364));
					pdf.AddToCell2_Left(StringTable.SHhuG63R74(21534), 1, 1);
					pdf.AddToCell2(StringTable.SHhuG63R74(24662));
					pdf.AddToCell2_Right(itemElement.GetAttribute(StringTable.SHhuG63R74(28358)), 1, 1);
					pdf.AddToCell2_Right("", 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringTable.SHhuG63R74(23472))), 1, 1);
					pdf.AddToCell2("");
					pdf.AddToCell2(StringTable.SHhuG63R74(2314));
					pdf.AddToCell2_Left(StringTable.SHhuG63R74(3858), 1, 1);
					pdf.AddToCell2(StringTable.SHhuG63R74(24662));
					pdf.AddToCell2_Right(itemElement.GetAttribute(StringTable.SHhuG63R74(27856)), 1, 1);
					pdf.AddToCell2_Right("", 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringTable.SHhuG63R74(3908))), 1, 1);
					pdf.AddToCell2("");
					// Adds the parsed value of the attribute shown just above, 3908.
					decimal firstFee = Convert.ToDecimal((!(itemElement.GetAttribute(StringTable.SHhuG63R74(3908)) == "")) ? itemElement.GetAttribute(StringTable.SHhuG63R74(3908)) : StringTable.SHhuG63R74(386));
					total += firstFee;
					pdf.AddToCell2(StringTable.SHhuG63R74(2320));
					pdf.AddToCell2_Left(StringTable.SHhuG63R74(21548), 1, 1);
					pdf.AddToCell2(StringTable.SHhuG63R74(24662));
					pdf.AddToCell2_Right(itemElement.GetAttribute(StringTable.SHhuG63R74(27870)), 1, 1);
					pdf.AddToCell2_Right("", 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringTable.SHhuG63R74(3918))), 1, 1);
					pdf.AddToCell2("");
					// Adds the parsed value of attribute 3918, shown in the row above.
					decimal secondFee = Convert.ToDecimal((!(itemElement.GetAttribute(StringTable.SHhuG63R74(3918)) == "")) ? itemElement.GetAttribute(StringTable.SHhuG63R74(3918)) : StringTable.SHhuG63R74(386));
					total += secondFee;
					pdf.AddToCell2(StringTable.SHhuG63R74(14288));
					pdf.AddToCell2_Left(StringTable.SHhuG63R74(23876), 1, 1);
					pdf.AddToCell2("");
					pdf.AddToCell2_Right("", 1, 1);
					pdf.AddToCell2_Right("", 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringTable.SHhuG63R74(23968))), 1, 1);
					pdf.AddToCell2("");
					// Adds attribute 23968. Its row shows only an amount.
					decimal thirdFee = Convert.ToDecimal((!(itemElement.GetAttribute(StringTable.SHhuG63R74(23968)) == "")) ? itemElement.GetAttribute(StringTable.SHhuG63R74(23968)) : StringTable.SHhuG63R74(386));
					total += thirdFee;
					// Price-difference listing: rows of resources whose price exceeds a positive
					// secondary price, priced at the difference.
					rowNumber = 1;
					rows = new List<Entity_Zycl>();
					foreach (XmlElement usage in itemNode.SelectNodes(StringTable.SHhuG63R74(28152)))
					{
						decimal parentQuantity = Convert.ToDecimal((!(usage.ParentNode.ParentNode.Attributes[StringTable.SHhuG63R74(244)].Value == "")) ? usage.ParentNode.ParentNode.Attributes[StringTable.SHhuG63R74(244)].Value : StringTable.SHhuG63R74(386));
						if (!materials.ContainsKey(usage.GetAttribute(StringTable.SHhuG63R74(24726))))
						{
							continue;
						}
						XmlNode resourceNode = materials[usage.GetAttribute(StringTable.SHhuG63R74(24726))];
						XmlElement resource = (XmlElement)resourceNode;
						decimal usageAmount = Convert.ToDecimal((!(usage.GetAttribute(StringTable.SHhuG63R74(26200)) == "")) ? usage.GetAttribute(StringTable.SHhuG63R74(26200)) : StringTable.SHhuG63R74(386));
						decimal price = Convert.ToDecimal((!(resource.GetAttribute(StringTable.SHhuG63R74(21462)) == "")) ? resource.GetAttribute(StringTable.SHhuG63R74(21462)) : StringTable.SHhuG63R74(386));
						decimal secondaryPrice = Convert.ToDecimal((!(resource.GetAttribute(StringTable.SHhuG63R74(28252)) == "")) ? resource.GetAttribute(StringTable.SHhuG63R74(28252)) : StringTable.SHhuG63R74(386));
						string resourceType = resource.GetAttribute(StringTable.SHhuG63R74(21434));
						string unit = resource.GetAttribute(StringTable.SHhuG63R74(236));
						// Requires type string 2314, a unit other than string 24938, and price >
						// secondary > 0. Price 12 with secondary 10 passes with a unit price of 2;
						// quantity 3 then prints 6.00.
						if (resourceType == StringTable.SHhuG63R74(2314) && unit != StringTable.SHhuG63R74(24938) && secondaryPrice > decimal.Zero && price - secondaryPrice > decimal.Zero)
						{
							XmlNodeList links = resourceNode.SelectNodes(StringTable.SHhuG63R74(28290));
							// Each linked resource must pass the same price test on its own prices
							// and is skipped otherwise. The parent resource itself is never listed
							// when it has links.
							if (links.Count > 0)
							{
								foreach (XmlNode linkNode in links)
								{
									XmlElement link = (XmlElement)linkNode;
									if (!materials.ContainsKey(link.GetAttribute(StringTable.SHhuG63R74(24726))))
									{
										continue;
									}
									XmlNode linkedNode = materials[link.GetAttribute(StringTable.SHhuG63R74(24726)).ToString()];
									XmlElement linked = (XmlElement)linkedNode;
									decimal linkedPrice = PDFCommon.ToDecimal((!(linked.GetAttribute(StringTable.SHhuG63R74(21462)) == "")) ? linked.GetAttribute(StringTable.SHhuG63R74(21462)) : StringTable.SHhuG63R74(386), 0m);
									decimal linkedSecondaryPrice = PDFCommon.ToDecimal((!(linked.GetAttribute(StringTable.SHhuG63R74(28252)) == "")) ? linked.GetAttribute(StringTable.SHhuG63R74(28252)) : StringTable.SHhuG63R74(386), 0m);
									if (!(linkedSecondaryPrice > decimal.Zero) || !(linkedPrice - linkedSecondaryPrice > decimal.Zero))
									{
										continue;
									}
									Entity_Zycl row = rows.Find((Entity_Zycl candidate) => candidate.ItemId == link.GetAttribute(StringTable.SHhuG63R74(24726)));
									if (row != null)
									{
										row.Quantity += PDFCommon.ToDecimal((!(link.GetAttribute(StringTable.SHhuG63R74(244)) == "")) ? link.GetAttribute(StringTable.SHhuG63R74(244)) : StringTable.SHhuG63R74(386), 0m) * usageAmount * parentQuantity / itemQuantity;
										continue;
									}
									row = new Entity_Zycl();
									// Set only on creation; later merges of the same ItemId add
									// quantity without touching the price.
									row.UnitPrice = linkedPrice - linkedSecondaryPrice;
									row.ItemId = link.GetAttribute(StringTable.SHhuG63R74(24726));
									row.Name = linked.GetAttribute(StringTable.SHhuG63R74(1608));
									row.Unit = linked.GetAttribute(StringTable.SHhuG63R74(236));
									row.Quantity = PDFCommon.ToDecimal((!(link.GetAttribute(StringTable.SHhuG63R74(244)) == "")) ? link.GetAttribute(StringTable.SHhuG63R74(244)) : StringTable.SHhuG63R74(386), 0m) * usageAmount * parentQuantity / itemQuantity;
									rows.Add(row);
								}
							}
							else
							{
								Entity_Zycl row = rows.Find((Entity_Zycl candidate) => candidate.ItemId == usage.GetAttribute(StringTable.SHhuG63R74(24726)));
								if (row != null)
								{
									row.Quantity += usageAmount * parentQuantity / itemQuantity;
								}
								else
								{
									row = new Entity_Zycl();
									row.UnitPrice = price - secondaryPrice;
									row.ItemId = resource.GetAttribute(StringTable.SHhuG63R74(24726));
									row.Name = resource.GetAttribute(StringTable.SHhuG63R74(1608));
									row.Unit = unit;
									row.Quantity = usageAmount * parentQuantity / itemQuantity;
									rows.Add(row);
								}
							}
						}
					}
					// Same printing rule again, with prefix string 28402.
					foreach (Entity_Zycl row in rows)
					{
						if (row.Unit == StringTable.SHhuG63R74(24662))
						{
							pdf.AddToCell2(StringTable.SHhuG63R74(28402) + rowNumber++);
							pdf.AddToCell2_Left(row.Name, 1, 1);
							pdf.AddToCell2(row.Unit);
							pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(row.Quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(row.UnitPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(row.Quantity * row.UnitPrice / 100m, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdf.AddToCell2("");
						}
						else
						{
							pdf.AddToCell2(StringTable.SHhuG63R74(28402) + rowNumber++);
							pdf.AddToCell2_Left(row.Name, 1, 1);
							pdf.AddToCell2(row.Unit);
							pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(row.Quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(row.UnitPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(row.Quantity * row.UnitPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdf.AddToCell2("");
						}
					}
					// The price-difference row adds attribute 23980 to total. The listed rows
					// above only display; their amounts are not summed.
					pdf.AddToCell2(StringTable.SHhuG63R74(14774));
					pdf.AddToCell2_Left(StringTable.SHhuG63R74(23888), 1, 1);
					pdf.AddToCell2("");
					pdf.AddToCell2_Right("", 1, 1);
					pdf.AddToCell2_Right("", 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringTable.SHhuG63R74(23980))), 1, 1);
					pdf.AddToCell2("");
					decimal priceDifference = Convert.ToDecimal((!(itemElement.GetAttribute(StringTable.SHhuG63R74(23980)) == "")) ? itemElement.GetAttribute(StringTable.SHhuG63R74(23980)) : StringTable.SHhuG63R74(386));
					total += priceDifference;
					// Second pass over the 27588 entries. It selects resources whose attribute
					// 28260 equals string 24684, prices them with the lower-price rule, and shows
					// the entry amount as raw text.
					if (itemNode.SelectSingleNode(StringTable.SHhuG63R74(27588)) != null)
					{
						rowNumber = 1;
						foreach (XmlNode entryNode in itemNode.SelectSingleNode(StringTable.SHhuG63R74(27588)).ChildNodes)
						{
							XmlElement entry = (XmlElement)entryNode;
							if (entry.GetAttribute(StringTable.SHhuG63R74(24726)) == "" || !materials.ContainsKey(entry.GetAttribute(StringTable.SHhuG63R74(24726))))
							{
								continue;
							}
							XmlNode resourceNode = materials[entry.GetAttribute(StringTable.SHhuG63R74(24726)).ToString()];
							XmlElement resource = (XmlElement)resourceNode;
							if (resource.GetAttribute(StringTable.SHhuG63R74(28260)) == StringTable.SHhuG63R74(24684))
							{
								string unit = resource.GetAttribute(StringTable.SHhuG63R74(236));
								string name = resource.GetAttribute(StringTable.SHhuG63R74(1608));
								decimal price = Convert.ToDecimal((!(resource.GetAttribute(StringTable.SHhuG63R74(21462)) == "")) ? resource.GetAttribute(StringTable.SHhuG63R74(21462)) : StringTable.SHhuG63R74(386));
								decimal secondaryPrice = Convert.ToDecimal((!(resource.GetAttribute(StringTable.SHhuG63R74(28252)) == "")) ? resource.GetAttribute(StringTable.SHhuG63R74(28252)) : StringTable.SHhuG63R74(386));
								decimal amount = Convert.ToDecimal((!(entry.GetAttribute(StringTable.SHhuG63R74(26200)) == "")) ? entry.GetAttribute(StringTable.SHhuG63R74(26200)) : StringTable.SHhuG63R74(386));
								decimal unitPrice = default(decimal);
								if (secondaryPrice != decimal.Zero)
								{
									unitPrice = ((!(secondaryPrice > price)) ? secondaryPrice : price);
								}
								else
								{
									unitPrice = price;
								}
								pdf.AddToCell2(StringTable.SHhuG63R74(28410) + rowNumber++);
								pdf.AddToCell2_Left(name, 1, 1);
								pdf.AddToCell2(unit);
								pdf.AddToCell2_Right(PDFGenerate.ConvertJE(entry.GetAttribute(StringTable.SHhuG63R74(26200))), 1, 1);
								pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(unitPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
								// Line amount = chosen unit price × entry amount, rounded to two
								// places: 10 × 2.5 = 25.00.
								pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(unitPrice * amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
								pdf.AddToCell2("");
							}
						}
					}
				}
				// The tax row is written whether or not node 27588 exists. Attribute 27900 goes in
				// the quantity column, the price column is blank, and attribute 3926 goes in the
				// amount column.
				pdf.AddToCell2(StringTable.SHhuG63R74(14780));
				pdf.AddToCell2_Left(StringTable.SHhuG63R74(3876), 1, 1);
				pdf.AddToCell2(StringTable.SHhuG63R74(24662));
				pdf.AddToCell2_Right(itemElement.GetAttribute(StringTable.SHhuG63R74(27900)), 1, 1);
				pdf.AddToCell2("");
				decimal taxCost = Convert.ToDecimal((!(itemElement.GetAttribute(StringTable.SHhuG63R74(3926)) == "")) ? itemElement.GetAttribute(StringTable.SHhuG63R74(3926)) : StringTable.SHhuG63R74(386));
				total += taxCost;
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringTable.SHhuG63R74(3926))), 1, 1);
				pdf.AddToCell2("");
				pdf.AddToCell2("");
				// Final row: label string 1258 in the name column and the rounded total in the
				// amount column.
				pdf.AddToCell2(StringTable.SHhuG63R74(1258));
				pdf.AddToCell2("");
				pdf.AddToCell2("");
				pdf.AddToCell2("");
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdf.AddToCell2("");
				// The finished table goes into the shared section, which is flushed only at the
				// checkpoints below or by WriteReport.
				pdf.AddInSection(table, section);
				pdf.NewSectionPage(section);
				// Every fiftieth table of this call, pending content is copied to the document,
				// the section is cleared, and a collection is forced. With 120 items, flushes
				// happen after the 50th and 100th; the last 20 stay in the section until a later
				// flush.
				tableCount++;
				if (tableCount % 50 != 0)
				{
					continue;
				}
				foreach (IElement pdfElement in section)
				{
					pdf.document.Add(pdfElement);
				}
				(section).Clear();
				GC.Collect();
			}
		}

		/// <summary>
		/// One merged line of a listing. ItemId is the merge key, Quantity accumulates across
		/// usages, and UnitPrice, Name and Unit are copied once when the row is created. Unit also
		/// decides whether the printed amount is divided by 100.
		/// </summary>
		public class Entity_Zycl
		{
			public string ItemId { get; set; }

			public decimal Quantity { get; set; }

			public string Name { get; set; }

			public decimal UnitPrice { get; set; }

			public string Unit { get; set; }
		}
	}
}
