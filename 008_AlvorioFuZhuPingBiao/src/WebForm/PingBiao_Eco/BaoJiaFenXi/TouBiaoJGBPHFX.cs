/*
 * Provides the base handlers for the quote-balance analysis page. Each method creates a new
 * DB_PingBiao_Tb_QingDanItem, passes a resolved constant string as the identifier and returns the
 * result, so the handlers share no state. The two button handlers parse the JSON request into a
 * row and pass one ratio to the matching calculation; the other methods take no values from the
 * request. BtnBphCuoShiCalcuate is virtual, and the Shanxi and Sichuan TouBiaoJGBPHFXNew classes
 * override it to route through their own data classes.
 */
using Alvorio.FuZhu.PingBiao.Bizlogic2.Eco.XiangXiPS;
using Alvorio.FuZhu.PingBiao.Core.Json;
using Alvorio.FuZhu.PingBiao.Core.IFactory;
using System;
using System.Data;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

namespace Alvorio.FuZhu.PingBiao.WebForm.PingBiao_Eco.BaoJiaFenXi
{
    /// <summary>
    /// All public handlers are virtual, so a regional subclass can replace any one of them while
    /// keeping the rest.
    /// </summary>
    public class TouBiaoJGBPHFX : IFactoryBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetObjectByJson(string JsonObject)
        {
            // Passes this class's full name, not a subclass's, because GetCurrentMethod reports
            // the non-virtual method declared here.
            return GetObjectByJsonBase(JsonObject, MethodInfo.GetCurrentMethod().DeclaringType.FullName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string BtnBphCuoShiCalcuate(string JsonObject)
        {
            // Parsing sits outside the try, so JSON errors come straight from JsonToDataRow.
            DataRow slowqueryrow = JsonHelper.JsonToDataRow(JsonObject);
            try
            {
                DB_PingBiao_Tb_QingDanItem db_pingbiao_tb_qingdanitem = new DB_PingBiao_Tb_QingDanItem();

                double BphCuoShiBJRatio = Convert.ToDouble(slowqueryrow[StringResolver.StringLookup.GetString(76)].ToString());

                // The regional overrides replace this call with their own GetBphCuoShiCalcuate;
                // the Sichuan override also passes a project type.
                string CuoShiBJ = db_pingbiao_tb_qingdanitem.GetBphCuoShiCalcuate(StringResolver.StringLookup.GetString(112), BphCuoShiBJRatio);

                return CuoShiBJ;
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

                string result = db_pingbiao_tb_qingdanitem.GetBphCuoShiRatio(StringResolver.StringLookup.GetString(124));

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataView GetBphFenBuList(string JsonObject)
        {
            try
            {
                DB_PingBiao_Tb_QingDanItem db_pingbiao_tb_qingdanitem = new DB_PingBiao_Tb_QingDanItem();

                // The DataView is handed back as returned, and no filter or sort is applied here.
                DataView dv = db_pingbiao_tb_qingdanitem.GetQingDanCompareByBD(StringResolver.StringLookup.GetString(136));

                return dv;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string BtnBphFenBuCalcuate(string JsonObject)
        {
            // Parsed before the try, like the measure button handler.
            DataRow slowqueryrow = JsonHelper.JsonToDataRow(JsonObject);
            try
            {
                DB_PingBiao_Tb_QingDanItem db_pingbiao_tb_qingdanitem = new DB_PingBiao_Tb_QingDanItem();

                // The per-item ratio has the same numeric-format requirement as the measure ratio.
                double BphFenBuBJCompareRatio = Convert.ToDouble(slowqueryrow[StringResolver.StringLookup.GetString(148)].ToString());

                // This is the per-item counterpart of the measure calculation; its text result is
                // returned unchanged.
                string FenBuBJ = db_pingbiao_tb_qingdanitem.GetBphFenBuCalcuate(StringResolver.StringLookup.GetString(182), BphFenBuBJCompareRatio);

                return FenBuBJ;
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

                string result = db_pingbiao_tb_qingdanitem.GetBphFenBuRatio(StringResolver.StringLookup.GetString(194));

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string TableCheck(string JsonObject)
        {
            try
            {
                DB_PingBiao_Tb_QingDanItem db_pingbiao_tb_qingdanitem = new DB_PingBiao_Tb_QingDanItem();

                // Returns CheckTableExist's text as-is, without interpreting it.
                string result = db_pingbiao_tb_qingdanitem.CheckTableExist(StringResolver.StringLookup.GetString(206));
                
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
