/*
 * Writes one PDF section as an eight-column table with one row per node that an XPath matches over
 * the whole cached globalCache.doc_temp document. The title, heading line and 9-point header row
 * are built as in the other report classes. The table is placed in the section only after every
 * row has been written.
 */
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Localization;
using ElvaLio;
using System.Xml;

namespace Reports2
{
	public class FbrReport
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringTable.sf2fZFPPWm(846), 9f);
			float[] widths = new float[8]
			{
				1f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			// Eight columns, the second four units wide; the first row repeats on each page. Body
			// rows must follow this call because the cell calls name no table.
			PdfPTable table = pdfGenerate.CreatePDFTable(8, widths);
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(854));
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10988));
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(1484));
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(1492));
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(5948));
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(11024));
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(11036));
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(874));
			return table;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteFbrCl(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			iTextSharp.text.Section section = pdfGenerate.CreateSection(StringTable.sf2fZFPPWm(11048), 1, globalCache.chap);
			pdfGenerate.SetFont(StringTable.sf2fZFPPWm(846), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.sf2fZFPPWm(11048)), section);
			pdfGenerate.SetFont(StringTable.sf2fZFPPWm(846), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase(StringTable.sf2fZFPPWm(926));
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.sf2fZFPPWm(7136) + globalCache.strDwgcBH + StringTable.sf2fZFPPWm(7142));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable table = CreateHeaderTable(pdfGenerate);
			// With no matching nodes, the table holds only its header row.
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringTable.sf2fZFPPWm(11158));
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlNode xmlNode = xmlNodeList[i];
				XmlElement xmlElement = (XmlElement)xmlNode;
				// The row number is read from the node's own attribute rather than counted, so
				// gaps or repeats in the data show as they are.
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.sf2fZFPPWm(854)));
				// Joins two attributes with a separator entry; GetAttribute returns an empty
				// string for a missing attribute, so neither part throws. Each row writes eight
				// cells to match the eight columns.
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.sf2fZFPPWm(1476)) + StringTable.sf2fZFPPWm(906) + xmlElement.GetAttribute(StringTable.sf2fZFPPWm(9524)), 1, 1);
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.sf2fZFPPWm(1120)));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.sf2fZFPPWm(9536))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.sf2fZFPPWm(9766))), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.sf2fZFPPWm(11024)), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.sf2fZFPPWm(11036)), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.sf2fZFPPWm(874)), 1, 1);
			}
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
