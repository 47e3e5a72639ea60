// The types of the dongle runtime's API (namespace SLM) that 077's SlmTypes.cs does not declare and its
// callers (077's SentinelNative, 009's Sense5) name: the message callback and the login block.
using System;
using System.Runtime.InteropServices;

namespace SLM
{
    /// <summary>The notification function ST_INIT_PARAM.pfn hands to the licence DLL.</summary>
    public delegate uint callback(uint message, UIntPtr wparam, UIntPtr lparam);

    /// <summary>The login parameter block the runtime's login passes by reference (Sense5.LoginLicense fills it).</summary>
    public struct ST_LOGIN_PARAM
    {
        public uint size;
        public uint license_id;
        public uint timeout;
        public uint login_mode;
        public uint login_flag;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] sn;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] access_password;
    }
}
