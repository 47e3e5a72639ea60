/*
 * Writes a PDF section listing the child elements of one node in the cached XML document as a
 * nine-column table. WriteFbrCl follows the same path as the other list sections. It creates the
 * section under globalCache.chap, adds the title and header paragraphs, and takes the header row
 * from CreateHeaderTable. It then appends nine cells per child, adds the table to the section and
 * calls NewSectionPage. The header differs in one way: its eighth cell holds a nested one-column
 * table with two stacked labels.
 */
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

namespace Reporting.Pdf
{
	public class SignatureListSection
	{
		/// <summary>
		/// Builds the header row in the table pdfGenerate is filling. It must produce exactly nine
		/// cells so that the body rows line up under it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 10f, 1);
			// There are nine widths, one per column, summing to 16. The nested header table sits
			// in the eighth column, which gets 2/16 of the width.
			float[] widths = new float[]
			{
				1f,
				3f,
				2f,
				2f,
				2f,
				2f,
				1f,
				2f,
				1f
			};
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(9, widths);
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(8));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(2794));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(2250));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(2806));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(2818));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(40));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(2134));
			float[] widths2 = new float[]
			{
				2f
			};
			// This overload gets only one width, which gives a single-column table to be used
			// inside a header cell.
			PdfPTable pdfPTable2 = pdfGenerate.CreatePDFTable(widths2);
			// These two cells go straight into the nested table through AddCell rather than
			// AddToCell2. They stack vertically and add nothing to the outer row's cell count.
			pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(2836)));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(2846)));
			// The nested table counts as one cell of the outer header, the eighth, and the label
			// after it is the ninth.
			pdfGenerate.AddToCell2(pdfPTable2, 1, 1);
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(92));
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteFbrCl(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(2868), 1, globalCache.chap);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(2868)), section);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(1626)), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(1632) + globalCache.strDwgcBH), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(216) + globalCache.strDwgcMC), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(1626)), section);
			PdfPTable pdfPTable = SignatureListSection.CreateHeaderTable(pdfGenerate, globalCache);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
			// If the node is missing, SelectSingleNode returns null and the loop below throws.
			XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode(StringResources.StringTable.GetString(11680));
			foreach (object obj in xmlNode.ChildNodes)
			{
				XmlNode xmlNode2 = (XmlNode)obj;
				// Every child must be an element to pass this cast. GetAttribute yields an empty
				// string for any missing attribute, so each child still gives nine cells.
				XmlElement xmlElement = (XmlElement)xmlNode2;
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(2354)));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(1746)), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(2942)), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(2954)), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(2966)), 1, 1);
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(136)));
				// Column seven is formatted by PDFGenerate.TrimDouble. Column eight, under the
				// nested header, is formatted by PDFGenerate.ConvertJE. Both are right-aligned.
				pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(xmlElement.GetAttribute(StringResources.StringTable.GetString(144))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.GetString(2980))), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(168)), 1, 1);
			}
			// The table is added only after the last row, so it is complete when placed in the
			// section.
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
