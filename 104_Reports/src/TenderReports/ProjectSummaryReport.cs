/*
 * Builds the summary chapter. It writes one row for each /JingJiBiao/Qdhz/Qdhzmx entry, showing
 * its chapter number, name and amount. Five total rows follow, computed from the running subtotal
 * of those amounts and from attributes of /JingJiBiao/Qdhz. serial and rowIndex both start at 1
 * and advance together, so the printed serial matches the row position. This report makes its own
 * Chapter and adds it only once the table is placed.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace TenderReports
{
	internal class ProjectSummaryReport
	{
		private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("宋体", 9f, 1);
			float[] widths = new float[]
			{
				1f,
				2f,
				5f,
				2f
			};
			PdfPTable table = pdfGenerate.CreatePDFTable(4, widths);
			pdfGenerate.AddToCell2("序号", 0, 0, 1, 1, 1);
			pdfGenerate.AddToCell2("章次", 0, 1, 1, 1, 1);
			pdfGenerate.AddToCell2("科目名称", 0, 2, 1, 1, 1);
			pdfGenerate.AddToCell2("金额(元)", 0, 3, 1, 1, 1);
			return table;
		}
		/// <summary>
		/// Je.ToString() uses default double formatting, so 1234.5 prints as "1234.5", with no
		/// grouping and no fixed decimals.
		/// </summary>
		private static void AddCell(PDFGenerate pdfGenerate, int Xh, int index, string strMC, string Zc, double Je)
		{
			pdfGenerate.SetFont("宋体", 9f);
			pdfGenerate.AddToCell2(Xh.ToString(), index, 0, 1, 1, 1, 1);
			pdfGenerate.AddToCell2(Zc, index, 1, 1, 1, 0, 1);
			pdfGenerate.AddToCell2(strMC, index, 2, 1, 1, 0, 1);
			pdfGenerate.AddToCell2(Je.ToString(), index, 3, 1, 1, 2, 1);
		}
		/// <summary>
		/// The caption starts in column 1 with a span of 2, so the amount lands in column 3, next
		/// to it.
		/// </summary>
		private static void AddCell_HJ(PDFGenerate pdfGenerate, int Xh, int index, string Mc, double JeAll)
		{
			pdfGenerate.SetFont("宋体", 9f);
			pdfGenerate.AddToCell2(Xh.ToString(), index, 0, 1, 1, 1, 1);
			pdfGenerate.AddToCell2(Mc, index, 1, 1, 2, 1, 1);
			pdfGenerate.AddToCell2(JeAll.ToString(), index, 3, 1, 1, 2, 1);
		}
		public static void WriteYchz(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			string strMC;
			string chapterNo = "";
			string totalCaption = "";
			int serial = 1;
			int rowIndex = 1;
			double amount = 0.0;
			XmlNodeList nodes = globalCache.ReadNodes("/JingJiBiao");
			// The project name is the Htdmc attribute of the first /JingJiBiao node.
			string projectName = nodes.Item(0).Attributes["Htdmc"].Value;
			Chapter chapter = pdfGenerate.CreateChapter("工程清单汇总表");
			pdfGenerate.SetFont("黑体", 16f, 1);
			pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "工程清单汇总表"), chapter);
			pdfGenerate.SetFont("黑体", 12f, 1);
			Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
			pdfGenerate.SetFont("楷体", 12f);
			Chunk content = pdfGenerate.CreateChunk(projectName);
			pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, content), chapter);
			PdfPTable table = ProjectSummaryReport.TableHeader(pdfGenerate);
			pdfGenerate.SetFont("宋体", 9f);
			XmlNodeList items = globalCache.ReadNodes("/JingJiBiao/Qdhz/Qdhzmx");
			double subtotal = 0.0;
			foreach (XmlElement item in items)
			{
				strMC = item.GetAttribute("Kmmc");
				chapterNo = item.GetAttribute("Zc");
				// An empty or missing Je counts as 0. Other text goes to double.Parse, which reads
				// it by the current culture.
				amount = double.Parse((!(item.GetAttribute("Je") == "")) ? item.GetAttribute("Je") : "0");
				// The first item's Zc opens the range caption. After the loop, chapterNo still
				// holds the last item's Zc, which closes it. Example: with Zc 100 first and 700
				// last, the caption runs from chapter 100 to 700. With no items, both ends are
				// empty.
				if (serial == 1)
				{
					totalCaption = "第" + chapterNo + "章";
				}
				subtotal += amount;
				ProjectSummaryReport.AddCell(pdfGenerate, serial, rowIndex, strMC, chapterNo, amount);
				rowIndex++;
				serial++;
			}
			XmlNode summary = globalCache.ReadNode("/JingJiBiao/Qdhz");
			// Each of these four attributes is read as 0 when it is empty.
			double tenderTotal = double.Parse((((XmlElement)summary).GetAttribute("Tbzj") == "") ? "0" : ((XmlElement)summary).GetAttribute("Tbzj"));
			double provisionalTotal = double.Parse((((XmlElement)summary).GetAttribute("Zdjef") == "") ? "0" : ((XmlElement)summary).GetAttribute("Zdjef"));
			double dayWorkTotal = double.Parse((((XmlElement)summary).GetAttribute("Jrg") == "") ? "0" : ((XmlElement)summary).GetAttribute("Jrg"));
			double contingencyRate = double.Parse((((XmlElement)summary).GetAttribute("Zdjefl") == "") ? "0" : ((XmlElement)summary).GetAttribute("Zdjefl"));
			totalCaption = totalCaption + "至第" + chapterNo + "章合计";
			// Example: subtotal 1000, Jrg 50, Zdjef 200 and Zdjefl 5 give rows of 1050, 200, 850
			// and 40 in turn.
			ProjectSummaryReport.AddCell_HJ(pdfGenerate, serial, rowIndex, totalCaption, subtotal + dayWorkTotal);
			rowIndex++;
			serial++;
			ProjectSummaryReport.AddCell_HJ(pdfGenerate, serial, rowIndex, "已包含在清单合计中的材料、工程设备、专业工程暂估价合计", provisionalTotal);
			rowIndex++;
			serial++;
			ProjectSummaryReport.AddCell_HJ(pdfGenerate, serial, rowIndex, "清单合计减去材料、工程设备、专业工程暂估价合计（即8—9=10）", subtotal + dayWorkTotal - provisionalTotal);
			rowIndex++;
			serial++;
			// The caption cites serial - 1, the serial of the row just above. It shows Zdjefl as
			// its raw text, while the amount uses the parsed rate on subtotal minus Zdjef, with no
			// Jrg: (1000 - 200) * 5 / 100 = 40.
			ProjectSummaryReport.AddCell_HJ(pdfGenerate, serial, rowIndex, string.Concat(new string[]
			{
				"按上项(",
				(serial - 1).ToString(),
				")金额的（",
				((XmlElement)summary).GetAttribute("Zdjefl"),
				"%）作为不可预见因素的暂列金额"
			}), (subtotal - provisionalTotal) * contingencyRate / 100.0);
			rowIndex++;
			serial++;
			// Tbzj is written here as the parsed double, so a decimal part is kept.
			ProjectSummaryReport.AddCell_HJ(pdfGenerate, serial, rowIndex, "投标价", tenderTotal);
			pdfGenerate.AddInChapter(table, chapter);
			// The chapter is added last, so the table is already inside it when it is passed on.
			pdfGenerate.AddInChapter(chapter, true);
		}
	}
}
