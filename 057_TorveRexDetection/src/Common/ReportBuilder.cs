/*
 * Builds a summary of detection results on a thread-pool thread and submits it through
 * CommitData.CollectData. BuildReport only queues the work and returns at once. The worker unwraps
 * the dictionary and passes it through BuildTxtReport to CommitReport. CommitReport fills the
 * control, machine, detail and custom sections of a CommitDataEnity, and each detail flag is true
 * only when the matching entry's rtnResut equals "success". If any step throws, the same partly
 * filled entity is sent again, marked as a check error with the stack trace, and a second failure
 * is only logged.
 */
using MessageObject;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using log4net;
using TorveRex.Bizlogic;
using MessageObject.DateBean;
using System.Windows.Forms;
using System.Threading;

namespace TorveRex.Detection.Common
{
    public class ReportBuilder
    {
        /// <summary>
        /// Shared by the first and the second failure paths in CommitReport.
        /// </summary>
        protected static readonly ILog logger = LogManager.GetLogger("ReportBuilder");

        /// <summary>
        /// Computed once when the type is initialised, by plain string concatenation of the startup
        /// folder and DicFile.DICFILE.
        /// </summary>
        private static string DICPATH = Application.StartupPath + DicFile.DICFILE;

        /// <summary>
        /// Returns before the report is built. The dictionary is passed by reference, so any change
        /// the caller makes afterwards can be seen by the worker while it reads.
        /// </summary>
        public static void BuildReport(Dictionary<string, IpcMsg> hashmap)
        {
             // WaitCallback takes a single object, so the dictionary travels as element 0 of a
             // one-element array.
             ThreadPool.QueueUserWorkItem(new WaitCallback(BuildCheckReport), new object[] { hashmap });
        }

        private static void BuildCheckReport(object state)
        {
            // Reverses the wrapping done in BuildReport; the casts sit outside CommitReport's try
            // block.
            BuildTxtReport((Dictionary<string, IpcMsg>)((object[])state)[0]);
        }

        private static void BuildTxtReport(Dictionary<string, IpcMsg> reportText)
        {
            CommitReport(reportText);
        }

