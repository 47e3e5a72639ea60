/*
 * Builds the new-items chapter: a large bold title, a line giving the project name and number from
 * the global cache, and a six-column table whose header row comes from CreateXPSCL. The header
 * cells are added through pdfGenerate, not to the table object, so they must follow CreatePDFTable
 * directly. The chapter is filled first and then handed to AddInChapter.
 */
namespace Reports.Pdf
{
	using Alvorio.ZTB.Core;
	using iTextSharp.text;
	using iTextSharp.text.pdf;
	using PdfWriterDialog2;

	public partial class ChapterReportWriter
	{
		private static PdfPTable CreateXPSCL(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("DefaultFont", 9f, 1);
			// These widths are relative: name and description each get 5/17 of the table width,
			// and the sequence column gets 1/17.
			float[] widths = new float[] { 1f, 5f, 5f, 2f, 2f, 2f };
			PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
			// In iTextSharp the first row repeats at the top of every page the table spans.
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("清单名称");
			pdfGenerate.AddToCell2("清单描述");
			pdfGenerate.AddToCell2("单位");
			pdfGenerate.AddToCell2("编制工程量");
			pdfGenerate.AddToCell2("备注");
			return table;
		}

		public static void WriteXPSCL(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Chapter c1 = pdfGenerate.CreateChapter("新增清单");
			pdfGenerate.SetFont("DefaultFont", 18f, 1);
			pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "新增清单"), c1);
			pdfGenerate.SetFont("DefaultFont", 9f);
			Phrase p1 = pdfGenerate.CreatePhrase("工程名称：");
			Chunk t1 = pdfGenerate.CreateChunk(globalCache.strXMMC + "\r\n项目编号：" + globalCache.strDwgcBH + "\r\n");
			pdfGenerate.AddInChapter(pdfGenerate.AddChunk(p1, t1), c1);
			PdfPTable xpsclDa = CreateXPSCL(pdfGenerate);
			pdfGenerate.SetFont("DefaultFont", 9f);
			pdfGenerate.AddInSection(xpsclDa, c1);
			pdfGenerate.AddInChapter(c1, true);
		}
	}
}
