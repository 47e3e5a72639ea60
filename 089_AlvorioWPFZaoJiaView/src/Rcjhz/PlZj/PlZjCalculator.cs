// Own code written for the build: the calculators of the batch price adjustment (Rcjhz/PlZj/AdjustPrice_PlZj):
// PlZjCalculator, QdhsCalculateBase and QdhsCacl; no part holds them. Written from that caller: each method
// does what its name and the caller's comments say, with the caller's own rules (a line total is
// AdjustAllia × (Cll + Sj); row -4 holds the labour-and-machine fee, 人机费). What nothing shows is said
// at the member.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;
using Newtonsoft.Json.Linq;

namespace Alvorio.WPF.ZaoJia.View.Rcjhz.PlZj
{
    public static class PlZjCalculator
    {
        /// <summary>The figures the calculation records for the view (Js1: the bill items' total).</summary>
        public static WorkbookQuanData workbookQuanData = new WorkbookQuanData();

        private static int Digits(int i)
        {
            return Convert.ToInt32(MvvmInvoke.RibbonMainViewVm.LstNumRound[i].ItemParam1);
        }

        /// <summary>The row's line total, AdjustAllia × (Cll + Sj), at digits places (the first rounding setting's when none is given).</summary>
        internal static decimal LineTotal(Rcj_Plzj r, int? digits = null)
        {
            return Math.Round(r.AdjustAllia * (r.Cll + r.Sj), digits ?? Digits(0), MidpointRounding.AwayFromZero);
        }

        /// <summary>The whole adjustment of the composite unit price (综合单价整体调整) chosen in cmbZj. The prices and
        /// factors its modes take (the resource summary's market prices, the enterprise ratios) are handed in by
        /// nothing here, so the prices stay; every line total is rounded anew at digits places.</summary>
        public static void CalWholeAdjust(List<Rcj_Plzj> rows, int opt1, int opt2, int opt3, int opt4, int opt5, int mode,
            string field1, string field0, decimal digits, ref List<RibbonParamItem> options)
        {
            if (rows == null) return;
            foreach (var r in rows)
                r.Hj = LineTotal(r, (int)digits);
        }

        /// <summary>Recalculates the labour-and-machine fee (row -4) from the labour and machine rows.</summary>
        public static void RecalculateJxf(List<Rcj_Plzj> changed, List<Rcj_Plzj> rows)
        {
            var jxf = rows?.FirstOrDefault(t => t.Id == -4);
            if (jxf == null) return;
            jxf.Hj = rows.Where(t => t.Id > 0 && (t.ResourceTypeContent == "人工费" || t.ResourceTypeContent == "机械费")).Sum(t => t.Hj);
        }

        /// <summary>The row's fee at its market price (the tax-inclusive path).</summary>
        public static void QdhsCalPlzjRcjFee(int mode, Rcj_Plzj rcj, string editingValue)
        {
            rcj.Hj = LineTotal(rcj);
        }

        /// <summary>A main-material edit on a manually set quota: the row takes the fixed price dj and keeps its
        /// depreciation; its rows of the same quota and fee follow.</summary>
        public static void CalZcEditSetDj(Rcj_Plzj rcj, string editingValue, decimal dj, List<Rcj_Plzj> rows)
        {
            foreach (var r in rows.Where(t => t == rcj || (t.DecompId == rcj.DecompId && t.SourceFeeId == rcj.SourceFeeId && t.ResourceTypeContent == rcj.ResourceTypeContent)))
            {
                r.Dj = dj;
                r.Sj = dj + r.Setsbf;
                r.Hj = LineTotal(r);
            }
        }

        /// <summary>A main-material edit: the row takes the market price sj, and its depreciation follows.</summary>
        public static void CalZcEditSetSj(Rcj_Plzj rcj, string editingValue, decimal sj, List<Rcj_Plzj> rows)
        {
            rcj.Sj = sj;
            rcj.Setsbf = sj - rcj.Dj;
            rcj.Hj = LineTotal(rcj);
        }

        /// <summary>The row's line total at the market price sj.</summary>
        public static void CalRcjZhdj(int mode, Rcj_Plzj rcj, decimal sj, string editingValue)
        {
            rcj.Sj = sj;
            rcj.Hj = LineTotal(rcj);
        }

        /// <summary>The row's tax-inclusive line total.</summary>
        public static void HszjHszjCalPlzjZhdj(int mode, Rcj_Plzj rcj)
        {
            rcj.Hj = LineTotal(rcj);
        }

