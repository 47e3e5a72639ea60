/*
 * Writes a chapter that summarises each divisional Unit under Project/MainProject and its sub-item
 * Units in a five-column table, ending in a totals row. WriteDwhz adds the title and project name,
 * gets the table from CreateHeaderTable, then emits a numbered parent row for each matching Unit,
 * followed by dotted child rows. Cells go through pdfGenerate in call order, five per row. The
 * totals sum only the child rows' amounts.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfReports;
using PdfWriterDialog;

namespace PdfReports
{
    public class DwhzChapterWriter
    {
		/// <summary>
		/// The first three header cells fill three columns. A nested two-column table spanning the
		/// last two columns stacks a shared heading above two sub-headings.
		/// </summary>
		private static PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			o.SetFont("宋体", 9f);
			float[] array = new float[5];
			array[0] = 2f;
			array[1] = 5f;
			array[2] = 3f;
			array[3] = 3f;
			array[4] = 3f;
			PdfPTable pdfPTable = o.CreatePDFTable(5, array);
			pdfPTable.HeaderRows = 1;
			o.AddToCell2("序号");
			o.AddToCell2("栋号/标段");
			o.AddToCell2("合同价(元)");
			array = new float[]
			{
				2f,
				2f
			};
			PdfPTable pdfPTable2 = o.CreatePDFTable(array);
			pdfPTable2.AddCell(o.CreateCell2("价格波动(±)", 1, 2));
			pdfPTable2.AddCell(o.CreateCell2("人工"));
			pdfPTable2.AddCell(o.CreateCell2("可调材料"));
			o.AddToCell2(pdfPTable2, 1, 2);
			return pdfPTable;
		}

		public static void WriteDwhz(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			XmlNode xmlNode = globalCache.ReadNode("Project/MainProject/Unit[@TYPE='分部工程']");
			XmlElement xmlElement = (XmlElement)xmlNode;
			Chapter chapter = pdfGenerate.CreateChapter("分部汇总表");
			pdfGenerate.SetFont("宋体", 18f, 1);
			pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "分部汇总表"), chapter);
			pdfGenerate.SetFont("宋体", 9f);
			Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
			pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chapter);
			PdfPTable pdfPTable = DwhzChapterWriter.CreateHeaderTable(pdfGenerate);
			decimal d = default(decimal);
			decimal d2 = default(decimal);
			int num = 1;
			XmlNodeList xmlNodeList = globalCache.ReadNodes("Project/MainProject/Unit[@TYPE='分部工程']");
			foreach (XmlNode xmlNode2 in xmlNodeList)
			{
				XmlElement xmlElement2 = (XmlElement)xmlNode2;
				pdfGenerate.AddToCell2(num.ToString());
				// Parent rows read NAME1, while child rows read NAME.
				pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("NAME1"), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("jine1")), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("jine")), 1, 1);
				pdfGenerate.AddToCell2("");
				// num2 restarts for each parent, so the second parent's children are numbered 2.1,
				// 2.2 and so on.
				int num2 = 1;
				foreach (XmlNode xmlNode3 in xmlNode2.SelectNodes("Unit[@TYPE='分项工程']"))
				{
					XmlElement xmlElement3 = (XmlElement)xmlNode3;
					// Empty amounts count as 0 before conversion; non-numeric text would throw.
					decimal d3 = Convert.ToDecimal((xmlElement3.GetAttribute("jine1") == "") ? "0" : xmlElement3.GetAttribute("jine1"));
					decimal d4 = Convert.ToDecimal((xmlElement3.GetAttribute("jine") == "") ? "0" : xmlElement3.GetAttribute("jine"));
					pdfGenerate.AddToCell2(num.ToString() + "." + num2++.ToString());
					pdfGenerate.AddToCell2_Left(xmlElement3.GetAttribute("NAME"), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("jine1")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("jine")), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					// Only child amounts are totalled. A parent's own jine1 and jine appear in its
					// row but are not added, so a parent with no children adds nothing.
					d += d4;
					d2 += d3;
				}
				num++;
			}
			// d2 (jine1) goes under the third column and d (jine) under the fourth, matching the
			// per-row order. Each is rounded to 2 places away from zero.
			pdfGenerate.AddToCell2("合计", 1, 2);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			// In iTextSharp, Chapter derives from Section, so the table can be added with the
			// section method.
			pdfGenerate.AddInSection(pdfPTable, chapter);
			pdfGenerate.AddInChapter(chapter, true);
		}
	}
}
