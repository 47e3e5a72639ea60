/*
 * Writes one PDF section of general contracting service fees from a two-level XML structure: each
 * matched exceptionZCB element's exceptionZCBByXMXH children become heading rows, and their own
 * children become detail rows. The section, title and project-name line follow the same steps as
 * the sibling reports, with Jsfs picking the title. A six-column table from CreateTable takes the
 * rows, and a total of the detail amounts is kept as rows are written, then printed in a closing
 * row before the table is added and NewSectionPage is called.
 */
using iTextSharp.text.pdf;
using iTextSharp.text;
using System;
using System.Xml;
using Alvorio.ZTB.Core;

namespace PdfReports
{
	public class NestedItemsReport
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
				2f
			};
			PdfPTable table = pdf.CreatePDFTable(6, widths);
			table.HeaderRows = 1;
			pdf.AddToCell2("序号");
			pdf.AddToCell2("明细费用");
			pdf.AddToCell2("编制依据");
			pdf.AddToCell2("部分说明");
			pdf.AddToCell2("单位");
			pdf.AddToCell2("工作量");
			return table;
		}
		public static void WriteReport(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, string Jsfs)
		{
			XmlNodeList XmlNodeList;
			Section section = pdfGenerate.CreateSection("建安总承包服务费", 1, globalCache.chap);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
			// Only the exact string "1" selects the first title; anything else gets the second.
			if (Jsfs == "1")
			{
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "总承包服务费(清标扣减)"), section);
			}
			else
			{
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "建安总承包服务费(不含税）"), section);
			}
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase("项目名称:");
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(土建)");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable PdfPTable = CreateTable(pdfGenerate);
			XmlNodeList = globalCache.doc_temp.SelectNodes("//item/exceptionZCB");
			decimal total = 0m;
			for (int i = 0; i < XmlNodeList.Count; i++)
			{
				XmlNode XmlNode = XmlNodeList[i];
				XmlElement XmlElement = (XmlElement)XmlNode;
				// Children with any other name are skipped, but each child must be an element or
				// the cast throws InvalidCastException.
				foreach (XmlNode XmlNode2 in XmlElement.ChildNodes)
				{
					XmlElement XmlElement2 = (XmlElement)XmlNode2;
					if (XmlElement2.LocalName == "exceptionZCBByXMXH")
					{
						// Heading row: its TotalPrice is printed as given but not added to total,
						// so the final sum comes only from detail rows.
						pdfGenerate.AddToCell2(XmlElement2.GetAttribute("序号"));
						pdfGenerate.AddToCell2_Left(XmlElement2.GetAttribute("费用名称"), 1, 1);
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(XmlElement2.GetAttribute("TotalPrice")), 1, 1);
						foreach (XmlNode XmlNode3 in XmlElement2.ChildNodes)
						{
							// Every child of a heading element is treated as a detail row, with
							// the same element-only cast.
							XmlElement XmlElement3 = (XmlElement)XmlNode3;
							pdfGenerate.AddToCell2(XmlElement3.GetAttribute("序号"));
							pdfGenerate.AddToCell2_Left(XmlElement3.GetAttribute("费用名称"), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(XmlElement3.GetAttribute("计费基数")), 1, 1);
							pdfGenerate.AddToCell2_Left(XmlElement3.GetAttribute("分部说明"), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(XmlElement3.GetAttribute("费率")), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(XmlElement3.GetAttribute("费用金额")), 1, 1);
							// An empty amount counts as zero; a non-numeric one makes
							// Convert.ToDecimal throw.
							total += System.Convert.ToDecimal(XmlElement3.GetAttribute("费用金额") == "" ? "0" : XmlElement3.GetAttribute("费用金额"));
						}
					}
				}
			}
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("合计");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// The total is rounded once at the end to two places with midpoints away from zero,
			// e.g. 3.125 becomes 3.13.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddInSection(PdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
