/*
 * Static entry point that passes initialization and string requests to a native binding. The
 * binding is picked once, from the process pointer size, by the static constructor, which runs
 * before the first call.
 */
using System;

namespace garverex.esa.pri.core
{
    public class CoreWapper
    {
        private static ICoreCaller cc;


        private static bool isX64()
        {
            // IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one, so a size of 8 selects
            // the x64 binding.
            if (IntPtr.Size != 4)
                return true;
            else
                return false;
        }


        static CoreWapper()
        {
            if (isX64())
            {
                cc = new X64CoreCaller();
            }
            else
            {
                cc = new X86CoreCaller();
            }
        }
        public static void init(string inputReserve, string outputReserve)
        {
            cc.call_init(inputReserve, outputReserve);
        }
        public static string hdlReqU16(string reqName, string req)
        {
            return cc.call_hdlReqU16_pussy(reqName, req);
        }
        private CoreWapper() { }
    }
}
