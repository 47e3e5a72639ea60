/*
 * Sums two amounts over a tree of QingBiaoData nodes: leaves of type 清标数据 yield their Hj and a
 * rounded product, and every other node adds up its children's pairs, recursively.
 */
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using System;
using System.Collections.Generic;

namespace DataFiltering
{
    internal class ReportAmountCalculator
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static List<decimal> CalculateTotals(QingBiaoData m)
        {
            List<decimal> list = new List<decimal>();
            if (m.DataType == EnumDataType.清标数据)
            {
                decimal d = WriteCommon.ConvertToDecimal(m.DicData["TBYJ"]);
                decimal d2 = WriteCommon.ConvertToDecimal(m.DicData["JSGM"]);
                // Rounds to two decimals with midpoint away from zero, so 2.5 × 1.01 = 2.525
                // becomes 2.53.
                decimal d3 = Math.Round(d * d2, 2, MidpointRounding.AwayFromZero);
                list.Add(m.Hj);
                list.Add(d3);
                return list;
            }
            // A non-leaf node with no children returns [0, 0].
            decimal num = 0m;
            decimal num2 = 0m;
            foreach (QingBiaoData item in m.Children)
            {
                List<decimal> list2 = CalculateTotals(item);
                // Index 0 accumulates Hj totals and index 1 accumulates product totals, matching
                // the leaf order.
                num += list2[0];
                num2 += list2[1];
            }
            list.Add(num);
            list.Add(num2);
            return list;
        }
    }
}
