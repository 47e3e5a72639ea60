/*
 * Renders the material (equipment) provisional unit price and adjustment table as one PDF section
 * from the ClzgMx rows in globalCache.doc_temp. WriteClzg adds a title and a project name line,
 * gets an empty header table from TableHeader, and then fills it one row per XML element. The
 * AddToCell2 calls take no table argument, so they rely on state held in pdfGenerate. Each row
 * must therefore supply exactly 13 cells, in order.
 */
using System;

using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;

namespace TenderReports
{
	public class tCLZG_Stream
	{
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
			pdfGenerate.SetFont("宋体", 9f);
			// The 13 widths match the 13 columns: 4 single header cells, plus 4 nested two-column
			// groups (8 columns), plus the remark cell.
			float[] widths = {1, 3, 5, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2};
			PdfPTable table = pdfGenerate.CreatePDFTable(13, widths);

			// The whole header, including the nested sub-headers, is one row, so a HeaderRows of 1
			// repeats all of it when the table breaks across pages.
			table.HeaderRows = 1;

			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("材料编码");
			pdfGenerate.AddToCell2("材料(工程设备)名称、规格、型号");
			pdfGenerate.AddToCell2("计量单位");
			float[] widths2 = { 2, 2 };
			PdfPTable table2 = pdfGenerate.CreatePDFTable(widths2);
			table2.AddCell(pdfGenerate.CreateCell2("数量", 1, 2));
			table2.AddCell(pdfGenerate.CreateCell2("投标"));
			table2.AddCell(pdfGenerate.CreateCell2("确认"));
			pdfGenerate.AddToCell2(table2, 1, 2);
			float[] widths3 = { 2, 2 };
			table2 = pdfGenerate.CreatePDFTable(widths3);
			table2.AddCell(pdfGenerate.CreateCell2("暂估（元）", 1, 2));
			table2.AddCell(pdfGenerate.CreateCell2("单价"));
			table2.AddCell(pdfGenerate.CreateCell2("合价"));
			pdfGenerate.AddToCell2(table2, 1, 2);
			float[] widths4 = { 2, 2 };
			table2 = pdfGenerate.CreatePDFTable(widths4);
			table2.AddCell(pdfGenerate.CreateCell2("确认（元）", 1, 2));
			table2.AddCell(pdfGenerate.CreateCell2("单价"));
			table2.AddCell(pdfGenerate.CreateCell2("合价"));
			pdfGenerate.AddToCell2(table2, 1, 2);
			float[] widths5 = { 2, 2 };
			table2 = pdfGenerate.CreatePDFTable(widths5);
			table2.AddCell(pdfGenerate.CreateCell2("差额±（元）", 1, 2));
			table2.AddCell(pdfGenerate.CreateCell2("单价"));
			table2.AddCell(pdfGenerate.CreateCell2("合价"));
			pdfGenerate.AddToCell2(table2,1,2);
			pdfGenerate.AddToCell2("备注");

			return table;
		}

        public static void WriteClzg(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {

			Section section = pdfGenerate.CreateSection("材料（工程设备）暂估单价及调整表", 1, globalCache.chap);
			pdfGenerate.SetFont("宋体", 18, iTextSharp.text.Font.BOLD);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "材料（工程设备）暂估单价及调整表"), section);

			pdfGenerate.SetFont("宋体", 9f);
			Phrase p1 = pdfGenerate.CreatePhrase("工程名称：");
			Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1, c), section);

			PdfPTable table = TableHeader(pdfGenerate);
			
			XmlNodeList nodeList = globalCache.doc_temp.SelectNodes("Dwgcxx/Clzg/ClzgMx");
			decimal zj=0;
			// Each element adds 13 cells: 4 identifying cells, bid quantity plus a blank confirmed
			// quantity, estimated unit price and total, 4 blank confirmation and difference cells,
			// and the remark.
			for(int i=0; i < nodeList.Count; i++)
			{
				XmlNode node = nodeList[i];
				XmlElement el = (XmlElement)node;
				pdfGenerate.AddToCell2(el.GetAttribute("Xh"));
				pdfGenerate.AddToCell2(el.GetAttribute("Clbh"));
				pdfGenerate.AddToCell2_Left(el.GetAttribute("Mc") + " " + el.GetAttribute("Ggxh"), 1, 1);
				pdfGenerate.AddToCell2(el.GetAttribute("Dw"));
				// An empty attribute becomes "0" so that Convert.ToDecimal does not throw. The
				// quantity is shown rounded to 6 places away from zero, so 1.2345675 prints as
				// 1.234568.
				decimal sl = Convert.ToDecimal(el.GetAttribute("Sl") == "" ? "0" : el.GetAttribute("Sl"));
				// The sum uses the unrounded Hj values and is rounded only once, in the totals
				// row.
				zj = zj + Convert.ToDecimal(el.GetAttribute("Hj") == "" ? "0" : el.GetAttribute("Hj"));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sl, 6, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("Dj")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("Hj")), 1, 1);
				pdfGenerate.AddToCell2("");  //确认单价
				pdfGenerate.AddToCell2("");  //确认合价
				pdfGenerate.AddToCell2("");  //差额单价
				pdfGenerate.AddToCell2("");  //差额合价
				pdfGenerate.AddToCell2_Left(el.GetAttribute("Bz"), 1, 1);   //备注
			}

			// The label spans the first four columns. The three blanks that follow put the total
			// under the estimated total column, giving 4 + 3 + 1 + 5 = 13 cells. A total of 10.005
			// prints as 10.01.
			pdfGenerate.AddToCell2("合计", 1, 4);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");  //确认单价
			pdfGenerate.AddToCell2("");  //确认合价
			pdfGenerate.AddToCell2("");  //差额单价
			pdfGenerate.AddToCell2("");  //差额合价
			pdfGenerate.AddToCell2("");   //备注


			// The table is added only after every row is filled. A new section page then follows.
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
