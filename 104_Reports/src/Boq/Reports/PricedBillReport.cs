/*
 * Builds the priced bill section for one unit of work as a PDF table. WriteYcjt creates a titled
 * section on the shared chapter globalCache.chap and gets a seven-column table from TableHeader.
 * It then walks the Qdhzmx summary entry whose Xh matches globalCache.strDwgcBH and writes one row
 * per heading or item through AddCell. Rows are numbered from 1, below the label row at 0, and
 * that number is also printed as the serial. The table goes into the section only after every row
 * has been written.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using System.Xml;

namespace Boq.Reports
{
	internal class PricedBillReport
	{
		private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("宋体", 9f, 1);
			float[] widths = new float[]
			{
				1f,
				2f,
				4f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable table = pdfGenerate.CreatePDFTable(7, widths);
			// Setting HeaderRows to 1 makes iTextSharp repeat row 0, the label row, at the top of
			// each page the table runs onto.
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号", 0, 0, 1, 1, 1);
			pdfGenerate.AddToCell2("细目号", 0, 1, 1, 1, 1);
			pdfGenerate.AddToCell2("细目名称", 0, 2, 1, 1, 1);
			pdfGenerate.AddToCell2("单位", 0, 3, 1, 1, 1);
			pdfGenerate.AddToCell2("数量", 0, 4, 1, 1, 1);
			pdfGenerate.AddToCell2("单价", 0, 5, 1, 1, 1);
			pdfGenerate.AddToCell2("合价", 0, 6, 1, 1, 1);
			return table;
		}
		/// <summary>
		/// Writes one full row at the given index and prints that index in column 0, so rows are
		/// numbered by position. GetAttribute returns an empty string for an absent attribute,
		/// which leaves that cell empty. The quantity is written as stored, while the unit price
		/// and total go through JTQDPDFCreate.StrConvert.
		/// </summary>
		private static void AddCell(PDFGenerate pdfGenerate, XmlElement element, int index)
		{
			pdfGenerate.SetFont("宋体", 10f);
			pdfGenerate.AddToCell2(index.ToString(), index, 0, 1, 1, 1, 1);
			pdfGenerate.AddToCell2(element.GetAttribute("Xmh"), index, 1, 1, 1, 0, 1);
			pdfGenerate.AddToCell2(element.GetAttribute("Xmmc"), index, 2, 1, 1, 1, 1);
			pdfGenerate.AddToCell2(element.GetAttribute("Dw"), index, 3, 1, 1, 1, 1);
			pdfGenerate.AddToCell2(element.GetAttribute("Sl"), index, 4, 1, 1, 2, 1);
			pdfGenerate.AddToCell2(JTQDPDFCreate.StrConvert(element.GetAttribute("Dj")), index, 5, 1, 1, 2, 1);
			pdfGenerate.AddToCell2(JTQDPDFCreate.StrConvert(element.GetAttribute("Hj")), index, 6, 1, 1, 2, 1);
		}
		/// <summary>
		/// The name cell starts at column 2 with a span of 5, so it covers columns 2 to 6 of the
		/// seven and no unit, quantity or price cells are written.
		/// </summary>
		private static void AddCell_BT(PDFGenerate pdfGenerate, XmlElement element, int index)
		{
			pdfGenerate.SetFont("宋体", 9f, 1);
			pdfGenerate.AddToCell2(index.ToString(), index, 0, 1, 1, 1, 1);
			pdfGenerate.AddToCell2(element.GetAttribute("Xmh"), index, 1, 1, 1, 0, 1);
			pdfGenerate.AddToCell2(element.GetAttribute("Xmmc"), index, 2, 1, 5, 1, 1);
		}
		public static void WriteYcjt(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			int rowIndex = 1;
			Section section = pdfGenerate.CreateSection("分部分项工程量清单与计价表", 1, globalCache.chap);
			pdfGenerate.SetFont("黑体", 16f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程量清单与计价表"), section);
			pdfGenerate.SetFont("黑体", 12f, 1);
			Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
			pdfGenerate.SetFont("楷体", 12f);
			Chunk content = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, content), section);
			PdfPTable table = PricedBillReport.TableHeader(pdfGenerate);
			pdfGenerate.SetFont("宋体", 9f);
			// The XPath picks the summary entry whose Xh equals strDwgcBH, placed inside single
			// quotes as it stands. When ReadNode gives null, the table is still placed, holding
			// only its label row.
			XmlNode itemNode = globalCache.ReadNode(string.Concat(new string[]
			{
				"/JingJiBiao/Qdhz/Qdhzmx[@Xh = '",
				globalCache.strDwgcBH,
				"']"
			}));
			if (itemNode != null)
			{
				for (int i = 0; i < itemNode.ChildNodes.Count; i++)
				{
					// A Qdbt heading gets its own row first, then its Qdmx children and any nested
					// Qdbt, each in document order. Top-level children with other names add no
					// row. Example: a heading with two items, followed by a lone item, gives rows
					// 1, 2, 3 and 4.
					if (itemNode.ChildNodes.Item(i).LocalName == "Qdbt")
					{
						PricedBillReport.AddCell(pdfGenerate, (XmlElement)itemNode.ChildNodes.Item(i), rowIndex);
						rowIndex++;
						foreach (XmlNode child in itemNode.ChildNodes.Item(i).ChildNodes)
						{
							if (child.LocalName == "Qdmx")
							{
								PricedBillReport.AddCell(pdfGenerate, (XmlElement)child, rowIndex);
								rowIndex++;
							}
							else if (child.LocalName == "Qdbt")
							{
								PricedBillReport.AddCell(pdfGenerate, (XmlElement)child, rowIndex);
								rowIndex++;
								// Every child of a nested heading gets a row whatever its name, so
								// two levels below the entry are the deepest this walk goes.
								foreach (XmlNode grandChild in child)
								{
									PricedBillReport.AddCell(pdfGenerate, (XmlElement)grandChild, rowIndex);
									rowIndex++;
								}
							}
						}
					}
					else if (itemNode.ChildNodes.Item(i).LocalName == "Qdmx")
					{
						PricedBillReport.AddCell(pdfGenerate, (XmlElement)itemNode.ChildNodes.Item(i), rowIndex);
						rowIndex++;
					}
				}
			}
			pdfGenerate.AddInSection(table, section);
		}
	}
}
