/*
 * Builds one PDF section as a single ten-column table: a title, a heading line, a header row, then
 * item rows from one cached XML node and selected entry rows from a second node. CollectItems
 * flattens the first tree, and WriteFbfx walks that flat list, writing an opening row whenever the
 * item's enclosing group node changes and a closing row for the group it leaves. WriteMeasureItems
 * writes its rows straight into the same table. WriteFbfx resets the static RowNumber, and both
 * row writers advance it, so numbering runs on across both parts.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Localization;
using ElvaLio;
using System.Xml;

namespace Reports2
{
	public class FbfxReport
	{
		/// <summary>
		/// Shared running row number, post-incremented by both row writers. For example, after
		/// items 1 to 4 the first measure row is 5. Being static, it is one counter for every call.
		/// </summary>
		public static int RowNumber = 1;

		/// <summary>
		/// Sets the 9-point font and starts the ten-column table whose first row repeats on each
		/// page. The cell calls name no table, so this must run before any body row is written.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringTable.sf2fZFPPWm(846), 9f);
			float[] widths = new float[10]
			{
				1f,
				3f,
				3f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable table = pdfGenerate.CreatePDFTable(10, widths);
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(854));
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(1108));
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(862));
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10584));
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10716));
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10600));
			float[] widths2 = new float[4]
			{
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable innerTable = pdfGenerate.CreatePDFTable(widths2);
			innerTable.AddCell(pdfGenerate.CreateCell2(StringTable.sf2fZFPPWm(10610), 1, 4));
			innerTable.AddCell(pdfGenerate.CreateCell2(StringTable.sf2fZFPPWm(10628), 2, 1));
			innerTable.AddCell(pdfGenerate.CreateCell2(StringTable.sf2fZFPPWm(5244), 2, 1));
			innerTable.AddCell(pdfGenerate.CreateCell2(StringTable.sf2fZFPPWm(10730), 1, 2));
			innerTable.AddCell(pdfGenerate.CreateCell2(StringTable.sf2fZFPPWm(10738)));
			innerTable.AddCell(pdfGenerate.CreateCell2(StringTable.sf2fZFPPWm(10748)));
			// The nested four-column table is the last header cell; with its spans it completes
			// the ten columns after the six plain cells.
			pdfGenerate.AddToCell2(innerTable, 1, 4);
			return table;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			// The section hangs under globalCache.chap with an 18-point title. The font returns to
			// 9 points before the heading line, which joins strDwgcMC and strDwgcBH with two table
			// entries.
			iTextSharp.text.Section section = pdfGenerate.CreateSection(StringTable.sf2fZFPPWm(10762), 1, globalCache.chap);
			pdfGenerate.SetFont(StringTable.sf2fZFPPWm(846), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.sf2fZFPPWm(10762)), section);
			pdfGenerate.SetFont(StringTable.sf2fZFPPWm(846), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase(StringTable.sf2fZFPPWm(926));
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.sf2fZFPPWm(7136) + globalCache.strDwgcBH + StringTable.sf2fZFPPWm(7142));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable table = CreateHeaderTable(pdfGenerate);
			XmlNode rootNode = globalCache.ReadNode_Temp(StringTable.sf2fZFPPWm(10804));
			RowNumber = 1;
			ArrayList arrayList = new ArrayList();
			CollectItems(arrayList, rootNode);
			// Set while a group is open, so a closing row is only emitted for an open group.
			bool flag = false;
			XmlNode xmlNode = null;
			foreach (XmlNode item in arrayList)
			{
				XmlNode xmlNode2 = null;
				// An item's group is its grandparent when both parent and grandparent carry the
				// group name, else its parent when only the parent does, else null. Example: item
				// b1 in group B inside group A maps to A, while an item three group levels down
				// maps to the middle group.
				xmlNode2 = ((item.ParentNode == null || !(item.ParentNode.Name == StringTable.sf2fZFPPWm(10830))) ? null : ((item.ParentNode.ParentNode == null || !(item.ParentNode.ParentNode.Name == StringTable.sf2fZFPPWm(10830))) ? item.ParentNode : item.ParentNode.ParentNode));
				// Nodes are compared by reference, so two runs of the same group separated by
				// other items each get their own opening and closing rows.
				if (xmlNode != xmlNode2)
				{
					xmlNode = xmlNode2;
					// Any change of group, also to items outside any group, first closes the open one.
					if (flag)
					{
						// This closing row's label spans two columns, so the row fills ten columns
						// like every other row.
						pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
						pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
						pdfGenerate.AddToCell2_Left(StringTable.sf2fZFPPWm(10842), 1, 2);
						pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
						pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
						pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
						pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
						pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
						pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
						flag = false;
					}
					if (xmlNode != null)
					{
						// The Attributes indexer gives null for an absent attribute, so a group
						// node lacking either attribute makes .Value throw.
						pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
						pdfGenerate.AddToCell2(xmlNode.Attributes[StringTable.sf2fZFPPWm(10438)].Value);
						pdfGenerate.AddToCell2_Left(xmlNode.Attributes[StringTable.sf2fZFPPWm(1476)].Value, 1, 2);
						pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
						pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
						pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
						pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
						pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
						pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
						flag = true;
					}
				}
				// The cast requires the item XPath to select elements; any other node type throws
				// InvalidCastException.
				XmlElement xmlElement = (XmlElement)item;
				PDFGenerate pDFGenerate = pdfGenerate;
				int num = RowNumber++;
				pDFGenerate.AddToCell2(num.ToString());
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.sf2fZFPPWm(1108)));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.sf2fZFPPWm(862)), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.sf2fZFPPWm(10854)), 1, 1);
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.sf2fZFPPWm(1120)));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.sf2fZFPPWm(10600))), 1, 1);
				pdfGenerate.AddToCell2_Right(StringTable.sf2fZFPPWm(10768), 1, 1);
				pdfGenerate.AddToCell2_Right(StringTable.sf2fZFPPWm(10768), 1, 1);
				pdfGenerate.AddToCell2_Right(StringTable.sf2fZFPPWm(10768), 1, 1);
				pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
			}
			// After the loop, the last item's group, if any, is still open, so it is closed here.
			// With no items, xmlNode stays null and no closing row appears.
			if (xmlNode != null)
			{
				pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
				pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
				pdfGenerate.AddToCell2_Left(StringTable.sf2fZFPPWm(10842), 1, 2);
				pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
				pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
				pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
				pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
				pdfGenerate.AddToCell2_Right(StringTable.sf2fZFPPWm(10768), 1, 1);
				pdfGenerate.AddToCell2_Right(StringTable.sf2fZFPPWm(10768), 1, 1);
			}
			// A labelled row placed between the item rows and the measure rows.
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
			pdfGenerate.AddToCell2_Left(StringTable.sf2fZFPPWm(10866), 1, 2);
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
			XmlNode measureRootNode = globalCache.ReadNode_Temp(StringTable.sf2fZFPPWm(10404));
			ArrayList arrayList2 = new ArrayList();
			WriteMeasureItems(pdfGenerate, globalCache, arrayList2, measureRootNode);
			// Closes the measure rows with the same label entry a group's closing row uses.
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
			pdfGenerate.AddToCell2_Left(StringTable.sf2fZFPPWm(10842), 1, 2);
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
			pdfGenerate.AddToCell2_Right(StringTable.sf2fZFPPWm(10768), 1, 1);
			pdfGenerate.AddToCell2_Right(StringTable.sf2fZFPPWm(10768), 1, 1);
			// The final row is one cell spanning seven columns plus three right-aligned cells,
			// again ten in all.
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(3726), 1, 7);
			pdfGenerate.AddToCell2_Right(StringTable.sf2fZFPPWm(10768), 1, 1);
			pdfGenerate.AddToCell2_Right(StringTable.sf2fZFPPWm(10768), 1, 1);
			pdfGenerate.AddToCell2_Right(StringTable.sf2fZFPPWm(10768), 1, 1);
			// The table joins the section only after every row is written.
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}

		/// <summary>
		/// Visits child group nodes first, then appends this node's item nodes. With group A
		/// holding group B, B's items enter the list before A's own.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void CollectItems(ArrayList items, XmlNode node)
		{
			XmlNodeList xmlNodeList = node.SelectNodes(StringTable.sf2fZFPPWm(10830));
			foreach (XmlNode item in xmlNodeList)
			{
				CollectItems(items, item);
			}
			XmlNodeList xmlNodeList2 = node.SelectNodes(StringTable.sf2fZFPPWm(10878));
			foreach (XmlNode item2 in xmlNodeList2)
			{
				items.Add(item2);
			}
		}

		/// <summary>
		/// Recurses like CollectItems but writes rows directly. At each level, only entry nodes
		/// whose attribute equals the given table entry get a row, numbered from RowNumber.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteMeasureItems(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList items, XmlNode node)
		{
			XmlNodeList xmlNodeList = node.SelectNodes(StringTable.sf2fZFPPWm(10426));
			foreach (XmlNode item in xmlNodeList)
			{
				WriteMeasureItems(pdfGenerate, globalCache, items, item);
			}
			XmlNodeList xmlNodeList2 = node.SelectNodes(StringTable.sf2fZFPPWm(10482));
			foreach (XmlNode item2 in xmlNodeList2)
			{
				// A selected node lacking this attribute makes .Value throw rather than being
				// skipped.
				if (item2.Attributes[StringTable.sf2fZFPPWm(10498)].Value == StringTable.sf2fZFPPWm(10900))
				{
					XmlElement xmlElement = (XmlElement)item2;
					PDFGenerate pDFGenerate = pdfGenerate;
					int num = RowNumber++;
					pDFGenerate.AddToCell2(num.ToString());
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.sf2fZFPPWm(10438)));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.sf2fZFPPWm(1476)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.sf2fZFPPWm(10854)), 1, 1);
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.sf2fZFPPWm(1120)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.sf2fZFPPWm(10600))), 1, 1);
					pdfGenerate.AddToCell2_Right(StringTable.sf2fZFPPWm(10768), 1, 1);
					pdfGenerate.AddToCell2_Right(StringTable.sf2fZFPPWm(10768), 1, 1);
					pdfGenerate.AddToCell2_Right(StringTable.sf2fZFPPWm(10768), 1, 1);
					pdfGenerate.AddToCell2_Right(StringTable.sf2fZFPPWm(10768), 1, 1);
				}
			}
		}
	}
}
