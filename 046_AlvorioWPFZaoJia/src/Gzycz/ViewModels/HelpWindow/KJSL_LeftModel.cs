// Own code written for the build: the left panel's state 046's Csfy07YlViewModel reads (the selected fee row and
// the chosen handling type); no part holds them.
using Alvorio.WPF.ZaoJia.Core.Model;

namespace Alvorio.WPF.ZaoJia.Gzycz.ViewModels.HelpWindow
{
    /// <summary>The handling type chosen on the left panel.</summary>
    public enum EnumClType
    {
        cclf
    }

    public static class KJSL_LeftModel
    {
        /// <summary>The fee row selected on the left panel.</summary>
        public static GzyczModel SelectZhys { get; set; }
        /// <summary>The handling type chosen, null while none is.</summary>
        public static EnumClType? ClType { get; set; }
    }
}
