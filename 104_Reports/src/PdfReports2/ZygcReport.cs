/*
 * Builds the open-tendering section of a PDF report. It adds a bold heading, then a line with the
 * agency name and qualification certificate number from globalCache, then a seven-column table
 * with one row per qhszbggxx node in globalCache.doc_temp. WriteZygczg drives everything through
 * the shared pdfGenerate object. It calls createTable first, so the header row exists before the
 * data rows and the closing total row are appended.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

namespace PdfReports2
{
	public class ZygcReport
	{
		private static PdfPTable createTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(ZTBFont.SONG_STYPE, 9f);
			// Relative widths: the project number and name columns each get three times the width
			// of the sequence column.
			float[] widths = { 1f, 3f, 3f, 2f, 2f, 2f, 2f };
			PdfPTable table = pdfGenerate.CreatePDFTable(7, widths);
			// Marks the first row as a header, so it repeats when the table breaks across pages.
			table.HeaderRows = 1;	
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("项目编号");
			pdfGenerate.AddToCell2("项目名称");
			pdfGenerate.AddToCell2("招标范围");
			pdfGenerate.AddToCell2("建设地点");
			pdfGenerate.AddToCell2("开标时间");
			pdfGenerate.AddToCell2("备注");	
			return table;
		}
		public static void WriteZygczg(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{										
			Section sec1 = pdfGenerate.CreateSection("1、招标方式:公开招标", 1, globalCache.chap);
			
			pdfGenerate.SetFont(ZTBFont.SONG_STYPE, 18f, Font.BOLD);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "1、招标方式:公开招标"), sec1);

			XmlNodeList nodeList0;
			
			pdfGenerate.SetFont(ZTBFont.SONG_STYPE, 9f);
			Phrase phrase1 = pdfGenerate.CreatePhrase("代理机构名称:");
			Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "，   资质证书编号:" + globalCache.strDwgcBH + "，");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1),sec1);//代理机构名称及其资质证书编号;

			PdfPTable tb1 = createTable(pdfGenerate);
            nodeList0 = globalCache.doc_temp.SelectNodes(@"//sytavio/ckzb2/qhszbggxxList/qhszbggxx");
			decimal jineHeji0;
			jineHeji0 = 0;
			for (int i = 0; i < nodeList0.Count; i++)
			{
				XmlNode node = nodeList0[i];
				XmlElement x_element = (XmlElement)node;
			
				pdfGenerate.AddToCell2(x_element.GetAttribute("序号"));
				pdfGenerate.AddToCell2_Left(x_element.GetAttribute("项目编号"), 1, 1);
				pdfGenerate.AddToCell2_Left(x_element.GetAttribute("项目名称"), 1, 1);
                // An empty 招标范围 counts as 0 in the sum, and any other non-numeric text makes
                // Convert.ToDecimal throw.
                jineHeji0 += System.Convert.ToDecimal(x_element.GetAttribute("招标范围") == "" ? "0" : x_element.GetAttribute("招标范围"));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(x_element.GetAttribute("招标范围")), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left("", 1, 1);				
			}
            pdfGenerate.AddToCell2("总造价", 1, 3);
			// Rounds away from zero, so a sum of 12.345 becomes 12.35 before ConvertJE formats it,
			// where default banker's rounding would give 12.34.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jineHeji0, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			
			pdfGenerate.AddInSection(tb1, sec1);
			pdfGenerate.NewSectionPage(sec1);
		}

	}
}
