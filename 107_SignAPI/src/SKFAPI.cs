/*
 * Loads a native driver library named at construction and binds each of its SKF_ exports to a
 * public delegate field, so managed callers can run device, application, file, container, key,
 * cipher, digest and MAC calls. The SKFAPI constructor calls DLLWrapper.LoadLibrary. Only when
 * that returns a module handle does GetSkfProcAddress resolve each export name through
 * DLLWrapper.GetFunctionAddress, which wraps GetProcAddress and
 * Marshal.GetDelegateForFunctionPointer. Every bound delegate points into the module held in
 * hModule, which the finalizer releases with FreeLibrary. The delegate types fix the native
 * signatures, and BLOCKCIPHERPARAM is the packed struct handed to the cipher init calls.
 */
using System;
using System.Runtime.InteropServices;

namespace SignAPI
{
    /// <summary>
    /// Holds one loaded driver module and the delegates bound into it. If the library fails to
    /// load, every delegate field keeps its null default, so callers must check a field for null
    /// before invoking it.
    /// </summary>
    internal class SKFAPI
    {
        /// <summary>
        /// Declared apart from the block below but bound in the same pass as the others. With no
        /// initializer it still defaults to null until that pass runs.
        /// </summary>
        public DSKF_ExportPublicKey SKF_ExportPublicKey;

        /// <summary>
        /// Path or module name handed to LoadLibrary. It comes from the constructor's driver
        /// argument, not from name.
        /// </summary>
        private string strLibName = null;

        /// <summary>
        /// Construction does all the loading at once, and no separate init call is needed. The
        /// public members report a failed load only through delegate fields left null.
        /// </summary>
        public SKFAPI(string name, string driver, string version)
        {
            // The arguments map crosswise: driver becomes the library path, name becomes Provider,
            // and version is kept in a private field.
            strLibName = driver;
            provider = name;
            this.version = version;

            // LoadLibrary returns IntPtr.Zero when the module cannot be found or loaded. The path
            // string is marshaled as ANSI because the DllImport sets no CharSet.
            hModule = DLLWrapper.LoadLibrary(strLibName);
            // Symbol lookup is skipped on a zero handle, because GetProcAddress needs a loaded
            // module. The bool returned by GetSkfProcAddress is not looked at here.
            if (IntPtr.Zero != hModule)
                GetSkfProcAddress();
        }

        /// <summary>
        /// Frees the module only when the garbage collector finalizes this object. A delegate
        /// copied out of this instance and kept elsewhere would then point into unloaded code, so
        /// such delegates must not outlive the SKFAPI that bound them.
        /// </summary>
        ~SKFAPI()
        {
            // Mirrors the constructor's check: a failed load leaves no handle to free.
            if (IntPtr.Zero != hModule)
                DLLWrapper.FreeLibrary(hModule);
        }

        private string provider = null;
        /// <summary>
        /// Read-only label taken from the constructor's name argument. It plays no part in locating
        /// or loading the library.
        /// </summary>
        public string Provider
        {
            get { return provider; }
        }

        private string version = null;

        /// <summary>
        /// Module handle returned by LoadLibrary, where zero means the load failed. Every delegate
        /// bound below depends on this module staying loaded.
        /// </summary>
        private IntPtr hModule = IntPtr.Zero;

