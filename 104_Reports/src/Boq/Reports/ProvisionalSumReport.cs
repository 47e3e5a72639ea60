/*
 * Writes the provisional-sum section onto the shared chapter globalCache.chap. It adds a title and
 * a contract line built from the /JingJiBiao root's attributes, then a six-column table with one
 * row for each child of /JingJiBiao/Zgj. There is no serial column, so each row carries only the
 * element's own attributes. The chapter is handed to AddInChapter last, after the table is in the
 * section.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using System.Xml;

namespace Boq.Reports
{
	internal class ProvisionalSumReport
	{
		private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
		{
			
			pdfGenerate.SetFont("宋体", 9f, 1);
			float[] widths = new float[]
			{
				2f,
				7f,
				1f,
				1f,
				1f,
				1f
			};
			PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
			pdfGenerate.AddToCell2("子目号", 0, 0, 1, 1, 1);
			pdfGenerate.AddToCell2("子目名称", 0, 1, 1, 1, 1);
			pdfGenerate.AddToCell2("单位", 0, 2, 1, 1, 1);
			pdfGenerate.AddToCell2("数量", 0, 3, 1, 1, 1);
			pdfGenerate.AddToCell2("单价", 0, 4, 1, 1, 1);
			pdfGenerate.AddToCell2("合价", 0, 5, 1, 1, 1);
			return table;
		}
		/// <summary>
		/// Rows start at index 1, below the label row at 0, and missing attributes give empty
		/// cells. The quantity is written raw, while the unit price and total go through
		/// JTQDPDFCreate.StrConvert.
		/// </summary>
		private static void AddCell(PDFGenerate pdfGenerate, XmlElement element, int index)
		{
			pdfGenerate.SetFont("宋体", 10f);
			pdfGenerate.AddToCell2(element.GetAttribute("Xmh"), index, 0, 1, 1, 0, 1);
			pdfGenerate.AddToCell2(element.GetAttribute("Xmmc"), index, 1, 1, 1, 0, 1);
			pdfGenerate.AddToCell2(element.GetAttribute("Dw"), index, 2, 1, 1, 1, 1);
			pdfGenerate.AddToCell2(element.GetAttribute("Sl"), index, 3, 1, 1, 2, 1);
			pdfGenerate.AddToCell2(JTQDPDFCreate.StrConvert(element.GetAttribute("Dj")), index, 4, 1, 1, 2, 1);
			pdfGenerate.AddToCell2(JTQDPDFCreate.StrConvert(element.GetAttribute("Hj")), index, 5, 1, 1, 2, 1);
		}
		public static void WriteZGJ(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			int rowIndex = 1;
			Section section = pdfGenerate.CreateSection("工程暂估价表", 1, globalCache.chap);
			pdfGenerate.SetFont("黑体", 16f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程暂估价表"), section);
			pdfGenerate.SetFont("黑体", 12f, 1);
			Phrase phrase = pdfGenerate.CreatePhrase("合同段：");
			pdfGenerate.SetFont("楷体", 12f);
			XmlNode node = globalCache.ReadNode("/JingJiBiao");
			XmlElement root = (XmlElement)node;
			// Htdbh and Htdmc are joined with "--", and the fixed spacing and currency label are
			// added to the same chunk, so all of it shares one font.
			Chunk content = pdfGenerate.CreateChunk(root.GetAttribute("Htdbh") + "--" + root.GetAttribute("Htdmc") + "                         货币单位:人民币元");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, content), section);
			PdfPTable table = ProvisionalSumReport.TableHeader(pdfGenerate);
			pdfGenerate.SetFont("宋体", 9f);
			node = globalCache.ReadNode("/JingJiBiao/Zgj");
			if (node != null)
			{
				// Every child of Zgj becomes a row in document order, whatever its name. A missing
				// Zgj node leaves the table with only its label row.
				for (int i = 0; i < node.ChildNodes.Count; i++)
				{
					ProvisionalSumReport.AddCell(pdfGenerate, (XmlElement)node.ChildNodes.Item(i), rowIndex);
					rowIndex++;
				}
			}
			pdfGenerate.AddInSection(table, section);
			// This call comes after the table is placed, so the section is already complete when
			// the chapter is passed on.
			pdfGenerate.AddInChapter(globalCache.chap, true);
		}
	}
}
