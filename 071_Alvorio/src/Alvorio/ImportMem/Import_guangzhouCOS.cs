/*
 * Adds Guangzhou-specific rows and values after the base import's delayed initialisation. The
 * project-level override sums the FB summary totals of every Lb 3 unit project into one extra row
 * on the project. The unit-project override handles only Lb 3 projects. It first tags summary rows
 * and material rows, then evaluates base-amount formulas, then numbers the fee and tax rows, and
 * finally appends FB and CSXM summary copies. Formulas are evaluated by substituting each
 * fee-category code with the Hj of the matching ListDwhz row and passing the result to
 * BiaoJiaCalc.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DataBaseInterFace;
using DataBaseInterFace.Model;

namespace Alvorio.ImportMem
{
    /// <summary>
    /// 广州导入
    /// </summary>
    public class Import_guangzhouCOS : Import
    {
        DataCommon dc = new DataCommon();
        #region 项目对象计算

        /// <summary>
        /// Runs the base initialisation first, then appends one TypeA row whose Hj is the sum of Hj
        /// over the FB summary rows of all Lb 3 unit projects, or 0 when there are none.
        /// </summary>
        protected override void InitDelayData(XmData xm)
        {
            base.InitDelayData(xm);

            #region 新增 施工协作费
            decimal fbfxHj = 0;
            foreach (Dwgc gc in xm.gGcList.Where(s => s.Lb == 3))
            {
                foreach (var hz in gc.ListDwhz.Where(s => s.Fylb == "FB"))
                {
                    fbfxHj += hz.Hj;
                }
            }

            QingBiaoData newQt = new QingBiaoData();
            newQt.DicData.Add("ItemName", "  "); //项目名称
            newQt.DicData.Add("Hj", fbfxHj.ToString()); //增加合计

            newQt.DicData.Add("Xmmc", "施工协作费");
            newQt.DicData.Add("Zdwxlbdm", "");
            newQt.DicData.Add("Fylb", "");
            newQt.DicData.Add("isEdit", "");
            newQt.DataType = EnumDataType.TypeA;

            xm.xmdw.ListQtxmEx.Add(newQt);
            #endregion
        }
        #endregion

        #region 单个工程计算

        /// <summary>
        /// Unit projects whose Lb is not 3 get only the base initialisation.
        /// </summary>
        protected override void InitDelayData(Dwgc gc)
        {
            base.InitDelayData(gc);

            if (gc.Lb == 3)              
            {
                #region 定唯一标识
                // Every summary row gets a Biaoshi key. RCJ rows take the Zgj of the first
                // ListFbfx row's parent, and CSF rows take the Zgj of the first ListCsxm row's
                // parent, but only when that parent carries a Biaoshi key. Every other row gets an
                // empty string.
                foreach (var item in gc.ListDwhz)
                {
                    if (item.Fylb == "RCJ")
                    {
                        QingBiaoData tempGfsj = gc.ListFbfx.FirstOrDefault();
                        if (tempGfsj != null && tempGfsj.Parent != null && tempGfsj.Parent.DicData.ContainsKey("Biaoshi"))
                        {
                            item.DicData.Add("Biaoshi", tempGfsj.Parent.Zgj.ToString());
                        }
                        else
                        {
                            item.DicData.Add("Biaoshi", "");
                        }
                    }
                    else if (item.Fylb == "CSF")
                    {
                        QingBiaoData tempCsxm = gc.ListCsxm.FirstOrDefault();
                        if (tempCsxm != null && tempCsxm.Parent != null && tempCsxm.Parent.DicData.ContainsKey("Biaoshi"))
                        {
                            item.DicData.Add("Biaoshi", tempCsxm.Parent.Zgj.ToString());
                        }
                        else
                        {
                            item.DicData.Add("Biaoshi", "");
                        }
                    }
                    else
                    {
                        item.DicData.Add("Biaoshi", "");
                    }
                }

                // Rcjsfqy on the unit project decides which of the two per-row keys is copied into
                // BiaoshiChange. Both keys are read by indexer, so each material row must have the
                // one chosen.
                foreach (var item in gc.ListRcjhzMx)
                {
                    if (gc.DicData["Rcjsfqy"] == "是")
                    {
                        item.DicData.Add("BiaoshiChange", item.DicData["ChangeRCJBiaoshi"]);
                    }
                    else
                    {
                        item.DicData.Add("BiaoshiChange", item.DicData["ChangeRCJBiaoshiPT"]);
                    }
                }

                #endregion

                // The fee rates and numbering written here read ListDwhz, ListGfsj and ListQtxmEx
                // after the Biaoshi tagging above.
                CalcJsje(gc);
                SetGfsjXh(gc);
                AddQtxmEx(gc);
            }
        }

        /// <summary>
        /// 规费税金编序号
        /// </summary>
        /// <param name="oneGc"></param>
        private void SetGfsjXh(Dwgc oneGc)
        {
            // Top-level fee and tax rows are those at the same Level as the first row. They are
            // numbered 1, 2, 3 in isEdit, and their descendants get dotted numbers below them.
            int xh = 0;
            QingBiaoData firstGfsj = oneGc.ListGfsj.FirstOrDefault();
            if (firstGfsj != null)
            {
                foreach (QingBiaoData item in oneGc.ListGfsj.Where(s => s.Level == firstGfsj.Level))
                {
                    xh++;
                    item.DicData["isEdit"] = xh.ToString();
                    SetChildXh(item, item.DicData["isEdit"]);
                }
            }
        }

        /// <summary>
        /// 子级编序号
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="parentXh"></param>
        private static void SetChildXh(QingBiaoData parent, string parentXh)
        {
            int xh = 0;
            foreach (QingBiaoData child in parent.Children)
            {
                xh++;
                string childXh = parentXh == "" ? xh.ToString() : parentXh + "." + xh;
                child.DicData["isEdit"] = childXh;
                SetChildXh(child, childXh);
            }
        }

        /// <summary>
        /// 计算基数金额
        /// </summary>
        /// <param name="oneGc"></param>
        private void CalcJsje(Dwgc oneGc)
        {
            // The GFHJ summary row supplies both the formula (Zdwxlbdm) and a percentage rate
            // (Fylb). Without that row the formula is empty, CalcFormula returns 0 and nothing is
            // stored.
            QingBiaoData gfItem = oneGc.ListDwhz.Where(s => s.Fylb == "GFHJ").FirstOrDefault();
            string jsjc = "";
            if (gfItem != null)
            {
                jsjc = gfItem.DicData["Zdwxlbdm"];
            }
            decimal je = CalcFormula(jsjc, oneGc.ListDwhz);
            decimal fl = 0;
            if (gfItem != null)
            {
                // A rate that fails to parse leaves fl at 0, and the scaling below is skipped.
                decimal.TryParse(Convert.ToString(gfItem.DicData["Fylb"]), out fl);
            }
            if (fl != 0)
            {
                // Example: a formula worth 2000 with Fylb "3" gives 2000 * 3 / 100 = 60.
                je = je * fl / 100;
            }
            if (gfItem != null)
            {
                gfItem.DicData["Jsje"] = je.ToString();
            }
            // GF, SJ and ZZS rows use their own Jsjc formula without any rate. Every one of them
            // is read by indexer, so each must have a Jsjc key.
            foreach (QingBiaoData item in oneGc.ListGfsj.Where(s => s.Fylb == "GF" || s.Fylb == "SJ" || s.Fylb == "ZZS"))
            {
                jsjc = item.DicData["Jsjc"];
                je = CalcFormula(jsjc, oneGc.ListDwhz);
                item.DicData["Jsje"] = je.ToString();
            }
        }

        /// <summary>
        /// 按费用类别代号计算公式
        /// </summary>
        /// <param name="formula"></param>
        /// <param name="listHz"></param>
        /// <returns></returns>
        private decimal CalcFormula(string formula, List<QingBiaoData> listHz)
        {
            decimal result = 0;
            // Full-width brackets and operators and the signs × and ÷ are mapped to ASCII so that
            // the split and BiaoJiaCalc see plain arithmetic.
            formula = formula.Replace(" ", "");
            formula = formula.Replace("（", "(");
            formula = formula.Replace("）", ")");
            formula = formula.Replace("＋", "+");
            formula = formula.Replace("－", "-");
            formula = formula.Replace("×", "*");
            formula = formula.Replace("÷", "/");
            if (formula != "")
            {
                string[] parts = formula.Split(new char[] { '+', '-', '*', '/', '(', ')' });
                BiaoJiaCalc calc = new BiaoJiaCalc();
                int start = 0;
                foreach (string part in parts)
                {
                    // Bare numbers stay in the text as they are. Only percentages and fee-category
                    // codes are rewritten.
                    if (part == "" || new Regex(@"^\d+(\.\d+)?$").IsMatch(part))
                    {
                        continue;
                    }
                    string value = "";
                    if (new Regex(@"^\d+(\.\d+)?%$").IsMatch(part))
                    {
                        // "5%" becomes "(5/100)".
                        value = "(" + part.Replace("%", "/100") + ")";
                    }
                    else
                    {
                        // A code with no matching Fylb in the summary leaves value empty, so the
                        // code is removed from the formula.
                        var found = listHz.Where(p => p.Fylb == part.Trim());
                        if (found.Count() > 0)
                        {
                            value = "(" + Convert.ToString(found.FirstOrDefault().DicData["Hj"]) + ")";
                        }
                    }
                    // The search starts after the previous substitution, so text that has already
                    // been inserted is not matched again. For example, "FB+CSXM" with Hj 100 and
                    // 50 becomes "(100)+(50)".
                    int index = formula.IndexOf(part, start);
                    formula = formula.Substring(0, index + part.Length).Replace(part, value) + formula.Substring(index + part.Length);
                    start = index + value.Length;
                }

                StringBuilder sb = new StringBuilder();
                char lastChar = ' ';
                // Removing an unknown code can leave operators next to each other; for example,
                // "FB+X*2" becomes "(100)+*2". lastChar is updated only by the final append, so
                // within a run of operators each one is compared with the first operator of the
                // run.
                foreach (char c in formula)
                {
                    bool isOperator = c == '+' || c == '-' || c == '*' || c == '/';
                    if (sb.Length == 0 && isOperator)
                    {
                        sb.Append("").Append(c);
                        continue;
                    }
                    bool lastIsOperator = lastChar == '+' || lastChar == '-' || lastChar == '*' || lastChar == '/';
                    if (lastIsOperator && isOperator)
                    {
                        if (lastChar == '/' || lastChar == '*')
                        {
                            sb.Append("是").Append(c);
                        }
                        else
                        {
                            sb.Append("").Append(c);
                        }
                        continue;
                    }
                    sb.Append(c);
                    lastChar = c;
                }
                formula = sb.ToString();
                try
                {
                    // The result is rounded to 2 decimals with halves away from zero. Any
                    // exception from evaluation or conversion yields 0.
                    result = Math.Round(Convert.ToDecimal(calc.GetValue(formula)), 2, MidpointRounding.AwayFromZero);
                }
                catch
                {
                    result = 0;
                }
            }
            return result;
        }

        /// <summary>
        /// 新增分部分项、措施项目汇总行
        /// </summary>
        /// <param name="oneGc"></param>
        private void AddQtxmEx(Dwgc oneGc)
        {
            // A copy of every key of the FB summary row is added as TypeA, or a placeholder whose
            // Xmmc is "FB" if that row is missing.
            QingBiaoData fbItem = oneGc.ListDwhz.Where(s => s.Fylb == "FB").FirstOrDefault();
            QingBiaoData newFb = new QingBiaoData();
            if (fbItem != null)
            {
                foreach (string key in fbItem.DicData.Keys)
                {
                    newFb.DicData.Add(key, fbItem.DicData[key]);
                }
                newFb.DataType = EnumDataType.TypeA;
                oneGc.ListQtxmEx.Add(newFb);
            }
            else
            {
                newFb.DicData.Add("ItemName", "  ");
                newFb.DicData.Add("Hj", "");
                newFb.DicData.Add("Xmmc", "FB");
                newFb.DicData.Add("Zdwxlbdm", "");
                newFb.DicData.Add("Fylb", "");
                newFb.DicData.Add("isEdit", "");
                newFb.DataType = EnumDataType.TypeA;
                oneGc.ListQtxmEx.Add(newFb);
            }

            // The CSXM row is handled the same way but as TypeB. The early return keeps the
            // placeholder from also being added, so each call appends exactly two rows.
            QingBiaoData csItem = oneGc.ListDwhz.Where(s => s.Fylb == "CSXM").FirstOrDefault();
            QingBiaoData newCs = new QingBiaoData();
            if (csItem != null)
            {
                foreach (string key in csItem.DicData.Keys)
                {
                    newCs.DicData.Add(key, csItem.DicData[key]);
                }
                newCs.DataType = EnumDataType.TypeB;
                oneGc.ListQtxmEx.Add(newCs);
                return;
            }
            newCs.DicData.Add("ItemName", "措施项目");
            newCs.DicData.Add("Hj", "");
            newCs.DicData.Add("Xmmc", "CSXM");
            newCs.DicData.Add("Zdwxlbdm", "");
            newCs.DicData.Add("Fylb", "");
            newCs.DicData.Add("isEdit", "");
            newCs.DataType = EnumDataType.TypeB;
            oneGc.ListQtxmEx.Add(newCs);
        }
        #endregion
    }
}
