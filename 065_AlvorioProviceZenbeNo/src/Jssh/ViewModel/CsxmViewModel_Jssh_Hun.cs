/*
 * Extends the base menu handler for btn_JsNew. It hands CsxmView_Aftr a callback that runs
 * InitGridsForDuiYing, applies Grid_MyAdd to every grid in Grids_Csxm and then saves all grid
 * sources. After that it calls Editing, and the base handler still runs for every control.
 */
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Jssh;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using Alvorio.WPF.ZaoJia.View;
using Alvorio.WPF.ZaoJia.ViewModel.Control;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using C1.WPF;
namespace Alvorio.Provice.ZenbeNo.Jssh.ViewModel
{
    public class CsxmViewModel_Jssh_Hun : CsxmViewModel_Jssh
    {
        public override void MenuItemClick(Control control)
        {
            switch (control.Name)
            {
                case "btn_JsNew":
                    {

                        CsxmView_Aftr((c) =>
                        {
                            InitGridsForDuiYing();
                            // ToList forces the lazy Select, so Grid_MyAdd runs on each grid
                            // before the save-all call that follows.
                            CurrentViewModel.Grids_Csxm.Select((b) => { Grid_MyAdd(b); return 1; }).ToList();
                            Editor_GridsSource_DoSaveAll();
                        });


                        Editing();
                    }
                    break;
                default:
                    break;
            }

            // Runs for every control, btn_JsNew included, after the handling above.
            base.MenuItemClick(control);
        }
    }
}
