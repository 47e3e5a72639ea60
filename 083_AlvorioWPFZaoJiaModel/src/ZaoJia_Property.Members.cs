// Own code written for the build: the classes and members ZaoJia_Property.cs calls that no part holds
// (sheet codes, the unit project's fbfx / resource-summary data, the fee-note and fee-parameter members,
// the property-sheet helpers). Each has only the members called, written from those calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>Codes of the property sheets of a unit project (the bm argument of GetValue/SetValue).</summary>
    public static class Sheets
    {
        public const string Gcxx = "Gcxx";
        public const string Xmxx = "Xmxx";
        public const string Sbgz = "Sbgz";
        public const string Cskz = "Cskz";
        public const string Qtsfy = "Qtsfy";
        public const string Wzxn = "Wzxn";
        public const string Zalremex = "Zalremex";
        public const string Sgcs = "Sgcs";
    }

    public partial class _Property
    {
        public _Property()
        {
        }

        public _Property(string bm, bool isDataStyle, string text = null)
        {
            ItemCode = bm;
            IsDataStyle = isDataStyle;
            ItemName = text;
        }

        /// <summary>编码: the same value as ItemCode.</summary>
        public string Bm { get { return ItemCode; } set { ItemCode = value; } }

        /// <summary>The value is a formula of sheet codes (digits only).</summary>
        public bool IsDataStyle { get; set; }
    }

    public partial class CostNote : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public string Bm { get; set; }
        public string Zsmc { get; set; }
        /// <summary>工程量合计</summary>
        public string SQGCLHJ { get; set; }
        public List<ZaoJia_GC_Zalremex> Zalremex { get; set; }
        public List<ZaoJia_GC_Zstzb> Tzmxb { get; set; }

        public void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        public object GetValue(string key)
        {
            return ZaoJiaMemberValue.Get(this, key);
        }
    }

    /// <summary>A fee note of the material-consumption sheet (物质消耗), holding its steel-plate table.</summary>
    [Serializable]
    public class ZaoJia_Property_WzxnGGH : CostNote
    {
        public WZXHGB Wzxhgb { get; set; }
    }

    /// <summary>物质消耗 钢板: the steel-plate consumption entry of a fee note.</summary>
    [Serializable]
    public class WZXHGB : IDisposable
    {
        public string Value { get; set; }
        public string SJRate { get; set; }
        public string SQGCLHJ { get; set; }
        public string HGJSlx { get; set; }

        public void Init()
        {
            Value = null;
        }

        public void Init(string value)
        {
            Value = value;
        }

        public void SetType(string rate)
        {
            SJRate = rate;
        }

        public void InitListSource()
        {
            HGJSlx = null;
        }

        public void InitListSource(string value)
        {
            HGJSlx = value;
        }

        public void Dispose()
        {
        }
    }

    public partial class CostParameter
    {
        /// <summary>Bfb value that marks a tax-inclusive amount: its percentage is not edited.</summary>
        public const decimal HSJ = -1m;

        public string Bm { get; set; }
        public int SortIndex { get; set; }
        public int Lb { get; set; }
        public decimal Je { get; set; }
        public decimal Bfb { get; set; }
        public decimal Jsmjgz { get; set; }
        /// <summary>计算费用基数</summary>
        public string Jsfyjs { get; set; }

        public object GetValue(string key)
        {
            return ZaoJiaMemberValue.Get(this, key);
        }
    }

    /// <summary>Rows of the fbfx (分部分项) part of a unit project point back at it.</summary>
    public partial class CostItem
    {
        [NonSerialized]
        private ZaoJia_Property _refParent;

        public ZaoJia_Property RefParent { get { return _refParent; } set { _refParent = value; } }
    }

    /// <summary>An fbfx row that carries sub-items and expand models (清单/标签 rows).</summary>
    public interface ILabel_ListLabel
    {
        List<CostItem> Items { get; set; }
        List<ExpandModel> ExpandObjList { get; set; }
    }

    public interface ILabel_ListLabel_Memix
    {
        List<CostItem> Items { get; set; }
        List<ExpandModel> ExpandObjList { get; set; }
    }

    public interface IMemix_Memix
    {
        List<CostItem> Items { get; set; }
    }

    /// <summary>分部分项 data of a unit project.</summary>
    [Serializable]
    public class Dwgc_FbfxData
    {
        public List<CostItem> Data = new List<CostItem>();
    }

    /// <summary>人材机汇总 data of a unit project.</summary>
    [Serializable]
    public class Dwgc_RcjhzData : IDisposable
    {
        public List<ResourceSummary> Data = new List<ResourceSummary>();

        public void Dispose()
        {
        }
    }

    /// <summary>A row of the summary price-difference table (汇总价差表), bound to its current unit project.</summary>
    [Serializable]
    public class Dwgc_Hzjcb
    {
        [NonSerialized]
        public ZaoJia_Property Current;
    }

    public partial class Dwgc_Data
    {
        public Dwgc_FbfxData Dwgc_FbfxData;
        public Dwgc_RcjhzData Dwgc_RcjhzData;
        public List<Dwgc_Data> Items = new List<Dwgc_Data>();
        public List<Dwgc_Hzjcb> Hzjcb;
        /// <summary>计价方法</summary>
        public int Jjff;
        /// <summary>设备费费率</summary>
        public decimal Sbfrate { get; set; }
        public decimal Xmmj;

        public decimal GetXmmj()
        {
            return Xmmj;
        }

        public object GetValue(string key)
        {
            return ZaoJiaMemberValue.Get(this, key);
        }
    }

    /// <summary>调价因素: a property row copied into fields, then bound to its unit project.</summary>
    public class ConventionProperty
    {
        public string Bm;
        public string Mc;
        public string Value;
        public ZaoJia_Property Gc;

        public void Copy(_Property p, bool deep)
        {
            if (p == null)
                return;
            Bm = p.Bm;
            Mc = p.ItemName;
            Value = p.Value;
        }

        public void GetCopyProperty(ZaoJia_Property gc)
        {
            Gc = gc;
        }
    }

    public partial class ZaoJia_Property
    {
        /// <summary>Copies every serialized field of src; the unit-project data only when needdwgcdata.</summary>
        public void Copy(ZaoJia_Property src, bool needdwgcdata)
        {
            foreach (FieldInfo f in typeof(ZaoJia_Property).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (f.IsNotSerialized && f.Name != "_dwgc_data")
                    continue;
                if (!needdwgcdata && f.Name.StartsWith("_dwgc_data"))
                    continue;
                f.SetValue(this, f.GetValue(src));
            }
            if (src.DicProperty != null)
                DicProperty = src.DicProperty.ToDictionary(k => k.Key, k => k.Value.Select(p => p.Clone()).ToList());
            privateGuid = System.Guid.NewGuid().FormatGuid();
        }
    }

    internal static class ZaoJiaMemberValue
    {
        /// <summary>Value of the field or property of that name, null when there is none.</summary>
        public static object Get(object o, string key)
        {
            if (o == null || key == null)
                return null;
            var t = o.GetType();
            var p = t.GetProperty(key, BindingFlags.Instance | BindingFlags.Public);
            if (p != null)
                return p.GetValue(o, null);
            var f = t.GetField(key, BindingFlags.Instance | BindingFlags.Public);
            return f == null ? null : f.GetValue(o);
        }
    }

    internal static class ZaoJiaListExtension
    {
        public static T FindFirst<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            return source.FirstOrDefault(predicate);
        }

        /// <summary>The rows in level order (rows without a level first); equal levels keep their order.</summary>
        public static List<_Property> ListSort(this List<_Property> source)
        {
            return source.OrderBy(s => s.Level ?? int.MinValue).ToList();
        }

        public static string FormatGuid(this Guid g)
        {
            return g.ToString("N").ToUpper();
        }
    }

    internal static class StaticFunction
    {
        public static List<KeyValuePair<string, decimal>> initCtrlPirceTable(List<KeyValuePair<string, decimal>> table)
        {
            return table ?? new List<KeyValuePair<string, decimal>>();
        }

        public static string getActionStatus(int status)
        {
            return status == 0 ? string.Empty : status.ToString();
        }

        /// <summary>The fee rows in SortIndex order; equal indexes keep their order.</summary>
        public static List<CostParameter> ListSort(List<CostParameter> source)
        {
            return source.OrderBy(s => s.SortIndex).ToList();
        }
    }

    internal static class Checker
    {
        public static bool IsDecimal(string value)
        {
            decimal d;
            return decimal.TryParse(value, out d);
        }
    }

    internal static class Models
    {
        public static decimal mix(decimal value)
        {
            return value;
        }
    }

    internal static class ProjectDataFactory
    {
        public class Worker
        {
            public string ProjectInfoAttachID;
        }

        public static Worker ProDataWorker = new Worker();
    }

    internal static class DebugHelper
    {
        public static void DebugProperty2(string key, PropertyInfo property, decimal oldValue, string newValue, string description)
        {
            System.Diagnostics.Debug.WriteLine(description + ": " + oldValue + " -> " + newValue);
        }
    }

    internal static class MainFrame
    {
        public static bool BBGC;
    }

    internal static class FeeHelper
    {
        public static byte[] feeToken_temp;
    }

    internal static class CCMessageBox
    {
        public static void Show(string title, string text)
        {
            System.Windows.MessageBox.Show(text, title);
        }
    }

    internal static class BaseSerialize
    {
        /// <summary>Sets the public field or property of that name; throws when there is none.</summary>
        public static void SetValue(object o, string name, object value)
        {
            var t = o.GetType();
            var f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public);
            if (f != null)
            {
                f.SetValue(o, value);
                return;
            }
            var p = t.GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
            if (p == null || !p.CanWrite)
                throw new MissingMemberException(t.Name, name);
            p.SetValue(o, value, null);
        }
    }

    public enum EnumSolsatiaLb { }
    public enum EnumHbj { }
    public enum EnumJsfs { }
    public enum EnumJsyeFs { }
    public enum EnumYsFs { }
    public enum EnumJsbjLb { }
    public enum EnumVat { }
    public enum EnumZgjjsbfl { EquipmentDepared, Zero }
    public enum EnumFwfsbz { }
    public enum EnumFwffprfw { }
    public enum EnumJhcs { }
    public enum EnumSfXsHgbzSDBZ { }
}
