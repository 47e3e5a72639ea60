/*
 * Writes the same priced bill section as a separate class: a heading, the project name, and a
 * 13-column table filled from an XML tree read through the global cache. WriteFbfx builds the
 * header table and resets the static counter, and writeData recurses through entry nodes, adding
 * one block of rows per ListItem via the PDFGenerate instance. The table joins the section only
 * after writeData returns, and the section is then handed to NewSectionPage.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace PdfReports
{
	public class FbfxReportWriterTwo
	{
		/// <summary>
		/// Row number for the first column; static and shared by all recursive writeData calls,
		/// hence the reset in WriteFbfx.
		/// </summary>
		static int nCount = 1;
		public static void WriteFbfx(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			Section sctOne =pdfGenerate.CreateSection("部分项与单措项目工程量清单与计价表",1,globalCache.chap);
			//部分项
			pdfGenerate.SetFont("宋体",18,1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,"部分项与单措项目工程量清单与计价表"),sctOne);
			pdfGenerate.SetFont("宋体",9);
			Phrase c1=pdfGenerate.CreatePhrase("工程名称：");
			Chunk c2=pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(c1,c2),sctOne);
			PdfPTable pptItem=CreateTzTable(pdfGenerate,globalCache);

			// Data cells use the plain 9-point font rather than the styled one set for the header
			// row.
			pdfGenerate.SetFont("宋体",9);
			XmlNode xnItem=globalCache.ReadNode_Temp("L1jms6jlhowv6KeE6IyD6YWN572uL+WNleS9jeW3peeoi+S4juS8sOeul+krkemhueebruebruihqA==");
			ArrayList alItem=new ArrayList();
			// Numbering restarts here on every call; otherwise it would continue from an earlier
			// report.
			nCount=1;
			writeData(pdfGenerate,globalCache,alItem,xnItem);
			pdfGenerate.AddInSection(pptItem,sctOne);

			//子分部分项工程量清单与计价表
			pdfGenerate.NewSectionPage(sctOne);
		}

		static private PdfPTable CreateTzTable(PDFGenerate p,ElvaLio.GlobalCache  g)
		{
			p.SetFont("宋体",9,1);
			float[] widths =new float[]{2,2,3,2,2,2,2,2,2,2,2,2,2} ;
			PdfPTable maintable=p.CreatePDFTable(13,widths);
			// Keep the label row at the top of every page the table runs onto.
			maintable.HeaderRows=1;
			p.AddToCell2("序号");
			p.AddToCell2("项目编码");
			p.AddToCell2("项目名称");
			p.AddToCell2("行业");
			p.AddToCell2("金额（元）");

			// Inner 7-column table: one title cell spanning 7 columns, followed by the seven cost
			// labels; it fills a single main-table cell spanning 7 columns.
			widths =new float[]{2,2,2,2,2,2,2} ;
			PdfPTable ppt=p.CreatePDFTable(widths);
			ppt.AddCell(p.CreateCell2("其中：混凝土等级C30/非线性动力分析/夜间施工/码头缆桩、护舷施工/货物装箱费用/翻仓费/砂袋排水板/干、内施工场地转移费/履约保函银行手续费/合理化建议/索赔事项预留/维修期间预留/竣工结算审核服务费/线路迁改/其他措施(详见清单)",1,7));
			ppt.AddCell(p.CreateCell2("金额"));
			ppt.AddCell(p.CreateCell2("综合价格"));
			ppt.AddCell(p.CreateCell2("其中：人工费"));
			ppt.AddCell(p.CreateCell2("材料费"));
			ppt.AddCell(p.CreateCell2("机械费"));
			ppt.AddCell(p.CreateCell2("管理费"));
			ppt.AddCell(p.CreateCell2("利润"));
			p.AddToCell2((IElement)ppt,1,7);
			p.AddToCell2("合计(元)");
			return maintable;
		}

		static private void writeData(PDFGenerate p,ElvaLio.GlobalCache g,ArrayList listItem,  XmlNode xn)
		{ 
			// Depth-first: nested entries are written before the ListItems directly under this
			// node.
			foreach (XmlNode xns in xn.SelectNodes("entry")) // entry
			{
				writeData( p, g, listItem, xns);
			}

			foreach (XmlNode xnitem in xn.SelectNodes("ListItem")) // ListItem
			{
				int nl=xnitem.ChildNodes.Count;
				// Items without child nodes produce no rows and take no number; otherwise the
				// block is the summary row plus one row per child, e.g. 2 children give nl = 3.
				if (nl>0)
				{
					nl++;//添加一行汇总
					XmlElement xe=(XmlElement)xnitem;
					// These three cells span all nl rows, so with 2 children they cover 3 rows.
					p.AddToCell2((nCount++).ToString(),nl,1);
					p.AddToCell2(xe.GetAttribute("Code"),nl,1);
					p.AddToCell2_Left(xe.GetAttribute("项目名称"),nl,1);
					p.AddToCell2((xe.GetAttribute("行业")));
					// When the coefficient matches the fixed value it is shown unchanged;
					// otherwise a percent sign is appended.
					if (xe.GetAttribute("xishu") == Encoding.UTF8.GetString(Convert.FromBase64String("MS4wNQ==")) ||xe.GetAttribute("xishu") == Encoding.UTF8.GetString(Convert.FromBase64String("MS4wNQ==")))
					{
						p.AddToCell2_Left(xe.GetAttribute("xishu"),1,1);
					}
					else
					{
						p.AddToCell2_Left(xe.GetAttribute("xishu") + "%",1,1);

					}
					p.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("Amount")),1,1);
					p.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("fuprice")),1,1);
					p.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(Encoding.UTF8.GetString(Convert.FromBase64String("YW1vdW50")))),1,1);
					p.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("ZJcost")),1,1);
					p.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("CLFprofit")),1,1);
					p.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("fei_ri_money")),1,1);
					// Total cell spanning the whole block on the right.
					p.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("Sum12")),nl,1);
					foreach (XmlNode xne in xnitem.ChildNodes)		//工料详见
					{
						// The cast requires every child to be an element; a text or comment node
						// would throw InvalidCastException.
						XmlElement el= (XmlElement)xne;
						p.AddToCell2(el.GetAttribute("行业"));
						p.AddToCell2_Left(el.GetAttribute("tech_1_content"),1,1);
						p.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("Amount")),1,1);
						p.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("fuprice")),1,1);
						p.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute(Encoding.UTF8.GetString(Convert.FromBase64String("YW1vdW50")))),1,1);
						p.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("ZJcost")),1,1);
						p.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("CLFprofit")),1,1);
						p.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("fei_ri_money")),1,1);
					}				
				}
			}
		}
	
	}
}
