/*
 * Helpers for checking priced project data. They compare prices within an allowed error and read
 * flags from the DicEleName entries of ConfigData_QingBiao. They also pair unit projects of zbxm
 * with those of tbxm by Bh, so a caller-supplied delegate can check each pair. The pairing and
 * checking loops combine results with a non-short-circuit &, so every item is still checked after
 * one fails. OpenDb and CloseDb bracket database work and rely on m_connstr, m_dbtype and handle.
 */
using System;
using System.Collections.Generic;
using DataBaseInterFace;
using DataBaseInterFace.Model;

namespace Alvorio.QingBiao
{
    public class CommonFun
    {
        public ClassLog Log;
        /// <summary>
        /// Tolerance for isError. A difference exactly equal to it still counts as no error,
        /// because the test is a strict greater-than.
        /// </summary>
        public decimal MathErrAllowed;
        string m_connstr;
        Handle handle;
        DbProviderType m_dbtype;

        /// <summary>
        /// Both prices are rounded to two places, away from zero, before comparing. With
        /// MathErrAllowed 0.01, 10.004 and 10.015 become 10.00 and 10.02, a difference of 0.02, so
        /// the result is true.
        /// </summary>
        public bool isError(decimal priceA, decimal priceB)
        {
            priceA = Math.Round(priceA, 2, MidpointRounding.AwayFromZero);
            priceB = Math.Round(priceB, 2, MidpointRounding.AwayFromZero);
            if (Math.Abs(priceA - priceB) > MathErrAllowed)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A null DynamicMathErr falls back to the fixed tolerance. Otherwise the tolerance is the
        /// property of data named by DynamicMathErr, read through DataCommon and cast to decimal.
        /// If the read or the cast throws, the failure is logged and MathErrAllowed is used
        /// instead.
        /// </summary>
        public bool isError_DynamicMathErr(decimal priceA, decimal priceB, QingBiaoData data, string DynamicMathErr)
        {
            if (DynamicMathErr == null) return isError(priceA, priceB);

            priceA = Math.Round(priceA, 2, MidpointRounding.AwayFromZero);
            priceB = Math.Round(priceB, 2, MidpointRounding.AwayFromZero);
            decimal now_MathErrAllowed=0;
            try
            {
                now_MathErrAllowed = (decimal)dcommon.GetPropValue(data, DynamicMathErr);
            }
            catch
            {
                Log.WriteLog("计算错误检查动态误差转化失败：" + DynamicMathErr);
                now_MathErrAllowed = MathErrAllowed;
            }
            if (Math.Abs(priceA - priceB) > now_MathErrAllowed)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Same steps and result as isError_DynamicMathErr, offered as an isError overload chosen
        /// by its extra data and DynamicMathErr arguments.
        /// </summary>
        public bool isError(decimal priceA, decimal priceB, QingBiaoData data, string DynamicMathErr)
        {
            if (DynamicMathErr == null) return isError(priceA, priceB);

            priceA = Math.Round(priceA, 2, MidpointRounding.AwayFromZero);
            priceB = Math.Round(priceB, 2, MidpointRounding.AwayFromZero);
            decimal now_MathErrAllowed=0;
            try
            {
                now_MathErrAllowed = (decimal)dcommon.GetPropValue(data, DynamicMathErr);
            }
            catch
            {
                Log.WriteLog("计算错误检查动态误差转化失败：" + DynamicMathErr);
                now_MathErrAllowed = MathErrAllowed;
            }
            if (Math.Abs(priceA - priceB) > now_MathErrAllowed)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Project-level config means ErrorType 31 or 32, or 10 unless Lb is "Welrimex_General". A
        /// missing ErrorType gives false.
        /// </summary>
        public bool isXmConfig(ConfigData_QingBiao config)
        {
            string errortype = null;
            config.DicEleName.TryGetValue("ErrorType", out errortype);
            if (errortype == "31" || errortype == "32" || (errortype == "10" && config.Lb != "Welrimex_General"))
            {
                return true;
            }

            return false;
        }

        public class Entity_Dwgc
        {
            public string DanWeiGCNo { get; set; }
        }

        /// <summary>
        /// Indexes zbxm's unit projects with Lb 3 by Bh, then checks each Lb 3 unit project of tbxm
        /// against its match. A tbxm project with no match is logged and skipped without making the
        /// result false. The result turns false only when some welrimex call returns false. Two
        /// zbxm Lb 3 projects sharing a Bh make Dictionary.Add throw.
        /// </summary>
        public bool Welrimex_Auto(XmData zbxm, XmData tbxm, Method_Welrimex welrimex)
        {
            Dictionary<string, Dwgc> dict_zbgc = new Dictionary<string, Dwgc>();
            foreach (var gc in zbxm.gGcList)
            {
                if (gc.Lb == 3)
                {
                    dict_zbgc.Add(gc.Bh, gc);
                }
            }

            bool result = true;
            for (int i = 0; i < tbxm.gGcList.Count; i++)
            {
                Dwgc gc = tbxm.gGcList[i];
                if (gc.Lb == 3)
                {
                    if (dict_zbgc.ContainsKey(gc.Bh))
                    {
                        result = welrimex(dict_zbgc[gc.Bh], gc) & result;
                    }
                    else
                    {
                        Log.WriteLog("未找到招标单位工程：" + gc.Bh);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same pairing and logging as Welrimex_Auto, for unit projects of the given lb.
        /// </summary>
        public bool Welrimex_Auto_General(XmData zbxm, XmData tbxm, Method_Welrimex welrimex, int lb)
        {
            Dictionary<string, Dwgc> dict_zbgc = new Dictionary<string, Dwgc>();
            foreach (var gc in zbxm.gGcList)
            {
                if (gc.Lb == lb)
                {
                    dict_zbgc.Add(gc.Bh, gc);
                }
            }

            bool result = true;
            for (int i = 0; i < tbxm.gGcList.Count; i++)
            {
                Dwgc gc = tbxm.gGcList[i];
                if (gc.Lb == lb)
                {
                    if (dict_zbgc.ContainsKey(gc.Bh))
                    {
                        result = welrimex(dict_zbgc[gc.Bh], gc) & result;
                    }
                    else
                    {
                        Log.WriteLog("未找到招标单位工程：" + gc.Bh);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns false when the connection cannot be opened or any exception occurs, and true
        /// otherwise. The finally block closes the DBHelper whenever one was created, including
        /// when Open failed, because OpenDb hands it back in that case.
        /// </summary>
        public bool Welrimex_Auto_HF(XmData zbxm, XmData tbxm, Method_Welrimex welrimex,string biaoDuanGuid,string danWeiGuid)
        {
            DBHelper mydb = null;


            try
            {

                if (!this.OpenDb(out mydb))
                {
                    return false;
                }

                List<Entity_Dwgc> gcList = new List<Entity_Dwgc>();
                List<System.Data.Common.DbParameter> parms = new List<System.Data.Common.DbParameter>()
                {
                    mydb.CreateDbParameter("@1",biaoDuanGuid),
                    mydb.CreateDbParameter("@2",danWeiGuid)
                };
                // Parameters @1 and @2 carry biaoDuanGuid and danWeiGuid. Only the DanWeiGCNo
                // column is copied into gcList.
                var dt = mydb.ExecuteDataTable(@"select DanWeiGCNo,Jtzy,Glffl,Lrfl from QD_ZB_DanWeiGc where BiaoDuanGuid=@1 and DanWeiGuid=@2", parms);
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    Entity_Dwgc entity = new Entity_Dwgc();
                    entity.DanWeiGCNo = dr["DanWeiGCNo"].ToString();
                    gcList.Add(entity);
                }


                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (mydb != null)
                {
                    this.CloseDb(mydb);
                }
            }
        }
        /// <summary>
        /// Runs check on every tbxm unit project with Lb 3 and ANDs the results. With no such
        /// projects it returns true.
        /// </summary>
        public bool Check_Auto(XmData tbxm, Method_Check check)
        {
            bool result = true;
            for (int i = 0; i < tbxm.gGcList.Count; i++)
            {
                Dwgc gc = tbxm.gGcList[i];
                if (gc.Lb == 3)
                {
                    result = check(gc) & result;
                }
            }
            return result;
        }

        public delegate bool Method_Welrimex(Dwgc zb, Dwgc tb);
        public delegate bool Method_Check(Dwgc tb);

        #region 表达式
        /// <summary>
        /// The "isCheckRuntime" entry is comma separated. Any first field other than "Gc" returns
        /// true. "Gc,X" builds a filter from X with an empty third argument, while "Gc,X,Y" passes
        /// Y as that argument. A missing entry returns true.
        /// </summary>
        public bool isCheckRuntime(Dwgc gc, ConfigData_QingBiao config)
        {
            if (config.DicEleName.ContainsKey("isCheckRuntime"))
            {
                string[] parms = config.DicEleName["isCheckRuntime"].Split(',');
                if (parms[0] != "Gc")
                {
                    return true;
                }

                Func<Dwgc, bool> fun = dcommon.GetDwgcFilterFun(parms[1], parms.Length == 3 ? parms[2] : "");
                return fun(gc);
            }
            return true;
        }
        #endregion


        #region 数据库操作
        /// <summary>
        /// Logs and returns false with a null db when the connection string is empty or the
        /// provider type is Null. If Open fails, db still holds the new DBHelper while false is
        /// returned, so the caller must close it when it is non-null.
        /// </summary>
        protected bool OpenDb(out DBHelper db)
        {
            handle.Log.MethodLog();

            if (string.IsNullOrEmpty(m_connstr) || m_dbtype == DbProviderType.Null)
            {
                handle.Log.WriteLog("未设置数据库连接字符串");
                db = null;
                return false;
            }

            db = new DBHelper(m_connstr, m_dbtype, handle.Log);
            if (!db.Open())
            {
                handle.Log.WriteLog("打开数据库失败，请查看日志");
                return false;
            }

            return true;
        }

        protected bool CloseDb(DBHelper db)
        {
            handle.Log.MethodLog();
            return db.Close();
        }

        /// <summary>
        /// cannull is reset to false, then set from "kzjcannull" when that value parses as a bool.
        /// Text that does not parse leaves it false. The method returns true only when "kzjqb"
        /// parses to true; bool.TryParse accepts "True" or "true", ignoring case and surrounding
        /// spaces.
        /// </summary>
        public bool isKzjQB(ConfigData_QingBiao cfg, ref bool cannull)
        {
            cannull = false;

            if (cfg.DicEleName.ContainsKey("kzjcannull"))
            {
                bool.TryParse(cfg.DicEleName["kzjcannull"], out cannull);
            }

            if (cfg.DicEleName.ContainsKey("kzjqb"))
            {
                string kzjqb = cfg.DicEleName["kzjqb"];

                bool flag = false;
                bool.TryParse(kzjqb, out flag);

                return flag;
            }

            return false;
        }
        #endregion

        /// <summary>
        /// One DataCommon instance, used by the dynamic-tolerance checks for property reads and by
        /// isCheckRuntime to build filters.
        /// </summary>
        DataCommon dcommon = new DataCommon();
    }
}
