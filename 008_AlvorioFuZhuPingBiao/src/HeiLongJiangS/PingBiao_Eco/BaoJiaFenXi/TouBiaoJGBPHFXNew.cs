/*
 * Overrides the base handler so that this region's threshold calculation runs. It parses the
 * request JSON into a row, reads the ratio and the section GUID from it, and returns the
 * HeiLongJiang data class's result string.
 */
using System;
using Alvorio.FuZhu.PingBiao.WebForm.PingBiao_Eco.BaoJiaFenXi;
using System.Data;
using Alvorio.FuZhu.PingBiao.Core.Json;
using Alvorio.FuZhu.PingBiao.HeiLongJiangS.Bizlogic2;

namespace Alvorio.FuZhu.PingBiao.HeiLongJiangS.PingBiao_Eco.BaoJiaFenXi
{
    public class TouBiaoJGBPHFXNew : TouBiaoJGBPHFX
    {
        /// <summary>
        /// 剔除报价不得分上下限区间
        /// </summary>
        public override string BtnBphCuoShiCalcuate(string JsonObject)
        {
            DataRow dr = JsonHelper.JsonToDataRow(JsonObject);
            try
            {
                double bphCuoShiBJRatio = Convert.ToDouble(dr["BphCuoShiBJRatio"].ToString());
                return new DB_PingBiao_Tb_QingDanItem_HeiLongJiang().GetBphCuoShiCalcuate(dr["BiaoDuanGuid"].ToString(), bphCuoShiBJRatio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
