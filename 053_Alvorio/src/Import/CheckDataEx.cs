/*
 * Runs a set of consistency checks over the project's unit list (myXmData.gGcList) and reports
 * each problem as readable text. Each public method is independent, builds its report in a
 * StringBuilder and returns an empty string when nothing is wrong. Several checks look only at
 * units whose Lb equals EnumGLB_3. The four formula checks share one pattern: they load codes from
 * DWGCHZ.xml in the config folder, split each formula on operators and parentheses, and accept
 * each token only if it is a known code or a decimal literal. None of the methods change the
 * project data, and any of them can be called in any order after construction.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Alvorio.Import
{
    /// <summary>
    /// 工程数据的常用检查
    /// </summary>
    public class CheckDataEx
    {
        /// <summary>
        /// Folder that holds DWGCHZ.xml; only the formula checks read it, through Path.Combine.
        /// </summary>
        private string myFolderConfig;
        /// <summary>
        /// Project data that every check walks through its gGcList.
        /// </summary>
        private XmData myXmData;

        /// <summary>
        /// 实现项目的常用检查的方法
        /// </summary>
        /// <param name="zbXm">项目数据</param>
        /// <param name="folder_config">配置文件目录</param>
        public CheckDataEx(XmData zbXm,string folder_config)
        {
            myXmData = zbXm;
            myFolderConfig = folder_config;
        }
        /// <summary>
        /// 检查各类数据汇总是否和合计表的数据一致
        /// </summary>
        public string CheckTotalMismatches()
        {
            // Two builders keep the two kinds of mismatch apart, so each gets its own header and
            // the result lists all amount mismatches before all day-work mismatches.
            StringBuilder sbError1_1 = new StringBuilder(); //专业金额汇总是否等于清标金额
            StringBuilder sbError1_2 = new StringBuilder(); //计日工金额汇总是否等于计日工汇总金额
            foreach (Dwgc item in myXmData.gGcList)
            {
                // Only units of category EnumGLB_3 are compared; other units are skipped without
                // comment.
                if (item.Lb == (int)StaticData.EnumGLB.EnumGLB_3)
                {
                    //清标金额
                    QingBiaoData zbjeData = item.ListQtxm.Find(o => o.DicData[MyConst.QingbiaoType] == MyConst.QingbiaoType_zbje);
                    //计日工金额
                    QingBiaoData jrgjeData = item.ListQtxm.Find(o => o.DicData[MyConst.QingbiaoType] == MyConst.QingbiaoType_jrgje);
                    // List.Find returns null when no row of the wanted QingbiaoType exists, and
                    // the comparison for that total is then skipped.
                    decimal zljeCount = 0;
                    decimal jrgCount = 0;
                    // Sums the Hj of the detail rows by type; rows of any other DataType are
                    // ignored.
                    foreach (var jrgItem in item.ListQtxmEx)
                    {
                        if (jrgItem.DataType == EnumDataType.数量单价)
                        {
                            zljeCount += jrgItem.Hj;
                        }
                        if (jrgItem.DataType == EnumDataType.计日工与机械台班信息)
                        {
                            jrgCount += jrgItem.Hj;
                        }
                    }
                    // Compares decimals exactly. For example, a clearing total Hj of 1500 against
                    // detail rows of 1000 and 400 gives 1400 and is reported. Decimal equality
                    // ignores scale, so 100.00 and 100 count as equal.
                    if (zbjeData != null && zbjeData.Hj != zljeCount)
                    {
                        // The header is written only while the builder is still empty, so it
                        // appears once before the first entry.
                        if (string.IsNullOrEmpty(sbError1_1.ToString()))
                        {
                            sbError1_1.AppendLine("专业金额汇总金额与清标表的金额不一致");
                        }
                        sbError1_1.Append("单位工程编号：" + item.Bh + ";");
                        sbError1_1.Append("单位工程名称：" + item.Mc + ";");
                        sbError1_1.Append("清标金额为：" + zbjeData.Hj + ";");
                        sbError1_1.AppendLine("数量单价金额汇总为：" + zljeCount);
                    }
                    if (jrgjeData != null && jrgjeData.Hj != jrgCount)
                    {
                        if (string.IsNullOrEmpty(sbError1_2.ToString()))
                        {
                            sbError1_2.AppendLine("计日工金额汇总金额与计日工清标表的金额不一致");
                        }
                        sbError1_2.Append("单位工程编号：" + item.Bh + ";");
                        sbError1_2.Append("单位工程名称：" + item.Mc + ";");
                        sbError1_2.Append("清标金额为：" + jrgjeData.Hj + ";");
                        sbError1_2.AppendLine("数量单价金额汇总为：" + jrgCount);
                    }
                }
            }
            // Returns an empty string when no unit has a mismatch in either total.
            return sbError1_1.ToString() + sbError1_2.ToString();
        }

        /// <summary>
        /// 检查专业措施费中单位有没有填空
        /// </summary>
        public string CheckZbclDw()
        {
            // Collects rows whose unit field is empty, across the three fee tables of category
            // EnumGLB_3 units.
            StringBuilder sb = new StringBuilder();
            foreach (Dwgc item in myXmData.gGcList)
            {
                if (item.Lb == (int)StaticData.EnumGLB.EnumGLB_3)
                {
                    List<QingBiaoData> listTemp = new List<QingBiaoData>();
                    // Each row matches at most one of the three DataType tests, so no row is
                    // listed twice. The test is for an exact empty string, so a row whose Dw is
                    // null is not reported.
                    foreach (QingBiaoData dataItem in item.ListQtxmEx)
                    {
                        //专业措施或取费表
                        if (dataItem.DataType == EnumDataType.专业措施项目清单 && dataItem.Dw == "")
                        {
                            listTemp.Add(dataItem);
                        }
                        if (dataItem.DataType == EnumDataType.单项工程取费表 && dataItem.Dw == "")
                        {
                            listTemp.Add(dataItem);
                        }
                        if (dataItem.DataType == EnumDataType.独立费用取费表 && dataItem.Dw == "")
                        {
                            listTemp.Add(dataItem);
                        }
                    }
                    // Reports the rows in the order they appear in ListQtxmEx, one line per row,
                    // each line carrying the unit's Bh and Mc.
                    foreach (var dateItem in listTemp)
                    {
                        if (string.IsNullOrEmpty(sb.ToString()))
                        {
                            sb.AppendLine("专业措施和取费明细表中发现没有单位的数据错误如下：");
                        }
                        sb.Append("单位工程编号：" + item.Bh + ";");
                        sb.Append("单位工程名称：" + item.Mc + ";");
                        sb.Append("费用编码：" + dateItem.Bh + ";");
                        sb.AppendLine("费用名称：" + dateItem.Mc);
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 检查专业措施费中是否有重复编号的数据
        /// </summary>
        public string CheckZbclChongf()
        {
            // Reports fee codes that appear in more than one kind of table; repeats inside a
            // single table are not reported.
            StringBuilder sb = new StringBuilder();
            foreach (Dwgc item in myXmData.gGcList)
            {
                if (item.Lb == (int)StaticData.EnumGLB.EnumGLB_3)
                {
                    // Groups rows by Bh for each unit. Dictionary rejects null keys, so every row
                    // of the three table types needs a non-null Bh.
                    Dictionary<string, List<QingBiaoData>> dic = new Dictionary<string, List<QingBiaoData>>();
                    foreach (QingBiaoData dataItem in item.ListQtxmEx)
                    {
                        //专业措施或取费表
                        if (dataItem.DataType == EnumDataType.专业措施项目清单
                            || dataItem.DataType == EnumDataType.单项工程取费表
                            || dataItem.DataType == EnumDataType.独立费用取费表)
                        {
                            // Adds the row to the list of an existing code, or starts a new list
                            // for a code seen for the first time.
                            if (dic.ContainsKey(dataItem.Bh))
                            {
                                dic[dataItem.Bh].Add(dataItem);
                            }
                            else
                            {
                                dic.Add(dataItem.Bh, new List<QingBiaoData>() { dataItem });
                            }
                        }
                    }
                    foreach (var dateItem in dic)
                    {
                        //统计里面不一样的类型
                        List<string> listHZ = new List<string>();
                        // A code with only one row can come from only one table, so its source
                        // list stays empty and it is never reported.
                        if (dateItem.Value.Count > 1)//只有大于1的时候 才进行判断是否属于不同表里面
                        {
                            //这里需要做来源判断  有可能是同一来源造成的异常情况
                            foreach (var dataNode in dateItem.Value)
                            {
                                string HZ = string.Empty;
                                switch (dataNode.DataType)
                                {
                                    case EnumDataType.专业措施项目清单:
                                        HZ = "专业措施";
                                        break;
                                    case EnumDataType.单项工程取费表:
                                        HZ = "取费表";
                                        break;
                                    case EnumDataType.独立费用取费表:
                                        HZ = "独立费用";
                                        break;
                                }
                                if (!listHZ.Contains(HZ))
                                {
                                    listHZ.Add(HZ);
                                }
                            }
                        }
                        // Example: code 001 appearing twice in 专业措施 gives one source and is
                        // ignored. Once in 专业措施 and once in 取费表 gives two sources, and the line
                        // ends with 专业措施、取费表.
                        if (listHZ.Count > 1)//也就是这个编号下来源于多个来源
                        {
                            if (string.IsNullOrEmpty(sb.ToString()))
                            {
                                sb.AppendLine("专业措施和取费明细表中发现编号重复的错误如下：");
                            }
                            sb.Append("单位工程编号：" + item.Bh + ";");
                            sb.Append("单位工程名称：" + item.Mc + ";");
                            sb.Append("费用编码：" + dateItem.Key + ";");
                            sb.Append("重复的表为：");
                            string strHz = string.Empty;
                            foreach (var hzItem in listHZ)
                            {
                                strHz = strHz + hzItem + "、";
                            }
                            // Each source is followed by 、 and the trailing one is trimmed before
                            // the line ends.
                            sb.AppendLine(strHz.TrimEnd('、'));
                        }
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 检查安全文明费是否重复
        /// </summary>
        public string CheckAqwmfChongf()
        {
            StringBuilder sb = new StringBuilder();
            foreach (Dwgc item in myXmData.gGcList)
            {
                if (item.Lb == (int)StaticData.EnumGLB.EnumGLB_3)
                {
                    // The counter restarts for each unit, so duplicates are judged within one unit
                    // only.
                    int count = 0;
                    foreach (var dataItem in item.ListCsxm)
                    {
                        // A row counts only when its Cslb is 1 and its DicData flag under
                        // Csxm_Aqwmfy equals MyConst.Yes.
                        if (dataItem.Cslb == 1 && dataItem.DicData[MyConst.Csxm_Aqwmfy] == MyConst.Yes)
                        {
                            count++;
                            // The unit is reported on the second match.
                            if (count > 1)
                            {
                                if (string.IsNullOrEmpty(sb.ToString()))
                                {
                                    sb.AppendLine("措施项目中存在多个安全文明费");
                                }
                                sb.Append("单位工程编号：" + item.Bh + ";");
                                sb.AppendLine("单位工程名称：" + item.Mc);
                                // Leaves the loop right after reporting, so a unit with three or
                                // more matches still yields only one line.
                                break;
                            }
                        }
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 检查规范数据类别中有没有重复的措施数据
        /// </summary>
        public string CheckGfsjlbCongf()
        {
            StringBuilder sb = new StringBuilder();
            foreach (Dwgc item in myXmData.gGcList)
            {
                if (item.Lb == (int)StaticData.EnumGLB.EnumGLB_3)
                {
                    // Separate counters track the three single-instance categories for each unit;
                    // the dictionary counts temporary-facility rows by name.
                    int countAqwm = 0;
                    int countDjlf = 0;
                    int countFllf = 0;
                    Dictionary<string, int> dicCsf = new Dictionary<string, int>();

                    // Every row of ListGfsj is expected to have a Gfsj_Cslb entry in DicData,
                    // because it is read without a key check.
                    foreach (var dataItem in item.ListGfsj)
                    {
                        if (dataItem.DicData[MyConst.Gfsj_Cslb] == MyConst.Gfsj_Cslb_Aqwm)
                        {
                            countAqwm++;
                            // Reporting at exactly 2, not at greater than 1, writes the line once
                            // per unit; a third or later row of the same category adds nothing.
                            if (countAqwm == 2)
                            {
                                if (string.IsNullOrEmpty(sb.ToString()))
                                {
                                    sb.AppendLine("规范数据类别中发现重复的措施数据如下：");
                                }
                                sb.Append("单位工程编号：" + item.Bh + ";");
                                sb.Append("单位工程名称：" + item.Mc);
                                sb.AppendLine("有2个安全文明费");
                            }
                        }
                        if (dataItem.DicData[MyConst.Gfsj_Cslb] == MyConst.Gfsj_Cslb_Djjf)
                        {
                            countDjlf++;
                            if (countDjlf == 2)
                            {
                                if (string.IsNullOrEmpty(sb.ToString()))
                                {
                                    sb.AppendLine("规范数据类别中发现重复的措施数据如下：");
                                }
                                sb.Append("单位工程编号：" + item.Bh + ";");
                                sb.Append("单位工程名称：" + item.Mc);
                                sb.AppendLine("有2个单价计费");
                            }
                        }
                        if (dataItem.DicData[MyConst.Gfsj_Cslb] == MyConst.Gfsj_Cslb_Fljf)
                        {
                            countFllf++;
                            if (countFllf == 2)
                            {
                                if (string.IsNullOrEmpty(sb.ToString()))
                                {
                                    sb.AppendLine("规范数据类别中发现重复的措施数据如下：");
                                }
                                sb.Append("单位工程编号：" + item.Bh + ";");
                                sb.Append("单位工程名称：" + item.Mc);
                                sb.AppendLine("有2个费率计费");
                            }
                        }
                        // Temporary-facility rows may appear more than once, but not with the same
                        // Mc, so they are counted per name.
                        if (dataItem.DicData[MyConst.Gfsj_Cslb] == MyConst.Gfsj_Cslb_Lssqf)
                        {
                            if (dicCsf.ContainsKey(dataItem.Mc))
                            {
                                dicCsf[dataItem.Mc] += 1;
                            }
                            else
                            {
                                dicCsf.Add(dataItem.Mc, 1);
                            }
                        }
                    }
                    //判断是否有重复的临时设施取费
                    string strChongf = string.Empty;
                    // Builds a 、 separated list of names counted more than once. Example: names A
                    // twice, B once and C three times give a list with A and C but not B.
                    foreach (var dataItem in dicCsf)
                    {
                        if (dataItem.Value > 1)
                        {
                            strChongf = strChongf + dataItem.Key + "、";
                        }
                    }
                    // Reports at most one line per unit for all duplicated temporary-facility
                    // names together.
                    if (!string.IsNullOrEmpty(strChongf))
                    {
                        if (string.IsNullOrEmpty(sb.ToString()))
                        {
                            sb.AppendLine("规范数据类别中发现重复的措施数据如下：");
                        }
                        sb.Append("单位工程编号：" + item.Bh + ";");
                        sb.Append("单位工程名称：" + item.Mc);
                        sb.Append("有重复的临时设施取费");
                        sb.Append("重复的数据为：" + strChongf.TrimEnd('、'));
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 检查单位汇总表中的计算公式是否合法
        /// </summary>
        public string CheckDwhzSolsatia()
        {
            StringBuilder sb = new StringBuilder();
            List<string> dwgchzBh = new List<string>();
            // Both ASCII and full-width parentheses separate tokens, so formulas typed with either
            // are split the same way.
            char[] jsgf = new char[] { '+', '-', '*', '/', '(', ')', '（', '）' };
            // Reads the config through EncryptHelper.GetXmlStream. The XmlResolver is set to null
            // before Load, so the document resolves no external resources.
            Stream s = EncryptHelper.GetXmlStream(Path.Combine(myFolderConfig, "DWGCHZ.xml"));
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(s);
            // The config must contain /Data/DataLine. If it does not, SelectSingleNode yields null
            // and reading ChildNodes fails.
            var xmlLine = doc.SelectSingleNode("/Data/DataLine") as XmlElement;
            foreach (XmlNode item in xmlLine.ChildNodes)
            {
                if (item.NodeType == XmlNodeType.Element)
                {
                    XmlElement xmlRow = item as XmlElement;
                    // Each element child adds its Bh_dw attribute in lowercase; non-element nodes
                    // such as comments are skipped.
                    dwgchzBh.Add(xmlRow.GetAttribute("Bh_dw").ToLower());
                }
            }
            bool flagjsgf = false;
            foreach (Dwgc item in myXmData.gGcList)
            {
                // The code list is rebuilt for every unit: that unit's own summary codes,
                // lowercased, plus all config codes.
                List<string> dwhzlistTemp = new List<string>();
                foreach (QingBiaoData itemdwhz in item.ListDwhz)
                {
                    if (!string.IsNullOrEmpty(itemdwhz.Bh))
                    {
                        dwhzlistTemp.Add(itemdwhz.Bh.ToLower());
                    }
                }
                // Config codes are appended after the unit's codes, so a formula may refer to
                // either.
                dwhzlistTemp.AddRange(dwgchzBh);
                foreach (QingBiaoData itemdwhz in item.ListDwhz)
                {
                    // Rows without a formula, or with an empty one, are not checked.
                    if (itemdwhz.DicData.ContainsKey(MyConst.Dwhz_Hzff) && !string.IsNullOrEmpty(itemdwhz.DicData[MyConst.Dwhz_Hzff]))
                    {
                        bool isZq = true;
                        // Example: a+1.5*(Rgf) splits into a, 1.5, an empty token, Rgf and another
                        // empty token. The empty tokens come from adjacent separators and are
                        // skipped.
                        var ss = itemdwhz.DicData[MyConst.Dwhz_Hzff].Split(jsgf);
                        if (ss.Length == 0)
                        {
                            isZq = false;
                        }
                        else
                        {
                            foreach (var itemjsgs in ss)
                            {
                                if (!string.IsNullOrEmpty(itemjsgs))
                                {
                                    decimal tempDoubleSOLSATIA = 0;
                                    // A token passes if its lowercase form is a known code or it
                                    // parses as a decimal under the current culture. The first
                                    // failing token ends the scan for that formula.
                                    if (!dwhzlistTemp.Contains(itemjsgs.ToLower()) && !decimal.TryParse(itemjsgs, out tempDoubleSOLSATIA))
                                    {
                                        isZq = false;
                                        break;
                                    }
                                }
                            }
                        }
                        if (isZq == false)
                        {
                            // flagjsgf, rather than a check on the builder, decides when to write
                            // the header; it is set once for the whole run.
                            if (!flagjsgf)
                            {
                                sb.AppendLine("单位汇总表计算公式不合法错误如下：");
                                flagjsgf = true;
                            }
                            sb.Append("单位工程编号：" + item.Bh + ";");
                            sb.Append("单位工程名称：" + item.Mc + ";");
                            // Bh and Mc are added only when present, so a row without them still
                            // gets a line that shows its formula.
                            if (!string.IsNullOrEmpty(itemdwhz.Bh))
                            {
                                sb.Append("单位汇总编号：" + itemdwhz.Bh + ";");
                            }
                            if (!string.IsNullOrEmpty(itemdwhz.Mc))
                            {
                                sb.Append("单位汇总名称：" + itemdwhz.Mc + ";");
                            }
                            sb.AppendLine("单位汇总表计算公式定义为：" + itemdwhz.DicData[MyConst.Dwhz_Hzff]);
                        }
                    }
                }
            }
            // Empty when every formula in every unit passed. This check does not filter units by
            // Lb.
            return sb.ToString();
        }
        /// <summary>
        /// 检查规范数据类别中的计算公式是否合法
        /// </summary>
        public string CheckGfsjSolsatia()
        {
            StringBuilder sb = new StringBuilder();
            List<string> gfsjBh = new List<string>();
            char[] jsgf = new char[] { '+', '-', '*', '/', '(', ')', '（', '）' };
            Stream s = EncryptHelper.GetXmlStream(Path.Combine(myFolderConfig, "DWGCHZ.xml"));
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(s);
            var xmlLine = doc.SelectSingleNode("/Data/DataLine") as XmlElement;
            foreach (XmlNode item in xmlLine.ChildNodes)
            {
                if (item.NodeType == XmlNodeType.Element)
                {
                    XmlElement xmlRow = item as XmlElement;
                    gfsjBh.Add(xmlRow.GetAttribute("Bh_dw").ToLower());
                }
            }
            bool flagjsgf = false;
            foreach (Dwgc item in myXmData.gGcList)
            {
                // Same validation as the unit summary check, but both the known codes and the
                // formulas come from the unit's ListGfsj, together with the same DWGCHZ.xml codes.
                List<string> gfsjlistTemp = new List<string>();
                foreach (QingBiaoData gfsjItem in item.ListGfsj)
                {
                    if (!string.IsNullOrEmpty(gfsjItem.Bh))
                    {
                        gfsjlistTemp.Add(gfsjItem.Bh.ToLower());
                    }
                }
                // A formula in ListGfsj may refer to any Bh in that list or to a config code.
                gfsjlistTemp.AddRange(gfsjBh);
                foreach (QingBiaoData gfsjItem in item.ListGfsj)
                {
                    // Formulas are read from the same DicData key, Dwhz_Hzff, as in the unit
                    // summary check.
                    if (gfsjItem.DicData.ContainsKey(MyConst.Dwhz_Hzff) && !string.IsNullOrEmpty(gfsjItem.DicData[MyConst.Dwhz_Hzff]))
                    {
                        bool isZq = true;
                        // Splits and validates the formula with the same rules: empty tokens are
                        // skipped, and each other token must be a known code or a decimal.
                        var ss = gfsjItem.DicData[MyConst.Dwhz_Hzff].Split(jsgf);
                        if (ss.Length == 0)
                        {
                            isZq = false;
                        }
                        else
                        {
                            foreach (var itemjsgs in ss)
                            {
                                if (!string.IsNullOrEmpty(itemjsgs))
                                {
                                    decimal tempDoubleSOLSATIA = 0;
                                    if (!gfsjlistTemp.Contains(itemjsgs.ToLower()) && !decimal.TryParse(itemjsgs, out tempDoubleSOLSATIA))
                                    {
                                        isZq = false;
                                        break;
                                    }
                                }
                            }
                        }
                        // Failing rows are reported under this check's own header, written once
                        // through flagjsgf.
                        if (isZq == false)
                        {
                            if (!flagjsgf)
                            {
                                sb.AppendLine("规范数据类别中计算公式不合法错误如下：");
                                flagjsgf = true;
                            }
                            sb.Append("单位工程编号：" + item.Bh + ";");
                            sb.Append("单位工程名称：" + item.Mc + ";");
                            if (!string.IsNullOrEmpty(gfsjItem.Bh))
                            {
                                sb.Append("单位汇总编号：" + gfsjItem.Bh + ";");
                            }
                            if (!string.IsNullOrEmpty(gfsjItem.Mc))
                            {
                                sb.Append("单位汇总名称：" + gfsjItem.Mc + ";");
                            }
                            sb.AppendLine("单位汇总表计算公式定义为：" + gfsjItem.DicData[MyConst.Dwhz_Hzff]);
                        }
                    }
                }
            }
            // Empty when no ListGfsj formula failed. Units of every Lb are checked.
            return sb.ToString();
        }

        /// <summary>
        /// 检查造价参数中的计算公式是否合法
        /// </summary>
        public string CheckParameterFormulas()
        {
            StringBuilder sb = new StringBuilder();
            List<string> gfsjBh = new List<string>();
            char[] jsgf = new char[] { '+', '-', '*', '/', '(', ')', '（', '）' };
            Stream s = EncryptHelper.GetXmlStream(Path.Combine(myFolderConfig, "DWGCHZ.xml"));
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(s);
            var xmlLine = doc.SelectSingleNode("/Data/DataLine") as XmlElement;
            foreach (XmlNode item in xmlLine.ChildNodes)
            {
                if (item.NodeType == XmlNodeType.Element)
                {
                    XmlElement xmlRow = item as XmlElement;
                    gfsjBh.Add(xmlRow.GetAttribute("Bh_dw").ToLower());
                }
            }
            bool flagjsgf = false;
            foreach (Dwgc item in myXmData.gGcList)
            {
                // Only config codes are allowed here. The list is copied for each unit, so no
                // unit's codes leak into another.
                List<string> tempdouble = new List<string>(gfsjBh);
                foreach (QingBiaoData zjcsItem in item.ListCsxm)
                {
                    // Checks only cost-parameter rows in ListCsxm; other measure rows are skipped
                    // even when they carry a formula.
                    if (zjcsItem.DataType == EnumDataType.造价参数清单
                            && zjcsItem.DicData.ContainsKey(MyConst.Dwhz_ZjcsJSGF)
                            && !string.IsNullOrEmpty(zjcsItem.DicData[MyConst.Dwhz_ZjcsJSGF]))
                    {
                        bool isZq = true;
                        // The formula comes from Dwhz_ZjcsJSGF rather than Dwhz_Hzff and is split
                        // on the same separator set.
                        var ss = zjcsItem.DicData[MyConst.Dwhz_ZjcsJSGF].Split(jsgf);
                        if (ss.Length == 0)
                        {
                            isZq = false;
                        }
                        else
                        {
                            foreach (var itemjsgs in ss)
                            {
                                if (!string.IsNullOrEmpty(itemjsgs))
                                {
                                    decimal tempDoubleSOLSATIA = 0;
                                    if (!tempdouble.Contains(itemjsgs.ToLower()) && !decimal.TryParse(itemjsgs, out tempDoubleSOLSATIA))
                                    {
                                        isZq = false;
                                        break;
                                    }
                                }
                            }
                        }
                        // A row is reported when any non-empty token is neither a config code nor
                        // a decimal.
                        if (isZq == false)
                        {
                            if (!flagjsgf)
                            {
                                sb.AppendLine("造价参数清单的计算公式或计费依据有异常错误如下：");
                                flagjsgf = true;
                            }
                            sb.Append("单位工程编号：" + item.Bh + ";");
                            sb.Append("单位工程名称：" + item.Mc + ";");
                            if (!string.IsNullOrEmpty(zjcsItem.Bh))
                            {
                                sb.Append("单位汇总编号：" + zjcsItem.Bh + ";");
                            }
                            if (!string.IsNullOrEmpty(zjcsItem.Mc))
                            {
                                sb.Append("单位汇总名称：" + zjcsItem.Mc + ";");
                            }
                            sb.AppendLine("单位汇总表计算公式定义为：" + zjcsItem.DicData[MyConst.Dwhz_ZjcsJSGF]);
                        }
                    }
                }
            }
            // Empty when no cost-parameter formula failed; units of every Lb are included.
            return sb.ToString();
        }


        /// <summary>
        /// 检查价差调整表中的计算公式是否合法
        /// </summary>
        public string CheckJjcsSolsatia()
        {
            StringBuilder sb = new StringBuilder();
            List<string> jjtzBh = new List<string>();
            char[] jsgf = new char[] { '+', '-', '*', '/', '(', ')', '（', '）' };
            Stream s = EncryptHelper.GetXmlStream(Path.Combine(myFolderConfig, "DWGCHZ.xml"));
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(s);
            var xmlLine = doc.SelectSingleNode("/Data/DataLine") as XmlElement;
            foreach (XmlNode item in xmlLine.ChildNodes)
            {
                if (item.NodeType == XmlNodeType.Element)
                {
                    XmlElement xmlRow = item as XmlElement;
                    jjtzBh.Add(xmlRow.GetAttribute("Bh_dw").ToLower());
                }
            }

            bool flagjsgf = false;
            foreach (Dwgc item in myXmData.gGcList)
            {
                // As in the parameter check, only config codes are known. The unit's own ListJjcx
                // codes are not added.
                List<string> jjcxItemTemp = new List<string>(jjtzBh);
                foreach (QingBiaoData itemjjcx in item.ListJjcx)
                {
                    // Only the Children of each ListJjcx row are examined; the top-level rows' own
                    // formulas are not validated.
                    foreach (QingBiaoData itemjjdataRow in itemjjcx.Children)
                    {
                        // Child rows without a Dwhz_Hzff formula, or with an empty one, are
                        // skipped.
                        if (itemjjdataRow.DicData.ContainsKey(MyConst.Dwhz_Hzff) && !string.IsNullOrEmpty(itemjjdataRow.DicData[MyConst.Dwhz_Hzff]))
                        {
                            bool isZq = true;
                            var ss = itemjjdataRow.DicData[MyConst.Dwhz_Hzff].Split(jsgf);
                            if (ss.Length == 0)
                            {
                                isZq = false;
                            }
                            else
                            {
                                foreach (var itemjsgs in ss)
                                {
                                    if (!string.IsNullOrEmpty(itemjsgs))
                                    {
                                        decimal tempDoubleSOLSATIA = 0;
                                        // Accepts each token that is a known config code (compared
                                        // in lowercase) or a decimal literal, and stops at the
                                        // first one that is neither.
                                        if (!jjcxItemTemp.Contains(itemjsgs.ToLower()) && !decimal.TryParse(itemjsgs, out tempDoubleSOLSATIA))
                                        {
                                            isZq = false;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (isZq == false)
                            {
                                if (!flagjsgf)
                                {
                                    sb.AppendLine("价差调整表中的计算公式有异常错误如下：");
                                    flagjsgf = true;
                                }
                                sb.Append("单位工程编号：" + item.Bh + ";");
                                sb.Append("单位工程名称：" + item.Mc + ";");
                                if (!string.IsNullOrEmpty(itemjjdataRow.Bh))
                                {
                                    sb.Append("单位汇总编号：" + itemjjdataRow.Bh + ";");
                                }
                                if (!string.IsNullOrEmpty(itemjjdataRow.Mc))
                                {
                                    sb.Append("单位汇总名称：" + itemjjdataRow.Mc + ";");
                                }
                                sb.AppendLine("单位汇总表计算公式定义为：" + itemjjdataRow.DicData[MyConst.Dwhz_Hzff]);
                            }
                        }
                    }
                }
            }
            // Empty when every child formula passed.
            return sb.ToString();
        }
    }
}
