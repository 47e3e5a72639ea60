// Own code of TorveRex.Pro written for the build: the members of the sign-in window frmLoginPro that its pieces call
// and none declares (HasLogin, ClearTriggerUserInfo, RecordLoginStatus, ReplacePage, GetBidInfoFromCache,
// T_LoginMethod, LoginMethod), and frmLoginProgress. Written from those callers: the signed-in user is
// AdvanceTBGlobalInfo.gUser, as everywhere else in the window; the sign-in state is kept where the window
// keeps it after its other sign-ins (the user cache, when the settings use it).
using System.ComponentModel;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Helper;

namespace TorveRex.Pro
{
    public partial class frmLoginPro
    {
        /// <summary>Ways of signing in, as recorded in the user's sign-in kind.</summary>
        public enum LoginMethod
        {
            [Description("APP扫码登录")]
            App扫码
        }

        /// <summary>How the user signed in: the session's sign-in kind.</summary>
        private string T_LoginMethod
        {
            get { return AdvanceTBGlobalInfo.gUser.LoginType; }
            set { AdvanceTBGlobalInfo.gUser.LoginType = value; }
        }

        /// <summary>A user is signed in already (a new sign-in clears that user first).</summary>
        private bool HasLogin
        {
            get { return AdvanceTBGlobalInfo.gUser.IsLogin; }
        }

        /// <summary>
        /// Ends the signed-in user's session before another sign-in: the service logout when
        /// <paramref name="logout"/>, then the signed-in state; the logout's message shown when asked.
        /// </summary>
        private void ClearTriggerUserInfo(bool showMessage, bool logout)
        {
            string msg = "";
            if (logout)
            {
                ProLoginHelper.UserLogout(AdvanceTBGlobalInfo.gUser.UserGuid, ref msg);
            }
            AdvanceTBGlobalInfo.gUser.IsLogin = false;
            RecordLoginStatus();
            if (showMessage && msg != "")
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation(msg);
            }
        }

        /// <summary>Keeps the session's sign-in state in the user cache (when the settings use one), as the sign-ins do.</summary>
        private void RecordLoginStatus()
        {
            if (BasicDB.Instance.IsUseCacheInfo)
            {
                CacheUserHelper.RefreshCacheUser();
            }
        }

        /// <summary>
        /// A scan sign-in the service accepted: the user it names becomes the session's signed-in user
        /// in the sign-in page's place (its phone given when known).
        /// </summary>
        private void ReplacePage(string userGuid, string userName, string phone)
        {
            TBTool_User user = AdvanceTBGlobalInfo.gUser;
            user.UserGuid = userGuid;
            user.UserName = userName;
            if (!string.IsNullOrEmpty(phone))
            {
                user.Phone = phone;
            }
            user.IsLogin = true;
            RecordLoginStatus();
        }

        /// <summary>Keeps the bid information of a scan sign-in reply (the reply wrapped in a one-element array).</summary>
        private void GetBidInfoFromCache(string bidInfoJson)
        {
            CurUserInfoHelper.CurUserInfo.BidInfo = bidInfoJson;
        }
    }

    /// <summary>Progress of a sign-in (a step and its message), called from the sign-in's worker thread: written to the program log.</summary>
    public static class frmLoginProgress
    {
        public static void ShowLoginProgressForm(int step, string message)
        {
            TorveRex.Bizlogic.Golobal.Log.Info("登录进度 " + step + "：" + message);
        }
    }
}
