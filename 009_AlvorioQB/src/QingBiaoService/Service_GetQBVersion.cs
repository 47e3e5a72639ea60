/*
 * Fetches the version string for the table named by tabName and returns it from GetVersion. Do
 * reads the version entry of the reply. _Version starts empty and changes only when a non-empty
 * version arrives, so GetVersion returns an empty string before a call and after a failed call.
 */
using System;
using System.Collections.Generic;

namespace Alvorio.QB.QingBiaoService
{
    public class Service_GetQBVersion : Service_Base
    {
        private string _Version;

        /// <summary>
        /// Do reads tabName from _arguments, so an instance built this way needs that entry from
        /// elsewhere to succeed.
        /// </summary>
        public Service_GetQBVersion()
            : base(null)
        {
            this._Version = "";
        }

        public Service_GetQBVersion(Dictionary<string, Object> arguments)
            : base(arguments)
        {
            this._Version = "";
        }

        public string GetVersion()
        {
            return this._Version;
        }

        protected override bool Do()
        {
            try
            {
                Dictionary<string, string> args = new Dictionary<string, string>
                {
                    { "serviceName", "serviceName" },
                    { "tabName", Convert.ToString(this._arguments["tabName"]) }
                };
                Dictionary<string, object> resultJson = GetUserArea("api/getConfigInfo", "Service_GetQBVersion", args);
                if (resultJson.Count > 0)
                {
                    // A reply lacking version throws on the indexer and is caught; an empty
                    // version returns false without a message.
                    if (!String.IsNullOrEmpty(resultJson["version"].ToString()))
                    {
                        this._Version = resultJson["version"].ToString();
                        return true;
                    }
                    return false;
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
