using System;
using System.Collections.Generic;
using System.Globalization;

namespace Alvorio.QingBiao
{
    /// <summary>
    /// A parsed formula node of the expression engine (not in the repo; written from its callers: the function
    /// handlers read _token and call Evaluate). The base node is a literal.
    /// </summary>
    public class Expression
    {
        internal Token _token;

        internal Expression()
        {
            _token = new Token(null, TKID.ATOM, TKTYPE.IDENTIFIER);
        }

        internal Expression(object value)
        {
            _token = new Token(value, TKID.ATOM, TKTYPE.LITERAL);
        }

        internal Expression(Token tk)
        {
            _token = tk;
        }

        public virtual object Evaluate()
        {
            if (_token.Type != TKTYPE.LITERAL)
            {
                throw new ArgumentException("Bad expression.");
            }
            return _token.Value;
        }

        internal static decimal ToDecimal(object v)
        {
            if (v == null || (v is string && ((string)v).Trim().Length == 0))
            {
                return 0m;
            }
            if (v is bool)
            {
                return (bool)v ? 1m : 0m;
            }
            return Convert.ToDecimal(v, CultureInfo.InvariantCulture);
        }
    }

    internal class UnaryExpression : Expression
    {
        Expression _expr;

        public UnaryExpression(Token tk, Expression expr) : base(tk)
        {
            _expr = expr;
        }

        public override object Evaluate()
        {
            decimal v = ToDecimal(_expr.Evaluate());
            return _token.ID == TKID.SUB ? -v : v;
        }
    }

    internal class BinaryExpression : Expression
    {
        Expression _lft;
        Expression _rgt;

        public BinaryExpression(Token tk, Expression lft, Expression rgt) : base(tk)
        {
            _lft = lft;
            _rgt = rgt;
        }

        public override object Evaluate()
        {
            object l = _lft.Evaluate();
            object r = _rgt.Evaluate();
            switch (_token.ID)
            {
                case TKID.CONCAT:
                    return Convert.ToString(l, CultureInfo.InvariantCulture) + Convert.ToString(r, CultureInfo.InvariantCulture);
                case TKID.ADD: return ToDecimal(l) + ToDecimal(r);
                case TKID.SUB: return ToDecimal(l) - ToDecimal(r);
                case TKID.MUL: return ToDecimal(l) * ToDecimal(r);
                case TKID.DIV: return ToDecimal(l) / ToDecimal(r);
                case TKID.POW: return (decimal)Math.Pow((double)ToDecimal(l), (double)ToDecimal(r));
            }
            int c = Compare(l, r);
            switch (_token.ID)
            {
                case TKID.GT: return c > 0;
                case TKID.LT: return c < 0;
                case TKID.GE: return c >= 0;
                case TKID.LE: return c <= 0;
                case TKID.EQ: return c == 0;
                case TKID.NE: return c != 0;
            }
            throw new ArgumentException("Bad expression.");
        }

        static int Compare(object l, object r)
        {
            if (l is string || r is string)
            {
                return string.Compare(Convert.ToString(l, CultureInfo.InvariantCulture), Convert.ToString(r, CultureInfo.InvariantCulture), StringComparison.Ordinal);
            }
            return ToDecimal(l).CompareTo(ToDecimal(r));
        }
    }

    internal class FunctionExpression : Expression
    {
        FunctionDefinition _fn;
        List<Expression> _parms;

        public FunctionExpression(FunctionDefinition fn, List<Expression> parms)
        {
            _fn = fn;
            _parms = parms;
        }

        public override object Evaluate()
        {
            return _fn.Function(_parms);
        }
    }

    internal class VariableExpression : Expression
    {
        Dictionary<string, object> _dct;
        string _name;

        public VariableExpression(Dictionary<string, object> dct, string name)
        {
            _dct = dct;
            _name = name;
        }

        public override object Evaluate()
        {
            return _dct[_name];
        }
    }
}
