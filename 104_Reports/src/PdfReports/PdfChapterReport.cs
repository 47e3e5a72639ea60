/*
 * Builds one chapter of a PDF report from the XML data held in a GlobalCache. BuildReportChapter
 * writes a heading and a phrase carrying cache.strXMMC, asks CreateItemTable for an eleven-column
 * table with its header row, then adds one row per XML node whose filter attribute matches a fixed
 * value. The cell calls name no table, so each must follow the table's creation in the order
 * shown.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace PdfReports
{
	internal class PdfChapterReport
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateItemTable(PDFGenerate pdf)
		{
			pdf.SetFont(global::StringTable.StringTable.Get(0x140), 9.0f);
			// Eleven widths, one for each of the eleven header and data cells; the second column
			// gets the largest share, 4 of the 23 units.
			float[] array = new float[]
			{
				1f,
				4f,
				1f,
				2f,
				2f,
				2f,
				3f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = pdf.CreatePDFTable(11, array);
			// Marks the first row as a header, so iTextSharp repeats it on each page the table
			// spans.
			pdfPTable.HeaderRows = 1;
			pdf.AddToCell2(global::StringTable.StringTable.Get(0x148));
			pdf.AddToCell2(global::StringTable.StringTable.Get(0x9EC));
			pdf.AddToCell2(global::StringTable.StringTable.Get(0x295A));
			pdf.AddToCell2(global::StringTable.StringTable.Get(0x2968));
			pdf.AddToCell2(global::StringTable.StringTable.Get(0x177C));
			pdf.AddToCell2(global::StringTable.StringTable.Get(0x180));
			pdf.AddToCell2(global::StringTable.StringTable.Get(0x2942));
			pdf.AddToCell2(global::StringTable.StringTable.Get(0x2D0E));
			pdf.AddToCell2(global::StringTable.StringTable.Get(0x2978));
			pdf.AddToCell2(global::StringTable.StringTable.Get(0x2980));
			pdf.AddToCell2(global::StringTable.StringTable.Get(0x19C));
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void BuildReportChapter(PDFGenerate pdf, GlobalCache cache)
		{
			Chapter chapter = pdf.CreateChapter(global::StringTable.StringTable.Get(0x2D1A));
			pdf.SetFont(global::StringTable.StringTable.Get(0x140), 18f, 1);
			pdf.AddInChapter(pdf.CreateParagraph(1, global::StringTable.StringTable.Get(0x2D1A)), chapter);
			pdf.SetFont(global::StringTable.StringTable.Get(0x140), 9f);
			Phrase phrase = pdf.CreatePhrase(global::StringTable.StringTable.Get(0x20C));
			Chunk chunk = pdf.CreateChunk(cache.strXMMC);
			pdf.AddInSection(pdf.AddChunk(phrase, chunk), chapter);
			PdfPTable table = PdfChapterReport.CreateItemTable(pdf);
			// Counts only the rows written, so the numbers stay 1, 2, 3 with no gaps even when
			// nodes between them are skipped.
			int num = 1;
			XmlNodeList xmlNodeList = cache.ReadNodes(global::StringTable.StringTable.Get(0x2D2C));
			for (int j = 0; j < xmlNodeList.Count; j++)
			{
				XmlElement xmlElement = (XmlElement)xmlNodeList[j];
				if (xmlElement.GetAttribute(global::StringTable.StringTable.Get(0x2D68)) == global::StringTable.StringTable.Get(0x2D7A))
				{
					pdf.AddToCell2(num++.ToString());
					pdf.AddToCell2_Left(xmlElement.GetAttribute(global::StringTable.StringTable.Get(0x6E2)), 1, 1);
					pdf.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.Get(0x168)));
					// An empty cell keeps the row at exactly eleven cells, in step with the
					// columns.
					pdf.AddToCell2("");
					// An empty attribute is replaced by a fixed string before Convert.ToDecimal,
					// which throws on text that is not a number.
					decimal quantity = Convert.ToDecimal((xmlElement.GetAttribute(global::StringTable.StringTable.Get(0x6F6)) == "") ? global::StringTable.StringTable.Get(0x2C0) : xmlElement.GetAttribute(global::StringTable.StringTable.Get(0x6F6)));
					// Rounds half away from zero, so 2.0005 becomes 2.001.
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					decimal amount = Convert.ToDecimal((xmlElement.GetAttribute(global::StringTable.StringTable.Get(0xAE6)) == "") ? global::StringTable.StringTable.Get(0x2C0) : xmlElement.GetAttribute(global::StringTable.StringTable.Get(0xAE6)));
					// Two places here, so 1.005 becomes 1.01.
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdf.AddToCell2_Left(xmlElement.GetAttribute(global::StringTable.StringTable.Get(0x6EA)), 1, 1);
					pdf.AddToCell2_Left(xmlElement.GetAttribute(global::StringTable.StringTable.Get(0x2D0E)), 1, 1);
					pdf.AddToCell2_Left(xmlElement.GetAttribute(global::StringTable.StringTable.Get(0x2978)), 1, 1);
					pdf.AddToCell2_Left(xmlElement.GetAttribute(global::StringTable.StringTable.Get(0x2980)), 1, 1);
					pdf.AddToCell2_Left(xmlElement.GetAttribute(global::StringTable.StringTable.Get(0x19C)), 1, 1);
				}
			}
			// The table is added only after all rows are filled, then the finished chapter goes to
			// the document.
			pdf.AddInChapter(table, chapter);
			pdf.AddInChapter(chapter, true);
		}
	}
}
