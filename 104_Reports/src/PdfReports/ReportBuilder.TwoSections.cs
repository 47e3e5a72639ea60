/*
 * Builds two report sections, each with a title, a subtitle line made from cache fields, and one
 * nine-column table filled from two XML node lists read through the cache. Both section writers
 * share CreateTable for the header row, then walk the first list and the second list in turn. A
 * child with a given local name is a group with its own header row, item rows and subtotal; any
 * other child is one item row. Decimal totals are kept per group, per list and for the whole
 * table, and are written as subtotal rows and a closing grand-total row. Font settings live in o,
 * so each SetFont call must come before the text it should style.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using StringResources;

namespace PdfReports
{
	public partial class ReportBuilder
	{
		/// <summary>
		/// Creates the nine-column table used by both sections and fills its one header row: six
		/// plain header cells, then a nested table placed as a cell spanning the last three
		/// columns, so the row holds 6 + 3 = 9 columns. Neither caller changes the font after this
		/// call, so the 9-point setting made here also applies to every row they add later.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateTable(PDFGenerate o, GlobalCache cache)
		{
			o.SetFont(TextLookup.GetString(565824), 9f);
			// Relative widths that sum to 20: the fourth column gets 4/20 = 20% of the table
			// width, and the first and fifth columns get 1/20 = 5% each.
			float[] widths = new float[] { 1f, 3f, 3f, 4f, 1f, 2f, 2f, 2f, 2f };
			PdfPTable table = o.CreatePDFTable(9, widths);
			// HeaderRows = 1 makes iTextSharp repeat the first row at the top of each page the
			// table runs onto. This depends on the six cells plus the three-column nested cell
			// filling exactly that one row.
			table.HeaderRows = 1;
			o.AddToCell2(TextLookup.GetString(565832));
			o.AddToCell2(TextLookup.GetString(565840));
			o.AddToCell2(TextLookup.GetString(565852));
			o.AddToCell2(TextLookup.GetString(565860));
			o.AddToCell2(TextLookup.GetString(565876));
			o.AddToCell2(TextLookup.GetString(565890));
			// The widths variable is reused for the nested table, which has three equal columns of
			// 2 each.
			widths = new float[] { 2f, 2f, 2f };
			PdfPTable subTable = o.CreatePDFTable(widths);
			// With the (1, 3) and (2, 1) arguments, the five nested cells fill 3 + 2 + 2 + 1 + 1 =
			// 9 slots of a three-by-three grid. A top cell crosses all three columns, two cells
			// each cover two rows on the left, and two single cells stack in the right column.
			subTable.AddCell(o.CreateCell2(TextLookup.GetString(565900), 1, 3));
			subTable.AddCell(o.CreateCell2(TextLookup.GetString(565918), 2, 1));
			subTable.AddCell(o.CreateCell2(TextLookup.GetString(565930), 2, 1));
			subTable.AddCell(o.CreateCell2(TextLookup.GetString(565938)));
			subTable.AddCell(o.CreateCell2(TextLookup.GetString(565946)));
			// The nested table goes in as one cell with span arguments (1, 3), taking the last
			// three of the nine columns and completing the header row.
			o.AddToCell2((IElement)subTable, 1, 3);
			return table;
		}

		/// <summary>
		/// Writes one titled section whose table lists items from two XML node lists, with group
		/// subtotals, a subtotal after each list and a final grand total. The amounts in item rows
		/// are attribute text passed to ConvertJE without being parsed. Only the totals are parsed,
		/// summed as decimal and rounded.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public static void WriteFirstSection(PDFGenerate o, GlobalCache cache)
		{
			// The section is created with cache.chap, so it attaches to whatever chapter the
			// shared cache holds when this method runs.
			Section section = o.CreateSection(TextLookup.GetString(565956), 1, cache.chap);
			// Style argument 1 and 18 points apply to the title paragraph made next. The SetFont
			// that follows drops back to 9 points before the subtitle phrase is built.
			o.SetFont(TextLookup.GetString(566018), 18f, 1);
			o.AddInSection(o.CreateParagraph(1, TextLookup.GetString(566026)), section);
			o.SetFont(TextLookup.GetString(566068), 9f);
			Phrase phrase = o.CreatePhrase(TextLookup.GetString(566076));
			// The subtitle chunk joins cache.strXMMC and cache.strDwgcMC around a looked-up string
			// and is appended to the fixed phrase.
			Chunk chunk = o.CreateChunk(cache.strXMMC + TextLookup.GetString(566090) + cache.strDwgcMC);
			o.AddInSection(o.AddChunk(phrase, chunk), section);
			// CreateTable must run before any AddToCell2 call, because those calls name no table.
			// The table it returns is added to the section only at the end, once every row exists.
			PdfPTable table = CreateTable(o, cache);
			// ReadNode_Temp must return a node, since its ChildNodes are walked at once. Every
			// child, and every grandchild under a group, is cast to XmlElement, so a text or
			// comment node there throws InvalidCastException.
			XmlNode xmlNode = cache.ReadNode_Temp(TextLookup.GetString(566096));
			// Totals come in pairs A and B at three levels. Grand totals run across both lists,
			// part totals cover one list each, and group totals, declared inside the loop, restart
			// for each group. Decimal keeps a sum such as 0.1 + 0.2 at exactly 0.3 before display
			// rounding.
			decimal grandTotalA = default(decimal);
			decimal grandTotalB = default(decimal);
			decimal firstPartTotalA = default(decimal);
			decimal firstPartTotalB = default(decimal);
			decimal secondPartTotalA = default(decimal);
			decimal secondPartTotalB = default(decimal);
			// rowIndex numbers only item rows and is never reset, so numbering runs on from the
			// first list into the second. For a first list holding a two-item group and one plain
			// item, the items get 1, 2 and 3, and the second list starts at 4.
			int rowIndex = 1;
			foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
			{
				XmlElement xmlEle = (XmlElement)xmlNode2;
				// A child with this local name is a group: it gets a header row, one row per
				// grandchild and a subtotal row. Any other child is a single item row, handled in
				// the else branch.
				if (xmlNode2.LocalName == TextLookup.GetString(566122))
				{
					// Group header row: two blanks, the group's attribute in a cell spanning two
					// columns, then five blanks, filling 2 + 2 + 5 = 9 columns. Changing any of
					// these counts shifts every later row out of its columns.
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2(xmlEle.GetAttribute(TextLookup.GetString(566134)), 1, 2);
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2("");
					// These sums start at zero for each group and appear only in that group's
					// subtotal row.
					decimal groupTotalA = default(decimal);
					decimal groupTotalB = default(decimal);
					foreach (XmlNode childNode in xmlNode2.ChildNodes)
					{
						// xmlEle is reused for each grandchild, so after this loop it no longer
						// points at the group element. The group's subtotal row below does not
						// read it.
						xmlEle = (XmlElement)childNode;
						// Each sum converts an attribute with Convert.ToDecimal and falls back to
						// a looked-up string when the tested attribute is empty. Convert.ToDecimal
						// parses with the current culture and throws FormatException on
						// non-numeric text, which leaves the method before the table reaches the
						// section. Each grandchild adds to its part, the grand total and its
						// group.
						firstPartTotalA += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(566142)) == "" ? TextLookup.GetString(566166) : xmlEle.GetAttribute(TextLookup.GetString(566154)));
						grandTotalA += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(566172)) == "" ? TextLookup.GetString(566196) : xmlEle.GetAttribute(TextLookup.GetString(566184)));
						groupTotalA += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(566202)) == "" ? TextLookup.GetString(566226) : xmlEle.GetAttribute(TextLookup.GetString(566214)));
						groupTotalB += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(566232)) == "" ? TextLookup.GetString(566252) : xmlEle.GetAttribute(TextLookup.GetString(566242)));
						firstPartTotalB += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(566258)) == "" ? TextLookup.GetString(566278) : xmlEle.GetAttribute(TextLookup.GetString(566268)));
						grandTotalB += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(566284)) == "" ? TextLookup.GetString(566304) : xmlEle.GetAttribute(TextLookup.GetString(566294)));
						// Item row: a running number, two plain cells, two left-aligned cells, one
						// plain cell and four right-aligned amounts, nine cells in all. The
						// amounts are raw attribute text sent through ConvertJE, unlike the
						// rounded totals.
						o.AddToCell2(rowIndex++.ToString());
						o.AddToCell2(xmlEle.GetAttribute(TextLookup.GetString(566310)));
						o.AddToCell2_Left(xmlEle.GetAttribute(TextLookup.GetString(566322)), 1, 1);
						o.AddToCell2_Left(xmlEle.GetAttribute(TextLookup.GetString(566330)), 1, 1);
						o.AddToCell2(xmlEle.GetAttribute(TextLookup.GetString(566342)));
						o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlEle.GetAttribute(TextLookup.GetString(566350))), 1, 1);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlEle.GetAttribute(TextLookup.GetString(566358))), 1, 1);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlEle.GetAttribute(TextLookup.GetString(566370))), 1, 1);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlEle.GetAttribute(TextLookup.GetString(566382))), 1, 1);
					}
					// Group subtotal row: two blanks, a two-column label, three blanks and two
					// totals, for 2 + 2 + 3 + 2 = 9 columns. AwayFromZero rounding shows 12.345 as
					// 12.35, where the default banker's rounding would give 12.34.
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2(TextLookup.GetString(566392), 1, 2);
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(groupTotalA, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(groupTotalB, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				}
				else
				{
					// A plain item in the first list adds only to the first-part and grand totals,
					// because there is no group around it.
					firstPartTotalA += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(566404)) == "" ? TextLookup.GetString(566428) : xmlEle.GetAttribute(TextLookup.GetString(566416)));
					grandTotalA += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(566434)) == "" ? TextLookup.GetString(566458) : xmlEle.GetAttribute(TextLookup.GetString(566446)));
					firstPartTotalB += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(566464)) == "" ? TextLookup.GetString(566484) : xmlEle.GetAttribute(TextLookup.GetString(566474)));
					grandTotalB += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(566490)) == "" ? TextLookup.GetString(566510) : xmlEle.GetAttribute(TextLookup.GetString(566500)));
					o.AddToCell2(rowIndex++.ToString());
					o.AddToCell2(xmlEle.GetAttribute(TextLookup.GetString(566516)));
					o.AddToCell2_Left(xmlEle.GetAttribute(TextLookup.GetString(566528)), 1, 1);
					o.AddToCell2_Left(xmlEle.GetAttribute(TextLookup.GetString(566536)), 1, 1);
					o.AddToCell2(xmlEle.GetAttribute(TextLookup.GetString(566548)));
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlEle.GetAttribute(TextLookup.GetString(566556))), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlEle.GetAttribute(TextLookup.GetString(566564))), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlEle.GetAttribute(TextLookup.GetString(566576))), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlEle.GetAttribute(TextLookup.GetString(566588))), 1, 1);
				}
			}
			// First-part subtotal row, using the same nine-column layout as a group subtotal. It
			// is written after the whole first list and before the second list is read.
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2(TextLookup.GetString(566598), 1, 2);
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(firstPartTotalA, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(firstPartTotalB, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			// xmlNode is reused for the second list, which must also be present. Its items
			// continue the same table under the same header and keep counting rowIndex.
			xmlNode = cache.ReadNode_Temp(TextLookup.GetString(566614));
			foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
			{
				XmlElement xmlEle = (XmlElement)xmlNode2;
				if (xmlNode2.LocalName == TextLookup.GetString(566650))
				{
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2(xmlEle.GetAttribute(TextLookup.GetString(566666)), 1, 2);
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2("");
					decimal groupTotalA = default(decimal);
					decimal groupTotalB = default(decimal);
					foreach (XmlNode childNode in xmlNode2.ChildNodes)
					{
						// Here the grandchild gets its own variable, so xmlEle still refers to the
						// group element for the rest of this branch.
						XmlElement childEle = (XmlElement)childNode;
						o.AddToCell2(rowIndex++.ToString());
						o.AddToCell2(childEle.GetAttribute(TextLookup.GetString(566674)));
						o.AddToCell2_Left(childEle.GetAttribute(TextLookup.GetString(566686)), 1, 1);
						o.AddToCell2_Left(childEle.GetAttribute(TextLookup.GetString(566694)), 1, 1);
						o.AddToCell2(childEle.GetAttribute(TextLookup.GetString(566706)));
						// Each grandchild of the second list adds to the second-part, grand and
						// group totals. The first-part totals are already written and are not
						// touched again.
						secondPartTotalA += Convert.ToDecimal(childEle.GetAttribute(TextLookup.GetString(566714)) == "" ? TextLookup.GetString(566738) : childEle.GetAttribute(TextLookup.GetString(566726)));
						grandTotalA += Convert.ToDecimal(childEle.GetAttribute(TextLookup.GetString(566744)) == "" ? TextLookup.GetString(566768) : childEle.GetAttribute(TextLookup.GetString(566756)));
						secondPartTotalB += Convert.ToDecimal(childEle.GetAttribute(TextLookup.GetString(566774)) == "" ? TextLookup.GetString(566794) : childEle.GetAttribute(TextLookup.GetString(566784)));
						grandTotalB += Convert.ToDecimal(childEle.GetAttribute(TextLookup.GetString(566800)) == "" ? TextLookup.GetString(566820) : childEle.GetAttribute(TextLookup.GetString(566810)));
						groupTotalA += Convert.ToDecimal(childEle.GetAttribute(TextLookup.GetString(566826)) == "" ? TextLookup.GetString(566850) : childEle.GetAttribute(TextLookup.GetString(566838)));
						groupTotalB += Convert.ToDecimal(childEle.GetAttribute(TextLookup.GetString(566856)) == "" ? TextLookup.GetString(566876) : childEle.GetAttribute(TextLookup.GetString(566866)));
						o.AddToCell2_Right(PDFGenerate.ConvertJE(childEle.GetAttribute(TextLookup.GetString(566882))), 1, 1);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(childEle.GetAttribute(TextLookup.GetString(566890))), 1, 1);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(childEle.GetAttribute(TextLookup.GetString(566902))), 1, 1);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(childEle.GetAttribute(TextLookup.GetString(566914))), 1, 1);
					}
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2(TextLookup.GetString(566924), 1, 2);
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(groupTotalA, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(groupTotalB, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				}
				else
				{
					// A plain item of the second list adds to the grand and second-part totals
					// only.
					grandTotalA += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(566936)) == "" ? TextLookup.GetString(566960) : xmlEle.GetAttribute(TextLookup.GetString(566948)));
					grandTotalB += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(566966)) == "" ? TextLookup.GetString(566986) : xmlEle.GetAttribute(TextLookup.GetString(566976)));
					secondPartTotalA += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(566992)) == "" ? TextLookup.GetString(567016) : xmlEle.GetAttribute(TextLookup.GetString(567004)));
					secondPartTotalB += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(567022)) == "" ? TextLookup.GetString(567042) : xmlEle.GetAttribute(TextLookup.GetString(567032)));
					o.AddToCell2(rowIndex++.ToString());
					o.AddToCell2(xmlEle.GetAttribute(TextLookup.GetString(567048)));
					o.AddToCell2_Left(xmlEle.GetAttribute(TextLookup.GetString(567060)), 1, 1);
					o.AddToCell2_Left(xmlEle.GetAttribute(TextLookup.GetString(567068)), 1, 1);
					o.AddToCell2(xmlEle.GetAttribute(TextLookup.GetString(567080)));
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlEle.GetAttribute(TextLookup.GetString(567088))), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlEle.GetAttribute(TextLookup.GetString(567096))), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlEle.GetAttribute(TextLookup.GetString(567108))), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlEle.GetAttribute(TextLookup.GetString(567120))), 1, 1);
				}
			}
			// Second-part subtotal row, laid out like the first. It follows the loop so that every
			// second-list item is counted.
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2(TextLookup.GetString(567130), 1, 2);
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(secondPartTotalA, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(secondPartTotalB, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			// Closing row: a label spanning seven columns, then the grand totals in the last two,
			// for 7 + 2 = 9. The grand totals are their own running sums, read from each item's
			// attributes, not computed from the two part totals.
			o.AddToCell2(TextLookup.GetString(567146), 1, 7);
			o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(grandTotalA, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(grandTotalB, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			// The table joins the section only after its last row. NewSectionPage is then called
			// on the section as the method's final step.
			o.AddInSection(table, section);
			o.NewSectionPage(section);
		}

		/// <summary>
		/// Writes a section with the same title block, header, two-list walk and total rows as
		/// WriteFirstSection, but uses its own node and attribute lookup ids. For each item it
		/// parses the four displayed amounts itself and rounds them before ConvertJE: the quantity
		/// to three decimals and three values to two.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public static void WriteSecondSection(PDFGenerate o, GlobalCache cache)
		{
			// The section again attaches to cache.chap. The same font order holds: 18 points with
			// style 1 for the title, then 9 points for the subtitle and the table.
			Section section = o.CreateSection(TextLookup.GetString(567154), 1, cache.chap);
			o.SetFont(TextLookup.GetString(567216), 18f, 1);
			o.AddInSection(o.CreateParagraph(1, TextLookup.GetString(567224)), section);
			o.SetFont(TextLookup.GetString(567266), 9f);
			Phrase phrase = o.CreatePhrase(TextLookup.GetString(567274));
			Chunk chunk = o.CreateChunk(cache.strXMMC + TextLookup.GetString(567288) + cache.strDwgcMC);
			o.AddInSection(o.AddChunk(phrase, chunk), section);
			PdfPTable table = CreateTable(o, cache);
			XmlNode xmlNode = cache.ReadNode_Temp(TextLookup.GetString(567294));
			decimal grandTotalA = default(decimal);
			decimal grandTotalB = default(decimal);
			// quantity is declared once but is assigned, not summed, for each item, so it holds
			// only the current row's value. No total is kept for it.
			decimal quantity = default(decimal);
			decimal firstPartTotalA = default(decimal);
			decimal firstPartTotalB = default(decimal);
			decimal secondPartTotalA = default(decimal);
			decimal secondPartTotalB = default(decimal);
			int rowIndex = 1;
			foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
			{
				XmlElement xmlEle = (XmlElement)xmlNode2;
				// This is the same group test as in the first section, with this method's own
				// lookup id. The group rows use the same nine-column layout and spans.
				if (xmlNode2.LocalName == TextLookup.GetString(567320))
				{
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2(xmlEle.GetAttribute(TextLookup.GetString(567332)), 1, 2);
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2("");
					decimal groupTotalA = default(decimal);
					decimal groupTotalB = default(decimal);
					foreach (XmlNode childNode in xmlNode2.ChildNodes)
					{
						// The grandchild overwrites xmlEle here too, so the group element is not
						// reachable after this loop.
						xmlEle = (XmlElement)childNode;
						// The shown quantity and values and the running totals come from separate
						// attribute reads. A row's displayed numbers and what it adds to the
						// totals are therefore parsed independently, and each parse can throw
						// FormatException on its own.
						quantity = Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(567340)) == "" ? TextLookup.GetString(567356) : xmlEle.GetAttribute(TextLookup.GetString(567348)));
						firstPartTotalA += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(567362)) == "" ? TextLookup.GetString(567386) : xmlEle.GetAttribute(TextLookup.GetString(567374)));
						firstPartTotalB += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(567392)) == "" ? TextLookup.GetString(567412) : xmlEle.GetAttribute(TextLookup.GetString(567402)));
						grandTotalA += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(567418)) == "" ? TextLookup.GetString(567442) : xmlEle.GetAttribute(TextLookup.GetString(567430)));
						groupTotalB += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(567448)) == "" ? TextLookup.GetString(567468) : xmlEle.GetAttribute(TextLookup.GetString(567458)));
						groupTotalA += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(567474)) == "" ? TextLookup.GetString(567498) : xmlEle.GetAttribute(TextLookup.GetString(567486)));
						grandTotalB += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(567504)) == "" ? TextLookup.GetString(567524) : xmlEle.GetAttribute(TextLookup.GetString(567514)));
						// valueA, valueB and valueC are local to each item and feed only the three
						// right-aligned cells after the quantity.
						decimal valueA = Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(567530)) == "" ? TextLookup.GetString(567554) : xmlEle.GetAttribute(TextLookup.GetString(567542)));
						decimal valueB = Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(567560)) == "" ? TextLookup.GetString(567584) : xmlEle.GetAttribute(TextLookup.GetString(567572)));
						decimal valueC = Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(567590)) == "" ? TextLookup.GetString(567610) : xmlEle.GetAttribute(TextLookup.GetString(567600)));
						o.AddToCell2(rowIndex++.ToString());
						o.AddToCell2(xmlEle.GetAttribute(TextLookup.GetString(567616)));
						o.AddToCell2_Left(xmlEle.GetAttribute(TextLookup.GetString(567628)), 1, 1);
						o.AddToCell2_Left(xmlEle.GetAttribute(TextLookup.GetString(567636)), 1, 1);
						o.AddToCell2(xmlEle.GetAttribute(TextLookup.GetString(567648)));
						// Quantity is rounded to three places and values to two, both
						// AwayFromZero: 1.2345 shows as 1.235 and 2.005 as 2.01. Rounding happens
						// before ConvertJE, whereas the first section passes raw text.
						o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(valueA, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(valueB, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(valueC, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					}
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2(TextLookup.GetString(567656), 1, 2);
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(groupTotalA, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(groupTotalB, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				}
				else
				{
					// A plain first-list item builds the same row and first-part and grand sums as
					// a grouped item, without group totals.
					quantity = Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(567668)) == "" ? TextLookup.GetString(567684) : xmlEle.GetAttribute(TextLookup.GetString(567676)));
					grandTotalA += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(567690)) == "" ? TextLookup.GetString(567714) : xmlEle.GetAttribute(TextLookup.GetString(567702)));
					grandTotalB += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(567720)) == "" ? TextLookup.GetString(567740) : xmlEle.GetAttribute(TextLookup.GetString(567730)));
					firstPartTotalA += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(567746)) == "" ? TextLookup.GetString(567770) : xmlEle.GetAttribute(TextLookup.GetString(567758)));
					firstPartTotalB += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(567776)) == "" ? TextLookup.GetString(567796) : xmlEle.GetAttribute(TextLookup.GetString(567786)));
					decimal valueA = Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(567802)) == "" ? TextLookup.GetString(567826) : xmlEle.GetAttribute(TextLookup.GetString(567814)));
					decimal valueB = Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(567832)) == "" ? TextLookup.GetString(567856) : xmlEle.GetAttribute(TextLookup.GetString(567844)));
					decimal valueC = Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(567862)) == "" ? TextLookup.GetString(567882) : xmlEle.GetAttribute(TextLookup.GetString(567872)));
					o.AddToCell2(rowIndex++.ToString());
					o.AddToCell2(xmlEle.GetAttribute(TextLookup.GetString(567888)));
					o.AddToCell2_Left(xmlEle.GetAttribute(TextLookup.GetString(567900)), 1, 1);
					o.AddToCell2_Left(xmlEle.GetAttribute(TextLookup.GetString(567908)), 1, 1);
					o.AddToCell2(xmlEle.GetAttribute(TextLookup.GetString(567920)));
					o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(valueA, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(valueB, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(valueC, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				}
			}
			// First-part subtotal row, written once the whole first list has been summed.
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2(TextLookup.GetString(567928), 1, 2);
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(firstPartTotalA, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(firstPartTotalB, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			// The second list is read with its own lookup id and continues the same table and row
			// numbering.
			xmlNode = cache.ReadNode_Temp(TextLookup.GetString(567944));
			foreach (XmlNode childNode2 in xmlNode.ChildNodes)
			{
				XmlElement xmlEle = (XmlElement)childNode2;
				if (childNode2.LocalName == TextLookup.GetString(567980))
				{
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2(xmlEle.GetAttribute(TextLookup.GetString(567996)), 1, 2);
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2("");
					decimal groupTotalA = default(decimal);
					decimal groupTotalB = default(decimal);
					foreach (XmlNode childNode3 in childNode2.ChildNodes)
					{
						// valueC, valueA and valueB are parsed before the text cells and quantity
						// after them. All are ready before the four right-aligned cells, so the
						// cell order stays: number, text cells, quantity, then the values.
						XmlElement xmlElement = (XmlElement)childNode3;
						decimal valueC = Convert.ToDecimal(xmlElement.GetAttribute(TextLookup.GetString(568004)) == "" ? TextLookup.GetString(568024) : xmlElement.GetAttribute(TextLookup.GetString(568014)));
						decimal valueA = Convert.ToDecimal(xmlElement.GetAttribute(TextLookup.GetString(568030)) == "" ? TextLookup.GetString(568054) : xmlElement.GetAttribute(TextLookup.GetString(568042)));
						decimal valueB = Convert.ToDecimal(xmlElement.GetAttribute(TextLookup.GetString(568060)) == "" ? TextLookup.GetString(568084) : xmlElement.GetAttribute(TextLookup.GetString(568072)));
						o.AddToCell2(rowIndex++.ToString());
						o.AddToCell2(xmlElement.GetAttribute(TextLookup.GetString(568090)));
						o.AddToCell2_Left(xmlElement.GetAttribute(TextLookup.GetString(568102)), 1, 1);
						o.AddToCell2_Left(xmlElement.GetAttribute(TextLookup.GetString(568110)), 1, 1);
						o.AddToCell2(xmlElement.GetAttribute(TextLookup.GetString(568122)));
						// A second-list grandchild adds to the second-part, grand and group
						// totals, and never to the first-part totals.
						secondPartTotalA += Convert.ToDecimal(xmlElement.GetAttribute(TextLookup.GetString(568130)) == "" ? TextLookup.GetString(568154) : xmlElement.GetAttribute(TextLookup.GetString(568142)));
						grandTotalA += Convert.ToDecimal(xmlElement.GetAttribute(TextLookup.GetString(568160)) == "" ? TextLookup.GetString(568184) : xmlElement.GetAttribute(TextLookup.GetString(568172)));
						secondPartTotalB += Convert.ToDecimal(xmlElement.GetAttribute(TextLookup.GetString(568190)) == "" ? TextLookup.GetString(568210) : xmlElement.GetAttribute(TextLookup.GetString(568200)));
						grandTotalB += Convert.ToDecimal(xmlElement.GetAttribute(TextLookup.GetString(568216)) == "" ? TextLookup.GetString(568236) : xmlElement.GetAttribute(TextLookup.GetString(568226)));
						quantity = Convert.ToDecimal(xmlElement.GetAttribute(TextLookup.GetString(568242)) == "" ? TextLookup.GetString(568258) : xmlElement.GetAttribute(TextLookup.GetString(568250)));
						groupTotalA += Convert.ToDecimal(xmlElement.GetAttribute(TextLookup.GetString(568264)) == "" ? TextLookup.GetString(568288) : xmlElement.GetAttribute(TextLookup.GetString(568276)));
						groupTotalB += Convert.ToDecimal(xmlElement.GetAttribute(TextLookup.GetString(568294)) == "" ? TextLookup.GetString(568314) : xmlElement.GetAttribute(TextLookup.GetString(568304)));
						o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(valueA, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(valueB, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(valueC, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					}
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2(TextLookup.GetString(568320), 1, 2);
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2("");
					o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(groupTotalA, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(groupTotalB, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				}
				else
				{
					// A plain second-list item adds to the grand and second-part totals and shows
					// its parsed, rounded amounts.
					quantity = Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(568332)) == "" ? TextLookup.GetString(568348) : xmlEle.GetAttribute(TextLookup.GetString(568340)));
					grandTotalA += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(568354)) == "" ? TextLookup.GetString(568378) : xmlEle.GetAttribute(TextLookup.GetString(568366)));
					grandTotalB += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(568384)) == "" ? TextLookup.GetString(568404) : xmlEle.GetAttribute(TextLookup.GetString(568394)));
					secondPartTotalA += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(568410)) == "" ? TextLookup.GetString(568434) : xmlEle.GetAttribute(TextLookup.GetString(568422)));
					secondPartTotalB += Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(568440)) == "" ? TextLookup.GetString(568460) : xmlEle.GetAttribute(TextLookup.GetString(568450)));
					decimal valueA = Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(568466)) == "" ? TextLookup.GetString(568490) : xmlEle.GetAttribute(TextLookup.GetString(568478)));
					decimal valueB = Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(568496)) == "" ? TextLookup.GetString(568520) : xmlEle.GetAttribute(TextLookup.GetString(568508)));
					decimal valueC = Convert.ToDecimal(xmlEle.GetAttribute(TextLookup.GetString(568526)) == "" ? TextLookup.GetString(568546) : xmlEle.GetAttribute(TextLookup.GetString(568536)));
					o.AddToCell2(rowIndex++.ToString());
					o.AddToCell2(xmlEle.GetAttribute(TextLookup.GetString(568552)));
					o.AddToCell2_Left(xmlEle.GetAttribute(TextLookup.GetString(568564)), 1, 1);
					o.AddToCell2_Left(xmlEle.GetAttribute(TextLookup.GetString(568572)), 1, 1);
					o.AddToCell2(xmlEle.GetAttribute(TextLookup.GetString(568584)));
					o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(valueA, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(valueB, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(valueC, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				}
			}
			// Second-part subtotal row, placed after the loop so that it covers every second-list
			// item.
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2(TextLookup.GetString(568592), 1, 2);
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2("");
			o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(secondPartTotalA, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(secondPartTotalB, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			// Closing row: a seven-column label followed by the two grand totals, filling the nine
			// columns.
			o.AddToCell2(TextLookup.GetString(568608), 1, 7);
			o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(grandTotalA, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(grandTotalB, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			// The table is added only now that every row exists, followed by NewSectionPage on the
			// section.
			o.AddInSection(table, section);
			o.NewSectionPage(section);
		}
	}
}
