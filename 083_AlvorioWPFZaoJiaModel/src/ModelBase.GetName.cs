// Own code written for the build: the name of the property an expression reads (() => Name), as the province's
// grid models pass it on (065 ZaoJia_Gc_Szdlgc: ModelBase.GetName<string>(() => this.ZszbGcLx)).
using System;
using System.Linq.Expressions;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ModelBase
    {
        public static string GetName<T>(Expression<Func<T>> property)
        {
            return ((MemberExpression)property.Body).Member.Name;
        }
    }
}
