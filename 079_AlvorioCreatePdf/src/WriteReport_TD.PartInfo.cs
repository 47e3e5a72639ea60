/*
 * Walks a QingBiaoData tree recursively and returns a two-element list: the summed Hj of its
 * TotalDataType nodes and the summed Zgcldj times Sl of those nodes, each product rounded to two
 * decimals.
 */
using System;
using System.Collections.Generic;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    partial class WriteReport_TD
    {

        //金额计算与单价计算
        //一级 材料+设备+措施+其他
        //二级 大大小小(二级项目也有可能是单价)
        //三级 材料和设备就是单价
        private static List<decimal> GetPartInfo(QingBiaoData ch)
        {
            List<decimal> result = new List<decimal>();
            if (ch.DataType == EnumDataType.TotalDataType)
            {
                decimal Zgcldj2 = WriteCommon.ConvertToDecimal(ch.DicData["Zgcldj"]);
                decimal Sl = WriteCommon.ConvertToDecimal(ch.DicData["Sl"]);
                // Midpoints round away from zero: 0.5 × 2.01 = 1.005 becomes 1.01, where default
                // banker's rounding would give 1.00.
                decimal Hj2 = Math.Round(Zgcldj2 * Sl, 2,MidpointRounding.AwayFromZero);
                result.Add(ch.Hj);
                result.Add(Hj2);
                return result;
            }
            else
            {
                decimal dj = 0;
                decimal zj = 0;
                foreach (QingBiaoData ch2 in ch.Children)
                {
                    // Child pairs add position by position; a node without children yields 0 and
                    // 0.
                    List<decimal> Part = GetPartInfo(ch2);
                    dj += Part[0];
                    zj += Part[1];
                }
                result.Add(dj);
                result.Add(zj);
                return result;
            }
        }

    }
}
