namespace SelveMex.selvemex.asn1.check
{
    /// <summary>
    /// Checks against the local CA key (Default2OutImpl asks it for the seal image bound to the
    /// key). This build has no key driver: every check reports no key, as an empty result.
    /// </summary>
    public class EpSafeCheckApi
    {
        public enum EpCheckMode
        {
            签章流程检测
        }

        public string EpSafeCheck(EpCheckMode mode, string pin, string param)
        {
            return "";
        }
    }
}
