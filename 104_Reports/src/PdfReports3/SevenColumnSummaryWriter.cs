/*
 * Builds the '暂估材料及设备一览表' section: a seven-column table of the item children of the node ReadNode
 * returns for ZCBFWF/item, with their descendants, followed by a total row. WriteDetailSection
 * writes the title and project name and takes the header from CreateTableHeader. It then loops
 * over the direct children itself, adding each one's BUDGET to the local d and calling
 * WriteChildRows to print that child's descendants beneath it. No static state is used, so the
 * total lasts only for one call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace PdfReports3
{
	public class SevenColumnSummaryWriter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateTableHeader(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("宋体", 9f);
			float[] array = new float[]
			{
				1f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(7, array);
			// One header row, repeated by iTextSharp at the top of each page the table continues
			// onto.
			pdfPTable.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("暂估价项目名称");
			pdfGenerate.AddToCell2("计量单位");
			pdfGenerate.AddToCell2("暂估单价");
			pdfGenerate.AddToCell2("工程量");
			pdfGenerate.AddToCell2("暂估价格(万元)");
			pdfGenerate.AddToCell2("备注");
			return pdfPTable;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteDetailSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection("暂估材料及设备一览表", 1, globalCache.chap);
			pdfGenerate.SetFont("宋体", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "暂估材料及设备一览表"), section);
			pdfGenerate.SetFont("宋体", 9f);
			Phrase phrase = pdfGenerate.CreatePhrase("工程名称:");
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable pdfPTable = SevenColumnSummaryWriter.CreateTableHeader(pdfGenerate);
			XmlNode xmlNode = globalCache.ReadNode("/QDWesternCost/YBGF/ZCBFWF/item");
			// Only top-level items feed this sum. Rows printed by WriteChildRows are displayed but
			// not added.
			decimal d = default(decimal);
			foreach (XmlNode xmlNode2 in xmlNode.SelectNodes("item"))
			{
				XmlElement xmlElement = (XmlElement)xmlNode2;
				pdfGenerate.AddToCell2(xmlElement.GetAttribute("ItemOrder"));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("ItemName"), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("ItemUnit"), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("ItemUnitPrice")), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("ItemQuantity"), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("ItemQuantityPrice")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("BUDGET")), 1, 1);
				// An empty BUDGET becomes "0", so blank amounts parse; a non-numeric value still
				// throws FormatException.
				d += Convert.ToDecimal((xmlElement.GetAttribute("BUDGET") == "") ? "0" : xmlElement.GetAttribute("BUDGET"));
				SevenColumnSummaryWriter.WriteChildRows(pdfGenerate, globalCache, xmlNode2);
			}
			// Total row: six label or blank cells, then the rounded sum, seven cells in all, so
			// the row fills the table's grid.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("合价(万元)");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// Halves round away from zero, so a sum of 0.125 is written from 0.13.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteChildRows(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode parentNode)
		{
			foreach (XmlNode xmlNode in parentNode.SelectNodes("item"))
			{
				XmlElement xmlElement = (XmlElement)xmlNode;
				pdfGenerate.AddToCell2(xmlElement.GetAttribute("ItemOrder"));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("ItemName"), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("ItemUnit"), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("ItemUnitPrice")), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("ItemQuantity"), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("ItemQuantityPrice")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("BUDGET")), 1, 1);
				SevenColumnSummaryWriter.WriteChildRows(pdfGenerate, globalCache, xmlNode);
			}
		}
	}
}
