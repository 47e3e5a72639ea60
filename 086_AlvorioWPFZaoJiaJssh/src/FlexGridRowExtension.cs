// Own code written for the build: removing a grid row by its index, as the settlement views call it
// (GchzAccountView, on a DelIndex message: the row goes from the grid only, not from the data).
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Jssh
{
    public static class FlexGridRowExtension
    {
        public static void RemoveRow(this C1FlexGrid grid, long index)
        {
            grid.Rows.RemoveAt((int)index);
        }
    }
}
