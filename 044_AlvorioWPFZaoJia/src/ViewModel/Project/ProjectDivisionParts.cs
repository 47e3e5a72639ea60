// Own code written for the build: what ProjectDivisionViewModel (the coefficient quantities of a quota row) reads
// and does not hold: the message keys it answers, the main window's view model whose content page and visible
// project it reads, and the two summary pages whose selected row it loads.
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Project
{
    /// <summary>Message keys of the resource-apportionment pages. Values chosen: each is its own name.</summary>
    public static class YCMessage
    {
        public const string Rcjfb_DingE_Data_Changed = "Rcjfb_DingE_Data_Changed";
        public const string Rcjfb_Data_Changed = "Rcjfb_Data_Changed";
        public const string Rcjfb_Data_Changed_Qt = "Rcjfb_Data_Changed_Qt";
    }

    /// <summary>The main window's view model: the page it shows and the project in view.</summary>
    public class MainViewModel : ModelBase
    {
        /// <summary>The main window's view model, set when the main window makes it.</summary>
        public static MainViewModel Instance { get; set; }

        /// <summary>The view model of the page shown.</summary>
        public object Content { get; set; }

        /// <summary>The project in view.</summary>
        public XmProject_Data VisibleProject { get; set; }
    }

    /// <summary>The project's material-usage page (项目用材料).</summary>
    public class XmYclViewModel : ModelBase
    {
        public StrcutRcjHz SelectedRow { get; set; }
    }

    /// <summary>The other-resources page.</summary>
    public class QzrgViewModel : ModelBase
    {
        public StrcutRcjHz SelectedRow { get; set; }
    }

    public partial class XmDeWithHl
    {
        /// <summary>The quota's quantity (定额数量).</summary>
        public decimal Count { get; set; }
    }
}
