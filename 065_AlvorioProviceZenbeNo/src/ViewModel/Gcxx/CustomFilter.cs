/*
 * Property grid data filter that lets every entry through: Filter ignores the accessor it is given
 * and always answers true.
 */
using ActiproSoftware.Windows.Controls.PropertyGrid;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Gcxx
{
    public class CustomFilter : ActiproSoftware.Windows.Controls.PropertyGrid.Primitives.DataFilter
   {
       public string Jjff= "";

       public string IsJiaoshen = "";

       public string Czzt = "";

       public string Jsfs = "";

       public CustomFilter(XmProject_Data xm)
       {
       }

       /// <summary>
       /// Returning true keeps the accessor's item in the grid, so no property is filtered out.
       /// </summary>
       public override bool Filter(ActiproSoftware.Windows.Controls.PropertyGrid.Primitives.IDataAccessor dataAccessor)
       {
            return true;
       }
   }
}
