/*
 * Writes one parent item and its breakdown into an iTextSharp PdfPTable through a long series of
 * PdfReportWriter.AddTableCell calls, so the order of the calls is the layout. The parent's own
 * fields open the table. Each entry of parent.Children then gets one detail row whose amounts are
 * scaled by child.Sl / parent.Sl, and a totals row follows. Four resource sections come next: each
 * walks every child's ListRcj, merges records by Bh into a list of string dictionaries, and keeps
 * only records that a matcher class finds in resourceItems on their first appearance. rateItems is
 * read only for the per-child rate columns, and every label and dictionary key is text returned by
 * Resources.NativeCryptoHelper.DecryptPayloadText for a numeric id.
 */
using System.Linq;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// NoInlining stops the JIT from folding this method into its callers. parent supplies the
        /// header fields, the Sl divisor and the Children whose rows and ListRcj records are
        /// reported. resourceItems is the list the section matchers filter, and rateItems is the
        /// list searched for each child's rates. table, writer and font are passed unchanged to
        /// every AddTableCell call. Nothing is returned: the method's only effects are the cells it
        /// adds, plus any FormatException from Convert.ToDecimal on non-numeric text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void FillReportTable2 (DataBaseInterFace.                Model.QingBiaoData 
parent, 
                System.
            Collections.Generic.List<DataBaseInterFace.                Model.QingBiaoData> 
resourceItems, 
                System.
            Collections.Generic.List<DataBaseInterFace.                Model.QingBiaoData> 
rateItems, 
                    iTextSharp.text.pdf.                PdfPTable table, 
          PdfWriting.PdfReportWriter writer, iTextSharp.text.     Font font)
		{
			// Header block: each label from DecryptPayloadText is followed by the matching value
			// of parent (Bh, then Mc, then Dw, then one DicData entry), so labels and values must
			// stay in pairs when cells are added or removed.
			writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20600), 1,1, 1, 5, font, default(int?));
			writer.AddTableCell (table, parent.Bh, 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(20612), 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, parent.Mc, 1, 5, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(20624), 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, parent.Dw, 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(27256), 1, 2, 1, 5, font, default(int?));
			// parent.DicData is indexed directly with no fallback, unlike the child amounts below,
			// so this line relies on that key being present for the parent.
			writer.AddTableCell (table, parent.DicData [Resources.NativeCryptoHelper.DecryptPayloadText(25260)], 1, 2, 1, 5, font, default(int?));
			// Column heading cells. After their leading cells, the detail rows and the totals row
			// both write thirteen value cells in the same order. A heading moved here therefore
			// needs the matching value cells moved in both places.
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(20654), 4, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(20666), 4, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(20982), 4, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(20694), 4, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52360), 1, 9, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(20894), 2, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52376), 2, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52390), 2, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(20756), 2, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52404), 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52418), 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52432), 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52454), 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(27936), 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52468), 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(14194), 2, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(14214), 2, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(18910), 2, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(14230), 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(14252), 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(14274), 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(21708), 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(21714), 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(18916), 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(21720), 2, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(22864), 2, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(22910), 2, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(22910), 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52484), 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52498), 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52484), 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52520), 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52484), 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52542), 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52984), 1, 1, 1, 5, font, default(int?));
			// Running sums for the totals row, one per printed value column. Each adds the
			// unrounded product of a child's amount and its ratio; rounding happens only when the
			// totals are printed after the loop.
			decimal totalA;
			totalA = default(decimal);
			decimal totalB;
			totalB = default(decimal);
			decimal totalC;
			totalC = default(decimal);
			decimal totalD;
			totalD = default(decimal);
			decimal totalE;
			totalE = default(decimal);
			decimal totalF;
			totalF = default(decimal);
			decimal totalG;
			totalG = default(decimal);
			decimal totalH;
			totalH = default(decimal);
			decimal totalI;
			totalI = default(decimal);
			// Sum of each child's Dj scaled by its ratio, printed as the last cell of the totals
			// row.
			decimal totalPrice;
			totalPrice = default(decimal);
			// Scratch list shared by the four resource sections. Each section assigns a fresh list
			// before filling it, so shares merged in one section never carry into the next.
			System.
		Collections.Generic.List<System.
	Collections.Generic.Dictionary<string, string>> rows;
			// The children are enumerated by hand, and the enumerator is disposed in the finally
			// block below, the same shape a foreach produces.
			System.
		Collections.Generic.List<DataBaseInterFace.					Model.QingBiaoData
