/*
 * Evaluates arithmetic expressions over decimal numbers with + - * / and parentheses, first
 * turning the infix text into a '|'-separated postfix string with an operator stack, then running
 * that postfix through a value stack. Any token that is neither a number nor an operator is
 * treated as a variable and resolved through a VariableEventHandler callback, which must set
 * Accept to 1 or evaluation throws. Instances hold an expression in L and the handlers subscribed
 * to Variable, and Val parses and evaluates that expression again on every read.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace DataBaseInterFace
{
    public class ScriptCalc
    {
        /// <summary>
        /// 外部变量取值处理函数
        /// </summary>
        public delegate void VariableEventHandler(ref string Variable, ref decimal Value, ref decimal Accept);

        private VariableEventHandler mVariable;

        /// <summary>
        /// 外部依赖变量的处理入口。
        /// </summary>
        public event VariableEventHandler Variable
        {
            // Because the handler arguments are ref, with several subscribers each one sees what
            // earlier ones wrote into Value and Accept, and the last write wins.
            add { mVariable = (VariableEventHandler)System.Delegate.Combine(mVariable, value); }
            remove { mVariable = (VariableEventHandler)System.Delegate.Remove(mVariable, value); }
        }

        private string mLogicStr;
        /// <summary>
        /// 字符串逻辑式。
        /// </summary>
        public string L
        {
            get { return mLogicStr; }
            set { mLogicStr = value; }
        }

        /// <summary>
        /// 数值计算结果。
        /// </summary>
        public decimal Val
        {
            // Nothing is cached, so changing L or the Variable subscribers changes the next
            // result.
            get { return CalcStr(L, mVariable); }
        }

        public static decimal CalcStr(string Expression)
        {
            // With no handler every variable token leaves Accept at 0 and throws, so only purely
            // numeric expressions succeed.
            return CalcStr(Expression, null);
        }

        public static decimal CalcStr(string Expression, VariableEventHandler outfun)
        {
            // st holds pending operators and open parentheses; postFix collects output tokens,
            // each followed by '|'.
            Stack<string> st = new Stack<string>();
            string postFix = String.Empty;

            int i = 0;
            // A '-' is read as a sign only at position 0 or right after '('; elsewhere it is the
            // binary operator, so "(-2)*3" yields the postfix "-2|3|*|".
            while (i < Expression.Length)
            {
                if (Expression[i] == ' ')
                    i++;
                else if (Expression[i].ToString() == "(")
                {
                    st.Push("(");
                    i++;
                }
                else if (char.IsNumber(Expression[i]) || 
                    Expression[i] == '-' && (i == 0 ||Expression[i-1] == '('))
                    postFix += GetNumber(Expression, ref i) + "|";
                else if (Expression[i].ToString() == ")")
                {
                    string str = "";
                    // Operators are moved to the output up to the matching '(', which is
                    // discarded; with no '(' left on the stack, Pop throws
                    // InvalidOperationException.
                    while ((str = st.Pop()) != "(")
                        postFix += str + "|";
                    i++;
                }
                else if (IsOperator(Expression[i]))
                {
                    string s = Expression[i].ToString();
                    while (st.Count > 0)
                    {
                        string s2 = st.Peek();
                        // HasHigherPriority is true only for * or / against + or -, so an
                        // equal-priority operator already on the stack is output first, making
                        // evaluation left to right: "2-3+4" becomes "2|3|-|4|+|" and gives 3.
                        if (s2 != "(" && !HasHigherPriority(s, s2))
                            postFix += st.Pop() + "|";
                        else
                            break;
                    }
                    st.Push(s);
                    i++;
                }
                else if (!char.IsNumber(Expression[i]))
                {
                    // Matches from i one character of anything, then non-operator characters, then
                    // the next operator or parenthesis, so "rate*2" gives "rate*"; when nothing
                    // follows, a '+' is appended so the trim below still drops exactly one
                    // character.
                    string temp = new Regex(@"\G[\s\S]{1}[^-+*/()]*[-+*/()]").Match(Expression, i).Value;
                    if (string.IsNullOrEmpty(temp))
                        temp = Expression.Substring(i) + "+";
                    // A '(' ahead of the next operator marks a call-like token such as "f(a+b)":
                    // it is scanned to its balancing ')' and emitted whole, inner operators
                    // included, as one name for the handler.
                    if (temp.Contains("("))
                    {
                        int count = 0;
                        int j = i;                        
                        for (; j < Expression.Length; j++)
                        {
                            if (Expression[j] == '(')
                                count++;
                            else if (Expression[j] == ')')
                            {
                                count--;
                                if (count == 0)
                                    break;
                            }                                                        
                        }
                        temp = Expression.Substring(i, j - i + 1);                        
                        i += temp.Length;                        
                        postFix += temp + "|";
                    }
                    else
                    {
                        // Only the trailing operator is dropped, so spaces before it stay in the
                        // name: "ab +1" yields the token "ab ".
                        temp = temp.Substring(0, temp.Length - 1);
                        i += temp.Length;
                        postFix += temp + "|";
                    }
                    
                }
                else
                    throw (new Exception("表达式计算错误。"));
            }

            // Leftover operators are emitted in reverse push order.
            while (st.Count != 0)
                postFix += st.Pop() + "|";

            Stack<decimal> re = new Stack<decimal>();
            string[] str2 = postFix.Split('|');
            for (int j = 0; j < str2.Length; j++)
            {
                // postFix always ends with '|', so the last split element is empty and ends the
                // loop; an empty expression yields only that element, and the final Pop throws.
                if (str2[j] == "")
                    break;
                else if (char.IsNumber(str2[j], 0) || str2[j].Length > 1 && str2[j][0] == '-')
                    re.Push(Convert.ToDecimal(str2[j]));
                else if (IsOperator(str2[j][0]))
                {
                    // The right operand is on top, so it is popped first; "2|3|-|" computes 2 - 3.
                    decimal op2 = re.Pop();
                    decimal op1 = re.Pop();
                    re.Push(Caculate(op1, op2, str2[j]));
                }
                else
                {
                    // The handler receives the token by ref and may rewrite it, which also changes
                    // the name shown in the exception.
                    decimal op = default(decimal);
                    decimal Accept = default(decimal);
					if (outfun != null)
						outfun(ref str2[j], ref op, ref Accept);
                    if (Accept != 1)
                        throw (new Exception("需要的变量不存在：" + str2[j]));
                    re.Push(op);
                }
            }
            return re.Pop();
        }

        /// <summary>
        /// 处理数字，主要是用于小数的处理
        /// </summary>
        /// <param name="str">要处理的算术表达式</param> 
        /// <param name="i">当前要扫描的位置</param>
        /// <returns>返回当前的数字字符串，可能包括小数点</returns>
        private static string GetNumber(string str, ref int i)
        {
            string value = "";
            // flag is true only on the first pass, so '-' is accepted only as the first character;
            // "-12.5" gives "-12" here and the dot branch adds ".5".
            for (bool flag = true; i < str.Length && (char.IsNumber(str[i]) || flag && str[i] == '-'); flag = false)
            {
                value += str[i].ToString();
                i++;
            }
            if (i < str.Length && str[i] == '.')
            {
                value += ".";
                i++;
                while (i < str.Length && char.IsNumber(str[i]))
                {
                    value += str[i].ToString();
                    i++;
                }
            }
            return value;
        }

        /// <summary>
        /// 检查 ch 是否是运算符
        /// </summary>
        /// <param name="ch">要判断的字符</param>
        /// <returns>如果 ch 是运算符则为 true，否则为 false</returns>
        private static bool IsOperator(char ch)
        {
            return ch == '+' || ch == '-' || ch == '*' || ch == '/';
        }

        /// <summary>
        /// 操作符优先级的比较
        /// </summary>
        /// <param name="op1">操作符1</param>
        /// <param name="op2">操作符2</param>
        /// <returns>如果 op1 的优先级高于 op2 则为 true，否则为 false</returns>
        private static bool HasHigherPriority(string op1, string op2)
        {
            if ((op1 == "*" || op1 == "/") && (op2 == "+" || op2 == "-"))
                return true;
            return false;
        }

        /// <summary>
        /// 对两数的运算
        /// </summary>
        /// <param name="op1">操作数1</param>
        /// <param name="op2">操作数2</param>
        /// <param name="op">运算符</param>
        /// <returns>根据运算符，返回运算结果</returns>
        private static decimal Caculate(decimal op1, decimal op2, string op)
        {
            // An unknown operator returns op1 unchanged; dividing by a zero decimal throws
            // DivideByZeroException.
            if (op == "*")
                return op1 * op2;
            else if (op == "/")
                return op1 / op2;
            else if (op == "+")
                return op1 + op2;
            else if (op == "-")
                return op1 - op2;
            return op1;
        }
    }
}
