/*
 * Runs configured conformity checks that compare a tbxm project against zbxm, or against kzjxm
 * when a config asks for it, and collects every finding. StartWelrimex walks the config list and
 * resolves each config's Lb name by reflection to a non-public method on this object, or else to a
 * method on tp_extend. It then invokes that method with the config held in currentConfig. For
 * projects marked isByDwgc it repeats the walk for each Lb 3 Dwgc. Check methods set curGc and
 * curData before calling SetErrInfo, which adds an ErrorRecord to ListErrorRecord; some also add
 * the returned text to ListErrorInfo. Several Dwgc checks build row lists with dataFun.GetDataList
 * and match them by key in CheckGeneral, CheckGeneral_Qtxm or Check_Zbcl, with CheckProp comparing
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using DataBaseInterFace;
using static DataBaseInterFace.Handle;  // tp_extend is a static field of the Handle class
using DataBaseInterFace.Model;

namespace Alvorio.QingBiao
{
    /// <summary>
    /// 清标符合性检查
    /// </summary>
    public class QB_Welrimex
    {
        /// <summary>
        /// 错误信息列表
        /// </summary>
        public List<string> ListErrorInfo = new List<string>();
        /// <summary>
        /// 错误记录列表
        /// </summary>
        public List<ErrorRecord> ListErrorRecord = new List<ErrorRecord>();

        /// <summary>
        /// 当前错误计数器
        /// </summary>
        private int errorCount;
        /// <summary>
        /// 通用处理方法
        /// </summary>
        private CommonFun commonFun = new CommonFun();
        /// <summary>
        /// 数据处理方法
        /// </summary>
        private DataCommon dataFun = new DataCommon();
        /// <summary>
        /// 当前单位工程
        /// </summary>
        private Dwgc curGc;
        /// <summary>
        /// 当前清单
        /// </summary>
        private QingBiaoData curData;
        /// <summary>
        /// 当前配置
        /// </summary>
        protected ConfigData_QingBiao currentConfig;
        /// <summary>
        /// 控制价项目
        /// </summary>
        public XmData kzjxm;
        // Set by QingBiao from its config (修补清表项类型which) and its SetisFormat; no check here reads them.
        public bool isFormatSpecialStr = true;
        private string isAddCheckType;
        public void SetIsAddCheckType(string AddCheckType)
        {
            isAddCheckType = AddCheckType;
        }


        /// <summary>
        /// 开始符合性检查
        /// </summary>
        /// <param name="zbxm">招标项目</param>
        /// <param name="tbxm">投标项目</param>
        /// <param name="listconfig">清标配置</param>
        /// <param name="Log">日志对象</param>
        /// <returns>返回bool</returns>
        public bool StartWelrimex(XmData zbxm, XmData tbxm, List<ConfigData_QingBiao> listconfig, ClassLog Log)
        {
            // Both helpers get the same log before any check runs, so their messages go to the
            // caller's log.
            commonFun.Log = Log;
            dataFun.Log = Log;
            Stopwatch sw = new Stopwatch();
            long totalTime = 0;
            // Only this overload clears the lists. The Dwgc overload called below appends to them,
            // so after a by-Dwgc run they hold the project-level findings followed by the findings
            // for every Dwgc.
            ListErrorInfo.Clear();
            ListErrorRecord.Clear();
            bool result = true;
            foreach (ConfigData_QingBiao config in listconfig)
            {
                if (config.isCheck)
                {
                    // For an isByDwgc bid, configs that isXmConfig rejects are skipped here and
                    // run later per Dwgc. The Dwgc overload skips the opposite set, so each config
                    // runs at only one of the two levels.
                    if (tbxm.isByDwgc && !commonFun.isXmConfig(config))
                    {
                        continue;
                    }
                    currentConfig = config;
                    bool isZkj = false;
                    // When isKzjQB is true, kzjxm replaces zbxm as the comparison side. A null
                    // kzjxm makes the config be skipped with a log line only when isZkj is also
                    // set.
                    bool isKzjQB = commonFun.isKzjQB(currentConfig, ref isZkj);
                    XmData zbxm2 = isKzjQB ? kzjxm : zbxm;
                    if (isKzjQB && kzjxm == null && isZkj)
                    {
                        Log.WriteLog("(welrimex)控制价清标项目为空");
                        continue;
                    }
                    object[] args = new object[2] { zbxm2, tbxm };
                    // Searches the runtime type for a non-public instance method named config.Lb
                    // that takes (XmData, XmData), so a protected override in a derived class is
                    // found as well. For example, Lb "Welrimex_Gc" resolves to Welrimex_Gc below.
                    MethodInfo mi = GetType().GetMethod(config.Lb, BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(XmData), typeof(XmData) }, null);
                    if (mi == null)
                    {
                        // The fallback signature adds the config and ListErrorRecord, so an
                        // external check can append its own records. The args array is rebuilt to
                        // match the four parameters.
                        mi = tp_extend.GetMethod(config.Lb, new Type[4] { zbxm2.GetType(), tbxm.GetType(), currentConfig.GetType(), ListErrorRecord.GetType() });
                        args = new object[4] { zbxm2, tbxm, currentConfig, ListErrorRecord };
                        if (mi == null)
                        {
                            // A name found in neither place sets the overall result to false and
                            // adds an ErrorRecord for that name. The loop then moves on to the
                            // next config.
                            Log.WriteLog(SetErrInfo("未找到函数：", config.Lb, "", 0));
                            result = false;
                            continue;
                        }
                    }
                    // Clears the shared context so records made by this check carry only the Dwgc
                    // and row that it sets itself. Resetting errorCount makes the logged count
                    // belong to this check alone.
                    curGc = null;
                    curData = null;
                    errorCount = 0;
                    sw.Start();
                    // The check's own pass or fail only appears in the log line; its findings are
                    // in the two lists. An exception thrown inside the check reaches the caller
                    // wrapped in a TargetInvocationException.
                    bool result2 = (bool)mi.Invoke(this, args);
                    sw.Stop();
                    // The stopwatch is reset after each check, so totalTime is the sum of the
                    // invoke times only. The per-Dwgc pass below is not timed.
                    totalTime += sw.ElapsedMilliseconds;
                    Log.WriteLog("符合性检查函数：" + (result2 ? " 通过 " : " 不通过 ") + errorCount + config.Summary);
                    sw.Reset();
                }
            }
            // Second pass for by-Dwgc bids. Every Dwgc with Lb 3 goes through the Dwgc overload,
            // one at a time.
            if (tbxm.isByDwgc)
            {
                foreach (Dwgc gc in tbxm.gGcList)
                {
                    if (gc.Lb == 3)
                    {
                        // DataOperate.InitialDwgc runs before the Dwgc's checks and
                        // DataOperate.DeleteData after them. Each Dwgc is handled separately, in
                        // list order.
                        DataOperate.InitialDwgc(gc);
                        // The call is placed before && result, so every Dwgc is still checked
                        // after an earlier one returned false.
                        result = StartWelrimex(zbxm, gc, listconfig, Log) && result;
                        DataOperate.DeleteData(gc);
                    }
                }
            }
            Log.WriteLog("符合性检查耗时: " + totalTime);
            return result;
        }

        /// <summary>
        /// 单位工程符合性检查
        /// </summary>
        /// <param name="zbxm">招标项目信息</param>
        /// <param name="dwgc">投标项目单位工程</param>
        /// <param name="listconfig">清标配置</param>
        /// <param name="Log">日志记录对象</param>
        /// <returns>返回检查结果</returns>
        public bool StartWelrimex(XmData zbxm, Dwgc dwgc, List<ConfigData_QingBiao> listconfig, ClassLog Log)
        {
            bool result = true;
            // Both comparison Dwgcs are matched to the bid Dwgc by Bh. Either one is null when its
            // project is null or has no Lb 3 Dwgc with that Bh.
            Dwgc zbdwgc = GetZbGc(zbxm, dwgc.Bh, Log);
            Dwgc kzjdwgc = GetZbGc(kzjxm, dwgc.Bh, Log);
            foreach (ConfigData_QingBiao config in listconfig)
            {
                if (!config.isCheck)
                {
                    continue;
                }
                bool isZkj = false;
                currentConfig = config;
                // Picks the kzjxm or zbxm counterpart in the same way as the project-level pass.
                // Configs with no counterpart are skipped, and so are project-level configs, which
                // already ran in the XmData overload.
                Dwgc dwgc2 = (commonFun.isKzjQB(currentConfig, ref isZkj) ? kzjdwgc : zbdwgc);
                if (dwgc2 == null || commonFun.isXmConfig(config))
                {
                    continue;
                }
                object[] args = new object[2] { dwgc2, dwgc };
                // Same lookup, with a (Dwgc, Dwgc) signature. A check that only has an XmData
                // overload, such as Welrimex_Gc, falls through to tp_extend here.
                MethodInfo mi = GetType().GetMethod(config.Lb, BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[2]
                {
                    typeof(Dwgc),
                    typeof(Dwgc)
                }, null);
                if (mi == null)
                {
                    mi = tp_extend.GetMethod(config.Lb, new Type[4]
                    {
                        dwgc2.GetType(),
                        dwgc.GetType(),
                        currentConfig.GetType(),
                        ListErrorRecord.GetType()
                    });
                    args = new object[4] { dwgc2, dwgc, currentConfig, ListErrorRecord };
                    if (mi == null)
                    {
                        Log.WriteLog(SetErrInfo("未找到函数：", config.Lb, "", 0));
                        result = false;
                        continue;
                    }
                }
                // Same context reset as the project-level pass. This pass has no stopwatch, and
                // result2 is only logged.
                curGc = null;
                curData = null;
                errorCount = 0;
                bool result2 = (bool)mi.Invoke(this, args);
                Log.WriteLog("单位工程符合性检查函数：" + (result2 ? " 通过 " : " 不通过 ") + errorCount + config.Summary);
            }
            return result;
        }

        /// <summary>
        /// Returns the Lb 3 Dwgc of xm whose Bh equals gcbh, or null when xm is null or has no such
        /// Dwgc. A by-Dwgc project's Dwgc is initialised before it is returned.
        /// </summary>
        private Dwgc GetZbGc(XmData xm, string gcbh, ClassLog log)
        {
            if (xm == null)
            {
                return null;
            }
            Dictionary<string, Dwgc> dicGc = new Dictionary<string, Dwgc>();
            foreach (Dwgc gc in xm.gGcList)
            {
                if (gc.Lb == 3)
                {
                    // Dictionary.Add throws when two Lb 3 Dwgcs share a Bh, so Bh is expected to
                    // be unique among them.
                    dicGc.Add(gc.Bh, gc);
                }
            }
            if (!dicGc.ContainsKey(gcbh))
            {
                log.WriteLog("未找到招标或控制价单位工程：" + gcbh);
                return null;
            }
            Dwgc zbdwgc = dicGc[gcbh];
            // Only projects marked isByDwgc need initialising. The Dwgc is not released in this
            // method.
            if (xm.isByDwgc)
            {
                DataOperate.InitialDwgc(zbdwgc);
            }
            return zbdwgc;
        }

        /// <summary>
        /// （项目信息）符合性检查
        /// </summary>
        /// <param name="zbxm">招标项目</param>
        /// <param name="tbxm">投标项目</param>
        /// <returns></returns>
        protected virtual bool Welrimex_Xmxx(XmData zbxm, XmData tbxm)
        {
            bool result = true;
            // "Value" holds a comma-separated list of Xmxx keys, each compared as plain strings.
            string[] keys = currentConfig.DicEleName["Value"].Split(new char[1] { ',' });
            foreach (string key in keys)
            {
                // The indexer throws if either project lacks the key. The string comparison is
                // ordinal and case-sensitive, with no whitespace normalisation.
                if (zbxm.Xmxx.DicData[key] != tbxm.Xmxx.DicData[key])
                {
                    result = false;
                    // A temporary Dwgc holding the tender's Bh and Mc gives the ErrorRecord some
                    // project context, because no real Dwgc is involved in this check.
                    if (zbxm.Xmxx.DicData.ContainsKey("Bh") && zbxm.Xmxx.DicData.ContainsKey("Mc"))
                    {
                        curGc = new Dwgc(1);
                        curGc.DicData.Add("Bh", zbxm.Xmxx.DicData["Bh"]);
                        curGc.DicData.Add("Mc", zbxm.Xmxx.DicData["Mc"]);
                    }
                    ListErrorInfo.Add(SetErrInfo(" 不匹配", zbxm.Xmxx.DicData[key], tbxm.Xmxx.DicData[key], 0));
                    // curGc is cleared again so records made later by this check do not carry the
                    // temporary Dwgc.
                    curGc = null;
                }
            }
            return result;
        }

        /// <summary>
        /// （单位工程）符合性检查
        /// </summary>
        /// <param name="zbxm">招标项目</param>
        /// <param name="tbxm">投标项目</param>
        /// <returns></returns>
        protected virtual bool Welrimex_Gc(XmData zbxm, XmData tbxm)
        {
            // Filter holds the Lb value to compare; int.Parse throws if it is not an integer.
            int lb = int.Parse(currentConfig.DicEleName["Filter"]);
            Dictionary<string, Dwgc> dicGc = new Dictionary<string, Dwgc>();
            foreach (Dwgc gc in zbxm.gGcList)
            {
                if (gc.Lb == lb)
                {
                    // isMatch stays on the Dwgc objects between runs, so it is cleared before any
                    // matching.
                    gc.isMatch = false;
                    if (dicGc.ContainsKey(gc.Bh))
                    {
                        curGc = gc;
                        // A repeated tender Bh is only recorded and does not change result. The
                        // later Dwgc is never indexed and never matched, so the third pass also
                        // reports it as missing.
                        SetErrInfo(" 招标唯一项不唯一:" + currentConfig.Summary, "", gc.Bh);
                    }
                    else
                    {
                        dicGc.Add(gc.Bh, gc);
                    }
                }
            }
            bool result = true;
            foreach (Dwgc gc2 in tbxm.gGcList)
            {
                if (gc2.Lb != lb)
                {
                    continue;
                }
                // Records made in this loop point to the bid Dwgc.
                curGc = gc2;
                if (dicGc.ContainsKey(gc2.Bh))
                {
                    Dwgc zbgc = dicGc[gc2.Bh];
                    // A tender Dwgc already marked as matched means the bid has that Bh twice. For
                    // example, tender A,B against bid A,A,C gives one duplicate A, an extra C and
                    // a missing B.
                    if (zbgc.isMatch)
                    {
                        result = false;
                        ListErrorInfo.Add(SetErrInfo(currentConfig.Summary + "重复", "", gc2.Bh));
                        continue;
                    }
                    // Mc and Zy are compared only when WelrimexListValue lists them.
                    if (currentConfig.WelrimexListValue.Contains("Mc") && gc2.Mc != zbgc.Mc)
                    {
                        result = false;
                        ListErrorInfo.Add(SetErrInfo(currentConfig.Summary + "名称不匹配", zbgc.Mc, gc2.Mc));
                    }
                    if (currentConfig.WelrimexListValue.Contains("Zy") && gc2.Zy != zbgc.Zy)
                    {
                        result = false;
                        ListErrorInfo.Add(SetErrInfo(currentConfig.Summary + "专业类别不匹配", zbgc.Zy, gc2.Zy));
                    }
                    // A Dwgc with a name or Zy mismatch is still marked as matched, so it is not
                    // also reported as missing.
                    zbgc.isMatch = true;
                }
                else
                {
                    result = false;
                    ListErrorInfo.Add(SetErrInfo("多" + currentConfig.Summary, "", gc2.Bh));
                }
            }
            // Tender Dwgcs left unmatched are missing from the bid, and their records point to the
            // tender Dwgc.
            foreach (Dwgc gc3 in zbxm.gGcList)
            {
                if (gc3.Lb == lb && !gc3.isMatch)
                {
                    curGc = gc3;
                    result = false;
                    ListErrorInfo.Add(SetErrInfo("缺" + currentConfig.Summary, gc3.Bh, ""));
                }
            }
            return result;
        }

        /// <summary>
        /// （上级专业工程）符合性检查
        /// </summary>
        /// <param name="zbxm">招标项目</param>
        /// <param name="tbxm">投标项目</param>
        /// <returns></returns>
        protected virtual bool Welrimex_Parent(XmData zbxm, XmData tbxm)
        {
            // Only Bh values present on both sides are compared here. Missing and extra projects
            // are left to Welrimex_Gc.
            int lb = int.Parse(currentConfig.DicEleName["Filter"]);
            Dictionary<string, Dwgc> dicGc = new Dictionary<string, Dwgc>();
            foreach (Dwgc gc in zbxm.gGcList)
            {
                if (gc.Lb == lb)
                {
                    gc.isMatch = false;
                    if (dicGc.ContainsKey(gc.Bh))
                    {
                        curGc = gc;
                        SetErrInfo("  招标唯一项不唯一:" + currentConfig.Summary, "", gc.Bh);
                    }
                    else
                    {
                        dicGc.Add(gc.Bh, gc);
                    }
                }
            }
            bool result = true;
            foreach (Dwgc gc2 in tbxm.gGcList)
            {
                if (gc2.Lb != lb)
                {
                    continue;
                }
                curGc = gc2;
                // Unmatched bid Dwgcs are skipped here; curGc is already set for any mismatch
                // record.
                if (!dicGc.ContainsKey(gc2.Bh))
                {
                    continue;
                }
                Dwgc zbgc = dicGc[gc2.Bh];
                // Compares only the parents' Bh. For example, tender parent "01" against bid
                // parent "02" records a mismatch with "01" as right and "02" as error.
                if (zbgc.Parent.Bh != gc2.Parent.Bh)
                {
                    result = false;
                    ListErrorInfo.Add(SetErrInfo(currentConfig.Summary + "不匹配", zbgc.Parent.Bh, gc2.Parent.Bh));
                }
            }
            return result;
        }

        /// <summary>
        /// （通用工程）符合性检查
        /// </summary>
        /// <param name="zbxm">招标项目</param>
        /// <param name="tbxm">投标项目</param>
        /// <returns></returns>
        protected virtual bool Welrimex_General(XmData zbxm, XmData tbxm)
        {
            // Passes the method group Welrimex_General to commonFun.Welrimex_Auto and returns its
            // result unchanged. The wrappers below follow the same pattern with their own names.
            return commonFun.Welrimex_Auto(zbxm, tbxm, Welrimex_General);
        }

        protected virtual bool Welrimex_Auto_General(XmData zbxm, XmData tbxm)
        {
            // The default is 3 when Gclb does not parse. TryParse writes 0 on failure, so the 3
            // is set again in that case.
            int lb = 3;
            // The indexer throws if the config has no Gclb entry at all; only a present but
            // non-numeric value falls back to 3.
            if (!int.TryParse(currentConfig.DicEleName["Gclb"], out lb)) lb = 3;
            // The Lb chosen here is passed on to commonFun.Welrimex_Auto_General along with the
            // Welrimex_General method group.
            return commonFun.Welrimex_Auto_General(zbxm, tbxm, Welrimex_General, lb);
        }

        /// <summary>
        /// （通用工程）符合性检查
        /// </summary>
        /// <param name="zbxm">招标项目</param>
        /// <param name="tbxm">投标项目</param>
        /// <returns></returns>
        protected virtual bool Welrimex_General_HF(XmData zbxm, XmData tbxm)
        {
            return commonFun.Welrimex_Auto(zbxm, tbxm, Welrimex_General_HF);
        }

        /// <summary>
        /// 单价下限符合性检查
        /// </summary>
        /// <param name="zbxm">招标项目</param>
        /// <param name="tbxm">投标项目</param>
        /// <returns></returns>
        protected virtual bool Welrimex_Rgdj(XmData zbxm, XmData tbxm)
        {
            return commonFun.Welrimex_Auto(zbxm, tbxm, Welrimex_Rgdj);
        }

        protected virtual bool Welrimex_Rgdj(Dwgc zbgc, Dwgc tbgc)
        {
            // When isCheckRuntime rejects this tender Dwgc, the check counts as passed.
            if (!commonFun.isCheckRuntime(zbgc, currentConfig))
            {
                return true;
            }
            // Filter is comma-separated. Part 0 is an EnumDataType name (Enum.Parse throws on an
            // unknown one), part 1 goes to GetDataList as is, and part 2 is a colon-separated
            // list.
            string[] config = currentConfig.DicEleName["Filter"].Split(new char[1] { ',' });
            EnumDataType dt = (EnumDataType)Enum.Parse(typeof(EnumDataType), config[0]);
            // For example, a part 2 of "a:b" becomes the list [a, b].
            List<string> vallist = config[2].Split(new char[1] { ':' }).ToList();
            List<QingBiaoData> tblist = dataFun.GetDataList(tbgc, dt, config[1], vallist);
            bool flg = true;
            curGc = tbgc;
            // Without a RgdjValue entry no row is examined and the check passes.
            if (currentConfig.DicEleName.ContainsKey("RgdjValue"))
            {
                // RgdjValue is "field,minimum". Only the first two parts are used.
                string[] rgdj = currentConfig.DicEleName["RgdjValue"].Split(new char[1] { ',' });
                string key = rgdj[0];
                string value = rgdj[1];
                foreach (QingBiaoData data in tblist)
                {
                    // A row value that is not a number counts as 0.
                    decimal rowValue;
                    decimal.TryParse(data.DicData[key], out rowValue);
                    // Example: with RgdjValue "Dj,100", a row with Dj "80" fails (80 < 100), a row
                    // with "abc" fails as 0, and "100" passes. decimal.Parse throws if the minimum
                    // is not numeric.
                    if (rowValue < decimal.Parse(value))
                    {
                        flg = false;
                        // The finding goes to ListErrorRecord only, not to ListErrorInfo.
                        SetErrInfo(currentConfig.DicEleName["Summary"], value, data.DicData[key]);
                    }
                }
            }
            return flg;
        }

        protected virtual bool Welrimex_General_HF(Dwgc zbgc, Dwgc tbgc)
        {
            if (!commonFun.isCheckRuntime(zbgc, currentConfig))
            {
                return true;
            }
            curGc = tbgc;
            string[] config = currentConfig.DicEleName["Filter"].Split(new char[1] { ',' });
            EnumDataType dt = (EnumDataType)Enum.Parse(typeof(EnumDataType), config[0]);
            List<string> parentList = config[2].Split(new char[1] { ':' }).ToList();
            string[] valuekeys = currentConfig.DicEleName["ValueDec"].Split(new char[1] { ',' });
            bool result = true;

            decimal zbQbbm = new decimal();
            // Each ValueDec key found on the tender Dwgc overwrites zbQbbm, so the last key
            // present wins. A value that fails to parse sets it to 0. With ValueDec "A,B" and both
            // present, B's value is used.
            foreach (string valuekey in valuekeys)
            {
                if (zbgc.DicData.ContainsKey(valuekey))
                {
                    decimal.TryParse(zbgc.DicData[valuekey], out zbQbbm);
                }
            }

            List<QingBiaoData> tblist = dataFun.GetDataList(tbgc, dt, config[1], parentList);
            foreach (QingBiaoData tbqd in tblist)
            {
                curData = tbqd;
                // Filter part 3 names the bid field to show. Convert.ToDecimal throws on a
                // non-numeric string.
                var tbQbbm = Convert.ToDecimal(tbqd.DicData[config[3]]);
                // isOK is 1 when zbQbbm equals the row's Fl. The displayed bid value comes from
                // the part 3 field, not from Fl.
                int isOK = zbQbbm == tbqd.Fl ? 1 : 0;
                // Every bid row produces one record, matched or not, and the outcome is carried in
                // isOK.
                ListErrorInfo.Add(SetErrInfo(currentConfig.DicEleName["Summary"], zbQbbm.ToString(), tbQbbm.ToString(), isOK));
            }
            // result is never changed in this method, so it returns true.
            return result;
        }

        protected virtual bool Welrimex_General(Dwgc zbgc, Dwgc tbgc)
        {
            if (!commonFun.isCheckRuntime(zbgc, currentConfig))
            {
                return true;
            }
            string[] config = currentConfig.DicEleName["Filter"].Split(new char[1] { ',' });
            EnumDataType dt = (EnumDataType)Enum.Parse(typeof(EnumDataType), config[0]);
            List<string> parentList = config[2].Split(new char[1] { ':' }).ToList();
            // Both sides are filtered with the same Filter, so only rows of the same type and
            // selection are compared.
            List<QingBiaoData> zblist = dataFun.GetDataList(zbgc, dt, config[1], parentList);
            List<QingBiaoData> tblist = dataFun.GetDataList(tbgc, dt, config[1], parentList);
            // Findings from CheckGeneral attach to the bid Dwgc.
            curGc = tbgc;
            return CheckGeneral(zblist, tblist);
        }

        /// <summary>
        /// （小数点检查）符合性检查
        /// </summary>
        protected virtual bool Check_Dec_General(XmData zbxm, XmData tbxm)
        {
            return commonFun.Welrimex_Auto(zbxm, tbxm, Check_Dec_General);
        }


        /// <summary>
        /// （小数点检查）符合性检查
        /// </summary>
        protected virtual bool Check_Dec_General(Dwgc zbgc, Dwgc tbgc)
        {
            if (!commonFun.isCheckRuntime(zbgc, currentConfig))
            {
                return true;
            }
            string[] config = currentConfig.DicEleName["Filter"].Split(new char[1] { ',' });
            EnumDataType dt = (EnumDataType)Enum.Parse(typeof(EnumDataType), config[0]);
            List<string> parentList = config[2].Split(new char[1] { ':' }).ToList();
            // Only the bid side is examined; the tender Dwgc is used only by the isCheckRuntime
            // gate.
            List<QingBiaoData> tblist = dataFun.GetDataList(tbgc, dt, config[1], parentList);
            bool result = true;
            curGc = tbgc;
            foreach (QingBiaoData tbqd in tblist)
            {
                curData = tbqd;
                foreach (string prop in currentConfig.WelrimexListDecimal)
                {
                    // The indexer throws if a bid row lacks a listed field. The empty test comes
                    // first because an empty value cannot be classed as zero or negative.
                    if (string.IsNullOrEmpty(tbqd.DicData[prop]))
                    {
                        SetErrInfo(PropReplace(prop) + "为空", "", "", 0);
                        result = false;
                    }
                    else if (dataFun.Str2Decimal(tbqd.DicData[prop]) == decimal.Zero)
                    {
                        SetErrInfo(PropReplace(prop) + "为零", "", tbqd.DicData[prop]);
                        result = false;
                    }
                    else if (dataFun.Str2Decimal(tbqd.DicData[prop]) < decimal.Zero)
                    {
                        SetErrInfo(PropReplace(prop) + "为负数", "", tbqd.DicData[prop]);
                        result = false;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 取费基数检测
        /// </summary>
        protected virtual bool Check_QuFei_js(XmData zbxm, XmData tbxm)
        {
            return commonFun.Welrimex_Auto(zbxm, tbxm, Check_QuFei_js);
        }

        /// <summary>
        /// 取费基数检测
        /// </summary>
        protected virtual bool Check_QuFei_js(Dwgc zbgc, Dwgc tbgc)
        {
            // This check has no isCheckRuntime gate and runs for every Dwgc pair it is given.
            string[] config = currentConfig.DicEleName["Filter"].Split(new char[1] { ',' });
            EnumDataType dt = (EnumDataType)Enum.Parse(typeof(EnumDataType), config[0]);
            List<string> parentList = config[2].Split(new char[1] { ':' }).ToList();
            List<QingBiaoData> zblist = dataFun.GetDataList(zbgc, dt, config[1], parentList);
            List<QingBiaoData> tblist = dataFun.GetDataList(tbgc, dt, config[1], parentList);
            string key = currentConfig.DicEleName["Key"];
            // With more than one tender row, matching switches to the Mc field. For example, one
            // tender row uses the configured Key, and three tender rows match by Mc.
            if (zblist.Count > 1)
            {
                // The change is written into the shared config because CheckGeneral and SetErrInfo
                // both read Key from there.
                currentConfig.DicEleName["Key"] = "Mc";
            }
            curGc = tbgc;
            bool result = CheckGeneral(zblist, tblist);
            // The original Key is put back so later Dwgc pairs and later checks using this config
            // see the configured value.
            currentConfig.DicEleName["Key"] = key;
            return result;
        }

        /// <summary>
        /// 招标材料符合性检查
        /// </summary>
        /// <param name="zbxm">招标项目</param>
        /// <param name="tbxm">投标项目</param>
        /// <returns></returns>
        protected virtual bool Welrimex_Zbcl(XmData zbxm, XmData tbxm)
        {
            return commonFun.Welrimex_Auto(zbxm, tbxm, Welrimex_Zbcl);
        }

        /// <summary>
        /// 招标材料符合性检查
        /// </summary>
        /// <param name="zbgc">招标项目</param>
        /// <param name="tbgc">投标项目</param>
        /// <returns></returns>
        protected virtual bool Welrimex_Zbcl(Dwgc zbgc, Dwgc tbgc)
        {
            // Here Filter is a single EnumDataType name, not the comma-separated form used by the
            // other checks.
            EnumDataType dt = (EnumDataType)Enum.Parse(typeof(EnumDataType), currentConfig.DicEleName["Filter"]);
            curGc = tbgc;
            List<QingBiaoData> lstrcjhz = new List<QingBiaoData>();
            // Top-level ListRcjhzMx rows plus their direct Children are gathered. Grandchildren
            // are not included.
            lstrcjhz.AddRange(tbgc.ListRcjhzMx);
            tbgc.ListRcjhzMx.ForEach(s =>
            {
                lstrcjhz.AddRange(s.Children);
            });
            // Both lists come from the bid Dwgc: the gathered rows serve as the lookup table, and
            // ListQtxmEx rows of the Filter type are looked up in it.
            return Check_Zbcl(lstrcjhz,
                tbgc.ListQtxmEx.Where(s => { return s.DataType == dt; }).ToList());
        }

        private bool CheckGeneral(List<QingBiaoData> zblist, List<QingBiaoData> tblist)
        {
            // Key is passed to dataFun.GetKeyString, which builds the matching string for each
            // row.
            string key = currentConfig.DicEleName["Key"];
            string removeOpt = "";
            // removeOpt is tested with substring matches. Containing 多 turns off extra-row
            // reports, 缺 turns off missing-row reports and 重复 turns off duplicate reports, in any
            // combination.
            if (currentConfig.DicEleName.ContainsKey("removeOpt"))
            {
                removeOpt = currentConfig.DicEleName["removeOpt"];
            }
            string checkCount = "";
            if (currentConfig.DicEleName.ContainsKey("CheckCount"))
            {
                checkCount = currentConfig.DicEleName["CheckCount"];
            }
            bool result = true;
            // Any non-empty CheckCount value turns on the row-count comparison. A count mismatch
            // is reported but matching still continues.
            if (!string.IsNullOrEmpty(checkCount))
            {
                int zbcount = zblist.Count;
                int tbcount = tblist.Count;
                if (zbcount != tbcount)
                {
                    result = false;
                    ListErrorInfo.Add(SetErrInfo("条数不一致", zbcount.ToString(), tbcount.ToString()));
                }
            }
            Dictionary<string, QingBiaoData> dicZBQD = new Dictionary<string, QingBiaoData>();
            foreach (QingBiaoData zbqd in zblist)
            {
                // MatchCount lives on the row objects, so it is reset before counting.
                zbqd.MatchCount = 0;
                string strKey = dataFun.GetKeyString(zbqd, key);
                if (dicZBQD.ContainsKey(strKey))
                {
                    curData = zbqd;
                    SetErrInfo(" 招标唯一项不唯一", "", strKey);
                    // A repeated tender key stops the check at once: nothing is matched, and only
                    // this record and any count mismatch are written.
                    return false;
                }
                dicZBQD.Add(strKey, zbqd);
            }
            foreach (QingBiaoData tbqd in tblist)
            {
                curData = tbqd;
                string strKey = dataFun.GetKeyString(tbqd, key);
                if (dicZBQD.ContainsKey(strKey))
                {
                    QingBiaoData zbqd = dicZBQD[strKey];
                    zbqd.MatchCount++;
                    if (currentConfig.WelrimexListValue.Count > 0 || currentConfig.WelrimexListDecimal.Count > 0)
                    {
                        // CheckProp is placed before && result, so it runs for every matched bid
                        // row, including a second match of the same key.
                        result = CheckProp(zbqd, tbqd) && result;
                    }
                }
                else if (!removeOpt.Contains("多"))
                {
                    result = false;
                    ListErrorInfo.Add(SetErrInfo(" 多项", "", strKey));
                }
            }
            // Example: tender keys A,B and bid keys A,A,C give A with MatchCount 2, reported as
            // 重复; C was reported as 多项 above; B with 0 is reported as 缺项.
            foreach (QingBiaoData zbqd in zblist)
            {
                curData = zbqd;
                string strKey = dataFun.GetKeyString(zbqd, key);
                if (zbqd.MatchCount != 1)
                {
                    if (zbqd.MatchCount == 0)
                    {
                        if (!removeOpt.Contains("缺"))
                        {
                            result = false;
                            ListErrorInfo.Add(SetErrInfo(" 缺项", strKey, ""));
                        }
                    }
                    else if (!removeOpt.Contains("重复"))
                    {
                        result = false;
                        ListErrorInfo.Add(SetErrInfo(" 重复", "", strKey));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// （通用工程的「其他项目」内容）符合性检查
        /// </summary>
        /// <param name="zbxm">招标项目</param>
        /// <param name="tbxm">投标项目</param>
        /// <returns></returns>
        protected virtual bool Welrimex_General_Qtxm(XmData zbxm, XmData tbxm)
        {
            return commonFun.Welrimex_Auto(zbxm, tbxm, Welrimex_General_Qtxm);
        }

        /// <summary>
        /// （通用工程的「其他项目」内容）符合性检查
        /// </summary>
        /// <param name="zbgc">招标项目</param>
        /// <param name="tbgc">投标项目</param>
        /// <returns></returns>
        protected virtual bool Welrimex_General_Qtxm(Dwgc zbgc, Dwgc tbgc)
        {
            string[] config = currentConfig.DicEleName["Filter"].Split(new char[1] { ',' });
            EnumDataType dt = (EnumDataType)Enum.Parse(typeof(EnumDataType), config[0]);
            List<string> parentList = config[2].Split(new char[1] { ':' }).ToList();
            List<QingBiaoData> zblist = dataFun.GetDataList(zbgc, dt, config[1], parentList);
            List<QingBiaoData> tblist = dataFun.GetDataList(tbgc, dt, config[1], parentList);
            curGc = tbgc;
            return CheckGeneral_Qtxm(zblist, tblist);
        }

        /// <summary>
        /// This is the same matching as CheckGeneral, except that an extra or missing row is
        /// reported only if at least one decimal property is nonzero. For example, an extra 其他项目
        /// row whose amounts are all 0 is ignored. If WelrimexListDecimal is empty, extra and missing
        /// rows are never reported.
        /// </summary>
        private bool CheckGeneral_Qtxm(List<QingBiaoData> zblist, List<QingBiaoData> tblist)
        {
            string key = currentConfig.DicEleName["Key"];
            string removeOpt = "";
            if (currentConfig.DicEleName.ContainsKey("removeOpt"))
            {
                removeOpt = currentConfig.DicEleName["removeOpt"];
            }
            Dictionary<string, QingBiaoData> dicZBQD = new Dictionary<string, QingBiaoData>();
            foreach (QingBiaoData zbqd in zblist)
            {
                zbqd.MatchCount = 0;
                string strKey = dataFun.GetKeyString(zbqd, key);
                if (dicZBQD.ContainsKey(strKey))
                {
                    curData = zbqd;
                    SetErrInfo(" 招标唯一项不唯一", "", strKey);
                    return false;
                }
                dicZBQD.Add(strKey, zbqd);
            }
            bool result = true;
            foreach (QingBiaoData tbqd in tblist)
            {
                curData = tbqd;
                string strKey = dataFun.GetKeyString(tbqd, key);
                if (dicZBQD.ContainsKey(strKey))
                {
                    QingBiaoData zbqd = dicZBQD[strKey];
                    zbqd.MatchCount++;
                    if (currentConfig.WelrimexListValue.Count > 0 || currentConfig.WelrimexListDecimal.Count > 0)
                    {
                        result = CheckProp(zbqd, tbqd) && result;
                    }
                }
                else if (!removeOpt.Contains("多"))
                {
                    // flag is set when any decimal field of the extra bid row is nonzero by
                    // Str2Decimal. The indexer throws if the row lacks one of those fields.
                    bool flag = false;
                    foreach (string prop in currentConfig.WelrimexListDecimal)
                    {
                        if (dataFun.Str2Decimal(tbqd.DicData[prop]) != decimal.Zero)
                        {
                            flag = true;
                            break;
                        }
                    }
                    if (flag)
                    {
                        result = false;
                        ListErrorInfo.Add(SetErrInfo(" 多项", "", strKey));
                    }
                }
            }
            foreach (QingBiaoData zbqd in zblist)
            {
                curData = zbqd;
                string strKey = dataFun.GetKeyString(zbqd, key);
                // Duplicates are reported whatever their values; only extra and missing rows
                // depend on the nonzero test.
                if (zbqd.MatchCount != 1)
                {
                    if (zbqd.MatchCount == 0)
                    {
                        if (!removeOpt.Contains("缺"))
                        {
                            bool flag2 = false;
                            foreach (string prop2 in currentConfig.WelrimexListDecimal)
                            {
                                if (dataFun.Str2Decimal(zbqd.DicData[prop2]) != decimal.Zero)
                                {
                                    flag2 = true;
                                    break;
                                }
                            }
                            if (flag2)
                            {
                                result = false;
                                ListErrorInfo.Add(SetErrInfo(" 缺项", strKey, ""));
                            }
                        }
                    }
                    else if (!removeOpt.Contains("重复"))
                    {
                        result = false;
                        ListErrorInfo.Add(SetErrInfo(" 重复", "", strKey));
                    }
                }
            }
            return result;
        }

        private bool Check_Zbcl(List<QingBiaoData> rcjlist, List<QingBiaoData> zbcllist)
        {
            // Rows are keyed by the raw DicData[Key] value, not by GetKeyString, so Key must name
            // a single field present on every row.
            string key = currentConfig.DicEleName["Key"];
            Dictionary<string, QingBiaoData> dicRcj = new Dictionary<string, QingBiaoData>();
            foreach (QingBiaoData rcj in rcjlist)
            {
                rcj.MatchCount = 0;
                if (dicRcj.ContainsKey(rcj.DicData[key]))
                {
                    curData = rcj;
                    SetErrInfo(" 投标RcjId不唯一", "", rcj.DicData[key]);
                    // A repeated key among the gathered rows stops the check with one record and
                    // no lookups.
                    return false;
                }
                dicRcj.Add(rcj.DicData[key], rcj);
            }
            bool result = true;
            foreach (QingBiaoData zbclj in zbcllist)
            {
                curData = zbclj;
                if (dicRcj.ContainsKey(zbclj.DicData[key]))
                {
                    QingBiaoData rcj = dicRcj[zbclj.DicData[key]];
                    if (currentConfig.WelrimexListValue.Count > 0 || currentConfig.WelrimexListDecimal.Count > 0)
                    {
                        // The gathered row is passed as the expected side and the ListQtxmEx row
                        // as the checked side, so findings attach to the ListQtxmEx row.
                        result = CheckProp(rcj, zbclj) && result;
                    }
                }
                else
                {
                    result = false;
                    // Every ListQtxmEx row whose key is not among the gathered rows is reported.
                    // Gathered rows that nothing refers to are not reported.
                    ListErrorInfo.Add(SetErrInfo(" 不存在人材机表中", "", zbclj.DicData[key]));
                }
            }
            return result;
        }

        private bool CheckProp(QingBiaoData zbqd, QingBiaoData tbqd)
        {
            bool isReverse = false;
            string s = "";
            if (currentConfig.DicEleName.TryGetValue("ErrorType", out s))
            {
                // An ErrorType starting with "2", such as "2" or "21", turns on the copy mode used
                // for decimal fields below.
                isReverse = s.StartsWith("2");
            }
            string addProp = null;
            currentConfig.DicEleName.TryGetValue("AddProp", out addProp);
            string outputall = null;
            currentConfig.DicEleName.TryGetValue("outputall", out outputall);
            bool result = true;
            string right = null;
            string error = null;
            // Records made here attach to the checked row.
            curData = tbqd;
            foreach (string prop in currentConfig.WelrimexListValue)
            {
                right = zbqd.DicData[prop];
                error = tbqd.DicData[prop];
                // Text fields are compared after FormatSpecialStr. For example, "A（1）" and "A (1)"
                // both become "A(1)" and match, and null matches "".
                if (FormatSpecialStr(right) != FormatSpecialStr(error))
                {
                    SetErrInfo(PropReplace(prop) + "不匹配", right, error);
                    result = false;
                }
            }
            foreach (string prop2 in currentConfig.WelrimexListDecimal)
            {
                right = zbqd.DicData[prop2];
                error = tbqd.DicData[prop2];
                if (isReverse && !string.IsNullOrEmpty(addProp))
                {
                    // In copy mode the expected value is stored on the checked row under AddProp
                    // and no comparison is made. Dictionary.Add throws if the row already has an
                    // AddProp entry.
                    tbqd.DicData.Add(addProp, right);
                    continue;
                }
                // Decimal fields are compared by Str2Decimal value, so different spellings of the
                // same number match.
                if (dataFun.Str2Decimal(right) != dataFun.Str2Decimal(error))
                {
                    SetErrInfo(PropReplace(prop2) + "不匹配", right, error);
                    result = false;
                }
                else if (outputall == "true")
                {
                    // With outputall "true", matching decimal fields are also recorded, with isOK
                    // 1.
                    SetErrInfo(PropReplace(prop2) + "匹配", right, error, 1);
                }
            }
            return result;
        }

        private string PropReplace(string prop)
        {
            // The lookup ignores case. A name not in the table is returned unchanged in its
            // original case, so "Dj" becomes 价格 and "Abc" stays "Abc".
            switch (prop.ToLower())
            {
                case "xh":
                    prop = "序号";
                    break;
                case "bh":
                    prop = "编号";
                    break;
                case "mc":
                    prop = "名称";
                    break;
                case "dw":
                    prop = "单位";
                    break;
                case "sl":
                    prop = "数量";
                    break;
                case "dj":
                    prop = "价格";
                    break;
                case "fl":
                    prop = "费率";
                    break;
                case "hj":
                    prop = "金额";
                    break;
                case "xmtz":
                    prop = "项目特征";
                    break;
                case "gznr":
                    prop = "工作内容";
                    break;
                case "jhfs":
                    prop = "交货方式";
                    break;
                case "sddd":
                    prop = "送达地点";
                    break;
                case "fxxs":
                    prop = "风险系数";
                    break;
                case "jzdj":
                    prop = "基准单价";
                    break;
                case "fwnr":
                    prop = "服务内容";
                    break;
                case "gg":
                    prop = "规格";
                    break;
                case "zy":
                    prop = "专业";
                    break;
                case "gcnr":
                    prop = "工程内容";
                    break;
                case "xmjz":
                    prop = "项目价值";
                    break;
            }
            return prop;
        }

        private string FormatSpecialStr(string str)
        {
            // Null and empty both give "", so they compare as equal.
            if (string.IsNullOrEmpty(str))
            {
                return "";
            }
            int strLen = str.Length;
            char[] chArray = new char[strLen];
            int retLen = 0;
            for (int i = 0; i < strLen; i++)
            {
                char ch = str[i];
                // Line breaks, tabs, spaces and the ideographic space U+3000 are dropped. The
                // listed full-width punctuation is mapped to ASCII, so "a ，b\r\n" becomes "a,b".
                if (ch != '\r' && ch != '\n' && ch != '\t' && ch != ' ' && ch != '\u3000')
                {
                    switch (ch)
                    {
                        case '，':
                            ch = ',';
                            break;
                        case '。':
                        case '．':
                            ch = '.';
                            break;
                        case '：':
                            ch = ':';
                            break;
                        case '？':
                            ch = '?';
                            break;
                        case '（':
                            ch = '(';
                            break;
                        case '）':
                            ch = ')';
                            break;
                    }
                    chArray[retLen++] = ch;
                }
            }
            return new string(chArray, 0, retLen);
        }

        private string SetErrInfo(string str, decimal num1, decimal num2)
        {
            // Adds the config's Summary entry in front of the message and records both numbers as
            // text.
            errorCount++;
            str = currentConfig.DicEleName["Summary"] + str;
            ListErrorRecord.Add(new ErrorRecord(curGc, curData, currentConfig, str, num1.ToString(), num2.ToString()));
            return str + Environment.NewLine + num1 + Environment.NewLine + num2;
        }

        private string SetErrInfo(string str, string right, string error, int isok = 0)
        {
            errorCount++;
            // Every call adds one ErrorRecord built from the current curGc and curData, so callers
            // set these first. The record's fourth value is the config Summary, and the message
            // goes into Bz2.
            ErrorRecord er = new ErrorRecord(curGc, curData, currentConfig, currentConfig.Summary, right, error);
            er.Bz2 = str;
            er.isOK = isok;
            if (curData != null)
            {
                // A record for a row also carries that row's key string. With UpdateBhByKey set,
                // the same string is copied into DataBh.
                er.DataXh = dataFun.GetKeyString(curData, currentConfig.DicEleName["Key"]);
                if (currentConfig.UpdateBhByKey)
                {
                    er.DataBh = er.DataXh;
                }
            }
            ListErrorRecord.Add(er);
            // The return value is right and error on separate lines after the message. Only
            // callers that add it to ListErrorInfo make it appear there.
            return str + Environment.NewLine + right + Environment.NewLine + error;
        }

        /// <summary>
        /// 为分部下的清单项目添加「清单编码」属性，用于全额还价等流程
        /// </summary>
        /// <param name="zbxm"></param>
        /// <param name="tbxm"></param>
        /// <returns></returns>
        protected virtual bool Initial_Qdbm(XmData zbxm, XmData tbxm)
        {
            return commonFun.Welrimex_Auto(zbxm, tbxm, Initial_Qdbm);
        }

        /// <summary>
        /// 为分部下的清单项目添加「清单编码」属性，用于全额还价等流程
        /// </summary>
        /// <param name="zbgc"></param>
        /// <param name="tbgc"></param>
        /// <returns></returns>
        protected virtual bool Initial_Qdbm(Dwgc zbgc, Dwgc tbgc)
        {
            // Each FenBu row is seeded with an empty Parent_QDBM and a js of "0" before its
            // descendants are processed. Dictionary.Add throws if the entries already exist, so
            // this runs only once per data set.
            foreach (QingBiaoData data in zbgc.ListFbfx.Where(s => s.DataType == EnumDataType.FenBu))
            {
                data.DicData.Add("Parent_QDBM", "");
                data.DicData.Add("js", "0");
                // The same steps then run on the bid Dwgc, and the check always returns true.
                GetQdbm(zbgc, data);
            }
            foreach (QingBiaoData data in tbgc.ListFbfx.Where(s => s.DataType == EnumDataType.FenBu))
            {
                data.DicData.Add("Parent_QDBM", "");
                data.DicData.Add("js", "0");
                GetQdbm(tbgc, data);
            }
            return true;
        }

        /// <summary>
        /// 递归方式为分部下的清单项目添加「清单编码」属性，用于全额还价等流程
        /// </summary>
        /// <param name="dwgc"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        protected virtual bool GetQdbm(Dwgc dwgc, QingBiaoData data)
        {
            foreach (QingBiaoData child in data.Children)
            {
                //如果是最下层的子项，则直接按编号拼接
                List<QingBiaoData> children = GetChildren(dwgc.ListFbfx, child);
                // A row counts as a leaf when the flat ListFbfx holds no deeper row directly after
                // it. Leaves get js "1", and rows with children get "0".
                if (children.Count == 0)
                {
                    QingBiaoData pData = GetParent(dwgc.ListFbfx, child);
                    child.DicData.Add("js", "1");
                    // Level 5 rows start a fresh code made of their own Bh alone.
                    if (child.Level == 5)//层级为5级
                    {
                        child.DicData.Add("Parent_QDBM", child.Bh);
                    }
                    else
                    {
                        // Other rows append "~" and their Bh to the code of the nearest shallower
                        // row above them. For example, a parent with code "" and a child with Bh
                        // "01" gives "~01", and that row's child "02" gives "~01~02".
                        child.DicData.Add("Parent_QDBM", pData.DicData["Parent_QDBM"] + "~" + child.Bh);//上层父级编码+自身编码
                    }
                    continue;
                }
                else//如果还有子项，则先设置自身编码再递归处理子项
                {
                    QingBiaoData pData = GetParent(dwgc.ListFbfx, child);
                    child.DicData.Add("js", "0");
                    if (child.Level == 5)//层级为5级
                    {
                        child.DicData.Add("Parent_QDBM", child.Bh);
                    }
                    else
                    {
                        child.DicData.Add("Parent_QDBM", pData.DicData["Parent_QDBM"] + "~" + child.Bh);//上层父级编码+自身编码
                    }
                    // Processing runs top-down, so a parent's Parent_QDBM is always written before
                    // its children read it.
                    GetQdbm(dwgc, child);
                }
            }
            return true;
        }

        public static QingBiaoData GetParent(List<QingBiaoData> listdata, QingBiaoData data)
        {
            // IndexOf returns -1 when data is not in the list, so the loop does not run and null
            // is returned.
            int index = listdata.IndexOf(data);
            int preLevel = ((data == null) ? (-1) : data.Level);
            int lastlv = -1;
            // Scans upward for the first row with a smaller Level. For Levels [1,2,3,3], the row
            // at index 3 gets the row at index 1.
            for (int i = index - 1; i >= 0; i--)
            {
                QingBiaoData data2 = listdata[i];
                if (data2.Level < preLevel)
                {
                    if (lastlv == -1 && data2.Level < preLevel)
                    {
                        lastlv = data2.Level;
                    }
                    return data2;
                }
            }
            // No shallower row above means no parent.
            return null;
        }

        public static List<QingBiaoData> GetChildren(List<QingBiaoData> listdata, QingBiaoData data = null)
        {
            List<QingBiaoData> list = new List<QingBiaoData>();
            // With data null, index is -1 and preLevel is -1, so the scan starts at row 0 and
            // collects the rows at the first row's level.
            int index = listdata.IndexOf(data);
            int preLevel = ((data == null) ? (-1) : data.Level);
            int firstlv = -1;
            for (int i = index + 1; i < listdata.Count; i++)
            {
                QingBiaoData child = listdata[i];
                // The scan stops at the first row no deeper than data, which ends data's subtree.
                if (child.Level <= preLevel)
                {
                    break;
                }
                if (firstlv == -1 && child.Level > preLevel)
                {
                    firstlv = child.Level;
                }
                // Only rows at the first deeper level seen are collected, so deeper descendants
                // are left out. For Levels [1 (data), 2, 3, 2, 1], the two level 2 rows are
                // returned.
                if (child.Level == firstlv)
                {
                    list.Add(child);
                }
            }
            return list;
        }
    }
}
