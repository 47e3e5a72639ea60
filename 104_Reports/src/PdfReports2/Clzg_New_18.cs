/*
 * Writes one PDF section for the 材料甄别 table of bid sections. It holds a title chosen by Jsfs, a
 * unit line, and one row per 标段（包）信息 element of globalCache.doc_temp. TableClzg builds a
 * twelve-column table whose header nests four small subtables, each spanning two columns.
 * WriteClzg then adds twelve cells per row and a twelve-cell totals row. The only accumulated
 * value is the sum of 清单绿色文件是否有效, which the totals row shows under a column that displays that
 * attribute.
 */
using System;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Newtonsoft.Json;
using Alvorio.PingBiao.QingBiao;
using PdfWriterDialog;

namespace PdfReports2
{
    public class Clzg_New_18
    {

		// 材料甄别表
		private static PdfPTable TableClzg(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
		{
			// 创建表头
			float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
			// Twelve columns: three single header cells, four nested subtables of two columns
			// each, and 备注, so 3 + 8 + 1.
			PdfPTable table = pdfGenerate.CreatePDFTable(12, widths);
			table.HeaderRows = 1;
			//表头
			pdfGenerate.AddToCell2("序号");//序号
			pdfGenerate.AddToCell2("甄别事项");
			pdfGenerate.AddToCell2("操作人甄别");
			widths = new float[] { 2f, 2f };
			// Each subtable has a title cell spanning both its columns above two label cells. This
			// makes a two-row header block inside one outer cell.
			PdfPTable t = pdfGenerate.CreatePDFTable(widths);
			t.AddCell(pdfGenerate.CreateCell2("通讯文件复核", 1, 2));
			t.AddCell(pdfGenerate.CreateCell2("是否有效"));
			t.AddCell(pdfGenerate.CreateCell2("复核结果"));
			// Colspan 2 lines the subtable's two columns up over two data columns below.
			pdfGenerate.AddToCell2(t, 1, 2);
			widths = new float[] { 2f, 2f };
			t = pdfGenerate.CreatePDFTable(widths);
			t.AddCell(pdfGenerate.CreateCell2("修改解密文件复核", 1, 2));
			t.AddCell(pdfGenerate.CreateCell2("文件来源有效性"));
			t.AddCell(pdfGenerate.CreateCell2("复核结果"));
			pdfGenerate.AddToCell2(t, 1, 2);
			widths = new float[] { 2f, 2f };
			t = pdfGenerate.CreatePDFTable(widths);
			t.AddCell(pdfGenerate.CreateCell2("拆分共享文件复核", 1, 2));
			t.AddCell(pdfGenerate.CreateCell2("文件来源有效性"));
			t.AddCell(pdfGenerate.CreateCell2("复核结果"));
			pdfGenerate.AddToCell2(t, 1, 2);
			widths = new float[] { 2f, 2f };
			t = pdfGenerate.CreatePDFTable(widths);
			t.AddCell(pdfGenerate.CreateCell2("导入数据复核", 1, 2));
			t.AddCell(pdfGenerate.CreateCell2("文件来源有效性"));
			t.AddCell(pdfGenerate.CreateCell2("复核结果"));
			pdfGenerate.AddToCell2(t, 1, 2);
			pdfGenerate.AddToCell2("备注");
			return table;
		}
		/// <summary>
		/// 材料甄别表
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteClzg(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache, string Jsfs)
		{
			XmlNodeList nodelist;
			// 创建一个空的章节
			iTextSharp.text.Section sect = pdfGenerate.CreateSection("技术方案", 1, globalCache.chap);
			pdfGenerate.SetFont(GlobalSetting.FONT_INTERNAL_SONG, 18, Font.BOLD);
			// A Jsfs of "0" picks the receipt-record title. Any other value picks the
			// validity-check title.
			if (Jsfs == "0")
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "标段(包)清单的投标文件接收记录表"), sect);
			else
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "标段(包)清单系统的有效性查验表"), sect);
			// 设置字体
			pdfGenerate.SetFont(GlobalSetting.FONT_INTERNAL_SONG, 9);
			iTextSharp.text.Phrase p = pdfGenerate.CreatePhrase("单位：");
			iTextSharp.text.Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "                                            日");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, c), sect);
			PdfPTable table = TableClzg(pdfGenerate);
			nodelist = globalCache.doc_temp.SelectNodes("/Root/标段（包）列表/标段（包）信息");
			decimal htjg = 0;
			for (int i = 0; i < nodelist.Count; i++)
			{
				XmlNode x = nodelist[i];
				XmlElement node = (XmlElement)x;
				pdfGenerate.AddToCell2(node.GetAttribute("标段包编号"));
				pdfGenerate.AddToCell2_Left(node.GetAttribute("标段包编号号") + node.GetAttribute("标段包名称"), 1,1);			
				pdfGenerate.AddToCell2(node.GetAttribute("报价文件是否有效"));
				// An empty attribute counts as 0. Any other text must parse as a decimal for
				// Convert.ToDecimal. For example, rows "1", "" and "2" sum to 3.
				htjg += Convert.ToDecimal(node.GetAttribute("清单绿色文件是否有效") == "" ? "0" : node.GetAttribute("清单绿色文件是否有效"));
				// This fills cell four of the row. After it come a blank, the green-file value
				// twice, four blanks, and finally 语音报价值 as the twelfth cell.
				pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(node.GetAttribute("清单文件解压是否有效")), 1,1);
				pdfGenerate.AddToCell2_Right("",1,1);
				pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(node.GetAttribute("清单绿色文件是否有效")), 1,1);
				pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(node.GetAttribute("清单绿色文件是否有效")), 1,1);
				pdfGenerate.AddToCell2_Right("",1,1);
				pdfGenerate.AddToCell2_Right("",1,1);
				pdfGenerate.AddToCell2_Right("",1,1);
				pdfGenerate.AddToCell2_Right("",1,1);
				
                pdfGenerate.AddToCell2_Left(node.GetAttribute("语音报价值"),1,1);
 				
			}
			// 合计 spans columns 1 to 3, and three blanks fill 4 to 6. The rounded total sits in
			// column 7 under the second 清单绿色文件是否有效 cell, and five blanks complete the twelve.
			pdfGenerate.AddToCell2("合计", 1, 3);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// The total is rounded half away from zero to two decimals, so 3.005 becomes 3.01.
			pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE((Math.Round(htjg, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");

			pdfGenerate.AddInSection(table, sect);
			pdfGenerate.NewSectionPage(sect);
		}
    }
}
