// Written from its callers: the default provider that GetCAInstance
// returns for every type number without a vendor class, backed by the suite's native AlvoRioCA.Dll.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace NorvoBex._CppAlvorioCA
{
    /// <summary>
    /// Default native-backed provider: every certificate and file member of CommonCA reaches the
    /// native AlvoRioCA.Dll; the hashing and machine-key members are CommonCA's managed ones.
    /// </summary>
    public class AlvoRioCA : CommonCA
    {
    }

    /// <summary>
    /// The functions of AlvoRioCA.Dll, named like the facade's EpCreateDYFile import. Strings come
    /// back as ANSI pointers. The DLL is looked up on the first call, so a missing DLL shows up at
    /// that call as DllNotFoundException.
    /// </summary>
    internal static class NativeMethods
    {
        const string Dll = "AlvoRioCA.Dll";

        internal static string Str(IntPtr p)
        {
            return p == IntPtr.Zero ? "" : Marshal.PtrToStringAnsi(p);
        }

        [DllImport(Dll)] internal static extern int EpCAInit(int CAType);
        [DllImport(Dll)] internal static extern void EpCAClose();
        [DllImport(Dll)] internal static extern int EpCertInit(int CertType, string szSignCert, string szEncCert);
        [DllImport(Dll)] internal static extern IntPtr EpGetCertValidDate();
        [DllImport(Dll)] internal static extern IntPtr EpGetCertDN(string WhichDN);
        [DllImport(Dll)] internal static extern IntPtr EpGetCertUnitName();
        [DllImport(Dll)] internal static extern IntPtr EpGetCertSN();
        [DllImport(Dll)] internal static extern IntPtr EpGetCertConext();
        [DllImport(Dll)] internal static extern IntPtr EpGetCertEncrypt();
        [DllImport(Dll)] internal static extern IntPtr EpSignData(string strData, short nDigest);
        [DllImport(Dll)] internal static extern IntPtr EpDataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify);
        [DllImport(Dll)] internal static extern IntPtr EpGetSeparatorC();
        [DllImport(Dll)] internal static extern IntPtr EpGetSeparator();
        [DllImport(Dll)] internal static extern IntPtr EpCreateLastTBFileExt(string strOrgFilePaths, int OrgFileCount, string strTBFilePath, string strZBDLCertPath, string strTRBCertsPath, string strZBBCertPath, int ZBBCertsCount, int intCryptType, int nDigest, string TBFileGuid, string FileGLGuid, string strBiaoDuanNo, string strBiaoDuanName, string strVersion, string strSoftVersion);
        [DllImport(Dll)] internal static extern IntPtr EpCreateLastTBFile(string strOrgFilePath, string strTBFilePath, string strCertPath, int intCryptType, short nDigest, string TBFileGuid, string FileGLGuid, string strBiaoDuanNo, string strBiaoDuanName, string strVersion, string strSoftVersion, string strSoftVersionHash);
        [DllImport(Dll, EntryPoint = "EpCreateLastTBFileEx")] internal static extern IntPtr EpCreateLastTBFile(string strOrgFilePath, int OrgFileCount, string strTBFilePath, string strCertPath, int intCryptType, short nDigest, string TBFileGuid, string FileGLGuid, string strBiaoDuanNo, string strBiaoDuanName, string strVersion, string strSoftVersion, string strSoftVersionHash);
        [DllImport(Dll)] internal static extern IntPtr EpCreateLastTBFileMore(string strOrgFilePath, string strTBFilePath, string strCertPath, int intCryptType, short nDigest, string TBFileGuid, string FileGLGuid, string strBiaoDuanNo, string strBiaoDuanName, string strVersion, string strSoftVersion, string strSoftVersionHash, string strPMName);
        [DllImport(Dll)] internal static extern IntPtr EpEncryptFile(string strFileName, string strCertPath, bool bolCreateXml);
        [DllImport(Dll)] internal static extern bool EpDecryptFile(string strEncName, string strSourceFile, string strSK, string strVerify, int iTechOrEconFlag);
        [DllImport(Dll)] internal static extern bool EpDecryptFileEx(string strEncFiles, string strSourceFile, string strSKs, int SrcFileCount, string strVerify);
        [DllImport(Dll)] internal static extern IntPtr EpGetEncryptSK(string strData, string strCertPath);
        [DllImport(Dll)] internal static extern IntPtr EpGetDecryptSK(string strData);
        [DllImport(Dll)] internal static extern IntPtr EpReadSerialNo(string KeyType);
        [DllImport(Dll)] internal static extern IntPtr EpReadInfo(string KeyType);
        [DllImport(Dll)] internal static extern IntPtr EpEncryptFileWithSK(string strFileName, string strSK);
        [DllImport(Dll)] internal static extern IntPtr EpEncrypt(string Mac, double dZj);
        [DllImport(Dll)] internal static extern int EpEncryptStrEx(string Mac, string Pwd, string RetMac);
        [DllImport(Dll)] internal static extern IntPtr EpEncryptStrExOut(string DanWeiFlag, string str, StringBuilder strOut);
        [DllImport(Dll)] internal static extern IntPtr EpEncryptStr(string Mac, string Pwd);
        [DllImport(Dll)] internal static extern IntPtr EpDecryptEx(string MacCry, StringBuilder strOut);
        [DllImport(Dll)] internal static extern IntPtr EpDecrypt(string MacCry);
        [DllImport(Dll)] internal static extern IntPtr EpEncryptDataWithSK(string strData, string strSK);
        [DllImport(Dll)] internal static extern IntPtr EpDecryptData(string strData, string strSK);
        [DllImport(Dll)] internal static extern int EpRe_registCert(int keyType, string deviceName);
        [DllImport(Dll)] internal static extern void EpReleaseMemory();
        [DllImport(Dll)] internal static extern int EpCreateZBFile(string strOrgFilePath, string strZBFilePath, string ZBFileGuid, string UserIdentifier, string ZBRPublicKey, string ZBREncryptPublicKey, string ZBFileDigitalSignal, string ZBFileDigitalSignalHash, int IsHaveCAD, string BiaoDuanNo, string BiaoDuanName, string UnitName, string Version, string SoftName);
        [DllImport(Dll)] internal static extern int EpCreateZBFileMore(string strOrgFilePath, string strZBFilePath, string ZBFileGuid, string UserIdentifier, string ZBRPublicKey, string ZBREncryptPublicKey, string ZBFileDigitalSignal, string ZBFileDigitalSignalHash, int IsHaveCAD, string BiaoDuanNo, string BiaoDuanName, string UnitName, string Version, string SoftName, string SoftVersion, string SoftVersionHash);
        [DllImport(Dll)] internal static extern int EpCreateZBFileExMore(string strOrgFilePath, string strZBFilePath, string ZBFileGuid, string UserIdentifier, string ZBRPublicKey, string ZBREncryptPublicKey, string ZBFileDigitalSignal, string ZBFileDigitalSignalHash, int IsHaveCAD, string BiaoDuanNo, string BiaoDuanName, string UnitName, string Version, string SoftName, string PMName, string SoftVersion, string SoftVersionHash);
        [DllImport(Dll)] internal static extern int EpCreateDYFileMore(string strOrgFilePath, string strDYFilePath, string DYGuid, string UserIdentifier, string ZBRPublicKey, string ZBREncryptPublicKey, string DYFileDigitalSignal, string DYFileDigitalSignalHash, int IsHaveCAD, string BiaoDuanNo, string BiaoDuanName, string UnitName, string Version, string SoftName, string SoftVersion, string SoftVersionHash);
        [DllImport(Dll)] internal static extern int EpCreateBDFile(string strOrgFilePath, string strBDFilePath, string BDGuid, string UserIdentifier, string ZBRPublicKey, string BDFileDigitalSignal, string BDFileDigitalSignalHash, string BiaoDuanNo, string BiaoDuanName, string UnitName, string Version, string SoftName);
        [DllImport(Dll)] internal static extern int Ep_CheckUserPin(string strPin);
    }
}
