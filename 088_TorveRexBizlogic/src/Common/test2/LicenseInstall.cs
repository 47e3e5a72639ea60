/*
 * Exposes a native licensing library to managed code: each public method forwards to the matching
 * import in Inner. Strings going in are copied into ANSI buffers on the unmanaged heap, and
 * pointers coming back are read as ANSI text into managed strings.
 */
using System;
using System.Runtime.InteropServices;
namespace TorveRex.Bizlogic.Common.test2
{

    public class LicenseInstall
    {
        public LicenseInstall()
        {
        }
        /// <summary>
        /// Copies the ANSI text at the returned pointer into a new managed string; a null pointer
        /// yields null.
        /// </summary>
        public string getDSerialNumber()
        {
            return Marshal.PtrToStringAnsi(Inner.getDSerialNumber());
        }
        public void AddLicense(string lic)
        {
            // Only the address of the unmanaged ANSI copy of lic is passed, not the managed string
            // itself.
            Inner.AddLicense(Marshal.StringToHGlobalAnsi(lic));
        }
        public string validateLicense(string str)
        {
            // Chains both conversions: the input goes out as an ANSI buffer, and the native result
            // comes back as a managed string.
            return Marshal.PtrToStringAnsi(Inner.validateLicense(Marshal.StringToHGlobalAnsi(str)));
        }
        public string getUserDefine()
        {
            return Marshal.PtrToStringAnsi(Inner.getUserDefine());
        }
        public string getAuthName()
        {
            return Marshal.PtrToStringAnsi(Inner.getAuthName());
        }
        public string getExpireTime()
        {
            return Marshal.PtrToStringAnsi(Inner.getExpireTime());
        }
        public string getAuthNum()
        {
            return Marshal.PtrToStringAnsi(Inner.getAuthNum());
        }

        /// <summary>
        /// Every entry point is exported by AlvorioRegister4C.dll, so that file must be loadable
        /// from the process's DLL search path, or the first call throws DllNotFoundException.
        /// </summary>
        private class Inner
        {
            /// <summary>
            /// Imports without CallingConvention use the platform default, while AddLicense and
            /// validateLicense declare Cdecl; each must match its native export.
            /// </summary>
            [DllImport("AlvorioRegister4C.dll", CharSet = CharSet.Ansi)]
            public extern static IntPtr getDSerialNumber();
            [DllImport("AlvorioRegister4C.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
            public extern static void AddLicense(IntPtr lic);
            [DllImport("AlvorioRegister4C.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
            public extern static IntPtr validateLicense(IntPtr lic);
            [DllImport("AlvorioRegister4C.dll", CharSet = CharSet.Ansi)]
            public extern static IntPtr getUserDefine();
            [DllImport("AlvorioRegister4C.dll", CharSet = CharSet.Ansi)]
            public extern static IntPtr getAuthName();
            [DllImport("AlvorioRegister4C.dll", CharSet = CharSet.Ansi)]
            public extern static IntPtr getExpireTime();
            [DllImport("AlvorioRegister4C.dll", CharSet = CharSet.Ansi)]
            public extern static IntPtr getAuthNum();
        }
    }
}
