/*
 * Computes a no-score threshold for one bid section from reviewed bid amounts and stores both the
 * input ratio and the result as extension values of that section. The method first takes the
 * minimum and average of CBJLReviewedAmount for the section. It then subtracts two floating-quote
 * values, stored against the HeiLongJiang quote rows, from that minimum and average. If the
 * relative gap between the adjusted average and the adjusted minimum exceeds the ratio, the
 * threshold is the adjusted minimum; otherwise it is zero. The constructor creates the query
 * helper and the extension-value store once, and the method reuses both. The ratio is saved before
 * any query runs, so it stays stored even if a later step throws.
 */
using System;
using System.Linq;
using Alvorio.FuZhu.PingBiao.Core.DB.DBHelper;
using System.Data;
using Alvorio.FuZhu.PingBiao.Core.Global;
using Alvorio.FuZhu.PingBiao.Core.DB;
using Alvorio.FuZhu.PingBiao.Core.BaseDB;

namespace Alvorio.FuZhu.PingBiao.HeiLongJiangS.Bizlogic2
{
    public class DB_PingBiao_Tb_QingDanItem_HeiLongJiang
    {
        #region 定义全局变量

        DBOperateBase DBHelper = null;
        DB_PingBiao_BiaoDuan dbBDE = null;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public DB_PingBiao_Tb_QingDanItem_HeiLongJiang()
        {
            DBHelper = new DBOperateBase();
            dbBDE = new DB_PingBiao_BiaoDuan();
        }

        #endregion

