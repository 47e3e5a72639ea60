/*
 * Builds the construction-schedule section of a PDF report: a bold title, a line naming the unit
 * project and its code, then a ten-column table. The header row is written first. Then one row is
 * written for each `tr` row of the `pb_sgtzxm` table in the cached XML document, ten cells per row
 * in column order.
 */
using System;
using System.Xml;
using System.Data.SqlClient;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace App.Reports2
{
	public partial class ReportSectionWriter2
	{
		// 施工进度计划 PdfPTable
		private static PdfPTable DrawSGJD_TABLE(PDFGenerate o)
		{
			o.SetFont(BaseFont.IDENTITY_H, 9);
			// The widths are relative and sum to 23, so the serial column gets 1/23 of the width
			// and each name column gets 4/23.
			float[] PdfPTableSGJD = { 1, 4, 4, 2, 2, 2, 2, 2, 2, 2 };

			PdfPTable table = o.CreatePDFTable(10, PdfPTableSGJD);
			// iTextSharp repeats this first row at the top of every page the table spans.
			table.HeaderRows = 1;
			o.AddToCell2("序号");
			o.AddToCell2("单位工程名称");
			o.AddToCell2("单位工程编号");
			o.AddToCell2("承包人名称");
			o.AddToCell2("开工日期");
			o.AddToCell2("结\r\n束\r\n日\r\n期");

			o.AddToCell2("总工期/天");
			o.AddToCell2("定额（计划）\n\r总工期/天");
			o.AddToCell2("施工许可批\r\n准/开工通知");
			o.AddToCell2("备注");
			return table;
		}

		/// <summary>
		/// 写入施工进度计划
		/// </summary>
		public static void WriteRcjhz_WH(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			// PDF_文本：施工进度计划
			Section section = pdfGenerate.CreateSection("施工进度计划", 1, globalCache.chap);
			pdfGenerate.SetFont(BaseFont.IDENTITY_H, 18, iTextSharp.text.Font.BOLD);
			// The title uses the 18-point bold font, so the font is set back to 9 points for the
			// text that follows.
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "施工进度计划"), section);
			pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9);
			Phrase phr_JSDWMC_hgbzhf_Pc10_0 = pdfGenerate.CreatePhrase("建设单位名称：");
			Chunk ch_JSDWMC_unSPsO = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "    代码：" + globalCache.strDwgcBH + "         ");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phr_JSDWMC_hgbzhf_Pc10_0, ch_JSDWMC_unSPsO), section);
			PdfPTable tableSGJD = DrawSGJD_TABLE(pdfGenerate);
			XmlNodeList oXmlNodeList = globalCache.doc_temp.SelectNodes(@"//table[@id='pb_sgtzxm']/tr");
			// The serial numbers shown in the first cell start at 1.
			int i = 1;
			for (int index = 0; index < oXmlNodeList.Count; index++)
			{
				XmlNode node = oXmlNodeList[index];
				XmlElement row = (XmlElement)node;
				pdfGenerate.AddToCell2((i++).ToString());
				// GetAttribute returns an empty string for a missing attribute, so such a cell is
				// left blank.
				pdfGenerate.AddToCell2_Left(row.GetAttribute("c_dwgcmc"), 1, 1);
				pdfGenerate.AddToCell2_Left(row.GetAttribute("c_dwgcbm"), 1, 1);
				pdfGenerate.AddToCell2(row.GetAttribute("c_cbrmc"));
				double iGqts = Convert.ToDouble((row.GetAttribute("c_gqts") == "" ? "0" : row.GetAttribute("c_gqts")));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("c_kgrq")), 1, 1);
				// The duration is rounded to three places, e.g. "12.34567" becomes 12.346.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(iGqts, 3).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("c_jgrq")), 1, 1);
				pdfGenerate.AddToCell2_Left(row.GetAttribute("c_dezgq"), 1, 1);
				pdfGenerate.AddToCell2_Left(row.GetAttribute("c_sgxkjz"), 1, 1);
				pdfGenerate.AddToCell2_Left(row.GetAttribute("c_bz"), 1, 1);
			}
			// The table is added to the section only once all rows have been written.
			pdfGenerate.AddInSection(tableSGJD, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
