/*
 * Wraps several bidisapi endpoints in synchronous methods that build a string dictionary of form
 * arguments and post it through BridgeInvokeHel.Post with a response type. Most arguments are the
 * caller's GUIDs plus the prefecture number read from TBContext.Instance. The deserialized reply
 * is turned into a bool, a string or a model, and text flags such as isauthorized count as true
 * when they equal "true" in any letter case. Exceptions inside the try blocks are logged together
 * with the Msg filled by Post and mapped to false or an empty string, so callers must read Msg or
 * ReturnMessage to tell a refusal from an error. IsVipByUnity builds on getmemberinfo,
 * gettimesbiaoshufeioverview builds on GetIntNum, and the nested classes are the reply shapes
 * these calls deserialize into.
 */
using System;
using System.Collections.Generic;
using TorveRex.Bizlogic.Helper;
using Alvorio.Ztb.ApiClient.Bridge;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.Service
{
    public class Service_Unity
    {
        /// <summary>
        /// Sent as platformcode by the three authorization calls only; as an instance field every
        /// Service_Unity starts with this same value.
        /// </summary>
        private string PlatformCode = "BIThirdParty";

        /// <summary>
        /// 权限校验(老版)
        /// </summary>
        /// <param name="UserGuid"></param>
        /// <param name="DanweiGuid"></param>
        /// <param name="ApplicationGuid"></param>
        /// <param name="OrderUrl"></param>
        /// <param name="Msg"></param>
        /// <returns></returns>
        public bool isauthorized(string UserGuid, string DanweiGuid, String ApplicationGuid, ref string OrderUrl, ref string Msg)
        {
            // The function GUID lookup and the prefecture read in the dictionary below both run
            // outside the try, so an exception from either reaches the caller instead of being
            // logged and turned into false.
            string FunctionGuid = ModuleHelper.GetFunctionGuid(ApplicationGuid);
            Dictionary<string, string> postArg = new Dictionary<string, string>() {
                { "userguid",UserGuid},
                { "danweiguid",DanweiGuid},
                { "prefectureno",TBContext.Instance.PrefectureInfo.basic.prefectureno},
                { "functionguid", FunctionGuid},
                { "ApplicationGuid",ApplicationGuid },
                {"platformcode",PlatformCode }
            };
            try
            {
                // Post writes Msg through its out argument, and the catch appends that text to the
                // log line, so the caller's Msg reflects this call rather than an earlier one
                // whenever Post assigns it.
                var re = BridgeInvokeHel.Post<UnityAuthorized>("bidisapi/isanthorized", "POST", "", postArg, out Msg);
                // Only an isauthorized text equal to "true" in any case, such as "True" or "TRUE",
                // yields true; "1", "yes" or any other text yields false, and a null reply or null
                // field throws into the catch, which also returns false.
                return (re.isauthorized.ToLower() == "true" ? true : false);
            }
            catch(Exception ex)
            {
                Golobal.Log.Error("权限校验Ex：" + ex.Message + System.Environment.NewLine + Msg);
                return false;
            }
        }

      
        /// <summary>
        /// 权限校验(新版)
        /// </summary>
        /// <param name="UserGuid">用户GUID</param>
        /// <param name="DanweiGuid">单位GUID</param>
        /// <param name="ApplicationGuid">应用GUID</param>
        /// <param name="OrderUrl">订购URL</param>
        /// <param name="Msg">错误消息</param>
        /// <returns>true:是；false:否</returns>
        public bool isauthorized(string UserGuid, string DanweiGuid, String ApplicationGuid, string ClientGuid, ref string OrderUrl, ref string Msg)
        {
            // Builds the same request as the five-argument overload plus a clientguid field, and
            // evaluates the reply the same way.
            string FunctionGuid = ModuleHelper.GetFunctionGuid(ApplicationGuid);
            Dictionary<string, string> postArg = new Dictionary<string, string>() {
                { "userguid",UserGuid},
                { "danweiguid",DanweiGuid},
                { "prefectureno",TBContext.Instance.PrefectureInfo.basic.prefectureno},
                { "functionguid", FunctionGuid},
                { "ApplicationGuid",ApplicationGuid },
                {"platformcode",PlatformCode },
                { "clientguid",ClientGuid}
            };
            try
            {
                var re = BridgeInvokeHel.Post<UnityAuthorized>("bidisapi/isanthorized", "POST", "", postArg, out Msg);
                // Same case-insensitive "true" test as the older overload; a null reply or null
                // isauthorized ends in the catch and returns false.
                return (re.isauthorized.ToLower() == "true" ? true : false);
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("权限校验Ex：" + ex.Message + System.Environment.NewLine + Msg);
                return false;
            }
        }

        /// <summary>
        /// 权限校验
        /// </summary>
        /// <param name="UserGuid">用户Guid</param>
        /// <param name="DanweiGuid">招标人Guid</param>
        /// <param name="ApplicationGuid">StationGuid中转站端Guid,FracDBClientGuid数据库端Guid,FracClientGuid客户端Guid</param>
        /// <param name="ClientGuid">客户端Guid</param>
        /// <param name="IsCanConsume">校验失败情况下，判断是否能消耗权益</param>
        /// <param name="Msg"></param>
        /// <returns></returns>
        public bool IsAuthorizedNew(string UserGuid, string DanweiGuid, String ApplicationGuid, string ClientGuid, ref bool IsCanConsume, ref string Msg)
        {
            // Sends the same fields as the six-argument isauthorized, but deserializes into
            // UnityAuthorizedNew so the remaining-rights block can be read when authorization is
            // refused.
            string FunctionGuid = ModuleHelper.GetFunctionGuid(ApplicationGuid);
            Dictionary<string, string> postArg = new Dictionary<string, string>() {
                { "userguid",UserGuid},
                { "danweiguid",DanweiGuid},
                { "prefectureno",TBContext.Instance.PrefectureInfo.basic.prefectureno},
                { "functionguid", FunctionGuid},
                { "ApplicationGuid",ApplicationGuid },
                {"platformcode",PlatformCode },
                { "clientguid",ClientGuid}
            };
            try
            {
                var re = BridgeInvokeHel.Post<UnityAuthorizedNew>("bidisapi/isanthorized", "POST", "", postArg, out Msg);
                // On success IsCanConsume is left exactly as the caller passed it; only the
                // refusal paths below assign it.
                if (re.isauthorized.ToLower() == "true")
                {
                    return true;
                }

                //当不能通过时，要判断次数是否有余额
                int remainquality = 0;
                // remainingquality arrives as text, and TryParse fails on null, empty or
                // non-numeric values, which drop through to the fallback below; a null
                // remainingrights object throws here instead and lands in the catch.
                bool success = int.TryParse(re.remainingrights.remainingquality, out remainquality);
                if (success)
                {
                    // Example: "3" parses to 3 and sets IsCanConsume true, while "0" or "-1" set
                    // it false; the method returns false in both cases, leaving the caller to
                    // decide whether to call consume.
                    if (remainquality > 0)
                    {
                        IsCanConsume = true;
                        return false;
                    }
                    else
                    {
                        IsCanConsume = false;
                        return false;
                    }
                }
                // Reached when the remaining count could not be parsed, for example "abc" or an
                // empty string.
                IsCanConsume = false;
                return false;
            }
            catch (Exception ex)
            {

                // When an exception lands here IsCanConsume keeps whatever value it had on entry,
                // so callers should not rely on it after a logged failure.
                Golobal.Log.Error("权限校验Ex：" + ex.Message + System.Environment.NewLine + Msg);
                return false;
            }
        }
        /// <summary>
        /// Registers an enterprise from a user GUID and a name, returning the danweiguid from the
        /// reply, or an empty string after logging when the post or the lookup fails.
        /// </summary>
        public string createenterprise(string UserGuid, string DanweiName, ref string Msg)
        {
            Dictionary<string, string> postArg = new Dictionary<string, string>() {
                { "userguid",UserGuid},
                { "Name",DanweiName}
               
            };
            try
            {
                // The reply is read as a loose dictionary: a missing danweiguid key makes the
                // indexer throw KeyNotFoundException, which the catch turns into an empty string,
                // while a present null value becomes an empty string through Convert.ToString.
                var re = BridgeInvokeHel.Post<Dictionary< string, object>>("bidisapi/createenterprise", "POST", "", postArg, out Msg);
                return Convert.ToString( re["danweiguid"]);
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("注册单位信息Ex：" + ex.Message + System.Environment.NewLine + Msg);
                return "";
            }
        }

        /// <summary>
        /// Reads the signed-in user and current enterprise from AdvanceTBGlobalInfo.gUser; unlike
        /// the other calls it has no try block, so any exception from Post or from reading the
        /// globals propagates to the caller.
        /// </summary>
        public UnityCustom getmemberinfo(ref string Msg)
        {
            EnterpriseEntity nowEnterprise = EntityPro.AdvanceTBGlobalInfo.gUser.nowEnterprise;
            string danweiguid = EntityPro.AdvanceTBGlobalInfo.gUser.DanWeiGuid;
            // identitytype stays "1" when no current enterprise is set, and becomes "2" only when
            // stafftype equals the exact literal compared below.
            string identitytype = "1";
            if (nowEnterprise != null)//如果没有user登录的做法是不存在的
            {
                identitytype = nowEnterprise.stafftype == "挂靠" ? "2" : "1";
            }

            Dictionary<string, string> postArg = new Dictionary<string, string>() {
                { "userguid",AdvanceTBGlobalInfo.gUser.UserGuid},
                { "danweiguid",danweiguid},
                { "prefectureno",TBContext.Instance.PrefectureInfo.basic.prefectureno},
                { "identitytype",identitytype }
            };
            return BridgeInvokeHel.Post<UnityCustom>("bidisapi/getmemberinfo", "POST", "", postArg, out Msg);
        }

        /// <summary>
        /// 获取会员是否合法
        /// </summary>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public bool IsVipByUnity(ref DateTime EndDate,ref string Msg)
        {
            // EndDate is reset before anything else, so a false return caused by a missing member
            // record, a different level or an exception hands back this 1970-01-01 value.
            EndDate = new DateTime(1970, 1, 1);
            // getmemberinfo runs outside the try, so its exceptions reach the caller; a null
            // reply, by contrast, fails on the next access inside the try and returns false.
            var re = getmemberinfo(ref Msg);
            try
            {
                /*为空表明未开通*/
                if (re.MemberInfo == null)
                {
                    throw new Exception("获取会员时中间件的会员信息为空");
                }
                var MemberInfo = re.MemberInfo;
                // Any level other than the exact string "002" returns false; the comparison is
                // case- and whitespace-sensitive.
                if (MemberInfo.MemberLevel != "002")
                {
                    return false;
                }
                // EndTime is treated as milliseconds after 1970-01-01 converted to local time; for
                // example, 86400000 gives one day after the local rendering of that start.
                DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                EndDate = dtStart.AddMilliseconds(MemberInfo.EndTime);
                // An end time before the current local moment returns false, but EndDate still
                // carries the computed past date for the caller.
                if (EndDate < DateTime.Now)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("判断是否开通会员异常，信息为：" + ex.Message + System.Environment.NewLine + Msg);
                return false;
            }
        }
        /// <summary>
        /// 次数总览
        /// </summary>
        /// <param name="UserGuid">用户Guid</param>
        /// <param name="Msg">错误消息</param>
        /// <returns></returns>
        public string gettimesbiaoshufeioverview(string UserGuid, ref string Msg)
        {
            // This request carries the district code from the context alongside the prefecture
            // number, instead of any unit or function GUID.
            Dictionary<string, string> postArg = new Dictionary<string, string>() {
                { "userguid",UserGuid},
                {"xzqcode",TBContext.Instance.GetXiaQuCode() },
                {"prefectureno",TBContext.Instance.PrefectureInfo.basic.prefectureno }
            };
            try
            {
                var re = BridgeInvokeHel.Post<PayPerViewModel>("bidisapi/overview", "POST", "", postArg, out Msg);
                // The result is the sum of the two counters after GetIntNum, returned as text: "5"
                // and "" give "5", while a null overview throws into the catch, which returns an
                // empty string rather than "0".
                return Convert.ToString( GetIntNum(re.overview.availableuses) + GetIntNum(re.overview.availableredemptions));
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("次数总览出错：" + ex.Message + System.Environment.NewLine + Msg);
                return "";
            }
        }

        /// <summary>
        /// 异地跨区 
        /// </summary>
        /// <param name="Phone">登录手机号</param>
        /// <param name="UserGuid"></param>
        /// <param name="DanweiGuid"></param>
        /// <param name="SkuGuid"></param>
        /// <param name="ClientGuid"></param>
        /// <param name="ReturnMessage"></param>
        /// <param name="Msg"></param>
        /// <returns></returns>
        public bool authorizeexternal(string Phone,string UserGuid, string DanweiGuid, string SkuGuid,string ClientGuid,ref string ReturnMessage , ref string Msg)
        {
            // hybridtype is a fixed "3", xzqcode is always sent empty, and invoicestatus is "1"
            // only when IsAutoInvoice is true, otherwise "0".
            Dictionary<string, string> postArg = new Dictionary<string, string>() {
                {"phone",Phone },
                { "skuguid",SkuGuid},
                { "hybridtype", "3"},
                { "danweiguid",DanweiGuid},
                { "userguid",UserGuid},
                {"xzqcode","" },
                { "prefectureno",TBContext.Instance.PrefectureInfo.basic.prefectureno},
                {"invoicestatus",TBContext.Instance.IsAutoInvoice==true?"1":"0" },
                { "clientguid", ClientGuid}
            };
            try
            {
                // ReturnMessage is cleared first so no earlier message survives a success, a null
                // reply or an exception raised after this line.
                ReturnMessage = "";
                // The reply is deserialized straight into the nested Custom shape, not the
                // UnityAuthorizeExternal wrapper that also holds Status.
                var re = BridgeInvokeHel.Post<UnityAuthorizeExternal.Custom>("bidisapi/authorizeexternal", "POST", "", postArg, out Msg);

                if(re != null)
                {
                    if (re.flag == true)
                    {
                        return true;
                    }
                    // Only refusals copy the server's msg into ReturnMessage; a null reply returns
                    // false with ReturnMessage still empty.
                    ReturnMessage = re.msg;
                    return false;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {

                Golobal.Log.Error("异地跨区校验出错："+ex.Message + System.Environment.NewLine + Msg);
                return false;
            }
        }

        /// <summary>
        /// 消耗次数
        /// </summary>
        /// <param name="UserGuid">用户Guid</param>
        /// <param name="DanweiGuid">单位Guid</param>
        /// <param name="ApplicationGuid">应用标识（StationGuid中转站端Guid，FracDBClientGuid数据库端Guid，FracClientGuid客户端Guid）</param>
        /// <param name="ClientGuid">客户端Guid</param>
        /// <param name="ReturnMessage">返回消息</param>
        /// <param name="Msg">错误消息</param>
        /// <returns></returns>
        public bool consume(string UserGuid, string DanweiGuid, String ApplicationGuid,string ClientGuid, ref string ReturnMessage, ref string Msg)
        {
            // Unlike the authorization calls, consume sends neither ApplicationGuid nor
            // platformcode, only the derived function GUID with the user, unit, prefecture and
            // client.
            string FunctionGuid = ModuleHelper.GetFunctionGuid(ApplicationGuid);
            Dictionary<string, string> postArg = new Dictionary<string, string>() {
                { "userguid",UserGuid},
                { "danweiguid",DanweiGuid},
                { "prefectureno",TBContext.Instance.PrefectureInfo.basic.prefectureno},
                { "functionguid", FunctionGuid},
                { "clientguid",ClientGuid}
            };
            try
            {
                ReturnMessage = "";
                var re = BridgeInvokeHel.Post<UnityAuthorizeConsume>("bidisapi/consume", "POST", "", postArg, out Msg);
                if (re != null)
                {
                    // Success depends on isconsumed alone, using the same case-insensitive "true"
                    // test; a null isconsumed throws into the catch and returns false.
                    return (re.isconsumed.ToLower() == "true" ? true : false);
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                Golobal.Log.Error("消费权限Ex：" + ex.Message + System.Environment.NewLine + Msg);
                return false;
            }
        }
        /// <summary>
        /// 判断字符串为null或空 返回0
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public int GetIntNum(string num)
        {
            try
            {
                // Empty text maps to "0", and Convert.ToInt32 also returns 0 for null; unparsable
                // input such as "12a", or a value above int.MaxValue, is swallowed by the catch
                // and returns 0, so callers cannot tell a real zero from bad input.
                return Convert.ToInt32(num == "" ? "0" : num);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Member record inside getmemberinfo's reply; IsVipByUnity reads MemberLevel and EndTime,
        /// treating EndTime as epoch milliseconds.
        /// </summary>
        public class UnityMemberInfo
        {
            private String danweiguid;

            public String DanWeiGuid
            {
                get { return danweiguid; }
                set { danweiguid = value; }
            }

            private String memberlevel;

            public String MemberLevel
            {
                get { return memberlevel; }
                set { memberlevel = value; }
            }

            private long starttime;

            public long StartTime
            {
                get { return starttime; }
                set { starttime = value; }
            }

            private long endtime;

            public long EndTime
            {
                get { return endtime; }
                set { endtime = value; }
            }
        }

        /// <summary>
        /// Reply shape of getmemberinfo; IsVipByUnity treats a null MemberInfo as an error and
        /// reads neither Status nor Msg.
        /// </summary>
        public class UnityCustom
        {
            private String status;
            /// <summary>
            /// 状态码
            /// </summary>
            public String Status
            {
                get { return status; }
                set { status = value; }
            }

            private String msg;

            public String Msg
            {
                get { return msg; }
                set { msg = value; }
            }

            private UnityMemberInfo memberinfo;

            public UnityMemberInfo MemberInfo
            {
                get { return memberinfo; }
                set { memberinfo = value; }
            }
        }
      
        /// <summary>
        /// Reply shape for both isauthorized overloads; isauthorized is text rather than a bool, so
        /// callers compare it as a string.
        /// </summary>
        public class UnityAuthorized
        {
            private String _isauthorized;
            /// <summary>
            /// 是否能使用
            /// </summary>
            public String isauthorized
            {
                get { return _isauthorized; }
                set { _isauthorized = value; }
            }

        }

        /// <summary>
        /// Reply shape for IsAuthorizedNew; remainingrights carries the remaining count as text,
        /// which IsAuthorizedNew parses with int.TryParse.
        /// </summary>
        public class UnityAuthorizedNew
        {
            private string _isauthorized;

            public string isauthorized
            {
                get { return _isauthorized; }
                set { _isauthorized = value; }
            }

            private RemainRights _remainingrights;

            public RemainRights remainingrights
            {
                get { return _remainingrights; }
                set { _remainingrights = value; }
            }

            public class RemainRights
            {
                private string _rightname;

                public string rightname
                {
                    get { return _rightname; }
                    set { _rightname = value; }
                }
                private string _failuretime;

                public string failuretime
                {
                    get { return _failuretime; }
                    set { _failuretime = value; }
                }
                private string _remainingquality;

                public string remainingquality
                {
                    get { return _remainingquality; }
                    set { _remainingquality = value; }
                }
            }
        }

        /// <summary>
        /// Wrapper for the overview endpoint; the backing field is named Overview, and the property
        /// is named overview after its type.
        /// </summary>
        public class PayPerViewModel
        {


            private overview Overview;
            public overview overview
            {
                get { return Overview; }
                set { Overview = value; }
            }
        }
        /// <summary>
        /// Both counters arrive as strings and are summed through GetIntNum, so an empty, null or
        /// non-numeric counter counts as 0.
        /// </summary>
        public class overview
        {

            private string AvailableUses;
            /// <summary>
            /// 剩余使用次数
            /// </summary>
            /// <name>el_availableuses</name>
            public string availableuses
            {
                get { return AvailableUses; }
                set { AvailableUses = value; }
            }

            private string AvailableRedemptions;
            /// <summary>
            /// 剩余兑换次数
            /// </summary>
            /// <name>el_availableredemptions</name>
            public string availableredemptions
            {
                get { return AvailableRedemptions; }
                set { AvailableRedemptions = value; }
            }
        }
        /// <summary>
        /// Holds a Custom result and a Status block; authorizeexternal deserializes straight into
        /// the nested Custom type instead of this wrapper.
        /// </summary>
        public class UnityAuthorizeExternal
        {
            private Custom _custom;

            public Custom custom
            {
                get { return _custom; }
                set { _custom = value; }
            }

            private Status _status;

            public Status status
            {
                get { return _status; }
                set { _status = value; }
            }
            /// <summary>
            /// When flag is not set in the reply it keeps the bool default false, which
            /// authorizeexternal treats as a refusal and answers with msg.
            /// </summary>
            public class Custom
            {
                private string _msg;
                /// <summary>
                /// 错误原因
                /// </summary>
                public string msg
                {
                    get { return _msg; }
                    set { _msg = value; }
                }

                private bool _flag;
                /// <summary>
                /// 是否允许（true：是；false：否）
                /// </summary>
                public bool flag
                {
                    get { return _flag; }
                    set { _flag = value; }
                }

                private string _status;

                public string status
                {
                    get { return _status; }
                    set { _status = value; }
                }


            }
            public class Status
            {
                private string _code;

                public string code
                {
                    get { return _code; }
                    set { _code = value; }
                }

                private string _text;

                public string text
                {
                    get { return _text; }
                    set { _text = value; }
                }
            }
        }

        /// <summary>
        /// Reply shape for consume; it repeats the isauthorized and remaining-rights fields of
        /// UnityAuthorizedNew but declares its own nested RemainRights, so the two types are not
        /// interchangeable.
        /// </summary>
        public class UnityAuthorizeConsume
        {
            private string _isconsumed;
            /// <summary>
            /// 是否消费能成功（True：是；False：否）
            /// </summary>
            public string isconsumed
            {
                get { return _isconsumed; }
                set { _isconsumed = value; }
            }

            private string _isauthorized;

            public string isauthorized
            {
                get { return _isauthorized; }
                set { _isauthorized = value; }
            }

            private RemainRights _remainingrights;

            public RemainRights remainingrights
            {
                get { return _remainingrights; }
                set { _remainingrights = value; }
            }

            public class RemainRights
            {
                private string _rightname;

                public string rightname
                {
                    get { return _rightname; }
                    set { _rightname = value; }
                }
                private string _failuretime;

                public string failuretime
                {
                    get { return _failuretime; }
                    set { _failuretime = value; }
                }
                private string _remainingquality;

                public string remainingquality
                {
                    get { return _remainingquality; }
                    set { _remainingquality = value; }
                }
            }
        }
    }
}
