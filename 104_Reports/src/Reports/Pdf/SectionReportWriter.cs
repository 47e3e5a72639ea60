/*
 * Builds the new-items section under globalCache.chap. It creates a six-column table and writes
 * one row for each child of the 新增子清单 node in the temporary XML document. Each row shows the ID,
 * name, memo and unit as given, followed by two quantities passed through ConvertJE. The header
 * and every row go through pdfGenerate before AddInSection places the table in the section.
 */
namespace Reports.Pdf
{
	using Alvorio.ZTB.Core;
	using iTextSharp.text;
	using iTextSharp.text.pdf;
	using PdfWriterDialog2;
	using System.Xml;

	public class SectionReportWriter
	{
		private static PdfPTable CreateXPSCL(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("DefaultFont", 9f, 1);
			// Relative widths: name and description each take 5/17 of the width, and the ID column
			// 1/17.
			float[] widths = new float[] { 1f, 5f, 5f, 2f, 2f, 2f };
			PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("清单名称");
			pdfGenerate.AddToCell2("清单描述");
			pdfGenerate.AddToCell2("单位");
			pdfGenerate.AddToCell2("编制工程量");
			pdfGenerate.AddToCell2("调整后工程量");
			return table;
		}

		public static void WriteXPSCL(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section s1 = pdfGenerate.CreateSection("新增清单", 1, globalCache.chap);
			pdfGenerate.SetFont("DefaultFont", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "新增清单"), s1);
			pdfGenerate.SetFont("DefaultFont", 9f);
			Phrase p1 = pdfGenerate.CreatePhrase("工程名称：");
			Chunk t1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1, t1), s1);
			PdfPTable xpsclSz = CreateXPSCL(pdfGenerate);
			pdfGenerate.SetFont("DefaultFont", 9f);
			// The node must exist, since SelectSingleNode returns null when the path matches
			// nothing.
			XmlNode n1 = globalCache.doc_temp.SelectSingleNode(@"/RootNode/直接费/措施费/清单部分/新增子清单");
			foreach (XmlNode i1 in n1.ChildNodes)
			{
				// Each child must be an element, because a comment or text node here would make
				// the cast throw.
				XmlElement e1 = (XmlElement) i1;
				// The first column shows the row's own ROW_ID rather than a counter, so the order
				// and any gaps come from the data.
				pdfGenerate.AddToCell2(e1.GetAttribute("ROW_ID"));
				pdfGenerate.AddToCell2_Left(e1.GetAttribute("PRICE_NAME"), 1, 1);
				pdfGenerate.AddToCell2_Left(e1.GetAttribute("MEMO"), 1, 1);
				pdfGenerate.AddToCell2(e1.GetAttribute("DANWEI"));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e1.GetAttribute("DWGCL")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e1.GetAttribute("TJHGCLZ")), 1, 1);
			}
			pdfGenerate.AddInSection(xpsclSz, s1);
			pdfGenerate.NewSectionPage(s1);
		}
	}
}
