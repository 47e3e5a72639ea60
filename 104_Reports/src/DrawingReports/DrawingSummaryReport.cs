/*
 * Builds one PDF section that lists the child elements of a cached XML node as a nine-column
 * table. AddSummarySection writes a title and two labelled lines from cache.strDwgcBH and
 * cache.strDwgcMC, then asks CreateSummaryTable for a table with its header row filled. Each child
 * of the node returned by cache.ReadNode becomes one row, with five right-aligned values passed
 * through PDFGenerate.ConvertJE. The finished table goes into the section before NewSectionPage
 * closes it.
 */
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace DrawingReports
{
	internal class DrawingSummaryReport
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateSummaryTable(PDFGenerate generator)
		{
			// No style argument is passed, so header cells use the same font settings that
			// AddSummarySection applies to the body.
			generator.SetFont(StringTable.StringTable.oq6ct22bHI(320), 9f);
			// Relative widths for nine columns, with the second column twice as wide as the
			// others.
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
				2f
			};
			PdfPTable pdfPTable = generator.CreatePDFTable(9, array);
			// The header row repeats on each page the table spans.
			pdfPTable.HeaderRows = 1;
			generator.AddToCell2(StringTable.StringTable.oq6ct22bHI(10726));
			generator.AddToCell2(StringTable.StringTable.oq6ct22bHI(2540));
			generator.AddToCell2(StringTable.StringTable.oq6ct22bHI(22360));
			generator.AddToCell2(StringTable.StringTable.oq6ct22bHI(1500));
			array = new float[]
			{
				2f,
				2f,
				2f,
				2f
			};
			// A four-column table nested in the header. Its first cell spans all four columns, and
			// the next four cells form its second row.
			PdfPTable pdfPTable2 = generator.CreatePDFTable(array);
			pdfPTable2.AddCell(generator.CreateCell2(StringTable.StringTable.oq6ct22bHI(214456), 1, 4));
			pdfPTable2.AddCell(generator.CreateCell2(StringTable.StringTable.oq6ct22bHI(214470)));
			pdfPTable2.AddCell(generator.CreateCell2(StringTable.StringTable.oq6ct22bHI(19390)));
			pdfPTable2.AddCell(generator.CreateCell2(StringTable.StringTable.oq6ct22bHI(214478)));
			pdfPTable2.AddCell(generator.CreateCell2(StringTable.StringTable.oq6ct22bHI(24000)));
			// Four cells, this block across four columns and one last cell make nine, exactly one
			// header row.
			generator.AddToCell2(pdfPTable2, 1, 4);
			generator.AddToCell2(StringTable.StringTable.oq6ct22bHI(214488));
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void AddSummarySection(PDFGenerate generator, GlobalCache cache)
		{
			Section section = generator.CreateSection(StringTable.StringTable.oq6ct22bHI(214392), 1, cache.chap);
			generator.SetFont(StringTable.StringTable.oq6ct22bHI(320), 18f, 1);
			generator.AddInSection(generator.CreateParagraph(1, StringTable.StringTable.oq6ct22bHI(214392)), section);
			generator.SetFont(StringTable.StringTable.oq6ct22bHI(320), 9f);
			generator.AddInSection(generator.CreateParagraph(0, StringTable.StringTable.oq6ct22bHI(1184)), section);
			generator.AddInSection(generator.CreateParagraph(0, StringTable.StringTable.oq6ct22bHI(13444) + cache.strDwgcBH), section);
			generator.AddInSection(generator.CreateParagraph(0, StringTable.StringTable.oq6ct22bHI(524) + cache.strDwgcMC), section);
			generator.AddInSection(generator.CreateParagraph(0, StringTable.StringTable.oq6ct22bHI(1184)), section);
			PdfPTable table = DrawingSummaryReport.CreateSummaryTable(generator);
			generator.SetFont(StringTable.StringTable.oq6ct22bHI(320), 9f);
			// Every child node goes through the element cast. Any non-element child, such as
			// whitespace or a comment, makes it throw.
			foreach (object obj in cache.ReadNode(StringTable.StringTable.oq6ct22bHI(214598)).ChildNodes)
			{
				XmlElement xmlElement = (XmlElement)((XmlNode)obj);
				// The first column is read from an attribute rather than a counter, so the
				// numbering follows the data. Each row has 1 + 2 left + 1 + 5 right cells, which
				// makes 9.
				generator.AddToCell2(xmlElement.GetAttribute(StringTable.StringTable.oq6ct22bHI(22500)));
				generator.AddToCell2_Left(xmlElement.GetAttribute(StringTable.StringTable.oq6ct22bHI(1484)), 1, 1);
				generator.AddToCell2_Left(xmlElement.GetAttribute(StringTable.StringTable.oq6ct22bHI(1190)), 1, 1);
				generator.AddToCell2(xmlElement.GetAttribute(StringTable.StringTable.oq6ct22bHI(444)));
				generator.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.StringTable.oq6ct22bHI(460))), 1, 1);
				generator.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.StringTable.oq6ct22bHI(19354))), 1, 1);
				generator.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.StringTable.oq6ct22bHI(19364))), 1, 1);
				generator.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.StringTable.oq6ct22bHI(19008))), 1, 1);
				generator.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.StringTable.oq6ct22bHI(214590))), 1, 1);
			}
			// The table is added after every row is filled, and NewSectionPage ends the section.
			generator.AddInSection(table, section);
			generator.NewSectionPage(section);
		}
	}
}
