/*
 * Recursively totals a tree of QingBiaoData nodes into a two-element list. Index 0 is the sum of
 * Hj and index 1 is the sum of per-node rounded products. ChangJiaTuZhi nodes supply the values,
 * and every other node adds up its children's pairs.
 */
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
namespace Alvorio.CreatePdf
{
    internal partial class QingBiaoTotals
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<decimal> SumTotals(QingBiaoData m)
        {
            List<decimal> list = new List<decimal>(); ;
            // ChangJiaTuZhi nodes end the recursion, so any Children they hold are never visited.
            if (m.DataType == EnumDataType.ChangJiaTuZhi)
            {
                decimal fjdjnum = WriteCommon.ConvertToDecimal(m.DicData[StringTable.Get(31762)]);
                decimal zqs = WriteCommon.ConvertToDecimal(m.DicData[StringTable.Get(15062)]);
                // The rounding is per leaf, before summing. For example, 2.345 × 3 = 7.035 becomes
                // 7.04.
                decimal fjdjheinum = System.Math.Round(fjdjnum * zqs, 2, MidpointRounding.AwayFromZero);
                list.Add(m.Hj);
                list.Add(fjdjheinum);
                return list;
            }
            else
            {
                decimal hj = 0;
                decimal fjheji = 0;
                // A non-leaf node with no children returns [0, 0].
                foreach (QingBiaoData item in m.Children)
                {
                    // Each child's list is read by position: element 0 goes into hj and element 1
                    // into fjheji.
                    List<decimal> aaa = SumTotals(item);
                    hj += aaa[0];
                    fjheji += aaa[1];
                }
                list.Add(hj);
                list.Add(fjheji);
                return list;
            }
        }
    }
}
