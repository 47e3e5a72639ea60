/*
 * Declares a FlexGrid BoundRow subclass that adds one private change handler and two private
 * methods taking a ModelBase; all three have empty bodies, so rows add no behavior beyond
 * BoundRow.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core.Common;
using Alvorio.WPF.ZaoJia.Core.ModelControl.Standard;
using Alvorio.WPF.ZaoJia.Model;
using Microsoft.VisualBasic;
using System.Windows;
using System.Windows.Controls;

namespace FlexGridRows
{
    class ModelBoundRow : BoundRow
    {
		private void me_PropertyChanged(object sender, DataEventArgs e)
		{
		}

        private void 委托监听(ModelBase obj)
        {

        }

        private void 委托适配监听(ModelBase obj)
        {

        }
    }
}
