/*
 * A C1FlexGrid subclass whose constructor and CreateBoundRow override only call the base class.
 */
using C1.WPF.FlexGrid;
using System.Windows.Controls;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.Ribbon.Ztb.CompareKzj
{
    public class QdCsTreeFlexGrid : C1FlexGrid
    {
        public QdCsTreeFlexGrid() : base()
        {
        }

        /// <summary>
        /// Each data item gets the row the base grid builds, unchanged.
        /// </summary>
        protected override Row CreateBoundRow(object dataItem)
        {
            return base.CreateBoundRow(dataItem);
        }
    }
}
