/*
 * Builds a special-works section under globalCache.chap. It lists the 行信息 rows under 措施费 that are
 * plain 正常列 lines rather than section headers. Each listed row is numbered from the static jj, and
 * its 合价 is added to the static zjf. A final row shows the rounded sum. Both statics are reset at
 * the start of each call, so repeated reports start again from 1 and 0.
 */
namespace Reports.Pdf
{
	using Alvorio.ZTB.Core;
	using iTextSharp.text;
	using iTextSharp.text.pdf;
	using PdfWriterDialog2;
	using System;
	using System.Xml;

	public class ItemTotalWriter
	{
		private static int jj = 1;

		private static decimal zjf;

		private static PdfPTable CreateZygc(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			pdfGenerate.SetFont("DefaultFont", 9f, 1);
			float[] widths = new float[] { 2f, 4f, 2f, 2f };
			PdfPTable table = pdfGenerate.CreatePDFTable(4, widths);
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("摘要");
			pdfGenerate.AddToCell2("内容");
			pdfGenerate.AddToCell2("金额(元)");
			return table;
		}

		public static void WriteItemTotal(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section s1 = pdfGenerate.CreateSection("专项工程", 1, globalCache.chap);
			pdfGenerate.SetFont("DefaultFont", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "专项工程"), s1);
			pdfGenerate.SetFont("DefaultFont", 9f);
			Phrase p1 = pdfGenerate.CreatePhrase("工程名称：");
			Chunk t1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1, t1), s1);
			PdfPTable zygcDa = CreateZygc(pdfGenerate, globalCache);
			pdfGenerate.SetFont("DefaultFont", 9f);
			jj = 1;
			zjf = 0m;
			XmlNodeList list1 = globalCache.doc_temp.SelectNodes(@"/RootNode/直接费/措施费/行信息");
			foreach (XmlNode n1 in list1)
			{
				XmlElement e1 = (XmlElement) n1;
				// Both tests must pass: a row flagged as a section header, or with any other
				// ROW_CXFL, is left out of both the table and the sum.
				if (e1.GetAttribute("是否分部清单") == "0" && e1.GetAttribute("ROW_CXFL") == "正常列")
				{
					PDFGenerate generate1 = pdfGenerate;
					int num = jj++;
					generate1.AddToCell2(num.ToString());
					pdfGenerate.AddToCell2_Left(e1.GetAttribute("PRICE_NAME"), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e1.GetAttribute("合价")), 1, 1);
					// An empty 合价 counts as 0; for example, "12.5" and "" sum to 12.5.
					// decimal.Parse uses the current culture and throws on text that is not a
					// number.
					zjf += decimal.Parse((e1.GetAttribute("合价") == "") ? "0" : e1.GetAttribute("合价"));
				}
			}
			pdfGenerate.AddToCell2("综合单价", 1, 3);
			// AwayFromZero turns 10.005 into 10.01, where the default banker's rounding would give
			// 10.00.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zjf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddInSection(zygcDa, s1);
			pdfGenerate.NewSectionPage(s1);
		}
	}
}
