/*
 * Draws a second cover layout onto the writer's direct content. It reads the project node, stores
 * its name in globalCache.strXMMC and prints that name as underlined rows. It then reads a second
 * node for code, number and date fields, placing the code and number with writeMultirow. Positions
 * after the title subtract offsetH, which grows 20 per wrapped row and is then reduced by 50.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;

namespace PdfReports2
{
	public class Cover1_New_18
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			XmlNode xmlNode = null;
            XmlElement xmlElementPageHead = null;

			Chapter chapter = pdfGenerate.CreateChapter("封面");
			pdfGenerate.AddInChapter(chapter, true);
			// The name is stored on globalCache first; the title loop below reads it back from
			// there.
			xmlNode = globalCache.ReadNode("//project");
			xmlElementPageHead = (XmlElement)xmlNode;
			//'截取项目名称信息
			globalCache.strXMMC = xmlElementPageHead.GetAttribute("项目名称");

			//'创建一个content对象
			PdfContentByte content2;

			content2 = pdfGenerate.Pdfwriter.DirectContent;
			content2.BeginText();
			//        '设置不同字号
			content2.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);

			var text = globalCache.strXMMC;
			int splitNum = 35;
			int offsetH = 0;
			// Ceiling division at 35 characters per row; the last row takes the remainder, and
			// only the non-last rows add 20 to offsetH.
			int lineCount = (text.Length % splitNum == 0) ? text.Length / splitNum : text.Length / splitNum + 1;
			var frimStr = "".PadLeft(splitNum * 2, '_');
			for (int i = 0; i < lineCount; i++)
			{
				var strText = "";
				if (i == lineCount - 1)
				{
					strText = text.Substring(i * splitNum, (text.Length % splitNum != 0 ? (text.Length % splitNum) : splitNum));
					frimStr = " " + frimStr + " ";
				}
				else
				{
					strText = text.Substring(i * splitNum, splitNum);
					offsetH += 20;
				}
				content2.ShowTextAligned(PdfContentByte.ALIGN_CENTER,
					strText, pdfGenerate.GetPageSize().Width / 2f, 762 - i * 20,
					0f);
				content2.ShowTextAligned(PdfContentByte.ALIGN_CENTER,
					frimStr, pdfGenerate.GetPageSize().Width / 2f, 760 - i * 20,
					0f);
			}
			// Subtracting 50 lifts everything below; with a one-row title, offsetH becomes −50, so
			// the heading lands at 630 + 50 = 680.
			offsetH -= 50;
			content2.SetFontAndSize(pdfGenerate.SetBaseFont(), 26f);
			content2.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "投  标  文  件", pdfGenerate.GetPageSize().Width / 2f + 18f,
                630 - offsetH,
                0f);
			content2.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);

			//'截取投标文件信息
			xmlNode = globalCache.ReadNode("//投标文件");
			xmlElementPageHead = (XmlElement)xmlNode;
			text = xmlElementPageHead.GetAttribute("项目编码");
			// These positions count down from the page height. Each value's last row ends up 4
			// points above its label's baseline: 2 from the y passed in and 2 added inside
			// writeMultirow.
			content2.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目编码:", 50f, pdfGenerate.GetPageSize().Height - 400f-offsetH, 0f);
			writeMultirow(content2, text, 26, 140f, pdfGenerate.GetPageSize().Height - 398f - offsetH, 15);
			text = xmlElementPageHead.GetAttribute("项目编号");
			content2.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目编号:", 50f, pdfGenerate.GetPageSize().Height - 570f - offsetH, 0f);
			writeMultirow(content2, text, 26, 140f, pdfGenerate.GetPageSize().Height - 568f - offsetH, 15);
			// An empty date shows a placeholder; otherwise it is parsed and reformatted, falling
			// back to the raw attribute text if Convert.ToDateTime throws.
			var str4 = xmlElementPageHead.GetAttribute("投标日期");
			if (str4 != "")
			{
				try
				{
					str4 = Convert.ToDateTime(str4).ToString("yyyy年MM月dd日");
				}
				catch (Exception)
				{
					str4 = xmlElementPageHead.GetAttribute("投标日期");
				}
			}
			else
			{
				str4 = "待定";
			}
			content2.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标时间: " + str4, 50f, pdfGenerate.GetPageSize().Height - 720f - offsetH, 0f);
			content2.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
			//'设置文字----》区域
			//'页面高度-距离顶部的距离(改变此值增加距离顶部的距离)-距离顶部距离
			content2.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "投标单位(盖单位公章):", 
                pdfGenerate.GetPageSize().Width / 2f + 18f, 
                pdfGenerate.GetPageSize().Height - 415f - offsetH, 0f);
			content2.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "投标单位(盖单位公章):", 
                pdfGenerate.GetPageSize().Width / 2f + 18f, 
                pdfGenerate.GetPageSize().Height - 585f - offsetH, 0f);
			content2.EndText();
		}

		/// <summary>
		/// Same row splitting as WriteMultirow in the other cover, but rows are left-aligned at x
		/// and lineheight is an int. 30 characters with num 26 make 2 rows, the first 15 points
		/// above the last, which sits at y + 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
		{
			int count = (strTemp.Length % num == 0) ? strTemp.Length / num : strTemp.Length / num + 1;
			for (int i = 0; i < count; i++)
			{
				string sText = "";
				if (i == count - 1)
				{
					sText = strTemp.Substring(i * num, (strTemp.Length % num != 0 ? (strTemp.Length % num) : num));
				}
				else
				{
					sText = strTemp.Substring(i * num, num);
				}
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sText, x, y + 2f + lineheight * (count - i - 1), 0f);
			}
		}
	}
}
