// Written for TorveRex.Bizlogic: AdvanceTBHelper, the sign-in steps 081's frmLoginPro takes
// before LoginHelper.Login with a phone number or credit code: the code it sends encoded
// (GetSecretStr, as the password of the same request: EncodeHelper.ZWRBase64Encode), and the company
// and account the user-centre knows for it (GetCompanyInfoByMobilePhoneOrUSCC: its reply read as the
// window reads it in its own user-centre branch). Written from that caller.
using System;
using System.Collections.Generic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Service;

namespace TorveRex.Bizlogic.Helper
{
    public static class AdvanceTBHelper
    {
        public static string GetSecretStr(string text)
        {
            return EncodeHelper.ZWRBase64Encode(text, "");
        }

        /// <summary>
        /// Asks the user-centre for the company of <paramref name="externalId"/> (phone number or
        /// credit code): on success the signed-in user's account, id and company are set; else false
        /// with the reason.
        /// </summary>
        public static bool GetCompanyInfoByMobilePhoneOrUSCC(BaseUserCenter userCenter, string externalId, string extInfo, ref string errMsg)
        {
            string reply = userCenter.RedirectEntInfo(externalId, extInfo);
            if (string.IsNullOrEmpty(reply))
            {
                errMsg = "用户中心无应答";
                return false;
            }
            try
            {
                JsonMsg jsonModel = JSONHelper.DeserializeObject<JsonMsg>(reply);
                Dictionary<string, object> msg = JSONHelper.DeserializeObject<Dictionary<string, object>>(Convert.ToString(jsonModel.msg));
                if (msg == null || Convert.ToString(msg["status"]) == "0")
                {
                    errMsg = msg == null ? "用户中心应答有误" : Convert.ToString(msg["subject"]);
                    return false;
                }
                Dictionary<string, object> common = JSONHelper.DeserializeObject<Dictionary<string, object>>(Convert.ToString(jsonModel.common));
                TBTool_User user = AdvanceTBGlobalInfo.gUser;
                user.LoginID = common.ContainsKey("loginid") ? Convert.ToString(common["loginid"]) : externalId;
                user.UserGuid = common.ContainsKey("userguid") ? Convert.ToString(common["userguid"]) : user.UserGuid;
                if (common.ContainsKey("companyname"))
                {
                    user.CompanyName = Convert.ToString(common["companyname"]);
                }
                return true;
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("用户中心应答有误：" + reply, ex);
                errMsg = "用户中心应答有误";
                return false;
            }
        }
    }
}
