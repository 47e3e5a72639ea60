/*
 * Writes the 材料(工程设备) table as a section of globalCache.chap. The section gets a heading, a
 * project-name line, a five-column table whose rows come from a recursive walk of the ZGRX-CL
 * node, and a total row. The total is not summed from those rows. It is read from the YJGCL_HT_HJ
 * attribute of a Project element whose ele attribute is ZYJGCLHZ. makeTable runs before
 * WriteChildRows because all cells go through pdfGenerate in call order, so the header must come
 * first.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Xml;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace App.Pdf
{
	public class NestedItemsReport
	{
		//生成[清单汇总表业主自购材料(工程设备)表]
		public static void  WriteQtxm(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section rootSection = pdfGenerate.CreateSection("表5-16-03材料(工程设备)表",1,globalCache.chap);
			pdfGenerate.SetFont(PDFGenerate.FontKaiTi,18,iTextSharp.text.Font.BOLD);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,"表5-16-03材料(工程设备)表"),rootSection);

			pdfGenerate.SetFont(PDFGenerate.FontKaiTi,9);
			Phrase ph1 = pdfGenerate.CreatePhrase("标段（项目）名称：");
			Chunk ck1 = pdfGenerate.CreateChunk(globalCache.strDXGCMC + "-" + globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph1, ck1),rootSection);

			PdfPTable table = makeTable(pdfGenerate);

			XmlNode node = globalCache.ReadNode_Temp("/Projects/Project/ZGRX-CL");
			ArrayList paraList = new ArrayList();
			WriteChildRows(pdfGenerate,globalCache,paraList,node);
			//发包人自行采购材料的合计
			XmlNodeList xnl_主要甲供材ZYJGCL = globalCache.doc_temp.SelectNodes("/Projects/Project");
			decimal zytqgclhjje=0;
			// Each matching Project overwrites zytqgclhjje instead of adding to it. With several
			// matches the last one in document order wins, and with none the total stays 0.
			for(int i=0;i<xnl_主要甲供材ZYJGCL.Count;i++)
			{
				XmlElement childElement=(XmlElement)xnl_主要甲供材ZYJGCL[i];
				if(childElement.GetAttribute("ele")=="ZYJGCLHZ" )
				{
					// An empty attribute becomes "0" so that Convert.ToDecimal does not throw.
					zytqgclhjje=Convert.ToDecimal(childElement.GetAttribute("YJGCL_HT_HJ")==""?"0":childElement.GetAttribute("YJGCL_HT_HJ"));
					//已甲供材料的合计
				}
			}

			// The 3 given with the label, plus the total cell and the trailing empty cell, fills
			// the five columns.
			pdfGenerate.AddToCell2("合计",1,3);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zytqgclhjje,2,MidpointRounding.AwayFromZero).ToString()),1,1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(table,rootSection);
			pdfGenerate.NewSectionPage(rootSection);
		}

		private static PdfPTable makeTable(PDFGenerate o)
		{
			o.SetFont(PDFGenerate.FontKaiTi,9);
			float[] widths = {1, 4, 2, 2, 3};
			PdfPTable table = o.CreatePDFTable(5,widths);
			table.HeaderRows=1;
			o.AddToCell2("序号");
			o.AddToCell2("项目名称");
			o.AddToCell2("在招标文件中指定的品牌");
			o.AddToCell2("自设投标单价（元）");
			o.AddToCell2("备注");
			return table;
		}

		/// <summary>
		/// Writes rows for the subtree below node in document order, and the levels alternate.
		/// Children of node are written unconditionally, while grandchildren are written only when
		/// 序号 is 小计 or non-empty. The recursive call on each grandchild then starts the pattern
		/// again, so depths 1, 3 and 5 are always written and depths 2 and 4 are filtered. Every
		/// node reached must be an element, because the XmlElement casts throw for text or comment
		/// nodes.
		/// </summary>
		private static void WriteChildRows(PDFGenerate pdfGenerate, GlobalCache globalCache,ArrayList paraList,XmlNode node)
		{
			//取得所有下一级叶节点
			foreach (XmlNode child in node.SelectNodes("child::node()"))
			{
				XmlElement childElement = (XmlElement)child;
				pdfGenerate.AddToCell2(childElement.GetAttribute("序号"));
				pdfGenerate.AddToCell2_Left(childElement.GetAttribute("名称"),1,1);
				pdfGenerate.AddToCell2(childElement.GetAttribute("在招标文件中指定的品牌"));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("自设投标单价")),1,1);
				pdfGenerate.AddToCell2_Left(childElement.GetAttribute("备注"),1,1);
				foreach (XmlNode child2 in child.ChildNodes)
				{
					XmlElement childElement2 = (XmlElement)child2;
					// A 小计 row leaves the 序号 cell blank instead of printing 小计 there. The other
					// four cells are filled just as for an item row.
					if (childElement2.GetAttribute("序号") == "小计")
					{
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Left(childElement2.GetAttribute("名称"),1,1);
						pdfGenerate.AddToCell2(childElement2.GetAttribute("在招标文件中指定的品牌"));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement2.GetAttribute("自设投标单价")),1,1);
						pdfGenerate.AddToCell2_Left(childElement2.GetAttribute("备注"),1,1);
					}
					else
						if (childElement2.GetAttribute("序号") != "")
					{
						pdfGenerate.AddToCell2(childElement2.GetAttribute("序号"));
						pdfGenerate.AddToCell2_Left(childElement2.GetAttribute("名称"),1,1);
						pdfGenerate.AddToCell2(childElement2.GetAttribute("在招标文件中指定的品牌"));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement2.GetAttribute("自设投标单价")),1,1);
						pdfGenerate.AddToCell2_Left(childElement2.GetAttribute("备注"),1,1);
					}
					// Rows from deeper levels follow the row of the grandchild they belong to.
					WriteChildRows(pdfGenerate,globalCache,paraList,child2);
				}
			}
		}
	}
}
