/*
 * Asks the remote config endpoint for one named configuration entry and keeps the returned content
 * and version in settable properties for the caller to read after Do runs. Do builds a string
 * argument map and adds the isWithOutCnt flag only when it is set. It passes the map and this
 * class's name to the base class's GetUserArea, then copies the configInfo and version entries
 * when the reply has them. Failures leave a message in the base class's _exceptionInfo and return
 * false.
 */
using System;
using System.Collections.Generic;

namespace Alvorio.QB.QingBiaoService
{
    public class Service_DownPingBiaoQingBiao : Service_Base
    {
        /// <summary>
        /// Holds the configInfo text from the last reply that had that key; it stays null if no
        /// reply carried it.
        /// </summary>
        private string _pingBiaoQingBiaoInfo;
        private string _pingBiaoQingBiaoVersion;
        /// <summary>
        /// When non-empty, this value is forwarded to the server and also relaxes the success check
        /// in Do.
        /// </summary>
        private string _isWithOutCnt;

        public string PingBiaoQingBiaoInfo
        {
            get
            {
                return _pingBiaoQingBiaoInfo;
            }
            set
            {
                _pingBiaoQingBiaoInfo = value;
            }
        }

        public string PingBiaoQingBiaoVersion
        {
            get
            {
                return _pingBiaoQingBiaoVersion;
            }
            set
            {
                _pingBiaoQingBiaoVersion = value;
            }
        }

        public String isWithOutCnt
        {
            get
            {
                return _isWithOutCnt;
            }
            set
            {
                _isWithOutCnt = value;
            }
        }

        public Service_DownPingBiaoQingBiao(Dictionary<string, Object> arguments)
            : base(arguments)
        { }

        protected override bool Do()
        {
            try
            {
                // The serviceName entry is sent as the literal text serviceName, not as a value
                // taken from _arguments.
                Dictionary<string, string> args = new Dictionary<string, string>
                {
                    { "serviceName", "serviceName" }
                };
                if (!String.IsNullOrEmpty(isWithOutCnt))
                {
                    args.Add("isWithOutCnt", isWithOutCnt);
                }
                Dictionary<string, object> resultJson = GetUserArea("api/getConfigInfo", "Service_DownPingBiaoQingBiao", args);
                // An empty reply dictionary is the only case that sets the fixed remote-failure
                // message.
                if (resultJson.Count > 0)
                {
                    if (resultJson.ContainsKey("configInfo"))
                    {
                        this.PingBiaoQingBiaoInfo = resultJson["configInfo"].ToString();
                    }
                    if (resultJson.ContainsKey("version"))
                    {
                        this.PingBiaoQingBiaoVersion = resultJson["version"].ToString();
                    }
                    
                    // With isWithOutCnt empty, a reply that lacks configInfo or carries an empty
                    // one fails without a message. With isWithOutCnt set to, say, "1", Do returns
                    // true even if PingBiaoQingBiaoInfo is still null.
                    if (String.IsNullOrEmpty(isWithOutCnt) && String.IsNullOrEmpty(this.PingBiaoQingBiaoInfo))
                    {
                        return false;
                    }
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
