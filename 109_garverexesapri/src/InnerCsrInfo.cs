using garverex.esa.pri.model.global;

namespace garverex.esa.pri
{
    /// <summary>Written from its caller (pub.Csr): a certificate request as the native core returned it.</summary>
    internal class InnerCsrInfo
    {
        private readonly JMCsrInfo _info;

        public InnerCsrInfo(JMCsrInfo info)
        {
            _info = info;
        }

        public string b64()
        {
            return _info.b64;
        }
    }
}
