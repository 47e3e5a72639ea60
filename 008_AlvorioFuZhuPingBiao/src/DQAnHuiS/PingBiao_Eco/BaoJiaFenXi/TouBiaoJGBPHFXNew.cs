/*
 * Turns the JSON request into a DataRow, reads BphCuoShiBJRatio as a double and BiaoDuanGuid as
 * text, and returns the string from DB_PingBiao_Tb_QingDanItem_AnHui.GetBphCuoShiCalcuate.
 */
using System;
using System.Data;
using Alvorio.FuZhu.PingBiao.Core.Json;
using Alvorio.FuZhu.PingBiao.DQAnHuiS.Bizlogic2;

namespace Alvorio.FuZhu.PingBiao.DQAnHuiS.PingBiao_Eco.BaoJiaFenXi
{
    public class TouBiaoJGBPHFXNew : WebForm.PingBiao_Eco.BaoJiaFenXi.TouBiaoJGBPHFX
    {
        public override string BtnBphCuoShiCalcuate(string JsonObject)
        {
            DataRow _dataRow = JsonHelper.JsonToDataRow(JsonObject);
            try
            {
                // A missing or non-numeric ratio throws here, and the catch rethrows it.
                double _BphCuoShiBJRatio = Convert.ToDouble(_dataRow["BphCuoShiBJRatio"].ToString());
                return new DB_PingBiao_Tb_QingDanItem_AnHui().GetBphCuoShiCalcuate(_dataRow["BiaoDuanGuid"].ToString(), _BphCuoShiBJRatio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
