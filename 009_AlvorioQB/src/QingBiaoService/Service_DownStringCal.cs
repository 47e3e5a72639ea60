/*
 * Retrieves a configuration entry by name, without a table argument, and exposes the returned
 * content as StringCalInfo and its version as StringCalVersion. Do assembles the request
 * arguments, adds isWithOutCnt only when it is non-empty, and calls the base class's GetUserArea
 * with this class's name. Keys absent from the reply leave the matching property untouched. Any
 * exception is caught and stored in _exceptionInfo.
 */
using System;
using System.Collections.Generic;

namespace Alvorio.QB.QingBiaoService
{
    public class Service_DownStringCal : Service_Base
    {
        private string _stringCalInfo;
        /// <summary>
        /// Remains null when the reply has no version key, even if Do returns true.
        /// </summary>
        private string _stringCalVersion;
        private string _isWithOutCnt;


        public string StringCalInfo
        {
            get
            {
                return _stringCalInfo;
            }
            set
            {
                _stringCalInfo = value;
            }
        }

        public string StringCalVersion
        {
            get
            {
                return _stringCalVersion;
            }
            set
            {
                _stringCalVersion = value;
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

        public Service_DownStringCal(Dictionary<string, Object> arguments)
            : base(arguments)
        { }

        protected override bool Do()
        {
            try
            {
                Dictionary<string, string> args = new Dictionary<string, string>
                {
                    { "serviceName", "serviceName" }
                };
                // A null or empty isWithOutCnt is not sent at all, so the request carries only
                // serviceName.
                if (!String.IsNullOrEmpty(isWithOutCnt))
                {
                    args.Add("isWithOutCnt", isWithOutCnt);
                }
                Dictionary<string, object> resultJson = GetUserArea("api/getConfigInfo", "Service_DownStringCal", args);
                // Any reply with entries counts as reached; only an empty dictionary sets the
                // fixed remote-failure message.
                if (resultJson.Count > 0)
                {
                    if (resultJson.ContainsKey("configInfo"))
                    {
                        this.StringCalInfo = resultJson["configInfo"].ToString();
                    }
                    if (resultJson.ContainsKey("version"))
                    {
                        this.StringCalVersion = resultJson["version"].ToString();
                    }
                    
                    // Returns false with no message when content is missing and isWithOutCnt is
                    // empty. The properties are never reset, so a non-empty StringCalInfo left
                    // from an earlier Do on the same instance would pass this check.
                    if (String.IsNullOrEmpty(isWithOutCnt) && String.IsNullOrEmpty(this.StringCalInfo))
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
