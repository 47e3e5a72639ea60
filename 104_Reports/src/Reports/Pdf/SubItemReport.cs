/*
 * Renders the bill-of-quantities section. WriteFjsb resets HjAll and builds the six-column header
 * table, then walks the cached XML so that WriteRows emits one cell per attribute of every DJ
 * element, handling nested ROW groups first. Cells are written through pdfGenerate calls that take
 * no table argument. The header table is placed into the section only after all rows are written,
 * and the section page is started last.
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
	/// <summary>
	/// Builds the priced work-item page from the CYNONEX/T_FBFX_FJSB_LS node of the cached XML data.
	/// </summary>
	public class SubItemReport
	{
		/// <summary>
		/// HjAll is static, so all callers share it; WriteFjsb sets it back to zero at the start of
		/// each run.
		/// </summary>
		public static double HjAll;

		private static PdfPTable CreateTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			float[] array = new float[6] { 2f, 5f, 2f, 4f, 2f, 2f };
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(6, array);
			TableEvent1 tableEvent = new TableEvent1(pdfPTable, pdfGenerate);
			pdfPTable.TableEvent = tableEvent;
			pdfPTable.HeaderRows = 1;
			pdfPTable.SkipLastFooter = true;
			pdfGenerate.SetFont("宋体", 18f, 1);
			PdfPTable pdfPTable2 = pdfGenerate.CreatePDFTable(array);
			pdfPTable2.AddCell(pdfGenerate.CreateCell2_NoBorder("分部分项工程和单价措施项目清单与计价表(样表)", 1, 6));
			pdfGenerate.SetFont("宋体", 9f);
			pdfPTable2.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("工程名称: " + globalCache.strXMMC + "    单位工程：" + globalCache.strDwgcMC, 1, 10));
			pdfGenerate.SetFont("宋体", 9f, 1);
			pdfPTable2.AddCell(pdfGenerate.CreateCell2("序号"));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2("项目编码"));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2("项目名称"));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2("项目特征描述"));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2("计量单位"));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2("工程量"));
			pdfGenerate.AddToCell2_NoBorder(pdfPTable2, 1, 6);
			return pdfPTable;
		}

		public static void WriteFjsb(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection("分部分项工程工程量清单计价表", 1, globalCache.chap);
			HjAll = 0.0;
			PdfPTable ptable = CreateTable(pdfGenerate, globalCache);
			XmlNode xmlNode = globalCache.ReadNode_Temp("CYNONEX/T_FBFX_FJSB_LS");
			ArrayList CellWidths = new ArrayList();
			WriteRows(pdfGenerate, globalCache, CellWidths, xmlNode);
			pdfGenerate.AddInSection(ptable, section);
			pdfGenerate.NewSectionPage(section);
		}

		private static void WriteRows(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList cellWidths, XmlNode node)
		{
			pdfGenerate.SetFont("宋体", 9f);
			// Depth-first: every nested ROW is fully written before this node's own DJ items, at
			// any depth.
			foreach (XmlNode item in node.SelectNodes("ROW"))
			{
				WriteRows(pdfGenerate, globalCache, cellWidths, item);
			}
			foreach (XmlNode item2 in node.SelectNodes("DJ"))
			{
				XmlElement xmlElement = (XmlElement)item2;
				pdfGenerate.AddToCell2(xmlElement.GetAttribute("XH"));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("BM"), 1, 1);
				pdfGenerate.AddToCell2(xmlElement.GetAttribute("MC"));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("TZMS"), 1, 1);
				pdfGenerate.AddToCell2(xmlElement.GetAttribute("JLDW"));
				// An empty GCL is parsed as 0; text that is not a number throws FormatException
				// after the first five cells of the row have already been added.
				double num = Convert.ToDouble((!(xmlElement.GetAttribute("GCL") == "")) ? xmlElement.GetAttribute("GCL") : "0");
				// ConvertJE receives the raw attribute, so an empty quantity reaches it as an
				// empty string rather than as 0.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("GCL")), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("BZ"), 1, 1);
			}
		}
	}
}
