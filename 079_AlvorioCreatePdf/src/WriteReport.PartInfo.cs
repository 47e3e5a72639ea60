/*
 * Walks a QingBiaoData tree recursively: one method finds the first QfID stored on a node or its
 * descendants, and the other totals Hj and a rounded Zgcldj times Sl over DanGeGongCheng nodes
 * carrying a given QfID.
 */
using System;
using System.Collections.Generic;
using DataBaseInterFace.Model;
using DataBaseInterFace;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        #region 浏览报告
        /// <summary>
        /// 返回包含 ch 这个结点的施工承包人的下标
        /// </summary>
        public static string GetQfId(QingBiaoData ch)
        {
            // An empty but non-null QfID entry is returned as is, so children are not searched.
            if (ch.DicData.ContainsKey("QfID") && ch.DicData["QfID"] != null)
                return ch.DicData["QfID"];

            string ret = "";
            // Depth-first in child order; yields "" when no node has a non-empty QfID.
            foreach (QingBiaoData child in ch.Children)
            {
                ret = GetQfId(child);
                if (!string.IsNullOrEmpty(ret))
                    break;
            }
            return ret;
        }

        /// <summary>
        /// 获取转发包
        /// </summary>
        private static List<decimal> GetPartInfo(QingBiaoData ch, string QfID)
        {
            List<decimal> ret = new List<decimal>();
            // A matching node ends the descent, so its own children are never added.
            if (ch.DataType == EnumDataType.DanGeGongCheng && ch.QfID == QfID)
            {
                decimal zgcldj = WriteCommon.ConvertToDecimal(ch.DicData["Zgcldj"]);
                decimal gcsl = WriteCommon.ConvertToDecimal(ch.DicData["Sl"]);
                // Each node is rounded before summing, e.g. 1.005 × 3 = 3.015 becomes 3.02.
                decimal total = Math.Round(zgcldj * gcsl, 2, MidpointRounding.AwayFromZero);
                ret.Add(ch.Hj);
                ret.Add(total);
                return ret;
            }
            decimal money = 0;
            decimal home = 0;
            foreach (QingBiaoData child in ch.Children)
            {
                // Every call returns exactly two entries, so indexes 0 and 1 are always present.
                List<decimal> list = GetPartInfo(child, QfID);
                money += list[0];
                home += list[1];
            }
            ret.Add(money);
            ret.Add(home);
            return ret;
        }
        #endregion
    }
}
