/*
 * Provides the QingBiao helpers: it initializes the global QingBiao model, looks up the reduction
 * coefficient for a section and unit, and picks the check points shown for an area. The
 * coefficient comes from a per-area plugin DLL in the application folder when that file exists.
 * Otherwise it comes from the newest matching row of the QB_BiaoDuan_BiaoQingDan table.
 * Check-point selection reads and overwrites the shared GlobalQingBiao.gSet settings object.
 */
using Alvorio.QB;
using TalreNex;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Data.SqlClient;


namespace TorveRex.Bizlogic.Helper
{
    public class QingBiaoCommonHelper
    {
        public static void QBInit()
        {
            var result = Alvorio.QB.QingBiaoModel.GlobalQingBiao.InitQingBiao();
            if (!result.isSuccess)
            {
                // A failed initialization is only reported in a modal message box; nothing is
                // thrown and the caller carries on.
                new MessageForm(result.msg, 2, null).ShowDialog();
            }
        }

        public static string GetZjcs(string areacode,string BiaoDuanGuid, string DanWeiGuid, Database db, DbConnection conn)
        {
            try
            {
                // The plugin path is the startup folder's QBPluginZjcs subfolder plus the area
                // code prefixed to QB_zjcs.dll; for example, area 3301 gives
                // QBPluginZjcs\3301QB_zjcs.dll.
                var _ZuHeLeiFilePath = Application.StartupPath + @"\QBPluginZjcs\" + areacode + "QB_zjcs.dll";
                if (!File.Exists(_ZuHeLeiFilePath))
                {
                    // Without a plugin file, the decimal coefficient is read from the database and
                    // returned in string form.
                    return Convert.ToString(GetZjcsByAreaCode(areacode,BiaoDuanGuid, DanWeiGuid, db, conn));
                }
                else
                {
                    Assembly _Assembly = Assembly.LoadFile(_ZuHeLeiFilePath);
                    Type _TYpe = _Assembly.GetType("QBPluginZjcs.QB.Function");
                    // A plugin that lacks the QBPluginZjcs.QB.Function type yields an empty string
                    // and does not fall back to the database.
                    if (_TYpe == null) return "";
                    dynamic j = Activator.CreateInstance(_TYpe);
                    // Reflection only checks that the method exists; the call itself is made
                    // through dynamic dispatch on the created instance.
                    var method = _TYpe.GetMethod("GetFunctionValue");

                    if(method!=null)
                    {
                        string zjcs = Convert.ToString(j.GetFunctionValue(BiaoDuanGuid, DanWeiGuid, db, conn));
                        // If the first result is empty, the plugin is called once more with the
                        // same arguments and that result is returned unchecked.
                        if(zjcs == "")
                        {
                            return Convert.ToString(j.GetFunctionValue(BiaoDuanGuid, DanWeiGuid, db, conn));
                        }

                        return zjcs;
                    }
                    else
                    {
                        // If the plugin type has no GetFunctionValue, the value falls back to the
                        // database lookup.
                        return Convert.ToString(GetZjcsByAreaCode(areacode, BiaoDuanGuid, DanWeiGuid, db, conn));
                    }
                }
            }
            catch (Exception)
            {

            }
            // Any exception from loading, reflection or the plugin call is swallowed, and the
            // method ends here with an empty string.
            return "";
        }

        /// <summary>
        /// 获取折减系数
        /// </summary>
        /// <param name="AreaCode"></param>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DanWeiGuid"></param>
        /// <param name="db"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public static decimal GetZjcsByAreaCode(string AreaCode, string BiaoDuanGuid, string DanWeiGuid, Database db, DbConnection conn)
        {
            decimal zjcs;
            zjcs = 0;
            try
            {
                // The caller's connection is opened here and closed in finally. Opening an already
                // open connection throws, which is caught, so the result is 0.
                conn.Open();
                DbCommand dbCommand = null;
                System.Data.DataView view1 = null;
                // Only the row inserted most recently for the section and unit, ordered by
                // ins_date, is read.
                dbCommand = db.GetSqlStringCommand("select top 1 BQC_ZJCS from QB_BiaoDuan_BiaoQingDan where BiaoDuan = @BiaoDuan AND DanWei = @DanWei order by ins_date desc");
                db.AddInParameter(dbCommand, "@BiaoDuan", DbType.String, BiaoDuanGuid);
                db.AddInParameter(dbCommand, "@DanWei", DbType.String, DanWeiGuid);
                view1 = db.ExecuteDataView(dbCommand);
                // A null or empty BQC_ZJCS gives 0. When no row matches, view1[0] throws, and the
                // catch leaves the result at 0 as well.
                zjcs = string.IsNullOrEmpty(Convert.ToString(view1[0]["BQC_ZJCS"])) ? 0 : Convert.ToDecimal(view1[0]["BQC_ZJCS"]);
                conn.Close();
            }
            catch
            {
            }
            finally
            {
                conn.Close();
            }
            return zjcs;
        }


        #region 获取开放检查点
        /// <summary>
        /// 设置当前地区要显示的清标检查点
        /// </summary>
        /// <param name="areaCode"></param>
        public static void GetShowQBCheckPoint(string areaCode)
        {
            // The area's own entry is used only if it has at least one detail item; otherwise the
            // entry whose XiaQu is "默认" is tried.
            Alvorio.QB.QingBiaoModel.QingBiao_Set_DQCheckInfo firItem =
                    Alvorio.QB.QingBiaoModel.GlobalQingBiao.gSet.listDQCheckInfo.Where(o => o.XiaQu == areaCode).FirstOrDefault();
            firItem = firItem != null && firItem.QingBiao_Set_DQCheckInfoMxLst.Count > 0 ? firItem :
                 Alvorio.QB.QingBiaoModel.GlobalQingBiao.gSet.listDQCheckInfo.Where(o => o.XiaQu == "默认").FirstOrDefault();

            if (firItem != null && firItem.QingBiao_Set_DQCheckInfoMxLst.Count > 0)
            {
                var json = firItem.QingBiao_Set_DQCheckInfoMxLst;
                Alvorio.QB.QingBiaoModel.GlobalQingBiao.gSet.showDQCheckInfo = json;
            }
            else
            {
                // When neither entry is usable, the shown list is replaced with an empty one so
                // the previous area's items are not kept.
                Alvorio.QB.QingBiaoModel.GlobalQingBiao.gSet.showDQCheckInfo = new List<Alvorio.QB.QingBiaoModel.QingBiao_Set_DQCheckInfoMx>();
            }
        }
        #endregion
    }
}
