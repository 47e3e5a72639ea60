/*
 * Renders a cover section from an XML document: it adds a bold title and the project name, then a
 * seven-column table with one row per supplementary-agreement item and a closing totals row. The
 * helper builds the header row, and every cell call goes through pdfGenerate without naming a
 * table, so the table must be created before the rows are added.
 */
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;
using System.Xml;


namespace PdfReports2
{
    public partial class ChapterReportWriter
    {
		public static void WriteZcbfwf(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			XmlNodeList items;
			Section xbzjfSection = pdfGenerate.CreateSection("终止备份函封面", 1, globalCache.chap);
			pdfGenerate.SetFont(FontTypeEnum.BZSFont, 18, Font.BOLD);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "终止备份函封面"), xbzjfSection);
			pdfGenerate.SetFont(FontTypeEnum.BZSFont, 9, Font.NORMAL);
			iTextSharp.text.Phrase phrase1 = pdfGenerate.CreatePhrase("工程名称：");
			iTextSharp.text.Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), xbzjfSection);

			PdfPTable xbzjfTable = CreateXzbjfTable(pdfGenerate);
			// The header helper leaves the font bold, so it is reset here or every data row would
			// print bold.
			pdfGenerate.SetFont(FontTypeEnum.BZSFont, 9, Font.NORMAL);
			items = globalCache.doc_temp.SelectNodes("/业主工程ID报审文件/其他附件信息/业主合同补充协议/item");
			for (int i = 0; i < items.Count; i++)
			{
				XmlNode node = items[i];
				XmlElement element = (XmlElement)node;
				pdfGenerate.AddToCell2(element.GetAttribute("xh"));
				pdfGenerate.AddToCell2_Left(element.GetAttribute("mc"), 1, 1);
				// Only this amount column goes through ConvertJE and is right-aligned; the other
				// text columns are left-aligned.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("ygzj")), 1, 1);
				pdfGenerate.AddToCell2_Left(element.GetAttribute("wfzj"), 1, 1);
				pdfGenerate.AddToCell2_Left(element.GetAttribute("bz"), 1, 1);
				// The two blank cells pad each row to the table's seven columns.
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
			}
			// No sum is computed; only the label and an empty cell are written.
			pdfGenerate.AddToCell2("合   计：", 1, 6);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(xbzjfTable, xbzjfSection);
			pdfGenerate.NewSectionPage(xbzjfSection);
		}

		/// <summary>
		/// 创建协议增减计费封面的表格
		/// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateXzbjfTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(FontTypeEnum.BZSFont, 9, Font.BOLD);
			float[] widths = { 1f, 4f, 2f, 4f, 2f, 2f, 2f };
			PdfPTable table = pdfGenerate.CreatePDFTable(7, widths);
			// Marking the first row as a header repeats it when the table breaks across pages.
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("合同名称");
			pdfGenerate.AddToCell2("业主增减金额（"+ pdfGenerate.strBZBW+"）");
            pdfGenerate.AddToCell2("未完工程量增减金额（" + pdfGenerate.strBZBW + "）");
            pdfGenerate.AddToCell2("已确认经济签证增减AL（" + pdfGenerate.strBZBW + "）");
            pdfGenerate.AddToCell2("已确认经济签证增减AL（" + pdfGenerate.strBZBW + "）");
            pdfGenerate.AddToCell2("备注");
			return table;
		}

	}
}
