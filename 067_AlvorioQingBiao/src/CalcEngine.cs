using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Alvorio.QingBiao
{
    /// <summary>
    /// The expression engine the checks call (not in the repo; written from its callers and from the pieces
    /// beside it: Token, BindingExpression, XObjectExpression, ExpressionCache, Logical, Statistical).
    /// Parses formulas of decimal numbers, "text", variables (names set through ReSetDicValue), functions
    /// (RegisterFunction) and the operators + - * / ^ &amp; = &lt;&gt; &lt; &gt; &lt;= &gt;=, and evaluates them in decimal.
    /// </summary>
    public class CalcEngine
    {
        Dictionary<string, FunctionDefinition> _fnTbl = new Dictionary<string, FunctionDefinition>(StringComparer.OrdinalIgnoreCase);
        Dictionary<string, object> _vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        ExpressionCache _cache;
        CultureInfo _ci = CultureInfo.InvariantCulture;

        string _expr;
        int _len;
        int _ptr;
        Token _token;

        public CalcEngine()
        {
            _cache = new ExpressionCache(this);
            Logical.Register(this);
            Statistical.Register(this);
        }

        /// <summary>Object whose properties dotted names (a.b.c, a.b(1)) are read from.</summary>
        public object DataContext { get; set; }

        public CultureInfo CultureInfo
        {
            get { return _ci; }
            set { _ci = value; }
        }

        public Dictionary<string, object> Variables
        {
            get { return _vars; }
        }

        /// <summary>Replaces the variables formulas may name.</summary>
        public void ReSetDicValue(Dictionary<string, object> dic)
        {
            _vars = new Dictionary<string, object>(dic, StringComparer.OrdinalIgnoreCase);
        }

        public void RegisterFunction(string functionName, string alias, int parmMin, int parmMax, CalcEngineFunction fn)
        {
            var fd = new FunctionDefinition(parmMin, parmMax, fn);
            _fnTbl[functionName] = fd;
            if (!string.IsNullOrEmpty(alias))
            {
                _fnTbl[alias] = fd;
            }
        }

        public void RegisterFunction(string functionName, string alias, int parmCount, CalcEngineFunction fn)
        {
            RegisterFunction(functionName, alias, parmCount, parmCount, fn);
        }

        /// <summary>Evaluates the formula with the current variables.</summary>
        public decimal Evaluate(string expression)
        {
            Expression x = _cache[expression];
            return Convert.ToDecimal(x.Evaluate(), _ci);
        }

        /// <summary>The variable names a formula uses (function names and literals left out), in order of appearance.</summary>
        public List<string> ColuExpressionWithBl(string expression)
        {
            var names = new List<string>();
            _expr = expression ?? "";
            _len = _expr.Length;
            _ptr = 0;
            for (GetToken(); _token.ID != TKID.END; GetToken())
            {
                if (_token.Type == TKTYPE.IDENTIFIER)
                {
                    string id = (string)_token.Value;
                    SkipSpaces();
                    bool isFunction = _ptr < _len && _expr[_ptr] == '(' && _fnTbl.ContainsKey(id);
                    if (!isFunction && !names.Contains(id))
                    {
                        names.Add(id);
                    }
                }
            }
            return names;
        }

        public Expression Parse(string expression)
        {
            _expr = expression ?? "";
            _len = _expr.Length;
            _ptr = 0;
            GetToken();
            Expression x = ParseCompare();
            if (_token.ID != TKID.END)
            {
                throw new Exception("表达式语法错误: " + expression);
            }
            return x;
        }

        #region parser
        Expression ParseCompare()
        {
            Expression x = ParseAddSub();
            while (_token.Type == TKTYPE.COMPARE)
            {
                Token t = _token;
                GetToken();
                x = new BinaryExpression(t, x, ParseAddSub());
            }
            return x;
        }

        Expression ParseAddSub()
        {
            Expression x = ParseMulDiv();
            while (_token.Type == TKTYPE.ADDSUB)
            {
                Token t = _token;
                GetToken();
                x = new BinaryExpression(t, x, ParseMulDiv());
            }
            return x;
        }

        Expression ParseMulDiv()
        {
            Expression x = ParsePower();
            while (_token.Type == TKTYPE.MULDIV)
            {
                Token t = _token;
                GetToken();
                x = new BinaryExpression(t, x, ParsePower());
            }
            return x;
        }

        Expression ParsePower()
        {
            Expression x = ParseUnary();
            while (_token.Type == TKTYPE.POWER)
            {
                Token t = _token;
                GetToken();
                x = new BinaryExpression(t, x, ParseUnary());
            }
            return x;
        }

        Expression ParseUnary()
        {
            if (_token.ID == TKID.ADD || _token.ID == TKID.SUB)
            {
                Token t = _token;
                GetToken();
                return new UnaryExpression(t, ParseAtom());
            }
            return ParseAtom();
        }

        Expression ParseAtom()
        {
            Expression x;
            switch (_token.Type)
            {
                case TKTYPE.LITERAL:
                    x = new Expression(_token);
                    GetToken();
                    return x;

                case TKTYPE.IDENTIFIER:
                    string id = (string)_token.Value;
                    GetToken();
                    FunctionDefinition fn;
                    if (_token.ID == TKID.OPEN && _fnTbl.TryGetValue(id, out fn))
                    {
                        List<Expression> parms = GetParameters();
                        int count = parms == null ? 0 : parms.Count;
                        if (count < fn.ParmMin || count > fn.ParmMax)
                        {
                            throw new Exception("函数参数个数错误: " + id);
                        }
                        return new FunctionExpression(fn, parms ?? new List<Expression>());
                    }
                    if (_fnTbl.TryGetValue(id, out fn) && fn.ParmMax == 0)
                    {
                        return new FunctionExpression(fn, new List<Expression>());
                    }
                    if (_vars.ContainsKey(id))
                    {
                        object value = _vars[id];
                        if (value is IValueObject || (value is IEnumerable && !(value is string)))
                        {
                            return new XObjectExpression(value);
                        }
                        return new VariableExpression(_vars, id);
                    }
                    if (DataContext != null)
                    {
                        var path = new List<BindingInfo>();
                        path.Add(new BindingInfo(id, _token.ID == TKID.OPEN ? GetParameters() : null));
                        while (_token.ID == TKID.PERIOD)
                        {
                            GetToken();
                            if (_token.Type != TKTYPE.IDENTIFIER)
                            {
                                throw new Exception("表达式语法错误: " + _expr);
                            }
                            string member = (string)_token.Value;
                            GetToken();
                            path.Add(new BindingInfo(member, _token.ID == TKID.OPEN ? GetParameters() : null));
                        }
                        return new BindingExpression(this, path, _ci);
                    }
                    throw new Exception("未定义的变量: " + id);

                case TKTYPE.GROUP:
                    if (_token.ID == TKID.OPEN)
                    {
                        GetToken();
                        x = ParseCompare();
                        if (_token.ID != TKID.CLOSE)
                        {
                            throw new Exception("缺少右括号: " + _expr);
                        }
                        GetToken();
                        return x;
                    }
                    break;
            }
            throw new Exception("表达式语法错误: " + _expr);
        }

        List<Expression> GetParameters()
        {
            // current token is "("
            var parms = new List<Expression>();
            GetToken();
            if (_token.ID == TKID.CLOSE)
            {
                GetToken();
                return parms;
            }
            for (;;)
            {
                parms.Add(ParseCompare());
                if (_token.ID == TKID.COMMA)
                {
                    GetToken();
                    continue;
                }
                if (_token.ID == TKID.CLOSE)
                {
                    GetToken();
                    return parms;
                }
                throw new Exception("缺少右括号: " + _expr);
            }
        }
        #endregion

        #region tokenizer
        void SkipSpaces()
        {
            while (_ptr < _len && char.IsWhiteSpace(_expr[_ptr]))
            {
                _ptr++;
            }
        }

        void GetToken()
        {
            SkipSpaces();
            if (_ptr >= _len)
            {
                _token = new Token(null, TKID.END, TKTYPE.GROUP);
                return;
            }
            char c = _expr[_ptr];
            char next = _ptr + 1 < _len ? _expr[_ptr + 1] : '\0';
            switch (c)
            {
                case '+': _ptr++; _token = new Token(c, TKID.ADD, TKTYPE.ADDSUB); return;
                case '-': _ptr++; _token = new Token(c, TKID.SUB, TKTYPE.ADDSUB); return;
                case '&': _ptr++; _token = new Token(c, TKID.CONCAT, TKTYPE.ADDSUB); return;
                case '*': _ptr++; _token = new Token(c, TKID.MUL, TKTYPE.MULDIV); return;
                case '/': _ptr++; _token = new Token(c, TKID.DIV, TKTYPE.MULDIV); return;
                case '^': _ptr++; _token = new Token(c, TKID.POW, TKTYPE.POWER); return;
                case '(': _ptr++; _token = new Token(c, TKID.OPEN, TKTYPE.GROUP); return;
                case ')': _ptr++; _token = new Token(c, TKID.CLOSE, TKTYPE.GROUP); return;
                case ',': _ptr++; _token = new Token(c, TKID.COMMA, TKTYPE.GROUP); return;
                case '=': _ptr++; _token = new Token(c, TKID.EQ, TKTYPE.COMPARE); return;
                case '<':
                    if (next == '=') { _ptr += 2; _token = new Token("<=", TKID.LE, TKTYPE.COMPARE); return; }
                    if (next == '>') { _ptr += 2; _token = new Token("<>", TKID.NE, TKTYPE.COMPARE); return; }
                    _ptr++; _token = new Token(c, TKID.LT, TKTYPE.COMPARE); return;
                case '>':
                    if (next == '=') { _ptr += 2; _token = new Token(">=", TKID.GE, TKTYPE.COMPARE); return; }
                    _ptr++; _token = new Token(c, TKID.GT, TKTYPE.COMPARE); return;
                case '"':
                    int end = _expr.IndexOf('"', _ptr + 1);
                    if (end < 0)
                    {
                        throw new Exception("字符串缺少引号: " + _expr);
                    }
                    _token = new Token(_expr.Substring(_ptr + 1, end - _ptr - 1), TKID.ATOM, TKTYPE.LITERAL);
                    _ptr = end + 1;
                    return;
            }
            if (char.IsDigit(c) || (c == '.' && char.IsDigit(next)))
            {
                int start = _ptr;
                while (_ptr < _len && (char.IsDigit(_expr[_ptr]) || _expr[_ptr] == '.'))
                {
                    _ptr++;
                }
                if (_ptr < _len && (_expr[_ptr] == 'e' || _expr[_ptr] == 'E'))
                {
                    int save = _ptr++;
                    if (_ptr < _len && (_expr[_ptr] == '+' || _expr[_ptr] == '-')) _ptr++;
                    if (_ptr < _len && char.IsDigit(_expr[_ptr]))
                    {
                        while (_ptr < _len && char.IsDigit(_expr[_ptr])) _ptr++;
                    }
                    else
                    {
                        _ptr = save;
                    }
                }
                string num = _expr.Substring(start, _ptr - start);
                _token = new Token(decimal.Parse(num, NumberStyles.Float, CultureInfo.InvariantCulture), TKID.ATOM, TKTYPE.LITERAL);
                return;
            }
            if (c == '.')
            {
                _ptr++;
                _token = new Token(c, TKID.PERIOD, TKTYPE.GROUP);
                return;
            }
            if (char.IsLetter(c) || c == '_')
            {
                int start = _ptr;
                while (_ptr < _len && (char.IsLetterOrDigit(_expr[_ptr]) || _expr[_ptr] == '_'))
                {
                    _ptr++;
                }
                _token = new Token(_expr.Substring(start, _ptr - start), TKID.ATOM, TKTYPE.IDENTIFIER);
                return;
            }
            throw new Exception("表达式中有无法识别的字符 '" + c + "': " + _expr);
        }
        #endregion
    }

    internal enum TKTYPE
    {
        COMPARE,
        ADDSUB,
        MULDIV,
        POWER,
        GROUP,
        LITERAL,
        IDENTIFIER
    }

    internal enum TKID
    {
        GT, LT, GE, LE, EQ, NE,
        ADD, SUB, CONCAT, MUL, DIV, POW,
        OPEN, CLOSE, COMMA, PERIOD,
        ATOM, END
    }
}
