// The bid-check tool's bridge to its web services (103 QBMain calls it
// for the user's balances and the server time, RecordHelper to record a use), handing on to 009's services.
using System;
using System.Collections.Generic;
using Alvorio.QB.QingBiaoEntity;
using Alvorio.QB.QingBiaoService;

namespace Alvorio.QB.QingBiaoFunction
{
    public class BridgeInvokeHel
    {
        /// <summary>
        /// The signed-in user's balances. The service asks for them under the service name "QB" (chosen:
        /// nothing shows the name the tool used). A failed call throws, as the caller expects.
        /// </summary>
        public UserMoneyEntity GetUserMoney(string userGuid)
        {
            Service_GetUserMoney service = new Service_GetUserMoney(new Dictionary<string, object> { { "serviceName", "QB" }, { "userGuid", userGuid } });
            if (!service.GetTask().Result)
                throw new Exception(service.ExceptionInfo);
            return new UserMoneyEntity { UserMoney = service.UserMoney, QingBiaoMoney = service.QingBiaoMoney };
        }

        /// <summary>The server's time stamp; a failed call throws.</summary>
        public string GetCurrentTimeStamp()
        {
            Service_GetCurrentTimeStamp service = new Service_GetCurrentTimeStamp(new Dictionary<string, object>());
            if (!service.GetTask().Result)
                throw new Exception(service.ExceptionInfo);
            return service.TimeStamp;
        }
    
        /// <summary>
        /// Records a use of the anonymous-bid check through Service_UseAnBiao ("SubmitAnbiaoInfo"); answers
        /// whether the record was stored. That form carries no area, and the tool's version goes from
        /// gInfo.SoftwareVersion, so areaCode and version are not sent.
        /// </summary>
        public bool LogUseAnBiao(string areaCode, string userGuid, string version, string printFileName, string anbiaoInfo)
        {
            Service_UseAnBiao service = new Service_UseAnBiao(new Dictionary<string, object> { { "UserGuid", userGuid }, { "Mobile", "" }, { "Name", "" }, { "AnbiaoInfo", anbiaoInfo }, { "PrintFileName", printFileName } });
            return service.GetTask().Result;
        }
    }
}
