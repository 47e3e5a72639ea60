/*
 * Fetches a configuration entry named after this class and keeps its content in ZTBCoreInfo and
 * its version in ZTBCoreVersion for the caller. The class is internal to its assembly and derives
 * from Service_Base in the QingBiaoService namespace. Do builds serviceName and an optional
 * isWithOutCnt, calls GetUserArea, and copies whichever reply keys are present. Failures are
 * reported by a false result, with _exceptionInfo set for empty replies and exceptions.
 */
using System;
using System.Collections.Generic;

namespace Alvorio.QB.ZTBCoreService
{
    class Service_DownZTBCore : Alvorio.QB.QingBiaoService.Service_Base
    {
        private string _ZTBCoreInfo;
        private string _ZTBCoreVersion;
        /// <summary>
        /// Acts as both a request argument and a switch: when non-empty, Do reports success even
        /// without content.
        /// </summary>
        private string _isWithOutCnt;


        public string ZTBCoreInfo
        {
            get
            {
                return _ZTBCoreInfo;
            }
            set
            {
                _ZTBCoreInfo = value;
            }
        }

        public string ZTBCoreVersion
        {
            get
            {
                return _ZTBCoreVersion;
            }
            set
            {
                _ZTBCoreVersion = value;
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

        public Service_DownZTBCore(Dictionary<string, Object> arguments)
            : base(arguments)
        { }

        protected override bool Do()
        {
            try
            {
                // The constructor arguments are not consulted here; serviceName carries the
                // literal text serviceName.
                Dictionary<string, string> args = new Dictionary<string, string>
                {
                    { "serviceName", "serviceName" }
                };
                if (!String.IsNullOrEmpty(isWithOutCnt))
                {
                    args.Add("isWithOutCnt", isWithOutCnt);
                }
                Dictionary<string, object> resultJson = GetUserArea("api/getConfigInfo", "Service_DownZTBCore", args);
                if (resultJson.Count > 0)
                {
                    // The ContainsKey guards keep a partial reply from throwing; a missing key
                    // just leaves the property unchanged.
                    if (resultJson.ContainsKey("configInfo"))
                    {
                        this.ZTBCoreInfo = resultJson["configInfo"].ToString();
                    }
                    if (resultJson.ContainsKey("version"))
                    {
                        this.ZTBCoreVersion = resultJson["version"].ToString();
                    }
                    
                    // For instance, a reply holding only version "2", with isWithOutCnt empty,
                    // sets ZTBCoreVersion to "2" yet returns false.
                    if (String.IsNullOrEmpty(isWithOutCnt) && String.IsNullOrEmpty(this.ZTBCoreInfo))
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
