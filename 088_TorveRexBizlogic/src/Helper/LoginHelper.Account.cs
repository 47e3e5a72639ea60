// Written for TorveRex.Bizlogic: the sign-in of 081's frmLoginPro with an account and what
// proves it (the password request or the encoded text-message code): LoginHelper.Login in four
// arguments. Written from that caller: the account and proof go into the session that Login(ref)
// sends, and a sign-in the service accepts marks the session signed in (the window closes on that).
using TorveRex.Bizlogic.EntityPro;

namespace TorveRex.Bizlogic.Helper
{
    public partial class LoginHelper
    {
        /// <param name="loginWay">The sign-in kind; the window passes 1 for both of its ways.</param>
        public static bool Login(string loginID, string password, int loginWay, ref string ErrorMsg)
        {
            AdvanceTBGlobalInfo.gUser.LoginID = loginID;
            AdvanceTBGlobalInfo.gUser.Password = password;
            if (!Login(ref ErrorMsg))
            {
                return false;
            }
            AdvanceTBGlobalInfo.gUser.IsLogin = true;
            return true;
        }
    }
}
