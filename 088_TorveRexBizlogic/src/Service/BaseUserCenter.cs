// Stand-in for the client of the user-centre sign-in service (BaseUserCenter), which 081's frmLoginPro
// and AdvanceTBHelper ask for the company and sign-in details of a phone number or credit code. The
// sign-in service is not rebuilt: the request goes to the scan sign-in service's address (the setting
// BasicDB.MP_ServerURL; the path after it is chosen, the callers name none) and the reply is handed back
// as it came, "" when nothing answers. Written from its callers.
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.Service
{
    public class BaseUserCenter
    {
        /// <summary>The sign-in calls make the client with true.</summary>
        public BaseUserCenter(bool forLogin)
        {
            ForLogin = forLogin;
        }

        public bool ForLogin { get; private set; }

        /// <summary>
        /// The user-centre's details of the company given by phone number or credit code
        /// (<paramref name="entCode"/>, "" for the one the sign-in details name) and the sign-in
        /// details (<paramref name="extInfo"/>, JSON): a JsonMsg's JSON text, "" without a reply.
        /// </summary>
        public string RedirectEntInfo(string entCode, string extInfo)
        {
            Dictionary<string, string> body = new Dictionary<string, string>
            {
                { "entcode", entCode ?? "" },
                { "extinfo", extInfo ?? "" }
            };
            return ComFunction.PostMsg(BasicDB.Instance.MP_ServerURL + "r/third/redirectentinfo", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body)));
        }
    }
}
