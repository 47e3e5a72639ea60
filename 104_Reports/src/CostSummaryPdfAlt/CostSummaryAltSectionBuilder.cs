/*
 * Builds a PDF section of past project records: a heading, a label line with s.strDwgcMC, and an
 * eight-column table. Rows come from the nodes returned by s.ReadNodes("EnterpriseList"). Only
 * nodes whose type attribute matches get a row, numbered from 1 in the order returned. The filled
 * table is added after the loop, and then NewSectionPage closes the section.
 */
using System.Runtime.CompilerServices;

namespace CostSummaryPdfAlt
{
internal class CostSummaryAltSectionBuilder
{
	/// <summary>
	/// Column widths are relative: of 18 units, the number column gets 1, the three name columns 3
	/// each and the other four 2 each.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate o)
	{
		o.SetFont(iTextSharp.text.pdf.BaseFont.COURIER_BOLD, 9f);
		float[] widths = new float[]
		{
			1f,
			3f,
			3f,
			3f,
			2f,
			2f,
			2f,
			2f
		};
		iTextSharp.text.pdf.PdfPTable pdfPTable = o.CreatePDFTable(8, widths);
		// The first row is repeated on each page the table breaks across.
		pdfPTable.HeaderRows = 1;
		o.AddToCell2("序号");
		o.AddToCell2("工程名称");
		o.AddToCell2("建设单位");
		o.AddToCell2("施工单位");
		o.AddToCell2("合同造价");
		o.AddToCell2("实际造价");
		o.AddToCell2("合同开工时间");
		o.AddToCell2("实际完工时间");
		return pdfPTable;
	}

	/// <summary>
	/// The font is set to 18pt for the heading, then reset to 9pt so the label phrase and table use
	/// the smaller size.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void AppendCostSection(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache s)
	{
		iTextSharp.text.Section section = o.CreateSection("施工企业历史业绩", 1, s.chap);
		o.SetFont(iTextSharp.text.pdf.BaseFont.COURIER_BOLD, 18f, 1);
		o.AddInSection(o.CreateParagraph(1, "施工企业历史业绩"), section);
		o.SetFont(iTextSharp.text.pdf.BaseFont.COURIER_BOLD, 9f);
		iTextSharp.text.Phrase content = o.CreatePhrase("标段名称：");
		iTextSharp.text.Chunk content2 = o.CreateChunk(s.strDwgcMC);
		o.AddInSection(o.AddChunk(content, content2), section);
		iTextSharp.text.pdf.PdfPTable container = CreateHeaderTable(o);
		System.Xml.XmlNodeList xmlNodeList = s.ReadNodes("EnterpriseList");
		int num = 1;
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			// Each returned node is cast to XmlElement, so a non-element node would throw
			// InvalidCastException here.
			System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)xmlNodeList[i];
			if (xmlElement.GetAttribute("type") == "工程业绩")
			{
				// num++ yields the current value before incrementing, so the first matching record
				// shows 1. Eight cells follow per record, matching the eight header columns.
				o.AddToCell2(num++.ToString());
				o.AddToCell2(xmlElement.GetAttribute("projectName"));
				o.AddToCell2_Left(xmlElement.GetAttribute("ownerName"), 1, 1);
				o.AddToCell2(xmlElement.GetAttribute("constructor"), 0, 9f, 1, 1);
				o.AddToCell2(xmlElement.GetAttribute("projectCost"));
				decimal cost;
				// An empty t_projectCost becomes "0" first; any other non-numeric text makes
				// Convert.ToDecimal throw and stops the section.
				cost = System.Convert.ToDecimal((xmlElement.GetAttribute("t_projectCost") == "")?("0"):xmlElement.GetAttribute("t_projectCost"));
				o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE((xmlElement.GetAttribute("t_projectCost")).ToString()), 1, 1);
				o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE((xmlElement.GetAttribute("projectStartTime")).ToString()), 1, 1);
				o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE((xmlElement.GetAttribute("projectEndTime")).ToString()), 1, 1);
			}
		}
		// The table is added only after all rows are written, so the section receives it complete,
		// or with just its header row if nothing matched.
		o.AddInSection(container, section);
		o.NewSectionPage(section);
	}
}
}
