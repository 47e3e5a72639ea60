// Written for TorveRex.Bizlogic: the names of the older login interface that ProLoginHelper
// sends to Service_LoginPro (ServiceType, MethodName, ModeType keys). Each value is its own name;
// Service_LoginPro refuses these requests (that sign-in service is not in the repository).
namespace TorveRex.Bizlogic.Service
{
    public static class ServicePath
    {
        public const string LoginService = "LoginService";
    }

    public static class LoginNameEn
    {
        public const string LoginByCA = "LoginByCA";
        public const string LoginBySms = "LoginBySms";
        public const string GetDetail = "GetDetail";
        public const string CheckIsRegister = "CheckIsRegister";
        public const string GetCsisOperatorInfo = "GetCsisOperatorInfo";
        public const string SendPhoneMsg = "SendPhoneMsg";
        public const string UserLogout = "UserLogout";
    }

    public static class LoginModeType
    {
        public const string LoginModeTypeByPassword = "LoginModeTypeByPassword";
        public const string LoginModeTypeBySms = "LoginModeTypeBySms";
    }
}
