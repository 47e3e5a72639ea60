/*
 * Evaluates a member path against the calc engine's DataContext by reflection. BindingExpression
 * walks its BindingInfo steps in order, each step reading a property of the previous result. When
 * a step carries parameters, it then indexes that result through its "Item" indexer, using the
 * evaluated and converted parameters. Each step stores the PropertyInfo it looks up on first
 * evaluation, and later evaluations reuse it without another lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Alvorio.QingBiao
{
    [Obfuscation]
    internal class BindingExpression : Expression
    {
        CalcEngine _ce;
        List<BindingInfo> _bindingPath;
        System.Globalization.CultureInfo _ci;
        internal BindingExpression(CalcEngine engine, List<BindingInfo> bindingPath, System.Globalization.CultureInfo ci)
        {
            _ce = engine;
            _bindingPath = bindingPath;
            _ci = ci;
        }

        public override object Evaluate()
        {
            return GetValue(_ce.DataContext);
        }

        /// <summary>
        /// Lookups ignore case and match static or public instance properties. The object passed in
        /// is replaced step by step, so the value returned is whatever the last step produced.
        /// </summary>
        object GetValue(object obj)
        {
            foreach (var item in _bindingPath)
            {
                if (item.PropertyInfo == null)
                {
                    item.PropertyInfo = obj.GetType().GetProperty(item.Name, BindingFlags.Static | BindingFlags.Public | BindingFlags.IgnoreCase | BindingFlags.Instance);
                }

                obj = item.PropertyInfo.GetValue(obj, null);

                if (item.Parms != null && item.Parms.Count > 0)
                {
                    if (item.PropertyInfoItem == null)
                    {
                        item.PropertyInfoItem = obj.GetType().GetProperty("Item", BindingFlags.Static | BindingFlags.Public | BindingFlags.IgnoreCase | BindingFlags.Instance);
                    }

                    // Only as many parameters are used as the indexer declares. Each one is
                    // evaluated, then converted with Convert.ChangeType under the engine's
                    // culture, so an evaluated 2.0 becomes int 2 for an int indexer.
                    ParameterInfo[] cc = item.PropertyInfoItem.GetIndexParameters();

                    List<object> objparms = new List<object>();

                    for (int i = 0; i < cc.Length; i++)
                    {
                        object temp = item.Parms[i].Evaluate();
                        temp = Convert.ChangeType(temp, cc[i].ParameterType, _ci);
                        objparms.Add(temp);
                    }

                    obj = item.PropertyInfoItem.GetValue(obj, objparms.ToArray());
                }
            }

            return obj;
        }
    }

    /// <summary>
    /// One step of a binding path: the member name, optional indexer argument expressions, and the
    /// two PropertyInfo slots that GetValue fills in lazily.
    /// </summary>
    [Obfuscation]
    internal class BindingInfo
    {
        public BindingInfo(string member, List<Expression> parms)
        {
            Name = member;
            Parms = parms;
        }

        public string Name { get; set; }
        public PropertyInfo PropertyInfo { get; set; }
        public PropertyInfo PropertyInfoItem { get; set; }
        public List<Expression> Parms { get; set; }
    }
}
