/*
 * Builds a PDF section that lists the Tsbclhzb elements of the cached XML document as a
 * seven-column table. WritePscl writes the title and project-name line, gets the header table from
 * CreateHeaderTable, then adds one row per element and a closing total row. Cells are added
 * through pdfGenerate calls that name no table, so each cell lands in the order the calls are
 * made. This file keeps no running sum, so the total amount cell is left blank.
 */
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Xml;
using Newtonsoft.Json;

namespace PdfReports2
{
	public class PsclSectionWriter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("宋体", 9f);
			float[] widths = new float[]
			{
				1f,
				2f,
				4f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(7, widths);
			// With HeaderRows set to 1, iTextSharp repeats the first row at the top of every page
			// the table spans.
			pdfPTable.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("工作内容");
			pdfGenerate.AddToCell2("规格型号");
			pdfGenerate.AddToCell2("单位");
			pdfGenerate.AddToCell2("备注");
			// The five single header cells and this two-column nested table fill the seven
			// columns. The nested table's first cell spans both of its columns, above its two
			// sub-headings.
			widths = new float[]
			{
				2f,
				2f
			};
			PdfPTable pdfPTable2 = pdfGenerate.CreatePDFTable(widths);
			pdfPTable2.AddCell(pdfGenerate.CreateCell2("单价(元)", 1, 2));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2("计价"));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2("投标报价"));
			pdfGenerate.AddToCell2(pdfPTable2, 1, 2);
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WritePscl(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection("计日工表", 1, globalCache.chap);
			pdfGenerate.SetFont("宋体", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "计日工表"), section);
			pdfGenerate.SetFont("宋体", 9f);
			Phrase element = pdfGenerate.CreatePhrase("工程名称：");
			Chunk element2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(element, element2), section);
			PdfPTable pdfPTable = PsclSectionWriter.CreateHeaderTable(pdfGenerate);
			// The // in the path matches Tsbclhzb elements at any depth under Root, in document
			// order. If there are none, only the header and total rows are written.
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("Root//Tsbclhzb");
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlElement xmlElement = (XmlElement)xmlNodeList[i];
				pdfGenerate.AddToCell2(xmlElement.GetAttribute("序号"));
				pdfGenerate.AddToCell2(xmlElement.GetAttribute("Gzmc"));
				// GetAttribute returns an empty string for a missing attribute, so a row lacking
				// the spec or Cz still gets this cell, holding only the line break.
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("规格型号") + "\r\n" + xmlElement.GetAttribute("Cz"), 1, 1);
				pdfGenerate.AddToCell2(xmlElement.GetAttribute("单位"));
				// Each row adds exactly seven cells, including the blank ones, so the next row
				// starts again at the first column.
				pdfGenerate.AddToCell2_Right("", 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("计价")), 1, 1);
				pdfGenerate.AddToCell2_Right("", 1, 1);
			}
			// The label spans six columns and the amount sits in the seventh. No sum is kept in
			// this method, so the amount cell is empty.
			pdfGenerate.AddToCell2("合计", 1, 6);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
