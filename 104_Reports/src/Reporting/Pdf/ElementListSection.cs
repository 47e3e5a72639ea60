/*
 * Writes one PDF section that lists elements from the cached XML document as a seven-column table.
 * WriteFbrCl creates the section under globalCache.chap and adds a title and four header
 * paragraphs. It then gets the header row from CreateHeaderTable and appends seven cells per
 * selected node. Last, it places the table in the section and calls NewSectionPage. The cell calls
 * name no table, so they rely on the table pdfGenerate holds after CreatePDFTable, and that order
 * must be kept.
 */
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

namespace Reporting.Pdf
{
	public class ElementListSection
	{
		/// <summary>
		/// Creates the table and fills its first row, so body cells must be added right after it.
		/// The font is set first so the seven labels use size 10 with style flag 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 10f, 1);
			// Gives one width per column, and the count must stay equal to the 7 passed to
			// CreatePDFTable. As relative widths they sum to 18, so the second column gets 4/18 of
			// the table.
			float[] widths = new float[]
			{
				1f,
				4f,
				3f,
				2f,
				3f,
				2f,
				3f
			};
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(7, widths);
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(8));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(2640));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(2250));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(40));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(2652));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(2668));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(92));
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteFbrCl(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(2680), 1, globalCache.chap);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(2680)), section);
			// Drops to 9 points for the paragraphs. The two paragraphs from entry 1626 bracket the
			// lines built from globalCache.strDwgcBH and strDwgcMC.
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(1626)), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(1632) + globalCache.strDwgcBH), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(216) + globalCache.strDwgcMC), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(1626)), section);
			PdfPTable pdfPTable = ElementListSection.CreateHeaderTable(pdfGenerate);
			// CreateHeaderTable left its size-10 font active, so the body font is set again before
			// any row is written.
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
			// SelectNodes returns an empty list when nothing matches, and the table then holds
			// only its header row.
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringResources.StringTable.GetString(11630));
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlNode xmlNode = xmlNodeList[i];
				// The cast throws if the query yields a node that is not an element. GetAttribute
				// returns an empty string for a missing attribute, so each row still gets seven
				// cells.
				XmlElement xmlElement = (XmlElement)xmlNode;
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(2354)));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(1746)), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(2362)), 1, 1);
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(136)));
				// This is the only column passed through PDFGenerate.ConvertJE, and it is
				// right-aligned.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.GetString(2772))), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(2782)), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(168)), 1, 1);
			}
			// The table goes into the section only after its last row.
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
