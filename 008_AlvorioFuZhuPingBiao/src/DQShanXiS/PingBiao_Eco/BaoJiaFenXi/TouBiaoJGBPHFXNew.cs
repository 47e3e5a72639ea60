/*
 * Overrides the base button handler so the measure-quote calculation runs through the Shanxi data
 * class. The ratio comes from the JSON request row, and the section identifier is a resolved
 * constant string rather than request data.
 */
using Alvorio.FuZhu.PingBiao.DQShanXiS.Bizlogic2;
using Alvorio.FuZhu.PingBiao.Core.Json;
using Alvorio.FuZhu.PingBiao.WebForm.PingBiao_Eco.BaoJiaFenXi;
using System;
using System.Data;
using System.Text;

using System.Runtime.CompilerServices;
namespace Alvorio.FuZhu.PingBiao.DQShanXiS.PingBiao_Eco.BaoJiaFenXi
{
    public class TouBiaoJGBPHFXNew : TouBiaoJGBPHFX
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string BtnBphCuoShiCalcuate(string JsonObject)
        {
            // Parsing happens before the try, so JSON errors surface straight from JsonToDataRow.
            DataRow slowqueryrow = JsonHelper.JsonToDataRow(JsonObject);
            try
            {
                DB_PingBiao_Tb_QingDanItem_ShanXi db_pingbiao_tb_qingdanitem_shanxi = new DB_PingBiao_Tb_QingDanItem_ShanXi();

                double BphCuoShiBJRatio = Convert.ToDouble(slowqueryrow[StringResolver.StringLookup.GetString(372)].ToString());

                string CuoShiBJ = db_pingbiao_tb_qingdanitem_shanxi.GetBphCuoShiCalcuate(StringResolver.StringLookup.GetString(408), BphCuoShiBJRatio);

                return CuoShiBJ;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
