// Written for TorveRex.Bizlogic: the check that the CA certificate is still valid at the
// bid-opening time, which 030's and 034's GenTouBiaoFile run before generating the bid. Written from
// those callers: the certificate's end date comes from the CA context (as 035's GenTouBiaoFile reads
// it), the opening time from the project's tender information ("开标时间完整", as 029's ZiLiaoSelector2
// reads it).
using System;

namespace TorveRex.Bizlogic.@global
{
    public partial class BiaoShuManage
    {
        /// <summary>False when the certificate's validity ends before the bid-opening time (or cannot be read).</summary>
        public virtual bool ChargeKBTime()
        {
            DateTime certEnd;
            if (TBContext.CAContext == null || !DateTime.TryParse(TBContext.CAContext.GetCertValidDate(), out certEnd))
            {
                return false;
            }
            DateTime kbTime;
            if (!DateTime.TryParse(TBContext.ProjectFileInfo.GetProjectInforEx("开标时间完整"), out kbTime))
            {
                // No opening time in the tender file: only an already expired certificate fails.
                kbTime = DateTime.Now;
            }
            return certEnd >= kbTime;
        }
    }
}
