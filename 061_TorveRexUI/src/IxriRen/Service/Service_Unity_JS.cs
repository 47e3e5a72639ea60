// The lorvenia (Jiangsu) rights and SMS-verification client that the payment
// choice (frmPaymentChoose, VerifyPanel) calls. Written from those callers, after 088's Service_Unity:
// each call posts to the platform's bidisapi endpoint of the same name through BridgeInvokeHel and
// gives back the platform's answer (status, msg, remaining rights), or null when the call fails.
// The parameter names posted are chosen: the callers give only their values.
using System;
using System.Collections.Generic;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Service;

namespace TorveRex.UI.IxriRen.Service
{
    public class Service_Unity_JS
    {
        public class RemainingRights
        {
            public string remainingquality { get; set; }
        }

        public class Result
        {
            public string status { get; set; }
            public string msg { get; set; }
            public RemainingRights remainingrights { get; set; }
        }

        /// <summary>Sends a verification code by SMS to the phone.</summary>
        public static Result createhwysmsverificode(string phone, ref string msg)
        {
            return Call("createhwysmsverificode", new Dictionary<string, string> { { "phone", phone } }, ref msg);
        }

        /// <summary>Checks the SMS code and uses one of the unit's rights for the payment.</summary>
        public static Result isauthorized_sms(string phone, string dqInfo, string code, string paymentNo, string orgNum, string orgName, ref string msg)
        {
            return Call("isauthorized_sms", new Dictionary<string, string>
            {
                { "phone", phone }, { "areacode", dqInfo }, { "verificode", code },
                { "paymentno", paymentNo }, { "orgnum", orgNum }, { "orgname", orgName }
            }, ref msg);
        }

        /// <summary>The user's remaining rights in the area.</summary>
        public static Result getauthorizations(string userGuid, string dqInfo, ref string msg)
        {
            return Call("getauthorizations", new Dictionary<string, string> { { "userguid", userGuid }, { "areacode", dqInfo } }, ref msg);
        }

        private static Result Call(string name, Dictionary<string, string> args, ref string msg)
        {
            try
            {
                string error;
                Result result = BridgeInvokeHel.Post<Result>("bidisapi/" + name, "POST", "", args, out error);
                if (!string.IsNullOrEmpty(error)) msg = error;
                return result;
            }
            catch (Exception ex)
            {
                Golobal.Log.Error(name + "Ex：" + ex.Message + Environment.NewLine + msg);
                return null;
            }
        }
    }
}
