/*
 * Builds one PDF section listing general contracting service fees in two groups, read from the
 * cached XML document: first the elements matched by the first XPath, then those matched by the
 * second. WriteReport opens a section under globalCache.chap, writes a title chosen by Jsfs and a
 * project-name line, and gets the six-column table from CreateTable. It sums each group's SX_sjze
 * attributes before writing any rows, so each group's subtotal row can come before its detail
 * rows. It ends with a grand-total row, adds the table to the section and calls NewSectionPage.
 */
using iTextSharp.text.pdf;
using iTextSharp.text;
using System;
using System.Xml;
using Alvorio.ZTB.Core;

namespace PdfReports
{
	public class DualListReport
	{
		private static PdfPTable CreateTable(PDFGenerate pdf)
		{
			// The 9-point font is set before the header cells are written so they use it; the
			// widths are relative, so the second column is four times as wide as the first.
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
			// HeaderRows = 1 marks the first row, filled by the six calls below, as a header that
			// iTextSharp repeats on each page the table spans.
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
			Section section = pdfGenerate.CreateSection("建安总承包服务费", 1, globalCache.chap);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
			// Only the exact string "0" selects the first title; any other value, including null,
			// gets the second.
			if (Jsfs == "0")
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
			// Each list is walked twice, once to total and once to print rows.
			XmlNodeList xn = globalCache.doc_temp.SelectNodes("//建安总承包服务(土建)//預算");
			XmlNodeList xn2 = globalCache.doc_temp.SelectNodes("//建安总承包服务(安装)//預算");
			decimal civilTotal = 0m;
			decimal installTotal = 0m;
			foreach (XmlNode xmlNode in xn)
			{
				XmlElement xmlElement = (XmlElement)xmlNode;
				// An empty or missing attribute counts as zero; a non-numeric value makes
				// Convert.ToDecimal throw and aborts the whole report.
				civilTotal += System.Convert.ToDecimal((xmlElement.GetAttribute("SX_sjze") == "") ? "0" : xmlElement.GetAttribute("SX_sjze"));
			}
			foreach (XmlNode xmlNode2 in xn2)
			{
				XmlElement xmlElement2 = (XmlElement)xmlNode2;
				installTotal += System.Convert.ToDecimal((xmlElement2.GetAttribute("SX_sjze") == "") ? "0" : xmlElement2.GetAttribute("SX_sjze"));
			}
			// Group subtotal row: only the last cell has a value, the sum rounded to two places
			// with midpoints away from zero, so 12.345 prints from 12.35.
			pdfGenerate.AddToCell2("1");
			pdfGenerate.AddToCell2_Left("土建", 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			pdfGenerate.AddToCell2_Left("", 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(civilTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			int num = 1;
			foreach (XmlNode xmlNode3 in xn)
			{
				XmlElement xmlElement3 = (XmlElement)xmlNode3;
				// num is post-incremented, so detail labels run 1, 2, 3 after the prefix; it is
				// reset to 1 before the second group.
				pdfGenerate.AddToCell2("（一）" + num++);
				pdfGenerate.AddToCell2_Left(xmlElement3.GetAttribute("gclmc"), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("hsfwbl")), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement3.GetAttribute("bfsm"), 1, 1);
				pdfGenerate.AddToCell2_Right(xmlElement3.GetAttribute("dw"), 1, 1);
				// Detail amounts go straight from the attribute string to ConvertJE without the
				// rounding the subtotal gets.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("SX_sjze")), 1, 1);
			}
			pdfGenerate.AddToCell2("二、");
			pdfGenerate.AddToCell2_Left("安装", 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			pdfGenerate.AddToCell2_Left("", 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(installTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			num = 1;
			foreach (XmlNode xmlNode4 in xn2)
			{
				XmlElement xmlElement4 = (XmlElement)xmlNode4;
				pdfGenerate.AddToCell2("（二）" + num++);
				pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute("gclmc"), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("hsfwbl")), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute("bfsm"), 1, 1);
				pdfGenerate.AddToCell2_Right(xmlElement4.GetAttribute("dw"), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute("SX_sjze")), 1, 1);
			}
			// The grand total rounds the sum of the two unrounded group totals once, so it can
			// differ from the two printed subtotals added together, e.g. 0.005 and 0.005 give 0.01
			// here but 0.01 each above.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("合计");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(civilTotal + installTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			// The table is added only after every row has been written.
			pdfGenerate.AddInSection(PdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
