// The hand-over object of the replace and merge screens (MergeRCJViewModel.ReXX). The same class stands in
// Rcjhz/RcjHz.cs, which stays out of the build (see the project file); this is the built copy.
using System.Windows;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    /// <summary>
    /// Carries the chosen item into the replacement screen and the resulting item back out.
    /// </summary>
    public class ReplaceXX : ModelBase
    {
        /// <summary>
        /// Holds the result of the replacement dialog so that the caller can tell whether the user
        /// confirmed it.
        /// </summary>
        public MessageBoxResult DlgResult;
        /// <summary>
        /// 选择的引用人材机
        /// </summary>
        public CostLineItem SelRcj { get; set; }

        /// <summary>
        /// 回传人材机
        /// </summary>
        public CostLineItem RetRcj { get; set; }
    }
}
