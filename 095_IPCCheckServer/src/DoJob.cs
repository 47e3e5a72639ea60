/*
 * Runs client and server environment checks on one side of an IPC link and reports every outcome
 * to a remote ChannelQueue as keyed IpcMsg messages. The constructor sets up logging and gets the
 * ChannelQueue proxy through ConnectServer. Each check or repair then asks CheckEngine for a
 * ChkMsg by action name, turns it into an IpcMsg, records it in ckMap and sends it through obj.
 * The three DoCheckAction methods and the repair methods finish by queuing an EndConnection
 * message, and the check methods then scan ckMap to produce their boolean verdict. ckMap lives as
 * long as the instance, so results from earlier calls count toward later verdicts and each action
 * name can be recorded only once per instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Windows.Forms;
using NorvoBex;
using IPCCheckServer.Bizlogic;
using IPCCheckServer.CheckBizlogic;
using log4net;
using MessageObject;
using MessageObject.Bizlogic;
using System.IO;
using System.Runtime.Remoting.Channels; 
using IPCCheckServer.Certificates;

namespace IPCCheckServer
{
    /// <summary>
    /// One instance owns one remoting proxy and one result map. All public methods send through the
    /// same proxy, and the check sequences read their verdict from the shared map.
    /// </summary>
    public class DoJob
    {
        #region Params

        /// <summary>
        /// Filled by CheckAndPackMsg, RepairAndPackMsg and CheckUserPinMsg, keyed by action name.
        /// Dictionary.Add throws ArgumentException on a repeated key, so a second run of the same
        /// check on one instance fails at the Add, before that message is sent. Calling
        /// DoCheckAction_Normal twice, or CheckUserPin followed by a pin check, does this.
        /// </summary>
        public Dictionary<string, IpcMsg> ckMap;

        /// <summary>
        /// Named "DoJob". The same logger is also handed to CheckEngine AutoCheck and AutoRepair,
        /// so the engine's output lands in this log.
        /// </summary>
        public ILog logger { get; set; }

        #endregion
        //构造业务方法
        public DoJob()
        {
            ckMap = new Dictionary<string, IpcMsg>();
            // The log level and the "<TOOL_NAME>-IPCChecker" name both come from DetectionContext,
            // so DetectionContext.Instance must be usable before a DoJob is built.
            LogConfig.InitLog4netCfg(DetectionContext.Instance.LogLevel, DetectionContext.Instance.TOOL_NAME +"-IPCChecker");
            logger = LogManager.GetLogger("DoJob");
            // The proxy is made once here and reused by every method, including the static
            // SendEndKeys, which takes it as an argument.
            obj = ConnectServer();
        }
        //构造通道 
        public ChannelQueue obj { get; set; }

        /// <summary>
        /// Registers an IPC client channel and returns a transparent proxy to the server's
        /// ChannelQueue. .NET Remoting refuses to register a second channel under a name that is
        /// already registered. Calling this again in the same process, for example by building a
        /// second DoJob, therefore throws at RegisterChannel.
        /// </summary>
        public static ChannelQueue ConnectServer()
        {
            var clientChannel = new IpcClientChannel();
            // The second argument false registers the channel without remoting security.
            ChannelServices.RegisterChannel(clientChannel, false);
            var obj = (ChannelQueue)Activator.GetObject(typeof(ChannelQueue), "ipc://" + DetectionContext.Instance.PRODUCT_NAME_EN + "/ChannelQueue");
            return obj;
        }

        /// <summary>
        /// Checks a PIN on its own, outside any check sequence. Only the PIN length is logged. A
        /// null pin throws at that log call, before the try block is entered.
        /// </summary>
        public void CheckUserPin(string pin)
        {
            logger.Info("ss" + pin.Length);
            var state = new Dictionary<string, string>();
            try
            {
                state.Add("UserPin", pin);
                // Any exception from the check or from the send is only logged. In that case the
                // client receives no CheckUserPin message.
                CheckUserPinMsg(state);

            }
            catch (Exception ex)
            {

                logger.Error("发送密码出错:",ex);
            }

            
        }

        /// <summary>
        /// 获取证书信息
        /// </summary>
        public void GetCertInfo()
        {
            // Replies with a "getCert" message carrying the signing and encryption certificates.
            // The cached mobile values are used when MobileCertEnc is non-empty; otherwise both
            // are read from the CA library. Nothing is recorded in ckMap, so this reply never
            // affects a check verdict.
            var certSign = "";
            var certEnc = "";
            try
            {
                //获取缓存的证书数据
                if (DetectionContext.Instance.MobileCertEnc != "")
                {
                    // Both values are taken from the cache together, even though only
                    // MobileCertEnc is tested.
                    certSign = DetectionContext.Instance.MobileCertSign;
                    certEnc = DetectionContext.Instance.MobileCertEnc;
                }
                else
                {
                    // CAType is parsed with int.Parse. A non-numeric value throws FormatException,
                    // which the catch turns into a FALSE getCert reply.
                    AlvoRioCA.CAInit(int.Parse(DetectionContext.Instance.CAType));
                    AlvoRioCA.EpCertInit(0, string.Empty, string.Empty);
                    // The reads happen between EpCertInit and EpCAClose, while the CA session is
                    // open.
                    certSign = AlvoRioCA.GetCertConext();
                    certEnc = AlvoRioCA.GetCertEncrypt();
                    AlvoRioCA.EpCAClose();
                }
                // rtnExtends is keyed by the string form of CertType.Sign and CertType.Encrypt.
                // The receiver must look both certificates up by those names.
                var chanelST =new KeyValuePair<string, IpcMsg>("getCert", new IpcMsg { msgHead = "checkkit", msgType = "getCert", rtnResut = "TRUE", rtnExtends = new Dictionary<string, string>{{ CertType.Sign.ToString(), certSign},{ CertType.Encrypt.ToString(), certEnc}} });
                obj.SendQueueMsg(chanelST);
            }
            catch (Exception ex)
            {
                logger.Error(MethodBase.GetCurrentMethod().DeclaringType.ToString(), ex);
                // On failure rtnExtends is null and rtnMsg carries the exception text, so the
                // receiver must test rtnResut before reading the certificates.
                var chanelCE = new KeyValuePair<string, IpcMsg>("getCert", new IpcMsg { msgHead = "checkkit", msgType = "getCert", rtnResut = "FALSE", rtnExtends = null, rtnMsg = ex.Message });
                obj.SendQueueMsg(chanelCE);
            }

        }

        private string GetCertVersion()
        {
            var v = string.Empty;
            return v;
        }
        /// <summary>
        /// 检测客户端所必须的环境。供IPC服务器调用
        /// </summary>        
        public bool DoCheckAction_Normal(string m_pin = "", string checktype = "")
        {
            // The PIN-dependent client checks run only for a "check" run with a non-empty PIN.
            // After that a time repair runs, then the network, time and server checks run for
            // every call. Each packed result is sent as soon as it is computed, so the client sees
            // results in this order.
            var checkEngine = CheckEngine.Instance();

            var state = new Dictionary<string, string>();

#region 业务测试

            logger.Info("开始服务端检测：");
            // Both conditions are needed. For example checktype "check" with an empty PIN skips
            // straight to the time repair and server checks.
            if (checktype == "check" && m_pin != "")
            {
                state.Add("UserPin", m_pin);
                // With SpecialControls equal to "NOCA" only the PIN check is skipped; the other
                // client checks below still run.
                if (DetectionContext.Instance.SpecialControls != "NOCA")
                    CheckAndPackMsg("CheckUserPin", null, state, true);
                logger.Info("先检查用户密码");
                logger.Debug("开始检查：CheckUnitInit");
                CheckAndPackMsg("CheckUnitInit", null, null, true);
                logger.Debug("开始检查：CheckPaintService");
                CheckAndPackMsg("CheckPaintService", null, null, true);
                logger.Debug("CheckClientIISService");
                CheckAndPackMsg("CheckClientIISService", null, null, true);
                logger.Debug("开始检查：CheckAlvorioCAVersion");
                CheckAndPackMsg("CheckAlvorioCAVersion", null, null, true);
                logger.Debug("开始检查：CheckNorvoBexVersion");
                CheckAndPackMsg("CheckNorvoBexVersion", null, null, true);
                logger.Debug("开始检查：CheckDeviceNum");
                CheckAndPackMsg("CheckDeviceNum", null, null, true);
                logger.Debug("开始检查：CheckInitCheck");
                CheckAndPackMsg("CheckInitCheck", null, null, true);

                logger.Info("开始检查签名数据");

                // CheckSignData runs in two cases: when the verify check passed with a
                // message other than "FALSE", or when its message contains the wrong-signature
                // text. In every other case a passing placeholder result is packed instead, so the
                // client still receives a CheckSignData entry.
                if (!DetectionContext.Instance.HasSign.Equals("FALSE"))
                {
                    logger.Debug("开始检查：CheckClientSignVerify");
                    // state still holds the UserPin entry, so the verify check and CheckSignData
                    // receive the same PIN.
                    var chkmsg = CheckAndPackMsg("CheckClientSignVerify", null, state, true);                                                              
                    logger.Debug("开始检查：CheckSignData");
                    // rtnMsg is compared with the text "FALSE" separately from the boolean
                    // rtnResut. For example rtnResut true with rtnMsg "FALSE" goes to the else
                    // branch.
                    if ((chkmsg.rtnResut) && (!chkmsg.rtnMsg.Equals("FALSE")))
                    {
                        CheckAndPackMsg("CheckSignData", null, state, true);
                    }
                    else
                    {
                        if (chkmsg.rtnMsg.Contains("签名数据不正确"))
                        {
                            CheckAndPackMsg("CheckSignData", null, state, true);
                        }
                        else
                        {
                            logger.Info("没有签名数据");
                            var str = "CheckSignData";
                            var ss = new ChkMsg();
                            ss.rtnResut = true;
                            ss.rtnMsg = "";
                            // A prebuilt ChkMsg makes CheckAndPackMsg skip AutoCheck and send this
                            // passing result as it is, still subject to the IsCheckDes_CN gate.
                            CheckAndPackMsg(str, ss, null, true);
                        }

                    }
                        
                }

                logger.Debug("开始检查：CheckClientConnection");
                CheckAndPackMsg("CheckClientConnection", null, null, true);                
            }

            // Any exception from PreRepair is only logged, and the checks below still run.
            try
            {
                // 在检查的时候检查服务器的时间和本地的时间
                PreRepair();
            }
            catch
            {
                logger.Error("修复时间出错。1、检查是否有权限访问远程时间服务器。2、服务器是否开启了授时服务。");
            }
            logger.Info(default(DateTime) + " 获取NTP服务器时间成功");
            logger.Debug("开始检查：CheckNetSpeed");
            // From here on each check runs on every call, whatever checktype and PIN were given.
            CheckAndPackMsg("CheckNetSpeed", null, null, true);
            logger.Debug("开始检查：CheckClientPort");
            CheckAndPackMsg("CheckClientPort", null, null, true);
            logger.Debug("开始检查：CheckTimeEnvironment");
            CheckAndPackMsg("CheckTimeEnvironment", null, null, true);   // 时间取的是NTP服务器的时间
            logger.Info("通过NTP服务器获取时间成功");
            CheckAndPackMsg("CheckItem_11616", null, null, true);

            logger.Info("开始检测服务器的状态和访问情况");
            logger.Debug("开始检查：IsDebugMode");
            CheckAndPackMsg("IsDebugMode", null, null, true);           // 是否Debug模式
            logger.Debug("开始检查：CheckWebSite");
            CheckAndPackMsg("CheckWebSite", null, null, true);
            logger.Debug("开始检查：CheckWebService");
            CheckAndPackMsg("CheckWebService", null, null, true);
            logger.Debug("开始检查：CheckAppSer");
            CheckAndPackMsg("CheckAppSer", null, null, true);
            logger.Debug("开始检查：CheckAppSerCert");
            CheckAndPackMsg("CheckAppSerCert", null, null, true);
            logger.Debug("开始检查：CheckAccess");
            CheckAndPackMsg("CheckAccess", null, null, true);
            logger.Debug("开始检查：CheckAppVersion");
            CheckAndPackMsg("CheckAppVersion", null, null, true);
            logger.Debug("开始检查：CheckServerClock");
            CheckAndPackMsg("CheckServerClock", null, null, true);
            logger.Debug("开始检查：CheckItem_12220");
            CheckAndPackMsg("CheckItem_12220", null, null, true);
            logger.Debug("开始检查：CheckItem_12284");
            CheckAndPackMsg("CheckItem_12284", null, null, true);
            logger.Info("Info_12308");
            logger.Info("Info_12320");
            logger.Info("Info_12332");
            CheckAndPackMsg("CheckItem_12346", null, null, true);
            logger.Info("Info_12382");
            CheckAndPackMsg("CheckItem_12400", null, null, true);
            CheckAndPackMsg("CheckItem_12422", null, null, true);
            CheckAndPackMsg("CheckItem_12456", null, null, true);
            CheckAndPackMsg("CheckItem_12500", null, null, true);

#endregion
                        
            // The CA is closed only for "check" runs where HasControl is not "FALSE". Other runs
            // leave the CA state as it was.
            if (!DetectionContext.Instance.HasControl.Equals("FALSE") && checktype == "check")
            {
                AlvoRioCA.EpCAClose();
            }

            // Waits half a second after the last result before EndConnection is queued.
            Thread.Sleep(500);

            //发送结束通知
            SendEndKeys(obj);
            logger.Info("ckl_svr_done");
            // Returns false as soon as any recorded IpcMsg reports IsTrue, and true only when none
            // does. The scan covers every entry in ckMap, including entries from earlier calls on
            // this instance.
            foreach (var lch in ckMap)
            {
                if (lch.Value.IsTrue())
                {
                    return false;
                }
            }
            // 执行到这里，表示源检测通过。
            return true;
        }
        /// <summary>
        /// 发送检测都结束的消用
        /// </summary>
        /// <param name="obj"></param>
        public static void SendEndKeys(ChannelQueue obj)
        {
            // The end marker is not added to ckMap, so it never affects a verdict. The method is
            // static and works with any ChannelQueue it is given.
            var chanel = new KeyValuePair<string, IpcMsg>("EndConnection", new IpcMsg { msgHead = "checkkit", msgType = "EndConnection", rtnResut = "TRUE", rtnMsg = "" });
            obj.SendQueueMsg(chanel);
        }
        public void SendExceptionKeys(ChannelQueue obj)
        {
            // Same shape as SendEndKeys, with key and message type "EndError". It is not recorded
            // in ckMap either.
            var chanel = new KeyValuePair<string, IpcMsg>("EndError", new IpcMsg { msgHead = "checkkit", msgType = "EndError", rtnResut = "TRUE", rtnMsg = "" });
            obj.SendQueueMsg(chanel);
        }

        /// <summary>
        /// Replies with "getId" once a device number is available. When GetProjcetNum returns
        /// "FALSE", a FALSE getId is sent first and the TRUE getId with the device number follows.
        /// Any exception, including one raised by GetDeviceNum while polling, ends the method with
        /// a FALSE getId carrying the exception text.
        /// </summary>
        public void CheckExistCA()
        {
            string e = "";
            try
            {
                // Polls every 500 ms. The loop ends only when a non-null, non-empty number arrives
                // or an exception is thrown; there is no attempt limit.
                while (true)  // 一直取
                {
                    e = GetDeviceNum();
                    if (e != null && e != "")
                    {
                        break;
                    }
                    Thread.Sleep(500);
                }
                var type = GetProjcetNum();
                if (type.Equals("TRUE"))
                {

                }
                else if (type.Equals("FALSE"))
                {
                    var chanelFalse = new KeyValuePair<string, IpcMsg>("getId", new IpcMsg { msgHead = "checkkit", msgType = "getId", rtnResut = "FALSE", rtnMsg = "证书改为授权方式" });
                    obj.SendQueueMsg(chanelFalse);
                }
                var chanelTrue = new KeyValuePair<string, IpcMsg>("getId", new IpcMsg { msgHead = "checkkit", msgType = "getId", rtnResut = "TRUE", rtnMsg = e });
                obj.SendQueueMsg(chanelTrue);
            }
            catch (Exception ex)
            {
                logger.Error("getId" + ex.Message + ex.StackTrace);
                var chanelCE = new KeyValuePair<string, IpcMsg>("getId", new IpcMsg { msgHead = "checkkit", msgType = "getId", rtnResut = "FALSE", rtnMsg = ex.Message });
                obj.SendQueueMsg(chanelCE);
            }

        }

        /// <summary>
        /// Returns the constant "TRUE", so CheckExistCA takes its first branch.
        /// </summary>
        private string GetProjcetNum()
        {
            return "TRUE";
        }

        /// <summary>
        /// Gets the CA object for the numeric CAType and asks it for the device number. The
        /// licence-key variant is used when the CA_HARDWARE_KEY control contains "SECURID" in any
        /// letter case. For example "SecurId-2" becomes "SECURID-2" and matches.
        /// </summary>
        private string GetDeviceNum()
        {
            var caType = DetectionContext.Instance.CAType;
            var caBase = AlvoRioCA.GetCAInstance(Convert.ToInt32(caType));
            if (caBase == null)
            {
                logger.Error("[LoadCertificate]未加载CAType:" + caType);
            }
            if ((DetectionContext.Instance.Controls[DetectID.CA_HARDWARE_KEY]).ToUpper().Contains("SECURID"))
                 return caBase.GetDeviceNumWithLic(DetectionContext.Instance.LicenseKey.ToString());
             else
                 return caBase.GetDeviceNum();       
        }
        

        private string CopyPDFFile(string dicPath, string fileName)
        {
            // The source path is dicPath joined with fileName. The directory part of that path is
            // created when it is missing.
            var filepath = Path.Combine(dicPath, fileName);
            var fileinfo = new FileInfo(filepath);
            if (!Directory.Exists(fileinfo.DirectoryName))
                Directory.CreateDirectory(fileinfo.DirectoryName);
            MessageObject.Bizlogic.FileOpi.CreateDir(fileinfo.DirectoryName + "//tempPdf",false);
            // Guid.NewGuid gives each copy a distinct name. File.Copy does not overwrite by
            // default, so repeated calls do not collide; it still throws when the source is
            // missing.
            var newFilename = fileinfo.DirectoryName + "//tempPdf" + Guid.NewGuid() + ".pdf";
            File.Copy(filepath, newFilename);
            return newFilename;
        }
        /// <summary>
        /// 有的是本地的时间，但是各机关单位，要求以NTP服务器上取得的时间为准。
        /// 所以，修复时间的时候，读取NTP服务器上的时间。
        /// </summary>
        private void PreRepair()
        {
            // Resolves the CA object from CAType and runs Repair4D2(1) on it, logging the result.
            // Exceptions are not caught here; DoCheckAction_Normal catches them.
            var caType = DetectionContext.Instance.CAType;
            var caBase = AlvoRioCA.GetCAInstance(Convert.ToInt32(caType));
            {
                var ret = caBase.Repair4D2(1);
                logger.Info("修复时间" + ret.ToString());
            }
        }
        
        #region private method
        /// <summary>
        /// Like CheckAndPackMsg, but it runs AutoRepair and has no IsCheckDes_CN gate. It records
        /// under the same action name as the check. Running DoEnvironmentRepair after
        /// DoCheckAction_Normal on one instance therefore throws at the "CheckWebSite" Add.
        /// </summary>
        private ChkMsg RepairAndPackMsg(string ActionName, object state = null)
        {
            var chkMsg = CheckEngine.Instance().AutoRepair(logger, ActionName, state);
            var chanel = new KeyValuePair<string, IpcMsg>(ActionName, new IpcMsg { msgHead = "checkkit", msgType = ActionName, rtnResut = chkMsg.rtnResut ? "TRUE" : "FALSE", rtnMsg = chkMsg.rtnMsg, rtnExtends=chkMsg.rtnExtends});
            ckMap.Add(chanel.Key, chanel.Value);
            obj.SendQueueMsg(chanel);
            return chkMsg;
        }

        /// <summary>
        /// Unlike CheckAndPackMsg, there is no IsCheckDes_CN gate, the message head is
        /// "CheckUserPin" instead of "checkkit", and no rtnExtends are sent. It shares the
        /// "CheckUserPin" key in ckMap with the sequenced PIN check.
        /// </summary>
        private ChkMsg CheckUserPinMsg(object state)
        {
            var chkMsg = CheckEngine.Instance().AutoCheck(logger, "CheckUserPin", state);
            var chanel = new KeyValuePair<string, IpcMsg>("CheckUserPin", new IpcMsg { msgHead = "CheckUserPin", msgType = "CheckUserPin", rtnResut = chkMsg.rtnResut ? "TRUE" : "FALSE", rtnMsg = chkMsg.rtnMsg });
            ckMap.Add(chanel.Key, chanel.Value);
            obj.SendQueueMsg(chanel);
            return chkMsg;
        }

        /// <summary>
        /// When IsCheckDes_CN declines the action, the supplied chkMsg is returned unchanged (null
        /// by default) and nothing is recorded or sent. Otherwise a missing result is computed by
        /// AutoCheck, and the boolean is sent as the text "TRUE" or "FALSE". The result is added to
        /// ckMap before the send, so a duplicate key stops the method before anything goes out.
        /// </summary>
        private ChkMsg CheckAndPackMsg(string ActionName, ChkMsg chkMsg = null, object state = null, bool isCACheck = true)
        {
            if (!DetectionContext.IsCheckDes_CN(isCACheck, ActionName))
            {
                return chkMsg;
            }
            if (chkMsg == null)
            {
                chkMsg = CheckEngine.Instance().AutoCheck(logger, ActionName, state);
            }
            var chanel = new KeyValuePair<string, IpcMsg>(ActionName, new IpcMsg { msgHead = "checkkit", msgType = ActionName, rtnResut = chkMsg.rtnResut ? "TRUE" : "FALSE", rtnMsg = chkMsg.rtnMsg, rtnExtends=chkMsg.rtnExtends });
            ckMap.Add(chanel.Key, chanel.Value);
            obj.SendQueueMsg(chanel);
            return chkMsg;
        }
        #endregion

        /// <summary>
        /// 修复操作
        /// </summary>
        public void DoEnvironmentRepair()
        {
            // Repairs three items in a fixed order, sending each result as it completes, then
            // queues EndConnection. Unlike the check sequences, it returns no verdict.
            logger.Debug("开始修复：CheckClientIISJitSetting");
            RepairAndPackMsg("CheckWebSite");
            RepairAndPackMsg("CheckAppSer");
            RepairAndPackMsg("CheckAppSerCert");
            SendEndKeys(obj);
            logger.Debug("结束修复");
        }

        /// <summary>
        /// Sends the whole check catalogue as XML in rtnMsg of a "getCheckList" message, always
        /// with rtnResut "TRUE". Exceptions are not caught here.
        /// </summary>
        public void GetCheckList()
        {
            var chkDt = CheckEngine.GetCheckList();
            // Sorting the DefaultView and then calling ToTable yields a new table in check order,
            // the Xh column CheckEngine.GetCheckList fills.
            chkDt.DefaultView.Sort = "Xh";
            chkDt = chkDt.DefaultView.ToTable();
            var dataSet = new DataSet();
            // ToTable returns a table that belongs to no DataSet. That matters because a table
            // already owned by another DataSet cannot be added.
            dataSet.Tables.Add(chkDt);
            string xmlString = FileOpi.ConvertDataSetToXML(dataSet);
            var chanelST = new KeyValuePair<string, IpcMsg>("getCheckList", new IpcMsg { msgHead = "checkkit",  msgType = "getCheckList", rtnResut = "TRUE", rtnMsg = xmlString });
            obj.SendQueueMsg(chanelST);
        }

        /// <summary>
        /// 环境修复Single类型
        /// </summary>
        public void DoEnvironmentRepair_Single(string checkitem)
        {
            // Repairs exactly the named item and then queues EndConnection. The same duplicate-key
            // rule applies if that item was already recorded on this instance.
            logger.Debug("开始修复：");
            RepairAndPackMsg(checkitem);
            SendEndKeys(obj);
            logger.Debug("结束修复");
        }

        /// <summary>
        /// Replies with "getMCertId". When CheckMPCAInit returns 1, rtnMsg carries the serial
        /// number of the mobile certificate file, or an empty string if the file does not exist;
        /// any other return value sends FALSE. A file that X509Certificate2 cannot parse throws,
        /// and the catch sends FALSE with the exception text.
        /// </summary>
        public void CheckExistMCA()
        {
            try
            {
                //未初始化返回
                var MPCAInit = CheckCertificates.CheckMPCAInit();
                if (MPCAInit == 1)
                {
                    var CertSN = "";
                    // The certificate path is read from MobileCertSign, which GetCertInfo also
                    // sends as certificate content.
                    var ustrCertFilePath = DetectionContext.Instance.MobileCertSign; // 移动端证书路径取配置文件的数据                    
                    var R_WULIXINXI = ""; // 证书序列号
                    if (System.IO.File.Exists(ustrCertFilePath))
                    {
                        var sr = new System.IO.StreamReader(ustrCertFilePath, System.Text.Encoding.UTF8);
                        R_WULIXINXI = sr.ReadToEnd();
                        sr.Close();

                        // The text read as UTF-8 is turned back into bytes with the system default
                        // code page, and those bytes are what X509Certificate2 parses.
                        byte[] certBuff = System.Text.Encoding.Default.GetBytes(R_WULIXINXI);
                        var DestCert = new System.Security.Cryptography.X509Certificates.X509Certificate2(certBuff);
                        // SerialNumber is the certificate serial as a hexadecimal string.
                        CertSN = DestCert.SerialNumber;
                    }

                    var chanelTrue = new KeyValuePair<string, IpcMsg>("getMCertId", new IpcMsg { msgHead = "getMCertId", msgType = "getMCertId", rtnResut = "TRUE", rtnMsg = CertSN });
                    obj.SendQueueMsg(chanelTrue);
                }
                else
                {
                    var chanelTrue = new KeyValuePair<string, IpcMsg>("getMCertId", new IpcMsg { msgHead = "getMCertId", msgType = "getMCertId", rtnResut = "FALSE", rtnMsg = "" });
                    obj.SendQueueMsg(chanelTrue);
                }
            }
            catch (Exception ex)
            {
                logger.Error("getMCertId" + ex.Message + ex.StackTrace);
                var chanelCE = new KeyValuePair<string, IpcMsg>("getMCertId", new IpcMsg { msgHead = "getMCertId", msgType = "getId", rtnResut = "FALSE", rtnMsg = ex.Message });
                obj.SendQueueMsg(chanelCE);
            }

        }

        /// <summary>
        /// Checks for the mobile certificate mode. It runs mobile-specific checks, then the server
        /// checks, with no PIN checks, no time repair, no CA close and no pause before
        /// EndConnection. The verdict follows the same ckMap rule as DoCheckAction_Normal.
        /// </summary>
        public bool DoCheckAction_MPCA()
        {
            var checkEngine = CheckEngine.Instance();

            CheckAndPackMsg("MCheckKitVersion", null, null, true);
            CheckAndPackMsg("CheckNorvoBexVersion", null, null, true);
            CheckAndPackMsg("MobileCertCheck", null, null, true);
            CheckAndPackMsg("MCheckPFXPassword", null, null, true);

            logger.Debug("开始检查：IsDebugMode");
            CheckAndPackMsg("IsDebugMode", null, null, true);
            logger.Debug("开始检查：CheckWebSite");
            CheckAndPackMsg("CheckWebSite", null, null, true);
            logger.Debug("开始检查：CheckWebService");
            CheckAndPackMsg("CheckWebService", null, null, true);
            logger.Debug("开始检查：CheckAppSer");
            CheckAndPackMsg("CheckAppSer", null, null, true);
            logger.Debug("开始检查：CheckAppSerCert");
            CheckAndPackMsg("CheckAppSerCert", null, null, true);
            logger.Debug("开始检查：CheckAccess");
            CheckAndPackMsg("CheckAccess", null, null, true);
            logger.Debug("开始检查：CheckServerClock");
            CheckAndPackMsg("CheckServerClock", null, null, true);
            logger.Debug("开始检查：CheckAppVersion");
            CheckAndPackMsg("CheckAppVersion", null, null, true);
            logger.Debug("开始检查：CheckItem_12220");
            CheckAndPackMsg("CheckItem_12220", null, null, true);
            logger.Debug("开始检查：CheckItem_12284");
            CheckAndPackMsg("CheckItem_12284", null, null, true);

            SendEndKeys(obj);
            logger.Info("ckl_svr_done");
            foreach (var lch in ckMap)
            {
                if (lch.Value.IsTrue())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Follows DoCheckAction_Normal with these differences: no time repair, no CA close, no
        /// pause before EndConnection, and its own set of numbered extra checks. The verdict uses
        /// the same ckMap scan.
        /// </summary>
        public bool DoCheckAction_OpBid(string m_pin = "", string checktype = "")
        {
            var checkEngine = CheckEngine.Instance();

            var state = new Dictionary<string, string>();

            #region 业务测试

            logger.Info("开始服务端检测：");
            if (checktype == "check" && m_pin != "")
            {
                state.Add("UserPin", m_pin);
                // Unlike DoCheckAction_Normal, this PIN check runs even when SpecialControls is
                // "NOCA".
                CheckAndPackMsg("CheckUserPin", null, state, true);
                logger.Info("先检查用户密码");
                logger.Debug("开始检查：CheckUnitInit");
                CheckAndPackMsg("CheckUnitInit", null, null, true);
                logger.Debug("开始检查：CheckPaintService");
                CheckAndPackMsg("CheckPaintService", null, null, true);
                logger.Debug("CheckClientIISService");
                CheckAndPackMsg("CheckClientIISService", null, null, true);
                logger.Debug("开始检查：CheckAlvorioCAVersion");
                CheckAndPackMsg("CheckAlvorioCAVersion", null, null, true);
                logger.Debug("开始检查：CheckNorvoBexVersion");
                CheckAndPackMsg("CheckNorvoBexVersion", null, null, true);
                logger.Debug("开始检查：CheckDeviceNum");
                CheckAndPackMsg("CheckDeviceNum", null, null, true);
                logger.Debug("开始检查：CheckInitCheck");
                CheckAndPackMsg("CheckInitCheck", null, null, true);

                logger.Info("开始检查签名数据");

                if (!DetectionContext.Instance.HasSign.Equals("FALSE"))
                {
                    logger.Debug("开始检查：CheckClientSignVerify");
                    var chkmsg = CheckAndPackMsg("CheckClientSignVerify", null, state, true);
                    logger.Debug("开始检查：CheckSignData");
                    // Same branching as the signature block in DoCheckAction_Normal: CheckSignData
                    // runs for real, or a passing placeholder is packed under that name.
                    if ((chkmsg.rtnResut) && (!chkmsg.rtnMsg.Equals("FALSE")))
                    {
                        CheckAndPackMsg("CheckSignData", null, state, true);
                    }
                    else
                    {
                        if (chkmsg.rtnMsg.Contains("签名数据不正确"))
                        {
                            CheckAndPackMsg("CheckSignData", null, state, true);
                        }
                        else
                        {
                            logger.Info("没有签名数据");
                            var str = "CheckSignData";
                            var ss = new ChkMsg();
                            ss.rtnResut = true;
                            ss.rtnMsg = "";
                            CheckAndPackMsg(str, ss, null, true);
                        }

                    }

                }

                logger.Debug("开始检查：CheckClientConnection");
                CheckAndPackMsg("CheckClientConnection", null, null, true);
            }

            // Everything from here runs for every call, whatever checktype and PIN were given.
            logger.Debug("开始检查：CheckNetSpeed");
            CheckAndPackMsg("CheckNetSpeed", null, null, true);
            logger.Debug("开始检查：CheckClientPort");
            CheckAndPackMsg("CheckClientPort", null, null, true);
            logger.Debug("开始检查：CheckTimeEnvironment");
            CheckAndPackMsg("CheckTimeEnvironment", null, null, true);   // 时间取的是NTP服务器的时间            
            logger.Info("通过NTP服务器获取时间成功");
            CheckAndPackMsg("CheckItem_11616", null, null, true);
            CheckAndPackMsg("CheckItem_13334", null, null, true);
            CheckAndPackMsg("CheckItem_13366", null, null, true);
            CheckAndPackMsg("CheckItem_13400", null, null, true);
            CheckAndPackMsg("CheckItem_13442", null, null, true);

            logger.Debug("开始检查：IsDebugMode");
            CheckAndPackMsg("IsDebugMode", null, null, true);
            logger.Debug("开始检查：CheckWebSite");
            CheckAndPackMsg("CheckWebSite", null, null, true);
            logger.Debug("开始检查：CheckWebService");
            CheckAndPackMsg("CheckWebService", null, null, true);
            logger.Debug("开始检查：CheckAppSer");
            CheckAndPackMsg("CheckAppSer", null, null, true);
            logger.Debug("开始检查：CheckAppSerCert");
            CheckAndPackMsg("CheckAppSerCert", null, null, true);
            logger.Debug("开始检查：CheckAccess");
            CheckAndPackMsg("CheckAccess", null, null, true);
            logger.Debug("开始检查：CheckServerClock");
            CheckAndPackMsg("CheckServerClock", null, null, true);
            logger.Debug("开始检查：CheckItem_12220");
            CheckAndPackMsg("CheckItem_12220", null, null, true);
            logger.Debug("开始检查：CheckItem_12284");
            CheckAndPackMsg("CheckItem_12284", null, null, true);
            CheckAndPackMsg("CheckItem_12400", null, null, true);

            #endregion

            //发送结束通知
            SendEndKeys(obj);
            logger.Info("ckl_svr_done");
            // Returns false when any recorded message, including one from earlier calls on this
            // instance, reports IsTrue; otherwise it returns true.
            foreach (var lch in ckMap)
            {
                if (lch.Value.IsTrue())
                {
                    return false;
                }
            }
            // 执行到这里，表示源检测通过。
            return true;
        }

    }
}
