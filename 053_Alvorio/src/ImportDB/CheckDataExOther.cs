/*
 * Runs a set of independent consistency checks over a loaded project (XmData). Each check returns
 * its findings as text, one tab-separated line per finding, and returns an empty string when
 * nothing is found. Every public check walks xm.gGcList and inspects only entries whose Lb is 3.
 * Most checks read a table rule from the filter, checkConent, precision and prop strings given to
 * the constructor, and fetch records through DataCommon.GetDataList. GetCheckType turns a record
 * type into the label used in report headings, and ToHalfWidth normalizes text before set lookups.
 * The checks only read the stored fields and never change them, so they can be called in any order
 * and more than once.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace Alvorio.ImportDB
{
    /// <summary>
    /// 检查FBS1成果数据
    /// </summary>
    public class CheckDataExOther
    {

        /// <summary>
        /// The project being checked. Every check iterates its gGcList, and CheckJsfs also reads
        /// the project-level flag from Xmxx.
        /// </summary>
        DataBaseInterFace.Model.XmData xm;
        string folder_config;
        /// <summary>
        /// A rule string whose layout depends on the check. It is usually four comma fields,
        /// "type,arg,a:b:c,key": the first is an EnumDataType name, the second goes to GetDataList,
        /// the third is split on ':' into a list, and the fourth is the DicData key inspected.
        /// Several checks accept more than one such group, separated by ';'.
        /// </summary>
        string filter;
        /// <summary>
        /// Holds comma-separated substrings for CheckContainsValue, or colon-separated accepted
        /// values for CheckContains.
        /// </summary>
        string checkConent;
        /// <summary>
        /// Number of decimal places that CheckPrecision allows, kept as text; an empty value turns
        /// that check off.
        /// </summary>
        string precision;
        /// <summary>
        /// Holds comma-separated DicData keys for CheckClMx, comma-separated allowed values for
        /// CheckParentChild, or a single DicData key for CheckContains.
        /// </summary>
        string prop;

        /// <summary>
        /// Only stores the arguments. Nothing is parsed until a check runs, so a malformed rule
        /// string surfaces as an exception from Enum.Parse or from an array index inside that
        /// check.
        /// </summary>
        public CheckDataExOther(DataBaseInterFace.Model.XmData zbXm, string folder_config, string filter, string checkConent, string precision, string prop)
        {
            xm = zbXm;
            this.folder_config = folder_config;
            this.filter = filter;
            this.checkConent = checkConent;
            this.precision = precision;
            this.prop = prop;
        }


        /// <summary>
        /// 判断文件中是否包含某个特定属性的某些字符
        /// </summary>
        /// <returns></returns>
        public string CheckContainsValue()
        {
            // filter holds one group of four comma fields, and checkConent holds the substrings to
            // search for; a checkConent of "x,y" gives two searches per record.
            string[] itemParms = filter.Split(new char[] { ',' });
            string[] checks = checkConent.Split(new char[] { ',' });
            // Enum.Parse throws when the first field is not an EnumDataType member name, so the
            // rule must use the exact enum name.
            EnumDataType dataType = (EnumDataType)Enum.Parse(typeof(EnumDataType), itemParms[0]);
            DataCommon da = new DataCommon();
            List<string> dataTypeStr = (from o in itemParms[2].Split(new char[] { ':' }) select o).ToList<string>();
            StringBuilder msg = new StringBuilder();

            //检查
            foreach (Dwgc dw in xm.gGcList)
            {
                // Only Lb 3 entries, which CheckJsfs labels 单位工程, are checked; all other entries
                // in gGcList are skipped.
                if (dw.Lb == 3)
                {
                    List<QingBiaoData> lstC = da.GetDataList(dw, dataType, itemParms[1], dataTypeStr);
                    string dataType_checkType = GetCheckType(dataType);
                    foreach (QingBiaoData qiBy in lstC)
                    {
                        foreach (string ch in checks)
                        {
                            // Each record is tested once per search string, so a value that
                            // contains two of them produces two report lines. The heading is
                            // written only while msg is still empty, so it names just the first
                            // substring found anywhere in the project.
                            if (qiBy.DicData[itemParms[3]].Contains(ch))
                            {
                                if (string.IsNullOrEmpty(msg.ToString()))
                                {
                                    msg.AppendLine(dataType_checkType + "属性" + itemParms[3] + "不应该包含" + ch + "特征字符：");
                                }
                                msg.Append("单位工程编号：" + dw.Bh + "\t");
                                msg.Append("单位工程名称：" + dw.Mc + "\t");
                                // Bh is shown when present; Xh is shown only when Bh is null.
                                msg.Append("编号：" + (qiBy.Bh == null ? qiBy.Xh : qiBy.Bh) + "\t");
                                msg.AppendLine("名称:" + qiBy.Mc);
                            }
                        }

                    }
                }
            }
            // Returns an empty string when no record matched.
            return msg.ToString();
        }


        /// <summary>
        /// 检查季价措施与施工方案
        /// </summary>
        /// <returns></returns>
        public string CheckJsfs()
        {
            //施工方案标志
            string jsfsBz = xm.Xmxx.DicData["p_sfsgfa"];
            StringBuilder msg = new StringBuilder();
            foreach (var item in xm.gGcList)
            {
                if (item.Lb == 3)//单位工程
                {
                    if (jsfsBz.Contains("是"))
                    {
                        // A unit flag that does not contain "是" disagrees with a "是" project flag
                        // and is reported.
                        string dkBZ = item.DicData["p_sfsgfa"];
                        if (!dkBZ.Contains("是"))
                        {
                            if (string.IsNullOrEmpty(msg.ToString()))
                            {
                                msg.AppendLine("检查单位工是否按照《季节性施工措施费定额》计算措施费与项目是否计算季节性施工措施费不一致：");
                            }
                            msg.Append("单位工程编号：" + item.Bh + "\t");
                            msg.Append("单位工程名称：" + item.Mc + "\t");
                            msg.Append("项目是否计算季节性施工措施费：" + jsfsBz + "\t");
                            msg.AppendLine("单位工是否按照《季节性施工措施费定额》计算措施费：" + dkBZ);
                        }
                        //检查单价措施明细
                        foreach (var jjcx in item.ListJjcx)
                        {
                            // Every child of every measure group must also agree. Its value must
                            // contain "是" or "重复计算"; anything else is reported together with the
                            // child's Fydm.
                            foreach (var djcs in jjcx.Children)
                            {
                                string referCost = djcs.DicData["是否已计算冬雨季施工增加费"];
                                if (!referCost.Contains("是") && !referCost.Contains("重复计算"))
                                {
                                    // Headings are written only when msg is empty. If a unit-flag
                                    // mismatch was reported first, this second heading never
                                    // appears and these lines fall under the first heading.
                                    if (string.IsNullOrEmpty(msg.ToString()))
                                    {
                                        msg.AppendLine("检查项目是否计算季节性施工措施费与单价措施中是否已计算冬雨季施工增加费不一致：");
                                    }
                                    msg.Append("单位工程编号：" + item.Bh + "\t");
                                    msg.Append("单位工程名称：" + item.Mc + "\t");
                                    msg.Append("项目是否计算季节性施工措施费：" + jsfsBz + "\t");
                                    msg.Append("单价措施序号：" + djcs.Fydm + "\t");
                                    msg.AppendLine("措施项目费用中是否已计算冬雨季施工增加费：" + referCost);
                                }
                            }
                        }

                        // Skips the "否" branch, so a project flag containing both words is checked
                        // only against "是".
                        continue;
                    }

                    // Mirrors the branch above with "否" as the expected value; the "重复计算"
                    // exemption applies here too.
                    if (jsfsBz.Contains("否"))
                    {
                        string dkBZ = item.DicData["p_sfsgfa"];
                        if (!dkBZ.Contains("否"))
                        {
                            if (string.IsNullOrEmpty(msg.ToString()))
                            {
                                msg.AppendLine("检查单位工是否按照《季节性施工措施费定额》计算措施费与项目是否计算季节性施工措施费不一致：");
                            }
                            msg.Append("单位工程编号：" + item.Bh + "\t");
                            msg.Append("单位工程名称：" + item.Mc + "\t");
                            msg.Append("项目是否计算季节性施工措施费：" + jsfsBz + "\t");
                            msg.AppendLine("单位工是否按照《季节性施工措施费定额》计算措施费：" + dkBZ);

                        }
                        //检查单价措施明细
                        foreach (var jjcx in item.ListJjcx)
                        {
                            foreach (var djcs in jjcx.Children)
                            {
                                string referCost = djcs.DicData["是否已计算冬雨季施工增加费"];
                                if (!referCost.Contains("否") && !referCost.Contains("重复计算"))
                                {
                                    if (string.IsNullOrEmpty(msg.ToString()))
                                    {
                                        msg.AppendLine("检查项目是否计算季节性施工措施费与单价措施中是否已计算冬雨季施工增加费不一致：");
                                    }
                                    msg.Append("单位工程编号：" + item.Bh + "\t");
                                    msg.Append("单位工程名称：" + item.Mc + "\t");
                                    msg.Append("项目是否计算季节性施工措施费：" + jsfsBz + "\t");
                                    msg.Append("单价措施序号：" + djcs.Fydm + "\t");
                                    msg.AppendLine("措施项目费用中是否已计算冬雨季施工增加费：" + referCost);
                                }
                            }
                        }
                    }
                }
            }
            return msg.ToString();
        }

        /// <summary>
        ///  检查模数和栋号 
        /// </summary>
        /// <returns></returns>
        public string CheckClMx()
        {
            // filter has two ';' groups of four comma fields: the first describes the 模数 records
            // and the second the 栋号 records. prop lists the keys whose values must match between
            // paired records.
            string[] item_msds = filter.Split(new char[] { ';' });
            string[] msds_sh = item_msds[0].Split(new char[] { ',' });
            string[] msds_dh = item_msds[1].Split(new char[] { ',' });
            string[] checkfilter = prop.Split(new char[] { ',' });

            EnumDataType msds_dataType = (EnumDataType)Enum.Parse(typeof(EnumDataType), msds_sh[0]);
            DataCommon msds_da = new DataCommon();
            // Index 2 and index 3 of each group must exist, or an IndexOutOfRangeException is
            // thrown before any unit is read.
            List<string> msds_dataTypeStr = (from o in msds_sh[2].Split(new char[] { ':' }) select o).ToList<string>();

            EnumDataType dhds_dataType = (EnumDataType)Enum.Parse(typeof(EnumDataType), msds_dh[0]);
            List<string> dhds_dataTypeStr = (from o in msds_dh[2].Split(new char[] { ':' }) select o).ToList<string>();

            StringBuilder msg = new StringBuilder();

            foreach (Dwgc dw in xm.gGcList)
            {
                if (dw.Lb == 3)
                {
                    List<QingBiaoData> lst_msds = msds_da.GetDataList(dw, msds_dataType, msds_sh[1], msds_dataTypeStr);
                    List<QingBiaoData> lst_dhds = msds_da.GetDataList(dw, dhds_dataType, msds_dh[1], dhds_dataTypeStr);
                    string dataType_checkType = GetCheckType(msds_dataType);
                    string dataType_checkType_dh = GetCheckType(dhds_dataType);

                    // Every record of one list is compared with every record of the other, so the
                    // work grows as the product of their sizes. Two records are paired when each
                    // group's fourth-field key holds the same value.
                    foreach (var msds in lst_msds)
                    {
                        foreach (var dhds in lst_dhds)
                        {
                            //匹配到 栋号和模数相等
                            if (msds.DicData[msds_sh[3]] == dhds.DicData[msds_dh[3]])
                            {
                                // Each differing key yields its own line, so a pair that disagrees
                                // on two keys is listed twice. The heading is written once for the
                                // whole project and names only the first differing key.
                                foreach (string ck in checkfilter)
                                {
                                    //检查不相等内容
                                    if (msds.DicData[ck] != dhds.DicData[ck])
                                    {
                                        if (string.IsNullOrEmpty(msg.ToString()))
                                        {
                                            msg.AppendLine(dataType_checkType + "属性" + dataType_checkType_dh + "属性" + msds_sh[3] + "同" + ck + "不一致：");
                                        }
                                        msg.Append("单位工程编号：" + dw.Bh + "\t");
                                        msg.Append("单位工程名称：" + dw.Mc + "\t");
                                        msg.Append("模数/栋数号编号：" + msds.DicData[msds_sh[3]] + "\t");
                                        msg.Append(dataType_checkType + "名称:" + msds.Mc + "\t");
                                        msg.AppendLine(dataType_checkType_dh + "名称:" + dhds.Mc);
                                    }

                                }
                            }
                        }
                    }
                }
            }
            return msg.ToString();
        }

        /// <summary>
        /// 检查前分部标志
        /// </summary>
        /// <returns></returns>
        public string CheckQfbz()
        {
            StringBuilder msg = new StringBuilder();

            foreach (Dwgc item in xm.gGcList)
            {
                if (item.Lb == 3)
                {
                    // Collects the DIC_REFEREE_1000 value of every measure child except "是".
                    // Duplicates are kept, so a flag used by three children is present three times
                    // and can be reported three times by CheckQfid.
                    List<string> lstJjcx = new List<string>();
                    foreach (var jjcx in item.ListJjcx)
                    {
                        foreach (var djcs in jjcx.Children)
                        {
                            if (djcs.DicData[DbConield.DIC_REFEREE_1000] != "是")
                            {
                                lstJjcx.Add(djcs.DicData[DbConield.DIC_REFEREE_1000]);
                            }
                        }
                    }
                    // Builds the distinct QfIDs of the NCT records, again excluding "是". The
                    // dictionary serves only as a set and is replaced for each of the four record
                    // types.
                    Dictionary<string, string> dicNct = new Dictionary<string, string>();
                    foreach (var ddj in item.ListQtxmEx.Where(o => o.DataType == EnumDataType.NCT))
                    {
                        if (!dicNct.ContainsKey(ddj.QfID) && ddj.QfID != "是")
                        {
                            dicNct.Add(ddj.QfID, "");
                        }
                    }
                    List<string> lstNct = dicNct.Keys.ToList();

                    dicNct = new Dictionary<string, string>();
                    foreach (var ddj in item.ListQtxmEx.Where(o => o.DataType == EnumDataType.BGCT))
                    {
                        if (!dicNct.ContainsKey(ddj.QfID) && ddj.QfID != "是")
                        {
                            dicNct.Add(ddj.QfID, "");
                        }
                    }
                    List<string> lstBGCT = dicNct.Keys.ToList();


                    dicNct = new Dictionary<string, string>();
                    foreach (var ddj in item.ListQtxmEx.Where(o => o.DataType == EnumDataType.ZE))
                    {
                        if (!dicNct.ContainsKey(ddj.QfID) && ddj.QfID != "是")
                        {
                            dicNct.Add(ddj.QfID, "");
                        }
                    }
                    List<string> lstZe = dicNct.Keys.ToList();

                    dicNct = new Dictionary<string, string>();
                    foreach (var ddj in item.ListQtxmEx.Where(o => o.DataType == EnumDataType.ZEDAN))
                    {
                        if (!dicNct.ContainsKey(ddj.QfID) && ddj.QfID != "是")
                        {
                            dicNct.Add(ddj.QfID, "");
                        }
                    }
                    List<string> lstDZE = dicNct.Keys.ToList();
                    // Each record type is compared in both directions against the measure flags.
                    // No heading is written; every finding is a self-contained line naming the
                    // unit and the record type.
                    CheckQfid(lstJjcx, lstNct, "内场碎石", item.Mc, msg);
                    CheckQfid(lstJjcx, lstZe, "子目", item.Mc, msg);
                    CheckQfid(lstJjcx, lstBGCT, "补给场土", item.Mc, msg);
                    CheckQfid(lstJjcx, lstDZE, "单子目", item.Mc, msg);

                }
            }

            return msg.ToString();
        }

        /// <summary>
        /// 检查前分部是否下的所有 检查记录没有遗漏
        /// </summary>
        /// <param name="Qfbzlist"></param>
        /// <param name="checklist"></param>
        /// <param name="checktype"></param>
        /// <param name="dwgcmc"></param>
        /// <param name="result"></param>
        public void CheckQfid(List<string> Qfbzlist, List<string> checklist, string checktype, string dwgcmc, StringBuilder result)
        {
            // Returns without output when both lists are empty; otherwise the rest of the method
            // reports a two-way set difference.
            if ((Qfbzlist == null && checklist == null) || (Qfbzlist.Count == 0 && checklist.Count == 0)) return;
            // When both arguments are the same list object they cannot differ, so nothing is
            // reported.
            if (Qfbzlist == checklist) return;
            // When exactly one side is empty, every item of the other side is reported in a single
            // pass and the method returns.
            if (Qfbzlist.Count == 0 || checklist.Count == 0)
            {

                if (checklist.Count == 0)
                {
                    foreach (var item in Qfbzlist)
                    {
                        result.Append("单位工程:" + dwgcmc + "\t");
                        result.Append("检查" + checktype + "没有用这个前分部(标志):" + item + "\t");
                        result.Append("检查" + checktype + "\t" + Environment.NewLine);
                    }
                }

                if (Qfbzlist.Count == 0)
                {
                    foreach (var item in checklist)
                    {
                        result.Append("单位工程:" + dwgcmc + "\t");
                        result.Append("检查" + checktype + "用了清单没有的前分部(标志):" + item + "\t");
                        result.Append("检查" + checktype + "\t" + Environment.NewLine);
                    }
                }
                return;
            }
            // For example, Qfbzlist [A, B] and checklist [B, C] report A as a flag no record uses,
            // and C as a record flag absent from the measure list; B matches and is silent.
            // List.Contains is a linear scan, so the cost is the product of the two lengths.
            foreach (var item in Qfbzlist)
            {
                if (!checklist.Contains(item))
                {
                    result.Append("单位工程:" + dwgcmc + "\t");
                    result.Append("检查" + checktype + "没有用这个前分部(标志):" + item + "\t");
                    result.Append("检查" + checktype + "\t" + Environment.NewLine);
                }
            }

            foreach (var item in checklist)
            {
                if (!Qfbzlist.Contains(item))
                {
                    result.Append("单位工程:" + dwgcmc + "\t");
                    result.Append("检查" + checktype + "用了清单没有的前分部(标志):" + item + "\t");
                    result.Append("检查" + checktype + "\t" + Environment.NewLine);
                }
            }

        }

        /// <summary>
        /// 检查措施项目类别是否重复
        /// </summary>
        /// <returns></returns>
        public string CheckAqwmf()
        {
            StringBuilder msg = new StringBuilder();

            foreach (Dwgc item in xm.gGcList)
            {
                if (item.Lb == 3)
                {
                    // Uses the same flag collection as CheckQfbz, duplicates included, so a flag
                    // listed twice has its measure group scanned twice.
                    List<string> lstJjcx = new List<string>();
                    foreach (var jjcx in item.ListJjcx)
                    {
                        foreach (var djcs in jjcx.Children)
                        {
                            if (djcs.DicData[DbConield.DIC_REFEREE_1000] != "是")
                            {
                                lstJjcx.Add(djcs.DicData[DbConield.DIC_REFEREE_1000]);
                            }
                        }
                    }

                    //检查工程措施费项目清单
                    foreach (string item_J in lstJjcx)
                    {
                        // Created fresh for each flag, so the same category under two different
                        // flags does not count as a repeat.
                        Dictionary<string, string> dic_csgsx = new Dictionary<string, string>();
                        foreach (var csxm in item.ListCsxm.Where(o => o.DataType == EnumDataType.PJS && o.QfID == item_J))
                        {
                            //判断当前措施费项目下项目类别不能有重复
                            if (csxm.Xmlb == "1" || csxm.Xmlb == "10" || csxm.Xmlb == "15" || csxm.Xmlb == "17" || csxm.Xmlb == "60")
                            {
                                if (!dic_csgsx.ContainsKey(csxm.Xmlb))
                                {
                                    dic_csgsx.Add(csxm.Xmlb, "");
                                }
                                else
                                {
                                    // The heading is written once, while msg is still empty.
                                    if (string.IsNullOrEmpty(msg.ToString()))
                                    {
                                        msg.AppendLine("检查项目类别类别重复:");
                                    }
                                    msg.Append("单位工程编号：" + item.Bh + "\t");
                                    msg.Append("单位工程名称：" + item.Mc + "\t");
                                    msg.Append("前分部编号(标志)：" + item_J + "\t");
                                    msg.Append("措施项目名称：" + csxm.Bh + "\t");
                                    msg.Append("措施项目类别：" + csxm.Xmlb + "\t");
                                    msg.AppendLine("措施项目名称：" + csxm.Mc);
                                }
                            }
                        }
                    }

                }
            }
            return msg.ToString();
        }

        /// <summary>
        /// 检查编码是否重复
        /// </summary>
        /// <returns></returns>
        public string CheckDuplicateKeys()
        {
            StringBuilder msg = new StringBuilder();
            // Each ';' group is a four-field table rule; its fourth field names the key whose
            // value must be unique.
            string[] matchString = filter.Split(new char[] { ';' });//过滤规则
            // Shared across all groups and all units, so a value counts as repeated even when the
            // two records come from different units or different rule groups.
            Dictionary<string, QingBiaoData> dicQdbm = new Dictionary<string, QingBiaoData>();

            for (int i = 0; i < matchString.Length; i++)
            {
                string[] tableDepict = matchString[i].Split(new char[] { ',' });//表定义描述
                EnumDataType dataType = (EnumDataType)Enum.Parse(typeof(EnumDataType), tableDepict[0]);
                DataCommon da = new DataCommon();
                List<string> dataTypeStr = (from o in tableDepict[2].Split(new char[] { ':' }) select o).ToList<string>();
                bool bcheckType = false;
                foreach (Dwgc dw in xm.gGcList)
                {
                    if (dw.Lb == 3)
                    {
                        foreach (QingBiaoData data in da.GetDataList(dw, dataType, tableDepict[1], dataTypeStr))
                        {
                            // The first record with a value is stored and not reported; only later
                            // ones are. Three records sharing one value therefore give two lines.
                            if (!dicQdbm.ContainsKey(data.DicData[tableDepict[3]]))
                            {
                                dicQdbm.Add(data.DicData[tableDepict[3]], data);
                            }
                            else
                            {
                                // bcheckType is reset for each group, so every group that finds a
                                // repeat gets its own heading.
                                if (!bcheckType)
                                {
                                    msg.AppendLine(GetCheckType(dataType) + "属性" + tableDepict[3] + "存在重复：");
                                    bcheckType = true;
                                }
                                msg.Append("单位工程编号：" + dw.Bh + "\t");
                                msg.Append("单位工程名称：" + dw.Mc + "\t");
                                msg.Append("编号：" + data.Bh + "\t");
                                msg.AppendLine("名称:" + data.Mc);
                            }
                        }
                    }
                }
            }
            return msg.ToString();
        }

        /// <summary>
        /// 检查精度
        /// </summary>
        /// <returns></returns>
        public string CheckPrecision()
        {
            StringBuilder msg = new StringBuilder();

            foreach (Dwgc dw in xm.gGcList)
            {
                if (dw.Lb == 3)
                {
                    // The rule groups are parsed again for every unit. bcheckType is reset per
                    // group and per unit, so the heading can repeat once for each unit.
                    foreach (string item in filter.Split(new char[] { ';' }))
                    {
                        string[] tableDepict = item.Split(new char[] { ',' });//表定义描述
                        EnumDataType dataType = (EnumDataType)Enum.Parse(typeof(EnumDataType), tableDepict[0]);
                        DataCommon da = new DataCommon();
                        List<string> dataTypeStr = (from o in tableDepict[2].Split(new char[] { ':' }) select o).ToList<string>();
                        List<QingBiaoData> lstC = da.GetDataList(dw, dataType, tableDepict[1], dataTypeStr);
                        bool bcheckType = false;
                        //检查
                        foreach (QingBiaoData data in lstC)
                        {
                            //检查多选小数点
                            if (!string.IsNullOrEmpty(precision))
                            {
                                decimal deciObj;
                                // Values that do not parse as decimal are skipped rather than
                                // reported.
                                if (decimal.TryParse(data.DicData[tableDepict[3]], out deciObj))
                                {
                                    int boItem = 0;
                                    // A non-numeric precision leaves boItem at 0, so values must
                                    // then be whole numbers. Math.Round accepts only 0 to 28
                                    // decimals and throws outside that range.
                                    int.TryParse(precision, out boItem);
                                    // Any digit beyond the allowed places makes the difference
                                    // nonzero. With precision "2", 3.456 rounds to 3.46 and leaves
                                    // -0.004, which is reported; 3.45 and 3.4 leave 0 and pass.
                                    decimal re = deciObj - Math.Round(deciObj, boItem);
                                    if (re != 0)
                                    {
                                        if (!bcheckType)
                                        {
                                            msg.AppendLine(GetCheckType(dataType) + "小数点仅能保留" + precision + "位");
                                            bcheckType = true;
                                        }
                                        if (dw != null)
                                        {
                                            msg.Append("单位工程编号：" + dw.Bh + "\t");
                                            msg.Append("单位工程名称：" + dw.Mc + "\t");
                                            // Identification codes are printed only when the
                                            // record has them and they are non-empty.
                                            if (data.DicData.ContainsKey("p_qdbm") && !string.IsNullOrEmpty(data.DicData["p_qdbm"]))
                                            {
                                                msg.Append("清单编码：" + data.DicData["p_qdbm"] + "\t");
                                            }
                                            if (data.DicData.ContainsKey("p_qmbm") && !string.IsNullOrEmpty(data.DicData["p_qmbm"]))
                                            {
                                                msg.Append("清目编码：" + data.DicData["p_qmbm"] + "\t");
                                            }
                                            if (data.DicData.ContainsKey("p_zmh") && !string.IsNullOrEmpty(data.DicData["p_zmh"]))
                                            {
                                                msg.Append("子目号：" + data.DicData["p_zmh"] + "\t");
                                            }
                                        }
                                        msg.AppendLine("当前测量值：" + data.DicData[tableDepict[3]]);
                                    }
                                }
                            }
                        }
                    }
                }

            }
            return msg.ToString();
        }


        /// <summary>
        /// 检查清单和其它项目
        /// </summary>
        /// <returns></returns>
        public string CheckQtxmMx()
        {
            StringBuilder msg = new StringBuilder();

            foreach (Dwgc dw in xm.gGcList)
            {
                if (dw.Lb == 3)
                {
                    // Collects the distinct QfIDs of the unit's other-item records, skipping "是",
                    // in first-seen order.
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    foreach (var item in dw.ListQtxm)
                    {
                        if (!dic.ContainsKey(item.QfID) && item.QfID != "是")
                        {
                            dic.Add(item.QfID, "");
                        }
                    }
                    List<string> lstq = dic.Keys.ToList();

                    // Two pairs of Xmlb codes are compared for each flag, each pair with its own
                    // label and its own heading.
                    CheckQtxmMx(lstq, dw, "1", "10", "工程建设其他费用", msg);

                    CheckQtxmMx(lstq, dw, "60", DbConield.GOOD_310, "专业工程暂估价", msg);

                }
            }

            return msg.ToString();
        }

        /// <summary>
        /// For each flag in lstq, sums the Hj of records whose Xmlb is planType and of records
        /// whose Xmlb is goodType, then reports a flag whose two totals differ. A flag with no
        /// goodType record is skipped even when its planType total is nonzero.
        /// </summary>
        private void CheckQtxmMx(List<string> lstq, Dwgc dw, string planType, string goodType, string wx, StringBuilder msg)
        {
            bool b = true;
            foreach (string item in lstq)
            {
                decimal hjPlan = 0;
                decimal hjGood = 0;

                bool bGood = false;

                foreach (var item1 in dw.ListQtxm)
                {
                    // A record is counted at most once; it is counted as plan when its Xmlb equals
                    // planType.
                    if (item1.QfID == item && item1.Xmlb == planType)
                    {
                        hjPlan += item1.Hj;
                    }
                    else
                    {
                        if (item1.QfID == item && item1.Xmlb == goodType)
                        {
                            bGood = true;

                            hjGood += item1.Hj;
                        }
                    }

                }
                // For example, flag F with planType rows of 100 and 50 and one goodType row of 140
                // gives hjPlan 150 against hjGood 140, so F is reported.
                if (bGood)
                {
                    if (hjPlan != hjGood)
                    {
                        // b limits the heading to one per call, which means one per unit and type
                        // pair.
                        if (b)
                        {

                            msg.AppendLine(wx + "项目合计不等：" + wx + "清单合计不等：");
                            b = false;
                        }
                        if (dw != null)
                        {
                            msg.Append("单位工程编号：" + dw.Bh + "\t");
                            msg.Append("单位工程名称：" + dw.Mc + "\t");
                            msg.Append("前分部编号(标志)：" + item + "\t");
                            msg.Append(wx + "清单合计：" + hjPlan + "\t");
                            msg.AppendLine(wx + "项目合计：" + hjGood + "\t");
                        }
                    }
                }

            }
        }



        /// <summary>
        /// 检查工程量清单暂估价材料设置主材：暂估价金额为零
        /// </summary>
        /// <returns></returns>
        public string CheckTotalsAgainstRecords()
        {
            StringBuilder msg = new StringBuilder();
            // Each ';' group is a table rule; the records from all groups of a unit are pooled
            // into one total.
            string[] matchString = filter.Split(new char[] { ';' });//过滤规则

            foreach (Dwgc dw in xm.gGcList)
            {
                if (dw.Lb == 3)
                {
                    decimal sumz = 0;//工程量清单中暂估价材料的价格总和
                    decimal sums = 0;//人材机汇总中匹配项的价格总和
                    DataCommon da = new DataCommon();
                    bool bcheckType = false;
                    //遍历当前单位工程下全部本工料机
                    List<QingBiaoData> listQdbm = new List<QingBiaoData>();
                    for (int i = 0; i < matchString.Length; i++)
                    {
                        string[] tableDepict = matchString[i].Split(new char[] { ',' });//表定义描述
                        EnumDataType dataType = (EnumDataType)Enum.Parse(typeof(EnumDataType), tableDepict[0]);
                        List<string> dataTypeStr = (from o in tableDepict[2].Split(new char[] { ':' }) select o).ToList<string>();
                        List<QingBiaoData> lstC = da.GetDataList(dw, dataType, tableDepict[1], dataTypeStr);
                        foreach (QingBiaoData qc in lstC)
                        {

                            decimal sumzg = 0;
                            // A price that fails to parse counts as 0, so that record adds nothing
                            // and is not listed.
                            decimal.TryParse(qc.DicData[DbConield.DIC_ZGJJJ_314], out sumzg);
                            // For example, price 12 and quantity 5 add 60 to sumz and put the
                            // record on the report list; a quantity of 0 leaves the record out.
                            decimal sumzz = sumzg * qc.Sl;
                            sumz += sumzz;
                            if (sumzz != 0)
                            {
                                listQdbm.Add(qc);
                            }
                        }
                    }

                    int id = 0;
                    bool sQdbm = false;
                    string scbb = "";
                    // When summary detail rows exist, id counts the main-material rows
                    // (DIC_MAIMATERIAL_316 equal to "是") and sums takes their Hj. Otherwise id
                    // counts the XTZJFW records, and sQdbm marks sums as not applicable.
                    if (dw.ListRcjhzMx.Count != 0)
                    {
                        var lstMain = dw.ListRcjhzMx.Where(o => o.DicData[DbConield.DIC_MAIMATERIAL_316] == "是");
                        id = lstMain.Count();
                        foreach (var item in lstMain)
                        {
                            // Hj values are added until the total first becomes nonzero, so sums
                            // holds the first nonzero main-material Hj, or 0 when all of them are
                            // zero.
                            if (sums != 0) break;
                            sums += item.Hj;
                        }
                    }
                    else
                    {
                        id = dw.ListQtxmEx.Where(o => o.DataType == EnumDataType.XTZJFW).Count();
                        sQdbm = true;
                    }
                    // This label affects only the heading text.
                    if (sQdbm) scbb = "所有工料机";
                    else scbb = "本工料机机";

                    // A unit is reported when it has estimated-price materials (sumz nonzero) but
                    // no counterpart. That means there are no main-material or XTZJFW rows at all,
                    // or there are detail rows whose main materials all have a zero Hj.
                    if (sumz != 0)
                    {
                        if (id == 0 || (!sQdbm && sums == 0))
                        {
                            // bcheckType is local to the unit, so each reported unit repeats the
                            // heading.
                            if (!bcheckType)
                            {
                                msg.AppendLine("检查" + scbb + "暂估价为零 & 工程量清单中无项(人材机合计表无清单项):\t单位工程编号\t单位工程名称\t暂估价类别\t暂估价材料编号\t暂估价材料单价\t暂估价材料数量");
                                bcheckType = true;
                            }
                            if (dw != null)
                            {
                                foreach (var item in listQdbm)
                                {
                                    msg.Append("单位工程编号：" + dw.Bh + "\t单位工程名称：" + dw.Mc + "\t");
                                    // A Cslb of 2 is labelled as a 人材机 record; every other value
                                    // is labelled as a 工程量清单 record.
                                    if (item.Cslb == 2)
                                    {
                                        msg.Append("暂估价类别：人材机表\t");
                                    }
                                    else
                                    {
                                        msg.Append("暂估价类别：工程量清单表\t");
                                    }
                                    msg.Append("暂估价材料编号:" + item.Bh + "\t");
                                    msg.Append("暂估价材料单价:" + item.DicData[DbConield.DIC_ZGJJJ_314] + "\t");
                                    msg.AppendLine("暂估价材料数量:" + item.Sl + "\t");
                                }


                            }

                        }

                    }

                }

            }
            return msg.ToString();
        }

        /// <summary>
        /// 父子项目质量检查
        /// </summary>
        /// <returns></returns>
        public string CheckParentChild()
        {
            // filter describes the parent records, and its fourth field is the key read on each
            // child. prop lists the values a child may hold.
            string[] opMatch = filter.Split(new char[] { ',' });//过滤规则
            string[] compareWhich = prop.Split(new char[] { ',' });//比较值

            string childCheckAtt = opMatch[3];
            EnumDataType parentDataType = (EnumDataType)Enum.Parse(typeof(EnumDataType), opMatch[0]);
            DataCommon da = new DataCommon();
            List<string> dataTypeStr = (from o in opMatch[2].Split(new char[] { ':' }) select o).ToList<string>();

            StringBuilder msg = new StringBuilder();
            //检查
            foreach (Dwgc dw in xm.gGcList)
            {
                if (dw.Lb == 3)
                {
                    //获得该工程父项目
                    List<QingBiaoData> listParent = da.GetDataList(dw, parentDataType, opMatch[1], dataTypeStr);
                    foreach (var parent in listParent)//该单位工程下所有父
                    {
                        // checkSon appends to msg directly, so its return value is not needed
                        // here.
                        checkSon(dw, parent, childCheckAtt, compareWhich, msg);
                    }

                }
            }
            return msg.ToString();
        }
        /// <summary>
        /// 检查子项目质量
        /// </summary>
        /// <param name="dw"></param>
        /// <param name="parent"></param>
        /// <param name="childCheckAtt"></param>
        /// <param name="compareWhich"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        private string checkSon(Dwgc dw, QingBiaoData parent, string childCheckAtt, string[] compareWhich, StringBuilder msg)
        {
            bool bJs = false;
            List<QingBiaoData> sonList = parent.Children;
            // Keeps the children whose childCheckAtt value equals none of compareWhich, filtering
            // once for each allowed value. For example, allowed values "A,B" and children valued
            // A, C, B leave only C. The method returns the whole accumulated msg text.
            foreach (string s in compareWhich)
            {
                //筛选出属性值不等于比较值的子项目
                sonList = (from o1 in sonList
                           where o1.DicData[childCheckAtt] != s
                           select o1).ToList<QingBiaoData>();
            }

            // The heading is written per parent, and only when that parent has offending children.
            if (sonList.Count() > 0)
            {
                if (!bJs)
                {
                    msg.AppendLine(parent.Mc + "含有不属于自己权属的项目：");
                    bJs = true;
                }
                foreach (var son in sonList)//具体子项目
                {
                    if (dw != null)
                    {
                        msg.Append("单位工程编号：" + dw.Bh + "\t");
                        msg.Append("单位工程名称：" + dw.Mc + "\t");
                        msg.Append("前分部编号(标志)：" + son.QfID + "\t");
                        msg.Append("项目编码：" + son.Xh + "\t");
                        msg.AppendLine("项目名:" + son.Mc);
                    }
                }
            }
            return msg.ToString();
        }

        /// <summary>
        /// 检查不准包含某个规定的项目
        /// </summary>
        /// <returns></returns>
        public string CheckContains()
        {
            bool bParentState = false;
            string[] opMatch = filter.Split(new char[] { ',' });//过滤规则
            // checkConent holds the accepted values separated by ':'. Each is normalized with
            // ToHalfWidth and kept in a set, and values that become equal after normalization
            // collapse into one entry.
            string[] parentMatch = checkConent.Split(new char[] { ':' });//父类匹配规则
            EnumDataType dataType = (EnumDataType)Enum.Parse(typeof(EnumDataType), opMatch[0]);
            string checkType = GetCheckType(dataType);
            DataCommon da = new DataCommon();
            List<string> dataTypeStr = (from o in opMatch[2].Split(new char[] { ':' }) select o).ToList<string>();

            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (string item in parentMatch)
            {
                string pStr = ToHalfWidth(item);
                if (!dic.ContainsKey(pStr))
                {
                    dic.Add(pStr, pStr);
                }
            }

            StringBuilder msg = new StringBuilder();
            //检查
            foreach (Dwgc dw in xm.gGcList)
            {
                if (dw.Lb == 3)
                {
                    List<QingBiaoData> lstC = da.GetDataList(dw, dataType, opMatch[1], dataTypeStr);
                    foreach (QingBiaoData data in lstC)
                    {
                        // Each record's prop value is normalized the same way and reported when it
                        // is absent from the set. So "（a）" matches "(a)", and whitespace inside
                        // either value is ignored.
                        if (!dic.ContainsKey(ToHalfWidth(data.DicData[prop])))
                        {
                            // A single heading is written for the whole project.
                            if (!bParentState)
                            {
                                msg.AppendLine(checkType + "不准包含指定内容：");
                                bParentState = true;
                            }
                            if (dw != null)
                            {
                                msg.Append("单位工程编号：" + dw.Bh + "\t");
                                msg.Append("单位工程名称：" + dw.Mc + "\t");
                                msg.AppendLine("不准包含的内容：" + data.DicData[prop]);
                            }
                        }
                    }
                }

            }
            return msg.ToString();
        }




        /// <summary>
        /// 得到检查类型
        /// </summary>
        /// <returns></returns>
        public string GetCheckType(EnumDataType dt)
        {
            // Returns the report label for a record type. Any type not listed here gives an empty
            // string, so the heading then starts directly with its fixed text. QS and ZMBH both
            // map to 子目, and JJJC and DDJ share one label.
            string checkType = "";
            switch (dt)
            {
                case EnumDataType.WJGF:
                    checkType = "瓦基粗砾";
                    break;
                case EnumDataType.JZW:
                    checkType = "建筑物";
                    break;
                case EnumDataType.PJS:
                    checkType = "由拆";
                    break;
                case EnumDataType.DZJCLFW:
                    checkType = "建筑物调整范围材料";
                    break;
                case EnumDataType.YSJZLFW:
                    checkType = "运输机施工建筑物量范围";
                    break;
                case EnumDataType.SJCDLFW:
                    checkType = "寿基垫层量范围";
                    break;
                case EnumDataType.MZZKFW:
                    checkType = "门(窗)制作框调整范围";
                    break;
                case EnumDataType.QS:
                    checkType = "子目";
                    break;
                case EnumDataType.BJZKFW:
                    checkType = "工程建设其他费用";
                    break;
                case EnumDataType.XTZJFW:
                    checkType = "细木制作件调整范围";
                    break;
                case EnumDataType.YJXSLFW:
                    checkType = "桩钢筋急年里调整范";
                    break;
                case EnumDataType.ZEDAN:
                    checkType = "单定价";
                    break;
                case EnumDataType.ZSCLFW:
                    checkType = "桩身长度列调整范";
                    break;
                case EnumDataType.ZTTPCLFW:
                    checkType = "铸铁通瓶材料调整范围";
                    break;
                case EnumDataType.ZGFZCLFW:
                    checkType = "座钢仿制材料调整范围";
                    break;
                case EnumDataType.GCYL:
                    checkType = "工程量";
                    break;
                case EnumDataType.ZMBH:
                    checkType = "子目";
                    break;
                case EnumDataType.GLJ:
                    checkType = "工料机";
                    break;
                case EnumDataType.CX:
                    checkType = "厂商信息表";
                    break;
                case EnumDataType.JFCS:
                    checkType = "计费参数";
                    break;
                case EnumDataType.CLJG:
                    checkType = "材料价格";
                    break;
                case EnumDataType.JJJC:
                case EnumDataType.DDJ:
                    checkType = "机价机差";
                    break;
                case EnumDataType.T5_LY_BGGDWEC:
                    checkType = "变更工程单位估价表";
                    break;
                case EnumDataType.T5_LY_HZBDJSDZBGB:
                    checkType = "合价政变单定价数对应表";
                    break;
            }
            return checkType;
        }


        /// <summary>
        /// 将全角转换为半角符号
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string ToHalfWidth(string str)
        {
            // Null or empty input gives "", so callers never receive null.
            if (String.IsNullOrEmpty(str)) return "";
            var length = str.Length;
            // Characters are only dropped, never added, so a buffer the length of the input is
            // always large enough.
            var output = new char[length];
            int outi = 0;
            for (int i = 0; i < length; i++)
            {
                char ch = str[i];
                // Drops CR, LF, tab, the ASCII space and the ideographic space (12288, U+3000)
                // entirely instead of converting them.
                if (ch == '\r' || ch == '\n' || ch == '\t' || ch == ' ' || ch == (char)12288)
                {
                    continue;
                }
                // Only these fullwidth punctuation marks are mapped, with both '。' and '．'
                // becoming '.'; fullwidth letters and digits pass through unchanged. For example,
                // "（甲）， 乙" becomes "(甲),乙".
                switch (ch)
                {
                    case '，': ch = ','; break;
                    case '。':
                    case '．': ch = '.'; break;
                    case '：': ch = ':'; break;
                    case '？': ch = '?'; break;
                    case '（': ch = '('; break;
                    case '）': ch = ')'; break;
                }
                output[outi++] = ch;
            }
            // Only the first outi characters of the buffer hold output; the rest of the buffer is
            // ignored.
            return new String(output, 0, outi);
        }

    }
}