        /// <summary>
        /// Each field below stays null until GetSkfProcAddress binds it. It also stays null
        /// afterwards if the library has no export with that exact name, so one absent export does
        /// not stop the others from being bound.
        /// </summary>
        public DSKF_WaitForDevEvent SKF_WaitForDevEvent = null;
        public DSKF_CancelWaitForDevEvent SKF_CancelWaitForDevEvent = null;
        /// <summary>
        /// The device list is read into a caller-supplied byte buffer. The ref length lets the
        /// native side both read the buffer size and write a size back.
        /// </summary>
        public DSKF_EnumDev SKF_EnumDev = null;
        public DSKF_ConnectDev SKF_ConnectDev = null;
        public DSKF_DisConnectDev SKF_DisConnectDev = null;
        public DSKF_GetDevState SKF_GetDevState = null;
        public DSKF_SetLabel SKF_SetLabel = null;
        public DSKF_GetDevInfo SKF_GetDevInfo = null;
        public DSKF_LockDev SKF_LockDev = null;
        public DSKF_UnlockDev SKF_UnlockDev = null;
        public DSKF_ChangeDevAuthKey SKF_ChangeDevAuthKey = null;
        /// <summary>
        /// Device-level calls take the IntPtr device handle written by SKF_ConnectDev, so a connect
        /// must come first.
        /// </summary>
        public DSKF_DevAuth SKF_DevAuth = null;
        public DSKF_ChangePIN SKF_ChangePIN = null;
        public DSKF_GetPINInfo SKF_GetPINInfo = null;
        public DSKF_VerifyPIN SKF_VerifyPIN = null;
        public DSKF_UnblockPIN SKF_UnblockPIN = null;
        public DSKF_ClearSecureState SKF_ClearSecureState = null;
        /// <summary>
        /// Application, file and container calls work on handles written back through ref IntPtr
        /// parameters by the create or open calls.
        /// </summary>
        public DSKF_CreateApplication SKF_CreateApplication = null;
        public DSKF_EnumApplication SKF_EnumApplication = null;
        public DSKF_DeleteApplication SKF_DeleteApplication = null;
        public DSKF_OpenApplication SKF_OpenApplication = null;
        public DSKF_CloseApplication SKF_CloseApplication = null;
        public DSKF_CreateFile SKF_CreateFile = null;
        public DSKF_DeleteFile SKF_DeleteFile = null;
        public DSKF_EnumFiles SKF_EnumFiles = null;
        public DSKF_GetFileInfo SKF_GetFileInfo = null;
        public DSKF_ReadFile SKF_ReadFile = null;
        public DSKF_WriteFile SKF_WriteFile = null;
        public DSKF_CreateContainer SKF_CreateContainer = null;
        public DSKF_DeleteContainer SKF_DeleteContainer = null;
        public DSKF_OpenContainer SKF_OpenContainer = null;
        public DSKF_CloseContainer SKF_CloseContainer = null;
        public DSKF_EnumContainer SKF_EnumContainer = null;
        public DSKF_GetContainerType SKF_GetContainerType = null;
        public DSKF_ImportCertificate SKF_ImportCertificate = null;
        public DSKF_ExportCertificate SKF_ExportCertificate = null;
        public DSKF_GenRandom SKF_GenRandom = null;
        public DSKF_GenExtRSAKey SKF_GenExtRSAKey = null;
        public DSKF_GenRSAKeyPair SKF_GenRSAKeyPair = null;
        public DSKF_ImportRSAKeyPair SKF_ImportRSAKeyPair = null;
        public DSKF_RSASignData SKF_RSASignData = null;
        public DSKF_RSAVerify SKF_RSAVerify = null;
        public DSKF_RSAExportSessionKey SKF_RSAExportSessionKey = null;
        public DSKF_ExtRSAPubKeyOperation SKF_ExtRSAPubKeyOperation = null;
        public DSKF_ExtRSAPriKeyOperation SKF_ExtRSAPriKeyOperation = null;
        public DSKF_GenECCKeyPair SKF_GenECCKeyPair = null;
        public DSKF_ImportECCKeyPair SKF_ImportECCKeyPair = null;
        public DSKF_ECCSignData SKF_ECCSignData = null;
        public DSKF_ECCVerify SKF_ECCVerify = null;
        public DSKF_ECCExportSessionKey SKF_ECCExportSessionKey = null;
        public DSKF_ExtECCEncrypt SKF_ExtECCEncrypt = null;
        public DSKF_ExtECCDecrypt SKF_ExtECCDecrypt = null;
        public DSKF_ExtECCSign SKF_ExtECCSign = null;
        public DSKF_ExtECCVerify SKF_ExtECCVerify = null;
        public DSKF_GenerateAgreementDataWithECC SKF_GenerateAgreementDataWithECC = null;
        public DSKF_GenerateAgreementDataAndKeyWithECC SKF_GenerateAgreementDataAndKeyWithECC = null;
        public DSKF_GenerateKeyWithECC SKF_GenerateKeyWithECC = null;
        public DSKF_ImportSessionKey SKF_ImportSessionKey = null;
        public DSKF_SetSymmKey SKF_SetSymmKey = null;
        /// <summary>
        /// Encrypt and decrypt come as Init, Update and Final calls with a one-shot call alongside,
        /// all taking the same hKey. The Init call receives a BLOCKCIPHERPARAM by value.
        /// </summary>
        public DSKF_EncryptInit SKF_EncryptInit = null;
        public DSKF_Encrypt SKF_Encrypt = null;
        public DSKF_EncryptUpdate SKF_EncryptUpdate = null;
        public DSKF_EncryptFinal SKF_EncryptFinal = null;
        public DSKF_DecryptInit SKF_DecryptInit = null;
        public DSKF_Decrypt SKF_Decrypt = null;
        public DSKF_DecryptUpdate SKF_DecryptUpdate = null;
        public DSKF_DecryptFinal SKF_DecryptFinal = null;
        /// <summary>
        /// SKF_DigestInit writes a hash handle through its last ref parameter. That handle is the
        /// first argument of SKF_Digest, SKF_DigestUpdate and SKF_DigestFinal.
        /// </summary>
        public DSKF_DigestInit SKF_DigestInit = null;
        public DSKF_Digest SKF_Digest = null;
        public DSKF_DigestUpdate SKF_DigestUpdate = null;
        public DSKF_DigestFinal SKF_DigestFinal = null;
        public DSKF_MacInit SKF_MacInit = null;
        public DSKF_Mac SKF_Mac = null;
        public DSKF_MacUpdate SKF_MacUpdate = null;
        public DSKF_MacFinal SKF_MacFinal = null;
        /// <summary>
        /// Its delegate takes a single IntPtr of any handle kind, unlike the typed close calls for
        /// applications and containers.
        /// </summary>
        public DSKF_CloseHandle SKF_CloseHandle = null;

