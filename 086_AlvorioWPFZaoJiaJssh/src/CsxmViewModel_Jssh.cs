// Own code written for the build: the settlement audit's measure-item (措施项目) page view model that 065's CsxmViewModel_Jssh_Hun
// derives from; only the members it uses, beside those of JsshGridPageViewModel: its name for the grids, and the view step
// a new settlement runs first.
using System;
using System.Collections.Generic;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Jssh
{
    public class CsxmViewModel_Jssh : JsshGridPageViewModel
    {
        /// <summary>The page's view model now shown: this one.</summary>
        public CsxmViewModel_Jssh CurrentViewModel { get { return this; } }

        /// <summary>The page's grids.</summary>
        public List<C1FlexGrid> Grids_Csxm { get { return Grids; } }

        /// <summary>Runs after, once the page's view step is done; the plain page has no step of its own.</summary>
        protected void CsxmView_Aftr(Action<CsxmViewModel_Jssh> after)
        {
            after(this);
        }
    }
}
