/*
 * Walks a QingBiaoData tree and returns two totals: the sum of leaf Hj values and the sum of leaf
 * Zgcldj times Sl subtotals, each rounded per leaf.
 */
using System;
using System.Collections.Generic;
using DataBaseInterFace.BLL;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 公用方法
    /// </summary>
    internal partial class WriteReport
    {

        /// <summary>
        /// 计算七级表子项小计综合合计之和
        /// </summary>
        private static List<decimal> GetPartInfo(QingBiaoData ch)
        {
            // Index 0 holds the Hj total and index 1 the computed subtotal; the recursion reads
            // them by position.
            List<decimal> li = new List<decimal>();
            if (ch.DataType == EnumDataType.NoParent)
            {
                var zgcldj = WriteCommon.ConvertToDecimal(ch.DicData["Zgcldj"]);
                var sl = WriteCommon.ConvertToDecimal(ch.DicData["Sl"]);
                // Rounded per leaf before summing, e.g. 1.005 × 1 gives 1.01.
                var xj = decimal.Round(zgcldj * sl, 2, MidpointRounding.AwayFromZero);
                li.Add(ch.Hj);
                li.Add(xj);

                return li;
            }
            else
            {
                // Non-leaf nodes add nothing of their own; no children yields 0 and 0.
                decimal totalHj = 0;
                decimal totalXj = 0;

                foreach (var o in ch.Children)
                {
                    var hjxj = GetPartInfo(o);
                    totalHj += hjxj[0];
                    totalXj += hjxj[1];
                }
                li.Add(totalHj);
                li.Add(totalXj);
                return li;
            }
        }
    }
}
