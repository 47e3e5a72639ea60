/*
 * Authenticates a user through the QBFromClient Login operation and records the outcome in
 * loginEntity. Do sends the caller's UserGuid and UserPWD together with machine details held in
 * GlobalQingBiao.gInfo. A reply with a non-empty UserGuid fills the entity and returns true. For
 * an exception, or an empty reply while _exceptionInfo is empty, the entity gets IfLoginSuccess
 * false and an ErrorMsg, so callers should read loginEntity after Do whatever it returns.
 */
namespace Alvorio.QB.QingBiaoService
{
    using Alvorio.QB.QingBiaoModel;
    using Alvorio.ZTBIntelligentEvaluation.Common;
    using Alvorio.ZTBIntelligentEvaluation.Entity;
    using System;
    using System.Collections.Generic;

    public class Service_Login : Service_Base
    {
        public Service_Login(Dictionary<string, object> arguments) : base(arguments)
        {
            // Created in the constructor so loginEntity is non-null before and after Do.
            this.loginEntity = new LoginEntity();
        }

        protected override bool Do()
        {
            base.Do();
            try
            {
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                // _arguments must hold UserGuid and UserPWD; a missing key throws, and the catch
                // reports it as the network-access message.
                dictionary.Add("UserGuid", Convert.ToString(this._arguments["UserGuid"]));
                dictionary.Add("UserPWD", Convert.ToString(this._arguments["UserPWD"]));
                dictionary.Add("IPAddress", GlobalQingBiao.gInfo.IP);
                dictionary.Add("IPAreaName", GlobalQingBiao.gInfo.IPAreaName);
                dictionary.Add("OSVersion", GlobalQingBiao.gInfo.OSVersion);
                dictionary.Add("SoftwareVersion", GlobalQingBiao.gInfo.SoftwareVersion);
                dictionary.Add("WhichSoftware", "");
                dictionary.Add("Mac", GlobalQingBiao.gInfo.Mac);
                Dictionary<string, string> arguments = dictionary;
                Dictionary<string, object> userArea = this.GetUserArea("Alvorio.service.QBFromClient", "Login", arguments);
                if (userArea.Count > 0)
                {
                    // A non-empty reply is assumed to carry UserGuid; if it does not, the
                    // exception goes to the catch.
                    if (!string.IsNullOrEmpty(userArea["UserGuid"].ToString()))
                    {
                        this.loginEntity.UserGuid = userArea["UserGuid"].ToString();
                        // Optional reply fields: UserName falls back to the login id the caller
                        // sent, HeadPicUrl to an empty string.
                        this.loginEntity.UserName = userArea.ContainsKey("UserName") ? userArea["UserName"].ToString() : Convert.ToString(this._arguments["UserGuid"]);
                        this.loginEntity.HeadPicUrl = !userArea.ContainsKey("HeadPicUrl") ? "" : userArea["HeadPicUrl"].ToString();
                        this.loginEntity.IfLoginSuccess = true;
                        return true;
                    }
                }
                else
                {
                    // A generic message is written only while _exceptionInfo is still empty;
                    // otherwise the entity's flag and message are left untouched here.
                    if (string.IsNullOrEmpty(base._exceptionInfo))
                    {
                        this.loginEntity.IfLoginSuccess = false;
                        this.loginEntity.ErrorMsg = "登录失败，请检查信息是否正确";
                    }
                    return false;
                }
            }
            catch (Exception exception)
            {
                Log.Write2LogFiles("发生了预制范围之外的错误启动了自动回滚" + exception.Message + Environment.NewLine + exception.StackTrace);
                this.loginEntity.IfLoginSuccess = false;
                // Exceptions whose text contains either known server phrase are passed on with
                // that phrase stripped, e.g. "ABC无写权限" becomes "ABC"; any other exception shows
                // the network-access message.
                if (exception.Message.Contains("无写权限") || exception.Message.Contains("密码错误,您还有 3 次机会尝试登陆"))
                {
                    this.loginEntity.ErrorMsg = exception.Message.Replace("无写权限", "").Replace("密码错误,您还有 3 次机会尝试登陆", "");
                }
                else
                {
                    this.loginEntity.ErrorMsg = "无法访问网络，请检查网络连接情况。";
                }
                return false;
            }
            // Reached when the reply is non-empty but its UserGuid is empty: Do returns false and
            // does not set IfLoginSuccess or ErrorMsg.
            return false;
        }

        /// <summary>
        /// Only the constructor assigns this; Do changes its properties in place.
        /// </summary>
        public LoginEntity loginEntity { get; private set; }
    }
}