        /// <summary>
        /// 根据SKF接口标准库动态链接库的方式获取函数的入口地址
        /// </summary>
        /// <returns>true:获取成功 false: 获取失败</returns>
        private bool GetSkfProcAddress()
        {
            // Each lookup is independent. GetFunctionAddress returns null for an absent export,
            // and casting null to a delegate type yields null, so the field is left unset instead
            // of an exception being thrown. The string must match the export name exactly, as
            // GetProcAddress compares names literally.
            SKF_WaitForDevEvent = (DSKF_WaitForDevEvent)DLLWrapper.GetFunctionAddress(hModule, "SKF_WaitForDevEvent", typeof(DSKF_WaitForDevEvent));
            SKF_CancelWaitForDevEvent = (DSKF_CancelWaitForDevEvent)DLLWrapper.GetFunctionAddress(hModule, "SKF_CancelWaitForDevEvent", typeof(DSKF_CancelWaitForDevEvent));
            SKF_EnumDev = (DSKF_EnumDev)DLLWrapper.GetFunctionAddress(hModule, "SKF_EnumDev", typeof(DSKF_EnumDev));
            SKF_ConnectDev = (DSKF_ConnectDev)DLLWrapper.GetFunctionAddress(hModule, "SKF_ConnectDev", typeof(DSKF_ConnectDev));
            SKF_DisConnectDev = (DSKF_DisConnectDev)DLLWrapper.GetFunctionAddress(hModule, "SKF_DisConnectDev", typeof(DSKF_DisConnectDev));
            SKF_GetDevState = (DSKF_GetDevState)DLLWrapper.GetFunctionAddress(hModule, "SKF_GetDevState", typeof(DSKF_GetDevState));
            SKF_SetLabel = (DSKF_SetLabel)DLLWrapper.GetFunctionAddress(hModule, "SKF_SetLabel", typeof(DSKF_SetLabel));
            SKF_GetDevInfo = (DSKF_GetDevInfo)DLLWrapper.GetFunctionAddress(hModule, "SKF_GetDevInfo", typeof(DSKF_GetDevInfo));
            SKF_LockDev = (DSKF_LockDev)DLLWrapper.GetFunctionAddress(hModule, "SKF_LockDev", typeof(DSKF_LockDev));
            SKF_UnlockDev = (DSKF_UnlockDev)DLLWrapper.GetFunctionAddress(hModule, "SKF_UnlockDev", typeof(DSKF_UnlockDev));
            SKF_ChangeDevAuthKey = (DSKF_ChangeDevAuthKey)DLLWrapper.GetFunctionAddress(hModule, "SKF_ChangeDevAuthKey", typeof(DSKF_ChangeDevAuthKey));
            SKF_DevAuth = (DSKF_DevAuth)DLLWrapper.GetFunctionAddress(hModule, "SKF_DevAuth", typeof(DSKF_DevAuth));
            SKF_ChangePIN = (DSKF_ChangePIN)DLLWrapper.GetFunctionAddress(hModule, "SKF_ChangePIN", typeof(DSKF_ChangePIN));
            SKF_GetPINInfo = (DSKF_GetPINInfo)DLLWrapper.GetFunctionAddress(hModule, "SKF_GetPINInfo", typeof(DSKF_GetPINInfo));
            SKF_VerifyPIN = (DSKF_VerifyPIN)DLLWrapper.GetFunctionAddress(hModule, "SKF_VerifyPIN", typeof(DSKF_VerifyPIN));
            SKF_UnblockPIN = (DSKF_UnblockPIN)DLLWrapper.GetFunctionAddress(hModule, "SKF_UnblockPIN", typeof(DSKF_UnblockPIN));
            SKF_ClearSecureState = (DSKF_ClearSecureState)DLLWrapper.GetFunctionAddress(hModule, "SKF_ClearSecureState", typeof(DSKF_ClearSecureState));
            SKF_CreateApplication = (DSKF_CreateApplication)DLLWrapper.GetFunctionAddress(hModule, "SKF_CreateApplication", typeof(DSKF_CreateApplication));
            SKF_EnumApplication = (DSKF_EnumApplication)DLLWrapper.GetFunctionAddress(hModule, "SKF_EnumApplication", typeof(DSKF_EnumApplication));
            SKF_DeleteApplication = (DSKF_DeleteApplication)DLLWrapper.GetFunctionAddress(hModule, "SKF_DeleteApplication", typeof(DSKF_DeleteApplication));
            SKF_OpenApplication = (DSKF_OpenApplication)DLLWrapper.GetFunctionAddress(hModule, "SKF_OpenApplication", typeof(DSKF_OpenApplication));
            SKF_CloseApplication = (DSKF_CloseApplication)DLLWrapper.GetFunctionAddress(hModule, "SKF_CloseApplication", typeof(DSKF_CloseApplication));
            SKF_CreateFile = (DSKF_CreateFile)DLLWrapper.GetFunctionAddress(hModule, "SKF_CreateFile", typeof(DSKF_CreateFile));
            SKF_DeleteFile = (DSKF_DeleteFile)DLLWrapper.GetFunctionAddress(hModule, "SKF_DeleteFile", typeof(DSKF_DeleteFile));
            SKF_EnumFiles = (DSKF_EnumFiles)DLLWrapper.GetFunctionAddress(hModule, "SKF_EnumFiles", typeof(DSKF_EnumFiles));
            SKF_GetFileInfo = (DSKF_GetFileInfo)DLLWrapper.GetFunctionAddress(hModule, "SKF_GetFileInfo", typeof(DSKF_GetFileInfo));
            SKF_ReadFile = (DSKF_ReadFile)DLLWrapper.GetFunctionAddress(hModule, "SKF_ReadFile", typeof(DSKF_ReadFile));
            SKF_WriteFile = (DSKF_WriteFile)DLLWrapper.GetFunctionAddress(hModule, "SKF_WriteFile", typeof(DSKF_WriteFile));
            SKF_CreateContainer = (DSKF_CreateContainer)DLLWrapper.GetFunctionAddress(hModule, "SKF_CreateContainer", typeof(DSKF_CreateContainer));
            SKF_DeleteContainer = (DSKF_DeleteContainer)DLLWrapper.GetFunctionAddress(hModule, "SKF_DeleteContainer", typeof(DSKF_DeleteContainer));
            SKF_OpenContainer = (DSKF_OpenContainer)DLLWrapper.GetFunctionAddress(hModule, "SKF_OpenContainer", typeof(DSKF_OpenContainer));
            SKF_CloseContainer = (DSKF_CloseContainer)DLLWrapper.GetFunctionAddress(hModule, "SKF_CloseContainer", typeof(DSKF_CloseContainer));
            SKF_EnumContainer = (DSKF_EnumContainer)DLLWrapper.GetFunctionAddress(hModule, "SKF_EnumContainer", typeof(DSKF_EnumContainer));
            SKF_GetContainerType = (DSKF_GetContainerType)DLLWrapper.GetFunctionAddress(hModule, "SKF_GetContainerType", typeof(DSKF_GetContainerType));
            SKF_ImportCertificate = (DSKF_ImportCertificate)DLLWrapper.GetFunctionAddress(hModule, "SKF_ImportCertificate", typeof(DSKF_ImportCertificate));
            SKF_ExportCertificate = (DSKF_ExportCertificate)DLLWrapper.GetFunctionAddress(hModule, "SKF_ExportCertificate", typeof(DSKF_ExportCertificate));
            SKF_GenRandom = (DSKF_GenRandom)DLLWrapper.GetFunctionAddress(hModule, "SKF_GenRandom", typeof(DSKF_GenRandom));
            SKF_GenExtRSAKey = (DSKF_GenExtRSAKey)DLLWrapper.GetFunctionAddress(hModule, "SKF_GenExtRSAKey", typeof(DSKF_GenExtRSAKey));
            SKF_GenRSAKeyPair = (DSKF_GenRSAKeyPair)DLLWrapper.GetFunctionAddress(hModule, "SKF_GenRSAKeyPair", typeof(DSKF_GenRSAKeyPair));
            SKF_ImportRSAKeyPair = (DSKF_ImportRSAKeyPair)DLLWrapper.GetFunctionAddress(hModule, "SKF_ImportRSAKeyPair", typeof(DSKF_ImportRSAKeyPair));
            SKF_RSASignData = (DSKF_RSASignData)DLLWrapper.GetFunctionAddress(hModule, "SKF_RSASignData", typeof(DSKF_RSASignData));
            SKF_RSAVerify = (DSKF_RSAVerify)DLLWrapper.GetFunctionAddress(hModule, "SKF_RSAVerify", typeof(DSKF_RSAVerify));
            SKF_RSAExportSessionKey = (DSKF_RSAExportSessionKey)DLLWrapper.GetFunctionAddress(hModule, "SKF_RSAExportSessionKey", typeof(DSKF_RSAExportSessionKey));
            SKF_ExtRSAPubKeyOperation = (DSKF_ExtRSAPubKeyOperation)DLLWrapper.GetFunctionAddress(hModule, "SKF_ExtRSAPubKeyOperation", typeof(DSKF_ExtRSAPubKeyOperation));
            SKF_ExtRSAPriKeyOperation = (DSKF_ExtRSAPriKeyOperation)DLLWrapper.GetFunctionAddress(hModule, "SKF_ExtRSAPriKeyOperation", typeof(DSKF_ExtRSAPriKeyOperation));
            SKF_GenECCKeyPair = (DSKF_GenECCKeyPair)DLLWrapper.GetFunctionAddress(hModule, "SKF_GenECCKeyPair", typeof(DSKF_GenECCKeyPair));
            SKF_ImportECCKeyPair = (DSKF_ImportECCKeyPair)DLLWrapper.GetFunctionAddress(hModule, "SKF_ImportECCKeyPair", typeof(DSKF_ImportECCKeyPair));
            SKF_ECCSignData = (DSKF_ECCSignData)DLLWrapper.GetFunctionAddress(hModule, "SKF_ECCSignData", typeof(DSKF_ECCSignData));
            SKF_ECCVerify = (DSKF_ECCVerify)DLLWrapper.GetFunctionAddress(hModule, "SKF_ECCVerify", typeof(DSKF_ECCVerify));
            SKF_ECCExportSessionKey = (DSKF_ECCExportSessionKey)DLLWrapper.GetFunctionAddress(hModule, "SKF_ECCExportSessionKey", typeof(DSKF_ECCExportSessionKey));
            SKF_ExtECCEncrypt = (DSKF_ExtECCEncrypt)DLLWrapper.GetFunctionAddress(hModule, "SKF_ExtECCEncrypt", typeof(DSKF_ExtECCEncrypt));
            SKF_ExtECCDecrypt = (DSKF_ExtECCDecrypt)DLLWrapper.GetFunctionAddress(hModule, "SKF_ExtECCDecrypt", typeof(DSKF_ExtECCDecrypt));
            SKF_ExtECCSign = (DSKF_ExtECCSign)DLLWrapper.GetFunctionAddress(hModule, "SKF_ExtECCSign", typeof(DSKF_ExtECCSign));
            SKF_ExtECCVerify = (DSKF_ExtECCVerify)DLLWrapper.GetFunctionAddress(hModule, "SKF_ExtECCVerify", typeof(DSKF_ExtECCVerify));
            SKF_GenerateAgreementDataWithECC = (DSKF_GenerateAgreementDataWithECC)DLLWrapper.GetFunctionAddress(hModule, "SKF_GenerateAgreementDataWithECC", typeof(DSKF_GenerateAgreementDataWithECC));
            SKF_GenerateAgreementDataAndKeyWithECC = (DSKF_GenerateAgreementDataAndKeyWithECC)DLLWrapper.GetFunctionAddress(hModule, "SKF_GenerateAgreementDataAndKeyWithECC", typeof(DSKF_GenerateAgreementDataAndKeyWithECC));
            SKF_GenerateKeyWithECC = (DSKF_GenerateKeyWithECC)DLLWrapper.GetFunctionAddress(hModule, "SKF_GenerateKeyWithECC", typeof(DSKF_GenerateKeyWithECC));
            // Bound here in sequence with the other key calls, though its field is declared at the
            // top of the class. The order of lookups has no effect on what each one returns.
            SKF_ExportPublicKey = (DSKF_ExportPublicKey)DLLWrapper.GetFunctionAddress(hModule, "SKF_ExportPublicKey", typeof(DSKF_ExportPublicKey));
            SKF_ImportSessionKey = (DSKF_ImportSessionKey)DLLWrapper.GetFunctionAddress(hModule, "SKF_ImportSessionKey", typeof(DSKF_ImportSessionKey));
            SKF_SetSymmKey = (DSKF_SetSymmKey)DLLWrapper.GetFunctionAddress(hModule, "SKF_SetSymmKey", typeof(DSKF_SetSymmKey));
            SKF_EncryptInit = (DSKF_EncryptInit)DLLWrapper.GetFunctionAddress(hModule, "SKF_EncryptInit", typeof(DSKF_EncryptInit));
            SKF_Encrypt = (DSKF_Encrypt)DLLWrapper.GetFunctionAddress(hModule, "SKF_Encrypt", typeof(DSKF_Encrypt));
            SKF_EncryptUpdate = (DSKF_EncryptUpdate)DLLWrapper.GetFunctionAddress(hModule, "SKF_EncryptUpdate", typeof(DSKF_EncryptUpdate));
            SKF_EncryptFinal = (DSKF_EncryptFinal)DLLWrapper.GetFunctionAddress(hModule, "SKF_EncryptFinal", typeof(DSKF_EncryptFinal));
            SKF_DecryptInit = (DSKF_DecryptInit)DLLWrapper.GetFunctionAddress(hModule, "SKF_DecryptInit", typeof(DSKF_DecryptInit));
            SKF_Decrypt = (DSKF_Decrypt)DLLWrapper.GetFunctionAddress(hModule, "SKF_Decrypt", typeof(DSKF_Decrypt));
            SKF_DecryptUpdate = (DSKF_DecryptUpdate)DLLWrapper.GetFunctionAddress(hModule, "SKF_DecryptUpdate", typeof(DSKF_DecryptUpdate));
            SKF_DecryptFinal = (DSKF_DecryptFinal)DLLWrapper.GetFunctionAddress(hModule, "SKF_DecryptFinal", typeof(DSKF_DecryptFinal));
            SKF_DigestInit = (DSKF_DigestInit)DLLWrapper.GetFunctionAddress(hModule, "SKF_DigestInit", typeof(DSKF_DigestInit));
            SKF_Digest = (DSKF_Digest)DLLWrapper.GetFunctionAddress(hModule, "SKF_Digest", typeof(DSKF_Digest));
            SKF_DigestUpdate = (DSKF_DigestUpdate)DLLWrapper.GetFunctionAddress(hModule, "SKF_DigestUpdate", typeof(DSKF_DigestUpdate));
            SKF_DigestFinal = (DSKF_DigestFinal)DLLWrapper.GetFunctionAddress(hModule, "SKF_DigestFinal", typeof(DSKF_DigestFinal));
            SKF_MacInit = (DSKF_MacInit)DLLWrapper.GetFunctionAddress(hModule, "SKF_MacInit", typeof(DSKF_MacInit));
            SKF_Mac = (DSKF_Mac)DLLWrapper.GetFunctionAddress(hModule, "SKF_Mac", typeof(DSKF_Mac));
            SKF_MacUpdate = (DSKF_MacUpdate)DLLWrapper.GetFunctionAddress(hModule, "SKF_MacUpdate", typeof(DSKF_MacUpdate));
            SKF_MacFinal = (DSKF_MacFinal)DLLWrapper.GetFunctionAddress(hModule, "SKF_MacFinal", typeof(DSKF_MacFinal));
            SKF_CloseHandle = (DSKF_CloseHandle)DLLWrapper.GetFunctionAddress(hModule, "SKF_CloseHandle", typeof(DSKF_CloseHandle));
            // Reached after every lookup whatever its outcome, so true only means the pass
            // finished. Which exports are absent shows only in the fields left null.
            return true;
        }
    }

