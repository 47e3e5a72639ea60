/*
 * Adds a section under globalCache.chap with two headings, a project-name line built from
 * strDwgcMC alone, and a six-column table. After the header, the table's body is two footer rows
 * of fixed text. Cells go in through pdfGenerate in call order, so the footer rows follow the
 * header cells written by the helper.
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
	public class CertificateSummarySection
	{
		/// <summary>
		/// Uses the same 1:4:2:2:2:2 widths as the refund-section table, giving the second column
		/// 4/13 of the width.
		/// </summary>
		private static PdfPTable GettCbrZsxx_DQ(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(PdfReports2.baseFont, 9);

			float[] columnWiths = new float[] { 1, 4, 2, 2, 2, 2 };
			PdfPTable table = pdfGenerate.CreatePDFTable(6, columnWiths);
			table.HeaderRows = 1; // 表头重复
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("第一标段");
			pdfGenerate.AddToCell2("完成日期");
			pdfGenerate.AddToCell2("应付金额");
			pdfGenerate.AddToCell2("实付金额");
			pdfGenerate.AddToCell2("状态");
			return table;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public static void WriteCertificateSummary(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section tCbrZsxx_DQSantou = pdfGenerate.CreateSection("成本人退还定期保证保证金信息", 1, globalCache.chap);
			pdfGenerate.SetFont(PdfReports2.baseFont, 18, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "中标人账号信息"), tCbrZsxx_DQSantou);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "示例公司付款信息"), tCbrZsxx_DQSantou);

			pdfGenerate.SetFont(PdfReports2.baseFont, 9);
			Phrase proNamePhrase = pdfGenerate.CreatePhrase("项目名称: ");
			Chunk proNamechun = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(proNamePhrase, proNamechun), tCbrZsxx_DQSantou);

			// 创建表格
			PdfPTable tableCbrZsxx_DQ = GettCbrZsxx_DQ(pdfGenerate);

			// First footer row: six calls fill the six columns, with "合计" under the second column.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("合计");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2(" | ");
			pdfGenerate.AddToCell2(" | ");
			pdfGenerate.AddToCell2("");
			// Second footer row makes five calls, and the first passes 1, 2 instead of 1, 1, so
			// whether this row lines up with six columns depends on how AddToCell2 applies those
			// arguments.
			pdfGenerate.AddToCell2("", 1, 2);
			pdfGenerate.AddToCell2_Right("总计退还：", 1, 1);
			pdfGenerate.AddToCell2(" | ");
			pdfGenerate.AddToCell2(" | ");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(tableCbrZsxx_DQ, tCbrZsxx_DQSantou);

			pdfGenerate.NewSectionPage(tCbrZsxx_DQSantou);
		}
	}
}
