/*
 * Adds the bid-price summary as a section of the chapter in globalCache.chap, so that chapter must
 * already exist. After the title and unit project name, it builds the same seven-column header as
 * the chapter version. It then reads the 封面页 and 工程量清单与计价表页 nodes from globalCache.doc_temp and
 * writes one seven-cell row per node before adding the table and calling NewSectionPage.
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
	public class GcsbSectionWriter
	{
		/// <summary>
		/// 创建表头
		/// </summary>
		private static PdfPTable CreateMergedHeader(PDFGenerate o_pdfGenerate,GlobalCache globalCache)
		{
			//获取自定义的字体对象
			o_pdfGenerate.SetFont("SIMSUN_UNDERLINE", 9, Font.BOLD);

			float[] widthsGC = { 1f, 6f, 2f, 2f, 2f, 2f, 2f };

			PdfPTable pdfTableGC = o_pdfGenerate.CreatePDFTable(7, widthsGC);//数据表

			//添加表头
			pdfTableGC.HeaderRows = 1;
			o_pdfGenerate.AddToCell2("序号");
			o_pdfGenerate.AddToCell2("单位工程名称");

			o_pdfGenerate.AddToCell2("金额(元)");
			o_pdfGenerate.AddToCell2("其中：\r\n暂估价");
			o_pdfGenerate.AddToCell2("安全文明施工费");
			o_pdfGenerate.AddToCell2("社会保障费");
			o_pdfGenerate.AddToCell2("公司管理费");

			return pdfTableGC;
		}

		public static void WriteGcsb(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section pdfSection = pdfGenerate.CreateSection("工程项目投标报价汇总表", 1, globalCache.chap);
			pdfGenerate.SetFont("SIMSUN_UNDERLINE", 18, Font.BOLD);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "工程项目投标报价汇总表"), pdfSection);

			pdfGenerate.SetFont("SIMSUN_UNDERLINE", 9);
			Phrase p = pdfGenerate.CreatePhrase("工程名称:");
			Chunk chu = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, chu), pdfSection);

			PdfPTable pdfTableGC = CreateMergedHeader(pdfGenerate,globalCache);
			pdfGenerate.SetFont("SIMSUN_UNDERLINE", 9);
			// The XPath union yields both node kinds in document order; an empty list leaves a
			// table with only its header row.
			XmlNodeList xmlnList=globalCache.doc_temp.SelectNodes("/标段文件/商务标/清标格式/封面页 | /标段文件/商务标/清标格式/工程量清单与计价表页");
			foreach(XmlNode xmlnl in xmlnList)
			{
				XmlElement xmle=(XmlElement)xmlnl;//得到行 
				// Seven cells per node keep each row aligned with the seven columns. GetAttribute
				// returns an empty string for a missing attribute.
				pdfGenerate.AddToCell2(xmle.GetAttribute("清标_序号"));
				pdfGenerate.AddToCell2_Left(xmle.GetAttribute("清标_投标人"),1,1);

				pdfGenerate.AddToCell2(xmle.GetAttribute("清标_材费"));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("暂估价")),1,1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("安防1_金额")),1,1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("清标_安防")),1,1);
				pdfGenerate.AddToCell2_Left(xmle.GetAttribute("颈_社"),1,1);
			}
			pdfGenerate.AddInSection(pdfTableGC, pdfSection);

			pdfGenerate.NewSectionPage(pdfSection);
		}
	}
}
