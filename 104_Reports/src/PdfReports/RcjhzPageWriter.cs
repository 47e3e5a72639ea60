/*
 * Writes a section titled 措施费汇总表 that lists every DJ2 node in globalCache.doc_temp, unfiltered, in
 * an eight-column table, followed by a total row. WriteRcjhz sets the fonts, adds the title and
 * project-name line, gets the header from CreateHeaderTable, and then writes rows through
 * pdfGenerate, which places cells in call order.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System;
namespace PdfReports
{
	public class RcjhzPageWriter
	{
		private static PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("standard", 9f);
			float[] widths = new float[8]
			{
				2f, 2f, 4f, 2f, 2f, 2f, 2f, 2f
			};
			PdfPTable table = pdfGenerate.CreatePDFTable(8, widths);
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
			// The title uses 18-point with style 1, and the font is set back to 9 before the body
			// text.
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
				// Every DJ2 node gets a row and a number, starting at 1.
				pdfGenerate.AddToCell2((num++).ToString());
				pdfGenerate.AddToCell2(xmlElement.GetAttribute("DJ2NAME"));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("RCJDJH") + "." + xmlElement.GetAttribute("DJ1NAME"), 1, 1);
				pdfGenerate.AddToCell2(xmlElement.GetAttribute("UNIT"));
				pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute("QTY")), 1, 1);
				pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute("RCJDW_GFHJJE")), 1, 1);
				pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute("RCJDW_HJJE")), 1, 1);
				// The sum takes unrounded RCJDW_HJJE values. An empty value counts as 0, and text
				// that is not a number throws.
				total += System.Convert.ToDecimal(xmlElement.GetAttribute("RCJDW_HJJE")=="" ? "0" : xmlElement.GetAttribute("RCJDW_HJJE"));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("MEMO"), 1, 1);
			}
			pdfGenerate.AddToCell2("");
			// 合计 spans two columns, so the blanks place the sum in column seven, under RCJDW_HJJE.
			pdfGenerate.AddToCell2("合计：", 1, 2);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// Rounded once to two places away from zero, so a sum of 2.008 prints from 2.01.
			pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()),1,1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
