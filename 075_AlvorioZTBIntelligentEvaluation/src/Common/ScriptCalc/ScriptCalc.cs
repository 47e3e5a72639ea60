/*
 * Evaluates arithmetic expressions over decimal numbers with +, -, *, / and parentheses in two
 * passes inside CalcStr. The first pass is a shunting-yard conversion that builds a postfix string
 * of tokens, each followed by '|', using a local operator stack. The second pass walks those
 * tokens with a decimal stack. Any token that is neither a number nor an operator, such as a name
 * or a call like f(1,2), goes to a VariableEventHandler, which must supply its value and set
 * Accept to 1. The instance form keeps the expression in L and evaluates it through Val, using the
 * Variable event as that handler.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Alvorio.ZTBIntelligentEvaluation.Common.ScriptCalc
{
    /// <summary>
    /// 计算表达式的值(多线程安全的)
    /// </summary>
    public class ScriptCalc
    {
        public string L { get; set; }
        //内部处理委托
        public delegate void VariableEventHandler(ref string Variable, ref decimal Value, ref Int16 Accept);
        //内部处理事件
        public event VariableEventHandler Variable;
        /// <summary>
        /// 值
        /// </summary>
        public decimal Val { get{return CalcStr(L,Variable);} }

        public static decimal CalcStr(string Expression)
        {
            // Without a handler, only numbers, operators and parentheses can be evaluated.
            return CalcStr(Expression, null);
        }

        public static decimal CalcStr(string Expression,VariableEventHandler outfun)
        {
            // stringStack holds pending operators and '(' markers, while str accumulates the
            // postfix output.
            Stack<string> stringStack = new Stack<string>();
            string str = "";
            int pos = 0;
            while (pos < Expression.Length)
            {
                if (Expression[pos] == ' ')
                {
                    pos += 1;
                    continue;
                }
                else if (Char.IsNumber(Expression[pos]) || (pos == 0 && Expression[pos] == '-')
                    || (pos > 0 && (Expression[pos - 1] == '(') && Expression[pos] == '-'))
                {
                    // A '-' is read as a sign only at the start or right after '(', so "(-2)"
                    // yields the token -2, while in "3-2" the minus is an operator.
                    string num = GetNum(Expression, ref pos);
                    str += num + "|";
                }
                else if (Expression[pos].ToString() == "(")
                {
                    stringStack.Push("(");
                    ++pos;
                }
                else if (Expression[pos].ToString() == ")")
                {
                    // A ')' with no matching '(' empties the stack, and Pop then throws
                    // InvalidOperationException.
                    string s = "";
                    while ((s = stringStack.Pop()) != "(")//将栈中的符号挨个弹出，知道碰到左括号
                    {
                        str += s + "|";
                    }
                    ++pos;
                }
                #region 操作符操作
                else if (IsOperate(Expression[pos]))
                {
                    string curOperator = Expression[pos].ToString();//将扫描到的运算符转化成字符串
                    //处理操作符优先级，已经在字符串栈栈顶的操作符与现在扫描到运算符做比较
                    while (stringStack.Count > 0)
                    {
                        // Operators are popped until '(' or one of lower precedence is on top, and
                        // equal precedence is popped too. So "8-3-2" becomes 8|3|-|2|- and gives
                        // 3, while "2+3*4" keeps + under * and becomes 2|3|4|*|+, giving 14.
                        string topOperator = stringStack.Peek();
                        if (topOperator == "(" || verifyOperatorPriority(curOperator, topOperator))
                        {
                            break;
                        }
                        str += stringStack.Pop() + "|";
                    }
                    stringStack.Push(curOperator);
                    pos++;
                }
                #endregion
                else if (!Char.IsNumber(Expression[pos]))
                {//如果是函数名，则拿到函数
                    // The lazy pattern takes non-space characters up to and including the first
                    // operator, space or ')', so for "price*2" it matches "price*". A name at the
                    // very end has no delimiter, so the fallback appends a space to act as the
                    // character removed later.
                    Regex regex = new Regex("[\\S]*?[\\+\\-\\*\\/\\s\\)]");
                    string expTemp = regex.Match(Expression, pos).Value;
                    if (string.IsNullOrEmpty(expTemp))
                    {
                        expTemp = Expression.Substring(pos) + " ";
                    }

                    if (expTemp.Contains("("))//带参数的函数
                    {
                        // Counts parentheses from the name onward so nested calls stay whole:
                        // "f(g(1))+1" yields the single token f(g(1)), which the handler receives
                        // unparsed.
                        int iCount = 0;
                        int i = pos;
                        for (; i < Expression.Length; i++)
                        {
                            if (Expression[i] == '(')
                            {
                                iCount++;
                            }
                            else if (Expression[i] == ')')
                            {
                                iCount--;
                                if (iCount == 0)
                                {
                                    break;
                                }
                            }
                        }
                        expTemp = Expression.Substring(pos, i - pos + 1);
                        pos += expTemp.Length;
                        str += expTemp + "|";
                    }
                    else//不带参数的函数
                    {
                        // Drops the trailing delimiter the regex included, leaving just the name
                        // for the handler.
                        expTemp = expTemp.Substring(0, expTemp.Length - 1);
                        pos += expTemp.Length;
                        str += expTemp + "|";
                    }
                }
                else
                {
                    throw new Exception("表达式语法错误，无法解析");
                }
            }

            while (stringStack.Count != 0)//将栈中剩余的操作符弹出并加到后缀表达式里
            {
                str += stringStack.Pop() + "|";
            }

            Stack<decimal> decimalStack = new Stack<decimal>();
            // The final '|' leaves an empty last entry, which ends the loop below.
            string[] allStr = str.Split('|');
            for (int i = 0; i < allStr.Length; i++)
            {
                if (allStr[i] == "")
                {
                    break;
                }
                // 如果是数值则进栈
                //否则，如果是操作数，则取出两个数值进行运算，然后将结果进栈
                if (char.IsNumber(allStr[i], 0) || (allStr[i].Length > 1 && allStr[i][0] == '-'))
                {
                    // Tokens that begin with a digit, or with '-' followed by more text, are
                    // numeric literals.
                    decimalStack.Push(Convert.ToDecimal(allStr[i]));
                }
                else if (IsOperate(allStr[i][0]))
                {
                    // The right operand is on top, so it is popped first to keep the order right
                    // for '-' and '/'. Decimal division by zero throws DivideByZeroException.
                    decimal operand2 = decimalStack.Pop();
                    decimal operand1 = decimalStack.Pop();
                    decimalStack.Push(calculate(operand1, operand2, allStr[i]));
                }
                else
                {
                    decimal retValue;
                    Int16 accept;
                    retValue = 0;
                    accept = 0;
                    if (outfun != null)
                    {
                        // The handler may rewrite the token through the ref, and the rewritten
                        // text is what appears in the error message.
                        outfun(ref allStr[i], ref retValue, ref accept);
                    }
                    if (accept != 1)
                    {
                        throw new Exception("无法处理计算函数："+allStr[i]);
                    }
                    decimalStack.Push(retValue);
                }
            }
            // An empty or all-space expression leaves the stack empty, and Pop then throws
            // InvalidOperationException.
            return decimalStack.Pop();
        }

        /// <summary>
        /// Reads an optional leading '-', then digits, then at most one '.' with the digits after
        /// it, advancing pos past them; "12.5*2" gives "12.5" and leaves pos on '*'.
        /// </summary>
        private static string GetNum(string Expression, ref int pos)
        {
            string result = "";
            bool first = true;
            while (pos < Expression.Length && (Char.IsNumber(Expression[pos]) || (first && Expression[pos] == '-')))
            {
                result += Expression[pos];
                pos++;
                first = false;
            }
            if (pos < Expression.Length && Expression[pos] == '.')
            {
                result += '.';
                pos++;
                while (pos < Expression.Length && Char.IsNumber(Expression[pos]))
                {
                    result += Expression[pos];
                    pos++;
                }
            }
            return result;
        }

        private static bool IsOperate(char op)
        {
            if (op == '+' || op == '-' || op == '*' || op == '/')
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true only when Operator1 is * or / and Operator2 is + or -, meaning the scanned
        /// operator binds tighter and must not pop the stacked one.
        /// </summary>
        private static bool verifyOperatorPriority(string Operator1, string Operator2)
        {
            if (Operator1 == "*" && Operator2 == "+")
            {
                return true;
            }
            if (Operator1 == "*" && Operator2 == "-")
            {
                return true;
            }
            if (Operator1 == "/" && Operator2 == "+")
            {
                return true;
            }
            if (Operator1 == "/" && Operator2 == "-")
            {
                return true;
            }
            return false;
        }

        private static decimal calculate(decimal operand1, decimal operand2, string operator2)
        {
            switch (operator2)
            {
                case "*":
                    return operand1 * operand2;
                case "/":
                    return operand1 / operand2;
                case "+":
                    return operand1 + operand2;
                case "-":
                    return operand1 - operand2;
            }
            // Reached only for an operator string other than the four above, and returns the left
            // operand unchanged.
            return operand1;
        }
    }
}
