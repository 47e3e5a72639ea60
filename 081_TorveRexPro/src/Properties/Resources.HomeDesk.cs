// Own code of TorveRex.Pro written for the build: the names of the home-page desk controls that the function pages
// look for to refresh their pinned functions (the new desk and the classic one, as
// AllFuncsByTypeForm_RM names them).
namespace TorveRex.Pro.Properties
{
    public partial class Resources
    {
        internal static string HomeDeskCtlNameNew { get { return "HomeDesignCtl"; } }

        internal static string HomeDeskCtlName { get { return "ctlDesktopVITOption_V2"; } }
    }
}
