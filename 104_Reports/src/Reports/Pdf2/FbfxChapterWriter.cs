/*
 * Builds a stand-alone chapter for the itemized bill of quantities and unit-price measures: a
 * centered title, a line with the project name and 标段 number from globalCache, then a six-column
 * table with one header row and one data row per matching XML node. Fonts are set on pdfGenerate
 * before each element is created, because the create and cell calls take no font of their own, so
 * moving a SetFont call changes how the following text renders.
 */
using System.Windows.Forms;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.events;
using PdfWriterDialog2;

namespace Reports.Pdf2
{
	public class FbfxChapterWriter
	{
		
		//分部分项清单
		public static void WriteFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Chapter pdfChapter = pdfGenerate.CreateChapter("分部分项工程和单价措施项目清单与计价表");
			pdfGenerate.SetFont("SIMSUN_UNDERLINE", 18, Font.BOLD);
			pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "分部分项工程和单价措施项目清单与计价表"), pdfChapter);

			pdfGenerate.SetFont("SIMSUN_UNDERLINE", 9);
			Phrase p = pdfGenerate.CreatePhrase("工程名称：");
			Chunk chu = pdfGenerate.CreateChunk(globalCache.strXMMC + "                                                                                                                                                                                                                                                         标段：" + globalCache.strDwgcBH + "                                                                                                                                                                                                                             ");
			pdfGenerate.AddInChapter(pdfGenerate.AddChunk(p, chu), pdfChapter);

			// Relative widths: the name column gets 5 of 15 parts, one third of the table width,
			// and each other column gets 2 parts.
			float[] widthsPZ = { 2f, 5f, 2f, 2f, 2f, 2f };

			PdfPTable pdfTableGCL = pdfGenerate.CreatePDFTable(6, widthsPZ);//数据表

			// With HeaderRows = 1, iTextSharp repeats the first row on every page the table spills
			// onto.
			pdfTableGCL.HeaderRows = 1;	//添加表头
			pdfGenerate.SetFont("SIMSUN_UNDERLINE", 9, Font.BOLD);
			pdfGenerate.AddToCell2("项目编码");
			pdfGenerate.AddToCell2("项目名称");
			pdfGenerate.AddToCell2("单位");
			pdfGenerate.AddToCell2("数量");
			pdfGenerate.AddToCell2("金额(元)");
			pdfGenerate.AddToCell2("其中：\r\n人工费");
			pdfGenerate.SetFont("SIMSUN_UNDERLINE", 9);
			// The XPath union returns 封面页 and 工程量清单与计价表页 nodes together, in document order, one
			// table row each.
			XmlNodeList xnlist_Item = globalCache.ReadNodes("/标段文件/商务标/清标格式/封面页 | /标段文件/商务标/清标格式/工程量清单与计价表页");
			foreach (XmlNode xnl in xnlist_Item)
			{
				XmlElement xe = (XmlElement)xnl;//得到行 
				// Each row adds exactly six cells, three plain and three right-aligned, matching
				// the six columns so the rows stay aligned.
				pdfGenerate.AddToCell2(xe.GetAttribute("清标_序号"), 1, PDFGenerate.PDFTABLE_XMBM, 1, 1);
				pdfGenerate.AddToCell2(xe.GetAttribute("清标_投标人"), 0, PDFGenerate.PDFTABLE_XMBM, 1, 1);
				pdfGenerate.AddToCell2(xe.GetAttribute("清标_二级明细"), 1, PDFGenerate.PDFTABLE_XMBM, 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("清标_材费")), 1, 1);
				pdfGenerate.AddToCell2_Right("", 1, 1);
				pdfGenerate.AddToCell2_Right("", 1, 1);
			}
			pdfGenerate.AddInSection(pdfTableGCL, pdfChapter);
			pdfGenerate.AddInChapter(pdfChapter, true);

		}
	}
}
