/*
 * Derives from C1FlexGrid and overrides CreateBoundRow to return null for every data item instead
 * of a row object; the constructor adds nothing.
 */
using System;
using System.Windows.Controls;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common;
using System.Windows;
using System.Windows.Media.Animation;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public class YssFlexGrid : C1.WPF.FlexGrid.C1FlexGrid
    {
        public YssFlexGrid()
        {
        }

        protected override Row CreateBoundRow(Object dataItem)
        {
            return null;

        }

	}
}
