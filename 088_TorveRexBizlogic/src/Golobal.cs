// Written for TorveRex.Bizlogic: the program-wide log and settings holder (Golobal.Log is a
// log4net logger; the program configures log4net from <exe>.config).
using log4net;

namespace TorveRex.Bizlogic
{
    public static class Golobal
    {
        /// <summary>The program's log.</summary>
        public static ILog Log = LogManager.GetLogger("TorveRex");

        /// <summary>Version the update and app-centre services are asked about.</summary>
        public static string SOFT_VERSION
        {
            get
            {
                string v = System.Configuration.ConfigurationManager.AppSettings["SoftVersion"];
                return string.IsNullOrEmpty(v) ? global.BasicDB.Instance.BanBenHao : v;
            }
        }

        /// <summary>Service addresses read from the app settings.</summary>
        public static class config
        {
            /// <summary>App-centre REST address (app setting API_AppUrl).</summary>
            public static string API_AppUrl
            {
                get { return System.Configuration.ConfigurationManager.AppSettings["API_AppUrl"] ?? ""; }
            }
        }
    }
}
