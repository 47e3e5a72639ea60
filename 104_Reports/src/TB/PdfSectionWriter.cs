/*
 * Builds one PDF section from XML data: CreateTable sets up a five-column table with a repeating
 * header block and page info, and WriteZyjx fills it with one row per matching node of
 * globalCache.doc_temp. Rows are added through pdfGenerate cell methods that take no table
 * argument, so they depend on the table and font state pdfGenerate holds, and CreateTable must run
 * before any row is added.
 */
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using ReportStrings;

namespace TB
{
	public class PdfSectionWriter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			pdfGenerate.SetFont(StringLookup.jij5T50caT(0), 10.0f, 1);
			// Widths are relative, so with a total of 12 the second column gets 5/12 of the table
			// width and each of the last three gets 2/12.
			float[] widths = new float[5] { 1f, 5f, 2f, 2f, 2f };
			PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);
			TableEvent1 tableEvent = new TableEvent1(table, pdfGenerate);
			tableEvent.ShowPageInfoFormat(480, 763, StringLookup.jij5T50caT(306), 10.0f);
			table.TableEvent = tableEvent;
			// iTextSharp repeats the first row on every page the table spans, so the header block
			// reappears after each page break.
			table.HeaderRows = 1;
			table.FooterRows = 0;
			table.SkipLastFooter = true;
			pdfGenerate.SetFont(StringLookup.jij5T50caT(96), 16.0f, 1);
			PdfPTable headerTable = pdfGenerate.CreatePDFTable(widths);
			headerTable.AddCell(pdfGenerate.CreateCell2_NoBorder(StringLookup.jij5T50caT(73030), 1, 5));
			pdfGenerate.SetFont(StringLookup.jij5T50caT(96), 12.0f, 1);
			headerTable.AddCell(pdfGenerate.CreateCell2_NoBorder_Left(StringLookup.jij5T50caT(2532) + globalCache.strDXGCMC + StringLookup.jij5T50caT(2558) + globalCache.strDwgcMC, 1, 5));
			pdfGenerate.SetFont(StringLookup.jij5T50caT(0), 10.0f, 1);
			headerTable.AddCell(pdfGenerate.CreateCell2(StringLookup.jij5T50caT(8)));
			headerTable.AddCell(pdfGenerate.CreateCell2(StringLookup.jij5T50caT(6362)));
			headerTable.AddCell(pdfGenerate.CreateCell2(StringLookup.jij5T50caT(28)));
			headerTable.AddCell(pdfGenerate.CreateCell2(StringLookup.jij5T50caT(6352)));
			headerTable.AddCell(pdfGenerate.CreateCell2(StringLookup.jij5T50caT(424)));
			pdfGenerate.AddToCell2_NoBorder(headerTable, 1, 5);
			return table;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteZyjx(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section chapter_AddSection = pdfGenerate.CreateSection(StringLookup.jij5T50caT(73030), 1, globalCache.chap);
			PdfPTable pdfPTable = PdfSectionWriter.CreateTable(pdfGenerate, globalCache);
			pdfGenerate.SetFont(StringLookup.jij5T50caT(0), 10.0f);
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringLookup.jij5T50caT(4820));
			// Only matched nodes advance this counter, so row numbers stay consecutive: if nodes 0
			// and 2 match, they are numbered 1 and 2.
			decimal num = 1;
			int num2 = 0;
			while (xmlNodeList.Count > num2)
			{
				XmlNode xmlNode = xmlNodeList[num2];
				// The cast assumes every selected node is an element, and any other node type
				// would throw.
				if (((XmlElement)xmlNode).GetAttribute(StringLookup.jij5T50caT(4878)) == StringLookup.jij5T50caT(3488))
				{
					pdfGenerate.AddToCell2(num.ToString());
					pdfGenerate.AddToCell2_Left(((XmlElement)xmlNode).GetAttribute(StringLookup.jij5T50caT(184)), 1, 1);
					pdfGenerate.AddToCell2(((XmlElement)xmlNode).GetAttribute(StringLookup.jij5T50caT(192)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(((XmlElement)xmlNode).GetAttribute(StringLookup.jij5T50caT(282))), 1, 1);
					pdfGenerate.AddToCell2_Right(((XmlElement)xmlNode).GetAttribute(StringLookup.jij5T50caT(290)), 1, 1);
					num++;
				}
				num2++;
			}
			pdfGenerate.AddEmptyRowToFill(0);
			// The table goes into the section only after every row and the filler row are added,
			// and the section page is started last.
			pdfGenerate.AddInSection(pdfPTable, chapter_AddSection);
			pdfGenerate.NewSectionPage(chapter_AddSection);
		}
	}
}
