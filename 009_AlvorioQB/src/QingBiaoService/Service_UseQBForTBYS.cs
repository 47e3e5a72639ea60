/*
 * Reports one use to the QBFromClient UseQBForTBYS operation. It has the same shape as
 * Service_UseQingBiao, but user and machine details come from
 * ZTBIntelligentEvaluationGlobalCache.Instance instead of GlobalQingBiao. No UseMoneyType is sent,
 * and PrintFileName is always empty. File name, address, print type, Accept and BaseInfo come from
 * the constructor arguments.
 */
namespace Alvorio.QB.QingBiaoService
{
    using Alvorio.QB.QingBiaoModel;
    using Alvorio.ZTBIntelligentEvaluation.Common;
    using System;
    using System.Collections.Generic;

    public class Service_UseQBForTBYS : Service_Base
    {
        public Service_UseQBForTBYS(Dictionary<string, object> arguments) : base(arguments)
        {
        }

        protected override bool Do()
        {
            try
            {
                // Convert.ToString turns a null argument value into an empty string, but a key
                // missing from _arguments still throws into the catch.
                Dictionary<string, string> dictionary = new Dictionary<string, string> { 
                    { "UserGuid", ZTBIntelligentEvaluationGlobalCache.Instance.UserGuid }, 
                    { "PrintFileName", "" }, 
                    { "FileName", Convert.ToString(this._arguments["FileName"]) }, 
                    { "FileAddress", Convert.ToString(this._arguments["FileAddress"]) }, 
                    { "PrintFileType", Convert.ToString(this._arguments["PrintFileType"]) }, 
                    { "Accept", Convert.ToString(this._arguments["Accept"]) }, 
                    { "IPAddress", ZTBIntelligentEvaluationGlobalCache.Instance.IPAddress }, 
                    { "IPAreaName", ZTBIntelligentEvaluationGlobalCache.Instance.IPAreaName }, 
                    { "OSVersion", ZTBIntelligentEvaluationGlobalCache.Instance.OSVersion }, 
                    { "SoftwareVersion", ZTBIntelligentEvaluationGlobalCache.Instance.SoftwareVersion }, 
                    { "Mac", ZTBIntelligentEvaluationGlobalCache.Instance.Mac }, 
                    { "BaseInfo", Convert.ToString(this._arguments["BaseInfo"]) }
                 };
                // The result is ignored; Do succeeds whenever this call returns without throwing.
                this.GetUserArea("Alvorio.service.QBFromClient", "UseQBForTBYS", dictionary);
                return true;
            }
            catch (Exception exception)
            {
                base._exceptionInfo = exception.ToString();
                return false;
            }
        }
    }
}
