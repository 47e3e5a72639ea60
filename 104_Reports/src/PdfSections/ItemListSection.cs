/*
 * Renders a section holding one six-column item table whose first row is a nested table with a
 * title, a line of cached values and six column headings. Render builds that table and reads a
 * cached node. It hands the node to AddItems, which walks nested nodes depth first and appends six
 * cells for each item element. The filled table then goes into the section, followed by a new
 * section page.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace PdfSections
{
	internal class ItemListSection
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable BuildTable(PDFGenerate o, GlobalCache gc)
		{
			float[] widths = new float[]
			{
				2f,
				5f,
				2f,
				4f,
				2f,
				2f
			};
			PdfPTable pdfPTable = o.CreatePDFTable(6, widths);
			TableEvent1 tableEvent = new TableEvent1(pdfPTable, o);
			pdfPTable.TableEvent = tableEvent;
			// iTextSharp repeats the first HeaderRows rows on every page the table spans, and the
			// only row placed here is the nested heading table added at the end of this method.
			pdfPTable.HeaderRows = 1;
			pdfPTable.SkipLastFooter = true;
			o.SetFont(StringTable.Get(1896), 18f, 1);
			PdfPTable pdfPTable2 = o.CreatePDFTable(widths);
			pdfPTable2.AddCell(o.CreateCell2_NoBorder(StringTable.Get(135812), 1, 6));
			o.SetFont(StringTable.Get(1896), 9f);
			pdfPTable2.AddCell(o.CreateCell2_NoBorder_Left(StringTable.Get(135548) + gc.strXMMC + StringTable.Get(3860) + gc.strDwgcMC, 1, 10));
			o.SetFont(StringTable.Get(1896), 9f, 1);
			pdfPTable2.AddCell(o.CreateCell2(StringTable.Get(1904)));
			pdfPTable2.AddCell(o.CreateCell2(StringTable.Get(2470)));
			pdfPTable2.AddCell(o.CreateCell2(StringTable.Get(6478)));
			pdfPTable2.AddCell(o.CreateCell2(StringTable.Get(1924)));
			pdfPTable2.AddCell(o.CreateCell2(StringTable.Get(3122)));
			pdfPTable2.AddCell(o.CreateCell2(StringTable.Get(3320)));
			o.AddToCell2_NoBorder(pdfPTable2, 1, 6);
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Render(PDFGenerate o, GlobalCache gc)
		{
			Section section = o.CreateSection(StringTable.Get(29310), 1, gc.chap);
			PdfPTable element = ItemListSection.BuildTable(o, gc);
			XmlNode xmlNode = gc.ReadNode_Temp(StringTable.Get(135826));
			ArrayList list = new ArrayList();
			ItemListSection.AddItems(o, gc, list, xmlNode);
			o.AddInSection(element, section);
			o.NewSectionPage(section);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void AddItems(PDFGenerate o, GlobalCache gc, ArrayList lstMergeIndex, XmlNode pNode)
		{
			o.SetFont(StringTable.Get(1896), 9f);
			// Child nodes of this name are recursed into first, so their items appear before the
			// current node's own items.
			foreach (object obj in pNode.SelectNodes(StringTable.Get(29310)))
			{
				XmlNode pNode2 = (XmlNode)obj;
				ItemListSection.AddItems(o, gc, lstMergeIndex, pNode2);
			}
			foreach (object obj2 in pNode.SelectNodes(StringTable.Get(29190)))
			{
				XmlNode node = (XmlNode)obj2;
				XmlElement xmlElement = (XmlElement)node;
				// Six cells per item fill one row of the six-column table in the order of the
				// headings; four of the attribute keys are the same StringTable entries as those
				// headings.
				o.AddToCell2(xmlElement.GetAttribute(StringTable.Get(1904)));
				o.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(64)), 1, 1);
				o.AddToCell2(xmlElement.GetAttribute(StringTable.Get(6478)));
				o.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(1924)), 1, 1);
				double d = Convert.ToDouble((xmlElement.GetAttribute(StringTable.Get(2128)) == string.Empty) ? StringTable.Get(2478) : xmlElement.GetAttribute(StringTable.Get(2128)));
				// Rounds to three places with halves away from zero, so 0.0625 becomes 0.063
				// rather than 0.062.
				o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				o.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(3320)), 1, 1);
			}
		}
	}
}
