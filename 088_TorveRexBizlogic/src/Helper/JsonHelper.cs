// Written for TorveRex.Bizlogic: JsonHelper.PostJson, the JSON request 081's frmLoginPro makes
// to the scan sign-in service (a reply of null means no answer). Written from that caller; the post is
// ComFunction.PostMsg's.
using System.Text;

namespace TorveRex.Bizlogic.Helper
{
    public static partial class JsonHelper
    {
        /// <summary>Posts the JSON text to the address: the reply's text, null when none came.</summary>
        public static string PostJson(string url, string json)
        {
            string reply = ComFunction.PostMsg(url, Encoding.UTF8.GetBytes(json ?? ""));
            return string.IsNullOrEmpty(reply) ? null : reply;
        }
    }
}
