/*
 * Produces the bill of quantities section for the current unit of work on the shared chapter
 * globalCache.chap. It adds a title and a project line that joins strXMMC and strDwgcMC with "--",
 * then a seven-column table filled from the Qdhzmx entry whose Xh equals strDwgcBH. Top-level
 * headings go through AddCell_BT, so their name runs across the price columns. Nested headings and
 * items use AddCell. Headings and items share one running count that starts at 1 and is printed as
 * the serial.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using System.Xml;

namespace TenderReports
{
	internal class BillOfQuantitiesReport
	{
		private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("宋体", 9f, 1);
			float[] widths = new float[]
			{
				1f,
				1.5f,
				5f,
				1.5f,
				2f,
				2f,
				2f
			};
			PdfPTable table = pdfGenerate.CreatePDFTable(7, widths);
			// HeaderRows of 1 makes iTextSharp repeat the label row at row 0 on each page the
			// table spans.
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
		/// Writes a full item row at the given index, printing the index itself in column 0. An
		/// absent attribute comes back from GetAttribute as an empty string and leaves its cell
		/// blank. Dj and Hj pass through JTQDPDFCreate.StrConvert, while Sl is written unchanged.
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
		/// The name cell starts at column 2 with a span of 5, filling columns 2 to 6. A heading row
		/// therefore shows only its serial, its code and its name.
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
			Section section = pdfGenerate.CreateSection("工程量清单", 1, globalCache.chap);
			pdfGenerate.SetFont("黑体", 16f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单"), section);
			pdfGenerate.SetFont("黑体", 12f, 1);
			Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
			pdfGenerate.SetFont("楷体", 12f);
			Chunk content = pdfGenerate.CreateChunk(globalCache.strXMMC + "--" + globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, content), section);
			PdfPTable table = BillOfQuantitiesReport.TableHeader(pdfGenerate);
			pdfGenerate.SetFont("宋体", 9f);
			// strDwgcBH goes between single quotes as it stands. If no entry matches, ReadNode
			// gives null and the table is placed holding only its label row.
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
					// Example: a top heading holding an item and a nested heading with one item
					// gives rows 1 to 4. Row 1 is the spanning heading, row 2 the item, row 3 the
					// nested heading as a full AddCell row and row 4 its item. Top-level children
					// that are neither Qdbt nor Qdmx add no row.
					if (itemNode.ChildNodes.Item(i).LocalName == "Qdbt")
					{
						BillOfQuantitiesReport.AddCell_BT(pdfGenerate, (XmlElement)itemNode.ChildNodes.Item(i), rowIndex);
						rowIndex++;
						foreach (XmlNode child in itemNode.ChildNodes.Item(i).ChildNodes)
						{
							if (child.LocalName == "Qdmx")
							{
								BillOfQuantitiesReport.AddCell(pdfGenerate, (XmlElement)child, rowIndex);
								rowIndex++;
							}
							else if (child.LocalName == "Qdbt")
							{
								BillOfQuantitiesReport.AddCell(pdfGenerate, (XmlElement)child, rowIndex);
								rowIndex++;
								// Every child of a nested heading is written as an item row
								// whatever its name, so the walk goes no deeper than two levels
								// below the entry.
								foreach (XmlNode grandChild in child)
								{
									BillOfQuantitiesReport.AddCell(pdfGenerate, (XmlElement)grandChild, rowIndex);
									rowIndex++;
								}
							}
						}
					}
					else if (itemNode.ChildNodes.Item(i).LocalName == "Qdmx")
					{
						BillOfQuantitiesReport.AddCell(pdfGenerate, (XmlElement)itemNode.ChildNodes.Item(i), rowIndex);
						rowIndex++;
					}
				}
			}
			pdfGenerate.AddInSection(table, section);
		}
	}
}
