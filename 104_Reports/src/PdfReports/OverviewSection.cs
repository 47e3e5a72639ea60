/*
 * Renders a section under gc.chap with a heading, a labelled line built from two attributes of one
 * cached node, and a six-column table. BuildHeaderTable writes the header cells into row 0, and
 * AddRow then fills the rows below it, one per child of a second cached node. Both write cells
 * through o by row and column, not through a table reference. The table then goes into the
 * section, and the chapter is added with AddInChapter.
 */
using System.Runtime.CompilerServices;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace PdfReports
{
	internal class OverviewSection
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable BuildHeaderTable(PDFGenerate o)
		{
			o.SetFont(StringTable.Get(1896), 9f, 1);
			// Widths are parts of a total of 13: the second column gets 7 parts, about 54%, and
			// the last four get one part each.
			float[] widths = new float[]
			{
				2f,
				7f,
				1f,
				1f,
				1f,
				1f
			};
			PdfPTable result = o.CreatePDFTable(6, widths);
			o.AddToCell2(StringTable.Get(6456), 0, 0, 1, 1, 1);
			o.AddToCell2(StringTable.Get(6466), 0, 1, 1, 1, 1);
			o.AddToCell2(StringTable.Get(6478), 0, 2, 1, 1, 1);
			o.AddToCell2(StringTable.Get(6486), 0, 3, 1, 1, 1);
			o.AddToCell2(StringTable.Get(6494), 0, 4, 1, 1, 1);
			o.AddToCell2(StringTable.Get(6502), 0, 5, 1, 1, 1);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void AddRow(PDFGenerate o, XmlElement xe, int rowindex)
		{
			o.SetFont(StringTable.Get(1896), 10f);
			o.AddToCell2(xe.GetAttribute(StringTable.Get(6510)), rowindex, 0, 1, 1, 0, 1);
			o.AddToCell2(xe.GetAttribute(StringTable.Get(4980)), rowindex, 1, 1, 1, 0, 1);
			o.AddToCell2(xe.GetAttribute(StringTable.Get(6520)), rowindex, 2, 1, 1, 1, 1);
			o.AddToCell2(xe.GetAttribute(StringTable.Get(6528)), rowindex, 3, 1, 1, 2, 1);
			o.AddToCell2(PdfHelper.StrConvert(xe.GetAttribute(StringTable.Get(6536))), rowindex, 4, 1, 1, 2, 1);
			o.AddToCell2(PdfHelper.StrConvert(xe.GetAttribute(StringTable.Get(6544))), rowindex, 5, 1, 1, 2, 1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Render(PDFGenerate o, GlobalCache gc)
		{
			// Row 0 holds the header, so data rows start at 1.
			int num = 1;
			Section section = o.CreateSection(StringTable.Get(6338), 1, gc.chap);
			o.SetFont(StringTable.Get(2922), 16f, 1);
			o.AddInSection(o.CreateParagraph(1, StringTable.Get(6338)), section);
			o.SetFont(StringTable.Get(2922), 12f, 1);
			Phrase phrase1 = o.CreatePhrase(StringTable.Get(6552));
			o.SetFont(StringTable.Get(2930), 12f);
			XmlNode node = gc.ReadNode(StringTable.Get(4934));
			// If the node is missing, the cast gives null and GetAttribute throws a
			// NullReferenceException; a node that is not an element fails the cast.
			XmlElement xmlElement = (XmlElement)node;
			Chunk element = o.CreateChunk(xmlElement.GetAttribute(StringTable.Get(6564)) + StringTable.Get(5354) + xmlElement.GetAttribute(StringTable.Get(6578)) + StringTable.Get(6592));
			o.AddInSection(o.AddChunk(phrase1, element), section);
			PdfPTable element2 = OverviewSection.BuildHeaderTable(o);
			o.SetFont(StringTable.Get(1896), 9f);
			XmlNode xmlNode = gc.ReadNode(StringTable.Get(6664));
			// Without the list node, the table keeps only its header row.
			if (xmlNode != null)
			{
				for (int i = 0; i < xmlNode.ChildNodes.Count; i++)
				{
					// Every child must be an element; a comment or text child throws
					// InvalidCastException.
					OverviewSection.AddRow(o, (XmlElement)xmlNode.ChildNodes.Item(i), num);
					num++;
				}
			}
			o.AddInSection(element2, section);
			o.AddInChapter(gc.chap, true);
		}
	}
}
