/*
 * Extends the base delayed load of a Dwgc and acts only when Lb is 3. It first fills per-row keys:
 * zh on each ListDwhz row and mxbz on each ListRcjhzMx row. It then evaluates the text formulas in
 * formatContent through CalcSingle to set sumConst on selected ListDwhz and ListGfsj rows, and
 * finally numbers the ListGfsj tree into bh. CalcSingle resolves formula names against ListDwhz
 * rows by Fylb before handing the expression to BiaoJiaCalc.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using System.Data;
using System.Transactions;
using System.Data.Common;

namespace Alvorio.ImportMem
{
    public class Import_guangdongCOS : Import
    {
        protected override void InitDelayData(Dwgc gc)
        {
            base.InitDelayData(gc);

            DelayLoadJson(gc);
        }

        private void DelayLoadJson(Dwgc dwgc)
        {
            if (dwgc.Lb == 3)
            {
                foreach (var curQingBiaoData in dwgc.ListDwhz)
                {
                    // 编制人员 takes zh from the Zgj of the parent of the first ListFbfx item, and
                    // 审核人员 does the same with ListCsxm. That parent must hold a zh key; otherwise,
                    // and for every other row, zh is "0".
                    if (curQingBiaoData.Fylb == "编制人员")
                    {
                        QingBiaoData sqr = dwgc.ListFbfx.FirstOrDefault();
                        if (sqr != null && sqr.Parent != null && sqr.Parent.DicData.ContainsKey("zh"))
                        {
                            curQingBiaoData.DicData.Add("zh", sqr.Parent.Zgj.ToString());
                        }
                        else
                        {
                            curQingBiaoData.DicData.Add("zh", "0");
                        }
                    }
                    else if (curQingBiaoData.Fylb == "审核人员")
                    {
                        QingBiaoData qrr = dwgc.ListCsxm.FirstOrDefault();
                        if (qrr != null && qrr.Parent != null && qrr.Parent.DicData.ContainsKey("zh"))
                        {
                            curQingBiaoData.DicData.Add("zh", qrr.Parent.Zgj.ToString());
                        }
                        else
                        {
                            curQingBiaoData.DicData.Add("zh", "0");
                        }
                    }
                    else
                    {
                        curQingBiaoData.DicData.Add("zh", "0");
                    }
                }


                foreach (var curQingBiaoData in dwgc.ListRcjhzMx)
                {
                    // mxbz copies jsfzrgzmc when the project's qlx is "1" and jsfzrhgzmc
                    // otherwise.
                    if (dwgc.DicData["qlx"] == "1")
                    {
                        curQingBiaoData.DicData.Add("mxbz", curQingBiaoData.DicData["jsfzrgzmc"]);
                    }
                    else
                    {
                        curQingBiaoData.DicData.Add("mxbz", curQingBiaoData.DicData["jsfzrhgzmc"]);
                    }
                }

                GenerateUniqueCode(dwgc);
                SetBh(dwgc);
            }
        }

        void SetBh(Dwgc dwgc)
        {
            int i = 0;
            QingBiaoData root = dwgc.ListGfsj.FirstOrDefault();
            if (root != null)
            {
                // Only items at the same Level as the first ListGfsj entry are numbered 1, 2, 3 in
                // order; deeper items are reached through each item's Children in SetChildBh.
                foreach (var curItem in dwgc.ListGfsj.Where(s => s.Level == root.Level))
                {
                    curItem.DicData["bh"] = (++i).ToString();
                    SetChildBh(curItem, curItem.DicData["bh"]);
                }
            }
        }
        static void SetChildBh(QingBiaoData qbd, string fbh)
        {
            int j = 0;
            foreach (var curChild in qbd.Children)
            {
                j++;
                // Children extend the parent's number with a dash, so the second child of item 1
                // becomes 1-2 and its first child 1-2-1. An empty parent number starts plainly at
                // 1.
                curChild.DicData["bh"] = fbh == "" ? j.ToString() : fbh + "-" + j.ToString();
                SetChildBh(curChild, fbh == "" ? j.ToString() : fbh + "-" + j.ToString());
            }
        }

        void GenerateUniqueCode(Dwgc dwgc)
        {
            QingBiaoData qfRoot = dwgc.ListDwhz.FirstOrDefault(s => s.Fylb == "工地延伸试验室设费");
            string format = "";
            if (qfRoot != null)
            {
                format = qfRoot.DicData["formatContent"];
            }
            // With no 工地延伸试验室设费 row the format stays empty and CalcSingle returns 0.
            decimal cnt = CalcSingle(format, dwgc.ListDwhz);
            decimal rate;
            rate = new decimal();
            if (qfRoot != null)
            {
                decimal.TryParse(System.Convert.ToString(qfRoot.DicData["rate"]), out rate);
            }
            // A zero or unparsable rate leaves the sum unscaled; otherwise the rate is a
            // percentage, so 200 with rate 5 gives 10.
            if (rate != new decimal())
            {
                cnt = (cnt * rate) / 100;
            }
            if (qfRoot != null)
            {
                qfRoot.DicData["sumConst"] = cnt.ToString();
            }

            // These three fee categories get sumConst from their own formatContent, with no rate
            // applied.
            foreach (var qb in dwgc.ListGfsj.Where(s => s.Fylb == "保险费" || s.Fylb == "退休费" || s.Fylb == "住房公积金"))
            {
                format = qb.DicData["formatContent"];
                cnt = CalcSingle(format, dwgc.ListDwhz);
                qb.DicData["sumConst"] = cnt.ToString();
            }
        }
        decimal CalcSingle(string format, List<QingBiaoData> sumNodes)
        {
            decimal ret = 0;
            // Bracketed fee names become short tokens, and two of them become an opening and a
            // closing parenthesis, before the text is split into operands.
            format = format.Replace("head_content", "");
            format = format.Replace("[敷设技术措施费]", "(");
            format = format.Replace("[其它直接费]", ")");
            format = format.Replace("[直接费]", "zjf");
            format = format.Replace("[规费]", "gf");
            format = format.Replace("[措施费]", "cssf");
            format = format.Replace("[冬雨季施工增加费]", "dyjsgzjf");
            format = format.Replace("[工程定位复测费]", "gcdwfcf");
            if (format != "")
            {
                string[] exps = format.Split(new char[] { '+', '-', '*', '/', '(', ')' });
                BiaoJiaCalc polynomial = new BiaoJiaCalc();
                int startIndex = 0;
                foreach (var curExp in exps)
                {
                    if (curExp.ToString() == "")
                    {
                        continue;
                    }
                    // Operands shaped like an integer with a trailing dot, such as 12., are left
                    // unchanged.
                    if (new Regex("^[1-9][\\d]*[\\.]$").IsMatch(curExp))
                    {
                        continue;
                    }
                    // An operand that is neither a plain number nor a Fylb found among sumNodes
                    // becomes 0. So "zjf+5" with no zjf row becomes "0+(5)", and a found row
                    // contributes its fjdwmc in parentheses.
                    string replaceVal = "0";
                    if (new Regex("^[0-9]+([.][0-9]+)?$").IsMatch(curExp))
                    {
                        replaceVal = "(" + curExp.Replace("%", "外部定额") + ")";
                    }
                    else
                    {
                        var fjnodes = sumNodes.Where(p => p.Fylb == curExp.Trim());
                        if (fjnodes.Count() > 0)
                        {
                            replaceVal = "(" + System.Convert.ToString(fjnodes.FirstOrDefault().DicData["fjdwmc"]) + ")";
                        }
                    }
                    // Replacement runs left to right, and startIndex moves past each inserted
                    // text. A later operand is therefore never matched inside an earlier
                    // replacement or an earlier copy of itself.
                    int index = format.IndexOf(curExp, startIndex);
                    format = format.Substring(0, index) + replaceVal + format.Substring(index + curExp.Length);
                    startIndex = index + replaceVal.Length;
                }

                StringBuilder MySB = new StringBuilder();
                char lastChar = ' ';//上一个字符.对'+-*/()'字符进行分析
                foreach (char c in format)
                {
                    if (MySB.Length == 0) //第一个字符，如果是正负符号，在前面补0
                    {
                        if (c == '+' || c == '-' || c == '*' || c == '/')
                        {
                            MySB.Append("0").Append(c);
                            continue;
                        }
                    }
                    if ((lastChar == '+' || lastChar == '-' || lastChar == '*' || lastChar == '/') && (c == '+' || c == '-' || c == '*' || c == '/')) //如果两个运算符连续，在中间添加0
                    {
                        // After * or / the filler is 1 rather than 0, so 2*-3 becomes 2*1-3.
                        // lastChar is not updated in these filler branches, so in 1+-*2 both later
                        // operators pair with the +, giving 1+0-0*2.
                        if (lastChar == '/' || lastChar == '*')
                        {
                            MySB.Append("1").Append(c);
                            continue;
                        }

                        MySB.Append("0").Append(c);
                        continue;
                    }
                    MySB.Append(c);
                    lastChar = c;
                }
                format = MySB.ToString();
                try
                {
                    ret = System.Convert.ToDecimal(polynomial.GetValue((format)));
                    // Rounds to two decimals with halves away from zero, so 2.345 becomes 2.35;
                    // any exception while evaluating yields 0.
                    ret = System.Math.Round(ret, 2, System.MidpointRounding.AwayFromZero);
                }
                catch
                {
                    ret = 0;
                }
            }
            return ret;
        }
    }
}
