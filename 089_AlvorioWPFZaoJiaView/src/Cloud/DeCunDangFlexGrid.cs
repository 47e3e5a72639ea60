/*
 * Subclasses C1FlexGrid; the members here hand everything to the base grid.
 */
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.View.Cloud
{
    public class DeCunDangFlexGrid : C1FlexGrid
    {
        public DeCunDangFlexGrid()
        {
        }

        /// <summary>
        /// Each bound row is built by the base factory, unchanged.
        /// </summary>
        protected override Row CreateBoundRow(object dataItem)
        {
            return base.CreateBoundRow(dataItem);
        }
    }
}
