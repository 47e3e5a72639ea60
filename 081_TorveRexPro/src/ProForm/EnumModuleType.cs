// Own code of TorveRex.Pro written for the build: the module kinds by which AllFuncsByTypeForm_RM lists and pins
// functions (EpModule.ModuleType holds the kind's number as text), their captions, and the title of
// the home-page function settings. No part gives the values: chosen.
namespace TorveRex.Pro.ProForm
{
    public enum EnumModuleType
    {
        Common = 1
    }

    public static class EnumModuleTypeCaption
    {
        public const string Common = "热门服务";
    }

    public static class EnumModuleTypeExtensions
    {
        public static int ToInt(this EnumModuleType type)
        {
            return (int)type;
        }
    }

    public static class Const
    {
        public const string HomepageFunTitleText = "首页功能设置";
    }
}
