/*
 * Wraps CA-lock operations as named tasks sent to an external helper executable. Each public
 * method builds a string dictionary of parameters, serializes it to JSON in an InteraInfo with a
 * task name, and runs it through the shared ZtbCommonProxy, passing 3000 as the wait argument.
 * CAInit and GetCertInfo turn a reply starting with the service-error text into a logged
 * NorvoBexException. GetCertInfo also splits the reply into fields of a CaCerInfo.
 */
using System;
using System.Collections.Generic;

namespace TorveRex.Bizlogic.Common
{
    // NorvoBexException stood here as a copy of 088's (src/Common/CommonFunction.cs), which is built.

    public partial class ZtbCaExternalProxy
    {
        /// <summary>
        /// Shared by every method; the tool path and executable name it needs are set in the
        /// constructor.
        /// </summary>
        ZtbCommonProxy ztbCommonProxy = new ZtbCommonProxy();
        public ZtbCaExternalProxy()
        {
            // The helper executable is expected in an IxviTo folder beside the running
            // application.
            ztbCommonProxy.ZtbToolPath = System.Windows.Forms.Application.StartupPath + "\\IxviTo\\";
            ztbCommonProxy.ZtbToolExeName = "IxviTo.exe";
        }

        /// <summary>
        /// 获取当前CA锁联系卡号
        /// </summary>
        /// <param name="Bid_CAType">CA锁厂商类型</param>
        /// <returns></returns>
        public string CAInit(int Bid_CAType)
        {
            Dictionary<string, string> dictMap = new Dictionary<string, string>();
            // Concatenating with "" turns the int into its decimal string, since the map holds
            // only strings.
            dictMap.Add("Bid_CAType", Bid_CAType + "");

            InteraInfo interaInfo = new InteraInfo();
            interaInfo.TaskName = "CAInit";
            interaInfo.ParamData = JSONHelper.JsonSerializer(dictMap);


            CaCerInfo caInfo = new CaCerInfo();
            string oResult = "";
            try
            {
                oResult = ztbCommonProxy.ExecuteZtbTool(interaInfo, 3000);
                // The tool can report failure in-band as text starting with the service-error
                // prefix. That reply becomes an exception, which the catch below also handles, so
                // the caller receives a NorvoBexException only after it is logged.
                if (oResult.StartsWith("调用服务出现异常，请联系系统管理员！"))
                {
                    caInfo.ErrorInfo = oResult;
                    throw new NorvoBexException(caInfo.ErrorInfo);
                }
            }
            catch (Exception ex)
            {
                caInfo.ErrorInfo = "调用服务出现异常，请联系系统管理员！" + ex.ToString();
                Golobal.Log.Error("调用服务出现异常，请联系系统管理员！", ex);
                throw new NorvoBexException(ex.Message);
            }
            // On success the raw tool reply is returned unparsed.
            return oResult;
        }

        /// <summary>
        /// 验证证书
        /// </summary>

        /// <returns></returns>
        public string CheckZBRCer(string strZBRCerPath)
        {
            Dictionary<string, string> dictMap = new Dictionary<string, string>();
            // Appending "" makes a null path serialize as an empty string.
            dictMap.Add("ZBRCerPath", strZBRCerPath + "");

            InteraInfo interaInfo = new InteraInfo();
            interaInfo.TaskName = "CheckZBRCer";
            interaInfo.ParamData = JSONHelper.JsonSerializer(dictMap);

            // With no try/catch here, an in-band error reply is returned to the caller as ordinary
            // text, and exceptions from the call propagate unchanged.
            return ztbCommonProxy.ExecuteZtbTool(interaInfo, 3000);
        }


        /// <summary>
        /// 一步获取多个信息
        /// </summary>
        /// <param name="Bid_CAType">CA锁厂商类型</param>
        /// <param name="Bid_KeyType">CA厂商KEY</param> 
        /// <param name="NeedTypeNames">*号表示多个，需要获取的类型名MD5ZB★SignZB★GetCertSN★GetCertUnitName★GetCertConext★ReadSerialNo★GetCertEncrypt</param>
        /// <param name="map">需要加密的原文 或者需要数字证书验证数据 或者需要的数字证书路径 或者需要验证的明文</param>
        /// <returns> 结果 GetCertSN★ GetCertUnitName  ★GetCertConext ★号分隔与入参保持一致</returns>
        public CaCerInfo GetCertInfo(int Bid_CAType, string Bid_KeyType, string NeedTypeNames, Dictionary<string, string> map = null)
        {
            if (map == null)
            {
                map = new Dictionary<string, string>();
            }

            // The caller's dictionary is filled in place. Dictionary.Add throws ArgumentException
            // if it already holds Bid_CAType, Bid_KeyType or NeedTypeNames, so a map reused across
            // calls fails on the second call.
            map.Add("Bid_CAType", Bid_CAType + "");
            map.Add("Bid_KeyType", Bid_KeyType);

            map.Add("NeedTypeNames", NeedTypeNames);

            InteraInfo interaInfo = new InteraInfo();
            interaInfo.TaskName = "GetCertInfo";
            interaInfo.ParamData = JSONHelper.JsonSerializer(map);

            CaCerInfo caInfo = new CaCerInfo();
            string oResult = "";
            try
            {
                oResult = ztbCommonProxy.ExecuteZtbTool(interaInfo, 3000);
                if (oResult.StartsWith("调用服务出现异常，请联系系统管理员！"))
                {
                    caInfo.ErrorInfo = oResult;
                    throw new NorvoBexException(caInfo.ErrorInfo);
                }
            }
            catch (Exception ex)
            {
                caInfo.ErrorInfo = "调用服务出现异常，请联系系统管理员！" + ex.ToString();
                Golobal.Log.Error("调用服务出现异常，请联系系统管理员！", ex);
                throw new NorvoBexException(ex.Message);
            }
            // A null or empty reply returns a CaCerInfo with no fields set.
            if (!string.IsNullOrEmpty(oResult))
            {
                // Names and reply parts are paired by position. For example, names
                // "GetCertSN★GetCertUnitName" with reply "123★UnitA" give CertSN "123" and
                // CertUnitName "UnitA". The reply needs at least as many parts as there are names,
                // or strAry[i] throws IndexOutOfRangeException.
                string[] strNameAry = NeedTypeNames.Split('★');
                string[] strAry = oResult.Split('★');
                for (int i = 0; i < strNameAry.Length; i++)
                {
                    // A name with no matching case, such as MD5ZB, is ignored but still takes up
                    // its position.
                    switch (strNameAry[i])
                    {
                        case "GetCertSN":
                            caInfo.CertSN = strAry[i];
                            break;
                        case "GetCertUnitName":
                            caInfo.CertUnitName = strAry[i];
                            break;
                        case "GetCertConext":
                            caInfo.CertConext = strAry[i];
                            break;
                        case "ReadSerialNo":
                            caInfo.SerialNo = strAry[i];
                            break;
                        case "GetCertEncrypt":
                            caInfo.CertEncrypt = strAry[i];
                            break;
                        case "GetDecryptSK":
                            caInfo.CertEncrypt = strAry[i];
                            break;
                        case "SignData":
                            caInfo.SignData = strAry[i];
                            break;
                    }
                }
            }
            return caInfo;

        }
    }
}
