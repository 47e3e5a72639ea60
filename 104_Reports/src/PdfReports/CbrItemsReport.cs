/*
 * Builds the bid price summary section: a title, a purchaser line, and a nine-column table of
 * quoted items from the cached XML, followed by a total row. WriteCbrCl filters each item, numbers
 * the printed rows itself, and sums their final prices as it goes, so the total covers exactly the
 * rows shown. CreateHeaderTable creates the table and writes its bold header row. Later cells fill
 * the table in call order, so every printed item must add exactly nine cells.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;

namespace PdfReports
{
	public class CbrItemsReport
	{
		private static PdfPTable CreateHeaderTable(PDFGenerate o, ElvaLio.GlobalCache globalCache)
		{
			// Header labels are bold 10-point. WriteCbrCl switches back to the regular 10-point
			// font before writing data rows.
			o.SetFont("OtOQsg5P7rXjYuNwsrS", 10f, 1);
			float[] array = new float[]
			{
				1f,
				2f,
				3f,
				3f,
				1f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = o.CreatePDFTable(9, array);
			pdfPTable.HeaderRows = 1;
			o.AddToCell2("序号");
			o.AddToCell2("报价名称");
			o.AddToCell2("简要说明");
			o.AddToCell2("品牌、规格型号");
			o.AddToCell2("数量");
			o.AddToCell2("单价");
			o.AddToCell2("合价");
			o.AddToCell2("质保期");
			o.AddToCell2("备注");
			return pdfPTable;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteCbrCl(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection("报价一览表", 1, globalCache.chap);
			pdfGenerate.SetFont("xUxm6OCGTzzyj1/U7qbJtUs0ay+ZzZRfu5DfVB1ebTE=", 16f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "报价一览表"), section);
			pdfGenerate.SetFont("xUxm6OCGTzzyj1/U7qbJtUs0ay+ZzZRfu5DfVB1ebTE=", 12f, 1);
			Phrase phrase = pdfGenerate.CreatePhrase("采购单位:");
			pdfGenerate.SetFont("Oz9aVzlceCg1Bku/vb0DPE6ZYKpmjZKwqi3v6Eu58M8=", 12f);
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "              " + globalCache.strDwgcBH + "-CB1");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable pdfPTable = PdfReports.CbrItemsReport.CreateHeaderTable(pdfGenerate, globalCache);
			// Running total of the final prices of printed rows only. It is kept as decimal so
			// currency sums avoid binary rounding.
			decimal num = 0m;
			pdfGenerate.SetFont("OtOQsg5P7rXjYuNwsrS", 10f);
			System.Xml.XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("/*/投标人用户/报价分项列表/报价分项");
			// The counter starts at 1 and advances only when a row is printed, so skipped items
			// leave no gaps in the numbering.
			int num2 = 1;
			foreach (System.Xml.XmlNode xmlNode in xmlNodeList)
			{
				System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)xmlNode;
				//有费率的报价分项不显示
				if (xmlElement.GetAttribute("有费率").ToLower() == "true")
					continue;
				// Fixed management-fee items are skipped too. ToLower makes the test
				// case-insensitive, and a missing attribute reads as empty, which is not "true".
				if (xmlElement.GetAttribute("是否固定管理费").ToLower() == "true")
					continue;
				else
				{
					// Only items that are both enabled and open to price changes are printed. For
					// example, an enabled item with 允许修改报价 false is neither numbered nor totalled.
					if (xmlElement.GetAttribute("启用").ToLower() == "true" && xmlElement.GetAttribute("允许修改报价").ToLower() == "true")
					{
						pdfGenerate.AddToCell2(num2.ToString());
						pdfGenerate.AddToCell2(xmlElement.GetAttribute("报价名称"));
						pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("简要说明"), 1, 1);
						pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("品牌规格型号"), 1, 1);
						pdfGenerate.AddToCell2(xmlElement.GetAttribute("数量"));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("单价")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("最终报价")), 1, 1);
						// An empty final price counts as zero. Any other text goes to
						// Convert.ToDecimal, which throws if it is not numeric.
						num += Convert.ToDecimal((xmlElement.GetAttribute("最终报价") == "") ? "0" : xmlElement.GetAttribute("最终报价"));
						pdfGenerate.AddToCell2(xmlElement.GetAttribute("质保期"));
						// The remark column gets no item data, only the result of ConvertJE on an
						// empty string.
						pdfGenerate.AddToCell2_Left(PDFGenerate.ConvertJE(""), 1, 1);
						num2++;
					}
				}
			}
			// The label cell spans six columns, so the total lands under 合价; two blank cells fill
			// the warranty and remark columns.
			pdfGenerate.AddToCell2("合计", 1, 6);
			// The total is rounded to two places with decimal's default to-even rounding. For
			// example, 100.005 + 20.1 = 120.105, which becomes 120.10.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
