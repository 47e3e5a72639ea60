/*
 * Asks the config endpoint for the cost of a service, forwarding both serviceName and tabName from
 * the constructor arguments. The two returned amounts are exposed as strings with private setters.
 * Unlike the other services here, it also writes the exception message and stack trace to the log
 * through Log.Write2LogFiles.
 */
using System;
using System.Collections.Generic;
using Alvorio.ZTBIntelligentEvaluation.Common;

namespace Alvorio.QB.QingBiaoService
{
    public class Service_GetHowQingBiaoCoin : Service_Base
    {
        private string _CostQingBiaoMoney;
        private string _CostAlvorioMoney;

        public Service_GetHowQingBiaoCoin(Dictionary<string, Object> arguments)
            : base(arguments)
        { }

        public string CostQingBiaoMoney
        {
            get
            {
                return _CostQingBiaoMoney;
            }
            private set
            {
                _CostQingBiaoMoney = value;
            }
        }

        public string CostAlvorioMoney
        {
            get
            {
                return _CostAlvorioMoney;
            }
            private set
            {
                _CostAlvorioMoney = value;
            }
        }

        protected override bool Do()
        {
            try
            {
                Dictionary<string, string> args = new Dictionary<string, string>
                {
                    { "serviceName", Convert.ToString(this._arguments["serviceName"]) },
                    { "tabName", this._arguments["tabName"].ToString() }
                };
                Dictionary<string, object> resultJson = GetUserArea(
                   "api/getConfigInfo", "Service_GetHowQingBiaoCoin", args);
                if (resultJson.Count > 0)
                {
                    // Both keys are indexed directly, so a non-empty reply missing either one
                    // throws and Do returns false. CostQingBiaoMoney may already be set if only
                    // costInAlvorioCoin is absent.
                    CostQingBiaoMoney = resultJson["costQingBiaoCoin"].ToString();
                    CostAlvorioMoney = resultJson["costInAlvorioCoin"].ToString();
                    return true;
                }
                this._exceptionInfo = "远程调用异常";
                return false;
            }
            catch (Exception ex)
            {
                this._exceptionInfo = ex.ToString();
                // The log line joins the class name directly to the message with no separator.
                Log.Write2LogFiles("Service_GetHowQingBiaoCoin" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }
        }
    }
}
