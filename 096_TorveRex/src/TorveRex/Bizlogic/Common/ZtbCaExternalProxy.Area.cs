// Written for TorveRex.Bizlogic: the short form of ZtbCaExternalProxy.GetCertInfo that 061, 080,
// 081, 088 and the area parts call (names and map only); it asks with the area's CA type and key
// type from BasicDB.
using System.Collections.Generic;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.Common
{
    public partial class ZtbCaExternalProxy
    {
        public CaCerInfo GetCertInfo(string NeedTypeNames, Dictionary<string, string> map = null)
        {
            return GetCertInfo(BasicDB.Instance.Bid_CAType, BasicDB.Instance.Bid_KeyType, NeedTypeNames, map);
        }
    }
}
