// Join, not new code: the program reads its web settings (IsUseTray, IsNotClose, IsVisible) through
// Alvorio.WPF.ZaoJia.Common.Helpers.WebSetInfoHelper.GetUrl (070's copy names it so). The class is held by 009 as
// Alvorio.QB.QingBiaoHelper.WebSetInfoHelper (WebConfigFile.xml beside the program, root/WebSite/add[@key]);
// this name derives from it.
namespace Alvorio.WPF.ZaoJia.Common.Helpers
{
    public class WebSetInfoHelper : Alvorio.QB.QingBiaoHelper.WebSetInfoHelper
    {
    }
}
