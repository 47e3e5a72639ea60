/*
 * Writes a PDF chapter whose table has one numbered row per XML node from globalCache.ReadNodes,
 * then a total row read from one node. CreateHeaderTable sets the 9-point font and header, and
 * WriteDxhz then adds cells through pdfGenerate, so the header, item and total rows must each fill
 * exactly six columns.
 */
using System.Text;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace Reports
{
	public class DxhzDistrictReport
	{
		private	static	PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			o.SetFont(TextResources.StringTable.GetString(320), 9);
			// Read as relative widths summing to 18, the name column gets 5/18 of the page and
			// each amount column 3/18.
			float[] widths=new float[]{1, 5, 3, 3, 3, 3};
			PdfPTable table=o.CreatePDFTable(6, widths);
			table.HeaderRows=1;
			o.AddToCell2(TextResources.StringTable.GetString(328));
			o.AddToCell2(TextResources.StringTable.GetString(5334));
			o.AddToCell2(TextResources.StringTable.GetString(160258));

		 widths=new float[]{2, 2, 2};
			PdfPTable subTable=o.CreatePDFTable(widths);
			// The nested table gives a two-level heading: its first cell spans all three of its
			// columns, and the next three cells sit under it, one per amount column.
			subTable.AddCell(o.CreateCell2(TextResources.StringTable.GetString(157362),1,3));
			subTable.AddCell(o.CreateCell2(TextResources.StringTable.GetString(5542)));
			subTable.AddCell(o.CreateCell2(TextResources.StringTable.GetString(4754)));
			subTable.AddCell(o.CreateCell2(TextResources.StringTable.GetString(96584)));
			// The third argument is the column span: the nested table fills the last 3 of the 6
			// columns, after the three plain header cells.
			o.AddToCell2(subTable,1,3);
			return table;
		}

		public static void WriteDxhz(PDFGenerate pdfGenerate,GlobalCache globalCache)
		{
			Chapter chapter=pdfGenerate.CreateChapter(TextResources.StringTable.GetString(115132));
			pdfGenerate.SetFont(TextResources.StringTable.GetString(320), 18F, 1);

			pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, TextResources.StringTable.GetString(160274)),chapter);
			pdfGenerate.SetFont(TextResources.StringTable.GetString(320), 9f);

			Phrase phrase=pdfGenerate.CreatePhrase(TextResources.StringTable.GetString(524));
			Chunk chunk=pdfGenerate.CreateChunk(globalCache.strXMMC);
			pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase,chunk),chapter);
			// display items
			PdfPTable table=CreateHeaderTable(pdfGenerate);

			var num=1;
			XmlNodeList nodes=	globalCache.ReadNodes(TextResources.StringTable.GetString(7504));
			foreach (var it in nodes)
			{
				// The cast throws InvalidCastException on any non-element node; an empty list
				// leaves only the header and total rows.
				var element=(XmlElement)it;
				pdfGenerate.AddToCell2((num++).ToString());
				pdfGenerate.AddToCell2_Left(element.GetAttribute(TextResources.StringTable.GetString(7544)).ToString(), 1, 1);
				// Amounts pass through PDFGenerate.ConvertJE and are right-aligned; GetAttribute
				// gives an empty string for a missing attribute.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(TextResources.StringTable.GetString(7070))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(TextResources.StringTable.GetString(5686))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(TextResources.StringTable.GetString(102460))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(TextResources.StringTable.GetString(96526))), 1, 1);
			}
			var totalNode=globalCache.ReadNode(TextResources.StringTable.GetString(54022));
			// If ReadNode finds nothing, the cast yields null and the first GetAttribute below
			// throws, so the total node must exist.
			var totalElement=(XmlElement)totalNode;
			// A span of 2 covers the number and name columns, so the four totals fall under
			// columns 3 to 6.
			pdfGenerate.AddToCell2(TextResources.StringTable.GetString(2282), 1, 2);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(totalElement.GetAttribute(TextResources.StringTable.GetString(102432))), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(totalElement.GetAttribute(TextResources.StringTable.GetString(5686))), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(totalElement.GetAttribute(TextResources.StringTable.GetString(102460))), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(totalElement.GetAttribute(TextResources.StringTable.GetString(96526))), 1, 1);
			pdfGenerate.AddInSection(table,chapter);
			pdfGenerate.AddInChapter(chapter, true);
		}
	}
}
