// Own code written for the build: a project's custom fee expressions (自定义取费表达式) that a province's quota
// functions (065 DezcFunctions_Hun) list for a row's price-difference flag, and the text such a list is shown as.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class XmProject_Data
    {
        private XmProData _proData = new XmProData();

        /// <summary>The project's own data beside its units.</summary>
        public XmProData ProData { get { return _proData ?? (_proData = new XmProData()); } }
    }

    [Serializable]
    public class XmProData
    {
        private readonly CustomQfExpress _customQfExpress = new CustomQfExpress();

        /// <summary>自定义取费表达式.</summary>
        public CustomQfExpress CustomQfExpress { get { return _customQfExpress; } }
    }

    [Serializable]
    public class CustomQfExpress
    {
        private readonly List<ZaoJia_Gb_ExpressionType> _lstGbExpression = new List<ZaoJia_Gb_ExpressionType>();

        public List<ZaoJia_Gb_ExpressionType> LstGbExpression { get { return _lstGbExpression; } }
    }

    /// <summary>A fee expression: its code, name, type (e.g. 补差价) and remark.</summary>
    [Serializable]
    public class ZaoJia_Gb_ExpressionType : ModelBase
    {
        public int ExpressionCode { get; set; }
        public string ExpressionName { get; set; }
        public string ExpressionType { get; set; }
        public string Remark { get; set; }
    }
}

namespace Alvorio.WPF.ZaoJia.Functions
{
    using Alvorio.WPF.ZaoJia.Model;

    public static class DataFilter
    {
        /// <summary>
        /// The text a list of fee expressions is shown as: "code:name" for each, the remark in brackets when there is
        /// one, joined by ";" (the format is chosen: no caller reads the text back).
        /// </summary>
        public static string GetExpressStr_1(List<ZaoJia_Gb_ExpressionType> list)
        {
            return string.Join(";", list.Select(e => e.ExpressionCode + ":" + e.ExpressionName
                + (string.IsNullOrEmpty(e.Remark) ? string.Empty : "(" + e.Remark + ")")));
        }
    }
}
