/*
 * Builds one chapter section of a PDF report listing construction machinery and equipment: a bold
 * title, the project and section names from globalCache, then a six-column table with one row per
 * qualifying record under dataitems/pfmc_zbsgjx_database. Fonts are set on pdfGenerate before each
 * block. Row cells are added through pdfGenerate after the table is created and before it is
 * placed in the section, so that order must be kept.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using System.Xml;

namespace Reports.Tables
{
	public class TableSectionWriter
	{
		public static void WriteTbgycl(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlElement element)
		{
			Section section = pdfGenerate.CreateSection("投标函附录格式A．8\u3000投标主要施工机械、设备", 1, globalCache.chap);
			pdfGenerate.SetFont(BaseFont.STSong_Light, 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标函附录格式A．8\u3000投标主要施工机械、设备"), section);
			pdfGenerate.SetFont(BaseFont.STSong_Light, 9f);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "\u3000"), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称: " + globalCache.strDwgcBH), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段名称: " + globalCache.strDwgcMC), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "\u3000"), section);
			PdfPTable table = CreateHeaderTable(pdfGenerate, globalCache);
			// Resets to regular 9pt after CreateHeaderTable switched to bold 10pt, so data rows
			// are not bold.
			pdfGenerate.SetFont(BaseFont.STSong_Light, 9f);
			XmlNode xmlNode = element.SelectSingleNode("dataitems/pfmc_zbsgjx_database");
			// Counts only accepted records, so row numbers stay contiguous, e.g. 1, 2, 3 even when
			// records between them are skipped.
			int num = 1;
			foreach (XmlNode childNode in xmlNode.ChildNodes)
			{
				XmlElement xmlElement = (XmlElement)childNode;
				// Keeps records with record_sn "0", clzt "1", no clmc child and fj34_code other
				// than MAC_ADDRESS or IP_ADDRESS; the last clause drops a record only when
				// fj34_code is "fj34-a8_opinion", zjz is "1" and rn is "1" together.
				if (xmlElement.GetAttribute("record_sn") == "0" && xmlElement.GetAttribute("clzt") == "1" && childNode.SelectNodes("clmc").Count == 0 && xmlElement.GetAttribute("fj34_code") != "MAC_ADDRESS" && xmlElement.GetAttribute("fj34_code") != "IP_ADDRESS" && (!(xmlElement.GetAttribute("fj34_code") == "fj34-a8_opinion" && xmlElement.GetAttribute("zjz") == "1") || !(xmlElement.GetAttribute("rn") == "1")))
				{
					// Six cells per accepted record fill exactly one row of the six-column table.
					pdfGenerate.AddToCell2($"{num++}");
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("ggxh"), 1, 1);
					pdfGenerate.AddToCell2(xmlElement.GetAttribute("sl"));
					pdfGenerate.AddToCell2(xmlElement.GetAttribute("fj34_code"));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("zjz")), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("fdbh"), 1, 1);
				}
			}
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}

		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			pdfGenerate.SetFont(BaseFont.STSong_Light, 10f, 1);
			float[] widths = new float[6]
			{
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(6, widths);
			// Marks the first row as a header so iTextSharp repeats it when the table breaks
			// across pages.
			pdfPTable.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("规格型号");
			pdfGenerate.AddToCell2("数量");
			pdfGenerate.AddToCell2("新旧程度");
			pdfGenerate.AddToCell2("制造年份");
			pdfGenerate.AddToCell2("发动机号");
			return pdfPTable;
		}
	}
}
