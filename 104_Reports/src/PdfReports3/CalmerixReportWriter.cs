/*
 * Builds the main-materials section of a PDF report: a section with a large title, a line with the
 * project name from globalCache, and then an eight-column table holding only the flagged rows of
 * the cached XML. WriteZycl_New calls CreatezyclTable to set the 9-point font and write the header
 * row before its own row loop, because every cell is added through pdfGenerate rather than through
 * the returned table.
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
	public class CalmerixReportWriter
	{
		private static PdfPTable CreatezyclTable(PDFGenerate pdf)
		{
			pdf.SetFont("宋体", 9f);
			// The relative widths sum to 18, so the number column gets 1/18 of the table width,
			// the next three columns 3/18 each and the last four 2/18 each.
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
			PdfPTable table = CalmerixReportWriter.CreatezyclTable(pdfGenerate);
			XmlNodeList xmlNodeList = globalCache.ReadNodes("/pebidinged/zhuyaocailiaobiao_feigongziliao/row");
			int num = 1;
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlNode xmlNode = xmlNodeList[i];
				XmlElement xmlElement = (XmlElement)xmlNode;
				if (xmlElement.GetAttribute("sfgjzb").ToLower() == "1")
				{
					// num counts only the rows written, so numbering stays contiguous: if list
					// items 0 and 2 are flagged, they are numbered 1 and 2.
					int rowIndex = num++;
					pdfGenerate.AddToCell2(rowIndex.ToString());
					pdfGenerate.AddToCell2(xmlElement.GetAttribute("YDPinPai"));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("MaterialNames"), 1, 1);
					pdfGenerate.AddToCell2(xmlElement.GetAttribute("ZhuyaoGongchengLiang"), 0, Element.ALIGN_CENTER, 1, 1);
					pdfGenerate.AddToCell2(xmlElement.GetAttribute("YeZhu"));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("PingbiaoJiaGe")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("PingBiaoDanjia")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("ZhuyaoGongChengJine")), 1, 1);
				}
			}
			// The table goes into the section only after the loop has added all its cells, and the
			// section is finished by NewSectionPage afterwards.
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
