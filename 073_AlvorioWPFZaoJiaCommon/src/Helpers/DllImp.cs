using System;
using System.Runtime.InteropServices;

namespace Alvorio.WPF.ZaoJia.Common.Helpers
{
    /// <summary>
    /// Loads a native DLL and hands out its functions as delegates (kernel32 LoadLibrary/GetProcAddress/FreeLibrary).
    /// </summary>
    public class DllImp
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool FreeLibrary(IntPtr hModule);

        private IntPtr hModule = IntPtr.Zero;

        /// <summary>
        /// True when the DLL was loaded.
        /// </summary>
        public bool LoadDll(string dllPath)
        {
            hModule = LoadLibrary(dllPath);
            return hModule != IntPtr.Zero;
        }

        /// <summary>
        /// The named function as a delegate of the given type; null when the DLL has no such function.
        /// </summary>
        public Delegate LoadFun(string funName, Type delegateType)
        {
            if (hModule == IntPtr.Zero)
                return null;
            IntPtr p = GetProcAddress(hModule, funName);
            return p == IntPtr.Zero ? null : Marshal.GetDelegateForFunctionPointer(p, delegateType);
        }

        public void UnLoadDll()
        {
            if (hModule != IntPtr.Zero)
            {
                FreeLibrary(hModule);
                hModule = IntPtr.Zero;
            }
        }
    }

    /// <summary>
    /// WM_COPYDATA's COPYDATASTRUCT: a number, the byte count and the text sent.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CopyDataStruct
    {
        public IntPtr dwData;
        public int cbData;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string lpData;
    }
}
