/*
 * Draws a cover page straight onto the PDF writer's direct content, after opening a chapter for
 * it. WriteCover reads a cover node and a project node from globalCache. It prints the name from
 * the cover node as wrapped, underlined rows, then places a heading, labels and field values at
 * fixed coordinates. Every placement below the title subtracts offsetH, so each extra title row
 * pushes the rest of the page down 20 points. Field values go through WriteMultirow, which splits
 * them into fixed-width chunks stacked upward from a baseline. All drawing sits between one
 * BeginText and the closing EndText.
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
	public class Cover1_20DE20
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
            XmlNode xmlNode = null;
            XmlElement xmlElementPageHead = null;

			// The chapter is added before drawing starts; the text below is then placed by
			// absolute page coordinates through ShowTextAligned rather than flowing into the
			// chapter.
			Chapter chapter = pdfGenerate.CreateChapter("封  面");
			pdfGenerate.AddInChapter(chapter, true);
			// A document with no cover node leaves this null; the name is then read as empty,
			// as the "//project" read below is checked too.
			xmlNode = globalCache.ReadNode("//封面");
			xmlElementPageHead = (XmlElement)xmlNode;
			// 创建一个content对象
			PdfContentByte content2;

			content2 = pdfGenerate.Pdfwriter.DirectContent;

			content2.BeginText();
			// 设置不同字号
			content2.SetFontAndSize(pdfGenerate.SetBaseFont(), 16f);
			// The heading sits 18 points right of page centre at y = 800, above the title rows
			// that start at 762.
			content2.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "封  面", pdfGenerate.GetPageSize().Width / 2f + 18f, 800f, 0f);
			content2.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);

			// GetAttribute returns an empty string for a missing attribute, so an absent name
			// gives zero rows in the loop below and offsetH stays 0.
			string text = xmlElementPageHead != null ? xmlElementPageHead.GetAttribute(@"项目名称") : "";
			int splitNum = 35;
			// Names over 140 characters switch to 10-point text and 55 characters per row so the
			// title takes fewer rows; 150 characters gives 3 rows instead of 5.
			if (text.Length > 140)
			{
				content2.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				splitNum = 55;
			}
			int offsetH = 0;
			// Ceiling division: an 80-character name at 35 per row gives 80 % 35 = 10, so 80 / 35
			// + 1 = 3 rows, the last holding 10 characters.
			int lineCount = (text.Length % splitNum == 0) ? text.Length / splitNum : text.Length / splitNum + 1;
			// The underline under each row is twice the row width in underscores, 70 at the
			// default width.
			var frimStr = "".PadLeft(splitNum * 2, '_');
			for (int i = 0; i < lineCount; i++)
			{
				var strText = "";
				// The last row takes the remainder, or a full row when the length divides evenly,
				// and gets a space on each side of its underline; only the other rows add 20 to
				// offsetH, so 3 rows leave offsetH at 40.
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
				// Each row is centred at mid-page width and steps down 20 points per row; its
				// underline is drawn 2 points below the text.
				content2.ShowTextAligned(PdfContentByte.ALIGN_CENTER,
					strText, pdfGenerate.GetPageSize().Width / 2f,
                    762 - i * 20,
					0f);
				content2.ShowTextAligned(PdfContentByte.ALIGN_CENTER,
					frimStr, pdfGenerate.GetPageSize().Width / 2f,
                    760 - i * 20,
					0f);
			}

			// The project node supplies the remaining fields; if it is absent, every field keeps
			// its empty default.
			xmlNode = globalCache.ReadNode("//project");
			xmlElementPageHead = (XmlElement)xmlNode;

			var strXMBM = string.Empty;
			var strXMMC = string.Empty;
			var strTBRQ = string.Empty;
			var strBDHM = string.Empty;
			var strTBJ = string.Empty;
			var strTBD = string.Empty;
			var strBZRX = string.Empty;
			var strBZRQ = string.Empty;
			if (xmlElementPageHead != null)
			{
				strXMBM = xmlElementPageHead.GetAttribute(@"项目编码");
				strXMMC = xmlElementPageHead.GetAttribute(@"项目名称");
				strTBRQ = xmlElementPageHead.GetAttribute(@"投标日期");
				strBDHM = xmlElementPageHead.GetAttribute(@"项目编号");
				strTBJ = xmlElementPageHead.GetAttribute(@"开标地点");
				strTBD = xmlElementPageHead.GetAttribute(@"开标时间");
				strBZRX = xmlElementPageHead.GetAttribute(@"标准日期");   //标准日期
				strBZRQ = xmlElementPageHead.GetAttribute(@"造价费用开标时间");
			}

            content2.SetFontAndSize(pdfGenerate.SetBaseFont(), 26f);
            content2.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "投  标  文  件", 
                pdfGenerate.GetPageSize().Width / 2f + 18f,
                706 - offsetH,
				0f);
			content2.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);

			content2.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标文件编号：", pdfGenerate.GetPageSize().Left + 25f, 560 - offsetH, 0f);
			// Values over 130 characters drop to 10-point text with 19 characters per row and
			// 10-point spacing; shorter ones keep the 15-point font with 13 per row and 14.5-point
			// spacing.
			text = strXMBM;
			if (text.Length > 130)
			{
				content2.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                WriteMultirow(content2, text, 19, pdfGenerate.GetPageSize().Left + 203f,
                    560 - offsetH,
                    10f);
			}
			else
			{
                WriteMultirow(content2, text, 13, pdfGenerate.GetPageSize().Left + 203f,
                    560 - offsetH,
                    14.5f);
			}
			// The long branch leaves the font at 10 points, so 15 is restored before each
			// following label.
			content2.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			content2.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编     　　　　 号", pdfGenerate.GetPageSize().Left + 300f, 560 - offsetH, 0f);
			text = strXMMC;
			if (text.Length > 130)
			{
				content2.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                WriteMultirow(content2, text, 19, pdfGenerate.GetPageSize().Left + 480f,
                    560 - offsetH,
                    10f);
			}
			else
			{
                WriteMultirow(content2, text, 13, pdfGenerate.GetPageSize().Left + 480f,
                    560 - offsetH,
                    14.5f);
			}


			content2.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);

			content2.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目名称:", pdfGenerate.GetPageSize().Left + 25f,
                423 - offsetH,
                0f);
			content2.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项  目  名  称:", pdfGenerate.GetPageSize().Left + 25f, 403 - offsetH, 0f);
			text = strTBRQ;
			if (text.Length > 130)
			{
				content2.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                WriteMultirow(content2, text, 19, pdfGenerate.GetPageSize().Left + 203f,
                    403 - offsetH,
                    10f);
			}
			else
			{
                WriteMultirow(content2, text, 13, pdfGenerate.GetPageSize().Left + 203f,
                    403 - offsetH,
                    14.5f);
			}
			content2.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			content2.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目名称:",
                pdfGenerate.GetPageSize().Left + 300f,
                423 - offsetH,
                0f);
			content2.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项  目  名  称:",
                pdfGenerate.GetPageSize().Left + 300f,
                403 - offsetH,
                0f);
			text = strBDHM;
			if (text.Length > 130)
			{
				content2.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                WriteMultirow(content2, text, 19, pdfGenerate.GetPageSize().Left + 480f,
                    403 - offsetH,
                    10f);
			}
			else
			{
                WriteMultirow(content2, text, 13, pdfGenerate.GetPageSize().Left + 478f,
                    403 - offsetH,
                    14.5f);
			}

			content2.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			content2.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投 标 人:", pdfGenerate.GetPageSize().Left + 25f,
                246 - offsetH,
                0f);
			text = strTBJ;
			if (text.Length > 130)
			{
				content2.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                WriteMultirow(content2, text, 19, pdfGenerate.GetPageSize().Left + 203f,
                    246 - offsetH,
                    10f);
			}
			else
			{
                WriteMultirow(content2, text, 13, pdfGenerate.GetPageSize().Left + 203f,
                    246 - offsetH,
                    14.5f);
			}
			content2.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			content2.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "开 标 时 间:", 
                pdfGenerate.GetPageSize().Left + 300f,
                246 - offsetH,
                0f);
			text = strTBD;
			if (text.Length > 130)
			{
				content2.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				WriteMultirow(content2, text, 19, pdfGenerate.GetPageSize().Left + 480f,
                    246 - offsetH,
					10f);
			}
			else
			{
				WriteMultirow(content2, text, 13, pdfGenerate.GetPageSize().Left + 480f,
                    246 - offsetH,
					14.5f);
			}
			content2.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			// An empty value prints a placeholder; otherwise Convert.ToDateTime parses it and it
			// is reformatted with the given year-month-day pattern. If parsing throws, the raw
			// attribute text is shown instead. The catch can read xmlElementPageHead because a
			// non-empty value only comes from a non-null element.
			text = strBZRX;
			if (text == "")
			{
				text = "待定";
			}
			else
			{
				try
				{
					text = Convert.ToDateTime(text).ToString("yyyy年MM月dd日");
				}
				catch (Exception)
				{
					text = xmlElementPageHead.GetAttribute(@"标准日期");
				}
			}
			content2.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制时间: " + text, 
                pdfGenerate.GetPageSize().Left + 25f,
                120 - offsetH,
                0f);
			// Same empty, parse and fallback handling as above, for the second date field.
			text = strBZRQ;
			if (text == "")
			{
				text = "待定";
			}
			else
			{
				try
				{
					text = Convert.ToDateTime(text).ToString("yyyy年MM月dd日");
				}
				catch (Exception)
				{
					text = xmlElementPageHead.GetAttribute(@"造价费用开标时间");
				}
			}
			content2.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "封标时间: " + text, 
                pdfGenerate.GetPageSize().Left + 300f,
                120 - offsetH,
                0f);
			// The stamp, signature and date labels are 10-point text at fixed positions, also
			// shifted by offsetH.
			content2.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
            content2.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人(盖单位公章):", 
                pdfGenerate.GetPageSize().Left + 172f,
                549 - offsetH,
                0f);
			content2.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人或授权代理人:", pdfGenerate.GetPageSize().Left + 440f, 549 - offsetH, 0f);
			content2.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "日期: 年    月    日", 
                pdfGenerate.GetPageSize().Left + 172f,
                392 - offsetH,
                0f);
			content2.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "日期: 年    月    日", 
                pdfGenerate.GetPageSize().Left + 440f,
                392 - offsetH,
                0f);

			content2.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "公章接口:", 
                pdfGenerate.GetPageSize().Left + 138f,
                235 - offsetH,
                0f);
			content2.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人或授权代理人签字接口:【勿删除请保持位置不动】", pdfGenerate.GetPageSize().Left + 410f, 235 - offsetH, 0f);


			// Closes the text block opened by BeginText; every ShowTextAligned above must fall
			// between the two calls.
			content2.EndText();
		}

		/// <summary>
		/// Splits strTemp into rows of num characters and centres each on x. Row i sits at y + 2 +
		/// lineheight × (count − i − 1), so the first chunk is highest and the last rests at y + 2.
		/// For 30 characters with num 13 there are 3 rows (13, 13, 4) at 31, 16.5 and 2 above y. An
		/// empty string gives zero rows and draws nothing. The font already set on cb is used
		/// unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, float lineheight)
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
				cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sText, x, y + 2f + lineheight * (count - i - 1), 0f);
			}
		}
	}
}
