/*
 * Wraps an internal certificate request; both subject() and toBase64() return the same Base64 text
 * from InnerCsrInfo.
 */
using System;
using garverex.esa.pri;
namespace garverex.esa.pub
{
    public class Csr
    {
        private InnerCsrInfo innerCsrInfo;
        internal Csr(InnerCsrInfo innerCsrInfo)
        {
            this.innerCsrInfo = innerCsrInfo;
        }
        public String subject()
        {
            return innerCsrInfo.b64();
        }
        public String toBase64()
        {
            return innerCsrInfo.b64();
        }
    }
}
