/*
 * Draws two title pages and two fee tables for a PDF report using iTextSharp. WriteFy_ZB_LN and
 * WriteFy_BD_LN each start a chapter and then paint text straight onto the page's direct content
 * at fixed coordinates. Long values are cut into fixed-width chunks, and later blocks are pushed
 * down by an offset that grows with each extra line of the project name. WriteCbrclCe_LN and
 * WriteGfsj_LN instead build a PdfPTable from a Dwgc's record list, add it to a new section under
 * the caller's chapter, and finish with a section page break. All four use the shared PdfCommon
 * for pages, fonts and cells, and Report for titles and fonts.
 */
using System;
using System.Linq;
namespace Alvorio.CreatePdf
{
	internal partial class WriteReport
	{
		/// <summary>
		/// Y values are PDF points measured up from the bottom edge of the page, so subtracting
		/// num2 from a position moves that block down the page.
		/// </summary>
		public static void WriteFy_ZB_LN(DataBaseInterFace.Model.XmData xm, Report report, PdfCommon pdfCommon)
		{
			pdfCommon.NewPage(1);
			iTextSharp.text.Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
			pdfCommon.document.Add(chapter);
			// DirectContent draws at absolute positions outside the document's flowing layout, so
			// nothing here reflows and every position below is placed by hand.
			iTextSharp.text.pdf.PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
			// All text operators must stay between BeginText and EndText, and a font must be set
			// before the first ShowTextAligned.
			cb.BeginText();
			cb.SetFontAndSize(pdfCommon.SetBaseFont(), 18f);
			string text = xm.Xmxx.Mc;
			// num is the chunk width in characters. num2 collects the downward shift, which is 30
			// pts for each project-name line after the first.
			int num = 24;
			int num2 = 0;
			// Ceiling division: a 50-character name gives 3 chunks of 24, 24 and 2 characters. An
			// empty name gives 0 chunks, so the loop draws nothing and num2 stays 0.
			int num3 = (text.Length % num == 0) ? (text.Length / num) : (text.Length / num + 1);
			// Underline of 48 underscores, drawn 2 pts below each chunk's baseline.
			string text2 = "".PadLeft(num * 2, '_');
			for (int i = 0; i < num3; i++)
			{
				string text3 = "";
				// Only the last chunk takes the leftover length, or the full 24 when the length
				// divides evenly. It also gets the underline with leading spaces and the trailing
				// suffix. Earlier chunks each add 30 to num2.
				if (i == num3 - 1)
				{
					text3 = text.Substring(i * num, (text.Length % num != 0) ? (text.Length % num) : num);
					text2 = "    " + text2 + "工程";
				}
				else
				{
					text3 = text.Substring(i * num, num);
					num2 += 30;
				}
				// Alignment 1 centres the text on the x value, which is 18 pts right of the page
				// centre. Each chunk line sits 30 pts below the one before it.
				cb.ShowTextAligned(1, text3, pdfCommon.document.PageSize.Width / 2f + 18f, (float)(762 - i * 30), 0f);
				cb.ShowTextAligned(1, text2, pdfCommon.document.PageSize.Width / 2f + 18f, (float)(760 - i * 30), 0f);
			}
			cb.SetFontAndSize(pdfCommon.SetBaseFont(), (float)report.ReportTitle.FontSize);
			// With the 50-character name above, num2 is 60, so the title lands at y 630 instead of
			// 690.
			cb.ShowTextAligned(1, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2f + 18f, (float)(690 - num2), 0f);
			cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16f);
			// Each signer block below follows one pattern: draw the label with a blank underline,
			// then cut the value into 10-character chunks placed to the right of the label. These
			// loops never change num2; only the project name does.
			text = xm.Ztbxx.DicData["Zbr"];
			cb.ShowTextAligned(0, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 50f, (float)(490 - num2), 0f);
			num = 10;
			// Same ceiling division as above, with a width of 10.
			num3 = ((text.Length % num == 0) ? (text.Length / num) : (text.Length / num + 1));
			text2 = "".PadLeft(num * 2, '_');
			for (int j = 0; j < num3; j++)
			{
				string text4 = "";
				if (j == num3 - 1)
				{
					text4 = text.Substring(j * num, (text.Length % num != 0) ? (text.Length % num) : num);
				}
				else
				{
					text4 = text.Substring(j * num, num);
				}
				// Chunks stack upward, so the last one sits at 492 - num2, 2 pts above the label's
				// baseline. For example, a 25-character value gives 3 chunks at 532, 512 and 492.
				cb.ShowTextAligned(0, text4, pdfCommon.document.PageSize.Left + 128f, (float)(492 + (num3 - 1) * 20 - j * 20 - num2), 0f);
			}
			// Same layout as the block above, placed in the right-hand column.
			text = xm.Ztbxx.DicData["Zxr"];
			cb.ShowTextAligned(0, "造价咨询人: ____________________", pdfCommon.document.PageSize.Left + 300f, (float)(490 - num2), 0f);
			num = 10;
			num3 = ((text.Length % num == 0) ? (text.Length / num) : (text.Length / num + 1));
			text2 = "".PadLeft(num * 2, '_');
			for (int k = 0; k < num3; k++)
			{
				string text5 = "";
				if (k == num3 - 1)
				{
					text5 = text.Substring(k * num, (text.Length % num != 0) ? (text.Length % num) : num);
				}
				else
				{
					text5 = text.Substring(k * num, num);
				}
				cb.ShowTextAligned(0, text5, pdfCommon.document.PageSize.Left + 390f, (float)(492 + (num3 - 1) * 20 - k * 20 - num2), 0f);
			}
			// Two-line label. The value's last chunk lines up with the lower line at 370.
			text = xm.Ztbxx.DicData["ZbrDb"];
			cb.ShowTextAligned(0, "法定代表人", pdfCommon.document.PageSize.Left + 29f, (float)(390 - num2), 0f);
			cb.ShowTextAligned(0, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29f, (float)(370 - num2), 0f);
			num = 10;
			num3 = ((text.Length % num == 0) ? (text.Length / num) : (text.Length / num + 1));
			text2 = "".PadLeft(num * 2, '_');
			for (int l = 0; l < num3; l++)
			{
				string text6 = "";
				if (l == num3 - 1)
				{
					text6 = text.Substring(l * num, (text.Length % num != 0) ? (text.Length % num) : num);
				}
				else
				{
					text6 = text.Substring(l * num, num);
				}
				cb.ShowTextAligned(0, text6, pdfCommon.document.PageSize.Left + 124f, (float)(372 + (num3 - 1) * 20 - l * 20 - num2), 0f);
			}
			text = xm.Ztbxx.DicData["ZxrDb"];
			cb.ShowTextAligned(0, "法定代表人", pdfCommon.document.PageSize.Left + 300f, (float)(390 - num2), 0f);
			cb.ShowTextAligned(0, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300f, (float)(370 - num2), 0f);
			num = 10;
			num3 = ((text.Length % num == 0) ? (text.Length / num) : (text.Length / num + 1));
			text2 = "".PadLeft(num * 2, '_');
			for (int m = 0; m < num3; m++)
			{
				string text7 = "";
				if (m == num3 - 1)
				{
					text7 = text.Substring(m * num, (text.Length % num != 0) ? (text.Length % num) : num);
				}
				else
				{
					text7 = text.Substring(m * num, num);
				}
				cb.ShowTextAligned(0, text7, pdfCommon.document.PageSize.Left + 390f, (float)(372 + (num3 - 1) * 20 - m * 20 - num2), 0f);
			}
			// Bottom row of signers, using the same chunking with the last chunk at 252 - num2.
			text = xm.Ztbxx.DicData["Bzr"];
			cb.ShowTextAligned(0, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50f, (float)(250 - num2), 0f);
			num = 10;
			num3 = ((text.Length % num == 0) ? (text.Length / num) : (text.Length / num + 1));
			text2 = "".PadLeft(num * 2, '_');
			for (int n = 0; n < num3; n++)
			{
				string text8 = "";
				if (n == num3 - 1)
				{
					text8 = text.Substring(n * num, (text.Length % num != 0) ? (text.Length % num) : num);
				}
				else
				{
					text8 = text.Substring(n * num, num);
				}
				cb.ShowTextAligned(0, text8, pdfCommon.document.PageSize.Left + 125f, (float)(252 + (num3 - 1) * 20 - n * 20 - num2), 0f);
			}
			text = xm.Ztbxx.DicData["Fhr"];
			cb.ShowTextAligned(0, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 320f, (float)(250 - num2), 0f);
			num = 10;
			num3 = ((text.Length % num == 0) ? (text.Length / num) : (text.Length / num + 1));
			text2 = "".PadLeft(num * 2, '_');
			for (int num4 = 0; num4 < num3; num4++)
			{
				string text9 = "";
				if (num4 == num3 - 1)
				{
					text9 = text.Substring(num4 * num, (text.Length % num != 0) ? (text.Length % num) : num);
				}
				else
				{
					text9 = text.Substring(num4 * num, num);
				}
				cb.ShowTextAligned(0, text9, pdfCommon.document.PageSize.Left + 395f, (float)(252 + (num3 - 1) * 20 - num4 * 20 - num2), 0f);
			}
			// num5 is fixed at 0, so the date row moves only with num2.
			int num5 = 0;
			cb.ShowTextAligned(0, "编 制 时 间：", pdfCommon.document.PageSize.Left + 42f, (float)(200 - num2 - num5), 0f);
			text = xm.Ztbxx.DicData["BzTime"];
			// An empty date string is drawn as it is. Any other value goes through
			// Convert.ToDateTime, which uses the current culture and throws FormatException on
			// text it cannot parse. The parsed date is written as a four-digit year, month and day
			// with unit characters between them.
			if (text != "")
			{
				DateTime dateTime = Convert.ToDateTime(text);
				text = dateTime.ToString("yyyy年MM月dd日");
			}
			cb.ShowTextAligned(0, text, pdfCommon.document.PageSize.Left + 142f, (float)(200 - num2 - num5), 0f);
			cb.ShowTextAligned(0, "复 核 时 间：", pdfCommon.document.PageSize.Left + 315f, (float)(200 - num2 - num5), 0f);
			// The second date gets the same empty check and formatting.
			string text10 = xm.Ztbxx.DicData["FhTime"];
			if (text10 != "")
			{
				text10 = Convert.ToDateTime(text10).ToString("yyyy年MM月dd日");
			}
			cb.ShowTextAligned(0, text10, pdfCommon.document.PageSize.Left + 415f, (float)(200 - num2 - num5), 0f);
			// The smaller 10 pt notes sit 10 pts below each signer line (480 under 490, 360 under
			// 370, 240 under 250). They shift with num2, just like the blocks above them.
			cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10f);
			cb.ShowTextAligned(0, "(单位盖章)", pdfCommon.document.PageSize.Left + 172f, (float)(480 - num2), 0f);
			cb.ShowTextAligned(0, "(单位盖章)", pdfCommon.document.PageSize.Left + 440f, (float)(480 - num2), 0f);
			cb.ShowTextAligned(0, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172f, (float)(360 - num2), 0f);
			cb.ShowTextAligned(0, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440f, (float)(360 - num2), 0f);
			cb.ShowTextAligned(0, "(造价人员签字盖章)", pdfCommon.document.PageSize.Left + 138f, (float)(240 - num2), 0f);
			cb.ShowTextAligned(0, "(造价人员签字盖章)", pdfCommon.document.PageSize.Left + 410f, (float)(240 - num2), 0f);
			// Closes the text block opened by BeginText.
			cb.EndText();
		}
		/// <summary>
		/// Builds a nine-column table from the Dwgc's ListQtxmEx records whose DataType is
		/// ZaoJiaYG_QTXM, places it under a new section of chap, and ends with a section page
		/// break.
		/// </summary>
		public static void WriteCbrclCe_LN(DataBaseInterFace.Model.Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
		{
			pdfCommon.NewPage(1);
			iTextSharp.text.Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
			iTextSharp.text.Paragraph paragraph = new iTextSharp.text.Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, (float)report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
			// Alignment 1 centres the title.
			paragraph.Alignment = 1;
			section.Add(paragraph);
			iTextSharp.text.Font ft = pdfCommon.SetFont(report.ReportTableHeader.Font, (float)report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
			iTextSharp.text.Font ft2 = pdfCommon.SetFont(report.ReportTableContent.Font, (float)report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
			// The project line uses a fixed 9 pt font, independent of the report's font settings,
			// and shows Mc followed by Bh in parentheses.
			iTextSharp.text.Phrase phrase = new iTextSharp.text.Phrase("工程名称：", pdfCommon.SetFont("宋体", 9f, 0, Color.BLACK));
			iTextSharp.text.Chunk chunk = new iTextSharp.text.Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9f, 0, Color.BLACK));
			phrase.Add(chunk);
			section.Add(phrase);
			// These are relative widths. Their count sets the column count, so the cells added for
			// each row below must cover exactly nine columns.
			float[] widths = new float[]
			{
				1f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			iTextSharp.text.pdf.PdfPTable pdfPTable = pdfCommon.CreatePDFTable(widths);
			// The header row added next repeats at the top of every page the table spans.
			pdfPTable.HeaderRows = 1;
			pdfCommon.AddToCell(pdfPTable, "序号", 1, 1, 1, 5, ft, null);
			pdfCommon.AddToCell(pdfPTable, "名称、规格、型号", 1, 1, 1, 5, ft, null);
			pdfCommon.AddToCell(pdfPTable, "单位", 1, 1, 1, 5, ft, null);
			pdfCommon.AddToCell(pdfPTable, "数量", 1, 1, 1, 5, ft, null);
			pdfCommon.AddToCell(pdfPTable, "风险系数(%)", 1, 1, 1, 5, ft, null);
			pdfCommon.AddToCell(pdfPTable, "基准单价\n(元)", 1, 1, 1, 5, ft, null);
			pdfCommon.AddToCell(pdfPTable, "投标单价\n(元)", 1, 1, 1, 5, ft, null);
			pdfCommon.AddToCell(pdfPTable, "发承包人确认单价(元)", 1, 1, 1, 5, ft, null);
			pdfCommon.AddToCell(pdfPTable, "备注", 1, 1, 1, 5, ft, null);
			DataBaseInterFace.Model.QingBiaoData qingBiaoData = null;
			// Only ZaoJiaYG_QTXM records are listed. ToList fixes the filtered sequence, so
			// indexing by num follows the source order.
			var list = (from o in gc.ListQtxmEx
			where o.DataType == DataBaseInterFace.Model.EnumDataType.ZaoJiaYG_QTXM
			select o).ToList<DataBaseInterFace.Model.QingBiaoData>();
			for (int num = 0; num < list.Count<DataBaseInterFace.Model.QingBiaoData>(); num++)
			{
				qingBiaoData = list[num];
				pdfCommon.AddToCell(pdfPTable, qingBiaoData.DicData["Xh"], 1, 1, 1, 5, ft2, null);
				// Mc and Gg are joined with one space, so an empty Gg leaves a trailing space.
				pdfCommon.AddToCell(pdfPTable, qingBiaoData.DicData["Mc"] + " " + qingBiaoData.DicData["Gg"], 1, 1, 0, 5, ft2, "", null);
				pdfCommon.AddToCell(pdfPTable, qingBiaoData.DicData["Dw"], 1, 1, 1, 5, ft2, "", null);
				// Sl is converted and rounded to six decimals before display. The other numeric
				// columns are printed as stored.
				pdfCommon.AddToCell(pdfPTable, WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qingBiaoData.DicData["Sl"]), 6).ToString(), 1, 1, 2, 5, ft2, null);
				pdfCommon.AddToCell(pdfPTable, qingBiaoData.DicData["Fxxs"], 1, 1, 2, 5, ft2, null);
				pdfCommon.AddToCell(pdfPTable, qingBiaoData.DicData["JzDj"], 1, 1, 2, 5, ft2, null);
				pdfCommon.AddToCell(pdfPTable, qingBiaoData.DicData["TbDj"], 1, 1, 2, 5, ft2, null);
				// The confirmed-price column is left empty in every row.
				pdfCommon.AddToCell(pdfPTable, "", 1, 1, 1, 5, ft2, null);
				pdfCommon.AddToCell(pdfPTable, qingBiaoData.DicData["Bz"], 1, 1, 0, 5, ft2, "", null);
			}
			// The total row is written only when the report asks for it, and it carries no
			// amounts.
			if (report.ReportTableSum.IsPrint)
			{
				iTextSharp.text.Font ft3 = pdfCommon.SetFont(report.ReportTableSum.Font, (float)report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
				// The 4 here plus the five blank cells after it add up to nine, the table's column
				// count. Keep these in step if columns change.
				pdfCommon.AddToCell(pdfPTable, "合计", 1, 4, 1, 5, ft3, null);
				pdfCommon.AddToCell(pdfPTable, "", 1, 1, 0, 5, ft2, null);
				pdfCommon.AddToCell(pdfPTable, "", 1, 1, 0, 5, ft2, null);
				pdfCommon.AddToCell(pdfPTable, "", 1, 1, 0, 5, ft2, null);
				pdfCommon.AddToCell(pdfPTable, "", 1, 1, 0, 5, ft2, null);
				pdfCommon.AddToCell(pdfPTable, "", 1, 1, 0, 5, ft2, null);
			}
			// Adds the table to the section. section.NewPage then starts a new page so the next
			// report begins on a fresh one.
			pdfCommon.AddInSection(pdfPTable, section);
			section.NewPage();
		}
		/// <summary>
		/// Builds a six-column fee table from gc.ListGfsj. The record whose Fylb is "3" is kept out
		/// of the table, and its Hj is used as the total.
		/// </summary>
		public static void WriteGfsj_LN(DataBaseInterFace.Model.Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
		{
			pdfCommon.NewPage(1);
			iTextSharp.text.Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
			iTextSharp.text.Paragraph paragraph = new iTextSharp.text.Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, (float)report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
			paragraph.Alignment = 1;
			section.Add(paragraph);
			iTextSharp.text.Font ft = pdfCommon.SetFont(report.ReportTableHeader.Font, (float)report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
			iTextSharp.text.Font ft2 = pdfCommon.SetFont(report.ReportTableContent.Font, (float)report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
			iTextSharp.text.Phrase phrase = new iTextSharp.text.Phrase("工程名称：", pdfCommon.SetFont("宋体", 9f, 0, Color.BLACK));
			iTextSharp.text.Chunk chunk = new iTextSharp.text.Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9f, 0, Color.BLACK));
			phrase.Add(chunk);
			section.Add(phrase);
			float[] widths = new float[]
			{
				1f,
				5f,
				5f,
				2f,
				2f,
				2f
			};
			iTextSharp.text.pdf.PdfPTable pdfPTable = pdfCommon.CreatePDFTable(widths);
			pdfPTable.HeaderRows = 1;
			pdfCommon.AddToCell(pdfPTable, "序号", 1, 1, 1, 5, ft, null);
			pdfCommon.AddToCell(pdfPTable, "项目名称", 1, 1, 1, 5, ft, null);
			pdfCommon.AddToCell(pdfPTable, "计算基础", 1, 1, 1, 5, ft, null);
			pdfCommon.AddToCell(pdfPTable, "计算基数", 1, 1, 1, 5, ft, null);
			pdfCommon.AddToCell(pdfPTable, "计算费率(％)", 1, 1, 1, 5, ft, null);
			pdfCommon.AddToCell(pdfPTable, "金额（元）", 1, 1, 1, 5, ft, null);
			// Stays 0 when no record has Fylb "3". If several do, the last one's Hj wins.
			decimal num = default(decimal);
			foreach (DataBaseInterFace.Model.QingBiaoData qingBiaoData in gc.ListGfsj)
			{
				// Fylb is compared as a string, so it must match "3" exactly.
				if (qingBiaoData.DicData["Fylb"] == "3")
				{
					num = WriteCommon.ConvertToDecimal(qingBiaoData.DicData["Hj"]);
				}
				else
				{
					pdfCommon.AddToCell(pdfPTable, qingBiaoData.DicData["Xh"], 1, 1, 1, 5, ft2, null);
					pdfCommon.AddToCell(pdfPTable, qingBiaoData.DicData["Mc"], 1, 1, 0, 5, ft2, "", null);
					pdfCommon.AddToCell(pdfPTable, qingBiaoData.DicData["Jsjc"], 1, 1, 0, 5, ft2, "", null);
					pdfCommon.AddToCell(pdfPTable, qingBiaoData.DicData["Js"], 1, 1, 2, 5, ft2, null);
					// Fl is rounded to four places. Js and Hj are printed as stored.
					pdfCommon.AddToCell(pdfPTable, WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qingBiaoData.DicData["Fl"]), 4).ToString(), 1, 1, 2, 5, ft2, null);
					pdfCommon.AddToCell(pdfPTable, qingBiaoData.DicData["Hj"], 1, 1, 2, 5, ft2, null);
				}
			}
			if (report.ReportTableSum.IsPrint)
			{
				iTextSharp.text.Font ft3 = pdfCommon.SetFont(report.ReportTableSum.Font, (float)report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
				// The 5 here plus the single amount cell add up to the six columns. The total is
				// rounded to two places.
				pdfCommon.AddToCell(pdfPTable, "合计", 1, 5, 1, 5, ft3, null);
				pdfCommon.AddToCell(pdfPTable, WriteCommon.MathRound(num, 2).ToString(), 1, 1, 2, 5, ft3, null);
			}
			pdfCommon.AddInSection(pdfPTable, section);
			section.NewPage();
		}
		/// <summary>
		/// Uses the same page layout as WriteFy_ZB_LN, with a fixed 26 pt title and a price block
		/// in figures and in words. Every signer block sits 85 pts lower. The name wraps at 25
		/// characters, and each extra line pushes later content down 20 pts, while the name lines
		/// themselves still step 30 pts apart.
		/// </summary>
		public static void WriteFy_BD_LN(DataBaseInterFace.Model.XmData xm, Report report, PdfCommon pdfCommon)
		{
			pdfCommon.NewPage(1);
			iTextSharp.text.Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
			pdfCommon.document.Add(chapter);
			iTextSharp.text.pdf.PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
			cb.BeginText();
			cb.SetFontAndSize(pdfCommon.SetBaseFont(), 18f);
			// For example, a 60-character name gives 3 lines and a num2 of 40.
			string text = xm.Xmxx.Mc;
			int num = 25;
			int num2 = 0;
			int num3 = (text.Length % num == 0) ? (text.Length / num) : (text.Length / num + 1);
			string text2 = "".PadLeft(num * 2, '_');
			for (int i = 0; i < num3; i++)
			{
				string text3 = "";
				if (i == num3 - 1)
				{
					text3 = text.Substring(i * num, (text.Length % num != 0) ? (text.Length % num) : num);
					text2 = "    " + text2 + "工程";
				}
				else
				{
					text3 = text.Substring(i * num, num);
					num2 += 20;
				}
				cb.ShowTextAligned(1, text3, pdfCommon.document.PageSize.Width / 2f + 18f, (float)(762 - i * 30), 0f);
				cb.ShowTextAligned(1, text2, pdfCommon.document.PageSize.Width / 2f + 18f, (float)(760 - i * 30), 0f);
			}
			cb.SetFontAndSize(pdfCommon.SetBaseFont(), 26f);
			// With num2 at 40, the title is drawn at 640.
			cb.ShowTextAligned(1, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2f + 18f, (float)(680 - num2), 0f);
			cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16f);
			// Zzj is drawn as stored and also passed to Convert.ToDecimal, which throws
			// FormatException on an empty or non-numeric string.
			text = xm.Ztbxx.DicData["Zzj"];
			// The label is centred 7 pts left of centre, while the value is centred 18 pts right
			// of it, so the figure falls on the underline.
			cb.ShowTextAligned(1, "招标控制价(小写): ___________________________________", pdfCommon.document.PageSize.Width / 2f - 7f, (float)(660 - num2), 0f);
			cb.ShowTextAligned(1, text, pdfCommon.document.PageSize.Width / 2f + 18f, (float)(660 - num2), 0f);
			cb.ShowTextAligned(1, "          (大写): ___________________________________", pdfCommon.document.PageSize.Width / 2f - 7f, (float)(630 - num2), 0f);
			// The MoneyChange text is split after 15 characters. A 20-character result shows 15
			// characters on the first line at 630 and 5 on a second line at 607, with its own
			// underline at 605. This split does not move any later block.
			string text4 = WriteCommon.MoneyChange(Convert.ToDecimal(text));
			if (text4.Length <= 15)
			{
				cb.ShowTextAligned(1, text4, pdfCommon.document.PageSize.Width / 2f + 43f, (float)(630 - num2), 0f);
			}
			else
			{
				cb.ShowTextAligned(1, text4.Substring(0, 15), pdfCommon.document.PageSize.Width / 2f + 43f, (float)(630 - num2), 0f);
				cb.ShowTextAligned(1, text4.Substring(15), pdfCommon.document.PageSize.Width / 2f + 43f, (float)(607 - num2), 0f);
				cb.ShowTextAligned(1, "     ___________________________________", pdfCommon.document.PageSize.Width / 2f + 43f, (float)(605 - num2), 0f);
			}
			cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16f);
			// From here the signer blocks match WriteFy_ZB_LN, each 85 pts lower. The labels sit
			// at 405, 285 and 165, and each chunk stack ends 2 pts above its label.
			text = xm.Ztbxx.DicData["Zbr"];
			cb.ShowTextAligned(0, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 50f, (float)(405 - num2), 0f);
			num = 10;
			num3 = ((text.Length % num == 0) ? (text.Length / num) : (text.Length / num + 1));
			text2 = "".PadLeft(num * 2, '_');
			for (int j = 0; j < num3; j++)
			{
				string text5 = "";
				if (j == num3 - 1)
				{
					text5 = text.Substring(j * num, (text.Length % num != 0) ? (text.Length % num) : num);
				}
				else
				{
					text5 = text.Substring(j * num, num);
				}
				cb.ShowTextAligned(0, text5, pdfCommon.document.PageSize.Left + 128f, (float)(407 + (num3 - 1) * 20 - j * 20 - num2), 0f);
			}
			text = xm.Ztbxx.DicData["Zxr"];
			cb.ShowTextAligned(0, "造价咨询人: ____________________", pdfCommon.document.PageSize.Left + 300f, (float)(405 - num2), 0f);
			num = 10;
			num3 = ((text.Length % num == 0) ? (text.Length / num) : (text.Length / num + 1));
			text2 = "".PadLeft(num * 2, '_');
			for (int k = 0; k < num3; k++)
			{
				string text6 = "";
				if (k == num3 - 1)
				{
					text6 = text.Substring(k * num, (text.Length % num != 0) ? (text.Length % num) : num);
				}
				else
				{
					text6 = text.Substring(k * num, num);
				}
				cb.ShowTextAligned(0, text6, pdfCommon.document.PageSize.Left + 390f, (float)(407 + (num3 - 1) * 20 - k * 20 - num2), 0f);
			}
			text = xm.Ztbxx.DicData["ZbrDb"];
			cb.ShowTextAligned(0, "法定代表人", pdfCommon.document.PageSize.Left + 29f, (float)(305 - num2), 0f);
			cb.ShowTextAligned(0, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29f, (float)(285 - num2), 0f);
			num = 10;
			num3 = ((text.Length % num == 0) ? (text.Length / num) : (text.Length / num + 1));
			text2 = "".PadLeft(num * 2, '_');
			for (int l = 0; l < num3; l++)
			{
				string text7 = "";
				if (l == num3 - 1)
				{
					text7 = text.Substring(l * num, (text.Length % num != 0) ? (text.Length % num) : num);
				}
				else
				{
					text7 = text.Substring(l * num, num);
				}
				cb.ShowTextAligned(0, text7, pdfCommon.document.PageSize.Left + 124f, (float)(287 + (num3 - 1) * 20 - l * 20 - num2), 0f);
			}
			text = xm.Ztbxx.DicData["ZxrDb"];
			cb.ShowTextAligned(0, "法定代表人", pdfCommon.document.PageSize.Left + 300f, (float)(305 - num2), 0f);
			cb.ShowTextAligned(0, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300f, (float)(285 - num2), 0f);
			num = 10;
			num3 = ((text.Length % num == 0) ? (text.Length / num) : (text.Length / num + 1));
			text2 = "".PadLeft(num * 2, '_');
			for (int m = 0; m < num3; m++)
			{
				string text8 = "";
				if (m == num3 - 1)
				{
					text8 = text.Substring(m * num, (text.Length % num != 0) ? (text.Length % num) : num);
				}
				else
				{
					text8 = text.Substring(m * num, num);
				}
				cb.ShowTextAligned(0, text8, pdfCommon.document.PageSize.Left + 390f, (float)(287 + (num3 - 1) * 20 - m * 20 - num2), 0f);
			}
			text = xm.Ztbxx.DicData["Bzr"];
			cb.ShowTextAligned(0, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50f, (float)(165 - num2), 0f);
			num = 10;
			num3 = ((text.Length % num == 0) ? (text.Length / num) : (text.Length / num + 1));
			text2 = "".PadLeft(num * 2, '_');
			for (int n = 0; n < num3; n++)
			{
				string text9 = "";
				if (n == num3 - 1)
				{
					text9 = text.Substring(n * num, (text.Length % num != 0) ? (text.Length % num) : num);
				}
				else
				{
					text9 = text.Substring(n * num, num);
				}
				cb.ShowTextAligned(0, text9, pdfCommon.document.PageSize.Left + 125f, (float)(167 + (num3 - 1) * 20 - n * 20 - num2), 0f);
			}
			text = xm.Ztbxx.DicData["Fhr"];
			cb.ShowTextAligned(0, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 320f, (float)(165 - num2), 0f);
			num = 10;
			num3 = ((text.Length % num == 0) ? (text.Length / num) : (text.Length / num + 1));
			text2 = "".PadLeft(num * 2, '_');
			for (int num4 = 0; num4 < num3; num4++)
			{
				string text10 = "";
				if (num4 == num3 - 1)
				{
					text10 = text.Substring(num4 * num, (text.Length % num != 0) ? (text.Length % num) : num);
				}
				else
				{
					text10 = text.Substring(num4 * num, num);
				}
				cb.ShowTextAligned(0, text10, pdfCommon.document.PageSize.Left + 395f, (float)(167 + (num3 - 1) * 20 - num4 * 20 - num2), 0f);
			}
			// The dates use the same empty check and formatting as in WriteFy_ZB_LN, 85 pts lower.
			int num5 = 0;
			cb.ShowTextAligned(0, "编 制 时 间：", pdfCommon.document.PageSize.Left + 42f, (float)(115 - num2 - num5), 0f);
			text = xm.Ztbxx.DicData["BzTime"];
			if (text != "")
			{
				DateTime dateTime = Convert.ToDateTime(text);
				text = dateTime.ToString("yyyy年MM月dd日");
			}
			cb.ShowTextAligned(0, text, pdfCommon.document.PageSize.Left + 142f, (float)(115 - num2 - num5), 0f);
			cb.ShowTextAligned(0, "复 核 时 间：", pdfCommon.document.PageSize.Left + 315f, (float)(115 - num2 - num5), 0f);
			string text11 = xm.Ztbxx.DicData["FhTime"];
			if (text11 != "")
			{
				text11 = Convert.ToDateTime(text11).ToString("yyyy年MM月dd日");
			}
			cb.ShowTextAligned(0, text11, pdfCommon.document.PageSize.Left + 415f, (float)(115 - num2 - num5), 0f);
			// The notes sit 10 pts below each signer line. The text of the last note differs from
			// its counterpart in WriteFy_ZB_LN.
			cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10f);
			cb.ShowTextAligned(0, "(单位盖章)", pdfCommon.document.PageSize.Left + 172f, (float)(395 - num2), 0f);
			cb.ShowTextAligned(0, "(单位盖章)", pdfCommon.document.PageSize.Left + 440f, (float)(395 - num2), 0f);
			cb.ShowTextAligned(0, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172f, (float)(275 - num2), 0f);
			cb.ShowTextAligned(0, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440f, (float)(275 - num2), 0f);
			cb.ShowTextAligned(0, "(造价人员签字盖章)", pdfCommon.document.PageSize.Left + 138f, (float)(155 - num2), 0f);
			cb.ShowTextAligned(0, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410f, (float)(155 - num2), 0f);
			cb.EndText();
		}
	}
}
