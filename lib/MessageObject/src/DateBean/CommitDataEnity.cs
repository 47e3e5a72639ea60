// MessageObject's check report (097 SystemCheckReporter, 057 ReportBuilder): the machine, the
// results of the named checks and the client's details, sent by CommitData.CollectData.
namespace MessageObject.DateBean
{
    public class CommitDataEnity
    {
        public ControlInfo Control = new ControlInfo();
        public MachineInfo Machine = new MachineInfo();
        public DetailInfo Detail = new DetailInfo();
        public CustomInfo Custom = new CustomInfo();

        public class ControlInfo
        {
            public string Date;
            /// <summary>"Client", or the error kind when the report failed.</summary>
            public string MsgType;
            public string StatusCode;
        }

        public class MachineInfo
        {
            public string EpGuid;
            public string IP;
            public string CpuID;
            public string DiskID;
            public string MAC;
            public string OS;
            public string CpuBit;
        }

        /// <summary>Pass/fail of each check, by the check's class name.</summary>
        public class DetailInfo
        {
            public bool RegCheck;
            public bool SSLCheck;
            public bool TimeCheck;
            public bool CheckAddWebSite;
            public bool WebSafeSet;
            public bool CheckDeviceNum;
            public bool CheckSignnatureControl;
            public bool CheckDecryptControl;
            public bool CheckKeyControl;
            public bool CheckRootControl;
            public bool CheckUnitInit;
            public bool CheckInitCheck;
            public bool CheckSignData;
            public bool CheckEncrypt;
            public bool CheckCertValidDate;
            public bool SignatureCheck;
            public bool CoreDllCheck;
            public bool FIPSCheck;
            public bool WordSaveAsPdfCheck;
            public bool CommonFontCheck;
            public bool CheckCAProjectNum;
            public bool CheckTimeEnvironment;
            public bool CheckNetSpeed;
            public bool CheckAudioExist;
            public bool CheckVideoExist;
            public bool CheckIEVersion;
            public bool CheckCardVersion;
            public bool CheckSysVersion;
            public bool CheckHKWS;
            public bool CheckEpdriver;
            public bool ENDTHREAD;
        }

        public class CustomInfo
        {
            public string area;
            public string version;
            public string PRODUCT_NAME_EN;
            public string epcaVersion;
            public string lastCheckTime;
            public string dogNum;
        }
    }
}
