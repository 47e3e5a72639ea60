// The members of CABase that the scan-code (mobile certificate) callers
// use: the CA type a provider was made for (023 TBCABase), the extra parameters a provider is made with (019, 029, 061 TBCABase) and the scan-code
// request itself (019, 029, 061 TBCABase, 081 MNJM2Form, 088 SimulateDecrypt, 095
// CheckCertificates). Written from those callers.
using System.Collections.Generic;
using NorvoBex.TBFile;

namespace NorvoBex
{
    public abstract partial class CABase
    {
        /// <summary>Extra parameters of the provider (platform code, app code and secret...).</summary>
        public Dictionary<string, string> ExtInfo { get; set; }

        /// <summary>The CA type the provider was made for (AlvoRioCA.CAInit(type)); -1 for one made another way.</summary>
        public int CAType()
        {
            return AlvoRioCA.cABase == this ? AlvoRioCA.CurrentCAType : -1;
        }

        /// <summary>
        /// Sends the scan-code request of the context (sign, decrypt or read the certificate on the
        /// user's phone) and fills its answers in. Only a mobile-certificate provider has such a
        /// service; none is in this NorvoBex, so every provider here answers that it has none, and
        /// the callers' own failure paths follow.
        /// </summary>
        public virtual RtnMsg ProcessTBFileRequest(TBFileCAContext context)
        {
            return RtnMsg.Error("-1", "当前CA不支持扫码操作");
        }
    }
}
