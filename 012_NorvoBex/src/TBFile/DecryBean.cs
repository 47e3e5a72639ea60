// NorvoBex.TBFile: the decryption objects of a scan-code request
// (088 SimulateDecrypt: a digital envelope in, the session key it holds back). Written from that
// caller.
using System.Collections.Generic;

namespace NorvoBex.TBFile
{
    public partial class QrInfo
    {
        /// <summary>Digital envelopes to open on the phone; each gets its content back in org.</summary>
        public List<DecryBean> decryptobjects = new List<DecryBean>();
    }

    public class DecryBean
    {
        /// <summary>The digital envelope.</summary>
        public string encryed;
        /// <summary>What it holds, filled in by the request; empty while not opened.</summary>
        public string org;
    }
}
