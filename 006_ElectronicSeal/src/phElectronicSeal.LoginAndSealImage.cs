/*
 * Exposes four entry points that each take plain strings and return a JSON string built from a
 * JObject that always carries errorCode and errorInfo, catching exceptions and reporting them as
 * errorCode "-1" instead of throwing. SOF_UserLogin validates its inputs, probes the server, and
 * hands the request to userLoginEnc. It returns a qrid, and SOF_GetLoginQRResponse refuses an
 * empty qrid. That second method tries an encrypted exchange first and falls back to a plain HTTP
 * post when encryption or transport fails. SOF_GetSealNum and SOF_GetPdfImg locate a file, via a
 * picker running on an STA thread if the given path is missing, and hand it to FormMain. The
 * methods share instance fields: telephonecall, which is appended to most messages and replaced by
 * SOF_UserLogin on success, plus modestr, nowTime, openstate and openfilename.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Sockets;
using System.Threading;

namespace ElectronicSeal
{
    public partial class phElectronicSeal : IphElectronicSeal
    {
        /// <summary>
        /// Returns JSON with entname, uniscidnum, licencesn, qrid, errorCode and errorInfo. Every
        /// early exit fills the four data keys with "" so callers always see the same shape. The
        /// steps run in order: input checks, a connectivity probe, key material from genSM2Json,
        /// then userLoginEnc. The result of userLoginEnc is read back as JSON and reshaped.
        /// i_businessType is not checked, and a null value throws at its ToString call, which the
        /// catch reports as "-1".
        /// </summary>
        public string SOF_UserLogin(string i_systemCode, string i_authCode, string i_businessType, string i_serverurl)
        {
            string outData = "";
            string errorCode = "";
            string errorInfo = "";
            string infotemp = "";
            string rec_systemCode = i_systemCode;
            string rec_authCode = i_authCode;
            // The request's own business type is fixed at "L01" whatever the caller sends; the
            // caller's i_businessType is forwarded to userLoginEnc as a separate argument.
            string rec_businessType = "L01";
            string qrinfo = "";
            string mode = "1";
            string responsejobject = "";
            string entname = "";
            string uID = i_systemCode;
            JObject myObmsg = new JObject();
            string licencesn = "";
            string oper = "";
            string usertype = "";
            string qrid = "";
            // Built before validation, so with an empty i_serverurl it holds only the loginurlv4
            // suffix, but the -45 check returns before it is used.
            string url = i_serverurl + loginurlv4;

            JObject obresult = new JObject();
            try
            {
                string userInfomation = "";
                string rec_businessType2 = "L01";
                string filepath = Environment.CurrentDirectory;
                string loginurl = i_serverurl + loginurlv4;
                // Checks run in a fixed order and the first failure wins: with an empty system
                // code and an empty server url the result is -42 only. Comparing with "" means a
                // null argument passes these checks.
                if (i_systemCode == "")
                {
                    obresult.Add("entname", "");
                    obresult.Add("uniscidnum", "");
                    obresult.Add("licencesn", "");
                    obresult.Add("qrid", "");
                    obresult.Add("errorCode", "-42");
                    obresult.Add("errorInfo", "系统代码为空，请联系客服人员（" + telephonecall + "）处理！");
                    outData = JsonConvert.SerializeObject(obresult);
                    return outData;
                }
                else if (i_authCode == "")
                {
                    obresult.Add("entname", "");
                    obresult.Add("uniscidnum", "");
                    obresult.Add("licencesn", "");
                    obresult.Add("qrid", "");
                    obresult.Add("errorCode", "-43");
                    obresult.Add("errorInfo", "系统授权码为空，请联系客服人员（" + telephonecall + "）处理！");
                    outData = JsonConvert.SerializeObject(obresult);
                    return outData;
                }
                else if (i_serverurl == "")
                {
                    obresult.Add("entname", "");
                    obresult.Add("uniscidnum", "");
                    obresult.Add("licencesn", "");
                    obresult.Add("qrid", "");
                    obresult.Add("errorCode", "-45");
                    obresult.Add("errorInfo", "传入的url为空，请联系客服人员（" + telephonecall + "）处理！");
                    outData = JsonConvert.SerializeObject(obresult);
                    return outData;
                }

                // Any nonzero probe result is returned verbatim as errorCode. MessageBox.Show is
                // modal, so the call blocks until the user dismisses the box, and only then is the
                // JSON returned.
                int chnum = CheckConnectbyAllUrl(i_serverurl);
                if (chnum != 0)
                {
                    errorCode = chnum.ToString();
                    errorInfo = "访问地址(" + i_serverurl + ")不通，请检查网络环境是否正常，若还有问题请联系客服人员（" + telephonecall + "）处理！";
                    obresult.Add("entname", "");
                    obresult.Add("uniscidnum", "");
                    obresult.Add("licencesn", "");
                    obresult.Add("qrid", "");
                    obresult.Add("errorCode", errorCode);
                    obresult.Add("errorInfo", errorInfo);
                    outData = JsonConvert.SerializeObject(obresult);
                    MessageBox.Show("访问地址(" + i_serverurl + ")不通，请检查网络环境是否正常，若还有问题请联系客服人员（" + telephonecall + "）处理！");
                    return outData;
                }


                JsonData infomation = new JsonData();
                // The same generator supplies SOF_GetLoginQRResponse with the "pubkey" and
                // "prikey" it reads; here the whole JSON text is passed to userLoginEnc untouched.
                string resoutvalue = infomation.genSM2Json();
                String newurl1 = i_serverurl + newurl;
                String proxyurl1 = i_serverurl + proxyurl;

                // userLoginEnc receives the login url, the encrypted endpoint and the proxy
                // endpoint, both built by appending fields to i_serverurl. An empty string back
                // from it is treated as failure and mapped to -271.
                outData = userLoginEnc(rec_systemCode, rec_authCode, url, newurl1, proxyurl1, rec_businessType, i_businessType.ToString(), resoutvalue);
                if (outData == "")
                {
                    obresult.Add("entname", "");
                    obresult.Add("uniscidnum", "");
                    obresult.Add("licencesn", "");
                    obresult.Add("qrid", "");
                    obresult.Add("errorCode", "-271");
                    obresult.Add("errorInfo", "获取认证窗体异常，请重新操作，若还有问题请联系客服人员（" + telephonecall + "）处理！");
                    outData = JsonConvert.SerializeObject(obresult);
                    return outData;
                }


                // The reply must be JSON with errorCode and errorInfo. With Newtonsoft a missing
                // key yields null from the indexer, so ToString throws and the catch reports "-1".
                // Only the exact string "0" counts as success.
                myObmsg = JObject.Parse(outData);
                errorCode = myObmsg["errorCode"].ToString();
                errorInfo = myObmsg["errorInfo"].ToString();
                if (errorCode.Equals("0"))
                {
                    entname = myObmsg["entname"].ToString();
                    uID = myObmsg["uniscidnum"].ToString();
                    licencesn = myObmsg["licencesn"].ToString();
                    oper = myObmsg["oper"].ToString();
                    qrid = myObmsg["qrid"].ToString();
                    // These assignments overwrite shared instance fields, so later messages from
                    // every method in the class use the server-supplied telephonecall and the mode
                    // stored in modestr. All seven keys must be present on success, or the read
                    // throws into the "-1" path.
                    telephonecall = myObmsg["telephonecall"].ToString();
                    modestr = myObmsg["mode"].ToString();
                }
                else
                {
                    obresult.Add("entname", "");
                    obresult.Add("uniscidnum", "");
                    obresult.Add("licencesn", "");
                    obresult.Add("qrid", "");
                    obresult.Add("errorCode", errorCode);
                    obresult.Add("errorInfo", errorInfo);
                    outData = JsonConvert.SerializeObject(obresult);
                    return outData;
                }


                // Success output copies four values from the reply and replaces its
                // errorCode/errorInfo with "0" and a fixed success text.
                obresult.Add("entname", entname);
                obresult.Add("uniscidnum", uID);
                obresult.Add("licencesn", licencesn);
                obresult.Add("qrid", qrid);
                obresult.Add("errorCode", "0");
                obresult.Add("errorInfo", "成功");

                outData = JsonConvert.SerializeObject(obresult);
                return outData;
            }
            catch (Exception ex)
            {
                // Unlike the other methods' handlers, this one reports only the exception message,
                // not the stack trace, followed by the contact suffix.
                string message = "";
                message += ex.Message;
                message = message + "，请重新操作，若还有问题请联系客服人员（" + telephonecall + "）处理！";
                obresult.Add("entname", "");
                obresult.Add("uniscidnum", "");
                obresult.Add("licencesn", "");
                obresult.Add("qrid", "");
                obresult.Add("errorCode", "-1");
                obresult.Add("errorInfo", message);
                outData = JsonConvert.SerializeObject(obresult);
                return outData;
            }
        }
        /// <summary>
        /// Polls the result of a QR login for a given qrid and returns entname, uniscid, licencesn,
        /// oper, usertype, errorCode and errorInfo. The request from genQRRequest goes first to the
        /// encrypted proxy. A plain post to the login url replaces it if encryption fails, the
        /// proxy call fails, the reply has no encrypted payload, decryption fails, or the decrypted
        /// body is not valid JSON. The reply's message_header carries the status and
        /// message_content the user data.
        /// </summary>
        public string SOF_GetLoginQRResponse(string i_systemCode, string i_authCode, string i_businessType, string i_qrid, string i_serverurl)
        {
            int errorCode = -1;
            string outData = "";
            string rec_systemCode = i_systemCode;
            string rec_authCode = i_authCode;
            string rec_businessType = i_businessType;
            string rec_qrid = i_qrid;
            // Transaction code passed to genQRRequest alongside the caller's business type and
            // qrid.
            string txCode = "1";
            string loginurl = i_serverurl + loginurlv4;
            JObject jsonobj = new JObject();
            try
            {
                string jsondata = "";
                string chnums = "";
                string chInfo = "";

                // Validation failures here return a "sealpdfpath" key instead of the login fields
                // used by later exits, so callers should rely on errorCode rather than on which
                // keys are present.
                if (i_systemCode == "")
                {
                    jsonobj.Add("sealpdfpath", "");
                    jsonobj.Add("errorCode", "-42");
                    jsonobj.Add("errorInfo", "系统代码为空，请联系客服人员（" + telephonecall + "）处理！");
                    outData = JsonConvert.SerializeObject(jsonobj);
                    return outData;
                }
                else if (i_authCode == "")
                {
                    jsonobj.Add("sealpdfpath", "");
                    jsonobj.Add("errorCode", "-43");
                    jsonobj.Add("errorInfo", "系统授权码为空，请联系客服人员（" + telephonecall + "）处理！");
                    outData = JsonConvert.SerializeObject(jsonobj);
                    return outData;
                }
                else if (i_businessType != "L02")
                {
                    jsonobj.Add("sealpdfpath", "");
                    jsonobj.Add("errorCode", "-44");
                    jsonobj.Add("errorInfo", "业务类型错误，请联系客服人员（" + telephonecall + "）处理！");
                    outData = JsonConvert.SerializeObject(jsonobj);
                    return outData;
                }
                else if (i_qrid == "")
                {
                    jsonobj.Add("sealpdfpath", "");
                    jsonobj.Add("errorCode", "-46");
                    jsonobj.Add("errorInfo", "认证二维码的qrid为空，请联系客服人员（" + telephonecall + "）处理！");
                    outData = JsonConvert.SerializeObject(jsonobj);
                    return outData;
                }
                else if (i_serverurl == "")
                {
                    jsonobj.Add("sealpdfpath", "");
                    jsonobj.Add("errorCode", "-45");
                    jsonobj.Add("errorInfo", "服务端url为空，请联系客服人员（" + telephonecall + "）处理！");
                    outData = JsonConvert.SerializeObject(jsonobj);
                    return outData;
                }

                int chnum = CheckConnectbyAllUrl(i_serverurl);
                if (chnum != 0)
                {
                    chnums = chnum.ToString();
                    chInfo = "访问地址(" + i_serverurl + ")不通，请检查网络环境是否正常，若还有问题请联系客服人员（" + telephonecall + "）处理！";

                    jsonobj.Add("entname", "");
                    jsonobj.Add("uniscid", "");
                    jsonobj.Add("licencesn", "");
                    jsonobj.Add("oper", "");
                    jsonobj.Add("usertype", "");
                    jsonobj.Add("errorCode", chnums);
                    jsonobj.Add("errorInfo", chInfo);
                    outData = JsonConvert.SerializeObject(jsonobj);
                    MessageBox.Show("访问地址(" + i_serverurl + ")不通，请检查网络环境是否正常，若还有问题请联系客服人员（" + telephonecall + "）处理！");
                    return outData;
                }
                // Stores a 14-digit local timestamp (year, month, day, hour, minute, second) in
                // the shared nowTime field before building the request, so the request carries the
                // time of this call.
                nowTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                // genQRRequest signals failure with an empty string, which becomes -5 before any
                // network call beyond the probe.
                jsondata = genQRRequest(rec_systemCode, rec_authCode, rec_businessType, nowTime, txCode, rec_qrid);

                if (jsondata.Equals(""))
                {
                    chnums = "-5";
                    chInfo = "生成扫码认证响应数据为空，请重新操作，若还有问题请联系客服人员（" + telephonecall + "）处理！";
                    jsonobj.Add("entname", "");
                    jsonobj.Add("uniscid", "");
                    jsonobj.Add("licencesn", "");
                    jsonobj.Add("oper", "");
                    jsonobj.Add("usertype", "");
                    jsonobj.Add("errorCode", chnums);
                    jsonobj.Add("errorInfo", chInfo);
                    outData = JsonConvert.SerializeObject(jsonobj);
                    return outData;
                }
                #region 加密流程
                String jsondata1 = "";
                String newurls = "";

                // newurls1 is the proxy endpoint; newurls, set below, holds the encrypted request
                // body despite its name.
                String newurls1 = i_serverurl + proxyurl;
                //加密
                JsonData newjsonpackage = new JsonData();
                String jsonValue = newjsonpackage.genSM2Json();
                HttpRequest httprequest = new HttpRequest();

                HttpRequest httprequests = new HttpRequest();
                // The pubkey/prikey pair read here is reused for both encryption and decryption,
                // so both must come from this single genSM2Json call.
                JObject obj = JObject.Parse(jsonValue);
                String pubkeys = (string)obj["pubkey"];
                String pirkeys = (string)obj["prikey"];
                // Success or failure is signalled through newjsonpackage.flag, not the return
                // value, so flag must be read right after each genEncReqJson or genDecReqJson
                // call, before the next call changes it.
                newurls = newjsonpackage.genEncReqJson(jsondata, appType, lgnewurl, pubkeys, pirkeys);

                errorCode = newjsonpackage.flag;

                if (errorCode != 0)
                    //加密失败，调用普通授权接口
                {
                    // The fallback posts the original unencrypted jsondata to the plain login url;
                    // a nonzero connecterror returns at once with connectstr as the message.
                    jsondata1 = httprequests.HttpPostCall(loginurl, jsondata, telephonecall);
                    errorCode = httprequests.connecterror;
                    if (errorCode != 0)
                    {
                        chnums = errorCode.ToString();
                        chInfo = httprequests.connectstr;
                        jsonobj.Add("sealpdfpath", "");
                        jsonobj.Add("errorCode", chnums);
                        jsonobj.Add("errorInfo", chInfo);
                        outData = JsonConvert.SerializeObject(jsonobj);
                        return outData;
                    }
                }
                else      //加密成功，调用加密授权接口
                {
                    // connecterror on this instance reports the proxy call's outcome; the separate
                    // httprequests instance is kept for plain fallbacks so the two error states
                    // stay apart.
                    jsondata1 = httprequest.NewHttpPost(newurls1, newurls, telephonecall);
                    errorCode = httprequest.connecterror;
                    if (errorCode == 0)       //加密接口请求成功
                    {
                        // Both values are read from the proxy's reply; an empty resJsonEnc,
                        // meaning the reply held no encrypted payload, triggers the plain fallback
                        // instead of decryption.
                        String resJsonEnc = newjsonpackage.ParseResEncJson(jsondata1, "resJsonEnc");
                        string signData = newjsonpackage.ParseResEncJson(jsondata1, "sign");
                        if (resJsonEnc != "")     //返回加密数据不为空，进行解密
                        {
                            // Decrypts the payload and checks the signature value with the same
                            // key pair; flag 0 means the decrypted JSON's "body" becomes the
                            // response text.
                            String jsondata2 = newjsonpackage.genDecReqJson(resJsonEnc, signData, pubkeys, pirkeys);

                            errorCode = newjsonpackage.flag;
                            if (errorCode == 0)      //解密成功
                            {
                                jsondata1 = newjsonpackage.ParseResDecJson(jsondata2, "body");
                            }
                            else     //解密失败，调用普通授权接口
                            {
                                // Same plain fallback as above, used when decryption reports
                                // failure.
                                jsondata1 = httprequests.HttpPostCall(loginurl, jsondata, telephonecall);
                                errorCode = httprequests.connecterror;
                                int chnum1 = errorCode;
                                if (chnum1 != 0)
                                {
                                    chnums = chnum1.ToString();
                                    chInfo = httprequests.connectstr;
                                    jsonobj.Add("sealpdfpath", "");
                                    jsonobj.Add("errorCode", chnums);
                                    jsonobj.Add("errorInfo", chInfo);
                                    outData = JsonConvert.SerializeObject(jsonobj);
                                    return outData;
                                }
                            }
                        }
                        else   //返回加密数据为空，调用普通授权接口
                        {
                            // Same plain fallback, used when the encrypted reply has no
                            // resJsonEnc.
                            jsondata1 = httprequests.HttpPostCall(loginurl, jsondata, telephonecall);
                            errorCode = httprequests.connecterror;
                            int chnum1 = errorCode;
                            if (chnum1 != 0)
                            {
                                chnums = chnum1.ToString();
                                chInfo = httprequests.connectstr;
                                jsonobj.Add("sealpdfpath", "");
                                jsonobj.Add("errorCode", chnums);
                                jsonobj.Add("errorInfo", chInfo);
                                outData = JsonConvert.SerializeObject(jsonobj);
                                return outData;
                            }
                        }
                    }
                    else  //加密接口请求失败
                    {
                        // Same plain fallback, used when the proxy request itself reports a
                        // connection error.
                        jsondata1 = httprequests.HttpPostCall(loginurl, jsondata, telephonecall);
                        errorCode = httprequests.connecterror;
                        int chnum1 = errorCode;
                        if (chnum1 != 0)
                        {
                            chnums = chnum1.ToString();
                            chInfo = httprequests.connectstr;
                            jsonobj.Add("sealpdfpath", "");
                            jsonobj.Add("errorCode", chnums);
                            jsonobj.Add("errorInfo", chInfo);
                            outData = JsonConvert.SerializeObject(jsonobj);
                            return outData;
                        }
                    }
                }
                #endregion
                //认证二维码
                JObject jsonData1 = null;
                // If the text from any path is not valid JSON, a fresh plain request is sent and
                // parsed once more. This happens even when the text already came from a plain
                // call. A second parse failure returns -96.
                if (jsondata1 != "")
                {
                    try
                    {
                        jsonData1 = JObject.Parse(jsondata1);
                    }
                    catch
                    {
                        jsondata1 = httprequests.HttpPostCall(loginurl, jsondata, telephonecall);
                        errorCode = httprequests.connecterror;
                        int chnum1 = errorCode;
                        if (chnum1 != 0)
                        {
                            chnums = chnum1.ToString();
                            chInfo = httprequests.connectstr;
                            jsonobj.Add("sealpdfpath", "");
                            jsonobj.Add("errorCode", chnums);
                            jsonobj.Add("errorInfo", chInfo);
                            outData = JsonConvert.SerializeObject(jsonobj);
                            return outData;
                        }
                        // Errors inside this retry return qrid/qrinfo/qrimage keys, unlike the
                        // login-shaped keys elsewhere in this method.
                        if (jsondata1.Equals(""))
                        {
                            chnums = "-6";
                            chInfo = "获取扫码认证响应结果信息为空，请重新操作，若还有问题请联系客服人员（" + telephonecall + "）处理！";
                            jsonobj.Add("qrid", "");
                            jsonobj.Add("qrinfo", "");
                            jsonobj.Add("qrimage", "");
                            jsonobj.Add("errorCode", chnums);
                            jsonobj.Add("errorInfo", chInfo);
                            outData = JsonConvert.SerializeObject(jsonobj);
                            return outData;
                        }
                        try
                        {
                            jsonData1 = JObject.Parse(jsondata1);
                        }
                        catch
                        {
                            chnums = "-96";
                            chInfo = "解析信息中的message_header节点失败，请重新操作，若还有问题请联系客服人员（" + telephonecall + "）处理！";
                            jsonobj.Add("qrid", "");
                            jsonobj.Add("qrinfo", "");
                            jsonobj.Add("qrimage", "");
                            jsonobj.Add("errorCode", chnums);
                            jsonobj.Add("errorInfo", chInfo);
                            outData = JsonConvert.SerializeObject(jsonobj);
                            return outData;
                        }
                    }
                    
                }

                // An empty response leaves jsonData1 null, so this -6 exit must stay ahead of the
                // message_header read to avoid a null dereference.
                if (jsondata1.Equals(""))
                {
                    chnums = "-6";
                    chInfo = "获取扫码认证响应结果信息为空，请重新操作，若还有问题请联系客服人员（" + telephonecall + "）处理！";
                    jsonobj.Add("entname", "");
                    jsonobj.Add("uniscid", "");
                    jsonobj.Add("licencesn", "");
                    jsonobj.Add("oper", "");
                    jsonobj.Add("usertype", "");
                    jsonobj.Add("errorCode", chnums);
                    jsonobj.Add("errorInfo", chInfo);
                    outData = JsonConvert.SerializeObject(jsonobj);
                    return outData;
                }

                // message_header is a nested object; ToString yields its JSON text, which is
                // parsed again below. A missing key makes the indexer return null and ToString
                // throw, reported as "-1".
                string jmessage_header = jsonData1["message_header"].ToString();

                if (jmessage_header.Equals(""))
                {
                    chnums = "-7";
                    chInfo = "获取扫码认证二维码结果信息头为空，请重新操作，若还有问题请联系客服人员（" + telephonecall + "）处理！";
                    jsonobj.Add("entname", "");
                    jsonobj.Add("uniscid", "");
                    jsonobj.Add("licencesn", "");
                    jsonobj.Add("oper", "");
                    jsonobj.Add("usertype", "");
                    jsonobj.Add("errorCode", chnums);
                    jsonobj.Add("errorInfo", chInfo);
                    outData = JsonConvert.SerializeObject(jsonobj);
                    return outData;
                }

                string jmessage_content = jsonData1["message_content"].ToString();

                // Empty content means the server sent only a status. Code "100000" is remapped to
                // -8 and the server's errorInfo is kept; any other code passes through as is. For
                // example, a header with errorCode "100000" and errorInfo "x" yields errorCode
                // "-8" and errorInfo "x".
                if (jmessage_content.Equals(""))
                {
                    JObject resheadobj = JObject.Parse(jmessage_header);
                    chnums = resheadobj["errorCode"].ToString();
                    if (chnums == "100000")
                    {
                        chnums = "-8";
                        chInfo = resheadobj["errorInfo"].ToString();
                    }
                    else
                    {
                        chnums = resheadobj["errorCode"].ToString();
                        chInfo = resheadobj["errorInfo"].ToString();
                    }

                    jsonobj.Add("entname", "");
                    jsonobj.Add("uniscid", "");
                    jsonobj.Add("licencesn", "");
                    jsonobj.Add("oper", "");
                    jsonobj.Add("usertype", "");
                    jsonobj.Add("errorCode", chnums);
                    jsonobj.Add("errorInfo", chInfo);
                    outData = JsonConvert.SerializeObject(jsonobj);
                    return outData;
                }

                // With content present, header code "0" is success; any other code falls through
                // to the error return at the end.
                JObject resobj = JObject.Parse(jmessage_header);
                chnums = resobj["errorCode"].ToString();
                chInfo = resobj["errorInfo"].ToString();

                if (chnums.Equals("0"))
                {
                    JObject resobjs = JObject.Parse(jmessage_content);

                    // Explicit string casts of a missing JToken give null rather than throwing.
                    // Only an empty licencesn, not a missing one, takes the -52 branch; a missing
                    // one is returned as null.
                    String entname = (String)resobjs["entname"];
                    String name = (String)resobjs["name"];
                    String uniscid = (String)resobjs["uniscid"];
                    String oper = (String)resobjs["oper"];
                    String opertype = (String)resobjs["opertype"];
                    String crltime = (String)resobjs["crltime"];
                    String licencesn = (String)resobjs["licencesn"];
                    if (licencesn == "")
                    {
                        chnums = "-52";
                        chInfo = "从服务端获取的licencesn（执照序列号/证书序列号）为空，请重新操作，若还有问题请联系客服人员（" + telephonecall + "）处理！";

                        jsonobj.Add("entname", entname);
                        jsonobj.Add("uniscid", uniscid);
                        jsonobj.Add("licencesn", licencesn);
                        // The output "oper" is filled from the content's "name" field and
                        // "usertype" from "opertype".
                        jsonobj.Add("oper", name);
                        jsonobj.Add("usertype", opertype);
                        jsonobj.Add("errorCode", chnums);
                        jsonobj.Add("errorInfo", chInfo);
                        outData = JsonConvert.SerializeObject(jsonobj);
                        return outData;    
                    }
                    jsonobj.Add("entname", entname);
                    jsonobj.Add("uniscid", uniscid);
                    jsonobj.Add("licencesn", licencesn);
                    jsonobj.Add("oper", name);
                    jsonobj.Add("usertype", opertype);
                    // On success errorCode and errorInfo are copied from the header, so errorCode
                    // is "0" and errorInfo is whatever text the server sent.
                    jsonobj.Add("errorCode", chnums);
                    jsonobj.Add("errorInfo", chInfo);
                    outData = JsonConvert.SerializeObject(jsonobj);
                    return outData;
                }
                // Reached when content is present but the header code is not "0"; the server's
                // code is kept and the contact suffix is appended to its message.
                chInfo = chInfo + "，请重新操作，若还有问题请联系客服人员（" + telephonecall + "）处理！";
                jsonobj.Add("entname", "");
                jsonobj.Add("uniscid", "");
                jsonobj.Add("licencesn", "");
                jsonobj.Add("oper", "");
                jsonobj.Add("usertype", "");
                jsonobj.Add("errorCode", chnums);
                jsonobj.Add("errorInfo", chInfo);
                outData = JsonConvert.SerializeObject(jsonobj);
                return outData;
            }
            catch (Exception ex)
            {
                // The message includes the stack trace as well as the exception text, followed by
                // the contact suffix.
                string infotemp = "";
                infotemp += ex.Message;
                infotemp += ex.StackTrace;
                infotemp = infotemp + "请重新操作，若还有问题请联系客服人员（" + telephonecall + "）处理！";
                jsonobj.Add("entname", "");
                jsonobj.Add("uniscid", "");
                jsonobj.Add("licencesn", "");
                jsonobj.Add("oper", "");
                jsonobj.Add("usertype", "");
                jsonobj.Add("errorCode", "-1");
                jsonobj.Add("errorInfo", infotemp);
                outData = JsonConvert.SerializeObject(jsonobj);
                return outData;
            }
        }

        /// <summary>
        /// Returns the count from FormMain.getSealNum as a string under "sealnum". If
        /// i_sealfilePath does not exist, callopenfile is run on a separate thread to pick a file.
        /// openstate is reset to 0 first so a value left by an earlier call cannot end the wait.
        /// </summary>
        public string SOF_GetSealNum(string i_systemCode, string i_authCode, string i_sealfilePath)
        {
            string infoVal = "";
            JObject jsonobj = new JObject();
            try
            {
                openstate = 0;
                string sealimgpath1 = i_sealfilePath;
                if (!File.Exists(sealimgpath1))
                {
                    // The thread is set to single-threaded apartment, which Windows Forms dialogs
                    // need, and Join blocks until it finishes. The loop then relies on
                    // callopenfile having left openstate at 1, with the path in openfilename, or
                    // at 2; with any other value it keeps spinning.
                    Thread threadtest = new Thread(new ThreadStart(() => {
                        callopenfile();
                    }));
                    threadtest.SetApartmentState(ApartmentState.STA);
                    threadtest.Start();
                    threadtest.Join();
                    while (true)
                    {
                        if (openstate == 1)
                        {
                            sealimgpath1 = openfilename;
                            break;
                        }
                        if (openstate == 2)
                        {
                            sealimgpath1 = "";
                            break;
                        }
                    }
                }
                // A state of 2 returns -21 under a "sealpdfpath" key rather than "sealnum". When
                // the given path existed, openstate stays 0 and this is skipped.
                if (openstate == 2)
                {
                    jsonobj.Add("sealpdfpath", "");
                    jsonobj.Add("errorCode", "-21");
                    jsonobj.Add("errorInfo", "您手动点击了文件选择窗口的取消按钮，请重新操作，若还有问题请联系客服人员（" + telephonecall + "）处理！");
                    infoVal = JsonConvert.SerializeObject(jsonobj);

                    return infoVal;
                }

                // Covers both a path that existed from the start and a picked path; a picked path
                // that does not exist falls through to -29.
                if (File.Exists(sealimgpath1))
                {
                    // Resets attributes to Normal, clearing flags such as read-only or hidden,
                    // before FormMain opens the file.
                    File.SetAttributes(sealimgpath1, FileAttributes.Normal);
                    FormMain frm = new FormMain(sealimgpath1);
                    int sealnum = frm.getSealNum(sealimgpath1);
                    jsonobj.Add("sealnum", sealnum.ToString());
                    jsonobj.Add("errorCode", "0");
                    jsonobj.Add("errorInfo", "成功！");
                    infoVal = JsonConvert.SerializeObject(jsonobj);
                    return infoVal;
                }
                // A missing file reports sealnum "-1" with errorCode -29.
                jsonobj.Add("sealnum", "-1");
                jsonobj.Add("errorCode", "-29");
                jsonobj.Add("errorInfo", "文件不存在！");
                infoVal = JsonConvert.SerializeObject(jsonobj);
                return infoVal;
            }
            catch (Exception ex)
            {
                // The handler reports message and stack trace separated by newlines, with sealnum
                // "-1".
                string message = "";
                message = message + ex.Message + "\n";
                message = message + ex.StackTrace + "\n";
                jsonobj.Add("sealnum", "-1");
                jsonobj.Add("errorCode", "-1");
                jsonobj.Add("errorInfo", message);
                infoVal = JsonConvert.SerializeObject(jsonobj);
                return infoVal;
            }
        }

        /// <summary>
        /// Follows the same locate-or-pick flow as SOF_GetSealNum, then asks FormMain for the seal
        /// image. sealtype is passed both to the FormMain constructor and to getSealImg. The string
        /// from getSealImg is returned under "sealimg", and an empty result is treated as no seal
        /// found.
        /// </summary>
        public string SOF_GetPdfImg(string i_systemCode, string i_authCode, string i_sealfilePath, string sealtype)
        {
            string infoVal = "";
            JObject jsonobj = new JObject();
            try
            {
                // Reset so a state left by an earlier SOF_GetSealNum or SOF_GetPdfImg call cannot
                // end the wait below.
                openstate = 0;
                string sealimgpath1 = i_sealfilePath;
                if (!File.Exists(sealimgpath1))
                {
                    Thread threadtest = new Thread(new ThreadStart(() => {
                        callopenfile();
                    }));
                    // The thread runs callopenfile in single-threaded apartment and is joined. The
                    // loop then depends on openstate being 1, with the path in openfilename, or 2.
                    threadtest.SetApartmentState(ApartmentState.STA);
                    threadtest.Start();
                    threadtest.Join();
                    while (true)
                    {
                        if (openstate == 1)
                        {
                            sealimgpath1 = openfilename;
                            break;
                        }
                        if (openstate == 2)
                        {
                            sealimgpath1 = "";
                            break;
                        }
                    }
                }
                // Cancellation returns -21 under "sealpdfpath", the same shape as in
                // SOF_GetSealNum.
                if (openstate == 2)
                {
                    jsonobj.Add("sealpdfpath", "");
                    jsonobj.Add("errorCode", "-21");
                    jsonobj.Add("errorInfo", "您手动点击了文件选择窗口的取消按钮，请重新操作，若还有问题请联系客服人员（" + telephonecall + "）处理！");
                    infoVal = JsonConvert.SerializeObject(jsonobj);

                    return infoVal;
                }

                if (File.Exists(sealimgpath1))
                {
                    // Clears file attributes before FormMain reads the file, as in SOF_GetSealNum.
                    File.SetAttributes(sealimgpath1, FileAttributes.Normal);
                    FormMain frm = new FormMain(sealimgpath1, sealtype);
                    string declImage = frm.getSealImg(sealimgpath1,sealtype);
                    // An empty string from getSealImg becomes -65 with an empty "sealimg" value.
                    if (declImage == "")
                    {
                        jsonobj.Add("sealimg", declImage);
                        jsonobj.Add("errorCode", "-65");
                        jsonobj.Add("errorInfo", "文件中未找到签章图片");
                        infoVal = JsonConvert.SerializeObject(jsonobj);

                        return infoVal;
                    }
                    jsonobj.Add("sealimg", declImage);
                    jsonobj.Add("errorCode", "0");
                    jsonobj.Add("errorInfo", "成功！");
                    infoVal = JsonConvert.SerializeObject(jsonobj);
                    return infoVal;
                }
                // A missing file, given or picked, gives -29 with an empty image.
                jsonobj.Add("sealimg", "");
                jsonobj.Add("errorCode", "-29");
                jsonobj.Add("errorInfo", "文件不存在！");
                infoVal = JsonConvert.SerializeObject(jsonobj);
                return infoVal;
            }
            catch (Exception ex)
            {
                // Reports message and stack trace, with an empty "sealimg" to keep the response
                // shape.
                string message = "";
                message = message + ex.Message + "\n";
                message = message + ex.StackTrace + "\n";
                jsonobj.Add("sealimg", "");
                jsonobj.Add("errorCode", "-1");
                jsonobj.Add("errorInfo", message);
                infoVal = JsonConvert.SerializeObject(jsonobj);
                return infoVal;
            }
        }
    }
}
