// The check page's IPC names (057 DetectionPageSecondEdition), namespace TestProject, declared
// nowhere in the first commit. Their texts are not known: each constant holds its own name, so
// sender and reader still agree.
namespace TestProject
{
    public static class Names
    {
        public const string Name_CertUnitName = "Name_CertUnitName";
        public const string Name_ChanelCreadFailed = "Name_ChanelCreadFailed";
        public const string Name_ChannalInfo = "Name_ChannalInfo";
        public const string Name_DetecPath = "Name_DetecPath";
        public const string Name_ExportNotFind = "Name_ExportNotFind";
        public const string Name_Heart = "Name_Heart";
        public const string Name_NeedReapir = "Name_NeedReapir";
        public const string Name_UserPath = "Name_UserPath";
    }

    public static class IPCFuncs
    {
        public const string Func_DoCheckTwo = "Func_DoCheckTwo";
        public const string Func_DoItemRT = "Func_DoItemRT";
        public const string Func_GetControlsInfo = "Func_GetControlsInfo";
        public const string Func_RepairRetry = "Func_RepairRetry";
    }

    public static class CKConfigs
    {
        public const string CK_ActivexInfo = "CK_ActivexInfo";
        public const string CK_CAInfo = "CK_CAInfo";
        public const string CK_DriverVersion = "CK_DriverVersion";
        public const string CK_Exception = "CK_Exception";
        public const string CK_PRRCInfo = "CK_PRRCInfo";
        public const string CK_RRInfo = "CK_RRInfo";
        public const string CK_SuggestItems = "CK_SuggestItems";
        public const string CK_TBSectionEXInfo = "CK_TBSectionEXInfo";
        public const string CK_WebBrowserInfo = "CK_WebBrowserInfo";
    }

    public static class ServiceConfig
    {
        public const string SC_ClassName = "SC_ClassName";
        public const string SC_Namespace = "SC_Namespace";
    }

    public static class WebServices
    {
        public const string Param_URL = "Param_URL";
    }
}
