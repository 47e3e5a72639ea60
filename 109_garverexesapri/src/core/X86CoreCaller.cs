/*
 * Binds the 32-bit native library with the same steps as the 64-bit caller: send the request,
 * throw on a nonzero status, then copy the reply and free it.
 */
using System;
using System.Runtime.InteropServices;

namespace garverex.esa.pri.core
{
    internal class X86CoreCaller : ICoreCaller
    {


        [DllImport("topcertkitcore.x86.dll", CharSet = CharSet.Unicode)]
        private static extern void init(string reqName, string req);

        [DllImport("topcertkitcore.x86.dll", CharSet = CharSet.Unicode)]
        private static extern int hdlReqU16_pussy(string reqName, string req, Int32 reql, out IntPtr pResp, out IntPtr pRespL);

        [DllImport("topcertkitcore.x86.dll", CharSet = CharSet.Unicode)]
        private static extern int free_resp_buf(IntPtr pP);
        public X86CoreCaller() { }
        public void call_init(string inputReserve, string outputReserve)
        {
            init("", "");
        }

        public string call_hdlReqU16_pussy(string reqName, string req)
        {
            IntPtr xx = new IntPtr();
            IntPtr yy = new IntPtr();
            int r = hdlReqU16_pussy(reqName, req, 0, out xx, out yy);
            if (r != 0)
            {
                // The status is formatted as eight uppercase hex digits, so 255 becomes "000000FF"
                // and -1 becomes "FFFFFFFF".
                throw new Exception(r.ToString("X8"));
            }

            String strr = Marshal.PtrToStringUni(xx); //For pointer of UNICODE encoded string
            // The reply has already been copied into a managed string here; freeing before that
            // copy would read released memory.
            free_resp_buf(xx);

            return strr;
        }

    }
}
