/*
 * Writes an appendix chapter holding a title, a filing-unit line built from strXMMC and strDwgcBH,
 * and a 7-column table that has only its header row, then adds the finished chapter to the
 * document.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog2;

namespace Reports.Pdf
{
	public class SummaryChapterWriter
	{
		private static int iSeq = 1; // 序号

		/// <summary>输出列表表头</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			o.SetFont("宋体", 9f, 1);
			// The second column, 核实编码, gets 6 of the 17 width units.
			float[] array = new float[7]
			{
				1f,
				6f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = o.CreatePDFTable(7, array);
			pdfPTable.HeaderRows = 1;
			// Seven header cells, one per column, written through AddToCell2 rather than on
			// pdfPTable directly.
			o.AddToCell2("序号");
			o.AddToCell2("核实编码");
			o.AddToCell2("其中已签");
			o.AddToCell2("单位");
			o.AddToCell2("变更类文件");
			o.AddToCell2("已完工形象进度量");
			o.AddToCell2("备注");
			return pdfPTable;
		}

		/// <summary>
		/// 附录二 形象进度报表
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteGcsb(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Chapter chapter = pdfGenerate.CreateChapter("附录二 形象进度报表");
			pdfGenerate.SetFont("宋体", 18f, 1);
			pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "附录二 形象进度报表"), chapter);
			pdfGenerate.SetFont("宋体", 9f);
			Phrase phrase = pdfGenerate.CreatePhrase("填报单位：");
			iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC + "\u3000" + globalCache.strDwgcBH + "\u3000");
			pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chapter);
			PdfPTable pdfPTable = CreateHeaderTable(pdfGenerate);
			pdfGenerate.SetFont("宋体", 9f);
			pdfGenerate.AddInSection(pdfPTable, chapter);
			// Added last, once its title, unit line and table are in place.
			pdfGenerate.AddInChapter(chapter, true);
		}
	}
}
