/*
 * Handlers for the quote-balance parameter view that read and write values through a fresh
 * DB_PingBiao_Tb_QingDanItem per call, each keyed by a resolved constant string. The getters take
 * nothing from the JSON request. Only SetBphBJTotalHeightPercent parses the request, and it
 * converts the field to double before storing it. Unlike TouBiaoJGBPHFX, no method here passes a
 * ratio into a calculation.
 */
using Alvorio.FuZhu.PingBiao.Bizlogic2.Eco.XiangXiPS;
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
    /// No fields, so every handler is independent and can run in any order.
    /// </summary>
    public class TouBiaoJGBPHParam : IFactoryBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetObjectByJson(string JsonObject)
        {
            // The declaring type of this non-virtual method is always this class, even when called
            // on a subclass instance.
            return GetObjectByJsonBase(JsonObject, MethodInfo.GetCurrentMethod().DeclaringType.FullName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetBphCuoShiCalcuate(string JsonObject)
        {
            try
            {
                DB_PingBiao_Tb_QingDanItem db_pingbiao_tb_qingdanitem = new DB_PingBiao_Tb_QingDanItem();

                // Despite the method name, this calls GetBphCuoShiBJ rather than
                // GetBphCuoShiCalcuate, so no ratio is passed and the text comes straight from
                // that getter.
                string result = db_pingbiao_tb_qingdanitem.GetBphCuoShiBJ(StringResolver.StringLookup.GetString(250));

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetBphCuoShiRatio(string JsonObject)
        {

            try
            {
                DB_PingBiao_Tb_QingDanItem db_pingbiao_tb_qingdanitem = new DB_PingBiao_Tb_QingDanItem();

                // Returns the measure ratio text exactly as the data class gives it.
                string result = db_pingbiao_tb_qingdanitem.GetBphCuoShiRatio(StringResolver.StringLookup.GetString(262));

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetBphFenBuCalcuate(string JsonObject)
        {
            try
            {
                DB_PingBiao_Tb_QingDanItem db_pingbiao_tb_qingdanitem = new DB_PingBiao_Tb_QingDanItem();

                // Likewise calls GetBphFenBuBJ with no ratio, returning its text unchanged.
                string result = db_pingbiao_tb_qingdanitem.GetBphFenBuBJ(StringResolver.StringLookup.GetString(274));

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetBphFenBuRatio(string JsonObject)
        {
            try
            {
                DB_PingBiao_Tb_QingDanItem db_pingbiao_tb_qingdanitem = new DB_PingBiao_Tb_QingDanItem();

                // Returns the per-item ratio text as given by the data class.
                string result = db_pingbiao_tb_qingdanitem.GetBphFenBuRatio(StringResolver.StringLookup.GetString(286));

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetBphBJTotalHeightPercent(string JsonObject)
        {
            try
            {
                DB_PingBiao_Tb_QingDanItem db_pingbiao_tb_qingdanitem = new DB_PingBiao_Tb_QingDanItem();

                // This is the read counterpart of SetBphBJTotalHeightPercent below;
                // TouBiaoJBBPHPGResult exposes the same getter.
                string result = db_pingbiao_tb_qingdanitem.GetBphBJTotalHeightPercent(StringResolver.StringLookup.GetString(298));

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetBphBJTotalHeightPercent(string JsonObject)
        {
            // Parsed outside the try, so JSON errors come directly from JsonToDataRow.
            DataRow slowqueryrow = JsonHelper.JsonToDataRow(JsonObject);
            try
            {
                DB_PingBiao_Tb_QingDanItem db_pingbiao_tb_qingdanitem = new DB_PingBiao_Tb_QingDanItem();

                // Converted to double here, so a non-numeric field throws FormatException before
                // anything is stored, and a column absent from the row throws ArgumentException.
                double BphBJTotalHeightPercent = Convert.ToDouble(slowqueryrow[StringResolver.StringLookup.GetString(310)].ToString());

                // The setter receives a double, whereas SetBphBJCompareRatio in
                // TouBiaoJBBPHPGResult receives raw text.
                db_pingbiao_tb_qingdanitem.SetBphBJTotalHeightPercent(StringResolver.StringLookup.GetString(360), BphBJTotalHeightPercent);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
