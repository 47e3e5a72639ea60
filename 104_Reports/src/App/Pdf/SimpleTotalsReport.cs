/*
 * Writes the 主要材料、工程设备价格表 as a section of globalCache.chap. The section gets a heading, a
 * project-name line, a five-column table with one row per Element under ZYCLSBJGB, and a total
 * row. The YJGCL_HT_JE value both fills the 单价 column and is added to the total. makeTable must be
 * called before the loop because cells go through pdfGenerate in call order.
 */
using System;
using System.Data.SqlClient;
using System.Xml;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace App.Pdf
{
	public class SimpleTotalsReport
	{
		public static void WriteSimpleSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section rootSection = pdfGenerate.CreateSection("表5-16-06主要材料、工程设备价格表",1,globalCache.chap);
			pdfGenerate.SetFont(PDFGenerate.FontKaiTi,18,iTextSharp.text.Font.BOLD);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,"表5-16-06主要材料、工程设备价格表"),rootSection);

			pdfGenerate.SetFont(PDFGenerate.FontKaiTi,9);
			Phrase ph1 = pdfGenerate.CreatePhrase("标段（项目）名称：");
			Chunk ck1 = pdfGenerate.CreateChunk(globalCache.strDXGCMC + "-" + globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph1, ck1),rootSection);

			PdfPTable table=makeTable(pdfGenerate);


			// XPath ignores the trailing space in the path. Every Element child of any ZYCLSBJGB
			// is taken, with no filter.
			XmlNodeList xnl_主要甲供材ZYJGCL =globalCache.doc_temp.SelectNodes("/Projects/Project/ZYCLSBJGB/Element ");//主要甲供材
			decimal totalclf=0;
			for(int i=0;i<xnl_主要甲供材ZYJGCL.Count;i++)
			{
				XmlElement childElement=(XmlElement)xnl_主要甲供材ZYJGCL[i];
				pdfGenerate.AddToCell2(childElement.GetAttribute("ID"));
				pdfGenerate.AddToCell2_Left(childElement.GetAttribute("NAME"),1,1);
				pdfGenerate.AddToCell2_Left(childElement.GetAttribute("GGXH"),1,1);
				// An empty YJGCL_HT_JE is summed as 0. Convert.ToDecimal would throw on an empty
				// string, and it still throws on any non-numeric text.
				totalclf=totalclf+Convert.ToDecimal(childElement.GetAttribute("YJGCL_HT_JE")== "" ? "0" : childElement.GetAttribute("YJGCL_HT_JE"));//主要材料
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("YJGCL_HT_JE")),1,1);
				pdfGenerate.AddToCell2_Left(childElement.GetAttribute("BZ"),1,1);
			}
			// The 3 given with the label, plus the total cell and the empty cell after it, makes
			// the five columns.
			pdfGenerate.AddToCell2("合计",1,3);
			// Rounds to two places away from zero, so a sum of 2.675 is shown as 2.68.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalclf,2,MidpointRounding.AwayFromZero).ToString()),1,1);

			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(table,rootSection);
			pdfGenerate.NewSectionPage(rootSection);
		}

		private static PdfPTable makeTable(PDFGenerate o)
		{
			o.SetFont(PDFGenerate.FontKaiTi,9);
			float[] widths = {1, 4, 2,2,3};
			PdfPTable table = o.CreatePDFTable(5,widths);
			table.HeaderRows=1;
			o.AddToCell2("序号");
			o.AddToCell2("材料、工程设备名称");
			o.AddToCell2("规格、型号");
			o.AddToCell2("单价（元）");
			o.AddToCell2("备注");
			return table;
		}

	}
}
