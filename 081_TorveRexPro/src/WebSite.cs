// Own code of TorveRex.Pro written for the build: WebSite.ThemeBasePath, the folder prefix frmSetting puts before the
// names of its theme pictures (TBContext.GetThemeResource(WebSite.ThemeBasePath + "bg_Content_01.png")).
// No part gives it; the theme lookup takes plain picture names, as the other callers pass them: chosen
// empty.
namespace TorveRex.Pro
{
    public static class WebSite
    {
        public const string ThemeBasePath = "";
    }
}
