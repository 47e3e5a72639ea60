using System.Linq.Dynamic.Core;
using System.Linq.Expressions;

namespace System.Linq.Dynamic
{
    /// <summary>
    /// The DynamicExpression of the System.Linq.Dynamic sample (DynamicOrdering beside it comes from
    /// the same file), with the one member DataCommon calls. The parsing is done by the served
    /// System.Linq.Dynamic.Core package, the port of that sample.
    /// </summary>
    public static class DynamicExpression
    {
        public static Expression<Func<T, S>> ParseLambda<T, S>(string expression, params object[] values)
        {
            return DynamicExpressionParser.ParseLambda<T, S>(ParsingConfig.Default, false, expression, values);
        }
    }
}
