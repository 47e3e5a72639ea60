/*
 * Builds parts of a report table in an iTextSharp PdfPTable by adding cells one after another
 * through PdfReportWriter. The cells include a fixed block of header labels, a block with one row
 * per matching child of a parent QingBiaoData followed by totals, and a block listing the parent's
 * ListRcj entries followed by two summary rows. The three methods share no state. Each one only
 * appends cells, so its cell count and span arguments must fit the column layout of the table the
 * caller passes in. Numbers come from DicData text: an empty value is replaced by the text for id
 * 12942 before Convert.ToDecimal, so any other non-numeric text throws a FormatException.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriting;
using Resources;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace Alvorio.CreatePdf
{
	partial class GetReportData_FJ
	{
		/// <summary>
		/// Writes only fixed label cells. There are four cells passed 2 as the first span argument,
		/// two cells passed 4 as the second, and then the same four labels (ids 20710 to 20740)
		/// twice, one group of four under each of the two wide cells.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void InsertDeBt_HB13(PdfReportWriter pdfCommon, PdfPTable table, Font tableFont)
		{
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20654), 2, 1, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20666), 2, 1, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20682), 2, 1, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20694), 2, 1, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20702), 1, 4, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20756), 1, 4, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20710), 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20720), 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20730), 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20740), 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20710), 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20720), 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20730), 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20740), 1, 1, 1, 5, tableFont, null);
		}

		/// <summary>
		/// Writes one row per child of fbfxQd that passes IsDataType6First, then a totals row. Each
		/// child row holds three text cells, the child's share of the parent Sl, four unit values,
		/// and those four values scaled by the share. The filter delegate is cached in
		/// PredicateCache.QingBiaoFilter346 the first time it is needed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void InsertDeData_HB13(ReportData gc, PdfReportWriter pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
		{
			// d to d4 are overwritten on every pass from the parent's own fields, not the child's.
			// If no child matches, they stay zero and the totals row shows zeros for them.
			decimal d = default(decimal);
			decimal d2 = default(decimal);
			decimal d3 = default(decimal);
			decimal d4 = default(decimal);
			// d6 and d8 to d11 span all children. d6 sums a displayed column, d8 and d10 feed the
			// weighted average at 144, and d9 and d11 are simply overwritten on each pass.
			decimal d6 = default(decimal);
			decimal d7 = default(decimal);
			decimal d8 = default(decimal);
			decimal d9 = default(decimal);
			decimal d10 = default(decimal);
			decimal d11 = default(decimal);
			foreach (QingBiaoData item in fbfxQd.Children.Where(PredicateCache.QingBiaoFilter346 ?? (PredicateCache.QingBiaoFilter346 = PredicateCache.Instance.IsDataType6First)))
			{
				pdfCommon.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, tableFont, null);
				pdfCommon.AddStyledCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, tableFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
				pdfCommon.AddStyledCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, tableFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
				// Share of the parent quantity, for example item.Sl 3 over parent Sl 2 gives 1.5.
				// A parent Sl of zero gives a share of 0 instead of a DivideByZeroException.
				decimal num = item.Sl;
				decimal num2 = fbfxQd.Sl;
				d = Convert.ToDecimal((!(fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(20778)] == "")) ? fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(20778)] : NativeCryptoHelper.DecryptPayloadText(12942));
				d2 = Convert.ToDecimal((!(fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(20798)] == "")) ? fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(20798)] : NativeCryptoHelper.DecryptPayloadText(12942));
				d3 = Convert.ToDecimal((!(fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(20808)] == "")) ? fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(20808)] : NativeCryptoHelper.DecryptPayloadText(12942));
				d4 = Convert.ToDecimal((!(fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(20818)] == "")) ? fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(20818)] : NativeCryptoHelper.DecryptPayloadText(12942));
				if (num2 != 0m)
				{
					num /= num2;
				}
				else
				{
					num = default(decimal);
				}
				// Kept to six places so the scaled cells below stay precise, for example 1/3
				// becomes 0.333333.
				num = Math.Round(num, 6, MidpointRounding.AwayFromZero);
				pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(num.ToString()), 1, 1, 2, 5, tableFont, null);
				decimal d13 = default(decimal);
				decimal d14 = default(decimal);
				decimal d15 = default(decimal);
				decimal d16 = default(decimal);
				decimal d17 = default(decimal);
				List<QingBiaoData> listRcjhzMx = gc.ListRcjhzMx;
				decimal d18 = default(decimal);
				decimal d19 = default(decimal);
				// d14, d8 and d10 only change when the report's ListRcjhzMx has entries. Otherwise
				// d14 stays zero and the scaled cell at 125 shows zero.
				if (listRcjhzMx != null && listRcjhzMx.Count != 0)
				{
					foreach (QingBiaoData item2 in item.ListRcj)
					{
						// ItemHolder carries the current ListRcj entry so the two predicates can
						// compare each ListRcjhzMx record against it. Only the first match is
						// used.
						ItemHolder holder = new ItemHolder();
						holder.StateRecord = item2;
						QingBiaoData qingBiaoData = listRcjhzMx.Where(holder.MatchesStateTypes).FirstOrDefault();
						if (qingBiaoData != null)
						{
							// A Bh equal to one of these six codes adds Dj times the entry's Sl to
							// d13, and any other Bh adds it to d17. Each product is rounded to six
							// places before it is added.
							if (qingBiaoData.Bh == NativeCryptoHelper.DecryptPayloadText(26588) || qingBiaoData.Bh == NativeCryptoHelper.DecryptPayloadText(26612) || qingBiaoData.Bh == NativeCryptoHelper.DecryptPayloadText(26636) || qingBiaoData.Bh == NativeCryptoHelper.DecryptPayloadText(26660) || qingBiaoData.Bh == NativeCryptoHelper.DecryptPayloadText(26684) || qingBiaoData.Bh == NativeCryptoHelper.DecryptPayloadText(26708))
							{
								decimal dj = qingBiaoData.Dj;
								decimal sl = holder.StateRecord.Sl;
								d13 += Math.Round(dj * sl, 6, MidpointRounding.AwayFromZero);
							}
							else
							{
								decimal dj3 = qingBiaoData.Dj;
								decimal sl3 = holder.StateRecord.Sl;
								d17 += Math.Round(dj3 * sl3, 6, MidpointRounding.AwayFromZero);
							}
						}
						// This second lookup is independent of the first. Its match adds the
						// entry's Sl to d18 and the unrounded Dj times Sl to d15.
						QingBiaoData qingBiaoData2 = listRcjhzMx.Where(holder.MatchesStateTypeFilter).FirstOrDefault();
						if (qingBiaoData2 != null)
						{
							decimal dj2 = qingBiaoData2.Dj;
							decimal sl2 = holder.StateRecord.Sl;
							d18 += sl2;
							d15 += dj2 * sl2;
						}
					}
					// The d13 group is rounded to two places and the d17 group to six. For
					// example, 10.005 and 2.1234567 give 10.01 + 2.123457 = 12.133457.
					d14 = Math.Round(d13, 2, MidpointRounding.AwayFromZero) + Math.Round(d17, 6, MidpointRounding.AwayFromZero);
					// Weighting by the child's Sl builds the numerator d8 and denominator d10 of
					// the average written after the loop.
					d10 += d18 * item.Sl;
					d8 += d15 * item.Sl;
				}
				// The child's own values use the same four keys as the parent values read at 58 to
				// 61, and d16 combines the last two just as d3 + d4 does in the totals row.
				d19 = Convert.ToDecimal((!(item.DicData[NativeCryptoHelper.DecryptPayloadText(20778)] == "")) ? item.DicData[NativeCryptoHelper.DecryptPayloadText(20778)] : NativeCryptoHelper.DecryptPayloadText(12942));
				d9 = Convert.ToDecimal((!(item.DicData[NativeCryptoHelper.DecryptPayloadText(20798)] == "")) ? item.DicData[NativeCryptoHelper.DecryptPayloadText(20798)] : NativeCryptoHelper.DecryptPayloadText(12942));
				decimal d20 = Convert.ToDecimal((!(item.DicData[NativeCryptoHelper.DecryptPayloadText(20808)] == "")) ? item.DicData[NativeCryptoHelper.DecryptPayloadText(20808)] : NativeCryptoHelper.DecryptPayloadText(12942));
				d11 = Convert.ToDecimal((!(item.DicData[NativeCryptoHelper.DecryptPayloadText(20818)] == "")) ? item.DicData[NativeCryptoHelper.DecryptPayloadText(20818)] : NativeCryptoHelper.DecryptPayloadText(12942));
				d16 = d20 + d11;
				pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(d19, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont, null);
				pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(d14, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont, null);
				pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(d9, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont, null);
				pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(d16, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont, null);
				// These four scaled cells are the unit values times the six-place share, each
				// rounded to two places.
				pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(d19 * num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont, null);
				pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(d14 * num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont, null);
				pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(d9 * num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont, null);
				pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(d16 * num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont, null);
				// The rounded product is summed, not the raw one, so the total at 134 equals the
				// sum of the displayed cells in that column.
				d6 += Math.Round(d14 * num, 2, MidpointRounding.AwayFromZero);
				d7 += Convert.ToDecimal((!(item.DicData[NativeCryptoHelper.DecryptPayloadText(15814)] == "")) ? item.DicData[NativeCryptoHelper.DecryptPayloadText(15814)] : NativeCryptoHelper.DecryptPayloadText(12942));
			}
			// Totals row: two labels, the parent's d, the summed d6, the parent's d2, and the
			// parent's d3 + d4.
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20846), 1, 4, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20858), 1, 4, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(d, 2).ToString()), 1, 1, 2, 5, tableFont, null);
			pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(d6, 2).ToString()), 1, 1, 2, 5, tableFont, null);
			pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(d2, 2).ToString()), 1, 1, 2, 5, tableFont, null);
			pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(d3 + d4, 2).ToString()), 1, 1, 2, 5, tableFont, null);
			decimal d21 = default(decimal);
			// Weighted average d8 / d10. For example, child A has d15 20, d18 2 and Sl 1, and
			// child B has d15 15, d18 1 and Sl 2. That gives d8 = 50 and d10 = 4, so the cell
			// shows 12.5. A zero d10 gives 0.
			if (d10 == 0m)
			{
				d21 = default(decimal);
			}
			else
			{
				d21 = d8 / d10;
			}
			// The text for id 20882 is appended to the formatted number in the same cell.
			pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(d21, 2).ToString()) + NativeCryptoHelper.DecryptPayloadText(20882), 1, 4, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20894), 1, 4, 1, 5, tableFont, null);
			decimal d22 = default(decimal);
			decimal num3 = default(decimal);
			// Parent field 17690 divided by the parent Sl, for example 500 / 4 gives 125, and a
			// zero Sl gives 0.
			d22 = Convert.ToDecimal((!(fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(17690)] == "")) ? fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(17690)] : NativeCryptoHelper.DecryptPayloadText(12942));
			num3 = fbfxQd.Sl;
			if (num3 != 0m)
			{
				d22 /= num3;
			}
			else
			{
				d22 = default(decimal);
			}
			pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(d22, 2, MidpointRounding.AwayFromZero).ToString()), 1, 5, 2, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20910), 1, 8, 1, 5, tableFont, null);
			// This value is passed through ConvertToJe as raw text with no numeric parsing, so an
			// empty value is not replaced here.
			pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 4, 1, 5, tableFont, null);
		}

		/// <summary>
		/// Lists each ListRcj entry of the parent with its DicData columns, then adds two summary
		/// rows built from the column sums and the parent's field 20788.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void InsertClfMx_HB13(ReportData gc, PdfReportWriter pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
		{
			List<QingBiaoData> list = fbfxQd.ListRcj.ToList();
			// The first cell's span argument covers the heading row, one row per entry and the two
			// summary rows, so 4 entries give 7.
			int cellrow = list.Count + 3;
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20930), cellrow, 1, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20954), 1, 5, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(26734), 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(26748), 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21022), 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21040), 1, 1, 1, 5, tableFont, null);
			decimal d = default(decimal);
			decimal d2 = default(decimal);
			foreach (QingBiaoData item in list)
			{
				pdfCommon.AddStyledCell(table, item.Mc, 1, 5, 0, 5, tableFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
				pdfCommon.AddStyledCell(table, item.Dw, 1, 1, 1, 5, tableFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
				pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(item.Sl.ToString()), 1, 1, 2, 5, tableFont, null);
				// d and d2 sum the same fields that are shown at 188 and 190, with empty values
				// counted through the 12942 fallback.
				d += Convert.ToDecimal((!(item.DicData[NativeCryptoHelper.DecryptPayloadText(26762)] == "")) ? item.DicData[NativeCryptoHelper.DecryptPayloadText(26762)] : NativeCryptoHelper.DecryptPayloadText(12942));
				d2 += Convert.ToDecimal((!(item.DicData[NativeCryptoHelper.DecryptPayloadText(26774)] == "")) ? item.DicData[NativeCryptoHelper.DecryptPayloadText(26774)] : NativeCryptoHelper.DecryptPayloadText(12942));
				pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(26790)]), 1, 1, 2, 5, tableFont, null);
				pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(26762)]), 1, 1, 2, 5, tableFont, null);
				pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(26802)]), 1, 1, 2, 5, tableFont, null);
				pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(26774)]), 1, 1, 2, 5, tableFont, null);
			}
			decimal num = fbfxQd.Sl;
			decimal num2 = Convert.ToDecimal((!(fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(20788)] == "")) ? fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(20788)] : NativeCryptoHelper.DecryptPayloadText(12942));
			decimal d3 = default(decimal);
			// With a zero parent Sl, d3 is 0 but d2 keeps its undivided sum, so the cell at 208
			// shows the negated sum.
			if (num == 0m)
			{
				d3 = default(decimal);
			}
			else
			{
				// d3 is rounded to two places while d2 keeps full precision, so d3 - d2 at 208 is
				// the rounding remainder. For example, 10 / 3 gives 3.33 minus 3.3333..., about
				// -0.0033 before MathRound.
				d3 = Math.Round(d2 / num, 2, MidpointRounding.AwayFromZero);
				d2 /= num;
			}
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21058), 1, 7, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, tableFont, null);
			// The first summary row shows num2 less both d3 and the d column sum. The second, from
			// 209, shows num2 less d3 and then d3 itself.
			pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(num2 - d3 - d, 2).ToString()), 1, 1, 2, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(d3 - d2, 2).ToString()), 1, 1, 2, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21080), 1, 7, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(num2 - d3, 2).ToString()), 1, 1, 2, 5, tableFont, null);
			pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(d3, 2).ToString()), 1, 1, 2, 5, tableFont, null);
			// Closes the block with one centered cell, passing 15 as its last argument.
			pdfCommon.AddCenteredCell(table, NativeCryptoHelper.DecryptPayloadText(21412), tableFont, 1, 15);
		}
	}
}
