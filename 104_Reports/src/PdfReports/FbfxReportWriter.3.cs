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
	public class FbfxReportWriter
	{
		private static PdfPTable addTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			pdfGenerate.SetFont("methodSet", 10f, iTextSharp.text.Font.BOLD);//设置全局字体
			// Eleven relative widths, one per column. Every row below must fill exactly 11 cells,
			// or the row spills into the next one.
			float[] arrayWidth = new float[] { 2, 4f, 3, 6, 2, 2, 2, 2, 2, 2, 2 };
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(11, arrayWidth);

			TableEvent1 tableEvent = new TableEvent1(pdfPTable, pdfGenerate);
			// The format string takes the current page as {0} and the total page count as {1}. It
			// is drawn at the given coordinates by the table event on every page.
			tableEvent.ShowPageInfoFormat(480, 763, "第{0}页，共{1}页", 10);	//页码的显示格式
			pdfPTable.TableEvent = tableEvent;//设置事件
			// Only the first row repeats on each page. That row is the nested title-and-header
			// table added below, so the title and column heads repeat together.
			pdfPTable.HeaderRows = 1;
			pdfPTable.FooterRows = 0;
			pdfPTable.SkipLastFooter = true;

			pdfGenerate.SetFont("Standard", 16f, iTextSharp.text.Font.BOLD);//设置全局字体

			// The nested table uses the same widths, so its column heads line up with the data
			// columns of the outer table.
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
			// This head spans two columns on the first header row. The two cells added after 备注
			// fill the second header row beneath it.
			pdfPTable1.AddCell(pdfGenerate.CreateCell2("危险作业意外伤害保险", 1, 2));
			pdfPTable1.AddCell(pdfGenerate.CreateCell2("备注", 2, 1));
			pdfPTable1.AddCell(pdfGenerate.CreateCell2("子项合计"));
			pdfPTable1.AddCell(pdfGenerate.CreateCell2("建安工程费"));

			// The nested table goes in as a single borderless cell spanning all 11 columns.
			pdfGenerate.AddToCell2_NoBorder(pdfPTable1, 1, 11);
			return pdfPTable;
		}
		#region 添加费用分项表
		public static void WriteFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			//******建立章节******
			Section fbfx = pdfGenerate.CreateSection("费  用  分  项  表", 1, globalCache.chap);

			//添加表格
			PdfPTable tableFbfx = addTable(pdfGenerate, globalCache);

			//表格内容
			pdfGenerate.SetFont("methodSet", 10);
			XmlNode nc1 = globalCache.ReadNode_Temp("BDFBFX/SECTION_DATA/CELL_DATA_GROUP");
			decimal d_ZXMHJ = 0;//子项合计
			decimal d_JAGCF = 0;//建安工程费
			decimal d_ZJJE = 0;//总计金额
			// A child is either a group element with its own unit rows, or a single ungrouped unit
			// row.
			foreach (XmlNode ncc in nc1.ChildNodes)
			{
				XmlElement xe = (XmlElement)ncc;
				// A group row shows only the group name in the third column. The other ten cells
				// are blank so the row stays 11 cells wide.
				if (ncc.LocalName == "CELL_DATA_GROUP_DXGCMC")
				{
					//总信息行格式
					pdfGenerate.SetFont("methodSet", 10f, iTextSharp.text.Font.BOLD);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left(xe.GetAttribute("DXGCMC"), 1, 1);//组数据
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					//初始化收集
					decimal d_ZXMHJ_temp = 0.00M;	//子项合计
					decimal d_JAGCF_temp = 0.00M;	//建安工程费
					decimal d_ZJJE_temp = 0.00M;	//总计金额
					// Subtotals restart for each group and are added to the grand totals only once
					// the group has been written.
					foreach (XmlNode ncc1 in ncc.ChildNodes)
					{
						XmlElement xe1 = (XmlElement)ncc1;
						//列名
						pdfGenerate.SetFont("methodSet", 10f);
						pdfGenerate.AddToCell2(xe1.GetAttribute("XH"));
						pdfGenerate.AddToCell2(xe1.GetAttribute("DWGCMC"));
						pdfGenerate.AddToCell2_Left(xe1.GetAttribute("DXGCMC"), 1, 1);
						pdfGenerate.AddToCell2_Left(xe1.GetAttribute("DWGCLX"), 1, 1);//工程类型
						pdfGenerate.AddToCell2(xe1.GetAttribute("FLCC"));
						pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(xe1.GetAttribute("FL")), 1, 1);
						pdfGenerate.AddToCell2_Right(xe1.GetAttribute("WLRYGZ"), 1, 1);
						pdfGenerate.AddToCell2_Right(xe1.GetAttribute("JGXYLBX"), 1, 1);
						pdfGenerate.AddToCell2_Right(xe1.GetAttribute("NMGGZBZJ"), 1, 1);
						pdfGenerate.AddToCell2_Right(xe1.GetAttribute("GDZCTZ"), 1, 1);
						pdfGenerate.AddToCell2_Right(xe1.GetAttribute("WXZY"), 1, 1);
						//数值计算
						d_ZXMHJ_temp += Convert.ToDecimal((xe1.GetAttribute("JGXYLBX") == "") ? "0.00" : xe1.GetAttribute("JGXYLBX"));
						d_JAGCF_temp += Convert.ToDecimal((xe1.GetAttribute("NMGGZBZJ") == "") ? "0.00" : xe1.GetAttribute("NMGGZBZJ"));
						d_ZJJE_temp += Convert.ToDecimal((xe1.GetAttribute("GDZCTZ") == "") ? "0.00" : xe1.GetAttribute("GDZCTZ"));
					}
					// The subtotal row has 2 blanks, the label, 4 blanks, 3 sums and 1 blank,
					// which makes 11 cells. The sums sit under columns 8 to 10.
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					//组合计
					pdfGenerate.AddToCell2_Left("单项工程合计", 1, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					// Math.Round on a decimal rounds half to even, so 2.345 shows as 2.34.
					pdfGenerate.AddToCell2_Right(Math.Round(d_ZXMHJ_temp, 2).ToString(), 1, 1);
					pdfGenerate.AddToCell2_Right(Math.Round(d_JAGCF_temp, 2).ToString(), 1, 1);
					pdfGenerate.AddToCell2_Right(Math.Round(d_ZJJE_temp, 2).ToString(), 1, 1);
					pdfGenerate.AddToCell2("");
					//数值计算
					d_ZXMHJ += d_ZXMHJ_temp;
					d_JAGCF += d_JAGCF_temp;
					d_ZJJE += d_ZJJE_temp;
				}
				else
				{
					pdfGenerate.SetFont("methodSet", 10f);
					pdfGenerate.AddToCell2(xe.GetAttribute("XH"));
					pdfGenerate.AddToCell2(xe.GetAttribute("DWGCMC"));
					pdfGenerate.AddToCell2_Left(xe.GetAttribute("DXGCMC"), 1, 1);
					pdfGenerate.AddToCell2_Left(xe.GetAttribute("DWGCLX"), 1, 1);//工程类型
					pdfGenerate.AddToCell2(xe.GetAttribute("FLCC"));
					pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(xe.GetAttribute("FL")), 1, 1);
					pdfGenerate.AddToCell2_Right(xe.GetAttribute("WLRYGZ"), 1, 1);
					pdfGenerate.AddToCell2_Right(xe.GetAttribute("JGXYLBX"), 1, 1);
					pdfGenerate.AddToCell2_Right(xe.GetAttribute("NMGGZBZJ"), 1, 1);
					pdfGenerate.AddToCell2_Right(xe.GetAttribute("GDZCTZ"), 1, 1);
					pdfGenerate.AddToCell2_Right(xe.GetAttribute("WXZY"), 1, 1);
					//数值计算
					d_ZXMHJ += Convert.ToDecimal((xe.GetAttribute("JGXYLBX") == "") ? "0.00" : xe.GetAttribute("JGXYLBX"));
					d_JAGCF += Convert.ToDecimal((xe.GetAttribute("NMGGZBZJ") == "") ? "0.00" : xe.GetAttribute("NMGGZBZJ"));
					d_ZJJE += Convert.ToDecimal((xe.GetAttribute("GDZCTZ") == "") ? "0.00" : xe.GetAttribute("GDZCTZ"));

				}
			}
			
				// A 7-column span, 3 sums and 1 blank make 11 cells, so the totals line up under
				// the subtotal columns.
				pdfGenerate.AddToCell2("总计金额",1,7);//合并前7列
				pdfGenerate.AddToCell2_Right(Math.Round(d_ZXMHJ, 2).ToString(), 1, 1);
				pdfGenerate.AddToCell2_Right(Math.Round(d_JAGCF, 2).ToString(), 1, 1);
				pdfGenerate.AddToCell2_Right(Math.Round(d_ZJJE, 2).ToString(), 1, 1);
				pdfGenerate.AddToCell2("");
				//添加一行空白行
				pdfGenerate.AddEmptyRowToFill(1);

			

			// The table is put into the section only after every row has been added.
			pdfGenerate.AddInSection(tableFbfx, fbfx);

			//表格自动处理分页
			pdfGenerate.NewSectionPage(fbfx);
		}
		#endregion
	}
}
