// MessageObject's keys and codes shared by the checker and the detection UI (057), declared
// nowhere in the first commit. Their texts are not known: each constant holds its own name, so
// sender and reader still agree. PublicConfigs.DownLoadPath is the download folder under the
// program folder (callers append a file name).
namespace MessageObject
{
    public static class DetectionConst
    {
        public const string CHECKMETHOD_DOTNET = "CHECKMETHOD_DOTNET";
        public const string MSG_OVERTIME = "MSG_OVERTIME";
        public const string NOFIX = "NOFIX";
        public const string QUEUE_KEY_ENVIRONMENTREPAIR = "QUEUE_KEY_ENVIRONMENTREPAIR";
        public const string QUEUE_KEY_OVERTIME = "QUEUE_KEY_OVERTIME";
        public const string REPAIRMSG = "REPAIRMSG";
    }

    public static class IPCProjectKey
    {
        public const string CASETHREAD_CLIENT_KEY = "CASETHREAD_CLIENT_KEY";
        public const string RESULT_MODULE_KEY = "RESULT_MODULE_KEY";
        public const string _E001_CODE = "_E001_CODE";
        public const string _FAILD_CODE = "_FAILD_CODE";
        public const string _IP_NULL = "_IP_NULL";
        public const string rtnMsg = "rtnMsg";
        public const string rtnProjectNumErr = "rtnProjectNumErr";
        public const string rtnSerialNumber = "rtnSerialNumber";
    }

    public static class GroupNameConfigs
    {
        public const string GN_CAInfo = "GN_CAInfo";
        public const string GN_PRRCInfo = "GN_PRRCInfo";
        public const string GN_RRInfo = "GN_RRInfo";
        public const string GN_TBSectionEXInfo = "GN_TBSectionEXInfo";
    }

    public static class PublicConfigs
    {
        public const string DownLoadPath = "DownLoad\\";
    }
}
