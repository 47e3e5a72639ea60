/*
 * Builds one PDF section: a bold 18-point title and subtitle, a unit line from the cached unit
 * name, then a nine-column table with one row per data/tCbrZjxx_1 element of the cached XML
 * document, and finally a new page for the section. CreateHeaderTable sets the 9-point font and
 * the header row before WriteCbrZjxx appends the data cells. Because the table fills left to
 * right, each row's nine cell calls must stay in column order.
 */
using System.Data.SqlClient;
using System.Data.OleDb;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Xml;
using PdfReports;
using PdfWriterDialog;
using Alvorio.ZTB.Core;
using Alvorio.ZTB.Core.DataObject;
using Alvorio.PingBiao.QingBiao;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.html;

namespace PdfReports
{
	public class DetailSectionWriter
	{
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("宋体", 9);
			float[] widths = new float[]
			{
				1f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(9, widths);
			// HeaderRows = 1 makes iTextSharp repeat the first row at the top of each page the
			// table spans, so the nine header cells below must be added before any data row.
			pdfPTable.HeaderRows = 1;


            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("单位（人）");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("单价（元）");
            pdfGenerate.AddToCell2("合价（元）");
            pdfGenerate.AddToCell2("人工费");
            pdfGenerate.AddToCell2("材料费");
            pdfGenerate.AddToCell2("机械费");
            pdfGenerate.AddToCell2("备注");

            return pdfPTable;
        }

		public static void WriteCbrZjxx(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section chap = pdfGenerate.CreateSection("参编人员", 1, globalCache.chap);
			pdfGenerate.SetFont("宋体", 18, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "限额设计指标表"), chap);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "（单项工程）"), chap);
			pdfGenerate.SetFont("宋体", 9);
			Phrase p1 = pdfGenerate.CreatePhrase("单位");
			Chunk p2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1, p2), chap);
			PdfPTable newTable = DetailSectionWriter.CreateHeaderTable(pdfGenerate);
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("data/tCbrZjxx_1");
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlElement xmlElement = (XmlElement)xmlNodeList[i];
				// The sequence number is the 1-based loop index, so every matched element gets a
				// number: three elements give 1, 2, 3.
				pdfGenerate.AddToCell2((i + 1).ToString());
				// GetAttribute returns an empty string for a missing attribute, so an element that
				// has neither Filed1 nor Filed2 shows just " - ".
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Filed1") + " - " + xmlElement.GetAttribute("Filed2"), 1, 1);
				pdfGenerate.AddToCell2(xmlElement.GetAttribute("数量"));
				// The five money columns go through ConvertJE and are right-aligned, while
				// quantity and remarks are written unconverted.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("单价（元）")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Filed5")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Filed6")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Filed7")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("Filed8")), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("备注"), 1, 1);
			}
			pdfGenerate.AddInSection(newTable, chap);
			pdfGenerate.NewSectionPage(chap);
		}
	}
}
