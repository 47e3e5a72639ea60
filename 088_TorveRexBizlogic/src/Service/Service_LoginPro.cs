/*
 * Calls a remote REST service for sign-in, VIP entitlement, message and agreement lookups, and
 * builds signed single-sign-on links. Most requests take the same path: a string dictionary of
 * parameters is signed by GetSign, serialized to JSON and SM2-encrypted by GetData, POSTed, and
 * the JSON reply parsed. The useful payload is usually a JSON string nested under "result" and is
 * deserialized a second time. Do picks the parameter set from the "methodname" argument; on a full
 * login reply it copies user, VIP and enterprise data into loginEntity after CheckVipInfo has
 * rewritten the VIP fields. State is shared through the inherited _arguments, _client, _restUrl
 * and _exceptionInfo, and through the global TBContext, BasicDB and AdvanceTBGlobalInfo instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Entities;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.GMCryptoUti;

namespace TorveRex.Bizlogic.Service
{
    /// <summary>
    /// One instance serves one argument set: _arguments is read by Do and by most public methods,
    /// so callers fill it with the keys each method indexes before calling.
    /// </summary>
    public class Service_LoginPro : Service_Base
    {
        /// <summary>
        /// Backing store for loginEntity. Only the constructor replaces it; Do fills and flags the
        /// same object in place, so it shows the outcome of the latest Do call.
        /// </summary>
        private LoginEntity _loginentity;
        public LoginEntity loginEntity { get { return _loginentity; } private set { _loginentity = value; } }
        /// <summary>
        /// AppSecret is never sent. GetSign appends it to the string being hashed, so it only
        /// shapes the "sign" value.
        /// </summary>
        protected string AppKey;
        protected string AppSecret;
        protected string PlatFormCode;
        /// <summary>
        /// Public key string passed to SM2Utils.EncryptNew for every request body in GetData, and
        /// to Trip3DES when GetData writes request log lines.
        /// </summary>
        private string pubk;
        private string prik;

        public Service_LoginPro(Dictionary<string, Object> arguments)
            : base(arguments)
        {
            // Credentials and keys are fixed per instance here and are read by GetSign, GetData
            // and every request builder below.
            AppKey = "<APP_KEY>";
            AppSecret = "<APP_SECRET>";
            PlatFormCode = "<PLATFORM_CODE>";
            pubk = "<SM2_PUBLIC_KEY>";
            prik = "<SM2_PRIVATE_KEY>";
            // loginEntity starts empty, with IfLoginSuccess at its default, until Do writes a
            // result.
            loginEntity = new LoginEntity();
        }

        /// <summary>
        /// Returns true when there is nothing to do or the call succeeded, and false on a refusal,
        /// a server-reported failure, an empty reply or an exception. On failure,
        /// loginEntity.ErrorMsg carries the text to show.
        /// </summary>
        protected override bool Do()
        {
            // The base result is ignored; only _arguments and the other inherited fields set up
            // there are used afterwards.
            base.Do();
            // Requests of the older login interface (keys ServiceType/MethodName, sent by
            // ProLoginHelper) are not served here, and that sign-in service is not in the
            // repository: they are refused rather than counted as done.
            if (_arguments.ContainsKey("ServiceType"))
            {
                // The message reads "login service unavailable, please try again later". It goes
                // to _exceptionInfo for the caller to show.
                _exceptionInfo = "登录服务不可用，请稍后再试！";
                return false;
            }
            // Without "methodname" no request is made and the call counts as done.
            if (!_arguments.ContainsKey("methodname"))
            {
                return true;
            }
            // interfacename becomes the first path segment of the request URL, and methodname the
            // second (see GetData).
            string interfaceName = Convert.ToString(_arguments["interfacename"]);
            string methodName = Convert.ToString(_arguments["methodname"]);
            // deviceType only prefixes user-facing error texts; an empty value leaves them
            // unprefixed.
            string deviceType = _arguments.ContainsKey("deviceType") ? Convert.ToString(_arguments["deviceType"]) : "";
            // With NeedCheckLogin on, a CheckAndLogin request becomes JiaMiCheckAndLogin. That
            // changes the URL, the parameters (userguid, produceguid and deviceinfo instead of
            // certificate data) and the reply handling: the flag is checked and loginEntity is not
            // filled.
            if (BasicDB.Instance.NeedCheckLogin && methodName.Equals("CheckAndLogin"))
            {
                methodName = "JiaMi" + methodName;
            }
            // logparas stays empty for methods that do not set it, and GetData then writes no
            // request log lines.
            Dictionary<string, string> paras = new Dictionary<string, string>();
            Dictionary<string, string> logparas = new Dictionary<string, string>();
            Dictionary<string, Object> results = null;

            try
            {
                // Each case reads the _arguments keys it needs with the indexer; a missing key
                // throws and lands in the catch block below as a connection-style failure.
                switch (methodName)
                {
                    // Parameter set with userguid and usertype. The reply is judged only by its
                    // "flag" for getCP_BasicInfo, while getHomeInfoPro goes through the full login
                    // parsing below.
                    case "getHomeInfoPro":
                    case "getCP_BasicInfo":
                        paras = new Dictionary<string, string>()
                      {
                                          { "appkey", AppKey },
                                          { "time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") },
                                          { "platformcode", PlatFormCode },
                                          { "userguid", Convert.ToString(_arguments["userguid"])},
                                          { "usertype", Convert.ToString(_arguments["usertype"])}
                      };
                        logparas = new Dictionary<string, string>
                     {
                        {"userguid", Convert.ToString(_arguments["userguid"])},
                     };
                        break;

                    case "getAreaInfo":
                    case "JiaMiCheckAndLogin":
                        // In "home" mode produceguid gets a trailing comma, e.g. BQ_ProductGuid
                        // "P1" is sent as "P1,". CheckVipInfo looks for the same "P1," form inside
                        // subitems.
                        paras = new Dictionary<string, string>()
                      {
                                          { "appkey", AppKey },
                                          { "time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") },
                                          { "platformcode", PlatFormCode },
                                          { "userguid", Convert.ToString(_arguments["userguid"])},
                                          { "produceguid", BasicDB.Instance.FrmHomeType == "home" ? BasicDB.Instance.BQ_ProductGuid + "," : BasicDB.Instance.BQ_ProductGuid },
                                          { "deviceinfo" , ComFunction.GetCLSIDInfo() }
                      };
                        logparas = new Dictionary<string, string>
                     {
                        {"userguid", Convert.ToString(_arguments["userguid"])},
                     };
                        break;
                    case "getUserVIPInfo":
                        // xiaqucode comes from BasicDB.ZhQ_Guid rather than from _arguments.
                        paras = new Dictionary<string, string>()
                      {
                                          { "appkey", AppKey },
                                          { "time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") },
                                          { "platformcode", PlatFormCode },
                                          { "xiaqucode", BasicDB.Instance.ZhQ_Guid},
                                          { "danweiguid", Convert.ToString(_arguments["danweiguid"])},
                                          { "usertype", Convert.ToString(_arguments["usertype"])}
                      };
                        break;
                    case "getNewHomeInfo":
                        // The certificate and area fields come from _arguments, while produceguid
                        // and deviceinfo are built as in getAreaInfo. A success reply is parsed as
                        // a full login.
                        paras = new Dictionary<string, string>()
                      {
                                          { "appkey", AppKey },
                                          { "time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") },
                                          { "platformcode", PlatFormCode },
                                          { "usercert", Convert.ToString(_arguments["usercert"]) },
                                          { "usertype", Convert.ToString(_arguments["usertype"])},
                                          { "areacode", Convert.ToString(_arguments["areacode"])},
                                          { "operatorname", Convert.ToString(_arguments["operatorname"]) },
                                          { "produceguid", BasicDB.Instance.FrmHomeType == "home" ? BasicDB.Instance.BQ_ProductGuid + "," : BasicDB.Instance.BQ_ProductGuid },
                                          { "deviceinfo" , ComFunction.GetCLSIDInfo() }
                      };
                        break;
                    case "sendUserCAData":
                    case "CheckAndLogin":
                        // The certificate-based login, without the device and product fields. A
                        // success reply is parsed as a full login.
                        paras = new Dictionary<string, string>()
                      {
                            { "appkey", AppKey },
                            { "time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") },
                            { "platformcode", PlatFormCode },
                            { "usercert", Convert.ToString(_arguments["usercert"]) },
                            { "usertype", Convert.ToString(_arguments["usertype"])},
                            { "areacode", Convert.ToString(_arguments["areacode"])},
                            { "operatorname", Convert.ToString(_arguments["operatorname"]) },
                            { "vipcode", Convert.ToString(_arguments["vipcode"]) },
                            { "xiaquname",  Convert.ToString(_arguments["xiaquname"]) }
                      };
                        break;
                    case "getCSISOperatorPro":
                        // The same request as GetRandomCsisOperator; here the chosen record is
                        // also stored on the global user.
                        paras = new Dictionary<string, string>()
                      {
                                          { "appkey", AppKey },
                                          { "time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") },
                                          { "platformcode", PlatFormCode },
                                          { "createtime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") },
                                          { "xiaqucode", Convert.ToString(_arguments["xiaqucode"]) }
                      };
                        logparas = new Dictionary<string, string>
                     {
                        { "createtime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") },
                        { "xiaqucode", Convert.ToString(_arguments["xiaqucode"]) }
                    };
                        break;
                    default:
                        // Unknown method names make no request and report success.
                        return true;
                }

                // The sign is computed before "sign" is added, so the signed string never contains
                // its own value; logparas is not signed.
                paras.Add("sign", GetSign(paras));
                // GetData returns an empty dictionary on any transport or parsing failure, which
                // is what the Count check tests.
                results = GetData(interfaceName, methodName, paras, logparas);
                if (results.Count > 0)
                {
                    // Only the top-level "status" decides success; "result" holds a JSON string
                    // that each branch deserializes again.
                    if (results["status"].ToString() == "success")
                    {
                        if (methodName == "getUserVIPInfo" || methodName == "getAreaInfo" || methodName == "getCP_BasicInfo")
                        {
                            // These methods succeed only when the nested flag is exactly "1"; any
                            // other flag returns false with loginEntity untouched.
                            return JSONHelper.DeserializeObject<Dictionary<string, Object>>((results["result"].ToString()))["flag"].ToString() == "1" ? true : false;
                        }
                        else if (methodName == "JiaMiCheckAndLogin")
                        {
                            Dictionary<string, Object> cus = JSONHelper.DeserializeObject<Dictionary<string, Object>>((results["result"].ToString()));
                            // For the session check, flag "1" and flag "5" both mean failure;
                            // every other flag value means the session is still valid.
                            if (cus["flag"].ToString() == "1")
                            {
                                return false;
                            }
                            if (cus["flag"].ToString() == "5")
                            {
                                return false;
                            }
                            return true;
                        }
                        else if (methodName == "getCSISOperatorPro")
                        {
                            // "csis" is a JSON string holding a list, so it is deserialized twice.
                            // An empty list gives null, and that null is still stored.
                            CSInfo cs = JSONHelper.DeserializeObject<List<CSInfo>>(JSONHelper.DeserializeObject<Dictionary<string, Object>>(results["result"].ToString())["csis"].ToString()).FirstOrDefault();
                            AdvanceTBGlobalInfo.gUser.CSInfo = cs;
                            return true;
                        }
                        // Full login: "result" must hold "basic", "asset" and "addcompany", each a
                        // JSON string. A missing key throws into the catch block.
                        Dictionary<string, Object> custom = JSONHelper.DeserializeObject<Dictionary<string, Object>>((results["result"].ToString()));
                        var basic = JSONHelper.DeserializeObject<LoginResultBasic>((custom["basic"].ToString()));
                        var asset = JSONHelper.DeserializeObject<List<LoginResultAsset>>((custom["asset"].ToString()));

                        // Must run before the copy below, because it overwrites IsVIP, ExpireDate,
                        // IfAllAreasVIP, UserVipAreaList and the Jct fields on basic.
                        CheckVipInfo(basic, asset);
                        // The ticket is only replaced when the reply carries a non-empty one, so a
                        // ticket from an earlier login on the same loginEntity survives otherwise.
                        if (custom.ContainsKey("tbportalappticket") && !String.IsNullOrEmpty(Convert.ToString(custom["tbportalappticket"])))
                        {
                            loginEntity.Ticket = Convert.ToString(custom["tbportalappticket"]);
                        }
                        loginEntity.UserGuid = basic.userguid;
                        loginEntity.Password = basic.password;
                        loginEntity.CompanyName = basic.danweiname;
                        loginEntity.BQCompanyName = basic.Company;
                        loginEntity.BQCompanyConfirm = (basic.IsConfirmCompany == "1");
                        loginEntity.CSCompanyGuid = basic.cscompanyguid;
                        loginEntity.DanWeiGuid = basic.danweiguid;
                        // Falls back to the phone number when username is null or empty.
                        loginEntity.UserName = String.IsNullOrEmpty(basic.username) ? basic.phone : basic.username;
                        loginEntity.UserPhone = basic.phone;
                        // Absolute "http…" URLs are kept; anything else is treated as relative and
                        // prefixed with BQ_Url, e.g. "/img/a.png" becomes BQ_Url + "/img/a.png".
                        loginEntity.HeadPicUrl = basic.headpicurl.StartsWith("http") ? basic.headpicurl : BasicDB.Instance.BQ_Url + basic.headpicurl;
                        loginEntity.isVip = basic.IsVIP == "1";
                        loginEntity.VipCode = basic.tbfwvipno;
                        // An empty string goes through Convert.ToDateTime(null), which yields
                        // DateTime.MinValue; any other text must parse as a date or the catch
                        // block runs.
                        loginEntity.ExpireDate = (basic.ExpireDate == "" ? Convert.ToDateTime(null) : Convert.ToDateTime(basic.ExpireDate));
                        loginEntity.Password = basic.password;
                        loginEntity.IfLoginSuccess = true;
                        loginEntity.IfAllAreasVIP = basic.IfAllAreasVIP;
                        // basic.UserVipAreaList is set whenever CheckVipInfo saw a "vipproduct"
                        // asset. The list below is rebuilt from the global product catalogue and
                        // not from that list's own entries.
                        if (BasicDB.Instance.IfLightPro && basic.UserVipAreaList != null)
                        {
                            List<LoginVipArea> oarealist = new List<LoginVipArea>();

                            // One entry per catalogue product; products without a matching
                            // SubItemCode keep LoginVipArea's default ExpireDate.
                            foreach (VipProductInfo vp in TBContext.Instance.AllVipProduct)
                            {
                                LoginVipArea la = new LoginVipArea();
                                la.AreaName = vp.ProductName;
                                la.SubItemCode = vp.ProductCode;

                                // Exists then Find locate the same first match, so with duplicate
                                // SubItemCodes only the first entry's date is used.
                                if (basic.UserVipAreaList.Exists(p => p.SubItemCode == vp.ProductCode))
                                {
                                    la.ExpireDate = basic.UserVipAreaList.Find(p => p.SubItemCode == vp.ProductCode).ExpireDate;
                                }

                                oarealist.Add(la);
                            }

                            // Sorted by expiry first, with the area name breaking ties between
                            // equal dates.
                            oarealist = oarealist.OrderBy(p => p.ExpireDate).ThenBy(p => p.AreaName).ToList();

                            loginEntity.UserVipAreaList = oarealist;
                        }
                        var addcompany = JSONHelper.DeserializeObject<List<EnterpriseEntity>>(custom["addcompany"].ToString());
                        // Only companies with both isuse and auditstatus equal to "1" are kept.
                        addcompany = addcompany.FindAll(p => (p.isuse == "1") && p.auditstatus == "1");
                        // The display text is "legal representative" for stafftype "1" and
                        // "handling agent" for every other value, null included.
                        addcompany.ForEach(p => { if (p.stafftype == "1") { p.stafftypetext = "企业法人"; } else { p.stafftypetext = "企业经办"; } });
                        loginEntity.enterprise = addcompany;
                        return true;
                    }
                    else
                    {
                        // The server answered but refused; its "message" becomes the error shown.
                        // The signed parameters are logged for diagnosis.
                        loginEntity.IfLoginSuccess = false;
                        loginEntity.ErrorMsg = results["message"].ToString();
                        Golobal.Log.Error(methodName + "失败 入参：" + String.Join("|", paras.Select(p => p.Key + "=" + p.Value)));
                        Golobal.Log.Error(results["message"].ToString());
                        return false;
                    }
                }
                else
                {
                    // An empty reply only overwrites loginEntity when no earlier step has put a
                    // message into _exceptionInfo.
                    if (String.IsNullOrEmpty(_exceptionInfo))
                    {
                        loginEntity.IfLoginSuccess = false;
                        loginEntity.ErrorMsg = deviceType + "数据获取失败";
                        Golobal.Log.Error(methodName + "失败 入参：" + String.Join("|", paras.Select(p => p.Key + "=" + p.Value)));
                        Golobal.Log.Error(results["message"].ToString());
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                // Builds a diagnostic dump of the parameters and of whatever reply was received;
                // each reply value is stringified under its own try, so one bad value cannot abort
                // the logging.
                string strpara = paras == null ? "" : String.Join("|", paras.Select(p => p.Key + "=" + p.Value));
                string strresult = "返回结果：";
                if (results != null && results.Count > 0)
                {
                    strresult += String.Join("|", results.Select(p =>
                    {
                        try
                        {
                            return p.Key + "=" + (p.Value?.ToString() ?? "");
                        }
                        catch
                        {
                            return p.Key + "=(error)";
                        }
                    }));
                }
                else
                {
                    strresult += "(results为空)";
                }
                Golobal.Log.Error(methodName + "失败 入参：" + strpara);
                Golobal.Log.Error(strresult);
                Golobal.Log.Error("异常信息：" + ex.Message + Environment.NewLine + ex.StackTrace);
                // Any exception, including missing keys or malformed JSON, marks the login
                // interface as failed globally.
                TBContext.Instance.LoginInterfaceFail = true;
                loginEntity.IfLoginSuccess = false;
                // Messages containing the "failed to connect to remote server" or "receive error"
                // phrases are shown with those phrases removed; all other exceptions get the
                // generic "server connection failed, check the network" text with the deviceType
                // prefix.
                if (ex.Message.Contains("连接远程服务器失败") || ex.Message.Contains("接收错误"))
                {
                    loginEntity.ErrorMsg = ex.Message.Replace("连接远程服务器失败", "").Replace("接收错误", "");
                }
                else
                {
                    loginEntity.ErrorMsg = deviceType + "服务器连接失败，请检查网络是否正常";
                }
                return false;
            }
        }
        /// <summary>
        /// Derives VIP status from the asset list by rewriting fields on basic and updating
        /// ExpireDate on the products in TBContext.Instance.AllVipProduct. Later subitems overwrite
        /// what earlier ones set, so the last match wins.
        /// </summary>
        public virtual void CheckVipInfo(LoginResultBasic basic, List<LoginResultAsset> asset)
        {
            // An empty product guid switches to the third branch below, where any in-use subitem
            // counts.
            string productGuid = TorveRex.Bizlogic.@global.BasicDB.Instance.BQ_ProductGuid;
            // Clears every catalogue expiry first, so products the current reply does not mention
            // end up with no date.
            TBContext.Instance.AllVipProduct?.ForEach(f => f.ExpireDate = null);

            foreach (LoginResultAsset a in asset)
            {
                // "vipproduct" and "momeybag" are the only asset types read; all others are
                // skipped.
                if (a.assettype == "vipproduct")
                {
                    List<LoginVipArea> oarealist = new List<LoginVipArea>();
                    // dtNow comes from SystemHelper.NowTime, not DateTime.Now, and every expiry
                    // here is compared with it.
                    DateTime dtNow = new SystemHelper().NowTime();
                    foreach (var s in a.subitemlist)
                    {
                        // Light, home-mode subitems look like "<guid>,…|<area>,<area>". Each area
                        // code after the '|' is matched against the DQList of the "gz_" catalogue
                        // products.
                        if (BasicDB.Instance.IfLightPro && BasicDB.Instance.FrmHomeType == "home" && s.subitem.Contains(BasicDB.Instance.BQ_ProductGuid + ","))
                        {
                            // Example: subitem "P1,|33,44" gives items "33" and "44". A subitem
                            // without '|' throws IndexOutOfRange, which propagates to Do's catch
                            // block.
                            string[] arrsubitem = s.subitem.Split('|')[1].Split(',');
                            for (int j = 0; j < arrsubitem.Length; j++)
                            {
                                string item = arrsubitem[j];
                                // Every "gz_" product whose DQList contains the area takes this
                                // subitem's expiry; expiredate must parse as a date.
                                TBContext.Instance.AllVipProduct.FindAll(p => p.ProductCode.StartsWith("gz_") && p.DQList.Contains(item)).ForEach(f => f.ExpireDate = Convert.ToDateTime(s.expiredate));
                                // Products already expired relative to dtNow are cleared again.
                                // Null dates compare false and stay null.
                                TBContext.Instance.AllVipProduct.FindAll(p => p.ExpireDate < dtNow).ForEach(f => f.ExpireDate = null);
                            }
                        }
                        else if (s.isuse == "1" && !string.IsNullOrEmpty(productGuid) && s.subitem == productGuid)
                        {
                            // An in-use subitem equal to the product guid makes the user VIP. An
                            // empty expiredate leaves IsVIP at "1", meaning no end date; a date in
                            // the past turns it to "0".
                            basic.IsVIP = "1";
                            basic.ExpireDate = s.expiredate;
                            if (!String.IsNullOrEmpty(s.expiredate))
                            {
                                basic.IsVIP = Convert.ToDateTime(s.expiredate) > dtNow ? "1" : "0";
                            }
                            // Whole-product VIP status is copied into IfAllAreasVIP.
                            basic.IfAllAreasVIP = basic.IsVIP == "1";
                        }
                        else if (s.isuse == "1" && string.IsNullOrEmpty(productGuid))
                        {
                            // Same rule as above when no product guid is configured: the last
                            // in-use subitem decides.
                            basic.IsVIP = "1";
                            basic.ExpireDate = s.expiredate;
                            if (!String.IsNullOrEmpty(s.expiredate))
                            {
                                basic.IsVIP = Convert.ToDateTime(s.expiredate) > dtNow ? "1" : "0";
                            }
                            basic.IfAllAreasVIP = basic.IsVIP == "1";
                        }
                    }
                    // Replaces basic.UserVipAreaList with the list built in this block, which
                    // stays empty because nothing is added to it.
                    basic.UserVipAreaList = oarealist;
                }
                else if (a.assettype == "momeybag")
                {
                    // Any in-use entry sets JctVIP to "1" with its expiry. Nothing here resets
                    // JctVIP, so it keeps whatever the reply already carried when no entry is in
                    // use.
                    foreach (var s in a.subitemlist)
                    {
                        if (s.isuse == "1")
                        {
                            basic.JctVIP = "1";
                            basic.JctExpireDate = s.expiredate;
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Sends one signed request and returns the reply as a dictionary, or an empty dictionary
        /// on any failure, so callers only have to test Count.
        /// </summary>
        protected Dictionary<string, Object> GetData(string interfaceName, string methodName, Dictionary<string, string> paras,
             Dictionary<string, string> LogParas = null)
        {
            // The URL is _restUrl followed by "<interfaceName>/<methodName>", with no separator
            // added before interfaceName.
            string interfaceUrl = _restUrl + interfaceName + "/" + methodName;
            try
            {
                string strPostData = JsonConvert.SerializeObject(paras);
                // The whole JSON body, sign included, is encrypted with pubk, and the encrypted
                // text is what gets posted.
                strPostData = SM2Utils.EncryptNew(strPostData, pubk);
                // Request logging happens only for a non-empty LogParas. URL and logged parameters
                // are written in Trip3DES-encrypted form, never as plain text.
                if (LogParas != null && LogParas.Count > 0)
                {
                    string logurl = new Trip3DES().EncryptString(interfaceUrl, pubk);
                    Golobal.Log.Info("请求协议社会地址:" + logurl);
                    string logdata = JSONHelper.JsonSerializer(LogParas);
                    logurl = new Trip3DES().EncryptString(logdata, pubk);
                    Golobal.Log.Info("请求协议社会参数:" + logurl);
                }
                // The POST is made on the inherited _client, which must be non-null here;
                // otherwise the generic catch below returns an empty result.
                string result = _client.UploadString(interfaceUrl, "POST", strPostData);//http请求
                // The client is disposed and set to null after one successful request, so another
                // GetData on the same instance needs a new _client assigned first.
                _client.Dispose();
                _client = null;
                // A successful round trip clears the global failure flag that Do's catch block and
                // IsServerDownException set.
                TBContext.Instance.LoginInterfaceFail = false;
                return JsonConvert.DeserializeObject<Dictionary<string, Object>>(result);
            }
            catch (WebException webEx)
            {
                // Only logging differs between statuses; every WebException ends with an empty
                // result.
                switch (webEx.Status)
                {
                    case WebExceptionStatus.NameResolutionFailure:
                    case WebExceptionStatus.ConnectFailure:
                        Golobal.Log.Error("请求接口地址:" + interfaceUrl + " 连接失败 " + webEx.Message);
                        break;
                    // For HTTP errors both the numeric and the named status are logged, e.g. 404
                    // and NotFound.
                    case WebExceptionStatus.ProtocolError:
                        HttpWebResponse errorResponse = webEx.Response as HttpWebResponse;
                        if (errorResponse != null)
                        {
                            Golobal.Log.Error(string.Format("请求接口地址:{0} 失败 状态码:{1} 状态码信息{2}", interfaceUrl, (int)errorResponse.StatusCode, errorResponse.StatusCode));
                        }
                        break;
                    case WebExceptionStatus.Timeout:
                        Golobal.Log.Error("请求超时 接口地址:" + interfaceUrl);
                        break;
                    default:
                        Golobal.Log.Error(string.Format("请求接口地址:{0} 失败 Webstatus:{1} 错误信息:{2}", interfaceUrl, webEx.Status, webEx.Message));
                        break;
                }
                // Name-resolution and HTTP protocol errors do not raise the global failure flag;
                // only the statuses in IsServerDownException do.
                if (IsServerDownException(webEx))
                {
                    Golobal.Log.Error("服务器无法访问");
                    TBContext.Instance.LoginInterfaceFail = true;
                }
                return new Dictionary<string, Object>();
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("请求接口地址:" + interfaceUrl + "失败 " + ex.Message + Environment.NewLine + ex.StackTrace);
                // Non-web failures, such as encryption errors or a reply that is not a JSON
                // object, also return an empty dictionary.
                return new Dictionary<string, Object>();
            }
        }

        /// <summary>
        /// True for connect failure, timeout, receive failure and closed connection; these are the
        /// cases treated as the server being unreachable.
        /// </summary>
        private bool IsServerDownException(WebException ex)
        {
            return ex.Status == WebExceptionStatus.ConnectFailure
                || ex.Status == WebExceptionStatus.Timeout
                || ex.Status == WebExceptionStatus.ReceiveFailure
                || ex.Status == WebExceptionStatus.ConnectionClosed;
        }

        /// <summary>
        /// Builds the request signature as 64 lowercase hex characters from a 256-bit SM3 digest.
        /// Call it before adding "sign" to the map.
        /// </summary>
        protected string GetSign(Dictionary<string, string> paramsMap)
        {
            // Example: {time:"t", appkey:"a"} becomes "appkey=a|time=t" after the ordinal key
            // sort.
            string wait_sign = convertTreeMap2String(paramsMap, "|");
            // Continuing the example, the hashed text is "appkey=a|time=t|" followed by AppSecret,
            // encoded as UTF-8.
            wait_sign = wait_sign + "|" + AppSecret;
            byte[] hashString1 = SM3Hash(System.Text.Encoding.UTF8.GetBytes(wait_sign));
            StringBuilder sb = new StringBuilder();
            // Each byte becomes two hex characters, so leading zeros are kept (0x05 gives "05").
            foreach (byte v in hashString1)
            {
                sb.Append(byteToHexString(v));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Maps a byte to two lowercase hex digits, high nibble first: 0xAB gives "ab".
        /// </summary>
        public static string byteToHexString(byte ib)//二进制转16进制函数
        {
            char[] Digit = new char[] { '0', '1', '2', '3', '4', '5',
                                     '6', '7', '8', '9', 'a', 'b',
                                     'c', 'd', 'e', 'f' };//16进制字符表
            char[] ob = new char[2];
            // Shifting right by 4 and masking with 0x0F yields the high nibble, e.g. 0xAB gives
            // 10, which is 'a'.
            ob[0] = Digit[(ib >> 4) & 0X0F];//输出转换后值的16进制字符串形式的第一个字符
            ob[1] = Digit[ib & 0X0F];//输出转换后值的16进制字符串形式的第二个字符
            return new String(ob);//输出值转换后的16进制字符串
        }

        /// <summary>
        /// Joins "key=value" pairs in AsciiDictionary's order, linkStr only between pairs. An empty
        /// map gives "", and null values come out as "key=".
        /// </summary>
        public static string convertTreeMap2String(Dictionary<string, string> treemap, string linkStr)//把有序集合中的内容追加到一个字符串后面
        {
            string str = "";
            // Reads entries in the enumeration order of the freshly built dictionary, which for a
            // Dictionary with no removals follows insertion order, i.e. the sorted key order.
            foreach (var item in AsciiDictionary(treemap))
            {
                string key = item.Key;
                string value = item.Value;
                if (str != "")
                {
                    str = str + linkStr + key + "=" + value;
                }
                else
                {
                    str = str + key + "=" + value;
                }
            }
            return str;
        }

        /// <summary>
        /// Hashes the whole buffer in one BlockUpdate and returns a new array sized by
        /// GetDigestSize.
        /// </summary>
        public static byte[] SM3Hash(byte[] srcData)
        {
            SM3Digest digest = new SM3Digest();
            digest.BlockUpdate(srcData, 0, srcData.Length);
            byte[] hash = new byte[digest.GetDigestSize()];
            digest.DoFinal(hash, 0);
            return hash;
        }
        /// <summary>
        /// Copies the map with keys inserted in ordinal (byte-wise) order, so uppercase keys sort
        /// before lowercase: "Zeta" comes before "alpha".
        /// </summary>
        public static Dictionary<string, string> AsciiDictionary(Dictionary<string, string> sArray)
        {
            Dictionary<string, string> tempArray = new Dictionary<string, string>();
            string[] arrKeys = sArray.Keys.ToArray();
            Array.Sort(arrKeys, String.CompareOrdinal);
            foreach (string key in arrKeys)
            {
                string val = sArray[key];
                tempArray.Add(key, val);
            }
            return tempArray;
        }

        #region 该系统登录状态
        /// <summary>
        /// 检查登录该系统的SAAS账户在线状态
        /// </summary>
        /// <param name="status">0离线 1在线</param>
        public bool CheckLoginStatus(ref string status, ref string RtnMsg)
        {
            // No request is made unless a user is logged in and the interface is not marked
            // failed; status and RtnMsg are then left untouched.
            if (AdvanceTBGlobalInfo.gUser == null || !AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                return false;
            }
            // This is TBContext.IfInterfaceFail, a different flag from the LoginInterfaceFail that
            // GetData and Do set.
            if (TBContext.Instance.IfInterfaceFail)
            {
                return false;
            }
            string usertoken = "";
            string interfacename = "JiaMiCheckAndLogin";
            try
            {
                usertoken = Convert.ToString(_arguments["userguid"]);
                // The "interfacename" argument supplies the URL path segment, although the local
                // is called platformcode.
                string platformcode = Convert.ToString(_arguments["interfacename"]);
                Dictionary<string, string> paras = new Dictionary<string, string>()
                      {
                            { "appkey", AppKey },
                            { "time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") },
                            { "platformcode", PlatFormCode },
                            { "userguid", usertoken },
                            { "produceguid", BasicDB.Instance.FrmHomeType == "home" ? BasicDB.Instance.BQ_ProductGuid + "," : BasicDB.Instance.BQ_ProductGuid },
                            { "deviceinfo" , ComFunction.GetCLSIDInfo() }
                      };
                paras.Add("sign", GetSign(paras));
                // No log parameters are passed, so this periodic check writes no request log
                // lines.
                Dictionary<string, Object> results = GetData(platformcode, interfacename, paras, null);
                if (results.Count > 0)
                {
                    Dictionary<string, Object> custom = JSONHelper.DeserializeObject<Dictionary<string, Object>>((results["result"].ToString()));
                    // status receives the raw flag; only "1", reported for a login elsewhere,
                    // produces the forced-offline message in RtnMsg.
                    status = custom["flag"].ToString();
                    if (status == "1")
                        RtnMsg = "检测到您在别的地方登录该系统,您被强行踢下线,当前免登陆操作功能将中断,请退出系统重新登录!";
                }
                // The result depends on RtnMsg as a whole, including what the caller passed in;
                // when the caller starts with "", true means the forced-offline message was set.
                return RtnMsg != "";
            }
            catch (Exception ex)
            {
                // Failures report status "0" and false.
                status = "0";
                Golobal.Log.Error("接口名:JiaMiCheckAndLogin入参：" + usertoken + "\r\n" + ex.Message.ToString());
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Builds a signed portal link for TargetUrl, or returns TargetUrl unchanged when no user
        /// or user guid is available.
        /// </summary>
        public string GetBQUrl(string TargetUrl)
        {
            if (AdvanceTBGlobalInfo.gUser == null)
            {
                return TargetUrl;
            }
            string usertoken = AdvanceTBGlobalInfo.gUser.UserGuid;
            if (string.IsNullOrEmpty(usertoken))
            {
                return TargetUrl;
            }
            // Unlike the POST requests, time here is UTC milliseconds, and the same value goes
            // into the sign and into the timestamp parameter.
            long utctime = ComFunction.GetUTCTime_ms();
            // The signature covers the raw TargetUrl, while the query string carries the
            // URL-encoded copy under the name targeturl.
            string url = System.Web.HttpUtility.UrlEncode(TargetUrl);
            Dictionary<string, string> paras = new Dictionary<string, string>()
                      {
                        {"appkey",AppKey},
                        {"time",utctime.ToString()},
                        {"platformcode",PlatFormCode},
                        {"userguid",usertoken },
                        {"forwardurl",TargetUrl},
                      };
            string sign = GetSign(paras);
            // The signed time and forwardurl are sent as timestamp and targeturl, so the receiver
            // must map these names back to verify the sign.
            return BasicDB.Instance.BQ_RestUrl + "interface/getBQUrl?appkey=" + AppKey + "&timestamp=" + utctime.ToString()
                + "&platformcode=" + PlatFormCode + "&userguid=" + usertoken + "&targeturl=" + url + "&sign=" + sign;
        }

        /// <summary>
        /// Builds a quick-login link. It falls back to the plain TargetUrl without a logged-in user
        /// or user guid.
        /// </summary>
        public string ApiAutoLoginUrl(string TargetUrl, string DanWeiGuid = "")
        {
            if (AdvanceTBGlobalInfo.gUser == null)
            {
                return TargetUrl;
            }
            string usertoken = AdvanceTBGlobalInfo.gUser.UserGuid;
            if (string.IsNullOrEmpty(usertoken))
            {
                return TargetUrl;
            }
            string url = System.Web.HttpUtility.UrlEncode(TargetUrl);
            // Unit guid precedence: the explicit argument, then the current enterprise's
            // danweiguid, then the user's own DanWeiGuid.
            if (string.IsNullOrEmpty(DanWeiGuid) && AdvanceTBGlobalInfo.gUser.nowEnterprise != null)
            {
                DanWeiGuid = AdvanceTBGlobalInfo.gUser.nowEnterprise.danweiguid;
            }
            if (string.IsNullOrEmpty(DanWeiGuid))
            {
                DanWeiGuid = AdvanceTBGlobalInfo.gUser.DanWeiGuid;
            }
            long utctime = ComFunction.GetUTCTime_ms();
            // platformcode and danweiguid are not signed here; only appkey, time, userguid and
            // forwardurl are.
            Dictionary<string, string> paras = new Dictionary<string, string>()
                      {
                        {"appkey",AppKey},
                        {"time",utctime.ToString()},
                        {"userguid",usertoken },
                        {"forwardurl",TargetUrl},
                      };
            string sign = GetSign(paras);
            // A '/' is inserted between Api_AutoLoginUrl and "quicklogin", and the sign travels as
            // "signkey" with the UTC-millisecond timestamp.
            return String.Format("{5}/quicklogin?appkey={0}&userguid={1}&danweiguid={6}&ForwardPage={2}&signkey={3}&timestamp={4}",
                AppKey, usertoken, url, sign, utctime, BasicDB.Instance.Api_AutoLoginUrl, DanWeiGuid);
        }

        #region 根据区域Code获取当前区域随机一个CS
        /// <summary>
        /// 根据区域Code获取当前区域随机一个CS
        /// </summary>
        /// <param name="XiaQuCode"></param>
        /// <returns></returns>
        public CSInfo GetRandomCsisOperator(string XiaQuCode)
        {
            // Returns the first CSIS record from the reply; null means no record, an empty reply
            // or any exception, and the reply's "status" is not checked.
            string interfacename = "getCSISOperatorPro";
            try
            {
                // The path segment here is fixed rather than taken from _arguments, as in the
                // other helper requests below.
                string platformcode = "JTTBSERVICE";
                Dictionary<string, string> paras = new Dictionary<string, string>()
                      {
                            { "appkey", AppKey },
                            { "time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") },
                            { "platformcode", PlatFormCode },
                            { "createtime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") },
                            { "xiaqucode", XiaQuCode }
                      };
                paras.Add("sign", GetSign(paras));
                // Only createtime and xiaqucode are logged, never the signed set.
                Dictionary<string, string> paras1 = new Dictionary<string, string>()
                      {

                            { "createtime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") },
                            { "xiaqucode", XiaQuCode }
                      };
                Dictionary<string, Object> results = GetData(platformcode, interfacename, paras, paras1);
                if (results.Count > 0)
                {

                    return JSONHelper.DeserializeObject<List<CSInfo>>(JSONHelper.DeserializeObject<Dictionary<string, Object>>(results["result"].ToString())["csis"].ToString()).FirstOrDefault();
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
        #region 根据地区获取协议数据
        /// <summary>
        /// Deserialization target for one area's agreement record; the field names match the JSON
        /// keys returned by GetSpecialareaprotocalllist.
        /// </summary>
        public class ProtocolInfo
        {
            public string AreaName; //区域名
            public string privacyprotocalname; //公民个人隐私保护  协议名称
            public string privacyprotocalguid; //协议guid  
            public string privacyprotocalcontent; // 协议html
            public string userprotocalname; //网站用户服务协议  协议名称
            public string userprotocalcontent; //协议html
            public string rowguid;
            public string areacode;
            public string xiaqucode;
            public string xiaquname;
        }
        /// <summary>
        /// 获取指定区域的授权书内容
        /// </summary>
        /// <param name="ZQCode">区域Code</param>
        /// <param name="ZQName">区域Name 为空取主节点配置数据</param>
        /// <param name="PType">隐私协议u:用户，p:个人</param>
        /// <returns></returns>
        public String GetSpecialAreaProtocolContent(string ZQCode, string ZQName, string PType = "u")
        {
            // Only the first record is used; "" comes back when the lookup fails or returns no
            // records.
            List<ProtocolInfo> pi = GetSpecialareaprotocalllist(ZQCode, ZQName);
            if (pi == null || pi.Count == 0)
            {
                return "";
            }
            ProtocolInfo p = pi.FirstOrDefault();
            // "u" selects the user service agreement; any other PType selects the privacy
            // agreement.
            if (PType == "u")
            {
                return p.userprotocalcontent;
            }
            else
            {
                return p.privacyprotocalcontent;
            }

        }

        /// <summary>
        /// Returns the area's agreement records, or null on an empty reply or any failure.
        /// </summary>
        public List<ProtocolInfo> GetSpecialareaprotocalllist(string ZQCode, string ZQName)
        {
            string interfacename = "GetSpecialareaprotocalllist";
            try
            {
                string platformcode = "JTTBSERVICE";
                // This request carries no platformcode and sends areacode as an empty string; both
                // are still part of the signed set.
                Dictionary<string, string> paras = new Dictionary<string, string>()
                      {
                            { "appkey", AppKey },
                            { "time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") },
                            { "xiaquname", ZQName },
                            { "xiaqucode", ZQCode },
                            { "areacode", "" }
                      };
                paras.Add("sign", GetSign(paras));
                Dictionary<string, string> paras1 = new Dictionary<string, string>()
                      {

                           { "xiaquname", ZQName },
                            { "xiaqucode", ZQCode }
                      };
                Dictionary<string, Object> results = GetData(platformcode, interfacename, paras, paras1);
                if (results.Count > 0)
                {
                    // The list sits two levels deep: the reply's "result" is a JSON string whose
                    // own "result" holds the records.
                    return JSONHelper.DeserializeObject<List<ProtocolInfo>>(JSONHelper.DeserializeObject<Dictionary<string, Object>>(results["result"].ToString())["result"].ToString());

                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }


        #endregion
        /// <summary>
        /// 发送用户的CA关联数据
        /// </summary>
        /// <returns></returns>
        public bool sendUserCAData()
        {
            string usertoken = "";
            string interfacename = "sendUserCAData";
            try
            {
                // The six fields below are read from _arguments; the signature covers all of them
                // plus userguid.
                usertoken = Convert.ToString(_arguments["userguid"]);
                string platformcode = "JTTBSERVICE";
                Dictionary<string, string> paras = new Dictionary<string, string>()
                      {
                            { "appkey", AppKey },
                            { "time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") },
                            { "platformcode", PlatFormCode },
                            { "userguid", usertoken },
                            { "usercert", Convert.ToString(_arguments["usercert"])  },//必填
                            { "usertype", Convert.ToString(_arguments["usertype"]) },//必填
                            { "operatorname", Convert.ToString(_arguments["operatorname"]) },//必填
                            { "xiaqucode", Convert.ToString(_arguments["xiaqucode"]) },//必填
                            { "xiaquname", Convert.ToString(_arguments["xiaquname"])  },//必填
                            { "vipcode", Convert.ToString(_arguments["vipcode"]) }//必填
                      };
                paras.Add("sign", GetSign(paras));
                Dictionary<string, Object> results = GetData(platformcode, interfacename, paras, null);
                if (results.Count > 0)
                {
                    // Only status "success" counts. Other statuses log both the signed parameters
                    // and the reply at Info level before returning false.
                    if (results["status"].ToString() == "success")
                        return true;
                    else
                    {
                        Golobal.Log.Info("sendUserCAData失败：" + JSONHelper.JsonSerializer(paras));
                        Golobal.Log.Info("sendUserCAData失败：" + JSONHelper.JsonSerializer(results));
                    }
                }
                return false;

            }
            catch (Exception ex)
            {
                Golobal.Log.Error("接口名:sendUserCAData入参：" + usertoken + "\r\n" + ex.Message.ToString());
                return false;
            }
        }

        public bool sendUserCADataNew()
        {
            string usertoken = "";
            string interfacename = "sendUserCADataNew";
            try
            {
                usertoken = Convert.ToString(_arguments["userguid"]);
                string platformcode = "JTTBSERVICE";
                // processname joins userguid and operatorname with '|', e.g. "u1" and "op" give
                // "u1|op". The company and remark fields are sent empty.
                Dictionary<string, string> paras = new Dictionary<string, string>()
                      {
                            { "appkey", AppKey },
                            { "time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") },
                            { "platformcode", PlatFormCode },
                            { "processname", Convert.ToString(_arguments["userguid"])+"|"+ Convert.ToString(_arguments["operatorname"]) },
                            { "userguid", usertoken },
                            { "usercert", Convert.ToString(_arguments["usercert"])  },//必填
                            { "operatorname", Convert.ToString(_arguments["operatorname"]) },//必填
                            { "xiaquname", Convert.ToString(_arguments["xiaquname"])  },//必填
                            { "vipcode", Convert.ToString(_arguments["vipcode"]) },
                            { "usercompanyname", ""},
                            { "usercompanycreditcode", "" },
                            { "remarks", ""} //备注
                      };
                paras.Add("sign", GetSign(paras));
                Dictionary<string, Object> results = GetData(platformcode, interfacename, paras, null);
                if (results.Count > 0)
                {
                    if (results["status"].ToString() == "success")
                        return true;
                    else
                    {
                        Golobal.Log.Info("sendUserCADataNew失败：" + JSONHelper.JsonSerializer(paras));
                        Golobal.Log.Info("sendUserCADataNew失败：" + JSONHelper.JsonSerializer(results));
                    }
                }
                return false;

            }
            catch (Exception ex)
            {
                Golobal.Log.Error("接口名:sendUserCADataNew入参：" + usertoken + "\r\n" + ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// 判断该系统是否有未读消息推送
        /// </summary>
        /// <returns></returns>
        public bool checkMessage()
        {
            // Reports true only when the reply status is "success"; the content of "result" is not
            // inspected.
            string usertoken = "";
            string interfacename = "checkMessage";
            try
            {
                string platformcode = "JTTBSERVICE";
                Dictionary<string, string> paras = new Dictionary<string, string>()
                      {
                            { "appkey", AppKey },
                            { "time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") },
                            { "userguid", Convert.ToString(_arguments["userguid"])}
                      };
                paras.Add("sign", GetSign(paras));
                Dictionary<string, Object> results = GetData(platformcode, interfacename, paras, null);
                if (results.Count > 0)
                {
                    return results["status"].ToString() == "success" ? true : false;
                }
                return false;

            }
            catch (Exception ex)
            {
                Golobal.Log.Error("接口名:checkMessage入参：" + usertoken + "\r\n" + ex.Message.ToString());
                return false;
            }
        }
        /// <summary>
        /// 判断该系统是否有未读消息推送
        /// </summary>
        /// <returns></returns>
        public bool checkMessageNew()
        {
            string usertoken = "";
            // Note the lowercase "checkmessageNew" path segment, distinct from checkMessage.
            string interfacename = "checkmessageNew";
            try
            {
                string platformcode = "JTTBSERVICE";
                Dictionary<string, string> paras = new Dictionary<string, string>()
                      {
                            { "appkey", AppKey },
                            { "time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") },
                            { "platformcode", PlatFormCode },
                            { "userguid", Convert.ToString(_arguments["userguid"])},
                            { "xiaqucode", BasicDB.Instance.ZhQ_Guid},
                            { "usertype", ""},
                            { "messagecommonflag", "1"},
                            { "messagephotoflag", "1"},
                            { "messageinfo", ""}
                      };
                paras.Add("sign", GetSign(paras));
                Dictionary<string, Object> results = GetData(platformcode, interfacename, paras, null);
                if (results.Count > 0)
                {
                    // A null nested result means no messages.
                    Dictionary<string, Object> custom = JSONHelper.DeserializeObject<Dictionary<string, Object>>((results["result"].ToString()));

                    if (custom == null) { return false; }

                    // messageinfo is itself a JSON string; an unreadmessagecount of 3 gives true,
                    // and 0 or a negative count gives false.
                    if (Convert.ToInt32(JSONHelper.DeserializeObject<Dictionary<string, Object>>(custom["messageinfo"].ToString())["unreadmessagecount"]) > 0)
                    {
                        return true;
                    }
                    return false;
                }
                return false;

            }
            catch (Exception ex)
            {
                Golobal.Log.Error("接口名:checkMessage入参：" + usertoken + "\r\n" + ex.Message.ToString());
                return false;
            }
        }
        /// <summary>
        /// 检查单位账号是否有未读单位消息
        /// </summary>
        public bool checkUnitMessage()
        {
            try
            {
                // Goes through BridgeInvokeHel.Post instead of GetData, so no appkey, time or sign
                // is added here.
                Dictionary<string, string> paras = new Dictionary<string, string>()
                      {
                            { "userguid", AdvanceTBGlobalInfo.gUser.UserGuid },
                            { "platformcode", PlatFormCode }
                      };
                string deviceType = "";
                Dictionary<string, Object> results = JSONHelper.DeserializeObject<Dictionary<string, Object>>(BridgeInvokeHel.Post<string>("checkunitmessage", "JTTBSERVICE", "", paras, out deviceType));
                // True when "message" is non-empty and differs from the server's "no messages"
                // text; the deviceType output is discarded.
                return results["message"].ToString() != "" && results["message"].ToString() != "没有消息";
            }
            catch (Exception ex)
            {
                Golobal.Log.Error(ex.Message);
                return false;
            }
        }
        /// <summary>
        ///更新勾选同意后的企业信息到用户身上
        /// </summary>
        public bool UpdateUserEnterpriseName()
        {
            string usertoken = "";
            string usercompanyname = "";
            string interfacename = "updateuserenterprisename";
            try
            {
                usertoken = Convert.ToString(_arguments["userguid"]);
                usercompanyname = Convert.ToString(_arguments["usercompanyname"]);
                string platformcode = "JTTBSERVICE";
                // deviceinfo is sent as the literal "true" here instead of device data, and
                // xiaqucode comes from BasicDB.ZhQ_Guid.
                Dictionary<string, string> paras = new Dictionary<string, string>()
                      {
                            { "appkey", AppKey },
                            { "time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") },
                            { "platformcode", PlatFormCode },
                            { "userguid", usertoken },
                            { "xiaqucode", Convert.ToString(BasicDB.Instance.ZhQ_Guid)}, //必填
                            { "danweiname", usercompanyname }, //必填
                            { "deviceinfo", "true" }//必填
                      };
                paras.Add("sign", GetSign(paras));
                Dictionary<string, Object> results = GetData(platformcode, interfacename, paras, null);
                if (results.Count > 0)
                {
                    if (results["status"].ToString() == "success")
                        return true;
                    else
                    {
                        Golobal.Log.Info("updateuserenterprisename失败：" + JSONHelper.JsonSerializer(paras));
                        Golobal.Log.Info("updateuserenterprisename失败：" + JSONHelper.JsonSerializer(results));
                    }
                }
                return false;

            }
            catch (Exception ex)
            {
                Golobal.Log.Error("updateuserenterprisename失败：" + usertoken + "\r\n" + ex.Message.ToString());
                return false;
            }
        }
        /// <summary>
        /// 获取用户的最后一次登陆时间
        /// </summary>
        /// <returns></returns>
        public string GetLastLoginTime(ref string RtnMsg)
        {
            // Returns "" without a logged-in user or on failure; otherwise it returns the server's
            // lastlogindate text as given.
            string ret = "";
            if (AdvanceTBGlobalInfo.gUser == null || !AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                return "";
            }
            string usertoken = "";
            string interfacename = "getLastLoginTime";
            try
            {
                usertoken = Convert.ToString(_arguments["userguid"]);
                string platformcode = Convert.ToString(_arguments["interfacename"]);
                // Same device and product parameters as the session check, plus logintype "10".
                Dictionary<string, string> paras = new Dictionary<string, string>()
                      {
                            { "appkey", AppKey },
                            { "time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") },
                            { "platformcode", PlatFormCode },
                            { "userguid", usertoken },
                            { "produceguid", BasicDB.Instance.FrmHomeType == "home" ? BasicDB.Instance.BQ_ProductGuid + "," : BasicDB.Instance.BQ_ProductGuid },
                            { "deviceinfo" , ComFunction.GetCLSIDInfo() },
                            { "logintype" , "10"}
                      };
                paras.Add("sign", GetSign(paras));
                Dictionary<string, Object> results = GetData(platformcode, interfacename, paras, null);
                if (results.Count > 0)
                {
                    ret = JSONHelper.DeserializeObject<Dictionary<string, Object>>((results["result"].ToString()))["lastlogindate"].ToString();
                }
                return ret;

            }
            catch (Exception ex)
            {
                ret = "";
                Golobal.Log.Error("接口名:getLastLoginTime入参：" + usertoken + "\r\n" + ex.Message.ToString());
                return ret;
            }
        }

        #region 获取全区域vip服务包
        /// <summary>
        /// 获取全区域vip服务包
        /// </summary>
        /// <returns></returns>
        public List<VipProductInfo> GetAllAreaVipList()
        {
            // Fetches the area VIP catalogue and keeps only entries whose ProductCode encodes an
            // area list. It returns null on an empty reply or any failure, including a
            // BQ_ProductGuid shorter than two characters.
            string interfacename = "getallareavipinfo";
            try
            {
                string platformcode = Convert.ToString(_arguments["interfacename"]);
                Dictionary<string, string> paras = new Dictionary<string, string>()
                      {
                            { "appkey", AppKey },
                            { "time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") },
                            { "platformcode", PlatFormCode },
                            { "usertype", "1" }
                      };
                paras.Add("sign", GetSign(paras));
                Dictionary<string, Object> results = GetData(platformcode, interfacename, paras, null);
                if (results.Count > 0)
                {
                    // Keeps codes starting with "gz_" plus the first two characters of
                    // BQ_ProductGuid and containing '|'; e.g. with guid "ab12", "gz_abX|33,44"
                    // passes.
                    List<VipProductInfo> oplist = JSONHelper.DeserializeObject<List<VipProductInfo>>((results["result"].ToString()))
                                    .FindAll(p => p.ProductCode.StartsWith("gz_"+TorveRex.Bizlogic.@global.BasicDB.Instance.BQ_ProductGuid.Substring(0, 2)) && p.ProductCode.Contains("|"));

                    // Drops codes whose text between the first and second '_' has no '|', so the
                    // indexing on the next line cannot go out of range.
                    oplist.RemoveAll(p => p.ProductCode.Split('_').Count() <= 1 || p.ProductCode.Split('_')[1].Split('|').Count() <= 1);

                    // DQList is the area list after '|': "gz_abX|33,44" gives ["33","44"].
                    // CheckVipInfo searches this property on AllVipProduct entries.
                    oplist.ForEach(p => p.DQList = p.ProductCode.Split('_')[1].Split('|')[1].Split(',').ToList());

                    return oplist;
                }

            }
            catch (Exception)
            {
            }
            return null;
        }
        #endregion

        #region 查询轻量化客户端对应的下载地址
        /// <summary>
        /// 获取轻量化客户端地址
        /// </summary>
        /// <returns>对应环境的轻量化地址</returns>
        public String GetLightSoftPath()
        {
            try
            {
                // The query string is posted as the request body, not appended to the URL.
                string datalocation = "/rest/ssoapiaction/getdatalocation_guid_nologin?guid=" + TorveRex.Bizlogic.@global.BasicDB.Instance.LightRootGuid + "&itemcode=setuptypecode";

                // _restUrl is followed directly by "/rest/…", unlike GetData, which appends the
                // interface name without a slash.
                string clientjson = ComFunction.InvokePost(_restUrl + "/rest/ssoapiaction/hall/clientapiJson", datalocation);
                // Three nested JSON levels: custom, then result, then dictionaryname. Any missing
                // level throws and returns null.
                return JSONHelper.DeserializeObject<Dictionary<string, Object>>(JSONHelper.DeserializeObject<Dictionary<string, Object>>(JSONHelper.DeserializeObject<Dictionary<string, Object>>(clientjson)["custom"].ToString())["result"].ToString())["dictionaryname"].ToString();
            }
            catch
            {

            }
            return null;
        }

        #endregion

        #region 实体

        #region user
        /// <summary>
        /// Deserialization target for the "basic" part of a login reply; CheckVipInfo rewrites
        /// IsVIP, ExpireDate, IfAllAreasVIP, UserVipAreaList and the Jct fields before Do copies
        /// them.
        /// </summary>
        public class LoginResultBasic
        {
            private String _userguid;
            private String _username;
            private String _petname;
            private String _phone;
            private String _danweiname;
            private String _danweiguid;
            private String _headpicurl;
            private String _areacode;
            private String _password;
            private String _IsVIP;
            private String _tbfwvipno;
            private String _ExpireDate;
            private bool _IfAllAreasVIP;
            private List<LoginVipArea> _UserVipAreaList;
            private String _JctVIP;
            private String _JctExpireDate;
            private String company;
            private String _IsConfirmCompany;
            private string _cscompanyguid;
            public String userguid { get { return _userguid; } set { _userguid = value; } }
            public String username { get { return _username; } set { _username = value; } }
            public String petname { get { return _petname; } set { _petname = value; } }
            public String phone { get { return _phone; } set { _phone = value; } }
            public String danweiname { get { return _danweiname; } set { _danweiname = value; } }
            public String danweiguid { get { return _danweiguid; } set { _danweiguid = value; } }
            public String headpicurl { get { return _headpicurl; } set { _headpicurl = value; } }
            public String areacode { get { return _areacode; } set { _areacode = value; } }
            public String password { get { return _password; } set { _password = value; } }
            public String IsVIP { get { return _IsVIP; } set { _IsVIP = value; } }
            public String tbfwvipno { get { return _tbfwvipno; } set { _tbfwvipno = value; } }
            public String ExpireDate { get { return _ExpireDate; } set { _ExpireDate = value; } }
            public bool IfAllAreasVIP { get { return _IfAllAreasVIP; } set { _IfAllAreasVIP = value; } }
            public List<LoginVipArea> UserVipAreaList { get { return _UserVipAreaList; } set { _UserVipAreaList = value; } }
            public String JctVIP { get { return _JctVIP; } set { _JctVIP = value; } }
            public String JctExpireDate { get { return _JctExpireDate; } set { _JctExpireDate = value; } }

            public String Company { get { return company; } set { company = value; } }
            /// <summary>
            /// 该字段用来通知客户端是否正确填写了企业名称
            /// </summary>
            public String IsConfirmCompany { get { return _IsConfirmCompany; } set { _IsConfirmCompany = value; } }

            public String cscompanyguid { get { return _cscompanyguid; } set { _cscompanyguid = value; } }
        }
        /// <summary>
        /// One asset group from the "asset" list; CheckVipInfo branches on assettype and walks
        /// subitemlist.
        /// </summary>
        public class LoginResultAsset
        {
            private String _assettype;
            private LoginResultSubitem[] _subitemlist;
            public String assettype { get { return _assettype; } set { _assettype = value; } }
            public LoginResultSubitem[] subitemlist { get { return _subitemlist; } set { _subitemlist = value; } }
        }
        /// <summary>
        /// One entitlement entry. isuse "1" marks it active; expiredate is parsed with
        /// Convert.ToDateTime when non-empty; subitem holds either a product guid or the
        /// "guid,…|areas" form.
        /// </summary>
        public class LoginResultSubitem
        {
            private String _subitem;
            private String _isuse;
            private String _expiredate;
            private String _mainbordnumber;
            private LoginSubitemSku[] _skulist;

            public String subitem { get { return _subitem; } set { _subitem = value; } }
            public String isuse { get { return _isuse; } set { _isuse = value; } }
            public String expiredate { get { return _expiredate; } set { _expiredate = value; } }
            public String mainbordnumber { get { return _mainbordnumber; } set { _mainbordnumber = value; } }
            public LoginSubitemSku[] skulist { get { return _skulist; } set { _skulist = value; } }
        }
        /// <summary>
        /// Nested per-SKU expiry entries of a subitem, mapped from the reply JSON.
        /// </summary>
        public class LoginSubitemSku
        {
            private String _sku;
            private LoginSubitemExpire[] _expiredlist;
            public String sku { get { return _sku; } set { _sku = value; } }
            public LoginSubitemExpire[] expiredlist { get { return _expiredlist; } set { _expiredlist = value; } }
        }
        public class LoginSubitemExpire
        {
            private String _subitem;
            private String _isuse;
            private String _expiredate;
            private String _machineinfo;

            public String subitem { get { return _subitem; } set { _subitem = value; } }
            public String isuse { get { return _isuse; } set { _isuse = value; } }
            public String expiredate { get { return _expiredate; } set { _expiredate = value; } }
            public String machineinfo { get { return _machineinfo; } set { _machineinfo = value; } }
        }
        #endregion

        /// <summary>
        /// Reply shape with a status object and an untyped custom payload, for deserialization
        /// within this class only.
        /// </summary>
        private class BQResult
        {
            private BQStatus _status;
            private Object _custom;
            public BQStatus status { get { return _status; } set { _status = value; } }
            public Object custom { get { return _custom; } set { _custom = value; } }
        }
        /// <summary>
        /// Status part of BQResult: a code and its text.
        /// </summary>
        private class BQStatus
        {
            private String _code;
            private String _text;
            public String code { get { return _code; } set { _code = value; } }
            public String text { get { return _text; } set { _text = value; } }

        }

        #endregion
    }
}
