// Own code written for the build: members and helpers of the core that the view models (044) call and no part
// holds; only what their callers use.
using System.Collections.Generic;
using System.Linq;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.CloudFunctions
{
    public partial class QuotaDetail
    {
        /// <summary>The quota (定额) the enterprise-quota row comes from.</summary>
        public string De { get; set; }
        /// <summary>The work type (工种类型).</summary>
        public string Gzlx { get; set; }
    }
}

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
    public partial class AutoSizeRowEventArgs
    {
        /// <summary>The rows whose height is fitted again.</summary>
        public List<CostItem> LstAutoRedSizeSxh { get; set; }
    }
}

namespace Alvorio.WPF.ZaoJia.Core
{
    /// <summary>The current unit project's place in the project tree, as the budget functions look rows up by it.</summary>
    public static class TreeParameter
    {
        public static ZaoJia_Property CurrentGcxx { get; set; }
    }

    /// <summary>Look-ups in the current unit project's quota lines (预算 CQS).</summary>
    public static class YssCqsFunction
    {
        /// <summary>The mix lines under the line of category lb and code bm. They stand in the quota library's
        /// database, whose tables no file of the repo names, so none is found: the caller's recursion ends there.</summary>
        public static List<ActionRecord> DeMx_ByFLbhAndFBm(ZaoJia_Property gcxx, string lb, string bm)
        {
            return new List<ActionRecord>();
        }
    }

    public partial class CommonFunctions
    {
        /// <summary>A library mix line (定额 人材机明细) as a line of the project.</summary>
        public static ActionRecord Copy2YRcj(ZaoJia_De_RcjMx item)
        {
            if (item == null) return null;
            return new ActionRecord { Bm = item.Bm };
        }
    }

    /// <summary>The open project as the sheet view models find it.</summary>
    public static class CommonClass
    {
        /// <summary>The open project; set by whoever opens it.</summary>
        public static Interface.IXM CurrentProject { get; set; }

        /// <summary>The project set as open, else the one opened last (GlobalZaoJia.LstXm).</summary>
        public static Interface.IXM getCurrentProject()
        {
            return CurrentProject ?? GlobalZaoJia.LstXm.LastOrDefault();
        }

        /// <summary>The last of the rows that is shown (its IsVisible), or null.</summary>
        public static object GetLastVisbleDataBase(List<CostItem> rows)
        {
            if (rows == null) return null;
            return rows.LastOrDefault(r => r != null && r.IsVisible);
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Core
{
    /// <summary>The quantity-takeoff workset the budget sheet is working on.</summary>
    public static class WorkingConditon
    {
        public static System.Guid WorksetID { get; set; }
    }

    /// <summary>The services of the quantity-takeoff link (GCL) as the budget sheet asks for them.</summary>
    public static class GclServiceFactory
    {
        public static GclZhysService GetGclZhysService()
        {
            return new GclZhysService();
        }
    }

    /// <summary>Makes budget rows (综合预算) for a workset.</summary>
    public class GclZhysService
    {
        /// <summary>A new, empty budget row for the workset, under the key "Value".</summary>
        public Dictionary<string, object> GetModel(System.Guid worksetId)
        {
            return new Dictionary<string, object> { { "Value", new CostItem() } };
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Core
{
    /// <summary>The main window's auxiliary window (辅助窗口); no member of it is called.</summary>
    public class ZjjWindow : System.Windows.Window
    {
    }
}

namespace Alvorio.WPF.ZaoJia.Core
{
    /// <summary>Dates as the bill-check records keep them (yyyy-MM-dd).</summary>
    public static class DateHelper
    {
        public static string DateToString(System.DateTime date)
        {
            return date.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
        }

        public static System.DateTime StringToDate(string text)
        {
            return System.DateTime.ParseExact(text, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
