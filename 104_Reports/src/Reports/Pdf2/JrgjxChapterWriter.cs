/*
 * Writes a 计日机械 chapter with the same layout as the 计日工程量 chapter: title, a project name and 标段
 * line, then a table with only a header and a 汇总 row, added to the chapter before the chapter is
 * handed to AddInChapter.
 */
using iTextSharp.text;

namespace Reports.Pdf2
{
	/// <summary>
	///  和四川天府一样 导致一起写
	/// </summary>
	public class JrgjxChapterWriter
	{
		/// <summary>
		/// 返回一个表格的结构
		/// </summary>
		/// <returns></returns>
		private static iTextSharp.text.pdf.PdfPTable CreateTable(Alvorio.ZTB.Core.PDFGenerate generate)
		{
			generate.SetFont("STZhongsong", 9, 1);

			// Relative widths summing to 17; 租赁单价 and 租赁数量 each get 3/17 of the width.
			float[] myFloats = {2, 5, 2, 3, 3, 2};
			iTextSharp.text.pdf.PdfPTable table = generate.CreatePDFTable(6, myFloats);
			table.HeaderRows = 1;

			//表头列
			generate.AddToCell2("项目编码");//0
			generate.AddToCell2("名称");//1
			generate.AddToCell2("单位");//2
			generate.AddToCell2("租赁单价");//3
			generate.AddToCell2("租赁数量");//4
			generate.AddToCell2("工程量");//5

			return table;
		}

		public static void WriteJrgjx(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
		{
			iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter("计日机械");
			pdfGenerate.SetFont("STZhongsong", 18, 1);//字体
			pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "计日机械"), chapter);

			pdfGenerate.SetFont("STZhongsong", 9);
			iTextSharp.text.Phrase phrase1 = pdfGenerate.CreatePhrase("工程名称：");
			iTextSharp.text.Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strXMMC +"  标段："+ globalCache.strDwgcBH+"  工程量清单组价");//单项工程名
			pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase1, chunk1), chapter);

			iTextSharp.text.pdf.PdfPTable table1 = CreateTable(pdfGenerate);//创建表头
			// Drops the extra style argument CreateTable used for the header, so the summary row
			// is written without it.
			pdfGenerate.SetFont("STZhongsong", 9);
			pdfGenerate.AddToCell2("汇总",1,5);
			pdfGenerate.AddToCell2_Right("",1,1);

			pdfGenerate.AddInSection(table1, chapter);

			pdfGenerate.AddInChapter(chapter, true);
		}
	}
}
