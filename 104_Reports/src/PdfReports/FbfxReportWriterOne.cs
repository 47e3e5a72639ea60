/*
 * Builds one titled section of a PDF report: a heading, a project-name line, and a 13-column
 * priced bill table whose rows come from an XML tree read through the global cache. WriteFbfx
 * creates the section and the header table, then resets the shared row counter. It then lets
 * writeData walk the tree depth-first, appending cells through the PDFGenerate instance, which
 * holds the current font. The filled table is added to the section only after every row is
 * written, and the section is then passed to NewSectionPage.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace PdfReports
{
	public class FbfxReportWriterOne
	{
		/// <summary>
		/// Sequence number shown in the first column; it is static, so it carries across the
		/// recursive writeData calls and must be reset before each report.
		/// </summary>
		static int nCount = 1;
		public static void WriteFbfx(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			Section sctOne =pdfGenerate.CreateSection("部分项与单措项目工程量清单与计价表",1,globalCache.chap);
			pdfGenerate.SetFont("宋体",18,1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,"部分项与单措项目工程量清单与计价表"),sctOne);
			pdfGenerate.SetFont("宋体",9);
			Phrase title=pdfGenerate.CreatePhrase("工程名称：");
			Chunk name=pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(title,name),sctOne);
			PdfPTable table=CreateTzTable(pdfGenerate,globalCache);

			// Switch back to the plain 9-point font for data cells, since CreateTzTable left the
			// header style active.
			pdfGenerate.SetFont("宋体",9);
			XmlNode root=globalCache.ReadNode_Temp("L1jms6jlhowv6KeE6IyD6YWN572uL+WNleS9jeW3peeoi+S4juS8sOeul+krkemhueebruebruihqA==");
			ArrayList items=new ArrayList();
			// Restart numbering at 1; without this a second report would continue from the
			// previous run's count.
			nCount=1;
			writeData(pdfGenerate,globalCache,items,root);
			pdfGenerate.AddInSection(table,sctOne);

			pdfGenerate.NewSectionPage(sctOne);
		}

		static private PdfPTable CreateTzTable(PDFGenerate p,ElvaLio.GlobalCache g)
		{
			p.SetFont("宋体",9,1);
			float[] widths =new float[]{2,2,3,2,2,2,2,2,2,2,2,2,2};
			PdfPTable maintable=p.CreatePDFTable(13,widths);
			// The first row repeats at the top of each page the table spans.
			maintable.HeaderRows=1;
			p.AddToCell2("序号");
			p.AddToCell2("项目编码");
			p.AddToCell2("项目名称");
			p.AddToCell2("行业");
			p.AddToCell2("金额（元）");

			// Nested 7-column table: a title row spanning all 7 columns, then one label per cost
			// column; the whole table sits in a single main-table cell spanning 7 columns.
			widths =new float[]{2,2,2,2,2,2,2};
			PdfPTable sub=p.CreatePDFTable(widths);
			sub.AddCell(p.CreateCell2("其中：混凝土等级C30/非线性动力分析/夜间施工/码头缆桩、护舷施工/货物装箱费用/翻仓费/砂袋排水板/干、内施工场地转移费/履约保函银行手续费/合理化建议/索赔事项预留/维修期间预留/竣工结算审核服务费/线路迁改/其他措施(详见清单)",1,7));
			sub.AddCell(p.CreateCell2("金额"));
			sub.AddCell(p.CreateCell2("综合价格"));
			sub.AddCell(p.CreateCell2("其中：人工费"));
			sub.AddCell(p.CreateCell2("材料费"));
			sub.AddCell(p.CreateCell2("机械费"));
			sub.AddCell(p.CreateCell2("管理费"));
			sub.AddCell(p.CreateCell2("利润"));
			p.AddToCell2((IElement)sub,1,7);
			p.AddToCell2("合计(元)");
			return maintable;
		}

		static private void writeData(PDFGenerate p,ElvaLio.GlobalCache g,ArrayList listItem,XmlNode xn)
		{
			// Recurse into nested entry nodes first, so a child entry's items are written before
			// this node's own ListItems.
			foreach (XmlNode child in xn.SelectNodes("entry"))
			{
				writeData(p,g,listItem,child);
			}

			foreach (XmlNode item in xn.SelectNodes("ListItem"))
			{
				int rows=item.ChildNodes.Count;
				// A ListItem with no child nodes is skipped entirely and does not use up a
				// sequence number; otherwise the block takes one summary row plus one row per
				// child, so 3 children give rows = 4.
				if (rows>0)
				{
					rows++;//添加一行汇总
					XmlElement xe=(XmlElement)item;
					// Sequence, code and name cells span the whole block, so with 3 children each
					// spans 4 rows.
					p.AddToCell2((nCount++).ToString(),rows,1);
					p.AddToCell2(xe.GetAttribute("Code"),rows,1);
					p.AddToCell2_Left(xe.GetAttribute("项目名称"),rows,1);
					p.AddToCell2(xe.GetAttribute("行业"));
					// A coefficient equal to the fixed value is printed as it stands; any other
					// value gets a percent sign appended.
					if (xe.GetAttribute("xishu") == Encoding.UTF8.GetString(Convert.FromBase64String("MS4wNQ==")) || xe.GetAttribute("xishu") == Encoding.UTF8.GetString(Convert.FromBase64String("MS4wNQ==")))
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
					// The total cell spans the whole block like the left-hand cells and closes the
					// summary row.
					p.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("Sum12")),rows,1);
					foreach (XmlNode detail in item.ChildNodes)		//工料详见
					{
						// Each child must be an element; any other node kind makes this cast throw
						// InvalidCastException.
						XmlElement el=(XmlElement)detail;
						// Detail rows fill only the cells not already covered by the row-spanning
						// cells of the summary row.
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
