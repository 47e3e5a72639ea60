// Own code written for the build: view models and helpers the 044 view models use and no part holds; each has
// only what its callers use.
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    /// <summary>The auxiliary-data functions (辅助功能) as the view models name them: 077's FzFunctionsCore.</summary>
    public partial class FzFunctions : FzFunctionsCore { }

    /// <summary>The bill/quota tree beside the measures sheet (清单定额树).</summary>
    public class QddeTreeViewModel : ModelBase { }

    /// <summary>The list filter of the statistics-filter dialog, beside its tree filter.</summary>
    public class ListFilterControlViewModel : ModelBase { }
}

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    /// <summary>A budget row as the result grid (成果) shows it.</summary>
    public class ZhysforCg : ModelBase
    {
        public ZaoJia_GC_Zhys Data { get; set; }
    }

    /// <summary>A budget row as the marking grid (自定义子目) shows it.</summary>
    public class ZhysforZdzm : ModelBase
    {
        public ZaoJia_GC_Zhys Data { get; set; }
    }
}
