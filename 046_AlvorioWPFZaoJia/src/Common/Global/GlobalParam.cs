// Own code written for the build: the signed-in user that 046's DwppView asks for its type (管理员 may edit every
// column). GalnoRia has no sign-in: the user's type stays empty, so the admin-only columns stay locked.
namespace Alvorio.WPF.ZaoJia.Common.Global
{
    public static class GlobalParam
    {
        public static GlobalUserInfo UserInfo { get; set; } = new GlobalUserInfo();
    }

    public class GlobalUserInfo
    {
        /// <summary>人员类型 (e.g. "管理员").</summary>
        public string L_Z_REN_YUAN_LI_XING { get; set; } = "";
    }
}
