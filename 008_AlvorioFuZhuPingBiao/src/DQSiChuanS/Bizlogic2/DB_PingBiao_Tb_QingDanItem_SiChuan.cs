/*
 * Runs the same flagged measure-quote check as the Shanxi variant, with a project-type switch.
 * When projectType differs from a resolved constant, an unfiltered query first adds its first
 * row's two columns to the quote and comparison totals, and then a section query supplies amounts
 * removed under two row filters. Otherwise only a section query with different SQL text supplies
 * the removals. The quote total is kept only if its relative gap from the comparison total exceeds
 * the ratio, and the result is stored on the section and returned as text.
 */
using Alvorio.FuZhu.PingBiao.Core.BaseDB;

using System;
using System.Data;
using System.Text;
using Alvorio.FuZhu.PingBiao.Core.DB.DBCommon;
using Alvorio.FuZhu.PingBiao.Core.Global;
using Alvorio.FuZhu.PingBiao.Core.DB.DBHelper;

using System.Runtime.CompilerServices;
namespace Alvorio.FuZhu.PingBiao.DQSiChuanS.Bizlogic2
{
    /// <summary>
    /// Its only state is its two helper objects, so every call re-reads everything from the
    /// database.
    /// </summary>
    public class DB_PingBiao_Tb_QingDanItem_SiChuan
    {
        /// <summary>
        /// Executes every query of the calculation and returns a DataView.
        /// </summary>
        private DBOperateBase dbPublicPingBiao = new DBOperateBase();
        /// <summary>
        /// Writes the ratio before the queries and the result after them.
        /// </summary>
        private DB_PingBiao_BiaoDuan db_pingbiao_tb_biaoduan = new DB_PingBiao_BiaoDuan();

