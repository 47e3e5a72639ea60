// Own code written for the build: the settlement scheme that 086's XmPageViewModel_Jssh reads through its file-command
// processor (Query(EnumFileCommand.ZalremexInfoById, …) as Zalremex). It stands here, nested in the page's base class,
// because that caller's namespace (Alvorio.WPF.ZaoJia.Jssh.ViewModel) also holds a namespace named Zalremex, which
// any other place of the type would lose to; the page's own property Zalremex hides it in expressions.
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class XmPageViewModel
    {
        /// <summary>A settlement scheme: its sheets (one row per program).</summary>
        public class Zalremex
        {
            public List<ZaoJia_GC_Zalremex> Value { get; set; }
        }
    }
}
