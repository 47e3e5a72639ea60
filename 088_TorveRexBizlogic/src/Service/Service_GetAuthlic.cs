/*
 * Requests an authorization licence by passing five caller arguments to GetUserArea and reading
 * the returned dictionary. An "error" ResponseCode puts ResultDesc into _exceptionInfo, while a
 * non-empty licence is stored in lic and returns true. Every other outcome, exceptions included,
 * returns false.
 */
using Alvorio.CtlSkin;
using NorvoBex;
using TorveRex.Bizlogic;
using System;
using System.Collections.Generic;
using System.Management;
using System.Security.Cryptography.X509Certificates;

namespace TorveRex.Bizlogic.Service
{
    public class Service_GetAuthlic : Service_BaseNew
    {
        private string _lic;

        public string lic
        {
            get { return _lic; }
            private set { _lic = value; }
        }

        public Service_GetAuthlic(Dictionary<string, object> arguments)
            : base(arguments)
        {
        }
        protected override bool Do()
        {
            base.Do();
            try
            {
                // Each of the five keys must be in _arguments; a missing one throws
                // KeyNotFoundException, which the catch turns into false with the generic message.
                Dictionary<string, string> conditionDic = new Dictionary<string, string> {
                    {"platformid",_arguments["platformid"].ToString()},
                    {"appkey",_arguments["appkey"].ToString()},
                    { "timestamp",_arguments["timestamp"].ToString()},
                    { "sign", _arguments["sign"].ToString()},
                    { "methodid", _arguments["methodid"].ToString()}
                };
                Dictionary<string, object> objDR = GetUserArea("jytsgptzsb", "getauthlic", conditionDic);
                if (objDR.Count > 0)
                {
                    // When ResponseCode is absent, objDR must hold licence or the indexer throws
                    // into the catch.
                    if (objDR.ContainsKey("ResponseCode") && objDR["ResponseCode"].ToString() == "error")
                    {
                        _exceptionInfo = Convert.ToString(objDR["ResultDesc"]);
                        return false;
                    }
                    else if (!(string.IsNullOrEmpty(objDR["licence"].ToString())))
                    {
                        lic = objDR["licence"].ToString();
                        return true;
                    }                    
                }
                else
                {
                    // An empty reply keeps any message already set and only fills in the generic
                    // one otherwise.
                    if (string.IsNullOrEmpty(_exceptionInfo))
                    {
                        _exceptionInfo = "授权失败,请检查您访问的URL是否正确";
                        return false;
                    }

                    return false;
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("中心平台服务授权失败" + ex.Message + Environment.NewLine + ex.StackTrace);
                _exceptionInfo = "授权失败,请检查您访问的URL是否正确";
                return false;
            }
            // Reached when the reply is not an error but licence is empty, leaving _exceptionInfo
            // unchanged.
            return false;
        }
    }
}
