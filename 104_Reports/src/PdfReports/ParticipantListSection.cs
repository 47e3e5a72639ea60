/*
 * Adds a section under globalCache.chap listing account details: two headings, a project-name
 * line, then a ten-column table with one row per REAL_ZJZHXX_02 element found in
 * globalCache.doc_temp. The helper writes the header, and the loop then writes ten cells per
 * element through pdfGenerate, so each element fills exactly one row. With no matching elements
 * the table keeps only its header.
 */
using System.Xml;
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
	public class ParticipantListSection
	{
		/// <summary>
		/// Ten columns at 1:2:4:2:2:2:2:2:2:2 sum to 21, so the third column gets 4/21, about 19%
		/// of the width.
		/// </summary>
		private static PdfPTable GettCbrZjxx_BDH(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(PdfReports2.baseFont, 9);

			float[] columnWiths = new float[] { 1, 2, 4, 2, 2, 2, 2, 2, 2, 2 };
			PdfPTable table = pdfGenerate.CreatePDFTable(10, columnWiths);
			table.HeaderRows = 1; // 表头重复
			pdfGenerate.AddToCell2("标段序号");
			pdfGenerate.AddToCell2("标段名称");
			pdfGenerate.AddToCell2("中间人");
			pdfGenerate.AddToCell2("履约保证金");
			pdfGenerate.AddToCell2("划款1");
			pdfGenerate.AddToCell2("划款2");
			pdfGenerate.AddToCell2("划款3");
			pdfGenerate.AddToCell2("划款4");
			pdfGenerate.AddToCell2("划款5");
			pdfGenerate.AddToCell2("状态");
			return table;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public static void WriteCbrZjxx(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section tCbrZjxx_BDHSantou = pdfGenerate.CreateSection("中标人的账号、姓名及联系方式", 1, globalCache.chap);
			pdfGenerate.SetFont(PdfReports2.baseFont, 18, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "中标人账号信息"), tCbrZjxx_BDHSantou);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "示例农业发展有限公司"), tCbrZjxx_BDHSantou);

			pdfGenerate.SetFont(PdfReports2.baseFont, 9);
			Phrase proNamePhrase = pdfGenerate.CreatePhrase("项目名称: ");
			Chunk proNamechun = pdfGenerate.CreateChunk(globalCache.strXMMC + " | " + globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(proNamePhrase, proNamechun), tCbrZjxx_BDHSantou);

			// 创建表格
			PdfPTable tableCbrZjxx_BDH = GettCbrZjxx_BDH(pdfGenerate);

			// 写入资金账户相关信息
			XmlNodeList nodeList = globalCache.doc_temp.SelectNodes("//REAL_ZJZHXX_02");
			for (int i = 0; i < nodeList.Count; i++)
			{
				XmlElement element = (XmlElement)nodeList[i];
				pdfGenerate.AddToCell2(element.GetAttribute(""));
				pdfGenerate.AddToCell2(element.GetAttribute(""));
				// Two attribute reads are joined into one left-aligned cell.
				pdfGenerate.AddToCell2_Left(element.GetAttribute("") + "" + element.GetAttribute(""), 1, 1);
				pdfGenerate.AddToCell2(element.GetAttribute(""));
				// Four amount cells go through ConvertJE and are right-aligned. The ninth cell is
				// right-aligned too, which keeps ten cells per row.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("")), 1, 1);
				pdfGenerate.AddToCell2_Right("", 1, 1);
				pdfGenerate.AddToCell2_Left(element.GetAttribute(""), 1, 1);
			}
			pdfGenerate.AddInSection(tableCbrZjxx_BDH, tCbrZjxx_BDHSantou);

			pdfGenerate.NewSectionPage(tCbrZjxx_BDHSantou);
		}
	}
}
