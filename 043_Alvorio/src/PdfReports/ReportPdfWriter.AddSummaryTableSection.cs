/*
 * Builds parts of a PDF report with iTextSharp: two table sections and a cover page. Both table
 * methods follow the same path. Each adds a section under the given chapter, writes a centred
 * title and a caption built from the project's Mc and Bh, and writes one header row. It then
 * writes one row per record, an optional total row styled from ReportTableSum, and finally puts
 * the table into the section and breaks the page. The summary table reads ListQtxmEx records of
 * type 清表汇总, while the detail table walks ListGfsj, printing every other record and keeping the
 * summary record's 报总分 as its total. The cover page skips flow layout and draws text at absolute
 * coordinates on the writer's direct content, pushing lower blocks down when the project name
 * wraps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;


namespace PdfReports
{
    partial class ReportPdfWriter
    {
		/// <summary>
		/// Writes the summary table section; the caller supplies the parent chapter and the
		/// PdfDocumentContext that provides fonts, table creation and output.
		/// </summary>
		public static void AddSummaryTableSection(ProjectData dwgc, Chapter chapter, ReportDefinition sItem, PdfDocumentContext pWriter)
		{
			pWriter.AddPdfInfo(1);
			iTextSharp.text.Section section = pWriter.AddSection(sItem.ReportChapter, 1, chapter);
			iTextSharp.text.Paragraph paragraph = new iTextSharp.text.Paragraph(sItem.ReportTitle.Title, pWriter.SetFontSytle(sItem.ReportTitle.Font, sItem.ReportTitle.FontSize, sItem.ReportTitle.FontStyle, sItem.ReportTitle.FontColor));
			// Alignment 1 is iTextSharp's centre alignment, so the title is centred.
			paragraph.Alignment = 1;
			section.Add(paragraph);
			// The header and content fonts are built once here and reused for every cell below.
			iTextSharp.text.Font font = pWriter.SetFontSytle(sItem.ReportTableHeader.Font, sItem.ReportTableHeader.FontSize, sItem.ReportTableHeader.FontStyle, sItem.ReportTableHeader.FontColor);
			iTextSharp.text.Font content_font = pWriter.SetFontSytle(sItem.ReportTableContent.Font, sItem.ReportTableContent.FontSize, sItem.ReportTableContent.FontStyle, sItem.ReportTableContent.FontColor);
			// The caption is a 9 pt black Phrase whose lead text and font name come from the
			// string table, followed by a chunk that joins the project's Mc and Bh with further
			// looked-up strings.
			iTextSharp.text.Phrase phrase = new iTextSharp.text.Phrase(TextResources.StringLookup.GetString(11244), pWriter.SetFontSytle(TextResources.StringLookup.GetString(11274), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
			iTextSharp.text.Chunk chunk = new iTextSharp.text.Chunk(dwgc.Mc + TextResources.StringLookup.GetString(11258) + dwgc.Bh + TextResources.StringLookup.GetString(19768), pWriter.SetFontSytle(TextResources.StringLookup.GetString(11274), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
			phrase.Add(chunk);
			section.Add(phrase);
			// Nine relative column widths: the second column is four times the first, the rest
			// twice. The header row writes nine cells and each data row writes nine, so rows stay
			// aligned to the columns.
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
			iTextSharp.text.pdf.PdfPTable pdfPTable = pWriter.CreateTable(widths);
			// Marks the first row as a header, so iTextSharp repeats it on every page the table
			// spills onto.
			pdfPTable.HeaderRows = 1;
			pWriter.WriteTableCell(pdfPTable, "序号", 1, 1, 1, 5, font, default(int?));
			pWriter.WriteTableCell(pdfPTable, "单项名称", 1, 1, 1, 5, font, default(int?));
			pWriter.WriteTableCell(pdfPTable, "清标总价(元)", 1, 1, 1, 5, font, default(int?));
			pWriter.WriteTableCell(pdfPTable, "清标均价(元)", 1, 1, 1, 5, font, default(int?));
			pWriter.WriteTableCell(pdfPTable, "分部分项工程 (元)", 1, 1, 1, 5, font, default(int?));
			pWriter.WriteTableCell(pdfPTable, "措施项目 费(元)", 1, 1, 1, 5, font, default(int?));
			pWriter.WriteTableCell(pdfPTable, "其他项目 费(元)", 1, 1, 1, 5, font, default(int?));
			pWriter.WriteTableCell(pdfPTable, "规费(元)", 1, 1, 1, 5, font, default(int?));
			pWriter.WriteTableCell(pdfPTable, "税金(元)", 1, 1, 1, 5, font, default(int?));
			// Deferred LINQ query that keeps only records whose 清表类型 entry equals 清表汇总; if none
			// match, the table has just its header and the optional total row.
			IEnumerable<QingBiaoData> source2 = from Content in dwgc.ListQtxmEx
			where Content.DicData["清表类型"] == "清表汇总"
			select Content;
			// Count and ToArray each run the query again, so i indexes a freshly built array of
			// the same filtered records on each pass.
			for (int i = 0; i < source2.Count<QingBiaoData>(); i++)
			{
				QingBiaoData item = source2.ToArray()[i];
				pWriter.WriteTableCell(pdfPTable, item.DicData["单位工程名称"], 1, 1, 1, 5, content_font, default(int?));
				// The JJ and DW values are joined with one space into a single cell.
				pWriter.WriteTableCellWithPattern(pdfPTable, item.DicData["单位JJ"] + " " + item.DicData["单位DW"], 1, 1, 0, 5, content_font, "11*1617", default(int?));
				pWriter.WriteTableCellWithPattern(pdfPTable, item.DicData["单价"], 1, 1, 1, 5, content_font, "11*1617", default(int?));
				// The 单价 value is converted to decimal, passed through MathRound with 6 and
				// formatted by ConvertToJe, giving a second cell beside the raw 单价 cell.
				pWriter.WriteTableCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["单价"]), 6).ToString()), 1, 1, 2, 5, content_font, default(int?));
				pWriter.WriteTableCell(pdfPTable, WriteCommon.ConvertToJe(item.DicData["总分"]), 1, 1, 2, 5, content_font, default(int?));
				pWriter.WriteTableCell(pdfPTable, WriteCommon.ConvertToJe(item.DicData["防"]), 1, 1, 2, 5, content_font, default(int?));
				pWriter.WriteTableCell(pdfPTable, WriteCommon.ConvertToJe(item.DicData["残"]), 1, 1, 2, 5, content_font, default(int?));
				// A blank cell fills the eighth column so 下浮 lands in the ninth.
				pWriter.WriteTableCell(pdfPTable, "", 1, 1, 1, 5, content_font, default(int?));
				pWriter.WriteTableCellWithPattern(pdfPTable, item.DicData["下浮"], 1, 1, 0, 5, content_font, "11*1617", default(int?));
			}
			// The total row is written only when the report definition asks for it; it holds the
			// 合计 label and five empty cells, with no computed sums.
			if (sItem.ReportTableSum.IsPrint)
			{
				iTextSharp.text.Font text_font2 = pWriter.SetFontSytle(sItem.ReportTableSum.Font, sItem.ReportTableSum.FontSize, sItem.ReportTableSum.FontStyle, sItem.ReportTableSum.FontColor);
				pWriter.WriteTableCell(pdfPTable, "合计", 1, 4, 1, 5, text_font2, default(int?));
				pWriter.WriteTableCell(pdfPTable, "", 1, 1, 0, 5, content_font, default(int?));
				pWriter.WriteTableCell(pdfPTable, "", 1, 1, 0, 5, content_font, default(int?));
				pWriter.WriteTableCell(pdfPTable, "", 1, 1, 0, 5, content_font, default(int?));
				pWriter.WriteTableCell(pdfPTable, "", 1, 1, 0, 5, content_font, default(int?));
				pWriter.WriteTableCell(pdfPTable, "", 1, 1, 0, 5, content_font, default(int?));
			}
			// The table goes into the section, then NewPage makes the following content start on a
			// new page.
			pWriter.AddTableIntoDoc(pdfPTable, section);
			section.NewPage();
		}

		/// <summary>
		/// Writes the detail table section with the same title, caption and font setup as
		/// AddSummaryTableSection, but over ListGfsj and with six columns.
		/// </summary>
		public static void AddDetailTableSection(ProjectData dwgc, Chapter chapter, ReportDefinition sItem, PdfDocumentContext pWriter)
		{
			pWriter.AddPdfInfo(1);
			iTextSharp.text.Section section = pWriter.AddSection(sItem.ReportChapter, 1, chapter);
			iTextSharp.text.Paragraph paragraph = new iTextSharp.text.Paragraph(sItem.ReportTitle.Title, pWriter.SetFontSytle(sItem.ReportTitle.Font, sItem.ReportTitle.FontSize, sItem.ReportTitle.FontStyle, sItem.ReportTitle.FontColor));
			paragraph.Alignment = 1;
			section.Add(paragraph);
			iTextSharp.text.Font font = pWriter.SetFontSytle(sItem.ReportTableHeader.Font, sItem.ReportTableHeader.FontSize, sItem.ReportTableHeader.FontStyle, sItem.ReportTableHeader.FontColor);
			iTextSharp.text.Font content_font = pWriter.SetFontSytle(sItem.ReportTableContent.Font, sItem.ReportTableContent.FontSize, sItem.ReportTableContent.FontStyle, sItem.ReportTableContent.FontColor);
			iTextSharp.text.Phrase phrase = new iTextSharp.text.Phrase(TextResources.StringLookup.GetString(11244), pWriter.SetFontSytle(TextResources.StringLookup.GetString(11274), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
			iTextSharp.text.Chunk chunk = new iTextSharp.text.Chunk(dwgc.Mc + TextResources.StringLookup.GetString(11258) + dwgc.Bh + TextResources.StringLookup.GetString(19768), pWriter.SetFontSytle(TextResources.StringLookup.GetString(11274), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
			phrase.Add(chunk);
			section.Add(phrase);
			// Six relative widths with the two name columns five units wide; the header and each
			// data row write six cells.
			float[] widths = new float[]
			{
				1f,
				5f,
				5f,
				2f,
				2f,
				2f
			};
			iTextSharp.text.pdf.PdfPTable pdfPTable = pWriter.CreateTable(widths);
			pdfPTable.HeaderRows = 1;
			pWriter.WriteTableCell(pdfPTable, "序号", 1, 1, 1, 5, font, default(int?));
			pWriter.WriteTableCell(pdfPTable, "单项名称", 1, 1, 1, 5, font, default(int?));
			pWriter.WriteTableCell(pdfPTable, "招标控制价", 1, 1, 1, 5, font, default(int?));
			pWriter.WriteTableCell(pdfPTable, "报价", 1, 1, 1, 5, font, default(int?));
			pWriter.WriteTableCell(pdfPTable, "上调值(%)", 1, 1, 1, 5, font, default(int?));
			pWriter.WriteTableCell(pdfPTable, "下浮值(%)", 1, 1, 1, 5, font, default(int?));
			// Total shown in the 合计 row; it stays 0 when ListGfsj has no 清表汇总 record.
			decimal d = 0m;
			foreach (QingBiaoData item in dwgc.ListGfsj)
			{
				// The summary record is not printed as a row; its 报总分 becomes the total instead,
				// and if several summary records exist the last one seen wins, since each
				// overwrites d.
				if (item.DicData["清表类型"] == "清表汇总")
				{
					d = WriteCommon.ConvertToDecimal(item.DicData["报总分"]);
				}
				else
				{
					pWriter.WriteTableCell(pdfPTable, item.DicData["单位工程名称"], 1, 1, 1, 5, content_font, default(int?));
					pWriter.WriteTableCellWithPattern(pdfPTable, item.DicData["单项名称"], 1, 1, 0, 5, content_font, "11*1617", default(int?));
					pWriter.WriteTableCellWithPattern(pdfPTable, item.DicData["总分"], 1, 1, 0, 5, content_font, "11*1617", default(int?));
					pWriter.WriteTableCell(pdfPTable, WriteCommon.ConvertToJe(item.DicData["报总分"]), 1, 1, 2, 5, content_font, default(int?));
					// 上浮 is converted to decimal, passed through MathRound with 4 and formatted by
					// ConvertToFl, while the other amount cells use ConvertToJe.
					pWriter.WriteTableCell(pdfPTable, WriteCommon.ConvertToFl(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["上浮"]), 4).ToString()), 1, 1, 2, 5, content_font, default(int?));
					pWriter.WriteTableCell(pdfPTable, WriteCommon.ConvertToJe(item.DicData["下浮"]), 1, 1, 2, 5, content_font, default(int?));
				}
			}
			if (sItem.ReportTableSum.IsPrint)
			{
				iTextSharp.text.Font text_font2 = pWriter.SetFontSytle(sItem.ReportTableSum.Font, sItem.ReportTableSum.FontSize, sItem.ReportTableSum.FontStyle, sItem.ReportTableSum.FontColor);
				pWriter.WriteTableCell(pdfPTable, "合计", 1, 5, 1, 5, text_font2, default(int?));
				// The total cell shows d passed through MathRound with 2 and ConvertToJe, in the
				// sum font.
				pWriter.WriteTableCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(d, 2).ToString()), 1, 1, 2, 5, text_font2, default(int?));
			}
			pWriter.AddTableIntoDoc(pdfPTable, section);
			section.NewPage();
		}

		/// <summary>
		/// Draws the cover page. Every y position below the name subtracts num, the extra height
		/// taken by a wrapped project name, so the whole lower layout moves down together.
		/// </summary>
		public static void AddCoverPage(XmData xmData, ReportDefinition sItem, PdfDocumentContext pWriter)
		{
			pWriter.AddPdfInfo(1);
			// The chapter is added to the document first; the direct content drawn afterwards goes
			// onto the current page at absolute coordinates.
			Chapter chapter = pWriter.AddChapter(sItem.ReportChapter, true);
			pWriter.PdfWriterDoc.Add(chapter);
			iTextSharp.text.pdf.PdfContentByte directContent = pWriter.PdfWriter.DirectContent;
			// All ShowTextAligned calls sit between BeginText and EndText, as PDF text operators
			// require.
			directContent.BeginText();
			directContent.SetFontAndSize(pWriter.GetBaseFont(), 18f);
			string text = xmData.Xmxx.Mc;
			int length = 25;
			int num = 0;
			// Number of 25-character lines, rounded up. A 60-character name gives 2 remainder 10,
			// so 3 lines of 25, 25 and 10; an empty name gives 0 lines, so neither name nor
			// underline is drawn.
			int num2 = (text.Length % length == 0) ? (text.Length / length) : (text.Length / length + 1);
			// The underline is 50 underscores, drawn under each name line.
			string text2 = "".PadLeft(length * 2, '_');
			for (int i = 0; i < num2; i++)
			{
				string text3 = "";
				// The last line takes the remainder, or a full 25 when the length divides exactly,
				// and widens the underline to 52 underscores. Earlier lines take full 25-character
				// pieces and each adds 20 to num, so the 60-character example ends with num at 40.
				if (i == num2 - 1)
				{
					text3 = text.Substring(i * length, (text.Length % length != 0) ? (text.Length % length) : length);
					text2 = "_" + text2 + "_";
				}
				else
				{
					text3 = text.Substring(i * length, length);
					num += 20;
				}
				// Alignment 1 centres the text on x. Each line sits 30 points below the previous
				// one, with its underline 2 points lower.
				directContent.ShowTextAligned(1, text3, pWriter.PdfWriterDoc.PageSize.Width / 2f + 18f, (float)(762 - i * 30), 0f);
				directContent.ShowTextAligned(1, text2, pWriter.PdfWriterDoc.PageSize.Width / 2f + 18f, (float)(760 - i * 30), 0f);
			}
			directContent.SetFontAndSize(pWriter.GetBaseFont(), 26f);
			// The title and every later y value subtract num, so a 3-line name pushes them 40
			// points down.
			directContent.ShowTextAligned(1, sItem.ReportTitle.Title, pWriter.PdfWriterDoc.PageSize.Width / 2f + 18f, (float)(680 - num), 0f);
			directContent.SetFontAndSize(pWriter.GetBaseFont(), 16f);
			string convertedVal = xmData.Ztbxx.DicData["投标报价"];
			directContent.ShowTextAligned(1, "投标总价：", pWriter.PdfWriterDoc.PageSize.Width / 2f - 7f, (float)(660 - num), 0f);
			directContent.ShowTextAligned(1, convertedVal, pWriter.PdfWriterDoc.PageSize.Width / 2f + 18f, (float)(660 - num), 0f);
			directContent.ShowTextAligned(1, "大写：", pWriter.PdfWriterDoc.PageSize.Width / 2f - 7f, (float)(630 - num), 0f);
			// Convert.ToDecimal throws FormatException on a bid string that is not a number;
			// MoneyChange turns the decimal into the text written after the 大写 label.
			string text4 = WriteCommon.MoneyChange(System.Convert.ToDecimal(convertedVal));
			// Up to 15 characters fit on one line; longer text is split after 15 characters, with
			// the rest 23 points lower.
			if (text4.Length <= 15)
			{
				directContent.ShowTextAligned(1, text4, pWriter.PdfWriterDoc.PageSize.Width / 2f + 43f, (float)(630 - num), 0f);
			}
			else
			{
				directContent.ShowTextAligned(1, text4.Substring(0, 15), pWriter.PdfWriterDoc.PageSize.Width / 2f + 43f, (float)(630 - num), 0f);
				directContent.ShowTextAligned(1, text4.Substring(15), pWriter.PdfWriterDoc.PageSize.Width / 2f + 43f, (float)(607 - num), 0f);
				// The second line is centred on x, so adding half its 16 pt width to x gives its
				// right end, where 整 is drawn left-aligned to follow the text directly.
				directContent.ShowTextAligned(0, "整", pWriter.PdfWriterDoc.PageSize.Width / 2f + 43f + pWriter.GetBaseFont().GetWidthPoint(text4.Substring(15), 16f) / 2f, (float)(607 - num), 0f);
			}
			directContent.SetFontAndSize(pWriter.GetBaseFont(), 16f);
			string text5 = xmData.Ztbxx.DicData["招标人"];
			directContent.ShowTextAligned(0, "招 标 人：", pWriter.PdfWriterDoc.PageSize.Left + 50f, (float)(405 - num), 0f);
			// Each name field below is cut into 10-character lines using the same rounded-up count
			// and last-line remainder rule as the project name.
			int num3 = 10;
			if (text5.Length % num3 == 0)
			{
				num2 = text5.Length / num3;
			}
			else
			{
				num2 = text5.Length / num3 + 1;
			}
			for (int j = 0; j < num2; j++)
			{
				string text6 = "";
				if (j == num2 - 1)
				{
					text6 = text5.Substring(j * num3, (text5.Length % num3 != 0) ? (text5.Length % num3) : num3);
				}
				else
				{
					text6 = text5.Substring(j * num3, num3);
				}
				// Lines stack upward: the last line sits at 407 - num, level with the label at 405
				// - num, and each earlier line is 20 points higher. A 25-character value gives 3
				// lines at 447, 427 and 407, each minus num.
				directContent.ShowTextAligned(0, text6, pWriter.PdfWriterDoc.PageSize.Left + 128f, (float)(407 + (num2 - 1) * 20 - j * 20 - num), 0f);
			}
			// Same wrapping and upward stacking, placed in the right-hand column.
			text5 = xmData.Ztbxx.DicData["造价咨询人"];
			directContent.ShowTextAligned(0, "造 价 咨 询 人：", pWriter.PdfWriterDoc.PageSize.Left + 300f, (float)(405 - num), 0f);
			num3 = 10;
			if (text5.Length % num3 == 0)
			{
				num2 = text5.Length / num3;
			}
			else
			{
				num2 = text5.Length / num3 + 1;
			}
			for (int k = 0; k < num2; k++)
			{
				string text7 = "";
				if (k == num2 - 1)
				{
					text7 = text5.Substring(k * num3, (text5.Length % num3 != 0) ? (text5.Length % num3) : num3);
				}
				else
				{
					text7 = text5.Substring(k * num3, num3);
				}
				directContent.ShowTextAligned(0, text7, pWriter.PdfWriterDoc.PageSize.Left + 390f, (float)(407 + (num2 - 1) * 20 - k * 20 - num), 0f);
			}
			text5 = xmData.Ztbxx.DicData["法定代表人"];
			directContent.ShowTextAligned(0, "法定代表人：", pWriter.PdfWriterDoc.PageSize.Left + 29f, (float)(305 - num), 0f);
			directContent.ShowTextAligned(0, "（或签章）：", pWriter.PdfWriterDoc.PageSize.Left + 29f, (float)(285 - num), 0f);
			num3 = 10;
			if (text5.Length % num3 == 0)
			{
				num2 = text5.Length / num3;
			}
			else
			{
				num2 = text5.Length / num3 + 1;
			}
			for (int l = 0; l < num2; l++)
			{
				string text8 = "";
				if (l == num2 - 1)
				{
					text8 = text5.Substring(l * num3, (text5.Length % num3 != 0) ? (text5.Length % num3) : num3);
				}
				else
				{
					text8 = text5.Substring(l * num3, num3);
				}
				directContent.ShowTextAligned(0, text8, pWriter.PdfWriterDoc.PageSize.Left + 124f, (float)(287 + (num2 - 1) * 20 - l * 20 - num), 0f);
			}
			text5 = xmData.Ztbxx.DicData["法定代表人1"];
			directContent.ShowTextAligned(0, "法定代表人：", pWriter.PdfWriterDoc.PageSize.Left + 300f, (float)(305 - num), 0f);
			directContent.ShowTextAligned(0, "（或签章）：", pWriter.PdfWriterDoc.PageSize.Left + 300f, (float)(285 - num), 0f);
			num3 = 10;
			if (text5.Length % num3 == 0)
			{
				num2 = text5.Length / num3;
			}
			else
			{
				num2 = text5.Length / num3 + 1;
			}
			for (int m = 0; m < num2; m++)
			{
				string text9 = "";
				if (m == num2 - 1)
				{
					text9 = text5.Substring(m * num3, (text5.Length % num3 != 0) ? (text5.Length % num3) : num3);
				}
				else
				{
					text9 = text5.Substring(m * num3, num3);
				}
				directContent.ShowTextAligned(0, text9, pWriter.PdfWriterDoc.PageSize.Left + 390f, (float)(287 + (num2 - 1) * 20 - m * 20 - num), 0f);
			}
			text5 = xmData.Ztbxx.DicData["造价工程师1"];
			// Both 造价工程师 blocks stack their values upward from 167 - num.
			directContent.ShowTextAligned(0, "造价工程师：", pWriter.PdfWriterDoc.PageSize.Left + 50f, (float)(165 - num), 0f);
			num3 = 10;
			if (text5.Length % num3 == 0)
			{
				num2 = text5.Length / num3;
			}
			else
			{
				num2 = text5.Length / num3 + 1;
			}
			for (int n = 0; n < num2; n++)
			{
				string text10 = "";
				if (n == num2 - 1)
				{
					text10 = text5.Substring(n * num3, (text5.Length % num3 != 0) ? (text5.Length % num3) : num3);
				}
				else
				{
					text10 = text5.Substring(n * num3, num3);
				}
				directContent.ShowTextAligned(0, text10, pWriter.PdfWriterDoc.PageSize.Left + 125f, (float)(167 + (num2 - 1) * 20 - n * 20 - num), 0f);
			}
			text5 = xmData.Ztbxx.DicData["造价工程师2"];
			directContent.ShowTextAligned(0, "造价工程师：", pWriter.PdfWriterDoc.PageSize.Left + 320f, (float)(165 - num), 0f);
			num3 = 10;
			if (text5.Length % num3 == 0)
			{
				num2 = text5.Length / num3;
			}
			else
			{
				num2 = text5.Length / num3 + 1;
			}
			for (int num4 = 0; num4 < num2; num4++)
			{
				string text11 = "";
				if (num4 == num2 - 1)
				{
					text11 = text5.Substring(num4 * num3, (text5.Length % num3 != 0) ? (text5.Length % num3) : num3);
				}
				else
				{
					text11 = text5.Substring(num4 * num3, num3);
				}
				directContent.ShowTextAligned(0, text11, pWriter.PdfWriterDoc.PageSize.Left + 395f, (float)(167 + (num2 - 1) * 20 - num4 * 20 - num), 0f);
			}
			// num5 is 0 here, so the date row sits at 115 - num.
			int num5 = 0;
			directContent.ShowTextAligned(0, "编制时间：", pWriter.PdfWriterDoc.PageSize.Left + 42f, (float)(115 - num - num5), 0f);
			string text12 = xmData.Ztbxx.DicData["开标时间"];
			// A non-empty date string is parsed by Convert.ToDateTime under the current culture
			// and rewritten as yyyy年MM月dd日; an empty one is drawn empty, and one that cannot be
			// parsed throws FormatException.
			if (text12 != "")
			{
				DateTime dateTime = System.Convert.ToDateTime(text12);
				text12 = dateTime.ToString("yyyy年MM月dd日");
			}
			directContent.ShowTextAligned(0, text12, pWriter.PdfWriterDoc.PageSize.Left + 142f, (float)(115 - num - num5), 0f);
			directContent.ShowTextAligned(0, "复核时间：", pWriter.PdfWriterDoc.PageSize.Left + 315f, (float)(115 - num - num5), 0f);
			string text13 = xmData.Ztbxx.DicData["复核时间"];
			// Same parsing and formatting rule as the 开标时间 value.
			if (text13 != "")
			{
				text13 = System.Convert.ToDateTime(text13).ToString("yyyy年MM月dd日");
			}
			directContent.ShowTextAligned(0, text13, pWriter.PdfWriterDoc.PageSize.Left + 415f, (float)(115 - num - num5), 0f);
			// Smaller 10 pt captions placed beside the signature blocks, shifted by num like
			// everything else.
			directContent.SetFontAndSize(pWriter.GetBaseFont(), 10f);
			directContent.ShowTextAligned(0, "（主要负责人）", pWriter.PdfWriterDoc.PageSize.Left + 172f, (float)(395 - num), 0f);
			directContent.ShowTextAligned(0, "（主要负责人）", pWriter.PdfWriterDoc.PageSize.Left + 440f, (float)(395 - num), 0f);
			directContent.ShowTextAligned(0, "（签字盖章）", pWriter.PdfWriterDoc.PageSize.Left + 172f, (float)(275 - num), 0f);
			directContent.ShowTextAligned(0, "（签字盖章）", pWriter.PdfWriterDoc.PageSize.Left + 440f, (float)(275 - num), 0f);
			directContent.ShowTextAligned(0, "（造价员）", pWriter.PdfWriterDoc.PageSize.Left + 138f, (float)(155 - num), 0f);
			directContent.ShowTextAligned(0, "（造价员）", pWriter.PdfWriterDoc.PageSize.Left + 410f, (float)(155 - num), 0f);
			// Closes the text block opened by BeginText.
			directContent.EndText();
		}
	}
}
