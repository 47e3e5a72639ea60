/*
 * Property grid data filter that accepts every entry, whatever accessor it is given.
 */
using ActiproSoftware.Windows.Controls.PropertyGrid;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Jjcx
{
    public class CustomFilter : ActiproSoftware.Windows.Controls.PropertyGrid.Primitives.DataFilter
    {
        public string JsMark = "";
        public CustomFilter(ZaoJia_Property CurrentDwgc)
        {
           
        }

        /// <summary>
        /// Always true, so the grid keeps each property it is asked about.
        /// </summary>
        public override bool Filter(ActiproSoftware.Windows.Controls.PropertyGrid.Primitives.IDataAccessor dataAccessor)
        {
            return true;
        }
    }
}
