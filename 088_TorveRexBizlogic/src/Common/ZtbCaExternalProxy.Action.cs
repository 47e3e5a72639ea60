// Written for TorveRex.Bizlogic: the action the CA proxy is asked for, which the callers set
// before a call (022 TBFileUpOperLst, 061 Service_TPOrder_JS) so the proxy's log names it.
namespace TorveRex.Bizlogic.Common
{
    public partial class ZtbCaExternalProxy
    {
        /// <summary>The user action the next CA call serves (e.g. "获取信息").</summary>
        public string CurrentAction { get; set; }
    }
}
