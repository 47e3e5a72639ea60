/*
 * Declares SLM interop types: certificate, info-format, info and user-data kinds with fixed
 * values, and init and LED-control parameter blocks.
 */
using System.Runtime.InteropServices;

namespace SLM
{
    public enum CERT_TYPE : uint
    {
        CERT_TYPE_ROOT_CA = 0u,
        CERT_TYPE_DEVICE_CA = 1u,
        CERT_TYPE_DEVICE_CERT = 2u,
        CERT_TYPE_SENSE_DEVICE_CERT = 3u,
    }

    public enum INFO_FORMAT_TYPE : uint
    {
        JSON = 2u,
        STRUCT = 3u,
        STRING_KV = 4u,
        CIPHER = 5u,
    }

    public enum INFO_TYPE
    {
        LOCK_INFO = 1,
        SESSION_INFO = 2,
        LICENSE_INFO = 3,
        FILE_LIST = 4,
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
        /// <summary>
        /// Marshalled as a native function pointer; the delegate must stay referenced while native
        /// code may call it, or the collector can free it.
        /// </summary>
        [MarshalAs(UnmanagedType.FunctionPtr)]
        public callback pfn;
        public uint timeout;
        /// <summary>
        /// Marshalled as 16 bytes inline in the struct, not as a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] password;
    }

    public struct ST_LED_CONTROL
    {
        public uint index;
        public uint state;
        public uint interval;
    }
}
