/*
 * Writes two PDF report sections from the centralized quotation data in globalCache.doc_temp, both
 * built the same way: a bold heading, the agency name and certificate line, then a table whose
 * header row comes from its class's own createTable. CbrJgzsReport.WriteCbrJgzs lists one row per
 * qddjzb node and adds a labour-cost total plus the ghjhjxzj value from the jzgc node.
 * CbrZjxxReport.WriteCbrZjxx lists every nested qddjjg node and has no totals. Both end by adding
 * the table to the section and calling NewSectionPage, so each section finishes on its own page.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

#region 集中报价工程量汇总表
namespace Reports
{
	public class CbrJgzsReport
	{
		private static PdfPTable createTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(ZTBFont.SONG_STYPE, 9f);
			float[] widths = { 1f, 4f, 2f, 2f, 2f, 2f };
			PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
			table.HeaderRows = 1;		
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("项目名称");
			pdfGenerate.AddToCell2("人工费");
			pdfGenerate.AddToCell2("材料费");
			pdfGenerate.AddToCell2("机械费");
			pdfGenerate.AddToCell2("备注");	
			return table;
		}
		public static void WriteCbrJgzs(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section sec1 = pdfGenerate.CreateSection("集中报价清单汇总表", 1, globalCache.chap);
 								
			pdfGenerate.SetFont(ZTBFont.SONG_STYPE, 18f, Font.BOLD);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "集中报价清单汇总表"), sec1);
			
			pdfGenerate.SetFont(ZTBFont.SONG_STYPE, 9f);
			Phrase phrase1 = pdfGenerate.CreatePhrase("代理机构名称:");
			Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "，   资质证书编号:" + globalCache.strDwgcBH + "，");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1),sec1);
							
			PdfPTable tb1 = createTable(pdfGenerate);
			decimal jineHeji0;
			jineHeji0 = 0;
			decimal jineHeji2;
			jineHeji2 = 0;
			// The row numbers in the first column start at 1 and follow the document order of the
			// nodes.
			int tj_index_2 = 1;
			XmlNodeList nodeList2;
			nodeList2 = globalCache.doc_temp.SelectNodes(@"//sytavio/qdsj/qddjzb/qddjzblist/qddjzb");		
			for (int i = 0; i < nodeList2.Count; i++)
			{		
				XmlNode node = nodeList2[i];
				XmlElement x_element = (XmlElement)node;
			
				// Reads the same jzgc attribute on every pass, so jineHeji2 ends as that one
				// value, and an empty value counts as 0. With no qddjzb nodes the loop never runs
				// and jineHeji2 stays 0.
				jineHeji2 = (Convert.ToDecimal((globalCache.ReadNode(@"//sytavio/jzgc").Attributes["ghjhjxzj"].Value) == "" ? "0" : globalCache.ReadNode(@"//sytavio/jzgc").Attributes["ghjhjxzj"].Value));
				pdfGenerate.AddToCell2((tj_index_2++).ToString());
				pdfGenerate.AddToCell2_Left(x_element.GetAttribute("xmmc") + "（" + x_element.GetAttribute("dw"), 1, 1);
				decimal jineHeji1;
				// Only 人工费 feeds the running total; 材料费 and jxjje are printed but not summed.
				jineHeji1 = Convert.ToDecimal(x_element.GetAttribute("人工费") == "" ? "0" : x_element.GetAttribute("人工费"));
				jineHeji0 += jineHeji1;
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(x_element.GetAttribute("人工费")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(x_element.GetAttribute("材料费")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(x_element.GetAttribute("jxjje")), 1, 1);
				pdfGenerate.AddToCell2_Left("", 1, 1);			
				
				continue;
			}
			// Added once after the loop: with 人工费 values 100.005 and 50 and a ghjhjxzj of 10,
			// jineHeji0 is 160.005, which rounds away from zero to 160.01 for the total row.
			jineHeji0 += jineHeji2;
			pdfGenerate.AddToCell2("");
			// This row, labelled with the attribute name, shows jineHeji2 on its own before the
			// grand total row.
			pdfGenerate.AddToCell2("ghjhjxzj");
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((jineHeji2).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			
			
			pdfGenerate.AddToCell2("总造价");
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jineHeji0, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			
			pdfGenerate.AddInSection(tb1, sec1);
			pdfGenerate.NewSectionPage(sec1);
		}		
	}
}

namespace Reports
{
	public class CbrZjxxReport
	{		
		private static PdfPTable createTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(ZTBFont.SONG_STYPE, 9f);
			// Nine relative widths that match the nine header cells below, with the name column
			// the widest.
			float[] widths = { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
			PdfPTable table = pdfGenerate.CreatePDFTable(9, widths);
			table.HeaderRows = 1;		
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("项目名称");
			pdfGenerate.AddToCell2("工程量");
			pdfGenerate.AddToCell2("人工费");
			pdfGenerate.AddToCell2("材料费");
			pdfGenerate.AddToCell2("机械费");
			pdfGenerate.AddToCell2("风险费");
			pdfGenerate.AddToCell2("管理费");
			pdfGenerate.AddToCell2("备注");	
			return table;
		}
		public static void WriteCbrZjxx(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section sec1 = pdfGenerate.CreateSection("集中报价清单表", 1, globalCache.chap);
 								
			pdfGenerate.SetFont(ZTBFont.SONG_STYPE, 18f, Font.BOLD);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "集中报价清单表"), sec1);
			
			pdfGenerate.SetFont(ZTBFont.SONG_STYPE, 9f);
			Phrase phrase1 = pdfGenerate.CreatePhrase("代理机构名称:");
			Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "，   资质证书编号:" + globalCache.strDwgcBH + "，");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1),sec1);//代理机构名称及其资质证书编号;

			PdfPTable tb1 = createTable(pdfGenerate);
			
			int tj_index = 1;
			XmlNodeList nodeList;
			// The path descends through every qddjzb, so qddjjg items from all groups form one
			// list and tj_index numbers them continuously.
			nodeList = globalCache.doc_temp.SelectNodes(@"//sytavio/qdsj/qddjzb/qddjzblist/qddjzb/qddjjglist/qddjjg");		
			for (int i = 0; i < nodeList.Count; i++)
			{		
				XmlNode node = nodeList[i];
				XmlElement x_element = (XmlElement)node;
			
				pdfGenerate.AddToCell2((tj_index++).ToString());
				pdfGenerate.AddToCell2_Left(x_element.GetAttribute("xmmc") + "（" + x_element.GetAttribute("dw"), 1, 1);
				pdfGenerate.AddToCell2(x_element.GetAttribute("工程量"));

				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(x_element.GetAttribute("人工费")), 1, 1);
				// dj2, dj3 and dj4 fill the 材料费, 机械费 and 风险费 columns in that order, and the 管理费
				// column is left blank.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(x_element.GetAttribute("dj2")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(x_element.GetAttribute("dj3")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(x_element.GetAttribute("dj4")), 1, 1);
				pdfGenerate.AddToCell2_Right("", 1, 1);				
				pdfGenerate.AddToCell2_Left("", 1, 1);
				
				continue;
			}
			
			pdfGenerate.AddInSection(tb1, sec1);
			pdfGenerate.NewSectionPage(sec1);
		}		
	}
}
#endregion
