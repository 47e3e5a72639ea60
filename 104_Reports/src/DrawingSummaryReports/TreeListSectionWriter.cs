/*
 * Writes a PDF section that prints a two-level XML tree from the GlobalCache as a six-column
 * table. After the title and info lines, WriteTreeSection walks each child of the node read from
 * s. For each child it writes a group row, one row for each grandchild, and a closing row that
 * repeats the group's left-aligned attribute with a fixed suffix. Every row has exactly six cells
 * to match the header.
 */
using Alvorio.PingBiao.QingBiao;
namespace DrawingSummaryReports
{
	internal class TreeListSectionWriter
	{
		/// <summary>
		/// Six header cells; the widths sum to 14, so the second column gets 4/14 and each of the
		/// others 2/14.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache s)
		{
			o.SetFont(ResourceStrings.Strings.Get(0), 9f, 1);
			float[] array = new float[]
			{
				2f,
				4f,
				2f,
				2f,
				2f,
				2f
			};
			iTextSharp.text.pdf.PdfPTable pdfPTable = o.CreatePDFTable(6, array);
			pdfPTable.HeaderRows = 1;
			o.AddToCell2(ResourceStrings.Strings.Get(8));
			o.AddToCell2(ResourceStrings.Strings.Get(4372));
			o.AddToCell2(ResourceStrings.Strings.Get(4488));
			o.AddToCell2(ResourceStrings.Strings.Get(40));
			o.AddToCell2(ResourceStrings.Strings.Get(1498));
			o.AddToCell2(ResourceStrings.Strings.Get(92));
			return pdfPTable;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void WriteTreeSection(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache s)
		{
			iTextSharp.text.Section section = o.CreateSection(ResourceStrings.Strings.Get(156682), 1, s.chap);
			o.SetFont(ResourceStrings.Strings.Get(0), 18f, 1);
			o.AddInSection(o.CreateParagraph(1, ResourceStrings.Strings.Get(156682)), section);
			o.SetFont(ResourceStrings.Strings.Get(0), 9f);
			o.AddInSection(o.CreateParagraph(0, ResourceStrings.Strings.Get(1538)), section);
			o.AddInSection(o.CreateParagraph(0, ResourceStrings.Strings.Get(1544) + s.strDwgcBH), section);
			o.AddInSection(o.CreateParagraph(0, ResourceStrings.Strings.Get(216) + s.strDwgcMC), section);
			o.AddInSection(o.CreateParagraph(0, ResourceStrings.Strings.Get(1538)), section);
			iTextSharp.text.pdf.PdfPTable pdfPTable = TreeListSectionWriter.CreateHeaderTable(o, s);
			o.SetFont(ResourceStrings.Strings.Get(0), 9f);
			// The result is used unchecked, so a null return makes the ChildNodes access throw
			// NullReferenceException.
			System.Xml.XmlNode xmlNode = s.ReadNode(ResourceStrings.Strings.Get(156730));
			int num = 1;
			System.Xml.XmlNodeList childNodes = xmlNode.ChildNodes;
			// Each child must be an element, or the cast below throws InvalidCastException.
			for (int i = 0; i < childNodes.Count; i++)
			{
				System.Xml.XmlNode xmlNode2 = childNodes[i];
				System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)xmlNode2;
				// Group row: two attributes, then four empty cells to fill the six columns.
				o.AddToCell2(xmlElement.GetAttribute(ResourceStrings.Strings.Get(1606)));
				o.AddToCell2_Left(xmlElement.GetAttribute(ResourceStrings.Strings.Get(1626)), 1, 1);
				o.AddToCell2("");
				o.AddToCell2("");
				o.AddToCell2("");
				o.AddToCell2("");
				System.Xml.XmlNodeList childNodes2 = xmlNode2.ChildNodes;
				// Only grandchildren are read; nodes nested deeper are not printed.
				for (int j = 0; j < childNodes2.Count; j++)
				{
					System.Xml.XmlElement xmlElement2 = (System.Xml.XmlElement)childNodes2[j];
					// Detail row of six attributes; only the fifth goes through ConvertJE.
					o.AddToCell2(xmlElement2.GetAttribute(ResourceStrings.Strings.Get(1606)));
					o.AddToCell2_Left(xmlElement2.GetAttribute(ResourceStrings.Strings.Get(1626)), 1, 1);
					o.AddToCell2(xmlElement2.GetAttribute(ResourceStrings.Strings.Get(1708)));
					o.AddToCell2(xmlElement2.GetAttribute(ResourceStrings.Strings.Get(136)));
					o.AddToCell2(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement2.GetAttribute(ResourceStrings.Strings.Get(3712))));
					o.AddToCell2(xmlElement2.GetAttribute(ResourceStrings.Strings.Get(168)));
				}
				// A group with no grandchildren still gets its group row and this closing row.
				o.AddToCell2("");
				o.AddToCell2_Left(xmlElement.GetAttribute(ResourceStrings.Strings.Get(1626)) + ResourceStrings.Strings.Get(4582), 1, 1);
				o.AddToCell2("");
				o.AddToCell2("");
				o.AddToCell2("");
				o.AddToCell2("");
			}
			o.AddInSection(pdfPTable, section);
			o.NewSectionPage(section);
		}
	}
}
