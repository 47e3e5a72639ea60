/*
 * A property-grid data filter whose Filter override returns true for every data accessor, so every
 * item it is applied to stays visible.
 */
using ActiproSoftware.Windows.Controls.PropertyGrid.Primitives;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Gcxx
{
    public class CustomFilter : DataFilter
    {
        public string CalcMethod;
        public string IsJiaoshen;
        public string OperationState;
        public CustomFilter(XmProject_Data xm)
        {
        }
        public override bool Filter(IDataAccessor dataAccessor)
        {
            return true;
        }
    }
}
