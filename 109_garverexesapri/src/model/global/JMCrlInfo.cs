/*
 * Parsed revocation list: update times, issuer name, base64 encoding and revoked entries.
 */
namespace garverex.esa.pri.model.global
{
    internal class JMCrlInfo
    {
        public long lastUpdate { get; set; }
        public long nextUpdate { get; set; }
        public JMX509Name issuer { get; set; }
        public string b64 { get; set; }
        public JMRevokedInfo[] revokedInfoList { get; set; }
    }
}
