/*
 * Writes the project bid-price summary as its own chapter: a centered 18-point title, a line with
 * the project name and 标段 number, and a seven-column table that holds only the header row from
 * CreateMergedHeader. The chapter is handed to AddInChapter last, after the table has been added
 * to it.
 */
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.events;
using PdfWriterDialog2;

namespace Reports.Pdf2
{
	public class GcsbChapterWriter
	{
		/// <summary>
		/// 创建表头
		/// </summary>
		private static PdfPTable CreateMergedHeader(PDFGenerate pdfGenerate)
		{
			//获取自定义的字体对象
			pdfGenerate.SetFont("SIMSUN_UNDERLINE", 9, Font.BOLD);

			// Seven widths match the seven header cells. The unit project name column takes 6 of
			// 17 parts, a bit over a third of the width.
			float[] widthsGC = { 1f, 6f, 2f, 2f, 2f, 2f, 2f };

			PdfPTable pdfTableGC = pdfGenerate.CreatePDFTable(7, widthsGC);//数据表

			//添加表头
			pdfTableGC.HeaderRows = 1;
			// The header cells name no table. Seven cells are added, one per column, which fills
			// the single row counted by HeaderRows.
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("单位工程名称");
			pdfGenerate.AddToCell2("金额(元)");
			pdfGenerate.AddToCell2("其中：\r\n暂估价");
			pdfGenerate.AddToCell2("安全文明施工费");
			pdfGenerate.AddToCell2("社会保障费");
			pdfGenerate.AddToCell2("公司管理费");

			return pdfTableGC;
		}

		public static void WriteGcsb(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Chapter pdfChapter = pdfGenerate.CreateChapter("工程项目投标报价汇总表");
			pdfGenerate.SetFont("SIMSUN_UNDERLINE", 18, Font.BOLD);
			pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "工程项目投标报价汇总表"), pdfChapter);

			pdfGenerate.SetFont("SIMSUN_UNDERLINE", 9);
			Phrase p = pdfGenerate.CreatePhrase("工程名称:");
			Chunk chu = pdfGenerate.CreateChunk(globalCache.strXMMC + "                                                                                                                                                                                                                                                         标段：" + globalCache.strDwgcBH + "                                                                                                                                                                                                                             ");
			pdfGenerate.AddInChapter(pdfGenerate.AddChunk(p, chu), pdfChapter);

			PdfPTable pdfTableGC = CreateMergedHeader(pdfGenerate);
			pdfGenerate.SetFont("SIMSUN_UNDERLINE", 9);

			pdfGenerate.AddInSection(pdfTableGC, pdfChapter);

			pdfGenerate.AddInChapter(pdfChapter, true);
		}
	}
}
