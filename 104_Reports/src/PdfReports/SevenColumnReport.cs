/*
 * Writes a seven-column PDF section of general contracting service fees, one row per element
 * matched by an XPath on globalCache.doc_temp, under a fixed title. Each matched element adds its
 * amount attribute to a running total, whatever row shape it gets. The 明细费用 attribute picks
 * between two row shapes: the values 土建 and 安装 leave the third column blank, while every other
 * value repeats plhsdj there. A closing row prints the rounded total before the table is added to
 * the section and NewSectionPage is called.
 */
using iTextSharp.text.pdf;
using iTextSharp.text;
using System;
using System.Xml;
using Alvorio.ZTB.Core;

namespace PdfReports
{
	public class SevenColumnReport
	{
		private static PdfPTable CreateTable(PDFGenerate pdf)
		{
			pdf.SetFont(StringResources.StringTable.GetString(0), 9f);
			float[] widths = new float[]
			{
				1f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			// Seven widths and seven header cells must stay in step with the seven cells each data
			// row writes.
			PdfPTable table = pdf.CreatePDFTable(7, widths);
			table.HeaderRows = 1;
			pdf.AddToCell2("序号");
			pdf.AddToCell2("明细费用");
			pdf.AddToCell2("编制依据");
			pdf.AddToCell2("部分说明");
			pdf.AddToCell2("单价");
			pdf.AddToCell2("单位");
			pdf.AddToCell2("工作量");
			return table;
		}
		public static void WriteReport(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection("总承包服务费", 1, globalCache.chap);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "总承包服务费"), section);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase("项目名称:");
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable PdfPTable = CreateTable(pdfGenerate);
			XmlNodeList XmlNodeList;
			decimal total = 0m;
			XmlNodeList = globalCache.doc_temp.SelectNodes("//ZCBFWF/策ｮ｡");
			for (int i = 0; i < XmlNodeList.Count; i++)
			{
				XmlNode XmlNode = XmlNodeList[i];
				XmlElement XmlElement = (XmlElement)XmlNode;
				// Each element adds to total before its row shape is chosen, so rows of every
				// shape are counted; an empty attribute counts as zero and a non-numeric one
				// throws.
				total += System.Convert.ToDecimal((XmlElement.GetAttribute("汨凖滔") == "") ? "0" : XmlElement.GetAttribute("汨凖滔"));
				// The comparison is exact, so surrounding spaces or other text send the row to the
				// final branch.
				if (XmlElement.GetAttribute("明细费用") == "土建")
				{
					pdfGenerate.AddToCell2(XmlElement.GetAttribute("序号"));
					pdfGenerate.AddToCell2_Left(XmlElement.GetAttribute("明细费用"), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Left(XmlElement.GetAttribute("部分说明"), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(XmlElement.GetAttribute("plhsdj")), 1, 1);
					// The sixth column goes through ConvertFl, while the price and amount columns
					// use ConvertJE.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(XmlElement.GetAttribute("plhsfl")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(XmlElement.GetAttribute("汨凖滔")), 1, 1);
				}
				else
				{
					if (XmlElement.GetAttribute("明细费用") == "安装")
					{
						pdfGenerate.AddToCell2(XmlElement.GetAttribute("序号"));
						pdfGenerate.AddToCell2_Left(XmlElement.GetAttribute("明细费用"), 1, 1);
						pdfGenerate.AddToCell2_Right("", 1, 1);
						pdfGenerate.AddToCell2_Left(XmlElement.GetAttribute("部分说明"), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(XmlElement.GetAttribute("plhsdj")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(XmlElement.GetAttribute("plhsfl")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(XmlElement.GetAttribute("汨凖滔")), 1, 1);
					}
					else
					{
						// Any other value, including a missing attribute read as an empty string,
						// ends up here and prints plhsdj in both the third and fifth columns.
						pdfGenerate.AddToCell2(XmlElement.GetAttribute("序号"));
						pdfGenerate.AddToCell2_Left(XmlElement.GetAttribute("明细费用"), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(XmlElement.GetAttribute("plhsdj")), 1, 1);
						pdfGenerate.AddToCell2_Left(XmlElement.GetAttribute("部分说明"), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(XmlElement.GetAttribute("plhsdj")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(XmlElement.GetAttribute("plhsfl")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(XmlElement.GetAttribute("汨凖滔")), 1, 1);
					}
				}
			}
			// Six cells before the total, one more than in the six-column reports, keep the sum in
			// the last column.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("合计");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// The running total is rounded once to two places, midpoints away from zero, e.g.
			// 7.005 becomes 7.01.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddInSection(PdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
