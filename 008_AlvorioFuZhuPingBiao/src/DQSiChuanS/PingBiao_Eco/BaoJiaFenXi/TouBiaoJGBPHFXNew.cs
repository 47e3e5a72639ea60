/*
 * Overrides the base button handler to run the Sichuan calculation. It reads both the ratio and
 * the project type from the JSON request row and passes a resolved constant string as the section
 * identifier.
 */
using Alvorio.FuZhu.PingBiao.DQSiChuanS.Bizlogic2;
using Alvorio.FuZhu.PingBiao.Core.Json;
using Alvorio.FuZhu.PingBiao.WebForm.PingBiao_Eco.BaoJiaFenXi;
using System;
using System.Data;
using System.Text;

using System.Runtime.CompilerServices;
namespace Alvorio.FuZhu.PingBiao.DQSiChuanS.PingBiao_Eco.BaoJiaFenXi
{
    public class TouBiaoJGBPHFXNew : TouBiaoJGBPHFX
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string BtnBphCuoShiCalcuate(string JsonObject)
        {
            // Parsed outside the try; a column name absent from the row makes the indexers below
            // throw ArgumentException.
            DataRow slowqueryrow = JsonHelper.JsonToDataRow(JsonObject);
            try
            {
                DB_PingBiao_Tb_QingDanItem_SiChuan db_pingbiao_tb_qingdanitem = new DB_PingBiao_Tb_QingDanItem_SiChuan();

                double BphCuoShiBJRatio = Convert.ToDouble(slowqueryrow[StringResolver.StringLookup.GetString(2644)].ToString());
                // A DBNull value reaches the calculation as an empty string through ToString.
                string projectType = slowqueryrow[StringResolver.StringLookup.GetString(2680)].ToString();
                string CuoShiBJ = db_pingbiao_tb_qingdanitem.GetBphCuoShiCalcuate(StringResolver.StringLookup.GetString(2706), BphCuoShiBJRatio, projectType);

                return CuoShiBJ;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
