/*
 * Wraps an arbitrary object as an expression. Evaluate unwraps an IValueObject through GetValue
 * and otherwise returns the object itself. Enumeration passes through to the object when it is
 * IEnumerable.
 */
using System.Collections;
using System.Collections.Generic;

namespace Alvorio.QingBiao
{
    [System.Reflection.Obfuscation]
    internal class XObjectExpression : Expression, IEnumerable
    {
        object _value;

        #region ** ctor
        internal XObjectExpression(object value)
        {
            _value = value;
        }
        #endregion

        #region ** object model
        public override object Evaluate()
        {
            var ve = _value as IValueObject;
            if (ve != null)
            {
                return ve.GetValue();
            }

            return _value;
        }

        /// <summary>
        /// For a value that is not IEnumerable this returns null instead of an enumerator, so
        /// callers must check for null before iterating.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            IEnumerable collection = _value as IEnumerable;

            if (collection == null)
            {
                return null;
            }

            return collection.GetEnumerator();
        }
        #endregion
    }
}
