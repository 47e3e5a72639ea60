// Dongle stand-in for the obfuscated-name wrapper of the dongle runtime (Senseshield 5 / Virbox
// slm_runtime) that Sense5 calls; the wrapper is not in the repo. No dongle is present: every call
// answers a non-zero status (no device), and the out pointers stay empty.
using System;
using SLM;

namespace YXCNFyu9cBJPtpEbFQ
{
    internal static class SQmRYtj0OCkJoHvgZn
    {
        /// <summary>Not 0 (success): the runtime finds no dongle.</summary>
        private const uint NoDevice = 0x13000003u;

        /// <summary>Initialise the runtime.</summary>
        public static uint mpLZdLrCA(ref ST_INIT_PARAM param)
        {
            return NoDevice;
        }

        /// <summary>List the dongles present (JSON).</summary>
        public static uint LN6Fikp1N(ref IntPtr deviceList)
        {
            deviceList = IntPtr.Zero;
            return NoDevice;
        }

        /// <summary>List one dongle's licences (JSON).</summary>
        public static uint PYMhZcGP6(string deviceInfo, ref IntPtr licenseList)
        {
            licenseList = IntPtr.Zero;
            return NoDevice;
        }

        /// <summary>Free memory the runtime handed out.</summary>
        public static void uDcaXhXUr(IntPtr buffer)
        {
        }

        /// <summary>Log in to a licence.</summary>
        public static uint yE1ymJbgj(ref ST_LOGIN_PARAM param, INFO_FORMAT_TYPE format, ref uint handle, IntPtr appBluePrint)
        {
            handle = 0u;
            return NoDevice;
        }

        /// <summary>The logged-in licence's information (JSON: start_time, end_time...); used by Sense5.IsVipDateOk.</summary>
        public static uint GetLicenseInfo(uint handle, INFO_FORMAT_TYPE format, ref IntPtr info)
        {
            info = IntPtr.Zero;
            return NoDevice;
        }

        /// <summary>Write an update (d2c) file to a dongle.</summary>
        public static uint zvR78lZ4I(byte[] sn, string d2cFile, ref IntPtr result)
        {
            result = IntPtr.Zero;
            return NoDevice;
        }

        /// <summary>Size of a licence's user data.</summary>
        public static uint t2gKtIxNZ(uint handle, LIC_USER_DATA_TYPE type, ref uint length)
        {
            length = 0u;
            return NoDevice;
        }

        /// <summary>Log out of a licence.</summary>
        public static uint le12HZNXm(uint handle)
        {
            return NoDevice;
        }

        /// <summary>Read a licence's user data.</summary>
        public static uint oSCe6uUck(uint handle, LIC_USER_DATA_TYPE type, byte[] buffer, uint offset, uint length)
        {
            return NoDevice;
        }
    }
}
