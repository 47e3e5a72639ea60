// Own code written for the build: the page hooks of the project page's view model that 086's XmPageViewModel_Jssh
// overrides (nothing in the repo gives the base a body: a plain project page has nothing to refresh or check).
namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class XmPageViewModel
    {
        /// <summary>The page is refreshed (修改系数); the plain page keeps what it shows.</summary>
        public virtual void OnPageRefresh()
        {
        }

        /// <summary>The page is closed; the plain page has nothing to check.</summary>
        public virtual void OnPageClose()
        {
        }
    }
}
