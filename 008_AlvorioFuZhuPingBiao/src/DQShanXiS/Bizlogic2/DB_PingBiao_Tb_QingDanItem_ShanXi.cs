/*
 * Computes the flagged measure-quote value for one bid section. It first stores the given ratio on
 * the section, then reads a quote total and a comparison total with provider-specific SQL. It
 * subtracts amounts picked by two row filters from a second query. It keeps the quote total only
 * when that total's relative gap from the comparison total exceeds the ratio, and writes the
 * outcome back to the section as text before returning it.
 */
using Alvorio.FuZhu.PingBiao.Core.BaseDB;

using System;
using System.Data;
using System.Text;
using Alvorio.FuZhu.PingBiao.Core.DB.DBCommon;
using Alvorio.FuZhu.PingBiao.Core.Global;
using Alvorio.FuZhu.PingBiao.Core.DB.DBHelper;

using System.Runtime.CompilerServices;
namespace Alvorio.FuZhu.PingBiao.DQShanXiS.Bizlogic2
{
    /// <summary>
    /// Its only state is its two helper objects, so each call reruns every query from scratch.
    /// </summary>
    public class DB_PingBiao_Tb_QingDanItem_ShanXi
    {
        /// <summary>
        /// Runs raw SQL text and returns a DataView; both queries in the calculation go through
        /// this one instance.
        /// </summary>
        private DBOperateBase dbPublicPingBiao = new DBOperateBase();
        /// <summary>
        /// Writes the ratio before the queries and the computed value after them.
        /// </summary>
        private DB_PingBiao_BiaoDuan db_pingbiao_tb_biaoduan = new DB_PingBiao_BiaoDuan();

        /// <summary>
        /// Doubles each single quote so the identifier can sit inside a quoted SQL literal; null
        /// passes through as null.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 计算错视报价
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetBphCuoShiCalcuate(string BiaoDuanGuid, double BphCuoShiBJRatio)
        {
            try
            {
                // The ratio is saved before any query runs, so it stays stored even if a later
                // query or conversion throws.
                db_pingbiao_tb_biaoduan.SetBiaoDuanExtValue(BiaoDuanGuid, StringResolver.StringLookup.GetString(420), BphCuoShiBJRatio.ToString());
                string sql = "";
                // Each provider gets its own SQL text wrapped around the escaped section
                // identifier.
                if (GlobalContent.DBType == ProviderType.Access2007)
                {
                    sql = StringResolver.StringLookup.GetString(456) + SqlEscape(BiaoDuanGuid) + StringResolver.StringLookup.GetString(1242);
                }
                if (GlobalContent.DBType == ProviderType.Sqlite)
                {
                    sql = StringResolver.StringLookup.GetString(1248) + SqlEscape(BiaoDuanGuid) + StringResolver.StringLookup.GetString(2034);
                }

                DataView dv = dbPublicPingBiao.ExecuteDataView(sql);
                // Stays 0 when there is no row or the cell is empty; DBNull.ToString returns an
                // empty string, so a null aggregate falls back here too.
                double BphCuoShiBJ = 0;

                if (dv.Count != 0 && dv[0][0].ToString() != "")
                {
                    BphCuoShiBJ = Convert.ToDouble(dv[0][0].ToString());
                }

                // Defaults to 1 rather than 0, so the relative-gap division below has a nonzero
                // divisor when no comparison total is found.
                double BphCuoShiCompareBJ = 1;

                if (dv.Count != 0 && dv[0][1].ToString() != "")
                {
                    BphCuoShiCompareBJ = Convert.ToDouble(dv[0][1].ToString());
                }

                if (GlobalContent.DBType == ProviderType.Access2007)
                {
                    sql = StringResolver.StringLookup.GetString(2040) + SqlEscape(BiaoDuanGuid) + StringResolver.StringLookup.GetString(2206);
                }
                if (GlobalContent.DBType == ProviderType.Sqlite)
                {
                    sql = StringResolver.StringLookup.GetString(2288) + SqlEscape(BiaoDuanGuid) + StringResolver.StringLookup.GetString(2454);
                }

                DataView dv2 = dbPublicPingBiao.ExecuteDataView(sql);

                //去掉否决项中0分的报价值
                dv2.RowFilter = StringResolver.StringLookup.GetString(2536);
                // Only the first row of the filtered view counts; its column 0 comes off the quote
                // total here, and under the second filter it comes off the comparison total.
                if (dv2.Count != 0 && dv2[0][0].ToString() != "")
                {
                    BphCuoShiBJ -= Convert.ToDouble(dv2[0][0].ToString());
                }

                // Setting RowFilter replaces the previous filter rather than combining with it.
                dv2.RowFilter = StringResolver.StringLookup.GetString(2578);
                if (dv2.Count != 0 && dv2[0][0].ToString() != "")
                {
                    BphCuoShiCompareBJ -= Convert.ToDouble(dv2[0][0].ToString());
                }

                // Example: quote 1200, comparison 1000 and ratio 0.1 give |1000-1200|/1000 = 0.2 >
                // 0.1, so the result is 1200; with ratio 0.25 the result stays 0. A comparison
                // total of 0 makes the division infinite, or NaN when both totals are 0, and NaN
                // compares false.
                double BphCuoShiCalcudatePrice = 0;

                // 错视报价 - 参评平均报价 / 参评平均报价 > BphCuoShiBJRatio
                if (Math.Abs(BphCuoShiCompareBJ - BphCuoShiBJ) / BphCuoShiCompareBJ > BphCuoShiBJRatio)
                {
                    BphCuoShiCalcudatePrice += BphCuoShiBJ;
                }
                // Stores the result as text under a second extension key, then returns the same
                // text.
                db_pingbiao_tb_biaoduan.SetBiaoDuanExtValue(BiaoDuanGuid, StringResolver.StringLookup.GetString(2618), BphCuoShiCalcudatePrice.ToString());

                return BphCuoShiCalcudatePrice.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
