/*
 * Computes a pair of decimal totals over a tree of QingBiaoData nodes by recursion. An Item node
 * yields m.Hj and a rounded product of two dictionary values. Any other node yields the sums of
 * its children's pairs, position by position.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using StringLookup;

namespace App.Filters
{
    internal class PredicateCache
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<decimal> CalculateTotals(QingBiaoData m)
        {
            List<decimal> list = new List<decimal>();
            if (m.DataType == EnumDataType.Item)
            {
                decimal e = WriteCommon.ConvertToDecimal((m.DicData)[LookupTable.yEODoJmbSI((38436))]);
                decimal e2 = WriteCommon.ConvertToDecimal((m.DicData)[LookupTable.yEODoJmbSI((19090))]);
                // Rounds to 2 places with midpoint away from zero, so 1.5 × 0.67 = 1.005 becomes
                // 1.01, not 1.00.
                decimal item = Math.Round(e * e2, 2, MidpointRounding.AwayFromZero);
                list.Add(m.Hj);
                list.Add(item);
                return list;
            }
            // A non-item node with no children returns [0, 0].
            decimal num = 0m;
            decimal num2 = 0m;
            using (IEnumerator<QingBiaoData> enumerator = m.Children.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    List<decimal> list2 = PredicateCache.CalculateTotals(enumerator.Current);
                    num += list2[(0)];
                    num2 += list2[(1)];
                }
            }

            list.Add(num);
            list.Add(num2);
            return list;
        }
    }
}
