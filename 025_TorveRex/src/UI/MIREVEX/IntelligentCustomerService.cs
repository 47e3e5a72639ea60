/*
 * Opens the address in the AISC_URL application setting through ComFunction.CallWebBrowserRun when
 * the module runs. It does nothing if that setting is missing or empty.
 */
using AlvorioWinLib.Common;
using System.Configuration;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;

namespace TorveRex.UI.MIREVEX
{
    public class IntelligentCustomerService : IRunner
    {
        private TBContext m_TBContext;
        public TBContext TBContext
        {
            get { return m_TBContext; }
            set { m_TBContext = value; }
        }

        public void RunModule(params object[] parameters)
        {
            if (string.IsNullOrEmpty(ConfigurationManager.AppSettings["AISC_URL"]))
            {
                return;
            }
            ComFunction.CallWebBrowserRun(ConfigurationManager.AppSettings["AISC_URL"]);
        }
    }
}
