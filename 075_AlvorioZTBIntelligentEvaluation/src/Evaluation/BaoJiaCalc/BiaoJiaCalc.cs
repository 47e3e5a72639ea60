/*
 * Computes a base value and per-bidder price marks from formula strings over a list of bids held
 * in a DataView. GetJJZ evaluates a formula into a base value, and GetEconMark evaluates a
 * deduction formula into one bidder's mark. Both hand the formula to the ScriptCalc instance awk,
 * whose Variable event is handled by awk_Variable. That handler resolves bare names such as bd,
 * least, cd and zg itself and passes any other name to EvaluateUserDefinedFunction, which parses
 * its arguments and dispatches to a built-in function or, through the virtual CallExtFunction, to
 * ExecDQAnHuiFunction. GetJJZ must run before the functions that read the bid list or control
 * price, and GetEconMark stores the bid, base value and difference rate that the scoring functions
 * read. Steps are logged as Calc elements in an XML document, which GetCalcInfo completes, returns
 * and clears.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;
using Alvorio.ZTBIntelligentEvaluation.Common.ScriptCalc;


namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc
{
    /// <summary>
    /// Keeps all calculation input in instance fields instead of passing it down, because awk
    /// reaches the functions only through the Variable event. A formula's functions therefore see
    /// whatever the last GetJJZ and GetEconMark calls stored on this instance.
    /// </summary>
    public class BiaoJiaCalc
    {
        protected string m_sDanWeiGuid = "";
        /// <summary>
        /// Bid view set by GetJJZ and read by every list-based function. avg2, least2 and gztechjz2
        /// assign its RowFilter, and gdcz its Sort, on this same object, which is the caller's
        /// DataView. Those settings remain on it for later formulas until something changes them.
        /// </summary>
        protected DataView m_dvDanWeiList;
        /// <summary>
        /// Control price stored by GetJJZ. It is returned for the name bd and used by gztechjz2 to
        /// bound the band of prices it keeps.
        /// </summary>
        protected decimal m_dZhaoBiaoKzj;
        /// <summary>
        /// Holds m_NumChaElv rounded to two places away from zero, with its sign kept; if, case1,
        /// case2, kf and kf3 read this value. For JiZhunZhi 100 and a price of 103.456 it holds
        /// 3.46.
        /// </summary>
        protected decimal m_ChaElv;//绝对值
        /// <summary>
        /// Unrounded percentage difference of the bid from JiZhunZhi, (price - JiZhunZhi) /
        /// JiZhunZhi × 100. gzkf1 tests the sign of this value rather than the rounded one.
        /// </summary>
        protected decimal m_NumChaElv;//没经过绝对值
        /// <summary>
        /// Bid, mark total and base value of the bidder being scored, set by GetEconMark before
        /// evaluation. gdcz, jgqz, caseQ and QZJS compute with them, and several functions quote
        /// them in their log text.
        /// </summary>
        protected decimal m_dTouBiaoPrice;
        protected decimal m_dTotalMark;
        protected decimal m_dJiZhunZhi;
        protected string m_sDQInfo = "";
        /// <summary>
        /// Single evaluator shared by GetJJZ, GetEconMark, ExecExpression and the argument
        /// evaluation in EvaluateUserDefinedFunction. Each use assigns a new expression to L and
        /// reads Val.
        /// </summary>
        protected ScriptCalc awk = new ScriptCalc();

        /// <summary>
        /// 实得分，因为目前机构权重算法与其他算法冲突
        /// </summary>
        protected Nullable<decimal> m_RealMark = null;

        //LOG,unit
        protected System.Xml.XmlDocument xdoc;
        /// <summary>
        /// Sequence number written to each log entry's Order attribute. It restarts when AddSepFun
        /// creates a fresh root and when GetCalcInfo runs. The log document itself is xdoc, created
        /// on demand by AddSepFun and dropped by GetCalcInfo.
        /// </summary>
        int index = 0;

        /// <summary>
        /// Subscribing awk_Variable here is what lets formulas use names such as bd and least and
        /// the functions below. DQInfo is kept in m_sDQInfo.
        /// </summary>
        public BiaoJiaCalc(string DQInfo)
        {
            m_sDQInfo = DQInfo;
            awk.Variable += new ScriptCalc.VariableEventHandler(awk_Variable);
        }

       
        /// <summary>
        /// 计算基准值
        /// </summary>
        /// <param name="p_sTBDanWeiLst">投标单位列表</param>
        /// <param name="p_dZbKzj">招标控制价</param>
        /// <param name="Formula">获得基准值公式</param>
        /// <returns>基准值</returns>
        public virtual decimal GetJJZ(DataView p_sTBDanWeiLst, decimal p_dZbKzj, string Formula)
        {

            // The view and control price must be in the fields before awk evaluates, because the
            // Variable handler and the functions read them from there, not from parameters.
            m_dvDanWeiList = p_sTBDanWeiLst;
            m_dZhaoBiaoKzj = p_dZbKzj;
            string fhl = Formula;
            //将运算中的%转换为运算符
            fhl = fhl.Replace("%", "/100");
            // After the replacement a term such as 95% reaches awk as 95/100, so an argument
            // written input(95%) yields 0.95.
            awk.L = fhl;
            decimal val = awk.Val;
            // Logs the formula as Fun with CalcInfo '?'. GetCalcInfo later rewrites that CalcInfo
            // by putting the values of the other logged entries into the formula text. A formula
            // text that is already in the log is skipped.
            AddSepFun(fhl, "?", val, "");
            return val;
        }

        /// <summary>
        /// 计算投标单位的投标价得分
        /// </summary>
        /// <param name="TotalMark">分值</param>
        /// <param name="JiZhunZhi">基准值</param>
        /// <param name="Last_TotalPrice">最后报价</param>
        /// <param name="FormulaKoufen">扣分公式</param>
        /// <returns>投标单位的投标价得分</returns>
        public virtual decimal GetEconMark(decimal TotalMark, decimal JiZhunZhi, decimal Last_TotalPrice, string DanWeiGuid, string FormulaKoufen)
        {
            // All bidder values are stored before awk runs, because the scoring functions read
            // them from the fields during evaluation.
            m_dTotalMark = TotalMark;
            m_dTouBiaoPrice = Last_TotalPrice;
            m_dJiZhunZhi = JiZhunZhi;
            m_sDanWeiGuid = DanWeiGuid;
            // For example, JiZhunZhi 100 and Last_TotalPrice 97 give ExecChaElv -0.03, so
            // m_NumChaElv is -3 and m_ChaElv is -3.00. A zero JiZhunZhi makes both 0.
            m_NumChaElv = ExecChaElv(JiZhunZhi, Last_TotalPrice) * 100;
            m_ChaElv = Math.Round(m_NumChaElv, 2, MidpointRounding.AwayFromZero);
            string fhl = FormulaKoufen;
            //将运算中的%转换为运算符
            fhl = fhl.Replace("%", "/100");
            awk.L = fhl;
            // The formula's value is the number of points deducted. Functions such as if, kf and
            // case1 return deductions computed from m_ChaElv.
            decimal DeductionMark = awk.Val;
            // Identical Fun texts are logged only once, so scoring several bidders with the same
            // formula between two GetCalcInfo calls logs this formula for the first of them only.
            AddSepFun(fhl, "?", DeductionMark, "");
            // When jgqz has set m_RealMark, that value is the mark itself and DeductionMark is
            // ignored. Otherwise, TotalMark 30 and a deduction of 6.5 give hsj 23.5.
            decimal hsj = !m_RealMark.HasValue ? Convert.ToDecimal(Convert.ToDecimal(TotalMark) - Convert.ToDecimal(DeductionMark)) : m_RealMark.Value;
            // A deduction larger than TotalMark would give a negative mark, so it is floored at
            // zero: a deduction of 35 from 30 scores 0.
            if (hsj<0)
            {
                hsj=0;
            }
            hsj = Math.Round(hsj, 2, MidpointRounding.AwayFromZero);

            // The final mark is logged under the fixed Fun text 总得分. Because AddSepFun ignores a
            // Fun already present, only the first bidder scored since the last GetCalcInfo gets
            // this entry.
            AddSepFun("总得分", TotalMark + "-" + DeductionMark, hsj, "总分-所扣分数");

            return hsj;
        }

        #region 日志

        /// <summary>
        /// Builds the Fun text as name(arg,arg,...) from the evaluated arguments. For example, if
        /// with 0.5 and 1 gives if(0.5,1), and an empty list gives name(); the trailing comma is
        /// trimmed before the bracket closes.
        /// </summary>
        protected void AddSepFun(string fun, ArrayList parlst, string subcontent, object value, string Desc)
        {
            string s = fun + "(";
            for (int i = 0; i < parlst.Count; i++)
            {
                s += parlst[i] + ",";
            }
            s = s.TrimEnd(',');
            s += ")";
            AddSepFun(s, subcontent, value, Desc);
        }

        /// <summary>
        /// Appends one Calc element with Fun, CalcInfo, Value, Desc and Order attributes under the
        /// CalcInfos root. Fun is the key: an entry whose Fun matches an existing one is dropped
        /// without touching index, so the first value logged for a given text is the one kept.
        /// </summary>
        protected void AddSepFun(string fun, string subcontent, object value, string Desc)
        {
            #region LOG计算过程

            if (xdoc == null)
            {
                xdoc = new XmlDocument();
            }
            // An empty document gets its root here, which also restarts Order numbering so the
            // first entry is 1.
            if (xdoc.ChildNodes.Count == 0)
            {
                xdoc.AppendChild(xdoc.CreateElement("CalcInfos"));
                index = 0;
            }
            // The duplicate check reads a Fun attribute from every child. That attribute is
            // present on each one because this method is the only place in the class that adds
            // children.
            foreach (XmlElement node in xdoc.ChildNodes[0])
            {
                if (node.Attributes["Fun"].Value.Equals(fun))
                {
                    return;
                }
            }
            index++;
            XmlNode nodeInfo = xdoc.ChildNodes[0];
            //写入基本信息			
            XmlElement subinfo = xdoc.CreateElement("Calc"); //信息内容
            XmlAttribute att = xdoc.CreateAttribute("Fun");
            att.Value = fun;
            subinfo.Attributes.Append(att);

            att = xdoc.CreateAttribute("CalcInfo");
            att.Value = subcontent;
            subinfo.Attributes.Append(att);

            att = xdoc.CreateAttribute("Value");
            // value is written with ToString, so the '?' passed for combined formulas is stored
            // literally and later replaced by GetCalcInfo.
            att.Value = value.ToString();
            subinfo.Attributes.Append(att);

            att = xdoc.CreateAttribute("Desc");
            att.Value = Desc;
            subinfo.Attributes.Append(att);

            att = xdoc.CreateAttribute("Order");
            att.Value = index.ToString();
            subinfo.Attributes.Append(att);

            nodeInfo.AppendChild(subinfo);

            #endregion
        }

        /// <summary>
        /// Returns the first node whose attribute keyName equals Value exactly (ordinal,
        /// case-sensitive), or null if there is none. Each node must carry that attribute.
        /// </summary>
        protected XmlNode FindNodes(XmlNodeList nodes, string keyName, string Value)
        {
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[keyName].Value.Equals(Value))
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Finishes the log, returns it as XML and then clears it, so the next calculation starts a
        /// new document. Call it only after at least one entry has been logged since the previous
        /// call, because it reads xdoc directly and sets it to null at the end.
        /// </summary>
        public string GetCalcInfo()
        {
            Queue<XmlNode> queue = new Queue<XmlNode>();
            foreach (XmlNode node in xdoc.ChildNodes[0].ChildNodes)
            {
                queue.Enqueue(node);
                // First pass: an entry with Value '?' is a combined formula from
                // EvaluateUserDefinedFunction, and its CalcInfo is that formula with its arguments
                // evaluated. It takes the Value of the entry logged under that text, if one
                // exists.
                if (node.Attributes["Value"].Value == "?")
                {
                    XmlNode info = FindNodes(xdoc.ChildNodes[0].ChildNodes, "Fun", node.Attributes["CalcInfo"].Value);
                    if (info != null)
                        node.Attributes["Value"].Value = info.Attributes["Value"].Value;
                }
            }
            foreach (XmlNode node in xdoc.ChildNodes[0].ChildNodes)
            {
                // Second pass: an entry with CalcInfo '?' came from GetJJZ or GetEconMark with the
                // whole formula as Fun. Its CalcInfo becomes that formula with each other entry's
                // Fun text replaced by that entry's Value, in document order. So least*95/100 with
                // an entry whose Fun is least and Value is 90 reads 90*95/100.
                if (node.Attributes["CalcInfo"].Value == "?")
                {
                    string fun = node.Attributes["Fun"].Value;
                    foreach (XmlNode item in xdoc.ChildNodes[0].ChildNodes)
                    {
                        if (item != node)
                            fun = fun.Replace(item.Attributes["Fun"].Value, item.Attributes["Value"].Value);
                    }
                    node.Attributes["CalcInfo"].Value = fun;
                }
            }
            string strout = xdoc.OuterXml;
            // Clearing xdoc and index here makes the next AddSepFun start a fresh root.
            xdoc = null;
            index = 0;
            return strout;
        }
        #endregion

        /// <summary>
        /// 表达式执行
        /// </summary>
        /// <param name="Expression">待计算的表达式</param>
        /// <returns>计算结果</returns>
        protected virtual decimal ExecExpression(string Expression)
        {
            // Evaluates with the same % rewriting as GetJJZ but writes no log entry of its own;
            // functions reached through awk may still log.
            string fhl = Expression;
            fhl = fhl.Replace("%", "/100");
            awk.L = fhl;
            return awk.Val;
        }

        /// <summary>
        /// 计算报价差异率
        /// </summary>
        /// <param name="JiZhunZhi">基准值</param>
        /// <param name="Price">单位报价</param>
        /// <returns>报价差异率 带正负号</returns>
        public static decimal ExecChaElv(decimal JiZhunZhi, decimal Price)
        {
            // Returns the signed ratio, not a percentage. JiZhunZhi 100 with Price 103 gives 0.03,
            // Price 95 gives -0.05, and a zero JiZhunZhi gives 0 instead of dividing.
            decimal tempValue = 0;
            if (JiZhunZhi != 0)
            {
                tempValue = (Price - JiZhunZhi) / JiZhunZhi;
            }
            return tempValue;
        }

        /// <summary>
        /// 获取报价差异率
        /// </summary>
        /// <returns>报价差异率 带正负号</returns>
        public decimal GetChaElv()
        {
            // Returns the value stored by the most recent GetEconMark, so it reflects the last
            // bidder scored on this instance.
            return m_ChaElv;
        }

        /// <summary>
        /// 计算绝对值的差异率
        /// </summary>
        /// <param name="JiZhunZhi">基准值</param>
        /// <param name="Price">单位报价</param>
        /// <returns>报价差异率  绝对值</returns>
        public static decimal ExecChaE(decimal JiZhunZhi, decimal Price)
        {
            // Returns |Price - JiZhunZhi| with no division, so JiZhunZhi 100 and Price 95 give 5.
            // A zero JiZhunZhi yields 0 whatever the price.
            decimal tempValue = 0;
            if (JiZhunZhi != 0)
            {
                tempValue = Math.Abs(Price - JiZhunZhi);
            }
            return tempValue;
        }

        /// <summary>
        /// Returns the byte ASCIIEncoding produces for a single character, so a gives 97. A
        /// character outside ASCII encodes as the replacement byte 63. Any other string length
        /// throws.
        /// </summary>
        protected int Asc(string character)
        {
            if (character.Length == 1)
            {
                System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
                int intAsciiCode = (int)asciiEncoding.GetBytes(character)[0];
                return (intAsciiCode);
            }
            else
            {
                throw new Exception("Character is not valid.");
            }
        }

        /// <summary>
        /// Handler for awk's Variable event. Names are matched after Trim and ToLower, so LEAST and
        /// ' least ' also match. Each matched branch sets Value and sets Accept to 1; when nothing
        /// matches, Accept keeps whatever it held on entry.
        /// </summary>
        public void awk_Variable(ref string Variable, ref decimal Value, ref Int16 Accept)
        {
            if (Variable.Trim().ToLower() == "a" || Variable.Trim().ToLower() == "b" || Variable.Trim().ToLower() == "c" || Variable.Trim().ToLower() == "d" || Variable.Trim().ToLower() == "e" || Variable.Trim().ToLower() == "f")
            {
                // Letters a to f map to 10 to 15: for c, Asc gives 99, and 10 + 99 - 97 is 12.
                Value = 10 + Asc(Variable.Trim().ToLower()) - Asc("a");
                Accept = 1;
            }
            else if (Variable.Trim().ToLower() == "pi")
            {
                Value = (decimal)3.1416;
                Accept = 1;
            }
            else if (Variable.Trim().ToLower() == "bd")
            {
                //招标控制价
                Value = m_dZhaoBiaoKzj;
                Accept = 1;
                // Logged under the raw Variable text, so spellings of bd that differ in spacing or
                // case become separate entries.
                AddSepFun(Variable, "取得控制价报价", Value, "控制价报价");

            }
            else if (Variable.Trim().ToLower() == "least")
            {
                //最低报价
                DataView dv = m_dvDanWeiList;
                String valueField = "TouBiaoPrice";
                if (String.IsNullOrEmpty(valueField))
                {
                    Value = 0;
                }
                else
                {
                    // Takes row 1 of the view sorted ascending by TouBiaoPrice, so any RowFilter
                    // currently on the view still applies.
                    Value = GetAssignedRowValue(dv, valueField, 1, "ASC");
                }
                Accept = 1;
                // The bidder's name comes from a second lookup of the same row. GetAssignedRow
                // returns null when the view is empty, so this line needs at least one row.
                string name = GetAssignedRow(dv, valueField, 1, "ASC")["DanWeiName"].ToString();
                AddSepFun(Variable, "取得“" + name + "”单位的报价", Value, "最低报价");
            }
            else if (Variable.Trim().ToLower() == "cd")
            {
                //次最低报价
                DataView dv = m_dvDanWeiList;
                String valueField = "TouBiaoPrice";
                if (String.IsNullOrEmpty(valueField))
                {
                    Value = 0;
                }
                else
                {
                    // Takes row 2 in ascending order. Bids 90, 90, 100 give 90, because equal
                    // prices occupy separate rows. The name lookup below needs at least two rows.
                    Value = GetAssignedRowValue(dv, valueField, 2, "ASC");
                }
                string name = GetAssignedRow(dv, valueField, 2, "ASC")["DanWeiName"].ToString();
                Accept = 1;
                AddSepFun(Variable, "取得“" + name + "”单位的报价", Value, "次低报价");
            }
            else if (Variable.Trim().ToLower() == "zg")
            {
                //最高报价
                DataView dv = m_dvDanWeiList;
                String valueField = "TouBiaoPrice";
                if (String.IsNullOrEmpty(valueField))
                {
                    Value = 0;
                }
                else
                {
                    // Row 1 in descending order is the highest TouBiaoPrice.
                    Value = GetAssignedRowValue(dv, valueField, 1, "DESC");
                }
                string name = GetAssignedRow(dv, valueField, 1, "DESC")["DanWeiName"].ToString();
                AddSepFun(Variable, "取得“" + name + "”单位的报价", Value, "最高报价");
                Accept = 1;
            }
            else if (EvaluateUserDefinedFunction(ref Variable, ref Value))
            {
                Accept = 1;
            }
        }

        /// <summary>
        /// 用户定义的公式计算
        /// </summary>
        /// <returns>如该公式不存在返回true</returns>
        public bool EvaluateUserDefinedFunction(ref string sExpr, ref decimal dValue)
        {
            // A name with no opening bracket makes IndexOf return -1, and Substring then throws,
            // so every name reaching here must contain one. Only the first bracket splits the
            // text; the rest, lowercased, is the argument list.
            int splitIndex = sExpr.IndexOf("(");
            string funcName = sExpr.Substring(0, splitIndex).Trim().ToLower();
            string argstr = sExpr.Substring(splitIndex + 1).Trim().ToLower();
            // Only one trailing bracket is removed, so avg1(5,1,1,95) leaves argstr as 5,1,1,95.
            if (argstr.EndsWith(")"))
            {
                argstr = argstr.Substring(0, argstr.Length - 1);
            }

            int startIndex = 0;

            int kuohaocnt = 0;

            ArrayList args = new ArrayList();

            startIndex = 0;

            // Splits on commas outside nested brackets, using kuohaocnt to track bracket depth. So
            // 5,if(1,2),1 gives the three arguments 5, if(1,2) and 1.
            for (int i = 0; i < argstr.Length; i++)
            {
                string itemstr = argstr.Substring(i, 1);
                if (itemstr == "(")
                {
                    kuohaocnt++;
                }
                if (itemstr == ")")
                {
                    kuohaocnt--;
                }
                if (itemstr == ",")
                {
                    if (kuohaocnt == 0)
                    {
                        args.Add(argstr.Substring(startIndex, i - startIndex));
                        startIndex = i + 1;
                    }
                }
            }
            // The text after the last top-level comma is the final argument. An empty list such as
            // least() adds nothing, so args.Count is 0.
            if (!string.IsNullOrEmpty(argstr))
            {
                args.Add(argstr.Substring(startIndex));
            }
            string sExpr1 = sExpr;
            for (int i = 0; i < args.Count; i++)
            {
                // An argument counts as a literal string only when it both starts and ends with a
                // quote, because the greedy pattern must match the whole argument. For such an
                // argument the quotes are trimmed and the text is kept unevaluated.
                System.Text.RegularExpressions.Regex tempRegex = new Regex(@"'[\S\s]*'");
                Match ma = tempRegex.Match(args[i].ToString());
                if (ma.Success && ma.Value == args[i].ToString())
                {
                    args[i] = args[i].ToString().TrimStart('\'').TrimEnd('\'');
                    continue;
                }
                string oldvalue = args[i].ToString();
                // Every other argument is evaluated by awk, which can call back into awk_Variable
                // for names and nested functions, and is replaced by the decimal result. sExpr1
                // records the text with the values swapped in by String.Replace, which replaces
                // every occurrence of that argument text.
                awk.L = args[i].ToString();
                args[i] = awk.Val;
                sExpr1 = sExpr1.Replace(oldvalue, args[i].ToString());

            }
            // A combined entry is logged only when evaluation changed the text. Its Value is '?',
            // which GetCalcInfo fills from the entry logged under sExpr1.
            if (sExpr1 != sExpr)
            {
                AddSepFun(sExpr, sExpr1, "?", "组合公式");
            }
            // Each lowercase function below returns false on a wrong argument count, so
            // awk_Variable leaves Accept unset. The uppercase functions in ExecDQAnHuiFunction
            // that check their count throw instead.
            if (funcName == "if")
            {
                if (args.Count != 2)
                {
                    return false;
                }
                // if(low,high): a bid above JiZhunZhi loses high points per percent of m_ChaElv,
                // and a bid below loses low points per percent. With if(0.5,1), m_ChaElv 3 gives
                // 3, -4 gives 2, and exactly 0 gives 0.
                decimal hcxfkf = 0;
                decimal chae = m_ChaElv;
                if (chae > 0)
                {
                    hcxfkf = chae * Convert.ToDecimal(args[1]);
                }
                else if (chae < 0)
                {
                    hcxfkf = chae * Convert.ToDecimal(args[0]) * (-1);
                }
                dValue = hcxfkf;
                if (chae > 0)
                {
                    AddSepFun(funcName, args, "((" + m_dTouBiaoPrice + "-" + m_dJiZhunZhi + ")÷" + m_dJiZhunZhi + ")×100×" + args[1], dValue, "投标报价与基准价相比的差额率，每高1%扣" + args[1] + "分");
                }
                else
                {
                    AddSepFun(funcName, args, "((" + m_dTouBiaoPrice + "-" + m_dJiZhunZhi + ")÷" + m_dJiZhunZhi + ")×100×" + args[0], dValue, "投标报价与基准价相比的差额率，每低1%扣" + args[0] + "分");
                }
                return true;
            }
            else if (funcName == "case")
            {
                //case(A1,A2,A3):当单位数大于A1时扣A2分,当单位数小于等于A1时，扣A3分。
                if (args.Count != 3)
                {
                    return false;
                }
                // Compares the number of rows currently visible in the view, so a RowFilter left
                // by another function changes the count. case(5,2,1) gives 2 with six bidders and
                // 1 with five.
                DataView p_sTBDanWeiLst = m_dvDanWeiList;
                if (p_sTBDanWeiLst.Count > int.Parse(args[0].ToString()))
                {
                    dValue = decimal.Parse(args[1].ToString());
                }
                else
                {
                    dValue = decimal.Parse(args[2].ToString());
                }
                AddSepFun(funcName, args, "单位数为" + p_sTBDanWeiLst.Count + "，扣" + dValue + "分", dValue, "当投标单位数大于" + args[0] + "家时，扣" + args[1] + "分，当投标单位少于" + args[2] + "家时，扣A2分。");
                return true;
            }
            else if (funcName == "case1")
            {
                // case1 takes (threshold, rate) pairs in ascending threshold order and charges
                // each band of the absolute rate at its own rate. With case1(0,1,2,2,5,3), a rate
                // of 4 costs (2-0)×1 + (4-2)×2 = 6, and a rate of 6 costs 2 + (5-2)×2 + (6-5)×3 =
                // 11.
                if (args.Count % 2 != 0)
                {
                    return false;
                }
                decimal hcxfkfje = 0;
                decimal chae = m_ChaElv;
                if (chae < 0)
                {
                    chae *= -1;
                }
                string upqujian = "";
                string downqujian = "";
                for (int i = 1; i < args.Count / 2; i++)
                {
                    if (chae > Convert.ToDecimal(args[i * 2]))
                    {
                        hcxfkfje += (Convert.ToDecimal(args[i * 2]) - Convert.ToDecimal(args[i * 2 - 2])) * Convert.ToDecimal(args[i * 2 - 1]);
                        upqujian = args[i * 2].ToString();
                    }
                    else
                    {
                        hcxfkfje += (chae - Convert.ToDecimal(args[i * 2 - 2])) * Convert.ToDecimal(args[i * 2 - 1]);
                        downqujian = args[i * 2].ToString();
                        break;
                    }
                }
                // Anything beyond the last threshold is charged at the last rate. upqujian and
                // downqujian only feed the log description.
                if (chae > Convert.ToDecimal(args[args.Count - 2]))
                {
                    hcxfkfje += (chae - Convert.ToDecimal(args[args.Count - 2])) * Convert.ToDecimal(args[args.Count - 1]);
                    upqujian = args[args.Count - 2].ToString();
                    downqujian = "";
                }
                dValue = hcxfkfje;
                AddSepFun(funcName, args, "差额率为：((" + m_dTouBiaoPrice + "-" + m_dJiZhunZhi + ")÷" + m_dJiZhunZhi + ")×100=" + chae, dValue, "差额率在" + upqujian + "～" + downqujian + "之间,扣" + dValue + "分");
                return true;
            }
            else if (funcName == "case2")
            {
                // case2 needs an odd argument count, treats negative and positive rates
                // separately, and writes no log. With five arguments the loops do not run; they
                // need seven or more. case2(1,-2,0,3,2) charges (-2 - m_ChaElv)×1 below -2 and
                // (m_ChaElv - 3)×2 above 3, so -5 gives 3, 4 gives 2, and anything in between
                // gives 0.
                if (args.Count % 2 != 1)
                {
                    return false;
                }
                decimal hcxfkfje = 0;
                decimal chae = m_ChaElv;
                int addNums = (args.Count - 1) / 2;
                if (chae < 0)
                {
                    if (chae < Convert.ToDecimal(args[1]))
                        hcxfkfje += (Convert.ToDecimal(args[1]) - chae) * Convert.ToDecimal(args[0]);

                    for (int i = 1; i * 2 < addNums; i++)
                    {
                        if (chae < Convert.ToDecimal(args[addNums - i * 2]))
                        {
                            hcxfkfje += (Convert.ToDecimal(args[addNums - i * 2 + 2]) - Convert.ToDecimal(args[addNums - i * 2])) * Convert.ToDecimal(args[addNums - i * 2 + 1]);
                        }
                        else
                        {
                            hcxfkfje += (Convert.ToDecimal(args[addNums - i * 2 + 2]) - chae) * Convert.ToDecimal(args[addNums - i * 2 + 1]);
                            break;
                        }
                    }

                }
                else if (chae > 0)
                {
                    if (chae > Convert.ToDecimal(args[args.Count - 2]))
                        hcxfkfje += (chae - Convert.ToDecimal(args[args.Count - 2])) * Convert.ToDecimal(args[args.Count - 1]);


                    for (int i = 1; i * 2 < addNums; i++)
                    {
                        if (chae > Convert.ToDecimal(args[addNums + i * 2]))
                        {
                            hcxfkfje += (Convert.ToDecimal(args[addNums + i * 2]) - Convert.ToDecimal(args[addNums + i * 2 - 2])) * Convert.ToDecimal(args[addNums + i * 2 - 1]);
                        }
                        else
                        {
                            hcxfkfje += (chae - Convert.ToDecimal(args[addNums + i * 2 - 2])) * Convert.ToDecimal(args[addNums + i * 2 - 1]);
                            break;
                        }
                    }

                }

                dValue = hcxfkfje;
                return true;
            }
            else if (funcName == "avg1")
            {
                //投标单位推荐的“建议合同价”去掉最高N个，最低M个后，取平均值
                if (args.Count != 4)
                {
                    return false;
                }
                // avg1(n, high, low, pct): with at least n bidders, the average drops the high
                // highest and low lowest bids; otherwise it uses all of them. The result is scaled
                // by pct/100 without rounding. Bids 90, 95, 100, 105, 110, 120 with avg1(5,1,1,95)
                // average 102.5 and give 97.375.
                decimal pvalue = 0;
                string valueField = "TouBiaoPrice";
                DataView dv = m_dvDanWeiList;
                if (Convert.ToDouble(dv.Count) >= Convert.ToDouble(args[0]))
                {
                    pvalue = GetAverageValue(dv, valueField, Convert.ToInt32(args[2]), Convert.ToInt32(args[1]));
                }
                else
                {
                    pvalue = GetAverageValue(dv, valueField, 0, 0);
                }
                dValue = pvalue * Convert.ToDecimal(args[3]) / 100;
                if (dv.Count >= Convert.ToDouble(args[0]))
                {
                    AddSepFun(funcName, args, "", dValue, "去掉" + args[1] + "个最高价," + args[2] + "个最低价，之后再取平均值后乘以" + args[3] + "%");
                }
                else
                {
                    AddSepFun(funcName, args, "", dValue, "各单位报价平均值后乘以" + args[3] + "%");
                }
                return true;
            }
            else if (funcName == "avg2")
            {
                //AVG计算过程

                    //作废标后计算平均值，A1%×平均值＜报价＜A2%×平均值为有效标。去掉有效标中（不足A3，去掉最低A4N个，最高A5个。A3个及以上的按照去掉最低A4个，最高A5个后的均值）
                    if (args.Count != 5)
                    {
                        return false;
                    }
                    // avg2(lowPct, highPct, n, low, high) filters out bids outside lowPct% to
                    // highPct% of the plain average, then averages the bids that remain. It trims
                    // low lowest and high highest only when more than n remain. Bids 80, 90, 100,
                    // 110, 120 with avg2(85,115,3,1,1) keep 90, 100 and 110; three is not more
                    // than three, so the result is 100.
                    decimal pvalue = 0;
                    DataView dv = m_dvDanWeiList;
                    string valueField = "TouBiaoPrice";
                    decimal avg = GetAverageValue(dv, valueField, 0, 0);

                    // The AVG, D= and G= entries log the average and both bounds. Passing an empty
                    // ArrayList makes their Fun text end in ().
                    AddSepFun("AVG", new ArrayList(), "平均值", avg, "计算所有评审单位报价平均值");
                    decimal topjzz = avg * decimal.Parse(args[0].ToString()) / 100;
                    AddSepFun("D=AVG×" + args[0] + "%", new ArrayList(), avg.ToString() + "×" + args[0] + "%", topjzz, "平均值×" + args[0] + "%");
                    decimal bottomjzz = avg * decimal.Parse(args[1].ToString()) / 100;
                    AddSepFun("G=AVG×" + args[1] + "%", new ArrayList(), avg.ToString() + "×" + args[1] + "%", bottomjzz, "平均值×" + args[1] + "%");
                    // The filter is set on the shared view itself and is not removed, so functions
                    // evaluated afterwards on this instance see only the filtered rows.
                    dv.RowFilter = valueField + " >= '" + topjzz + "' and " + valueField + " <= '" + bottomjzz + "'";
                    if (dv.Count > int.Parse(args[2].ToString()))
                    {
                        pvalue = GetAverageValue(dv, valueField, int.Parse(args[3].ToString()), int.Parse(args[4].ToString()));
                    }
                    else
                    {
                        pvalue = GetAverageValue(dv, valueField, 0, 0);
                    }
                    dValue = pvalue;
                    if (dv.Count > int.Parse(args[2].ToString()))
                    {
                        AddSepFun(funcName, args, "", dValue, "在[" + topjzz + "," + bottomjzz + "]范围内去掉最低" + args[3] + "家最高" + args[4] + "家取平均");
                    }
                    else
                    {
                        AddSepFun(funcName, args, "", dValue, "二次平均(在[" + topjzz + "," + bottomjzz + "]范围内的取平均)");
                    }
                    return true;
            }
            else if (funcName == "gdcz")
            {
                //评标价=J-（投标单位最高报价-投标单位报价）/（最高报价-最低报价）×B
                if (args.Count != 1)
                {
                    return false;
                }
                decimal pvalue = 0;
                DataView dv = m_dvDanWeiList;
                // gdcz(B) scales B by where the bid sits between the lowest and highest bids. With
                // highest 120, lowest 80 and m_dTouBiaoPrice 100, gdcz(10) gives 20/40×10 = 5; the
                // lowest bid gives 0 and the highest gives B. Fewer than two rows give 0.
                if (dv.Count >= 2)
                {
                    String valueField = "TouBiaoPrice";
                    // Sorting the shared view in place leaves it ordered by price descending for
                    // later readers. The last row then holds the lowest bid, which is read into
                    // secondprice.
                    dv.Sort = valueField + "  desc ";
                    decimal maxprice = 0;
                    decimal secondprice = 0;
                    decimal midprice = 0;
                    if (dv[0][valueField].ToString() != "")
                    {
                        maxprice = Convert.ToDecimal(dv[0][valueField]);
                    }
                    if (dv[dv.Count - 1][valueField].ToString() != "")
                    {
                        secondprice = Convert.ToDecimal(dv[dv.Count - 1][valueField]);
                    }

                    midprice = m_dTouBiaoPrice;
                    // When all bids are equal, this first test matches, so the division below is
                    // never reached with a zero range.
                    if (midprice == secondprice)
                    {
                        pvalue = 0;
                    }
                    else if (midprice == maxprice)
                    {
                        pvalue = Convert.ToDecimal(args[0]);
                    }
                    else
                    {
                        pvalue = (midprice - secondprice) / (maxprice - secondprice) * Convert.ToDecimal(args[0]);
                    }
                }
                dValue = pvalue;
                return true;
            }
            else if (funcName == "least2")
            {
                if (args.Count != 2)
                {
                    return false;
                }
                // least2(start, end) returns the lowest TouBiaoPrice in [start, end), read with
                // that filter applied to the shared view, or 0 when nothing falls in the range.
                // The filter stays on the view afterwards. With an empty view the loop body never
                // runs, and dValue keeps the value it came in with.
                DataView dv = m_dvDanWeiList;
                double start = double.Parse(args[0].ToString());
                double end = double.Parse(args[1].ToString());
                string valueField = "TouBiaoPrice";
                foreach (DataRowView drv in dv)
                {
                    dv.RowFilter = valueField + " >= " + start + " and " + valueField + " < " + end;
                    dValue = GetAssignedRowValue(dv, valueField, 1, "ASC");
                }
                return true;
            } 
            else if (funcName == "jzz")
            {
                if (args.Count != 3)
                {
                    return false;
                }
                DataView dv = m_dvDanWeiList;
                int count = int.Parse(args[0].ToString());
                decimal jz1 = decimal.Parse(args[1].ToString());
                decimal jz2 = decimal.Parse(args[2].ToString());

                // jzz(n, v1, v2) picks a fixed value by bidder count: jzz(5,100,95) gives 100 for
                // four bidders and 95 for five or more.
                if (dv.Count < count)
                {
                    dValue = jz1;
                }
                else
                {
                    dValue = jz2;
                }
                AddSepFun(funcName, args, "单位数" + dv.Count, dValue, "当单位数小于" + count + "时以" + args[1] + "为基准值，否则以" + args[2] + "为基准值");
                return true;
            }
            else if (funcName == "kf")
            {
                if (args.Count != 4)
                {
                    return false;
                }
                decimal hcxfkf = 0;
                decimal chae = Convert.ToDecimal(m_ChaElv);
                // kf(stepHigh, pointsHigh, stepLow, pointsLow) deducts pointsHigh per stepHigh
                // percent above JiZhunZhi and pointsLow per stepLow percent below it.
                // kf(1,0.5,2,1) gives 2 for m_ChaElv 4 and 2 for -4. A zero step on the relevant
                // side leaves the deduction at 0 and writes no log entry.
                if (chae > 0 && Convert.ToDecimal(args[0]) != 0)
                {
                    hcxfkf = Convert.ToDecimal(args[1]) / Convert.ToDecimal(args[0]) * chae;
                }
                else if (chae < 0 && Convert.ToDecimal(args[2]) != 0)
                {
                    hcxfkf = Convert.ToDecimal(args[3]) / Convert.ToDecimal(args[2]) * chae * (-1);
                }
                dValue = hcxfkf;
                if (chae > 0 && Convert.ToDecimal(args[0]) != 0)
                {
                    AddSepFun(funcName, args, "((" + m_dTouBiaoPrice + "-" + m_dJiZhunZhi + ")÷" + m_dJiZhunZhi + ")×100×" + args[1] + "÷" + args[0], dValue, "投标单位的投标报价每高于评标参考价" + args[0] + "%扣" + args[1] + "分,扣到0分为止。");
                }
                else if (chae < 0 && Convert.ToDecimal(args[2]) != 0)
                {
                    AddSepFun(funcName, args, "((" + m_dTouBiaoPrice + "-" + m_dJiZhunZhi + ")÷" + m_dJiZhunZhi + ")×100×" + args[3] + "÷" + args[2], dValue, "投标单位的投标报价每低于评标参考价" + args[2] + "%扣" + args[3] + "分，扣到0分为止。");
                }

                return true;
            }
            else if (funcName == "gzkf1")
            {
                if (args.Count != 3)
                {
                    return false;
                }
                decimal pvalue = 0;
                decimal chae = m_ChaElv;
                decimal numchae = m_NumChaElv;
                // gzkf1(flat, step, points): any bid below JiZhunZhi costs flat points; otherwise
                // the cost is m_ChaElv/step×points. The sign test uses the unrounded m_NumChaElv,
                // so a difference of -0.004 percent, which rounds to 0.00, still costs flat.
                // gzkf1(5,1,2) gives 6 for m_ChaElv 3.
                if (numchae < 0)
                {
                    pvalue = Convert.ToDecimal(args[0]);
                }
                else
                {
                    pvalue = chae / Convert.ToDecimal(args[1]) * Convert.ToDecimal(args[2]);
                }
                dValue = pvalue;
                if (numchae < 0)
                {
                    AddSepFun(funcName, args, "报价" + m_dTouBiaoPrice + "小于基准值" + m_dJiZhunZhi, dValue, "当报价小于基准值时，扣" + args[0] + "分");
                }
                else
                {
                    AddSepFun(funcName, args, "((" + m_dTouBiaoPrice + "-" + m_dJiZhunZhi + ")÷" + m_dJiZhunZhi + ")×100÷" + args[1] + "×" + args[2], dValue, "当报价高于基准值的，每高" + args[1] + "%扣" + args[2] + "分");
                }
                return true;
            }
            else if (funcName == "kf3")
            {
                if (args.Count != 3)
                {
                    return false;
                }
                decimal pvalue = 0;
                decimal chae = m_ChaElv;
                // kf3 charges args[0] flat below JiZhunZhi and m_ChaElv×args[2] above it; a bid
                // exactly at JiZhunZhi costs 0. kf3(5,0,2) gives 5 below and 6 for m_ChaElv 3.
                if (chae < 0)
                {
                    pvalue = Convert.ToDecimal(args[0]);
                }
                else if (chae > 0)
                {
                    pvalue = chae * Convert.ToDecimal(args[2]);
                }
                dValue = pvalue;
                if (chae < 0)
                {
                    AddSepFun(funcName, args, "报价" + m_dTouBiaoPrice + "小于基准值" + m_dJiZhunZhi, dValue, "当报价小于基准值时，扣" + args[0] + "分");
                }
                else
                {
                    AddSepFun(funcName, args, "((" + m_dTouBiaoPrice + "-" + m_dJiZhunZhi + ")÷" + m_dJiZhunZhi + ")×100×" + args[2], dValue, "当报价高于基准值的，每高1%扣" + args[2] + "分");
                }
                return true;
            }
            else if (funcName == "jgqz")
            {
                if (args.Count != 1)
                {
                    return false;
                }
                decimal koufen = Convert.ToDecimal(args[0]);
                // jgqz(weight) computes the mark as JiZhunZhi / bid × weight and stores it in
                // m_RealMark, so GetEconMark returns it directly. JiZhunZhi 95, bid 100 and
                // jgqz(30) give 28.5; a zero bid gives 0.
                if (m_dTouBiaoPrice == 0)
                {
                    dValue = 0;
                }
                else
                {
                    dValue = m_dJiZhunZhi / m_dTouBiaoPrice * koufen;
                }
                this.m_RealMark = dValue;
                AddSepFun(funcName, args, "Mark-(" + m_dJiZhunZhi + "÷" + m_dTouBiaoPrice + "×" + koufen + ")", dValue, "投标报价得分=(评标基准价／投标报价)×价格权值" + args[0]);
                return true;
            }
            else if (funcName == "gztechjz2")
            {
                if (args.Count != 6)
                {
                    return false;
                }
                decimal pvalue = 0;
                string valueField = "TouBiaoPrice";
                // gztechjz2(n, high, low, pct, lowPct, highPct) keeps bids between lowPct% and
                // highPct% of m_dZhaoBiaoKzj whose isfeibiao is not '1'. It averages them,
                // trimming high highest and low lowest when at least n remain, and returns pct% of
                // that average rounded to two places. With a control price of 1000,
                // gztechjz2(5,1,1,95,80,100) keeps bids from 800 to 1000.
                decimal topf = Convert.ToDecimal(args[4]) / 100;
                decimal bottomf = Convert.ToDecimal(args[5]) / 100;
                decimal fenweif = Convert.ToDecimal(args[3]) / 100;
                string kzj = m_dZhaoBiaoKzj.ToString();
                DataView dv = m_dvDanWeiList;
                // As in avg2, the filter remains on the shared view. The expression names an
                // isfeibiao column, which the bid table must contain.
                dv.RowFilter = "TouBiaoPrice>='" + (Convert.ToDecimal(kzj) * topf).ToString() + "' and TouBiaoPrice<='" + (Convert.ToDecimal(kzj) * bottomf).ToString() + "' and isfeibiao<>'1' ";
                if (dv.Count >= Convert.ToDecimal(args[0]))
                {
                    pvalue = GetAverageValue(dv, valueField, Convert.ToInt32(args[2]), Convert.ToInt32(args[1]));
                }
                else
                {
                    pvalue = GetAverageValue(dv, valueField, 0, 0);
                }
                dValue = Math.Round((pvalue * fenweif), 2, MidpointRounding.AwayFromZero);
                if (dv.Count >= Convert.ToDouble(args[0]))
                {
                    AddSepFun(funcName, args, "", dValue, "去掉" + args[1] + "个最高价," + args[2] + "个最低价，之后再取平均值");
                }
                else
                {
                    AddSepFun(funcName, args, "", dValue, "各单位报价平均值");
                }
                return true;

            }
            else if (CallExtFunction(funcName, args, ref dValue))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Extension point tried only after all built-in lowercase names fail to match. An override
        /// can handle further names and fall back to this base call for the ExecDQAnHuiFunction
        /// set; returning false leaves the name unresolved.
        /// </summary>
        protected virtual bool CallExtFunction(string fname, ArrayList parlist, ref decimal dValue)
        {
            //在此处拓展计算 以下为安徽增加公式
            if (ExecDQAnHuiFunction(fname, parlist, ref dValue))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Compares names in upper case; fname arrives lowercased, so any spelling matches. Unlike
        /// the functions above, most of these throw on a wrong argument count and round their
        /// result to two places away from zero. None of them write log entries.
        /// </summary>
        protected bool ExecDQAnHuiFunction(string fname, ArrayList parlist, ref decimal dValue)
        {
            if (fname.ToUpper().Equals("AVGQZYSJ"))
            {
                if (parlist.Count != 3)
                {
                    throw new Exception("AvgQzYsj公式方法参数不足3位，分析失败！");
                }

                decimal p2 = Convert.ToDecimal(parlist[0]);
                decimal p3 = Convert.ToDecimal(parlist[1]);
                decimal p4 = Convert.ToDecimal(parlist[2]);
                decimal avg = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0);
                // AvgQzYsj(w, v, k) blends the plain average with v×k. An average of 100 with w
                // 0.5, v 90 and k 1 gives 50 + 45 = 95.
                dValue = Math.Round((avg * p2) + (p3 * p4) * (1 - p2), 2, MidpointRounding.AwayFromZero);

                return true;
            }

            if (fname.ToUpper().Equals("LEAST"))
            {
                // The lowest bid, as with the bare name least but without a log entry. Any
                // arguments are ignored.
                dValue = GetAssignedRowValue(m_dvDanWeiList, "TouBiaoPrice", 1, "ASC");
                return true;
            }

            if (fname.ToUpper().Equals("AVG"))
            {
                // Plain average of all visible rows, rounded; any arguments are ignored.
                dValue = Math.Round(GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0), 2, MidpointRounding.AwayFromZero);
                return true;
            }

            // LEASTAVGPERCENT(pct): the lowest bid strictly above pct% of the average. Example:
            // bids 70, 90, 100, 120 with pct 90 give a threshold of 76.5 and a result of 90. With
            // no bid above it, the result is 0.
            if (fname.ToUpper().Equals("LEASTAVGPERCENT"))
            {
                if (parlist.Count != 1)
                {
                    throw new Exception("LeastAvgPercent公式方法参数不足1位，分析失败！");
                }

                decimal dPercent = Convert.ToDecimal(parlist[0]);
                dValue = decimal.MaxValue;

                decimal dTempAvg = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0);
                dTempAvg = dTempAvg * dPercent / 100;
                foreach (DataRowView dr in m_dvDanWeiList)
                {
                    decimal dTempPrice = Convert.ToDecimal(dr["TouBiaoPrice"]);
                    if (dTempPrice > dTempAvg)
                    {
                        dValue = dValue > dTempPrice ? dTempPrice : dValue;
                    }
                }

                dValue = dValue == decimal.MaxValue ? 0 : Math.Round(dValue, 2, MidpointRounding.AwayFromZero);


                return true;
            }

            if (fname.ToUpper().Equals("INPUT"))
            {
                if (parlist.Count != 1)
                {
                    throw new Exception("input公式方法参数不足1位，分析失败！");
                }

                // Returns its argument rounded, so after the % rewriting input(95%) yields 0.95.
                dValue = Math.Round(Convert.ToDecimal(parlist[0]), 2, MidpointRounding.AwayFromZero);
                return true;
            }

            if (fname.ToUpper().Equals("CQAVG"))
            {
                if (parlist.Count != 1)
                {
                    throw new Exception("CqAvg公式方法参数不足1位，分析失败！");
                }

                decimal p2 = Convert.ToDecimal(parlist[0]);

                // With more than five bidders, one lowest and one highest bid are dropped before
                // averaging. Bids 90, 95, 100, 105, 110, 120 with CqAvg(0.95) average 102.5 and
                // give 97.375, which rounds to 97.38.
                if (m_dvDanWeiList.Count > 5)
                {
                    dValue = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 1, 1);
                }
                else
                {
                    dValue = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0);
                }

                dValue = Math.Round(dValue * p2, 2, MidpointRounding.AwayFromZero);
                return true;
            }

            if (fname.ToUpper().Equals("LEASTAVG"))
            {

                // Averages that mean, trimmed the same way as in CqAvg, with the lowest bid. The
                // six bids above give (102.5 + 90) / 2 = 96.25.
                if (m_dvDanWeiList.Count > 5)
                {
                    dValue = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 1, 1);
                }
                else
                {
                    dValue = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0);
                }

                dValue = (dValue + GetAssignedRowValue(m_dvDanWeiList, "TouBiaoPrice", 1, "ASC")) / 2;

                dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);

                return true;
            }

            if (fname.ToUpper().Equals("AVG2C"))
            {
                // Averages the bids at or below the plain mean. With any rows present the lowest
                // bid is at most the mean, so at least one bid is counted. Bids 80, 90, 100, 110,
                // 120 give (80+90+100)/3 = 90.
                decimal pavg = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0);

                decimal psum = 0;
                int avgCount = 0;
                foreach (DataRowView dr in m_dvDanWeiList)
                {
                    decimal temp = Convert.ToDecimal(dr["TouBiaoPrice"]);
                    if (temp <= pavg)
                    {
                        psum += temp;
                        avgCount++;
                    }
                }
                dValue = Math.Round(psum / avgCount, 2, MidpointRounding.AwayFromZero);
                return true;
            }

            if (fname.ToUpper().Equals("JQXZAVG"))
            {
                if (parlist.Count != 3)
                {
                    throw new Exception("JqXzAvg公式方法参数不足3位，分析失败！");
                }
                // JqXzAvg(ref, w, k) averages the bids at or above 90% of ref and blends: (ref×w +
                // that average×(1-w))×k. ref 100, w 0.5, k 1 and bids 85, 95, 105 keep 95 and 105,
                // giving (50 + 50)×1 = 100. With no bid kept, the average term is 0.
                decimal p1 = Convert.ToDecimal(parlist[0]);
                decimal p2 = Convert.ToDecimal(parlist[1]);
                decimal p3 = Convert.ToDecimal(parlist[2]);

                decimal p2_1 = p1 * Convert.ToDecimal(0.9);
                decimal psumTemp = 0;
                int p2_1Count = 0;
                foreach (DataRowView dr in m_dvDanWeiList)
                {
                    decimal pTempPrice = Convert.ToDecimal(dr["TouBiaoPrice"]);
                    if (pTempPrice >= p2_1)
                    {
                        psumTemp += pTempPrice;
                        p2_1Count++;
                    }
                }


                dValue = (p1 * p2 + (p2_1Count == 0 ? 0 : psumTemp / p2_1Count) * (1 - p2)) * p3;

                dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);

                return true;
            }

            if (fname.ToUpper().Equals("AVG2ZB"))
            {
                if (parlist.Count != 3)
                {
                    throw new Exception("Avg2ZB公式方法参数不足3位，分析失败！");
                }
                decimal p1 = Convert.ToDecimal(parlist[0]);
                decimal p2 = Convert.ToDecimal(parlist[1]);
                decimal p3 = Convert.ToDecimal(parlist[2]);

                // Avg2ZB(base, lowPct, highPct) averages the bids inside [base×lowPct/100,
                // base×highPct/100]. It then averages again over the bids from that lower bound up
                // to the first average. Base 1000 with 80 and 100 and bids 700, 850, 900, 950
                // gives 900 on the first pass and 875 on the second, from 850 and 900.
                decimal p4 = p1 * p2 / 100;
                decimal p5 = p1 * p3 / 100;
                decimal pAllTemp = 0;
                int p4Count = 0;
                foreach (DataRowView dr in m_dvDanWeiList)
                {
                    decimal pTempPrice = Convert.ToDecimal(dr["TouBiaoPrice"]);
                    if (pTempPrice >= p4 && pTempPrice <= p5)
                    {
                        pAllTemp += pTempPrice;
                        p4Count++;
                    }
                }

                decimal pBidAvg = p4Count == 0 ? 0 : pAllTemp / p4Count;
                pAllTemp = 0;
                p4Count = 0;
                foreach (DataRowView dr in m_dvDanWeiList)
                {
                    decimal pTempPrice = Convert.ToDecimal(dr["TouBiaoPrice"]);
                    if (pTempPrice >= p4 && pTempPrice <= pBidAvg)
                    {
                        pAllTemp += pTempPrice;
                        p4Count++;
                    }
                }


                dValue = p4Count == 0 ? 0 : pAllTemp / p4Count;

                dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);

                return true;
            }

            if (fname.ToUpper().Equals("AVG1ZB"))
            {
                if (parlist.Count != 3)
                {
                    throw new Exception("Avg2ZB公式方法参数不足3位，分析失败！");
                }

                decimal p2 = Convert.ToDecimal(parlist[0]);
                decimal p3 = Convert.ToDecimal(parlist[1]);
                decimal p4 = Convert.ToDecimal(parlist[2]);

                // Avg1ZB(base, lowPct, highPct) is the first pass of Avg2ZB alone: the mean of the
                // bids inside the band, or 0 when none fall in it.
                decimal p5 = p2 * p3 / 100;
                decimal p6 = p2 * p4 / 100;
                decimal p8 = 0;
                int p5Count = 0;
                foreach (DataRowView dr in m_dvDanWeiList)
                {
                    decimal pTempPrice = Convert.ToDecimal(dr["TouBiaoPrice"]);
                    if (pTempPrice >= p5 && pTempPrice <= p6)
                    {
                        p8 += pTempPrice;
                        p5Count++;
                    }
                }

                dValue = p5Count == 0 ? 0 : p8 / p5Count;

                dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);

                return true;
            }

            if (fname.ToUpper().Equals("QJAVGXJ2C"))
            {
                if (parlist.Count != 4)
                {
                    throw new Exception("QJAvgXj2c公式方法参数不足4位，分析失败！");
                }

                // p2 and p3 are bidder-count thresholds and p4 is a reference price; the prices
                // are sorted ascending before either branch runs.
                int p2 = Convert.ToInt32(parlist[0]);
                int p3 = Convert.ToInt32(parlist[1]);
                decimal p4 = Convert.ToDecimal(parlist[2]);
                decimal p5 = Convert.ToDecimal(parlist[3]);

                List<decimal> pPriceList = new List<decimal>();
                foreach (DataRowView dr in m_dvDanWeiList)
                {
                    pPriceList.Add(Convert.ToDecimal(dr["TouBiaoPrice"]));
                }
                pPriceList.Sort();

                if (m_dvDanWeiList.Count >= p3)
                {
                    // With p3 or more bidders, p9 is a tenth of the count, rounded, so 20 bidders
                    // give 2. The loop discards the lowest prices, and p9 only drops when the next
                    // price differs, so tied prices leave together. Sorted 80, 80, 85, 90 with p9
                    // 2 discards both 80s and then 85, giving 90. The list must hold more than p9
                    // distinct prices.
                    int p9 = Convert.ToInt32(Math.Round(m_dvDanWeiList.Count * 0.1, 0));

                    while (p9 != 0)
                    {
                        decimal p7 = pPriceList[0];
                        pPriceList.RemoveAt(0);
                        if (p7 != pPriceList[0])
                        {
                            p9--;
                        }
                    }
                    dValue = pPriceList[0];
                }
                else
                {
                    // Otherwise, from p2 bidders up, the single highest and single lowest prices
                    // are dropped before banding.
                    if (m_dvDanWeiList.Count >= p2)
                    {
                        pPriceList.RemoveAt(pPriceList.Count - 1);
                        pPriceList.RemoveAt(0);
                    }

                    int p6 = 100;

                    List<List<decimal>> pPriceCollects = new List<List<decimal>>();
                    // Builds 20 bands, each 5% of p4 wide, from [95%, 100%] (inclusive at the top)
                    // down to [0, 5%). Each price lands in at most one band, and a price above p4
                    // lands in none.
                    while (p6 != 0)
                    {
                        decimal p7 = p4 * p6 / 100;
                        p6 = p6 - 5;
                        decimal p8 = p4 * p6 / 100;

                        List<decimal> pCallect = new List<decimal>();
                        foreach (decimal p9 in pPriceList)
                        {
                            if (p6 + 5 == 100)
                            {
                                if (p9 >= p8 && p9 <= p7)
                                {
                                    pCallect.Add(p9);
                                }
                            }
                            else
                            {
                                if (p9 >= p8 && p9 < p7)
                                {
                                    pCallect.Add(p9);
                                }
                            }
                        }
                        pPriceCollects.Add(pCallect);
                    }

                    decimal p10 = 0;
                    int pCollectionCount = 0;
                    // The result is the mean of the non-empty bands' own means, so each band
                    // carries the same weight however many prices it holds. p4 1000 with prices
                    // 960, 980 and 900 gives (970 + 900) / 2 = 935.
                    foreach (List<decimal> pCollect in pPriceCollects)
                    {
                        if (pCollect.Count != 0)
                        {
                            decimal pTemp = 0;
                            foreach (decimal t in pCollect)
                            {
                                pTemp += t;
                            }

                            pTemp = pTemp / pCollect.Count;
                            p10 += pTemp;
                            pCollectionCount++;
                        }
                    }

                    dValue = pCollectionCount == 0 ? 0 : p10 / pCollectionCount;
                }

                dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);

                return true;
            }

            if (fname.ToUpper().Equals("QJLEASTAVG2C"))
            {
                if (parlist.Count != 3)
                {
                    throw new Exception("QjLeastAvg2c公式方法参数不足3位，分析失败！");
                }

                int p2 = Convert.ToInt32(parlist[0]);
                int p3 = Convert.ToInt32(parlist[1]);
                decimal p4 = Convert.ToDecimal(parlist[2]);


                // QjLeastAvg2c(n1, n2, pct) chooses by bidder count: below n1 the lowest bid, up
                // to n2 the mean reduced by pct percent, and above n2 the mean of the bids
                // strictly under the overall mean. Four bids averaging 100 with (3,5,2) give 98.
                if (m_dvDanWeiList.Count < p2)
                {
                    dValue = GetAssignedRowValue(m_dvDanWeiList, "TouBiaoPrice", 1, "ASC");
                }
                else if (m_dvDanWeiList.Count <= p3)
                {
                    dValue = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0) * (1 - p4 / 100);
                }
                else
                {
                    decimal pAvg = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0);
                    decimal pSum = 0;
                    int pCount = 0;
                    foreach (DataRowView dr in m_dvDanWeiList)
                    {
                        decimal pTemp = Convert.ToDecimal(dr["TouBiaoPrice"]);
                        if (pTemp < pAvg)
                        {
                            pSum += pTemp;
                            pCount++;
                        }
                    }

                    dValue = pCount == 0 ? 0 : pSum / pCount;
                }

                dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);

                return true;
            }

            if (fname.ToUpper().Equals("QJ3LEASTAVG2C"))
            {
                if (parlist.Count != 4)
                {
                    throw new Exception("Qj3LeastAvg2c公式方法参数不足4位，分析失败！");
                }

                int p2 = Convert.ToInt32(parlist[0]);
                int p3 = Convert.ToInt32(parlist[1]);
                int p4 = Convert.ToInt32(parlist[2]);
                decimal p5 = Convert.ToDecimal(parlist[3]);

                // Uses the same tiers as QjLeastAvg2c plus a fourth above p4 bidders. That tier
                // skips the lowest distinct prices as in QJAvgXj2c, a tenth of the count rounded,
                // so 30 bidders skip three distinct prices and return the next.
                if (m_dvDanWeiList.Count < p2)
                {
                    dValue = GetAssignedRowValue(m_dvDanWeiList, "TouBiaoPrice", 1, "ASC");
                }
                else if (m_dvDanWeiList.Count <= p3)
                {
                    dValue = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0) * (1 - p5 / 100);
                }
                else if (m_dvDanWeiList.Count <= p4)
                {
                    decimal pAvg = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0);
                    decimal pSum = 0;
                    int pCount = 0;
                    foreach (DataRowView dr in m_dvDanWeiList)
                    {
                        decimal pTemp = Convert.ToDecimal(dr["TouBiaoPrice"]);
                        if (pTemp < pAvg)
                        {
                            pSum += pTemp;
                            pCount++;
                        }
                    }

                    dValue = pCount == 0 ? 0 : pSum / pCount;
                }
                else
                {
                    int p10 = Convert.ToInt32(Math.Round(m_dvDanWeiList.Count * 0.1, 0));

                    List<decimal> pPriceCollection = new List<decimal>();
                    foreach (DataRowView dr in m_dvDanWeiList)
                    {
                        pPriceCollection.Add(Convert.ToDecimal(dr["TouBiaoPrice"]));
                    }

                    pPriceCollection.Sort();

                    while (p10 != 0)
                    {
                        decimal p8 = pPriceCollection[0];
                        pPriceCollection.RemoveAt(0);
                        if (p8 != pPriceCollection[0])
                        {
                            p10--;
                        }
                    }
                    dValue = pPriceCollection[0];
                }

                dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);

                return true;
            }

            if (fname.ToUpper().Equals("QJAVG2C"))
            {
                if (parlist.Count != 1)
                {
                    throw new Exception("QjAvg2c公式方法参数不足1位，分析失败！");
                }

                int p2 = Convert.ToInt32(parlist[0]);
                // QjAvg2c(n): below n bidders the lowest bid, otherwise the mean of the bids
                // strictly below the overall mean. That mean is 0 when all bids are equal, since
                // none is below it.
                if (m_dvDanWeiList.Count < p2)
                {
                    dValue = GetAssignedRowValue(m_dvDanWeiList, "TouBiaoPrice", 1, "ASC");
                }
                else
                {
                    decimal pAvg = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0);
                    decimal pSum = 0;
                    int pCount = 0;
                    foreach (DataRowView dr in m_dvDanWeiList)
                    {
                        decimal pTemp = Convert.ToDecimal(dr["TouBiaoPrice"]);
                        if (pTemp < pAvg)
                        {
                            pSum += pTemp;
                            pCount++;
                        }
                    }

                    dValue = pCount == 0 ? 0 : pSum / pCount;
                }

                dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);

                return true;
            }

            if (fname.ToUpper().Equals("LEASTAVG2"))
            {
                if (parlist.Count != 3)
                {
                    throw new Exception("LeastAvg2公式方法参数不足3位，分析失败！");
                }

                decimal p2 = Convert.ToDecimal(parlist[0]);
                decimal p3 = Convert.ToDecimal(parlist[1]);
                decimal p4 = Convert.ToDecimal(parlist[2]);

                // LeastAvg2(n, highPct, lowPct): from n bidders on, drops highPct% of the count
                // from the top and lowPct% from the bottom, each rounded half away from zero. Ten
                // bids with (5,20,10) drop the two highest and the one lowest. If the drops reach
                // the count, GetAverageValue falls back to all bids.
                if (m_dvDanWeiList.Count >= p2)
                {
                    int p5 = Convert.ToInt32(Math.Round(m_dvDanWeiList.Count * p3 / 100, 0, MidpointRounding.AwayFromZero));
                    int p6 = Convert.ToInt32(Math.Round(m_dvDanWeiList.Count * p4 / 100, 0, MidpointRounding.AwayFromZero));

                    dValue = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", p6, p5);
                }
                else
                {
                    dValue = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0);
                }

                dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
                return true;
            }

            if (fname.ToUpper().Equals("LEASTRANGE"))
            {
                if (parlist.Count != 7)
                {
                    throw new Exception("LeastRange公式方法参数不足7位，分析失败！");
                }

                decimal p1 = Convert.ToDecimal(parlist[0]);
                decimal p2 = Convert.ToDecimal(parlist[1]);
                decimal p4 = Convert.ToDecimal(parlist[2]);
                int p5 = Convert.ToInt32(parlist[3]);
                int p6 = Convert.ToInt32(parlist[4]);
                decimal p10 = Convert.ToDecimal(parlist[5]);
                decimal p11 = Convert.ToDecimal(parlist[6]);

                List<decimal> pPriceCollection = new List<decimal>();
                // LeastRange(n, dev, m, high, low, f1, f2): from n bidders on, keeps only bids
                // whose excess over the mean, as a ratio, is at most dev, so every bid at or below
                // the mean stays. When more than m bids remain, the high highest and low lowest
                // are dropped, and the mean is multiplied by f1 and f2. Bids 80, 90, 100, 110, 150
                // (mean 106) with (3,0.2,3,1,1,1,0.95) drop 150, then 80 and 110, giving 95 × 0.95
                // = 90.25.
                if (m_dvDanWeiList.Count >= p1)
                {
                    decimal pAverage = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0);
                    foreach (DataRowView dr in m_dvDanWeiList)
                    {
                        decimal pTemp = Convert.ToDecimal(dr["TouBiaoPrice"]);
                        if ((pTemp - pAverage) / pAverage <= p2)
                        {
                            pPriceCollection.Add(pTemp);
                        }
                    }
                }
                else
                {
                    foreach (DataRowView dr in m_dvDanWeiList)
                    {
                        pPriceCollection.Add(Convert.ToDecimal(dr["TouBiaoPrice"]));
                    }
                }

                pPriceCollection.Sort();

                if (pPriceCollection.Count <= p4)
                {
                    p6 = 0;
                    p5 = 0;
                }

                decimal p8 = 0;
                for (int i = p6; i < pPriceCollection.Count - p5; i++)
                {
                    p8 += pPriceCollection[i];
                }

                p8 = p8 / (pPriceCollection.Count - p6 - p5);

                dValue = Math.Round(p8 * p10 * p11, 2, MidpointRounding.AwayFromZero);

                return true;
            }

            if (fname.ToUpper().Equals("YXKZJAVG"))
            {
                if (parlist.Count != 2)
                {
                    throw new Exception("YxKzjAvg公式方法参数不足2位，分析失败！");
                }

                decimal p1 = Convert.ToDecimal(parlist[0]);
                decimal p2 = Convert.ToDecimal(parlist[1]);
                // YxKzjAvg(base, pct) averages the bids strictly below base×pct/100. Base 1000 and
                // pct 90 average everything under 900, or give 0 when no bid is under it.
                decimal p3 = p1 * p2 / 100;

                decimal p5 = 0;
                int pCnt = 0;
                foreach (DataRowView dr in m_dvDanWeiList)
                {
                    decimal pTemp = Convert.ToDecimal(dr["TouBiaoPrice"]);
                    if (pTemp < p3)
                    {
                        p5 += pTemp;
                        pCnt++;
                    }
                }
                dValue = Math.Round(pCnt == 0 ? 0 : p5 / pCnt, 2, MidpointRounding.AwayFromZero);

                return true;
            }
            if (fname.ToUpper().Equals("AVGMULITY"))
            {
                if (parlist.Count != 1)
                {
                    throw new Exception("AvgMulity公式方法参数不足1位，分析失败！");
                }

                decimal p2 = Convert.ToDecimal(parlist[0]);
                // The trim depends on the bidder count: none under 5, one at each end for 5 to 20,
                // five for 21 to 40, and ten above 40. Six bids from 90 to 120 with AvgMulity(95)
                // give 102.5 × 95/100 = 97.375, which rounds to 97.38.
                if (m_dvDanWeiList.Count < 5)
                {
                    dValue = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0);
                }
                else if (m_dvDanWeiList.Count <= 20)
                {
                    dValue = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 1, 1);
                }
                else if (m_dvDanWeiList.Count <= 40)
                {
                    dValue = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 5, 5);
                }
                else
                {
                    dValue = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 10, 10);
                }

                dValue = Math.Round(dValue * p2 / 100, 2, MidpointRounding.AwayFromZero);

                return true;
            }

            if (fname.ToUpper().Equals("AVG1C"))
            {
                if (parlist.Count != 4)
                {
                    throw new Exception("Avg1c公式方法参数不足4位，分析失败！");
                }


                decimal pvalue = 0;
                // Works like avg1, except that trimming needs strictly more than parlist[0]
                // bidders and the result is rounded. With exactly parlist[0] bidders, every bid is
                // averaged.
                if (Convert.ToDouble(m_dvDanWeiList.Count) > Convert.ToDouble(parlist[0]))
                {
                    pvalue = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", Convert.ToInt32(parlist[2]), Convert.ToInt32(parlist[1]));
                }
                else
                {
                    pvalue = GetAverageValue(m_dvDanWeiList, "TouBiaoPrice", 0, 0);
                }
                dValue = pvalue * Convert.ToDecimal(parlist[3]) / 100;

                dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);

                return true;
            }

            if (fname.ToUpper().Equals("CASEQ"))
            {
                if (parlist.Count != 1)
                {
                    throw new Exception("caseQ公式方法参数不足1位，分析失败！");
                }

                decimal p2 = Convert.ToDecimal(parlist[0]);
                // CaseQ(k) is the absolute percentage difference times k: JiZhunZhi 100, bid 103
                // and k 0.5 give 1.5. JiZhunZhi must be nonzero, because decimal division by zero
                // throws.
                dValue = Math.Round((Math.Abs(m_dTouBiaoPrice - m_dJiZhunZhi) / m_dJiZhunZhi * 100) * p2, 2, MidpointRounding.AwayFromZero);
                return true;
            }

            if (fname.ToUpper().Equals("QZJS"))
            {
                // Equals m_dTotalMark × |bid - JiZhunZhi| / JiZhunZhi. Mark 30, JiZhunZhi 100 and
                // bid 103 give 30 - 0.97×30 = 0.9, which GetEconMark subtracts to score 29.1.
                dValue = Math.Round(m_dTotalMark - ((1 - Math.Abs(m_dTouBiaoPrice - m_dJiZhunZhi) / m_dJiZhunZhi) * m_dTotalMark), 2, MidpointRounding.AwayFromZero);
                return true;
            }
            return false;
        }
        #region SaftGet
        /// <summary>
        /// 获得“最小报价”(安徽)
        /// </summary>
        /// <param name="dv">评审单位列表视图</param>
        /// <param name="valueField">作为报价的列</param>
        /// <param name="cxfValue">作为扣减费用的列</param>
        /// <param name="assignedRow">参考的列数</param>
        /// <param name="sequenceDirection">参考的排序：降序？升序？</param>
        /// <returns>应当作为最低报价的报价</returns>
        protected decimal GetFaithLowBaoJia(DataView dv, string valueField, string cxfValue, int assignedRow, string sequenceDirection)
        {
            // Works on a copy, so sorting leaves the caller's view alone. r starts from the copy's
            // first row before sorting, and the loop lowers it to the smallest valueField among
            // the first assignedRow rows after ordering by cxfValue. Bids 100, 90, 95 with
            // cxfValue 3, 1, 2, sorted ASC with assignedRow 2, compare 90 and 95 against the
            // starting 100 and give 90. assignedRow must not exceed the row count.
            DataView tdv = new DataView(dv.ToTable());
            decimal r = Convert.ToDecimal(tdv[0][valueField]);
            tdv.Sort = cxfValue + @" " + sequenceDirection;

            for (int i = 0; i < assignedRow; i++)
            {
                if (r > Convert.ToDecimal(tdv[i][valueField]))
                    r = Convert.ToDecimal(tdv[i][valueField]);
            }
            return r;
        }

        /// <summary>
        /// 获取去掉最高，最低制定个数项目之后的平均值
        /// </summary>
        /// <param name="dv">评审单位视图</param>
        /// <param name="ValueField">从中取值的列</param>
        /// <param name="minRemovedCount">去掉最低报价的数量</param>
        /// <param name="maxRemovedCount">去掉最高报价的数量</param>
        /// <returns>平均值</returns>
        protected decimal GetAverageValue(DataView dv, string ValueField, int minRemovedCount, int maxRemovedCount)
        {
            // Copies the view's visible rows, since ToTable honours the current RowFilter, and
            // sorts them ascending. minRemovedCount then cuts from the low end and maxRemovedCount
            // from the high end. Bids 80, 90, 100, 110, 120 with 1 and 1 give (90+100+110)/3 =
            // 100; with 3 and 2 nothing would remain, so all five are averaged. An empty view
            // gives 0.
            decimal RValue = 0;
            DataView RdataView = new DataView(dv.ToTable());

            RdataView.Sort = ValueField + " ASC";

            if (RdataView.Count > maxRemovedCount + minRemovedCount)
            {

                for (int i = minRemovedCount; i < RdataView.Count - maxRemovedCount; i++)
                {
                    decimal temp = 0;
                    // A value that does not parse counts as 0 but still counts in the divisor.
                    decimal.TryParse(Convert.ToString(RdataView[i][ValueField]), out temp);
                    RValue += temp;
                }
                RValue = RValue / (RdataView.Count - minRemovedCount - maxRemovedCount);
                return RValue;
            }
            else if (RdataView.Count > 0)
            {
                foreach (DataRowView row in RdataView)
                {
                    decimal temp = 0;
                    decimal.TryParse(Convert.ToString(row[ValueField]), out temp);

                    RValue += temp;
                }
                RValue = RValue / RdataView.Count;
                return RValue;
            }
            else
            {
                return RValue;
            }

        }

        /// <summary>
        /// 获取指定排序指定行的值
        /// </summary>
        /// <param name="dv">评审单位视图</param>
        /// <param name="valueField">从中取值的列</param>
        /// <param name="assignedRow">指定的行号</param>
        /// <param name="sequenceDirection">参考的排序：降序？升序？</param>
        /// <returns>应当作为最低报价的报价</returns>
        protected decimal GetAssignedRowValue(DataView dv, string valueField, int assignedRow, string sequenceDirection)
        {

            // assignedRow is 1-based in the sorted copy: 1 with ASC is the lowest value, 2 the
            // second lowest, and 1 with DESC the highest. The copy already holds only the rows
            // that passed the filter, so applying the filter again keeps all of them.
            DataView tdv = new DataView(dv.ToTable());
            tdv.RowFilter = dv.RowFilter;
            tdv.Sort = valueField + @" " + sequenceDirection;

            // Too few rows, or a value that fails to parse such as an empty cell, yields 0 instead
            // of an exception.
            if (dv.Count >= assignedRow)
            {
                try
                {
                    return decimal.Parse(tdv[assignedRow - 1][valueField].ToString());
                }
                catch
                {
                    return decimal.Zero;
                }

            }
            else
            {
                return decimal.Zero;
            }
        }

        /// <summary>
        /// 获取指定排序指定行的值
        /// </summary>
        /// <param name="dv">评审单位视图</param>
        /// <param name="valueField">从中取值的列</param>
        /// <param name="assignedRow">指定的行号</param>
        /// <param name="sequenceDirection">参考的排序：降序？升序？</param>
        /// <returns>制定的行) 失败返回Null</returns>
        protected DataRow GetAssignedRow(DataView dv, string valueField, int assignedRow, string sequenceDirection)
        {

            // Makes the same selection as GetAssignedRowValue but returns the whole row, so
            // callers can read other columns such as DanWeiName. It returns null when there are
            // too few rows.
            DataView tdv = new DataView(dv.ToTable());
            tdv.RowFilter = dv.RowFilter;
            tdv.Sort = valueField + @" " + sequenceDirection;

            if (dv.Count >= assignedRow)
            {
                try
                {
                    return tdv[assignedRow - 1].Row;
                }
                catch
                {
                    return null;
                }

            }
            else
            {
                return null;
            }
        }
        #endregion
    }


}
