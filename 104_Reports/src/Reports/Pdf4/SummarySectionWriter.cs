/*
 * Renders the project cost summary as a PDF section: a title, the unit project's name and code
 * from the cache, and then a three-column table with one row per 项目 element found under any 标段 in
 * the cached temp document. Both the header cells and the data cells go through the generator
 * rather than through the table object. So the table from CreateHeaderTable must exist before the
 * row loop, and it is added to the section only after the loop.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Practices.EnterpriseLibrary.Data;
using PdfWriterDialog2;

namespace Reports.Pdf4;

public class SummarySectionWriter
{
	private static PdfPTable CreateHeaderTable(PDFGenerate PDFGen)
	{
		PDFGen.SetFont(BaseFont.IDENTITY_H, 9f, 1);
		// Relative widths of 2:4:3 give the name column four ninths of the table width.
		float[] widths = new float[3] { 2f, 4f, 3f };
		PdfPTable table = PDFGen.CreatePDFTable(3, widths);
		PDFGen.AddToCell2("序号");
		PDFGen.AddToCell2("项目名称");
		PDFGen.AddToCell2("计价金额(万元)");
		return table;
	}

	public static void WriteSummarySection(PDFGenerate pdfGenerate, GlobalCache globalCache)
	{
		Section section = pdfGenerate.CreateSection("工程项目造价总表", 1, globalCache.chap);
		pdfGenerate.SetFont(BaseFont.IDENTITY_H, 18f, 1);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程项目造价总表"), section);
		pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9f);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "单位工程(标段):" + globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")"), section);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);
		PdfPTable table = CreateHeaderTable(pdfGenerate);
		pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9f);
		// If no nodes match, the table holds only its header row.
		XmlNodeList nodes = globalCache.doc_temp.SelectNodes("//标段/项目");
		foreach (XmlNode item in nodes)
		{
			XmlElement element = (XmlElement)item;
			pdfGenerate.AddToCell2(element.GetAttribute("序号"));
			pdfGenerate.AddToCell2_Left(element.GetAttribute("名称"), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(element.GetAttribute("金额")), 1, 1);
		}
		pdfGenerate.AddInSection(table, section);
		pdfGenerate.NewSectionPage(section);
	}
}
