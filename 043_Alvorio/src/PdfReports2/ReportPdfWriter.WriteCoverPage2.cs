/*
 * Renders three kinds of report page through a PdfReportWriter that wraps an iTextSharp document.
 * WriteCoverPage2 adds a chapter and then paints every cover field at fixed coordinates on the
 * writer's direct content. Long values are cut into fixed-width chunks, and titleOffset shifts
 * every block below the project name down when that name wraps. WriteDetailTable and
 * WriteSummaryTable each attach a section to the given chapter, add a title and a unit/contract
 * line, and fill a PdfPTable cell by cell in row order. The number of cells added per row
 * therefore has to match the column widths.
 */
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using PdfWriting;

namespace PdfReports2
{
	internal partial class ReportPdfWriter
	{
		/// <summary>
		/// Draws the cover page. All positions are absolute points measured from the page bottom.
		/// Any field may push the layout down, but only the project name's wrap count does so,
		/// through titleOffset.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCoverPage2(XmData projectData, ReportEntry entry, PdfReportWriter writer)
		{
			// The chapter is added before any drawing, so the direct text that follows goes onto
			// the page that the chapter opens.
			writer.SetPageLayout(1);
			Chapter chapter = writer.CreateChapter(entry.ReportChapter, true);
			writer.PdfDocument.Add(chapter);
			PdfContentByte content = writer.Writer.DirectContent;
			// BeginText opens a text block that EndText closes at the end of the method. Every
			// SetFontAndSize and ShowTextAligned call here must stay between the two.
			content.BeginText();
			content.SetFontAndSize(writer.LoadBaseFont(), 18f);
			string text = projectData.Xmxx.Mc;
			int lineLength = 24;
			int titleOffset = 0;
			// This is ceiling division. A 50-character name gives 50/24 = 2 with remainder 2, so 3
			// lines. A 48-character name gives exactly 2 lines. An empty name gives 0 lines, so
			// nothing is drawn and titleOffset stays 0.
			int lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
			// The underline is 48 underscores, twice the chunk width. It is redrawn under every
			// name line.
			string underline = "".PadLeft(lineLength * 2, '_');
			for (int i = 0; i < lineCount; i++)
			{
				string line = "";
				if (i == lineCount - 1)
				{
					// The last chunk takes the remainder, or a full 24 characters when the length
					// divides evenly. For 50 characters, i = 2 starts at index 48 and takes 2
					// characters.
					line = text.Substring(i * lineLength, text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
					// Only the final line's underline gets the asterisk wrapping. This runs only
					// on the last iteration, so the padding is never applied twice.
					underline = "**" + underline + "**";
				}
				else
				{
					line = text.Substring(i * lineLength, lineLength);
					// Each line except the last adds 30, so titleOffset ends at (lineCount - 1) *
					// 30. Three lines give 60, which moves every later element 60 points lower.
					titleOffset += 30;
				}
				// Alignment 1 is iText's centre alignment. Text is centred 18 points right of the
				// page middle, and each further line is placed 30 points lower. The underline sits
				// 2 points under its text.
				content.ShowTextAligned(1, line, writer.PdfDocument.PageSize.Width / 2f + 18f, 762f - i * 30, 0f);
				content.ShowTextAligned(1, underline, writer.PdfDocument.PageSize.Width / 2f + 18f, 760f - i * 30, 0f);
			}
			content.SetFontAndSize(writer.LoadBaseFont(), entry.ReportTitle.FontSize);
			// The report title sits 72 points under the first name line, minus the same wrap
			// offset.
			content.ShowTextAligned(1, entry.ReportTitle.Title, writer.PdfDocument.PageSize.Width / 2f + 18f, 690f - titleOffset, 0f);
			content.SetFontAndSize(writer.LoadBaseFont(), 16f);
			text = projectData.Ztbxx.DicData["jsdw"];
			content.ShowTextAligned(0, "建  设  单  位:", writer.PdfDocument.PageSize.Left + 50f, 490f - titleOffset, 0f);
			lineLength = 10;
			// The fields below are cut into 10-character chunks using the same ceiling division as
			// the project name.
			lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
			underline = "".PadLeft(lineLength * 2, '_');
			for (int i = 0; i < lineCount; i++)
			{
				string line = "";
				if (i == lineCount - 1)
				{
					line = text.Substring(i * lineLength, text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
				}
				else
				{
					line = text.Substring(i * lineLength, lineLength);
				}
				// The y value is 492 + (lineCount - 1) * 20 - i * 20. The last chunk always sits
				// at 492, and earlier chunks stack upward. For 25 characters the three lines land
				// at 532, 512 and 492, each minus titleOffset.
				content.ShowTextAligned(0, line, writer.PdfDocument.PageSize.Left + 128f, 492f + (lineCount - 1) * 20 - i * 20 - titleOffset, 0f);
			}
			text = projectData.Ztbxx.DicData["jsdz"];
			// The address block pairs with the left-hand block on the same baseline, 300 points
			// further right.
			content.ShowTextAligned(0, "地          址:", writer.PdfDocument.PageSize.Left + 300f, 490f - titleOffset, 0f);
			lineLength = 10;
			lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
			underline = "".PadLeft(lineLength * 2, '_');
			for (int i = 0; i < lineCount; i++)
			{
				string line = "";
				if (i == lineCount - 1)
				{
					line = text.Substring(i * lineLength, text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
				}
				else
				{
					line = text.Substring(i * lineLength, lineLength);
				}
				// This uses the same upward stacking as the left block, with values starting at x
				// = 390.
				content.ShowTextAligned(0, line, writer.PdfDocument.PageSize.Left + 390f, 492f + (lineCount - 1) * 20 - i * 20 - titleOffset, 0f);
			}
			text = projectData.Ztbxx.DicData["gcfzr"];
			// The label and the stamp note under it are 20 points apart. The value then stacks
			// upward from 372.
			content.ShowTextAligned(0, "工程负责人:", writer.PdfDocument.PageSize.Left + 29f, 390f - titleOffset, 0f);
			content.ShowTextAligned(0, "(图 章)", writer.PdfDocument.PageSize.Left + 29f, 370f - titleOffset, 0f);
			lineLength = 10;
			lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
			underline = "".PadLeft(lineLength * 2, '_');
			for (int i = 0; i < lineCount; i++)
			{
				string line = "";
				if (i == lineCount - 1)
				{
					line = text.Substring(i * lineLength, text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
				}
				else
				{
					line = text.Substring(i * lineLength, lineLength);
				}
				// Value lines start at x = 124, just right of the label at 29.
				content.ShowTextAligned(0, line, writer.PdfDocument.PageSize.Left + 124f, 372f + (lineCount - 1) * 20 - i * 20 - titleOffset, 0f);
			}
			// The right-hand column of the second row reads gczjr and reuses the left column's y
			// values.
			text = projectData.Ztbxx.DicData["gczjr"];
			content.ShowTextAligned(0, "工程负责人:", writer.PdfDocument.PageSize.Left + 300f, 390f - titleOffset, 0f);
			content.ShowTextAligned(0, "(图 章)", writer.PdfDocument.PageSize.Left + 300f, 370f - titleOffset, 0f);
			lineLength = 10;
			lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
			underline = "".PadLeft(lineLength * 2, '_');
			for (int i = 0; i < lineCount; i++)
			{
				string line = "";
				if (i == lineCount - 1)
				{
					line = text.Substring(i * lineLength, text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
				}
				else
				{
					line = text.Substring(i * lineLength, lineLength);
				}
				content.ShowTextAligned(0, line, writer.PdfDocument.PageSize.Left + 390f, 372f + (lineCount - 1) * 20 - i * 20 - titleOffset, 0f);
			}
			text = projectData.Ztbxx.DicData["fzr"];
			// The third row's baseline is 250. Its values stack upward from 252.
			content.ShowTextAligned(0, "法   定   代   表   人:", writer.PdfDocument.PageSize.Left + 50f, 250f - titleOffset, 0f);
			lineLength = 10;
			lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
			underline = "".PadLeft(lineLength * 2, '_');
			for (int i = 0; i < lineCount; i++)
			{
				string line = "";
				if (i == lineCount - 1)
				{
					line = text.Substring(i * lineLength, text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
				}
				else
				{
					line = text.Substring(i * lineLength, lineLength);
				}
				content.ShowTextAligned(0, line, writer.PdfDocument.PageSize.Left + 125f, 252f + (lineCount - 1) * 20 - i * 20 - titleOffset, 0f);
			}
			text = projectData.Ztbxx.DicData["zyfzr"];
			// The right-hand label sits 20 points further right than the left label's 300-point
			// spacing used in the rows above.
			content.ShowTextAligned(0, "专   业   负   责   人:", writer.PdfDocument.PageSize.Left + 320f, 250f - titleOffset, 0f);
			lineLength = 10;
			lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
			underline = "".PadLeft(lineLength * 2, '_');
			for (int i = 0; i < lineCount; i++)
			{
				string line = "";
				if (i == lineCount - 1)
				{
					line = text.Substring(i * lineLength, text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
				}
				else
				{
					line = text.Substring(i * lineLength, lineLength);
				}
				content.ShowTextAligned(0, line, writer.PdfDocument.PageSize.Left + 395f, 252f + (lineCount - 1) * 20 - i * 20 - titleOffset, 0f);
			}
			// dateOffset is subtracted along with titleOffset from the date row's baseline of 200.
			// At 0, the dates sit at 200 minus the wrap offset.
			int dateOffset = 0;
			content.ShowTextAligned(0, "编    制    时    间:", writer.PdfDocument.PageSize.Left + 42f, (float)(200 - titleOffset - dateOffset), 0f);
			text = projectData.Ztbxx.DicData["kgrq"];
			// An empty kgrq is printed as a blank. Any other value is parsed by Convert.ToDateTime
			// with the current culture, so an unparseable string throws FormatException and stops
			// the page.
			if (text != "")
			{
				DateTime startDate = Convert.ToDateTime(text);
				// The date is reformatted as a four-digit year plus two-digit month and day, each
				// followed by its Chinese unit character.
				text = startDate.ToString("yyyy年MM月dd日");
			}
			content.ShowTextAligned(0, text, writer.PdfDocument.PageSize.Left + 142f, (float)(200 - titleOffset - dateOffset), 0f);
			content.ShowTextAligned(0, "竣    工     时    间:", writer.PdfDocument.PageSize.Left + 315f, (float)(200 - titleOffset - dateOffset), 0f);
			text = projectData.Ztbxx.DicData["jgrq"];
			// The completion date follows the same rule: blank stays blank, and anything else must
			// parse as a date.
			if (text != "")
			{
				text = Convert.ToDateTime(text).ToString("yyyy年MM月dd日");
			}
			content.ShowTextAligned(0, text, writer.PdfDocument.PageSize.Left + 415f, (float)(200 - titleOffset - dateOffset), 0f);
			// The stamp notes use a 10-point font. Their y values (480, 360, 240) sit just below
			// the baselines of the three field rows.
			content.SetFontAndSize(writer.LoadBaseFont(), 10f);
			content.ShowTextAligned(0, "（工程造价单位盖章）", writer.PdfDocument.PageSize.Left + 172f, 480f - titleOffset, 0f);
			content.ShowTextAligned(0, "（工程造价单位盖章）", writer.PdfDocument.PageSize.Left + 440f, 480f - titleOffset, 0f);
			content.ShowTextAligned(0, "（盖单位章）", writer.PdfDocument.PageSize.Left + 172f, 360f - titleOffset, 0f);
			content.ShowTextAligned(0, "（盖单位章）", writer.PdfDocument.PageSize.Left + 440f, 360f - titleOffset, 0f);
			content.ShowTextAligned(0, "（造价人员注册执业专用章）", writer.PdfDocument.PageSize.Left + 138f, 240f - titleOffset, 0f);
			content.ShowTextAligned(0, "（造价人员注册执业专用章）", writer.PdfDocument.PageSize.Left + 410f, 240f - titleOffset, 0f);
			content.EndText();
		}

		/// <summary>
		/// Builds the nine-column item table from the filtered ListQtxmEx rows and ends the section
		/// with a page break. When the sum row is enabled, it is added after the data rows.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteDetailTable(ReportData reportData, Chapter chapter, ReportEntry entry, PdfReportWriter writer)
		{
			writer.SetPageLayout(1);
			Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);
			Paragraph title = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
			title.Alignment = 1;
			section.Add(title);
			Font headerFont = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
			Font contentFont = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
			Phrase unitPhrase = new Phrase("单位工程名称：", writer.CreateFont("1", 9f, 0, Color.BLACK));
			Chunk unitChunk = new Chunk(reportData.Mc + " 合同编号：" + reportData.Bh + " 段落", writer.CreateFont("1", 9f, 0, Color.BLACK));
			unitPhrase.Add(unitChunk);
			section.Add(unitPhrase);
			// These are relative widths that total 19. 序号 gets 1/19 of the table width and 名称 gets
			// 4/19.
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
			PdfPTable table = writer.CreateTable(widths);
			// With HeaderRows = 1, iText repeats the first row at the top of each page the table
			// spills onto.
			table.HeaderRows = 1;
			writer.AddTableCell(table, "序号", 1, 1, 1, 5, headerFont, null);
			writer.AddTableCell(table, "名称", 1, 1, 1, 5, headerFont, null);
			writer.AddTableCell(table, "型号规格", 1, 1, 1, 5, headerFont, null);
			writer.AddTableCell(table, "单位", 1, 1, 1, 5, headerFont, null);
			writer.AddTableCell(table, "数量", 1, 1, 1, 5, headerFont, null);
			writer.AddTableCell(table, "单价", 1, 1, 1, 5, headerFont, null);
			writer.AddTableCell(table, "合价", 1, 1, 1, 5, headerFont, null);
			writer.AddTableCell(table, "计价类别", 1, 1, 1, 5, headerFont, null);
			writer.AddTableCell(table, "项目特征", 1, 1, 1, 5, headerFont, null);
			QingBiaoData item = null;
			// Only items accepted by the shared predicate are listed. ToList materialises them
			// once before indexing.
			List<QingBiaoData> items = reportData.ListQtxmEx.Where(PredicateCache.SharedInstance.IsDataType39Alt).ToList<QingBiaoData>();
			for (int i = 0; i < items.Count<QingBiaoData>(); i++)
			{
				item = items[i];
				writer.AddTableCell(table, item.DicData["xh"], 1, 1, 1, 5, contentFont, null);
				// The name and the txnr text share one rich cell, separated by a <br> tag.
				writer.AddRichTableCell(table, item.DicData["mc"] + "<br>" + item.DicData["txnr"], 1, 1, 0, 5, contentFont, "1", null);
				writer.AddRichTableCell(table, item.DicData["ggxh"], 1, 1, 1, 5, contentFont, "1", null);
				// The jldw value is printed as text. The sl value is converted to a decimal and
				// rounded to 6 places before printing.
				writer.AddTableCell(table, item.DicData["jldw"], 1, 1, 2, 5, contentFont, null);
				writer.AddTableCell(table, WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["sl"]), 6).ToString(), 1, 1, 2, 5, contentFont, null);
				writer.AddTableCell(table, item.DicData["price"], 1, 1, 2, 5, contentFont, null);
				writer.AddTableCell(table, item.DicData["sumprice"], 1, 1, 2, 5, contentFont, null);
				// The 计价类别 column is always written as an empty cell.
				writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, null);
				writer.AddRichTableCell(table, item.DicData["rwxx"], 1, 1, 0, 5, contentFont, "1", null);
			}
			// The 4 on the 合计 cell plus the five single cells after it add up to the nine column
			// widths, so the sum row closes exactly one table row.
			if (entry.ReportTableSum.IsPrint)
			{
				Font sumFont = writer.CreateFont(entry.ReportTableSum.Font, entry.ReportTableSum.FontSize, entry.ReportTableSum.FontStyle, entry.ReportTableSum.FontColor);
				writer.AddTableCell(table, "合计",1, 4, 1, 5, sumFont, null);
				writer.AddTableCell(table, "",1, 1, 0, 5, contentFont, null);
				writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont, null);
				writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont, null);
				writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont, null);
				writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont, null);
			}
			writer.AddElementToSection(table, section);
			// The section ends with a new page, so whatever follows in the chapter starts on a
			// fresh page.
			section.NewPage();
		}