        /// <summary>
        /// Doubles single quotes before the identifier is concatenated inside a quoted SQL literal;
        /// null stays null.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 计算错视报价
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetBphCuoShiCalcuate(string BiaoDuanGuid, double BphCuoShiBJRatio, string projectType)
        {
            try
            {
                // Saved before querying, so the ratio remains stored even if a later step throws.
                db_pingbiao_tb_biaoduan.SetBiaoDuanExtValue(BiaoDuanGuid, StringResolver.StringLookup.GetString(2718), BphCuoShiBJRatio.ToString());

                string sql = "";
                if (GlobalContent.DBType == ProviderType.Access2007)
                {
                    sql = StringResolver.StringLookup.GetString(2754) + SqlEscape(BiaoDuanGuid) + StringResolver.StringLookup.GetString(3582);
                }
                if (GlobalContent.DBType == ProviderType.Sqlite)
                {
                    sql = StringResolver.StringLookup.GetString(3588) + SqlEscape(BiaoDuanGuid) + StringResolver.StringLookup.GetString(4416);
                }

                DataView dv = dbPublicPingBiao.ExecuteDataView(sql);
                // Stays 0 when there is no row or the cell is DBNull, since DBNull.ToString yields
                // an empty string.
                double BphCuoShiBJ = 0;

                if (dv.Count != 0 && dv[0][0].ToString() != "")
                {
                    BphCuoShiBJ = Convert.ToDouble(dv[0][0].ToString());
                }

                // Starts at 1 so the final division has a nonzero divisor when the first query
                // returns nothing.
                double BphCuoShiCompareBJ = 1;

                if (dv.Count != 0 && dv[0][1].ToString() != "")
                {
                    BphCuoShiCompareBJ = Convert.ToDouble(dv[0][1].ToString());
                }

                // String != is an ordinal, case-sensitive comparison, so any spelling other than
                // the exact constant takes this branch.
                if (projectType != StringResolver.StringLookup.GetString(4422))
                {
                    if (GlobalContent.DBType == ProviderType.Access2007)
                    {
                        // Unlike the other queries, this SQL text has no section identifier
                        // concatenated into it.
                        sql = StringResolver.StringLookup.GetString(4428);
                    }
                    if (GlobalContent.DBType == ProviderType.Sqlite)
                    {
                        sql = StringResolver.StringLookup.GetString(4928);
                    }
                    DataView dv_2 = dbPublicPingBiao.ExecuteDataView(sql);

                    if (dv_2.Count != 0 && dv_2[0][0].ToString() != "")
                    {
                        // These values are added, not assigned: quote 800 and comparison 1000 from
                        // the first query plus 200 and 100 here give 1000 and 1100.
                        BphCuoShiBJ += Convert.ToDouble(dv_2[0][0].ToString());
                    }
                    if (dv_2.Count != 0 && dv_2[0][1].ToString() != "")
                    {
                        BphCuoShiCompareBJ += Convert.ToDouble(dv_2[0][1].ToString());
                    }

                    if (GlobalContent.DBType == ProviderType.Access2007)
                    {
                        sql = StringResolver.StringLookup.GetString(5428) + SqlEscape(BiaoDuanGuid) + StringResolver.StringLookup.GetString(5622);
                    }
                    if (GlobalContent.DBType == ProviderType.Sqlite)
                    {
                        sql = StringResolver.StringLookup.GetString(5702) + SqlEscape(BiaoDuanGuid) + StringResolver.StringLookup.GetString(5896);
                    }

                    DataView dv_3 = dbPublicPingBiao.ExecuteDataView(sql);

                    //去掉否决项中0分的报价值
                    dv_3.RowFilter = StringResolver.StringLookup.GetString(5976);
                    // Only the first row of the filtered view counts; its column 0 comes off the
                    // quote total.
                    if (dv_3.Count != 0 && dv_3[0][0].ToString() != "")
                    {
                        BphCuoShiBJ -= Convert.ToDouble(dv_3[0][0].ToString());
                    }

                    // Reassigning RowFilter replaces the earlier filter; the first row's column 0
                    // under this filter comes off the comparison total.
                    dv_3.RowFilter = StringResolver.StringLookup.GetString(6018);
                    if (dv_3.Count != 0 && dv_3[0][0].ToString() != "")
                    {
                        BphCuoShiCompareBJ -= Convert.ToDouble(dv_3[0][0].ToString());
                    }
                }
                else
                {
                    // This branch skips the additive query, so the totals are the first query's
                    // values minus the filtered amounts.
                    if (GlobalContent.DBType == ProviderType.Access2007)
                    {
                        sql = StringResolver.StringLookup.GetString(6058) + SqlEscape(BiaoDuanGuid) + StringResolver.StringLookup.GetString(6252);
                    }
                    if (GlobalContent.DBType == ProviderType.Sqlite)
                    {
                        sql = StringResolver.StringLookup.GetString(6328) + SqlEscape(BiaoDuanGuid) + StringResolver.StringLookup.GetString(6522);
                    }

                    // This dv_3 is a separate local from the one in the other branch; each lives
                    // only inside its own block.
                    DataView dv_3 = dbPublicPingBiao.ExecuteDataView(sql);

                    //去掉否决项中0分的报价值
                    dv_3.RowFilter = StringResolver.StringLookup.GetString(6598);
                    if (dv_3.Count != 0 && dv_3[0][0].ToString() != "")
                    {
                        BphCuoShiBJ -= Convert.ToDouble(dv_3[0][0].ToString());
                    }

                    dv_3.RowFilter = StringResolver.StringLookup.GetString(6640);
                    if (dv_3.Count != 0 && dv_3[0][0].ToString() != "")
                    {
                        BphCuoShiCompareBJ -= Convert.ToDouble(dv_3[0][0].ToString());
                    }
                }
                
                // Continuing the example with nothing subtracted: |1100-1000|/1100 ≈ 0.091, so
                // ratio 0.05 keeps 1000 and ratio 0.1 leaves 0. A zero comparison total gives
                // infinity, or NaN when both totals are 0, and NaN compares false.
                double BphCuoShiCalcudatePrice = 0;

                // 错视报价 - 参评平均报价 / 参评平均报价 > BphCuoShiBJRatio
                if (Math.Abs(BphCuoShiCompareBJ - BphCuoShiBJ) / BphCuoShiCompareBJ > BphCuoShiBJRatio)
                {
                    BphCuoShiCalcudatePrice += BphCuoShiBJ;
                }
                // Writes the result as text under a second extension key and returns the same
                // text.
                db_pingbiao_tb_biaoduan.SetBiaoDuanExtValue(BiaoDuanGuid, StringResolver.StringLookup.GetString(6680), BphCuoShiCalcudatePrice.ToString());

                return BphCuoShiCalcudatePrice.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
