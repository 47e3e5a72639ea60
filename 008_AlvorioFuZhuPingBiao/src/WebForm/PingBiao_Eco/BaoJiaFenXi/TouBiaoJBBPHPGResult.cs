/*
 * Provides thin request handlers for the quote-analysis result view. Each method builds a new
 * DB_PingBiao_Tb_QingDanItem, calls one getter or setter with a resolved constant string as the
 * identifier, and returns that value unchanged; the exception is GetBphBJPrice, which adds two
 * values. No state is kept between calls, and only SetBphBJRatio reads the JSON request.
 */
using Alvorio.FuZhu.PingBiao.Bizlogic2.Eco.XiangXiPS;
using Alvorio.FuZhu.PingBiao.Core.Global;
using Alvorio.FuZhu.PingBiao.Core.Json;
using Alvorio.FuZhu.PingBiao.Core.IFactory;
using System;
using System.Data;
using System.Reflection;
using System.Text;
using System.Runtime.CompilerServices;

namespace Alvorio.FuZhu.PingBiao.WebForm.PingBiao_Eco.BaoJiaFenXi
{
    /// <summary>
    /// Every handler creates its own data object, so the handlers can be called in any order.
    /// </summary>
    public class TouBiaoJBBPHPGResult : IFactoryBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetObjectByJson(string JsonObject)
        {
            // GetCurrentMethod returns this non-virtual method, so DeclaringType names this class
            // even on a subclass instance; NoInlining keeps the lookup pointing at this frame.
            return GetObjectByJsonBase(JsonObject, MethodInfo.GetCurrentMethod().DeclaringType.FullName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetBphBJTotalHeightPercent(string JsonObject)
        {
            try
            {
                DB_PingBiao_Tb_QingDanItem db_pingbiao_tb_qingdanitem = new DB_PingBiao_Tb_QingDanItem();

                string result = db_pingbiao_tb_qingdanitem.GetBphBJTotalHeightPercent(StringResolver.StringLookup.GetString(0));

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetBphBJPrice(string JsonObject)
        {
            try
            {
                DB_PingBiao_Tb_QingDanItem db_pingbiao_tb_qingdanitem = new DB_PingBiao_Tb_QingDanItem();

                string CuoShiBJ = db_pingbiao_tb_qingdanitem.GetBphCuoShiBJ(StringResolver.StringLookup.GetString(12));
                string FenBuBJ = db_pingbiao_tb_qingdanitem.GetBphFenBuBJ(StringResolver.StringLookup.GetString(24));
                double sum = Convert.ToDouble(CuoShiBJ.ToString()) + Convert.ToDouble(FenBuBJ.ToString());

                return sum.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetBphBJRatio(string JsonObject)
        {
            DataRow slowqueryrow = JsonHelper.JsonToDataRow(JsonObject);
            try
            {
                DB_PingBiao_Tb_QingDanItem db_pingbiao_tb_qingdanitem = new DB_PingBiao_Tb_QingDanItem();

                // Passed on as raw text; unlike SetBphBJTotalHeightPercent in TouBiaoJGBPHParam,
                // it is not converted to a number before storing.
                string BphBJCompareRatio = slowqueryrow[StringResolver.StringLookup.GetString(36)].ToString();

                db_pingbiao_tb_qingdanitem.SetBphBJCompareRatio(StringResolver.StringLookup.GetString(52), BphBJCompareRatio);
            }
            catch (Exception ex) { throw ex; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetBphBJRatio(string JsonObject)
        {
            try
            {
                DB_PingBiao_Tb_QingDanItem db_pingbiao_tb_qingdanitem = new DB_PingBiao_Tb_QingDanItem();

                string result = db_pingbiao_tb_qingdanitem.GetBphBJCompareRatio(StringResolver.StringLookup.GetString(64));

                return result;
            }
            catch (Exception ex) { throw ex; }
        }
    }
}
