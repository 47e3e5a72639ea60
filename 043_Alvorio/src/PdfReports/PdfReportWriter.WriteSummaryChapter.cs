/*
 * Builds three parts of a PDF report with iTextSharp, each a static method that takes the report
 * data, a ReportEntry with title, chapter and font settings, and the shared
 * PdfWriting.PdfReportWriter helper that creates fonts, tables and cells. WriteSummaryChapter and
 * WriteDetailChapter follow the same path. Each adds a section under the given chapter, writes a
 * centered title and a label line ending in m.Mc, and builds a table whose first row repeats as a
 * header. It then adds one row per qualifying item, optionally a sum row, and finally adds the
 * table and breaks the page. In both tables every row adds as many cell columns as the width array
 * has entries, so rows line up under the header. WriteCoverPage2 instead opens its own chapter and
 * draws text at fixed coordinates on the writer's direct content.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportModels;

namespace PdfReports
{
	internal partial class PdfReportWriter
	{
		/// <summary>
		/// Lists only items of m.ListQtxmEx whose CImg is non-null and non-empty, in list order, as
		/// an eight-column table.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteSummaryChapter(ReportData m, Chapter o, ReportEntry p, PdfWriting.PdfReportWriter s)
		{
			s.SetPageMode(1);
			Section section = s.AddSection2(p.ReportChapter, 1, o);
			// Alignment 1 is iTextSharp's centered alignment, so the title sits in the middle of
			// the page width.
			Paragraph paragraph = new Paragraph(p.ReportTitle.Title, s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor))
			{
				Alignment = 1
			};
			section.Add(paragraph);
			// The header font is used for the first row and the content font for data rows; both
			// are created once and reused for every cell.
			iTextSharp.text.Font font = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
			iTextSharp.text.Font font2 = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
			// The label and m.Mc are joined into one phrase in the same 9pt black font, so they
			// print as a single line above the table.
			Phrase phrase = new Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(20544), s.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
			Chunk chunk = new Chunk(m.Mc, s.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
			phrase.Add(chunk);
			section.Add(phrase);
			// Eight relative widths: the second column gets four shares and the first one, so
			// every row below must supply eight columns of cells.
			float[] widths = new float[]
			{
				1f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = s.CreateTable(widths);
			// With HeaderRows set to 1, iTextSharp repeats the first row at the top of each page
			// the table runs onto.
			pdfPTable.HeaderRows = 1;
			s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, font, null);
			s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(37644), 1, 1, 1, 5, font, null);
			s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, font, null);
			s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5, font, null);
			s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(26734), 1, 1, 1, 5, font, null);
			s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(38122), 1, 1, 1, 5, font, null);
			s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(38134), 1, 1, 1, 5, font, null);
			s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(36362), 1, 1, 1, 5, font, null);
			// num counts only rows actually written, so filtered-out items leave no gaps; items
			// with CImg counts 2, 0 and 1 get numbers 1 and 2.
			int num = 1;
			foreach (QingBiaoData qingBiaoData in from e in m.ListQtxmEx
			where e.CImg != null && e.CImg.Count != 0
			select e)
			{
				s.AddTableCell(pdfPTable, (num++).ToString(), 1, 1, 1, 5, font2, null);
				// The second column joins two DicData fields with no separator between them.
				s.AddTableCell(pdfPTable, qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)] + qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12290)], 1, 1, 0, 5, font2, null);
				s.AddTableCell(pdfPTable, qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font2, null);
				// The two amount fields pass through WriteCommon.ConvertToJe before display,
				// unlike the plain text fields around them.
				s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]), 1, 1, 2, 5, font2, null);
				s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, font2, null);
				s.AddTableCell(pdfPTable, qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22172)], 1, 1, 0, 5, font2, null);
				s.AddTableCell(pdfPTable, qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22184)], 1, 1, 0, 5, font2, null);
				s.AddTableCell(pdfPTable, qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, font2, null);
			}
			// The sum row has a label spanning four columns plus four empty cells, which fills all
			// eight columns; no total is computed in this method.
			if (p.ReportTableSum.IsPrint)
			{
				iTextSharp.text.Font font3 = s.CreateFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
				s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(25774), 1, 4, 1, 5, font3, null);
				s.AddTableCell(pdfPTable, "", 1, 1, 0, 5, font2, null);
				s.AddTableCell(pdfPTable, "", 1, 1, 0, 5, font2, null);
				s.AddTableCell(pdfPTable, "", 1, 1, 0, 5, font2, null);
				s.AddTableCell(pdfPTable, "", 1, 1, 0, 5, font2, null);
			}
			// The table is added only after all rows exist, and the page break makes whatever
			// follows start on a new page.
			s.AddElementToSection(pdfPTable, section);
			section.NewPage();
		}

		/// <summary>
		/// Lists m.ListFbfx as a seven-column table with a two-level header, grouping parent items
		/// with their children and keeping a running total of one amount field.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteDetailChapter(ReportData m, Chapter o, ReportEntry p, PdfWriting.PdfReportWriter s)
		{
			s.SetPageMode(1);
			Section section = s.AddSection2(p.ReportChapter, 1, o);
			Paragraph paragraph = new Paragraph(p.ReportTitle.Title, s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor))
			{
				Alignment = 1
			};
			section.Add(paragraph);
			iTextSharp.text.Font font = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
			iTextSharp.text.Font font2 = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
			Phrase phrase = new Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(20544), s.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
			Chunk chunk = new Chunk(m.Mc, s.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
			phrase.Add(chunk);
			section.Add(phrase);
			// Seven relative widths; the header row and every data row must fill exactly seven
			// columns.
			float[] widths = new float[]
			{
				1f,
				3f,
				5f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = s.CreateTable(widths);
			pdfPTable.HeaderRows = 1;
			s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, font, null);
			s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(20600), 1, 1, 1, 5, font, null);
			s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(40080), 1, 1, 1, 5, font, null);
			s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(20624), 1, 1, 1, 5, font, null);
			s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(20636), 1, 1, 1, 5, font, null);
			// widths is reused for a separate two-column table that becomes one header cell of the
			// main table.
			widths = new float[]
			{
				2f,
				2f
			};
			PdfPTable pdfPTable2 = s.CreateTable(widths);
			// This cell spans both nested columns as a group heading above the two sub-headings,
			// so the nested table has two rows.
			s.AddTableCell(pdfPTable2, Resources.NativeCryptoHelper.DecryptPayloadText(37418), 1, 2, 1, 5, font, null);
			s.AddTableCell(pdfPTable2, Resources.NativeCryptoHelper.DecryptPayloadText(42494), 1, 1, 1, 5, font, null);
			s.AddTableCell(pdfPTable2, Resources.NativeCryptoHelper.DecryptPayloadText(42506), 1, 1, 1, 5, font, null);
			// The five header cells plus this nested table make up the main table's first row.
			s.AddElementCell(pdfPTable, pdfPTable2, 1, 2);
			int num = 1;
			// num2 accumulates the amount shown in the last column for every numbered row.
			decimal num2 = default(decimal);
			// -1 means no level filter: every CurrentTable item is listed.
			int num3 = -1;
			// When any ParentTable item exists, only CurrentTable items whose Level equals that of
			// the first CurrentTable item are listed.
			if (m.ListFbfx.Any((QingBiaoData w) => w.DataType == EnumDataType.ParentTable))
			{
				num3 = m.ListFbfx.FirstOrDefault((QingBiaoData w) => w.DataType == EnumDataType.CurrentTable).Level;
			}
			foreach (QingBiaoData qingBiaoData in m.ListFbfx)
			{
				if (qingBiaoData.DataType == EnumDataType.ParentTable)
				{
					// A parent item produces rows only when its field matches the given value and
					// it has children; other parent items are skipped entirely.
					if (qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(40124)] == Resources.NativeCryptoHelper.DecryptPayloadText(11482) && qingBiaoData.Children.Count != 0)
					{
						s.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 1, Color.BLACK);
						// The group heading row is not numbered and stays blank except the third
						// column, which holds the parent's field; it still adds seven cells.
						s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
						s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
						s.AddTableCell(pdfPTable, qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, font2, null);
						s.AddTableCell(pdfPTable, "", 1, 1, 2, 5, font2, null);
						s.AddTableCell(pdfPTable, "", 1, 1, 2, 5, font2, null);
						s.AddTableCell(pdfPTable, "", 1, 1, 0, 5, font2, null);
						s.AddTableCell(pdfPTable, "", 1, 1, 0, 5, font2, null);
						// Children use the same counter as CurrentTable rows, so numbering
						// continues across groups.
						foreach (QingBiaoData qingBiaoData2 in qingBiaoData.Children)
						{
							s.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK);
							s.AddTableCell(pdfPTable, (num++).ToString(), 1, 1, 1, 5, font2, null);
							s.AddTableCell(pdfPTable, qingBiaoData2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, font2, null);
							s.AddTableCell(pdfPTable, qingBiaoData2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, font2, null);
							s.AddTableCell(pdfPTable, qingBiaoData2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 2, 5, font2, null);
							s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]), 1, 1, 2, 5, font2, null);
							s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, font2, null);
							s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]), 1, 1, 2, 5, font2, null);
							decimal childAmount;
							// An amount that fails decimal.TryParse is still displayed but adds
							// nothing; "12.50", "abc" and "7" give a total of 19.50. Parsing
							// follows the current culture.
							if (decimal.TryParse(qingBiaoData2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)], out childAmount))
							{
								num2 += childAmount;
							}
						}
					}
				}
				else if (qingBiaoData.DataType == EnumDataType.CurrentTable && (num3 == -1 || qingBiaoData.Level == num3))
				{
					s.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK);
					// CurrentTable rows use the same seven columns as child rows and add to the
					// same total.
					s.AddTableCell(pdfPTable, (num++).ToString(), 1, 1, 1, 5, font2, null);
					s.AddTableCell(pdfPTable, qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, font2, null);
					s.AddTableCell(pdfPTable, qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, font2, null);
					s.AddTableCell(pdfPTable, qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 2, 5, font2, null);
					s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]), 1, 1, 2, 5, font2, null);
					s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 0, 5, font2, null);
					s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]), 1, 1, 0, 5, font2, null);
					decimal rowAmount;
					if (decimal.TryParse(qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)], out rowAmount))
					{
						num2 += rowAmount;
					}
				}
			}
			// The total is computed either way; IsPrint only decides whether the sum row appears.
			if (p.ReportTableSum.IsPrint)
			{
				iTextSharp.text.Font font3 = s.CreateFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
				// The label spans 3 columns and is followed by 4 single cells. Together these fill
				// 7 columns, which matches this table's width array.
				s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(25774), 1, 3, 1, 5, font3, null);
				s.AddTableCell(pdfPTable, "", 1, 1, 0, 5, font2, null);
				s.AddTableCell(pdfPTable, "", 1, 1, 0, 5, font2, null);
				s.AddTableCell(pdfPTable, "", 1, 1, 0, 5, font2, null);
				// num2 holds the sum of the amounts of the listed rows.
				s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(num2.ToString()), 1, 1, 0, 5, font2, null);
			}
			s.AddElementToSection(pdfPTable, section);
			section.NewPage();
		}

		/// <summary>
		/// Draws the cover page entirely with absolute coordinates on the direct content, with no
		/// table or paragraph layout.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCoverPage2(XmData m, ReportEntry o, PdfWriting.PdfReportWriter p)
		{
			p.SetPageMode(1);
			Chapter chapter = p.CreateChapter(o.ReportChapter, true);
			// The chapter is added to the document before drawing, and the text below goes onto
			// the writer's current page.
			p.PdfDocument.Add(chapter);
			PdfContentByte directContent = p.Writer.DirectContent;
			// BeginText opens a PDF text object. Every ShowTextAligned must come between it and
			// EndText, after a font has been set.
			directContent.BeginText();
			directContent.SetFontAndSize(p.LoadBaseFont(), 23f);
			string xmmc = m.Xmxx.Mc;
			// An empty date stays empty. Otherwise Convert.ToDateTime parses it and it is
			// reformatted, and a value that cannot be parsed throws FormatException.
			string date = m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(58606)];
			if (date != "")
			{
				date = Convert.ToDateTime(date).ToString(Resources.NativeCryptoHelper.DecryptPayloadText(14090));
			}
			string key = xmmc;
			// num is the extra downward shift for everything below the name: 30 points per wrapped
			// line beyond the first.
			int num = 0;
			int num2 = 18;
			// The name is wrapped into lines of up to 18 characters, and num3 is the rounded-up
			// line count. A 40-character name gives 3 lines (18, 18, 4) and num = 60. An empty
			// name gives 0 lines.
			int num3 = (key.Length % num2 == 0) ? (key.Length / num2) : (key.Length / num2 + 1);
			// An underline of 36 underscores is drawn under each name line. Only on the last line
			// is it wrapped with the two extra strings.
			string text = "".PadLeft(num2 * 2, '_');
			for (int i = 0; i < num3; i++)
			{
				string text2 = "";
				if (i == num3 - 1)
				{
					// The last piece takes the remainder, or a full 18 characters when the length
					// is an exact multiple; 36 characters give two pieces of 18.
					text2 = key.Substring(i * num2, (key.Length % num2 != 0) ? (key.Length % num2) : num2);
					text = Resources.NativeCryptoHelper.DecryptPayloadText(14446) + text + Resources.NativeCryptoHelper.DecryptPayloadText(14458);
				}
				else
				{
					text2 = key.Substring(i * num2, num2);
					num += 30;
				}
				// Each name line sits 50 points below the previous one, starting at 762, with its
				// underline 2 points lower. Both are centered 18 points right of the page middle.
				directContent.ShowTextAligned(1, text2, p.PdfDocument.PageSize.Width / 2f + 18f, (float)(762 - i * 50), 0f);
				directContent.ShowTextAligned(1, text, p.PdfDocument.PageSize.Width / 2f + 18f, (float)(760 - i * 50), 0f);
			}
			directContent.SetFontAndSize(p.LoadBaseFont(), 26f);
			// ShowTextAligned mode 1 centers the text on x, and mode 0 left-aligns it there. This
			// heading moves down by num so it clears a wrapped name.
			directContent.ShowTextAligned(1, Resources.NativeCryptoHelper.DecryptPayloadText(51362), p.PdfDocument.PageSize.Width / 2f + 18f, (float)(580 - num), 0f);
			directContent.SetFontAndSize(p.LoadBaseFont(), 16f);
			key = m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(58592)];
			// Each label is drawn at x = 50 and its value at x = 180, two points higher. The
			// heights are measured from the page top and also shifted by num.
			directContent.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(32820), 50f, p.PdfDocument.PageSize.Height - 470f - (float)num, 0f);
			directContent.ShowTextAligned(0, key, 180f, p.PdfDocument.PageSize.Height - 468f - (float)num, 0f);
			key = m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(58626)];
			directContent.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(32942), 50f, p.PdfDocument.PageSize.Height - 590f - (float)num, 0f);
			directContent.ShowTextAligned(0, key, 180f, p.PdfDocument.PageSize.Height - 588f - (float)num, 0f);
			string text3 = date;
			// The formatted date, or an empty string, is centered on the page width.
			directContent.ShowTextAligned(1, text3, p.PdfDocument.PageSize.Width / 2f, p.PdfDocument.PageSize.Height - 710f - (float)num, 0f);
			directContent.SetFontAndSize(p.LoadBaseFont(), 10f);
			// This smaller 10pt text is placed 20 points below each of the two label rows.
			directContent.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(20482), p.PdfDocument.PageSize.Width / 2f - 20f, p.PdfDocument.PageSize.Height - 490f - (float)num, 0f);
			directContent.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(20482), p.PdfDocument.PageSize.Width / 2f - 20f, p.PdfDocument.PageSize.Height - 610f - (float)num, 0f);
			// This closes the text object opened by BeginText.
			directContent.EndText();
		}
	}
}
