/*
 * Renders one item's summary block into a 15-column PDF table. The item's filtered child rows are
 * looked up in the report's summary list, and only those whose summary row carries a specific flag
 * value are written. A first pass counts those rows so that the leading cell can span the whole
 * block. A second pass writes one detail row per match and adds each amount to one of two totals.
 * Two closing rows show the differences between item-level figures and those totals, followed by a
 * full-width closing cell.
 */
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using iTextSharp.text;
using System.Runtime.CompilerServices;
using iTextSharp.text.pdf;
using PdfWriting;
namespace PdfReports2
{
	internal partial class ReportPdfWriter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteSummaryTable(ReportData reportData, PdfReportWriter writer, PdfPTable table, QingBiaoData item, Font font)
		{
			// The filter delegate is created on first use and stored in a static field, so later
			// calls reuse it.
			List<QingBiaoData> rcjRows = item.ListRcj.Where(PredicateCache.ReportFilter257 ?? (PredicateCache.ReportFilter257 = new Func<QingBiaoData, bool>(PredicateCache.SharedInstance.DicDataEqualsValue))).ToList();
			// Counting before writing is needed because the leading cell's row span must be known
			// when it is added.
			int matchCount = 0;
			foreach (QingBiaoData rcjRow in rcjRows)
			{
				RcjIdTextMatcher matcher = new RcjIdTextMatcher();
				matcher.BaseRecord = rcjRow;
				// FirstOrDefault yields null when nothing matches, and the null check below then
				// skips the row.
				QingBiaoData summaryRow = reportData.ListRcjhzMx.FirstOrDefault(new Func<QingBiaoData, bool>(matcher.MatchesRcjIdText));
				if ((object)summaryRow != null && summaryRow.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12562)] == Resources.NativeCryptoHelper.DecryptPayloadText(14214))
				{
					matchCount++;
				}
			}
			// Span is one header row, one row per match and two difference rows; for example, 2
			// matches give a span of 5.
			int rowSpan = matchCount + 3;
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20930), rowSpan, 1, 1, 5, font);
			// Widths in this header row are 1+7+1+1+1+2+1+1, which fills all 15 columns.
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20954), 1, 7, 1, 5, font);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, font);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5, font);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(26734), 1, 1, 1, 5, font);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(26748), 1, 2, 1, 5, font);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21022), 1, 1, 1, 5, font);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21040), 1, 1, 1, 5, font);
			string nameText = "";
			string unitText = "";
			decimal unitPrice = 0m;
			decimal amount = 0m;
			decimal secondTotal = 0m;
			decimal firstTotal = 0m;
			foreach (QingBiaoData rcjRow in rcjRows)
			{
				DetailRowMatcher matcher = new DetailRowMatcher();
				matcher.BaseRecord = rcjRow;
				QingBiaoData summaryRow = reportData.ListRcjhzMx.FirstOrDefault(new Func<QingBiaoData, bool>(matcher.MatchesRcjIdTextOnly));
				if ((object)summaryRow != null && summaryRow.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12562)] == Resources.NativeCryptoHelper.DecryptPayloadText(14214))
				{
					// These locals are overwritten on every match and are not reset between rows.
					nameText = summaryRow.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)] + summaryRow.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12290)];
					unitText = summaryRow.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)];
					unitPrice = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(summaryRow.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12366)]);
					// The amount comes from the item's own child row, while the name, unit and
					// unit price come from the matched summary row.
					amount = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(matcher.BaseRecord.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]);
					writer.ugAfANVI80(table, nameText, 1, 7, 0, 5, font, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
					writer.ugAfANVI80(table, unitText, 1, 1, 1, 5, font, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
					writer.AddTableCell(table, matcher.BaseRecord.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20646)], 1, 1, 2, 5, font);
					// This comparison picks which column pair receives the price and amount: the
					// first pair has a two-column amount and the second a one-column amount. The
					// other pair is filled with blanks so that each detail row stays 14 columns
					// wide beside the spanned first cell.
					if (matcher.BaseRecord.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18024)] == Resources.NativeCryptoHelper.DecryptPayloadText(11444))
					{
						firstTotal += amount;
						writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(unitPrice, 2).ToString(), 1, 1, 2, 5, font);
						writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(amount, 2).ToString(), 1, 2, 2, 5, font);
						writer.AddTableCell(table, "", 1, 1, 0, 5, font);
						writer.AddTableCell(table, "", 1, 1, 0, 5, font);
					}
					else
					{
						secondTotal += amount;
						writer.AddTableCell(table, "", 1, 1, 0, 5, font);
						writer.AddTableCell(table, "", 1, 2, 0, 5, font);
						writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(unitPrice, 2).ToString(), 1, 1, 2, 5, font);
						writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(amount, 2).ToString(), 1, 1, 2, 5, font);
					}
				}
			}
			decimal unitCost = 0m;
			decimal quantity = 0m;
			decimal firstDifference = 0m;
			decimal secondDifference = 0m;
			decimal baseDifference = 0m;
			decimal totalValue = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20788)]);
			unitCost = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)]);
			quantity = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
			// A zero quantity leaves unitCost at 0 rather than dividing, so baseDifference then
			// equals totalValue.
			if (quantity != decimal.Zero)
			{
				unitCost /= quantity;
			}
			else
			{
				unitCost = 0m;
			}
			// Example: totalValue 1000, field value 600 and quantity 3 give unitCost 200 and
			// baseDifference 800. With firstTotal 500 and secondTotal 150, firstDifference is 300
			// and secondDifference is 50.
			baseDifference = totalValue - unitCost;
			firstDifference = baseDifference - firstTotal;
			secondDifference = unitCost - secondTotal;
			// Each difference row uses a nine-column label plus 1+2+1+1 cells, matching the detail
			// rows' layout.
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21058), 1, 9, 1, 5, font);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, font);
			writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(firstDifference, 2).ToString(), 1, 2, 2, 5, font);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, font);
			writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(secondDifference, 2).ToString(), 1, 1, 2, 5, font);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21080), 1, 9, 1, 5, font);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, font);
			writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(baseDifference, 2).ToString(), 1, 2, 2, 5, font);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, font);
			writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(unitCost, 2).ToString(), 1, 1, 2, 5, font);
			// The final cell spans all 15 columns and closes the block.
			writer.AddCenteredCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21412), font, 1, 15);
		}
	}
}
