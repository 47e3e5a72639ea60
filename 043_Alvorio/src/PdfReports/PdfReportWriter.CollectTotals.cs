/*
 * Walks a bill-of-quantities tree recursively. Leaf rows contribute their stored Hj plus an amount
 * recomputed from unit price times quantity, and group rows add up those two figures from their
 * children.
 */
using System;
using System.Collections.Generic;
using iTextSharp.text;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using iTextSharp.text.pdf;
using Alvorio.CreatePdf;

namespace PdfReports
{
    internal partial class PdfReportWriter
    {
        /// <summary>
        /// 获取工程量清单中子项和总价。元素[0]是清单列表子项的合价，元素[1]是总价
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static List<decimal> CollectTotals(QingBiaoData m)
        {
            List<decimal> l = new List<decimal>();
            // Leaves end the recursion. Element 0 takes the stored Hj while element 1 is
            // recomputed, so the two sums can differ.
            if (m.DataType == EnumDataType.Child)
            {

                var DicData = m.DicData;
                var hj = WriteCommon.ConvertToDecimal(DicData["综合单价"]);
                var sl = WriteCommon.ConvertToDecimal(DicData["工程量"]);
                // Rounds to two decimals with halves away from zero, so 1.005 × 1 gives 1.01
                // rather than 1.00.
                var wj = Math.Round(hj * sl, 2, MidpointRounding.AwayFromZero);
                l.Add(m.Hj);
                l.Add(wj);
                return l;
            }
            // A group with no children yields [0, 0].
            decimal lbzj = 0;
            decimal zj = 0;
            foreach (var c in m.Children)
            {
                List<decimal> cl = CollectTotals(c);
                lbzj += cl[0];
                zj += cl[1];
            }
            l.Add(lbzj);
            l.Add(zj);
            return l;
        }

    }
}
