// The dongle runtime's (Virbox/Senseshield SLM) parameter types as Sense5 names them; the same
// layout as 077's SLM/SlmTypes.cs, in this namespace where Sense5 looks for them.
using System;
using System.Runtime.InteropServices;

namespace Alvorio.QB.ZLGLSenDog5
{
    /// <summary>The runtime's message callback.</summary>
    public delegate uint callback(uint message, UIntPtr wparam, UIntPtr lparam);

    public enum INFO_FORMAT_TYPE : uint
    {
        JSON = 2u,
        STRUCT = 3u,
        STRING_KV = 4u,
        CIPHER = 5u,
    }

    public enum LIC_USER_DATA_TYPE : uint
    {
        ROM = 0u,
        RAW = 1u,
        PUB = 2u,
    }

    public struct ST_INIT_PARAM
    {
        public uint version;
        public uint flag;
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public callback pfn;
        public uint timeout;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] password;
    }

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
