/*
 * Builds one PDF report section that lists chosen DJ2 nodes from globalCache.doc_temp in an
 * eight-column table and ends with a total row. WriteRcjhz adds the title and project-name line,
 * takes the header table from CreateHeaderTable, then writes the rows and the total. The cell
 * calls pass no table, so cells fill in call order and each row must add up to eight columns.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System;
namespace PdfReports
{
	public class FilteredRcjhzPageWriter
	{
		private static PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("standard", 9f);
			float[] widths = new float[8]
			{
				2f, 2f, 4f, 2f, 2f, 2f, 2f, 2f
			};
			PdfPTable table = pdfGenerate.CreatePDFTable(8, widths);
			// One header row, so the label row repeats on each page the table runs onto.
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("分部工程名称");
			pdfGenerate.AddToCell2("单位工程名称");
			pdfGenerate.AddToCell2("单位");
			pdfGenerate.AddToCell2("工程量");
			pdfGenerate.AddToCell2("措施费(元)");
			pdfGenerate.AddToCell2("规费(元)");
			pdfGenerate.AddToCell2("税金(元)");
			return table;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteRcjhz(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, global::PdfWriterDialog.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection("措施费汇总表", 1, globalCache.chap);
			pdfGenerate.SetFont("standard", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "措施费汇总表"), section);
			pdfGenerate.SetFont("standard", 9f);
			Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable table = CreateHeaderTable(pdfGenerate);
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("/ROOT_DATA/DJ1/DJ2");
			int num = 1;
			decimal total =0m;
			foreach (XmlNode item in xmlNodeList)
			{
				XmlElement xmlElement = (XmlElement)item;
				// A missing GFLX reads as empty and still passes; only nodes whose RCJFL is one of
				// the three listed kinds are written.
				if (!"否".Equals(xmlElement.GetAttribute("GFLX")) && ("材料规费".Equals(xmlElement.GetAttribute("RCJFL")) || "机械规费".Equals(xmlElement.GetAttribute("RCJFL")) || "标准建设工程缴费".Equals(xmlElement.GetAttribute("RCJFL"))))
				{
					// The number rises only for written rows, so nodes kept, skipped, kept are
					// numbered 1 and 2.
					pdfGenerate.AddToCell2((num++).ToString());
					pdfGenerate.AddToCell2(xmlElement.GetAttribute("DJ2NAME"));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("RCJDJH") + "." + xmlElement.GetAttribute("DJ1NAME"), 1, 1);
					pdfGenerate.AddToCell2(xmlElement.GetAttribute("UNIT"));
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute("QTY")), 1, 1);
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute("RCJDW_GFHJJE")), 1, 1);
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute("RCJDW_HJJE")), 1, 1);
					// An empty amount counts as 0, and non-numeric text makes Convert.ToDecimal
					// throw. Amounts are summed unrounded.
					total += System.Convert.ToDecimal(xmlElement.GetAttribute("RCJDW_HJJE")=="" ? "0" : xmlElement.GetAttribute("RCJDW_HJJE"));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("MEMO"), 1, 1);
                }
			}
			pdfGenerate.AddToCell2("");
			// Totals row widths: one blank, 合计 across two columns, three blanks, the sum in the
			// seventh column under RCJDW_HJJE, one blank.
			pdfGenerate.AddToCell2("合计：", 1, 2);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// Rounding the sum once, away from zero, turns 1.004 + 1.004 = 2.008 into 2.01, where
			// rounding each row first would give 2.00.
			pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()),1,1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
