/*
 * Runs a series of data checks over an imported project and returns each check's findings as
 * Chinese report text, which is empty when nothing is found. The constructor only stores the
 * project and the configuration strings. Each string-returning Check method reads the part of that
 * configuration it needs, walks zbXm.gGcList, and considers only unit projects whose Lb is 3.
 * DataCommon.GetDataList supplies the records a filter spec selects, and GetCheckType turns the
 * spec's data type into the label used in report headers. CheckQfbz and CheckQtxmMx pass
 * per-category comparisons to CheckQfid and CheckZljeAndZgj, which write into the caller's
 * StringBuilder.
 */
namespace Alvorio.ImportDB
{
    using DataBaseInterFace;
    using DataBaseInterFace.Model;
    using UnitProject = DataBaseInterFace.Model.Dwgc;  // the unit project is the model's Dwgc
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    public class CheckDataExOther
    {
        /// <summary>
        /// Comma-separated substrings. Only CheckContainsValue reads it, testing each one against a
        /// record field.
        /// </summary>
        private string checkConent;
        /// <summary>
        /// One or more specs separated by ';'. Each spec has comma-separated fields: [0] an
        /// EnumDataType name, [1] passed to GetDataList, [2] a ':'-separated list passed to
        /// GetDataList, and [3] the DicData key the check compares or prints.
        /// </summary>
        private string filter;
        private string folder_config;
        /// <summary>
        /// Number of allowed decimal places as text. It is read only by CheckPrecision.
        /// </summary>
        private string precision;
        /// <summary>
        /// Comma-separated DicData keys that CheckClMx compares between matched records.
        /// </summary>
        private string prop;
        private XmData zbXm;

        /// <summary>
        /// Stores the arguments without parsing them. A malformed filter or an unknown enum name
        /// therefore surfaces only when a check runs, as an exception from Split indexing or
        /// Enum.Parse.
        /// </summary>
        public CheckDataExOther(XmData zbXm, string folder_config, string filter, string checkConent, string precision, string prop)
        {
            this.zbXm = zbXm;
            this.folder_config = folder_config;
            this.filter = filter;
            this.checkConent = checkConent;
            this.precision = precision;
            this.prop = prop;
        }

        /// <summary>
        /// Collects the non-"0" Fydm values from the children of ListJjcx. For each of those fee
        /// IDs, it looks at the Cs-type items in ListCsxm with that QfID and reports every repeat
        /// of an Xmlb between "1" and "5". For example, items with Xmlb 1, 2, 1 under one ID
        /// produce one line, for the second "1".
        /// </summary>
        public string CheckAqwmf()
        {
            StringBuilder sb = new StringBuilder();
            foreach (UnitProject gc in this.zbXm.gGcList)
            {
                if (gc.Lb != 3)
                {
                    continue;
                }
                // This list keeps every occurrence and is not deduplicated, so an ID that occurs
                // twice is scanned twice.
                List<string> qfidlist = new List<string>();
                foreach (QingBiaoData qdData in gc.ListJjcx)
                {
                    foreach (QingBiaoData qdDataChild in qdData.Children)
                    {
                        if (qdDataChild.DicData["Fydm"] != "0")
                        {
                            qfidlist.Add(qdDataChild.DicData["Fydm"]);
                        }
                    }
                }
                foreach (string qfid in qfidlist)
                {
                    // A new set is created for each fee ID, so the same Xmlb under two different
                    // IDs is not a repeat.
                    Dictionary<string, string> qfidLbList = new Dictionary<string, string>();
                    foreach (QingBiaoData qdDataEx in from o in gc.ListCsxm
                                                      where o.DataType == EnumDataType.Cs && o.QfID == qfid
                                                      select o)
                    {
                        // Items whose Xmlb falls outside "1" to "5" are neither tracked nor
                        // reported.
                        if (((qdDataEx.Xmlb == "1") || (qdDataEx.Xmlb == "2")) || ((qdDataEx.Xmlb == "3") || (qdDataEx.Xmlb == "4")) || (qdDataEx.Xmlb == "5"))
                        {
                            if (qfidLbList.ContainsKey(qdDataEx.Xmlb))
                            {
                                // An empty builder means no hit has been written yet in any unit
                                // project, so the header appears once per call.
                                if (sb.ToString().Length == 0)
                                {
                                    sb.AppendLine("其他措施部分中安全文明施工费明细项目类别不能重复:");
                                }
                                sb.Append("工程编号：" + gc.Bh + "   ");
                                sb.Append("工程名称：" + gc.Mc + "   ");
                                sb.Append("取费ID：" + qfid + "   ");
                                sb.Append("编号：" + qdDataEx.Bh + "   ");
                                sb.Append("项目类别：" + qdDataEx.Xmlb + "   ");
                                sb.AppendLine("名称：" + qdDataEx.Mc);
                            }
                            else
                            {
                                qfidLbList.Add(qdDataEx.Xmlb, "");
                            }
                        }
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Needs exactly two specs in filter: a head spec before ';' and a body spec after it. For
        /// each unit project, it pairs every head record with every body record whose field [3]
        /// values are equal. It then writes one line for each key in prop on which the pair
        /// differs. A pair that differs on two keys therefore yields two lines. Each field used
        /// must exist in DicData, or the indexer throws KeyNotFoundException.
        /// </summary>
        public string CheckClMx()
        {
            string[] checkItem = this.filter.Split(';');
            string[] headItem = checkItem[0].Split(',');
            EnumDataType headMx_lb = (EnumDataType)Enum.Parse(typeof(EnumDataType), headItem[0]);
            DataCommon dc = new DataCommon();
            // The ':'-separated third field becomes the list of values GetDataList filters on.
            List<string> where_lb_LdxmList = headItem[2].Split(':').ToList<string>();
            string[] bodyItem = checkItem[1].Split(',');
            EnumDataType bodyMx_lb = (EnumDataType)Enum.Parse(typeof(EnumDataType), bodyItem[0]);
            new DataCommon();
            List<string> where_lb_Hzmx_LdxmList = bodyItem[2].Split(':').ToList<string>();
            string[] propItem = this.prop.Split(',');
            StringBuilder sb = new StringBuilder();
            foreach (UnitProject gc in this.zbXm.gGcList)
            {
                if (gc.Lb != 3)
                {
                    continue;
                }
                // Head and body records are fetched per unit project, so records are matched only
                // within the same unit project.
                List<QingBiaoData> qdDataList = dc.GetDataList(gc, headMx_lb, headItem[1], where_lb_LdxmList);
                List<QingBiaoData> qdDataHzmxList = dc.GetDataList(gc, bodyMx_lb, bodyItem[1], where_lb_Hzmx_LdxmList);
                string CheckType = this.GetCheckType(headMx_lb);
                string bodyCheckType = this.GetCheckType(bodyMx_lb);
                foreach (QingBiaoData qd in qdDataList)
                {
                    foreach (QingBiaoData qdTmp in qdDataHzmxList)
                    {
                        // Matching is by exact string equality of the two [3] fields, so "A1" and
                        // "a1" are not paired.
                        if (qd.DicData[headItem[3]] == qdTmp.DicData[bodyItem[3]])
                        {
                            foreach (string prop in propItem)
                            {
                                if (qd.DicData[prop] != qdTmp.DicData[prop])
                                {
                                    if (sb.ToString().Length == 0)
                                    {
                                        // The header names only the first differing property.
                                        // Later lines do not say which property differed.
                                        sb.AppendLine(CheckType + "和" + bodyCheckType + "之间出现了相同" + headItem[3] + "不同" + prop + "的明细:");
                                    }
                                    sb.Append("工程编号：" + gc.Bh + "   ");
                                    sb.Append("工程名称：" + gc.Mc + "   ");
                                    sb.Append("编号：" + qd.DicData[headItem[3]] + "   ");
                                    sb.Append(CheckType + "名称：" + qd.Mc + "   ");
                                    sb.AppendLine(bodyCheckType + "名称：" + qdTmp.Mc);
                                }
                            }
                        }
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Takes a single spec from filter and reports every record whose field [3] contains any of
        /// the checkConent values as a substring. A record that matches two values is listed twice,
        /// once for each value.
        /// </summary>
        public string CheckContainsValue()
        {
            string[] filterItems = this.filter.Split(',');
            string[] checkItems = this.checkConent.Split(',');
            EnumDataType qdMx_lb = (EnumDataType)Enum.Parse(typeof(EnumDataType), filterItems[0]);
            DataCommon dc = new DataCommon();
            List<string> where_lb_LdxmList = filterItems[2].Split(':').ToList<string>();
            StringBuilder sb = new StringBuilder();
            foreach (UnitProject gc in this.zbXm.gGcList)
            {
                if (gc.Lb != 3)
                {
                    continue;
                }
                List<QingBiaoData> qdDataList = dc.GetDataList(gc, qdMx_lb, filterItems[1], where_lb_LdxmList);
                string CheckType = this.GetCheckType(qdMx_lb);
                foreach (QingBiaoData qd in qdDataList)
                {
                    foreach (string item in checkItems)
                    {
                        // Contains is ordinal and case-sensitive, and an empty value in
                        // checkConent (for example from a trailing comma) matches every record.
                        if (qd.DicData[filterItems[3]].Contains(item))
                        {
                            if (sb.ToString().Length == 0)
                            {
                                // The header is written only before the first hit in the whole
                                // call, so it names only the first matched value.
                                sb.AppendLine(CheckType + "中含有" + filterItems[3] + "为" + item + "的明细:");
                            }
                            sb.Append("工程编号：" + gc.Bh + "   ");
                            sb.Append("工程名称：" + gc.Mc + "   ");
                            // When Bh is null, Xh is printed as the identifier instead.
                            sb.Append("编号：" + ((qd.Bh == null) ? qd.Xh : qd.Bh) + "   ");
                            sb.AppendLine("名称：" + qd.Mc);
                        }
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Compares the project-level Jsfs with each unit project's Qdgf and with the Fymc of every
        /// Jjcx child. If Jsfs contains "一般", each of those values must also contain "一般".
        /// Otherwise, if Jsfs contains "简易", each must contain "简易". When Jsfs contains neither
        /// word, nothing is reported.
        /// </summary>
        public string CheckJsfs()
        {
            string jsfs = this.zbXm.Xmxx.DicData["Jsfs"];
            StringBuilder sb = new StringBuilder();
            foreach (UnitProject gc in this.zbXm.gGcList)
            {
                if (gc.Lb != 3)
                {
                    continue;
                }
                // This branch takes precedence: a Jsfs that contains both words is checked only
                // against "一般".
                if (jsfs.Contains("一般"))
                {
                    string qdgf = gc.DicData["Qdgf"];
                    if (!qdgf.Contains("一般"))
                    {
                        // Both headers depend on the builder being empty. If a Qdgf mismatch is
                        // written first, the later fee-standard header is not added.
                        if (sb.ToString().Length == 0)
                        {
                            sb.AppendLine("项目上的计税方式与单位工程的清单规范不一致:");
                        }
                        sb.Append("工程编号：" + gc.Bh + "   ");
                        sb.Append("工程名称：" + gc.Mc + "   ");
                        sb.Append("项目计税方式：" + jsfs + "   ");
                        sb.Append("清单规范：" + qdgf);
                    }
                    foreach (QingBiaoData qd in gc.ListJjcx)
                    {
                        foreach (QingBiaoData qdData in qd.Children)
                        {
                            string fymc = qdData.DicData["Fymc"];
                            if (!fymc.Contains("一般"))
                            {
                                if (sb.ToString().Length == 0)
                                {
                                    sb.AppendLine("项目上的计税方式与单位工程的取费标准不一致:");
                                }
                                sb.Append("工程编号：" + gc.Bh + "   ");
                                sb.Append("工程名称：" + gc.Mc + "   ");
                                sb.Append("项目计税方式：" + jsfs + "   ");
                                sb.Append("取费ID：" + qdData.Fydm + "   ");
                                sb.AppendLine("取费名称：" + fymc);
                            }
                        }
                    }
                    // Skips the "简易" branch for this unit project once the "一般" branch has run.
                    continue;
                }
                if (jsfs.Contains("简易"))
                {
                    string qdgf = gc.DicData["Qdgf"];
                    if (!qdgf.Contains("简易"))
                    {
                        if (sb.ToString().Length == 0)
                        {
                            sb.AppendLine("项目上的计税方式与单位工程的清单规范不一致:");
                        }
                        sb.Append("工程编号：" + gc.Bh + "   ");
                        sb.Append("工程名称：" + gc.Mc + "   ");
                        sb.Append("项目计税方式：" + jsfs + "   ");
                        sb.Append("清单规范：" + qdgf);
                    }
                    foreach (QingBiaoData qd in gc.ListJjcx)
                    {
                        foreach (QingBiaoData qdData in qd.Children)
                        {
                            string fymc = qdData.DicData["Fymc"];
                            if (!fymc.Contains("简易"))
                            {
                                if (sb.ToString().Length == 0)
                                {
                                    sb.AppendLine("项目上的计税方式与单位工程的取费标准不一致:");
                                }
                                sb.Append("工程编号：" + gc.Bh + "   ");
                                sb.Append("工程名称：" + gc.Mc + "   ");
                                sb.Append("项目计税方式：" + jsfs + "   ");
                                sb.Append("取费ID：" + qdData.Fydm + "   ");
                                sb.AppendLine("取费名称：" + fymc);
                            }
                        }
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Uses every spec in filter to find numeric values in field [3] that have more decimal
        /// places than precision allows. Values that do not parse as decimal are skipped, and an
        /// empty precision disables the check. With precision "2", 1.234 rounds to 1.23, the
        /// difference is -0.004, and the value is reported; 1.230 rounds to itself and passes.
        /// </summary>
        public string CheckPrecision()
        {
            StringBuilder sb = new StringBuilder();
            foreach (UnitProject gc in this.zbXm.gGcList)
            {
                if (gc.Lb != 3)
                {
                    continue;
                }
                // Specs are re-split for each unit project, so each project is checked against
                // every spec in turn.
                string[] evdebexItems = this.filter.Split(';');
                foreach (string item in evdebexItems)
                {
                    string[] ydefItem = item.Split(',');
                    EnumDataType headMx_lb = (EnumDataType)Enum.Parse(typeof(EnumDataType), ydefItem[0]);
                    DataCommon dc = new DataCommon();
                    List<string> where_lb_LdxmList = ydefItem[2].Split(':').ToList<string>();
                    List<QingBiaoData> qdDataList = dc.GetDataList(gc, headMx_lb, ydefItem[1], where_lb_LdxmList);
                    // Reset for each spec inside each unit project, so the header line repeats for
                    // every project and spec that has hits.
                    bool headerWritten = false;
                    foreach (QingBiaoData qd in qdDataList)
                    {
                        if (!string.IsNullOrEmpty(this.precision))
                        {
                            decimal value;
                            value = 0M;
                            if (decimal.TryParse(qd.DicData[ydefItem[3]], out value))
                            {
                                int digits = 0;
                                // If precision is not an integer, digits stays 0 and any value
                                // with a nonzero fractional part is reported. Math.Round throws
                                // ArgumentOutOfRangeException when digits is outside 0 to 28.
                                int.TryParse(this.precision, out digits);
                                if (Math.Round(value, digits) - value != 0M)
                                {
                                    if (!headerWritten)
                                    {
                                        sb.AppendLine(this.GetCheckType(headMx_lb) + "精度超过" + this.precision + ":");
                                        headerWritten = true;
                                    }
                                    if (gc != null)
                                    {
                                        sb.Append("工程编号：" + gc.Bh + "   ");
                                        sb.Append("工程名称：" + gc.Mc + "   ");
                                        // Bh, Mc and Dw are printed only when present and
                                        // non-empty, so lines can have different numbers of
                                        // fields.
                                        if (qd.DicData.ContainsKey("Bh") && !string.IsNullOrEmpty(qd.DicData["Bh"]))
                                        {
                                            sb.Append("编码：" + qd.DicData["Bh"] + "   ");
                                        }
                                        if (qd.DicData.ContainsKey("Mc") && !string.IsNullOrEmpty(qd.DicData["Mc"]))
                                        {
                                            sb.Append("名称：" + qd.DicData["Mc"] + "   ");
                                        }
                                        if (qd.DicData.ContainsKey("Dw") && !string.IsNullOrEmpty(qd.DicData["Dw"]))
                                        {
                                            sb.Append("单位：" + qd.DicData["Dw"] + "   ");
                                        }
                                    }
                                    sb.AppendLine("错误信息：" + qd.DicData[ydefItem[3]]);
                                }
                            }
                        }
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Finds values of field [3] that repeat across the whole project. qdDict is shared by
        /// every spec and every unit project, so the first occurrence anywhere is kept silently.
        /// Each later occurrence is reported, even when it is in a different unit project or comes
        /// from a different spec.
        /// </summary>
        public string CheckQdbmCF()
        {
            StringBuilder sb = new StringBuilder();
            string[] checkItem = this.filter.Split(';');
            Dictionary<string, QingBiaoData> qdDict = new Dictionary<string, QingBiaoData>();
            for (int j = 0; j < checkItem.Length; j++)
            {
                string[] headItem = checkItem[j].Split(',');
                EnumDataType headMx_lb = (EnumDataType)Enum.Parse(typeof(EnumDataType), headItem[0]);
                DataCommon dc = new DataCommon();
                List<string> where_lb_LdxmList = headItem[2].Split(':').ToList<string>();
                // One header per spec, written when that spec finds its first repeat, whichever
                // unit project it is in.
                bool headerWritten = false;
                foreach (UnitProject gc in this.zbXm.gGcList)
                {
                    if (gc.Lb != 3)
                    {
                        continue;
                    }
                    List<QingBiaoData> qdDataList = dc.GetDataList(gc, headMx_lb, headItem[1], where_lb_LdxmList);
                    foreach (QingBiaoData qd in qdDataList)
                    {
                        if (qdDict.ContainsKey(qd.DicData[headItem[3]]))
                        {
                            if (!headerWritten)
                            {
                                sb.AppendLine(this.GetCheckType(headMx_lb) + "在整个项目中存在" + headItem[3] + "重复的清单:");
                                headerWritten = true;
                            }
                            sb.Append("工程编号：" + gc.Bh + "   ");
                            sb.Append("工程名称：" + gc.Mc + "   ");
                            sb.Append("编号：" + qd.Bh + "   ");
                            sb.AppendLine("名称：" + qd.Mc);
                        }
                        else
                        {
                            // Stores the record under its key. A repeated key never replaces the
                            // first record stored.
                            qdDict.Add(qd.DicData[headItem[3]], qd);
                        }
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// For each unit project, adds up Zgcldj × Sl over the records of every spec in filter. It
        /// then checks that the project holds provisional-price materials to match. For example, a
        /// record with Zgcldj 50 and Sl 10 gives 500. If no flagged material is found, that record
        /// is listed.
        /// </summary>
        public string CheckQdbmtoClzg()
        {
            StringBuilder sb = new StringBuilder();
            string[] checkItem = this.filter.Split(';');
            foreach (UnitProject gc in this.zbXm.gGcList)
            {
                if (gc.Lb != 3)
                {
                    continue;
                }
                decimal dFhXmZGJHj = 0M;
                decimal dZgcldj = 0M;
                DataCommon dc = new DataCommon();
                bool headerWritten = false;
                List<QingBiaoData> list = new List<QingBiaoData>();
                for (int j = 0; j < checkItem.Length; j++)
                {
                    string[] headItem = checkItem[j].Split(',');
                    EnumDataType headMx_lb = (EnumDataType)Enum.Parse(typeof(EnumDataType), headItem[0]);
                    List<string> where_lb_LdxmList = headItem[2].Split(':').ToList<string>();
                    foreach (QingBiaoData qd in dc.GetDataList(gc, headMx_lb, headItem[1], where_lb_LdxmList))
                    {
                        dZgcldj = 0M;
                        // TryParse sets the value to 0 when Zgcldj does not parse, so such a
                        // record adds nothing and is not listed.
                        decimal.TryParse(qd.DicData["Zgcldj"], out dZgcldj);
                        decimal amount = dZgcldj * qd.Sl;
                        dFhXmZGJHj += amount;
                        if (amount != 0M)
                        {
                            // Only records with a nonzero amount are kept, so the detail lines
                            // show just the records that caused the total.
                            list.Add(qd);
                        }
                    }
                }
                int zgclCount = 0;
                bool useJpcl = false;
                string source = "";
                decimal zgclHj = 0M;
                // With no ListRcjhzMx rows, Clzg-type items in ListQtxmEx are counted instead, and
                // the message names that source.
                if (gc.ListRcjhzMx.Count == 0)
                {
                    zgclCount = (from o in gc.ListQtxmEx
                                 where o.DataType == EnumDataType.Clzg
                                 select o).Count<QingBiaoData>();
                    useJpcl = true;
                }
                else
                {
                    IEnumerable<QingBiaoData> zgclList = from s in gc.ListRcjhzMx
                                                         where s.DicData["Zgclbz"] == "true"
                                                         select s;
                    zgclCount = zgclList.Count<QingBiaoData>();
                    // Sums Hj over the flagged rows but stops as soon as the running total is
                    // nonzero. Only whether zgclHj is zero is used below. For example, flagged Hj
                    // values 0, 0, 120 stop after 120.
                    foreach (QingBiaoData zgcl in zgclList)
                    {
                        if (zgclHj != 0)
                        {
                            break;
                        }
                        zgclHj += zgcl.Hj;
                    }
                }
                if (useJpcl)
                {
                    source = "甲方指定暂估价材料";
                }
                else
                {
                    source = "工料机汇总";
                }
                // Reports when provisional amounts exist and either no matching material was
                // counted or, for the ListRcjhzMx source, every flagged row summed to zero. For
                // example, a total of 500 with two flagged rows whose Hj is 0 is reported.
                if ((dFhXmZGJHj != 0M) && ((zgclCount == 0) || (!useJpcl && (zgclHj == 0M))))
                {
                    if (!headerWritten)
                    {
                        sb.AppendLine("分部分项和单价措施清单明细中存在暂估价不为0的清单，但" + source + "不存在对应的暂估材料，不符合要求，请重新核对清单;");
                        headerWritten = true;
                    }
                    if (gc != null)
                    {
                        foreach (QingBiaoData qdZg in list)
                        {
                            sb.Append("工程编号：" + gc.Bh + "   ");
                            sb.Append("工程名称：" + gc.Mc + "   ");
                            // Records with Cslb 2 are labelled as unit-price measure items, and
                            // all others as sub-item work.
                            if (qdZg.Cslb == 2)
                            {
                                sb.Append("取费ID不为0的单价措施清单：");
                            }
                            else
                            {
                                sb.Append("分部分项清单：");
                            }
                            sb.Append("编码：" + qdZg.Bh + "   ");
                            sb.Append("暂估材料单价：" + qdZg.DicData["Zgcldj"] + "   ");
                            sb.AppendLine("工程量：" + qdZg.Sl + "   ");
                        }
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// For each unit project, compares the non-"0" fee IDs (Fydm) of the ListJjcx children
        /// against the distinct non-"0" QfIDs in four places: ListDwhz, ListQtxm, ListCsxm, and the
        /// Jrg-type items of ListQtxmEx. Each comparison is handed to CheckQfid, which appends a
        /// line for each missing or extra ID.
        /// </summary>
        public string CheckQfbz()
        {
            StringBuilder sb = new StringBuilder();
            foreach (UnitProject gc in this.zbXm.gGcList)
            {
                if (gc.Lb != 3)
                {
                    continue;
                }
                // Unlike the four lists below, this list keeps duplicates, so an ID repeated in
                // ListJjcx can be reported more than once as missing.
                List<string> Qfbzlist = new List<string>();
                foreach (QingBiaoData qd in gc.ListJjcx)
                {
                    foreach (QingBiaoData qdTmp in qd.Children)
                    {
                        if (qdTmp.DicData["Fydm"] != "0")
                        {
                            Qfbzlist.Add(qdTmp.DicData["Fydm"]);
                        }
                    }
                }
                // The dictionary serves only as a set of distinct IDs. A new one is created before
                // each source list, so the lists do not mix.
                Dictionary<string, string> list_fybz_tmp = new Dictionary<string, string>();
                foreach (QingBiaoData qdTmp in gc.ListDwhz)
                {
                    if (!(list_fybz_tmp.ContainsKey(qdTmp.QfID) || (qdTmp.QfID == "0")))
                    {
                        list_fybz_tmp.Add(qdTmp.QfID, "");
                    }
                }
                List<string> list_fyhz = list_fybz_tmp.Keys.ToList<string>();
                list_fybz_tmp = new Dictionary<string, string>();
                foreach (QingBiaoData qdTmp in gc.ListQtxm)
                {
                    if (!(list_fybz_tmp.ContainsKey(qdTmp.QfID) || (qdTmp.QfID == "0")))
                    {
                        list_fybz_tmp.Add(qdTmp.QfID, "");
                    }
                }
                List<string> list_qtfy = list_fybz_tmp.Keys.ToList<string>();
                list_fybz_tmp = new Dictionary<string, string>();
                foreach (QingBiaoData qdTmp in gc.ListCsxm)
                {
                    if (!(list_fybz_tmp.ContainsKey(qdTmp.QfID) || (qdTmp.QfID == "0")))
                    {
                        list_fybz_tmp.Add(qdTmp.QfID, "");
                    }
                }
                List<string> list_csfy = list_fybz_tmp.Keys.ToList<string>();
                list_fybz_tmp = new Dictionary<string, string>();
                foreach (QingBiaoData qdTmp in from o in gc.ListQtxmEx
                                               where o.DataType == EnumDataType.Jrg
                                               select o)
                {
                    if (!(list_fybz_tmp.ContainsKey(qdTmp.QfID) || (qdTmp.QfID == "0")))
                    {
                        list_fybz_tmp.Add(qdTmp.QfID, "");
                    }
                }
                List<string> list_jrgfy = list_fybz_tmp.Keys.ToList<string>();
                // The four comparisons run in this fixed order, so the lines for each unit project
                // appear in the same category order.
                this.CheckQfid(Qfbzlist, list_fyhz, "费用汇总", gc.Mc, sb);
                this.CheckQfid(Qfbzlist, list_qtfy, "其他项目", gc.Mc, sb);
                this.CheckQfid(Qfbzlist, list_csfy, "措施项目", gc.Mc, sb);
                this.CheckQfid(Qfbzlist, list_jrgfy, "计日工项目", gc.Mc, sb);
            }
            return sb.ToString();
        }

        /// <summary>
        /// For each unit project, takes the distinct non-"0" QfIDs of ListQtxm. It then compares,
        /// for every ID, the Xmlb "1" total with its Xmlb "2" detail rows, and the Xmlb "5" total
        /// with its Xmlb "6" detail rows.
        /// </summary>
        public string CheckQtxmMx()
        {
            StringBuilder sb = new StringBuilder();
            foreach (UnitProject gc in this.zbXm.gGcList)
            {
                if (gc.Lb != 3)
                {
                    continue;
                }
                Dictionary<string, string> list_qtfy = new Dictionary<string, string>();
                foreach (QingBiaoData qdTmp in gc.ListQtxm)
                {
                    if (!(list_qtfy.ContainsKey(qdTmp.QfID) || (qdTmp.QfID == "0")))
                    {
                        list_qtfy.Add(qdTmp.QfID, "");
                    }
                }
                List<string> list_zljefy = list_qtfy.Keys.ToList<string>();
                this.CheckZljeAndZgj(list_zljefy, gc, "1", "2", "暂列金额", sb);
                this.CheckZljeAndZgj(list_zljefy, gc, "5", "6", "专业工程暂估价", sb);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Sums Hj per fee ID, separately for rows whose Xmlb equals lb and rows whose Xmlb equals
        /// mxlb. It reports the ID only when at least one detail row exists and the two sums
        /// differ. For example, a total of 10000 against details of 6000 and 3000 (9000) is
        /// reported. A total with no detail rows is never reported.
        /// </summary>
        private void CheckZljeAndZgj(List<string> qtxmlist, UnitProject gc, string lb, string mxlb, string checktype, StringBuilder sb)
        {
            // One header per call, which means one header per category for each unit project.
            bool headerWritten = false;
            foreach (string qtxmid in qtxmlist)
            {
                decimal dlje = 0M;
                decimal dmxje = 0M;
                bool hasDetail = false;
                foreach (QingBiaoData qd in gc.ListQtxm)
                {
                    if ((qd.QfID == qtxmid) && (qd.Xmlb == lb))
                    {
                        dlje += qd.Hj;
                    }
                    else if ((qd.QfID == qtxmid) && (qd.Xmlb == mxlb))
                    {
                        hasDetail = true;
                        dmxje += qd.Hj;
                    }
                }
                if (hasDetail && (dlje != dmxje))
                {
                    if (!headerWritten)
                    {
                        sb.AppendLine(checktype + "与" + checktype + "明细汇总金额不一致:");
                        headerWritten = true;
                    }
                    if (gc != null)
                    {
                        sb.Append("工程编号：" + gc.Bh + "   ");
                        sb.Append("工程名称：" + gc.Mc + "   ");
                        sb.Append("取费ID：" + qtxmid + "   ");
                        sb.Append(checktype + "：" + dlje + "   ");
                        sb.AppendLine(checktype + "明细汇总：" + dmxje + "   ");
                    }
                }
            }
        }

        /// <summary>
        /// Writes one line for each ID in Qfbzlist that is missing from checklist, and one for each
        /// ID in checklist that is absent from Qfbzlist. No header is written, and each line ends
        /// with Environment.NewLine. When both lists are empty, nothing is written.
        /// </summary>
        public void CheckQfid(List<string> Qfbzlist, List<string> checklist, string checktype, string dwgcmc, StringBuilder result)
        {
            if (((Qfbzlist != null) || (checklist != null)) && ((Qfbzlist.Count != 0) || (checklist.Count != 0)))
            {
                if (Qfbzlist != checklist)
                {
                    // When one list is empty, every ID of the other is reported directly. This
                    // gives the same lines the general loops below would produce.
                    if ((Qfbzlist.Count == 0) || (checklist.Count == 0))
                    {
                        if (checklist.Count == 0)
                        {
                            foreach (string id in Qfbzlist)
                            {
                                result.Append("单位工程名称为'" + dwgcmc + "'下的" + checktype + "中缺少取费ID为'" + id + "'的" + checktype + "，与取费标准明细不匹配，不符合要求，请重新核对清单;" + Environment.NewLine);
                            }
                        }
                        if (Qfbzlist.Count == 0)
                        {
                            foreach (string id in checklist)
                            {
                                result.Append("单位工程名称为'" + dwgcmc + "'下的" + checktype + "中多了取费ID为'" + id + "'的" + checktype + "，与取费标准明细不匹配，不符合要求，请重新核对清单;" + Environment.NewLine);
                            }
                        }
                    }
                    else
                    {
                        // Contains is an exact string match, so fee IDs must agree character for
                        // character to count as present.
                        foreach (string id in Qfbzlist)
                        {
                            if (!checklist.Contains(id))
                            {
                                result.Append("单位工程名称为'" + dwgcmc + "'下的" + checktype + "中缺少取费ID为'" + id + "'的" + checktype + "，与取费标准明细不匹配，不符合要求，请重新核对清单;" + Environment.NewLine);
                            }
                        }
                        foreach (string id in checklist)
                        {
                            if (!Qfbzlist.Contains(id))
                            {
                                result.Append("单位工程名称为'" + dwgcmc + "'下的" + checktype + "中多了取费ID为'" + id + "'的" + checktype + "，与取费标准明细不匹配，不符合要求，请重新核对清单;" + Environment.NewLine);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps a data type to the Chinese label used in report headers. Any type without a case
        /// returns an empty string, which leaves the header starting with its connecting text.
        /// </summary>
        public string GetCheckType(EnumDataType dt)
        {
            string checktye = "";
            switch (dt)
            {
                case EnumDataType.QingDan:
                    checktye = "分部";
                    break;

                case EnumDataType.FenBu:
                    checktye = "分部分项";
                    break;

                case EnumDataType.Cs:
                    checktye = "总价措施";
                    break;

                case EnumDataType.Aqwmf:
                    checktye = "安全文明费";
                    break;

                case EnumDataType.Cs2:
                    checktye = "单价措施";
                    break;

                case EnumDataType.De:
                    checktye = "定额费用";
                    break;

                case EnumDataType.DeRcj:
                    checktye = "定额下人材机";
                    break;

                case EnumDataType.Qtxm:
                    checktye = "其他项目";
                    break;

                case EnumDataType.Zlje:
                    checktye = "暂列金额";
                    break;

                case EnumDataType.Clzg:
                    checktye = "暂估材料";
                    break;

                case EnumDataType.Zygczg:
                    checktye = "专业工程暂估";
                    break;

                case EnumDataType.Jrg:
                    checktye = "计日工";
                    break;

                case EnumDataType.Zcbfwf:
                    checktye = "总承包服务费";
                    break;

                case EnumDataType.Pscl:
                    checktye = "甲评材料";
                    break;

                case EnumDataType.FaBaoRenCl:
                    checktye = "发包人材料";
                    break;

                case EnumDataType.ChengBaoRenZsCl:
                    checktye = "指数材料";
                    break;

                case EnumDataType.ChengBaoRenCeCl:
                    checktye = "差额材料";
                    break;

                case EnumDataType.Dwhz:
                    checktye = "单位工程费汇总表";
                    break;

                case EnumDataType.JrgMx:
                    checktye = "计日工明细";
                    break;

                case EnumDataType.Gfsj:
                    checktye = "规费税金";
                    break;

                case EnumDataType.Rcjhz:
                    checktye = "人材机汇总";
                    break;

                case EnumDataType.Jjcx:
                    checktye = "计价程序或者取费标准";
                    break;

                case EnumDataType.Pbzc:
                    checktye = "配比材料";
                    break;

                case EnumDataType.QdRcj:
                    checktye = "清单下人材机";
                    break;
            }
            return checktye;
        }
    }
}
