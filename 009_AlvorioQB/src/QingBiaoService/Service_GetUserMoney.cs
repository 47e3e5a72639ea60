/*
 * Queries the config endpoint for balances, passing serviceName from the constructor arguments,
 * and exposes the userMoney and qingBiao reply entries as read-only strings. A non-empty reply
 * counts as success only if both keys exist; otherwise the indexer throws and Do records the
 * exception text and returns false.
 */
using System;
using System.Collections.Generic;

namespace Alvorio.QB.QingBiaoService
{
    public class Service_GetUserMoney : Service_Base
    {
        private string _UserMoney;
        private string _QingBiaoMoney;

        public Service_GetUserMoney(Dictionary<string, Object> arguments)
            : base(arguments)
        { }

        public string UserMoney
        {
            get
            {
                return _UserMoney;
            }
            private set
            {
                _UserMoney = value;
            }
        }

        public string QingBiaoMoney
        {
            get
            {
                return _QingBiaoMoney;
            }
            private set
            {
                _QingBiaoMoney = value;
            }
        }

        protected override bool Do()
        {
            try
            {
                Dictionary<string, string> args = new Dictionary<string, string>
                {
                    { "serviceName", Convert.ToString(this._arguments["serviceName"]) }
                };
                Dictionary<string, object> resultJson = GetUserArea(
                   "api/getConfigInfo", "Service_GetUserMoney", args);
                // Only an empty dictionary gets the fixed remote-failure message in
                // _exceptionInfo.
                if (resultJson.Count > 0)
                {
                    UserMoney = resultJson["userMoney"].ToString();
                    QingBiaoMoney = resultJson["qingBiao"].ToString();
                    return true;
                }
                this._exceptionInfo = "远程调用异常";
                return false;
            }
            catch (Exception ex)
            {
                this._exceptionInfo = ex.ToString();
                return false;
            }
        }
    }
}
