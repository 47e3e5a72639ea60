// Own code written for the build: the member-name helper 089's unit-summary view (CostGroup/GchzView) compares its
// messages with (HelperExtensions.GetMemberName(x => x.SetReadOnly)); no part holds it.
namespace System.Linq.Expressions
{
    public static class HelperExtensions
    {
        /// <summary>The name of the member the expression reads (x => x.Name gives "Name").</summary>
        public static string GetMemberName<T>(Expression<Func<T, object>> member)
        {
            Expression body = member.Body;
            if (body is UnaryExpression unary)
                body = unary.Operand;
            return ((MemberExpression)body).Member.Name;
        }
    }
}
