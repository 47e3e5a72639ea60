// Own code written for the build: the quantity-calculation grid that the settlement views (086
// GclJssCompareView) place in their XAML; no part holds it. Its rows are the view's JssBoundRowEx rows.
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Core.Controls;

namespace Alvorio.WPF.ZaoJia.View
{
    public partial class GclJssFlexGrid : C1FlexGrid
    {
        public GclJssFlexGrid()
        {
            this.InitialSetting();
            HeadersVisibility = HeadersVisibility.Column;
        }

        protected override Row CreateBoundRow(object dataItem)
        {
            return new JssBoundRowEx { DataItem = dataItem };
        }
    }
}
