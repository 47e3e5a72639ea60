/*
 * Turns XML held in a GlobalCache into a PDF section of six-column tables. WriteDjjs opens one
 * section, clears the shared hashtable and passes four nodes from doc_temp to four recursive part
 * writers, which pick the elements to render. Each picked element becomes one table: WriteTitle's
 * block, WriteColumnHeaders' row, then one WriteItemRow or WriteFeeRow row per matching child.
 * Cells are appended through PDFGenerate in sequence, so each row adds six cells. The static
 * hashtable keeps a key from being rendered twice per WriteDjjs call, and the static RowNumber
 * numbers item rows within a table.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System;
using System.Collections;
using System.Resources;
using System.Xml;

namespace Reports.Pdf
{
	public class ReportWriter
	{
		/// <summary>
		/// Static and shared by every call. It holds the keys of elements already rendered, is
		/// cleared only at the start of WriteDjjs, and is filled by the four part writers, so
		/// duplicate suppression spans all four parts of one run.
		/// </summary>
		public static Hashtable hashtable = new Hashtable();
		/// <summary>
		/// Writes the heading block at the top of a table: a large heading cell, then five
		/// label/value pairs. Labels come from the string table and values from attributes of the
		/// element being rendered. The cache argument is not read here.
		/// </summary>
		private static void WriteTitle(XmlElement element, PDFGenerate pdf, GlobalCache cache)
		{
			pdf.SetFont(ResourceStrings.StringTable.WeKvfEoA11(1694), 18f, 1);
			pdf.AddToCell2_NoBoard(ResourceStrings.StringTable.WeKvfEoA11(5328), 1, 6);
			pdf.SetFont(ResourceStrings.StringTable.WeKvfEoA11(1694), 9f);
			pdf.SetFont(ResourceStrings.StringTable.WeKvfEoA11(1694), 9f);
			// Each of the following ten cells passes 3 as its last argument; together they total
			// 30, five times the six columns of the table built by the callers.
			pdf.AddToCell2(ResourceStrings.StringTable.WeKvfEoA11(5342), 1, 3);
			// This attribute is also the key the part writers store in the hashtable to skip
			// repeats.
			pdf.AddToCell2(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(1746)), 1, 3);
			pdf.AddToCell2(ResourceStrings.StringTable.WeKvfEoA11(118), 1, 3);
			pdf.AddToCell2_Left(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(5354)), 1, 3);
			pdf.AddToCell2(ResourceStrings.StringTable.WeKvfEoA11(5366), 1, 3);
			pdf.AddToCell2(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(5378)), 1, 3);
			pdf.AddToCell2(ResourceStrings.StringTable.WeKvfEoA11(5390), 1, 3);
			pdf.AddToCell2_Left(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(5390)), 1, 3);
			pdf.AddToCell2(ResourceStrings.StringTable.WeKvfEoA11(5402), 1, 3);
			pdf.AddToCell2(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(1966)), 1, 3);
		}
		/// <summary>
		/// Adds six cells, one per column of the six-column table, so the header fills exactly one
		/// row.
		/// </summary>
		private static void WriteColumnHeaders(PDFGenerate pdf)
		{
			pdf.SetFont(ResourceStrings.StringTable.WeKvfEoA11(1694), 9f);
			pdf.AddToCell2(ResourceStrings.StringTable.WeKvfEoA11(5414));
			pdf.AddToCell2(ResourceStrings.StringTable.WeKvfEoA11(5422));
			pdf.AddToCell2(ResourceStrings.StringTable.WeKvfEoA11(2964));
			pdf.AddToCell2(ResourceStrings.StringTable.WeKvfEoA11(2140));
			pdf.AddToCell2(ResourceStrings.StringTable.WeKvfEoA11(5434));
			pdf.AddToCell2(ResourceStrings.StringTable.WeKvfEoA11(2154));
		}
		/// <summary>
		/// Static counter shown in the first cell of each item row. Each table writer resets it to
		/// 1, and only WriteItemRow advances it, so fee rows do not use up numbers.
		/// </summary>
		public static int RowNumber = 1;
		/// <summary>
		/// Emits one six-cell row: the running number, two attribute cells, the base amount that
		/// was used, the rate, and the computed amount rounded to two places.
		/// </summary>
		private static void WriteItemRow(XmlElement element, PDFGenerate pdf)
		{
			decimal amount = 0m;
			// An empty attribute is replaced by a default from the string table before conversion.
			// Convert.ToDecimal uses the current culture and throws FormatException on text that
			// is not a number, which stops the whole report.
			decimal rate = Convert.ToDecimal((!(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(3518)) == "")) ? element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(3518)) : ResourceStrings.StringTable.WeKvfEoA11(1930));
			decimal primaryBase = Convert.ToDecimal((!(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(5446)) == "")) ? element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(5446)) : ResourceStrings.StringTable.WeKvfEoA11(1930));
			decimal fallbackBase = Convert.ToDecimal((!(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(1988)) == "")) ? element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(1988)) : ResourceStrings.StringTable.WeKvfEoA11(1930));
			pdf.SetFont(ResourceStrings.StringTable.WeKvfEoA11(1694), 9f);
			PDFGenerate target = pdf;
			// Post-increment: the row shows the current value and the next row gets one more, so
			// the first row after a reset shows 1.
			int rowNumber = RowNumber++;
			target.AddToCell2(rowNumber.ToString());
			pdf.AddToCell2_Left(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(1922)), 1, 1);
			pdf.AddToCell2(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(2964)));
			// The primary base is used whenever it is non-zero; otherwise the fallback is used,
			// even if that is zero too, which gives an amount of 0. The displayed base cell
			// repeats the attribute text, not the parsed decimal.
			if (primaryBase != 0m)
			{
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(5446))), 1, 1);
				// When this attribute equals the compared table string, the rate is treated as a
				// percentage. For example, base 250 with rate 12 gives 250 × 0.12 = 30 in that
				// case, and 250 × 12 = 3000 otherwise.
				if (element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(2964)) == ResourceStrings.StringTable.WeKvfEoA11(5454))
				{
					amount = primaryBase * (rate / 100m);
				}
				else
				{
					amount = primaryBase * rate;
				}
			}
			else
			{
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(1988))), 1, 1);
				if (element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(2964)) == ResourceStrings.StringTable.WeKvfEoA11(5454))
				{
					amount = fallbackBase * (rate / 100m);
				}
				else
				{
					amount = fallbackBase * rate;
				}
			}
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(3518))), 1, 1);
			// AwayFromZero sends midpoints up in magnitude: 2.345 becomes 2.35 and -2.345 becomes
			// -2.35, where the default banker's rounding would give 2.34.
			pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
		}
		/// <summary>
		/// Selects one of nine layouts by comparing a type attribute with fixed table strings. If
		/// none matches, no cells are added and the element produces no row.
		/// </summary>
		private static void WriteFeeRow(XmlElement element, PDFGenerate pdf)
		{
			pdf.SetFont(ResourceStrings.StringTable.WeKvfEoA11(1694), 9f);
			// Every branch adds six cells: blank, a fixed label, an attribute, a fourth cell,
			// blank, then the right-aligned amount. Branches differ only in the label and in
			// whether the fourth cell holds a value or is blank.
			if (element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(2926)) == ResourceStrings.StringTable.WeKvfEoA11(3802))
			{
				pdf.AddToCell2("");
				pdf.AddToCell2_Left(ResourceStrings.StringTable.WeKvfEoA11(5460), 1, 1);
				pdf.AddToCell2(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(2964)));
				pdf.AddToCell2("");
				pdf.AddToCell2("");
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(1996))), 1, 1);
			}
			else if (element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(2926)) == ResourceStrings.StringTable.WeKvfEoA11(3820))
			{
				pdf.AddToCell2("");
				pdf.AddToCell2_Left(ResourceStrings.StringTable.WeKvfEoA11(5478), 1, 1);
				pdf.AddToCell2(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(2964)));
				// The value is followed by the same table string that WriteItemRow compares
				// against to choose percentage handling.
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(5488))) + ResourceStrings.StringTable.WeKvfEoA11(5454), 1, 1);
				pdf.AddToCell2("");
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(1996))), 1, 1);
			}
			else if (element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(2926)) == ResourceStrings.StringTable.WeKvfEoA11(5496))
			{
				pdf.AddToCell2("");
				pdf.AddToCell2_Left(ResourceStrings.StringTable.WeKvfEoA11(5502), 1, 1);
				pdf.AddToCell2(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(2964)));
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(5488))) + ResourceStrings.StringTable.WeKvfEoA11(5454), 1, 1);
				pdf.AddToCell2("");
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(1996))), 1, 1);
			}
			else if (element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(2926)) == ResourceStrings.StringTable.WeKvfEoA11(5512))
			{
				pdf.AddToCell2("");
				pdf.AddToCell2_Left(ResourceStrings.StringTable.WeKvfEoA11(5518), 1, 1);
				pdf.AddToCell2(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(2964)));
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(5488))) + ResourceStrings.StringTable.WeKvfEoA11(5454), 1, 1);
				pdf.AddToCell2("");
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(1996))), 1, 1);
			}
			else if (element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(2926)) == ResourceStrings.StringTable.WeKvfEoA11(5526))
			{
				pdf.AddToCell2("");
				pdf.AddToCell2_Left(ResourceStrings.StringTable.WeKvfEoA11(5532), 1, 1);
				pdf.AddToCell2(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(2964)));
				pdf.AddToCell2("");
				pdf.AddToCell2("");
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(1996))), 1, 1);
			}
			else if (element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(2926)) == ResourceStrings.StringTable.WeKvfEoA11(5544))
			{
				pdf.AddToCell2("");
				pdf.AddToCell2_Left(ResourceStrings.StringTable.WeKvfEoA11(5550), 1, 1);
				pdf.AddToCell2(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(2964)));
				pdf.AddToCell2("");
				pdf.AddToCell2("");
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(1996))), 1, 1);
			}
			else if (element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(2926)) == ResourceStrings.StringTable.WeKvfEoA11(5562))
			{
				pdf.AddToCell2("");
				pdf.AddToCell2_Left(ResourceStrings.StringTable.WeKvfEoA11(5568), 1, 1);
				pdf.AddToCell2(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(2964)));
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(5488))) + ResourceStrings.StringTable.WeKvfEoA11(5454), 1, 1);
				pdf.AddToCell2("");
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(1996))), 1, 1);
			}
			else if (element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(2926)) == ResourceStrings.StringTable.WeKvfEoA11(5576))
			{
				pdf.AddToCell2("");
				pdf.AddToCell2_Left(ResourceStrings.StringTable.WeKvfEoA11(1896), 1, 1);
				pdf.AddToCell2(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(2964)));
				pdf.AddToCell2("");
				pdf.AddToCell2("");
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(1996))), 1, 1);
			}
			else if (element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(2926)) == ResourceStrings.StringTable.WeKvfEoA11(5584))
			{
				pdf.AddToCell2("");
				pdf.AddToCell2_Left(ResourceStrings.StringTable.WeKvfEoA11(1988), 1, 1);
				pdf.AddToCell2(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(2964)));
				pdf.AddToCell2("");
				pdf.AddToCell2("");
				pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(1996))), 1, 1);
			}
		}
		/// <summary>
		/// Builds one table for an element: title, headers, then a row for each direct child whose
		/// name matches one of two table strings. All other children are skipped. The result is
		/// always true.
		/// </summary>
		private static bool WriteFirstPartTable(XmlElement element, PDFGenerate pdf, GlobalCache cache, Section chap)
		{
			// The weights sum to 14; the second column gets 4 of them, twice any other column.
			float[] widths = new float[6]
			{
				2f,
				4f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfTable = pdf.CreatePDFTable(6, widths);
			// Reset before any row is written so each table's item numbering starts again at 1.
			RowNumber = 1;
			WriteTitle(element, pdf, cache);
			WriteColumnHeaders(pdf);
			// Only direct children are visited here; nested elements below them are not rendered
			// by this loop.
			foreach (XmlNode childNode in element.ChildNodes)
			{
				if (childNode.Name == ResourceStrings.StringTable.WeKvfEoA11(5592))
				{
					XmlElement xmlElement = (XmlElement)childNode;
					WriteItemRow(xmlElement, pdf);
				}
				else if (childNode.Name == ResourceStrings.StringTable.WeKvfEoA11(5616))
				{
					XmlElement feeElement = (XmlElement)childNode;
					WriteFeeRow(feeElement, pdf);
				}
			}
			// The table is added to the section only after all its cells have been appended, and
			// NewSectionPage follows each table.
			pdf.AddInSection(pdfTable, chap);
			pdf.NewSectionPage(chap);
			return true;
		}
		/// <summary>
		/// Same steps as WriteFirstPartTable; only the two child names that select item and fee
		/// rows differ.
		/// </summary>
		private static bool WriteSecondPartTable(XmlElement element, PDFGenerate pdf, GlobalCache cache, Section chap)
		{
			float[] widths = new float[6]
			{
				2f,
				4f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfTable = pdf.CreatePDFTable(6, widths);
			RowNumber = 1;
			WriteTitle(element, pdf, cache);
			WriteColumnHeaders(pdf);
			foreach (XmlNode childNode in element.ChildNodes)
			{
				if (childNode.Name == ResourceStrings.StringTable.WeKvfEoA11(5638))
				{
					XmlElement xmlElement = (XmlElement)childNode;
					WriteItemRow(xmlElement, pdf);
				}
				else if (childNode.Name == ResourceStrings.StringTable.WeKvfEoA11(5672))
				{
					XmlElement feeElement = (XmlElement)childNode;
					WriteFeeRow(feeElement, pdf);
				}
			}
			pdf.AddInSection(pdfTable, chap);
			pdf.NewSectionPage(chap);
			return true;
		}
		/// <summary>
		/// Same steps as WriteFirstPartTable, with its own pair of child names for item and fee
		/// rows.
		/// </summary>
		private static bool WriteThirdPartTable(XmlElement element, PDFGenerate pdf, GlobalCache cache, Section chap)
		{
			float[] widths = new float[6]
			{
				2f,
				4f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfTable = pdf.CreatePDFTable(6, widths);
			RowNumber = 1;
			WriteTitle(element, pdf, cache);
			WriteColumnHeaders(pdf);
			foreach (XmlNode childNode in element.ChildNodes)
			{
				if (childNode.Name == ResourceStrings.StringTable.WeKvfEoA11(5704))
				{
					XmlElement xmlElement = (XmlElement)childNode;
					WriteItemRow(xmlElement, pdf);
				}
				else if (childNode.Name == ResourceStrings.StringTable.WeKvfEoA11(5742))
				{
					XmlElement feeElement = (XmlElement)childNode;
					WriteFeeRow(feeElement, pdf);
				}
			}
			pdf.AddInSection(pdfTable, chap);
			pdf.NewSectionPage(chap);
			return true;
		}
		/// <summary>
		/// Same steps as WriteFirstPartTable, with its own pair of child names for item and fee
		/// rows.
		/// </summary>
		private static bool WriteFourthPartTable(XmlElement element, PDFGenerate pdf, GlobalCache cache, Section chap)
		{
			float[] widths = new float[6]
			{
				2f,
				4f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfTable = pdf.CreatePDFTable(6, widths);
			RowNumber = 1;
			WriteTitle(element, pdf, cache);
			WriteColumnHeaders(pdf);
			foreach (XmlNode childNode in element.ChildNodes)
			{
				if (childNode.Name == ResourceStrings.StringTable.WeKvfEoA11(5778))
				{
					XmlElement xmlElement = (XmlElement)childNode;
					WriteItemRow(xmlElement, pdf);
				}
				else if (childNode.Name == ResourceStrings.StringTable.WeKvfEoA11(5802))
				{
					XmlElement feeElement = (XmlElement)childNode;
					WriteFeeRow(feeElement, pdf);
				}
			}
			pdf.AddInSection(pdfTable, chap);
			pdf.NewSectionPage(chap);
			return true;
		}
		/// <summary>
		/// Entry point: one section holds all four parts, written in fixed order first to fourth.
		/// The ArrayList passed to each part writer is created fresh for each part.
		/// </summary>
		public static void WriteDjjs(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			// The section title uses the same table string as the large heading cell in
			// WriteTitle.
			Section section = pdfGenerate.CreateSection(ResourceStrings.StringTable.WeKvfEoA11(5328), 1, globalCache.chap);
			// Cleared once here, before any part, so a key rendered in an earlier part blocks the
			// same key in later parts, while a new call starts with no keys.
			hashtable.Clear();
			pdfGenerate.SetFont(ResourceStrings.StringTable.WeKvfEoA11(1694), 9f);
			// Each of the four paths must match a node: SelectSingleNode returns null on no match,
			// and the part writer's first SelectNodes call would then throw
			// NullReferenceException.
			XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode(ResourceStrings.StringTable.WeKvfEoA11(5824));
			ArrayList arrayList = new ArrayList();
			WriteFirstPart(pdfGenerate, globalCache, arrayList, xmlNode, section);
			XmlNode xmlNode2 = globalCache.doc_temp.SelectSingleNode(ResourceStrings.StringTable.WeKvfEoA11(5856));
			ArrayList arrayList2 = new ArrayList();
			WriteSecondPart(pdfGenerate, globalCache, arrayList2, xmlNode2, section);
			XmlNode xmlNode3 = globalCache.doc_temp.SelectSingleNode(ResourceStrings.StringTable.WeKvfEoA11(5898));
			ArrayList arrayList3 = new ArrayList();
			WriteThirdPart(pdfGenerate, globalCache, arrayList3, xmlNode3, section);
			XmlNode xmlNode4 = globalCache.doc_temp.SelectSingleNode(ResourceStrings.StringTable.WeKvfEoA11(5944));
			ArrayList arrayList4 = new ArrayList();
			WriteFourthPart(pdfGenerate, globalCache, arrayList4, xmlNode4, section);
		}
		/// <summary>
		/// Recurses depth-first into matching child nodes before handling this node's own
		/// candidates, so tables from deeper nodes appear earlier and win the duplicate check.
		/// </summary>
		private static void WriteFirstPart(PDFGenerate pdf, GlobalCache cache, ArrayList list, XmlNode node, Section chap)
		{
			pdf.SetFont(ResourceStrings.StringTable.WeKvfEoA11(1694), 9f);
			foreach (XmlNode item in node.SelectNodes(ResourceStrings.StringTable.WeKvfEoA11(2652)))
			{
				WriteFirstPart(pdf, cache, list, item, chap);
			}
			foreach (XmlNode item2 in node.SelectNodes(ResourceStrings.StringTable.WeKvfEoA11(5966)))
			{
				XmlElement xmlElement = (XmlElement)item2;
				string attribute = xmlElement.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(1746));
				// Candidates whose marker attribute equals the excluded table string are skipped,
				// as are keys already seen. A missing key attribute reads as an empty string, so
				// all such elements share one key and only the first is rendered.
				if (xmlElement.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(6000)) != ResourceStrings.StringTable.WeKvfEoA11(5576) && !hashtable.Contains(attribute))
				{
					// Only the key is consulted later, through Contains; the stored value is a
					// fixed table string.
					hashtable.Add(attribute, ResourceStrings.StringTable.WeKvfEoA11(6012));
					WriteFirstPartTable(xmlElement, pdf, cache, chap);
					// This borderless cell is appended after the table has already been added to
					// the section.
					pdf.AddToCell2_NoBoard(ResourceStrings.StringTable.WeKvfEoA11(6020), 1, 6);
				}
			}
		}
		/// <summary>
		/// Same recursion, exclusion and duplicate rules as WriteFirstPart, with its own paths, and
		/// each table is rendered by WriteSecondPartTable.
		/// </summary>
		private static void WriteSecondPart(PDFGenerate pdf, GlobalCache cache, ArrayList list, XmlNode node, Section chap)
		{
			pdf.SetFont(ResourceStrings.StringTable.WeKvfEoA11(1694), 9f);
			foreach (XmlNode item in node.SelectNodes(ResourceStrings.StringTable.WeKvfEoA11(2260)))
			{
				WriteSecondPart(pdf, cache, list, item, chap);
			}
			foreach (XmlNode item2 in node.SelectNodes(ResourceStrings.StringTable.WeKvfEoA11(6028)))
			{
				XmlElement xmlElement = (XmlElement)item2;
				string attribute = xmlElement.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(1746));
				if (xmlElement.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(6000)) != ResourceStrings.StringTable.WeKvfEoA11(5576) && !hashtable.Contains(attribute))
				{
					hashtable.Add(attribute, ResourceStrings.StringTable.WeKvfEoA11(6012));
					WriteSecondPartTable(xmlElement, pdf, cache, chap);
					pdf.AddToCell2_NoBoard(ResourceStrings.StringTable.WeKvfEoA11(6020), 1, 6);
				}
			}
		}
		/// <summary>
		/// Same recursion, exclusion and duplicate rules as WriteFirstPart, with its own paths, and
		/// each table is rendered by WriteThirdPartTable.
		/// </summary>
		private static void WriteThirdPart(PDFGenerate pdf, GlobalCache cache, ArrayList list, XmlNode node, Section chap)
		{
			pdf.SetFont(ResourceStrings.StringTable.WeKvfEoA11(1694), 9f);
			foreach (XmlNode item in node.SelectNodes(ResourceStrings.StringTable.WeKvfEoA11(2492)))
			{
				WriteThirdPart(pdf, cache, list, item, chap);
			}
			foreach (XmlNode item2 in node.SelectNodes(ResourceStrings.StringTable.WeKvfEoA11(6082)))
			{
				XmlElement xmlElement = (XmlElement)item2;
				string attribute = xmlElement.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(1746));
				if (xmlElement.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(6000)) != ResourceStrings.StringTable.WeKvfEoA11(5576) && !hashtable.Contains(attribute))
				{
					hashtable.Add(attribute, ResourceStrings.StringTable.WeKvfEoA11(6012));
					WriteThirdPartTable(xmlElement, pdf, cache, chap);
					pdf.AddToCell2_NoBoard(ResourceStrings.StringTable.WeKvfEoA11(6020), 1, 6);
				}
			}
		}
		/// <summary>
		/// Same recursion, exclusion and duplicate rules as WriteFirstPart, with its own paths, and
		/// each table is rendered by WriteFourthPartTable.
		/// </summary>
		private static void WriteFourthPart(PDFGenerate pdf, GlobalCache cache, ArrayList list, XmlNode node, Section chap)
		{
			pdf.SetFont(ResourceStrings.StringTable.WeKvfEoA11(1694), 9f);
			foreach (XmlNode item in node.SelectNodes(ResourceStrings.StringTable.WeKvfEoA11(1904)))
			{
				WriteFourthPart(pdf, cache, list, item, chap);
			}
			foreach (XmlNode item2 in node.SelectNodes(ResourceStrings.StringTable.WeKvfEoA11(6144)))
			{
				XmlElement xmlElement = (XmlElement)item2;
				string attribute = xmlElement.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(1746));
				if (xmlElement.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(6000)) != ResourceStrings.StringTable.WeKvfEoA11(5576) && !hashtable.Contains(attribute))
				{
					hashtable.Add(attribute, ResourceStrings.StringTable.WeKvfEoA11(6012));
					WriteFourthPartTable(xmlElement, pdf, cache, chap);
					pdf.AddToCell2_NoBoard(ResourceStrings.StringTable.WeKvfEoA11(6020), 1, 6);
				}
			}
		}
	}
}
