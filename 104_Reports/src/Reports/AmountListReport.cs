/*
 * Builds one PDF section that lists the Mid rows under tbgs_zlje_qh, taken from the cached
 * temporary XML document, as a five-column table. The table ends with a 合计 row carrying a running
 * decimal total. WriteZlje writes the title and the project line, gets the header row from
 * CreateTable, and then adds each row's cells in column order before it places the table in the
 * section.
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
	public class AmountListReport
	{
		private static PdfPTable CreateTable(PDFGenerate o)
		{
			o.SetFont("黑体", 9f);
			var widths = new float[]{
				1f,
				4f,
				2f,
				2f,
				3f
			};
			PdfPTable result = o.CreatePDFTable(5, widths);
			// iTextSharp repeats the first row on each page, so the five header cells must be the
			// first cells added.
			result.HeaderRows = 1;
			o.AddToCell2("序号");
			o.AddToCell2("工程/费用项目名称");
			o.AddToCell2("工程系数");
			o.AddToCell2("溢余额（元）");
			o.AddToCell2("备注");
			return result;
		}

		public static void WriteZlje(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection("暂列金额明细表", 1, globalCache.chap);
			pdfGenerate.SetFont("黑体", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "暂列金额明细表"), section);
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
			PdfPTable table = AmountListReport.CreateTable(pdfGenerate);
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("tbgs_zlje_qh/Mid");
			decimal total = 0m;
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlNode xmlNode = xmlNodeList[i];
				XmlElement xmlElement = (XmlElement)xmlNode;
				pdfGenerate.AddToCell2(xmlElement.GetAttribute("序号"));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("工程/费用项目名称"), 1, 1);
				pdfGenerate.AddToCell2(xmlElement.GetAttribute("工程系数"));
				// A blank jsje counts as 0, and other non-numeric text makes Convert.ToDecimal
				// throw. The row prints the raw string, while the total sums the parsed values.
				total += Convert.ToDecimal((xmlElement.GetAttribute("jsje") == "") ? "0" : xmlElement.GetAttribute("jsje"));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("jsje")), 1, 1);
				pdfGenerate.AddToCell2_Left("", 1, 1);
			}
			// 合计 spans three columns, so with the total and the empty remark cell it fills the
			// five-column row.
			pdfGenerate.AddToCell2("合计", 1, 3);
			// Rounding is away from zero, so a total of 12.345 becomes 12.35 rather than the 12.34
			// of the default banker's rounding.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
