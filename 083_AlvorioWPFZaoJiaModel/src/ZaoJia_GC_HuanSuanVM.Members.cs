// Own code written for the build: the members ZaoJia_GC_HuanSuanVM.cs calls that no part holds (the change
// note prompt, the line settlement data of a quota line, the conversion records of a pricing basis and of
// a unit project). Written from those calls only.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>Prompts shown to the user.</summary>
    public static class MessageCollection
    {
        /// <summary>Asks for a line of text; the text entered (empty when cancelled).</summary>
        public static object InputBox(string prompt, string title, string defaultText)
        {
            return Microsoft.VisualBasic.Interaction.InputBox(prompt, title, defaultText);
        }
    }

    /// <summary>The quantity formula of a settled line.</summary>
    [Serializable]
    public class GclJssInfo
    {
        public string Formula;
    }

    /// <summary>Settlement data of a quota line (结算价格 定额子目): its description and quantity formula.</summary>
    [Serializable]
    public class ZaoJia_GC_JsjgDez
    {
        public string Dezmx;
        public GclJssInfo GclJss = new GclJssInfo();
        /// <summary>The lines the formula can name.</summary>
        public List<QuotaItemDetail> Lines = new List<QuotaItemDetail>();
    }

    public partial class QuotaItemDetail
    {
        public int RcjID { get; set; }
        public string Bh { get; set; }
        public int Rcjlb { get; set; }
        public decimal Sl { get; set; }
        public ZaoJia_GC_JsjgDez ZaoJia_GC_JsjgDez { get; set; }
    }

    public partial class PricingBasis
    {
        public int ZhysID { get; set; }
        public int ParentID { get; set; }
        /// <summary>The conversion record (ZaoJia_GC_HuanSuanEx) of this basis.</summary>
        public object ZaoJia_GC_HuanSuan { get; set; }
    }

    public partial class ZaoJia_Property
    {
        public List<PricingBasis> GC_Zhys = new List<PricingBasis>();
        /// <summary>The conversion record held on the unit project itself (basis id 10000).</summary>
        public object ZaoJia_GC_HuanSuan;
        public List<ZaoJia_GC_HuanSuanEx> Cur_ListModel = new List<ZaoJia_GC_HuanSuanEx>();
    }
}

namespace Alvorio.WPF.ZaoJia.Model.RuleClass
{
    /// <summary>Quantity formulas of settled lines.</summary>
    public static class ZaoJia_GCFFCore_GC_Jssbl
    {
        /// <summary>The lines a formula names: those whose code (Bh) occurs in it.</summary>
        public static List<QuotaItemDetail> calc(string formula, ZaoJia_GC_JsjgDez dez)
        {
            if (string.IsNullOrEmpty(formula) || dez == null || dez.Lines == null)
                return new List<QuotaItemDetail>();
            return dez.Lines.Where(l => !string.IsNullOrEmpty(l.Bh) && formula.Contains(l.Bh)).ToList();
        }
    }
}
