/*
 * Builds the 自留金额 statistics table as a new section of the chapter held in globalCache. The
 * section gets a heading, a project-name line, a five-column table with one row per ZLJE leaf
 * element in the cached XML, and a closing total row. makeTable must run before the loop: cells
 * are added through pdfGenerate rather than to table, so the header cells it writes have to come
 * first. The finished table is then attached to the section and the section is paged.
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
	public class FlatTotalsReport
	{
		//生成[清单汇总表自留金额统计表]
		public static void WriteZlje(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section rootSection = pdfGenerate.CreateSection("表5-16-05自留金额统计表",1,globalCache.chap);
			pdfGenerate.SetFont(PDFGenerate.FontKaiTi,18,iTextSharp.text.Font.BOLD);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,"表5-16-05自留金额统计表"),rootSection);

			pdfGenerate.SetFont(PDFGenerate.FontKaiTi,9);
			Phrase ph1 = pdfGenerate.CreatePhrase("标段（项目）名称：");
			Chunk ck1 = pdfGenerate.CreateChunk(globalCache.strDXGCMC + "-" + globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph1, ck1),rootSection);

			PdfPTable table=makeTable(pdfGenerate);
			// Every LEAF under any ZLJE Element of any Project becomes a row. With no matches the
			// table holds only the header and a zero total.
			XmlNodeList xnl_自留金额ZYJGCL=globalCache.doc_temp.SelectNodes("/Projects/Project/ZLJE/Element/LEAF");
			decimal totalclf=0;
			for(int i=0;i<xnl_自留金额ZYJGCL.Count;i++)
			{
				XmlElement childElement=(XmlElement)xnl_自留金额ZYJGCL[i];
					// An empty JE_BQSL_HJ counts as 0 because Convert.ToDecimal throws on an empty
					// string, and GetAttribute returns an empty string for a missing attribute.
					// Non-numeric text still throws.
					totalclf=totalclf+Convert.ToDecimal(childElement.GetAttribute("JE_BQSL_HJ")=="" ? "0" : childElement.GetAttribute("JE_BQSL_HJ"));
					pdfGenerate.AddToCell2(childElement.GetAttribute("ID"));
					pdfGenerate.AddToCell2_Left(childElement.GetAttribute("NAME"),1,1);
					pdfGenerate.AddToCell2(childElement.GetAttribute("JLDW"));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("JE_BQSL_HJ")),1,1);
					pdfGenerate.AddToCell2_Left(childElement.GetAttribute("BZ"),1,1);
			}
			// The 3 given with the label, plus the total cell and the empty cell after it, adds up
			// to the table's five columns.
			pdfGenerate.AddToCell2("合计",1,3);
			// AwayFromZero rounds 12.345 to 12.35, where the default banker's rounding would give
			// 12.34.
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
			o.AddToCell2("项目名称");
			o.AddToCell2("自留百分比（%）");
			o.AddToCell2("投标报价（元）");
			o.AddToCell2("备注");
			return table;
		}

	}
}
