/*
 * Builds the single-item cost breakdown summary section of a PDF report from the cached bid
 * quantity summary workbook. WriteCostSection creates a section under cache.chap, writes a title
 * and a project-name line, then gets a fifteen-column table from CreateHeaderTable. It walks the
 * workbook's child elements. For each qualifying row it sums quantity times unit rate of the row's
 * child components into per-kind columns, looking each component up in a DataSet built from the
 * same workbook XML. The table goes into the section only after all body cells are written, and
 * then NewSectionPage is called.
 */
using System;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Xml;
using PdfWriterDialog;


namespace CostReportSections
{
    class CostSummarySection
    {
		/// <summary>
		/// Builds the header row from three plain columns, two nested group tables and one final
		/// column; 3 + 4 + 7 + 1 sub-columns make up the 15 columns declared.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdf)
        {
			pdf.SetFont("仿宋_GB2312", 10f, 1);
			float[] relativeWidths_1 = { 1, 3, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
			PdfPTable pdfPTable = pdf.CreatePDFTable(15, relativeWidths_1);
			// With one header row set, iText repeats that row at the top of each page the table
			// spans.
			pdfPTable.HeaderRows = 1;
			pdf.AddToCell2("序号");
			pdf.AddToCell2("分项工程名称");
			pdf.AddToCell2("计量单位");
			float[] relativeWidths = { 2, 2, 2, 2 };
			PdfPTable cell = pdf.CreatePDFTable(relativeWidths);
			// The group title gets the arguments 1 and 4, matching the four sub-columns added
			// under it.
			cell.AddCell(pdf.CreateCell2("技术措施项目费", 1, 4));
			cell.AddCell(pdf.CreateCell2("职工工资"));
			cell.AddCell(pdf.CreateCell2("办公用品费"));
			cell.AddCell(pdf.CreateCell2("机械使用费"));
			cell.AddCell(pdf.CreateCell2("小计"));
			pdf.AddToCell2(cell, 1, 4);
			relativeWidths = new float[]{ 2, 2, 2, 2, 2, 2, 2};
			cell = pdf.CreatePDFTable(relativeWidths);
			cell.AddCell(pdf.CreateCell2("组织措施项目费", 1, 7));
			cell.AddCell(pdf.CreateCell2("职工工资"));
			cell.AddCell(pdf.CreateCell2("办公用品费"));
			cell.AddCell(pdf.CreateCell2("机械使用费"));
			cell.AddCell(pdf.CreateCell2("按措施项目费"));
			cell.AddCell(pdf.CreateCell2("规费"));
			cell.AddCell(pdf.CreateCell2("税金"));
			cell.AddCell(pdf.CreateCell2("小计"));
			pdf.AddToCell2(cell, 1, 7);
			pdf.AddToCell2("其它项目费");
			return pdfPTable;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteCostSection(PDFGenerate pdf, GlobalCache cache)
        {
			// cache.chap must already hold a chapter when this runs.
			Section section = pdf.CreateSection("单项工程费用明细汇总表", 1, cache.chap);
			pdf.SetFont("黑体", 16f, 1);
			pdf.AddInSection(pdf.CreateParagraph(1, "单项工程费用明细汇总表"), section);
			pdf.SetFont("黑体", 12f, 1);
			Phrase phrase = pdf.CreatePhrase("工程名称：");
			Chunk chunk = pdf.CreateChunk(cache.strDwgcMC + "（工程项目编码：" + cache.strDwgcBH + "）");
			pdf.AddInSection(pdf.AddChunk(phrase, chunk), section);
			PdfPTable pdfPTable = CreateHeaderTable(pdf);
			pdf.SetFont("仿宋_GB2312", 10f);
			XmlNode node = cache.ReadNode("SolvaDorDataSource/Workbook[@name='标价工程量清单汇总表']");
			double num = 0.0;
			double num2 = 0.0;
			// The same workbook node becomes a DataSet so components can be looked up by
			// COST_COMPONENT; dv stays null if the conversion yields no tables.
			var ds = PDFCommon.ConvertXMLToDataSet(cache.ReadNode("SolvaDorDataSource/Workbook[@name='标价工程量清单汇总表']").OuterXml);
			DataView dv = null;
			if (ds.Tables.Count > 0)
				dv = ds.Tables[0].DefaultView;

			// The row number advances only for rows that pass the filter, so the numbering has no
			// gaps.
			int num4 = 1;
			foreach (XmlNode childNode in node.ChildNodes)
			{
				XmlElement xmlElement = (XmlElement)childNode;
				// Only header-type body rows with data-tag 0 are listed, and rows marked as
				// division names or project names are skipped.
				if (xmlElement.GetAttribute("type") == "body" && xmlElement.GetAttribute("typefat") == "header" && xmlElement.GetAttribute("data-tag") == "0" && xmlElement.GetAttribute("style-fat") != "分部名称" && xmlElement.GetAttribute("style") != "项目名称")
				{
					pdf.AddToCell2(num4.ToString());
					pdf.AddToCell2(xmlElement.GetAttribute("a"));
					pdf.AddToCell2_Left(xmlElement.GetAttribute("style"), 1, 1);
					double num5 = Convert.ToDouble((xmlElement.GetAttribute("b") == "") ? "0" : xmlElement.GetAttribute("b"));
					// The first 子节点 child holds the item's cost components.
					XmlNode xmlNode = childNode.SelectSingleNode("子节点");
					double num6 = 0.0;
					double num7 = 0.0;
					double num8 = 0.0;
					double num9 = 0.0;
					double num10 = 0.0;
					double num11 = 0.0;
					double num12 = 0.0;
					double num13 = 0.0;
					double num14 = 0.0;
					foreach (XmlNode childNode2 in xmlNode.ChildNodes)
					{
						XmlElement xmlElement2 = (XmlElement)childNode2;
						// The component's 序号 is matched against COST_COMPONENT, and the first
						// matching row supplies its kind (a), group (style-fat) and unit rate (b);
						// if no row matches, indexing [0] throws.
						string str = dv.Table.Select("COST_COMPONENT='" + xmlElement2.GetAttribute("序号") + "'")[0]["a"].ToString();
						string str2 = dv.Table.Select("COST_COMPONENT='" + xmlElement2.GetAttribute("序号") + "'")[0]["style-fat"].ToString();
						double num15 = Convert.ToDouble((xmlElement2.GetAttribute("工程量") == "") ? "0" : xmlElement2.GetAttribute("工程量"));
						string str3 = dv.Table.Select("COST_COMPONENT='" + xmlElement2.GetAttribute("序号") + "'")[0]["b"].ToString();
						double num16 = Convert.ToDouble((str3 == "") ? "0" : str3);
						// Each component adds to its column, so amounts of the same kind are
						// summed; e.g. quantity 10 at rate 2.5 adds 25 to the column.
						switch (str)
						{
							case "职工工资":
							case "职工工资（其他）":
								num6 += num15 * num16;
								break;
							case "材料费":
							case "材料费（其他）":
								num7 += num15 * num16;
								break;
							case "机械费":
							case "机械费（其他）":
								num8 += num15 * num16;
								break;
							case "按措施项目费":
							case "按措施项目费（其他）":
								num9 += num15 * num16;
								break;
							case "办公用品费":
							case "办公用品费（其他）":
								num12 += num15 * num16;
								break;
							case "机械使用费":
							case "机械使用费（其他）":
								num11 += num15 * num16;
								break;
							case "规费":
							case "规费（其他）":
								num13 += num15 * num16;
								break;
							case "税金":
							case "税金（其他）":
								num14 += num15 * num16;
								break;
						}
						// This check is separate from the switch, so one component can add to both
						// its kind column and this amount.
						if (str2 == "安全文明施工费")
						{
							num10 += num15 * num16;
						}
					}
					// The organisational subtotal is taken once the item's children are summed, so it
					// holds the total over all of them, and 0 when there are none.
					num2 = num10 + num9 + num12 + num11 + num13 + num14;
					// Technical subtotal; for example wages 100, materials 20 and machinery 30
					// give 150.
					num = num6 + num7 + num8;
					// Each of the twelve amounts is rounded to 2 decimals before formatting, and
					// their order must follow the header's sub-columns.
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num6, 2).ToString()), 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num7, 2).ToString()), 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num8, 2).ToString()), 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2).ToString()), 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num10, 2).ToString()), 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num12, 2).ToString()), 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num11, 2).ToString()), 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num9, 2).ToString()), 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num13, 2).ToString()), 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num14, 2).ToString()), 1, 1);
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 2).ToString()), 1, 1);
					// Last column is the technical plus the organisational subtotal; 150 and 50
					// give 200.
					pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num + num2, 2).ToString()), 1, 1);
					num4++;
				}
			}
			// Body cells were added through pdf with no table argument, so the table is placed
			// only after the loop.
			pdf.AddInSection(pdfPTable, section);
			pdf.NewSectionPage(section);
		}
	}
}
