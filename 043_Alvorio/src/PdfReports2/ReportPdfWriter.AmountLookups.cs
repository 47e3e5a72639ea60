/*
 * Recursive walks over a QingBiaoData tree that either pick a page value or total amounts for
 * report output. FindFirstValue returns a node's "ys" entry, else the first non-empty one found
 * depth-first among its descendants. The three summing methods each return a two-element list, [Hj
 * total, rounded gchj×zzf total]; recursion stops at 分项 nodes (two of them also require a matching
 * QfID), and other nodes add up what their children return. ContainsQfId reports whether any
 * descendant below the given node carries a QfID.
 */
using System;
using System.Collections.Generic;
using iTextSharp.text.pdf;
using iTextSharp.text;
using DataBaseInterFace.Model;
using DataBaseInterFace;
using DataBaseInterFace.Bll;
using System.Data;
using Alvorio.CreatePdf;
using System.Linq;
 
namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        #region 清，或不清
        /// <summary>
        /// 获取当前节点的页数，如果没有则取第一个有页数的子节点
        /// </summary>
        public static string FindFirstValue(QingBiaoData m)
        {
            // A key mapped to null falls through to the children, but a non-null empty string is
            // returned as is, without searching the children.
            if (m.DicData.ContainsKey("ys") && m.DicData["ys"] != null)
            {
                return m.DicData["ys"];
            }
            else
            {
                string ys = "";
                foreach (QingBiaoData d in m.Children)
                {
                    ys = FindFirstValue(d);
                    // Stops at the first child subtree yielding a non-empty value; with no
                    // children the result stays "".
                    if (!string.IsNullOrEmpty(ys)) break;
                }
                return ys;
            }
        }
        #endregion 

        #region 计算合计
        /// <summary>
        /// 计算合计,计算工程类型下所有子节点合计
        /// </summary>       
        private static List<decimal> SumMatchingItems(QingBiaoData m, string QfID)
        {
            List<decimal> retsult = new List<decimal>();
            // A matching 分项 node ends the recursion, so nodes below it are never visited.
            if (m.DataType == EnumDataType.分项 && m.QfID == QfID)
            {
                decimal result = WriteCommon.ConvertToDecimal(m.DicData["gchj"]);
                decimal rate = WriteCommon.ConvertToDecimal(m.DicData["zzf"]);
                // The node's own gchj×zzf is rounded to two decimals, away from zero; for example,
                // 1234.5 × 0.035 = 43.2075 becomes 43.21.
                decimal hasrate = Math.Round(result * rate, 2, MidpointRounding.AwayFromZero);
                retsult.Add(m.Hj);
                retsult.Add(hasrate);
                return retsult;
            }
            // A node with no children, or with no matching node beneath it, yields [0, 0].
            decimal qfxl =0;
            decimal qfzzf = 0;
            foreach (QingBiaoData child in m.Children)
            {
                List<decimal> l = SumMatchingItems(child, QfID);
                qfxl += l[0];
                qfzzf += l[1];
            }
            retsult.Add(qfxl);
            retsult.Add(qfzzf);
            return retsult;
        }
        #endregion

        #region  计算总合
        /// <summary>
        /// 计算合计,计算工程类型下所有子节点合计
        /// </summary>       
        private static List<decimal> SumAmountsByType(QingBiaoData m)
        {
            List<decimal> retsult = new List<decimal>();
            // Any 分项 node counts here, whatever its QfID.
            if (m.DataType == EnumDataType.分项)
            {
                decimal zzf = 0;
                foreach (QingBiaoData d in m.Children)
                {
                    // Each child's product is rounded before it is added, so the total can differ
                    // from rounding one overall product: 0.005 + 0.005 gives 0.02 rather than
                    // 0.01.
                    zzf = zzf + Math.Round(WriteCommon.ConvertToDecimal(d.DicData["gchj"]) * WriteCommon.ConvertToDecimal(d.DicData["zzf"]) , 2, MidpointRounding.AwayFromZero);
                }
                // The sum of two-decimal values already has at most two decimals, so this rounding
                // leaves it unchanged.
                decimal temp = Math.Round(zzf, 2, MidpointRounding.AwayFromZero);
                retsult.Add(m.Hj);
                retsult.Add(temp);
                return retsult;
            }
            // Index 0 is the Hj total and index 1 the rounded-product total; callers read them by
            // position.
            decimal qfxl = 0;
            decimal qfzzf = 0;
            foreach (QingBiaoData child in m.Children)
            {
                List<decimal> l = SumAmountsByType(child);
                qfxl += l[0];
                qfzzf += l[1];
            }
            retsult.Add(qfxl);
            retsult.Add(qfzzf);
            return retsult;
        }
        #endregion

        #region 计算合计
        /// <summary>
        /// 计算合计,计算工程类型下所有子节点合计
        /// </summary>       
        private static List<decimal> SumAmountsByQfId(QingBiaoData m, string QfID)
        {
            List<decimal> retsult = new List<decimal>();
            // Same computation as SumAmountsByType, but a 分项 node whose QfID differs is descended
            // into rather than summed.
            if (m.DataType == EnumDataType.分项 && m.QfID == QfID)
            {
                decimal zzf = 0;
                foreach(QingBiaoData qb in m.Children)
                {
                    zzf = zzf + Math.Round(WriteCommon.ConvertToDecimal(qb.DicData["gchj"]) * WriteCommon.ConvertToDecimal(qb.DicData["zzf"]), 2, MidpointRounding.AwayFromZero);
                }
                decimal temp = Math.Round(zzf, 2, MidpointRounding.AwayFromZero);
                retsult.Add(m.Hj);
                retsult.Add(temp);
                return retsult;
            }
            decimal qfxl = 0;
            decimal qfzzf = 0;
            foreach (QingBiaoData child in m.Children)
            {
                List<decimal> l = SumAmountsByQfId(child, QfID);
                qfxl += l[0];
                qfzzf += l[1];
            }
            retsult.Add(qfxl);
            retsult.Add(qfzzf);
            return retsult;
        }

        #endregion

        #region 是否存在分项节点
        /// <summary>
        /// 是否存在分项节点
        /// </summary>
        private static bool ContainsQfId(QingBiaoData m, string ProjectId)
        {
            bool has = false;
            // Only the children are tested at this level, so the starting node's own QfID is never
            // compared.
            if (m.Children.Where(t => t.QfID == ProjectId).Count() > 0)
            {
                has = true;
                return has;
            }
            else
            {
                // Depth-first search that stops at the first subtree containing a match.
                foreach (QingBiaoData child in m.Children)
                {
                    has = ContainsQfId(child, ProjectId);                    
                    if (has) break;
                }
                return has;
            }
        }
        #endregion
    }
}
