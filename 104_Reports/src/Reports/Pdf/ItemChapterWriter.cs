/*
 * Builds the special-works chapter: a large bold title, the project name and number from the
 * global cache, and a four-column table whose header comes from CreateZygc. The header cells go in
 * through pdfGenerate straight after CreatePDFTable. The table is placed in the chapter before the
 * chapter is added with AddInChapter.
 */
namespace Reports.Pdf
{
	using Alvorio.ZTB.Core;
	using iTextSharp.text;
	using iTextSharp.text.pdf;
	using PdfWriterDialog2;

	public class ItemChapterWriter
	{
		private static int jj = 1;

		private static PdfPTable CreateZygc(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("DefaultFont", 9f, 1);
			// Relative widths: the summary column gets 4/10 of the table width, and each of the
			// other columns gets 2/10.
			float[] widths = new float[] { 2f, 4f, 2f, 2f };
			PdfPTable table = pdfGenerate.CreatePDFTable(4, widths);
			// The header row repeats on each page the table spans.
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("摘要");
			pdfGenerate.AddToCell2("内容");
			pdfGenerate.AddToCell2("金额(元)");
			return table;
		}

		public static void WriteItemChapter(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Chapter c1 = pdfGenerate.CreateChapter("专项工程");
			pdfGenerate.SetFont("DefaultFont", 18f, 1);
			pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "专项工程"), c1);
			pdfGenerate.SetFont("DefaultFont", 9f);
			Phrase p1 = pdfGenerate.CreatePhrase("工程名称：");
			Chunk t1 = pdfGenerate.CreateChunk(globalCache.strXMMC + "\r\n项目编号：" + globalCache.strDwgcBH + "\r\n");
			pdfGenerate.AddInChapter(pdfGenerate.AddChunk(p1, t1), c1);
			PdfPTable zygcDa = CreateZygc(pdfGenerate);
			pdfGenerate.SetFont("DefaultFont", 9f);
			pdfGenerate.AddInSection(zygcDa, c1);
			pdfGenerate.AddInChapter(c1, true);
		}
	}
}