    /// <summary>
    /// Static bridge to the Windows loader that keeps no state of its own. A module handle it
    /// returns must be tracked and freed by the caller, as SKFAPI does with hModule.
    /// </summary>
    class DLLWrapper
    {
        /// <summary>
        /// With no CharSet set, the string argument marshals as ANSI and the runtime resolves the
        /// ANSI form of LoadLibrary.
        /// </summary>
        [DllImport("Kernel32", EntryPoint = "LoadLibrary")]
        public static extern IntPtr LoadLibrary(string funcname);

        /// <summary>
        /// Takes the module handle from LoadLibrary and an export name, and returns the export's
        /// address or zero.
        /// </summary>
        [DllImport("Kernel32", EntryPoint = "GetProcAddress")]
        public static extern IntPtr GetProcAddress(IntPtr hDll, string funcname);

        /// <summary>
        /// The bool result is false when the handle does not name a loaded module. SKFAPI's
        /// finalizer ignores it.
        /// </summary>
        [DllImport("Kernel32", EntryPoint = "FreeLibrary")]
        public static extern bool FreeLibrary(IntPtr hDll);

        /// <summary>
        /// Turns an export name into a callable delegate of type t, or returns null when the module
        /// does not export it. t must be a non-generic delegate type whose signature matches the
        /// native function. The runtime cannot check the native side, so a mismatch only shows when
        /// the delegate is invoked, not here.
        /// </summary>
        public static Delegate GetFunctionAddress(IntPtr hDll, string functionName, Type t)
        {
            // hDll must be a live module handle obtained from LoadLibrary.
            IntPtr functionAddress = GetProcAddress(hDll, functionName);
            // A zero address is turned into null rather than wrapped, because a delegate over a
            // null pointer would fault when called.
            if (IntPtr.Zero == functionAddress)
                return null;
            else
                return Marshal.GetDelegateForFunctionPointer(functionAddress, t);
        }
    }


