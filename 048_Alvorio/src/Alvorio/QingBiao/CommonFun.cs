/*
 * Shared helpers for bid checks: decimal comparisons within a tolerance, sorting a configuration
 * by its type and category, and loops that either pair unit projects of a tender project with
 * those of a bid project or pass each bid unit project alone to a caller-supplied delegate.
 * Tolerance checks round both values to MathErrRound places and compare the gap against
 * MathErrAllowed or against a tolerance read from a data object through the DataCommon instance
 * built in the constructor. Runtime checks parse a configuration string and combine filter results
 * from that same instance. Database work goes through OpenDb and CloseDb, which
 * AutoReviewBySection pairs in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using Alvorio.QingBiao;

namespace Alvorio.QingBiao
{
    public class CommonFun
    {
        /// <summary>
        /// 日志
        /// </summary>
        public ClassLog Log;
        /// <summary>
        /// 误差标准
        /// </summary>
        public decimal MathErrAllowed;
        /// <summary>
        /// 比较数值时保留小数点后几位
        /// </summary>
        public int MathErrRound;
        /// <summary>
        /// 数据库连接串
        /// </summary>
        private string _connstring;
        /// <summary>
        /// 数据库连接
        /// </summary>
        private Handle _handle;
        /// <summary>
        /// 数据库提供程序
        /// </summary>
        private DbProviderType _providerType;
        /// <summary>
        /// Created once in the constructor and shared by the tolerance lookups and runtime filters
        /// below.
        /// </summary>
        private DataCommon _dataCommon;

        public CommonFun()
        {
            _dataCommon = new DataCommon();
        }

        /// <summary>
        /// 根据配置文件确定误差标准
        /// </summary>
        /// <param name="priceA">第1数值</param>
        /// <param name="priceB">第2数值</param>
        /// <returns></returns>
        public bool isError(decimal priceA, decimal priceB)
        {
            // Both values are rounded before subtraction. With MathErrRound = 2 and MathErrAllowed
            // = 0.01, 1.005 becomes 1.01 and 1.004 becomes 1.00, so the gap of 0.01 is not greater
            // than the allowance and the result is false.
            priceA = Math.Round(priceA, MathErrRound, MidpointRounding.AwayFromZero);
            priceB = Math.Round(priceB, MathErrRound, MidpointRounding.AwayFromZero);
            // The comparison is strict, so a gap exactly equal to the allowance does not count as
            // an error.
            if (Math.Abs(priceA - priceB) > MathErrAllowed)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same check as the two-argument overload, but the allowance is the decimal property of
        /// data named by DynamicMathErr. A null name falls back to the fixed MathErrAllowed.
        /// </summary>
        public bool isError(decimal priceA, decimal priceB, QingBiaoData data, string DynamicMathErr)
        {
            if (DynamicMathErr == null)
            {
                return isError(priceA, priceB);
            }

            priceA = Math.Round(priceA, MathErrRound, MidpointRounding.AwayFromZero);
            priceB = Math.Round(priceB, MathErrRound, MidpointRounding.AwayFromZero);
            decimal d1 = 0;
            try
            {
                // Any exception from the lookup, such as a name that does not resolve, is caught
                // below and the fixed allowance is used instead, so this method does not throw for
                // a bad property name.
                d1 = _dataCommon.GetPropValue(data, DynamicMathErr);
            }
            catch
            {
                Log.WriteLog("获取动态误差值失败，使用默认误差：" + DynamicMathErr);
                d1 = MathErrAllowed;
            }
            if (Math.Abs(priceA - priceB) > d1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 载入配置值时，取较大值作为误差标准
        /// </summary>
        /// <param name="priceA"></param>
        /// <param name="priceB"></param>
        /// <param name="data"></param>
        /// <param name="DynamicMathErr"></param>
        /// <param name="currentConfig"></param>
        /// <returns></returns>
        public bool isErrorYc(decimal priceA, decimal priceB, QingBiaoData data, string DynamicMathErr, ConfigData_QingBiao currentConfig)
        {
            // Like the dynamic overload, but the allowance is the larger of the property value and
            // the KJQYC entry of currentConfig. Example: property 0.5 and KJQYC "1" give an
            // allowance of 1, so a gap of 0.8 is not an error.
            if (DynamicMathErr == null)
            {
                return isError(priceA, priceB);
            }

            priceA = Math.Round(priceA, MathErrRound, MidpointRounding.AwayFromZero);
            priceB = Math.Round(priceB, MathErrRound, MidpointRounding.AwayFromZero);
            decimal d1 = 0;
            try
            {
                d1 = _dataCommon.GetPropValue(data, DynamicMathErr);
                if (currentConfig.DicEleName.ContainsKey("KJQYC"))
                {
                    decimal d2;
                    // If the text does not parse, d2 stays 0, so the property value is kept unless
                    // it is negative.
                    decimal.TryParse(currentConfig.DicEleName["KJQYC"], out d2);
                    if (d1 < d2)
                    {
                        d1 = d2;
                    }
                }
            }
            catch
            {
                // This catch also covers a null currentConfig or a failed property lookup. Either
                // way the whole allowance reverts to MathErrAllowed, discarding any KJQYC value.
                Log.WriteLog("获取动态误差值失败，使用默认误差：" + DynamicMathErr);
                d1 = MathErrAllowed;
            }
            if (Math.Abs(priceA - priceB) > d1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 判断是否是香港配置
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        public bool isXmConfig(ConfigData_QingBiao config)
        {
            // When the ConfigType key is absent, TryGetValue leaves configType null.
            string configType = null;
            config.DicEleName.TryGetValue(DataBaseInterFace.Consts.ConfigData_QingBiao.ConfigType, out configType);

            // Because && binds tighter than ||, each parenthesised group is its own alternative.
            // The first needs one of types HA to HD, category "0001001" and the Hong Kong build
            // unit. Each later group pairs one type with one category and also needs the Hong Kong
            // build unit.
            if ((configType == DataBaseInterFace.Consts.ConfigData_QingBiao.Config_Type.Config_Type_HA ||
                 configType == DataBaseInterFace.Consts.ConfigData_QingBiao.Config_Type.Config_Type_HB ||
                 configType == DataBaseInterFace.Consts.ConfigData_QingBiao.Config_Type.Config_Type_HC ||
                 configType == DataBaseInterFace.Consts.ConfigData_QingBiao.Config_Type.Config_Type_HD)
                &&
                (config.Lb == "0001001"
                 && config.DicEleName.ContainsKey(DataBaseInterFace.Consts.ConfigData_QingBiao.Conifg_BuildDW)
                 && config.DicEleName[DataBaseInterFace.Consts.ConfigData_QingBiao.Conifg_BuildDW] == DataBaseInterFace.Consts.ConfigData_QingBiao.Conifg_BuildDW_HongKong)
                ||
                (configType == DataBaseInterFace.Consts.ConfigData_QingBiao.Config_Type.Config_Type_HE
                 &&
                 config.Lb == DataBaseInterFace.Consts.ConfigData_QingBiao.Config_Lx.Lb_JunhunHouLongMjdMbz
                 &&
                 config.DicEleName.ContainsKey(DataBaseInterFace.Consts.ConfigData_QingBiao.Conifg_BuildDW)
                 && config.DicEleName[DataBaseInterFace.Consts.ConfigData_QingBiao.Conifg_BuildDW] == DataBaseInterFace.Consts.ConfigData_QingBiao.Conifg_BuildDW_HongKong)
                ||
                (configType == DataBaseInterFace.Consts.ConfigData_QingBiao.Config_Type.Config_Type_HF
                 &&
                 config.Lb == DataBaseInterFace.Consts.ConfigData_QingBiao.Config_Lx.Lb_WeiNiLuJmMjdMbz
                 &&
                 config.DicEleName.ContainsKey(DataBaseInterFace.Consts.ConfigData_QingBiao.Conifg_BuildDW)
                 && config.DicEleName[DataBaseInterFace.Consts.ConfigData_QingBiao.Conifg_BuildDW] == DataBaseInterFace.Consts.ConfigData_QingBiao.Conifg_BuildDW_HongKong)
                ||
                (configType == DataBaseInterFace.Consts.ConfigData_QingBiao.Config_Type.Config_Type_HD
                 &&
                 config.Lb == DataBaseInterFace.Consts.ConfigData_QingBiao.Config_Lx.Lb_ZhuangTaiJMjdJmmdb
                 &&
                 config.DicEleName.ContainsKey(DataBaseInterFace.Consts.ConfigData_QingBiao.Conifg_BuildDW)
                 && config.DicEleName[DataBaseInterFace.Consts.ConfigData_QingBiao.Conifg_BuildDW] == DataBaseInterFace.Consts.ConfigData_QingBiao.Conifg_BuildDW_HongKong)
                ||
                (configType == DataBaseInterFace.Consts.ConfigData_QingBiao.Config_Type.Config_Type_HG
                 &&
                 config.Lb == DataBaseInterFace.Consts.ConfigData_QingBiao.Config_Lx.Lb_CckJmMjdMbz
                 &&
                 config.DicEleName.ContainsKey(DataBaseInterFace.Consts.ConfigData_QingBiao.Conifg_BuildDW)
                 && config.DicEleName[DataBaseInterFace.Consts.ConfigData_QingBiao.Conifg_BuildDW] == DataBaseInterFace.Consts.ConfigData_QingBiao.Conifg_BuildDW_HongKong)
                )
            {
                return true;
            }

            // The second set of rules does not check the build unit. Here configType is compared
            // against category constants, and for type HB the category must be one of four listed
            // values.
            if (configType == DataBaseInterFace.Consts.ConfigData_QingBiao.Config_Lx.Lb_WeiNiLuZh
                || configType == DataBaseInterFace.Consts.ConfigData_QingBiao.Config_Lx.Lb_WeiNiLuZj
                || (configType == DataBaseInterFace.Consts.ConfigData_QingBiao.Config_Lx.Lb_WeiNiLuZhuangtaiMjd && config.Lb != DataBaseInterFace.Consts.ConfigData_QingBiao.Config_Lx.Lb_ZhuangTaiJMjdJmmdb)
                || (configType == DataBaseInterFace.Consts.ConfigData_QingBiao.Config_Type.Config_Type_HB && (
                config.Lb == DataBaseInterFace.Consts.ConfigData_QingBiao.Config_Lx.Lb_GongHouLongZbSmSmjbxx
                || config.Lb == DataBaseInterFace.Consts.ConfigData_QingBiao.Config_Lx.Lb_WeiNiLuMjd
                || config.Lb == DataBaseInterFace.Consts.ConfigData_QingBiao.Config_Lx.Lb_WeiNiLuZ
                || config.Lb == DataBaseInterFace.Consts.ConfigData_QingBiao.Config_Lx.Lb_WeiNiLuZt))
                )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Callback that checks one bid unit project alone and returns whether it passes.
        /// </summary>
        public delegate bool Method_Check(DataBaseInterFace.Model.UnitProject tb);

        /// <summary>
        /// Callback that compares a tender unit project (zb) with the bid unit project that has the
        /// same Bh.
        /// </summary>
        public delegate bool Method_Welrimex(DataBaseInterFace.Model.UnitProject zb, DataBaseInterFace.Model.UnitProject tb);

        /// <summary>
        /// 独立核算单位符合性检查
        /// </summary>
        /// <param name="zbxm">招标项目信息</param>
        /// <param name="tbxm">投标项目信息</param>
        /// <param name="welrimex">单位工程符合性检查回调</param>
        /// <returns></returns>
        public bool AutoReview(DataBaseInterFace.Model.XmData zbxm, DataBaseInterFace.Model.XmData tbxm, Method_Welrimex welrimex)
        {
            // Tender unit projects of category 3 are indexed by Bh. A repeated Bh makes
            // Dictionary.Add throw ArgumentException.
            var ht = new Dictionary<string, DataBaseInterFace.Model.UnitProject>();
            foreach (var d in zbxm.gGcList)
            {
                if (d.Lb == 3)
                {
                    ht.Add(d.Bh, d);
                }
            }
            // The result starts true, so if no bid unit project is checked the review passes.
            bool b = true;
            for (int i = 0; i < tbxm.gGcList.Count; i++)
            {
                var dwgcTb = tbxm.gGcList[i];
                if (dwgcTb.Lb == 3)
                {
                    if (ht.ContainsKey(dwgcTb.Bh))
                    {
                        // The callback runs before && b, so every matching pair is still checked
                        // and can log after an earlier failure.
                        b = welrimex(ht[dwgcTb.Bh], dwgcTb) && b;
                    }
                    else
                    {
                        // A bid unit project with no tender counterpart is only logged and does
                        // not change the result.
                        Log.WriteLog("单位符合性检查时未找到对应的单位工程：" + dwgcTb.Bh);
                    }
                }
            }
            return b;
        }

        /// <summary>
        /// 符合性检查 通用
        /// </summary>
        /// <param name="zbxm"></param>
        /// <param name="tbxm"></param>
        /// <param name="welrimex"></param>
        /// <param name="lb"></param>
        /// <returns></returns>
        public bool Welrimex_Auto_General(DataBaseInterFace.Model.XmData zbxm, DataBaseInterFace.Model.XmData tbxm, Method_Welrimex welrimex, int lb)
        {
            // Generalises AutoReview to any category lb. AutoReview behaves like this method with
            // lb = 3, and duplicate Bh values throw here in the same way.
            var ht = new Dictionary<string, DataBaseInterFace.Model.UnitProject>();
            foreach (var d in zbxm.gGcList)
            {
                if (d.Lb == lb)
                {
                    ht.Add(d.Bh, d);
                }
            }
            bool b = true;
            for (int i = 0; i < tbxm.gGcList.Count; i++)
            {
                var dwgcTb = tbxm.gGcList[i];
                if (dwgcTb.Lb == lb)
                {
                    if (ht.ContainsKey(dwgcTb.Bh))
                    {
                        b = welrimex(ht[dwgcTb.Bh], dwgcTb) && b;
                    }
                    else
                    {
                        Log.WriteLog("单位符合性检查时未找到对应的单位工程：" + dwgcTb.Bh);
                    }
                }
            }
            return b;
        }

        /// <summary>
        /// Holds the DanWeiGCNo value read from one row of the section query.
        /// </summary>
        public class Entity_Dwgc
        {
            public string DanWeiGCNo { get; set; }
        }

        /// <summary>
        /// 合肥 
        /// </summary>
        /// <param name="zbxm"></param>
        /// <param name="tbxm"></param>
        /// <param name="welrimex"></param>
        /// <param name="biaoDuanGuid"></param>
        /// <param name="danWeiGuid"></param>
        /// <returns></returns>
        public bool AutoReviewBySection(DataBaseInterFace.Model.XmData zbxm, DataBaseInterFace.Model.XmData tbxm, Method_Welrimex welrimex, string biaoDuanGuid, string danWeiGuid)
        {
            // Kept outside the try so the finally block can close whatever connection OpenDb
            // created.
            DBHelper db = null;
            try
            {
                // OpenDb can return false with a non-null db when Open fails. The finally block
                // still closes it in that case.
                if (!OpenDb(out db))
                {
                    return false;
                }
                var list = new List<Entity_Dwgc>();
                List<DbParameter> parameters = new List<DbParameter>
                                                   {
                                                       db.CreateDbParameter("@BiaoDuanGuid",biaoDuanGuid,ParameterDirection.Input),
                                                       db.CreateDbParameter("@DanWeiGuid",danWeiGuid,ParameterDirection.Input)
                                                   };
                // Both filter values are passed as parameters rather than joined into the SQL
                // text.
                DataTable dt = db.ExecuteDataTable("select * from ( select DanWeiGCNo  from Epointqb_RiskPlan where BiaoDuanGuid = @BiaoDuanGuid and DanWeiGuid = @DanWeiGuid ) t", parameters, CommandType.Text);//执行SQL
                foreach (DataRow row in dt.Rows)
                {
                    var dw = new Entity_Dwgc();
                    dw.DanWeiGCNo = row["DanWeiGCNo"].ToString();
                    list.Add(dw);
                }

                return true;
            }
            catch (Exception)
            {
                // Any failure while querying or reading rows is reported only as false. The
                // exception itself is not logged here.
                return false;
            }
            finally
            {
                if (db != null)
                {
                    CloseDb(db);
                }
            }
        }

        /// <summary>
        /// 检查 通用
        /// </summary>
        /// <param name="tbxm"></param>
        /// <param name="check"></param>
        /// <returns></returns>
        public bool Check_Auto(DataBaseInterFace.Model.XmData tbxm, Method_Check check)
        {
            // Unlike the pairing loops, this checks bid unit projects alone, with no tender side.
            bool b = true;
            for (int i = 0; i < tbxm.gGcList.Count; i++)
            {
                var dwgcTb = tbxm.gGcList[i];
                // If the project data holds the Lb_HetongChaiFen key, every unit project is
                // checked. Otherwise only those of category 3 are checked.
                if (tbxm.Xmxx.DicData.ContainsKey(DataBaseInterFace.Consts.ConfigData_QingBiao.Config_Lb.Lb_HetongChaiFen) || dwgcTb.Lb == 3)
                {
                    // The callback is evaluated first, so all selected items are checked even
                    // after one has failed.
                    b = check(dwgcTb) && b;
                }
            }
            return b;
        }

        /// <summary>
        /// Checks every unit project whatever its category, running the callback for each one and
        /// passing only if all pass.
        /// </summary>
        public bool Check_Auto_New(DataBaseInterFace.Model.XmData tbxm, Method_Check check)
        {
            bool b = true;
            for (int i = 0; i < tbxm.gGcList.Count; i++)
            {
                var dwgcTb = tbxm.gGcList[i];
                b = check(dwgcTb) && b;
            }
            return b;
        }

        /// <summary>
        /// Returns true when the config has no RuntimeCheck entry. Otherwise every rule in that
        /// entry must hold for gc.
        /// </summary>
        public bool isCheckRuntime(DataBaseInterFace.Model.UnitProject gc, ConfigData_QingBiao config, string filter = null)
        {
            bool b = true;
            if (config.DicEleName.ContainsKey("RuntimeCheck"))
            {
                // Rules are separated by ';' and the fields of a rule by ','. Example:
                // "gc2xm,A;X,Y,Z" yields a gc2xm filter rule using A, then a data-list rule using
                // X, Y and Z.
                foreach (var s in config.DicEleName["RuntimeCheck"].Split(';'))
                {
                    var sRuntimeCheckInfos = s.Split(',');

                    if (sRuntimeCheckInfos[0] == DataBaseInterFace.Consts.ConfigData_QingBiao.RunTimeFilterType.gc2xm)
                    {
                        // A gc2xm rule uses its second field and an optional third field. With
                        // only two fields, an empty string is passed.
                        var f = _dataCommon.GetDwgcFilterFun(sRuntimeCheckInfos[1], sRuntimeCheckInfos.Length == 3 ? sRuntimeCheckInfos[2] : "");
                        // Once b is false, && skips f(gc), so later gc2xm filters are not
                        // evaluated.
                        b = b && f(gc);
                    }
                    else
                    {
                        // Any other rule takes its first three fields to select a list of items
                        // from gc, and it is still evaluated after b has turned false.
                        var items = _dataCommon.GetDataList(gc, sRuntimeCheckInfos[0], sRuntimeCheckInfos[1], sRuntimeCheckInfos[2]);
                        // The optional filter narrows the list before it is tested for emptiness,
                        // so the rule can pass without a filter and fail with one.
                        if (filter != null)
                        {
                            var f2 = _dataCommon.GetFilterFun(filter, null);
                            items = items.Where(item => f2(item)).ToList();
                        }
                        // A rule of this kind holds only when at least one item remains.
                        var IsContainItem = items.Count > 0;
                        b &= IsContainItem;
                    }
                }
            }
            else
            {
                return b;
            }
            return b;
        }

        /// <summary>
        /// 打开数据库连接
        /// </summary>
        /// <param name="db">数据库操作实体</param>
        /// <returns>true：成功 false：失败</returns>
        protected bool OpenDb(out DBHelper db)
        {
            // _handle is used before anything else, so it must be set before any database call.
            _handle.Log.MethodLog();
            // A missing connection string or an Unknown provider fails without creating a helper,
            // and db is set to null.
            if (string.IsNullOrEmpty(_connstring) || _providerType == DbProviderType.Unknown)
            {
                _handle.Log.WriteLog("数据库连接为空！");
                db = null;
                return false;
            }
            db = new DBHelper(_connstring, _providerType, _handle.Log);
            // When Open fails, db is returned non-null, so the caller must still call CloseDb.
            if (!db.Open())
            {
                _handle.Log.WriteLog("连接数据库失败！");
                return false;
            }
            return true;
        }
        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        /// <param name="db">数据库操作实体</param>
        /// <returns>true：成功 false：失败</returns>
        protected bool CloseDb(DBHelper db)
        {
            _handle.Log.MethodLog();
            return db.Close();
        }

        /// <summary>
        /// Two values come out of this method: cannull reports the CanNull setting, and the return
        /// value is the BuildDW setting parsed as a boolean.
        /// </summary>
        public bool IsCanNullConfigured(DataBaseInterFace.Model.ConfigData_QingBiao cfg, ref bool cannull)
        {
            // Reset first, so a missing or unparsable CanNull entry always leaves cannull false.
            cannull = false;
            if (cfg.DicEleName.ContainsKey(DataBaseInterFace.Consts.ConfigData_QingBiao.Config_CanNull))
            {
                bool.TryParse(cfg.DicEleName[DataBaseInterFace.Consts.ConfigData_QingBiao.Config_CanNull], out cannull);
            }

            if (cfg.DicEleName.ContainsKey(DataBaseInterFace.Consts.ConfigData_QingBiao.Config_BuildDW))
            {
                string str = cfg.DicEleName[DataBaseInterFace.Consts.ConfigData_QingBiao.Config_BuildDW];
                bool b = false;
                // bool.TryParse accepts only "true" or "false", ignoring case and surrounding
                // spaces. Any other text yields false.
                bool.TryParse(str, out b);
                return b;
            }
            return false;
        }
    }
}
