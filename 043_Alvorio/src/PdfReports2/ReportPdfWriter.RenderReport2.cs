/*
 * Renders one report section into a PDF chapter: a title, a caption line ending in the report's Mc
 * value, and a six-column table built from the ListQtxmEx rows that match a filter. A key in
 * reportData.DicData selects one of two branches, and each branch runs the same steps: filter
 * rows, set the page layout, add the section, write the header row, write one row per item, write
 * a balance row, optionally write a summary row, then attach the table and start a new page. If
 * the selector matches neither branch value, nothing is added to the chapter. Every cell goes
 * through the writer's AddTableCell or AddTextTableCell helpers.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.CreatePdf;
using System.Collections.Generic;
using PdfReports2;
using ReportModels;
using PdfWriting;
using Resources;
using DataBaseInterFace.Model;
namespace PdfReports2
{
	internal partial class ReportPdfWriter
	{
		/// <summary>
		/// NoInlining stops the JIT from inlining this method into its callers. All output goes
		/// into the given chapter through the writer, and nothing is returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RenderReport2(XmData project, ReportData reportData, Chapter chapter, ReportEntry entry, PdfReportWriter writer)
		{
			// checked makes integer arithmetic throw OverflowException instead of wrapping. The
			// decimal sums below throw on overflow either way.
			checked
			{
				// First branch: the selector value in reportData.DicData equals the text from key
				// 14194. The heading comes from the entry's ReportChapter and ReportTitle.
				if (reportData.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(14194))
				{
					QingBiaoData qingBiaoData = null;
					// Keeps only the extra items whose DicData value under key 22348 equals the
					// text from key 14310. ToList fixes the result, so the later Count and
					// indexing work on one snapshot.
					List<QingBiaoData> list = (from w in reportData.ListQtxmEx
                                               where w.DicData[NativeCryptoHelper.DecryptPayloadText(22348)] == NativeCryptoHelper.DecryptPayloadText(14310)
                                               select w).ToList();
					// The layout is set before AddSection2 creates the section, so the section is
					// opened under that layout.
					writer.SetPageLayout(1);
					Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);
					Paragraph paragraph = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
					// In iTextSharp, alignment 1 is Element.ALIGN_CENTER, so the title is
					// centered.
					paragraph.Alignment = 1;
					section.Add(paragraph);
					Font font = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
					Font font2 = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
					// The caption is the text from key 20544 followed by reportData.Mc. Both parts
					// use the same 9-point, style-0, black font named by key 20568, so they read
					// as one line.
					Phrase phrase = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9.0f, 0, Color.BLACK));
					Chunk chunk = new Chunk(reportData.Mc, writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9.0f, 0, Color.BLACK));
					phrase.Add(chunk);
					section.Add(phrase);
					// These widths are relative. They add up to 13, so the second column gets 4/13
					// (about 31%) of the table width, the first gets 1/13, and each of the other
					// four gets 2/13.
					float[] widths = new float[6]
					{
						1f,
						4f,
						2f,
						2f,
						2f,
						2f
					};
					PdfPTable pdfPTable = writer.CreateTable(widths);
					// One header row means iTextSharp repeats the first six cells at the top of
					// each page when the table runs onto more pages.
					pdfPTable.HeaderRows = 1;
					writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, font);
					writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(38146), 1, 1, 1, 5, font);
					writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(38276), 1, 1, 1, 5, font);
					writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(38290), 1, 1, 1, 5, font);
					writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(38310), 1, 1, 1, 5, font);
					writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(36362), 1, 1, 1, 5, font);
					// With no matching items, two fixed rows of six cells are written here and the
					// method returns. These two rows are written even when ReportTableSum.IsPrint
					// is false.
					if (list.Count == 0)
					{
						writer.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
						writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(25420), 1, 1, 1, 5, font2);
						writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(14194), 1, 1, 2, 5, font2);
						writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, font2);
						writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, font2);
						writer.AddTableCell(pdfPTable, "", 1, 1, 0, 5, font2);
						writer.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
						writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(25774), 1, 1, 1, 5, font2);
						writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(14194), 1, 1, 2, 5, font2);
						writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, font2);
						writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, font2);
						writer.AddTableCell(pdfPTable, "", 1, 1, 0, 5, font2);
						writer.AddElementToSection(pdfPTable, section);
						section.NewPage();
						return;
					}
					// Running total of the amounts under key 22254. The balance row below uses it.
					decimal sum = default(decimal);
					for (int i = 0; i < list.Count(); i++)
					{
						qingBiaoData = list[i];
						writer.AddTableCell(pdfPTable, qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, font2);
						// The second column joins the values under keys 12252 and 12290 with the
						// text from key 13102 between them. AddTextTableCell is given one more
						// argument than AddTableCell, the text from key 26516.
						writer.AddTextTableCell(pdfPTable, qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + NativeCryptoHelper.DecryptPayloadText(13102) + qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(12290)], 1, 1, 0, 5, font2, NativeCryptoHelper.DecryptPayloadText(26516));
						writer.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(22254)]), 1, 1, 2, 5, font2);
						writer.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(22264)]), 1, 1, 2, 5, font2);
						writer.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(22272)]), 1, 1, 2, 5, font2);
						writer.AddTextTableCell(pdfPTable, qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, font2, NativeCryptoHelper.DecryptPayloadText(26516));
						// An empty amount is replaced by the text from key 12942 before
						// conversion. Convert.ToDecimal parses with the current culture and throws
						// FormatException on any other non-numeric text.
						sum += Convert.ToDecimal((qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(22254)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(22254)]);
					}
					writer.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2);
					writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(25420), 1, 1, 1, 5, font2);
					// The balance cell shows 1 minus the summed amounts. For example, amounts
					// "0.25" and "0.5" give a sum of 0.75, so the cell shows ConvertToJe("0.25").
					// If the amounts add up to more than 1, the balance is negative.
					writer.AddTableCell(pdfPTable, WriteCommon.ConvertToJe((decimal.One - sum).ToString()), 1, 1, 2, 5, font2);
					writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, font2);
					writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, font2);
					writer.AddTableCell(pdfPTable, "", 1, 1, 0, 5, font2);
					// The summary row is added only when IsPrint is set. Only its second cell uses
					// the ReportTableSum font.
					if (entry.ReportTableSum.IsPrint)
					{
						Font font3 = writer.CreateFont(entry.ReportTableSum.Font, entry.ReportTableSum.FontSize, entry.ReportTableSum.FontStyle, entry.ReportTableSum.FontColor);
						writer.AddTableCell(pdfPTable, "", 1, 1, 0, 5, font2);
						writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(25774), 1, 1, 1, 5, font3);
						writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(14194), 1, 1, 2, 5, font2);
						writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, font2);
						writer.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, font2);
						writer.AddTableCell(pdfPTable, "", 1, 1, 0, 5, font2);
					}
					// The table is attached only after all rows exist. NewPage then makes sure the
					// next content starts on a fresh page.
					writer.AddElementToSection(pdfPTable, section);
					section.NewPage();
					return;
				}
				// Second branch: the selector equals the text from key 12942. Its steps mirror the
				// first branch, but it uses a different filter value and a fixed title.
				if (reportData.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(12942))
				{
					QingBiaoData qingBiaoData2 = null;
					// Uses the same filter key as the first branch, matched against the text from
					// key 14200.
					List<QingBiaoData> list2 = (from w in reportData.ListQtxmEx
                                                where w.DicData[NativeCryptoHelper.DecryptPayloadText(22348)] == NativeCryptoHelper.DecryptPayloadText(14200)
                                                select w).ToList();
					writer.SetPageLayout(1);
					// The text from key 42352 is used both as the section name and as the centered
					// title. entry.ReportChapter and entry.ReportTitle.Title are not used here,
					// but the ReportTitle font settings still are.
					Section section2 = writer.AddSection2(NativeCryptoHelper.DecryptPayloadText(42352), 1, chapter);
					Paragraph paragraph2 = new Paragraph(NativeCryptoHelper.DecryptPayloadText(42352), writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
					paragraph2.Alignment = 1;
					section2.Add(paragraph2);
					Font font4 = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
					Font font5 = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
					Phrase phrase2 = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9.0f, 0, Color.BLACK));
					Chunk chunk2 = new Chunk(reportData.Mc, writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9.0f, 0, Color.BLACK));
					phrase2.Add(chunk2);
					section2.Add(phrase2);
					float[] widths2 = new float[6]
					{
						1f,
						4f,
						2f,
						2f,
						2f,
						2f
					};
					PdfPTable pdfPTable2 = writer.CreateTable(widths2);
					pdfPTable2.HeaderRows = 1;
					writer.AddTableCell(pdfPTable2, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, font4);
					writer.AddTableCell(pdfPTable2, NativeCryptoHelper.DecryptPayloadText(38146), 1, 1, 1, 5, font4);
					writer.AddTableCell(pdfPTable2, NativeCryptoHelper.DecryptPayloadText(38276), 1, 1, 1, 5, font4);
					writer.AddTableCell(pdfPTable2, NativeCryptoHelper.DecryptPayloadText(38290), 1, 1, 1, 5, font4);
					writer.AddTableCell(pdfPTable2, NativeCryptoHelper.DecryptPayloadText(38310), 1, 1, 1, 5, font4);
					writer.AddTableCell(pdfPTable2, NativeCryptoHelper.DecryptPayloadText(36362), 1, 1, 1, 5, font4);
					// Same two fixed rows as the first branch's empty case. The method returns
					// before the loop and ignores IsPrint.
					if (list2.Count == 0)
					{
						writer.AddTableCell(pdfPTable2, "", 1, 1, 1, 5, font5);
						writer.AddTableCell(pdfPTable2, NativeCryptoHelper.DecryptPayloadText(25420), 1, 1, 1, 5, font5);
						writer.AddTableCell(pdfPTable2, NativeCryptoHelper.DecryptPayloadText(14194), 1, 1, 2, 5, font5);
						writer.AddTableCell(pdfPTable2, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, font5);
						writer.AddTableCell(pdfPTable2, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, font5);
						writer.AddTableCell(pdfPTable2, "", 1, 1, 0, 5, font5);
						writer.AddTableCell(pdfPTable2, "", 1, 1, 1, 5, font5);
						writer.AddTableCell(pdfPTable2, NativeCryptoHelper.DecryptPayloadText(25774), 1, 1, 1, 5, font5);
						writer.AddTableCell(pdfPTable2, NativeCryptoHelper.DecryptPayloadText(14194), 1, 1, 2, 5, font5);
						writer.AddTableCell(pdfPTable2, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, font5);
						writer.AddTableCell(pdfPTable2, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, font5);
						writer.AddTableCell(pdfPTable2, "", 1, 1, 0, 5, font5);
						writer.AddElementToSection(pdfPTable2, section2);
						section2.NewPage();
						return;
					}
					// Sums the key 22254 amounts in the same way as the first branch.
					decimal sum2 = default(decimal);
					for (int j = 0; j < list2.Count(); j++)
					{
						qingBiaoData2 = list2[j];
						writer.AddTableCell(pdfPTable2, qingBiaoData2.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, font5);
						writer.AddTextTableCell(pdfPTable2, qingBiaoData2.DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + NativeCryptoHelper.DecryptPayloadText(13102) + qingBiaoData2.DicData[NativeCryptoHelper.DecryptPayloadText(12290)], 1, 1, 0, 5, font5, NativeCryptoHelper.DecryptPayloadText(26516));
						writer.AddTableCell(pdfPTable2, WriteCommon.ConvertToJe(qingBiaoData2.DicData[NativeCryptoHelper.DecryptPayloadText(22254)]), 1, 1, 2, 5, font5);
						writer.AddTableCell(pdfPTable2, WriteCommon.ConvertToJe(qingBiaoData2.DicData[NativeCryptoHelper.DecryptPayloadText(22264)]), 1, 1, 2, 5, font5);
						writer.AddTableCell(pdfPTable2, WriteCommon.ConvertToJe(qingBiaoData2.DicData[NativeCryptoHelper.DecryptPayloadText(22272)]), 1, 1, 2, 5, font5);
						writer.AddTextTableCell(pdfPTable2, qingBiaoData2.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, font5, NativeCryptoHelper.DecryptPayloadText(26516));
						// Empty amounts fall back to the text from key 12942, and parsing follows
						// the same culture rules as in the first branch.
						sum2 += Convert.ToDecimal((qingBiaoData2.DicData[NativeCryptoHelper.DecryptPayloadText(22254)] == "") ? NativeCryptoHelper.DecryptPayloadText(12942) : qingBiaoData2.DicData[NativeCryptoHelper.DecryptPayloadText(22254)]);
					}
					writer.AddTableCell(pdfPTable2, "", 1, 1, 1, 5, font5);
					writer.AddTableCell(pdfPTable2, NativeCryptoHelper.DecryptPayloadText(25420), 1, 1, 1, 5, font5);
					// The balance is again 1 minus the sum. For example, a single item of "1"
					// gives ConvertToJe("0").
					writer.AddTableCell(pdfPTable2, WriteCommon.ConvertToJe((decimal.One - sum2).ToString()), 1, 1, 2, 5, font5);
					writer.AddTableCell(pdfPTable2, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, font5);
					writer.AddTableCell(pdfPTable2, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, font5);
					writer.AddTableCell(pdfPTable2, "", 1, 1, 0, 5, font5);
					// The optional summary row matches the first branch's row cell for cell.
					if (entry.ReportTableSum.IsPrint)
					{
						Font font6 = writer.CreateFont(entry.ReportTableSum.Font, entry.ReportTableSum.FontSize, entry.ReportTableSum.FontStyle, entry.ReportTableSum.FontColor);
						writer.AddTableCell(pdfPTable2, "", 1, 1, 0, 5, font5);
						writer.AddTableCell(pdfPTable2, NativeCryptoHelper.DecryptPayloadText(25774), 1, 1, 1, 5, font6);
						writer.AddTableCell(pdfPTable2, NativeCryptoHelper.DecryptPayloadText(14194), 1, 1, 2, 5, font5);
						writer.AddTableCell(pdfPTable2, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, font5);
						writer.AddTableCell(pdfPTable2, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, font5);
						writer.AddTableCell(pdfPTable2, "", 1, 1, 0, 5, font5);
					}
					// This branch has no explicit return because it is the last step. When neither
					// branch matches, the method ends without adding a section.
					writer.AddElementToSection(pdfPTable2, section2);
					section2.NewPage();
				}
			}
		}
	}
}
