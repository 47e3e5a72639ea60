// Stand-in for CacheUserHelper, the cache of the last signed-in user that lets the advanced edition
// sign in again without the sign-in service (offline). Sign-in is not rebuilt here, and a cached
// sign-in is a sign-in: this stand-in holds no cached user, so it refuses (no cache allowed or
// found) and has nothing to refresh or clear. Written from its callers (080 frmHomeTab, 081 login
// forms, ProLoginHelper).
namespace TorveRex.Bizlogic.Helper
{
    public static class CacheUserHelper
    {
        /// <summary>Whether signing in from the cache is allowed now: never, with this stand-in.</summary>
        public static bool IsAllowCacheInfo()
        {
            return false;
        }

        /// <summary>Restores the cached user into AdvanceTBGlobalInfo.gUser: there is none, so false.</summary>
        public static bool GetCacheUserInfo()
        {
            return false;
        }

        /// <summary>Stores the signed-in user in the cache (no cache is kept).</summary>
        public static void RefreshCacheUser()
        {
        }

        /// <summary>Removes the cached user (no cache is kept).</summary>
        public static void ClearCacheUser()
        {
        }
    }
}
