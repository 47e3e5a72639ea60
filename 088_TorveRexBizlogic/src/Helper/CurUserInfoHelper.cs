// Written for TorveRex.Bizlogic: CurUserInfoHelper.CurUserInfo, the user a scan sign-in of
// 081's frmLoginPro reports (token, ids, name) and the settings that sign-in works with (ConfigDic,
// "MP_ServerURL": the scan sign-in service's address). Written from that caller.
using System.Collections.Generic;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.Helper
{
    public static class CurUserInfoHelper
    {
        static CurUserInfo m_CurUserInfo;

        /// <summary>The current user of the scan sign-in (made on first use).</summary>
        public static CurUserInfo CurUserInfo
        {
            get
            {
                if (m_CurUserInfo == null)
                {
                    m_CurUserInfo = new CurUserInfo();
                }
                return m_CurUserInfo;
            }
        }
    }

    public class CurUserInfo
    {
        public string TokenId { get; set; }
        public string UserId { get; set; }
        public string UserName { get; set; }
        public string UserGuid { get; set; }

        /// <summary>The settings the sign-in uses, taken from BasicDB when the user is made.</summary>
        public Dictionary<string, string> ConfigDic { get; set; }

        /// <summary>Bid information the scan sign-in reply carried (a JSON array).</summary>
        public string BidInfo { get; set; }

        public CurUserInfo()
        {
            ConfigDic = new Dictionary<string, string>
            {
                { "MP_ServerURL", BasicDB.Instance.MP_ServerURL ?? "" }
            };
        }
    }
}
