using System;
using System.Globalization;

namespace DataBaseInterFace
{
    /// <summary>
    /// Evaluates the fee formulas the Guangdong/Guangzhou importers prepare: numbers with + - * /,
    /// groups opened by "(" or "[" and closed by "]" (the callers turn every ")" into "]"), where a
    /// "[" group is a ROUND(x,2) of the formula (the callers write ROUND(x,2) as [x]); halves are
    /// rounded away from zero, as the callers round their results.
    /// </summary>
    public class BiaoJiaCalc
    {
        private string expr;
        private int pos;

        public decimal GetValue(string formula)
        {
            expr = formula.Replace(" ", "").Replace(")", "]");
            pos = 0;
            decimal value = ParseSum();
            if (pos != expr.Length)
            {
                throw new FormatException("公式无法计算：" + formula);
            }
            return value;
        }

        private decimal ParseSum()
        {
            decimal value = ParseProduct();
            while (pos < expr.Length && (expr[pos] == '+' || expr[pos] == '-'))
            {
                char op = expr[pos++];
                decimal right = ParseProduct();
                value = op == '+' ? value + right : value - right;
            }
            return value;
        }

        private decimal ParseProduct()
        {
            decimal value = ParseFactor();
            while (pos < expr.Length && (expr[pos] == '*' || expr[pos] == '/'))
            {
                char op = expr[pos++];
                decimal right = ParseFactor();
                value = op == '*' ? value * right : value / right;
            }
            return value;
        }

        private decimal ParseFactor()
        {
            if (pos < expr.Length && (expr[pos] == '-' || expr[pos] == '+'))
            {
                char sign = expr[pos++];
                decimal v = ParseFactor();
                return sign == '-' ? -v : v;
            }
            if (pos < expr.Length && (expr[pos] == '(' || expr[pos] == '['))
            {
                bool round = expr[pos] == '[';
                pos++;
                decimal v = ParseSum();
                if (pos >= expr.Length || expr[pos] != ']')
                {
                    throw new FormatException("括号不匹配：" + expr);
                }
                pos++;
                return round ? Math.Round(v, 2, MidpointRounding.AwayFromZero) : v;
            }
            int start = pos;
            while (pos < expr.Length && (char.IsDigit(expr[pos]) || expr[pos] == '.'))
            {
                pos++;
            }
            return decimal.Parse(expr.Substring(start, pos - start), NumberStyles.Number, CultureInfo.InvariantCulture);
        }
    }
}
