// Own code written for the build: the province's settlement-audit control as 065's RcjHzView_Hun uses it: for its
// developer log (developerExtension) and its quote mark dq, which wraps the logged texts.
using System.Windows.Controls;
using log4net;

namespace Alvorio.WPF.ZaoJia.View.Jssh
{
    public class jsshCtrl_Hun_PC : UserControl
    {
        public DeveloperExtension developerExtension = new DeveloperExtension();

        /// <summary>A double quote.</summary>
        public string dq = "\"";
    }

    /// <summary>The developer log: handed on to log4net's logger of this class.</summary>
    public class DeveloperExtension
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(DeveloperExtension));

        public void LogHospSysDebugInfo(string message, string source, string method)
        {
            log.Debug(source + " " + method + " " + message);
        }

        public void LogError(string message, string source, string method)
        {
            log.Error(source + " " + method + " " + message);
        }
    }
}
