/*
 * Parsed PKCS#7 message: flags for signed or enveloped form and for present certificates and
 * content, plus those values and the base64.
 */
namespace garverex.esa.pri.model.global
{
    internal class JMPkcs7Info
    {
        public bool isSigned { get; set; }
        public bool isEnvelop { get; set; }
        public bool hasCerts { get; set; }
        public bool hasContent { get; set; }
        public string[] certs { get; set; }
        public string content { get; set; }
        public string b64 { get; set; }
    }
}
