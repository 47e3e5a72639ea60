/*
 * Produces the main-materials section of a PDF report: a titled section, a project-name line, and
 * an eight-column table with number, name, unit, model, quantity, unit price, amount and evaluated
 * price for each flagged material row. Rows are read straight from globalCache.doc_temp, and
 * CreatezyclTable has to run first so that the 9-point font and the header row are in place before
 * the loop adds data cells through pdfGenerate.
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
	public class tZycl_New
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
			pdfPTable.HeaderRows = 1;
			pdf.AddToCell2("序号");
			pdf.AddToCell2("材料名称");
			pdf.AddToCell2("单位");
			pdf.AddToCell2("规格型号");
			pdf.AddToCell2("数量");
			pdf.AddToCell2("单价");
			pdf.AddToCell2("金额");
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
			PdfPTable table = tZycl_New.CreatezyclTable(pdfGenerate);
			// The leading // matches zhuyaocailiaobiao_feigongziliao elements at any depth of
			// doc_temp, not only under one fixed root; a step that names an element returns only
			// elements, so the cast below holds.
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("//zhuyaocailiaobiao_feigongziliao/row");
			int num = 1;
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlNode xmlNode = xmlNodeList[i];
				XmlElement xmlElement = (XmlElement)xmlNode;
				if (xmlElement.GetAttribute("sfgjzb") == "1")
				{
					// num grows only for rows that pass the flag test, so skipped rows leave no
					// gaps in the numbering.
					int rowIndex = num++;
					pdfGenerate.AddToCell2(rowIndex.ToString());
					pdfGenerate.AddToCell2(xmlElement.GetAttribute("MaterialName"));
					pdfGenerate.AddToCell2(xmlElement.GetAttribute("DanWei"), 0, Element.ALIGN_CENTER, 1, 1);
					pdfGenerate.AddToCell2(xmlElement.GetAttribute("XingHao"), 0, Element.ALIGN_CENTER, 1, 1);
					pdfGenerate.AddToCell2(xmlElement.GetAttribute("ZhuyaoGongchengLiang"));
					decimal d = Convert.ToDecimal((xmlElement.GetAttribute("ZhuyaoGongchengDanjia") == "") ? "0" : xmlElement.GetAttribute("ZhuyaoGongchengDanjia"));
					// The last three cells are right-aligned money columns, and each value is
					// passed through ConvertJE before it is written.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("ZhuyaoGongchengDanjia")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("ZhuyaoGongchengJine")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("PingbiaoJiaGe")), 1, 1);
				}
			}
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
