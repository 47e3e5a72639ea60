/*
 * Downloads one configuration entry for the table named in the tabName argument and stores its
 * content and version in public properties read after Do. Do sends a fixed serviceName, the
 * tabName and, when set, isWithOutCnt through the base class's GetUserArea. It then copies
 * configInfo and version only if the reply contains them. An empty reply or an exception puts a
 * message in _exceptionInfo and yields false.
 */
using System;
using System.Collections.Generic;

namespace Alvorio.QB.QingBiaoService
{
    public class Service_DownQBToolAnBiao : Service_Base
    {
        private string _anBiaoInfo;
        private string _anBiaoVersion;
        /// <summary>
        /// Set before Do runs to be sent as an extra argument; any non-empty value also lets Do
        /// succeed without content.
        /// </summary>
        private string _isWithOutCnt;

        public string AnBiaoInfo
        {
            get
            {
                return _anBiaoInfo;
            }
            set
            {
                _anBiaoInfo = value;
            }
        }

        public string AnBiaoVersion
        {
            get
            {
                return _anBiaoVersion;
            }
            set
            {
                _anBiaoVersion = value;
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

        public Service_DownQBToolAnBiao(Dictionary<string, Object> arguments)
            : base(arguments)
        { }

        protected override bool Do()
        {
            try
            {
                Dictionary<string, string> args = new Dictionary<string, string>
                {
                    { "serviceName", "serviceName" },
                    { "tabName", Convert.ToString(this._arguments["tabName"]) }
                };
                if (!String.IsNullOrEmpty(isWithOutCnt))
                {
                    args.Add("isWithOutCnt", isWithOutCnt);
                }
                Dictionary<string, object> resultJson = GetUserArea("api/getConfigInfo", "Service_DownQBToolAnBiao", args);
                if (resultJson.Count > 0)
                {
                    if (resultJson.ContainsKey("configInfo"))
                    {
                        this.AnBiaoInfo = resultJson["configInfo"].ToString();
                    }
                    if (resultJson.ContainsKey("version"))
                    {
                        this.AnBiaoVersion = resultJson["version"].ToString();
                    }
                    
                    // Success normally needs a non-empty AnBiaoInfo. For example, with
                    // isWithOutCnt set to "1" and a reply holding only version, Do still returns
                    // true and AnBiaoInfo keeps its earlier value.
                    if (String.IsNullOrEmpty(isWithOutCnt) && String.IsNullOrEmpty(this.AnBiaoInfo))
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
