/*
 * Builds one PDF section that holds an 18-column table filled from XML in the global cache's temp
 * document. WriteGclqd1 writes the section title and a heading line, then gets the header table
 * from CreateHeaderTable. It collects qualifying nodes recursively through CollectItems and writes
 * one row per collected node, followed by rows for matching entries of a template node. All text
 * goes through the shared PDFGenerate instance, so each SetFont call applies to the cells added
 * after it. The table is attached to the section only after every row has been written.
 */
namespace PdfReports.Extended {
	using ElvaLio;
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Xml;
	using Alvorio.ZTB.Core;
	using iTextSharp.text;
	using iTextSharp.text.pdf;

	/// <summary>
	/// 在PDF中生成工程量清单章节
	/// </summary>
	public class GclqdReport {
		/// <summary>
		/// Lays out the header of the 18-column table and returns it with HeaderRows set to 1, so
		/// iTextSharp repeats the header on each page. The header has three single cells, a nested
		/// 3-column group, a nested 6-column group and six more single cells. That gives 3 + 3 + 6
		/// + 6 = 18, the column count of the table, so a header cell can only be added or removed
		/// together with a matching change to the widths array.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdf, GlobalCache cache) {
			pdf.SetFont(Localization.StringTable.sf2fZFPPWm(846), 9f, 1);
			// There are 18 relative widths, one per column, and the third column is twice as wide
			// as most of the others.
			float[] widths = { 1f, 2f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
			PdfPTable table = pdf.CreatePDFTable(18, widths);
			table.HeaderRows = 1;
			pdf.AddToCell2(Localization.StringTable.sf2fZFPPWm(854));
			pdf.AddToCell2(Localization.StringTable.sf2fZFPPWm(10438));
			pdf.AddToCell2(Localization.StringTable.sf2fZFPPWm(84602));
			widths = new float[3]
			{
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = pdf.CreatePDFTable(widths);
			pdfPTable = pdf.CreatePDFTable(widths);
			// The first cell spans the three columns of the nested table, and the three cells
			// after it fill the row beneath it.
			pdfPTable.AddCell(pdf.CreateCell2(Localization.StringTable.sf2fZFPPWm(3380), 1, 3));
			pdfPTable.AddCell(pdf.CreateCell2(Localization.StringTable.sf2fZFPPWm(84818)));
			pdfPTable.AddCell(pdf.CreateCell2(Localization.StringTable.sf2fZFPPWm(84834)));
			pdfPTable.AddCell(pdf.CreateCell2(Localization.StringTable.sf2fZFPPWm(84850)));
			pdf.AddToCell2((IElement)pdfPTable, 1, 3);
			widths = new float[6]
			{
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			// In the 6-column group, the title spans all six columns. The next row holds a
			// 4-column cell and two cells that each span two rows, and the four single cells that
			// follow fill the remaining row under the 4-column cell.
			pdfPTable = pdf.CreatePDFTable(widths);
			pdfPTable.AddCell(pdf.CreateCell2(Localization.StringTable.sf2fZFPPWm(3404), 1, 6));
			pdfPTable.AddCell(pdf.CreateCell2(Localization.StringTable.sf2fZFPPWm(15746), 1, 4));
			pdfPTable.AddCell(pdf.CreateCell2(Localization.StringTable.sf2fZFPPWm(84746), 2, 1));
			pdfPTable.AddCell(pdf.CreateCell2(Localization.StringTable.sf2fZFPPWm(11726), 2, 1));
			pdfPTable.AddCell(pdf.CreateCell2(Localization.StringTable.sf2fZFPPWm(84756)));
			pdfPTable.AddCell(pdf.CreateCell2(Localization.StringTable.sf2fZFPPWm(1484)));
			pdfPTable.AddCell(pdf.CreateCell2(Localization.StringTable.sf2fZFPPWm(5236)));
			pdfPTable.AddCell(pdf.CreateCell2(Localization.StringTable.sf2fZFPPWm(15642)));
			pdf.AddToCell2((IElement)pdfPTable, 1, 6);
			pdf.AddToCell2(Localization.StringTable.sf2fZFPPWm(3434));
			pdf.AddToCell2(Localization.StringTable.sf2fZFPPWm(84730));
			pdf.AddToCell2(Localization.StringTable.sf2fZFPPWm(13804));
			pdf.AddToCell2(Localization.StringTable.sf2fZFPPWm(84738));
			pdf.AddToCell2(Localization.StringTable.sf2fZFPPWm(3640));
			pdf.AddToCell2(Localization.StringTable.sf2fZFPPWm(10628));
			return table;
		}

		/// <summary>
		/// Writes the section with its title, a heading phrase built from cache fields, and the
		/// table. Each collected node and each matching template entry emits exactly 18 cells: the
		/// item row, and the three template row kinds with their empty placeholders. Any change to
		/// one branch must keep that count, or every later row shifts across columns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteGclqd1(PDFGenerate pdfGenerate, GlobalCache globalCache) {
			Section section = pdfGenerate.CreateSection(Localization.StringTable.sf2fZFPPWm(84768), 1, globalCache.chap);
			pdfGenerate.SetFont(Localization.StringTable.sf2fZFPPWm(846), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Localization.StringTable.sf2fZFPPWm(84768)), section);
			pdfGenerate.SetFont(Localization.StringTable.sf2fZFPPWm(846), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase(Localization.StringTable.sf2fZFPPWm(926));
			// The heading line joins two cache fields with string-table separators.
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + Localization.StringTable.sf2fZFPPWm(7136) + globalCache.strDwgcBH + Localization.StringTable.sf2fZFPPWm(7142));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable pdfPTable = CreateHeaderTable(pdfGenerate, globalCache);
			pdfGenerate.SetFont(Localization.StringTable.sf2fZFPPWm(846), 9f);
			ArrayList arrayList = new ArrayList();
			// Only top-level nodes whose attribute equals the given value are searched, and
			// CollectItems appends their qualifying descendants to arrayList in the order it
			// visits them.
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(Localization.StringTable.sf2fZFPPWm(82848));
			for (int i = 0; i < xmlNodeList.Count; i++) {
				XmlNode xmlNode = xmlNodeList[i];
				if (((XmlElement)(object)xmlNode).GetAttribute(Localization.StringTable.sf2fZFPPWm(5840)) == Localization.StringTable.sf2fZFPPWm(1272)) {
					CollectItems(pdfGenerate, globalCache, arrayList, xmlNode);
				}
			}
			// One counter numbers both item rows and template rows, so the numbering stays
			// continuous. For example, an item row numbered 1 with two matching template rows is
			// followed by rows 2 and 3, and the next item row gets 4.
			int num = 1;
			foreach (XmlNode item in arrayList) {
				XmlElement xmlElement = (XmlElement)(object)item;
				pdfGenerate.AddToCell2((num++).ToString());
				// When the code attribute starts with the given prefix, the parent's value is
				// written in front of it. The parent attribute used depends on the parent's
				// element name, and that parent must carry the attribute, or Value is read from
				// null.
				if (xmlElement.GetAttribute(Localization.StringTable.sf2fZFPPWm(10938)).StartsWith(Localization.StringTable.sf2fZFPPWm(84156))) {
					if (item.ParentNode.LocalName == Localization.StringTable.sf2fZFPPWm(1240)) {
						pdfGenerate.AddToCell2(item.ParentNode.Attributes[Localization.StringTable.sf2fZFPPWm(84902)].Value + xmlElement.GetAttribute(Localization.StringTable.sf2fZFPPWm(10938)));
					} else {
						pdfGenerate.AddToCell2(item.ParentNode.Attributes[Localization.StringTable.sf2fZFPPWm(10938)].Value + xmlElement.GetAttribute(Localization.StringTable.sf2fZFPPWm(10938)));
					}
				} else {
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(Localization.StringTable.sf2fZFPPWm(10938)));
				}
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(Localization.StringTable.sf2fZFPPWm(1016)), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(Localization.StringTable.sf2fZFPPWm(5208))), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(Localization.StringTable.sf2fZFPPWm(14020))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(Localization.StringTable.sf2fZFPPWm(84866))), 1, 1);
				// Sums two amount attributes. An empty attribute is replaced by a fixed
				// string-table value before parsing, and non-numeric text makes Convert.ToDecimal
				// throw. Math.Round rounds half to even by default, so 10.1 + 0.025 = 10.125 is
				// shown as 10.12.
				decimal d = Convert.ToDecimal((!(xmlElement.GetAttribute(Localization.StringTable.sf2fZFPPWm(14020)) == "")) ? xmlElement.GetAttribute(Localization.StringTable.sf2fZFPPWm(14020)) : Localization.StringTable.sf2fZFPPWm(2786)) + Convert.ToDecimal((!(xmlElement.GetAttribute(Localization.StringTable.sf2fZFPPWm(84866)) == "")) ? xmlElement.GetAttribute(Localization.StringTable.sf2fZFPPWm(84866)) : Localization.StringTable.sf2fZFPPWm(2786));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 2).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(Localization.StringTable.sf2fZFPPWm(13902))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(Localization.StringTable.sf2fZFPPWm(84876))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(Localization.StringTable.sf2fZFPPWm(13912))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(Localization.StringTable.sf2fZFPPWm(3318))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(Localization.StringTable.sf2fZFPPWm(3282))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(Localization.StringTable.sf2fZFPPWm(3750))), 1, 1);
				// For each sub-node, the template node is read again and all of its children are
				// scanned. Every child with the same key attribute can emit a row, and a matching
				// child whose type fits none of the three branches emits nothing.
				foreach (XmlElement item2 in item.SelectNodes(Localization.StringTable.sf2fZFPPWm(15978))) {
					XmlNode xmlNode2 = globalCache.ReadNode_Temp(Localization.StringTable.sf2fZFPPWm(14324));
					foreach (XmlElement childNode in xmlNode2.ChildNodes) {
						if (item2.GetAttribute(Localization.StringTable.sf2fZFPPWm(3098)) != childNode.GetAttribute(Localization.StringTable.sf2fZFPPWm(3098)))
							continue;
						if (childNode.GetAttribute(Localization.StringTable.sf2fZFPPWm(3136)) == Localization.StringTable.sf2fZFPPWm(1272)) {
							pdfGenerate.AddToCell2((num++).ToString());
							pdfGenerate.AddToCell2(childNode.GetAttribute(Localization.StringTable.sf2fZFPPWm(13162)));
							pdfGenerate.AddToCell2_Left(childNode.GetAttribute(Localization.StringTable.sf2fZFPPWm(1016)), 1, 1);
							// The amount shown comes from the sub-node, while the name and code
							// columns come from the template child.
							decimal d2 = Convert.ToDecimal((!(item2.GetAttribute(Localization.StringTable.sf2fZFPPWm(3158)) == "")) ? item2.GetAttribute(Localization.StringTable.sf2fZFPPWm(3158)) : Localization.StringTable.sf2fZFPPWm(2786));
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(d2.ToString()), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childNode.GetAttribute(Localization.StringTable.sf2fZFPPWm(3186))), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute(Localization.StringTable.sf2fZFPPWm(84142))), 1, 1);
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
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2("");
						} else if (childNode.GetAttribute(Localization.StringTable.sf2fZFPPWm(3136)) == Localization.StringTable.sf2fZFPPWm(1336) && childNode.SelectNodes(Localization.StringTable.sf2fZFPPWm(84910)).Count == 0) {
							pdfGenerate.AddToCell2((num++).ToString());
							pdfGenerate.AddToCell2(childNode.GetAttribute(Localization.StringTable.sf2fZFPPWm(13162)));
							pdfGenerate.AddToCell2_Left(childNode.GetAttribute(Localization.StringTable.sf2fZFPPWm(1016)), 1, 1);
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2("");
							// The sub-node's flag decides whether the amount, the two template
							// attributes and the value are written. Otherwise those four columns
							// stay blank and the value is written in two columns.
							if (item2.GetAttribute(Localization.StringTable.sf2fZFPPWm(84890)) == Localization.StringTable.sf2fZFPPWm(3992)) {
								decimal num2 = Convert.ToDecimal((!(item2.GetAttribute(Localization.StringTable.sf2fZFPPWm(3158)) == "")) ? item2.GetAttribute(Localization.StringTable.sf2fZFPPWm(3158)) : Localization.StringTable.sf2fZFPPWm(2786));
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(num2.ToString()), 1, 1);
								pdfGenerate.AddToCell2(childNode.GetAttribute(Localization.StringTable.sf2fZFPPWm(1278)));
								pdfGenerate.AddToCell2_Right(childNode.GetAttribute(Localization.StringTable.sf2fZFPPWm(3186)), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((!(item2.GetAttribute(Localization.StringTable.sf2fZFPPWm(84142)) == "")) ? item2.GetAttribute(Localization.StringTable.sf2fZFPPWm(84142)) : Localization.StringTable.sf2fZFPPWm(2786)), 1, 1);
								pdfGenerate.AddToCell2("");
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((!(item2.GetAttribute(Localization.StringTable.sf2fZFPPWm(84142)) == "")) ? item2.GetAttribute(Localization.StringTable.sf2fZFPPWm(84142)) : Localization.StringTable.sf2fZFPPWm(2786)), 1, 1);
							} else {
								decimal num3 = Convert.ToDecimal((!(item2.GetAttribute(Localization.StringTable.sf2fZFPPWm(3158)) == "")) ? item2.GetAttribute(Localization.StringTable.sf2fZFPPWm(3158)) : Localization.StringTable.sf2fZFPPWm(2786));
								pdfGenerate.AddToCell2_Right("", 1, 1);
								pdfGenerate.AddToCell2("");
								pdfGenerate.AddToCell2_Right("", 1, 1);
								pdfGenerate.AddToCell2("");
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((!(item2.GetAttribute(Localization.StringTable.sf2fZFPPWm(84142)) == "")) ? item2.GetAttribute(Localization.StringTable.sf2fZFPPWm(84142)) : Localization.StringTable.sf2fZFPPWm(2786)), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((!(item2.GetAttribute(Localization.StringTable.sf2fZFPPWm(84142)) == "")) ? item2.GetAttribute(Localization.StringTable.sf2fZFPPWm(84142)) : Localization.StringTable.sf2fZFPPWm(2786)), 1, 1);
							}
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2("");
						} else if (childNode.GetAttribute(Localization.StringTable.sf2fZFPPWm(3136)) == Localization.StringTable.sf2fZFPPWm(1352)) {
							pdfGenerate.AddToCell2((num++).ToString());
							pdfGenerate.AddToCell2(childNode.GetAttribute(Localization.StringTable.sf2fZFPPWm(13162)));
							pdfGenerate.AddToCell2_Left(childNode.GetAttribute(Localization.StringTable.sf2fZFPPWm(1016)), 1, 1);
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2("");
							// Of this row kind's 18 cells, only the number, the code, the name and
							// this one value are filled.
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item2.GetAttribute(Localization.StringTable.sf2fZFPPWm(84142))), 1, 1);
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2("");
						}
					}
				}
			}
			// The table is added only after all rows, so everything written through AddToCell2
			// above ends up in it. A new section page then follows.
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}

		/// <summary>
		/// Walks the subtree depth-first and adds the children first, then the node itself, so
		/// descendants always come before their ancestor in the list and in the printed rows. A
		/// node qualifies when its attribute equals the given value and either it has nodes
		/// matching one XPath, or it has no child nodes of the recursed kind and a second attribute
		/// is non-empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void CollectItems(PDFGenerate pdf, GlobalCache cache, ArrayList items, XmlNode node) {
			foreach (XmlNode item in node.SelectNodes(Localization.StringTable.sf2fZFPPWm(15952))) {
				CollectItems(pdf, cache, items, item);
			}
			// The direct cast throws InvalidCastException if the XPath above returns anything
			// other than elements.
			XmlElement xmlElement = (XmlElement)(object)node;
			if (xmlElement.GetAttribute(Localization.StringTable.sf2fZFPPWm(84936)) == Localization.StringTable.sf2fZFPPWm(3992) && (node.SelectNodes(Localization.StringTable.sf2fZFPPWm(3064)).Count > 0 || (node.SelectNodes(Localization.StringTable.sf2fZFPPWm(15952)).Count == 0 && !string.IsNullOrEmpty(xmlElement.GetAttribute(Localization.StringTable.sf2fZFPPWm(84948)))))) {
				items.Add(node);
			}
		}
	}
}
