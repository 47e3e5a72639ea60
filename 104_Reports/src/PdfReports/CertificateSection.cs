/*
 * Adds a section under globalCache.chap with two headings, a project-name line combining strXMMC
 * and strDwgcMC, and a six-column table. The table holds only its header row, since no data cells
 * are written between creating the table and placing it. globalCache.chap must be set before the
 * call.
 */
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core.Tools;
using Alvorio.PingBiao.QingBiao.Node;
using Alvorio.ZTB.Core.Data;
using Alvorio.ZTB.Core.Entity;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Newtonsoft.Json.Linq;
using ElvaLio;

namespace PdfReports
{
	public class CertificateSection
	{
		/// <summary>
		/// Six columns at 1:4:2:2:2:2 give the name column 4/13 of the width, about 31%. The header
		/// cells added here form the row that HeaderRows repeats.
		/// </summary>
		private static PdfPTable GettCbrZsxx_BDH(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(PdfReports2.baseFont, 9);

			float[] columnWiths = new float[] { 1, 4, 2, 2, 2, 2 };
			PdfPTable table = pdfGenerate.CreatePDFTable(6, columnWiths);
			table.HeaderRows = 1; // 表头重复
			pdfGenerate.AddToCell2("标段序号");
			pdfGenerate.AddToCell2("标段名称");
			pdfGenerate.AddToCell2("退还时间");
			pdfGenerate.AddToCell2("退还金额");
			pdfGenerate.AddToCell2("完成金额");
			pdfGenerate.AddToCell2("状态");
			return table;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public static void WriteCertificates(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section tCbrZsxx_BDHSantou = pdfGenerate.CreateSection("成本人退还投标保证保证金信息", 1, globalCache.chap);
			pdfGenerate.SetFont(PdfReports2.baseFont, 18, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "中标人账号信息"), tCbrZsxx_BDHSantou);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "示例公司付款信息"), tCbrZsxx_BDHSantou);

			pdfGenerate.SetFont(PdfReports2.baseFont, 9);
			Phrase proNamePhrase = pdfGenerate.CreatePhrase("项目名称: ");
			// With strXMMC "A" and strDwgcMC "B", the chunk reads "A | B".
			Chunk proNamechun = pdfGenerate.CreateChunk(globalCache.strXMMC + " | " + globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(proNamePhrase, proNamechun), tCbrZsxx_BDHSantou);

			// 创建表格
			PdfPTable tableCbrZsxx_BDH = GettCbrZsxx_BDH(pdfGenerate);

			pdfGenerate.AddInSection(tableCbrZsxx_BDH, tCbrZsxx_BDHSantou);

			pdfGenerate.NewSectionPage(tCbrZsxx_BDHSantou);
		}
	}
}
