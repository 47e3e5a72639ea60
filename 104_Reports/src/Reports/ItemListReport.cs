/*
 * Builds one PDF section that lists the Mid rows under tbgs_zcbfwfhz, from the cached temporary
 * XML document, as a seven-column table closed by a 合计 row. WriteItemList writes the title and the
 * project line, gets the header row from CreateTable, adds seven cells per data row in header
 * order, and then places the table in the section.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;
using Reports;
using PdfWriterDialog;

namespace Reports
{
	public class ItemListReport
	{
		private static PdfPTable CreateTable(PDFGenerate o)
		{
			o.SetFont("黑体", 9f);
			var widths = new float[]{
				1f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable result = o.CreatePDFTable(7, widths);
			// The header row repeats on each page, so the seven header cells must be the first
			// cells added.
			result.HeaderRows = 1;
			o.AddToCell2("序号");
			o.AddToCell2("工程/费用项目名称");
			o.AddToCell2("计算基础");
			o.AddToCell2("费率（%）");
			o.AddToCell2("工程项目总价");
			o.AddToCell2("综合单价");
			o.AddToCell2("金额（元）");
			return result;
		}

		public static void WriteItemList(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection("暂列金额费用汇总表", 1, globalCache.chap);
			pdfGenerate.SetFont("黑体", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "暂列金额费用汇总表"), section);
			pdfGenerate.SetFont("黑体", 9f);
			Phrase phrase = pdfGenerate.CreatePhrase("单项工程名称：");
			Chunk chunk = pdfGenerate.CreateChunk(string.Concat(new string[]
			{
				globalCache.strDwgcMC,
				"（标段： ",
				globalCache.strDwgcBH,
				"）"
			}));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable table = ItemListReport.CreateTable(pdfGenerate);
			decimal total = 0m;
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("tbgs_zcbfwfhz/Mid");
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlNode xmlNode = xmlNodeList[i];
				XmlElement xmlElement = (XmlElement)xmlNode;
				pdfGenerate.AddToCell2(xmlElement.GetAttribute("序号"));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("工程/费用项目名称"), 1, 1);
				// Against the seven headers, the cells come in this order: sl through ConvertJE,
				// the 费率（%） attribute, an empty cell, fl through ConvertFl, and je through
				// ConvertJE.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("sl")), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("费率（%）"), 1, 1);
				pdfGenerate.AddToCell2_Left("", 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute("fl")), 1, 1);
				// A blank je counts as 0, and non-numeric text makes Convert.ToDecimal throw. The
				// row prints je unparsed.
				total += Convert.ToDecimal((xmlElement.GetAttribute("je") == "") ? "0" : xmlElement.GetAttribute("je"));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("je")), 1, 1);
			}
			// 合计 spans six columns, so the rounded total alone completes the seven-column row.
			pdfGenerate.AddToCell2("合计", 1, 6);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
