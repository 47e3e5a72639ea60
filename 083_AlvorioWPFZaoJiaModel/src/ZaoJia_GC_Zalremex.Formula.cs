// Own code written for the build: the settlement indicator's formula, as 086's formula editor (ZalremexGsView) reads
// and writes it. JS_BM is the indicator's code, the same as Bm.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_GC_Zalremex
    {
        /// <summary>The indicator's code (Bm).</summary>
        public string JS_BM { get { return Bm; } set { Bm = value; } }

        /// <summary>The indicator's formula.</summary>
        public string SOLSATIA { get; set; }

        /// <summary>The formula written with the variable codes (its description).</summary>
        public string Js_GSZHMS { get; set; }
    }
}