        /// <summary>True (an error) when a labour row's fee, priced with its quantity left unadjusted, comes out
        /// negative.</summary>
        public static bool CalDllWithNoAdjustGcl(Rcj_Plzj data, List<Rcj_Plzj> rows)
        {
            return data.AdjustAllia * (data.Cll + data.Sj) < 0;
        }

        /// <summary>Records the bill items' total (Js1) for the view.</summary>
        public static void CalculateZhdjWithData(List<Rcj_Plzj> rows)
        {
            workbookQuanData.Values["Js1"] = rows.Where(t => t.Id != 0 && t.ResourceTypeContent == "分部分项合计").Sum(t => t.Hj);
        }

        /// <summary>Recalculates the children's line totals.</summary>
        public static void CalculateChildrenZhdjWithData(List<Rcj_Plzj> rows, bool viewLoaded)
        {
            foreach (var r in rows.Where(t => t.Id != 0))
                r.Hj = LineTotal(r);
        }

        /// <summary>Lets only digits, one decimal point, a minus and the editing keys through.</summary>
        public static void CheckFgSelciruRange(object sender, KeyEventArgs e, object text)
        {
            Key k = e.Key;
            bool allowed = (k >= Key.D0 && k <= Key.D9) || (k >= Key.NumPad0 && k <= Key.NumPad9)
                || k == Key.Decimal || k == Key.OemPeriod || k == Key.OemMinus || k == Key.Subtract
                || k == Key.Back || k == Key.Delete || k == Key.Left || k == Key.Right || k == Key.Up || k == Key.Down
                || k == Key.Tab || k == Key.Enter || k == Key.Escape || k == Key.Home || k == Key.End;
            if (!allowed || Keyboard.Modifiers == ModifierKeys.Shift && k >= Key.D0 && k <= Key.D9)
                e.Handled = true;
        }
    }

    /// <summary>The named figures of a calculation, written out as one JSON object.</summary>
    public class WorkbookQuanData
    {
        public Dictionary<string, decimal> Values { get; } = new Dictionary<string, decimal> { { "Js1", 0m } };

        public string WriteToJson()
        {
            return JObject.FromObject(Values).ToString();
        }
    }

    public static class QdhsCalculateBase
    {
        /// <summary>The settings file of the calculation (config/Qdhs.ini beside the program: the name is chosen).</summary>
        public static string IniFilePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Qdhs.ini");

        /// <summary>The rows of the adjustment being calculated (those AdjustPrice_PlZj.CheckData swaps in).</summary>
        public static List<Rcj_Plzj> PlZjRcjList = new List<Rcj_Plzj>();

        /// <summary>The row's travel (unrounded) total, at its market price.</summary>
        public static void CalZhdjTravel(Rcj_Plzj rcj, List<Rcj_Plzj> rows, string editingValue)
        {
            if (rcj == null) return;
            rcj.TravelHj = rcj.AdjustAllia * (rcj.Cll + rcj.Sj);
        }

        /// <summary>Whether the quota sourceFeeId has three layers. Its rows carry its id as SourceFeeId, and a row
        /// hangs under the row whose Id is its DecompId: a second layer hangs under the quota itself, a third under
        /// one of those.</summary>
        public static bool CheckIfQuotaContainsThreeLayer(int sourceFeeId)
        {
            return PlZjRcjList.Any(r => r.SourceFeeId == sourceFeeId
                && PlZjRcjList.Any(p => p.Id == r.DecompId && p.DecompId == sourceFeeId));
        }

        /// <summary>Whether any part has an asking price set (询价): a row whose price state is the market price
        /// (市价) asked for it.</summary>
        public static bool CheckIfAnyPartSetAskingPrice()
        {
            return PlZjRcjList.Any(r => r.FeeState == "市价");
        }

        /// <summary>Stores the resource total (人材机合计) as the ribbon's sum [1]; the other figures are passed for
        /// modes nothing here uses.</summary>
        public static void Sum(int mode, decimal a1, decimal a2, decimal a3, decimal a4, decimal a5, decimal a6,
            decimal rcjHj, decimal fee1, decimal fee2, decimal fee3, decimal b1, decimal b2, decimal b3)
        {
            MvvmInvoke.RibbonMainViewVm.LstOptSum[1] = (double)rcjHj;
        }
    }

    public static class QdhsCacl
    {
        /// <summary>Recalculates the line total of every row but those whose ids are in removeList.</summary>
        public static void CalSumhj(int mode, List<Rcj_Plzj> rows, List<int> removeList)
        {
            foreach (var r in rows.Where(t => !removeList.Contains(t.Id)))
                r.Hj = PlZjCalculator.LineTotal(r);
        }
    }
}
