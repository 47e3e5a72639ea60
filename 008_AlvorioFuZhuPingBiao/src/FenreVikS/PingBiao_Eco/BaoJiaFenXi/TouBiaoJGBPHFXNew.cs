/*
 * Turns the JSON request into a DataRow, reads BphCuoShiBJRatio as a double and BiaoDuanGuid as
 * text, and returns the GarneTia GetBphCuoShiCalcuate string unchanged.
 */
using System;
using System.Data;
using Alvorio.FuZhu.PingBiao.Core.Json;
using Alvorio.FuZhu.PingBiao.FenreVikS.Bizlogic2;

namespace Alvorio.FuZhu.PingBiao.FenreVikS.PingBiao_Eco.BaoJiaFenXi
{
    public class TouBiaoJGBPHFXNew : WebForm.PingBiao_Eco.BaoJiaFenXi.TouBiaoJGBPHFX
    {
        public override string BtnBphCuoShiCalcuate(string JsonObject)
        {
            DataRow _dataRow = JsonHelper.JsonToDataRow(JsonObject);
            try
            {
                // A missing or non-numeric ratio throws, and the catch rethrows it.
                double _BphCuoShiBJRatio = Convert.ToDouble(_dataRow["BphCuoShiBJRatio"].ToString());
                return new DB_PingBiao_Tb_QingDanItem_GarneTia().GetBphCuoShiCalcuate(_dataRow["BiaoDuanGuid"].ToString(), _BphCuoShiBJRatio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
