/*
 * Writes the main-materials section of a PDF report: a titled section, the project name from
 * globalCache, and an eight-column table of the cached XML rows whose sfgjzb attribute is exactly
 * "1". CreatezyclTable must run before the row loop, because it sets the 9-point font and writes
 * the header row through pdfGenerate, and the data cells that follow go in through the same
 * object.
 */
using DotZLib;
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Windows.Forms;
using System.Xml;

namespace PdfReports3
{
	public class ZentatecReportWriter
	{
		private static PdfPTable CreatezyclTable(PDFGenerate pdf)
		{
			pdf.SetFont("宋体", 9f);
			float[] widths = new float[]
			{
				1f,
				3f,
				3f,
				3f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = pdf.CreatePDFTable(8, widths);
			// Marking one header row makes iTextSharp repeat the first row at the top of every
			// page the table spans.
			pdfPTable.HeaderRows = 1;
			pdf.AddToCell2("序号");
			pdf.AddToCell2("材料名称");
			pdf.AddToCell2("数量");
			pdf.AddToCell2("投标品牌");
			pdf.AddToCell2("单位");
			pdf.AddToCell2("规格型号");
			pdf.AddToCell2("主要材料单价");
			pdf.AddToCell2("评标价");
			return pdfPTable;
		}
		public static void WriteZycl_New(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection("主要材料表", 1, globalCache.chap);
			pdfGenerate.SetFont("宋体", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "主要材料表"), section);
			pdfGenerate.SetFont("宋体", 9f);
			Phrase o = pdfGenerate.CreatePhrase("工程名称：");
			Chunk o2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(o, o2), section);
			PdfPTable table = ZentatecReportWriter.CreatezyclTable(pdfGenerate);
			XmlNodeList xmlNodeList = globalCache.ReadNodes("/pebidinged/zhuyaocailiaobiao_feigongziliao/row");
			int num = 1;
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlNode xmlNode = xmlNodeList[i];
				XmlElement xmlElement = (XmlElement)xmlNode;
				// GetAttribute returns an empty string for a missing attribute, so rows without
				// sfgjzb are skipped, the same as rows with any other value; the comparison is
				// also case-sensitive.
				if (xmlElement.GetAttribute("sfgjzb") == "1")
				{
					int rowIndex = num++;
					// Each written row adds exactly eight cells to fill the eight columns; adding
					// or dropping one would shift every later cell into the wrong column.
					pdfGenerate.AddToCell2(rowIndex.ToString());
					pdfGenerate.AddToCell2(xmlElement.GetAttribute("YDPinPai"));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("MaterialNames"), 1, 1);
					pdfGenerate.AddToCell2(xmlElement.GetAttribute("ZhuyaoGongchengLiang"), 0, Element.ALIGN_CENTER, 1, 1);
					pdfGenerate.AddToCell2(xmlElement.GetAttribute("YeZhu"));
					decimal d = Convert.ToDecimal((xmlElement.GetAttribute("PingBiaoDanjia") == "") ? "0" : xmlElement.GetAttribute("PingBiaoDanjia"));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("PingBiaoDanjia")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("PingBiaoDanjia")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("ZhuyaoGongChengJine")), 1, 1);
				}
			}
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
