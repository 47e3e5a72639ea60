/*
 * A C1FlexGrid subclass whose CreateBoundRow override returns null for every data item instead of
 * building a row.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common.Extensions;
using Newtonsoft.Json;
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.View
{
    /// <summary>
    /// 重写flextgrid
    /// </summary>
    public class FlexGrid_Qdck : C1FlexGrid
    {
        public FlexGrid_Qdck()
        {
        }


        protected override Row CreateBoundRow(object dataItem)
        {
            return null;
        }
    }
}
