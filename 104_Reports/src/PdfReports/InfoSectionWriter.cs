/*
 * Builds the PDF section for the fee and tax list (规费税金项目清单及计算表) as a two-column table with nine
 * fixed, numbered rows and a totals row. A header line carries the unit project name and bid
 * section from the global cache. The rows are written through `pdfGenerate` right after the table
 * is created, so the calls must follow that order.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace PdfReports
{
	public class InfoSectionWriter
	{
		/// <summary>
		/// Sets the 9pt font, creates a two-column table with widths in a 1:5 ratio and adds the
		/// two header cells. `AddToCell2` takes no table argument, so these cells depend on the
		/// state `pdfGenerate` holds right after `CreatePDFTable`.
		/// </summary>
		private static iTextSharp.text.pdf.PdfPTable newPDFPTable22(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("C:\\WINDOWS\\Fonts\\SIMSUN.TTC,1", 9f);
			float[] relativeWidths = new float[]
			{
				1f,
				5f
			};
			PdfPTable pdfTable = pdfGenerate.CreatePDFTable(2, relativeWidths);
			pdfTable.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("工程项目名称");
			return pdfTable;
		}

		public static void WriteGFSJ_WH(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			Section level = pdfGenerate.CreateSection("规费税金项目清单及计算表", 1, globalCache.chap);
			// The 18pt title has its own font call, and the font is set back to 9pt before the
			// body text.
			pdfGenerate.SetFont("C:\\WINDOWS\\Fonts\\SIMSUN.TTC,1", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "规费税金项目清单及计算表"), level);
			pdfGenerate.SetFont("C:\\WINDOWS\\Fonts\\SIMSUN.TTC,1", 9f);
			iTextSharp.text.Phrase p = pdfGenerate.CreatePhrase("单位工程名称：");
			Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "    标段：" + globalCache.strDwgcBH + "                          ");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, c), level);
			PdfPTable pdfTable = newPDFPTable22(pdfGenerate);
			XmlNodeList danweigongchelist = globalCache.doc_temp.SelectNodes("DANWEIGONGCHENG/ROW/子项工程/ROW/子项工程明细");
			// The table's two columns take cells in pairs: a sequence number and a fee name. The
			// numbers 1 to 9 are fixed and do not come from the XML.
			pdfGenerate.AddToCell2("1");
			pdfGenerate.AddToCell2_Left("社会保险费", 1, 1);
			pdfGenerate.AddToCell2("2");
			pdfGenerate.AddToCell2_Left("住房公积金", 1, 1);
			pdfGenerate.AddToCell2("3");
			pdfGenerate.AddToCell2_Left("水利建设基金", 1, 1);
			pdfGenerate.AddToCell2("4");
			pdfGenerate.AddToCell2_Left("工程排污费", 1, 1);
			pdfGenerate.AddToCell2("5");
			pdfGenerate.AddToCell2_Left("防洪工程维护费（建设项目）", 1, 1);
			pdfGenerate.AddToCell2("6");
			pdfGenerate.AddToCell2_Left("河道堤防工程维护费", 1, 1);
			pdfGenerate.AddToCell2("7");
			pdfGenerate.AddToCell2_Left("财政收入相关税费", 1, 1);
			pdfGenerate.AddToCell2("8");
			pdfGenerate.AddToCell2_Left("蓝线路产建设项目供水依托费", 1, 1);
			pdfGenerate.AddToCell2("9");
			pdfGenerate.AddToCell2_Left("蓝线路产建设项目供电依托费", 1, 1);
			// The totals row leaves the number cell empty and holds only the label.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("合    计");
			pdfGenerate.AddInSection(pdfTable, level);
			pdfGenerate.NewSectionPage(level);
		}
	}
}
