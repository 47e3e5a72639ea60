// Own code written for the build: the names that 065's XmSetZszbViewModel_Hun (another version's index-setting view model)
// calls, with only the members it calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Tools.调整指数
{
    /// <summary>Fee kinds offered in the index settings (members from the callers; values chosen in order).</summary>
    public enum fbfxfy
    {
        定额直接费, 直接费, 社会保险费, 企业管理费, 利润, 规费, 税金, 否, 多晶硅, 费用汇总, 调帮工程费, 措施费, 调直接费
    }

    /// <summary>A fee kind shown in a grid row.</summary>
    public class FyShow
    {
        public fbfxfy Fy { get; set; }
        public static implicit operator FyShow(fbfxfy fy) { return new FyShow { Fy = fy }; }
        public override string ToString() { return Fy.ToString(); }
    }

    /// <summary>Resource kinds (the one the callers name).</summary>
    public enum 人材机类型 { 人工 }

    /// <summary>A consumption index row: resource kind and name.</summary>
    public class ZszbRecord
    {
        public 人材机类型 Clrslx { get; set; }
        public string Clmc { get; set; }
    }
}

namespace Alvorio.Provice.ZenbeNo.ViewModel.Zszb
{
    /// <summary>String table of the index settings.</summary>
    internal static class lang
    {
        public const string 绿而传说 = "人工";
        public const string 前 = "前";
        public const string 前_ = "前";
        public const string 调前 = "调前";
        public const string 调前_ = "调前";
        public const string 乘以 = "乘以";
        public const string 费率 = "费率";
        public const string 清空sj中 = "清空数据中...";
    }

    internal static class ZszbStringExtensions
    {
        /// <summary>The last four characters (the whole string when shorter).</summary>
        public static string last4(this string s) { return s == null || s.Length <= 4 ? s : s.Substring(s.Length - 4); }
        /// <summary>The last character.</summary>
        public static string last(this string s) { return string.IsNullOrEmpty(s) ? s : s.Substring(s.Length - 1); }
        /// <summary>The name with its merge marks taken off (trimmed).</summary>
        public static string DeHecheng(this string s) { return s == null ? s : s.Trim(); }
        /// <summary>Loads an item's setting into the target property row.</summary>
        public static void JiaZaiCom<T>(this object target, _Property item, string gclx) where T : ModelBase
        {
            var t = target as T;
            if (t != null) t.OnPropertyChanged(item.Name);
        }
        /// <summary>Refreshes every bound property.</summary>
        public static void OnPropertyChanged(this ModelBase m, EventArgs e) { m.OnPropertyChanged(string.Empty); }
    }

    /// <summary>The fee and property dictionaries of the index settings.</summary>
    internal static class DictionaryHelper
    {
        public static Dictionary<string, ObservableCollection<AssessmentRecord>> DicFbfx = new Dictionary<string, ObservableCollection<AssessmentRecord>>();
        public static Dictionary<string, ObservableCollection<AssessmentRecord>> DicCsxm = new Dictionary<string, ObservableCollection<AssessmentRecord>>();
        public static Dictionary<string, Dictionary<string, List<_Property>>> DicProperty = new Dictionary<string, Dictionary<string, List<_Property>>>();
        public static Dictionary<string, Dictionary<string, QuoteGroup>> DicQfblb = new Dictionary<string, Dictionary<string, QuoteGroup>>();
        public static Dictionary<string, ObservableCollection<GcRecordSummary>> DicRcjHz = new Dictionary<string, ObservableCollection<GcRecordSummary>>();
    }

    internal static class ObservableCollectionHelper<T>
    {
        public static ObservableCollection<T> ConverToObservableCollection(IEnumerable<T> items) { return new ObservableCollection<T>(items); }
    }

    namespace SJEasy
    {
        internal static class EnumHelper
        {
            public static IEnumerable<T> GetEnumModelList<T>() where T : struct { return Enum.GetValues(typeof(T)).Cast<T>(); }
        }
    }

    /// <summary>The wait indicator.</summary>
    internal class LuWinWait
    {
        public static readonly LuWinWait GetService = new LuWinWait();
        public bool Running { get; private set; }
        public void Start(string text) { Running = true; }
        public void End() { Running = false; }
    }

    /// <summary>A property row of the index settings, made from its configured items.</summary>
    public class ModelZszb
    {
        public ModelZszb(List<_Property> items) { Items = items; Name = items != null && items.Count > 0 ? items[0].Name : null; }
        public List<_Property> Items { get; }
        public string Name { get; set; }
        public object Target { get; set; }
        /// <summary>The row the setting is loaded into.</summary>
        public object Property { get { var l = Target as ZszbLoaded; return l != null ? (object)l.Row : Target; } }
    }

    /// <summary>The project being set: its chosen build and the open panel's single project.</summary>
    internal static class ZeroUI
    {
        public static ZeroUITarget Target = new ZeroUITarget();
    }
    internal class ZeroUITarget
    {
        public ZaoJia_Property SelectGclxmlJSGC { get; set; }
    }

    internal static class App
    {
        public static AppPanel Panel = new AppPanel();
        public static AppAllProperty AllProperty = new AppAllProperty();
    }
    internal class AppPanel { public AppPanelTarget Target = new AppPanelTarget(); }
    internal class AppPanelTarget { public ZaoJia_Property AddDxgc { get; set; } }
    internal class AppAllProperty { public List<ZaoJia_Property> ListProperty = new List<ZaoJia_Property>(); }
}
