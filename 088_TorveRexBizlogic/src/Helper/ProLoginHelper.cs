/*
 * Logs a user in by certificate, password or SMS code, logs out, and reads or checks session and
 * VIP state through the login service, keeping the results in the shared AdvanceTBGlobalInfo.gUser
 * object. Each login path goes through Login, which builds a parameter dictionary, runs
 * Service_LoginPro and blocks on its task. On success it copies the returned LoginEntity fields
 * into gUser. It then calls three steps in a fixed order: GetInitDanwei picks the current
 * enterprise, GetDanWeiGuid may override the unit guid, and InitUnityVip may override the VIP flag
 * and expiry, so each later step wins over the one before. Failures come back as a false return
 * plus a message in the ref ErrorMsg.
 */
using System;
using System.Diagnostics;
using System.Runtime.Remoting.Messaging;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.EntityPro;
using System.Windows.Forms;
using TorveRex.Bizlogic.Service;
using AlvorioWinLib.Common.Common;
using AlvorioWinLib.Common.Entity;

namespace TorveRex.Bizlogic.Helper
{
    /// <summary>
    /// 登录操作类
    /// </summary>
    public class ProLoginHelper
    {
        /// <summary>
        /// Logs in with a certificate number and unit name, without phone or password; returns true
        /// only when the service reports success and gUser has been filled.
        /// </summary>
        public static bool CALogin(string CertDogNum, string CertDanweiName, string SoftwareDQ, ref string ErrorMsg)
        {
            try
            {
                // LoginByCA is not LoginBySms, so Login posts this request to "PostLoginPro".
                var result = Login(LoginNameEn.LoginByCA, LoginModeType.LoginModeTypeByPassword, "", "", "", CertDogNum, CertDanweiName, SoftwareDQ);

                if (result.IfLoginSuccess)
                {
                    // Only these fields are copied here; AllEnterprise and the other fields set by
                    // the phone logins keep whatever gUser already held, and GetInitDanwei works
                    // from those.
                    AdvanceTBGlobalInfo.gUser.HeadPicUrl = result.HeadPicUrl;
                    AdvanceTBGlobalInfo.gUser.UserGuid = result.UserGuid;
                    // Both UserName and CompanyName take the certificate's unit name, not the
                    // result's UserName or CompanyName.
                    AdvanceTBGlobalInfo.gUser.UserName = result.CertDanweiName;
                    AdvanceTBGlobalInfo.gUser.Phone = result.UserPhone;
                    AdvanceTBGlobalInfo.gUser.CompanyName = result.CertDanweiName;
                    AdvanceTBGlobalInfo.gUser.DanWeiGuid = result.DanWeiGuid;
                    AdvanceTBGlobalInfo.gUser.CertDanweiName = result.CertDanweiName;
                    AdvanceTBGlobalInfo.gUser.CertDogNum = result.CertDogNum;
                    AdvanceTBGlobalInfo.gUser.IsVip = result.isVip;
                    AdvanceTBGlobalInfo.gUser.ExpireDate = result.ExpireDate;
                    AdvanceTBGlobalInfo.gUser.IsLogin = true;
                    // The order matters: GetInitDanwei sets DanWeiGuid from the chosen enterprise,
                    // GetDanWeiGuid then replaces it when CSCompanyGuid is non-empty, and
                    // InitUnityVip replaces the IsVip and ExpireDate values set just above when
                    // the new VIP system is on.
                    GetInitDanwei();
                    GetDanWeiGuid(result.CSCompanyGuid);
                    InitUnityVip();
                    return true;
                }
                else
                {
                    // On failure the global user is marked logged out and not VIP, while its other
                    // fields are left as they were.
                    AdvanceTBGlobalInfo.gUser.IsLogin = false;
                    AdvanceTBGlobalInfo.gUser.IsVip = false;
                    ErrorMsg = result.ErrorMsg;
                    return false;
                }

            }
            catch (Exception ex)
            {
                // Exceptions, including those from Login's blocking wait, end up here; ErrorMsg
                // keeps its incoming value, so callers see only the false return.
                Golobal.Log.Error("CA登录发生异常" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Logs in by phone and SMS code. When the registration check fails, it first makes an
        /// SMS-mode call and stops on a failure there; otherwise it goes on to the full login
        /// further down.
        /// </summary>
        public static bool SmsLogin(string Phone, string Sms, string SoftwareDQ, ref string ErrorMsg)
        {
            try
            {
                var cardNumber = "";
                // cardNumber receives the check's error text through the ErrorMsg parameter of
                // CheckIsRegistered. A false result covers both "not registered" and a failed or
                // thrown check.
                if (!ProLoginHelper.CheckIsRegistered(Phone, "", ref cardNumber))
                {
                    try
                    {
                        // LoginBySms makes Login post to "PostCALoginPro".
                        var result = Login(LoginNameEn.LoginBySms, LoginModeType.LoginModeTypeBySms, Phone, "", Sms, "", "", SoftwareDQ);

                        if (result.IfLoginSuccess)
                        {
                            AdvanceTBGlobalInfo.gUser = AdvanceTBGlobalInfo.gUser;
                        }
                        else
                        {
                            // Only this inner failure writes a prefixed message and returns; when
                            // this call succeeds, control falls through to the second login.
                            AdvanceTBGlobalInfo.gUser.IsLogin = false;
                            ErrorMsg = "验证码登录失败，原因：" + result.ErrorMsg;
                            return false;
                        }

                    }
                    catch (Exception ex)
                    {
                        // The inner catch returns early with the exception text, so the outer
                        // catch only sees errors from the check or from the second login.
                        Golobal.Log.Error("验证码登录失败，原因：" + ex.Message + Environment.NewLine + ex.StackTrace);
                        ErrorMsg = "验证码登录失败，原因：" + ex.Message;
                        return false;
                    }
                }
                // Every path that reaches here runs this login, whether the account was already
                // registered or the SMS-mode call above succeeded. It uses the same phone and
                // code, with LoginByCA, which posts to "PostLoginPro".
                var loginResult = Login(LoginNameEn.LoginByCA, LoginModeType.LoginModeTypeBySms, Phone, "", Sms, "", "", SoftwareDQ);
                if (loginResult.IfLoginSuccess)
                {
                    var gUser = AdvanceTBGlobalInfo.gUser;
                    gUser.HeadPicUrl = loginResult.HeadPicUrl;
                    gUser.UserGuid = loginResult.UserGuid;
                    gUser.UserName = loginResult.UserName;
                    gUser.Phone = loginResult.UserPhone;
                    gUser.CompanyName = loginResult.CompanyName;
                    gUser.DanWeiGuid = loginResult.DanWeiGuid;
                    gUser.VipCode = loginResult.VipCode;
                    gUser.CertDanweiName = loginResult.CertDanweiName;
                    gUser.CertDogNum = loginResult.CertDogNum;
                    gUser.IsVip = loginResult.isVip;
                    gUser.ExpireDate = loginResult.ExpireDate;
                    // Unlike CALogin, this copies the full profile: password, the Jct and Bxt VIP
                    // flags and expiries, the enterprise list, the BQ company data, the VIP area
                    // list and the ticket.
                    gUser.Password = loginResult.Password;
                    gUser.JctVip = loginResult.JctVip;
                    gUser.BxtVip = loginResult.BxtVip;
                    gUser.JctExpireDate = loginResult.JctExpireDate;
                    gUser.BxtExpireDate = loginResult.BxtExpireDate;
                    gUser.IsLogin = true;
                    // AllEnterprise must be set before GetInitDanwei runs, because that method
                    // picks the current enterprise from this list.
                    gUser.AllEnterprise = loginResult.enterprise;
                    gUser.BQCompanyName = loginResult.BQCompanyName;
                    gUser.BQCompanyConfirm = loginResult.BQCompanyConfirm;
                    gUser.UserVipAreaList = loginResult.UserVipAreaList;
                    gUser.IfAllAreasVIP = loginResult.IfAllAreasVIP;
                    gUser.Ticket = loginResult.Ticket;
                    AdvanceTBGlobalInfo.gUser = gUser;
                    GetInitDanwei();
                    GetDanWeiGuid(loginResult.CSCompanyGuid);
                    InitUnityVip();
                    return true;
                }
                else
                {
                    // Here ErrorMsg is the service text without the prefix that the inner failure
                    // adds.
                    ErrorMsg = loginResult.ErrorMsg;
                    return false;
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("CA登录发生异常" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Logs in with phone and password. It copies the same fields as SmsLogin into gUser, then
        /// runs the same three follow-up steps.
        /// </summary>
        public static bool PwdLogin(string Phone, string Password, string SoftwareDQ, ref string ErrorMsg)
        {
            try
            {
                // The SMS code, certificate number and unit name are sent as empty strings.
                var result = Login(LoginNameEn.LoginByCA, LoginModeType.LoginModeTypeByPassword, Phone, Password, "", "", "", SoftwareDQ);

                if (result.IfLoginSuccess)
                {
                    var gUser = AdvanceTBGlobalInfo.gUser;
                    gUser.HeadPicUrl = result.HeadPicUrl;
                    gUser.UserGuid = result.UserGuid;
                    gUser.UserName = result.UserName;
                    gUser.Phone = result.UserPhone;
                    gUser.CompanyName = result.CompanyName;
                    gUser.DanWeiGuid = result.DanWeiGuid;
                    gUser.CertDanweiName = result.CertDanweiName;
                    gUser.CertDogNum = result.CertDogNum;
                    gUser.IsVip = result.isVip;
                    gUser.VipCode = result.VipCode;
                    gUser.ExpireDate = result.ExpireDate;
                    gUser.Password = result.Password;
                    gUser.JctVip = result.JctVip;
                    gUser.BxtVip = result.BxtVip;
                    gUser.JctExpireDate = result.JctExpireDate;
                    gUser.BxtExpireDate = result.BxtExpireDate;
                    gUser.IsLogin = true;
                    gUser.AllEnterprise = result.enterprise;
                    gUser.BQCompanyName = result.BQCompanyName;
                    gUser.BQCompanyConfirm = result.BQCompanyConfirm;
                    gUser.UserVipAreaList = result.UserVipAreaList;
                    gUser.IfAllAreasVIP = result.IfAllAreasVIP;
                    gUser.Ticket = result.Ticket;
                    AdvanceTBGlobalInfo.gUser = gUser;
                    GetInitDanwei();
                    GetDanWeiGuid(result.CSCompanyGuid);
                    InitUnityVip();
                    return true;
                }
                else
                {
                    // gUser is left unchanged on failure, so IsLogin keeps its previous value.
                    ErrorMsg = result.ErrorMsg;
                    return false;
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("CA登录发生异常" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Runs one login request and folds the outcome into a LoginEntity. It waits synchronously
        /// on the service task, so the caller's thread is held until it completes. Exceptions are
        /// not caught here; each caller handles them.
        /// </summary>
        public static LoginEntity Login(string methodName, string modetype, string phone, string password, string smsverificode, string certdognum, string certdanweiname, string softwaredq)
        {
            var result = new LoginEntity();
            // Only LoginBySms switches the target to "PostCALoginPro"; every other method name,
            // LoginByCA included, uses "PostLoginPro".
            var method = "PostLoginPro";
            if (methodName == LoginNameEn.LoginBySms)
            {
                method = "PostCALoginPro";
            }
            // Every key is always present; unused credentials are passed as empty strings by the
            // callers, not left out.
            var data = new System.Collections.Generic.Dictionary<string, object>
            {
                {"ServiceType",ServicePath.LoginService},
                {"MethodName",methodName},
                {"Method",method},
                {"ModeType",modetype},
                {"Phone",phone},
                {"Password",password},
                {"CertDogNum",certdognum},
                {"SmsVerifiCode",smsverificode},
                {"CertDanweiName",certdanweiname},
                {"SoftwareDQ",softwaredq}
            };
            // The service object is created through TBContext from the parameter dictionary and
            // read again after its task completes.
            var srv = TBContext.Instance.GetExtType<Service_LoginPro>(data);
            var ssta = srv.GetTask().Result;
            // On success the service's own entity is returned with the flag set and the message
            // cleared; on failure a fresh entity carries only the flag and the service's error
            // text.
            if (ssta)
            {
                result = srv.loginEntity;
                result.IfLoginSuccess = true;
                result.ErrorMsg = "";
            }
            else
            {
                result.IfLoginSuccess = false;
                result.ErrorMsg = srv.loginEntity.ErrorMsg;
            }
            return result;

        }

        /// <summary>
        /// Uses the certificate number and unit name with LoginBySms, so the request goes to
        /// "PostCALoginPro". On success it fills gUser much like PwdLogin does, but without
        /// VipCode, the BQ company data or the VIP area fields.
        /// </summary>
        public static bool CARegister(string CertDogNum, string CertDanweiName, string SoftwareDQ, ref string ErrorMsg)
        {
            try
            {

                var result = Login(LoginNameEn.LoginBySms, LoginModeType.LoginModeTypeByPassword, "", "", "", CertDogNum, CertDanweiName, SoftwareDQ);

                if (result.IfLoginSuccess)
                {
                    var gUser = AdvanceTBGlobalInfo.gUser;
                    gUser.HeadPicUrl = result.HeadPicUrl;
                    gUser.UserGuid = result.UserGuid;
                    gUser.UserName = result.UserName;
                    gUser.Phone = result.UserPhone;
                    gUser.CompanyName = result.CompanyName;
                    gUser.DanWeiGuid = result.DanWeiGuid;
                    gUser.CertDanweiName = result.CertDanweiName;
                    gUser.CertDogNum = result.CertDogNum;
                    gUser.IsVip = result.isVip;
                    gUser.ExpireDate = result.ExpireDate;
                    gUser.Password = result.Password;
                    gUser.JctVip = result.JctVip;
                    gUser.BxtVip = result.BxtVip;
                    gUser.JctExpireDate = result.JctExpireDate;
                    gUser.BxtExpireDate = result.BxtExpireDate;
                    gUser.IsLogin = true;
                    gUser.AllEnterprise = result.enterprise;
                    AdvanceTBGlobalInfo.gUser = gUser;
                    gUser.Ticket = result.Ticket;
                    GetInitDanwei();
                    GetDanWeiGuid(result.CSCompanyGuid);
                    InitUnityVip();
                    return true;
                }
                else
                {
                    // As in CALogin, a failure marks the global user as logged out, but it does
                    // not reset IsVip.
                    AdvanceTBGlobalInfo.gUser.IsLogin = false;
                    ErrorMsg = result.ErrorMsg;
                    return false;
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("验证码登录失败，原因：" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }

        }

        /// <summary>
        /// Reloads the user's profile from the service and refreshes gUser. It is guarded by a
        /// process-wide flag that turns on once a call runs too long, after which every later call
        /// returns false at once.
        /// </summary>
        public static bool GetUserDetail(string UserGuid, string Phone, string CertSN, ref string ErrorMsg)
        {
            // IfInterfaceFail is set in the finally block below; once true, this method returns
            // false without calling the service or setting ErrorMsg.
            if (TBContext.Instance.IfInterfaceFail)
            {
                return false;
            }
            // Times the whole call, including failures and exceptions, because the check in
            // finally runs on every exit path.
            Stopwatch sw = new Stopwatch();
            sw.Start();
            try
            {
                var result = new LoginEntity();


                // Asks for GetDetail in password mode with the phone and user guid. CertSN is not
                // sent and is used only as a fallback value below.
                var data = new System.Collections.Generic.Dictionary<string, object>
                {
                    {"ServiceType",ServicePath.LoginService},
                    {"MethodName",LoginNameEn.GetDetail},
                    {"Method",LoginNameEn.GetDetail},
                    {"ModeType",LoginModeType.LoginModeTypeByPassword},
                    {"Phone",Phone},
                    {"UserGuid",UserGuid}
                };
                var srv = TBContext.Instance.GetExtType<Service_LoginPro>(data);
                var ssta = srv.GetTask().Result;
                if (ssta)
                {
                    result = srv.loginEntity;
                    result.IfLoginSuccess = true;
                    result.ErrorMsg = "";
                }
                else
                {
                    result.IfLoginSuccess = false;
                    result.ErrorMsg = srv.loginEntity.ErrorMsg;
                }
                if (result.IfLoginSuccess)
                {
                    var gUser = AdvanceTBGlobalInfo.gUser;
                    gUser.HeadPicUrl = result.HeadPicUrl;
                    gUser.UserGuid = result.UserGuid;
                    gUser.UserName = result.UserName;
                    gUser.Phone = result.UserPhone;
                    gUser.CompanyName = result.CompanyName;
                    gUser.DanWeiGuid = result.DanWeiGuid;
                    gUser.CertDanweiName = result.CertDanweiName;
                    // An empty or null certificate number from the service falls back to the
                    // caller's CertSN; for example, an empty result with CertSN "A1" stores "A1".
                    gUser.CertDogNum = string.IsNullOrEmpty(result.CertDogNum) ? CertSN : result.CertDogNum;
                    gUser.IsVip = result.isVip;
                    gUser.VipCode = result.VipCode;
                    gUser.ExpireDate = result.ExpireDate;
                    gUser.Password = result.Password;
                    gUser.JctVip = result.JctVip;
                    gUser.BxtVip = result.BxtVip;
                    gUser.JctExpireDate = result.JctExpireDate;
                    gUser.BxtExpireDate = result.BxtExpireDate;
                    gUser.IsLogin = true;
                    gUser.AllEnterprise = result.enterprise;
                    gUser.BQCompanyName = result.BQCompanyName;
                    gUser.BQCompanyConfirm = result.BQCompanyConfirm;
                    gUser.UserVipAreaList = result.UserVipAreaList;
                    gUser.IfAllAreasVIP = result.IfAllAreasVIP;
                    gUser.Ticket = result.Ticket;
                    AdvanceTBGlobalInfo.gUser = gUser;
                    GetInitDanwei();
                    GetDanWeiGuid(result.CSCompanyGuid);
                    InitUnityVip();

                    // When the cache is in use, it is refreshed after gUser and the enterprise and
                    // VIP steps are final, so the refresh sees the updated values.
                    if (BasicDB.Instance.IsUseCacheInfo)
                    {
                        CacheUserHelper.RefreshCacheUser();
                    }
                    return true;
                }
                else
                {
                    ErrorMsg = result.ErrorMsg;
                    return false;
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("验证码登录发生异常" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }
            finally
            {
                sw.Stop();
                // TimeoutSecond is in seconds and the stopwatch is in milliseconds. For example,
                // with TimeoutSecond 5 the limit is 5000 ms, so a call taking 5200 ms sets the
                // flag, even if it succeeded.
                if (sw.ElapsedMilliseconds >= BasicDB.Instance.TimeoutSecond * 1000)
                {
                    TBContext.Instance.IfInterfaceFail = true;
                    Golobal.Log.Error("平台接口调用出现异常");
                }
            }
        }
        /// <summary>
        /// Asks the service for an operator for the given ServiceXiaQu. Success returns true and
        /// changes nothing in this method; failure clears gUser.CSInfo and passes the service
        /// message back.
        /// </summary>
        public static bool GetRandomCsisOperator(string ServiceXiaQu, ref string ErrorMsg)
        {
            try
            {
                var srv = new Service_LoginPro(new System.Collections.Generic.Dictionary<string, object> {
                     {"ServiceType",ServicePath.LoginService},
                    {"MethodName",LoginNameEn.GetCsisOperatorInfo},
                    {"Method",LoginNameEn.GetCsisOperatorInfo},
                    {"ServiceXiaQu",ServiceXiaQu}
                 });



                if (srv.GetTask().Result)
                {
                    return true;
                }
                else
                {
                    ErrorMsg = srv.loginEntity.ErrorMsg;
                    // A failed lookup leaves no stale operator info on the global user.
                    AdvanceTBGlobalInfo.gUser.CSInfo = null;
                    return false;
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("获取短信服务发生异常" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }

        }

        /// <summary>
        /// Asks the service to send a verification code to the phone; SendType is passed through
        /// unchanged. It returns the service outcome and, on failure, its error text.
        /// </summary>
        public static bool SendSmsverifiCode(string Phone, string SendType, ref string ErrorMsg)
        {
            try
            {
                var result = new LoginEntity();

                var srv = new Service_LoginPro(new System.Collections.Generic.Dictionary<string, object> {
                     {"ServiceType",ServicePath.LoginService},
                    {"MethodName",LoginNameEn.SendPhoneMsg},
                    {"Method",LoginNameEn.SendPhoneMsg},
                    {"Phone",Phone},
                    {"SendType",SendType}
                 });



                if (srv.GetTask().Result)
                {
                    result = srv.loginEntity;
                    result.IfLoginSuccess = true;
                    result.ErrorMsg = "";
                    return true;
                }
                else
                {
                    result.IfLoginSuccess = false;
                    ErrorMsg = srv.loginEntity.ErrorMsg;
                    return false;
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("检测账号是否已经注册发生异常" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }

        }

        /// <summary>
        /// Asks the service whether the phone or user guid is registered. It returns true only when
        /// the service task reports success; a failure or an exception gives false, and only a
        /// failure sets ErrorMsg.
        /// </summary>
        public static bool CheckIsRegistered(string Phone, string UserGuid, ref string ErrorMsg)
        {
            try
            {
                var result = new LoginEntity();

                var srv = new Service_LoginPro(new System.Collections.Generic.Dictionary<string, object>
                {
                    {"ServiceType",ServicePath.LoginService},
                    {"MethodName",LoginNameEn.CheckIsRegister},
                    {"Method",LoginNameEn.CheckIsRegister},
                    {"Phone",Phone},
                    {"UserGuid",UserGuid}
                });

                if (srv.GetTask().Result)
                {
                    result = srv.loginEntity;
                    result.IfLoginSuccess = true;
                    result.ErrorMsg = "";
                    return true;
                }
                else
                {
                    result.IfLoginSuccess = false;
                    ErrorMsg = srv.loginEntity.ErrorMsg;
                    return false;
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("检测账号是否已经注册发生异常" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }

        }
        /// <summary>
        /// 退出账号，添加是否启用退出功能的配置BasicDB.Instance.NeedCheckLogin
        /// </summary>
        /// <param name="UserGuid"></param>
        /// <param name="ErrorMsg"></param>
        /// <returns></returns>
        public static bool UserLogout(string UserGuid, ref string ErrorMsg)
        {
            // Logs the user out locally in every case. It also tells the server first when
            // NeedCheckLogin is on.
            try
            {
                if (BasicDB.Instance.NeedCheckLogin)
                {
                    // The request carries the guid of the global user, not the UserGuid parameter.
                    var hrService = new Service_LoginPro(new System.Collections.Generic.Dictionary<string, object>
                        {
                            {"ServiceType",ServicePath.LoginService},
                        {"MethodName",LoginNameEn.UserLogout},
                        {"Method",LoginNameEn.UserLogout},
                        {"UserGuid",AdvanceTBGlobalInfo.gUser.UserGuid}
                        });
                    // A failed server logout only sets ErrorMsg; the local reset below still runs
                    // and the method still returns true.
                    if (!hrService.GetTask().Result)
                    {
                        ErrorMsg = "退出失败";
                    }
                }


                // Replaces gUser with a new TBTool_User, which drops the enterprise choice, the
                // ticket and the VIP data held on the old object.
                AdvanceTBGlobalInfo.gUser = new TBTool_User();
                //全局设置为未登录和非VIP
                AdvanceTBGlobalInfo.gUser.IsLogin = false;
                AdvanceTBGlobalInfo.gUser.IsVip = false;
                return true;
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("退出账号发生异常" + ex.Message + Environment.NewLine + ex.StackTrace);
                // The exception path does the same local reset, so the client never stays logged
                // in after a failed logout; only the return value differs.
                AdvanceTBGlobalInfo.gUser = new TBTool_User();
                //全局设置为未登录和非VIP
                AdvanceTBGlobalInfo.gUser.IsLogin = false;
                AdvanceTBGlobalInfo.gUser.IsVip = false;
                return false;
            }

        }

        /// <summary>
        /// VIP登陆判断逻辑，根据当前用户的VIP标记和到期时间判断
        /// </summary>
        /// <returns></returns>
        public static bool IsUseVip_Date()
        {
            var gUser = AdvanceTBGlobalInfo.gUser;
            // Needs both the VIP flag and an expiry no earlier than SystemHelper's current time.
            // For example, an expiry of yesterday gives false even when IsVip is true.
            return gUser.IsVip && gUser.ExpireDate >= new SystemHelper().NowTime();
        }

        /// <summary>
        /// 根据标段编号查询VIP判断逻辑
        /// </summary>
        /// <param name="user"></param>
        /// <param name="BiaoDuanBH"></param>
        /// <returns></returns>
        public static bool IsUseVip_BD(TBTool_User user, string BiaoDuanBH)
        {
            // Returns false for every user and section number.
            return false;
        }

        /// <summary>
        /// Checks VIP rights for one bid section through Service_CALogin, and only when the
        /// purchase type is Time. Any other purchase type returns false and leaves RtnMsg
        /// unchanged.
        /// </summary>
        public static bool IsUseVip(LoginParams loginParams, ref string RtnMsg)
        {
            TBTool_User user = AdvanceTBGlobalInfo.gUser;
            if (BasicDB.Instance.Vip_BuyType.Equals(BasicDB.ProVipBuyType.Time))
            {
                try
                {
                    var msg = "";
                    var srv = new Service_CALogin();
                    // Sends the global user's certificate number with the area name and section
                    // code from loginParams; on a refusal, the service message is passed back in
                    // RtnMsg.
                    if (srv.CheckByBiaoDuan(user.CertDogNum, loginParams.AreaName, loginParams.BiaoDuanBM, ref msg))
                    {
                        return true;
                    }
                    RtnMsg = msg;
                }
                catch (Exception)
                {
                    // The exception text is replaced with a fixed message, and the method then
                    // falls through to return false.
                    RtnMsg = "调用判断VIP权限接口出现异常";
                }
            }

            return false;
        }

        /// <summary>
        /// Asks the server for the login status when NeedCheckLogin is on. When the check returns
        /// true, it also wipes the stored enterprise choice and the cached user; when the setting
        /// is off, it returns false without any call.
        /// </summary>
        public static bool CheckLoginStatus(string UserGuid, ref string status, ref string ErrorMsg)
        {
            try
            {
                if (BasicDB.Instance.NeedCheckLogin)
                {
                    ErrorMsg = "";
                    // This request has no MethodName or Method entry; the service's
                    // CheckLoginStatus method handles it.
                    var srv = new Service_LoginPro(new System.Collections.Generic.Dictionary<string, object>
                    {
                        {"ServiceType",ServicePath.LoginService},
                        {"UserGuid",AdvanceTBGlobalInfo.gUser.UserGuid}
                    });
                    var result = srv.CheckLoginStatus(ref status, ref ErrorMsg);
                    //清空缓存
                    if (result)
                    {
                        // This is the same INI-style file that GetInitDanwei reads, under the
                        // program folder and the product name.
                        var gUserInfoCacheFile = AppDomain.CurrentDomain.BaseDirectory + AdvanceTBGlobalInfo.SoftProductName + @"\zzzzzl.rdx";
                        if (System.IO.File.Exists(gUserInfoCacheFile))
                        {
                            // Blanking WheelU means the next GetInitDanwei finds no saved
                            // enterprise and falls back to the first one in the list.
                            RWIniHelper.WriteValue("IntanDanweiModels", "WheelU", "", gUserInfoCacheFile);
                            RWIniHelper.WriteValue("IntanDanweiModels", "SystemKey", "WindowsGuid", gUserInfoCacheFile);
                            RWIniHelper.WriteValue("IntanDanweiModels", "SystemName", "WindowsGuid", gUserInfoCacheFile);
                            // The cached user is cleared only when the file exists; if the file is
                            // missing, the cache is left alone.
                            RWIniHelper.WriteValue("MasterData", "RootUserGuid", "", gUserInfoCacheFile);
                            CacheUserHelper.ClearCacheUser();
                        }

                    }
                    return result;
                }
                return false;
            }
            catch (Exception)
            {
                Golobal.Log.Error("检测账号登录状态发生异常");
                return false;
            }
        }
        /// <summary>
        /// Chooses the current enterprise for gUser. A choice already on the user comes first.
        /// Otherwise it uses the guid saved in the cache file, if that guid is in AllEnterprise.
        /// Failing that, it takes the first entry and saves its guid to the file.
        /// </summary>
        private static void GetInitDanwei()
        {

            //如果有上一次登录保存的值，就使用上一次的公司
            if (AdvanceTBGlobalInfo.gUser.nowEnterprise != null)
            {

                // DanWeiGuid, EnterpriseName and CompanyName are all taken from the same
                // enterprise so that they stay consistent.
                AdvanceTBGlobalInfo.gUser.DanWeiGuid = AdvanceTBGlobalInfo.gUser.nowEnterprise.danweiguid;
                AdvanceTBGlobalInfo.gUser.EnterpriseName = AdvanceTBGlobalInfo.gUser.CompanyName = AdvanceTBGlobalInfo.gUser.nowEnterprise.danweiname;
            }
            else
            {
                // With no enterprise list nothing is chosen, and DanWeiGuid keeps the value copied
                // from the login result.
                if (AdvanceTBGlobalInfo.gUser.AllEnterprise == null || AdvanceTBGlobalInfo.gUser.AllEnterprise.Count == 0)
                {
                    return;
                }
                var gUserInfoCacheFile = AppDomain.CurrentDomain.BaseDirectory + AdvanceTBGlobalInfo.SoftProductName + @"\zzzzzl.rdx";
                // If the cache file does not exist, no enterprise is chosen and nothing is
                // written; the file is never created here.
                if (System.IO.File.Exists(gUserInfoCacheFile))
                {
                    var danweiguid = RWIniHelper.ReadValue("IntanDanweiModels", "WheelU", gUserInfoCacheFile);
                    if (!string.IsNullOrEmpty(danweiguid))
                    {
                        // Example: with AllEnterprise [A, B] and WheelU holding B's guid, B is
                        // chosen and the file is left unchanged. With WheelU empty or unmatched, A
                        // is chosen.
                        EnterpriseEntity findEntites = AdvanceTBGlobalInfo.gUser.AllEnterprise.Find(p => p.danweiguid == danweiguid);
                        if (findEntites != null)
                        {
                            AdvanceTBGlobalInfo.gUser.nowEnterprise = findEntites;
                            AdvanceTBGlobalInfo.gUser.DanWeiGuid = findEntites.danweiguid;
                            AdvanceTBGlobalInfo.gUser.EnterpriseName = AdvanceTBGlobalInfo.gUser.CompanyName = findEntites.danweiname;
                            return;
                        }
                    }
                    //如果为空，则赋值第一个
                    var enterpriseInfo = AdvanceTBGlobalInfo.gUser.AllEnterprise[0];
                    AdvanceTBGlobalInfo.gUser.nowEnterprise = enterpriseInfo;
                    AdvanceTBGlobalInfo.gUser.DanWeiGuid = enterpriseInfo.danweiguid;
                    AdvanceTBGlobalInfo.gUser.EnterpriseName = AdvanceTBGlobalInfo.gUser.CompanyName = enterpriseInfo.danweiname;
                    // The fallback choice is written back, so the next login finds it through
                    // WheelU.
                    RWIniHelper.WriteValue("IntanDanweiModels", "WheelU", enterpriseInfo.danweiguid, gUserInfoCacheFile);
                }

            }
        }

        /// <summary>
        /// 更新用户登录时间
        /// </summary>
        /// <param name="UserGuid"></param>
        /// <returns></returns>
        public static bool RecordUserLoginTime(string UserGuid, ref string lastlogintime, ref string ErrorMsg)
        {
            try
            {
                // Runs only when NeedShowLastLoginTime is on; otherwise it returns false and
                // leaves lastlogintime and the global user unchanged.
                if (BasicDB.Instance.NeedShowLastLoginTime)
                {
                    ErrorMsg = "";
                    // As in CheckLoginStatus, the request takes the global user's guid rather than
                    // the UserGuid parameter.
                    var srv = new Service_LoginPro(new System.Collections.Generic.Dictionary<string, object>
                    {
                        {"ServiceType",ServicePath.LoginService},
                        {"UserGuid",AdvanceTBGlobalInfo.gUser.UserGuid}
                    });
                    lastlogintime = srv.GetLastLoginTime(ref ErrorMsg);
                    AdvanceTBGlobalInfo.gUser.LastLoginTime = lastlogintime;
                    // Only an empty string counts as failure, so any other returned value, null
                    // included, gives true.
                    return lastlogintime != "";
                }
                return false;
            }
            catch (Exception)
            {
                Golobal.Log.Error("更新用户最后登录时间发生异常");
                return false;
            }
        }


        /// <summary>
        /// 初始化zt类型会员信息
        /// </summary>
        private static void InitUnityVip()
        {
            // When the new VIP system is on, the service result replaces the IsVip and ExpireDate
            // values that the login methods copied just before.
            if (BasicDB.Instance.IfNewVIPSystem)
            {
                var errorinfo = "";
                // The date starts at the current time, so if the service leaves the ref value
                // unchanged, ExpireDate becomes "now". The error text from the service is not
                // used.
                DateTime NewVIPDate = DateTime.Now;
                var IfNewVip = new Service_Unity().IsVipByUnity(ref NewVIPDate, ref errorinfo);
                AdvanceTBGlobalInfo.gUser.IsVip = IfNewVip;
                AdvanceTBGlobalInfo.gUser.ExpireDate = NewVIPDate;
            }
        }

        /// <summary>
        /// Runs after GetInitDanwei and overrides its DanWeiGuid whenever the login result carries
        /// a non-empty company guid; a null or empty guid keeps the enterprise choice.
        /// </summary>
        private static void GetDanWeiGuid(string CompanyGuid)
        {
            if (!string.IsNullOrEmpty(CompanyGuid))
            {
                AdvanceTBGlobalInfo.gUser.DanWeiGuid = CompanyGuid;
            }
        }

    }
}
