// Own code written for the build: the program-wide handle on the ribbon's main view model that the batch
// price adjustment (089 Rcjhz/PlZj/AdjustPrice_PlZj) reads its rounding digits, its chosen options and its
// running sums from; no part holds it. Written from that caller (only the members it uses).
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Core
{
    public class MvvmInvoke
    {
        /// <summary>The ribbon's main view model (one per program).</summary>
        public static RibbonMainViewVm RibbonMainViewVm = new RibbonMainViewVm();
    }

    /// <summary>The ribbon's main view model, as far as its callers read it.</summary>
    public class RibbonMainViewVm
    {
        /// <summary>The rounding digits: [0] line totals, [1] unit prices, [2] fees (2 each: chosen, nothing
        /// gives them).</summary>
        public List<RibbonParamItem> LstNumRound = new List<RibbonParamItem>
        {
            new RibbonParamItem { ItemParam1 = "2" },
            new RibbonParamItem { ItemParam1 = "2" },
            new RibbonParamItem { ItemParam1 = "2" },
        };

        /// <summary>The options chosen on the ribbon (e.g. type "SettingTaxOrExchange": tax/exchange is set).
        /// A field: the calculators take it by ref and may replace it.</summary>
        public List<RibbonParamItem> LstOptOne = new List<RibbonParamItem>();

        /// <summary>The running sums: [0] the composite unit price, [1] the resource (人材机) total.</summary>
        public List<double> LstOptSum = new List<double> { 0, 0 };
    }

    /// <summary>One ribbon setting: its type and its parameter.</summary>
    public class RibbonParamItem
    {
        public string type { get; set; }
        public string ItemParam1 { get; set; }
    }
}
