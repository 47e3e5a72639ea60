/*
 * Builds a special-works section under globalCache.chap from the temporary XML document. Each
 * 专业措施费 node whose 出现 attribute is 暂估价 is searched for ROW_INFO rows. A 正常列 row becomes a numbered
 * table line, and any other row is entered recursively, at any depth. All cells are added through
 * pdfGenerate between CreateZygc and AddInSection, so they follow the header row. Numbering is
 * kept in the static jj, which both methods share.
 */
namespace Reports.Pdf
{
	using Alvorio.ZTB.Core;
	using iTextSharp.text;
	using iTextSharp.text.pdf;
	using PdfWriterDialog2;
	using System.Collections;
	using System.Xml;

	public partial class ItemListWriter
	{
		private static int jj = 1;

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

		public static void WriteItemList(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section s1 = pdfGenerate.CreateSection("专项工程", 1, globalCache.chap);
			pdfGenerate.SetFont("DefaultFont", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "专项工程"), s1);
			pdfGenerate.SetFont("DefaultFont", 9f);
			Phrase p1 = pdfGenerate.CreatePhrase("工程名称：");
			Chunk t1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "\r\n项目编号：" + globalCache.strDwgcBH + "\r\n");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1, t1), s1);
			PdfPTable zygcDa = CreateZygc(pdfGenerate, globalCache);
			pdfGenerate.SetFont("DefaultFont", 9f);
			// jj is static, so without this reset a second report would continue from the previous
			// report's last number.
			jj = 1;
			XmlNodeList list1 = globalCache.doc_temp.SelectNodes(@"/RootNode/直接费/措施费/专业措施费");
			ArrayList rowNodes = new ArrayList();
			foreach (XmlNode n1 in list1)
			{
				XmlElement e1 = (XmlElement) n1;
				// Only 暂估价 nodes are read, and nodes with any other value are skipped together
				// with all their rows.
				if (e1.GetAttribute("出现") == "暂估价")
				{
					foreach (XmlNode n2 in n1.SelectNodes("ROW_INFO"))
					{
						XmlElement e2 = (XmlElement) n2;
						if (e2.GetAttribute("ROW_TYPE") == "正常列")
						{
							PDFGenerate generate1 = pdfGenerate;
							// Post-increment: the first row shows 1 and jj becomes 2 for the next
							// row.
							int num = jj++;
							generate1.AddToCell2(num.ToString());
							pdfGenerate.AddToCell2_Left(e2.GetAttribute("PRICE_NAME"), 1, 1);
							pdfGenerate.AddToCell2_Left(e2.GetAttribute(""), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e2.GetAttribute("总合价")), 1, 1);
						}
						else
						{
							// A row that is not 正常列 is treated as a group: it gets no line of its
							// own, and its child rows are numbered in document order.
							AddNestedRows(pdfGenerate, globalCache, rowNodes, n2);
						}
					}
				}
			}
			pdfGenerate.AddInSection(zygcDa, s1);
			pdfGenerate.NewSectionPage(s1);
		}

		private static void AddNestedRows(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList rowNodes, XmlNode parentNode)
		{
			foreach (XmlNode n1 in parentNode.SelectNodes("ROW_INFO"))
			{
				XmlElement e1 = (XmlElement) n1;
				if (e1.GetAttribute("ROW_TYPE") == "正常列")
				{
					PDFGenerate generate1 = pdfGenerate;
					int num = jj++;
					generate1.AddToCell2(num.ToString());
					pdfGenerate.AddToCell2_Left(e1.GetAttribute("PRICE_NAME"), 1, 1);
					pdfGenerate.AddToCell2_Left(e1.GetAttribute(""), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e1.GetAttribute("总合价")), 1, 1);
				}
				else
				{
					AddNestedRows(pdfGenerate, globalCache, rowNodes, n1);
				}
			}
		}
	}
}
