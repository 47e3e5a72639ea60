/*
 * Writes the summary section for per-unit labour, material and machine price adjustments as a
 * ten-column table. CreateHeaderTable builds the label row, with a nested two-column table for the
 * two percentage headings. WriteRcjhz then adds one row for every child of every DJ2 node and a
 * final total row. Each row, headers included, must fill exactly ten columns, because cells are
 * placed in call order.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System;
namespace PdfReports
{
	public class RcjhzNewPageWriter
	{
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
		{
			float[] widths = new float[10] { 1f, 2f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
			PdfPTable table = pdfGenerate.CreatePDFTable(10, widths);
			// HeaderRows = 1 repeats this label row on every page the table spans.
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("分部工程名称");
			pdfGenerate.AddToCell2("单位工程名称");
			pdfGenerate.AddToCell2("单位");
			pdfGenerate.AddToCell2("工程量");
			pdfGenerate.AddToCell2("占分部工程费(%)");
			PdfPTable subTable=null;
			widths = new float[2] { 2f, 2f };
			// The nested table gives a heading spanning both columns above the two percentage
			// labels.
			subTable = pdfGenerate.CreatePDFTable(widths);
			subTable.AddCell(pdfGenerate.CreateCell2("定额综合估价中材料占税金、安全文明施工费后扣除", 1, 2));
			subTable.AddCell(pdfGenerate.CreateCell2("占局部认价材料费(%)"));
			subTable.AddCell(pdfGenerate.CreateCell2("占综合单价(%)"));
			// Placed across two columns: six labels plus these two plus two more make ten.
			pdfGenerate.AddToCell2(subTable, 1, 2);
			pdfGenerate.AddToCell2("备注");
			pdfGenerate.AddToCell2("工料机调差/其他措施转入");
			return table;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteRcjhz(PDFGenerate pdfGenerate, global::PdfWriterDialog.GlobalCache globalCache)
		{
			Section section2 = pdfGenerate.CreateSection("人材机单价调整表（汇总）", 1, globalCache.chap);
			pdfGenerate.SetFont("standard", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "人材机单价调整表（汇总）"), section2);
			pdfGenerate.SetFont("standard", 9f);
			Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
			Chunk chuck = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "                                   编号：" + globalCache.strDwgcBH + "        ");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chuck), section2);
			PdfPTable table2 = CreateHeaderTable(pdfGenerate);
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("/ROOT_DATA/DJ1/DJ2");
			int num = 1;
			decimal result_total = 0m;
			decimal zhdjsl = 0m;
			for (int k = 0; k < xmlNodeList.Count; k++)
			{
				// The rows come from the children of each DJ2, not from DJ2 itself. Each child
				// must be an element, or the cast throws.
				foreach (XmlNode childNode in xmlNodeList[k].ChildNodes)
				{
					XmlElement xmlElement2 = (XmlElement)childNode;
					pdfGenerate.AddToCell2((num++).ToString());
					pdfGenerate.AddToCell2(xmlElement2.GetAttribute("UNIT"));
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("QTY"), 1, 1);
					pdfGenerate.AddToCell2(xmlElement2.GetAttribute("MEMO2"));
					// An empty BZZJHJ becomes 0. Only the current row's value is kept, not a
					// running sum.
					zhdjsl = Convert.ToDecimal(xmlElement2.GetAttribute("BZZJHJ") == "" ? "0" : xmlElement2.GetAttribute("BZZJHJ"));
					// The total adds each row's RCJDW_HJJE unrounded, and an empty value counts as
					// 0.
					result_total = result_total + Convert.ToDecimal(xmlElement2.GetAttribute("RCJDW_HJJE") == "" ? "0" : xmlElement2.GetAttribute("RCJDW_HJJE"));
					// Printed to three places, away from zero, so 0.1235 shows as 0.124.
					pdfGenerate.AddToCell2_Right(Math.Round(zhdjsl, 3, MidpointRounding.AwayFromZero).ToString(), 1, 1);
					pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement2.GetAttribute("RCJCF_AQWMSGF")), 1, 1);
					pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement2.GetAttribute("RCJDW_JBRJCLF")), 1, 1);
					pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement2.GetAttribute("RCJDW_JBRJJXF")), 1, 1);
					pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement2.GetAttribute("RCJDW_HJJE")), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("MEMO"), 1, 1);
				}
			}
			pdfGenerate.AddToCell2("");
			// Totals row: one blank, 合计 over two columns, five blanks, the sum in column nine
			// under RCJDW_HJJE, one blank.
			pdfGenerate.AddToCell2("合计：", 1, 2);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// The sum is rounded once to two places, so 12.345 prints from 12.35.
			pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(result_total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(table2, section2);
			// Comes after AddInSection so the table is already in the section.
			pdfGenerate.NewSectionPage(section2);
		}
	}
}
