// Written for TorveRex.Bizlogic: GlobalVariable.StaticMessage, the welcome text 081's
// frmLoginPro sets once a scan sign-in succeeds. Written from that caller.
namespace TorveRex.Bizlogic.Common
{
    public static partial class GlobalVariable
    {
        /// <summary>The message the program shows its user (set on sign-in).</summary>
        public static string StaticMessage { get; set; }
    }
}
