/*
 * Draws a cover page into the PDF. It opens a chapter, reads attributes from the first 标段 node in
 * globalCache, and stores the project name back into globalCache.strXMMC. It then writes every
 * piece of text straight onto the page through the writer's DirectContent, inside one
 * BeginText/EndText block. The project name, tenderer and address are split into 24-character
 * lines. num2 grows with each project-name line and pushes everything drawn after it down the
 * page, so that loop has to run first.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

namespace App.Reports
{
	public class BDCover_YC201813_New
	{
		public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			string text = string.Empty;
			Chapter chapter = pdfGenerate.CreateChapter("?!");
			pdfGenerate.AddInChapter(chapter, true);
			XmlNode xmlNode = globalCache.ReadNode("/标段[1]");
			XmlElement xmlElement = (XmlElement)xmlNode;
			globalCache.strXMMC = xmlElement.GetAttribute("项目名称(大写)");
			text = xmlElement.GetAttribute("标段编码");
			string attribute = xmlElement.GetAttribute("招标人单位名称");
			string attribute2 = xmlElement.GetAttribute("地址");
			string attribute3 = xmlElement.GetAttribute("联系人");
			string attribute4 = xmlElement.GetAttribute("联系方式");
			// Only a non-empty value is parsed as a date. A value that Convert.ToDateTime cannot
			// read throws a FormatException.
			if (attribute4 != "")
			{
				attribute4 = Convert.ToDateTime(attribute4).ToString("yyyy年MM月dd日");
			}
			PdfContentByte directContent = pdfGenerate.Pdfwriter.DirectContent;
			directContent.BeginText();
			directContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 17f);
			string strXMMC = globalCache.strXMMC;
			int num = 24;
			int num2 = 0;
			// Ceiling division gives the line count. A 50-character name needs 50/24+1 = 3 lines,
			// a 48-character name needs 2, and an empty name needs 0, which skips the loop and
			// leaves num2 at 0.
			int num3 = (strXMMC.Length % num == 0) ? (strXMMC.Length / num) : (strXMMC.Length / num + 1);
			string str = "".PadLeft(num * 2, '_');
			for (int i = 0; i < num3; i++)
			{
				string text2 = "";
				if (i == num3 - 1)
				{
					// The last chunk takes the remainder, or a full 24 characters when the length
					// divides evenly. For 50 characters it starts at 48 and takes 2.
					text2 = strXMMC.Substring(i * num, (strXMMC.Length % num != 0) ? (strXMMC.Length % num) : num);
					// Only the underline under the final line is wrapped in parentheses.
					str = "(" + str + ")";
				}
				else
				{
					text2 = strXMMC.Substring(i * num, num);
				}
				// Each line sits 30 points lower than the one before, and its underline is drawn 2
				// points below the text.
				directContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, text2, pdfGenerate.GetPageSize().Width / 2f - 15f, 762 - i * 30, 0f);
				directContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, pdfGenerate.GetPageSize().Width / 2f - 15f, 760 - i * 30, 0f);
				// The offset grows by 50 per line, more than the 30-point line step, so later
				// elements also gain extra gap.
				num2 += 50;
			}
			directContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 26f);
			directContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "招标文件", pdfGenerate.GetPageSize().Width / 2f + 18f, 750 - num2, 0f);
			directContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 16f);
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标人： ", pdfGenerate.GetPageSize().Left + 62f, pdfGenerate.GetPageSize().Height - 280f - num2, 0f);
			strXMMC = attribute;
			num = 24;
			num3 = ((strXMMC.Length % num == 0) ? (strXMMC.Length / num) : (strXMMC.Length / num + 1));
			str = "".PadLeft(num * 2, '_');
			for (int j = 0; j < num3; j++)
			{
				string text3 = "";
				if (j == num3 - 1)
				{
					text3 = strXMMC.Substring(j * num, (strXMMC.Length % num != 0) ? (strXMMC.Length % num) : num);
				}
				else
				{
					text3 = strXMMC.Substring(j * num, num);
				}
				// Lines are stacked upward from the base row. With 3 lines, j=0 is drawn 40 points
				// above the base and the last line sits on it.
				directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text3, pdfGenerate.GetPageSize().Left + 160f, pdfGenerate.GetPageSize().Height - 278f + (num3 - 1) * 20f - j * 20f - num2, 0f);
			}
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "地  址： ", pdfGenerate.GetPageSize().Left + 62f, pdfGenerate.GetPageSize().Height - 410f - num2, 0f);
			strXMMC = attribute2;
			num = 24;
			num3 = ((strXMMC.Length % num == 0) ? (strXMMC.Length / num) : (strXMMC.Length / num + 1));
			str = "".PadLeft(num * 2, '_');
			for (int k = 0; k < num3; k++)
			{
				string text4 = "";
				if (k == num3 - 1)
				{
					text4 = strXMMC.Substring(k * num, (strXMMC.Length % num != 0) ? (strXMMC.Length % num) : num);
				}
				else
				{
					text4 = strXMMC.Substring(k * num, num);
				}
				directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text4, pdfGenerate.GetPageSize().Left + 160f, pdfGenerate.GetPageSize().Height - 408f + (num3 - 1) * 20f - k * 20f - num2, 0f);
			}
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "联系人： ", pdfGenerate.GetPageSize().Left + 62f, pdfGenerate.GetPageSize().Height - 500f - num2, 0f);
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmlElement.GetAttribute("联系人"), pdfGenerate.GetPageSize().Left + 165f, pdfGenerate.GetPageSize().Height - 498f - num2, 0f);
			// The formatted date is drawn on its own row, with no label.
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, attribute4, pdfGenerate.GetPageSize().Width / 2f - 60f, pdfGenerate.GetPageSize().Height - 600f - num2, 0f);
			directContent.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10f);
			// These underlines sit just below the tenderer and address base rows.
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "_______________________________", pdfGenerate.GetPageSize().Width / 2f - 30f, pdfGenerate.GetPageSize().Height - 295f - num2, 0f);
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "_______________________________", pdfGenerate.GetPageSize().Width / 2f - 30f, pdfGenerate.GetPageSize().Height - 425f - num2, 0f);
			directContent.EndText();
			// Starts a new page so that later content does not overlap the cover.
			PDFGenerate.Instance.NewPage();
		}
	}
}
