/*
 * Renders the project cost summary as a PDF section. WriteProjectSummary builds the titled header
 * table, walks the CYNONEX/T_GCXMZJB_LS node of the cached XML, writes one three-cell row per DJ
 * element, and ends with a total row. The running total lives in the static JeAll field, so every
 * caller shares it and it holds a complete sum only after a full WriteProjectSummary run.
 */
using System;
using System.Collections;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace Reports.Pdf
{
	public class ProjectSummaryReport
	{
		public static decimal JeAll;

		/// <summary>
		/// The title, project name, unit-project name and column headings go into a second table,
		/// which is handed to AddToCell2_NoBorder. The returned table carries HeaderRows = 1 and
		/// the TableEvent1 handler.
		/// </summary>
		private static PdfPTable CreateTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			float[] array = new float[3] { 1f, 4f, 3f };
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(3, array);
			TableEvent1 tableEvent = new TableEvent1(pdfPTable, pdfGenerate);
			pdfPTable.TableEvent = tableEvent;
			pdfPTable.HeaderRows = 1;
			pdfPTable.SkipLastFooter = true;
			pdfGenerate.SetFont("宋体", 18f, 1);
			PdfPTable pdfPTable2 = pdfGenerate.CreatePDFTable(array);
			pdfPTable2.AddCell(pdfGenerate.CreateCell2_NoBorder("工程项目造价表(样表)", 1, 3));
			pdfGenerate.SetFont("宋体", 9f);
			pdfPTable2.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("工程名称: " + globalCache.strXMMC, 1, 3));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("单位工程：" + globalCache.strDwgcMC, 1, 3));
			pdfGenerate.SetFont("宋体", 9f, 1);
			pdfPTable2.AddCell(pdfGenerate.CreateCell2("序号"));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2("单项工程名称"));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2("金额(元)"));
			pdfGenerate.AddToCell2_NoBorder(pdfPTable2, 1, 3);
			return pdfPTable;
		}

		public static void WriteProjectSummary(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection("单项工程费用计算表", 1, globalCache.chap);
			PdfPTable ptable = CreateTable(pdfGenerate, globalCache);
			pdfGenerate.SetFont("宋体", 9f);
			// JeAll is reset before WriteRows adds to it; otherwise a second report in the same
			// process would start from the previous total.
			JeAll = 0m;
			XmlNode xmlNode = globalCache.ReadNode_Temp("CYNONEX/T_GCXMZJB_LS");
			ArrayList CellWidths = new ArrayList();
			WriteRows(pdfGenerate, globalCache, CellWidths, xmlNode);
			pdfGenerate.AddToCell2("合计", 1, 2);
			// MidpointRounding.AwayFromZero turns 1234.565 into 1234.57, where the default
			// banker's rounding would give 1234.56.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(JeAll, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddInSection(ptable, section);
			if (globalCache.DQInfo != null && globalCache.DQInfo.ToLower() == "lyjs")
			{
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(2, "注：需应用财政分摊系数和专家评审系数等调整因素时，另行计算。"), section);
			}
			pdfGenerate.NewSectionPage(section);
		}

		private static void WriteRows(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList cellWidths, XmlNode node)
		{
			pdfGenerate.SetFont("宋体", 9f);
			// Nested ROW groups are written depth-first before this level's own DJ rows, so rows
			// from child groups come before their parent's items.
			foreach (XmlNode item in node.SelectNodes("ROW"))
			{
				WriteRows(pdfGenerate, globalCache, cellWidths, item);
			}
			foreach (XmlNode item2 in node.SelectNodes("DJ"))
			{
				XmlElement xmlElement = (XmlElement)item2;
				pdfGenerate.AddToCell2(xmlElement.GetAttribute("XH"));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("MC"), 1, 1);
				// An empty FTFKJJE counts as 0 in the total, while the cell below still receives
				// the raw empty string; non-numeric text makes Convert.ToDecimal throw
				// FormatException.
				decimal num = Convert.ToDecimal((!(xmlElement.GetAttribute("FTFKJJE") == "")) ? xmlElement.GetAttribute("FTFKJJE") : "0");
				JeAll += num;
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("FTFKJJE")), 1, 1);
			}
		}
	}
}
