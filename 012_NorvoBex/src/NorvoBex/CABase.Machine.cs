// The CABase members 081's simulated-decryption window (MNJM2Form) reads
// from the opened lock: the subject DN with no part named, and this machine's key in its parts.
namespace NorvoBex
{
    public abstract partial class CABase
    {
        /// <summary>The certificate subject's DN (the providers give their one DN item whatever part is asked).</summary>
        public virtual string GetCertDN()
        {
            return GetCertDN("");
        }

        /// <summary>The parts of this machine's key, '@'-separated: network card, hard disk, processor (as TBCABase gives them).</summary>
        public virtual string GetCurrentMachineKeyAll()
        {
            return AlvoRioCA.GetMACAddr() + "@" + AlvoRioCA.EpGetHardDiskID() + "@" + AlvoRioCA.EpGetCPUID();
        }
    }
}
