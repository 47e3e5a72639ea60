/*
 * Holds one sort key: its selector expression and its sort direction.
 */
using System.Linq.Expressions;

namespace System.Linq.Dynamic
{
    class DynamicOrdering
    {
        public Expression Selector;
        public bool Ascending;
    }
}
