/*
 * Declares managed entry points into the native EP_WPF_ZJ_NET_32.dll library, one extern per
 * exported EPslm or EPNew function, each returning a uint status code. Most session calls take the
 * slmHandle that EPslmLogin writes back through its ref parameter, so a successful login has to
 * come before them. Byte buffers cross as bare pointers with separate length arguments, and memory
 * the library hands back arrives as raw nint pointers. A static constructor calls
 * Bootstrapper.StartupGuard.xhd, and the remaining static helpers do nothing or return true.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Sentinel.Licensing
{
    /// <summary>
    /// The DLL is loaded on the first call to one of these externs, not when the class initializes.
    /// A missing file surfaces there as DllNotFoundException and a missing export as
    /// EntryPointNotFoundException.
    /// </summary>
    internal class SentinelNative
    {
        /// <summary>
        /// The init struct is passed by reference, so the native side receives a pointer to it and
        /// the struct's field layout must match what EPslm_init reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_init", CallingConvention = CallingConvention.StdCall)]
        internal static extern uint EPslmInit(ref SLM.ST_INIT_PARAM initParam);

        /// <summary>
        /// licenseDesc receives a native address rather than a string; the marshaller neither
        /// converts nor releases what it points to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_find_license", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmFindLicense(uint licenseId, SLM.INFO_FORMAT_TYPE format, ref nint licenseDesc);

        /// <summary>
        /// On success slmHandle holds the handle that the per-session calls below take first. auth
        /// is passed as is, so nint.Zero hands the callee a null pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_login", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmLogin(ref SLM.ST_LOGIN_PARAM loginParam, SLM.INFO_FORMAT_TYPE format, ref uint slmHandle, nint auth);

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_get_cloud_token", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmGetCloudToken(ref nint token);

        /// <summary>
        /// The handle is passed by value, so this call does not clear the caller's copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_logout", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmLogout(uint slmHandle);

        /// <summary>
        /// Keep-alive and the module check are each one blocking native call; the uint status code
        /// is their only result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_keep_alive", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmKeepAlive(uint slmHandle);

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_check_module", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmCheckModule(uint slmHandle, uint moduleId);

        /// <summary>
        /// Byte arrays are pinned and passed as pointers to their first element, so native writes
        /// land directly in output. No array size crosses the boundary, so length alone bounds what
        /// native code touches and both arrays need at least length bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_encrypt", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmEncrypt(
            uint slmHandle,
            [MarshalAs(UnmanagedType.LPArray), In] byte[] input,
            [MarshalAs(UnmanagedType.LPArray), Out, In] byte[] output,
            uint length);

        /// <summary>
        /// Same contract as EPslmEncrypt: the length argument, not the array sizes, limits what is
        /// read and written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_decrypt", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmDecrypt(
            uint slmHandle,
            [MarshalAs(UnmanagedType.LPArray), In] byte[] input,
            [MarshalAs(UnmanagedType.LPArray), Out, In] byte[] output,
            uint length);

        /// <summary>
        /// Writes a byte count for the given dataType into size, which can then size the buffer for
        /// EPslmUserDataRead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_user_data_getsize", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmUserDataGetsize(uint slmHandle, SLM.LIC_USER_DATA_TYPE dataType, ref uint size);

        /// <summary>
        /// offset and length are passed as plain numbers; nothing on the managed side compares them
        /// with buffer.Length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_user_data_read", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmUserDataRead(uint slmHandle, SLM.LIC_USER_DATA_TYPE dataType, [MarshalAs(UnmanagedType.LPArray), Out] byte[] buffer, uint offset, uint length);

        /// <summary>
        /// Unlike the read, this takes no LIC_USER_DATA_TYPE, and offset and length are again not
        /// checked against buffer.Length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_user_data_write", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmUserDataWrite(uint slmHandle, [MarshalAs(UnmanagedType.LPArray), In] byte[] buffer, uint offset, uint length);

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_get_info", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmGetInfo(uint slmHandle, SLM.INFO_TYPE infoType, SLM.INFO_FORMAT_TYPE format, ref nint result);

        /// <summary>
        /// functionName is marshalled as a null-terminated ANSI string in the system code page.
        /// output must hold outputSize bytes, and returnSize receives the count the library
        /// reports.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_execute_static", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmExecuteStatic(
            uint slmHandle,
            [MarshalAs(UnmanagedType.LPStr), In] string functionName,
            [MarshalAs(UnmanagedType.LPArray), In] byte[] input,
            uint inputSize,
            [MarshalAs(UnmanagedType.LPArray), Out] byte[] output,
            uint outputSize,
            ref uint returnSize);

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_execute_dynamic", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmExecuteDynamic(
            uint slmHandle,
            [MarshalAs(UnmanagedType.LPArray), In] byte[] code,
            uint codeSize,
            [MarshalAs(UnmanagedType.LPArray), In] byte[] input,
            uint inputSize,
            [MarshalAs(UnmanagedType.LPArray), Out] byte[] output,
            uint outputSize,
            ref uint returnSize);

        /// <summary>
        /// The id written to memoryId names the allocation for EPslmMemRead, EPslmMemWrite and
        /// EPslmMemFree under the same handle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_mem_alloc", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmMemAlloc(uint slmHandle, uint size, ref uint memoryId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_mem_free", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmMemFree(uint slmHandle, uint memoryId);

        /// <summary>
        /// offset and length address a range inside the allocation named by memoryId, and
        /// readLength receives the count reported by the library.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_mem_read", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmMemRead(
            uint slmHandle,
            uint memoryId,
            uint offset,
            uint length,
            [MarshalAs(UnmanagedType.LPArray), In] byte[] buffer,
            ref uint readLength);

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_mem_write", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmMemWrite(
            uint slmHandle,
            uint memoryId,
            uint offset,
            uint length,
            [MarshalAs(UnmanagedType.LPArray), In] byte[] buffer,
            ref uint writtenLength);

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_is_debug", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmIsDebug(nint auth);

        /// <summary>
        /// bufferSize tells the library how many bytes cert can take, and certSize receives the
        /// certificate length it reports.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_get_device_cert", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmGetDeviceCert(uint slmHandle, [MarshalAs(UnmanagedType.LPArray), Out, In] byte[] cert, uint bufferSize, ref uint certSize);

        /// <summary>
        /// Signs dataSize bytes of data; signature with bufferSize forms the output, and
        /// signatureSize receives the length written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_sign_by_device", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmSignByDevice(
            uint slmHandle,
            [MarshalAs(UnmanagedType.LPArray), In] byte[] data,
            uint dataSize,
            [MarshalAs(UnmanagedType.LPArray), Out] byte[] signature,
            uint bufferSize,
            ref uint signatureSize);

        /// <summary>
        /// random has no size argument, so its required length is fixed on the native side.
        /// deviceTime and localTime come back through ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_adjust_time_request", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmAdjustTimeRequest(
            uint slmHandle,
            [MarshalAs(UnmanagedType.LPArray), Out] byte[] random,
            ref uint deviceTime,
            ref uint localTime);

        /// <summary>
        /// The LED struct goes by reference, so its layout must match the native definition.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_led_control", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmLedControl(uint slmHandle, ref SLM.ST_LED_CONTROL ledControl);

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_get_version", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmGetVersion(ref uint apiVersion, ref uint serviceVersion);

        /// <summary>
        /// package is marshalled as ANSI text, and error receives a native pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_update", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmUpdate([MarshalAs(UnmanagedType.LPStr), In] string package, ref nint error);

        /// <summary>
        /// Adds deviceSerial as a byte array passed with no length, so the native function decides
        /// how many bytes it reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_update_ex", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmUpdateEx(
            [MarshalAs(UnmanagedType.LPArray), In] byte[] deviceSerial,
            [MarshalAs(UnmanagedType.LPStr), In] string package,
            ref nint error);

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_enum_device", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmEnumDevice(ref nint deviceInfo);

        /// <summary>
        /// Takes one of the raw addresses written by the ref nint outputs above; the managed side
        /// does not release those by itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_free", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmFree(nint buffer);

        /// <summary>
        /// developerId is written with no size argument, so the array must be at least as long as
        /// what the native function writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_get_developer_id", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmGetDeveloperId([MarshalAs(UnmanagedType.LPArray), Out] byte[] developerId);

        /// <summary>
        /// The marshaller turns the returned char pointer into a string and then frees that memory
        /// with CoTaskMemFree, so the library's allocation must be compatible with that call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_error_format", CallingConvention = CallingConvention.StdCall)]
        public static extern string EPslmErrorFormat(uint errorCode, uint language);

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_cleanup", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmCleanup();

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_pub_data_getsize", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmPubDataGetsize(uint slmHandle, uint licenseId, ref uint size);

        /// <summary>
        /// Reads data tied to licenseId; offset and length are not checked against buffer.Length on
        /// this side.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_pub_data_read", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmPubDataRead(uint slmHandle, uint licenseId, [MarshalAs(UnmanagedType.LPArray), Out] byte[] buffer, uint offset, uint length);

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_d2c_update_inside", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmD2cUpdateInside(
            [MarshalAs(UnmanagedType.LPStr), In] string deviceSerial,
            [MarshalAs(UnmanagedType.LPStr), In] string package);

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_enum_license_id", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmEnumLicenseId([MarshalAs(UnmanagedType.LPStr), In] string deviceInfo, ref nint licenseIds);

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_get_license_info", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmGetLicenseInfo([MarshalAs(UnmanagedType.LPStr), In] string deviceInfo, uint licenseId, ref nint licenseInfo);

        /// <summary>
        /// signature is declared In only, but byte arrays are pinned, so native writes still reach
        /// the managed array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_license_sign", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmLicenseSign(
            uint slmHandle,
            [MarshalAs(UnmanagedType.LPArray), In] byte[] data,
            uint dataSize,
            [MarshalAs(UnmanagedType.LPArray), In] byte[] signature,
            uint bufferSize,
            ref uint signatureSize);

        /// <summary>
        /// Takes no handle: data and signature are both inputs with explicit sizes, and result
        /// receives a native pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_license_verify", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmLicenseVerify(
            [MarshalAs(UnmanagedType.LPArray), In] byte[] data,
            uint dataSize,
            [MarshalAs(UnmanagedType.LPArray), In] byte[] signature,
            uint signatureSize,
            ref nint result);

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPslm_get_cert", CallingConvention = CallingConvention.StdCall)]
        public static extern uint EPslmGetCert(uint slmHandle, SLM.CERT_TYPE certType, [MarshalAs(UnmanagedType.LPArray), Out] byte[] cert, uint bufferSize, ref uint certSize);

        /// <summary>
        /// No CallingConvention is set, so the default Winapi applies, which is StdCall on 32-bit
        /// Windows. Without MarshalAs the byte arrays are still pinned, so output receives the
        /// result in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPNewTDes_Enc")]
        public static extern uint EPNewTDesEnc(byte[] key, byte[] input, uint inputSize, byte[] output, uint bufferSize, ref uint outputSize);

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPNewTDes_Dec")]
        public static extern uint EPNewTDesDec(byte[] key, byte[] input, uint inputSize, byte[] output, uint bufferSize, ref uint outputSize);

        /// <summary>
        /// mode is one byte passed by value; the return code is the only verification result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPNewRsaVerify")]
        public static extern uint EPNewRsaVerify(byte mode, byte[] publicKey, byte[] data, uint dataSize, byte[] signature, uint signatureSize);

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPNewRsaEnc")]
        public static extern uint EPNewRsaEnc(byte[] publicKey, byte[] input, uint inputSize, byte[] output, uint bufferSize, ref uint outputSize);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SentinelNative()
        {
        }

        /// <summary>
        /// Runs once, before the first access to any static member or instance, including the first
        /// extern call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static SentinelNative()
        {
            // If this throws, each later access to the type raises TypeInitializationException,
            // externs included.
            Bootstrapper.StartupGuard.xhd();
            Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Reset()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Track(object value)
        {
        }

        /// <summary>
        /// Returns true without touching the DLL, so the library is still unloaded after this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAvailable()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsConnected()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }
    }
}
