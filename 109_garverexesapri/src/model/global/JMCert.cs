/*
 * Parsed certificate fields: version, serial, algorithm and key usage codes, validity bounds as
 * longs, the base64 encoding, and structured subject and issuer names.
 */
using garverex.esa.pub;

namespace garverex.esa.pri.model.global
{
    internal class JMCert
    {
        public int ver { get; set; }
        public string SN { get; set; }
        public int signAlg { get; set; }
        public int keyUsage { get; set; }
        public string crlUrl { get; set; }

        /// <summary>
        /// Extended key usages are held as strings, not as GarverexExtKeyUsage values.
        /// </summary>
        public string[] extKeyUsage { get; set; }
        public int pubKeyAlg { get; set; }
        public long notBefore { get; set; }
        public long notAfter { get; set; }
        public string certId { get; set; }
        public string b64 { get; set; }
        public JMX509Name subject { get; set; }
        public JMX509Name issuer { get; set; }
    }
}
