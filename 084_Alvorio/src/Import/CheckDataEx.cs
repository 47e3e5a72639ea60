/*
 * Runs consistency checks over the unit projects of one bid project (`zbXm.gGcList`) and returns
 * readable error text. Each public method is an independent check: it scans one list per unit
 * project, adds a one-time heading before its first finding, and returns an empty string when
 * nothing is wrong. The formula checks load allowed code names from `Appendix.xml` under
 * `folder_config`. They split each formula on arithmetic operators and brackets, and accept a
 * token only if it is a known code (case-insensitively) or a decimal number. The two fields are
 * set once by the constructor and only read afterwards, so the checks can be called in any order.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using UnitProject = DataBaseInterFace.Model.Dwgc;  // the unit project is the model's Dwgc
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Alvorio.Import
{
    /// <summary>
    /// 扩展校验方法
    /// </summary>
    public class CheckDataEx
    {
        /// <summary>
        /// Folder holding `Appendix.xml`, which the formula checks read again on every call.
        /// </summary>
        string folder_config;
        /// <summary>
        /// The project whose unit projects every check walks; it is only read, never changed.
        /// </summary>
        XmData zbXm;
        /// <summary>
        /// Stores both arguments as given, with no validation; problems with them only surface when
        /// a check runs.
        /// </summary>
        public CheckDataEx(XmData zbXm, string folder_config)
        {
            this.zbXm = zbXm;
            this.folder_config = folder_config;
        }
        /// <summary>
        /// 校验暂列金额、专业工程暂估金额与明细汇总金额是否一致
        /// </summary>
        /// <returns></returns>
        public string CheckProvisionalSumTotals()
        {
            StringBuilder strError = new StringBuilder();
            // A second builder keeps all provisional-sum mismatches ahead of all
            // specialist-estimate mismatches in the returned text, even though both are found unit
            // by unit.
            StringBuilder strError1 = new StringBuilder();
            foreach (UnitProject dantg in zbXm.gGcList)//单位工程
            {
                // Only unit projects with `Lb` equal to 3 are checked; all others are skipped
                // without any message.
                if (dantg.Lb != 3)
                    continue;
                // `List.Find` returns the first item whose `Xmlb` is "1" (or "2.2" below), or null
                // when none matches, in which case that comparison is skipped.
                QingBiaoData xm22 = dantg.ListQtxm.Find(o => o.DicData["Xmlb"] == "1");
                QingBiaoData xm23 = dantg.ListQtxm.Find(o => o.DicData["Xmlb"] == "2.2");

                decimal ZLJE = 0;
                decimal MYJE = 0;
                // Totals the `Hj` of the detail rows by type: `Zlje` rows feed `ZLJE` and `Zygczg`
                // rows feed `MYJE`. For example, detail rows of 60000 and 30000 give `ZLJE` 90000,
                // which is then compared with the summary item.
                foreach (QingBiaoData xm in dantg.ListQtxmEx)
                {
                    if (xm.DataType == EnumDataType.Zlje)
                    {
                        ZLJE += xm.Hj;
                    }
                    if (xm.DataType == EnumDataType.Zygczg)
                    {
                        MYJE += xm.Hj;
                    }
                }
                //暂列金额
                if (xm22 != null && xm22.Hj != ZLJE)
                {
                    // An empty builder means this is the first finding, so the heading line is
                    // written exactly once, ahead of the per-unit lines.
                    if (string.IsNullOrEmpty(strError.ToString()))
                    {
                        strError.AppendLine("其他项目中暂列金额不等于明细汇总金额:");
                    }
                    strError.Append("工程编号：" + dantg.Bh + "   ");
                    strError.Append("工程名称：" + dantg.Mc + "   ");
                    strError.Append("暂列金额：" + xm22.Hj + "   ");
                    strError.AppendLine("汇总金额：" + ZLJE);
                }
                //专业工程暂估
                if (xm23 != null && xm23.Hj != MYJE)
                {
                    // Same one-time heading rule, applied to the second builder.
                    if (string.IsNullOrEmpty(strError1.ToString()))
                    {
                        strError1.AppendLine("其他项目中专业工程暂估金额不等于明细汇总金额:");
                    }
                    strError1.Append("工程编号：" + dantg.Bh + "   ");
                    strError1.Append("工程名称：" + dantg.Mc + "   ");
                    strError1.Append("专业工程暂估金额：" + xm23.Hj + "   ");
                    strError1.AppendLine("汇总金额：" + MYJE);
                }
            }
            // Provisional-sum findings come first, then specialist-estimate findings; an empty
            // result means every checked unit matched.
            return strError.ToString() + strError1.ToString();
        }
        /// <summary>
        /// 单位不为%
        /// </summary>
        /// <returns></returns>
        public string CheckZbclDw()
        {
            StringBuilder strError = new StringBuilder();

            foreach (UnitProject dantg in zbXm.gGcList)//单位工程
            {
                if (dantg.Lb != 3)
                    continue;
                // Collects, per unit, material rows from the three material categories whose unit
                // of measure is exactly "%"; no trimming or case change is applied.
                List<QingBiaoData> xms = new List<QingBiaoData>();
                foreach (QingBiaoData xm in dantg.ListQtxmEx)
                {
                    // Each row has a single `DataType`, so at most one of these three tests can
                    // add it, and no row is listed twice.
                    if (xm.DataType == EnumDataType.Clzg && xm.Dw == "%")
                    {
                        xms.Add(xm);
                    }
                    if (xm.DataType == EnumDataType.FaBaoRenCl && xm.Dw == "%")
                    {
                        xms.Add(xm);
                    }
                    if (xm.DataType == EnumDataType.ChengBaoRenZsCl && xm.Dw == "%")
                    {
                        xms.Add(xm);
                    }
                }
                // Writes one line per offending material, prefixed once by the heading.
                foreach(var temp in xms)
                {
                    if (string.IsNullOrEmpty(strError.ToString()))
                    {
                        strError.AppendLine("材料暂估、发包人材料、承包人材料中含有单位为%的材料:");
                    }
                    strError.Append("工程编号：" + dantg.Bh + "   ");
                    strError.Append("工程名称：" + dantg.Mc + "   ");
                    strError.Append("材料编号：" + temp.Bh + "   ");
                    strError.AppendLine("材料名称：" + temp.Mc);
                }
            }
            return strError.ToString();
        }
        /// <summary>
        /// 材料编码重复
        /// </summary>
        /// <returns></returns>
        public string CheckZbclChongf()
        {
            StringBuilder strError = new StringBuilder();

            foreach (UnitProject dantg in zbXm.gGcList)//单位工程
            {
                if (dantg.Lb != 3)
                    continue;
                // Groups rows from the three material categories by material code `Bh`, so codes
                // shared across categories can be found.
                Dictionary<string, List<QingBiaoData>> dictXm = new Dictionary<string, List<QingBiaoData>>();

                foreach (QingBiaoData xm in dantg.ListQtxmEx)
                {
                    if (
                        xm.DataType == EnumDataType.Clzg ||
                        xm.DataType == EnumDataType.FaBaoRenCl ||
                        xm.DataType == EnumDataType.ChengBaoRenZsCl)
                    {
                        // The first row with a code creates its list; later rows with the same
                        // code are appended to it.
                        if (dictXm.ContainsKey(xm.Bh))
                        {
                            dictXm[xm.Bh].Add(xm);
                        }
                        else
                        {
                            dictXm.Add(xm.Bh, new List<QingBiaoData> { xm });
                        }
                    }
                }

                foreach (var dict in dictXm)
                {
                    List<string> items = new List<string>();
                    // `items` stays empty for codes that occur only once, so the check below skips
                    // them.
                    if (dict.Value.Count > 1)
                    {
                        foreach (var data in dict.Value)
                        {
                            string temp = string.Empty;
                            switch (data.DataType)
                            {
                                case EnumDataType.Clzg:
                                    temp = "材料暂估";
                                    break;
                                case EnumDataType.FaBaoRenCl:
                                    temp = "发包人材料";
                                    break;
                                case EnumDataType.ChengBaoRenZsCl:
                                    temp = "承包人材料";
                                    break;
                            }
                            // Records each category once per code. Two rows with the same code in
                            // one category therefore give a single entry and are not reported.
                            if (!items.Contains(temp))
                            {
                                items.Add(temp);
                            }
                        }
                    }
                    // Reports only when a code appears in at least two different categories. For
                    // example, "C01" in both `Clzg` and `FaBaoRenCl` gives "重复范围：材料暂估、发包人材料".
                    if (items.Count > 1)
                    {
                        if (string.IsNullOrEmpty(strError.ToString()))
                        {
                            strError.AppendLine("材料暂估、发包人材料、承包人材料的材料编码重复:");
                        }
                        strError.Append("工程编号：" + dantg.Bh + "   ");
                        strError.Append("工程名称：" + dantg.Mc + "   ");
                        strError.Append("材料编号：" + dict.Key + "   ");
                        strError.Append("重复范围：");
                        string sTemp = string.Empty;
                        foreach (string item in items)
                        {
                            sTemp = sTemp + item + "、";
                        }
                        // The loop leaves a trailing "、", which `TrimEnd` removes before the line
                        // ends.
                        strError.AppendLine(sTemp.TrimEnd('、'));
                    }
                }
            }
            return strError.ToString();
        }
        /// <summary>
        /// 安全文明费重复
        /// </summary>
        /// <returns></returns>
        public string CheckAqwmfChongf()
        {
            StringBuilder strError = new StringBuilder();

            foreach (UnitProject dantg in zbXm.gGcList)//单位工程
            {
                if (dantg.Lb != 3)
                    continue;
                // Counts measure rows with `Cslb` 1 and `Xmlb` "1" within the current unit only;
                // the counter restarts for each unit.
                int iNum = 0;
                foreach (QingBiaoData xm in dantg.ListCsxm)
                {
                    if (xm.Cslb == 1 && xm.DicData["Xmlb"] == "1")
                    {
                        iNum++;
                        // On the second matching row the unit is reported, and the break ensures
                        // each unit appears at most once however many duplicates it has.
                        if (iNum > 1)
                        {
                            if (string.IsNullOrEmpty(strError.ToString()))
                            {
                                strError.AppendLine("安全文明施工费费用类别重复:");
                            }
                            strError.Append("工程编号：" + dantg.Bh + "   ");
                            strError.AppendLine("工程名称：" + dantg.Mc);
                            break;
                        }
                    }
                }
            }
            return strError.ToString();
        }
        /// <summary>
        /// 规费税金表1项重复
        /// </summary>
        /// <returns></returns>
        public string CheckGfsjlbCongf()
        {
            StringBuilder strError = new StringBuilder();
            foreach (UnitProject dantg in zbXm.gGcList)//单位工程
            {
                if (dantg.Lb != 3)
                    continue;

                int numOne = 0;
                int numTwo = 0;
                int numThree = 0;
                // Counts how many times each name occurs among category "1.4" rows; categories 1.1
                // to 1.3 use plain counters because each may occur only once per unit.
                Dictionary<string, int> dictFour = new Dictionary<string, int>();
                foreach (QingBiaoData gfsj in dantg.ListGfsj)
                {
                    if( gfsj.DicData["Fylb"]=="1.1")
                    {
                        numOne++;
                        // Reporting exactly at the second occurrence gives one line per unit and
                        // category, even when the category occurs three or more times.
                        if (numOne == 2)
                        {
                            if (string.IsNullOrEmpty(strError.ToString()))
                            {
                                strError.AppendLine("规费税金费用类别重复:");
                            }
                            strError.Append("工程编号：" + dantg.Bh + "   ");
                            strError.Append("工程名称：" + dantg.Mc);
                            strError.AppendLine("费用类别：1.1");
                        }
                    }
                    else if (gfsj.DicData["Fylb"] == "1.2")
                    {
                        numTwo++;
                        if (numTwo == 2)
                        {
                            if (string.IsNullOrEmpty(strError.ToString()))
                            {
                                strError.AppendLine("规费税金费用类别重复:");
                            }
                            strError.Append("工程编号：" + dantg.Bh + "   ");
                            strError.Append("工程名称：" + dantg.Mc);
                            strError.AppendLine("费用类别：1.2");
                        }
                    }
                    else if (gfsj.DicData["Fylb"] == "1.3")
                    {
                        numThree++;
                        if (numThree == 2)
                        {
                            if (string.IsNullOrEmpty(strError.ToString()))
                            {
                                strError.AppendLine("规费税金费用类别重复:");
                            }
                            strError.Append("工程编号：" + dantg.Bh + "   ");
                            strError.Append("工程名称：" + dantg.Mc);
                            strError.AppendLine("费用类别：1.3");
                        }
                    }
                    else if (gfsj.DicData["Fylb"] == "1.4")
                    {
                        // Category "1.4" may occur several times, but names must differ;
                        // occurrences are tallied here by `Mc`.
                        if (dictFour.ContainsKey(gfsj.Mc))
                        {
                            dictFour[gfsj.Mc] += 1;
                        }
                        else
                        {
                            dictFour.Add(gfsj.Mc, 1);
                        }
                    }
                }

                //1.4费用名称重复检查
                string sTemp = string.Empty;
                // Builds a "、"-separated list of the "1.4" names seen more than once. For example,
                // two rows named "X" and one named "Y" give "X、", trimmed to "X".
                foreach (var dict in dictFour)
                {
                    if (dict.Value>1)
                    {
                        sTemp = sTemp + dict.Key + "、";
                    }
                }
                // The "1.4" finding is written once per unit, after all that unit's rows have been
                // tallied.
                if (!string.IsNullOrEmpty(sTemp))
                {
                    if (string.IsNullOrEmpty(strError.ToString()))
                    {
                        strError.AppendLine("规费税金费用类别重复:");
                    }
                    strError.Append("工程编号：" + dantg.Bh + "   ");
                    strError.Append("工程名称：" + dantg.Mc);
                    strError.Append("费用类别：1.4");
                    strError.Append("重复名称：" + sTemp.TrimEnd('、'));
                }
            }
            return strError.ToString();
        }
        /// <summary>
        /// 单位工程费用计算方式公式
        /// </summary>
        /// <returns></returns>
        public string CheckDwhzSolsatia()
        {
            StringBuilder strError = new StringBuilder();
            // Code names from the config's `Fybl` section, lower-cased, shared by every unit in
            // this check.
            List<string> lstCode = new List<string>();
            // Separators used to split a formula into operands; full-width brackets are included
            // so formulas typed with either bracket style split the same way.
            char[] cArry = new char[] { '+', '-', '*', '/', '(', ')', '（', '）' };
            //费用比例
            MemoryStream ms = EncryptHelper.GetXmlStream(Path.Combine(folder_config, "Appendix.xml"));
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(ms);
            // Requires an `Appendix/Fybl` node; without it `SelectSingleNode` returns null and
            // reading `ChildNodes` throws.
            XmlNodeList root = xmlDoc.SelectSingleNode("Appendix/Fybl").ChildNodes;
            foreach (XmlNode xn in root)//遍历所有子节点
            {
                // Skips comments, whitespace and other non-element nodes, so only elements
                // contribute a `Value` attribute.
                if (xn.NodeType != XmlNodeType.Element)
                    continue;
                XmlElement xe = (XmlElement)xn;
                // Lower-cased here and in the token lookup below, which makes matching
                // case-insensitive.
                lstCode.Add(xe.GetAttribute("Value").ToLower());
            }

            // Set after the heading is written, so the heading appears once for the whole project.
            bool IsHave = false;
            // Unlike the earlier checks, every unit project is checked here, whatever its `Lb`.
            foreach (UnitProject dantg in zbXm.gGcList)//单位工程
            {
                // Allowed codes for one unit are that unit's own summary codes plus the shared
                // config codes, so a formula may only refer to lines of its own summary table.
                List<string> lstTempCode = new List<string>();
                foreach (QingBiaoData item in dantg.ListDwhz)
                {
                    if (!string.IsNullOrEmpty(item.Bh))
                    {
                        lstTempCode.Add(item.Bh.ToLower());
                    }
                }
                lstTempCode.AddRange(lstCode);
                foreach (QingBiaoData xm in dantg.ListDwhz)
                {
                    if (xm.DicData.ContainsKey("Solsatia") && !string.IsNullOrEmpty(xm.DicData["Solsatia"]))
                    {
                        bool IsTrue = true;
                        // For example, "A+B*0.05" splits into "A", "B" and "0.05", while "(A+B)"
                        // also yields empty strings at both ends.
                        var temp = xm.DicData["Solsatia"].Split(cArry);
                        if (temp.Length > 0)
                        {
                            foreach (string item in temp)
                            {
                                // Empty tokens from adjacent or leading separators are ignored
                                // rather than treated as errors.
                                if (!string.IsNullOrEmpty(item))
                                {
                                    decimal d = 0;
                                    // A token passes if it is a known code or parses as a decimal
                                    // under the current culture. The first token that is neither
                                    // fails the whole formula and stops the scan.
                                    if (!lstTempCode.Contains(item.ToLower()) && !decimal.TryParse(item, out d))
                                    {
                                        IsTrue = false;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            IsTrue = false;
                        }

                        if (!IsTrue)
                        {
                            // The first invalid formula writes the heading; every invalid formula
                            // then adds its own line.
                            if (!IsHave)
                            {
                                strError.AppendLine("单位工程汇总表-计算公式不符合接口定义");
                                IsHave = true;
                            }
                            strError.Append("工程编号：" + dantg.Bh + "   ");
                            strError.Append("工程名称：" + dantg.Mc + "   ");
                            // Code and name are printed only when present, and the original
                            // formula text is always shown as the error detail.
                            if (!string.IsNullOrEmpty(xm.Bh))
                            {
                                strError.Append("编码：" + xm.Bh + "   ");
                            }
                            if (!string.IsNullOrEmpty(xm.Mc))
                            {
                                strError.Append("名称：" + xm.Mc + "   ");
                            }
                            strError.AppendLine("错误信息：" + xm.DicData["Solsatia"]);
                        }
                    }
                }
            }
            // Empty when every summary formula in every unit passed.
            return strError.ToString();
        }
        /// <summary>
        /// 规费税金表-计算公式不符合接口定义
        /// </summary>
        /// <returns></returns>
        public string CheckGfsjSolsatia()
        {
            // Same procedure as the summary-table formula check, applied to the fees-and-taxes
            // table.
            StringBuilder strError = new StringBuilder();
            List<string> lstCode = new List<string>();
            char[] cArry = new char[] { '+', '-', '*', '/', '(', ')', '（', '）' };
            //费用比例
            MemoryStream ms = EncryptHelper.GetXmlStream(Path.Combine(folder_config, "Appendix.xml"));
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(ms);
            XmlNodeList root = xmlDoc.SelectSingleNode("Appendix/Fybl").ChildNodes;
            foreach (XmlNode xn in root)//遍历所有子节点
            {
                if (xn.NodeType != XmlNodeType.Element)
                    continue;
                XmlElement xe = (XmlElement)xn;
                lstCode.Add(xe.GetAttribute("Value").ToLower());
            }

            bool IsHave = false;
            foreach (UnitProject dantg in zbXm.gGcList)//单位工程
            {
                // Allowed codes here are the unit's own fee and tax codes plus the shared `Fybl`
                // codes.
                List<string> lstTempCode = new List<string>();
                foreach (QingBiaoData item in dantg.ListGfsj)
                {
                    if (!string.IsNullOrEmpty(item.Bh))
                    {
                        lstTempCode.Add(item.Bh.ToLower());
                    }
                }
                lstTempCode.AddRange(lstCode);
                // Only rows whose `Solsatia` key exists and is non-empty are checked; rows without
                // a formula are never reported.
                foreach (QingBiaoData xm in dantg.ListGfsj)
                {
                    if (xm.DicData.ContainsKey("Solsatia") && !string.IsNullOrEmpty(xm.DicData["Solsatia"]))
                    {
                        bool IsTrue = true;
                        var temp = xm.DicData["Solsatia"].Split(cArry);
                        if (temp.Length > 0)
                        {
                            foreach (string item in temp)
                            {
                                if (!string.IsNullOrEmpty(item))
                                {
                                    decimal d = 0;
                                    // Same acceptance rule: a known code, case-insensitively, or a
                                    // decimal literal.
                                    if (!lstTempCode.Contains(item.ToLower()) && !decimal.TryParse(item, out d))
                                    {
                                        IsTrue = false;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            IsTrue = false;
                        }

                        if (!IsTrue)
                        {
                            if (!IsHave)
                            {
                                strError.AppendLine("规费税金表-计算公式不符合接口定义");
                                IsHave = true;
                            }
                            strError.Append("工程编号：" + dantg.Bh + "   ");
                            strError.Append("工程名称：" + dantg.Mc + "   ");
                            if (!string.IsNullOrEmpty(xm.Bh))
                            {
                                strError.Append("编码：" + xm.Bh + "   ");
                            }
                            if (!string.IsNullOrEmpty(xm.Mc))
                            {
                                strError.Append("名称：" + xm.Mc + "   ");
                            }
                            strError.AppendLine("错误信息：" + xm.DicData["Solsatia"]);
                        }
                    }
                }
            }
            // Empty when every fee and tax formula in every unit passed.
            return strError.ToString();
        }
        /// <summary>
        /// 校验总价措施明细-计算基础（公式）
        /// </summary>
        /// <returns></returns>
        public string CheckTotalPriceMeasureFormulas()
        {
            StringBuilder strError = new StringBuilder();
            List<string> lstCode = new List<string>();
            char[] cArry = new char[] { '+', '-', '*', '/', '(', ')', '（', '）' };
            //费用比例
            MemoryStream ms = EncryptHelper.GetXmlStream(Path.Combine(folder_config, "Appendix.xml"));
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(ms);
            XmlNodeList root = xmlDoc.SelectSingleNode("Appendix/Fybl").ChildNodes;
            foreach (XmlNode xn in root)//遍历所有子节点
            {
                if (xn.NodeType != XmlNodeType.Element)
                    continue;
                XmlElement xe = (XmlElement)xn;
                lstCode.Add(xe.GetAttribute("Value").ToLower());
            }

            bool IsHave = false;
            foreach (UnitProject dantg in zbXm.gGcList)//单位工程
            {
                // Only the shared config codes are allowed, and the list is copied for each unit;
                // the unit's own measure codes are not added.
                List<string> lstTempCode = new List<string>(lstCode);
                foreach (QingBiaoData item in dantg.ListCsxm)
                {
                    // Only rows of type `Cs` are checked; other measure rows are skipped.
                    if (item.DataType != EnumDataType.Cs)
                        continue;

                    // The calculation basis `Jsjc` is checked instead of `Solsatia`; rows with an
                    // empty basis are skipped.
                    if (item.DicData.ContainsKey("Jsjc") && !string.IsNullOrEmpty(item.DicData["Jsjc"]))
                    {
                        bool IsTrue = true;
                        var temp = item.DicData["Jsjc"].Split(cArry);
                        if (temp.Length > 0)
                        {
                            foreach (string item1 in temp)
                            {
                                if (!string.IsNullOrEmpty(item1))
                                {
                                    decimal d = 0;
                                    // A token passes if it is a config code or a decimal; anything
                                    // else fails this row's basis.
                                    if (!lstTempCode.Contains(item1.ToLower()) && !decimal.TryParse(item1, out d))
                                    {
                                        IsTrue = false;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            IsTrue = false;
                        }

                        if (!IsTrue)
                        {
                            if (!IsHave)
                            {
                                strError.AppendLine("总价措施明细-计算基础（公式）不符合接口定义");
                                IsHave = true;
                            }
                            strError.Append("工程编号：" + dantg.Bh + "   ");
                            strError.Append("工程名称：" + dantg.Mc + "   ");
                            if (!string.IsNullOrEmpty(item.Bh))
                            {
                                strError.Append("编码：" + item.Bh + "   ");
                            }
                            if (!string.IsNullOrEmpty(item.Mc))
                            {
                                strError.Append("名称：" + item.Mc + "   ");
                            }
                            // The basis text is printed as found, so the reader can spot the
                            // unknown operand.
                            strError.AppendLine("错误信息：" + item.DicData["Jsjc"]);
                        }
                    }
                }
            }
            // Empty when every measure basis in every unit passed.
            return strError.ToString();
        }
        /// <summary>
        /// 校验计价程式明细-计算工式
        /// </summary>
        /// <returns></returns>
        public string CheckJjcsSolsatia()
        {
            StringBuilder strError = new StringBuilder();
            List<string> lstCode = new List<string>();
            char[] cArry = new char[] { '+', '-', '*', '/', '(', ')', '（', '）' };
            //费用比例
            MemoryStream ms = EncryptHelper.GetXmlStream(Path.Combine(folder_config, "Appendix.xml"));
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(ms);
            // This check reads its allowed codes from the `Jjcxbl` section instead of `Fybl`, and
            // requires that node to exist.
            XmlNodeList root = xmlDoc.SelectSingleNode("Appendix/Jjcxbl").ChildNodes;
            foreach (XmlNode xn in root)//遍历所有子节点
            {
                if (xn.NodeType != XmlNodeType.Element)
                    continue;
                XmlElement xe = (XmlElement)xn;
                lstCode.Add(xe.GetAttribute("Value").ToLower());
            }

            bool IsHave = false;
            foreach (UnitProject dantg in zbXm.gGcList)//单位工程
            {
                // Only the config codes are allowed; unlike the summary and fee checks, no codes
                // from the unit itself are added.
                List<string> lstTempCode1 = new List<string>(lstCode);
                foreach (QingBiaoData item in dantg.ListJjcx)
                {
                    // The formulas sit on the children of each pricing-procedure entry, and only
                    // that one level below each entry is checked.
                    foreach (QingBiaoData item1 in item.Children)
                    {
                        if (item1.DicData.ContainsKey("Solsatia") && !string.IsNullOrEmpty(item1.DicData["Solsatia"]))
                        {
                            bool IsTrue = true;
                            var temp = item1.DicData["Solsatia"].Split(cArry);
                            if (temp.Length > 0)
                            {
                                foreach (string item2 in temp)
                                {
                                    if (!string.IsNullOrEmpty(item2))
                                    {
                                        decimal d = 0;
                                        // Same rule: every non-empty token must be a `Jjcxbl` code
                                        // or a decimal literal.
                                        if (!lstTempCode1.Contains(item2.ToLower()) && !decimal.TryParse(item2, out d))
                                        {
                                            IsTrue = false;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                IsTrue = false;
                            }

                            if (!IsTrue)
                            {
                                if (!IsHave)
                                {
                                    strError.AppendLine("计价程序明细-计算公式不符合接口定义");
                                    IsHave = true;
                                }
                                strError.Append("工程编号：" + dantg.Bh + "   ");
                                strError.Append("工程名称：" + dantg.Mc + "   ");
                                if (!string.IsNullOrEmpty(item1.Bh))
                                {
                                    strError.Append("编码：" + item1.Bh + "   ");
                                }
                                if (!string.IsNullOrEmpty(item1.Mc))
                                {
                                    strError.Append("名称：" + item1.Mc + "   ");
                                }
                                strError.AppendLine("错误信息：" + item1.DicData["Solsatia"]);
                            }
                        }
                    }
                }
            }
            // Empty when every pricing-procedure formula in every unit passed.
            return strError.ToString();
        }
    }
}
