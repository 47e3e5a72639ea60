/*
 * Builds a PDF section for the QTXM item named '暂估价' and its nested items, as a five-column table
 * ending in a total row. WriteQtxm lays out the title, the project name and the header, then
 * zeroes the static summaryTotal. The recursive WriteChildRows then prints one row per item in
 * depth-first order and adds to that total. The rounded total is written after the walk.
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
	public class FiveColumnSummaryWriter
	{
		/// <summary>
		/// Static accumulator that is reset by WriteQtxm before each walk. It keeps its value
		/// between calls.
		/// </summary>
		private static decimal summaryTotal;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable AddQtxmTableHeader(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("宋体", 9f);
			float[] array = new float[]
			{
				1f,
				4f,
				2f,
				2f,
				3f
			};
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(5, array);
			pdfPTable.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("其他项目名称");
			pdfGenerate.AddToCell2("计量单位");
			pdfGenerate.AddToCell2("暂列金额(万元)");
			pdfGenerate.AddToCell2("备注");
			return pdfPTable;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteQtxm(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection("本页小计", 1, globalCache.chap);
			pdfGenerate.SetFont("宋体", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "本页小计"), section);
			pdfGenerate.SetFont("宋体", 9f);
			Phrase phrase = pdfGenerate.CreatePhrase("工程名称:");
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable pdfPTable = AddQtxmTableHeader(pdfGenerate);
			XmlNode xmlNode = globalCache.ReadNode("/QDWesternCost/DBGF/QTXM/item[@ItemName='暂估价']");
			FiveColumnSummaryWriter.summaryTotal = 0m;
			WriteChildRows(pdfGenerate, globalCache, xmlNode);
			// Spans three columns so the total lands under the amount header and the total row
			// still fills exactly five cells.
			pdfGenerate.AddToCell2("合计", 1, 3);
			// Rounds to two places with halves away from zero before formatting. For example, a
			// sum of 3.125 is written from 3.13.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(FiveColumnSummaryWriter.summaryTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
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
				pdfGenerate.AddToCell2(xmlElement.GetAttribute("ItemUnit"));
				// Every row shows its BUDGET whatever its unit, unlike the conditional writer,
				// which blanks the cell for '不计单位'.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("BUDGET")), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Note"), 1, 1);
				// Only items whose ItemUnit is exactly the string "0" count toward the total;
				// every other row is printed but left out of the sum. An empty BUDGET counts as 0.
				if (xmlElement.GetAttribute("ItemUnit") == "0")
				{
					FiveColumnSummaryWriter.summaryTotal += Convert.ToDecimal((xmlElement.GetAttribute("BUDGET") == "") ? "0" : xmlElement.GetAttribute("BUDGET"));
				}
				WriteChildRows(pdfGenerate, globalCache, xmlNode);
			}
		}
	}
}
