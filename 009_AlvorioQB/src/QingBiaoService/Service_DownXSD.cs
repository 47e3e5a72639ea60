/*
 * Requests a configuration entry keyed by this class's name and keeps the returned text in XSDInfo
 * and its version in XSDVersion. Do sends serviceName plus the optional isWithOutCnt flag through
 * GetUserArea, copies whichever of configInfo and version the reply holds, and decides success
 * from XSDInfo. Errors do not propagate: the catch stores the exception text in _exceptionInfo and
 * returns false.
 */
using System;
using System.Collections.Generic;

namespace Alvorio.QB.QingBiaoService
{
    public class Service_DownXSD : Service_Base
    {
        private string _XSDInfo;
        private string _XSDVersion;
        /// <summary>
        /// Null by default, which makes a non-empty XSDInfo a condition for success; any value that
        /// is set is forwarded unchanged to the server.
        /// </summary>
        private string _isWithOutCnt;


        public string XSDInfo
        {
            get
            {
                return _XSDInfo;
            }
            set
            {
                _XSDInfo = value;
            }
        }

        public string XSDVersion
        {
            get
            {
                return _XSDVersion;
            }
            set
            {
                _XSDVersion = value;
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

        public Service_DownXSD(Dictionary<string, Object> arguments)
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
                if (!String.IsNullOrEmpty(isWithOutCnt))
                {
                    args.Add("isWithOutCnt", isWithOutCnt);
                }
                Dictionary<string, object> resultJson = GetUserArea("api/getConfigInfo", "Service_DownXSD", args);
                // The result's Count is read without a null check, so a null result would throw
                // into the catch.
                if (resultJson.Count > 0)
                {
                    if (resultJson.ContainsKey("configInfo"))
                    {
                        this.XSDInfo = resultJson["configInfo"].ToString();
                    }
                    if (resultJson.ContainsKey("version"))
                    {
                        this.XSDVersion = resultJson["version"].ToString();
                    }
                   
                    // Example: with isWithOutCnt null, a configInfo of "" gives XSDInfo "" and a
                    // false result with no message, while a configInfo of "abc" gives true.
                    if (String.IsNullOrEmpty(isWithOutCnt)&&String.IsNullOrEmpty(this.XSDInfo))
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
