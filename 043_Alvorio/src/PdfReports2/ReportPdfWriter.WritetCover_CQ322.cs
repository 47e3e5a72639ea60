/*
 * Draws two cover pages for a report section by placing text at fixed coordinates on iText's
 * direct content layer. Each method first starts a section and adds a chapter through the shared
 * PdfReportWriter. It then writes labels and values read from the XmData dictionaries, all inside
 * one BeginText/EndText pair. Values longer than a per-field limit are drawn at 10pt with a
 * different characters-per-line count, and the font is set back to 15pt afterwards. The first
 * cover splits a title field into centred lines and moves everything below it down to make room;
 * the second keeps its offset at zero.
 */
using System;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriting;
using ReportModels;

namespace PdfReports2
{
	internal partial class ReportPdfWriter
	{
		/// <summary>
		/// Builds the first cover. yOffset is 0 plus 20 for every title line after the first, and
		/// it is subtracted from the y of each element below the title, so a longer title moves the
		/// whole lower layout down. iText measures y from the bottom of the page, so subtracting
		/// lowers the text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WritetCover_CQ322(XmData xm, ReportEntry report, PdfReportWriter pdfCommon)
		{
			// The section and chapter must be added before drawing, so the absolute text lands on
			// the chapter's page.
			pdfCommon.StartSection(1);
			Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
			pdfCommon.PdfDocument.Add(chapter);
			PdfContentByte directContent = pdfCommon.Writer.DirectContent;
			// Every SetFontAndSize and ShowTextAligned call below depends on this text block,
			// which EndText closes at the end.
			directContent.BeginText();
			directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 15f);
			string fieldText = xm.Xmxx.Mc;
			int charsPerLine = 35;
			// Titles over 140 characters drop to 10pt and 55 characters per line, so they need
			// fewer lines. For example, 150 characters gives 150 / 55 = 2, remainder 40, so 3
			// lines instead of 5 at 35 per line.
			if (fieldText.Length > 140)
			{
				directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 10f);
				charsPerLine = 55;
			}
			int yOffset = 0;
			// Ceiling division. For example, 80 characters at 35 per line: 80 % 35 = 10, so 80 /
			// 35 + 1 = 3 lines. An empty title gives 0 lines, so nothing is drawn and yOffset
			// stays 0.
			int lineCount = (fieldText.Length % charsPerLine == 0) ? (fieldText.Length / charsPerLine) : (fieldText.Length / charsPerLine + 1);
			// The rule is twice the line width in underscores, for example 70 for 35 characters
			// per line.
			string underline = "".PadLeft(charsPerLine * 2, '_');
			for (int i = 0; i < lineCount; i++)
			{
				string line = "";
				// The last line takes the remainder, or a full line when the length divides
				// evenly. In the 80-character example it is Substring(70, 10). Its rule gains one
				// underscore at each end, so 72 instead of 70.
				if (i == lineCount - 1)
				{
					line = fieldText.Substring(i * charsPerLine, (fieldText.Length % charsPerLine != 0) ? (fieldText.Length % charsPerLine) : charsPerLine);
					underline = "_" + underline + "_";
				}
				else
				{
					line = fieldText.Substring(i * charsPerLine, charsPerLine);
					// Only lines before the last add 20, so 3 lines give yOffset = 40 and a single
					// line leaves it at 0.
					yOffset += 20;
				}
				// Alignment 1 centres the text on the page's horizontal midpoint. Each line sits
				// 20 units below the one before, and its rule is drawn 2 units lower than the
				// line.
				directContent.ShowTextAligned(1, line, pdfCommon.PdfDocument.PageSize.Width / 2f, (float)(762 - i * 20), 0f);
				directContent.ShowTextAligned(1, underline, pdfCommon.PdfDocument.PageSize.Width / 2f, (float)(760 - i * 20), 0f);
			}
			directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 26f);
			directContent.ShowTextAligned(0, "咨 询 报 告（备 案）", pdfCommon.PdfDocument.PageSize.Width / 2f - 50f, (float)(730 - yOffset), 0f);
			directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 15f);
			directContent.ShowTextAligned(0, "委托人：", 50f, (float)(630 - yOffset), 0f);
			fieldText = "";
			// The limit of 150 decides between 25 characters per line at spacing 15 and 35
			// characters at spacing 10 with a 10pt font.
			if (fieldText.Length <= 150)
			{
				ReportPdfWriter.WriteWrappedTextLines(directContent, fieldText, 25, 130f, 630 - yOffset, 15);
			}
			else
			{
				directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 10f);
				ReportPdfWriter.WriteWrappedTextLines(directContent, fieldText, 35, 130f, 630 - yOffset, 10);
			}
			// The font is reset to 15pt because the previous branch may have left it at 10pt.
			directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 15f);
			string responsiblePerson = xm.Ztbxx.DicData["FZR"];
			directContent.ShowTextAligned(0, "委托人法定代表人（负责人）：", 50f, (float)(550 - yOffset), 0f);
			directContent.ShowTextAligned(0, responsiblePerson, 173f, (float)(550 - yOffset), 0f);
			directContent.ShowTextAligned(0, "委托咨询报酬总额：", 50f, (float)(518 - yOffset), 0f);
			string declaredAmount = xm.Xmxx.DicData["SBSJ"];
			// An empty amount is replaced by "0", because Convert.ToDecimal("") throws
			// FormatException. Any other text that is not a number also throws here.
			fieldText = Alvorio.CreatePdf.WriteCommon.MoneyChange(Convert.ToDecimal((declaredAmount == "") ? "0" : declaredAmount));
			// Up to 44 characters are wrapped at 22 per line in 15pt. Longer amount text switches
			// to 10pt at 30 per line.
			if (fieldText.Length <= 44)
			{
				ReportPdfWriter.WriteWrappedTextLines(directContent, fieldText, 22, 173f, 518 - yOffset, 15);
			}
			else
			{
				directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 10f);
				ReportPdfWriter.WriteWrappedTextLines(directContent, fieldText, 30, 173f, 518 - yOffset, 10);
			}
			directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 15f);
			fieldText = xm.Ztbxx.DicData["XM"];
			directContent.ShowTextAligned(0, "受托咨询机构（公司）：", 50f, (float)(400 - yOffset), 0f);
			// The same 15pt/10pt split is used for this field and the next two, with a limit of
			// 154 characters.
			if (fieldText.Length <= 154)
			{
				ReportPdfWriter.WriteWrappedTextLines(directContent, fieldText, 22, 173f, 400 - yOffset, 15);
			}
			else
			{
				directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 10f);
				ReportPdfWriter.WriteWrappedTextLines(directContent, fieldText, 30, 173f, 400 - yOffset, 10);
			}
			directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 15f);
			directContent.ShowTextAligned(0, "受托咨询机构(企业)法定代表人：", 50f, (float)(302 - yOffset), 0f);
			directContent.ShowTextAligned(0, "信用代码（社会统一信用代码）：", 50f, (float)(282 - yOffset), 0f);
			fieldText = "";
			if (fieldText.Length <= 154)
			{
				ReportPdfWriter.WriteWrappedTextLines(directContent, fieldText, 22, 173f, 282 - yOffset, 15);
			}
			else
			{
				directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 10f);
				ReportPdfWriter.WriteWrappedTextLines(directContent, fieldText, 30, 173f, 282 - yOffset, 10);
			}
			directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 15f);
			directContent.ShowTextAligned(0, "执行人：", 50f, (float)(164 - yOffset), 0f);
			fieldText = xm.Ztbxx.DicData["YWR"];
			if (fieldText.Length <= 154)
			{
				ReportPdfWriter.WriteWrappedTextLines(directContent, fieldText, 22, 173f, 164 - yOffset, 15);
			}
			else
			{
				directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 10f);
				ReportPdfWriter.WriteWrappedTextLines(directContent, fieldText, 30, 173f, 164 - yOffset, 10);
			}
			directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 15f);
			string reportDate = xm.Ztbxx.DicData["TJRQ"];
			// A date that parses is reformatted with the year, month and day pattern. A value that
			// fails to parse is printed unchanged. An empty value or "0" is replaced by a blank
			// placeholder with spaces left for writing the date by hand.
			if (reportDate != "" && reportDate != "0")
			{
				DateTime dateTime;
				if (DateTime.TryParse(reportDate, out dateTime))
				{
					reportDate = dateTime.ToString("yyyy 年 M 月 d日");
				}
			}
			else
			{
				reportDate = "                  年        月        日";
			}
			directContent.ShowTextAligned(0, "出具该报告日期：" + reportDate, 50f, (float)(104 - yOffset), 0f);
			// These 10pt notes are placed from the page centre at fixed heights that line up with
			// the labels above. They also subtract yOffset, so they move together with the rest of
			// the layout.
			directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 10f);
			directContent.ShowTextAligned(0, "（自行填写出具该报告的日期）", pdfCommon.PdfDocument.PageSize.Width / 2f - 20f, (float)(389 - yOffset), 0f);
			directContent.ShowTextAligned(0, "（盖章）", pdfCommon.PdfDocument.PageSize.Width / 2f - 20f, (float)(271 - yOffset), 0f);
			directContent.ShowTextAligned(0, "（盖骑缝章）", pdfCommon.PdfDocument.PageSize.Width / 2f - 20f, (float)(153 - yOffset), 0f);
			directContent.EndText();
		}

		/// <summary>
		/// Builds the second cover. All dictionary values are read and the date is formatted before
		/// drawing begins. yOffset is fixed at 0, so every y below is an absolute position measured
		/// from the bottom of the page.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WritetBDCover_CQ322(XmData xm, ReportEntry report, PdfReportWriter pdfCommon)
		{
			string responsiblePerson = string.Empty;
			string declaredAmount = string.Empty;
			string reportDate = string.Empty;
			string executor = string.Empty;
			string value = string.Empty;
			responsiblePerson = xm.Ztbxx.DicData["FZR"];
			declaredAmount = xm.Xmxx.DicData["SBSJ"];
			reportDate = xm.Ztbxx.DicData["TJRQ"];
			executor = xm.Ztbxx.DicData["YWR"];
			// Unlike the first cover, an empty value or "0" is kept as it is, with no placeholder.
			// A string that does not parse is also printed unchanged.
			if (reportDate != "" && reportDate != "0")
			{
				DateTime dateTime;
				if (DateTime.TryParse(reportDate, out dateTime))
				{
					reportDate = dateTime.ToString("yyyy 年 M 月 d日");
				}
			}
			pdfCommon.StartSection(1);
			Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
			pdfCommon.PdfDocument.Add(chapter);
			PdfContentByte directContent = pdfCommon.Writer.DirectContent;
			directContent.BeginText();
			int yOffset = 0;
			directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 26f);
			directContent.ShowTextAligned(1, "估\u3000价\u3000报\u3000告", pdfCommon.PdfDocument.PageSize.Width / 2f + 18f, (float)(730 - yOffset), 0f);
			directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 15f);
			directContent.ShowTextAligned(0, "鉴定估价委托人：", pdfCommon.PdfDocument.PageSize.Left + 55f, (float)(710 - yOffset), 0f);
			directContent.ShowTextAligned(0, responsiblePerson, pdfCommon.PdfDocument.PageSize.Left + 300f, (float)(710 - yOffset), 0f);
			directContent.ShowTextAligned(0, "委托人委托鉴（估）总额：", pdfCommon.PdfDocument.PageSize.Left + 55f, (float)(679 - yOffset), 0f);
			// An empty value is mapped to "0" before conversion. Text that is not a number makes
			// Convert.ToDecimal throw.
			value = Alvorio.CreatePdf.WriteCommon.MoneyChange(Convert.ToDecimal((responsiblePerson == "") ? "0" : responsiblePerson));
			// Up to 48 characters go through WriteWrappedLines at 24 per line with spacing 14.5.
			// Longer text falls back to WriteWrappedTextLines at 10pt and 26 per line.
			if (value.Length <= 48)
			{
				ReportPdfWriter.WriteWrappedLines(directContent, value, 24, pdfCommon.PdfDocument.PageSize.Left + 200f, 679 - yOffset, 14.5f);
			}
			else
			{
				directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 10f);
				ReportPdfWriter.WriteWrappedTextLines(directContent, value, 26, pdfCommon.PdfDocument.PageSize.Left + 200f, 679 - yOffset, 10);
			}
			directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 15f);
			directContent.ShowTextAligned(0, "鉴（估）价机构：", pdfCommon.PdfDocument.PageSize.Left + 55f, (float)(657 - yOffset), 0f);
			directContent.ShowTextAligned(0, declaredAmount, pdfCommon.PdfDocument.PageSize.Left + 300f, (float)(657 - yOffset), 0f);
			directContent.ShowTextAligned(0, "鉴（估）价总费用：", pdfCommon.PdfDocument.PageSize.Left + 55f, (float)(626 - yOffset), 0f);
			value = Alvorio.CreatePdf.WriteCommon.MoneyChange(Convert.ToDecimal((declaredAmount == "") ? "0" : declaredAmount));
			// The limit here is 36 characters at 18 per line, drawn at x + 300 to line up with the
			// value column above.
			if (value.Length <= 36)
			{
				ReportPdfWriter.WriteWrappedLines(directContent, value, 18, pdfCommon.PdfDocument.PageSize.Left + 300f, 626 - yOffset, 14.5f);
			}
			else
			{
				directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 10f);
				ReportPdfWriter.WriteWrappedTextLines(directContent, value, 26, pdfCommon.PdfDocument.PageSize.Left + 300f, 626 - yOffset, 10);
			}
			directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 15f);
			directContent.ShowTextAligned(0, "鉴（估）统一社会信用代码：", pdfCommon.PdfDocument.PageSize.Left + 25f, (float)(478 - yOffset), 0f);
			value = "";
			// The blocks from here on share a limit of 130 characters: 13 per line at 15pt, or 19
			// per line at 10pt. Left and right columns start at about x + 203 and x + 480.
			if (value.Length <= 130)
			{
				ReportPdfWriter.WriteWrappedLines(directContent, value, 13, pdfCommon.PdfDocument.PageSize.Left + 203f, 478 - yOffset, 14.5f);
			}
			else
			{
				directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 10f);
				ReportPdfWriter.WriteWrappedTextLines(directContent, value, 19, pdfCommon.PdfDocument.PageSize.Left + 203f, 478 - yOffset, 10);
			}
			directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 15f);
			directContent.ShowTextAligned(0, "鉴定估价资质证书编号：", pdfCommon.PdfDocument.PageSize.Left + 300f, (float)(498 - yOffset), 0f);
			directContent.ShowTextAligned(0, "有效期：", pdfCommon.PdfDocument.PageSize.Left + 300f, (float)(478 - yOffset), 0f);
			value = "";
			if (value.Length <= 130)
			{
				ReportPdfWriter.WriteWrappedLines(directContent, value, 13, pdfCommon.PdfDocument.PageSize.Left + 480f, 478 - yOffset, 14.5f);
			}
			else
			{
				directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 10f);
				ReportPdfWriter.WriteWrappedTextLines(directContent, value, 19, pdfCommon.PdfDocument.PageSize.Left + 480f, 478 - yOffset, 10);
			}
			directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 15f);
			directContent.ShowTextAligned(0, "受托咨询机构(企业)法定代表人：", pdfCommon.PdfDocument.PageSize.Left + 25f, (float)(341 - yOffset), 0f);
			directContent.ShowTextAligned(0, "评估报告编号：", pdfCommon.PdfDocument.PageSize.Left + 25f, (float)(321 - yOffset), 0f);
			value = "";
			if (value.Length <= 130)
			{
				ReportPdfWriter.WriteWrappedLines(directContent, value, 13, pdfCommon.PdfDocument.PageSize.Left + 203f, 321 - yOffset, 14.5f);
			}
			else
			{
				directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 10f);
				ReportPdfWriter.WriteWrappedTextLines(directContent, value, 19, pdfCommon.PdfDocument.PageSize.Left + 203f, 321 - yOffset, 10);
			}
			directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 15f);
			directContent.ShowTextAligned(0, "受托咨询机构(企业)法定代表人：", pdfCommon.PdfDocument.PageSize.Left + 300f, (float)(341 - yOffset), 0f);
			directContent.ShowTextAligned(0, "评估报告编号：", pdfCommon.PdfDocument.PageSize.Left + 300f, (float)(321 - yOffset), 0f);
			value = "";
			if (value.Length <= 130)
			{
				ReportPdfWriter.WriteWrappedLines(directContent, value, 13, pdfCommon.PdfDocument.PageSize.Left + 478f, 321 - yOffset, 14.5f);
			}
			else
			{
				directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 10f);
				ReportPdfWriter.WriteWrappedTextLines(directContent, value, 19, pdfCommon.PdfDocument.PageSize.Left + 480f, 321 - yOffset, 10);
			}
			directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 15f);
			directContent.ShowTextAligned(0, "执业注册证号：", pdfCommon.PdfDocument.PageSize.Left + 25f, (float)(164 - yOffset), 0f);
			// The value read from the "YWR" key is drawn beside this label at x + 100, narrower
			// than the other left-column values.
			value = executor;
			if (value.Length <= 130)
			{
				ReportPdfWriter.WriteWrappedLines(directContent, value, 13, pdfCommon.PdfDocument.PageSize.Left + 100f, 164 - yOffset, 14.5f);
			}
			else
			{
				directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 10f);
				ReportPdfWriter.WriteWrappedTextLines(directContent, value, 19, pdfCommon.PdfDocument.PageSize.Left + 100f, 164 - yOffset, 10);
			}
			directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 15f);
			directContent.ShowTextAligned(0, "有效期：", pdfCommon.PdfDocument.PageSize.Left + 300f, (float)(164 - yOffset), 0f);
			value = "";
			if (value.Length <= 130)
			{
				ReportPdfWriter.WriteWrappedLines(directContent, value, 13, pdfCommon.PdfDocument.PageSize.Left + 480f, 164 - yOffset, 14.5f);
			}
			else
			{
				directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 10f);
				ReportPdfWriter.WriteWrappedTextLines(directContent, value, 19, pdfCommon.PdfDocument.PageSize.Left + 480f, 164 - yOffset, 10);
			}
			directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 15f);
			// This line is the lowest on the page, at y = 98.
			directContent.ShowTextAligned(0, "出具该报告日期：" + reportDate, pdfCommon.PdfDocument.PageSize.Left + 25f, (float)(98 - yOffset), 0f);
			directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 10f);
			// These 10pt notes sit 11 units below the labels they belong to, at 467 under 478 and
			// 310 under 321. Each pair places one note in the left column and one in the right.
			directContent.ShowTextAligned(0, "（自行填写出具该报告的日期）", pdfCommon.PdfDocument.PageSize.Left + 172f, (float)(467 - yOffset), 0f);
			directContent.ShowTextAligned(0, "（盖章）", pdfCommon.PdfDocument.PageSize.Left + 440f, (float)(467 - yOffset), 0f);
			directContent.ShowTextAligned(0, "（盖章）", pdfCommon.PdfDocument.PageSize.Left + 172f, (float)(310 - yOffset), 0f);
			directContent.ShowTextAligned(0, "（盖章）", pdfCommon.PdfDocument.PageSize.Left + 440f, (float)(310 - yOffset), 0f);
			directContent.ShowTextAligned(0, "（盖骑缝章）", pdfCommon.PdfDocument.PageSize.Left + 138f, (float)(153 - yOffset), 0f);
			directContent.ShowTextAligned(0, "（盖骑缝章）", pdfCommon.PdfDocument.PageSize.Left + 410f, (float)(153 - yOffset), 0f);
			// Closes the text block opened before drawing. It must come after every
			// ShowTextAligned call above.
			directContent.EndText();
		}
	}
}