>.Enumerator childEnumerator = parent.Children.GetEnumerator ();
			// A new context is built per child and holds that child in Target, so its
			// MatchesDicDataKey5 method can act as the predicate over rateItems for that child
			// alone.
			ReportPdfWriter.				DetailRowContext2 childContext;
			decimal ratio, amountA, amountB, amountC, amountD, amountE, amountF, amountG, amountH, amountI, amountJ, amountK;
			string rateA, rateB, rateC;
			System.Collections.
		Generic.List<DataBaseInterFace.					Model.QingBiaoData
>.Enumerator resourceEnumerator;
			// Scratch variable. Each formatting expression assigns its rounded value here before
			// calling ToString, so it only ever holds the value last formatted.
			decimal rounded;
			try {
				while (childEnumerator.MoveNext ()) {
					childContext = new ReportPdfWriter.
						DetailRowContext2();
					childContext.Target = childEnumerator.Current;
					// ratio is the child's quantity share of the parent, child.Sl / parent.Sl. A
					// parent Sl of zero leaves it at 0, so every scaled cell and total for that
					// child comes out zero instead of raising DivideByZeroException. Example:
					// parent.Sl 4 and child.Sl 1 give 0.25.
					ratio = default(decimal);
					if (parent.Sl != decimal.Zero) {
						ratio
						= childContext.Target.Sl / parent.Sl;
					}
					// Eleven amounts are read from the child's DicData as text. An empty value is
					// replaced with the fixed text for id 12942 before Convert.ToDecimal, and any
					// other non-numeric text raises FormatException. A and B, and D and E, are
					// later added together into single columns.
					amountA = System.Convert.ToDecimal (childContext.Target.DicData [Resources.NativeCryptoHelper.DecryptPayloadText(52602)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : childContext.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52602)]);
					amountB = System.Convert.ToDecimal (childContext.Target.DicData [Resources.NativeCryptoHelper.DecryptPayloadText(52614)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : childContext.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52614)]);
					amountC = System.Convert.ToDecimal (childContext.Target.DicData [Resources.NativeCryptoHelper.DecryptPayloadText(52632)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : childContext.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52632)]);
					amountD = System.Convert.ToDecimal (childContext.Target.DicData [Resources.NativeCryptoHelper.DecryptPayloadText(52644)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : childContext.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52644)]);
					amountE = System.Convert.ToDecimal (childContext.Target.DicData [Resources.NativeCryptoHelper.DecryptPayloadText(52656)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : childContext.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52656)]);
					amountF = System.Convert.ToDecimal (childContext.Target.DicData [Resources.NativeCryptoHelper.DecryptPayloadText(52674)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : childContext.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52674)]);
					amountG = System.Convert.ToDecimal (childContext.Target.DicData [Resources.NativeCryptoHelper.DecryptPayloadText(52686)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : childContext.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52686)]);
					amountH = System.Convert.ToDecimal (childContext.Target.DicData [Resources.NativeCryptoHelper.DecryptPayloadText(52698)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : childContext.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52698)]);
					amountI = System.Convert.ToDecimal (childContext.Target.DicData [Resources.NativeCryptoHelper.DecryptPayloadText(52716)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : childContext.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52716)]);
					amountJ = System.Convert.ToDecimal (childContext.Target.DicData [Resources.NativeCryptoHelper.DecryptPayloadText(52734)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : childContext.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52734)]);
					amountK = System.Convert.ToDecimal (childContext.Target.DicData [Resources.NativeCryptoHelper.DecryptPayloadText(53028)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : childContext.Target.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(53028)]);
					// The rates are reset for every child. A child with no matching rate entry
					// therefore passes an empty string to ConvertToFl instead of reusing the
					// previous child's rate.
					rateA = "";
					rateB = "";
					rateC = "";
					// Only the first rateItems entry accepted by MatchesDicDataKey5 is used. When
					// there is none, or its Children is null, the loop runs over an empty
					// sequence. Later children of that entry overwrite earlier ones that meet the
					// same test, so the last match for each rate wins.
					foreach (DataBaseInterFace.Model.
				QingBiaoData feeItem in 
				(rateItems.Where(childContext.MatchesDicDataKey5).FirstOrDefault()?.Children ?? Enumerable.Empty<DataBaseInterFace.Model.QingBiaoData>())) {
						// The branches are tested in order and are exclusive, so an item that
						// passes the first Fylb test never reaches the others. The third branch
						// needs both Mc and Fylb to match.
						if (feeItem.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(52748)) {
							rounded = feeItem.Fl;
							rateA = rounded.ToString ();
						} else if (feeItem.Fylb
						== Resources.NativeCryptoHelper.DecryptPayloadText(52758)) {
							rounded = feeItem.Fl;
							rateB = rounded.ToString ();
						} else if (feeItem.Mc == Resources.NativeCryptoHelper.DecryptPayloadText(52768) && feeItem.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(52782)) {
							rounded = feeItem.Fl;
							rateC = rounded.ToString ();
						}
					}
					// Child row: Bh, Mc and Dw as text, then ratio rounded to five places, then
					// the scaled amounts rounded to two places, with the three rate texts placed
					// between them. Example: with ratio 0.25, amountA 100 and amountB 20, the
					// first amount cell hands (100 + 20) × 0.25 = 30 to MathRound and then to
					// ConvertToJe.
					writer.AddTableCell (table, childContext.Target.Bh, 1, 1, 1, 5, font, default(int?));
					writer.AddTableCell (table, childContext.Target.Mc, 1, 1, 0, 5, font, default(int?));
					writer.AddTableCell (table, childContext.Target.Dw, 1, 1, 1, 5, font, default(int?));
					writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(ratio, 5)).ToString()), 1, 1, 2, 5, font, default(int?));
					writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound((amountA + amountB) * ratio, 2)).ToString()), 1, 1, 2, 5, font, default(int?));
					writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(amountC * ratio, 2)).ToString()), 1, 1, 2, 5, font, default(int?));
					writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound((amountD + amountE) * ratio, 2)).ToString()), 1, 1, 2, 5, font, default(int?));
					// The rates are printed as stored text through ConvertToFl and are not scaled
					// by ratio, unlike the amount cells around them.
					writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(rateA), 1, 1, 2, 5, font, default(int?));
					writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(amountF * ratio, 2)).ToString()), 1, 1, 2, 5, font, default(int?));
					writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(rateB), 1, 1, 2, 5, font, default(int?));
					writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(amountG * ratio, 2)).ToString()), 1, 1, 2, 5, font, default(int?));
					writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(rateC), 1, 1, 2, 5, font, default(int?));
					writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(amountH * ratio, 2)).ToString()), 1, 1, 2, 5, font, default(int?));
					// After amountH the cells run amountK, amountJ, amountI, which is not the
					// order the amounts were read. totalF and totalG hold K and J, so the totals
					// row can print in this same order.
					writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(amountK * ratio, 2)).ToString()), 1, 1, 2, 5, font, default(int?));
					writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(amountJ * ratio, 2)).ToString()), 1, 1, 2, 5, font, default(int?));
					writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(amountI * ratio, 2)).ToString()), 1, 1, 2, 5, font, default(int?));
					writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(childContext.Target.Dj * ratio, 2)).ToString()), 1, 1, 2, 5, font, default(int?));
					// The totals take the unrounded products, so each total is rounded once and
					// can differ from the sum of the rounded cells above it. Example: three
					// products of 0.333 each print as 0.33, yet the total passed to MathRound is
					// 0.999.
					totalA += (amountA + amountB) * ratio;
					totalB += amountC * ratio;
					totalC += (amountD + amountE) * ratio;
					totalD += amountF * ratio;
					totalE += amountG * ratio;
					totalF += amountK * ratio;
					totalG += amountJ * ratio;
					totalH += amountH * ratio;
					totalI += amountI * ratio;
					totalPrice += childContext.Target.Dj * ratio;
				}
			} finally {
				// Runs even when a conversion throws partway through the children, so the
				// enumerator is always disposed before the exception leaves the method.
				childEnumerator.Dispose ();
			}
			// Totals row: a label cell, then the totals in the child-row order. Empty cells sit
			// where the child rows show rateA, rateB and rateC, because rates are not summed.
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(25774), 1, 4, 1, 5, font, default(int?));
			writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(totalA, 2)).ToString()), 1, 1, 2, 5, font, default(int?));
			writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(totalB, 2)).ToString()), 1, 1, 2, 5, font, default(int?));
			writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(totalC, 2)).ToString()), 1, 1, 2, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 1, 2, 5, font, default(int?));
			writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(totalD, 2)).ToString()), 1, 1, 2, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 1, 2, 5, font, default(int?));
			writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(totalE, 2)).ToString()), 1, 1, 2, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 1, 2, 5, font, default(int?));
			writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(totalH, 2)).ToString()), 1, 1, 2, 5, font, default(int?));
			writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(totalF, 2)).ToString()), 1, 1, 2, 5, font, default(int?));
			writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(totalG, 2)).ToString()), 1, 1, 2, 5, font, default(int?));
			writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(totalI, 2)).ToString()), 1, 1, 2, 5, font, default(int?));
			writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(totalPrice, 2)).ToString()), 1, 1, 2, 5, font, default(int?));
			// Column headings for the resource sections, then a section label and seven empty
			// cells. Each of these lines is eight cells, matching the eight cells every printed
			// entry writes.
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52794), 1, 5, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52818), 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52830), 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52842), 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52854), 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(36362), 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52866), 1, 5, 0, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 2, 1, 5, font, default(int?));
			// First resource section. rows collects one dictionary per distinct Bh, keyed by the
			// field-name texts, holding the name, a second field, the accumulated share, the base
			// amount, the price and a flag text.
			rows = new System.
		Collections.Generic.List<System.
	Collections.Generic.Dictionary<string, string>>();
			foreach (DataBaseInterFace.Model.
		QingBiaoData child in parent.Children) {
				// Every child's ListRcj is walked, so a code that appears under several children
				// ends up as one row with all its shares added together.
				resourceEnumerator = child.ListRcj.GetEnumerator ();
				try {
					while (resourceEnumerator.MoveNext ()) {
						// A new matcher per record holds it in Target, so MatchesRcjlb14194Five
						// tests resourceItems against this record only.
						ReportPdfWriter.FirstGroupRowContext matcher = new ReportPdfWriter.
							FirstGroupRowContext();
						matcher.Target = resourceEnumerator.Current;
						decimal share;
						share = default(decimal);
						// share is the record's own Sl divided by parent.Sl; it is not multiplied
						// by the child's ratio. With parent.Sl zero it stays 0.
						if (parent.Sl != decimal.Zero) {
							share
							= matcher.Target.Sl / parent.Sl;
						}
						// Linear search of rows by Bh. A row is only added when no row has that
						// Bh, so each Bh appears at most once and found is set at most once per
						// record.
						bool found = false;
						foreach (System.Collections.
					Generic.Dictionary<string, string> row in 
					(rows)) {
							if (row [Resources.NativeCryptoHelper.DecryptPayloadText(12214)]
							== matcher.Target.Bh)
							{
								// The stored share is text, so it is parsed, increased and written
								// back with ToString. Example: an existing 0.5 plus a share of
								// 0.25 stores 0.75.
								decimal existingShare = System.Convert.ToDecimal (row [Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : row[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
								row [Resources.NativeCryptoHelper.DecryptPayloadText(20646)]
								= (rounded = existingShare +
								 share).ToString();
								found = true;
							}
						}
						// The filter runs only the first time a Bh is seen. A later record with
						// the same Bh adds to the row without being checked again. A Bh that
						// matched nothing is filtered again on each occurrence and never gets a
						// row.
						if (!found) {
							System.
						Collections.Generic.List<DataBaseInterFace.							Model.QingBiaoData
> matches = resourceItems.Where(matcher.MatchesRcjlb14194Five).ToList();
							// Only matches[0] supplies the row's fields, so when several items
							// match, the order of resourceItems decides which one is used.
							if ((matches).Count() > 0)
							{
								System.
							Collections.Generic.Dictionary<string, string> newRow = new System.
						Collections.Generic.Dictionary<string, string>();
								newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(12214), matcher.Target.Bh);
								// The name is two DicData values of the match joined with no
								// separator. The label prefix is added only when the row is
								// printed.
								newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(12252), matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)] + matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12290)]);
								newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(12328), matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)]);
								// The share starts as this record's share. Records met later with
								// the same Bh add to it through the branch above.
								newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(20646), share.ToString ());
								newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(52878), matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52878)]);
								// The price is matches[0].Dj stored as text, and it is parsed back
								// when the section is printed.
								newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(52888), (rounded = matches [0].Dj).ToString ());
								// Flag column: when the chosen DicData field equals the text for
								// id 11482, the row gets the label for id 21534; otherwise it gets
								// an empty string, so the key is always present for printing.
								if (matches [0].
								DicData [Resources.NativeCryptoHelper.DecryptPayloadText(52898)].
								ToString () == Resources.NativeCryptoHelper.DecryptPayloadText(11482)) {
									newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(18730), Resources.NativeCryptoHelper.DecryptPayloadText(21534));
								} else {
									newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
								}
								rows.Add (newRow);
							}
						}
					}
				} finally {
					// Disposes each child's resource enumerator even if a conversion or lookup
					// inside the loop throws.
					resourceEnumerator.Dispose ();
				}
			}
			// Print pass, in the order rows were first created: label prefix plus name, the second
			// field, share to five places, base and price to two, then (price − base) × share and
			// price × share. Example: share 0.5, base 10 and price 12 give 1 and 6 before
			// ConvertToJe.
			foreach (System.Collections.
		Generic.Dictionary<string, string> entry in 
		(rows)) {
				decimal entryShare = System.Convert.ToDecimal (entry [Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : entry[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
				decimal baseAmount = System.Convert.ToDecimal (entry [Resources.NativeCryptoHelper.DecryptPayloadText(52878)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : entry[Resources.NativeCryptoHelper.DecryptPayloadText(52878)]);
				decimal priceAmount = System.Convert.ToDecimal (entry [Resources.NativeCryptoHelper.DecryptPayloadText(52888)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : entry[Resources.NativeCryptoHelper.DecryptPayloadText(52888)]);
				writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52910) +
				entry [Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 5, 0, 5, font, 
				default(int?));
				writer.AddTableCell (table, entry [Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font, default(int?));
				writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(entryShare, 5)).ToString()), 1, 1, 2, 5, font, default(int?));
				writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(baseAmount, 2)).ToString()), 1, 2, 2, 5, font, default(int?));
				writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(priceAmount, 2)).ToString()), 1, 2, 2, 5, font, default(int?));
				writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound((priceAmount - baseAmount) * entryShare, 2)).ToString()), 1, 2, 2, 5, font, default(int?));
				writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(priceAmount * entryShare, 2)).ToString()), 1, 2, 2, 5, font, default(int?));
				writer.AddTableCell (table, entry [Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 2, 2, 5, font, default(int?));
			}
			// Two more title lines, each a label and seven empty cells, come before the second
			// section. The first of them has no entries written beneath it here.
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52924), 1, 5, 0, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52936), 1, 5, 0, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 2, 1, 5, font, default(int?));
			// Second section. It repeats the first with ExcludingCodesMatcher: BaseRecord holds
			// the current record, MatchesExcludingCodes filters resourceItems, and the merge and
			// row-building rules are the same.
			rows = new System.
		Collections.Generic.List<System.
	Collections.Generic.Dictionary<string, string>>();
			foreach (DataBaseInterFace.Model.
		QingBiaoData child in parent.Children) {
				resourceEnumerator = child.ListRcj.GetEnumerator ();
				try {
					while (resourceEnumerator.MoveNext ()) {
						ReportPdfWriter.					ExcludingCodesMatcher matcher = new ReportPdfWriter.
						ExcludingCodesMatcher();
						matcher.BaseRecord = resourceEnumerator.Current;
						decimal share;
						share = default(decimal);
						// Same share rule as the first section: the record's Sl over parent.Sl, or
						// 0 when parent.Sl is zero.
						if (parent.Sl != decimal.Zero) {
							share
							= matcher.BaseRecord.Sl / parent.Sl;
						}
						bool found = false;
						foreach (System.Collections.
					Generic.Dictionary<string, string> row in 
					(rows)) {
							if (row [Resources.NativeCryptoHelper.DecryptPayloadText(12214)]
							== matcher.BaseRecord.Bh)
							{
								decimal existingShare = System.Convert.ToDecimal (row [Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : row[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
								row [Resources.NativeCryptoHelper.DecryptPayloadText(20646)]
								= (rounded = existingShare +
								 share).ToString();
								found = true;
							}
						}
						// As in the first section, only the first record with a given Bh decides
						// membership, and records that match nothing are dropped.
						if (!found) {
							System.
						Collections.Generic.List<DataBaseInterFace.							Model.QingBiaoData
> matches = resourceItems.Where(matcher.MatchesExcludingCodes).ToList();
							if ((matches).Count() > 0)
							{
								System.
							Collections.Generic.Dictionary<string, string> newRow = new System.
						Collections.Generic.Dictionary<string, string>();
								newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(12214), matcher.BaseRecord.Bh);
								newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(12252), matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)] + matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12290)]);
								newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(12328), matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)]);
								newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(20646), share.ToString ());
								newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(52878), matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52878)]);
								newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(52888), (rounded = matches [0].Dj).ToString ());
								if (matches [0].
								DicData [Resources.NativeCryptoHelper.DecryptPayloadText(52898)].
								ToString () == Resources.NativeCryptoHelper.DecryptPayloadText(11482)) {
									newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(18730), Resources.NativeCryptoHelper.DecryptPayloadText(21534));
								} else {
									newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
								}
								rows.Add (newRow);
							}
						}
					}
				} finally {
					resourceEnumerator.Dispose ();
				}
			}
			// Printed with the same eight-cell layout and arithmetic as the first section.
			foreach (System.
		Collections.Generic.Dictionary<string, string> entry in 
		(rows)) {
				decimal entryShare = System.Convert.ToDecimal (entry [Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : entry[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
				decimal baseAmount = System.Convert.ToDecimal (entry [Resources.NativeCryptoHelper.DecryptPayloadText(52878)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : entry[Resources.NativeCryptoHelper.DecryptPayloadText(52878)]);
				decimal priceAmount = System.Convert.ToDecimal (entry [Resources.NativeCryptoHelper.DecryptPayloadText(52888)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : entry[Resources.NativeCryptoHelper.DecryptPayloadText(52888)]);
				writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52910) +
				entry [Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 5, 0, 5, font, 
				default(int?));
				writer.AddTableCell (table, entry [Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font, default(int?));
				writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(entryShare, 5)).ToString()), 1, 1, 2, 5, font, default(int?));
				writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(baseAmount, 2)).ToString()), 1, 2, 2, 5, font, default(int?));
				writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(priceAmount, 2)).ToString()), 1, 2, 2, 5, font, default(int?));
				writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound((priceAmount - baseAmount) * entryShare, 2)).ToString()), 1, 2, 2, 5, font, default(int?));
				writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(priceAmount * entryShare, 2)).ToString()), 1, 2, 2, 5, font, default(int?));
				writer.AddTableCell (table, entry [Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 2, 2, 5, font, default(int?));
			}
			// Title line for the third section. It holds a label, two fixed texts, another fixed
			// text and empty cells, giving eight cells like the other lines.
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52954), 1, 5, 0, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(27654), 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 2, 1, 5, font, default(int?));
			// Third section, built with IncludingCodesMatcher and MatchesIncludingCodes under the
			// same merge-by-Bh rules.
			rows = new System.
		Collections.Generic.List<System.
	Collections.Generic.Dictionary<string, string>>();
			foreach (DataBaseInterFace.Model.
		QingBiaoData child in parent.Children) {
				resourceEnumerator = child.ListRcj.GetEnumerator ();
				try {
					while (resourceEnumerator.MoveNext ()) {
						ReportPdfWriter.IncludingCodesMatcher matcher = new ReportPdfWriter.
							IncludingCodesMatcher();
						matcher.BaseRecord = resourceEnumerator.Current;
						decimal share;
						share = default(decimal);
						if (parent.Sl != decimal.Zero) {
							share
							= matcher.BaseRecord.Sl / parent.Sl;
						}
						bool found = false;
						foreach (System.Collections.
					Generic.Dictionary<string, string> row in 
					(rows)) {
							if (row [Resources.NativeCryptoHelper.DecryptPayloadText(12214)]
							== matcher.BaseRecord.Bh)
							{
								decimal existingShare = System.Convert.ToDecimal (row [Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : row[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
								row [Resources.NativeCryptoHelper.DecryptPayloadText(20646)]
								= (rounded = existingShare +
								 share).ToString();
								found = true;
							}
						}
						if (!found) {
							System.
						Collections.Generic.List<DataBaseInterFace.							Model.QingBiaoData
> matches = resourceItems.Where(matcher.MatchesIncludingCodes).ToList();
							if ((matches).Count() > 0)
							{
								System.
							Collections.Generic.Dictionary<string, string> newRow = new System.
						Collections.Generic.Dictionary<string, string>();
								newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(12214), matcher.BaseRecord.Bh);
								newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(12252), matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)] + matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12290)]);
								newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(12328), matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)]);
								newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(20646), share.ToString ());
								newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(52878), matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52878)]);
								newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(52888), (rounded = matches [0].Dj).ToString ());
								if (matches [0].
								DicData [Resources.NativeCryptoHelper.DecryptPayloadText(52898)].
								ToString () == Resources.NativeCryptoHelper.DecryptPayloadText(11482)) {
									newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(18730), Resources.NativeCryptoHelper.DecryptPayloadText(21534));
								} else {
									newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
								}
								rows.Add (newRow);
							}
						}
					}
				} finally {
					resourceEnumerator.Dispose ();
				}
			}
			// Third-section printing. The share, base and difference positions show the fixed text
			// for id 11672 instead of numbers; only the price and price × share are computed.
			foreach (System.Collections.
		Generic.Dictionary<string, string> entry in 
		(rows)) {
				decimal entryShare = System.Convert.ToDecimal (entry [Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : entry[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
				System.Convert.ToDecimal (entry [Resources.NativeCryptoHelper.DecryptPayloadText(52878)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : entry[Resources.NativeCryptoHelper.DecryptPayloadText(52878)]);
				decimal priceAmount = System.Convert.ToDecimal (entry [Resources.NativeCryptoHelper.DecryptPayloadText(52888)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : entry[Resources.NativeCryptoHelper.DecryptPayloadText(52888)]);
				writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52910) +
				entry [Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 5, 0, 5, font, 
				default(int?));
				writer.AddTableCell (table, entry [Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font, default(int?));
				writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 2, 5, font, default(int?));
				writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 2, 5, font, default(int?));
				writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(priceAmount, 2)).ToString()), 1, 2, 2, 5, font, default(int?));
				writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 2, 5, font, default(int?));
				// The total still uses the merged share. Example: price 8 and share 0.25 give 2.
				writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(priceAmount * entryShare, 2)).ToString()), 1, 2, 2, 5, font, default(int?));
				writer.AddTableCell (table, entry [Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 2, 2, 5, font, default(int?));
			}
			// Title line for the fourth section: a label and seven empty cells.
			writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52972), 1, 5, 0, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 1, 1, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 2, 1, 5, font, default(int?));
			writer.AddTableCell (table, "", 1, 2, 1, 5, font, default(int?));
			// Fourth section, built with FourthGroupRowContext and MatchesOtherType under the same
			// rules. It is printed with the same numbers as the first and second sections.
			rows = new System.
		Collections.Generic.List<System.
	Collections.Generic.Dictionary<string, string>>();
			foreach (DataBaseInterFace.Model.
		QingBiaoData child in parent.Children) {
				resourceEnumerator = child.ListRcj.GetEnumerator ();
				try {
					while (resourceEnumerator.MoveNext ()) {
						ReportPdfWriter.FourthGroupRowContext matcher = new ReportPdfWriter.
							FourthGroupRowContext();
						matcher.BaseRecord = resourceEnumerator.Current;
						decimal share;
						share = default(decimal);
						// Same share rule again. A zero parent Sl makes every share, difference
						// and total cell in this section zero.
						if (parent.Sl != decimal.Zero) {
							share
							= matcher.BaseRecord.Sl / parent.Sl;
						}
						bool found = false;
						foreach (System.Collections.
					Generic.Dictionary<string, string> row in 
					(rows)) {
							if (row [Resources.NativeCryptoHelper.DecryptPayloadText(12214)]
							== matcher.BaseRecord.Bh)
							{
								decimal existingShare = System.Convert.ToDecimal (row [Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : row[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
								row [Resources.NativeCryptoHelper.DecryptPayloadText(20646)]
								= (rounded = existingShare +
								 share).ToString();
								found = true;
							}
						}
						if (!found) {
							System.
						Collections.Generic.List<DataBaseInterFace.							Model.QingBiaoData
> matches = resourceItems.Where(matcher.MatchesOtherType).ToList();
							if ((matches).Count() > 0)
							{
								System.
							Collections.Generic.Dictionary<string, string> newRow = new System.
						Collections.Generic.Dictionary<string, string>();
								newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(12214), matcher.BaseRecord.Bh);
								newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(12252), matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)] + matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12290)]);
								newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(12328), matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)]);
								newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(20646), share.ToString ());
								newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(52878), matches[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52878)]);
								newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(52888), (rounded = matches [0].Dj).ToString ());
								if (matches [0].
								DicData [Resources.NativeCryptoHelper.DecryptPayloadText(52898)].
								ToString () == Resources.NativeCryptoHelper.DecryptPayloadText(11482)) {
									newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(18730), Resources.NativeCryptoHelper.DecryptPayloadText(21534));
								} else {
									newRow.Add (Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
								}
								rows.Add (newRow);
							}
						}
					}
				} finally {
					resourceEnumerator.Dispose ();
				}
			}
			foreach (System.Collections.
		Generic.Dictionary<string, string> entry in 
		(rows)) {
				// Parsed from the stored texts, with empty values replaced by the fixed text for
				// id 12942, exactly as in the earlier sections.
				decimal entryShare = System.Convert.ToDecimal (entry [Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : entry[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
				decimal baseAmount = System.Convert.ToDecimal (entry [Resources.NativeCryptoHelper.DecryptPayloadText(52878)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : entry[Resources.NativeCryptoHelper.DecryptPayloadText(52878)]);
				decimal priceAmount = System.Convert.ToDecimal (entry [Resources.NativeCryptoHelper.DecryptPayloadText(52888)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : entry[Resources.NativeCryptoHelper.DecryptPayloadText(52888)]);
				writer.AddTableCell (table, Resources.NativeCryptoHelper.DecryptPayloadText(52910) +
				entry [Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 5, 0, 5, font, 
				default(int?));
				writer.AddTableCell (table, entry [Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font, default(int?));
				writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(entryShare, 5)).ToString()), 1, 1, 2, 5, font, default(int?));
				writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(baseAmount, 2)).ToString()), 1, 2, 2, 5, font, default(int?));
				writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(priceAmount, 2)).ToString()), 1, 2, 2, 5, font, default(int?));
				writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound((priceAmount - baseAmount) * entryShare, 2)).ToString()), 1, 2, 2, 5, font, default(int?));
				writer.AddTableCell (table, Alvorio.CreatePdf.WriteCommon.ConvertToJe((rounded = Alvorio.CreatePdf.WriteCommon.MathRound(priceAmount * entryShare, 2)).ToString()), 1, 2, 2, 5, font, default(int?));
				writer.AddTableCell (table, entry [Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 2, 2, 5, font, default(int?));
			}
        }
    }
}
