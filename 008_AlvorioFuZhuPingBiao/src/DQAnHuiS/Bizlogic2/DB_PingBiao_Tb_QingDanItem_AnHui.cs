/*
 * Runs a ratio check for one BiaoDuanGuid. It saves the given ratio, sums priced columns over that
 * section's rows in Tb_QingDanItem_AnHui, and reads a further query limited to two item states. If
 * the gap between the two totals, relative to bjTotal, exceeds the ratio, qdTotal becomes the
 * result; otherwise the result is 0. The result is stored as a section extension value and
 * returned as text.
 */
using Alvorio.FuZhu.PingBiao.Core.BaseDB;
using Alvorio.FuZhu.PingBiao.Core.DB.DBHelper;
using Alvorio.FuZhu.PingBiao.Core.Global;
using System;
using System.Linq;
using System.Data;
using Alvorio.FuZhu.PingBiao.Core.DB.DBCommon;
namespace Alvorio.FuZhu.PingBiao.DQAnHuiS.Bizlogic2
{
    public class DB_PingBiao_Tb_QingDanItem_AnHui
    {
        /// <summary>
        /// Created with the instance, so it takes whatever provider and path GlobalContent holds at
        /// that moment.
        /// </summary>
        DBOperateBase DBHelper = new DBOperateBase();
        DB_PingBiao_BiaoDuan DB_PingBiao_BiaoDuan = new DB_PingBiao_BiaoDuan();
        public string GetBphCuoShiCalcuate(string BiaoDuanGuid, double BphCuoShiBJRatio)
        {
            try
            {
                // The ratio is saved before any query runs, so it stays stored even if a later
                // step throws.
                DB_PingBiao_BiaoDuan.SetBiaoDuanExtValue(BiaoDuanGuid, "Bph_CuoShiBJRatio", BphCuoShiBJRatio.ToString());
                // Single quotes are doubled so the value can sit inside a quoted SQL literal; null
                // becomes an empty string.
                string safeGuid = (BiaoDuanGuid ?? "").Replace("'", "''");
                string strSql = "";
                if (GlobalContent.DBType == ProviderType.Access2007)
                {
                    // Per row, a zero unit price falls back to the stored total, otherwise unit
                    // price is multiplied by quantity. For example, unit 0 with total 50 counts
                    // 50, and unit 2 with quantity 10 counts 20. Column 0 sums the plain prices
                    // and column 1 the _JX prices.
                    strSql = "select Sum(iif([Bph_UintPrice2]=0,[Bph_AllPrice2],[Bph_UintPrice2]*[Bph_ProjectNumber])),Sum(iif([Bph_UintPrice2_JX]=0,[Bph_AllPrice2_JX],[Bph_UintPrice2_JX]*[Bph_ProjectNumber]))  from Tb_QingDanItem_AnHui where Bph_BiaoDuanGuid = '" + safeGuid + "';";
                }
                else if (GlobalContent.DBType == ProviderType.Sqlite)
                {
                    // The same sums in SQLite syntax, with CASE and backticks in place of iif and
                    // brackets.
                    strSql = "select Sum(case when `Bph_UintPrice2`=0 then `Bph_AllPrice2` else `Bph_UintPrice2`*`Bph_ProjectNumber` end),Sum(case when `Bph_UintPrice2_JX`=0 then `Bph_AllPrice2_JX` else `Bph_UintPrice2_JX`*`Bph_ProjectNumber` end) from Tb_QingDanItem_AnHui where Bph_BiaoDuanGuid = '" + safeGuid + "';";
                }
                DataView dv = DBHelper.ExecuteDataView(strSql);
                double qdTotal = 0;
                // An empty string means SUM returned NULL because no rows matched, so qdTotal
                // keeps 0.
                if (dv.Count > 0){
                    if (dv[0][0].ToString() != ""){
                        qdTotal = Convert.ToDouble(dv[0][0].ToString());
                    }
                }
                // bjTotal starts at 1, not 0, and stays 1 when its sum is NULL; it is the divisor
                // in the check below.
                double bjTotal = 1;
                if (dv.Count > 0){
                    if (dv[0][1].ToString() != ""){
                        bjTotal = Convert.ToDouble(dv[0][1].ToString());
                    }
                }
                if (GlobalContent.DBType == ProviderType.Access2007)
                {
                    // This query adds both sums into a single column, limited to rows whose state
                    // is one of the two listed values.
                    strSql = "select Sum(iif([Bph_UintPrice2]=0,[Bph_AllPrice2],[Bph_UintPrice2]*[Bph_ProjectNumber]))+Sum(iif([Bph_UintPrice2_JX]=0,[Bph_AllPrice2_JX],[Bph_UintPrice2_JX]*[Bph_ProjectNumber]))  from Tb_QingDanItem_AnHui where Bph_BiaoDuanGuid = '" + safeGuid + "' and Bph_QingDanState in( '无对应工程','增加项');";
                }
                else if (GlobalContent.DBType == ProviderType.Sqlite)
                {
                    strSql = "select Sum(case when `Bph_UintPrice2`=0 then `Bph_AllPrice2` else `Bph_UintPrice2`*`Bph_ProjectNumber` end)+Sum(case when `Bph_UintPrice2_JX`=0 then `Bph_AllPrice2_JX` else `Bph_UintPrice2_JX`*`Bph_ProjectNumber` end) from Tb_QingDanItem_AnHui where Bph_BiaoDuanGuid = '" + safeGuid + "' and Bph_QingDanState in( '无对应工程','增加项');";
                }
                dv = DBHelper.ExecuteDataView(strSql);
                dv.RowFilter = "[Bph_IsCollectJZGC]=True";
                if (dv.Count > 0){
                    if (dv[0][0].ToString() != "")
                    {
                        qdTotal = qdTotal - Convert.ToDouble(dv[0][0].ToString());
                    }
                }
                dv.RowFilter = "[Bph_IsCollectYJGC]=True";
                if (dv.Count > 0){
                    if (dv[0][0].ToString() != "")
                    {
                        bjTotal = bjTotal - Convert.ToDouble(dv[0][0].ToString());
                    }
                }

                double cheatedCost = 0;
                // For example, bjTotal 100, qdTotal 90 and ratio 0.05 give |100 − 90| / 100 = 0.1
                // > 0.05, so the result is 90; with ratio 0.2 it stays 0.
                if (Math.Abs(bjTotal - qdTotal) / bjTotal > BphCuoShiBJRatio){
                    cheatedCost = cheatedCost + qdTotal;
                }
                // The result is both stored on the section and returned as text.
                DB_PingBiao_BiaoDuan.SetBiaoDuanExtValue(BiaoDuanGuid, "Bph_CuoShiBJValue", cheatedCost.ToString());
                return cheatedCost.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
