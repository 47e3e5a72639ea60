/*
 * Computes a no-score threshold for one bid section directly from the minimum and average of its
 * reviewed bid amounts, with no floating-quote adjustment. If the relative gap between average and
 * minimum exceeds the ratio, the threshold is the minimum; otherwise it is zero. The ratio is
 * stored before the query and the result after it, both as section extension values.
 */
using System;
using System.Linq;
using Alvorio.FuZhu.PingBiao.Core.DB.DBHelper;
using System.Data;
using Alvorio.FuZhu.PingBiao.Core.Global;
using Alvorio.FuZhu.PingBiao.Core.DB;
using Alvorio.FuZhu.PingBiao.Core.BaseDB;

namespace Alvorio.FuZhu.PingBiao.DQShanDongS.Bizlogic2
{
    public class DB_PingBiao_Tb_QingDanItem_ShanDong
    {
        #region 定义全局变量

        DBOperateBase DBHelper = null;
        DB_PingBiao_BiaoDuan dbBDE = null;

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public DB_PingBiao_Tb_QingDanItem_ShanDong()
        {
            DBHelper = new DBOperateBase();
            dbBDE = new DB_PingBiao_BiaoDuan();
        }

        #endregion

        /// <summary>
        /// Example: min 90 and avg 100 give a gap of 10 / 100 = 0.1. A ratio of 0.05 yields "90"
        /// and a ratio of 0.1 yields "0", because the comparison is strict.
        /// </summary>
        public string GetBphCuoShiCalcuate(string BiaoDuanGuid, double BphCuoShiBJRatio)
        {
            try
            {
                //将剔除报价不得分值先保存到标段的扩展字段里面
                dbBDE.SetBiaoDuanExtValue(BiaoDuanGuid, "BphCuoShiBJRatio", BphCuoShiBJRatio.ToString());
                // Doubles single quotes so the GUID fits inside the quoted SQL literal, and turns
                // null into an empty string.
                string guidSql = (BiaoDuanGuid ?? "").Replace("'", "''");

                //获取 有效评标价值dv
                string strSql = "";
                if (GlobalContent.DBType == DBCommon.ProviderType.Access2007)
                {
                    strSql = "select min(CBJLBJPBJAllView.CBJLReviewedAmount),avg(CBJLBJPBJAllView.CBJLReviewedAmount)  from CBJLBJPBJAllView where len(CBJLBJPBJAllView.RefBiaoDuanGuid)>0  and CBJLBJPBJAllView.RefBiaoDuanGuid= '" + guidSql + "'";
                }
                else if (GlobalContent.DBType == DBCommon.ProviderType.Sqlite)
                {
                    strSql = "select min(CBJLBJPBJAllView.CBJLReviewedAmount),avg(CBJLBJPBJAllView.CBJLReviewedAmount)  from CBJLBJPBJAllView where length(CBJLBJPBJAllView.RefBiaoDuanGuid)>0  and CBJLBJPBJAllView.RefBiaoDuanGuid= '" + guidSql + "'";
                }
                // An aggregate without GROUP BY returns one row even when nothing matches. Its
                // nulls print as empty strings, so the defaults below stay in place.
                DataView dv = DBHelper.ExecuteDataView(strSql);
                double minPingBiaoJia = 0;
                if (dv.Count > 0)
                {
                    if (dv[0][0].ToString() != "")
                    {
                        minPingBiaoJia = Convert.ToDouble(dv[0][0].ToString());
                    }
                }
                // Starts at 1 rather than 0, so the divisor below is 1 when no average is found.
                double avgPingBiaoJia = 1;
                if (dv.Count > 0)
                {
                    if (dv[0][1].ToString() != "")
                    {
                        avgPingBiaoJia = Convert.ToDouble(dv[0][1].ToString());
                    }
                }
                double csMaxValue = 0;
                if (Math.Abs(avgPingBiaoJia - minPingBiaoJia) / avgPingBiaoJia > BphCuoShiBJRatio)
                {
                    // The result is either 0 or the minimum.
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
