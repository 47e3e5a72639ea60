/*
 * Fetches a list of DllInfo records for the table named by the tabName argument and exposes it
 * through DllInfos. Do sends the request through the base class's GetUserArea and deserializes the
 * configInfo reply entry from JSON with Json.NET. Errors are caught and recorded in
 * _exceptionInfo.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Alvorio.ZTBIntelligentEvaluation.Entity;

namespace Alvorio.QB.QingBiaoService
{
    public class Service_DownQB : Service_Base
    {
        private List<DllInfo> _dllInfos;

        public List<DllInfo> DllInfos
        {
            get
            {
                return _dllInfos;
            }
        }

        public Service_DownQB(Dictionary<string, Object> arguments)
            : base(arguments)
        {
            // Starts as an empty list, which DllInfos returns before Do succeeds or when it fails;
            // a successful Do replaces it.
            _dllInfos = new List<DllInfo>();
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
                Dictionary<string, object> resultJson = GetUserArea("api/getConfigInfo", "Service_DownQB", args);
                if (resultJson.Count > 0)
                {
                    // configInfo is read by indexer, so a reply without that key throws into the
                    // catch. An empty configInfo returns false without setting _exceptionInfo.
                    if (!String.IsNullOrEmpty(resultJson["configInfo"].ToString()))
                    {
                        this._dllInfos = JsonConvert.DeserializeObject<List<DllInfo>>(resultJson["configInfo"].ToString());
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
