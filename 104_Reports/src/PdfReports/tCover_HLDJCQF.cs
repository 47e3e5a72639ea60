/*
 * Draws a cover page at fixed positions on the PDF direct content, after opening a cover chapter.
 * It reads the project name from the project tree, and the remaining values from
 * JIAOBIAO/BUILD_info attributes. The project name and build_Unit are also stored in globalCache.
 * A long project name is split over two or three lines, and the extra height is kept in temp so
 * every later line moves down by the same amount. The text block is closed and a new page is
 * started at the end.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using System.Data.SqlClient;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace PdfReports
{
    public class tCover_HLDJCQF
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover_HLDJCQF(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            string Je = string.Empty;
			Chapter chapter = pdfGenerate.CreateChapter("封面");
			// The chapter is added before any drawing, so the absolute-position text below lands
			// on the page it starts.
			pdfGenerate.AddInChapter(chapter, true);

            //从项目树节点中得到项目名称
            XmlNode node = globalCache.ReadNode("[SYS]/[XMXX]/[XMLB]/[关联地方项目类别]/[@XMMC]");
            // ReadNode has to find the node; a null result fails at GetAttribute.
            XmlElement xmmcElement = (XmlElement)node;
            globalCache.strXMMC = xmmcElement.GetAttribute("XMMC");

            node = globalCache.ReadNode("JIAOBIAO/BUILD_info");
            XmlElement BUILD_info = (XmlElement)node;
            Je = BUILD_info.GetAttribute("TotalPrice");
            globalCache.strTBDW = BUILD_info.GetAttribute("build_Unit");
			string MB = BUILD_info.GetAttribute("Payment");
			string JSSJ = BUILD_info.GetAttribute("ClosingTime");
			if(JSSJ!="")
			{
				// A non-empty ClosingTime must parse as a date. It is reprinted in the current
				// culture's long date pattern, and an empty value stays empty.
				JSSJ=Convert.ToDateTime(JSSJ).ToString("D");
			}
			string JGWH=BUILD_info.GetAttribute("ReferenceNubmer");
			string ZGNX=BUILD_info.GetAttribute("ConstructionPeriod");

            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            // Left alignment at Width / 2 - 50 starts the title 50 points left of the page centre.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "标段工程量清单及招标控制价", pdfGenerate.GetPageSize().Width / 2 - 50, pdfGenerate.GetPageSize().Height - 50, 0);
			
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);

			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "建设单位(甲方)：", 50, pdfGenerate.GetPageSize().Height - 130, 0);
			// Values sit 2 to 3 points above their label's baseline and start at x = 180, or x =
			// 130 for the project name.
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, MB, 180, pdfGenerate.GetPageSize().Height - 127, 0);
			string xmmc = globalCache.strXMMC;
			int temp = 0;
			// Names under 25 characters use one line, those under 50 use two halves, and longer
			// ones use thirds. For length 61, the pieces are 0–20, 20–40 and 40–61, so the last
			// takes the remainder.
			if (xmmc.Length < 25)
			{
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工  程  名  称：", 50, pdfGenerate.GetPageSize().Height - 160, 0);
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmmc, 130, pdfGenerate.GetPageSize().Height - 158, 0);
			}
			else if (xmmc.Length < 50)
			{
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工  程  名  称：", 50, pdfGenerate.GetPageSize().Height - 160, 0);
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmmc.Substring(0, xmmc.Length / 2), 130, pdfGenerate.GetPageSize().Height - 158, 0);
				temp = 20;
				// A blank label keeps the continuation line in the label column layout.
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "            ", 50, pdfGenerate.GetPageSize().Height - 160 - temp, 0);
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmmc.Substring(xmmc.Length /2), 130, pdfGenerate.GetPageSize().Height - 158 - temp, 0);
			}
			else
			{
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工  程  名  称：", 50, pdfGenerate.GetPageSize().Height - 160, 0);
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmmc.Substring(0, xmmc.Length / 3), 130, pdfGenerate.GetPageSize().Height - 158, 0);
				temp = 20;
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "            ", 50, pdfGenerate.GetPageSize().Height - 160 - temp, 0);
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmmc.Substring(xmmc.Length / 3, xmmc.Length / 3), 130, pdfGenerate.GetPageSize().Height - 158 - temp, 0);
				temp = temp + 20;
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "            ", 50, pdfGenerate.GetPageSize().Height - 160 - temp, 0);
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmmc.Substring(xmmc.Length / 3 * 2), 130, pdfGenerate.GetPageSize().Height - 158 - temp, 0);
			}
			// temp is 0, 20 or 40, pushing every line below the name down by the extra name lines.
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "施工场地：", 50, pdfGenerate.GetPageSize().Height - 190 - temp, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Je, 180, pdfGenerate.GetPageSize().Height - 188 - temp, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "建筑面积：", 50, pdfGenerate.GetPageSize().Height - 210 - temp, 0);
			// TotalPrice must parse as a decimal, or Convert.ToDecimal throws; an empty value
			// fails too.
			xmmc = Alvorio.ZTB.Core.PDFCommon.MoneyChange(Convert.ToDecimal(Je));
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmmc, 180, pdfGenerate.GetPageSize().Height - 208 - temp, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程造价(大写):", 50, pdfGenerate.GetPageSize().Height - 330 -temp, 0);
			xmmc = globalCache.strTBDW;
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmmc, 180, pdfGenerate.GetPageSize().Height - 328-temp, 0);

			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制单位：", 50, pdfGenerate.GetPageSize().Height - 450 -temp, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "标段工程量清单及最高投标限价", 50, pdfGenerate.GetPageSize().Height - 470-temp, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,JGWH, 180, pdfGenerate.GetPageSize().Height - 468-temp, 0);

			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,"联系人：", 50, pdfGenerate.GetPageSize().Height - 590-temp, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, ZGNX, 180, pdfGenerate.GetPageSize().Height - 588-temp, 0);

			string strBZRQ = "编制日期：" + JSSJ;
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strBZRQ, 50, pdfGenerate.GetPageSize().Height - 710-temp, 0);
			// The size switches to 10 for the three single characters drawn near the centre at
			// descending heights.
			cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 350-temp, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "程", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 490-temp, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 610-temp, 0);

            // EndText closes the BeginText block and must follow the last ShowTextAligned.
            cb.EndText();
            PDFGenerate.Instance.NewPage();
        }
    }
}
