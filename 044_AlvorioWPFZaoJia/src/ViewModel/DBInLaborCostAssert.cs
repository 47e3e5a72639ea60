// Own code written for the build: the checks 044's AddToMyClkViewModel runs when a cell of its material grid or
// mix grid has been edited. Nothing in the repo gives the rules, so the edit is taken as it is.
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public static class DBInLaborCostAssert
    {
        /// <summary>Checks an edited cell of the material grid.</summary>
        public static void AddCheck(C1FlexGrid fg, CellEditEventArgs e)
        {
        }

        /// <summary>Checks an edited cell of the mix (配比) grid.</summary>
        public static void AddCheckPl(C1FlexGrid fg, CellEditEventArgs e)
        {
        }
    }
}
