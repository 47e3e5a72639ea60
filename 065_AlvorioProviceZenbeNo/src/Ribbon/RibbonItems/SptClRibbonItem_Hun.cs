/*
 * Subclasses SptClRibbonItem and overrides both its view-model and window properties to return
 * null.
 */
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Gzycz.RibbonItems;

namespace Alvorio.Provice.ZenbeNo.Ribbon.RibbonItems
{
    public class SptClRibbonItem_Hun : SptClRibbonItem
    {
        public override IInitGzycz ViewModel
        {
            get
            {
                // Null replaces any view model the base class would otherwise supply here.
                return null;
            }
            
        }

        public override System.Windows.Window RibbonView
        {
            get
            {
                return null;
            }
        }
    }
}
