/*
 * Builds sections of a PDF cost table with iTextSharp: a fixed header block, a title block for one
 * bill item, and data rows for the qualifying children of that item followed by summary cells. All
 * three insert methods append cells to the PdfPTable passed in. PdfPTable places cells in the
 * order they are added, so the order of calls decides where each cell lands. The data method looks
 * up each child's resource entries in a report-wide list through ItemMatcher2 and sums price times
 * quantity. It then scales the child's amounts by the child's quantity relative to the parent.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;
using PdfWriting;
using System;
using System.Collections.Generic;
using System.Linq;
using NativeCryptoHelper = Resources.NativeCryptoHelper;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// Appends fourteen fixed header cells: four with the argument pair 2,1, two with 1,4, then
        /// two groups of the same four labels with 1,1. The cells carry no data, so only their
        /// count and order shape the columns that later rows fill.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void InsertDeBt_YC13(PdfReportWriter pdfCommon, PdfPTable table, Font tableFont)
        {
            pdfCommon.AddTableCell(table, "工程设备\n安装费", 2, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "不含税金额", 2, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "增值税", 2, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "含税金额", 2, 1, 1, 5, tableFont);

            pdfCommon.AddTableCell(table, "工程量清单计价表", 1, 4, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "示例\n单位", 1, 4, 1, 5, tableFont);

            pdfCommon.AddTableCell(table, "项目编码", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "项目名称", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "项目特征", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "计量\n单位", 1, 1, 1, 5, tableFont);

            pdfCommon.AddTableCell(table, "项目编码", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "项目名称", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "项目特征", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "计量\n单位", 1, 1, 1, 5, tableFont);
        }


/// <summary>
/// Holds an anchor item so that its instance methods can serve as Where predicates. Both methods
/// reject null candidates and match on equal Bh. AnchorT must be set first, or comparing with a
/// non-null candidate throws NullReferenceException.
/// </summary>
public class ItemMatcher2 {
public QingBiaoData AnchorT;
/// <summary>
/// Also rejects candidates whose ErJiFenBootstrap is exactly 机械费. In InsertDeData_YC13 the first Bh
/// match of any kind feeds the amount sums, while this filter picks the first other match for the
/// quantity and price sums.
/// </summary>
public bool MatchesActiveKind(QingBiaoData c){return c != null && c.Bh == this.AnchorT.Bh && c.ErJiFenBootstrap != "机械费";}
public bool MatchesEitherKind(QingBiaoData c){return c != null && c.Bh == this.AnchorT.Bh ;}
}
        /// <summary>
        /// Appends eight title cells for one bill item, with labels alternating with values read
        /// from its DicData under Name, WriteUpDate and ProjectCode. The first four cells use the
        /// pair 1,2 and the last four use 1,1. The two UnderlineCell calls take an extra decoded
        /// string argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void InsertXM_YC13(PdfReportWriter pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            pdfCommon.AddTableCell(table, "专业：", 1, 2, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, fbfxQd.DicData["Name"], 1, 2, 1, 5, tableFont);//项目名称
            pdfCommon.AddTableCell(table, "工程量清单", 1, 2, 1, 5, tableFont);
            pdfCommon.UnderlineCell(table, fbfxQd.DicData["WriteUpDate"], 1, 2, 1, 5, tableFont, NativeCryptoHelper.DecryptPayloadText(26516));

            pdfCommon.AddTableCell(table, "工程名称：", 1, 1, 1, 5, tableFont);
            pdfCommon.UnderlineCell(table, fbfxQd.DicData["Name"], 1, 1, 1, 5, tableFont, NativeCryptoHelper.DecryptPayloadText(26516));//项目名称
            pdfCommon.AddTableCell(table, "计价表", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, fbfxQd.DicData["ProjectCode"], 1, 1, 1, 5, tableFont);
        }

        /// <summary>
        /// An empty string is replaced by a fixed decoded fallback text before conversion. Null
        /// reaches Convert.ToDecimal unchanged, and it returns 0. Other non-numeric text throws
        /// FormatException, and parsing follows the current culture.
        /// </summary>
        private static decimal ToDecimalOrZero(string text)
        {
            return Convert.ToDecimal(text == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : text);
        }

        /// <summary>
        /// Writes one row for each child of fbfxQd that passes
        /// PredicateCache.Instance.IsDataType6C, then a summary block. Each row holds three text
        /// cells, the ratio, four amounts as stored, and the same four amounts multiplied by the
        /// ratio. Amounts are rounded to two places with midpoints away from zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void InsertDeData_YC13(ReportData gc, PdfReportWriter pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            // These parent amounts are only assigned inside the loop. With no qualifying child
            // they stay 0, and the summary prints zeros for them.
            decimal fbfxValue1 = 0m;
            decimal fbfxValue2 = 0m;
            decimal fbfxValue3 = 0m;
            decimal fbfxValue4 = 0m;
            decimal priceSum = 0m;
            decimal quantitySum = 0m;
            decimal quantityTotal = 0m;
            decimal priceTotal = 0m;
            // materialTotal adds the already rounded scaled material amounts, so the summary
            // equals the sum of the printed scaled material cells.
            decimal materialTotal = 0m;
            decimal childValueTotal = 0m;

            foreach (QingBiaoData child in fbfxQd.Children.Where(PredicateCache.Instance.IsDataType6C))
            {
                pdfCommon.AddTableCell(table, child.DicData["Name"], 1, 1, 1, 5, tableFont);
                pdfCommon.UnderlineCell(table, child.DicData["WriteUpDate"], 1, 1, 0, 5, tableFont, NativeCryptoHelper.DecryptPayloadText(26516));
                pdfCommon.UnderlineCell(table, child.DicData["Name"], 1, 1, 1, 5, tableFont, NativeCryptoHelper.DecryptPayloadText(26516));

                decimal ratio = child.Sl;
                decimal parentQuantity = fbfxQd.Sl;
                fbfxValue1 = ToDecimalOrZero(fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(20778)]);
                fbfxValue2 = ToDecimalOrZero(fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(20798)]);
                fbfxValue3 = ToDecimalOrZero(fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(20808)]);
                fbfxValue4 = ToDecimalOrZero(fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(20818)]);
                // The ratio is the child's quantity per unit of parent quantity. For example,
                // child Sl 1 over parent Sl 3 gives 0.333333 after rounding to six places. A zero
                // parent quantity yields 0 instead of throwing DivideByZeroException.
                if (parentQuantity != 0m)
                {
                    ratio /= parentQuantity;
                }
                else
                {
                    ratio = 0m;
                }
                ratio = Math.Round(ratio, 6, MidpointRounding.AwayFromZero);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(ratio.ToString()), 1, 1, 2, 5, tableFont);

                // The material amount stays 0 when the report-wide list is null or empty, because
                // the lookups below are then skipped.
                decimal materialAmount = 0m;
                List<QingBiaoData> rcjList = gc.ListRcjhzMx;
                decimal specialAmount = 0m;
                decimal otherAmount = 0m;
                // Reset for each child, so the sums cover only this child's resources.
                priceSum = 0m;
                quantitySum = 0m;
                if (rcjList != null && rcjList.Count != 0)
                {
                    // Each resource of the child is matched by Bh against the report list. Only
                    // the first match counts, and a resource without a match adds nothing.
                    foreach (QingBiaoData rcj in child.ListRcj)
                    {
                        ItemMatcher2 matcher = new ItemMatcher2();
                        matcher.AnchorT = rcj;
                        QingBiaoData match = rcjList.Where(matcher.MatchesEitherKind).FirstOrDefault();
                        if (match != null)
                        {
                            // Matches whose Bh equals one of six decoded codes go to
                            // specialAmount, and all others go to otherAmount. Each product of
                            // unit price Dj and the resource's quantity Sl is rounded to six
                            // places before it is added, for example 3.5 × 2.1234567 = 7.43209845
                            // adds 7.432098.
                            if (match.Bh == NativeCryptoHelper.DecryptPayloadText(26588)
                                || match.Bh == NativeCryptoHelper.DecryptPayloadText(26612)
                                || match.Bh == NativeCryptoHelper.DecryptPayloadText(26636)
                                || match.Bh == NativeCryptoHelper.DecryptPayloadText(26660)
                                || match.Bh == NativeCryptoHelper.DecryptPayloadText(26684)
                                || match.Bh == NativeCryptoHelper.DecryptPayloadText(26708))
                            {
                                specialAmount += Math.Round(match.Dj * matcher.AnchorT.Sl, 6, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                otherAmount += Math.Round(match.Dj * matcher.AnchorT.Sl, 6, MidpointRounding.AwayFromZero);
                            }
                        }
                        QingBiaoData activeMatch = rcjList.Where(matcher.MatchesActiveKind).FirstOrDefault();
                        if (activeMatch != null)
                        {
                            decimal rcjQuantity = matcher.AnchorT.Sl;
                            quantitySum += rcjQuantity;
                            priceSum += activeMatch.Dj * rcjQuantity;
                        }
                    }
                    // The special sum is rounded to two places before the sums are added, while
                    // the other sum already has at most six places. For example, 1.005 and
                    // 2.123456 give 1.01 + 2.123456 = 3.133456.
                    materialAmount = Math.Round(specialAmount, 2, MidpointRounding.AwayFromZero) + Math.Round(otherAmount, 6, MidpointRounding.AwayFromZero);
                    quantityTotal += quantitySum * child.Sl;
                    priceTotal += priceSum * child.Sl;
                }

                // The child's own amounts are read under the same decoded keys as the parent's.
                // The third and fourth are printed as one combined column.
                decimal value1 = ToDecimalOrZero(child.DicData[NativeCryptoHelper.DecryptPayloadText(20778)]);
                decimal value2 = ToDecimalOrZero(child.DicData[NativeCryptoHelper.DecryptPayloadText(20798)]);
                decimal value3 = ToDecimalOrZero(child.DicData[NativeCryptoHelper.DecryptPayloadText(20808)]);
                decimal value4 = ToDecimalOrZero(child.DicData[NativeCryptoHelper.DecryptPayloadText(20818)]);
                decimal value34 = value3 + value4;

                // The first four amount cells show the child's values unscaled, in the order first
                // value, material, second value, then third plus fourth.
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(value1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(materialAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(value2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(value34, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                // The same four values multiplied by the ratio and rounded only after multiplying.
                // For example, 100 × 0.333333 prints 33.33.
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(value1 * ratio, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(materialAmount * ratio, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(value2 * ratio, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(value34 * ratio, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);

                materialTotal += Math.Round(materialAmount * ratio, 2, MidpointRounding.AwayFromZero);
                childValueTotal += ToDecimalOrZero(child.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]);
            }

            // The summary starts with two decoded label cells. It then prints the parent's stored
            // amounts, with materialTotal standing in the material column, rounded through
            // WriteCommon.MathRound.
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20846), 1, 4, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20858), 1, 4, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(fbfxValue1, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(materialTotal, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(fbfxValue2, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(fbfxValue3 + fbfxValue4, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(26920)], 1, 4, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20894), 1, 4, 1, 5, tableFont);

            // A parent amount is divided by the parent quantity, so 1000 over 3 prints 333.33. A
            // zero quantity prints 0 instead of throwing.
            decimal unitPrice = ToDecimalOrZero(fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(17690)]);
            decimal quantity = fbfxQd.Sl;
            if (quantity != 0m)
            {
                unitPrice /= quantity;
            }
            else
            {
                unitPrice = 0m;
            }
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(unitPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 4, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20910), 1, 8, 1, 5, tableFont);
            // This stored text goes to ConvertToJe as it is, without the decimal parsing and
            // rounding applied to the other amounts.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 4, 2, 5, tableFont);
        }
    }
}
