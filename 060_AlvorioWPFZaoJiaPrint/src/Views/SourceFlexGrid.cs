/*
 * Extends C1FlexGrid with a single change: CreateBoundRow is overridden to return null for every
 * data item, ignoring its argument.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.Print.Views
{
    using C1.WPF;
    using C1.WPF.FlexGrid;
    using Alvorio.WPF.ZaoJia.Model;

    public class SourceFlexGrid : C1FlexGrid
    {
        public SourceFlexGrid()
        {
        }

        protected override Row CreateBoundRow(object dataItem)
        {
                return null;
        }
    }
}
