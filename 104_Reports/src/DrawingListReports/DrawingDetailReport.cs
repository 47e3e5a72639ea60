/*
 * Builds one PDF section that lists nodes from an XML document held in the cache as a numbered
 * table. AddDetailSection creates a section under cache.chap and writes a large title. It then
 * adds two lines that join fixed labels with cache.strDwgcBH and cache.strDwgcMC, with spacer
 * paragraphs around them. CreateDetailTable returns a ten-column table with its header row already
 * filled. Each node selected from cache.doc_temp becomes one data row, and the section then ends
 * with NewSectionPage.
 */
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace DrawingListReports
{
	internal class DrawingDetailReport
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateDetailTable(PDFGenerate generator)
		{
			generator.SetFont(StringTable.StringTable.oq6ct22bHI(320), 9f, 1);
			// Relative widths for the ten columns: the second column gets 4 against 2 for the
			// rest, so it is twice as wide as any other.
			float[] array = new float[]
			{
				2f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = generator.CreatePDFTable(10, array);
			// Marks the first row as the header, which iTextSharp repeats at the top of each page
			// the table runs onto.
			pdfPTable.HeaderRows = 1;
			// These calls name no table, so they fill the table through state that generator keeps
			// from the CreatePDFTable call above.
			generator.AddToCell2(StringTable.StringTable.oq6ct22bHI(10726));
			generator.AddToCell2(StringTable.StringTable.oq6ct22bHI(2540));
			generator.AddToCell2(StringTable.StringTable.oq6ct22bHI(22360));
			generator.AddToCell2(StringTable.StringTable.oq6ct22bHI(1500));
			array = new float[]
			{
				2f,
				2f,
				2f,
				2f,
				2f
			};
			// A five-column table nested in one header cell. Its first cell spans all five columns
			// (arguments 1, 5), and the next five cells form its second row.
			PdfPTable pdfPTable2 = generator.CreatePDFTable(array);
			pdfPTable2.AddCell(generator.CreateCell2(StringTable.StringTable.oq6ct22bHI(214456), 1, 5));
			pdfPTable2.AddCell(generator.CreateCell2(StringTable.StringTable.oq6ct22bHI(214470)));
			pdfPTable2.AddCell(generator.CreateCell2(StringTable.StringTable.oq6ct22bHI(19390)));
			pdfPTable2.AddCell(generator.CreateCell2(StringTable.StringTable.oq6ct22bHI(209678)));
			pdfPTable2.AddCell(generator.CreateCell2(StringTable.StringTable.oq6ct22bHI(214478)));
			pdfPTable2.AddCell(generator.CreateCell2(StringTable.StringTable.oq6ct22bHI(24000)));
			// Four cells before, this nested block across five columns and one cell after give
			// exactly ten cells, one full header row. Changing a span or a count would shift every
			// data row out of its column.
			generator.AddToCell2(pdfPTable2, 1, 5);
			generator.AddToCell2(StringTable.StringTable.oq6ct22bHI(214488));
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void AddDetailSection(PDFGenerate generator, GlobalCache cache)
		{
			Section section = generator.CreateSection(StringTable.StringTable.oq6ct22bHI(214392), 1, cache.chap);
			generator.SetFont(StringTable.StringTable.oq6ct22bHI(320), 18f, 1);
			generator.AddInSection(generator.CreateParagraph(1, StringTable.StringTable.oq6ct22bHI(214392)), section);
			generator.SetFont(StringTable.StringTable.oq6ct22bHI(320), 9f);
			generator.AddInSection(generator.CreateParagraph(0, StringTable.StringTable.oq6ct22bHI(1184)), section);
			generator.AddInSection(generator.CreateParagraph(0, StringTable.StringTable.oq6ct22bHI(13444) + cache.strDwgcBH), section);
			generator.AddInSection(generator.CreateParagraph(0, StringTable.StringTable.oq6ct22bHI(524) + cache.strDwgcMC), section);
			generator.AddInSection(generator.CreateParagraph(0, StringTable.StringTable.oq6ct22bHI(1184)), section);
			PdfPTable table = DrawingDetailReport.CreateDetailTable(generator);
			// Sets the font again without the style argument used for the header, so data rows do
			// not inherit the header style.
			generator.SetFont(StringTable.StringTable.oq6ct22bHI(320), 9f);
			XmlNodeList xmlNodeList = cache.doc_temp.SelectNodes(StringTable.StringTable.oq6ct22bHI(214496));
			// The counter is post-incremented through current, so the first row shows 1, the
			// second 2, and so on.
			int rowNumber = 1;
			foreach (object obj in xmlNodeList)
			{
				// Each selected node must be an element or this cast throws. GetAttribute returns
				// an empty string for a missing attribute, and an empty selection leaves a table
				// with only its header.
				XmlElement xmlElement = (XmlElement)((XmlNode)obj);
				PDFGenerate pdfgenerate = generator;
				int current = rowNumber;
				rowNumber = current + 1;
				// Each row has 1 number, 2 left-aligned, 1 plain and 6 right-aligned ConvertJE
				// cells, which makes 10 and matches the column count.
				pdfgenerate.AddToCell2(current.ToString());
				generator.AddToCell2_Left(xmlElement.GetAttribute(StringTable.StringTable.oq6ct22bHI(1484)), 1, 1);
				generator.AddToCell2_Left(xmlElement.GetAttribute(StringTable.StringTable.oq6ct22bHI(214564)), 1, 1);
				generator.AddToCell2(xmlElement.GetAttribute(StringTable.StringTable.oq6ct22bHI(444)));
				generator.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.StringTable.oq6ct22bHI(214572))), 1, 1);
				generator.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.StringTable.oq6ct22bHI(19354))), 1, 1);
				generator.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.StringTable.oq6ct22bHI(209668))), 1, 1);
				generator.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.StringTable.oq6ct22bHI(214580))), 1, 1);
				generator.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.StringTable.oq6ct22bHI(19008))), 1, 1);
				generator.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.StringTable.oq6ct22bHI(214590))), 1, 1);
			}
			// The table is added only after the loop, so the section receives it with every row
			// filled.
			generator.AddInSection(table, section);
			generator.NewSectionPage(section);
		}
	}
}
