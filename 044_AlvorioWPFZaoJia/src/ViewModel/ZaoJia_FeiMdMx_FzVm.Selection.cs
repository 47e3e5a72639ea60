// Own code written for the build: what 089's GridSelectionView reads and calls on its panel's view model
// (the conversion grid, the entry state, the selected item and conversion row, the log), the conversion row
// ZaoJia_Pszaojia_Bzhs, and MethodFuzHelper.InvokeMethodSY, which puts a chosen conversion row to use.
// No part holds them.
using Alvorio.WPF.ZaoJia.Model;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class ZaoJia_FeiMdMx_FzVm
    {
        /// <summary>The conversion grid of the panel.</summary>
        public C1FlexGrid fgBzhsfz { get; set; }

        /// <summary>The entry state (a DengjiFlag name).</summary>
        public string Shifouzhaogo { get; set; } = DengjiFlag.NEW.ToString();

        /// <summary>The detail item selected in the panel.</summary>
        public object _ZaoJiaCurrenteDetailSelectedItem { get; set; }

        /// <summary>The conversion the item uses.</summary>
        public ZaoJia_Pszaojia_Bzhs _pszaojia_bzhs { get; set; }

        /// <summary>The row of the conversion grid that was picked; -1 when none.</summary>
        public int SelectdHangxiaohei { get; set; } = -1;

        public PanelLog LogModel { get; } = new PanelLog();

        /// <summary>Cancels the conversion: the item keeps none and no row stays picked.</summary>
        public void ModelMakeFzHandler()
        {
            _pszaojia_bzhs = null;
            SelectdHangxiaohei = -1;
            RaisePropertyChanged("_pszaojia_bzhs");
        }

        /// <summary>Writes the panel's errors to the program's log.</summary>
        public class PanelLog
        {
            public void Error(string message)
            {
                GlobalZaoJia.WriteLog("Error: " + message);
            }
        }
    }

    /// <summary>A conversion row: the conversion method (Bzhsfs) it applies.</summary>
    public class ZaoJia_Pszaojia_Bzhs : ModelBase
    {
        public string Bzhsfs { get; set; }
    }

    public static class MethodFuzHelper
    {
        /// <summary>Puts the conversion row to use for the panel of the tag; refresh tells the bound rows.</summary>
        public static void InvokeMethodSY(string tagGuid, C1FlexGrid grid, ZaoJia_Pszaojia_Bzhs row, bool refresh)
        {
            ZaoJia_FeiMdMx_FzVm vm = ZaoJia_FeiMdMx_FzVm.Instance(tagGuid);
            if (vm == null) return;
            if (grid != null) vm.fgBzhsfz = grid;
            vm._pszaojia_bzhs = row;
            if (refresh) vm.RaisePropertyChanged("_DataBind_Bzhf");
        }
    }
}
