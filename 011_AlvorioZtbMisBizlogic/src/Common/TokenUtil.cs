// Written from its caller (WebDB_Helper): the client
// application registered for an app key. A frame setting named "<appKey>_AppSecret" overrides the
// secret of the default the caller gives.
using Alvorio.Frame.Bizlogic;
using AlvorioServiceSecurity;

namespace Alvorio.ZtbMis.Bizlogic.Common
{
    public static class TokenUtil
    {
        public static ClientApp GetClientAppByAppKey(string appKey, ClientApp defaultApp)
        {
            string secret = Frame_Config.GetConfigValue(appKey + "_AppSecret", "");
            if (secret == "") return defaultApp;
            return new ClientApp { AppKey = appKey, AppSecret = secret, AppName = defaultApp != null ? defaultApp.AppName : appKey };
        }
    }
}
