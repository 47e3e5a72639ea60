/*
 * Builds the per-section indicator part of the PDF as a 14-column table whose rows come from two
 * cached XML trees. Rows from the 合同章 tree come first, then rows from 招标段专业指标, and both go into
 * the same table before it is added to the section. Two recursive writers walk their trees
 * depth-first, writing a container element's row and then its children beneath it. Every row
 * writes exactly 14 cells, matching the header, so the rows stay aligned. Cells are added through
 * the generator, not the table, which is why the font is set before the header and again before
 * the body.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Practices.EnterpriseLibrary.Data;
using PdfWriterDialog2;

namespace Reports.Pdf4;

public class TreeSectionWriter
{
	private static PdfPTable CreateHeaderTable(PDFGenerate PDFGen)
	{
		PDFGen.SetFont(BaseFont.IDENTITY_H, 9f, 1);
		// There are fourteen relative widths, one per header cell below; the 合同章编号 column is
		// widest at 4 of 29 total units.
		float[] widths = new float[14]
		{
			2f, 3f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f,
			2f, 2f, 2f, 2f
		};
		PdfPTable table = PDFGen.CreatePDFTable(14, widths);
		// When the table breaks across pages, the first row repeats as a header on every page.
		table.HeaderRows = 1;
		PDFGen.AddToCell2("序号");
		PDFGen.AddToCell2("合同章名称");
		PDFGen.AddToCell2("合同章编号");
		PDFGen.AddToCell2("合同章类别");
		PDFGen.AddToCell2("工程类别");
		PDFGen.AddToCell2("合同专业");
		PDFGen.AddToCell2("本合同段终点桩号");
		PDFGen.AddToCell2("本合同段工程量清单金额（万元）");
		PDFGen.AddToCell2("本合同段暂估价");
		PDFGen.AddToCell2("本合同段计日工");
		PDFGen.AddToCell2("本合同段变更暂列金额");
		PDFGen.AddToCell2("本合同段清单预估价合计");
		PDFGen.AddToCell2("质量要求");
		PDFGen.AddToCell2("终点桩号");
		return table;
	}

	public static void WriteFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
	{
		Section section = pdfGenerate.CreateSection("分标段经济指标", 1, globalCache.chap);
		pdfGenerate.SetFont(BaseFont.IDENTITY_H, 18f, 1);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分标段经济指标"), section);
		pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9f);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "单位工程(标段):" + globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")"), section);
		pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);
		PdfPTable table = CreateHeaderTable(pdfGenerate);
		pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9f);
		XmlNode xmlNode = globalCache.ReadNode_Temp("合同章");
		WriteSectionRows(pdfGenerate, globalCache, xmlNode);
		xmlNode = globalCache.ReadNode_Temp("招标段专业指标");
		WriteIndicatorRows(pdfGenerate, globalCache, xmlNode);
		pdfGenerate.AddInSection(table, section);
		pdfGenerate.NewSectionPage(section);
	}

	/// <summary>
	/// Walks the tree depth-first. A 标段专业 element gets a row with only 序号, 名称, 编号 and the end
	/// chainage filled, and then its children are written beneath it. Any other element becomes a
	/// leaf row with nine amount columns. Each branch emits 4 + 9 + 1 = 14 cells.
	/// </summary>
	private static void WriteSectionRows(PDFGenerate PDFGen, GlobalCache gcache, XmlNode pnode)
	{
		foreach (XmlNode childNode in pnode.ChildNodes)
		{
			// The cast throws InvalidCastException for non-element children such as comments or
			// text, so every child must be an element.
			XmlElement element = (XmlElement)childNode;
			if (element.LocalName == "标段专业")
			{
				PDFGen.AddToCell2(element.GetAttribute("序号"));
				PDFGen.AddToCell2(element.GetAttribute("名称"));
				PDFGen.AddToCell2_Left(element.GetAttribute("编号"), 1, 1);
				PDFGen.AddToCell2("");
				PDFGen.AddToCell2_Right("", 1, 1);
				PDFGen.AddToCell2_Right("", 1, 1);
				PDFGen.AddToCell2_Right("", 1, 1);
				PDFGen.AddToCell2_Right("", 1, 1);
				PDFGen.AddToCell2_Right("", 1, 1);
				PDFGen.AddToCell2_Right("", 1, 1);
				PDFGen.AddToCell2_Right("", 1, 1);
				PDFGen.AddToCell2_Right("", 1, 1);
				PDFGen.AddToCell2_Right("", 1, 1);
				// When 标柱排序 is "Number", the numeric end chainage 终点桩号数字 is shown, and otherwise
				// 终点桩号 is shown. A missing 标柱排序 attribute reads as an empty string, so it takes
				// the 终点桩号 branch.
				if (element.GetAttribute("标柱排序") == "Number")
				{
					PDFGen.AddToCell2_Right(PDFGenerate.ConvertQDJE(element.GetAttribute("终点桩号数字")), 1, 1);
				}
				else
				{
					PDFGen.AddToCell2_Right(PDFGenerate.ConvertQDJE(element.GetAttribute("终点桩号")), 1, 1);
				}
				// The recursion happens only after the parent's 14 cells are complete, so the
				// child rows start on a fresh row beneath it.
				WriteSectionRows(PDFGen, gcache, element);
				continue;
			}
			PDFGen.AddToCell2(element.GetAttribute("序号"));
			PDFGen.AddToCell2(element.GetAttribute("名称"));
			PDFGen.AddToCell2_Left(element.GetAttribute("编号"), 1, 1);
			PDFGen.AddToCell2(element.GetAttribute("专业名称"));
			PDFGen.AddToCell2_Right(PDFGenerate.ConvertQDJE(element.GetAttribute("清单预算")), 1, 1);
			PDFGen.AddToCell2_Right(PDFGenerate.ConvertQDJE(element.GetAttribute("暂估价")), 1, 1);
			PDFGen.AddToCell2_Right(PDFGenerate.ConvertQDJE(element.GetAttribute("计日工")), 1, 1);
			PDFGen.AddToCell2_Right(PDFGenerate.ConvertQDJE(element.GetAttribute("变更暂列金额")), 1, 1);
			PDFGen.AddToCell2_Right(PDFGenerate.ConvertQDJE(element.GetAttribute("总计")), 1, 1);
			PDFGen.AddToCell2_Right(PDFGenerate.ConvertQDJE(element.GetAttribute("项目管理费")), 1, 1);
			PDFGen.AddToCell2_Right(PDFGenerate.ConvertQDJE(element.GetAttribute("暂列金额")), 1, 1);
			PDFGen.AddToCell2_Right(PDFGenerate.ConvertQDJE(element.GetAttribute("工程监理费")), 1, 1);
			PDFGen.AddToCell2_Right(PDFGenerate.ConvertQDJE(element.GetAttribute("安全生产费")), 1, 1);
			if (element.GetAttribute("标柱排序") == "Number")
			{
				PDFGen.AddToCell2_Right(PDFGenerate.ConvertQDJE(element.GetAttribute("终点桩号数字")), 1, 1);
			}
			else
			{
				PDFGen.AddToCell2_Right(PDFGenerate.ConvertQDJE(element.GetAttribute("终点桩号")), 1, 1);
			}
		}
	}

	/// <summary>
	/// Walks the indicator tree the same way. A 合同段 element gets a row with an empty name and only
	/// its 金额 in the last column, followed by its children. Other elements show name, code and
	/// specialty, leave the nine amount columns blank, and put 总计 in the last column, again 14
	/// cells per row.
	/// </summary>
	private static void WriteIndicatorRows(PDFGenerate PDFGen, GlobalCache gcache, XmlNode pnode)
	{
		foreach (XmlNode childNode in pnode.ChildNodes)
		{
			XmlElement element = (XmlElement)childNode;
			if (element.LocalName == "合同段")
			{
				PDFGen.AddToCell2(element.GetAttribute("序号"));
				PDFGen.AddToCell2("");
				PDFGen.AddToCell2_Left(element.GetAttribute("编号"), 1, 1);
				PDFGen.AddToCell2("");
				PDFGen.AddToCell2_Right("", 1, 1);
				PDFGen.AddToCell2_Right("", 1, 1);
				PDFGen.AddToCell2_Right("", 1, 1);
				PDFGen.AddToCell2_Right("", 1, 1);
				PDFGen.AddToCell2_Right("", 1, 1);
				PDFGen.AddToCell2_Right("", 1, 1);
				PDFGen.AddToCell2_Right("", 1, 1);
				PDFGen.AddToCell2_Right("", 1, 1);
				PDFGen.AddToCell2_Right("", 1, 1);
				PDFGen.AddToCell2_Right(PDFGenerate.ConvertQDJE(element.GetAttribute("金额")), 1, 1);
				WriteIndicatorRows(PDFGen, gcache, element);
				continue;
			}
			PDFGen.AddToCell2(element.GetAttribute("序号"));
			PDFGen.AddToCell2(element.GetAttribute("名称"));
			PDFGen.AddToCell2_Left(element.GetAttribute("编号"), 1, 1);
			PDFGen.AddToCell2(element.GetAttribute("专业名称"));
			PDFGen.AddToCell2_Right("", 1, 1);
			PDFGen.AddToCell2_Right("", 1, 1);
			PDFGen.AddToCell2_Right("", 1, 1);
			PDFGen.AddToCell2_Right("", 1, 1);
			PDFGen.AddToCell2_Right("", 1, 1);
			PDFGen.AddToCell2_Right("", 1, 1);
			PDFGen.AddToCell2_Right("", 1, 1);
			PDFGen.AddToCell2_Right("", 1, 1);
			PDFGen.AddToCell2_Right("", 1, 1);
			PDFGen.AddToCell2_Right(PDFGenerate.ConvertQDJE(element.GetAttribute("总计")), 1, 1);
		}
	}
}
