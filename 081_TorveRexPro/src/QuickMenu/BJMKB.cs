/*
 * Opens the address stored in the context's basic settings under T_Url_BJMKB in a web browser;
 * when that setting is null or empty, RunModule does nothing, and its parameters are never read.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using AlvorioWinLib.Common.BaseForm;

namespace TorveRex.Pro.QuickMenu
{
    public class BJMKB : IRunner
    {
        TBContext m_TBContext;
        public TBContext TBContext
        {
            get { return m_TBContext; }
            set { m_TBContext = value; }
        }

        public void RunModule(params object[] parameters)
        {
            var url = TBContext.BasicDB.T_Url_BJMKB;
            if(string.IsNullOrEmpty(url))
            {
                return;
            }
            ComFunction.CallWebBrowserRun(url,false);
        }
    }
}
