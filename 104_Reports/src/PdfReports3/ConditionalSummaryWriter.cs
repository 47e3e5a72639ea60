/*
 * Builds a PDF section for the QTXM item named '暂列金额' and all its nested items, as a five-column
 * table ending in a total row. WriteQtxm writes the title and project name, gets the header table
 * from CreateTableHeader, zeroes the static summaryTotal and passes the XML node to
 * WriteChildRows. WriteChildRows walks the item children depth-first, writes one row per item and
 * adds qualifying BUDGET values to summaryTotal. The total is rounded and written only after the
 * walk returns.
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
	public class ConditionalSummaryWriter
	{
		/// <summary>
		/// Running total shared by every recursive WriteChildRows call within one WriteQtxm. Being
		/// static, it keeps its value between reports, so it must be zeroed before each walk.
		/// </summary>
		private static decimal summaryTotal;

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
				3f
			};
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(5, array);
			// Marks the first row as a header, so iTextSharp repeats it on each page the table
			// spills onto.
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
			PdfPTable pdfPTable = ConditionalSummaryWriter.CreateTableHeader(pdfGenerate);
			XmlNode xmlNode = globalCache.ReadNode("/QDWesternCost/DBGF/QTXM/item[@ItemName='暂列金额']");
			ConditionalSummaryWriter.summaryTotal = 0m;
			ConditionalSummaryWriter.WriteChildRows(pdfGenerate, globalCache, xmlNode);
			// Label spans three columns so the total lands under the amount header and one blank
			// cell closes the row, five cells in all.
			pdfGenerate.AddToCell2("合计", 1, 3);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ConditionalSummaryWriter.summaryTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteChildRows(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode parentNode)
		{
			// Pre-order walk: an item's row is written first, then its own item children, so
			// nested lines appear right under their parent. An item with no children ends the
			// recursion.
			foreach (XmlNode xmlNode in parentNode.SelectNodes("item"))
			{
				XmlElement xmlElement = (XmlElement)xmlNode;
				pdfGenerate.AddToCell2(xmlElement.GetAttribute("ItemOrder"));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("ItemName"), 1, 1);
				pdfGenerate.AddToCell2(xmlElement.GetAttribute("ItemUnit"));
				if (xmlElement.GetAttribute("ItemUnit").ToString() == "不计单位")
				{
					pdfGenerate.AddToCell2("");
				}
				else
				{
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("BUDGET")), 1, 1);
				}
				// The sum uses a looser test than the amount cell above: any unit containing '不'
				// is left out. For example, unit '项' with BUDGET '12.5' adds 12.5, while '不计单位'
				// adds nothing. An empty BUDGET counts as 0, and a non-numeric one makes
				// Convert.ToDecimal throw FormatException.
				if (xmlElement.GetAttribute("ItemUnit").ToString().IndexOf("不") < 0)
				{
					ConditionalSummaryWriter.summaryTotal += Convert.ToDecimal((xmlElement.GetAttribute("BUDGET") == "") ? "0" : xmlElement.GetAttribute("BUDGET"));
				}
				// Cell order here gives unit, then amount, then note, matching the header's
				// third-column unit and fourth-column amount.
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Note"), 1, 1);
				ConditionalSummaryWriter.WriteChildRows(pdfGenerate, globalCache, xmlNode);
			}
		}
	}
}
