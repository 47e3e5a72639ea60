// Own code written for the build: members of the model rows that the view models (044) read and write and that
// no part holds. Only the members their callers use.
using System;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_Property
    {
        /// <summary>The child projects under this node (树 节点): the same list as Items.</summary>
        public List<ZaoJia_Property> ShuProperty { get { return Items; } set { Items = value; } }
    }

    public partial class XmProject_Data
    {
        /// <summary>The project's file name.</summary>
        public string FileName { get; set; }
    }

    /// <summary>The bill/quota row of the budget sheet (综合预算) as the sheet view models use it.</summary>
    public partial class CostItem
    {
        public string GUID { get; set; }
        public string BIM_ZHYS_CODE { get; set; }
        public string BIM_QDINFO_CODE { get; set; }
        /// <summary>The kind of a fee row: 费用 (an amount) or 费率 (a rate).</summary>
        public string Tzz { get; set; }
        public decimal EndRate { get; set; }
        public decimal CalRate { get; set; }
        public string Fymc { get; set; }
        public string NewFF { get; set; }
        public decimal TrueRGF { get; set; }
        public decimal TrueCLF { get; set; }
        public decimal TrueJXF { get; set; }
        public decimal TrueGLF { get; set; }
        public string Fd { get; set; }
        public string Gzlx { get; set; }
        /// <summary>The section level (分部层次), an EnumFbcch value.</summary>
        public int Fbcch { get; set; }
        public string Gljsdwgcliid { get; set; }
        public List<CostItem> Children { get; set; }
        public object Data { get; set; }
        public string YS_ZHYS_ID { get; set; }
        /// <summary>The parent row.</summary>
        public CostItem YS_ZHYS_PID { get; set; }
        /// <summary>The row's source code (子目来源); Z0003 marks a row made from a sub-item.</summary>
        public string ZMLY11 { get; set; }
    }

    /// <summary>The section levels (分部层次) of a budget row; values chosen.</summary>
    public enum EnumFbcch
    {
        Fb = 0,
        Fbgclqd = 1
    }

    public partial class ActionRecord
    {
        public int id { get; set; }
        /// <summary>The id of the parent line (辅助号).</summary>
        public int Fzh { get; set; }
        public string Lb { get; set; }
        public string Bm { get; set; }
        public int Orders { get; set; }
    }

    public partial class BillItem
    {
        public string Bm { get; set; }
    }

    public partial class CostUnitPrice
    {
        public string Bm { get; set; }
    }

    public partial class ZaoJia_De_RcjMx
    {
        public string Bm { get; set; }
    }
}

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_GC_Gcljss
    {
        /// <summary>Whether the quantity-calculation row must be recalculated (its row shows shaded).</summary>
        public bool IsReCalc { get; set; }
    }
}

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_Property
    {
        /// <summary>A unit project read from its element of a bid file (077's ZaoJia_Gc): each attribute fills the
        /// writable string or number property of the same name; other attributes are passed over.</summary>
        public ZaoJia_Property(System.Xml.XmlElement xml) : this()
        {
            if (xml == null) return;
            foreach (System.Xml.XmlAttribute a in xml.Attributes)
            {
                var p = GetType().GetProperty(a.Name);
                if (p == null || !p.CanWrite) continue;
                try
                {
                    if (p.PropertyType == typeof(string)) p.SetValue(this, a.Value, null);
                    else if (p.PropertyType == typeof(int)) p.SetValue(this, int.Parse(a.Value), null);
                    else if (p.PropertyType == typeof(decimal)) p.SetValue(this, decimal.Parse(a.Value, System.Globalization.CultureInfo.InvariantCulture), null);
                }
                catch (System.FormatException)
                {
                }
            }
        }
    }
}