        private static void CommitReport(Dictionary<string, IpcMsg> reportText)
        {
            // Created before the try so that the catch block can resend it with whatever fields
            // were already filled in.
            CommitDataEnity commitEnity = new CommitDataEnity();
            try
            {
                // Local time in 24-hour form, so 3:05:09 pm is written as 15:05:09 after the date.
                commitEnity.Control.Date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                commitEnity.Control.MsgType = "Client";
                commitEnity.Control.StatusCode = "";
                // DeviceInfo.Instance() is called once for each machine field rather than being
                // cached in a local.
                commitEnity.Machine.EpGuid = DeviceInfo.Instance().EpGuid;
                commitEnity.Machine.IP = DeviceInfo.Instance().IP;
                commitEnity.Machine.CpuID = DeviceInfo.Instance().CpuID;
                commitEnity.Machine.DiskID = DeviceInfo.Instance().DiskID;
                commitEnity.Machine.MAC = DeviceInfo.Instance().MAC;
                commitEnity.Machine.OS = DeviceInfo.Instance().OS;
                commitEnity.Machine.CpuBit = DeviceInfo.Instance().CpuBit;
                // These five keys and ENDTHREAD are read without ContainsKey. A missing one throws
                // KeyNotFoundException, so an error report is sent in place of the normal one. Any
                // rtnResut other than exactly "success" gives false.
                commitEnity.Detail.RegCheck = reportText["CheckRegionResut"].rtnResut.Equals("success") ? true : false;
                commitEnity.Detail.SSLCheck = reportText["CheckSSLResut"].rtnResut.Equals("success") ? true : false;
                commitEnity.Detail.TimeCheck = reportText["CheckTimeout"].rtnResut.Equals("success") ? true : false;
                commitEnity.Detail.CheckAddWebSite = reportText["CheckAddWebSite"].rtnResut.Equals("success") ? true : false;
                commitEnity.Detail.WebSafeSet = reportText["CheckWebSafeSet"].rtnResut.Equals("success") ? true : false;
                // The optional checks are read only when their key is present. An absent check
                // leaves its Detail field at whatever value CommitDataEnity starts with.
                if (reportText.ContainsKey("CheckDeviceNum"))
                {
                    commitEnity.Detail.CheckDeviceNum = reportText["CheckDeviceNum"].rtnResut.Equals("success") ? true : false;
                }
                if (reportText.ContainsKey("CheckSignnatureControl"))
                {
                    commitEnity.Detail.CheckSignnatureControl = reportText["CheckSignnatureControl"].rtnResut.Equals("success") ? true : false;
                }
                if (reportText.ContainsKey("CheckDecryptControl"))
                {
                    commitEnity.Detail.CheckDecryptControl = reportText["CheckDecryptControl"].rtnResut.Equals("success") ? true : false;
                }
                if (reportText.ContainsKey("CheckKeyControl"))
                {
                    commitEnity.Detail.CheckKeyControl = reportText["CheckKeyControl"].rtnResut.Equals("success") ? true : false;
                }
                if (reportText.ContainsKey("CheckRootControl"))
                {
                    commitEnity.Detail.CheckRootControl = reportText["CheckRootControl"].rtnResut.Equals("success") ? true : false;
                }
                if (reportText.ContainsKey("CheckUnitInit"))
                {
                    commitEnity.Detail.CheckUnitInit = reportText["CheckUnitInit"].rtnResut.Equals("success") ? true : false;
                }
                if (reportText.ContainsKey("CheckInitCheck"))
                {
                    commitEnity.Detail.CheckInitCheck = reportText["CheckInitCheck"].rtnResut.Equals("success") ? true : false;
                }
                if (reportText.ContainsKey("CheckSignData"))
                {
                    commitEnity.Detail.CheckSignData = reportText["CheckSignData"].rtnResut.Equals("success") ? true : false;
                }
                if (reportText.ContainsKey("CheckEncrypt"))
                {
                    commitEnity.Detail.CheckEncrypt = reportText["CheckEncrypt"].rtnResut.Equals("success") ? true : false;
                }
                if (reportText.ContainsKey("CheckCertValidDate"))
                {
                    commitEnity.Detail.CheckCertValidDate = reportText["CheckCertValidDate"].rtnResut.Equals("success") ? true : false;
                }
                if (reportText.ContainsKey("SignatureCheck"))
                {
                    commitEnity.Detail.SignatureCheck = reportText["SignatureCheck"].rtnResut.Equals("success") ? true : false;
                }
                if (reportText.ContainsKey("CoreDllCheck"))
                {
                    commitEnity.Detail.CoreDllCheck = reportText["CoreDllCheck"].rtnResut.Equals("success") ? true : false;
                }
                if (reportText.ContainsKey("FIPSCheck"))
                {
                    commitEnity.Detail.FIPSCheck = reportText["FIPSCheck"].rtnResut.Equals("success") ? true : false;
                }
                if (reportText.ContainsKey("WordSaveAsPdfCheck"))
                {
                    commitEnity.Detail.WordSaveAsPdfCheck = reportText["WordSaveAsPdfCheck"].rtnResut.Equals("success") ? true : false;
                }
                if (reportText.ContainsKey("CommonFontCheck"))
                {
                    commitEnity.Detail.CommonFontCheck = reportText["CommonFontCheck"].rtnResut.Equals("success") ? true : false;
                }
                if (reportText.ContainsKey("CheckCAProjectNum"))
                {
                    commitEnity.Detail.CheckCAProjectNum = reportText["CheckCAProjectNum"].rtnResut.Equals("success") ? true : false;
                }
                if (reportText.ContainsKey("CheckTimeEnvironment"))
                {
                    commitEnity.Detail.CheckTimeEnvironment = reportText["CheckTimeEnvironment"].rtnResut.Equals("success") ? true : false;
                }
                if (reportText.ContainsKey("CheckNetSpeed"))
                {
                    commitEnity.Detail.CheckNetSpeed = reportText["CheckNetSpeed"].rtnResut.Equals("success") ? true : false;
                }
                if (reportText.ContainsKey("CheckAudioExist"))
                {
                    commitEnity.Detail.CheckAudioExist = reportText["CheckAudioExist"].rtnResut.Equals("success") ? true : false;
                }
                if (reportText.ContainsKey("CheckVideoExist"))
                {
                    commitEnity.Detail.CheckVideoExist = reportText["CheckVideoExist"].rtnResut.Equals("success") ? true : false;
                }
                if (reportText.ContainsKey("CheckIEVersion"))
                {
                    commitEnity.Detail.CheckIEVersion = reportText["CheckIEVersion"].rtnResut.Equals("success") ? true : false;
                }
                if (reportText.ContainsKey("CheckCardVersion"))
                {
                    commitEnity.Detail.CheckCardVersion = reportText["CheckCardVersion"].rtnResut.Equals("success") ? true : false;
                }
                if (reportText.ContainsKey("CheckSysVersion"))
                {
                    commitEnity.Detail.CheckSysVersion = reportText["CheckSysVersion"].rtnResut.Equals("success") ? true : false;
                }
                if (reportText.ContainsKey("CheckHKWS"))
                {
                    commitEnity.Detail.CheckHKWS = reportText["CheckHKWS"].rtnResut.Equals("success") ? true : false;
                }
                if (reportText.ContainsKey("CheckEpdriver"))
                {
                    commitEnity.Detail.CheckEpdriver = reportText["CheckEpdriver"].rtnResut.Equals("success") ? true : false;
                }
                if (reportText.ContainsKey("CheckEpdriver"))
                {
                    commitEnity.Detail.CheckEpdriver = reportText["CheckEpdriver"].rtnResut.Equals("success") ? true : false;
                }
                if (reportText.ContainsKey("CheckEpdriver"))
                {
                    commitEnity.Detail.CheckEpdriver = reportText["CheckEpdriver"].rtnResut.Equals("success") ? true : false;
                }
                // Required like the first five checks; it is read after the optional checks, so a
                // missing key here aborts after those fields are set.
                commitEnity.Detail.ENDTHREAD = reportText["ENDTHREAD"].rtnResut.Equals("success") ? true : false;
                // ConfigurationManager.AppSettings returns null when the "tag" key is not in the
                // config file, so area can be null.
                commitEnity.Custom.area = ConfigurationManager.AppSettings["tag"];
                commitEnity.Custom.version = DetectionContext.Instance.AppVersion;
                commitEnity.Custom.PRODUCT_NAME_EN = DetectionContext.Instance.PRODUCT_NAME_EN;
                // Loads the server DLL on every report, and a missing or invalid file throws into
                // the catch block.
                commitEnity.Custom.epcaVersion = GetEpcaVersion().ToString();
                commitEnity.Custom.lastCheckTime = MessageObject.Bizlogic.RegHelper.GetLoadRecTime();
             
                // dogNum is not read from rtnResut; it comes from the "rtnMsg" entry in the
                // extends of CheckInitCheck and is set only when that check is present.
                if (reportText.ContainsKey("CheckInitCheck"))
                {
                    commitEnity.Custom.dogNum = reportText["CheckInitCheck"].rtnExtends["rtnMsg"];
                }
                // Success path: the fully built entity is handed to CommitData in one call.
                CommitData.CollectData(commitEnity);
            }
            catch (Exception e)
            {
                logger.Error("进行汇总上传服务器,失败.", e);
                try
                {
                    // Fields set before the failure keep their values, and later ones stay at
                    // their defaults, so the server gets a partial report marked as an error.
                    commitEnity.Control.MsgType = "ClientCheckError";
                    // The status code carries the stack trace of the first exception for
                    // diagnosis.
                    commitEnity.Control.StatusCode = e.StackTrace.ToString();
                    CommitData.CollectData(commitEnity);
                }
                catch (Exception s)
                {
                    // A failure while sending the error report is logged and swallowed, so no
                    // exception leaves the thread-pool work item from this path.
                    logger.Error("进行检测Error汇总上传服务器,失败.", s);
                }
            }
        }

        /// <summary>
        /// Reads the version from the assembly metadata of the server DLL in the startup folder.
        /// Assembly.LoadFile keeps the assembly loaded in the process after it returns.
        /// </summary>
        private static Version GetEpcaVersion()
        {
            return Assembly.LoadFile(Application.StartupPath + Util.EPCA_SERVER_DLL_FILENAME).GetName().Version;
        }
    }
}
