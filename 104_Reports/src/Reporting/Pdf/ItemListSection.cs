/*
 * Writes a PDF section listing the child elements of one node in the cached XML document as a
 * five-column table with a repeating header row. WriteFbrCl creates the section under
 * globalCache.chap and adds the title and header paragraphs. It takes the header row from
 * CreateHeaderTable and appends five cells per child. Then it adds the table to the section and
 * calls NewSectionPage. Cells go in through pdfGenerate without naming the table, so they must
 * follow CreatePDFTable directly.
 */
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

namespace Reporting.Pdf
{
	public partial class ItemListSection
	{
		/// <summary>
		/// Creates the table and writes its one row of labels at size 10 with style flag 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 10f, 1);
			float[] widths = new float[]
			{
				1f,
				8f,
				2f,
				3f,
				4f
			};
			// There are five widths summing to 18, and the second column, at 8/18, is the widest.
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(5, widths);
			// Marks the first row as a header, which iTextSharp repeats at the top of each page
			// the table spans. It matches the single row of five labels added below.
			pdfPTable.HeaderRows = 1;
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(8));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(318));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(40));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(2134));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(92));
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteFbrCl(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(2990), 1, globalCache.chap);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(2990)), section);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(1626)), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(1632) + globalCache.strDwgcBH), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(216) + globalCache.strDwgcMC), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(1626)), section);
			PdfPTable pdfPTable = ItemListSection.CreateHeaderTable(pdfGenerate, globalCache);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
			// SelectSingleNode returns null when nothing matches, so this node must exist or the
			// ChildNodes access below throws.
			XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode(StringResources.StringTable.GetString(11712));
			foreach (object obj in xmlNode.ChildNodes)
			{
				// ChildNodes holds every child, not only elements, so a text, whitespace or
				// comment child would fail this cast. Every child must be an element.
				XmlNode xmlNode2 = (XmlNode)obj;
				XmlElement xmlElement = (XmlElement)xmlNode2;
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(2354)));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(1746)), 1, 1);
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(136)));
				// The fourth column passes through PDFGenerate.TrimDouble and is right-aligned. A
				// missing attribute hands that call an empty string.
				pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(xmlElement.GetAttribute(StringResources.StringTable.GetString(144))), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(168)), 1, 1);
			}
			// Five cells per child complete exactly one row each, so the table ends on a full row
			// before it is added.
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