        /// <summary>
        /// Returns the threshold as text. Example: min 90, avg 100, min float 2 and avg float 5
        /// give 88 and 95. The gap is |95 − 88| / 95 ≈ 0.074, so a ratio of 0.05 yields "88" and a
        /// ratio of 0.1 yields "0".
        /// </summary>
        public string GetBphCuoShiCalcuate(string BiaoDuanGuid, double BphCuoShiBJRatio)
        {
            try
            {
                //将剔除报价不得分值先保存到标段的扩展字段里面
                dbBDE.SetBiaoDuanExtValue(BiaoDuanGuid, "BphCuoShiBJRatio", BphCuoShiBJRatio.ToString());
                // Doubles single quotes so the GUID can sit inside the quoted SQL literals below,
                // and turns null into an empty string. The extension-value calls still receive the
                // unescaped GUID.
                string guidSql = (BiaoDuanGuid ?? "").Replace("'", "''");

                //获取 有效评标价值dv
                string strSql = "";
                // A query is built only for Access2007 and Sqlite. The two texts differ just in
                // the string-length function, len versus length.
                if (GlobalContent.DBType == DBCommon.ProviderType.Access2007)
                {
                    strSql = "select min(CBJLBJPBJAllView.CBJLReviewedAmount),avg(CBJLBJPBJAllView.CBJLReviewedAmount)  from CBJLBJPBJAllView where len(CBJLBJPBJAllView.RefBiaoDuanGuid)>0  and CBJLBJPBJAllView.RefBiaoDuanGuid= '" + guidSql + "'";
                }
                else if (GlobalContent.DBType == DBCommon.ProviderType.Sqlite)
                {
                    strSql = "select min(CBJLBJPBJAllView.CBJLReviewedAmount),avg(CBJLBJPBJAllView.CBJLReviewedAmount)  from CBJLBJPBJAllView where length(CBJLBJPBJAllView.RefBiaoDuanGuid)>0  and CBJLBJPBJAllView.RefBiaoDuanGuid= '" + guidSql + "'";
                }
                // An aggregate without GROUP BY returns one row even when nothing matches, and its
                // nulls arrive as DBNull. DBNull prints as an empty string, so the checks below
                // keep the defaults in that case.
                DataView dv = DBHelper.ExecuteDataView(strSql);
                double minPingBiaoJia = 0;
                if (dv.Count > 0)
                {
                    if (dv[0][0].ToString() != "")
                    {
                        minPingBiaoJia = Convert.ToDouble(dv[0][0].ToString());
                    }
                }
                // Starts at 1 rather than 0, so the divisor below is 1 when no average is found
                // and no floating value applies.
                double avgPingBiaoJia = 1;
                if (dv.Count > 0)
                {
                    if (dv[0][1].ToString() != "")
                    {
                        avgPingBiaoJia = Convert.ToDouble(dv[0][1].ToString());
                    }
                }


                //先获取 三家浮动报价
                if (GlobalContent.DBType == DBCommon.ProviderType.Access2007)
                {
                    // Only quote rows with a non-empty floating discount or floating quote take
                    // part. Their extension values are joined through TableRefGuid and limited to
                    // the two names read below.
                    strSql = " select DateDefineExtTable.ExtValue as ExtValue, DateDefineExtTable.ExtName as ExtName " +
                        "from BaoJiaBiaoDuanBaseInfoHeiLongJiang,DateDefineExtTable " +
                        "where(len(BaoJiaBiaoDuanBaseInfoHeiLongJiang.FuDongBaoJiaZheKou)>0 or len(BaoJiaBiaoDuanBaseInfoHeiLongJiang.FuDongBaoJiao)>0) and " +
                        "BaoJiaBiaoDuanBaseInfoHeiLongJiang.RefBiaoDuanGuid= '" + guidSql + "' and " +
                        "BaoJiaBiaoDuanBaseInfoHeiLongJiang.Guid= DateDefineExtTable.TableRefGuid and " +
                        "DateDefineExtTable.ExtName in ('BaoJiaBiaoDuanBaseInfoHeiLongJiangGuidMinFuDongBaoJiao','BaoJiaBiaoDuanBaseInfoHeiLongJiangGuidAvgFuDongBaoJiao')";
                }
                else if (GlobalContent.DBType == DBCommon.ProviderType.Sqlite)
                {
                    strSql = " select DateDefineExtTable.ExtValue as ExtValue, DateDefineExtTable.ExtName as ExtName " +
                       "from BaoJiaBiaoDuanBaseInfoHeiLongJiang,DateDefineExtTable " +
                       "where(length(BaoJiaBiaoDuanBaseInfoHeiLongJiang.FuDongBaoJiaZheKou)>0 or length(BaoJiaBiaoDuanBaseInfoHeiLongJiang.FuDongBaoJiao)>0) and " +
                       "BaoJiaBiaoDuanBaseInfoHeiLongJiang.RefBiaoDuanGuid= '" + guidSql + "' and " +
                       "BaoJiaBiaoDuanBaseInfoHeiLongJiang.Guid= DateDefineExtTable.TableRefGuid and " +
                       "DateDefineExtTable.ExtName in ('BaoJiaBiaoDuanBaseInfoHeiLongJiangGuidMinFuDongBaoJiao','BaoJiaBiaoDuanBaseInfoHeiLongJiangGuidAvgFuDongBaoJiao')";
                }

                //获取 有效浮动报价dv
                DataView dv1 = DBHelper.ExecuteDataView(strSql);

                //将用于判断差异与浮动报价浮动值 差异程度
                dv1.RowFilter = "ExtName = 'BaoJiaBiaoDuanBaseInfoHeiLongJiangGuidMinFuDongBaoJiao'";
                // ExtValue is column 0 of the filtered view. Only the first matching row counts,
                // so any further rows with this ExtName are ignored.
                if (dv1.Count > 0)
                {
                    if (dv1[0][0].ToString() != "")
                    {
                        minPingBiaoJia -= Convert.ToDouble(dv1[0][0].ToString());
                    }
                }
                dv1.RowFilter = "ExtName = 'BaoJiaBiaoDuanBaseInfoHeiLongJiangGuidAvgFuDongBaoJiao'";
                if (dv1.Count > 0)
                {
                    if (dv1[0][0].ToString() != "")
                    {
                        avgPingBiaoJia -= Convert.ToDouble(dv1[0][0].ToString());
                    }
                }
                double csMaxValue = 0;
                // Measures the gap between the adjusted average and the adjusted minimum relative
                // to the average. Math.Abs keeps the gap non-negative when the subtractions put
                // the minimum above the average.
                if (Math.Abs(avgPingBiaoJia - minPingBiaoJia) / avgPingBiaoJia > BphCuoShiBJRatio)
                {
                    // Adding to zero means the result is either 0 or the adjusted minimum.
                    csMaxValue += minPingBiaoJia;
 
                }

                //将剔除报价不得分结果值先保存到标段的扩展字段里面
                dbBDE.SetBiaoDuanExtValue(BiaoDuanGuid, "BphCuoShiValue", csMaxValue.ToString());
                return csMaxValue.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
