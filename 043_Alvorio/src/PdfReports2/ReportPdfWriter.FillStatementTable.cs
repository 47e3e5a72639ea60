/*
 * Writes one bill item's statement into an iTextSharp PdfPTable through
 * PdfReportWriter.AddTableCell, in a fixed top-to-bottom sequence. The sequence is header labels,
 * one line per child with its quantity share and scaled cost amounts, a totals line, then several
 * sections listing the resources used by the children. Each child's share is its Sl divided by the
 * bill item's Sl, and that share scales every amount and resource quantity shown. Rate columns
 * come from the children of the fee item accepted by a matcher for that child. Resource lines are
 * built from the entries in resources that each section's matcher accepts, merged by Bh. PdfPTable
 * places cells in the order they are added, so every call's position matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriting;

namespace PdfReports2
{
	internal partial class ReportPdfWriter
	{
		/// <summary>
		/// Fills the statement table for billItem and returns nothing; all output goes into table
		/// through writer, and the rows dictionaries are built and dropped inside this call.
		/// NoInlining keeps the JIT from inlining this method into its caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void FillStatementTable(QingBiaoData billItem, List<QingBiaoData> resources, List<QingBiaoData> feeItems, PdfPTable table, PdfReportWriter writer, Font font)
		{
			// Header cells: fixed labels alternate with billItem's fields, so each label text and
			// the field after it must stay paired in this order.
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20600), 1, 1, 1, 5, font, null);
			// Bh, Mc and Dw are written as they are, and Dj below goes through decimal.ToString
			// with no rounding or ConvertToJe, unlike the computed figures further down.
			writer.AddTableCell(table, billItem.Bh, 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20612), 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, billItem.Mc, 1, 5, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20624), 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, billItem.Dw, 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(27256), 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, billItem.Dj.ToString(), 1, 1, 1, 5, font, null);
			// Column heading cells follow. Their order has to stay in step with the value cells
			// written for each child below, or figures end up under the wrong label.
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20654), 4, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20666), 4, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20982), 4, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20694), 4, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52360), 1, 9, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52376), 2, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52390), 2, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20756), 2, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52404), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52418), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52432), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52454), 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(27936), 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52468), 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(14194), 2, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(14214), 2, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(18910), 2, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(14230), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(14252), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(14274), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21708), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21714), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(18916), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21720), 2, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(22864), 2, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(22910), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52484), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52498), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52484), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52520), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52484), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52542), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52564), 1, 1, 1, 5, font, null);
			// Nine running sums, one per summed column, start at zero; with no children the totals
			// line prints a rounded zero for each. The names do not follow column order: total6
			// collects amount10 and total7 collects amount8, matching where those amounts sit on
			// each child line.
			decimal total1 = default(decimal), total2 = default(decimal), total3 = default(decimal), total4 = default(decimal), total5 = default(decimal), total6 = default(decimal), total7 = default(decimal), total8 = default(decimal), total9 = default(decimal);
			// One table line per child of billItem, in the order of Children.
			foreach (QingBiaoData child in billItem.Children)
			{
				// ChildRow holds the child as Target so its MatchesDicDataKey2 method can act as
				// the predicate that picks this child's fee item below; the matching rule lives in
				// that type.
				ChildRow childMatch = new ChildRow();
				childMatch.Target = child;
				decimal share = 0m;
				// Guard against a zero Sl on the bill item: share then stays 0, so every scaled
				// amount and total for this child is 0 instead of a DivideByZeroException.
				// Example: billItem.Sl 4 and child Sl 1 give share 0.25.
				if (billItem.Sl != 0m)
				{
					share = childMatch.Target.Sl / billItem.Sl;
				}
				// Ten amounts come from the child's DicData under ten keys. An empty string is
				// replaced by the text of DecryptPayloadText(12942) before Convert.ToDecimal
				// parses it in the current culture; any other non-numeric text makes
				// Convert.ToDecimal throw FormatException, and a null value becomes 0.
				decimal amount1 = Convert.ToDecimal(childMatch.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52602)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : childMatch.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52602)]);
				decimal amount2 = Convert.ToDecimal(childMatch.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52614)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : childMatch.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52614)]);
				decimal amount3 = Convert.ToDecimal(childMatch.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52632)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : childMatch.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52632)]);
				decimal amount4 = Convert.ToDecimal(childMatch.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52644)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : childMatch.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52644)]);
				decimal amount5 = Convert.ToDecimal(childMatch.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52656)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : childMatch.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52656)]);
				decimal amount6 = Convert.ToDecimal(childMatch.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52674)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : childMatch.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52674)]);
				decimal amount7 = Convert.ToDecimal(childMatch.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52686)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : childMatch.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52686)]);
				decimal amount8 = Convert.ToDecimal(childMatch.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52698)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : childMatch.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52698)]);
				decimal amount9 = Convert.ToDecimal(childMatch.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52716)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : childMatch.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52716)]);
				decimal amount10 = Convert.ToDecimal(childMatch.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52734)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : childMatch.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52734)]);
				// The three rate texts start empty and only the fee loop fills them; they are
				// handed to ConvertToFl as text and never parsed here.
				string firstRate = "";
				string secondRate = "";
				string thirdRate = "";
				// The rates come from the first fee item that matches this child. If none matches,
				// no fees are read and every rate stays empty. A rate with no matching
				// fee stays empty and is passed on as an empty string. When several fees share a
				// category, the last one wins.
				foreach (QingBiaoData fee in feeItems.Where(childMatch.MatchesDicDataKey2).FirstOrDefault()?.Children ?? Enumerable.Empty<QingBiaoData>())
				{
					// The categories are tested in order, so a fee whose Fylb equals the first or
					// second category text never reaches the combined Mc and Fylb test of the
					// third branch.
					if (fee.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(52748))
					{
						firstRate = fee.Fl.ToString();
					}
					else if (fee.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(52758))
					{
						secondRate = fee.Fl.ToString();
					}
					else if (fee.Mc == Resources.NativeCryptoHelper.DecryptPayloadText(52768) && fee.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(52782))
					{
						thirdRate = fee.Fl.ToString();
					}
				}
				// Sixteen cells per child: identity fields, the share, then scaled amounts with
				// each rate placed just before one amount. The third numeric arguments of these
				// calls sum to 16, as do those of the totals line and of every resource line
				// below, so keep the groups aligned when a column changes.
				writer.AddTableCell(table, childMatch.Target.Bh, 1, 1, 1, 5, font, null);
				writer.AddTableCell(table, childMatch.Target.Mc, 1, 1, 0, 5, font, null);
				writer.AddTableCell(table, childMatch.Target.Dw, 1, 1, 1, 5, font, null);
				// The share is shown rounded to 5 places while money cells use 2, so a share of
				// 1/3 goes to ConvertToJe as 0.33333.
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(share, 5).ToString()), 1, 1, 2, 5, font, null);
				// Amounts 1 and 2 share one column and are added before scaling: amount1 100,
				// amount2 20 and share 0.25 give (100 + 20) × 0.25 = 30, passed to MathRound with
				// 2 places.
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound((amount1 + amount2) * share, 2).ToString()), 1, 1, 2, 5, font, null);
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(amount3 * share, 2).ToString()), 1, 1, 2, 5, font, null);
				// Amounts 4 and 5 are likewise combined into a single column before scaling.
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound((amount4 + amount5) * share, 2).ToString()), 1, 1, 2, 5, font, null);
				// firstRate precedes the amount6 cell, secondRate precedes amount7 and thirdRate
				// precedes amount8; an empty rate string goes straight to ConvertToFl.
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(firstRate), 1, 1, 2, 5, font, null);
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(amount6 * share, 2).ToString()), 1, 1, 2, 5, font, null);
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(secondRate), 1, 1, 2, 5, font, null);
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(amount7 * share, 2).ToString()), 1, 1, 2, 5, font, null);
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(thirdRate), 1, 1, 2, 5, font, null);
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(amount8 * share, 2).ToString()), 1, 1, 2, 5, font, null);
				// amount10 is written before amount9, and the totals line keeps the same order
				// through total6 and total8.
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(amount10 * share, 2).ToString()), 1, 1, 2, 5, font, null);
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(amount9 * share, 2).ToString()), 1, 1, 2, 5, font, null);
				// The last column scales the child's own Dj by the share rather than a DicData
				// value.
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(childMatch.Target.Dj * share, 2).ToString()), 1, 1, 2, 5, font, null);
				// Totals add the unrounded products and MathRound runs only once at the end, so a
				// total can differ from the sum of its printed cells: three lines of 1 × 1/3 each
				// print 0.33, yet their summed 0.9999… is rounded as a whole.
				total1 += (amount1 + amount2) * share;
				total2 += amount3 * share;
				total3 += (amount4 + amount5) * share;
				total4 += amount6 * share;
				total5 += amount7 * share;
				total6 += amount10 * share;
				total7 += amount8 * share;
				total8 += amount9 * share;
				total9 += childMatch.Target.Dj * share;
			}
			// Totals line: the label's third argument 4 takes the place of the four leading cells
			// (Bh, Mc, Dw, share) to keep the sum at 16, and the three rate columns get empty
			// cells because rates are not summed.
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(25774), 1, 4, 1, 5, font, null);
			writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(total1, 2).ToString()), 1, 1, 2, 5, font, null);
			writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(total2, 2).ToString()), 1, 1, 2, 5, font, null);
			writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(total3, 2).ToString()), 1, 1, 2, 5, font, null);
			writer.AddTableCell(table, "", 1, 1, 2, 5, font, null);
			writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(total4, 2).ToString()), 1, 1, 2, 5, font, null);
			writer.AddTableCell(table, "", 1, 1, 2, 5, font, null);
			writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(total5, 2).ToString()), 1, 1, 2, 5, font, null);
			writer.AddTableCell(table, "", 1, 1, 2, 5, font, null);
			// total7 before total6 mirrors amount8 before amount10 on each child line.
			writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(total7, 2).ToString()), 1, 1, 2, 5, font, null);
			writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(total6, 2).ToString()), 1, 1, 2, 5, font, null);
			writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(total8, 2).ToString()), 1, 1, 2, 5, font, null);
			writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(total9, 2).ToString()), 1, 1, 2, 5, font, null);
			// Heading line for the resource sections; its eight cells set the pattern every
			// resource line repeats, a wide first cell followed by seven more.
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52794), 1, 5, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52818), 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52830), 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52842), 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52854), 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36362), 1, 1, 1, 5, font, null);
			// Section title followed by seven empty cells, so the line is complete before this
			// section's resource lines begin.
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52866), 1, 5, 0, 5, font, null);
			writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
			// rows gathers one dictionary per distinct resource Bh for this section; values are
			// stored as text and parsed again when printed.
			List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
			// Every resource of every child is visited, so a resource used by several children
			// merges into one line.
			foreach (QingBiaoData child in billItem.Children)
			{
				foreach (QingBiaoData resource in child.ListRcj)
				{
					// DetailRow holds the resource as Target so its method can serve as the filter
					// predicate below.
					DetailRow match = new DetailRow();
					match.Target = resource;
					// Here the share is the resource's own Sl over billItem.Sl, not the child's
					// Sl; a zero bill quantity again gives 0.
					decimal share = 0m;
					if (billItem.Sl != 0m)
					{
						share = match.Target.Sl / billItem.Sl;
					}
					bool found = false;
					// Look up an existing line by Bh. Example: resource X with Sl 2 in one child
					// and Sl 3 in another, with billItem.Sl 10, first makes a line with 0.2, then
					// raises it to 0.2 + 0.3 = 0.5.
					foreach (Dictionary<string, string> entry in rows)
					{
						if (entry[Resources.NativeCryptoHelper.DecryptPayloadText(12214)] == match.Target.Bh)
						{
							// The quantity round-trips through text: decimal.ToString and
							// Convert.ToDecimal both use the current culture, so the stored value
							// parses back the same way.
							decimal existing = Convert.ToDecimal((entry[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : entry[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
							entry[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] = (existing + share).ToString();
							found = true;
						}
					}
					// Only a new Bh goes through the matcher. Because the merge step runs first, a
					// resource whose Bh is already listed adds its share whatever the matcher
					// would decide for it.
					if (!found)
					{
						// MatchesRcjlb14194Two compares each entry of resources with Target; only
						// the first accepted entry supplies the line's texts and price.
						List<QingBiaoData> matches = resources.Where(match.MatchesRcjlb14194Two).ToList();
						// With no accepted entry the resource is skipped and its share is kept
						// nowhere, so a later resource with the same Bh runs the filter again.
						if (matches.Count() > 0)
						{
							Dictionary<string, string> newRow = new Dictionary<string, string>();
							newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), match.Target.Bh);
							// The name value joins two DicData texts with no separator.
							newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)] + matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12290)]);
							newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)]);
							// Quantity starts as this resource's share and grows each time the
							// merge step meets the same Bh again.
							newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), share.ToString());
							// The base price is a DicData text while the unit price is the matched
							// entry's Dj, so the printed difference compares Dj with that text
							// value.
							newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(52878), matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52878)]);
							newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(52888), matches[0].Dj.ToString());
							// The flag column gets the text of DecryptPayloadText(21534) only when
							// this DicData value equals the text of DecryptPayloadText(11482);
							// otherwise it is empty.
							if (matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52898)].ToString() == Resources.NativeCryptoHelper.DecryptPayloadText(11482))
							{
								newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), Resources.NativeCryptoHelper.DecryptPayloadText(21534));
							}
							else
							{
								newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
							}
							// A line is added only when no line with its Bh exists, so rows holds
							// at most one entry per Bh and the merge loop updates at most one.
							rows.Add(newRow);
						}
					}
				}
			}
			// Lines print in the order their Bh values were first met while walking children and
			// their ListRcj.
			foreach (Dictionary<string, string> row in rows)
			{
				// Empty texts fall back to DecryptPayloadText(12942) before parsing, as for the
				// child amounts.
				decimal quantity = Convert.ToDecimal((row[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : row[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
				decimal basePrice = Convert.ToDecimal((row[Resources.NativeCryptoHelper.DecryptPayloadText(52878)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : row[Resources.NativeCryptoHelper.DecryptPayloadText(52878)]);
				decimal unitPrice = Convert.ToDecimal((row[Resources.NativeCryptoHelper.DecryptPayloadText(52888)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : row[Resources.NativeCryptoHelper.DecryptPayloadText(52888)]);
				// The wide first cell is a fixed prefix text followed by the joined name.
				writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52910) + row[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 5, 0, 5, font, null);
				writer.AddTableCell(table, row[Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font, null);
				// Quantity keeps 5 places and money cells keep 2.
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(quantity, 5).ToString()), 1, 1, 2, 5, font, null);
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(basePrice, 2).ToString()), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(unitPrice, 2).ToString()), 1, 2, 2, 5, font, null);
				// Difference is (unit price − base price) × quantity and the amount is unit price
				// × quantity: quantity 0.5, base 10 and unit 12 give 1 and 6 before rounding to 2
				// places.
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound((unitPrice - basePrice) * quantity, 2).ToString()), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(unitPrice * quantity, 2).ToString()), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, row[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 2, 5, font, null);
			}
			// A titled line with seven empty cells and no resource lines after it.
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52924), 1, 5, 0, 5, font, null);
			writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
			// Next section title and blank cells, followed by lines for the resources that
			// ExcludedMcMatcher3 accepts.
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52936), 1, 5, 0, 5, font, null);
			writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
			// A fresh list for each section means a resource accepted by more than one section's
			// matcher is listed in each, with its full share.
			rows = new List<Dictionary<string, string>>();
			foreach (QingBiaoData child in billItem.Children)
			{
				foreach (QingBiaoData resource in child.ListRcj)
				{
					// Same gather-and-merge steps as the first section; only the matcher type and
					// its MatchesExcludedMc3 rule differ.
					ExcludedMcMatcher3 match = new ExcludedMcMatcher3();
					match.Target = resource;
					decimal share = 0m;
					if (billItem.Sl != 0m)
					{
						share = match.Target.Sl / billItem.Sl;
					}
					bool found = false;
					foreach (Dictionary<string, string> entry in rows)
					{
						if (entry[Resources.NativeCryptoHelper.DecryptPayloadText(12214)] == match.Target.Bh)
						{
							decimal existing = Convert.ToDecimal((entry[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : entry[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
							entry[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] = (existing + share).ToString();
							found = true;
						}
					}
					if (!found)
					{
						// Only the predicate changes here; the texts taken from matches[0] use the
						// same keys as in the first section.
						List<QingBiaoData> matches = resources.Where(match.MatchesExcludedMc3).ToList();
						if (matches.Count() > 0)
						{
							Dictionary<string, string> newRow = new Dictionary<string, string>();
							newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), match.Target.Bh);
							newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)] + matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12290)]);
							newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)]);
							newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), share.ToString());
							newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(52878), matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52878)]);
							newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(52888), matches[0].Dj.ToString());
							if (matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52898)].ToString() == Resources.NativeCryptoHelper.DecryptPayloadText(11482))
							{
								newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), Resources.NativeCryptoHelper.DecryptPayloadText(21534));
							}
							else
							{
								newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
							}
							rows.Add(newRow);
						}
					}
				}
			}
			// Printed exactly like the first section's lines.
			foreach (Dictionary<string, string> row in rows)
			{
				decimal quantity = Convert.ToDecimal((row[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : row[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
				decimal basePrice = Convert.ToDecimal((row[Resources.NativeCryptoHelper.DecryptPayloadText(52878)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : row[Resources.NativeCryptoHelper.DecryptPayloadText(52878)]);
				decimal unitPrice = Convert.ToDecimal((row[Resources.NativeCryptoHelper.DecryptPayloadText(52888)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : row[Resources.NativeCryptoHelper.DecryptPayloadText(52888)]);
				writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52910) + row[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 5, 0, 5, font, null);
				writer.AddTableCell(table, row[Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font, null);
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(quantity, 5).ToString()), 1, 1, 2, 5, font, null);
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(basePrice, 2).ToString()), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(unitPrice, 2).ToString()), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound((unitPrice - basePrice) * quantity, 2).ToString()), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(unitPrice * quantity, 2).ToString()), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, row[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 2, 5, font, null);
			}
			// Section title whose line holds fixed texts in some cells instead of all blanks; the
			// text of DecryptPayloadText(11672) fills three of them.
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52954), 1, 5, 0, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(27654), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
			// Third gathering pass, this time filtered by IncludedMcMatcher3.
			rows = new List<Dictionary<string, string>>();
			foreach (QingBiaoData child in billItem.Children)
			{
				foreach (QingBiaoData resource in child.ListRcj)
				{
					IncludedMcMatcher3 match = new IncludedMcMatcher3();
					match.Target = resource;
					decimal share = 0m;
					if (billItem.Sl != 0m)
					{
						share = match.Target.Sl / billItem.Sl;
					}
					bool found = false;
					foreach (Dictionary<string, string> entry in rows)
					{
						if (entry[Resources.NativeCryptoHelper.DecryptPayloadText(12214)] == match.Target.Bh)
						{
							decimal existing = Convert.ToDecimal((entry[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : entry[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
							entry[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] = (existing + share).ToString();
							found = true;
						}
					}
					if (!found)
					{
						// MatchesIncludedMc3 decides which new Bh values get a line; merging works
						// as in the earlier sections.
						List<QingBiaoData> matches = resources.Where(match.MatchesIncludedMc3).ToList();
						if (matches.Count() > 0)
						{
							Dictionary<string, string> newRow = new Dictionary<string, string>();
							newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), match.Target.Bh);
							newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)] + matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12290)]);
							newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)]);
							newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), share.ToString());
							newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(52878), matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52878)]);
							newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(52888), matches[0].Dj.ToString());
							if (matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52898)].ToString() == Resources.NativeCryptoHelper.DecryptPayloadText(11482))
							{
								newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), Resources.NativeCryptoHelper.DecryptPayloadText(21534));
							}
							else
							{
								newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
							}
							rows.Add(newRow);
						}
					}
				}
			}
			// These lines differ from the others: the quantity, base price and difference cells
			// hold the fixed text of DecryptPayloadText(11672), and only the unit price and unit
			// price × quantity are computed. Example: quantity 2 and unit price 3.5 give 3.5 and
			// 7.
			foreach (Dictionary<string, string> row in rows)
			{
				decimal quantity = Convert.ToDecimal((row[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : row[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
				Convert.ToDecimal((row[Resources.NativeCryptoHelper.DecryptPayloadText(52878)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : row[Resources.NativeCryptoHelper.DecryptPayloadText(52878)]);
				decimal unitPrice = Convert.ToDecimal((row[Resources.NativeCryptoHelper.DecryptPayloadText(52888)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : row[Resources.NativeCryptoHelper.DecryptPayloadText(52888)]);
				writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52910) + row[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 5, 0, 5, font, null);
				writer.AddTableCell(table, row[Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font, null);
				writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 2, 5, font, null);
				writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(unitPrice, 2).ToString()), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(unitPrice * quantity, 2).ToString()), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, row[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 2, 5, font, null);
			}
			// Last section title and blank cells, followed by lines for the resources accepted by
			// Rcjlb18910Matcher3.
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52972), 1, 5, 0, 5, font, null);
			writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
			// Fourth pass, again starting from an empty list.
			rows = new List<Dictionary<string, string>>();
			foreach (QingBiaoData child in billItem.Children)
			{
				foreach (QingBiaoData resource in child.ListRcj)
				{
					Rcjlb18910Matcher3 match = new Rcjlb18910Matcher3();
					match.Target = resource;
					decimal share = 0m;
					if (billItem.Sl != 0m)
					{
						share = match.Target.Sl / billItem.Sl;
					}
					bool found = false;
					foreach (Dictionary<string, string> entry in rows)
					{
						if (entry[Resources.NativeCryptoHelper.DecryptPayloadText(12214)] == match.Target.Bh)
						{
							decimal existing = Convert.ToDecimal((entry[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : entry[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
							entry[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] = (existing + share).ToString();
							found = true;
						}
					}
					if (!found)
					{
						// MatchesRcjlb18910Three is the only change from the first section's
						// gathering.
						List<QingBiaoData> matches = resources.Where(match.MatchesRcjlb18910Three).ToList();
						if (matches.Count() > 0)
						{
							Dictionary<string, string> newRow = new Dictionary<string, string>();
							newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), match.Target.Bh);
							newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)] + matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12290)]);
							newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)]);
							newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), share.ToString());
							newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(52878), matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52878)]);
							newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(52888), matches[0].Dj.ToString());
							if (matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52898)].ToString() == Resources.NativeCryptoHelper.DecryptPayloadText(11482))
							{
								newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), Resources.NativeCryptoHelper.DecryptPayloadText(21534));
							}
							else
							{
								newRow.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
							}
							rows.Add(newRow);
						}
					}
				}
			}
			// Printed with the full quantity, price, difference and amount cells, like the first
			// two sections.
			foreach (Dictionary<string, string> row in rows)
			{
				decimal quantity = Convert.ToDecimal((row[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : row[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
				decimal basePrice = Convert.ToDecimal((row[Resources.NativeCryptoHelper.DecryptPayloadText(52878)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : row[Resources.NativeCryptoHelper.DecryptPayloadText(52878)]);
				decimal unitPrice = Convert.ToDecimal((row[Resources.NativeCryptoHelper.DecryptPayloadText(52888)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : row[Resources.NativeCryptoHelper.DecryptPayloadText(52888)]);
				writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52910) + row[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 5, 0, 5, font, null);
				writer.AddTableCell(table, row[Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font, null);
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(quantity, 5).ToString()), 1, 1, 2, 5, font, null);
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(basePrice, 2).ToString()), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(unitPrice, 2).ToString()), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound((unitPrice - basePrice) * quantity, 2).ToString()), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(unitPrice * quantity, 2).ToString()), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, row[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 2, 5, font, null);
			}
		}
	}
}
