/*
 * Builds the 工程预算书 section: WriteGcsb adds a title and the unit-project name to a new section
 * under globalCache.chap, then starts a 7-column table whose header row repeats on each page.
 * AppendQuantityRows walks the 部分 record tree and writes one row per qualifying quantity.
 * AddToCell2 takes no table, so cells land in the table the generator currently holds and must be
 * added column by column. Index is static and shared, so WriteGcsb resets it before each run.
 */
using System;
using System.Collections;
using System.Xml;

namespace Reports.Pdf2
{
	/// <summary>
	/// 工程预算书
	/// </summary>
	public class GcsbReportWriter
	{
		/// <summary>
		/// Next row number, incremented after each row is written.
		/// </summary>
		private static int Index = 1;
		/// <summary>
		/// 返回一个表格的结构
		/// </summary>
		/// <returns></returns>
		private static iTextSharp.text.pdf.PdfPTable CreateTable(Alvorio.ZTB.Core.PDFGenerate generate)
		{
			generate.SetFont("STZhongsong", 9, 1);

			// Relative widths summing to 17, so 名称 gets 6/17 of the table width and each other
			// column 1/17 or 2/17.
			float[] myFloats = {1, 6, 2, 2, 2,2,2};
			iTextSharp.text.pdf.PdfPTable table = generate.CreatePDFTable(7, myFloats);
			table.HeaderRows = 1;

			//表头列
			generate.AddToCell2("序号");//0
			generate.AddToCell2("名称");//1
			generate.AddToCell2("工程量计算式");//2
			generate.AddToCell2("单位");//3
			generate.AddToCell2("工程量");//4
			generate.AddToCell2("合计");//5
			generate.AddToCell2("计算单据");//6

			return table;
		}
		public static void WriteGcsb(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
		{
			iTextSharp.text.Section section = pdfGenerate.CreateSection("工程预算书", 1, globalCache.chap);
			pdfGenerate.SetFont("STZhongsong", 18, 1);//字体
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程预算书"), section);

			pdfGenerate.SetFont("STZhongsong", 9);
			iTextSharp.text.Phrase phrase1 = pdfGenerate.CreatePhrase("单位工程名称：");
			iTextSharp.text.Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);//单项工程名

			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), section);

			iTextSharp.text.pdf.PdfPTable table1 = CreateTable(pdfGenerate);//创建表头
			pdfGenerate.SetFont("STZhongsong", 9);
			Index = 1;//序号从1开始
			XmlNode nodePart = globalCache.ReadNode_Temp("RECORD[@分类码=\"部分\"]");
			System.Collections.ArrayList myModelNames = new System.Collections.ArrayList();
			// If no record matches, the cast gives null and GetAttribute throws
			// NullReferenceException.
			XmlElement eleTemp = (XmlElement)nodePart;
			if (eleTemp.GetAttribute("层次") == "2")//只保留部分  不再向下
			{
				AppendQuantityRows(pdfGenerate, globalCache, myModelNames, nodePart);
			}
			pdfGenerate.AddInSection(table1,section);
			pdfGenerate.NewSectionPage(section);
		}
		/// <summary>
		/// 递归增加结点
		/// </summary>
		/// <param name="node"></param>
		private static void AppendQuantityRows(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache, System.Collections.ArrayList modelNames, System.Xml.XmlNode node)
		{
			// Descendant records are written before this node's own quantities, so numbering
			// follows a post-order walk: a part whose child A holds q1 and which itself holds q0
			// yields row 1 for q1 and row 2 for q0.
			foreach (System.Xml.XmlNode childNode in node.SelectNodes("RECORD"))
			{
				AppendQuantityRows(pdfGenerate, globalCache, modelNames, childNode);
			}
			foreach (System.Xml.XmlNode quantityNode in node.SelectNodes("QUANTITYLIST/QUANTITY"))
			{
				System.Xml.XmlElement quantity = (System.Xml.XmlElement)quantityNode;
				if (quantity.GetAttribute("父节点名称") == "部分" && quantity.GetAttribute("取费类型") == "定额子目")
				{
					pdfGenerate.AddToCell2(Index++ + "");//序号
					pdfGenerate.AddToCell2_Left(quantity.GetAttribute("名称"),1,1);//名称		
					pdfGenerate.AddToCell2(quantity.GetAttribute("工程量计算式"));//工程量计算式
					pdfGenerate.AddToCell2(quantity.GetAttribute("单位"));//单位
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(quantity.GetAttribute("工程量")),1,1);//工程量
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(quantity.GetAttribute("合计工程量")),1,1);
					pdfGenerate.AddToCell2_Right("",1,1);
				}
			}
		}
	}
}
