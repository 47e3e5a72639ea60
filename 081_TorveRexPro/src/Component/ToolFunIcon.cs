// Own code written for the build: the theme image names of the tool tiles (OneFuctionItemT8 takes its
// background from TBContext.GetThemeResource(ToolFunIcon.功能)).
namespace TorveRex.Pro.Component
{
    public static class ToolFunIcon
    {
        public const string 功能 = "功能";
    }
}
