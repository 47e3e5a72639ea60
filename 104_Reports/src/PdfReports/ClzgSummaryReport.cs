/*
 * Writes the material quality certificate section: a title, a purchaser line, and a seven-column
 * table with one row per material record from the cached XML, ending with a total row. WriteClzgJY
 * prints each record's fields and adds its 合价 attribute to a decimal total. 合价 has no column of
 * its own and appears only in the final row. Cells fill the table in call order, so each record
 * must add seven cells.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;

namespace PdfReports
{
	public class ClzgSummaryReport
	{
		private static PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			// Header labels use bold 8-point. The widths sum to 18, giving the brand and model
			// column the widest share at 4/18.
			o.SetFont("OtOQsg5P7rXjYuNwsrS", 8f, 1);
			float[] array = new float[]
			{
				1f,
				3f,
				3f,
				4f,
				2f,
				2f,
				3f
			};
			PdfPTable pdfPTable = o.CreatePDFTable(7, array);
			pdfPTable.HeaderRows = 1;
			o.AddToCell2("序号");
			o.AddToCell2("采购名称");
			o.AddToCell2("简要规格描述");
			o.AddToCell2("品牌规格型号");
			o.AddToCell2("数量");
			o.AddToCell2("单价");
			o.AddToCell2("备注");
			return pdfPTable;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteClzgJY(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection("材料质量证明书", 1, globalCache.chap);
			pdfGenerate.SetFont("xUxm6OCGTzzyj1/U7qbJtUs0ay+ZzZRfu5DfVB1ebTE=", 16f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "材料质量证明书"), section);
			pdfGenerate.SetFont("xUxm6OCGTzzyj1/U7qbJtUs0ay+ZzZRfu5DfVB1ebTE=", 12f, 1);
			Phrase phrase = pdfGenerate.CreatePhrase("采购单位:");
			pdfGenerate.SetFont("Oz9aVzlceCg1Bku/vb0DPE6ZYKpmjZKwqi3v6Eu58M8=", 12f);
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "              " + globalCache.strDwgcBH + "-CB1");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable pdfPTable = ClzgSummaryReport.CreateHeaderTable(pdfGenerate);
			pdfGenerate.SetFont("OtOQsg5P7rXjYuNwsrS", 10f);
			// An empty list yields a table with only the header and total rows.
			System.Xml.XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("/*/投标人用户/CLZGZM_tccl_Rlist/CLZGZM_tccl");
			decimal num = 0m;
			// Row numbers come from each record's 序号 attribute, so this index only drives the
			// loop.
			int num2 = 0;
			while (num2 < xmlNodeList.Count)
			{
				System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)xmlNodeList[num2];
				pdfGenerate.AddToCell2(xmlElement.GetAttribute("序号"));
				pdfGenerate.AddToCell2(xmlElement.GetAttribute("采购名称"));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("简要规格"), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("规格型号"), 1, 1);
				pdfGenerate.AddToCell2(xmlElement.GetAttribute("采购数量"));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("单价")), 1, 1);
				// An empty 合价 counts as zero. The value is summed here but never printed per row.
				num += Convert.ToDecimal((xmlElement.GetAttribute("合价") == "") ? "0" : xmlElement.GetAttribute("合价"));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("备注"), 1, 1);
				num2++;
			}
			// The label spans five columns, so the total sits under 单价. One blank cell then fills
			// the remark column to complete the seven.
			pdfGenerate.AddToCell2("合计", 1, 5);
			// The total is rounded to two places with decimal's default to-even rounding, so
			// 12.345 becomes 12.34.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
