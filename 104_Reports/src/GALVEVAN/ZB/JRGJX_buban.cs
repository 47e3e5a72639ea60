/*
 * Builds a PDF section listing the machinery items of one unit project, following the same steps
 * and using the same six-column header as the material report. Under Root it takes the first-level
 * PrintData whose MXLB matches the unit-project label. Inside that, it takes the second-level
 * PrintData whose MXLB matches the machinery-cost label. Each third-level item becomes a row, and
 * its FXCBJ amount is added to a running total printed at the end.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace GALVEVAN.ZB
{
	public class JRGJX_buban
	{
		private static PdfPTable CreatePdfPTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(0, 10f, 1);
			float[] widths = new float[6]
			{
				2f,
				5f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(6, widths);
			// Setting HeaderRows to 1 repeats the header row on each page when the machinery list
			// runs past one page.
			pdfPTable.HeaderRows = 1;
			pdfGenerate.AddToCell2("编码");
			pdfGenerate.AddToCell2("材料(工程设备)名称");
			pdfGenerate.AddToCell2("单位");
			pdfGenerate.AddToCell2("数量");
			pdfGenerate.AddToCell2("单价(元)");
			pdfGenerate.AddToCell2("合价(元)");
			return pdfPTable;
		}

		public static void WriteJrgjx(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection("机械费", 1, globalCache.chap);
			pdfGenerate.SetFont(0, 16f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "机械费"), section);
			pdfGenerate.SetFont(0, 12f, 1);
			Phrase p = pdfGenerate.CreatePhrase("单项工程名称：");
			pdfGenerate.SetFont(0, 12f);
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, chunk), section);
			PdfPTable pdfPTable = CreatePdfPTable(pdfGenerate);
			pdfGenerate.SetFont(0, 10f);
			XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("Root");
			// Collects the FXCBJ amounts of the machinery rows; it stays 0 when no matching
			// element is found, and the total row is written even then.
			decimal d = default(decimal);
			foreach (XmlNode item in xmlNode.SelectNodes("PrintData"))
			{
				XmlElement xmlElement = (XmlElement)item;
				if (xmlElement.GetAttribute("MXLB") == "气体设备及安装单位工程")
				{
					foreach (XmlElement item2 in item.SelectNodes("PrintData"))
					{
						if (item2.GetAttribute("MXLB") == "机械使用费")
						{
							foreach (XmlElement item3 in item2.SelectNodes("PrintData"))
							{
								// Empty FXCBJ counts as 0, while text that is not a number throws
								// a FormatException and stops the report.
								d += Convert.ToDecimal((item3.GetAttribute("FXCBJ") == "") ? "0" : item3.GetAttribute("FXCBJ"));
								pdfGenerate.AddToCell2(item3.GetAttribute("BM"));
								pdfGenerate.AddToCell2_Left(item3.GetAttribute("MC"), 1, 1);
								pdfGenerate.AddToCell2(item3.GetAttribute("DW"));
								pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(item3.GetAttribute("SL")), 1, 1);
								pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(item3.GetAttribute("DJ")), 1, 1);
								pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(item3.GetAttribute("FXCBJ")), 1, 1);
							}
						}
					}
				}
			}
			// The label spans the first five columns through its last argument, leaving the sixth
			// column for the total.
			pdfGenerate.AddToCell2("合计", 1, 5);
			// Midpoints round away from zero to 2 places, e.g. a sum of 3.125 prints as 3.13.
			pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(d, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
