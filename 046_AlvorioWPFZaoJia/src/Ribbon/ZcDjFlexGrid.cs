/*
 * A FlexGrid subclass with only an empty constructor, so it behaves as the base C1FlexGrid under
 * its own type name.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.ViewModel;
using System.Windows.Controls;
using System.Linq.Expressions;
using Alvorio.WPF.ZaoJia.ViewModels.Ribbon.Gzycz;
using Alvorio.WPF.ZaoJia.ViewModels.Ribbon;
using Alvorio.WPF.ZaoJia.Core;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public class ZcDjFlexGrid : C1FlexGrid
    {
        public ZcDjFlexGrid()
        { }
    }
}
