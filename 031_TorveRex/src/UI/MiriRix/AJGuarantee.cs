/*
 * Opens a web page through ComFunction.CallWebBrowserRun when the module runs.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using AlvorioWinLib.Common;

namespace TorveRex.UI.MiriRix
{
    internal class AJGuarantee : IRunner
    {
        public TBContext TBContext { get; set; }
        public void RunModule(params object[] parameters)
        {
            string ajGuaranteeUrl = "http://203.0.113.10:8185/financeplatform/index.html";
            // The GuaranteeUrl setting is used when it is non-empty; a null or empty value keeps
            // the built-in default.
            ajGuaranteeUrl = string.IsNullOrEmpty(AppSetting.ConfigGetValue("GuaranteeUrl")) ? ajGuaranteeUrl : AppSetting.ConfigGetValue("GuaranteeUrl");
            ComFunction.CallWebBrowserRun(ajGuaranteeUrl);
        }
    }
}
