/*
 * Draws a bid price letter page into a PDF at fixed coordinates, using an amount, a
 * TENDERPROJECTLINKNAME value and a validity date read from XML nodes in the global cache.
 * WriteCover opens a chapter and collects the values. It then writes every label and value inside
 * one BeginText/EndText block on the writer's direct content, and finally starts a new page.
 * writeMultirow cuts longer strings into fixed-length chunks and stacks them upward from a base y.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using Alvorio.ZTB.Core;
using System.Xml.Xsl;
using PdfWriterDialog;

namespace Reports.Pdf
{
    public class Zongjia_10New
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			// Every value starts empty, so a missing node leaves its field blank instead of
			// failing.
			string text = string.Empty;
			XmlElement xmlElement = null;
			Chapter chapter = pdfGenerate.CreateChapter("投标报价函");
			pdfGenerate.AddInChapter(chapter, true);
			xmlElement = (XmlElement)globalCache.ReadNode("工程项目基本信息\\ZBFW_PB_ZBXM_TZZGEWHXX");
			string text3 = "";
			string text4 = "";
			if (xmlElement != null)
			{
				text = xmlElement.GetAttribute("PROJECTMONEY");
			}
			xmlElement = (XmlElement)globalCache.ReadNode("行政审批项目基本信息\\ZBFW_PB_ZBXM");
			if (xmlElement != null)
			{
				text4 = xmlElement.GetAttribute("TENDERPROJECTLINKNAME");
			}
			xmlElement = (XmlElement)globalCache.ReadNode("基本信息\\ZBFW_PB_ZBXM_ZBXMFWHXX");
			if (xmlElement != null)
			{
				text3 = xmlElement.GetAttribute("TENDERVALIDITYPERIOD");
			}
			// The date is parsed only when present; a string that is not a date makes
			// Convert.ToDateTime throw a FormatException.
			if (text3 != "")
			{
				text3 = Convert.ToDateTime(text3).ToString("yyyy年M月d日");
			}
			// Drawing uses absolute coordinates from the bottom-left corner, so each y is page
			// height minus a fixed offset; all text calls must stay before the EndText call near
			// the end.
			PdfContentByte directContent = pdfGenerate.Pdfwriter.DirectContent;
			directContent.BeginText();
			directContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 26f);
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标报价函", pdfGenerate.GetPageSize().Width / 2f - 50f, pdfGenerate.GetPageSize().Height - 50f, 0f);
			directContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 16f);
			string text5 = globalCache.strXMMC;
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "致：", 50f, (float)pdfGenerate.GetPageSize().Height - 150f, 0f);
			// Up to 150 characters, the name is written 25 per line with 15-point spacing; a
			// longer name drops to 10-point type, 35 per line and 10-point spacing.
			if (text5.Length <= 150)
			{
				Zongjia_10New.writeMultirow(directContent, text5, 25, 130f, (float)pdfGenerate.GetPageSize().Height - 150f, 15);
			}
			else
			{
				directContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				Zongjia_10New.writeMultirow(directContent, text5, 35, 130f, (float)pdfGenerate.GetPageSize().Height - 150f, 10);
			}
			
			
			// Resets the size, because the long-text branch above may have left it at 10 points.
			directContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 16f);
			string text7 = "";
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目名称：", 50f, (float)pdfGenerate.GetPageSize().Height - 210f, 0f);
			// text7 is empty here, so writeMultirow draws no lines for this row.
			if (text7.Length <= 150)
			{
				Zongjia_10New.writeMultirow(directContent, text7, 25, 130f, (float)pdfGenerate.GetPageSize().Height - 210f, 15);
			}
			else
			{
				directContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				Zongjia_10New.writeMultirow(directContent, text7, 35, 130f, (float)pdfGenerate.GetPageSize().Height - 210f, 10);
			}
			
			directContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 16f);
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "1．我方已仔细研究了", 50f, (float)pdfGenerate.GetPageSize().Height - 280f, 0f);
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, 180f, (float)pdfGenerate.GetPageSize().Height - 280f, 0f);
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "人民币（大写）", 50f, (float)pdfGenerate.GetPageSize().Height - 322f, 0f);
			// A blank amount skips conversion; otherwise the text must parse as a decimal, or
			// Convert.ToDecimal throws.
			if (text == "")
			{
				text7 = "";
			}
			else
			{
				text7 = PDFCommon.MoneyChange(Convert.ToDecimal(text));
			}
			if (text7.Length <= 44)
			{
				Zongjia_10New.writeMultirow(directContent, text7, 22, 180f, (float)pdfGenerate.GetPageSize().Height - 320f, 15);
			}
			else
			{
				directContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				Zongjia_10New.writeMultirow(directContent, text7, 30, 180f, (float)pdfGenerate.GetPageSize().Height - 320f, 10);
			}
			directContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 16f);
			// text7 is reused to hold the raw numeric amount for the lowercase figure.
			text7 = text;
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（小写：", 50f, (float)pdfGenerate.GetPageSize().Height - 440f, 0f);
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "元）的投标总报价，并按合同约定实施、完成整个工程并保修。若我方中标，我方将按照贵方发来的中标通知书指定的日期与贵方签订合同。", 500f, (float)pdfGenerate.GetPageSize().Height - 440f, 0f);
			if (text7.Length <= 175)
			{
				Zongjia_10New.writeMultirow(directContent, text7, 22, 180f, (float)pdfGenerate.GetPageSize().Height - 440f, 15);
			}
			else
			{
				directContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				Zongjia_10New.writeMultirow(directContent, text7, 30, 180f, (float)pdfGenerate.GetPageSize().Height - 440f, 10);
			}
			directContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 16f);
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "2．工期：日历天（合同工期总日历天数）", 50f, (float)pdfGenerate.GetPageSize().Height - 540f, 0f);
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "3．标段工期（计划开工天至天）", 50f, (float)pdfGenerate.GetPageSize().Height - 560f, 0f);
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "4．本投标书有效期：", 500f, (float)pdfGenerate.GetPageSize().Height - 560f, 0f);
			if (text4.Length <= 175)
			{
				Zongjia_10New.writeMultirow(directContent, text4, 22, 180f, (float)pdfGenerate.GetPageSize().Height - 560f, 15);
			}
			else
			{
				directContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				Zongjia_10New.writeMultirow(directContent, text4, 30, 180f, (float)pdfGenerate.GetPageSize().Height - 560f, 10);
			}
			directContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 16f);
			string s = "5．备注：" + text3;
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s, 50f, (float)pdfGenerate.GetPageSize().Height - 680f, 0f);
			directContent.EndText();
			// Calls NewPage on the static PDFGenerate.Instance rather than on the pdfGenerate
			// argument.
			PDFGenerate.Instance.NewPage();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
		{
			// Line count is the length divided by num, rounded up: 50 characters with num 22 gives
			// 3 lines. An empty string gives 0 lines and draws nothing. num must be non-zero.
			int num2 = (strTemp.Length % num == 0) ? (strTemp.Length / num) : (strTemp.Length / num + 1);
			for (int i = 0; i < num2; i++)
			{
				string text = "";
				if (i == num2 - 1)
				{
					// The last chunk takes the remainder, or a full num when the length divides
					// evenly; with 50 and 22 that is 6 characters.
					text = strTemp.Substring(i * num, (strTemp.Length % num != 0) ? (strTemp.Length % num) : num);
				}
				else
				{
					text = strTemp.Substring(i * num, num);
				}
				// Line i is placed 2 + lineheight*(num2-i-1) above y, so the first chunk is
				// highest and the last sits just above y; with 3 lines at spacing 15 the offsets
				// are 32, 17 and 2.
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, x, y + (2 + lineheight * (num2 - i - 1)), 0f);
			}
		}
	}
}
