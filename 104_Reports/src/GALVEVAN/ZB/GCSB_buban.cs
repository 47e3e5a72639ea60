/*
 * Builds a PDF section for one unit project: a title, a label line carrying globalCache.strDwgcMC,
 * and a seven-column table filled from the XML held in globalCache.doc_temp. WriteGcsb sets up the
 * section and the header row, resets the shared row counter, then hands the XML root to
 * PrintXmlData. PrintXmlData walks nested PrintData elements depth-first and writes one numbered
 * row per qualifying Row. The table is added to the section only after every row has been written.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections;
using System.Xml;

namespace GALVEVAN.ZB
{
	public class GCSB_buban
	{
		/// <summary>
		/// Running row number shared by every recursive PrintXmlData call, so numbering continues
		/// across nesting levels; WriteGcsb resets it to 1 before each report.
		/// </summary>
		private static int cellIndex = 1;

		private static PdfPTable CreatePdfPTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			pdfGenerate.SetFont(0, 10f, 1);
			float[] widths = new float[7]
			{
				1f,
				6f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(7, widths);
			// With HeaderRows set to 1, iTextSharp repeats the first row, built from the seven
			// cells below, at the top of each page the table spans.
			pdfPTable.HeaderRows = 1;
			pdfGenerate.AddToCell2("按鉴字[2010]3021发布的《重庆市建设工程计价规则与定额》（2008年）名称");
			pdfGenerate.AddToCell2("名称（按设计图名称列项）");
			pdfGenerate.AddToCell2("单位");
			pdfGenerate.AddToCell2("工料机(元)");
			pdfGenerate.AddToCell2("单价(元)");
			pdfGenerate.AddToCell2("合价(元)");
			pdfGenerate.AddToCell2("合价(元)");
			return pdfPTable;
		}

		public static void WriteGcsb(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection("单项工程费", 1, globalCache.chap);
			pdfGenerate.SetFont(0, 16f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单项工程费"), section);
			pdfGenerate.SetFont(0, 12f, 1);
			Phrase p = pdfGenerate.CreatePhrase("单位工程名称：");
			pdfGenerate.SetFont(0, 12f);
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, chunk), section);
			PdfPTable pdfPTable = CreatePdfPTable(pdfGenerate, globalCache);
			pdfGenerate.SetFont(0, 10f);
			// Without this reset, a second report would continue numbering from where the previous
			// report ended.
			cellIndex = 1;
			ArrayList arrayList = new ArrayList();
			XmlNode xmlNode_Root = globalCache.doc_temp.SelectSingleNode("Root");
			GCSB_buban.PrintXmlData(pdfGenerate, globalCache, arrayList, xmlNode_Root);
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}

		private static void PrintXmlData(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, ArrayList list, XmlNode parentNode)
		{
			// Rows of a PrintData element are written before the rows of its nested PrintData
			// children, so output follows document order depth-first.
			foreach (XmlNode item in parentNode.SelectNodes("PrintData"))
			{
				foreach (XmlNode item2 in item.SelectNodes("Row"))
				{
					XmlElement xmlElement = (XmlElement)item2;
					// Only Row elements whose MXLX is exactly "1" produce output; other rows are
					// skipped, but their PrintData parent is still recursed into.
					if (xmlElement.GetAttribute("MXLX") == "1")
					{
						int num = GCSB_buban.cellIndex++;
						pdfGenerate.AddToCell2(num.ToString());
						pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("XMMC"), 1, 1);
						pdfGenerate.AddToCell2(xmlElement.GetAttribute("DW"));
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute("SL")), 1, 1);
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute("DJ")), 1, 1);
						// Empty SL or DJ counts as 0; any other non-numeric text makes
						// Convert.ToDecimal throw a FormatException.
						decimal value = Convert.ToDecimal((!(xmlElement.GetAttribute("SL") == "")) ? xmlElement.GetAttribute("SL") : "0");
						decimal value2 = Convert.ToDecimal((!(xmlElement.GetAttribute("DJ") == "")) ? xmlElement.GetAttribute("DJ") : "0");
						// The line total is SL × DJ rounded to 2 places with midpoints away from
						// zero, e.g. SL 1.5 and DJ 0.03 give 0.045, which becomes 0.05 here,
						// whereas banker's rounding would give 0.04.
						pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(value * value2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						// An empty seventh cell completes the seven-column row.
						pdfGenerate.AddToCell2_Left("", 1, 1);
					}
				}
				GCSB_buban.PrintXmlData(pdfGenerate, globalCache, list, item);
			}
		}
	}
}
