/*
 * Renders report content into an iTextSharp PDF through a PdfReportWriter. Two methods fetch
 * tables with ReportRenderer.GetReportData and, for each table, add a centered title, the table
 * and an optional right-aligned line, then break the page. One of them collects all of this into a
 * new chapter and adds that chapter to the document at the end; the other fills a section under a
 * chapter the caller supplies. The third adds an empty chapter and then draws a cover page at
 * absolute coordinates on the writer's direct content. That cover page wraps long values into
 * fixed-width rows and moves everything below the project name down as the name takes more rows.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriting;
using ReportExport;
using ReportModels;
using ReportModels2;

namespace PdfReports2
{
	internal partial class ReportPdfWriter
	{
		/// <summary>
		/// Builds one chapter from ReportEntry o's settings and adds one block per TableContext.
		/// The title is centered (Alignment 1) and is prefixed by the row map's projectname value
		/// when present. ReportRenderer.AddChapterTable adds the table. A row map holding tbdw adds
		/// a right-aligned (Alignment 2) line in the small-title font. Each block ends with
		/// NewPage, so every table starts on its own page.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteSectionReport(XmData m, ReportEntry o, PdfReportWriter p)
		{
			List<TableContext> reportData = ReportRenderer.GetReportData(m, o) as List<TableContext>;
			p.SetLevel(1);
			Chapter chapter = p.CreateChapter(o.ReportChapter, true);
			Font font = p.CreateFont(o.ReportSmallTitle.Font, o.ReportSmallTitle.FontSize, o.ReportSmallTitle.FontStyle, o.ReportSmallTitle.FontColor);
			Font font2 = p.CreateFont(o.ReportTableHeader.Font, o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
			Font font3 = p.CreateFont(o.ReportTableContent.Font, o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);
			foreach (TableContext item in reportData)
			{
				string content = o.ReportTitle.Title;
				if (item != null && item.GetRowMap().ContainsKey("projectname"))
				{
					// Title and project name are joined with no separator: projectname "A" and
					// title "B" give "AB".
					content = item.GetRowMap()["projectname"] + o.ReportTitle.Title;
				}
				Paragraph paragraph = new Paragraph(content, p.CreateFont(o.ReportTitle.Font, o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor));
				paragraph.Alignment = 1;
				chapter.Add(paragraph);
				ReportRenderer.AddChapterTable(o, p, item, chapter);
				if (item.GetRowMap() != null && item.GetRowMap().ContainsKey("tbdw"))
				{
					Paragraph paragraph2 = new Paragraph("制表单位：" + item.GetRowMap()["tbdw"], font);
					paragraph2.Alignment = 2;
					chapter.Add(paragraph2);
				}
				chapter.NewPage();
			}
			// The chapter goes to the document once, after every table is in it.
			p.PdfDocument.Add(chapter);
		}

		/// <summary>
		/// Uses the same per-table layout as WriteSectionReport, but puts the blocks into a section
		/// that AddSection2 creates under the caller's chapter o with depth 1, and adds tables with
		/// ReportRenderer.AddSectionTable. This method adds nothing to PdfDocument itself; the
		/// section goes into the PDF only through chapter o.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteChapterSections(ReportData m, Chapter o, ReportEntry p, PdfReportWriter s)
		{
			List<TableContext> list = ReportRenderer.GetReportData(m, p) as List<TableContext>;
			// When the data is not a List<TableContext>, the as cast yields null, and the method
			// returns before it touches the writer or the chapter.
			if (list == null)
			{
				return;
			}
			s.SetLevel(1);
			Section section = s.AddSection2(p.ReportChapter, 1, o);
			Font font = s.CreateFont(p.ReportSmallTitle.Font, p.ReportSmallTitle.FontSize, p.ReportSmallTitle.FontStyle, p.ReportSmallTitle.FontColor);
			Font font2 = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
			Font font3 = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
			foreach (TableContext item in list)
			{
				string content = p.ReportTitle.Title;
				if (item != null && item.GetRowMap().ContainsKey("projectname"))
				{
					content = item.GetRowMap()["projectname"] + p.ReportTitle.Title;
				}
				Paragraph paragraph = new Paragraph(content, s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
				paragraph.Alignment = 1;
				section.Add(paragraph);
				ReportRenderer.AddSectionTable(p, s, item, section);
				if (item.GetRowMap() != null && item.GetRowMap().ContainsKey("tbdw"))
				{
					Paragraph paragraph2 = new Paragraph("制表单位：" + item.GetRowMap()["tbdw"], font);
					paragraph2.Alignment = 2;
					section.Add(paragraph2);
				}
				section.NewPage();
			}
		}

		/// <summary>
		/// Adds a chapter with no content, then draws the whole cover with absolute positions on
		/// the writer's DirectContent, so none of it flows through the chapter. Coordinates are PDF
		/// points from the bottom-left corner. Alignment 1 centers text on the given x, and 0
		/// left-aligns it there. All drawing sits between BeginText and EndText.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCoverPage4(XmData m, ReportEntry o, PdfReportWriter p)
		{
			p.SetLevel(1);
			Chapter chapter = p.CreateChapter(o.ReportChapter, true);
			p.PdfDocument.Add(chapter);
			PdfContentByte directContent = p.Writer.DirectContent;
			directContent.BeginText();
			directContent.SetFontAndSize(p.LoadBaseFont(), 18f);
			string text = m.Xmxx.Mc;
			// The project name wraps into rows of 24 characters, and num is the ceiling of
			// length/24. For example, 50 characters give two full rows plus a 2-character row, so
			// num is 3. An empty name gives num 0 and draws no rows.
			var itemCountPerRow = 24;
			// formHeight grows by 30 for each name row except the last, and every later y
			// subtracts it, so extra rows push the rest of the cover down. In the 50-character
			// example it ends at 60, and the title lands at y 630 instead of 690.
			var formHeight = 0;
			int num = text.Length / itemCountPerRow;
			if (text.Length % itemCountPerRow != 0)
			{
				num++;
			}
			// A 48-underscore line is drawn 2 points below each name row; the last row's line gets
			// two extra underscores on each side, 52 in all.
			string text2 = "".PadLeft(itemCountPerRow * 2, '_');
			for (int i = 0; i < num; i++)
			{
				string text5 = "";
				if (i == num - 1)
				{
					// The last row takes the remainder, or a full 24 when the length divides
					// evenly, so Substring never reads past the end of the name.
					text5 = text.Substring(i * itemCountPerRow, ((text.Length % itemCountPerRow != 0) ? (text.Length % itemCountPerRow) : itemCountPerRow));
					text2 = "__" + text2 + "__";
				}
				else
				{
					text5 = text.Substring(i * itemCountPerRow, itemCountPerRow);
					formHeight += 30;
				}
				// Rows are centered 18 points right of the page middle and step down 30 points
				// from y 762.
				directContent.ShowTextAligned(1, text5, p.PdfDocument.PageSize.Width / 2f + 18f, 762 - i * 30, 0f);
				directContent.ShowTextAligned(1, text2, p.PdfDocument.PageSize.Width / 2f + 18f, 760 - i * 30, 0f);
			}
			directContent.SetFontAndSize(p.LoadBaseFont(), o.ReportTitle.FontSize);
			directContent.ShowTextAligned(1, o.ReportTitle.Title, p.PdfDocument.PageSize.Width / 2f + 18f, 690 - formHeight, 0f);
			directContent.SetFontAndSize(p.LoadBaseFont(), 16f);
			// A missing key yields an empty string, so num is 0 and no value is drawn, but the
			// label is still drawn.
			text = (m.Ztbxx.DicData.ContainsKey("dw") ? m.Ztbxx.DicData["dw"] : "");
			directContent.ShowTextAligned(0, "施工单位", p.PdfDocument.PageSize.Left + 50f, 490 - formHeight, 0f);
			itemCountPerRow = 10;
			// Unit and field values wrap every 10 characters, not 24.
			num = text.Length / itemCountPerRow;
			if (text.Length % itemCountPerRow != 0)
			{
				num++;
			}
			text2 = "".PadLeft(itemCountPerRow * 2, '_');
			for (int j = 0; j < num; j++)
			{
				string text6 = "";
				if (j == num - 1)
				{
					text6 = text.Substring(j * itemCountPerRow, ((text.Length % itemCountPerRow != 0) ? (text.Length % itemCountPerRow) : itemCountPerRow));
				}
				else
				{
					text6 = text.Substring(j * itemCountPerRow, itemCountPerRow);
				}
				// Value rows stack upward from the last one: y = 492 + (num-1)*20 - j*20 -
				// formHeight. The last chunk always sits at 492 - formHeight, 2 points above the
				// label baseline. For example, 25 characters with formHeight 0 give chunks at 532,
				// 512 and 492.
				directContent.ShowTextAligned(0, text6, p.PdfDocument.PageSize.Left + 128f, 492 + (num - 1) * 20 - j * 20 - formHeight, 0f);
			}
			// The right column repeats the same wrapping and bottom-anchored stacking at x 390.
			text = (m.Ztbxx.DicData.ContainsKey("jldw") ? m.Ztbxx.DicData["jldw"] : "");
			directContent.ShowTextAligned(0, "监理单位", p.PdfDocument.PageSize.Left + 300f, 490 - formHeight, 0f);
			itemCountPerRow = 10;
			num = text.Length / itemCountPerRow;
			if (text.Length % itemCountPerRow != 0)
			{
				num++;
			}
			text2 = "".PadLeft(itemCountPerRow * 2, '_');
			for (int k = 0; k < num; k++)
			{
				string text7 = "";
				if (k == num - 1)
				{
					text7 = text.Substring(k * itemCountPerRow, ((text.Length % itemCountPerRow != 0) ? (text.Length % itemCountPerRow) : itemCountPerRow));
				}
				else
				{
					text7 = text.Substring(k * itemCountPerRow, itemCountPerRow);
				}
				directContent.ShowTextAligned(0, text7, p.PdfDocument.PageSize.Left + 390f, 492 + (num - 1) * 20 - k * 20 - formHeight, 0f);
			}
			// This field has a two-line label at 390 and 370; its value rows end at 372, 2 points
			// above the lower label line.
			text = (m.Ztbxx.DicData.ContainsKey("zlh") ? m.Ztbxx.DicData["zlh"] : "");
			directContent.ShowTextAligned(0, "单位（子）工程", p.PdfDocument.PageSize.Left + 29f, 390 - formHeight, 0f);
			directContent.ShowTextAligned(0, "质量检查表编号", p.PdfDocument.PageSize.Left + 29f, 370 - formHeight, 0f);
			itemCountPerRow = 10;
			num = text.Length / itemCountPerRow;
			if (text.Length % itemCountPerRow != 0)
			{
				num++;
			}
			text2 = "".PadLeft(itemCountPerRow * 2, '_');
			for (int l = 0; l < num; l++)
			{
				string text8 = "";
				if (l == num - 1)
				{
					text8 = text.Substring(l * itemCountPerRow, ((text.Length % itemCountPerRow != 0) ? (text.Length % itemCountPerRow) : itemCountPerRow));
				}
				else
				{
					text8 = text.Substring(l * itemCountPerRow, itemCountPerRow);
				}
				directContent.ShowTextAligned(0, text8, p.PdfDocument.PageSize.Left + 124f, 372 + (num - 1) * 20 - l * 20 - formHeight, 0f);
			}
			text = (m.Ztbxx.DicData.ContainsKey("dfzlh") ? m.Ztbxx.DicData["dfzlh"] : "");
			directContent.ShowTextAligned(0, "单位（子）工程", p.PdfDocument.PageSize.Left + 300f, 390 - formHeight, 0f);
			directContent.ShowTextAligned(0, "质量检查表编号", p.PdfDocument.PageSize.Left + 300f, 370 - formHeight, 0f);
			itemCountPerRow = 10;
			num = text.Length / itemCountPerRow;
			if (text.Length % itemCountPerRow != 0)
			{
				num++;
			}
			text2 = "".PadLeft(itemCountPerRow * 2, '_');
			for (int m2 = 0; m2 < num; m2++)
			{
				string text9 = "";
				if (m2 == num - 1)
				{
					text9 = text.Substring(m2 * itemCountPerRow, ((text.Length % itemCountPerRow != 0) ? (text.Length % itemCountPerRow) : itemCountPerRow));
				}
				else
				{
					text9 = text.Substring(m2 * itemCountPerRow, itemCountPerRow);
				}
				directContent.ShowTextAligned(0, text9, p.PdfDocument.PageSize.Left + 390f, 372 + (num - 1) * 20 - m2 * 20 - formHeight, 0f);
			}
			// The lower row of fields uses the same pattern anchored at 252, with values at x 125
			// and 395 to the right of their labels.
			text = (m.Ztbxx.DicData.ContainsKey("fbfxm") ? m.Ztbxx.DicData["fbfxm"] : "");
			directContent.ShowTextAligned(0, "分部（项）工程名称", p.PdfDocument.PageSize.Left + 50f, 250 - formHeight, 0f);
			itemCountPerRow = 10;
			num = text.Length / itemCountPerRow;
			if (text.Length % itemCountPerRow != 0)
			{
				num++;
			}
			text2 = "".PadLeft(itemCountPerRow * 2, '_');
			for (int n = 0; n < num; n++)
			{
				string text10 = "";
				if (n == num - 1)
				{
					text10 = text.Substring(n * itemCountPerRow, ((text.Length % itemCountPerRow != 0) ? (text.Length % itemCountPerRow) : itemCountPerRow));
				}
				else
				{
					text10 = text.Substring(n * itemCountPerRow, itemCountPerRow);
				}
				directContent.ShowTextAligned(0, text10, p.PdfDocument.PageSize.Left + 125f, 252 + (num - 1) * 20 - n * 20 - formHeight, 0f);
			}
			text = (m.Ztbxx.DicData.ContainsKey("zylmc") ? m.Ztbxx.DicData["zylmc"] : "");
			directContent.ShowTextAligned(0, "专业类（系统）名称", p.PdfDocument.PageSize.Left + 320f, 250 - formHeight, 0f);
			itemCountPerRow = 10;
			num = text.Length / itemCountPerRow;
			if (text.Length % itemCountPerRow != 0)
			{
				num++;
			}
			text2 = "".PadLeft(itemCountPerRow * 2, '_');
			for (int num2 = 0; num2 < num; num2++)
			{
				string text11 = "";
				if (num2 == num - 1)
				{
					text11 = text.Substring(num2 * itemCountPerRow, ((text.Length % itemCountPerRow != 0) ? (text.Length % itemCountPerRow) : itemCountPerRow));
				}
				else
				{
					text11 = text.Substring(num2 * itemCountPerRow, itemCountPerRow);
				}
				directContent.ShowTextAligned(0, text11, p.PdfDocument.PageSize.Left + 395f, 252 + (num - 1) * 20 - num2 * 20 - formHeight, 0f);
			}
			text = (m.Ztbxx.DicData.ContainsKey("gylmc") ? m.Ztbxx.DicData["gylmc"] : "");
			directContent.ShowTextAligned(0, "工序名称", p.PdfDocument.PageSize.Left + 50f, 200 - formHeight, 0f);
			// The process name is drawn as one line with no wrapping, whatever its length.
			directContent.ShowTextAligned(0, text, p.PdfDocument.PageSize.Left + 142f, 200 - formHeight, 0f);
			directContent.ShowTextAligned(0, "共  冊  第 冊", p.PdfDocument.PageSize.Left + 42f, 150 - formHeight, 0f);
			// Start and completion dates are parsed with Convert.ToDateTime under the current
			// culture and reformatted as year, month and day with Chinese unit characters. An
			// empty or missing value stays empty. A value that cannot be parsed throws
			// FormatException inside the open text block.
			string text3 = (m.Ztbxx.DicData.ContainsKey("ksrq") ? m.Ztbxx.DicData["ksrq"] : "");
			if (text3 != "")
			{
				DateTime dateTime = Convert.ToDateTime(text3);
				text3 = dateTime.ToString("yyyy年MM月dd日");
			}
			directContent.ShowTextAligned(0, text3, p.PdfDocument.PageSize.Left + 142f, 150 - formHeight, 0f);
			directContent.ShowTextAligned(0, "至", p.PdfDocument.PageSize.Left + 315f, 150 - formHeight, 0f);
			string text4 = (m.Ztbxx.DicData.ContainsKey("wgrq") ? m.Ztbxx.DicData["wgrq"] : "");
			if (text4 != "")
			{
				text4 = Convert.ToDateTime(text4).ToString("yyyy年MM月dd日");
			}
			directContent.ShowTextAligned(0, text4, p.PdfDocument.PageSize.Left + 415f, 150 - formHeight, 0f);
			// At 10 points, seal lines at y 480 and manager signature lines at y 360 are drawn
			// under both unit columns, at x 172 and 440, and they move down with formHeight like
			// everything else.
			directContent.SetFontAndSize(p.LoadBaseFont(), 10f);
			directContent.ShowTextAligned(0, "______________（公章）", p.PdfDocument.PageSize.Left + 172f, 480 - formHeight, 0f);
			directContent.ShowTextAligned(0, "______________（公章）", p.PdfDocument.PageSize.Left + 440f, 480 - formHeight, 0f);
			directContent.ShowTextAligned(0, "项目经理：______________", p.PdfDocument.PageSize.Left + 172f, 360 - formHeight, 0f);
			directContent.ShowTextAligned(0, "项目经理：______________", p.PdfDocument.PageSize.Left + 440f, 360 - formHeight, 0f);
			directContent.EndText();
		}
	}
}
