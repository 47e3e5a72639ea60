/*
 * A C1FlexGrid whose one change is an override of CreateBoundRow that returns null for every data
 * item.
 */
using C1.WPF.FlexGrid;
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Common;
using C1.WPF;
using System.Windows.Threading;
using Alvorio.WPF.ZaoJia.Core;

namespace Alvorio.Provice.ZenbeNo.View.Jjcx
{
	public class JjcxFlexGrid : C1FlexGrid
	{
		protected override Row CreateBoundRow(object dataItem)
		{
			return null;
		}
	}
}
