/*
 * Writes the special-industry licence section of a bid PDF. The section holds two bold title
 * lines, a purchaser line, and a ten-column table with one row per licence record read from the
 * cached XML document. WriteCbrZjxx opens the section and calls CreateHeaderTable to build the
 * table and its header row. It then appends each record's cells through the same PDFGenerate
 * object before adding the finished table to the section and closing the page. No table is passed
 * when cells are added, so each cell's column depends only on call order.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;

namespace PdfReports
{
	public class CbrInfoReport
	{
		private static PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			// The 9-point font is set before the header labels are added so they use it. The
			// widths are relative and sum to 21, so the certificate-number column gets 4/21 of the
			// width and the index column 1/21.
			o.SetFont("OtOQsg5P7rXjYuNwsrS", 9f);
			float[] array = new float[]
			{
				1f,
				2f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = o.CreatePDFTable(10, array);
			// Marks the first row as the header, which iTextSharp repeats at the top of each page
			// the table runs onto.
			pdfPTable.HeaderRows = 1;
			o.AddToCell2("序号");
			o.AddToCell2("特殊行业资格");
			o.AddToCell2("资格证书编号");
			o.AddToCell2("发证机关");
			o.AddToCell2("资质等级");
			o.AddToCell2("生产许可开始时间");
			o.AddToCell2("生产许可结束时间");
			o.AddToCell2("验发证日期");
			o.AddToCell2("年检有效期开始时间");
			o.AddToCell2("年检有效期结束时间");
			return pdfPTable;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteCbrZjxx(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection("特殊行业许可", 1, globalCache.chap);
			pdfGenerate.SetFont("OtOQsg5P7rXjYuNwsrS", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标文件"), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "特殊行业许可证明文件"), section);
			pdfGenerate.SetFont("OtOQsg5P7rXjYuNwsrS", 9f);
			Phrase phrase = pdfGenerate.CreatePhrase("采购单位:");
			// The project name and number are joined by a fixed run of spaces plus a -CB1 suffix;
			// name A and number 01 give "A              01-CB1".
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "              " + globalCache.strDwgcBH + "-CB1");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable pdfPTable = PdfReports.CbrInfoReport.CreateHeaderTable(pdfGenerate);
			// The path gathers entries from every project and every sub-package into one table. An
			// empty result leaves only the header row.
			System.Xml.XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("/*/投标人用户/项目列表/项目/分包列表/分包/投标特殊行业列表/投标特殊行业");
			int num = 0;
			while (num < xmlNodeList.Count)
			{
				System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)xmlNodeList[num];
				// The row number comes from the record's own attribute, not the loop index. A
				// missing attribute gives an empty cell, because GetAttribute returns an empty
				// string.
				pdfGenerate.AddToCell2(xmlElement.GetAttribute("序号"));
				pdfGenerate.AddToCell2(xmlElement.GetAttribute("特殊行业资格"));
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("资格证书编号"), 1, 1);
				pdfGenerate.AddToCell2(xmlElement.GetAttribute("发证机关"));
				pdfGenerate.AddToCell2(xmlElement.GetAttribute("资质等级"));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("生产许可开始时间")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("生产许可结束时间")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("验发证日期")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("年检有效期开始时间")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("年检有效期结束时间")), 1, 1);
				num++;
			}
			// The table is added to the section only after all rows are filled.
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