    // SKF API函数指针定义(全局)
    internal delegate uint DSKF_CancelWaitForDevEvent();
    /// <summary>
    /// Every delegate returns the native status code as a uint. Handles travel as IntPtr, so the
    /// managed side never looks inside them.
    /// </summary>
    internal delegate uint DSKF_ChangeDevAuthKey(IntPtr hDev, byte[] pbKeyValue, uint ulKeyLen);
    /// <summary>
    /// The PINs go in as raw byte arrays. The ref retry count lets the native side write a count
    /// back into the caller's variable.
    /// </summary>
    internal delegate uint DSKF_ChangePIN(IntPtr hApplication, uint ulPINType, byte[] szOldPin, byte[] szNewPin, ref uint pulRetryCount);
    internal delegate uint DSKF_ClearSecureState(IntPtr hApplication);
    internal delegate uint DSKF_CloseApplication(IntPtr hApplication);
    internal delegate uint DSKF_CloseContainer(IntPtr hContainer);
    internal delegate uint DSKF_CloseHandle(IntPtr hIntPtr);
    /// <summary>
    /// The device name is passed as raw bytes, so the caller chooses the encoding and any
    /// terminating zero the native side reads. The connected device handle is written back through
    /// the ref IntPtr.
    /// </summary>
    internal delegate uint DSKF_ConnectDev(byte[] szName, ref IntPtr phDev);
    /// <summary>
    /// Takes the device handle from ConnectDev and writes the new application's handle into the
    /// last parameter. Names and PINs are byte arrays here as in ConnectDev.
    /// </summary>
    internal delegate uint DSKF_CreateApplication(IntPtr hDev, byte[] szAppName, byte[] szAdminPin, uint dwAdminPinRetryCount, byte[] szUserPin, uint dwUserPinRetryCount, uint dwCreateFileRights, ref IntPtr phApplication);
    internal delegate uint DSKF_CreateContainer(IntPtr hApplication, byte[] szContainerName, ref IntPtr phContainer);
    internal delegate uint DSKF_CreateFile(IntPtr hApplication, byte[] szFileName, uint ulFileSize, uint ulReadRights, uint ulWriteRights);
    /// <summary>
    /// pbData is marked In, Out so the bytes written natively are copied back into the managed
    /// array. The ref length lets the native side read the buffer size and report the length it
    /// wrote.
    /// </summary>
    internal delegate uint DSKF_Decrypt(IntPtr hKey, byte[] pbEncryptedData, uint ulEncryptedLen, [In, Out] byte[] pbData, ref uint pulDataLen);
    internal delegate uint DSKF_DecryptFinal(IntPtr hKey, [In, Out] byte[] pbDecryptedData, ref uint pulDecryptedDataLen);
    /// <summary>
    /// BLOCKCIPHERPARAM is passed by value, so the marshaler copies the 44-byte packed struct for
    /// the call. Nothing written to it on the native side reaches the caller's copy.
    /// </summary>
    internal delegate uint DSKF_DecryptInit(IntPtr hKey, BLOCKCIPHERPARAM DecryptParam);
    internal delegate uint DSKF_DecryptUpdate(IntPtr hKey, byte[] pbEncryptedData, uint ulEncryptedLen, [In, Out] byte[] pbData, ref uint pulDataLen);
    internal delegate uint DSKF_DeleteApplication(IntPtr hDev, byte[] szAppName);
    internal delegate uint DSKF_DeleteContainer(IntPtr hApplication, byte[] szContainerName);
    internal delegate uint DSKF_DeleteFile(IntPtr hApplication, byte[] szFileName);
    internal delegate uint DSKF_DevAuth(IntPtr hDev, byte[] pbAuthData, uint ulLen);
    internal delegate uint DSKF_Digest(IntPtr hHash, byte[] pbData, uint ulDataLen, byte[] pbHashData, ref uint pulHashLen);
    internal delegate uint DSKF_DigestFinal(IntPtr hHash, [In, Out] byte[] pHashData, ref uint pulHashLen);
    /// <summary>
    /// Starts a hash on a device, taking the ECC public key by reference together with an ID buffer
    /// and its length. The new hash handle comes back in phHash for the later digest calls.
    /// </summary>
    internal delegate uint DSKF_DigestInit(IntPtr hDev, uint ulAlgID, ref ECCPUBLICKEYBLOB pPubKey, byte[] pucID, uint ulIDLen, ref IntPtr phHash);
    internal delegate uint DSKF_DigestUpdate(IntPtr hHash, byte[] pbData, uint ulDataLen);
    internal delegate uint DSKF_DisConnectDev(IntPtr hDev);
    internal delegate uint DSKF_ECCExportSessionKey(IntPtr hContainer, uint ulAlgId, ref ECCPUBLICKEYBLOB pPubKey, ref ECCCIPHERBLOB pData, ref IntPtr phSessionKey);
    /// <summary>
    /// The signature struct is filled in through the ref parameter, so the caller passes a variable
    /// of that struct type.
    /// </summary>
    internal delegate uint DSKF_ECCSignData(IntPtr hContainer, byte[] pbData, uint ulDataLen, ref ECCSIGNATUREBLOB pSignature);
    internal delegate uint DSKF_ECCVerify(IntPtr hDev, ref ECCPUBLICKEYBLOB pECCPubKeyBlob, byte[] pbData, uint ulDataLen, ref ECCSIGNATUREBLOB pSignature);
    /// <summary>
    /// Same buffer pattern as Decrypt: input array plus length in, an In, Out output array and a
    /// ref length for the result.
    /// </summary>
    internal delegate uint DSKF_Encrypt(IntPtr hKey, byte[] pbData, uint ulDataLen, [In, Out] byte[] pbEncryptedData, ref uint pulEncryptedLen);
    internal delegate uint DSKF_EncryptFinal(IntPtr hKey, [In, Out] byte[] pbEncryptedData, ref uint ulEncryptedDataLen);
    /// <summary>
    /// Mirrors DecryptInit: the 44-byte parameter struct is copied by value into the call.
    /// </summary>
    internal delegate uint DSKF_EncryptInit(IntPtr hKey, BLOCKCIPHERPARAM EncryptParam);
    internal delegate uint DSKF_EncryptUpdate(IntPtr hKey, byte[] pbData, uint ulDataLen, [In, Out] byte[] pbEncryptedData, ref uint pulEncryptedLen);
    internal delegate uint DSKF_EnumApplication(IntPtr hDev, byte[] szAppName, ref uint pulSize);
    internal delegate uint DSKF_EnumContainer(IntPtr hApplication, byte[] szContainerName, ref uint pulSize);
    /// <summary>
    /// A managed bool parameter marshals by default as a 4-byte Win32 BOOL. The list buffer and the
    /// ref size work together as in the other Enum calls.
    /// </summary>
    internal delegate uint DSKF_EnumDev(bool bPresent, byte[] szNameList, ref uint pulSize);
    internal delegate uint DSKF_EnumFiles(IntPtr hApplication, byte[] szFileList, ref uint pulSize);
    internal delegate uint DSKF_ExportCertificate(IntPtr hContainer, bool bSignFlag, byte[] pbCert, ref uint pulCertLen);
    /// <summary>
    /// Same shape as ExportCertificate: a bool flag marshaled as a 4-byte BOOL, a byte buffer, and
    /// a ref length the native side can update.
    /// </summary>
    internal delegate uint DSKF_ExportPublicKey(IntPtr hContainer, bool bSignFlag, byte[] pbBlob, ref uint pulBlobLen);
    /// <summary>
    /// Plaintext comes back through an In, Out array, while the cipher blob is passed by reference
    /// as one struct.
    /// </summary>
    internal delegate uint DSKF_ExtECCDecrypt(IntPtr hDev, ref ECCPRIVATEKEYBLOB pECCPriKeyBlob, ref ECCCIPHERBLOB pCipherText, [In, Out] byte[] pbPlainText, ref uint pulPlainTextLen);
    internal delegate uint DSKF_ExtECCEncrypt(IntPtr hDev, ref ECCPUBLICKEYBLOB pECCPubKeyBlob, byte[] pbPlainText, uint ulPlainTextLen, ref ECCCIPHERBLOB pCipherText);
    internal delegate uint DSKF_ExtECCSign(IntPtr hDev, ref ECCPRIVATEKEYBLOB pECCPriKeyBlob, byte[] pbData, uint ulDataLen, ref ECCSIGNATUREBLOB pSignature);
    internal delegate uint DSKF_ExtECCVerify(IntPtr hDev, ref ECCPUBLICKEYBLOB pECCPubKeyBlob, byte[] pbData, uint ulDataLen, ref ECCSIGNATUREBLOB pSignature);
    /// <summary>
    /// Both external RSA operations pair an input array and length with an In, Out output array and
    /// a ref output length.
    /// </summary>
    internal delegate uint DSKF_ExtRSAPriKeyOperation(IntPtr hDev, ref RSAPRIVATEKEYBLOB pRSAPriKeyBlob, byte[] pbInput, uint ulInputLen, [In, Out] byte[] pbOutput, ref uint pulOutputLen);
    internal delegate uint DSKF_ExtRSAPubKeyOperation(IntPtr hDev, ref RSAPUBLICKEYBLOB pRSAPubKeyBlob, byte[] pbInput, uint ulInputLen, [In, Out] byte[] pbOutput, ref uint pulOutputLen);
    internal delegate uint DSKF_GenECCKeyPair(IntPtr hContainer, uint ulAlgId, ref ECCPUBLICKEYBLOB pBlob);
    internal delegate uint DSKF_GenExtRSAKey(IntPtr hDev, uint ulBitsLen, ref RSAPRIVATEKEYBLOB pBlob);
    internal delegate uint DSKF_GenRSAKeyPair(IntPtr hContainer, uint ulBitsLen, ref RSAPUBLICKEYBLOB pBlob);
    /// <summary>
    /// pbRandom is In, Out so the bytes written natively are copied back. ulRandomLen is passed
    /// separately by value, so the caller sizes the array and the count on its own; a count of 16
    /// goes with an array of at least 16 bytes.
    /// </summary>
    internal delegate uint DSKF_GenRandom(IntPtr hDev, [In, Out] byte[] pbRandom, uint ulRandomLen);
    internal delegate uint DSKF_GenerateAgreementDataAndKeyWithECC(IntPtr hContainer, uint ulAlgId, ref ECCPUBLICKEYBLOB pSponsorECCPubKeyBlob, ref ECCPUBLICKEYBLOB pSponsorTempECCPubKeyBlob, ref ECCPUBLICKEYBLOB pTempECCPubKeyBlob, byte[] pbID, uint ulIDLen, byte[] pbSponsorID, uint ulSponsorIDLen, ref IntPtr phKeyHandle);
    /// <summary>
    /// Writes an agreement handle whose IntPtr is the first argument GenerateKeyWithECC takes.
    /// GenerateKeyWithECC then writes a key handle back through its own last parameter.
    /// </summary>
    internal delegate uint DSKF_GenerateAgreementDataWithECC(IntPtr hContainer, uint ulAlgId, ref ECCPUBLICKEYBLOB pTempECCPubKeyBlob, byte[] pbID, uint ulIDLen, ref IntPtr phAgreementHandle);
    internal delegate uint DSKF_GenerateKeyWithECC(IntPtr hAgreementHandle, ref ECCPUBLICKEYBLOB pECCPubKeyBlob, ref ECCPUBLICKEYBLOB pTempECCPubKeyBlob, byte[] pbID, uint ulIDLen, ref IntPtr phKeyHandle);
    internal delegate uint DSKF_GetContainerType(IntPtr hContainer, ref uint pulContainerType);
    /// <summary>
    /// The device info struct is filled through the ref parameter, so the caller supplies a DEVINFO
    /// variable.
    /// </summary>
    internal delegate uint DSKF_GetDevInfo(IntPtr hDev, ref DEVINFO pDevInfo);
    internal delegate uint DSKF_GetDevState(byte[] szDevName, ref uint pulDevState);
    internal delegate uint DSKF_GetFileInfo(IntPtr hApplication, byte[] szFileName, ref FILEATTRIBUTE pFileInfo);
    /// <summary>
    /// Three values come back through ref parameters. pbDefaultPin is a ref bool, marshaled as a
    /// 4-byte BOOL.
    /// </summary>
    internal delegate uint DSKF_GetPINInfo(IntPtr hApplication, uint ulPINType, ref uint pulMaxRetryCount, ref uint pulRemainRetryCount, ref bool pbDefaultPin);
    internal delegate uint DSKF_ImportCertificate(IntPtr hContainer, bool bSignFlag, byte[] pbCert, uint ulCertLen);
    /// <summary>
    /// The enveloped key blob is passed by reference as a single struct rather than as a byte
    /// array.
    /// </summary>
    internal delegate uint DSKF_ImportECCKeyPair(IntPtr hContainer, ref SKF_ENVELOPEDKEYBLOB pEnvelopedKeyBlob);

    #region 结构定义
    /// <summary>
    /// Serializable affects only .NET serialization, while StructLayout fixes the native layout.
    /// Pack = 1 removes padding, so IV sits at offset 0, IVLen at 32, PaddingType at 36 and
    /// FeedBitLen at 40, for 44 bytes in all.
    /// </summary>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BLOCKCIPHERPARAM
    {
        /// <summary>
        /// ByValArray embeds exactly 32 bytes inline rather than a pointer, so the struct's native
        /// size does not change with the length of the managed array.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = UnmanagedType.I1)]
        public byte[] IV;
        /// <summary>
        /// Count kept separately from the fixed 32-byte buffer, placed directly after it at offset
        /// 32.
        /// </summary>
        public uint IVLen;
        /// <summary>
        /// PaddingType and FeedBitLen reach EncryptInit or DecryptInit unchanged, and this struct
        /// applies no checks to their values.
        /// </summary>
        public uint PaddingType;
        public uint FeedBitLen;
    }
    #endregion
}
