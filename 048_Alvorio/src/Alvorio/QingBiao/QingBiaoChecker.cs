/*
 * Compares a tender project (zbxm, or KzjProject when a config selects the control-price side)
 * against a bid project (tbxm), driven by a list of ConfigData_QingBiao entries, and collects
 * findings in ListErrorInfo and ListErrorRecord. RunChecks walks the enabled configs and resolves
 * each config's Lb by reflection. It looks first for a non-public method here with two XmData or
 * two UnitProject parameters, then for a four-argument method on tp_extend, and invokes the match.
 * Before each call it sets currentConfig and resets CurrentGc, CurrentData and AllCount; the
 * checks then set the current unit and row so the returnstring helpers can attach them to every
 * ErrorRecord. Many checks share one of a few shapes: field comparison of project info, key
 * matching of tender rows against bid rows with MatchCount, grouping bid rows by key so their
 * values must agree, and a recursive pass that writes codes onto Fb rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using DataBaseInterFace.Handle;
using Alvorio.ImportMem;

namespace Alvorio.QingBiao
{
    /// <summary>
    /// 招标文件与投标文件的符合性检查。
    /// </summary>
    public class QingBiaoChecker
    {
        /// <summary>
        /// One text entry per reported problem, each built by a returnstring helper as message,
        /// expected value and actual value joined by newlines. Only the XmData overload of
        /// RunChecks clears it, so the per-unit passes it starts keep adding to the same list.
        /// </summary>
        public List<string> ListErrorInfo;
        /// <summary>
        /// One ErrorRecord per returnstring or returnstring_Group call, including calls whose
        /// returned text is dropped, so it can hold records with no matching ListErrorInfo entry.
        /// It is also handed to tp_extend methods so they can add records themselves.
        /// </summary>
        public List<ErrorRecord> ListErrorRecord;

        CommonFun Fun = null;
        DataCommon datacom = null;
        /// <summary>
        /// Counts returnstring and returnstring_Group calls since RunChecks reset it before the
        /// current check; RunChecks writes it into the log line after the check returns.
        /// </summary>
        int AllCount = 0;
        /// <summary>
        /// Unit attached to each new ErrorRecord. Project-level checks sometimes put a new
        /// UnitProject(1) here that holds only SubjectName1 and SubjectCode1 copied from project
        /// info, then set it back to null once the record is written.
        /// </summary>
        UnitProject CurrentGc = null;
        /// <summary>
        /// Data row attached to each new ErrorRecord; when it is non-null, returnstring also
        /// derives the record's DataXh from it using the Zbkey setting.
        /// </summary>
        QingBiaoData CurrentData = null;
        /// <summary>
        /// Config of the check being run, assigned by RunChecks just before the invoke. Every check
        /// reads its options from DicEleName. Check_QuFei_js changes Count for the duration of one
        /// compare, and Welrimex_General_GarneTia edits unequaltype and sourceFieldName without
        /// restoring them; since this is the same object as the entry in the caller's list, those
        /// edits are still present in later runs.
        /// </summary>
        protected ConfigData_QingBiao currentConfig;
        /// <summary>
        /// 控制价对应的项目
        /// </summary>
        public XmData KzjProject;
        /// <summary>
        /// When true, messages are built without the currentConfig.Summary prefix, and returnstring
        /// writes record.CheckType + msg into Bz2 instead of msg alone.
        /// </summary>
        public bool IsAddCheckType = false;

        //是否格式化特殊格式文本：全角半角字符转换、换行回车去掉
        public bool isFormatSpecialStr = true;

        //字段说明表（字段名小写 -> 说明）
        private static Dictionary<string, string> descriptionTable;

        /// <summary>
        /// Each row pairs a StringTable id whose text becomes a lookup key with an id whose text
        /// becomes that key's description. Several rows share a description id, e.g. {3130, 3870}
        /// and {3142, 3870}, so different keys can map to the same description text.
        /// </summary>
        private static readonly int[,] DescriptionIds =
        {
            { 3090, 3828 }, { 3098, 3836 }, { 3106, 3844 }, { 3114, 3852 }, { 3122, 3860 },
            { 3130, 3870 }, { 3142, 3870 }, { 3150, 3878 }, { 3158, 3886 }, { 3166, 3894 },
            { 3178, 3894 }, { 3190, 3906 }, { 3202, 3918 }, { 3214, 3930 }, { 3226, 3942 },
            { 3238, 3954 }, { 3250, 3966 }, { 3262, 3978 }, { 3270, 3986 }, { 3278, 3994 },
            { 3290, 4006 }, { 3302, 4018 }, { 3314, 4030 }, { 3326, 4042 }, { 3334, 4050 },
            { 3350, 4070 }, { 3362, 4082 }, { 3378, 4098 }, { 3386, 4110 }, { 3396, 4120 },
            { 3406, 4130 }, { 3428, 4142 }, { 3440, 4154 }, { 3450, 4166 }, { 3460, 4178 },
            { 3474, 4190 }, { 3488, 4202 }, { 3504, 4214 }, { 3516, 4226 }, { 3528, 4238 },
            { 3540, 4250 }, { 3552, 4262 }, { 3564, 4278 }, { 3582, 4292 }, { 3594, 4304 },
            { 3606, 4316 }, { 3618, 4328 }, { 3636, 4356 }, { 3654, 4382 }, { 3666, 4394 },
            { 3680, 4408 }, { 3692, 4420 }, { 3700, 4420 }, { 3710, 4430 }, { 3722, 4442 },
            { 3734, 4460 }, { 3746, 4478 }, { 3754, 4486 }, { 3768, 4500 }, { 3782, 4514 },
            { 3792, 4524 }, { 3802, 4534 }, { 3816, 4514 }
        };

        /// <summary>
        /// Log is not set here; RunChecks assigns it to Fun and datacom on every call, so the
        /// checks are meant to run through RunChecks.
        /// </summary>
        public QingBiaoChecker()
        {
            ListErrorInfo = new List<string>();
            ListErrorRecord = new List<ErrorRecord>();
            Fun = new CommonFun();
            datacom = new DataCommon();
        }

        /// <summary>
        /// bool.TryParse ignores case and surrounding spaces, so "true" or " TRUE " sets the flag.
        /// Any other text, including null, sets it to false instead of leaving it as it was.
        /// </summary>
        public void SetIsAddCheckType(string AddCheckType)
        {
            bool.TryParse(AddCheckType, out IsAddCheckType);
        }

        /// <summary>
        /// Returns false only when some enabled config's Lb matches no method in either lookup,
        /// here or in a per-unit pass. A check that runs and reports problems returning false is
        /// only written to the log (as ×) and does not change the result. The recorded problems
        /// themselves are in ListErrorInfo and ListErrorRecord.
        /// </summary>
        public bool RunChecks(XmData zbxm, XmData tbxm, List<ConfigData_QingBiao> listconfig, ClassLog Log)
        {
            // Assigned before any check runs, so helpers in Fun and datacom log into the caller's
            // log for this run.
            Fun.Log = Log;
            datacom.Log = Log;
            //统计方法耗时
            System.Diagnostics.Stopwatch s = new System.Diagnostics.Stopwatch();
            long currentelapsedtime = 0;
            //清空数据，以便于下次调用。
            ListErrorInfo.Clear();
            ListErrorRecord.Clear();
            bool isOK = true;

            foreach (ConfigData_QingBiao Item in listconfig)
            {
                //启用的检查类型
                if (Item.isCheck)
                {
                    // When the bid is organized by unit, this pass runs only project-level configs
                    // (as judged by Fun.isXmConfig); the remaining configs run later, per unit, in
                    // the loop after this one.
                    if (tbxm.isByDwgc && !Fun.isXmConfig(Item))
                    {
                        continue;
                    }
                    this.currentConfig = Item;

                    bool IsKzJ = false;
                    // The return value chooses KzjProject over zbxm as the tender side; IsKzJ, set
                    // by reference, is then combined with it. If KzjProject is needed but null and
                    // IsKzJ is false, the check still runs, with a null tender side.
                    bool isKzjQB = Fun.IsCanNullConfigured(this.currentConfig, ref IsKzJ);
                    XmData CurrentZbxm = isKzjQB ? KzjProject : zbxm;
                    //控制价QB文件检查时控制价不存在，则忽略
                    if ((isKzjQB && KzjProject == null) && IsKzJ)
                    {
                        Log.WriteLog("找不到控制价文件,忽略控制价QB文件检查");
                    }
                    else
                    {
                        object[] param = new object[] { CurrentZbxm, tbxm };
                        //查找函数名字，是否存在，如果不存在，再到外挂类里查找
                        MethodInfo mi = this.GetType().GetMethod(Item.Lb, BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(XmData), typeof(XmData) }, null);
                        if (mi == null)
                        {
                            // Fallback lookup on tp_extend with four parameters typed from the
                            // runtime types of the arguments. The argument list is rebuilt to
                            // include the config and ListErrorRecord, so such a method receives
                            // them directly instead of through this class's fields.
                            mi = tp_extend.GetMethod(Item.Lb, new Type[] { CurrentZbxm.GetType(), tbxm.GetType(), currentConfig.GetType(), ListErrorRecord.GetType() });
                            param = new object[] { CurrentZbxm, tbxm, currentConfig, ListErrorRecord };
                            if (mi == null)
                            {
                                Log.WriteLog(returnstring("找不到方法", Item.Lb, ""));
                                isOK = false;
                                continue;
                            }
                        }

                        // Resets the state shared with the returnstring helpers so that the
                        // records of this check do not inherit the unit, row or count left over
                        // from the previous check.
                        CurrentGc = null;
                        CurrentData = null;
                        AllCount = 0;
                        // The stopwatch measures only the invoke and is reset after each check, so
                        // currentelapsedtime sums the time spent inside checks for this pass;
                        // per-unit passes keep their own totals and are not timed.
                        s.Start();
                        // Every target method must return bool for this cast to work. An exception
                        // thrown inside a check reaches the caller wrapped in
                        // TargetInvocationException and ends the whole run.
                        bool isPase = (bool)mi.Invoke(this, param);
                        s.Stop();
                        currentelapsedtime += s.ElapsedMilliseconds;
                        // The log line holds a pass or fail mark taken from the check's return
                        // value, the number of records that check produced (AllCount) and the
                        // config's Summary.
                        Log.WriteLog(@"成功" + (isPase ? "¬" : "×") + @":" + AllCount + @":" + Item.Summary);
                        s.Reset();
                    }
                }
            }

            // For each bid unit with Lb 3, DataOperate.InitialDwgc runs on it before its checks
            // and DataOperate.DeleteData after them, so only one unit's data is prepared at a
            // time. The &= makes a method-lookup failure in any unit fail the whole call.
            if (tbxm.isByDwgc)
            {
                foreach (UnitProject bd in tbxm.gGcList)
                {
                    if (bd.Lb == 3)
                    {
                        DataOperate.InitialDwgc(bd);
                        isOK &= RunChecks(zbxm, bd, listconfig, Log);
                        DataOperate.DeleteData(bd);
                    }
                }

            }
            Log.WriteLog("方法耗时：" + currentelapsedtime);
            return isOK;
        }

        /// <summary>
        /// Runs the unit-level configs for one bid unit. It does not clear the result lists or
        /// reset the stopwatch, so its records join those of the calling XmData pass.
        /// </summary>
        public bool RunChecks(XmData zbxm, UnitProject dwgc, List<ConfigData_QingBiao> listconfig, ClassLog Log)
        {
            bool isOK = true;
            UnitProject zbdwgc = FindDwgc(zbxm, dwgc.Bh, Log);
            // FindDwgc returns null when KzjProject is null, so configs that select the control
            // price are skipped for this unit.
            UnitProject kzjdwgc = FindDwgc(KzjProject, dwgc.Bh, Log);

            foreach (ConfigData_QingBiao Item in listconfig)
            {
                //启用的检查类型
                if (Item.isCheck)
                {
                    this.currentConfig = Item;

                    bool IsKzJ = false;
                    bool isKzjQB = Fun.IsCanNullConfigured(this.currentConfig, ref IsKzJ);
                    //控制价自动判断招标文件
                    UnitProject CurrentZbdwgc = isKzjQB ? kzjdwgc : zbdwgc;
                    //跳过项目层级
                    if (CurrentZbdwgc == null || Fun.isXmConfig(Item))
                    {
                        continue;
                    }

                    object[] param = new object[] { CurrentZbdwgc, dwgc };
                    //查找函数名字，是否存在，如果不存在，再到外挂类里查找
                    MethodInfo mi = this.GetType().GetMethod(Item.Lb, BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(UnitProject), typeof(UnitProject) }, null);
                    if (mi == null)
                    {
                        // CurrentZbdwgc cannot be null at this point because of the earlier skip,
                        // so its GetType call is reached only with a unit.
                        mi = tp_extend.GetMethod(Item.Lb, new Type[] { CurrentZbdwgc.GetType(), dwgc.GetType(), currentConfig.GetType(), ListErrorRecord.GetType() });
                        param = new object[] { CurrentZbdwgc, dwgc, currentConfig, ListErrorRecord };
                        if (mi == null)
                        {
                            Log.WriteLog(returnstring("找不到方法", Item.Lb, ""));
                            isOK = false;
                            continue;
                        }
                    }

                    CurrentGc = null;
                    CurrentData = null;
                    AllCount = 0;
                    bool isPase = (bool)mi.Invoke(this, param);
                    Log.WriteLog(@"成功" + (isPase ? "¬" : "×") + @":" + AllCount + @":" + Item.Summary);
                }
            }

            return isOK;
        }
        /// <summary>
        /// 跨段检查中
        /// 根据工程编号从XmData寻找单位工程。
        /// </summary>
        /// <param name="xmdata">XmData类型</param>
        /// <param name="bh">需要寻找的编号</param>
        /// <param name="Log"></param>
        /// <returns></returns>
        private UnitProject FindDwgc(XmData xmdata, string bh, ClassLog Log)
        {
            if (xmdata == null)
            {
                return null;
            }

            Dictionary<string, UnitProject> zbgc = new Dictionary<string, UnitProject>();
            foreach (UnitProject bd in xmdata.gGcList)
            {
                if (bd.Lb == 3)
                {
                    zbgc.Add(bd.Bh, bd);
                }
            }

            if (!zbgc.ContainsKey(bh))
            {
                Log.WriteLog("本文件中单位工程编号和投标文件不一致：" + bh);
                return null;
            }

            UnitProject findbd = zbgc[bh];
            // When the searched project is itself organized by unit, the found unit is prepared
            // with DataOperate.InitialDwgc before it is returned, in the same way RunChecks
            // prepares bid units.
            if (xmdata.isByDwgc)
            {
                DataOperate.InitialDwgc(findbd);
            }
            return findbd;
        }

        /// <summary>
        /// 对比招标文件项目信息文件。按照编码对比即可。
        /// </summary>
        /// <param name="zbxm"></param>
        /// <param name="tbxm"></param>
        /// <returns></returns>
        protected virtual bool CheckProjectInfo(XmData zbxm, XmData tbxm)
        {
            bool isPase = true;
            string zbcode = currentConfig.DicEleName["key"];
            foreach (string s in zbcode.Split(','))
            {

                if (zbxm.Xmxx.DicData[s] != tbxm.Xmxx.DicData[s])
                {
                    isPase = false;
                    // The record is tied to a new UnitProject(1) carrying the project's subject
                    // name and code; CurrentGc is cleared right after, so later records are not
                    // attached to it.
                    if (zbxm.Xmxx.DicData.ContainsKey("SubjectName1") && zbxm.Xmxx.DicData.ContainsKey("SubjectCode1"))
                    {
                        CurrentGc = new UnitProject(1);
                        CurrentGc.DicData.Add("SubjectName1", zbxm.Xmxx.DicData["SubjectName1"]);
                        CurrentGc.DicData.Add("SubjectCode1", zbxm.Xmxx.DicData["SubjectCode1"]);
                    }
                    // The description is looked up for the whole configured key list (zbcode);
                    // with a single field this is that field's description, and with several it is
                    // the list text unless that exact text is a key in descriptionTable.
                    ListErrorInfo.Add(returnstring(str_GetDescription(zbcode) + "不一致", zbxm.Xmxx.DicData[s], tbxm.Xmxx.DicData[s]));
                    CurrentGc = null;
                }
            }
            return isPase;
        }
        /// <summary>
        /// 对比招标文件项目信息文件。按照编码对比即可。
        /// </summary>
        /// <param name="zbxm"></param>
        /// <param name="tbxm"></param>
        /// <returns></returns>
        protected virtual bool Welrimex_General_Xmxx(XmData zbxm, XmData tbxm)
        {

            //找到项目层级的 匹配键值对
            int index = 0;
            int lb = 0;
            if (currentConfig.DicEleName.ContainsKey("tblb"))
            {
                index = Convert.ToInt32(currentConfig.DicEleName["tblb"]);
            }
            string key = currentConfig.DicEleName["key"];
            string zbvalue = currentConfig.DicEleName["Zbkey"];
            string[] zblbs = currentConfig.DicEleName["Zblb"].Split(',');
            bool isPase = true;
            foreach (string Item in zblbs)
            {
                // Example: Zblb "1,3", key "Kind", Zbkey "A". Each Lb-1 unit compares Xmxx["Kind"]
                // with "A", so the same project value is checked once per Lb-1 unit, and each Lb-3
                // unit compares its own Kind with "A".
                lb = int.Parse(Item);
                foreach (UnitProject gc in zbxm.gGcList)
                {
                    if (gc.Lb == lb && index == 0)
                    {
                        isPase = false;
                        if (lb == 1)
                        {
                            if (zbxm.Xmxx.DicData[key] != zbvalue)
                            {
                                if (zbxm.Xmxx.DicData.ContainsKey("SubjectName1") && zbxm.Xmxx.DicData.ContainsKey("SubjectCode1"))
                                {
                                    CurrentGc = new UnitProject(lb);
                                    CurrentGc.DicData.Add("SubjectName1", zbxm.Xmxx.DicData["SubjectName1"]);
                                    CurrentGc.DicData.Add("SubjectCode1", zbxm.Xmxx.DicData["SubjectCode1"]);
                                }
                                // The descriptions are looked up for the values themselves, not
                                // for the field name, so a value that is not a key in
                                // descriptionTable appears as itself.
                                ListErrorInfo.Add(returnstring(str_GetDescription(zbxm.Xmxx.DicData[key]) + "和" + str_GetDescription(zbvalue), zbxm.Xmxx.DicData[key], zbvalue));
                                CurrentGc = null;
                            }
                        }
                        else
                        {
                            // CurrentGc is cleared only after a mismatch; after a match it keeps
                            // pointing at this unit until the next unit or check overwrites it.
                            CurrentGc = gc;
                            if (gc.DicData[key] != zbvalue)
                            {
                                ListErrorInfo.Add(returnstring(str_GetDescription(gc.DicData[key]) + "和" + str_GetDescription(zbvalue), gc.DicData[key], zbvalue));
                                CurrentGc = null;
                            }
                        }
                    }
                }
            }
            return isPase;
        }
        /// <summary>
        /// 对比招标文件项目信息文件。按照编码对比即可。
        /// </summary>
        /// <param name="zbxm"></param>
        /// <param name="tbxm"></param>
        /// <returns></returns>
        protected virtual bool CheckProjectInfoAttachment(XmData zbxm, XmData tbxm)
        {

            //找到项目层级的 匹配键值对
            int index = 0;
            int lb = 0;
            if (currentConfig.DicEleName.ContainsKey("tblb"))
            {
                index = Convert.ToInt32(currentConfig.DicEleName["tblb"]);
            }
            string zbkey = currentConfig.DicEleName["key"];
            string tbkey = currentConfig.DicEleName["TbKey"];
            string[] zblbs = currentConfig.DicEleName["Zblb"].Split(',');
            bool isPase = true;
            foreach (string Item in zblbs)
            {
                lb = int.Parse(Item);
                foreach (UnitProject gc in zbxm.gGcList)
                {
                    if (gc.Lb == lb && index == 0)
                    {
                        isPase = false;
                        if (lb == 1)
                        {
                            if (zbxm.Xmxx.DicData[zbkey] != tbxm.Xmxx.DicData[tbkey])
                            {
                                if (zbxm.Xmxx.DicData.ContainsKey("SubjectName1") && zbxm.Xmxx.DicData.ContainsKey("SubjectCode1"))
                                {
                                    CurrentGc = new UnitProject(lb);
                                    CurrentGc.DicData.Add("SubjectName1", zbxm.Xmxx.DicData["SubjectName1"]);
                                    CurrentGc.DicData.Add("SubjectCode1", zbxm.Xmxx.DicData["SubjectCode1"]);
                                }
                                ListErrorInfo.Add(returnstring(str_GetDescription(zbxm.Xmxx.DicData[zbkey]) + "和" + str_GetDescription(tbxm.Xmxx.DicData[tbkey]), zbxm.Xmxx.DicData[zbkey], tbxm.Xmxx.DicData[tbkey]));
                                CurrentGc = null;
                            }
                        }
                        else
                        {
                            CurrentGc = gc;
                            // Example: a level-3 tender unit with key field "A" and TbKey field
                            // "B" holding the same text passes; if the texts differ, a record is
                            // written whose message joins the descriptions of both values.
                            if (gc.DicData[zbkey] != gc.DicData[tbkey])
                            {
                                ListErrorInfo.Add(returnstring(str_GetDescription(gc.DicData[zbkey]) + "和" + str_GetDescription(gc.DicData[tbkey]), gc.DicData[zbkey], gc.DicData[tbkey]));
                                CurrentGc = null;
                            }
                        }
                    }
                }
            }
            return isPase;
        }
        /// <summary>
        /// 投标信息中的数值不能大于招标信息中的数值。
        /// </summary>
        /// <param name="zbxm"></param>
        /// <param name="tbxm"></param>
        /// <returns></returns>
        protected virtual bool CheckProjectInfoGuangZhou(XmData zbxm, XmData tbxm)
        {
            string tblb = currentConfig.DicEleName["tbkey"];
            string zblb = currentConfig.DicEleName["zbkey"];
            bool isPase = true;
            decimal zbdb = 0;
            decimal tbdb = 0;
            if (tbxm.Ztbxx.DicData.Any(o => o.Key == tblb))
            {
                decimal.TryParse(tbxm.Ztbxx.DicData[tblb], out tbdb);
            }
            if (zbxm.Ztbxx.DicData.Any(o => o.Key == zblb))
            {
                decimal.TryParse(zbxm.Ztbxx.DicData[zblb], out zbdb);
            }
            if (tbdb > zbdb)
            {
                if (zbxm.Xmxx.DicData.ContainsKey("SubjectName1") && zbxm.Xmxx.DicData.ContainsKey("SubjectCode1"))
                {
                    CurrentGc = new UnitProject(1);
                    CurrentGc.DicData.Add("SubjectName1", zbxm.Xmxx.DicData["SubjectName1"]);
                    CurrentGc.DicData.Add("SubjectCode1", zbxm.Xmxx.DicData["SubjectCode1"]);
                }
                // The decimal overload prefixes DicEleName["Summary"] to the empty message and
                // stores zbdb - tbdb as the record's difference.
                ListErrorInfo.Add(returnstring("", zbdb, tbdb));
                CurrentGc = null;
                isPase = false;
            }
            return isPase;
        }
        /// <summary>
        /// 单位或分部的编号验证或比较
        /// </summary>
        /// <param name="zbxm">招标XmData</param>
        /// <param name="tbxm">投标XmData</param>
        /// <returns></returns>
        protected virtual bool CheckGroupCodes(XmData zbxm, XmData tbxm)
        {
            int lb = int.Parse(currentConfig.DicEleName["Zblb"]);
            Dictionary<string, UnitProject> zbDirGc = new Dictionary<string, UnitProject>();
            foreach (UnitProject zbbd in zbxm.gGcList)
            {
                if (zbbd.Lb == lb)
                {
                    // isMatch lives on the shared UnitProject objects, so it is reset for this
                    // level before every run; otherwise a match recorded by an earlier check would
                    // be taken as a duplicate here.
                    zbbd.isMatch = false;
                    if (zbDirGc.ContainsKey(zbbd.Bh))
                    {
                        CurrentGc = zbbd;
                        if (IsAddCheckType)
                        {
                            // A duplicate Bh in the tender file only writes an ErrorRecord, since
                            // the returned text is dropped, and isPase is not changed. The first
                            // unit with that Bh stays in the index.
                            returnstring("本文件有重复的编号，请检查！", "", zbbd.Bh);
                        }
                        else
                        {
                            returnstring(currentConfig.Summary + "本文件有重复的编号，请检查！", "", zbbd.Bh);
                        }
                    }
                    else
                    {
                        zbDirGc.Add(zbbd.Bh, zbbd);
                    }
                }
            }
            string skipWord = "";
            if (currentConfig.DicEleName.ContainsKey("SkipWord"))
            {
                skipWord = currentConfig.DicEleName["SkipWord"];
            }
            bool isPase = true;
            foreach (UnitProject tbbd in tbxm.gGcList)
            {
                if (tbbd.Lb == lb)
                {
                    CurrentGc = tbbd;
                    if (zbDirGc.ContainsKey(tbbd.Bh))
                    {
                        UnitProject zbdw = zbDirGc[tbbd.Bh];
                        if (zbdw.isMatch && skipWord.Contains("单位编号重复") == false)
                        {
                            isPase = false;
                            if (IsAddCheckType)
                            {
                                ListErrorInfo.Add(returnstring("单位编号重复", "", tbbd.Bh));
                            }
                            else
                            {
                                ListErrorInfo.Add(returnstring(currentConfig.Summary + "单位编号重复", "", tbbd.Bh));
                            }
                        }
                        else
                        {
                            // Field differences found by WelrimexData_Compare_Gc appear only as
                            // records; its return value does not affect isPase. The unit is marked
                            // matched whether or not its fields agree.
                            WelrimexData_Compare_Gc(zbdw, tbbd);
                            zbdw.isMatch = true;
                        }
                    }
                    else
                    {
                        if (skipWord.Contains("单位缺少编号") == false)
                        {
                            isPase = false;
                            if (IsAddCheckType)
                            {
                                ListErrorInfo.Add(returnstring("单位缺少编号", "", tbbd.Bh));
                            }
                            else
                            {
                                ListErrorInfo.Add(returnstring(currentConfig.Summary + "单位缺少编号", "", tbbd.Bh));
                            }
                        }
                    }
                }
            }
            foreach (UnitProject zbbd in zbxm.gGcList)
            {
                if (zbbd.Lb == lb)
                {
                    if (zbbd.isMatch == false && skipWord.Contains("投标文件缺少编号") == false)
                    {
                        CurrentGc = zbbd;
                        isPase = false;
                        if (IsAddCheckType)
                        {
                            ListErrorInfo.Add(returnstring("投标文件缺少编号", zbbd.Bh, ""));
                        }
                        else
                        {
                            ListErrorInfo.Add(returnstring(currentConfig.Summary + "投标文件缺少编号", zbbd.Bh, ""));
                        }
                    }
                }
            }
            return isPase;
        }

        /// <summary>
        /// 单位或分部的编号和名称验证或比较
        /// </summary>
        /// <param name="zbxm">招标XmData</param>
        /// <param name="tbxm">投标XmData</param>
        /// <returns></returns>
        protected virtual bool CheckGroupCodesSupplement(XmData zbxm, XmData tbxm)
        {
            int lb = int.Parse(currentConfig.DicEleName["Zblb"]);
            Dictionary<string, UnitProject> zbDirGc = new Dictionary<string, UnitProject>();
            foreach (UnitProject zbbd in zbxm.gGcList)
            {
                if (zbbd.Lb == lb)
                {
                    zbbd.isMatch = false;
                    string zbddw = "编号[" + zbbd.Mc + "],名称[" + zbbd.Bh;
                    if (zbDirGc.ContainsKey(zbddw))
                    {
                        CurrentGc = zbbd;
                        if (IsAddCheckType)
                        {
                            returnstring("本文件有重复的编号，请检查！", "", zbddw);
                        }
                        else
                        {
                            returnstring(currentConfig.Summary + "本文件有重复的编号，请检查！", "", zbddw);
                        }
                    }
                    else
                    {
                        zbDirGc.Add(zbddw, zbbd);
                    }
                }
            }
            string skipWord = "";
            if (currentConfig.DicEleName.ContainsKey("SkipWord"))
            {
                skipWord = currentConfig.DicEleName["SkipWord"];
            }
            bool isPase = true;
            foreach (UnitProject tbbd in tbxm.gGcList)
            {
                if (tbbd.Lb == lb)
                {
                    CurrentGc = tbbd;
                    string tbdw = "编号[" + tbbd.Mc + "],名称[" + tbbd.Bh;
                    if (zbDirGc.ContainsKey(tbdw))
                    {
                        UnitProject zbdw = zbDirGc[tbdw];
                        if (zbdw.isMatch && skipWord.Contains("单位编号重复") == false)
                        {
                            isPase = false;
                            if (IsAddCheckType)
                            {
                                ListErrorInfo.Add(returnstring("单位编号重复", "", tbdw));
                            }
                            else
                            {
                                ListErrorInfo.Add(returnstring(currentConfig.Summary + "单位编号重复", "", tbdw));
                            }
                        }
                        else
                        {
                            zbdw.isMatch = true;
                        }
                    }
                    else
                    {
                        if (skipWord.Contains("单位缺少编号") == false)
                        {
                            isPase = false;
                            if (IsAddCheckType)
                            {
                                ListErrorInfo.Add(returnstring("单位缺少编号", "", tbdw));
                            }
                            else
                            {
                                ListErrorInfo.Add(returnstring(currentConfig.Summary + "单位缺少编号", "", tbdw));
                            }
                        }
                    }
                }
            }
            foreach (UnitProject zbbd in zbxm.gGcList)
            {
                if (zbbd.Lb == lb)
                {
                    if (zbbd.isMatch == false && skipWord.Contains("投标文件缺少编号") == false)
                    {
                        CurrentGc = zbbd;
                        isPase = false;
                        string zbdw = "编号[" + zbbd.Mc + "],名称[" + zbbd.Bh;
                        if (IsAddCheckType)
                        {
                            ListErrorInfo.Add(returnstring("投标文件缺少编号", zbdw, ""));
                        }
                        else
                        {
                            ListErrorInfo.Add(returnstring(currentConfig.Summary + "投标文件缺少编号", zbdw, ""));
                        }
                    }
                }
            }
            return isPase;
        }


        /// <summary>
        /// 单位或分部的上级编号验证或比较
        /// </summary>
        /// <param name="zbxm">招标XmData</param>
        /// <param name="tbxm">投标XmData</param>
        /// <returns></returns>
        protected virtual bool Welrimex_Parent(XmData zbxm, XmData tbxm)
        {
            int lb = int.Parse(currentConfig.DicEleName["Zblb"]);
            Dictionary<string, UnitProject> zbDirGc = new Dictionary<string, UnitProject>();
            foreach (UnitProject zbbd in zbxm.gGcList)
            {
                if (zbbd.Lb == lb)
                {
                    zbbd.isMatch = false;
                    if (zbDirGc.ContainsKey(zbbd.Bh))
                    {
                        CurrentGc = zbbd;
                        if (IsAddCheckType)
                        {
                            returnstring("本文件有重复的编号，请检查！", "", zbbd.Bh);
                        }
                        else
                        {
                            returnstring(currentConfig.Summary + "本文件有重复的编号，请检查！", "", zbbd.Bh);
                        }
                    }
                    else
                    {
                        zbDirGc.Add(zbbd.Bh, zbbd);
                    }
                }
            }
            bool isPase = true;
            foreach (UnitProject tbbd in tbxm.gGcList)
            {
                if (tbbd.Lb == lb)
                {
                    CurrentGc = tbbd;
                    if (zbDirGc.ContainsKey(tbbd.Bh))
                    {
                        UnitProject zbdw = zbDirGc[tbbd.Bh];
                        if (zbdw.Parent.Bh != tbbd.Parent.Bh)
                        {
                            isPase = false;
                            if (IsAddCheckType)
                            {
                                ListErrorInfo.Add(returnstring("单位编号和投标文件不一致", zbdw.Parent.Bh, tbbd.Parent.Bh));
                            }
                            else
                            {
                                ListErrorInfo.Add(returnstring(currentConfig.Summary + "单位编号和投标文件不一致", zbdw.Parent.Bh, tbbd.Parent.Bh));
                            }
                        }
                    }
                }
            }
            return isPase;
        }
        /// <summary>
        /// 基本材料对比
        /// </summary>
        /// <param name="zbxm"></param>
        /// <param name="tbxm"></param>
        /// <returns></returns>
        protected virtual bool Welrimex_General(XmData zbxm, XmData tbxm)
        {
            return Fun.AutoReview(zbxm, tbxm, Welrimex_General);
        }

        /// <summary>
        /// The configured TableType, or 3 when it does not parse. A missing TableType key throws.
        /// </summary>
        private int TableTypeOrDefault()
        {
            int checkBh;
            return int.TryParse(currentConfig.DicEleName["TableType"], out checkBh) ? checkBh : 3;
        }

        /// <summary>
        /// Runs the per-unit Welrimex_General through Fun.Welrimex_Auto_General, which also
        /// receives the TableType number.
        /// </summary>
        protected virtual bool Welrimex_Auto_General(XmData zbxm, XmData tbxm)
        {
            int checkBh = TableTypeOrDefault();
            return Fun.Welrimex_Auto_General(zbxm, tbxm, Welrimex_General, checkBh);
        }

        /// <summary>
        /// Same delegation as Welrimex_General, with the per-unit Welrimex_General_Solsatia
        /// overload.
        /// </summary>
        protected virtual bool Welrimex_General_Solsatia(XmData zbxm, XmData tbxm)
        {
            return Fun.AutoReview(zbxm, tbxm, Welrimex_General_Solsatia);
        }

        /// <summary>
        /// Same delegation as Welrimex_General, with the per-unit Welrimex_General_HF overload.
        /// </summary>
        protected virtual bool Welrimex_General_HF(XmData zbxm, XmData tbxm)
        {
            return Fun.AutoReview(zbxm, tbxm, Welrimex_General_HF);
        }
        /// <summary>
        /// 跳过项目层级，忽略了项目层级，才有该规则。
        /// </summary>
        /// <param name="zbxm"></param>
        /// <param name="tbxm"></param>
        /// <returns></returns>
        protected virtual bool CheckMinimumValues(XmData zbxm, XmData tbxm)
        {
            return Fun.AutoReview(zbxm, tbxm, CheckMinimumValues);
        }

        protected virtual bool Welrimex_General_GuangZhou(XmData zbxm, XmData tbxm)
        {
            return Fun.AutoReview(zbxm, tbxm, Welrimex_General_GuangZhou);
        }
        /// <summary>
        /// 数值字段不能小于配置的下限。
        /// </summary>
        /// <param name="zbgc"></param>
        /// <param name="tbgc"></param>
        /// <returns></returns>
        protected virtual bool CheckMinimumValues(UnitProject zbgc, UnitProject tbgc)
        {
            //是否符合检查的单位工程的条件
            if (Fun.isCheckRuntime(zbgc, currentConfig) == false)
            {
                // A unit that does not meet the runtime condition counts as passed, so it adds
                // nothing to the results.
                return true;
            }

            bool isOk = true;

            string[] keys = currentConfig.DicEleName["Zblb"].Split(',');
            EnumDataType enumData = (EnumDataType)Enum.Parse(typeof(EnumDataType), keys[0]);
            List<string> datafilter = keys[2].Split(':').ToList();
            List<QingBiaoData> ztbdata = datacom.GetDataList(tbgc, enumData, keys[1], datafilter);

            this.CurrentGc = tbgc;

            // Without numValueGreater, nothing is compared and the result is true. The limit is
            // parsed with decimal.Parse on every row, so a limit that is not a number throws on
            // the first row.
            if (currentConfig.DicEleName.ContainsKey("numValueGreater"))
            {
                // numValueGreater is "field,limit". Example: "Qty,0" reports every bid row whose
                // Qty is below 0. A row value that is not a number counts as 0.
                string[] valueSplit = currentConfig.DicEleName["numValueGreater"].Split(',');
                string numFieldName = valueSplit[0];
                string numFieldValue = valueSplit[1];
                foreach (QingBiaoData data in ztbdata)
                {
                    this.CurrentData = data;
                    decimal rowValue;
                    decimal.TryParse(data.DicData[numFieldName], out rowValue);
                    if (rowValue < decimal.Parse(numFieldValue))
                    {
                        isOk = false;
                        // Only an ErrorRecord is written (the returned text is dropped), with the
                        // limit as the expected value and the raw row text as the actual one.
                        returnstring(currentConfig.DicEleName["Summary"], numFieldValue, data.DicData[numFieldName]);
                    }
                }
            }
            return isOk;
        }

        /// <summary>
        /// Checks each tender row's expression, found in the field named by srcfieldname, with
        /// CalcEngine.ColuExpressionWithBl. Every item it yields must be one of the comma-separated
        /// names in sourceField. Example: sourceField "A,B" and items "A","C" give one error, for
        /// C. The records carry empty values, so only the Summary identifies them.
        /// </summary>
        protected virtual bool Welrimex_General_Solsatia(UnitProject zbgc, UnitProject tbgc)
        {
            if (Fun.isCheckRuntime(zbgc, currentConfig) == false)
            {
                return true;
            }

            bool isOk = true;

            string[] keys = currentConfig.DicEleName["Zblb"].Split(',');
            EnumDataType enumData = (EnumDataType)Enum.Parse(typeof(EnumDataType), keys[0]);
            List<string> datafilter = keys[2].Split(':').ToList();
            List<QingBiaoData> zbdata = datacom.GetDataList(zbgc, enumData, keys[1], datafilter);

            this.CurrentGc = zbgc;

            string[] sourceField = currentConfig.DicEleName["sourceField"].Split(',');
            Dictionary<string, string> dicSrcField = new Dictionary<string, string>();
            for (int i = 0; i < sourceField.Length; i++)
            {
                // Keys are just the index strings "0", "1" and so on, which never collide; only
                // the values are read, through ContainsValue.
                dicSrcField.Add(i.ToString(), sourceField[i]);
            }

            foreach (QingBiaoData data in zbdata)
            {
                this.CurrentData = data;
                CalcEngine calc = new CalcEngine();

                foreach (string s in calc.ColuExpressionWithBl(data.DicData[currentConfig.DicEleName["srcfieldname"]]))
                {
                    if (!dicSrcField.ContainsValue(s))
                    {
                        isOk = false;
                        ListErrorInfo.Add(returnstring(currentConfig.DicEleName["Summary"], "", ""));
                    }
                }
            }
            return isOk;
        }

        /// <summary>
        /// Writes one record and ListErrorInfo entry for every bid row, with isOK set to 1 when the
        /// tender fee equals the row's Fl and to 0 otherwise. The return value is always true, so
        /// the outcome is carried only by the records. Zblb needs a fourth part naming the row
        /// field shown as the bid value.
        /// </summary>
        protected virtual bool Welrimex_General_HF(UnitProject zbgc, UnitProject tbgc)
        {
            if (Fun.isCheckRuntime(zbgc, currentConfig) == false)
            {
                return true;
            }

            this.CurrentGc = tbgc;
            string[] zbKeys = currentConfig.DicEleName["Zblb"].Split(',');
            EnumDataType enumData = (EnumDataType)Enum.Parse(typeof(EnumDataType), zbKeys[0]);
            List<string> datafilter = zbKeys[2].Split(':').ToList();
            string[] zbSrcKeys = currentConfig.DicEleName["sourceFieldName"].Split(',');


            bool isOk = true;
            decimal curFee = new decimal(0);
            // Each source key present on the tender unit overwrites curFee, so the last present
            // key wins; a value that fails to parse sets curFee to 0. Example: keys "F1,F2" with
            // F1 "5" and F2 "x" leave curFee at 0.
            foreach (string srckey in zbSrcKeys)
            {
                if (zbgc.DicData.ContainsKey(srckey))
                {
                    decimal.TryParse(zbgc.DicData[srckey], out curFee);
                }
            }

            List<QingBiaoData> ztbdata = datacom.GetDataList(tbgc, enumData, zbKeys[1], datafilter);

            foreach (QingBiaoData data in ztbdata)
            {
                this.CurrentData = data;
                // Convert.ToDecimal throws FormatException for a value that is not a number; the
                // value is only displayed, while the pass flag compares curFee with data.Fl.
                decimal srcFee = Convert.ToDecimal(data.DicData[zbKeys[3]]);
                int isOK = (curFee == data.Fl) ? 1 : 0;
                ListErrorInfo.Add(returnstring(currentConfig.DicEleName["Summary"], curFee.ToString(), srcFee.ToString(), isOK));
            }
            return isOk;
        }

        /// <summary>
        /// Selects rows from both units with the same Zblb selector. A Count setting containing "n"
        /// switches to multi-key matching with a colon-separated Zbkey; any other Count uses
        /// single-key matching. Example: Count "n" with Zbkey "Code:Name" matches on both fields.
        /// </summary>
        protected virtual bool Welrimex_General(UnitProject zbgc, UnitProject tbgc)
        {
            if (Fun.isCheckRuntime(zbgc, currentConfig) == false)
            {
                return true;
            }

            string[] keys = currentConfig.DicEleName["Zblb"].Split(',');
            EnumDataType enumData = (EnumDataType)Enum.Parse(typeof(EnumDataType), keys[0]);
            List<string> datafilter = keys[2].Split(':').ToList();
            List<QingBiaoData> zbdata = datacom.GetDataList(zbgc, enumData, keys[1], datafilter);
            List<QingBiaoData> ztbdata = datacom.GetDataList(tbgc, enumData, keys[1], datafilter);
            bool isPase = true;
            this.CurrentGc = tbgc;
            if (currentConfig.DicEleName["Count"].Contains("n"))
            {

                isPase = WelrimexData_Compare_MultiKey(zbdata, ztbdata);
            }
            else
            {
                isPase = WelrimexData_Compare_Count(zbdata, ztbdata);
            }
            return isPase;
        }

        /// <summary>
        /// Same selection as Welrimex_General; without "n" in Count, the single-key compare applies
        /// the GuangZhou field rules instead.
        /// </summary>
        protected virtual bool Welrimex_General_GuangZhou(UnitProject zbgc, UnitProject tbgc)
        {
            if (Fun.isCheckRuntime(zbgc, currentConfig) == false)
            {
                return true;
            }

            string[] keys = currentConfig.DicEleName["Zblb"].Split(',');
            EnumDataType enumData = (EnumDataType)Enum.Parse(typeof(EnumDataType), keys[0]);
            List<string> datafilter = keys[2].Split(':').ToList();
            List<QingBiaoData> zbdata = datacom.GetDataList(zbgc, enumData, keys[1], datafilter);
            List<QingBiaoData> ztbdata = datacom.GetDataList(tbgc, enumData, keys[1], datafilter);
            bool isPase = true;
            this.CurrentGc = tbgc;
            if (currentConfig.DicEleName["Count"].Contains("n"))
            {

                isPase = WelrimexData_Compare_MultiKey(zbdata, ztbdata);
            }
            else
            {
                isPase = WelrimexData_Compare_Value_GuangZhou(zbdata, ztbdata);
            }
            return isPase;
        }

        /// <summary>
        /// Same delegation as Welrimex_General, with the per-unit Check_Dec_General overload.
        /// </summary>
        protected virtual bool Check_Dec_General(XmData zbxm, XmData tbxm)
        {
            return Fun.AutoReview(zbxm, tbxm, Check_Dec_General);
        }

        /// <summary>
        /// 检查数值不能为空、为零或为负
        /// </summary>
        /// <param name="zbgc"></param>
        /// <param name="tbgc"></param>
        /// <returns></returns>
        protected virtual bool Check_Dec_General(UnitProject zbgc, UnitProject tbgc)
        {
            if (Fun.isCheckRuntime(zbgc, currentConfig) == false)
            {
                return true;
            }
            string[] keys = currentConfig.DicEleName["Zblb"].Split(',');
            EnumDataType enumData = (EnumDataType)Enum.Parse(typeof(EnumDataType), keys[0]);
            List<string> datafilter = keys[2].Split(':').ToList();
            List<QingBiaoData> data = datacom.GetDataList(tbgc, enumData, keys[1], datafilter);
            bool isPase = true;
            this.CurrentGc = tbgc;

            foreach (QingBiaoData dt in data)
            {
                this.CurrentData = dt;
                foreach (string Item in currentConfig.WelrimexListDecimal)
                {
                    if (string.IsNullOrEmpty(dt.DicData[Item]))
                    {
                        returnstring(str_GetDescription(Item) + "原值不允许为空值！", "", "");
                        isPase = false;
                    }
                    else if (datacom.Str2Decimal(dt.DicData[Item]) == 0)
                    {
                        returnstring(str_GetDescription(Item) + "原值不允许为：", "", dt.DicData[Item]);
                        isPase = false;
                    }
                    else if (datacom.Str2Decimal(dt.DicData[Item]) < 0)
                    {
                        returnstring(str_GetDescription(Item) + "原值不允许为负值：", "", dt.DicData[Item]);
                        isPase = false;
                    }
                }
            }

            return isPase;
        }

        /// <summary>
        /// 检查取费基数 跳过项目层级
        /// </summary>
        /// <param name="zbxm"></param>
        /// <param name="tbxm"></param>
        /// <returns></returns>
        protected virtual bool Check_QuFei_js(XmData zbxm, XmData tbxm)
        {
            return Fun.AutoReview(zbxm, tbxm, Check_QuFei_js);
        }

        /// <summary>
        /// 跳过项目层级，忽略了项目层级，才有该规则。
        /// </summary>
        /// <param name="zbgc"></param>
        /// <param name="tbgc"></param>
        /// <returns></returns>
        protected virtual bool Check_QuFei_js(UnitProject zbgc, UnitProject tbgc)
        {
            string[] keys = currentConfig.DicEleName["Zblb"].Split(',');
            EnumDataType enumData = (EnumDataType)Enum.Parse(typeof(EnumDataType), keys[0]);
            List<string> datafilter = keys[2].Split(':').ToList();
            List<QingBiaoData> zbdata = datacom.GetDataList(zbgc, enumData, keys[1], datafilter);
            List<QingBiaoData> ztbdata = datacom.GetDataList(tbgc, enumData, keys[1], datafilter);

            string count = currentConfig.DicEleName["Count"];
            // When the tender side has more than one row, Count is set to "n" while the compare
            // runs and restored afterwards. Nothing restores it if the compare throws.
            if (zbdata.Count > 1)
            {
                currentConfig.DicEleName["Count"] = "n";
            }

            this.CurrentGc = tbgc;
            bool isPase = WelrimexData_Compare_Count(zbdata, ztbdata);

            currentConfig.DicEleName["Count"] = count;
            return isPase;
        }


        /// <summary>
        /// 主材类别对应检查
        /// </summary>
        /// <param name="zbxm"></param>
        /// <param name="tbxm"></param>
        /// <returns></returns>
        protected virtual bool CheckPrimaryRows(XmData zbxm, XmData tbxm)
        {
            return Fun.AutoReview(zbxm, tbxm, CheckPrimaryRows);
        }

        /// <summary>
        /// 主材类别对应检查
        /// </summary>
        /// <param name="zbgc"></param>
        /// <param name="tbgc"></param>
        /// <returns></returns>
        protected virtual bool CheckPrimaryRows(UnitProject zbgc, UnitProject tbgc)
        {
            EnumDataType enumData = (EnumDataType)Enum.Parse(typeof(EnumDataType), currentConfig.DicEleName["Zblb"]);
            this.CurrentGc = tbgc;
            //把 其他项目（投标文件）的数据 包括分部内单价措施的两个数据
            List<QingBiaoData> ztbdata = new List<QingBiaoData>();
            ztbdata.AddRange(tbgc.ListRcjhzMx);
            tbgc.ListRcjhzMx.ForEach(o => ztbdata.AddRange(o.Children));
            return WelrimexData_Compare_Zbcl(ztbdata, tbgc.ListQtxmEx.Where(s => s.DataType == enumData).ToList());
        }
        /// <summary>
        /// 主材类别对应检查
        /// </summary>
        /// <param name="zbxm"></param>
        /// <param name="tbxm"></param>
        /// <returns></returns>
        protected virtual bool CheckAutoPrimaryRows(XmData zbxm, XmData tbxm)
        {
            // Runs the per-unit CheckAutoPrimaryRows through Fun.Welrimex_Auto_General, which also
            // receives the TableType number.
            int checkBh = TableTypeOrDefault();
            return Fun.Welrimex_Auto_General(zbxm, tbxm, CheckAutoPrimaryRows, checkBh);
        }

        /// <summary>
        /// 主材类别对应检查
        /// </summary>
        /// <param name="zbgc"></param>
        /// <param name="tbgc"></param>
        /// <returns>比较结果</returns>
        protected virtual bool CheckAutoPrimaryRows(UnitProject zbgc, UnitProject tbgc)
        {
            EnumDataType enumData = (EnumDataType)Enum.Parse(typeof(EnumDataType), currentConfig.DicEleName["Zblb"]);
            bool isPase = true;
            this.CurrentGc = tbgc;

            //把 其他项目（投标文件）的数据 包括分部内单价措施的两个数据
            List<QingBiaoData> ztbdata = new List<QingBiaoData>();
            ztbdata.AddRange(tbgc.ListRcjhzMx);
            //是否跳过分部
            if (!currentConfig.DicEleName.ContainsKey("SkipFb"))
            {
                tbgc.ListRcjhzMx.ForEach(o => ztbdata.AddRange(o.Children));
            }
            //是否跳过措施
            if (currentConfig.DicEleName.ContainsKey("SkipCs"))
            {
                // With SkipCs but no child unit of level 2 or 3, ztbdata stays empty, so every
                // ListQtxmEx row falls into the no-match branch of WelrimexData_Compare_AutoZbcl.
                // That branch returns false without writing any message, because SkipCs is set.
                ztbdata = new List<QingBiaoData>();
                if (tbgc.Children != null && tbgc.Children.FirstOrDefault(s => s.Lb == 2 || s.Lb == 3) != null)
                {
                    foreach (QingBiaoData qtxmex in tbgc.ListQtxmEx.Where(s => s.DataType == enumData).ToList())
                    {
                        // matched starts true, so a row passes when the project has no Lb-3 units.
                        // Otherwise it passes as soon as any single unit's reference rows accept
                        // it, and the search stops there.
                        bool matched = true;
                        List<QingBiaoData> csYbdata = new List<QingBiaoData>();
                        csYbdata.Add(qtxmex);
                        foreach (UnitProject gc in tbgc.Children.FirstOrDefault(s => s.Lb == 2 || s.Lb == 3).xmParent.gGcList.Where(s => s.Lb == 3))
                        {
                            ztbdata = new List<QingBiaoData>();
                            ztbdata.AddRange(gc.ListRcjhzMx);
                            //是否跳过分部
                            if (!currentConfig.DicEleName.ContainsKey("SkipFb"))
                            {
                                gc.ListRcjhzMx.ForEach(o => ztbdata.AddRange(o.Children));
                            }
                            // Each call checks only this one row. Because SkipCs is set, a
                            // non-match inside writes no message; the single message for a row
                            // with no match in any unit is written below.
                            matched = WelrimexData_Compare_AutoZbcl(ztbdata, csYbdata);
                            if (matched)
                            {
                                break;
                            }
                        }
                        if (!matched)
                        {
                            isPase = false;
                            ListErrorInfo.Add(returnstring("投标清单综合单价分析中的主材类别在投标清单主材类别处无对应条目！", "", qtxmex.DicData[currentConfig.DicEleName["Zbkey"]]));
                        }
                    }
                    return isPase;
                }
            }
            return WelrimexData_Compare_AutoZbcl(ztbdata, tbgc.ListQtxmEx.Where(s => s.DataType == enumData).ToList());
        }

        /// <summary>
        /// Single-key matching. Tender rows are indexed by datacom.GetKeyString with Zbkey, each
        /// bid row is looked up in that index, and tender rows not matched exactly once are
        /// reported. unequaltype is tested by substring: "SkipImport" hides extra bid rows, "yes"
        /// hides missing ones, "Skipno" adds a second message for missing ones, and "Repeated"
        /// hides multiple matches.
        /// </summary>
        private bool WelrimexData_Compare_Count(List<QingBiaoData> zbdata, List<QingBiaoData> ztbdata)
        {
            string repeatedtKeyValueA = currentConfig.DicEleName["Zbkey"];
            string onlyTbKeyValue = "";
            if (currentConfig.DicEleName.ContainsKey("unequaltype"))
            {
                onlyTbKeyValue = currentConfig.DicEleName["unequaltype"];
            }
            string existMatchRow = "";
            if (currentConfig.DicEleName.ContainsKey(StringTable.StringLookup.GetString(2670)))
            {
                existMatchRow = currentConfig.DicEleName[StringTable.StringLookup.GetString(2670)];
            }

            bool isPase = true;

            // When the config holds a non-empty value under the StringTable key 2670, the two row
            // counts must also be equal; this is reported in addition to the per-row findings.
            if (!string.IsNullOrEmpty(existMatchRow))
            {
                int countZbdataCnt = zbdata.Count;
                int countZtbdataCnt = ztbdata.Count;
                if (countZbdataCnt != countZtbdataCnt)
                {
                    isPase = false;
                    ListErrorInfo.Add(returnstring("招标投标文件在本层级的资料条数不一致", countZbdataCnt.ToString(), countZtbdataCnt.ToString()));
                }
            }

            Dictionary<string, QingBiaoData> DirPaireddt = new Dictionary<string, QingBiaoData>();
            foreach (QingBiaoData data in zbdata)
            {
                data.MatchCount = 0;
                string keyString = datacom.GetKeyString(data, repeatedtKeyValueA);
                if (DirPaireddt.ContainsKey(keyString))
                {
                    this.CurrentData = data;
                    returnstring("匹配键有重复，请DBA检查文件的重复性！", "", keyString);
                    // A duplicate key among the tender rows ends the compare at once with only a
                    // record, so no row-level findings are produced for this unit.
                    return false;
                }
                else
                {
                    DirPaireddt.Add(keyString, data);
                }
            }

            foreach (QingBiaoData data in ztbdata)
            {
                this.CurrentData = data;
                string keyString = datacom.GetKeyString(data, repeatedtKeyValueA);
                if (DirPaireddt.ContainsKey(keyString))
                {
                    QingBiaoData zbrow = DirPaireddt[keyString];
                    zbrow.MatchCount++;
                    // With no value or decimal fields configured, a key match is all that is
                    // required.
                    if (currentConfig.WelrimexListValue.Count > 0 || currentConfig.WelrimexListDecimal.Count > 0)
                    {
                        isPase &= WelrimexData_Compare(zbrow, data);
                    }
                }
                else if (!onlyTbKeyValue.Contains("SkipImport"))
                {
                    isPase = false;
                    ListErrorInfo.Add(returnstring("投标的明细项（只能出现在投标的），比《六统一》文件多的不能匹配资料：", "", keyString));
                }
            }

            foreach (QingBiaoData data in zbdata)
            {
                this.CurrentData = data;
                string keyString = datacom.GetKeyString(data, repeatedtKeyValueA);
                // Example: tender keys A,B and bid keys A,A,C. C is an extra row when the bid rows
                // are walked; afterwards B has MatchCount 0 (missing) and A has 2 (matched more
                // than once). With unequaltype "yes,Repeated", only C is reported.
                if (data.MatchCount != 1)
                {
                    if (data.MatchCount == 0)
                    {
                        if (!onlyTbKeyValue.Contains("yes"))
                        {
                            isPase = false;
                            ListErrorInfo.Add(returnstring("投标比《六统一》文件缺的不能匹配资料：", keyString, ""));
                        }
                        if (onlyTbKeyValue.Contains("Skipno"))
                        {
                            isPase = false;
                            ListErrorInfo.Add(returnstring("投标文件中不应该漏项，投标缺的不能匹配资料：", keyString, ""));
                        }
                    }
                    else
                    {
                        if (!onlyTbKeyValue.Contains("Repeated"))
                        {
                            isPase = false;
                            ListErrorInfo.Add(returnstring("不能匹配资料有两条以上的匹配资料：", "", keyString));
                        }
                    }
                }
            }
            return isPase;
        }

        /// <summary>
        /// Same matching as WelrimexData_Compare_Count, with two differences: every key match is
        /// passed to WelrimexData_Compare_GuangZhou, whatever field lists are configured, and there
        /// is no "Skipno" message.
        /// </summary>
        private bool WelrimexData_Compare_Value_GuangZhou(List<QingBiaoData> zbdata, List<QingBiaoData> ztbdata)
        {
            string repeatedtKeyValueA = currentConfig.DicEleName["Zbkey"];
            string onlyTbKeyValue = "";
            if (currentConfig.DicEleName.ContainsKey("unequaltype"))
            {
                onlyTbKeyValue = currentConfig.DicEleName["unequaltype"];
            }
            string existMatchRow = "";
            if (currentConfig.DicEleName.ContainsKey(StringTable.StringLookup.GetString(2670)))
            {
                existMatchRow = currentConfig.DicEleName[StringTable.StringLookup.GetString(2670)];
            }

            bool isPase = true;

            if (!string.IsNullOrEmpty(existMatchRow))
            {
                int countZbdataCnt = zbdata.Count;
                int countZtbdataCnt = ztbdata.Count;
                if (countZbdataCnt != countZtbdataCnt)
                {
                    isPase = false;
                    ListErrorInfo.Add(returnstring("招标投标文件在本层级的资料条数不一致", countZbdataCnt.ToString(), countZtbdataCnt.ToString()));
                }
            }

            Dictionary<string, QingBiaoData> DirPaireddt = new Dictionary<string, QingBiaoData>();
            foreach (QingBiaoData data in zbdata)
            {
                data.MatchCount = 0;
                string keyString = datacom.GetKeyString(data, repeatedtKeyValueA);
                if (DirPaireddt.ContainsKey(keyString))
                {
                    this.CurrentData = data;
                    returnstring("匹配键有重复，请DBA检查文件的重复性！", "", keyString);
                    return false;
                }
                else
                {
                    DirPaireddt.Add(keyString, data);
                }
            }

            foreach (QingBiaoData data in ztbdata)
            {
                this.CurrentData = data;
                string keyString = datacom.GetKeyString(data, repeatedtKeyValueA);
                if (DirPaireddt.ContainsKey(keyString))
                {
                    QingBiaoData zbrow = DirPaireddt[keyString];
                    zbrow.MatchCount++;
                    isPase &= WelrimexData_Compare_GuangZhou(zbrow, data);
                }
                else if (!onlyTbKeyValue.Contains("SkipImport"))
                {
                    isPase = false;
                    ListErrorInfo.Add(returnstring("投标的明细项（只能出现在投标的），比《六统一》文件多的不能匹配资料：", "", keyString));
                }
            }

            foreach (QingBiaoData data in zbdata)
            {
                this.CurrentData = data;
                string keyString = datacom.GetKeyString(data, repeatedtKeyValueA);
                if (data.MatchCount != 1)
                {
                    if (data.MatchCount == 0)
                    {
                        if (!onlyTbKeyValue.Contains("yes"))
                        {
                            isPase = false;
                            ListErrorInfo.Add(returnstring("投标比《六统一》文件缺的不能匹配资料：", keyString, ""));
                        }
                    }
                    else
                    {
                        if (!onlyTbKeyValue.Contains("Repeated"))
                        {
                            isPase = false;
                            ListErrorInfo.Add(returnstring("不能匹配资料有两条以上的匹配资料：", "", keyString));
                        }
                    }
                }
            }
            return isPase;
        }

        /// <summary>
        /// Same delegation as Welrimex_General, with the per-unit Welrimex_General_Qtxm overload.
        /// </summary>
        protected virtual bool Welrimex_General_Qtxm(XmData zbxm, XmData tbxm)
        {
            return Fun.AutoReview(zbxm, tbxm, Welrimex_General_Qtxm);
        }

        /// <summary>
        /// Has no Fun.isCheckRuntime gate, so every unit pair given to it is compared.
        /// </summary>
        protected virtual bool Welrimex_General_Qtxm(UnitProject zbgc, UnitProject tbgc)
        {
            string[] keys = currentConfig.DicEleName["Zblb"].Split(','); //其他项目类型
            EnumDataType enumData = (EnumDataType)Enum.Parse(typeof(EnumDataType), keys[0]);
            List<string> datafilter = keys[2].Split(':').ToList();
            List<QingBiaoData> zbdata = datacom.GetDataList(zbgc, enumData, keys[1], datafilter);  //获取数据！（响应校验规则）
            List<QingBiaoData> ztbdata = datacom.GetDataList(tbgc, enumData, keys[1], datafilter);  //获取数据！（响应校验规则）

            this.CurrentGc = tbgc;      //错误记录跟踪数据绑定
            return WelrimexData_Compare_Count_Qtxm(zbdata, ztbdata);
        }

        /// <summary>
        /// Same single-key matching as WelrimexData_Compare_Count, but without the row-count check,
        /// and extra or missing rows count only when at least one WelrimexListDecimal field is
        /// non-zero. Example: an extra bid row whose amounts are all "0" is ignored, while one with
        /// "12" is reported. With no decimal fields configured, extra and missing rows are never
        /// reported.
        /// </summary>
        private bool WelrimexData_Compare_Count_Qtxm(List<QingBiaoData> zbdata, List<QingBiaoData> ztbdata)
        {
            string repeatedtKeyValueA = currentConfig.DicEleName["Zbkey"];
            string onlyTbKeyValue = "";
            if (currentConfig.DicEleName.ContainsKey("unequaltype"))
            {
                onlyTbKeyValue = currentConfig.DicEleName["unequaltype"];
            }

            Dictionary<string, QingBiaoData> DirPaireddt = new Dictionary<string, QingBiaoData>();
            foreach (QingBiaoData data in zbdata)
            {
                data.MatchCount = 0;
                string keyString = datacom.GetKeyString(data, repeatedtKeyValueA);
                if (DirPaireddt.ContainsKey(keyString))
                {
                    this.CurrentData = data;
                    returnstring("匹配键有重复，请DBA检查文件的重复性！", "", keyString);
                    return false;
                }
                else
                {
                    DirPaireddt.Add(keyString, data);
                }
            }

            bool isPase = true;
            foreach (QingBiaoData data in ztbdata)
            {
                this.CurrentData = data;
                string keyString = datacom.GetKeyString(data, repeatedtKeyValueA);
                if (DirPaireddt.ContainsKey(keyString))
                {
                    QingBiaoData zbrow = DirPaireddt[keyString];
                    zbrow.MatchCount++;
                    if (currentConfig.WelrimexListValue.Count > 0 || currentConfig.WelrimexListDecimal.Count > 0)
                    {
                        isPase &= WelrimexData_Compare(zbrow, data);
                    }
                }
                else if (!onlyTbKeyValue.Contains("SkipImport"))
                {
                    //只有存在非零数值时才算多出的资料
                    bool hasValue = false;
                    foreach (string Item in currentConfig.WelrimexListDecimal)
                    {
                        if (datacom.Str2Decimal(data.DicData[Item]) != 0)
                        {
                            hasValue = true;
                            break;
                        }
                    }
                    if (hasValue)
                    {
                        isPase = false;
                        ListErrorInfo.Add(returnstring("投标的明细项（只能出现在投标的），比《六统一》文件多的不能匹配资料：", "", keyString));
                    }
                }
            }

            foreach (QingBiaoData data in zbdata)
            {
                this.CurrentData = data;
                string keyString = datacom.GetKeyString(data, repeatedtKeyValueA);
                if (data.MatchCount != 1)
                {
                    if (data.MatchCount == 0)
                    {
                        if (!onlyTbKeyValue.Contains("yes"))
                        {
                            //只有存在非零数值时才算缺少的资料
                            bool hasValue = false;
                            foreach (string Item in currentConfig.WelrimexListDecimal)
                            {
                                if (datacom.Str2Decimal(data.DicData[Item]) != 0)
                                {
                                    hasValue = true;
                                    break;
                                }
                            }
                            if (hasValue)
                            {
                                isPase = false;
                                ListErrorInfo.Add(returnstring("投标比《六统一》文件缺的不能匹配资料：", keyString, ""));
                            }
                        }
                    }
                    else
                    {
                        if (!onlyTbKeyValue.Contains("Repeated"))
                        {
                            isPase = false;
                            ListErrorInfo.Add(returnstring("不能匹配资料有两条以上的匹配资料：", "", keyString));
                        }
                    }
                }
            }
            return isPase;
        }

        /// <summary>
        /// 主材类别匹配，缺少对应条目时报错
        /// </summary>
        /// <param name="zbdata"></param>
        /// <param name="ztbdata"></param>
        /// <returns></returns>
        private bool WelrimexData_Compare_Zbcl(List<QingBiaoData> zbdata, List<QingBiaoData> ztbdata)
        {
            string repeatedtKeyValueA = currentConfig.DicEleName["Zbkey"];
            Dictionary<string, QingBiaoData> DirPaireddt = new Dictionary<string, QingBiaoData>();

            foreach (QingBiaoData data in zbdata)
            {
                data.MatchCount = 0;
                if (DirPaireddt.ContainsKey(data.DicData[repeatedtKeyValueA]))
                {
                    this.CurrentData = data;
                    returnstring("匹配键有重复，请DBA检查文件的重复性！", "", data.DicData[repeatedtKeyValueA]);
                    return false;
                }
                else
                {
                    DirPaireddt.Add(data.DicData[repeatedtKeyValueA], data);
                }
            }

            bool isPase = true;
            foreach (QingBiaoData data in ztbdata)
            {
                this.CurrentData = data;
                if (DirPaireddt.ContainsKey(data.DicData[repeatedtKeyValueA]))
                {
                    QingBiaoData adt = DirPaireddt[data.DicData[repeatedtKeyValueA]];

                    if (currentConfig.WelrimexListValue.Count > 0 || currentConfig.WelrimexListDecimal.Count > 0)
                    {
                        isPase &= WelrimexData_Compare(adt, data);
                    }
                }
                else
                {
                    isPase = false;
                    ListErrorInfo.Add(returnstring("投标清单综合单价分析中的主材类别在投标清单主材类别处无对应条目！", "", data.DicData[repeatedtKeyValueA]));
                }
            }

            return isPase;
        }

        /// <summary>
        /// 主材类别匹配，字段值不一致或缺少对应条目时报错
        /// </summary>
        /// <param name="zbdata"></param>
        /// <param name="ztbdata"></param>
        /// <returns></returns>
        private bool WelrimexData_Compare_AutoZbcl(List<QingBiaoData> zbdata, List<QingBiaoData> ztbdata)
        {
            string repeatedtKeyValueA = currentConfig.DicEleName["Zbkey"];
            Dictionary<string, QingBiaoData> DirPaireddt = new Dictionary<string, QingBiaoData>();

            foreach (QingBiaoData data in zbdata)
            {
                data.MatchCount = 0;
                if (DirPaireddt.ContainsKey(data.DicData[repeatedtKeyValueA]))
                {
                    this.CurrentData = data;
                    returnstring("匹配键有重复，请DBA检查文件的重复性！", "", data.DicData[repeatedtKeyValueA]);
                    return false;
                }
                else
                {
                    DirPaireddt.Add(data.DicData[repeatedtKeyValueA], data);
                }
            }

            bool isPase = true;
            foreach (QingBiaoData data in ztbdata)
            {
                bool isPass = true;
                this.CurrentData = data;
                if (DirPaireddt.ContainsKey(data.DicData[repeatedtKeyValueA]))
                {
                    QingBiaoData adt = DirPaireddt[data.DicData[repeatedtKeyValueA]];

                    if (currentConfig.WelrimexListValue.Count > 0 || currentConfig.WelrimexListDecimal.Count > 0)
                    {
                        foreach (string s1 in currentConfig.WelrimexListValue)
                        {
                            string tbvalue = data.DicData[s1];
                            string zbvalue = adt.DicData[s1];
                            if (str_Fliter(tbvalue) != str_Fliter(zbvalue))
                            {
                                isPass = false;
                            }
                        }
                        foreach (string s2 in currentConfig.WelrimexListDecimal)
                        {
                            string tbvalue = data.DicData[s2];
                            string zbvalue = adt.DicData[s2];
                            if (datacom.Str2Decimal(tbvalue) != datacom.Str2Decimal(zbvalue))
                            {
                                isPass = false;
                            }
                        }
                    }
                }
                else
                {
                    // isPass stays true on this branch, so a row with no key match gets one
                    // message, not two.
                    isPase = false;
                    if (!currentConfig.DicEleName.ContainsKey("SkipCs"))
                    {
                        ListErrorInfo.Add(returnstring("投标清单综合单价分析中的主材类别在投标清单主材类别处无对应条目！", "", data.DicData[repeatedtKeyValueA]));
                    }
                }

                if (!isPass)
                {
                    isPase = false;
                    if (!currentConfig.DicEleName.ContainsKey("SkipCs"))
                    {
                        ListErrorInfo.Add(returnstring("投标清单综合单价分析中的主材类别在投标清单主材类别处无对应条目！", "", data.DicData[repeatedtKeyValueA]));
                    }
                }
            }
            return isPase;
        }

        /// <summary>
        /// Compares one matched tender row with a bid row, field by field. isPase here is the
        /// "modify" mode, on when IsModify starts with "yes". In that mode, saveField1 and
        /// TransferRelation copy tender values onto the bid row instead of reporting differences.
        /// Every record is tied to the bid row.
        /// </summary>
        private bool WelrimexData_Compare(QingBiaoData zbdata, QingBiaoData ztbdata)
        {
            bool isPase = false;
            string isModify = "";
            if (currentConfig.DicEleName.TryGetValue("IsModify", out isModify))
            {
                isPase = StringEx.StartsWithEx(isModify, "yes");
            }

            string saveField1 = null;
            currentConfig.DicEleName.TryGetValue("saveField1", out saveField1);
            string sourceField = null;
            currentConfig.DicEleName.TryGetValue("sourceField", out sourceField);
            string modifyValue = null;

            bool isOk = true;
            string zbvalue = null;
            string tbvalue = null;

            this.CurrentData = ztbdata;
            foreach (string s1 in currentConfig.WelrimexListValue)
            {
                zbvalue = zbdata.DicData[s1];
                tbvalue = ztbdata.DicData[s1];

                // Otherwise the normalisation for text fields depends on which config key is
                // present: the key from StringTable 2856 selects str_FliterQFF, the key from 2868
                // selects str_FliterName, and neither selects str_Fliter.
                if (isPase && !string.IsNullOrEmpty(saveField1))
                {
                    // The tender value is stored on the bid row under saveField1, replacing any
                    // value already stored there.
                    ztbdata.DicData[saveField1] = zbvalue;
                }
                else if (currentConfig.DicEleName.ContainsKey(StringTable.StringLookup.GetString(2856)))
                {
                    if (str_FliterQFF(zbvalue) != str_FliterQFF(tbvalue))
                    {
                        returnstring(str_GetDescription(s1) + "不一致", zbvalue, tbvalue);
                        isOk = false;
                    }
                }
                else if (currentConfig.DicEleName.ContainsKey(StringTable.StringLookup.GetString(2868)))
                {
                    if (str_FliterName(zbvalue) != str_FliterName(tbvalue))
                    {
                        returnstring(str_GetDescription(s1) + "不一致", zbvalue, tbvalue);
                        isOk = false;
                    }
                }
                else if (str_Fliter(zbvalue) != str_Fliter(tbvalue))
                {
                    returnstring(str_GetDescription(s1) + "不一致", zbvalue, tbvalue);
                    isOk = false;
                }
            }

            // Decimal fields go through a chain where the first matching case wins: srcfieldname
            // with srcfieldparam (a formula check), the lower-case isModify key (comparison with a
            // fixed value), srcfieldparam alone (a ratio check), modify mode with saveField1
            // (copy), and finally the UnequalOppty comparison.
            foreach (string s2 in currentConfig.WelrimexListDecimal)
            {
                zbvalue = zbdata.DicData[s2];
                tbvalue = ztbdata.DicData[s2];

                if (currentConfig.DicEleName.ContainsKey("srcfieldname") && currentConfig.DicEleName.ContainsKey("srcfieldparam"))
                {
                    if (currentConfig.DicEleName.ContainsKey("tagetfieldname"))
                    {
                        string otherTagetName = null;
                        currentConfig.DicEleName.TryGetValue("tagetfieldname", out otherTagetName);
                        tbvalue = ztbdata.DicData[otherTagetName];
                        // isOk takes the formula result directly rather than combining it, so
                        // after this branch it reflects only the latest field checked, which can
                        // hide an earlier failure.
                        isOk = CheckFieldValueFunction1(zbdata, ztbdata, otherTagetName, zbvalue, tbvalue);
                    }
                    else
                    {
                        isOk = CheckFieldValueFunction1(zbdata, ztbdata, s2, zbvalue, tbvalue);
                    }
                }
                else if (currentConfig.DicEleName.ContainsKey("isModify"))
                {
                    // Compares the tender value, not the bid value, with the fixed number held in
                    // the config's isModify entry, which is a different key from the IsModify
                    // setting read at the start.
                    currentConfig.DicEleName.TryGetValue("isModify", out modifyValue);
                    if (datacom.Str2Decimal(zbvalue) != datacom.Str2Decimal(modifyValue))
                    {
                        returnstring(str_GetDescription(s2) + "不一致", modifyValue, zbvalue);
                        isOk = false;
                    }
                }
                else if (currentConfig.DicEleName.ContainsKey("srcfieldparam"))
                {
                    // srcfieldparam holds "tenderField,bidField,ratio" here, while the formula
                    // branch parses the same key as one number. Example: "Price,BidPrice,0.05"
                    // with tender 100 and bid 106 gives |6/100| = 0.06 > 0.05, reported with
                    // "5.00%". A zero tender value skips the check.
                    string[] split = currentConfig.DicEleName["srcfieldparam"].Split(',');
                    zbvalue = zbdata.DicData[split[0]];
                    tbvalue = ztbdata.DicData[split[1]];
                    decimal bl;
                    decimal.TryParse(split[2], out bl);
                    if (datacom.Str2Decimal(zbvalue) != decimal.Zero && Math.Abs((datacom.Str2Decimal(tbvalue) - datacom.Str2Decimal(zbvalue)) / datacom.Str2Decimal(zbvalue)) > bl)
                    {
                        returnstring(str_GetDescription(s2) + "不能超过的比例" + bl * 100 + "%", zbvalue, tbvalue);
                        isOk = false;
                    }
                }
                else if (isPase && !string.IsNullOrEmpty(saveField1))
                {
                    // Here the value is added rather than assigned. With the key from StringTable
                    // 2868 present, an empty tender value stores nothing. With Ratio, the stored
                    // value is rounded to two places away from zero. Example: "33.333" and Ratio
                    // "0.3" give 9.9999, stored as "10.00".
                    if (currentConfig.DicEleName.ContainsKey(StringTable.StringLookup.GetString(2868)))
                    {
                        if (!string.IsNullOrEmpty(zbvalue))
                        {
                            if (currentConfig.DicEleName.ContainsKey("Ratio"))
                            {
                                decimal ratio = 0;
                                decimal.TryParse(currentConfig.DicEleName["Ratio"], out ratio);
                                decimal zbdataCal;
                                decimal.TryParse(zbvalue, out zbdataCal);

                                ztbdata.DicData.Add(saveField1, Math.Round(zbdataCal * ratio, 2, MidpointRounding.AwayFromZero).ToString());
                            }
                            else
                            {
                                ztbdata.DicData.Add(saveField1, zbvalue);
                            }
                        }
                    }
                    else
                    {
                        ztbdata.DicData.Add(saveField1, zbvalue);
                    }
                }
                else
                {
                    // UnequalOppty 0 (the default) requires equal values, 1 forbids a bid above
                    // the tender value, 2 forbids a bid below it, and 3 requires the bid to be
                    // strictly below. Example: tender 100 and bid 100 fail mode 3 but pass modes
                    // 0, 1 and 2. A value that is not a number makes Convert.ToInt32 throw.
                    int unequalOppty = 0;
                    if (currentConfig.DicEleName.ContainsKey("UnequalOppty"))
                    {
                        unequalOppty = Convert.ToInt32(currentConfig.DicEleName["UnequalOppty"]);
                    }
                    if (unequalOppty == 2)
                    {
                        if (datacom.Str2Decimal(tbvalue) < datacom.Str2Decimal(zbvalue))
                        {
                            returnstring(str_GetDescription(s2) + "投标文件中不能小于招标文件", zbvalue, tbvalue);
                            isOk = false;
                        }
                    }
                    else if (unequalOppty == 0)
                    {
                        if (datacom.Str2Decimal(zbvalue) != datacom.Str2Decimal(tbvalue))
                        {
                            returnstring(str_GetDescription(s2) + "不一致", zbvalue, tbvalue);
                            isOk = false;
                        }
                        else if (sourceField == "yesq")
                        {
                            // With sourceField "yesq", equal values also produce a record, marked
                            // with isOK 1, so matches are logged as well as mismatches.
                            returnstring(str_GetDescription(s2) + StringTable.StringLookup.GetString(3014), zbvalue, tbvalue, 1);
                        }
                    }
                    else if (unequalOppty == 1)
                    {
                        if (datacom.Str2Decimal(tbvalue) > datacom.Str2Decimal(zbvalue))
                        {
                            returnstring(str_GetDescription(s2) + "比招标控制价", zbvalue, tbvalue);
                            isOk = false;
                        }
                    }
                    else if (unequalOppty == 3)
                    {
                        if (datacom.Str2Decimal(tbvalue) >= datacom.Str2Decimal(zbvalue))
                        {
                            returnstring(str_GetDescription(s2) + "比招标控制价", zbvalue, tbvalue);
                            isOk = false;
                        }
                    }
                }
            }

            // In modify mode, each comma-separated entry names a bid field whose source is the
            // same name without its first two characters. Example: "t_Price" copies the tender
            // row's "Price" into the bid row's "t_Price" if that field is not there yet. An entry
            // shorter than two characters throws.
            if (currentConfig.DicEleName.ContainsKey("TransferRelation"))
            {
                string relations = null;
                currentConfig.DicEleName.TryGetValue("TransferRelation", out relations);
                if (isPase && !string.IsNullOrEmpty(relations))
                {
                    foreach (String rt in relations.Split(','))
                    {
                        String curr = rt.Substring(2, (rt.Length - 2));
                        if (!ztbdata.DicData.ContainsKey(rt))
                        {
                            ztbdata.DicData.Add(rt, zbdata.DicData[curr]);
                        }

                    }
                }
            }
            return isOk;
        }

        /// <summary>
        /// Compares a single field pair, the tender row's zbkey field and the bid row's tbkey
        /// field, instead of the configured field lists. When the bool under the StringTable key
        /// 3060 is true, a tender row with the field missing or empty passes without any
        /// comparison. UnequalOppty supports modes 0, 1 and 2; in modes 0 and 2, saveField2 "yesq"
        /// also records matches.
        /// </summary>
        private bool WelrimexData_Compare_GuangZhou(QingBiaoData adt, QingBiaoData data)
        {
            bool isPase = false;
            string isModify = "";
            if (currentConfig.DicEleName.TryGetValue("IsModify", out isModify))
            {
                isPase = StringEx.StartsWithEx(isModify, "yes");
            }

            string saveField1 = null;
            currentConfig.DicEleName.TryGetValue("saveField1", out saveField1);
            string saveField2 = null;
            currentConfig.DicEleName.TryGetValue("saveField2", out saveField2);
            bool skipEmpty = false;
            if (currentConfig.DicEleName.ContainsKey(StringTable.StringLookup.GetString(3060)))
            {
                bool.TryParse(currentConfig.DicEleName[StringTable.StringLookup.GetString(3060)], out skipEmpty);
            }

            bool isOk = true;
            string zbvalue = null;
            string tbvalue = null;

            this.CurrentData = data;
            string tbkey = currentConfig.DicEleName["tbkey"];
            string zbkey = currentConfig.DicEleName["zbkey"];
            if (skipEmpty)
            {
                if (!adt.DicData.ContainsKey(zbkey) || string.IsNullOrEmpty(adt.DicData[zbkey]))
                {
                    return isOk;
                }
            }
            zbvalue = adt.DicData[zbkey];
            tbvalue = data.DicData[tbkey];

            int unequalOppty = 0;
            if (currentConfig.DicEleName.ContainsKey("UnequalOppty"))
            {
                unequalOppty = Convert.ToInt32(currentConfig.DicEleName["UnequalOppty"]);
            }
            if (unequalOppty == 2)
            {
                if (datacom.Str2Decimal(tbvalue) < datacom.Str2Decimal(zbvalue))
                {
                    returnstring(str_GetDescription(tbkey) + "投标文件中不能小于招标文件", zbvalue, tbvalue);
                    isOk = false;
                }
                else if (saveField2 == "yesq")
                {
                    returnstring(str_GetDescription(tbkey) + StringTable.StringLookup.GetString(3014), zbvalue, tbvalue, 1);
                }
            }
            else if (unequalOppty == 0)
            {
                if (datacom.Str2Decimal(zbvalue) != datacom.Str2Decimal(tbvalue))
                {
                    returnstring(str_GetDescription(tbkey) + "不一致", zbvalue, tbvalue);
                    isOk = false;
                }
                else if (saveField2 == "yesq")
                {
                    returnstring(str_GetDescription(tbkey) + StringTable.StringLookup.GetString(3014), zbvalue, tbvalue, 1);
                }
            }
            else if (unequalOppty == 1 && datacom.Str2Decimal(tbvalue) > datacom.Str2Decimal(zbvalue))
            {
                // Mode 1 writes through the decimal overload, so the message is just the Summary,
                // and the record stores tender minus bid. Example: tender 50 and bid 60 give -10.
                returnstring("", datacom.Str2Decimal(zbvalue), datacom.Str2Decimal(tbvalue));
                isOk = false;
            }

            if (currentConfig.DicEleName.ContainsKey("TransferRelation"))
            {
                string relations = null;
                currentConfig.DicEleName.TryGetValue("TransferRelation", out relations);
                if (isPase && !string.IsNullOrEmpty(relations))
                {
                    foreach (String rt in relations.Split(','))
                    {
                        String curr = rt.Substring(2, (rt.Length - 2));
                        if (!data.DicData.ContainsKey(rt))
                        {
                            data.DicData.Add(rt, adt.DicData[curr]);
                        }
                    }
                }
            }
            return isOk;
        }

        /// <summary>
        /// 单位工程字段比较
        /// </summary>
        /// <param name="zbgc"></param>
        /// <param name="tbgc"></param>
        /// <returns></returns>
        private bool WelrimexData_Compare_Gc(UnitProject zbgc, UnitProject tbgc)
        {
            bool isPase = false;
            string isModify = "";
            if (currentConfig.DicEleName.TryGetValue("IsModify", out isModify))
            {
                isPase = StringEx.StartsWithEx(isModify, "yes");
            }

            string saveField1 = null;
            currentConfig.DicEleName.TryGetValue("saveField1", out saveField1);
            string sourceField = null;
            currentConfig.DicEleName.TryGetValue("sourceField", out sourceField);

            bool isOk = true;
            string zbvalue = null;
            string tbvalue = null;

            this.CurrentGc = tbgc;
            foreach (string s1 in currentConfig.WelrimexListValue)
            {
                zbvalue = zbgc.DicData[s1];
                tbvalue = tbgc.DicData[s1];
                if (currentConfig.DicEleName.ContainsKey(StringTable.StringLookup.GetString(2868)))
                {
                    if (str_FliterName(zbvalue) != str_FliterName(tbvalue))
                    {
                        returnstring(str_GetDescription(s1) + "不一致", zbvalue, tbvalue);
                        isOk = false;
                    }
                }
                else if (str_Fliter(zbvalue) != str_Fliter(tbvalue))
                {
                    returnstring(str_GetDescription(s1) + "不一致", zbvalue, tbvalue);
                    isOk = false;
                }
            }

            foreach (string s2 in currentConfig.WelrimexListDecimal)
            {
                zbvalue = zbgc.DicData[s2];
                tbvalue = tbgc.DicData[s2];
                if (isPase && !string.IsNullOrEmpty(saveField1))
                {
                    tbgc.DicData.Add(saveField1, zbvalue);
                }
                else if (datacom.Str2Decimal(zbvalue) != datacom.Str2Decimal(tbvalue))
                {
                    returnstring(str_GetDescription(s2) + "不一致", zbvalue, tbvalue);
                    isOk = false;
                }
                else if (sourceField == "yesq")
                {
                    returnstring(str_GetDescription(s2) + StringTable.StringLookup.GetString(3014), zbvalue, tbvalue, 1);
                }
            }
            return isOk;
        }

        /// <summary>
        /// 字段说明，找不到时返回原值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string str_GetDescription(string value)
        {
            if (descriptionTable == null)
            {
                Dictionary<string, string> table = new Dictionary<string, string>();
                for (int i = 0; i < DescriptionIds.GetLength(0); i++)
                {
                    string key = StringTable.StringLookup.GetString(DescriptionIds[i, 0]);
                    // When two rows give the same key text, the first row's description is kept.
                    if (!table.ContainsKey(key))
                    {
                        table.Add(key, StringTable.StringLookup.GetString(DescriptionIds[i, 1]));
                    }
                }
                descriptionTable = table;
            }

            string description;
            if (descriptionTable.TryGetValue(value.ToLower(), out description))
            {
                return description;
            }
            return value;
        }

        /// <summary>
        /// 过滤空白字符（含全角空格），并将全角标点转换为半角
        /// </summary>
        /// <returns></returns>
        private string str_Fliter(string value)
        {
            if (!isFormatSpecialStr)
            {
                return value;
            }
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }
            int len = value.Length;
            char[] newValue = new char[len];
            int lname = 0;
            for (int i = 0; i < len; ++i)
            {
                char ch = value[i];

                switch (ch)
                {
                    case '\r':
                    case '\n':
                    case '\t':
                    case ' ':
                    case '　':
                        continue;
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
                    default:
                        break;
                }

                newValue[lname++] = ch;
            }

            return new string(newValue, 0, lname);
        }
        /// <summary>
        /// 跳过\r\n \t，并将全角标点转换为半角
        /// </summary>
        /// <returns></returns>
        private string str_FliterName(string value)
        {
            if (!isFormatSpecialStr)
            {
                return value;
            }
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }
            int len = value.Length;
            char[] newValue = new char[len];
            int lname = 0;
            for (int i = 0; i < len; ++i)
            {
                char ch = value[i];

                switch (ch)
                {
                    case '\r':
                    case '\n':
                    case '\t':
                        continue;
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
                    default:
                        break;
                }

                newValue[lname++] = ch;
            }

            return new string(newValue, 0, lname);
        }
        /// <summary>
        /// 过滤空白字符（含全角空格），并将全角标点（含百分号）转换为半角
        /// </summary>
        /// <returns></returns>
        private string str_FliterQFF(string value)
        {
            if (!isFormatSpecialStr)
            {
                return value;
            }
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }
            int len = value.Length;
            char[] newValue = new char[len];
            int lname = 0;
            for (int i = 0; i < len; ++i)
            {
                char ch = value[i];
                switch (ch)
                {
                    case '\r':
                    case '\n':
                    case '\t':
                    case ' ':
                    case '　':
                        continue;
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
                    case '％':
                        ch = '%';
                        break;
                    default:
                        break;
                }
                newValue[lname++] = ch;
            }

            return new string(newValue, 0, lname);
        }

        /// <summary>
        /// 按多个匹配键比较
        /// </summary>
        /// <param name="zbdata"></param>
        /// <param name="ztbdata"></param>
        /// <returns></returns>
        private bool WelrimexData_Compare_MultiKey(List<QingBiaoData> zbdata, List<QingBiaoData> ztbdata)
        {
            string[] keys = currentConfig.DicEleName["Zbkey"].Split(':');
            string onlyTbKeyValue = "";
            if (currentConfig.DicEleName.ContainsKey("unequaltype"))
            {
                onlyTbKeyValue = currentConfig.DicEleName["unequaltype"];
            }
            string existMatchRow = "";
            if (currentConfig.DicEleName.ContainsKey(StringTable.StringLookup.GetString(2670)))
            {
                existMatchRow = currentConfig.DicEleName[StringTable.StringLookup.GetString(2670)];
            }

            bool isPase = true;

            if (!string.IsNullOrEmpty(existMatchRow))
            {
                int countZbdataCnt = zbdata.Count;
                int countZtbdataCnt = ztbdata.Count;
                if (countZbdataCnt != countZtbdataCnt)
                {
                    isPase = false;
                    ListErrorInfo.Add(returnstring("招标投标文件在本层级的资料条数不一致", countZbdataCnt.ToString(), countZtbdataCnt.ToString()));
                }
            }

            List<QingBiaoData> pairedRows = new List<QingBiaoData>();
            foreach (QingBiaoData data in zbdata)
            {
                data.MatchCount = 0;
                Predicate<QingBiaoData> filter = GetRowFilter(keys, data);
                if (pairedRows.FindAll(filter).Count > 0)
                {
                    this.CurrentData = data;
                    // A duplicate tender key ends the compare at once with a record that carries
                    // no key text.
                    returnstring("匹配键有重复，请DBA检查文件的重复性！", "", "");
                    return false;
                }
                pairedRows.Add(data);
            }

            foreach (QingBiaoData data in ztbdata)
            {
                this.CurrentData = data;
                List<QingBiaoData> matched = pairedRows.FindAll(GetRowFilter(keys, data));
                if (matched.Count > 0)
                {
                    QingBiaoData zbrow = matched.FirstOrDefault();
                    zbrow.MatchCount++;
                    if (currentConfig.WelrimexListValue.Count > 0 || currentConfig.WelrimexListDecimal.Count > 0)
                    {
                        isPase &= WelrimexData_Compare(zbrow, data);
                    }
                }
                else if (!onlyTbKeyValue.Contains("SkipImport"))
                {
                    isPase = false;
                    ListErrorInfo.Add(returnstring("投标的明细项（只能出现在投标的），比《六统一》文件多的不能匹配资料：", "", ""));
                }
            }

            foreach (QingBiaoData data in zbdata)
            {
                this.CurrentData = data;
                string keyString = "";
                // The key shown in messages is the concatenation of each key's GetKeyString with
                // no separator. Example: "Code:Name" on a row with "0101" and "Pipe" gives
                // "0101Pipe".
                for (int i = 0; i < keys.Length; i++)
                {
                    keyString += datacom.GetKeyString(data, keys[i]);
                }
                if (data.MatchCount != 1)
                {
                    if (data.MatchCount == 0)
                    {
                        if (!onlyTbKeyValue.Contains("yes"))
                        {
                            isPase = false;
                            ListErrorInfo.Add(returnstring("投标比《六统一》文件缺的不能匹配资料：", keyString, ""));
                        }
                    }
                    else
                    {
                        if (!onlyTbKeyValue.Contains("Repeated"))
                        {
                            isPase = false;
                            ListErrorInfo.Add(returnstring("不能匹配资料有两条以上的匹配资料：", "", keyString));
                        }
                    }
                }
            }
            return isPase;
        }

        /// <summary>
        /// 按公式计算差值，超过限值时报错
        /// </summary>
        /// <returns></returns>
        private bool CheckFieldValueFunction1(QingBiaoData zbdata, QingBiaoData ztbdata, string field, string zbvalue, string tbvalue)
        {
            string expression = "";
            if (currentConfig.DicEleName.ContainsKey(StringTable.StringLookup.GetString(4548)) && Convert.ToDecimal(zbvalue) == decimal.Zero)
            {
                expression = currentConfig.DicEleName[StringTable.StringLookup.GetString(4564)];
            }
            else
            {
                expression = currentConfig.DicEleName["srcfieldname"];
            }
            decimal limit = decimal.Parse(currentConfig.DicEleName["srcfieldparam"]);
            string formula = expression.Replace(StringTable.StringLookup.GetString(4578), zbvalue).Replace(StringTable.StringLookup.GetString(4586), field);

            if (datacom.GetPropValue(ztbdata, formula) > limit)
            {
                returnstring(str_GetDescription(field) + "不一致", zbvalue, tbvalue);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a predicate that is true for rows whose 2 to 5 named fields equal the captured
        /// row's fields with ordinal string.Equals; any other count of names returns null. Example:
        /// keys "Code","Unit" match a row only when both fields are equal.
        /// </summary>
        public static Predicate<QingBiaoData> GetRowFilter(string[] keylist, QingBiaoData data)
        {
            Predicate<QingBiaoData> filter = null;
            if (keylist.Length == 2)
            {
                filter = s => string.Equals(s.DicData[keylist[0]], data.DicData[keylist[0]])
                    && string.Equals(s.DicData[keylist[1]], data.DicData[keylist[1]]);
            }
            else if (keylist.Length == 3)
            {
                filter = s => string.Equals(s.DicData[keylist[0]], data.DicData[keylist[0]])
                    && string.Equals(s.DicData[keylist[1]], data.DicData[keylist[1]])
                    && string.Equals(s.DicData[keylist[2]], data.DicData[keylist[2]]);
            }
            else if (keylist.Length == 4)
            {
                filter = s => string.Equals(s.DicData[keylist[0]], data.DicData[keylist[0]])
                    && string.Equals(s.DicData[keylist[1]], data.DicData[keylist[1]])
                    && string.Equals(s.DicData[keylist[2]], data.DicData[keylist[2]])
                    && string.Equals(s.DicData[keylist[3]], data.DicData[keylist[3]]);
            }
            else if (keylist.Length == 5)
            {
                filter = s => string.Equals(s.DicData[keylist[0]], data.DicData[keylist[0]])
                    && string.Equals(s.DicData[keylist[1]], data.DicData[keylist[1]])
                    && string.Equals(s.DicData[keylist[2]], data.DicData[keylist[2]])
                    && string.Equals(s.DicData[keylist[3]], data.DicData[keylist[3]])
                    && string.Equals(s.DicData[keylist[4]], data.DicData[keylist[4]]);
            }
            return filter;
        }

        /// <summary>
        /// When the project info field named by StringTable 4594 holds the value from 4606, it
        /// appends the text from 4618 to unequaltype and removes the text from 4626 from
        /// sourceFieldName, then runs the per-unit Welrimex_General. The edits stay on the shared
        /// config, so each later run under the same condition appends the text again.
        /// </summary>
        protected virtual bool Welrimex_General_GarneTia(XmData zbxm, XmData tbxm)
        {
            string value;
            if (zbxm.Xmxx.DicData.TryGetValue(StringTable.StringLookup.GetString(4594), out value) && value == StringTable.StringLookup.GetString(4606))
            {
                if (!currentConfig.DicEleName.ContainsKey("unequaltype"))
                {
                    currentConfig.DicEleName["unequaltype"] = "";
                }
                currentConfig.DicEleName["unequaltype"] = currentConfig.DicEleName["unequaltype"] + StringTable.StringLookup.GetString(4618);
                if (currentConfig.DicEleName.ContainsKey("sourceFieldName"))
                {
                    currentConfig.DicEleName["sourceFieldName"] = currentConfig.DicEleName["sourceFieldName"].Replace(StringTable.StringLookup.GetString(4626), "");
                }
            }
            return Fun.AutoReview(zbxm, tbxm, Welrimex_General);
        }

        /// <summary>
        /// Runs the per-unit Welrimex_ZbTbDifferent through Fun.Welrimex_Auto_General, which also
        /// receives the TableType number.
        /// </summary>
        protected virtual bool Welrimex_General_ZbTbDifferent(XmData zbxm, XmData tbxm)
        {
            int checkBh = TableTypeOrDefault();
            return Fun.Welrimex_Auto_General(zbxm, tbxm, Welrimex_ZbTbDifferent, checkBh);
        }

        /// <summary>
        /// The tender and bid selectors come from two different config keys (those named by
        /// StringTable 4634 and 4654), so the two sides can read different data types before the
        /// single-key compare.
        /// </summary>
        protected virtual bool Welrimex_ZbTbDifferent(UnitProject zbgc, UnitProject tbgc)
        {
            //是否符合检查的单位工程的条件
            if (Fun.isCheckRuntime(zbgc, currentConfig) == false)
            {
                return true;
            }

            string[] zbkeys = currentConfig.DicEleName[StringTable.StringLookup.GetString(4634)].Split(',');
            EnumDataType zbEnumData = (EnumDataType)Enum.Parse(typeof(EnumDataType), zbkeys[0]);
            List<string> zbdatafilter = zbkeys[2].Split(':').ToList();
            List<QingBiaoData> zbdata = datacom.GetDataList(zbgc, zbEnumData, zbkeys[1], zbdatafilter);

            string[] tbkeys = currentConfig.DicEleName[StringTable.StringLookup.GetString(4654)].Split(',');
            EnumDataType tbEnumData = (EnumDataType)Enum.Parse(typeof(EnumDataType), tbkeys[0]);
            List<string> tbdatafilter = tbkeys[2].Split(':').ToList();
            List<QingBiaoData> ztbdata = datacom.GetDataList(tbgc, tbEnumData, tbkeys[1], tbdatafilter);

            this.CurrentGc = tbgc;
            return WelrimexData_Compare_Count(zbdata, ztbdata);
        }

        /// <summary>
        /// Runs the per-unit CheckGroupedValues through Fun.Welrimex_Auto_General, which also
        /// receives the TableType number.
        /// </summary>
        protected virtual bool Welrimex_General_Hz(XmData zbxm, XmData tbxm)
        {
            int checkBh = TableTypeOrDefault();
            return Fun.Welrimex_Auto_General(zbxm, tbxm, CheckGroupedValues, checkBh);
        }

        /// <summary>
        /// 同一匹配键的多条资料，数值必须一致
        /// </summary>
        /// <param name="zbgc"></param>
        /// <param name="tbgc"></param>
        /// <returns></returns>
        protected virtual bool CheckGroupedValues(UnitProject zbgc, UnitProject tbgc)
        {
            if (Fun.isCheckRuntime(zbgc, currentConfig) == false)
            {
                return true;
            }
            string[] keys = currentConfig.DicEleName["Zblb"].Split(',');
            EnumDataType enumData = (EnumDataType)Enum.Parse(typeof(EnumDataType), keys[0]);
            List<string> datafilter = keys[2].Split(':').ToList();
            List<QingBiaoData> ztbdata = datacom.GetDataList(tbgc, enumData, keys[1], datafilter);
            this.CurrentGc = tbgc;
            return WelrimexData_Compare_Hz(ztbdata);
        }

        /// <summary>
        /// Groups bid rows by key: the first comma part of Zbkey, plus an optional second part
        /// passed to GetKeyString, with parts after the second ignored. Because the key goes
        /// through str_Fliter, "A 1" and "A1" fall into one group. In each group of two or more
        /// rows, every decimal field is compared with the first row's value.
        /// </summary>
        private bool WelrimexData_Compare_Hz(List<QingBiaoData> ztbdata)
        {
            string repeatedtKeyValueA = currentConfig.DicEleName["Zbkey"];
            string onlyTbKeyValue = "";
            if (currentConfig.DicEleName.ContainsKey("unequaltype"))
            {
                onlyTbKeyValue = currentConfig.DicEleName["unequaltype"];
            }

            bool isPase = true;
            Dictionary<string, List<QingBiaoData>> groups = new Dictionary<string, List<QingBiaoData>>();
            foreach (QingBiaoData data in ztbdata)
            {
                string[] keys = repeatedtKeyValueA.Split(',');
                string keyString = str_Fliter(datacom.GetKeyString(data, keys[0], keys.Length == 2 ? keys[1] : null));
                if (groups.ContainsKey(keyString))
                {
                    groups[keyString].Add(data);
                }
                else
                {
                    List<QingBiaoData> rows = new List<QingBiaoData>();
                    rows.Add(data);
                    groups.Add(keyString, rows);
                }
            }

            foreach (string keyString in groups.Keys)
            {
                List<QingBiaoData> rows = groups[keyString];
                if (rows.Count > 1)
                {
                    // A group of two or more rows is reported unless unequaltype contains
                    // "Repeated"; the value comparison below runs either way.
                    if (!onlyTbKeyValue.Contains("Repeated"))
                    {
                        isPase = false;
                        ListErrorInfo.Add(returnstring("不能匹配资料有两条以上的匹配资料：", "", keyString));
                    }
                    this.CurrentData = rows[0];
                    foreach (string Item in currentConfig.WelrimexListDecimal)
                    {
                        for (int i = 1; i < rows.Count; i++)
                        {
                            // An empty value is replaced by the string from StringTable 78 before
                            // conversion. Example: amounts 5, 5 and 6 under one key give one
                            // record, comparing the third row with the first. Every record in a
                            // group uses that group's first row as CurrentData.
                            string firstValue = rows[0].DicData[Item] == "" ? StringTable.StringLookup.GetString(78) : rows[0].DicData[Item];
                            string otherValue = rows[i].DicData[Item] == "" ? StringTable.StringLookup.GetString(78) : rows[i].DicData[Item];
                            if (datacom.Str2Decimal(firstValue) != datacom.Str2Decimal(otherValue))
                            {
                                returnstring_Group(str_GetDescription(Item) + "不一致", firstValue, otherValue);
                                isPase = false;
                            }
                        }
                    }
                }
            }
            return isPase;
        }

        /// <summary>
        /// Runs the per-unit CheckGroupedLimit through Fun.Welrimex_Auto_General, which also
        /// receives the TableType number.
        /// </summary>
        protected virtual bool Welrimex_General_ZJ30(XmData zbxm, XmData tbxm)
        {
            int checkBh = TableTypeOrDefault();
            return Fun.Welrimex_Auto_General(zbxm, tbxm, CheckGroupedLimit, checkBh);
        }

        /// <summary>
        /// 同一匹配键且文本字段相同的多条资料，数值必须一致
        /// </summary>
        /// <param name="zbgc"></param>
        /// <param name="tbgc"></param>
        /// <returns></returns>
        protected virtual bool CheckGroupedLimit(UnitProject zbgc, UnitProject tbgc)
        {
            if (Fun.isCheckRuntime(zbgc, currentConfig) == false)
            {
                return true;
            }
            string[] keys = currentConfig.DicEleName["Zblb"].Split(',');
            EnumDataType enumData = (EnumDataType)Enum.Parse(typeof(EnumDataType), keys[0]);
            List<string> datafilter = keys[2].Split(':').ToList();
            List<QingBiaoData> ztbdata = datacom.GetDataList(tbgc, enumData, keys[1], datafilter);
            this.CurrentGc = tbgc;
            return WelrimexData_Compare_Hz_ZJ30(ztbdata);
        }

        /// <summary>
        /// Groups the same way as WelrimexData_Compare_Hz, but never reports the group size.
        /// Decimal fields are compared only for rows whose WelrimexListValue fields equal the first
        /// row's exactly, without normalisation. Example: rows (Type "A", 5) and (Type "B", 6)
        /// pass, while (Type "A", 5) and (Type "A", 6) fail.
        /// </summary>
        private bool WelrimexData_Compare_Hz_ZJ30(List<QingBiaoData> ztbdata)
        {
            string repeatedtKeyValueA = currentConfig.DicEleName["Zbkey"];

            bool isPase = true;
            Dictionary<string, List<QingBiaoData>> groups = new Dictionary<string, List<QingBiaoData>>();
            foreach (QingBiaoData data in ztbdata)
            {
                string[] keys = repeatedtKeyValueA.Split(',');
                string keyString = str_Fliter(datacom.GetKeyString(data, keys[0], keys.Length == 2 ? keys[1] : null));
                if (groups.ContainsKey(keyString))
                {
                    groups[keyString].Add(data);
                }
                else
                {
                    List<QingBiaoData> rows = new List<QingBiaoData>();
                    rows.Add(data);
                    groups.Add(keyString, rows);
                }
            }

            foreach (string keyString in groups.Keys)
            {
                List<QingBiaoData> rows = groups[keyString];
                if (rows.Count > 1)
                {
                    this.CurrentData = rows[0];
                    for (int i = 1; i < rows.Count; i++)
                    {
                        bool sameValue = true;
                        foreach (string Item in currentConfig.WelrimexListValue)
                        {
                            if (rows[0].DicData[Item] != rows[i].DicData[Item])
                            {
                                sameValue = false;
                                break;
                            }
                        }
                        if (sameValue)
                        {
                            foreach (string Item in currentConfig.WelrimexListDecimal)
                            {
                                string firstValue = rows[0].DicData[Item] == "" ? StringTable.StringLookup.GetString(78) : rows[0].DicData[Item];
                                string otherValue = rows[i].DicData[Item] == "" ? StringTable.StringLookup.GetString(78) : rows[i].DicData[Item];
                                if (datacom.Str2Decimal(firstValue) != datacom.Str2Decimal(otherValue))
                                {
                                    returnstring_Group(str_GetDescription(Item) + "不一致", firstValue, otherValue);
                                    isPase = false;
                                }
                            }
                        }
                    }
                }
            }
            return isPase;
        }

        /// <summary>
        /// Like returnstring, but Bz2 always holds msg, with no CheckType prefix and none of the
        /// alternate layouts, and the second Zbkey part defaults to "" rather than null when
        /// building DataXh. The callers drop the returned text, so grouped findings appear only in
        /// ListErrorRecord.
        /// </summary>
        private string returnstring_Group(string msg, string right, string error, int isOK = 0)
        {
            AllCount++;
            ErrorRecord record = new ErrorRecord(CurrentGc, CurrentData, currentConfig, currentConfig.Summary, right, error, decimal.Zero);
            record.Bz2 = msg;
            record.isOK = isOK;
            if (CurrentData != null)
            {
                string[] keys = currentConfig.DicEleName["Zbkey"].Split(',');
                record.DataXh = datacom.GetKeyString(CurrentData, keys[0], keys.Length == 2 ? keys[1] : "");
                if (currentConfig.UpdateBhByKey)
                {
                    record.DataBh = record.DataXh;
                }
            }
            ListErrorRecord.Add(record);
            return msg + Environment.NewLine + right + Environment.NewLine + error;
        }

        /// <summary>
        /// 投标信息必填字段检查
        /// </summary>
        /// <param name="zbxm"></param>
        /// <param name="tbxm"></param>
        /// <returns></returns>
        protected virtual bool CheckTenderFields(XmData zbxm, XmData tbxm)
        {
            bool isPase = true;
            string[] zbCode = currentConfig.DicEleName["key"].Split(',');
            foreach (string s in zbCode)
            {
                if (string.IsNullOrEmpty(tbxm.Ztbxx.DicData[s]))
                {
                    isPase = false;
                    if (zbxm.Xmxx.DicData.ContainsKey("SubjectName1") && zbxm.Xmxx.DicData.ContainsKey("SubjectCode1"))
                    {
                        CurrentGc = new UnitProject(1);
                        CurrentGc.DicData.Add("SubjectName1", zbxm.Xmxx.DicData["SubjectName1"]);
                        CurrentGc.DicData.Add("SubjectCode1", zbxm.Xmxx.DicData["SubjectCode1"]);
                    }
                    ListErrorInfo.Add(returnstring("投标信息检查不能为空：", "", tbxm.Ztbxx.DicData[s]));
                    CurrentGc = null;
                }
            }
            return isPase;
        }

        /// <summary>
        /// 项目其他信息与单位工程比较
        /// </summary>
        /// <param name="zbxm"></param>
        /// <param name="tbxm"></param>
        /// <returns></returns>
        protected virtual bool CheckProjectRows(XmData zbxm, XmData tbxm)
        {
            int checkBh = TableTypeOrDefault();
            List<QingBiaoData> ztbdata = tbxm.QtxxList.ToList();
            List<UnitProject> ztbgc = tbxm.gGcList.Where(p => p.Lb == checkBh).ToList();
            if (zbxm.Xmxx.DicData.ContainsKey("SubjectName1") && zbxm.Xmxx.DicData.ContainsKey("SubjectCode1"))
            {
                CurrentGc = new UnitProject(1);
                CurrentGc.DicData.Add("SubjectName1", zbxm.Xmxx.DicData["SubjectName1"]);
                CurrentGc.DicData.Add("SubjectCode1", zbxm.Xmxx.DicData["SubjectCode1"]);
            }
            return WelrimexData_Compare_Xmxx(ztbdata, ztbgc);
        }
        /// <summary>
        /// Same shape as WelrimexData_Compare_Count, with rows indexed by key and units as the
        /// entries looked up. The row-count check compares rows with units. Rows with no unit are
        /// reported unless unequaltype contains "yes", and rows matched more than once unless it
        /// contains "Repeated".
        /// </summary>
        private bool WelrimexData_Compare_Xmxx(List<QingBiaoData> ztbdata, List<UnitProject> ztbgc)
        {
            string repeatedtKeyValueA = currentConfig.DicEleName["Zbkey"];
            string onlyTbKeyValue = "";
            if (currentConfig.DicEleName.ContainsKey("unequaltype"))
            {
                onlyTbKeyValue = currentConfig.DicEleName["unequaltype"];
            }
            string existMatchRow = "";
            if (currentConfig.DicEleName.ContainsKey(StringTable.StringLookup.GetString(2670)))
            {
                existMatchRow = currentConfig.DicEleName[StringTable.StringLookup.GetString(2670)];
            }

            bool isPase = true;

            if (!string.IsNullOrEmpty(existMatchRow))
            {
                int countZbdataCnt = ztbdata.Count;
                int countZtbdataCnt = ztbgc.Count;
                if (countZbdataCnt != countZtbdataCnt)
                {
                    isPase = false;
                    ListErrorInfo.Add(returnstring("招标投标文件在本层级的资料条数不一致", countZbdataCnt.ToString(), countZtbdataCnt.ToString()));
                }
            }

            Dictionary<string, QingBiaoData> DirPaireddt = new Dictionary<string, QingBiaoData>();
            foreach (QingBiaoData data in ztbdata)
            {
                data.MatchCount = 0;
                string keyString = datacom.GetKeyString(data, repeatedtKeyValueA);
                if (DirPaireddt.ContainsKey(keyString))
                {
                    this.CurrentData = data;
                    returnstring("匹配键有重复，请DBA检查文件的重复性！", "", keyString);
                    return false;
                }
                else
                {
                    DirPaireddt.Add(keyString, data);
                }
            }

            foreach (UnitProject data in ztbgc)
            {
                // A unit without subject fields leaves CurrentGc as it was, so its records are
                // tied to the previous unit or to the project.
                if (data.DicData.ContainsKey("SubjectName1") && data.DicData.ContainsKey("SubjectCode1"))
                {
                    CurrentGc = new UnitProject(1);
                    CurrentGc.DicData.Add("SubjectName1", data.DicData["SubjectName1"]);
                    CurrentGc.DicData.Add("SubjectCode1", data.DicData["SubjectCode1"]);
                }
                string keyString = datacom.GetKeyString(data, repeatedtKeyValueA);
                if (DirPaireddt.ContainsKey(keyString))
                {
                    QingBiaoData zbrow = DirPaireddt[keyString];
                    zbrow.MatchCount++;
                    if (currentConfig.WelrimexListValue.Count > 0 || currentConfig.WelrimexListDecimal.Count > 0)
                    {
                        isPase &= WelrimexData_Compare_Xmxx(zbrow, data);
                    }
                }
                else if (!onlyTbKeyValue.Contains("SkipImport"))
                {
                    isPase = false;
                    ListErrorInfo.Add(returnstring("投标清单比投标文件多了缺少项：", "", keyString));
                }
            }

            foreach (QingBiaoData data in ztbdata)
            {
                this.CurrentData = data;
                string keyString = datacom.GetKeyString(data, repeatedtKeyValueA);
                if (data.MatchCount != 1)
                {
                    if (data.MatchCount == 0)
                    {
                        if (!onlyTbKeyValue.Contains("yes"))
                        {
                            isPase = false;
                            ListErrorInfo.Add(returnstring("投标预备费缺多，无法匹配资料：", keyString, ""));
                        }
                    }
                    else
                    {
                        if (!onlyTbKeyValue.Contains("Repeated"))
                        {
                            isPase = false;
                            ListErrorInfo.Add(returnstring("投标预备费重复多余无法匹配资料：", "", keyString));
                        }
                    }
                }
            }
            return isPase;
        }

        /// <summary>
        /// 项目其他信息与单位工程明细比较
        /// </summary>
        /// <param name="adt"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool WelrimexData_Compare_Xmxx(QingBiaoData adt, UnitProject data)
        {
            bool isPase = false;
            string isModify = "";
            if (currentConfig.DicEleName.TryGetValue("IsModify", out isModify))
            {
                isPase = StringEx.StartsWithEx(isModify, "yes");
            }

            string saveField1 = null;
            currentConfig.DicEleName.TryGetValue("saveField1", out saveField1);
            string sourceField = null;
            currentConfig.DicEleName.TryGetValue("sourceField", out sourceField);
            string modifyValue = null;

            bool isOk = true;
            string zbvalue = null;
            string tbvalue = null;
            foreach (string Item in currentConfig.WelrimexListValue)
            {
                zbvalue = adt.DicData[Item];
                tbvalue = data.DicData[Item];
                if (isPase && !string.IsNullOrEmpty(saveField1))
                {
                    data.DicData.Add(saveField1, zbvalue);
                }
                else if (str_Fliter(zbvalue) != str_Fliter(tbvalue))
                {
                    returnstring(str_GetDescription(Item) + "不一致", zbvalue, tbvalue);
                    isOk = false;
                }
            }
            foreach (string Item in currentConfig.WelrimexListDecimal)
            {
                zbvalue = adt.DicData[Item];
                tbvalue = data.DicData[Item];
                if (currentConfig.DicEleName.ContainsKey("isModify"))
                {
                    currentConfig.DicEleName.TryGetValue("isModify", out modifyValue);
                    if (datacom.Str2Decimal(zbvalue) != datacom.Str2Decimal(modifyValue))
                    {
                        returnstring(str_GetDescription(Item) + "不一致", modifyValue, zbvalue);
                        isOk = false;
                    }
                }
                else if (isPase && !string.IsNullOrEmpty(saveField1))
                {
                    data.DicData.Add(saveField1, zbvalue);
                }
                else if (datacom.Str2Decimal(zbvalue) != datacom.Str2Decimal(tbvalue))
                {
                    returnstring(str_GetDescription(Item) + "不一致", zbvalue, tbvalue);
                    isOk = false;
                }
                else if (sourceField == "yesq")
                {
                    returnstring(str_GetDescription(Item) + StringTable.StringLookup.GetString(3014), zbvalue, tbvalue, 1);
                }
            }

            if (currentConfig.DicEleName.ContainsKey("TransferRelation"))
            {
                string relations = null;
                currentConfig.DicEleName.TryGetValue("TransferRelation", out relations);
                if (isPase && !string.IsNullOrEmpty(relations))
                {
                    foreach (String rt in relations.Split(','))
                    {
                        String curr = rt.Substring(2, (rt.Length - 2));
                        if (!data.DicData.ContainsKey(rt))
                        {
                            data.DicData.Add(rt, adt.DicData[curr]);
                        }
                    }
                }
            }
            return isOk;
        }

        /// <summary>
        /// Prefixes DicEleName["Summary"] to msg and stores tender minus bid as the record's
        /// difference. Example: 100 and 120 give -20. No DataXh is set here.
        /// </summary>
        private string returnstring(string msg, decimal zbvalue, decimal tbvalue)
        {
            AllCount++;
            msg = currentConfig.DicEleName["Summary"] + msg;
            ListErrorRecord.Add(new ErrorRecord(CurrentGc, CurrentData, currentConfig, msg, zbvalue.ToString(), tbvalue.ToString(), zbvalue - tbvalue));
            return msg + Environment.NewLine + zbvalue + Environment.NewLine + tbvalue;
        }

        /// <summary>
        /// The layout of the record depends on the config. With the key from StringTable 4686, the
        /// two values move into NumB and Bz2 and the value fields are cleared. With the key from
        /// 4710, Bz2 gets the Summary; otherwise Bz2 gets msg, prefixed with CheckType when
        /// IsAddCheckType is set. The returned text is what callers add to ListErrorInfo.
        /// </summary>
        private string returnstring(string msg, string right, string error, int isOK = 0)
        {
            AllCount++;
            ErrorRecord record = new ErrorRecord(CurrentGc, CurrentData, currentConfig, currentConfig.Summary, right, error, decimal.Zero);
            if (currentConfig.DicEleName.ContainsKey(StringTable.StringLookup.GetString(4686)))
            {
                record.NumB = record.StrRight;
                record.Bz2 = record.StrError;
                record.StrRight = "";
                record.StrError = "";
            }
            else if (currentConfig.DicEleName.ContainsKey(StringTable.StringLookup.GetString(4710)))
            {
                record.Bz2 = record.Summary;
            }
            else if (IsAddCheckType)
            {
                record.Bz2 = record.CheckType + msg;
            }
            else
            {
                record.Bz2 = msg;
            }
            record.isOK = isOK;
            if (CurrentData != null)
            {
                record.DataXh = datacom.GetKeyString(CurrentData, currentConfig.DicEleName["Zbkey"], null);
                if (currentConfig.UpdateBhByKey)
                {
                    record.DataBh = record.DataXh;
                }
            }
            ListErrorRecord.Add(record);
            return msg + Environment.NewLine + right + Environment.NewLine + error;
        }

        /// <summary>
        /// Same delegation as Welrimex_General, with the per-unit Initial_Qdbm overload.
        /// </summary>
        protected virtual bool Initial_Qdbm(XmData zbxm, XmData tbxm)
        {
            return Fun.AutoReview(zbxm, tbxm, Initial_Qdbm);
        }

        /// <summary>
        /// 为分部分项生成清单编码
        /// </summary>
        /// <param name="zbgc"></param>
        /// <param name="tbgc"></param>
        /// <returns></returns>
        protected virtual bool Initial_Qdbm(UnitProject zbgc, UnitProject tbgc)
        {
            foreach (QingBiaoData data in zbgc.ListFbfx.Where(s => s.DataType == EnumDataType.Fb))
            {
                data.DicData.Add(StringTable.StringLookup.GetString(4732), "");
                data.DicData.Add(StringTable.StringLookup.GetString(3378), StringTable.StringLookup.GetString(78));
                AssignQdbmCodes(zbgc, data);
            }
            foreach (QingBiaoData data in tbgc.ListFbfx.Where(s => s.DataType == EnumDataType.Fb))
            {
                data.DicData.Add(StringTable.StringLookup.GetString(4732), "");
                data.DicData.Add(StringTable.StringLookup.GetString(3378), StringTable.StringLookup.GetString(78));
                AssignQdbmCodes(tbgc, data);
            }
            return true;
        }

        /// <summary>
        /// For each child, GetChildren on the flat ListFbfx decides between a leaf flag
        /// (StringTable 1278) and a branch flag (78). A level-5 child's code is its own Bh; any
        /// other child gets the code of the nearest earlier row of lower level, a separator (4758)
        /// and its Bh. That earlier row must exist and already hold a code, which is why a branch
        /// writes its own code before its children.
        /// </summary>
        protected virtual bool AssignQdbmCodes(UnitProject dwgc, QingBiaoData data)
        {
            foreach (QingBiaoData child in data.Children)
            {
                if (GetChildren(dwgc.ListFbfx, child).Count == 0)
                {
                    QingBiaoData parent = GetParent(dwgc.ListFbfx, child);
                    child.DicData.Add(StringTable.StringLookup.GetString(3378), StringTable.StringLookup.GetString(1278));
                    if (child.Level == 5)
                    {
                        child.DicData.Add(StringTable.StringLookup.GetString(4732), child.Bh);
                    }
                    else
                    {
                        child.DicData.Add(StringTable.StringLookup.GetString(4732), parent.DicData[StringTable.StringLookup.GetString(4732)] + StringTable.StringLookup.GetString(4758) + child.Bh);
                    }
                }
                else
                {
                    // Branch rows write their own code first, and their children are processed after.
                    QingBiaoData parent = GetParent(dwgc.ListFbfx, child);
                    child.DicData.Add(StringTable.StringLookup.GetString(3378), StringTable.StringLookup.GetString(78));
                    if (child.Level == 5)
                    {
                        child.DicData.Add(StringTable.StringLookup.GetString(4732), child.Bh);
                    }
                    else
                    {
                        child.DicData.Add(StringTable.StringLookup.GetString(4732), parent.DicData[StringTable.StringLookup.GetString(4732)] + StringTable.StringLookup.GetString(4758) + child.Bh);
                    }
                    AssignQdbmCodes(dwgc, child);
                }
            }
            return true;
        }

        /// <summary>
        /// Scans backwards for the nearest earlier row with a lower Level. Example: levels
        /// [1,2,3,2,3] give index 3 as the parent of index 4. A row not in the list gives index -1,
        /// so the loop does not run and the result is null.
        /// </summary>
        public static QingBiaoData GetParent(List<QingBiaoData> listdata, QingBiaoData data)
        {
            int index = listdata.IndexOf(data);
            int level = data == null ? -1 : data.Level;
            for (int i = index - 1; i >= 0; i--)
            {
                QingBiaoData row = listdata[i];
                if (row.Level < level)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Walks forward until a row at or above the given row's level. The children are the rows
        /// at the level of the first deeper row. Example: levels [1,2,3,2,1] from index 0 give the
        /// rows at indexes 1 and 3. Levels [1,3,2] give only the level-3 row. With null, every row
        /// at the first row's level is returned.
        /// </summary>
        public static List<QingBiaoData> GetChildren(List<QingBiaoData> listdata, QingBiaoData data = null)
        {
            List<QingBiaoData> children = new List<QingBiaoData>();
            int index = listdata.IndexOf(data);
            int level = data == null ? -1 : data.Level;
            int childLevel = -1;
            for (int i = index + 1; i < listdata.Count; i++)
            {
                QingBiaoData row = listdata[i];
                if (row.Level <= level)
                {
                    break;
                }
                if (childLevel == -1 && row.Level > level)
                {
                    childLevel = row.Level;
                }
                if (row.Level == childLevel)
                {
                    children.Add(row);
                }
            }
            return children;
        }

        /// <summary>
        /// Runs the per-unit Welrimex_General_TbDifferent through Fun.Welrimex_Auto_General, which
        /// also receives the TableType number.
        /// </summary>
        protected virtual bool Welrimex_General_TbDifferent(XmData zbxm, XmData tbxm)
        {
            int checkBh = TableTypeOrDefault();
            return Fun.Welrimex_Auto_General(zbxm, tbxm, Welrimex_General_TbDifferent, checkBh);
        }

        /// <summary>
        /// Both lists are read from the bid unit, through the Zblb and Tblb selectors; the tender
        /// unit is used only by the runtime condition. A Count containing "n" selects multi-key
        /// matching, and any other value selects single-key matching.
        /// </summary>
        protected virtual bool Welrimex_General_TbDifferent(UnitProject zbgc, UnitProject tbgc)
        {

            //是否符合检查的单位工程的条件
            if (Fun.isCheckRuntime(zbgc, currentConfig) == false)
            {
                return true;
            }

            string[] zbkeys = currentConfig.DicEleName["Zblb"].Split(',');
            EnumDataType zbEnumData = (EnumDataType)Enum.Parse(typeof(EnumDataType), zbkeys[0]);
            List<string> zbdatafilter = zbkeys[2].Split(':').ToList();
            List<QingBiaoData> zbdata = datacom.GetDataList(tbgc, zbEnumData, zbkeys[1], zbdatafilter);

            string[] tbkeys = currentConfig.DicEleName["Tblb"].Split(',');
            EnumDataType tbEnumData = (EnumDataType)Enum.Parse(typeof(EnumDataType), tbkeys[0]);
            List<string> tbdatafilter = tbkeys[2].Split(':').ToList();
            List<QingBiaoData> ztbdata = datacom.GetDataList(tbgc, tbEnumData, tbkeys[1], tbdatafilter);

            bool isPase = true;
            this.CurrentGc = tbgc;

            if (currentConfig.DicEleName["Count"].Contains("n"))
            {
                isPase = WelrimexData_Compare_TbDifferent(zbdata, ztbdata);
            }
            else
            {
                isPase = WelrimexData_Compare_Count(zbdata, ztbdata);
            }
            return isPase;
        }

        /// <summary>
        /// 投标文件内两组资料按多个匹配键比较
        /// </summary>
        /// <param name="zbdata"></param>
        /// <param name="ztbdata"></param>
        /// <returns></returns>
        private bool WelrimexData_Compare_TbDifferent(List<QingBiaoData> zbdata, List<QingBiaoData> ztbdata)
        {
            string[] keys = currentConfig.DicEleName["Zbkey"].Split(':');
            string onlyTbKeyValue = "";
            if (currentConfig.DicEleName.ContainsKey("unequaltype"))
            {
                onlyTbKeyValue = currentConfig.DicEleName["unequaltype"];
            }

            bool isPase = true;
            List<QingBiaoData> pairedRows = new List<QingBiaoData>();
            foreach (QingBiaoData data in zbdata)
            {
                data.MatchCount = 0;
                Predicate<QingBiaoData> filter = GetRowFilter(keys, data);
                if (!onlyTbKeyValue.Contains(StringTable.StringLookup.GetString(4800)) && pairedRows.FindAll(filter).Count > 0)
                {
                    this.CurrentData = data;
                    returnstring("匹配键有重复，请DBA检查文件的重复性！", "", "");
                    return false;
                }
                pairedRows.Add(data);
            }

            foreach (QingBiaoData data in ztbdata)
            {
                this.CurrentData = data;
                List<QingBiaoData> matched = pairedRows.FindAll(GetRowFilter(keys, data));
                if (matched.Count > 0)
                {
                    QingBiaoData zbrow = matched.FirstOrDefault();
                    zbrow.MatchCount++;
                    if (currentConfig.WelrimexListValue.Count > 0 || currentConfig.WelrimexListDecimal.Count > 0)
                    {
                        isPase &= WelrimexData_Compare(zbrow, data);
                    }
                }
                else if (!onlyTbKeyValue.Contains("yes"))
                {
                    isPase = false;
                    ListErrorInfo.Add(returnstring(StringTable.StringLookup.GetString(4810), "", ""));
                }
            }
            return isPase;
        }
    }
}
