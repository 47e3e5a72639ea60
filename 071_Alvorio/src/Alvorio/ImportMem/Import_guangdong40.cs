/*
 * Adds extra columns to a project's unit data after the base class's delayed initialization and
 * links bill-item resources to material summary rows. For units with Lb 3, setSgfbHj indexes
 * summary rows by RcjId, points each QingDan resource's ClRef at its row, and appends each unit's
 * ListFbfx to xm.xmdw.ListFbfx. Units with Lb 1 get the same name/spec and fee columns, and rows
 * named "暂列金额" are also placed in their other-items list. The helpers in the 补充 region each take
 * one Dwgc: they number fee rows by level, evaluate fee formulas against the unit summary through
 * BiaoJiaCalc, and add fee and tax rows to ListQtxmEx.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;

namespace Alvorio.ImportMem
{
    /// <summary>
    /// 广东四十标
    /// </summary>
    public class Import_guangdong40 : Import
    {
        private DataCommon dc = new DataCommon();

        /// <summary>
        /// Extends the base delayed initialization: base.InitDelayData runs first, then setSgfbHj
        /// adds columns to the rows of xm.gGcList.
        /// </summary>
        protected override void InitDelayData(XmData xm)
        {
            base.InitDelayData(xm);
            this.setSgfbHj(xm);
        
        }
        /// <summary>
        /// 设置人材机汇总的规费及名称规格
        /// </summary>
        /// <param name="xm"></param>
        private
            void setSgfbHj(XmData xm)
        {

            List<Dwgc> dwgcList = xm.gGcList.Where<Dwgc>((Dwgc s) => s.Lb == 3).ToList(); // 筛选出所有的单位工程
            foreach (Dwgc dwgcs in dwgcList)
            {
                // Lookup of this unit's summary rows by RcjId. It is rebuilt for each unit, so
                // resources only link to rows of their own unit.
                Dictionary<string, QingBiaoData> sgfDic = new Dictionary<string, QingBiaoData>();
                foreach (QingBiaoData item in dwgcs.ListRcjhzMx)
                {
                    // SFSY chooses which column feeds GGF: "1" copies SGF, and any other value
                    // copies CFGS.
                    if (dwgcs.DicData["SFSY"] == "1")
                        item.DicData.Add("GGF", item.DicData["SGF"]);
                    else
                        item.DicData.Add("GGF", item.DicData["CFGS"]);

                    // MCGG joins name and spec and drops the "(暂定)" marker in both half-width and
                    // full-width brackets. For example, Mc "Cement" with Gg "42.5(暂定)" gives
                    // "Cement42.5".
                    item.DicData.Add("MCGG", (item.Mc + item.Gg).Replace("(暂定)", "").Replace("（暂定）", ""));
                    // When several summary rows share an RcjId, the first one is kept for linking;
                    // every row still gets its GGF and MCGG columns.
                    if (!sgfDic.ContainsKey(item.RcjId))
                    {
                        sgfDic.Add(item.RcjId, item);
                    }
                }
                // 给分部分项数据赋值人材计
                foreach (QingBiaoData item in dwgcs.ListFbfx.Where(s => s.DataType == EnumDataType.QingDan))
                {
                    foreach (QingBiaoData item2 in item.ListRcj)
                    {
                        // A resource with no matching summary row keeps its current ClRef.
                        if (sgfDic.ContainsKey(item2.RcjId))
                        {
                            item2.ClRef = sgfDic[item2.RcjId];
                        }
                    }
                }

                // Each Lb 3 unit's rows are appended in gGcList order, so the project-level list
                // gathers all of them. Nothing is removed, so running this twice adds them twice.
                xm.xmdw.ListFbfx.AddRange(dwgcs.ListFbfx);
            }

            #region 其他项目名称名称与规格

            foreach (Dwgc dwgcs in xm.gGcList.Where(s => s.Lb == 1))
            {
                foreach (QingBiaoData item in dwgcs.ListRcjhzMx)
                {
                    item.DicData.Add("MCGG", (item.Mc + item.Gg).Replace("(暂定)", "").Replace("（暂定）", ""));
                    // Lb 1 units also fill GLJDLF, and SFSY picks its source in the same way: "1"
                    // uses XJGS, and any other value uses SGFCFGS.
                    if (dwgcs.DicData["SFSY"] == "1")
                    {
                        item.DicData.Add("GGF", item.DicData["SGF"]);
                        item.DicData.Add("GLJDLF", item.DicData["XJGS"]);
                    }
                    else
                    {
                        item.DicData.Add("GGF", item.DicData["CFGS"]);
                        item.DicData.Add("GLJDLF", item.DicData["SGFCFGS"]);
                    }

                    // 暂列金额
                    if (item.DicData["MC"] == "暂列金额")
                    {
                        // The row is retyped to TypeE and added to ListQtxmEx. The same object
                        // stays in ListRcjhzMx, so both lists share it.
                        item.DataType = EnumDataType.TypeE;
                        dwgcs.ListQtxmEx.Add(item);
                    }

                }

                // Only Clzg rows get MCGG here. The TypeE rows added just above are not Clzg, so
                // they are not given the key a second time.
                foreach (var item in dwgcs.ListQtxmEx.Where(s => s.DataType == EnumDataType.Clzg))
                {
                    item.DicData.Add("MCGG", (item.Mc + item.Gg).Replace("(暂定)", "").Replace("（暂定）", ""));
                }
            }

            #endregion
        }

        protected override void InitDelayData(Dwgc gc)
        {
            base.InitDelayData(gc);

        }

        #region 补充

        private void CreateBJ_listRcBJ(Dwgc dw)
        {
            double Xishu = dw.Lb;
        }

        /// <summary>
        /// 规费数据按层级重新编号
        /// </summary>
        private void setSGFByGGF(Dwgc dw)
        {
            // The Level of the first row sets the top level. Rows at other levels are numbered
            // only through their parent's Children. An empty list leaves every ORDINAL unchanged.
            QingBiaoData mb = dw.ListGfsj.FirstOrDefault();
            int index = 0;
            if (mb != null)
            {
                var gfList = dw.ListGfsj.Where(s => s.Level == mb.Level).ToList();
                foreach (QingBiaoData item in gfList)
                {
                    index++;
                    item.DicData["ORDINAL"] = index.ToString();
                    ReSetGGF(item, item.DicData["ORDINAL"]);
                }
            }
        }

        /// <summary>
        /// 递归设置子项的序号
        /// </summary>
        /// <param name="item">父项</param>
        /// <param name="gg">父项序号</param>
        private static void ReSetGGF(QingBiaoData item, string gg)
        {
            // Children are numbered under the parent's number. With parent "2", the third child
            // becomes "2.3" and its first child becomes "2.3.1". An empty parent number starts the
            // child numbers at "1".
            int index = 0;
            foreach (QingBiaoData qingbiaodata in item.Children)
            {
                index++;
                qingbiaodata.DicData["ORDINAL"] = gg == "" ? index.ToString() : gg + "." + index;
                ReSetGGF(qingbiaodata, gg == "" ? index.ToString() : gg + "." + index);
            }
        }

        /// <summary>
        /// 计算单位汇总及规费数据的金额
        /// </summary>
        /// <param name="dw"></param>
        private void computeBJQdRcjBHS(Dwgc dw)
        {
            QingBiaoData rcjItem = dw.ListDwhz.Where(s => s.Fylb == "RCJHZ").FirstOrDefault();
            string formula = "";
            if (rcjItem != null)
            {
                formula = rcjItem.DicData["ZXGCLZGS"];
            }
            // When there is no RCJHZ row, the formula stays empty, the cost comes out as 0 and no
            // ZJF is written.
            decimal labourCost = computeQDLabourCost(formula, dw.ListDwhz);
            decimal sgfee = 0;
            if (rcjItem != null)
            {
                // FL is read as a percentage. A computed 2000 with FL "3.5" gives 2000 × 3.5 / 100
                // = 70. A missing or unparsable FL leaves 0, and then no scaling is applied.
                decimal.TryParse(Convert.ToString(rcjItem.DicData["FL"]), out sgfee);
            }
            if (sgfee != decimal.Zero)
            {
                labourCost = labourCost * sgfee / 100;
            }
            if (rcjItem != null)
            {
                rcjItem.DicData["ZJF"] = labourCost.ToString();
            }
            // These fee rows get the plain result of their FYGS formula with no rate applied.
            foreach (QingBiaoData item in dw.ListGfsj.Where(s => s.Fylb == "FBFX" || s.Fylb == "DBFX" || s.Fylb == "CSXMFBFX"))
            {
                formula = item.DicData["FYGS"];
                labourCost = computeQDLabourCost(formula, dw.ListDwhz);
                item.DicData["ZJF"] = labourCost.ToString();
            }

        }

        /// <summary>
        /// 按公式计算金额
        /// </summary>
        /// <param name="formula">公式</param>
        /// <param name="QDList">费用数据</param>
        /// <returns></returns>
        private decimal computeQDLabourCost(string formula, List<QingBiaoData> QDList)
        {
            decimal signMoney;
            // The operator symbols × and ÷ are rewritten to * and / so the calculator can read
            // them.
            formula = formula.Replace("(暂定)", "");
            // ROUND(x,2) and sq(x) are rewritten to [x] and every remaining ")" to "]", so
            // BiaoJiaCalc receives square brackets rather than parentheses.
            formula = formula.Replace("ROUND(", "[");
            formula = formula.Replace(",2)", "]");
            formula = formula.Replace("sq(", "[");
            formula = formula.Replace(")", "]");
            formula = formula.Replace("×", "*");
            formula = formula.Replace("÷", "/");
            if (formula != "")
            {
                // Splitting on operators and brackets leaves the operand tokens. Numeric tokens
                // match the pattern below and stay as they are.
                string[] arr = formula.Split(new char[] { '+', '-', '*', '/', '(', ')', '[', ']' });
                BiaoJiaCalc cc = new BiaoJiaCalc();
                int index = 0;


                foreach (string child in arr)
                {
                    if (child.ToString() != "")
                    {
                        // 非数值的项需要替换
                        if (!new Regex(@"^[+-]?\d*[.]?\d*$").IsMatch(child))
                        {
                            string ziti = "0";
                            // A token matching this pattern is kept, wrapped in brackets, with its
                            // own "[" turned into "(".
                            if (new Regex(@"[0-9]\.[0-9][0-9]0[0](\z|\s+)?").IsMatch(child))
                            {
                                ziti = "[" + child.Replace("[", "(") + "]";
                            }
                            else
                            {
                                // Any other token is treated as a fee code and replaced by the
                                // GLJDLF of the first summary row with that Fylb. For example,
                                // "RGF+JXF" with amounts 1000 and 250.5 becomes "[1000]+[250.5]".
                                // An unknown code becomes 0.
                                IEnumerable<QingBiaoData> qdbs = QDList.Where(p => p.Fylb == child.Trim());
                                if (qdbs.Count() > 0)
                                {
                                    ziti = "[" + Convert.ToString(qdbs.FirstOrDefault().DicData["GLJDLF"]) + "]";
                                }

                            }
                            // The search starts at index so that the occurrence found is the
                            // current token, not text already substituted earlier. index then
                            // moves past the inserted text.
                            int start = formula.IndexOf(child, index);
                            formula = formula.Substring(0, start + child.Length).Replace(child, ziti) + formula.Substring(start + child.Length);
                            index = (start + ziti.Length);
                        }
                    }
                }

                // Patches operator sequences so the calculator gets an operand before each
                // operator. A leading operator gets a 0 first ("-5" becomes "0-5"). An operator
                // right after * or / gets a 1 inserted, and one after + or - gets a 0, so "a*-b"
                // becomes "a*1-b".
                StringBuilder sb = new StringBuilder();
                char charfo = ' ';
                foreach (char zf in formula)
                {
                    if (sb.Length == 0 && (zf == '+' || zf == '-' || zf == '*' || zf == '/'))
                    {
                        sb.Append("0").Append(zf);
                        continue;
                    }
                    if ((charfo == '+' || charfo == '-' || charfo == '*' || charfo == '/') && (zf == '+' || zf == '-' || zf == '*' || zf == '/'))
                    {
                        if (charfo == '/' || charfo == '*')
                        {
                            sb.Append("1").Append(zf);
                        }
                        else
                        {
                            sb.Append("0").Append(zf);
                        }
                        continue;
                    }
                    sb.Append(zf);
                    charfo = zf;
                }
                formula = sb.ToString();
                try
                {
                    // The result is rounded to 2 places with halves going away from zero, so
                    // 12.345 becomes 12.35. Any failure while evaluating or converting gives 0.
                    signMoney = Math.Round(Convert.ToDecimal(cc.GetValue(formula)), 2, MidpointRounding.AwayFromZero);
                }
                catch
                {
                    signMoney = 0;
                }

            }
            else
            {
                signMoney = 0;
            }
            return signMoney;
        }

        /// <summary>
        /// 将单位汇总中的规费与税金加入其他项目
        /// </summary>
        /// <param name="dw"></param>
        private void addDwhzToQtxm(Dwgc dw)
        {
            QingBiaoData gf = dw.ListDwhz.Where(s => s.Fylb == "GF").FirstOrDefault();
            // Always adds exactly one fee row of TypeA. If the summary has a GF row, its DicData
            // entries are copied; if not, a placeholder with amount "0" and an empty formula is
            // used.
            QingBiaoData gfItem = new QingBiaoData();
            if (gf != null)
            {
                foreach (string key in gf.DicData.Keys)
                {
                    gfItem.DicData.Add(key, gf.DicData[key]);
                }
                gfItem.DataType = EnumDataType.TypeA;
                dw.ListQtxmEx.Add(gfItem);
            }
            else
            {
                gfItem.DicData.Add("FYMC", "规费");
                gfItem.DicData.Add("GLJDLF", "0");
                gfItem.DicData.Add("FYLB", "GF");
                gfItem.DicData.Add("ZXGCLZGS", "");
                gfItem.DicData.Add("FL", "0");
                gfItem.DicData.Add("ORDINAL", "");
                gfItem.DataType = EnumDataType.TypeA;
                dw.ListQtxmEx.Add(gfItem);
            }

            QingBiaoData sj = dw.ListDwhz.Where(s => s.Fylb == "SJ").FirstOrDefault();
            // The tax row follows the same pattern as TypeB: the SJ row's entries are copied if
            // present, otherwise a zero placeholder named "税金" is used. This makes two rows per
            // call in total.
            QingBiaoData sjItem = new QingBiaoData();
            if (sj != null)
            {
                foreach (string key in sj.DicData.Keys)
                {
                    sjItem.DicData.Add(key, sj.DicData[key]);
                }
                sjItem.DataType = EnumDataType.TypeB;
                dw.ListQtxmEx.Add(sjItem);
            }
            else
            {
                sjItem.DicData.Add("FYMC", "税金");
                sjItem.DicData.Add("GLJDLF", "0");
                sjItem.DicData.Add("FYLB", "SJ");
                sjItem.DicData.Add("ZXGCLZGS", "");
                sjItem.DicData.Add("FL", "0");
                sjItem.DicData.Add("ORDINAL", "");
                sjItem.DataType = EnumDataType.TypeB;
                dw.ListQtxmEx.Add(sjItem);
            }
        }

        #endregion
    }
}
