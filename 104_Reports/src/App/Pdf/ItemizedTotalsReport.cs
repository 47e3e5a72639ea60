/*
 * Writes the 暂估价 (计日或预留金额) table as its own section in globalCache.chap. The section gets a
 * heading, a project-name line, and a six-column table with one row per LEAF of the JrHz elements,
 * followed by a total row. Each row shows JE_BQSL as an amount, SJBL as a rate through ConvertFl,
 * and JE_BQSL_HJ, which is the only value that feeds the total. makeTable has to be called before
 * the rows, since cells go through pdfGenerate in call order rather than into table.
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
	public class ItemizedTotalsReport
	{
		//生成[清单汇总表暂估价部分(计日或预留金额)表]
		public static void WriteItemizedSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section rootSection = pdfGenerate.CreateSection("表5-16-04暂估价部分(计日或预留金额)表",1,globalCache.chap);
			pdfGenerate.SetFont(PDFGenerate.FontKaiTi,18,iTextSharp.text.Font.BOLD);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,"表5-16-04暂估价部分(计日或预留金额)表"),rootSection);

			pdfGenerate.SetFont(PDFGenerate.FontKaiTi,9);
			Phrase ph1 = pdfGenerate.CreatePhrase("标段（项目）名称：");
			Chunk ck1 = pdfGenerate.CreateChunk(globalCache.strDXGCMC + "-" + globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph1, ck1),rootSection);

			PdfPTable table=makeTable(pdfGenerate);

			// The predicate [ele ='JrHz'] tests the text of a child element named ele, not an
			// attribute. Only Element nodes holding such a child contribute LEAF rows.
			XmlNodeList xnl_计日或预留金额ZYJGCL =globalCache.doc_temp.SelectNodes("/Projects/Project/ZGRX-CLZC/Element [ele ='JrHz']/LEAF");
			decimal totalclf=0;
			for(int i=0;i<xnl_计日或预留金额ZYJGCL.Count;i++)
			{
				XmlElement childElement=(XmlElement)xnl_计日或预留金额ZYJGCL[i];
					// A blank JE_BQSL_HJ is replaced by "0" before Convert.ToDecimal, which would
					// throw on an empty string.
					totalclf=totalclf+Convert.ToDecimal(childElement.GetAttribute("JE_BQSL_HJ")==""?"0":childElement.GetAttribute("JE_BQSL_HJ"));
					pdfGenerate.AddToCell2(childElement.GetAttribute("ID"));
					pdfGenerate.AddToCell2_Left(childElement.GetAttribute("NAME"),1,1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("JE_BQSL")),1,1);
					pdfGenerate.AddToCell2_Left(childElement.GetAttribute("JLDW"),1,1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(childElement.GetAttribute("SJBL")),1,1);  
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("JE_BQSL_HJ")),1,1);  
			}
			// The 5 given with the label, plus the total cell, makes six and matches the table
			// width, so no trailing empty cell follows here.
			pdfGenerate.AddToCell2("合计",1,5);
			// Rounded to two places away from zero, so a sum of 0.125 is shown as 0.13.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalclf,2,MidpointRounding.AwayFromZero).ToString()),1,1);


			pdfGenerate.AddInSection(table,rootSection);
			pdfGenerate.NewSectionPage(rootSection);
		}

		private static PdfPTable makeTable(PDFGenerate o)
		{
			o.SetFont(PDFGenerate.FontKaiTi,9);
			// Six relative widths for six columns. They add up to 12, so the name column gets 3 of
			// 12 parts, a quarter of the width.
			float[] widths = {1, 3, 2,2,2,2};
			PdfPTable table = o.CreatePDFTable(6,widths);
			table.HeaderRows=1;
			o.AddToCell2("序号");
			o.AddToCell2("名称");
			o.AddToCell2("工程量清单中对应的金额(元)");
			o.AddToCell2("计量单位");
			o.AddToCell2("投标人自设百分比");
			o.AddToCell2("合价");
			return table;
		}

	}
}
