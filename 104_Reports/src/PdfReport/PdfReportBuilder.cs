/*
 * Builds one PDF report section holding a title, heading lines and a nine-column detail table
 * filled from two XML subtrees read through the GlobalCache. WriteReport drives the work: it
 * creates the section, writes the headings, gets the bold header row from CreateDetailTable, then
 * adds rows from the first subtree with AddUnitRows and from the second with AddItemRows followed
 * by AddOtherItemRows. It ends with a labelled closing row. Every cell goes through the shared
 * PDFGenerate object, whose current font is set before each block, so call order decides both row
 * order and font.
 */
using System.Xml;
using System.Text;
using System.Collections;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.PingBiao.QingBiao;
using ElvaLio;

namespace PdfReport
{
	internal class PdfReportBuilder
	{
		/// <summary>
		/// Creates the detail table and writes its header row of nine bold cells, one per column,
		/// so every data row written later must also supply exactly nine cells.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateDetailTable(PDFGenerate o)
		{
			o.SetFont(Resources.StringTable.GetString(320), 9.0f, iTextSharp.text.Font.BOLD);
			// If these are taken as relative widths, as PdfPTable does, they sum to 24, so the
			// third column gets 4/24, one sixth of the table width, and the last gets 1/24.
			float[] widths = new float[9] { 2, 3, 4, 2, 2, 2, 3, 3, 1 };
			PdfPTable table = o.CreatePDFTable(9, widths);
			// Marks the first row as a header, which PdfPTable repeats at the top of each page
			// when the table breaks across pages.
			table.HeaderRows = 1;
			o.AddToCell2(Resources.StringTable.GetString(328));
			o.AddToCell2(Resources.StringTable.GetString(336));
			o.AddToCell2(Resources.StringTable.GetString(598));
			o.AddToCell2(Resources.StringTable.GetString(9346));
			o.AddToCell2(Resources.StringTable.GetString(9360));
			o.AddToCell2(Resources.StringTable.GetString(9374));
			o.AddToCell2(Resources.StringTable.GetString(9390));
			o.AddToCell2(Resources.StringTable.GetString(9406));
			o.AddToCell2(Resources.StringTable.GetString(412));
			return table;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteReport(PDFGenerate o, GlobalCache s)
		{
			Section SEC_1 = o.CreateSection(Resources.StringTable.GetString(9430), 1, s.chap);
			// The heading font is set before the title paragraph, then dropped to regular 9 point
			// for the lines below it, because the font held by o applies to whatever is created
			// next.
			o.SetFont(Resources.StringTable.GetString(320), 18.0f, iTextSharp.text.Font.BOLD);
			o.AddInSection(o.CreateParagraph(Element.ALIGN_CENTER, Resources.StringTable.GetString(9430)), SEC_1);
			o.SetFont(Resources.StringTable.GetString(320), 9.0f);
			o.AddInSection(o.CreateParagraph(Element.ALIGN_LEFT, Resources.StringTable.GetString(1076)), SEC_1);
			o.AddInSection(o.CreateParagraph(Element.ALIGN_LEFT, Resources.StringTable.GetString(8694) + s.strDwgcBH), SEC_1);
			o.AddInSection(o.CreateParagraph(Element.ALIGN_LEFT, Resources.StringTable.GetString(516) + s.strDwgcMC), SEC_1);
			o.AddInSection(o.CreateParagraph(Element.ALIGN_LEFT, Resources.StringTable.GetString(1076)), SEC_1);
			PdfPTable table = CreateDetailTable(o);
			// CreateDetailTable left the font bold for its header cells, so it is reset here or
			// every data row would also be bold.
			o.SetFont(Resources.StringTable.GetString(320), 9.0f);
			XmlNode dwgNode_Temp = s.ReadNode_Temp(Resources.StringTable.GetString(9458));
			// A missing subtree is skipped, so the table can hold only its header and closing row.
			ArrayList serial = new ArrayList();
			if (dwgNode_Temp != null)
			{
				AddUnitRows(o, s, serial, dwgNode_Temp);
			}
			XmlNode xmlNode = s.ReadNode_Temp(Resources.StringTable.GetString(9490));
			if (xmlNode != null)
			{
				// Both writers read the same node, and their order fixes the order of the rows:
				// all rows from AddItemRows come before those from AddOtherItemRows.
				AddItemRows(o, s, serial, xmlNode);
				AddOtherItemRows(o, s, serial, xmlNode);
			}
			// The closing row puts a label in the third column and blanks in the other eight,
			// keeping the nine-cell row width.
			o.AddToCell2(string.Empty);
			o.AddToCell2(string.Empty);
			o.AddToCell2(Resources.StringTable.GetString(1134));
			o.AddToCell2(string.Empty);
			o.AddToCell2(string.Empty);
			o.AddToCell2(string.Empty);
			o.AddToCell2(string.Empty);
			o.AddToCell2(string.Empty);
			o.AddToCell2(string.Empty);
			// The cells were added through o, not through table, and table is placed in the
			// section only after the last cell.
			o.AddInSection(table, SEC_1);
			o.NewSectionPage(SEC_1);
		}

		/// <summary>
		/// Writes group rows and leaf rows for one node, then recurses into each group. A group's
		/// own leaves come after all of its nested groups: group A holding group B (with leaf b1)
		/// and leaf a1 yields rows A, B, b1, a1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void AddUnitRows(PDFGenerate o, GlobalCache s, ArrayList serial, XmlNode dwg)
		{
			foreach (XmlNode item in dwg.SelectNodes(Resources.StringTable.GetString(9522)))
			{
				// The cast throws InvalidCastException if the selection returns a node that is not
				// an element. GetAttribute returns an empty string for a missing attribute, so
				// absent values give blank cells.
				XmlElement dataNode = (XmlElement)item;
				o.AddToCell2(dataNode.GetAttribute(Resources.StringTable.GetString(328)));
				o.AddToCell2(string.Empty);
				// Group rows fill only the first, third and last columns. The other six are blank
				// so the row still has nine cells.
				o.AddToCell2_Left(dataNode.GetAttribute(Resources.StringTable.GetString(5612)), 1, 1);
				o.AddToCell2(string.Empty);
				o.AddToCell2(string.Empty);
				o.AddToCell2(string.Empty);
				o.AddToCell2_Right(string.Empty, 1, 1);
				o.AddToCell2(string.Empty);
				o.AddToCell2_Left(dataNode.GetAttribute(Resources.StringTable.GetString(412)), 1, 1);
				// Recursing before moving to the next sibling places the group's contents directly
				// under its row.
				AddUnitRows(o, s, serial, item);
			}
			foreach (XmlNode item2 in dwg.SelectNodes(Resources.StringTable.GetString(9540)))
			{
				// Leaf rows fill columns one to five and nine, with columns six to eight left
				// blank. Columns five to seven are right-aligned.
				XmlElement dataNode2 = (XmlElement)item2;
				o.AddToCell2(dataNode2.GetAttribute(Resources.StringTable.GetString(328)));
				o.AddToCell2(dataNode2.GetAttribute(Resources.StringTable.GetString(336)));
				o.AddToCell2_Left(dataNode2.GetAttribute(Resources.StringTable.GetString(598)), 1, 1);
				o.AddToCell2(dataNode2.GetAttribute(Resources.StringTable.GetString(360)));
				o.AddToCell2_Right(dataNode2.GetAttribute(Resources.StringTable.GetString(3822)), 1, 1);
				o.AddToCell2_Right(string.Empty, 1, 1);
				o.AddToCell2_Right(string.Empty, 1, 1);
				o.AddToCell2(string.Empty);
				o.AddToCell2_Left(dataNode2.GetAttribute(Resources.StringTable.GetString(412)), 1, 1);
			}
		}

		/// <summary>
		/// Uses the same row layout and recursion order as AddUnitRows, but selects its group and
		/// leaf nodes with its own pair of selection strings.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void AddItemRows(PDFGenerate o, GlobalCache s, ArrayList serial, XmlNode it)
		{
			foreach (XmlNode item in it.SelectNodes(Resources.StringTable.GetString(9558)))
			{
				XmlElement dataNode = (XmlElement)item;
				o.AddToCell2(dataNode.GetAttribute(Resources.StringTable.GetString(328)));
				o.AddToCell2(string.Empty);
				o.AddToCell2_Left(dataNode.GetAttribute(Resources.StringTable.GetString(5612)), 1, 1);
				o.AddToCell2(string.Empty);
				o.AddToCell2(string.Empty);
				o.AddToCell2(string.Empty);
				o.AddToCell2_Right(string.Empty, 1, 1);
				o.AddToCell2(string.Empty);
				o.AddToCell2_Left(dataNode.GetAttribute(Resources.StringTable.GetString(412)), 1, 1);
				AddItemRows(o, s, serial, item);
			}
			foreach (XmlNode item2 in it.SelectNodes(Resources.StringTable.GetString(9584)))
			{
				XmlElement dataNode2 = (XmlElement)item2;
				o.AddToCell2(dataNode2.GetAttribute(Resources.StringTable.GetString(328)));
				o.AddToCell2(dataNode2.GetAttribute(Resources.StringTable.GetString(336)));
				o.AddToCell2_Left(dataNode2.GetAttribute(Resources.StringTable.GetString(598)), 1, 1);
				o.AddToCell2(dataNode2.GetAttribute(Resources.StringTable.GetString(360)));
				o.AddToCell2_Right(dataNode2.GetAttribute(Resources.StringTable.GetString(3822)), 1, 1);
				o.AddToCell2_Right(string.Empty, 1, 1);
				o.AddToCell2_Right(string.Empty, 1, 1);
				o.AddToCell2(string.Empty);
				o.AddToCell2_Left(dataNode2.GetAttribute(Resources.StringTable.GetString(412)), 1, 1);
			}
		}

		/// <summary>
		/// Uses the same layout and order again with a third pair of selection strings. It is
		/// called on the same node after AddItemRows, so its rows come last.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void AddOtherItemRows(PDFGenerate o, GlobalCache s, ArrayList serial, XmlNode it)
		{
			foreach (XmlNode item in it.SelectNodes(Resources.StringTable.GetString(9610)))
			{
				XmlElement dataNode = (XmlElement)item;
				o.AddToCell2(dataNode.GetAttribute(Resources.StringTable.GetString(328)));
				o.AddToCell2(string.Empty);
				o.AddToCell2_Left(dataNode.GetAttribute(Resources.StringTable.GetString(5612)), 1, 1);
				o.AddToCell2(string.Empty);
				o.AddToCell2(string.Empty);
				o.AddToCell2(string.Empty);
				o.AddToCell2_Right(string.Empty, 1, 1);
				o.AddToCell2(string.Empty);
				o.AddToCell2_Left(dataNode.GetAttribute(Resources.StringTable.GetString(412)), 1, 1);
				AddOtherItemRows(o, s, serial, item);
			}
			foreach (XmlNode item2 in it.SelectNodes(Resources.StringTable.GetString(9640)))
			{
				XmlElement dataNode2 = (XmlElement)item2;
				o.AddToCell2(dataNode2.GetAttribute(Resources.StringTable.GetString(328)));
				o.AddToCell2(dataNode2.GetAttribute(Resources.StringTable.GetString(336)));
				o.AddToCell2_Left(dataNode2.GetAttribute(Resources.StringTable.GetString(598)), 1, 1);
				o.AddToCell2(dataNode2.GetAttribute(Resources.StringTable.GetString(360)));
				o.AddToCell2_Right(dataNode2.GetAttribute(Resources.StringTable.GetString(3822)), 1, 1);
				o.AddToCell2_Right(string.Empty, 1, 1);
				o.AddToCell2_Right(string.Empty, 1, 1);
				o.AddToCell2(string.Empty);
				o.AddToCell2_Left(dataNode2.GetAttribute(Resources.StringTable.GetString(412)), 1, 1);
			}
		}
	}
}
