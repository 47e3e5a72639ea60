/*
 * A certificate request's subject name and its base64 encoding.
 */
namespace garverex.esa.pri.model.global
{
    internal class JMCsrInfo
    {
        public JMX509Name subject { get; set; }
        public string b64 { get; set; }
    }
}
