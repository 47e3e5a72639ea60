/*
 * Turns a JSON object into a DataRow, parses the ratio and delegates to
 * DB_PingBiao_Tb_QingDanItem_ZaltaDex.GetBphCuoShiCalcuate, returning its string result unchanged.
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

using Alvorio.FuZhu.PingBiao.IxriRen.Bizlogic2;
using Alvorio.FuZhu.PingBiao.Core.BaseDB;

namespace Alvorio.FuZhu.PingBiao.IxriRen.PingBiao_Eco.BaoJiaFenXi
{
    /// <summary>
    /// Variant for this province with the same entry flow: parse "b9", then calculate for the section
    /// read from "b0".
    /// </summary>
    public class TouBiaoJGBPHFXNew : TouBiaoJGBPHFX
    {
        /// <summary>
        /// Overrides the base class's method, so calls made through a TouBiaoJGBPHFX reference on
        /// this type run this version.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string BtnBphCuoShiCalcuate(string JsonObject)
        {
            // Converted outside the try block, so a failure while turning the JSON into a row
            // reaches the caller directly.
            DataRow drBiaoDuan = JsonHelper.JsonToDataRow(JsonObject);
            try
            {
                double BphCuoShiBJRatio = System.Convert.ToDouble(drBiaoDuan["b9"].ToString());
                // A new data object is created per call, so nothing is shared between calls.
                DB_PingBiao_Tb_QingDanItem_ZaltaDex eb_Tb_QingDanItem_ZaltaDex = new DB_PingBiao_Tb_QingDanItem_ZaltaDex();
                return eb_Tb_QingDanItem_ZaltaDex.GetBphCuoShiCalcuate(drBiaoDuan["b0"].ToString(), BphCuoShiBJRatio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
