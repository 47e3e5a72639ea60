/*
 * Derives a FlexGrid BoundRow whose private change handler and protected virtual hook both have
 * empty bodies. The hook takes an IEvdebexGroupRow and gives derived rows a point to override.
 */
using System.Windows;
using System.Windows.Controls;
using C1.WPF.FlexGrid;
using C1.WPF.FlexGrid.Util;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core.Common;
using Alvorio.WPF.ZaoJia.Core.ModelControl.SimpleGrid;
using Alvorio.WPF.ZaoJia.Core.ModelControl.Standard;
using Alvorio.WPF.ZaoJia.Core.Template;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.Security;

namespace Alvorio.WPF.ZaoJia.Core.Controls
{
    public class EvdebexGroupRowEx : BoundRow
    {
        private void 行属性变化(object sender, DataEventArgs e)
        {
        }

        /// <summary>
        /// The base body is empty, so an override may skip calling base without losing any
        /// behavior.
        /// </summary>
        protected virtual void OnPropertyChanged(Alvorio.WPF.ZaoJia.Common.IEvdebexGroupRow EvdebexGroupRow)
        {
        }
    }
}
