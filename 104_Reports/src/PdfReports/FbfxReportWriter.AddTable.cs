/*
 * Builds the outer 11-column table for the fee breakdown report, with a page-number event, plus a
 * nested heading block that holds the title, the project and section names, and a two-row column
 * header; the method returns the outer table.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Practices.EnterpriseLibrary.Data;
using ElvaLio;
using Alvorio.ZTB.Core;

namespace PdfReports
{
	public partial class FbfxReportWriter
	{
		private static PdfPTable addTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			pdfGenerate.SetFont("methodSet", 10f, iTextSharp.text.Font.BOLD);//设置全局字体
			// Relative widths summing to 29, so the fee-detail column gets 6/29 of the row.
			float[] arrayWidth = new float[] { 2, 4f, 3, 6, 2, 2, 2, 2, 2, 2, 2 };
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(11, arrayWidth);

			TableEvent1 tableEvent = new TableEvent1(pdfPTable, pdfGenerate);
			tableEvent.ShowPageInfoFormat(480, 763, "第{0}页，共{1}页", 10);	//页码的显示格式
			pdfPTable.TableEvent = tableEvent;//设置事件
			// The first row added to the returned table repeats at the top of each page.
			pdfPTable.HeaderRows = 1;
			pdfPTable.FooterRows = 0;
			pdfPTable.SkipLastFooter = true;

			pdfGenerate.SetFont("Standard", 16f, iTextSharp.text.Font.BOLD);//设置全局字体

			PdfPTable pdfPTable1 = pdfGenerate.CreatePDFTable(arrayWidth);
			//标段工程名称
			//行数,列数
			pdfPTable1.AddCell(pdfGenerate.CreateCell2_NoBorder("费  用  分  项  表", 1, 11));

			//设置全局字体
			pdfGenerate.SetFont("Standard", 12f, iTextSharp.text.Font.BOLD);
			pdfPTable1.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("项目名称：" + globalCache.strDXGCMC + "            标段名称：" + globalCache.strDwgcMC, 1, 11));
			//设置表格字体
			pdfGenerate.SetFont("methodSet", 10f, iTextSharp.text.Font.BOLD);
			pdfPTable1.AddCell(pdfGenerate.CreateCell2("序号", 2, 1));
			pdfPTable1.AddCell(pdfGenerate.CreateCell2("单位工程名称", 2, 1));
			pdfPTable1.AddCell(pdfGenerate.CreateCell2("费率(%)", 2, 1));
			pdfPTable1.AddCell(pdfGenerate.CreateCell2("各分项费用", 2, 1));
			pdfPTable1.AddCell(pdfGenerate.CreateCell2("五类人员工资", 2, 1));
			pdfPTable1.AddCell(pdfGenerate.CreateCell2("养老保险(单位缴纳部分)", 2, 1));
			pdfPTable1.AddCell(pdfGenerate.CreateCell2("农民工工资保障金", 2, 1));
			pdfPTable1.AddCell(pdfGenerate.CreateCell2("固定资产投资项目建设管理费", 2, 1));
			// Spans two columns of the first header row after eight two-row cells; the two cells
			// below fill those columns in the second row.
			pdfPTable1.AddCell(pdfGenerate.CreateCell2("危险作业意外伤害保险", 1, 2));
			pdfPTable1.AddCell(pdfGenerate.CreateCell2("备注", 2, 1));
			pdfPTable1.AddCell(pdfGenerate.CreateCell2("子项合计"));
			pdfPTable1.AddCell(pdfGenerate.CreateCell2("建安工程费"));

			// The heading table is passed with a one-row, eleven-column span.
			pdfGenerate.AddToCell2_NoBorder(pdfPTable1, 1, 11);
			return pdfPTable;
		}
		#region 添加费用分项表
		#endregion
	}
}
