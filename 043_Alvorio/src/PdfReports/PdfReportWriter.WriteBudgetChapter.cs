/*
 * Builds two report chapters as iTextSharp tables inside a new section of the given chapter: a
 * grouped cost table with subtotals, and a flat rate table. Each method adds a centred title, then
 * a line naming the project from `m.Mc` and `m.Bh`, then fonts taken from the report entry's
 * header and content settings. Table rows come from `m.ListQtxmEx`, filtered by a cached
 * predicate. An optional sum row, chosen by `p.ReportTableSum.IsPrint`, closes each table. The
 * table is added to the section, and a page break is requested so the next chapter starts on a
 * fresh page.
 */
using System;
using System.Linq;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Drawing;

namespace PdfReports
{
	internal partial class PdfReportWriter
	{
		/// <summary>
		/// NoInlining keeps this method as its own call frame instead of letting the JIT merge it
		/// into callers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteBudgetChapter(ReportData m, Chapter o, ReportModels.ReportEntry p, PdfWriting.PdfReportWriter s)
		{
			s.SetLevel(1);
			Section section = s.AddSection2(p.ReportChapter, 1, o);
			// Unlike the summary chapter, the title font here is fixed at 18 points, style 1,
			// black, rather than read from `p.ReportTitle`.
			iTextSharp.text.Paragraph paragraph = new iTextSharp.text.Paragraph(p.ReportTitle.Title, s.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 18f, 1, Alvorio.CreatePdf.Color.BLACK));
			paragraph.Alignment = 1;
			section.Add(paragraph);
			Phrase phrase = new Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(20544), s.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
			// The chunk joins the name `m.Mc` and the code `m.Bh` with two fixed text pieces
			// fetched by id, and is appended after the phrase's own lead-in text.
			Chunk chunk = new Chunk(m.Mc + Resources.NativeCryptoHelper.DecryptPayloadText(17062) + m.Bh + Resources.NativeCryptoHelper.DecryptPayloadText(17068), s.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
			phrase.Add(chunk);
			section.Add(phrase);
			// Eight relative widths give eight columns, so every body row below must add up to
			// eight cells' worth of span, or iTextSharp will shift later cells into the wrong row.
			float[] array = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
			iTextSharp.text.Font font = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
			iTextSharp.text.Font font2 = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
			PdfPTable pdfPTable = s.CreateTable(array);
			// One header row makes iTextSharp repeat the heading row when the table breaks across
			// pages.
			pdfPTable.HeaderRows = 1;
			s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(37794), 1, 1, 1, 5, font, null);
			s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, 1, 5, font, null);
			s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, font, null);
			s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(37802), 1, 1, 1, 5, font, null);
			s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(37814), 1, 1, 1, 5, font, null);
			s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(40394), 1, 1, 1, 5, font, null);
			// The two-column inner table holds a stacked heading: a first cell spanning both
			// columns, then two sub-headings beneath it.
			array = new float[] { 2f, 2f };
			PdfPTable pdfPTable2 = s.CreateTable(array);
			s.AddTableCell(pdfPTable2, Resources.NativeCryptoHelper.DecryptPayloadText(37826), 1, 2, 1, 5, font, null);
			s.AddTableCell(pdfPTable2, Resources.NativeCryptoHelper.DecryptPayloadText(37840), 1, 1, 1, 5, font, null);
			s.AddTableCell(pdfPTable2, Resources.NativeCryptoHelper.DecryptPayloadText(37848), 1, 1, 1, 5, font, null);
			// The nested heading table becomes one cell of the outer table and completes the
			// eight-column header row.
			s.AddElementCell(pdfPTable, pdfPTable2, 1, 2);
			decimal num;
			decimal num2;
			decimal num3;
			// `num5` is the grand total over all shown groups. It holds unrounded sums and is
			// rounded only when the sum row prints.
			decimal num5 = 0m;
			// The predicate delegate is built once on first use and stored in
			// `PredicateCache.ItemFilter13`, so later calls reuse it.
			foreach (QingBiaoData qingBiaoData in m.ListQtxmEx.Where(PredicateCache.ItemFilter13 ?? (PredicateCache.ItemFilter13 = new Func<QingBiaoData, bool>(PredicateCache.Instance.IsDataType13))))
			{
				// The three group accumulators are reset for every entry, so each subtotal covers
				// only that entry's children.
				num = 0m;
				num2 = 0m;
				num3 = 0m;
				// The entry's type field, read from `DicData`, picks one of four layouts. The
				// first three branches are identical except for their accumulator and subtotal
				// label.
				if (qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(25864)].ToString() == Resources.NativeCryptoHelper.DecryptPayloadText(14194))
				{
					// Group row: code, name, four blanks, the entry's own `Hj`, and a blank, which
					// makes eight cells.
					s.AddTableCell(pdfPTable, qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, font2, null);
					s.AddTableCell(pdfPTable, qingBiaoData.Mc, 1, 1, 0, 5, font2, null);
					s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
					s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
					s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
					s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
					// This row shows the parent's stored `Hj`, while the subtotal row below shows
					// the sum of the children's `Hj`. The two are computed independently.
					s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData.Hj.ToString()), 1, 1, 1, 5, font2, null);
					s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
					// Each child row is also eight cells: code, name, unit, quantity, blank, unit
					// price, amount, blank.
					foreach (QingBiaoData qingBiaoData2 in qingBiaoData.Children)
					{
						s.AddTableCell(pdfPTable, qingBiaoData2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, font2, null);
						s.AddTableCell(pdfPTable, qingBiaoData2.Mc, 1, 1, 0, 5, font2, null);
						s.AddTableCell(pdfPTable, qingBiaoData2.Dw, 1, 1, 1, 5, font2, null);
						
						// Quantity is rounded to six places before formatting, while price and
						// amount are formatted as stored.
						s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(qingBiaoData2.Sl, 6).ToString()), 1, 1, 2, 5, font2, null);
						
						// Only the child amounts feed the subtotal. For example, children with
						// `Hj` 100 and 250.5 give `num2` = 350.5.
						num2 += qingBiaoData2.Hj;
						s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
						s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData2.Dj.ToString()), 1, 1, 1, 5, font2, null);
						s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData2.Hj.ToString()), 1, 1, 1, 5, font2, null);
						s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
					}
					
					// Subtotal label spans six columns; with the value and trailing blank the row
					// again totals eight.
					s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(22044), 1, 6, 1, 5, font2, null);
					
					// The unrounded subtotal is added to the grand total. The subtotal is rounded
					// to two places only for display on the next line.
					num5 += num2;
					s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(num2, 2).ToString()), 1, 1, 1, 5, font2, null);
					s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
				}
				else if (qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(25864)].ToString() == Resources.NativeCryptoHelper.DecryptPayloadText(14214))
				{
					s.AddTableCell(pdfPTable, qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, font2, null);
					s.AddTableCell(pdfPTable, qingBiaoData.Mc, 1, 1, 0, 5, font2, null);
					s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
					s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
					s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
					s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
					s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData.Hj.ToString()), 1, 1, 1, 5, font2, null);
					s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
					// Same child layout as the first branch, accumulating into `num` instead.
					foreach (QingBiaoData qingBiaoData3 in qingBiaoData.Children)
					{
						s.AddTableCell(pdfPTable, qingBiaoData3.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, font2, null);
						s.AddTableCell(pdfPTable, qingBiaoData3.Mc, 1, 1, 0, 5, font2, null);
						s.AddTableCell(pdfPTable, qingBiaoData3.Dw, 1, 1, 1, 5, font2, null);
						s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(qingBiaoData3.Sl, 6).ToString()), 1, 1, 2, 5, font2, null);
						num += qingBiaoData3.Hj;
						s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
						s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData3.Dj.ToString()), 1, 1, 1, 5, font2, null);
						s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData3.Hj.ToString()), 1, 1, 1, 5, font2, null);
						s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
					}
					// Subtotal row for this group type, with its own label text; 6 + 1 + 1 spans
					// keep the eight-column shape.
					s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(22056), 1, 6, 1, 5, font2, null);
					num5 += num;
					s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(num, 2).ToString()), 1, 1, 1, 5, font2, null);
					s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
				}
				else if (qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(25864)].ToString() == Resources.NativeCryptoHelper.DecryptPayloadText(18910))
				{
					s.AddTableCell(pdfPTable, qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, font2, null);
					s.AddTableCell(pdfPTable, qingBiaoData.Mc, 1, 1, 0, 5, font2, null);
					s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
					s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
					s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
					s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
					s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData.Hj.ToString()), 1, 1, 1, 5, font2, null);
					s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
					// Same child layout again, accumulating into `num3`.
					foreach (QingBiaoData qingBiaoData4 in qingBiaoData.Children)
					{
						s.AddTableCell(pdfPTable, qingBiaoData4.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, font2, null);
						s.AddTableCell(pdfPTable, qingBiaoData4.Mc, 1, 1, 0, 5, font2, null);
						s.AddTableCell(pdfPTable, qingBiaoData4.Dw, 1, 1, 1, 5, font2, null);
						s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(qingBiaoData4.Sl, 6).ToString()), 1, 1, 2, 5, font2, null);
						num3 += qingBiaoData4.Hj;
						s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
						s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData4.Dj.ToString()), 1, 1, 1, 5, font2, null);
						s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData4.Hj.ToString()), 1, 1, 1, 5, font2, null);
						s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
					}
					// Subtotal row for the third group type, built the same way as the other two.
					s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(24344), 1, 6, 1, 5, font2, null);
					num5 += num3;
					s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(num3, 2).ToString()), 1, 1, 1, 5, font2, null);
					s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
				}
				else
				{
					// Entries whose type matches none of the four values are skipped entirely.
					// They add no row and nothing to `num5`.
					if (!(qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(25864)].ToString() == Resources.NativeCryptoHelper.DecryptPayloadText(14230)))
					{
						continue;
					}
					// Single-line item: code, a separator and a second text field merged into one
					// six-column cell. Children are not read here.
					s.AddTableCell(pdfPTable, qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(11678)] + Resources.NativeCryptoHelper.DecryptPayloadText(24356) + qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 6, 0, 5, font2, null);
					// For this type the entry's own `Hj` goes straight into the grand total, since
					// there is no child sum.
					num5 += qingBiaoData.Hj;
					s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData.Hj.ToString()), 1, 1, 1, 5, font2, null);
					s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font2, null);
				}
			}
			// The sum row is optional, but `num5` is computed either way. Its spans of 6 + 1 + 1
			// match the eight columns.
			if (p.ReportTableSum.IsPrint)
			{
				iTextSharp.text.Font font3 = s.CreateFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
				s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(37856), 1, 6, 1, 5, font3, null);
				s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(num5, 2).ToString()), 1, 1, 1, 5, font3, null);
				s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, font3, null);
			}
			// The table is attached only after all rows are added, so the section receives the
			// finished table.
			s.AddElementToSection(pdfPTable, section);
			// Requests a page break after this chapter, so the following content begins on a new
			// page.
			section.NewPage();
		}

		/// <summary>
		/// NoInlining keeps this method as a separate call frame, as for the budget chapter.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteSummaryChapter2(ReportData m, Chapter o, ReportModels.ReportEntry p, PdfWriting.PdfReportWriter s)
		{
			s.SetLevel(1);
			Section section = s.AddSection2(p.ReportChapter, 1, o);
			// Here the title uses the font, size, style and colour configured in `p.ReportTitle`.
			iTextSharp.text.Paragraph paragraph = new iTextSharp.text.Paragraph(p.ReportTitle.Title, s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
			paragraph.Alignment = 1;
			section.Add(paragraph);
			iTextSharp.text.Font font = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
			iTextSharp.text.Font font2 = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
			Phrase phrase = new Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(20544), s.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
			Chunk chunk = new Chunk(m.Mc + Resources.NativeCryptoHelper.DecryptPayloadText(17062) + m.Bh + Resources.NativeCryptoHelper.DecryptPayloadText(17068), s.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
			phrase.Add(chunk);
			section.Add(phrase);
			// Seven relative widths give seven columns, matching the seven header cells and the
			// seven cells per data row.
			float[] array = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f };
			PdfPTable pdfPTable = s.CreateTable(array);
			pdfPTable.HeaderRows = 1;
			s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, font, null);
			s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, 1, 5, font, null);
			s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(37864), 1, 1, 1, 5, font, null);
			s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(37882), 1, 1, 1, 5, font, null);
			s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(37500), 1, 1, 1, 5, font, null);
			s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(37894), 1, 1, 1, 5, font, null);
			s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(37582), 1, 1, 1, 5, font, null);
			// `num3` totals the same dictionary field that fills the last column, converted with
			// `ConvertToDecimal`.
			decimal num3 = 0m;
			// A second lazily cached predicate, `ItemFilter14`, selects the entries for this
			// table.
			foreach (QingBiaoData qingBiaoData in m.ListQtxmEx.Where(PredicateCache.ItemFilter14 ?? (PredicateCache.ItemFilter14 = new Func<QingBiaoData, bool>(PredicateCache.Instance.IsDataType14))))
			{
				// The total is accumulated before the row's cells are written. It uses the raw
				// converted value, not the formatted text shown in the cell.
				num3 += WriteCommon.ConvertToDecimal(qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]);
				s.AddTableCell(pdfPTable, qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, font2, null);
				s.AddTableCell(pdfPTable, qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, font2, null);
				s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, font2, null);
				s.AddTableCell(pdfPTable, qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22108)], 1, 1, 0, 5, font2, null);
				s.AddTableCell(pdfPTable, qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, font2, null);
				// The rate-like field is converted to decimal, rounded to four places, and then
				// formatted by `ConvertToFl`, unlike the amount columns.
				s.AddTableCell(pdfPTable, WriteCommon.ConvertToFl(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18922)]), 4).ToString()), 1, 1, 2, 5, font2, null);
				s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]), 1, 1, 2, 5, font2, null);
			}
			if (p.ReportTableSum.IsPrint)
			{
				iTextSharp.text.Font font3 = s.CreateFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
				// The total label spans six columns and the value takes the seventh, so the sum
				// row fits the seven-column layout without a trailing blank.
				s.AddTableCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(25774), 1, 6, 1, 5, font3, null);
				s.AddTableCell(pdfPTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(num3, 2).ToString()), 1, 1, 2, 5, font3, null);
			}
			// The finished table is attached to the section, and a page break follows, as in the
			// budget chapter.
			s.AddElementToSection(pdfPTable, section);
			section.NewPage();
		}
	}
}
