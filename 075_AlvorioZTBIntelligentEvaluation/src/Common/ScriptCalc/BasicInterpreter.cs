/*
 * Runs a small line-based BASIC-like program held in prog, one statement per Step, writing print
 * output to OutPut and error messages to ErrOutPut. get_token scans prog from curPos into
 * tokenVal, token and token_type. Step then dispatches on that token to assignment or an exec_*
 * handler, and expressions pass through get_exp and the level05 to level7 chain down to primitive.
 * Branches and loops work only by moving curPos: ifstack holds one bool per open if, forstack
 * holds loop frames with the position after each for header, and whilestack holds the position of
 * each while keyword. Names that are not stored variables go to the Variable event, and calls
 * other than sin and left go to OutFunction. serror reports a problem by appending to ErrOutPut
 * and ending the run rather than throwing, and Reset, called by both constructors, appends the
 * \r\n that get_token's end test expects.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Alvorio.ZTBIntelligentEvaluation.Common.ScriptCalc
{
    /// <summary>
    /// 解释器状态值
    /// </summary>
    enum Token
    {
        /// <summary>
        /// look_up returns NULL for a name not in CmdTable, and get_token then classifies that name
        /// as a VARIABLE token.
        /// </summary>
        NULL = -1,    
        PRINT=1,	  // print命令  
        INPUT,        // input命令
        IF,	          // if语句
        THEN,         // then语句
        ELSEIF,
        ELSE,         // else语句
        ENDIF,        // endif语句
        FOR,          // for循环
        NEXT,         // next
        TO,           // to
        STEP,         // step
        WHILE,        // while循环
        DO,           // do语句
        ENDWHILE,     // endwhile
        /// <summary>
        /// EOL is pinned to 19, so FINISHED and END are 20 and 21. get_token gives EOL for each
        /// \r\n pair and FINISHED once curPos reaches the last character of prog.
        /// </summary>
        EOL = 19,            // 换行符
        FINISHED,     // 程序结尾
        END           // end语句
    };

    /// <summary>
    /// 解释器的标记符类型
    /// </summary>
    enum Token_Type
    { 
        /// <summary>
        /// NULL remains when get_token recognises nothing at curPos; DELIMITER covers operators and
        /// punctuation and is also set for EOL and FINISHED.
        /// </summary>
        NULL = -1,   // 空值
        DELIMITER=1, // 分隔符
        VARIABLE,    // 变量
        NUMBER,
        COMMAND,
        STRING
    };    

    /// <summary>
    /// For堆栈值
    /// </summary>
    struct for_stack 
    {
        /// <summary>
        /// Stored lowercased, matching the key used in variables.
        /// </summary>
        public string varname;   // for堆栈变量名称
        public int target;       // for堆栈目标值
        /// <summary>
        /// Set to curPos once the header is parsed, which is the \r ending the for line, so a jump
        /// back first reads that line's EOL and then the loop body.
        /// </summary>
        public int loc;          // for堆栈位置
        public int step;         // for堆栈步长
    }

    /// <summary>
    /// 解释嚣
    /// </summary>
    public class BasicInterpreter
    {
        /// <summary>
        /// Text of the last token read: keywords and names as written, strings without their
        /// quotes, or null at the end of prog. putback steps back by its length.
        /// </summary>
        private object tokenVal;
        /// <summary>
        /// Index in prog where the next get_token starts scanning; if, for, while and their closing
        /// statements jump by assigning it.
        /// </summary>
        private int curPos;
        /// <summary>
        /// Set by the first Step of a run and cleared when the run finishes or serror fires, so the
        /// next Step starts a new run.
        /// </summary>
        private bool isPorgStarted;
        private bool isAutoReset;
                
        /// <summary>
        /// look_up compares lowercased names with these entries, so keywords match in any letter
        /// case; a name found nowhere here becomes a VARIABLE token.
        /// </summary>
        private Commands[] CmdTable = new Commands[]    
        {	 
	        new Commands("print", Token.PRINT), 
	        new Commands("input",Token.INPUT), 
	        new Commands("if",Token.IF), 
	        new Commands("then",Token.THEN), 
	        new Commands("elseif",Token.ELSEIF), 
	        new Commands("else",Token.ELSE), 
	        new Commands("endif",Token.ENDIF), 
	        new Commands("for",Token.FOR), 
	        new Commands("next",Token.NEXT), 
	        new Commands("to",Token.TO), 
            new Commands("step",Token.STEP), 
	        new Commands("while",Token.WHILE), 
	        new Commands("do",Token.DO), 
            new Commands("endwhile",Token.ENDWHILE), 
	        new Commands("end",Token.END), 
	        new Commands("", Token.END) 
        };

        /// <summary>
        /// Raised by find_var, with the name as written, when the name is neither true, false nor a
        /// stored variable; the handler supplies the value and sets Accept to 1.
        /// </summary>
        public event VariableEventHandler Variable;
        /// <summary>
        /// Raised by level7 for any function name other than sin and left, with the evaluated
        /// arguments in order; unless the handler sets Accept to 1, the call reports error 17.
        /// </summary>
        public event OutFunctionEventHandler OutFunction;

        /// <summary>
        /// 与已知函数对比
        /// </summary>
        private string[] funtions = new string[] { "sin", "cos", "tan", "max" };
        private Token_Type token_type = Token_Type.NULL;
        private Token token = Token.NULL;
        /// <summary>
        /// Holds one boxed bool per open if, the outcome of its latest IF or ELSEIF test. ENDIF
        /// removes it, as does the skip to ENDIF after a taken branch.
        /// </summary>
        Stack ifstack = new Stack();
        /// <summary>
        /// Frames are boxed for_stack values, so exec_next pops a copy and pushes it back to keep
        /// looping.
        /// </summary>
        Stack forstack = new Stack();
        /// <summary>
        /// Holds, as boxed ints, the prog index of each running while keyword; exec_endwhile jumps
        /// to the top entry.
        /// </summary>
        Stack whilestack = new Stack();
        private string prog = String.Empty;
        private string outPut = String.Empty;
        private string errOutPut = String.Empty;
        private Variables variables = new Variables();
        /// <summary>
        /// Starts true so that a fresh interpreter reports no run in progress.
        /// </summary>
        private bool isProgEnded = true;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BasicInterpreter()
        {
            this.Reset();
        }

        /// <summary>
        /// prog is set before Reset so that Reset can give it its trailing \r\n.
        /// </summary>
        public BasicInterpreter(string str)
        {
            prog = str;
            this.Reset();
        }

        /// <summary>
        /// 执行程序
        /// </summary>
        public string StrProg 
        {    
            get { return prog; }    
            // Stores the text as given and keeps curPos, variables and stacks. Reset, called
            // directly or through IsAutoReset, rewinds and appends the trailing \r\n.
            set { prog = value; }  
        }

        /// <summary>
        /// 输出信息
        /// </summary>
        public string OutPut 
        {    
            // Accumulates over all Steps of a run and is emptied only by Reset.
            get { return outPut; }   
        }

        /// <summary>
        /// 错误输出
        /// </summary>
        public string ErrOutPut 
        {    
            // Each serror call adds one message ending in its line number; this is emptied only by
            // Reset.
            get { return errOutPut; }   
        }

        public Variables Variables 
        {
            // Keys are lowercased names, as stored by assignment and exec_for.
            get { return variables; }  
        }

        public int CurPos
        {
            get { return curPos;}  
            // Setting it makes the next Step read from that index; the if, for and while stacks
            // are left as they are.
            set { curPos = value; }  
        }

        public bool IsPorgStarted
        {
            get { return isPorgStarted; }  
        }

        public bool IsProgEnded
        {
            get { return isProgEnded; }  
        }
        /// <summary>
        /// 是否允许用step执行解析程序时每步结束时都复位
        /// </summary>
        public bool IsAutoReset 
        {
            // Read by Step only when it begins a new run. When true, that Step calls Reset first,
            // so each run starts with no variables or output.
            get { return isAutoReset; }
            set { isAutoReset = value; }  
        }


        public void Reset()
        {
            // Rewinds curPos to 0 and clears output, errors, variables, token state and all three
            // stacks; prog only gains a trailing \r\n if it lacks one.
            outPut = "";
            variables.Clear();
            curPos = 0;
            tokenVal = null;
            token_type = Token_Type.NULL;
            token = Token.NULL;
            isPorgStarted = false;
            isProgEnded = true;
            // get_token reports FINISHED once curPos reaches the last character, so the appended
            // \r\n makes that last character a line break rather than program text.
            if (!prog.EndsWith("\r\n"))
            {
                prog += "\r\n";
            }
            errOutPut = "";
            ifstack.Clear();
            whilestack.Clear();
            forstack.Clear();
            variables.Clear();
        }

        public void Run()
        {
            // Executes at least one Step, which is what marks a fresh run as not ended; it stops
            // once END, the end of prog or serror sets isProgEnded.
            do
            {
                Step();
            }
            while (!isProgEnded);
        }

        public void Step()
        {
            //是否全部执行完了
            if (!isPorgStarted)
            {
                // Without IsAutoReset, a new run continues from the current curPos with the
                // existing variables and output.
                if (isAutoReset)
                {//是否自动复位
                    this.Reset();
                }
                isPorgStarted = true;
                isProgEnded = false;
            }

            get_token();  // 得到一个语句
            // A statement starting with a non-keyword name is an assignment; putback rewinds over
            // the name so assignment reads it again.
            if (token_type == Token_Type.VARIABLE)
            {
                //	 对赋值表达式进行解析
                this.putback();
                this.assignment();
            }
            else
            {
                // Tokens with no case here, EOL among them, are consumed with no effect, so a line
                // break takes one Step.
                switch (token)
                {
                    case Token.PRINT: // print 语句
                        this.exec_print();
                        break;
                    case Token.IF: // if 语句
                        this.exec_if();
                        break;
                    case Token.ELSEIF: // if 语句
                        this.exec_elseif();
                        break;
                    case Token.ELSE: // else 语句
                        this.exec_else();
                        break;
                    case Token.ENDIF: // endif 语句
                        this.exec_endif();
                        break;
                    case Token.FOR: // for 语句
                        this.exec_for();
                        break;
                    case Token.NEXT: // next 语句
                        this.exec_next();
                        break;
                    case Token.WHILE: // while 语句
                        this.exec_while();
                        break;
                    case Token.ENDWHILE: // endwhile 语句
                        this.exec_endwhile();
                        break;
                    case Token.END: // end 语句
                        // END is turned into FINISHED so that it ends the run through the same
                        // check as reaching the end of prog.
                        token = Token.FINISHED;
                        break;
                }
            }
            if (token == Token.FINISHED)
            {
                isPorgStarted = false;
                isProgEnded = true;
            }
        }

        /// <summary>
        /// 错误回调函数
        /// </summary>
        /// <param name="error">错误类型</param>
        void serror(int error)
        {
            switch (error)
            {
                case 0:
                    errOutPut += "语法错误"; break;
                case 1:
                    errOutPut += "符号不配对"; break;
                case 2:
                    errOutPut += "请输入正确的变量名或函数"; break;
                case 3:
                    errOutPut += "缺少等号"; break;
                case 4:
                    errOutPut += "不是一个变量"; break;
                case 5:
                    errOutPut += "缺少For"; break;
                case 6:
                    errOutPut += "while后请用bool表达式"; break;
                case 7:
                    errOutPut += "while后请用do"; break;
                case 8:
                    errOutPut += "if后缺少Then"; break;
                case 9:
                    errOutPut += "缺少TO"; break;
                case 12:
                    errOutPut += "类型不匹配"; break;
                case 13:
                    errOutPut += "只能用整数进行运算"; break;
                case 14:
                     errOutPut += "if语句中只能用bool型来控制"; break;
                case 15:
                    errOutPut += "缺少IF"; break;
                case 16:
                    errOutPut += "缺少while"; break;
                case 17:
                     errOutPut += "函数无法解决"; break;
            }
            // serror does not throw: the calling code keeps running until it returns, and the
            // cleared flags then stop Run after the current Step.
            isPorgStarted = false;
            isProgEnded = true;
            // Counts the '\n' characters before curPos: with curPos in the third line, two precede
            // it, Split yields three parts and the message ends with 第3行.
            int errLine = prog.Substring(0,curPos).Split('\n').Length;
            errOutPut += " 第" + errLine.ToString() + "行";
        }

        /// <summary>
        /// 得到程序中的下一个类型
        /// </summary>
        void get_token()
        {
            token_type = Token_Type.NULL;
            token = Token.NULL;
            tokenVal = null;
            // Acts as an if, since the body always returns; with the trailing \r\n in place,
            // reaching the final character means no statement is left.
            while(curPos >= prog.Length-1)
            {
                tokenVal = null;
                token = Token.FINISHED;
                token_type = Token_Type.DELIMITER;
                return;
            }

            while (prog[curPos] == ' ' || prog[curPos] == '\t') 
            {
                curPos++;
            }  // 跳过空格或制表符

            // A \r is taken as the start of a \r\n pair, and both characters are consumed.
            if (prog[curPos] == '\r') 
            {	// 回车	 
                curPos += 2;	// 回车、换行
                token = Token.EOL;
                tokenVal = "\r\n";
                token_type = Token_Type.DELIMITER;
                return;
            }

            //特殊字符处理
            if ("+-*^/%=;(),><||&&".IndexOf(prog[curPos]) >= 0)
            {
                //双字符处理
                if (prog.Substring(curPos, 2).StartsWith(">=") || prog.Substring(curPos, 2).StartsWith("<=") ||
                    prog.Substring(curPos, 2).StartsWith("==") || prog.Substring(curPos, 2).StartsWith("<>") || 
                    prog.Substring(curPos, 2).StartsWith("||") || prog.Substring(curPos, 2).StartsWith("&&")
                    )
                {
                    // Two-character operators are tried first so that >= is not read as > then =;
                    // a lone | or & becomes a one-character token. Substring(curPos, 2) stays in
                    // range because the end test leaves at least two characters from curPos.
                    tokenVal = prog.Substring(curPos, 2);
                    curPos += 2;
                }
                else // 单字符处理
                {
                    tokenVal = prog.Substring(curPos, 1);
                    curPos += 1;
                }
                token_type = Token_Type.DELIMITER;
                return;
            }

            // Scans for the closing quote without crossing a line end; tokenVal gets the contents
            // without quotes, and curPos ends past the closing quote.
            if (prog[curPos] == '"') 
            { // 字符串处理
                curPos++;
                Int32 temp = curPos;
                while (temp < prog.Length - 1 && prog[temp] != '"' && prog[temp] != '\r')
                {
                    temp++;
                }
                if (prog[temp] != '"')
                {
                    serror(1);  // 不配对
                }
                tokenVal = prog.Substring(curPos, temp - curPos);
                temp++;
                curPos = temp;
                token_type = Token_Type.STRING;
                return;
            }

            //	数字处理代码
            if (Char.IsDigit(prog, curPos))
            {
                // Keeps a run of digits, '.', 'e' and 'E' as text, e.g. "12.5" from "12.5+1";
                // primitive later chooses Int32 or Double from that text.
                Int32 temp = curPos;
                while ((temp < prog.Length - 1 && Char.IsDigit(prog, temp)) || prog[temp] == '.' || prog[temp] == 'e' || prog[temp] == 'E')
                {
                    temp ++;
                }
                tokenVal = prog.Substring(curPos, temp - curPos);
                curPos = temp;
                token_type = Token_Type.NUMBER;
                return;
            }

            //	处理变量
            if (Char.IsLetter(prog, curPos))
            {
                Int32 temp = curPos;
                // Any character not in this delimiter set, including digits and '_', continues the
                // name.
                while (temp < prog.Length - 1 && ";,+-<>/*%^=()\r\n ".IndexOf(prog[temp]) < 0)
                {
                    temp ++;
                }
                tokenVal = prog.Substring(curPos, temp - curPos);
                curPos = temp;
                // The whole name is looked up as a keyword, so PRINT and print both give
                // Token.PRINT. Any other name is a VARIABLE token, which primitive may also treat
                // as a function name.
                token = look_up(tokenVal.ToString());
                if (token == Token.NULL)
                {
                    token_type = Token_Type.VARIABLE;
                    return;
                }
                token_type = Token_Type.COMMAND;
                return;
            }		
        }

        /// <summary>
        /// 查找相应命令位置
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private Token look_up(string str) 
        {		
            // Lowercases, then compares with each CmdTable entry in order and returns the first
            // match's token, or Token.NULL if none matches.
            str = str.ToLower();
            for (int i = 0; i < CmdTable.Length; i++) 
            { 
                if (CmdTable[i].command.CompareTo(str) == 0) 
                {
                    return CmdTable[i].tok;
                }
            }
            return Token.NULL; //	没找到
        }
        /// <summary>
        /// 回放 置空
        /// </summary>
        void putback()
        { 
            // Moves back by the length of the last token's text so the next get_token reads it
            // again; whitespace before it is skipped again. At the end of prog tokenVal is null,
            // and curPos stays where it is.
            if(tokenVal != null)
                curPos -= tokenVal.ToString().Length;	 
        }

        #region 语法计算

        /// <summary>
        /// 赋值语句解析	
        /// </summary>
        void assignment() 
        {
            // Called straight after Step puts back a VARIABLE token, so tokenVal still holds the
            // name and the next get_token reads it again.
            if(tokenVal == null)
            {
                serror(0);
                return;
            };
            this.get_token();
            if(!Char.IsLetter(tokenVal.ToString(),0))
            { // 不是一个字符
                this.serror(4);
                return;
            }
            // Stored lowercased, so Total and total are one variable.
            string varname = tokenVal.ToString().ToLower();
            this.get_token();
            if (tokenVal.ToString()[0] != '=') 
            { //  缺少等号
                this.serror(3);
                return;
            }
            object Eva=null ;
            // Seeding Eva with the current value makes primitive check the first operand's type
            // against it. With x holding 1, x = 2.5 reports error 12 because Int32 and Double
            // differ, while x = 2 is accepted.
            if (variables.Contains(varname) )
            {
                Eva = variables[varname].Val;
            } 
            get_exp(ref Eva); 
            // A null result is stored as 0.
            if(Eva == null)
                Eva = 0;
            if(!variables.Contains(varname)) 
            {  // 不存在
                // A new name is created with the computed value; an existing one is overwritten in
                // place.
                variables.Add(varname, new variable( varname, Eva));
            }
            else
            {
                variables[varname].Val = Eva ;
            }
        }

        void get_exp(ref object result) 
        {
            // Reads the expression's first token here. At the end it puts back the token that
            // stopped the level chain, so callers read it (THEN, TO, DO, ',' or EOL) with their
            // own get_token.
            this.get_token();
            // A null tokenVal means the end of prog was reached where an expression was expected.
            if (tokenVal == null || tokenVal.ToString()[0] == 0) 
            { // 没有表达式
                this.serror(2);
                return;
            }
            // Precedence from lowest to highest: level05 ||/&&, level1 comparisons, level2 + and
            // -, level3 * / %, level4 ^, level5 unary sign, level6 brackets, then primitive
            // values, variables and calls.
            level05(ref result);
            this.putback();
        }

        void level05(ref object result) 
        {
            string op;
            level1(ref result) ;
            op = tokenVal.ToString().Trim();
            object temp;
            // || and && share one level and apply left to right with no short-circuit. Both sides
            // are evaluated and converted with Convert.ToBoolean, so a nonzero number is true.
            // Example: true || false && false is (true || false) && false, which is false.
            while( op == "||" || op=="&&") 
            {
                this.get_token();
                temp = null;
                level1(ref temp) ;
                bool tmp1 = System.Convert.ToBoolean(result);
                bool tmp2 = System.Convert.ToBoolean(temp);
                if(op == "||") 
                {
                    result = tmp1 | tmp2 ;
                }
                else if(op == "&&")
                {
                    result = tmp1 & tmp2;
                }
                op = tokenVal.ToString().Trim();
            }
        }

        void level1(ref object result) 
        {
            object _temp = null;
            level2(ref result) ;
            string op = tokenVal.ToString().Trim();
            // At most one comparison is read at this level, so a second comparison operator is
            // left to the caller.
            if(!(op == "<" || op == ">" || op == "<=" || op == ">=" || op == "<>" || op == "=="))
                return;
            this.get_token();
            level2(ref _temp) ;
            // Two strings may only be tested with ==, using CompareTo; any other operator on
            // strings reports error 12.
            if( result.GetType() == typeof(string ) && _temp.GetType() == typeof(string ))
            { //字符串比较
                if(op == "==") 
                {
                    if(result.ToString().CompareTo(_temp.ToString()) == 0) 
                    {
                        result = true;
                    }
                    else 
                    {
                        result = false;
                    }
                    return;
                }
                else 
                {
                    this.serror(12);
                    return;
                }
            }
            double tmpResult = 0;
            double tmptemp = 0;
            try
            {
                // Numbers of either type are compared as doubles, so 1 == 1.0 is true.
                tmpResult = System.Convert.ToDouble(result);
                tmptemp = System.Convert.ToDouble(_temp);
            }
            catch 
            {
                this.serror(12);
            }
            
            // Yields a bool, the type that exec_if and exec_while require.
            result = false;	// 结果默认为false
            switch (op)
            {
                case ">":
                    if (tmpResult > tmptemp)
                        result = true;
                    break;
                case "<":
                    if (tmpResult < tmptemp)
                        result = true;
                    break;
                case ">=":
                    if (tmpResult >= tmptemp)
                        result = true;
                    break;
                case "<=":
                    if (tmpResult <= tmptemp)
                        result = true;
                    break;
                case "<>":
                    if (tmpResult != tmptemp)
                        result = true;
                    break;
                case "==":
                    if (tmpResult == tmptemp)
                        result = true;
                    break;
            }
        }

        private void level2(ref object result) 
        {
            level3(ref result) ;
            // + and - apply left to right: 10 - 3 - 2 is (10 - 3) - 2 = 5. Checking only the first
            // character is enough, as no two-character operator starts with + or -.
            char op = tokenVal.ToString()[0];
            while (op == '+' || op == '-') 
            {
                this.get_token();
                object temp = null;
                level3(ref temp) ;
                arith(op, ref result, ref temp);
                op = tokenVal.ToString()[0];
            }
        }

        /// <summary>
        /// Handles '*', '/' and '%' from left to right, so
        /// "8/4/2" groups as (8/4)/2 = 1.
        /// </summary>
        private void level3(ref object result) 
        {
            level4(ref result) ;
            // Testing only the first character is enough, as no two-character operator starts with
            // *, / or %.
            char op = tokenVal.ToString()[0];
            while (op == '*' || op == '/' || op == '%') 
            {
                this.get_token();
                object temp = null;
                level4(ref temp) ;
                arith(op, ref result, ref temp);
                op = tokenVal.ToString()[0];
            }
        }

        private void level4(ref object result) 
        {
            level5(ref result) ;
            char op = tokenVal.ToString()[0];
            object temp = null;
            // The right side recurses into level4, so ^ groups right to left: 2^3^2 is 2^(3^2) =
            // 2^9 = 512.
            if (op == '^') 
            {
                this.get_token();
                level4(ref temp) ;
                arith(op, ref result, ref temp);
            }
        }

        private void level5(ref object result) 
        {
            char op = '\0';
            if (token_type == Token_Type.DELIMITER && tokenVal.ToString()[0] == '+' || tokenVal.ToString()[0] == '-') 
            {
                op = tokenVal.ToString()[0];
                this.get_token();
            }
            // The sign is applied after level6 and before level4 sees any ^, so it binds tighter
            // than ^: -2^2 is (-2)^2 = 4.
            level6(ref result) ;

            if (op != 0) 
            {
                this.unary(op, ref result);
            }
        }

        private void level6(ref object result) 
        {
            // Brackets hold arithmetic only. The inside is parsed from level2, so a comparison or
            // ||/&& inside reaches the ')' test and reports error 1.
            if ((tokenVal.ToString()[0] == '(') && (token_type == Token_Type.DELIMITER)) 
            {
                this.get_token();
                level2(ref result);
                if (tokenVal.ToString()[0] != ')')
                {
                    this.serror(1);
                }
                // Moves past ')' to the token after the brackets.
                this.get_token();
            }
            else
            {
                this.primitive(ref result);
            }
        }

        private void level7(ref object result) 
        { 
            // xxx(a,b,c,...)	
            string funname = tokenVal.ToString();
            // Entered from primitive with the function name in tokenVal; this get_token reads '(',
            // and the next one reads the first argument's first token.
            this.get_token();
            
            // 第一次分析
            object tmplevel = null;
            object tmplevel1 = null;

            get_token();
            // Each argument is parsed from level2, so arguments are arithmetic only.
            level2(ref tmplevel);
            if(tokenVal == null || (tokenVal.ToString()[0] != ')' && tokenVal.ToString()[0] != ','))
            { // 用这个过程实现多个参数
                this.serror(1);
                return;
            }
            // A one-argument call ends here; after a ',' tokenVal stays on the comma for the
            // branches below.
            if (tokenVal.ToString()[0] == ')') 
            {
                get_token();
            }
            //  结果值
            short accept = 0;
            // Function names match exactly, so Sin or LEFT go to OutFunction. sin takes its
            // argument's text as a double in radians.
            if (funname.Equals("sin"))
            {
                result = Math.Sin(System.Convert.ToDouble(tmplevel.ToString()));
                accept = 1;
            }
            else if (funname.Equals("left"))
            {
                // tokenVal is on the ',' after the text argument; this moves to the count
                // argument.
                get_token();
                level2(ref tmplevel1);
                if(tokenVal == null || (tokenVal.ToString()[0] != ')'))
                { 
                    this.serror(1);
                    return;
                }
                get_token();
                
                // Example: left("abcdef", 3) gives "abc".
                result = tmplevel.ToString().Substring(0,int.Parse(tmplevel1.ToString()));
                accept = 1;
            }
            else 
            {
                ArrayList valueList = new ArrayList();
                valueList.Add(tmplevel);
                // Collects further comma-separated arguments in order until the closing ')', which
                // is consumed.
                while (tokenVal.ToString() == ",") 
                {
                    this.get_token();
                    level2(ref tmplevel);
                    valueList.Add(tmplevel);	// 参数
                    if (tokenVal.ToString() == ")")
                    {
                        this.get_token();
                        break;
                    }
                }
                //  交给进程去处理可能存在的函数
                if (OutFunction != null)
                {
                    // The handler receives the name as written and must set Accept to 1 along with
                    // the result, or error 17 follows.
                    OutFunction(funname,valueList,ref result,ref accept);
                }
            }
           
            //  错误
            if (accept != 1)
                this.serror(17);
        }

        void primitive(ref object result) 
        {
            object tmpTokenVal = null;
            switch (token_type) 
            {
                case Token_Type.VARIABLE:     // 扩展后一种类型
                    // A name that find_var cannot resolve is taken as a function call and handed
                    // to level7, which leaves tokenVal on the token after the call.
                    tmpTokenVal = this.find_var(tokenVal.ToString());
                    if (tmpTokenVal == null)
                    {
                        //直接退出函数事件
                        this.level7(ref result);
                        return;
                    }
                    get_token();
                    break;
                case Token_Type.STRING:
                    tmpTokenVal = tokenVal;
                    get_token();
                    break;
                case Token_Type.NUMBER:
                    if (tokenVal == null)
                    {
                        tmpTokenVal = null;
                    }
                    else if (tokenVal.ToString().IndexOf(".") >= 0 || tokenVal.ToString().IndexOf("e") >= 0 || tokenVal.ToString().IndexOf("E") >= 0)
                    {
                        tmpTokenVal = System.Convert.ToDouble(tokenVal.ToString());
                    }
                    else
                    {
                        tmpTokenVal = System.Convert.ToInt32(tokenVal);
                    }
                    get_token();
                    break;
                default:
                    this.serror(0);
                    break; // 语法错误码
            }
            // Only a seeded result from assignment can differ here, since the level functions pass
            // null for right-hand operands; a type mismatch reports error 12 and keeps the old
            // value.
            if (result == null || result.GetType() == tmpTokenVal.GetType())
            {
                result = tmpTokenVal;
            }
            else 
            {
                serror(12);
            }
        }

        /// <summary>
        /// 四则运算
        /// </summary>
        /// <param name="op"></param>
        /// <param name="r"></param>
        /// <param name="h"></param>
        private void arith(char op, ref object r, ref object h)
        {
            // A null operand leaves r unchanged. Otherwise the left operand's type picks the
            // arithmetic: 7/2 gives 3, 7.0/2 gives 3.5, and 2 + 1.5 converts 1.5 with
            // Convert.ToInt32, which rounds to even and gives 2, so the sum is 4.
            if (r == null || h == null)
            {
                return;
            }

            switch (op)
            {
                case '-':
                    if (r.GetType() == typeof(System.Int32))
                    {
                        r = (Int32)r - System.Convert.ToInt32(h);
                    }
                    else
                    {
                        r = (double)r - System.Convert.ToDouble(h);
                    }
                    break;
                case '+':
                    if (r.GetType() == typeof(System.Int32))
                    {
                        r = (Int32)r + System.Convert.ToInt32(h);
                    }
                    else if (r.GetType() == typeof(System.String))
                    {
                        // With a string on the left, + joins text: "a" + 1 gives "a1".
                        r = r.ToString() + h.ToString();
                    }
                    else
                    {
                        r = (double)r + System.Convert.ToDouble(h);
                    }
                    break;
                case '*':
                    if (r.GetType() == typeof(System.Int32))
                    {
                        r = (Int32)r * System.Convert.ToInt32(h);
                    }
                    else
                    {
                        r = (double)r * System.Convert.ToDouble(h);
                    }
                    break;
                case '/':
                    if (r.GetType() == typeof(System.Int32))
                    {
                        // Int32 division truncates toward zero: 7/2 gives 3 and -7/2 gives -3.
                        r = (Int32)r / System.Convert.ToInt32(h);
                    }
                    else
                    {
                        r = (double)r / System.Convert.ToDouble(h);
                    }
                    break;
                case '%':
                    if (r.GetType() == typeof(System.Int32))
                    {
                        // % needs an Int32 left operand: 7 % 3 gives 1, and a Double left operand
                        // reports error 13.
                        r = (Int32)r % System.Convert.ToInt32(h);
                    }
                    else
                    {
                        serror(13);
                    }
                    break;
                case '^':
                    int temp = 0;
                    int result = 0;
                    int ex = 0;
                    if (r.GetType() == typeof(System.Int32))
                    {
                        temp = System.Convert.ToInt32(r);
                        result = temp;
                        ex = System.Convert.ToInt32(h);
                    }
                    else
                    {
                        serror(13);
                    }

                    // Integer power by repeated multiplication: 2^3 starts with result 2 and
                    // multiplies twice, giving 4 then 8; an exponent of 0 gives 1.
                    if (ex == 0)
                    {
                        r = 1;
                        break;
                    }
                    
                    for (int j = ex - 1; j > 0; j--)
                    {
                        result *= temp;
                    }
                    r = result;
                    break;
                default:
                    break;
            }
        }
            

        /// <summary>
        /// 单元素运算0
        /// </summary>
        /// <param name="op"></param>
        /// <param name="val"></param>
        private void unary(char op, ref object val)
        {
            // Unary + changes nothing; - negates an Int32 or Double, and any other value reports
            // error 12.
            if (op != '-')
                return;

            if (val != null && val.GetType() == typeof(System.Int32))
            {
                val = -System.Convert.ToInt32(val);
            }
            else if (val != null && val.GetType() == typeof(System.Double))
            {
                val = -System.Convert.ToDouble(val);
            }
            else
            {
                serror(12);
            }
        }		

        /// <summary>
        /// 查找变量
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private object find_var(string s)
        {
            // Names must begin with a letter; otherwise this reports error 4 and returns 0.
            if (!Char.IsLetter(s, 0))
            {
                serror(4); // not a variable
                return 0;
            }

            // true and false, in any letter case, are literals checked before the variable table,
            // so they cannot be read as variables.
            if (s.ToLower().CompareTo("true") == 0)
                return true;

            if (s.ToLower().CompareTo("false") == 0)
                return false;


            string varn = s.ToLower();

            // Lookup uses the lowercased name, matching how names are stored.
            if (variables.Contains(varn))
            {
                return variables[varn].Val;
            }
            else
            {
                //回调处理未知变量类型
                object ObjValue=null;
                short accept;
                accept = 0;
                if (Variable != null)
                {
                    // The Variable handler gets the name as written. Unless it sets accept to 1
                    // the result is null, which primitive treats as a function call; an accepted
                    // null value is treated the same way.
                    Variable(s, ref ObjValue, ref accept);
                }
                if (accept == 1)
                {
                    return ObjValue;
                }

                return null;
            }
        }
    
        #endregion

        /// <summary>
        /// 执行print语句
        /// </summary>
        void exec_print() 
        {
            object result = null;
            int len = 0, spaces = 0;
            // len counts the characters printed by this statement and drives the column padding
            // for ','.
            char lastDelim='\0';
            do 
            {//	打印字符串，直到出现下一个分割符
                get_token();
                // An empty print, or one ending in a separator, stops here at the line end.
                if (token == Token.EOL || token == Token.FINISHED) 
                {
                    break;
                }
                if (token_type == Token_Type.STRING) 
                {
                    this.outPut += tokenVal.ToString();
                    // Searches the whole output, not just this string. On each pass it turns the
                    // first literal \r\n (four characters) into a line break and the first literal
                    // \t into a tab.
                    int pos = outPut.IndexOf("\\r\\n");
                    if (pos >= 0)
                    {
                        outPut = outPut.Remove(pos, 4);
                        outPut = outPut.Insert(pos, "\r\n");
                    }
                    pos = outPut.IndexOf("\\t");
                    if(pos >= 0)
                    {
                        outPut = outPut.Remove(pos,2);
                        outPut = outPut.Insert(pos, "\t");
                    }
                    len += tokenVal.ToString().Length;
                    // Reads the separator after the string.
                    this.get_token();
                }
                else    
                {	//计算表达式
                    // Anything else is an expression: putback lets get_exp read its first token,
                    // and get_token then reads the separator that get_exp put back.
                    this.putback();
                    result = null;
                    get_exp(ref result);
                    this.get_token();
                    this.outPut += result.ToString();
                    len += result.ToString().Length;
                }
                    
                lastDelim = tokenVal.ToString()[0];
                if(lastDelim == ',') 
                {// 处理每行最大长度

                    // ',' pads with spaces to the next multiple of 8: after 5 characters it adds
                    // 3, and after 8 it adds a full 8.
                    spaces = 8 - (len % 8);
                    len += spaces; 
                    while (spaces != 0) 
                    {
                        this.outPut += " ";
                        spaces--;
                    }
                }
                else if(lastDelim == ';') 
                {
                    // ';' adds a single space.
                    this.outPut += " ";
                }
                else if (token != Token.EOL && token != Token.FINISHED)
                {
                    // After an item, any token other than a separator or the line end is error 0.
                    serror(0);
                }
            }
            while (tokenVal.ToString()[0] == ';' || tokenVal.ToString()[0] == ',');
        }

        void exec_if() 
        {
            object result = null;
            //  取表达式值
            this.get_exp(ref result);
            // The condition must evaluate to a bool, else error 14.
            if (result == null || result.GetType() != typeof(System.Boolean))
            {
                this.serror(14);
                return;
            }
            get_token();
            if (this.token != Token.THEN) 
            {
                this.serror(8);
                return;
            }
            // Anything after THEN on the same line is skipped; the branch body starts on the next
            // line.
            find_eol();
            // The pushed result tells a later ELSEIF or ELSE whether a branch already ran.
            ifstack.Push(result);
            if (!(bool)( result))
            {					// 失败执行下一行
                // When false, tokens are skipped until ELSE, ELSEIF or ENDIF, whose handler
                // decides what runs next. When true, the body runs in later Steps until that
                // keyword is reached.
                while (token != Token.ELSE && token != Token.ELSEIF && token != Token.ENDIF && token != Token.FINISHED) 
                {
                    get_token();
                    if (token == Token.ELSEIF)
                    {
                        exec_elseif();
                        return;
                    }

                    if (token == Token.ELSE) 
                    {
                        exec_else();
                        return;
                    }
                    if (token == Token.ENDIF) 
                    {
                        exec_endif();
                        return;
                    }
                }
            }
        }

        void exec_elseif()
        {
            // ELSEIF needs an open if, else error 15.
            if (ifstack.Count == 0)
            {
                serror(15);
                return;
            }
            // A branch already ran, so this skips to ENDIF and past its line. The popped entry is
            // not replaced, which closes the if, since that ENDIF is never executed as a
            // statement.
            if ((bool)(ifstack.Pop()))						// 成功执行下一行
            {
                while (token != Token.ENDIF && token != Token.FINISHED)
                {
                    get_token();
                }
                find_eol();
                return;
            }
            //  取表达式值
            object result = null;
            // No THEN is checked here, and find_eol skips whatever follows the condition. The new
            // result replaces the popped one.
            this.get_exp(ref result);
            ifstack.Push(result);
            find_eol();
            
            if (!(bool)(result))
            {					// 失败执行下一行
                while (token != Token.ELSE && token != Token.ELSEIF && token != Token.ENDIF && token != Token.FINISHED)
                {
                    get_token();
                    if (token == Token.ELSEIF)
                    {
                        exec_elseif();
                        return;
                    }

                    if (token == Token.ELSE)
                    {
                        exec_else();
                        return;
                    }
                    if (token == Token.ENDIF)
                    {
                        exec_endif();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 实现else语句功能
        /// </summary>
        void exec_else()
        {
             // 没有if 与其对应，出错
            if (ifstack.Count == 0)
            {
                serror(15);
                return;
            }
            object result =  ifstack.Pop() ;
            // Popped true means the if branch ran, so this skips to ENDIF and past its line,
            // closing the if. Popped false is pushed back so that ENDIF can pop it, and the else
            // body runs from the next line.
            if ((bool)(result))						// 成功执行下一行
            {
                while (token != Token.ENDIF && token != Token.FINISHED)
                {
                    get_token();
                }
                find_eol();
                return;
            }
            ifstack.Push(result);
            find_eol();
        }

        /// <summary>
        /// 实现endif语句功能
        /// </summary>
        void exec_endif()
        {
            //没有if与其对应，出错
            if (ifstack.Count == 0)
            {
                serror(15);
                return;
            }
            //堆栈中弹出一个
            ifstack.Pop();
        }

        /// <summary>
        /// 执行for语句
        /// </summary>
        /// <remarks>
        /// for i = 0 to 3 step 1
        ///     print #
        /// next
        /// </remarks>
        void exec_for() 
        {
            for_stack stck;
            // step defaults to 1 when STEP is absent.
            stck.step = 1;
            stck.target = 0;
            object result = null;
            this.get_token(); // 变量名称
            // The loop variable must start with a letter, else error 4.
            if (tokenVal == null || !Char.IsLetter(tokenVal.ToString(), 0))
            { //变量错误
                this.serror(4);
                return;
            }
            string varn = tokenVal.ToString().ToLower();
            stck.varname = varn;
            get_token(); //is=
            if (tokenVal == null || tokenVal.ToString()[0] != '=') 
            {
                this.serror(3);
                return;
            }
            get_exp(ref result);
            if(!variables.Contains(stck.varname)) 
            {
                // The variable is created if new and then set to the start value, of whatever type
                // the expression gave.
                variables.Add(new variable(stck.varname, 0));
            }

            variables[stck.varname].Val = result;
            this.get_token();//  when var  =  exp is to here
            // A missing TO reports error 9, but parsing carries on.
            if(token != Token.TO)
                serror(9); /* read past TO */
            result = null;
            this.get_exp(ref result);
            // The target must be an Int32, else error 13; the same applies to a STEP value.
            if (result == null || result.GetType() != typeof(System.Int32))
            {
                this.serror(13);
                return;
            }
            stck.target = (int)System.Convert.ToInt32(result);
            get_token();
            if (this.token == Token.STEP) 
            {
                result = null;
                this.get_exp(ref result);
                if (result == null || result.GetType() != typeof(System.Int32))
                {
                    this.serror(13);
                    return;
                }
                stck.step = (int)System.Convert.ToInt32(result);
            }
            else
            {
                // Without STEP, the token just read is put back so the loop resumes at the line
                // end.
                this.putback();
            }

            int startValue;
            // The start value is read as an int from its text; non-integer text counts as 0 for
            // the entry test.
            if (!int.TryParse(System.Convert.ToString(variables[stck.varname].Val), out startValue))
            {
                startValue = 0;
            }

            //  搜索
            if (startValue <= stck.target)
            { //如果条件为真则执行后面的语句，否则搜索“next”返回后一语句执行
                // The body runs when start <= target, and loc records where exec_next resumes.
                stck.loc = curPos;
                forstack.Push(stck);
                //  循环开始
            }
            else
            {
                // Otherwise tokens are skipped up to and including the next NEXT, and execution
                // continues after it.
                while (this.token != Token.NEXT && token != Token.FINISHED) 
                {
                    //  取循环语句体
                    this.get_token();
                }
            }
        }

        /// <summary>
        /// 执行循环语句
        /// </summary>
        void exec_next() 
        {
            // 取出堆栈中的循环语句
            if (forstack.Count == 0) 
            {
                this.serror(5);
                return;
            }
            for_stack stck = (for_stack)forstack.Pop();
            // Adds step to the loop variable and loops back while the new value is <= target. For
            // i = 1 to 3, i becomes 2 and then 3 with a jump back each time, and then 4 > 3 ends
            // the loop, leaving i at 4 with the body run three times.
            int result=(int)System.Convert.ToInt32(variables[stck.varname].Val );
                                       
            // 条件循环
            variables[stck.varname].Val = result + stck.step;
            // The frame stays popped once the loop is done, so an outer loop's frame is on top
            // again.
            if (result + stck.step > stck.target) return; // 循环完毕	
            forstack.Push(stck);  // 如果还未循环完，则压入堆栈，进行循环
            curPos = stck.loc; // 循环
        }

        /// <summary>
        /// 执行while语句
        /// </summary>
        void exec_while()
        {
            // putback rewinds over the while keyword, so curPos is at its start; this position is
            // what exec_endwhile jumps back to.
            this.putback();
            // Contains keeps a re-entered loop from pushing its position again on each pass.
            if (!whilestack.Contains(this.curPos))
            {
                whilestack.Push(curPos);
            }
            // Re-reads the while keyword so that get_exp starts at the condition.
            this.get_token();
            // 计算真伪
            object result=null;
            get_exp(ref result);
            if (result == null || result.GetType() != typeof(System.Boolean))
            {
                this.serror(6);
                return;
            }
            this.get_token();
            if (token != Token.DO) 
            {
                this.serror(7);
                return;
            }
            if (!(bool)(result)) 
            {//如果非真则继续下一次循环
                // A false condition ends the loop: its position is removed and tokens are skipped
                // through ENDWHILE.
                whilestack.Pop();
                while (token != Token.ENDWHILE && token != Token.FINISHED) 
                {
                    this.get_token();
                }
            }
        }

        /// <summary>
        /// 执行endwhile语句
        /// </summary>
        void exec_endwhile()
        {
            if (whilestack.Count == 0)
            {
                serror(16);
                return;
            }
            // Jumps back to the top while keyword without removing it, so the condition is
            // evaluated again; exec_while removes it when the condition turns false.
            curPos = System.Convert.ToInt32(whilestack.Pop());
            whilestack.Push(curPos);
        }

        /// <summary>
        /// 跳到下一行
        /// </summary>
        void find_eol() 
        {
            // Moves past the next '\n', leaving curPos at the start of the following line.
            while (prog[curPos] != '\n' && prog[curPos] != 0)
            {
                this.curPos++;
            }
            this.curPos++;
        }

        //内部处理委托
        public delegate void VariableEventHandler(string Variable, ref object Value, ref short Accept);
        //内部处理委托
        public delegate void OutFunctionEventHandler(string Fun,ArrayList parlist,ref object Value,ref short Accept);

    }
}
