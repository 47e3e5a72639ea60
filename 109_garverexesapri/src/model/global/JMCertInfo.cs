/*
 * Pairs a certificate with a key-presence flag and the key's location.
 */
namespace garverex.esa.pri.model.global
{
    internal class JMCertInfo
    {
        public JMCert cert { get; set; }
        public bool hasKey { get; set; }
        public JMPrikeyinfo priKeyInfo { get; set; }
    }
}
