/*
 * Turns a JSON object into a DataRow, parses the ratio and delegates to
 * DB_PingBiao_Tb_QingDanItem_NingXia.GetBphCuoShiCalcuate, returning the string it produces
 * unchanged.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;

using Alvorio.FuZhu.PingBiao.Core.Global;
using Alvorio.FuZhu.PingBiao.Core.Comm;
using Alvorio.FuZhu.PingBiao.Core.Float;
using Alvorio.FuZhu.PingBiao.Core.DB.DBHelper;
using Alvorio.FuZhu.PingBiao.Core.Json;
using Alvorio.FuZhu.PingBiao.WebForm.PingBiao_Eco.BaoJiaFenXi;

using Alvorio.FuZhu.PingBiao.DQNingXia.Bizlogic2;
using Alvorio.FuZhu.PingBiao.Core.BaseDB;

namespace Alvorio.FuZhu.PingBiao.DQNingXia.PingBiao_Eco.BaoJiaFenXi {
    /// <summary>
    /// Overrides only BtnBphCuoShiCalcuate of TouBiaoJGBPHFX, pointing it at this province's data
    /// class.
    /// </summary>
    public class TouBiaoJGBPHFXNew : TouBiaoJGBPHFX {
        [MethodImpl (MethodImplOptions.NoInlining)]
        public override string BtnBphCuoShiCalcuate (string JsonObject) {
            // Converted outside the try block, so a failure while turning the JSON into a row
            // reaches the caller directly.
            DataRow drBiaoDuan = JsonHelper.JsonToDataRow (JsonObject);
            try {
                double BphCuoShiBJRatio = System.Convert.ToDouble (drBiaoDuan ["b9"].ToString ());
                // A new data object is created per call, so no state carries from one call to the
                // next.
                DB_PingBiao_Tb_QingDanItem_NingXia eb_Tb_QingDanItem_NingXia = new DB_PingBiao_Tb_QingDanItem_NingXia ();
                // The section key passed on is the value of "b0" read from the JSON row.
                return eb_Tb_QingDanItem_NingXia.GetBphCuoShiCalcuate (drBiaoDuan ["b0"].ToString (), BphCuoShiBJRatio);
            }
            catch (Exception ex) {
                throw ex;
            }
        }
    }
}