		/// <summary>
		/// Builds the six-column material table from ListGfsj. The row carrying the total code is
		/// held back from the table and used as the sum value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteSummaryTable(ReportData reportData, Chapter chapter, ReportEntry entry, PdfReportWriter writer)
		{
			writer.SetPageLayout(1);
			Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);
			Paragraph title = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
			title.Alignment = 1;
			section.Add(title);
			Font headerFont = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
			Font contentFont = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
			Phrase unitPhrase = new Phrase("单位工程名称：", writer.CreateFont("1", 9f, 0, Color.BLACK));
			Chunk unitChunk = new Chunk(reportData.Mc + " 合同编号：" + reportData.Bh + " 段落", writer.CreateFont("1", 9f, 0, Color.BLACK));
			unitPhrase.Add(unitChunk);
			section.Add(unitPhrase);
			// These widths total 17. The name and specification columns each take 5/17.
			float[] widths = new float[]
			{
				1f,
				5f,
				5f,
				2f,
				2f,
				2f
			};
			PdfPTable table = writer.CreateTable(widths);
			table.HeaderRows = 1;
			writer.AddTableCell(table, "序号", 1, 1, 1, 5, headerFont, null);
			writer.AddTableCell(table, "材料（工程设备或服务）名称", 1, 1, 1, 5, headerFont, null);
			writer.AddTableCell(table, "规格、型号", 1, 1, 1, 5, headerFont, null);
			writer.AddTableCell(table, "单位", 1, 1, 1, 5, headerFont, null);
			writer.AddTableCell(table, "数量", 1, 1, 1, 5, headerFont, null);
			writer.AddTableCell(table, "单价", 1, 1, 1, 5, headerFont, null);
			// If no row carries the total code, the sum cell prints 0.
			decimal totalPrice = default(decimal);
			foreach (QingBiaoData row in reportData.ListGfsj)
			{
				// A row with this code is not drawn. Its sj value becomes the total, and if
				// several rows carry the code, the last one wins.
				if (row.DicData["xmflbh"] == "10.1700.04")
				{
					totalPrice = WriteCommon.ConvertToDecimal(row.DicData["sj"]);
				}
				else
				{
					writer.AddTableCell(table, row.DicData["xh"], 1, 1, 1, 5, contentFont, null);
					writer.AddRichTableCell(table, row.DicData["mc"], 1, 1, 0, 5, contentFont, "1", null);
					writer.AddRichTableCell(table, row.DicData["ggxh"], 1, 1, 0, 5, contentFont, "1", null);
					writer.AddTableCell(table, row.DicData["jldw"], 1, 1, 2, 5, contentFont, null);
					// Quantities here are rounded to 4 places, unlike the 6 places used in the
					// detail table.
					writer.AddTableCell(table, WriteCommon.MathRound(WriteCommon.ConvertToDecimal(row.DicData["sl"]), 4).ToString(), 1, 1, 2, 5, contentFont, null);
					writer.AddTableCell(table, row.DicData["sj"], 1, 1, 2, 5, contentFont, null);
				}
			}
			if (entry.ReportTableSum.IsPrint)
			{
				Font sumFont = writer.CreateFont(entry.ReportTableSum.Font, entry.ReportTableSum.FontSize, entry.ReportTableSum.FontStyle, entry.ReportTableSum.FontColor);
				// The 5 on 合计 plus the single total cell fill the six columns.
				writer.AddTableCell(table, "合计", 1, 5, 1, 5, sumFont, null);
				// The held-back total is rounded to 2 places before printing.
				writer.AddTableCell(table, WriteCommon.MathRound(totalPrice, 2).ToString(), 1, 1, 2, 5, sumFont, null);
			}
			writer.AddElementToSection(table, section);
			section.NewPage();
		}
	}
}
