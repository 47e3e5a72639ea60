/*
 * Computes a bid section's threshold from the minimum and average of its reviewed bid amounts and
 * stores the ratio and the result as section extension values. The result is the minimum when the
 * relative gap between average and minimum exceeds the ratio, and zero otherwise.
 */
using System;
using System.Linq;
using Alvorio.FuZhu.PingBiao.Core.DB.DBHelper;
using System.Data;
using Alvorio.FuZhu.PingBiao.Core.Global;
using Alvorio.FuZhu.PingBiao.Core.DB;
using Alvorio.FuZhu.PingBiao.Core.BaseDB;

namespace Alvorio.FuZhu.PingBiao.MiriRixS.Bizlogic2
{
    /// <summary>
    /// Data access for the NortaZa no-score threshold. Unlike some regions, it applies no
    /// floating-quote adjustment.
    /// </summary>
    public class DB_PingBiao_Tb_QingDanItem_NortaZa
    {
        #region 定义全局变量

        DBOperateBase DBHelper = null;
        DB_PingBiao_BiaoDuan dbBDE = null;

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public DB_PingBiao_Tb_QingDanItem_NortaZa()
        {
            DBHelper = new DBOperateBase();
            dbBDE = new DB_PingBiao_BiaoDuan();
        }

        #endregion

        /// <summary>
        /// Example: min 90 and avg 100 give a gap of 10 / 100 = 0.1. A ratio of 0.05 returns "90"
        /// and a ratio of 0.1 returns "0", because the comparison is strict.
        /// </summary>
        public string GetBphCuoShiCalcuate(string BiaoDuanGuid, double BphCuoShiBJRatio)
        {
            try
            {
                //将剔除报价不得分值先保存到标段的扩展字段里面
                dbBDE.SetBiaoDuanExtValue(BiaoDuanGuid, "BphCuoShiBJRatio", BphCuoShiBJRatio.ToString());
                // Doubles single quotes so the GUID fits inside the quoted SQL literal, and turns
                // null into an empty string. The extension-value calls still get the original
                // GUID.
                string guidSql = (BiaoDuanGuid ?? "").Replace("'", "''");

                //获取 有效评标价值dv
                string strSql = "";
                // A query is built only for Access2007 and Sqlite; the two differ just in len
                // versus length.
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
