// Own code written for the build: the string-resource class of the home login panel (CtrHomeLoginMiniBase); its
// .resx is not in the repository. As in 052's TorveRex.UI.Res, each text is its resource name; the
// image names are passed on to TBContext.GetThemeResource.
namespace TorveRex.Pro.Base
{
    internal static class Res
    {
        public static string CopySuccess { get { return nameof(CopySuccess); } }
        public static string GoLogin { get { return nameof(GoLogin); } }
        public static string HomeLoginBuyVip { get { return nameof(HomeLoginBuyVip); } }
        public static string HomeLoginClickTip { get { return nameof(HomeLoginClickTip); } }
        public static string HomeLoginSetTips { get { return nameof(HomeLoginSetTips); } }
        public static string KnowMessage { get { return nameof(KnowMessage); } }
        public static string PnlLoginUserInfo_BackGround_png { get { return nameof(PnlLoginUserInfo_BackGround_png); } }
        public static string PnlLoginUserInfo_head_png { get { return nameof(PnlLoginUserInfo_head_png); } }
        public static string SelectOrg { get { return nameof(SelectOrg); } }
        public static string openvip { get { return nameof(openvip); } }
        public static string vip { get { return nameof(vip); } }
    }
}
