// Written from its callers: CommonCA, the base of the vendor
// classes, supplying every CABase member a vendor class does not override.
using System;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Text;
using N = NorvoBex._CppAlvorioCA.NativeMethods;

namespace NorvoBex
{
    /// <summary>
    /// Certificate and bid-file members go to the suite's native AlvoRioCA.Dll; hashing, MD5 and
    /// the machine-key parts are computed here. The browser-script members give empty text.
    /// </summary>
    public class CommonCA : CABase
    {
        public override int CAInit(int CAType) { return N.EpCAInit(CAType); }
        public override void CAClose() { N.EpCAClose(); }
        public override int CertInit(int CertType, string szSignCert, string szEncCert) { return N.EpCertInit(CertType, szSignCert, szEncCert); }
        public override string GetCertValidDate() { return N.Str(N.EpGetCertValidDate()); }
        public override string GetCertDN(string WhichDN) { return N.Str(N.EpGetCertDN(WhichDN)); }
        public override string GetCertUnitName() { return N.Str(N.EpGetCertUnitName()); }
        public override string GetCertSN() { return N.Str(N.EpGetCertSN()); }
        public override string GetCertConext() { return N.Str(N.EpGetCertConext()); }
        public override string EncryptStrEx(string DanWeiFlag, string str, StringBuilder strOut) { return N.Str(N.EpEncryptStrExOut(DanWeiFlag, str, strOut)); }
        public override string GetCertEncrypt() { return N.Str(N.EpGetCertEncrypt()); }
        public override string SignData(string strData, short nDigest) { return N.Str(N.EpSignData(strData, nDigest)); }
        /// <summary>No server signing outside the vendor classes: empty text.</summary>
        public override string SignDataOnServer(string strData, short nDigest) { return ""; }
        public override string DataVerifyOnServer2(string OrgDate, string Cer, string Ds) { return ""; }
        public override string GetServerCer() { return ""; }
        public override string GetRandomData(int length) { return RandomString.Next(length); }
        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            return N.Str(N.EpDataVerify(strOrgData, strCer, StrDs, nDigest, strAddress, intPort, intSerVerify));
        }
        /// <summary>
        /// Verifies through DataVerify with the arguments the vendor classes pass; like theirs, "0"
        /// means verified and anything else failed.
        /// </summary>
        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {
            return DataVerify(OrgDate, Cer, Ds, 0, "", 0, 1) == "1" ? "0" : "1";
        }
        /// <summary>Signs the file's hash text, as the vendor classes do.</summary>
        public override string SignFile(string strFileName, short nDigest) { return SignData(HashFile(strFileName), nDigest); }
        public override string FileVerify(string strFileName, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            return DataVerify(HashFile(strFileName), strCer, StrDs, nDigest, strAddress, intPort, intSerVerify);
        }
        public override string GetSeparatorC() { return N.Str(N.EpGetSeparatorC()); }
        public override string GetSeparator() { return N.Str(N.EpGetSeparator()); }
        public override string CreateLastTBFileExt(string strOrgFilePaths, int OrgFileCount, string strTBFilePath, string strZBDLCertPath, string strTRBCertsPath, string strZBBCertPath, int ZBBCertsCount, int intCryptType, int nDigest, string TBFileGuid, string FileGLGuid, string strBiaoDuanNo, string strBiaoDuanName, string strVersion, string strSoftVersion)
        {
            return N.Str(N.EpCreateLastTBFileExt(strOrgFilePaths, OrgFileCount, strTBFilePath, strZBDLCertPath, strTRBCertsPath, strZBBCertPath, ZBBCertsCount, intCryptType, nDigest, TBFileGuid, FileGLGuid, strBiaoDuanNo, strBiaoDuanName, strVersion, strSoftVersion));
        }
        public override string CreateLastTBFile(string strOrgFilePath, string strTBFilePath, string strCertPath, int intCryptType, short nDigest, string TBFileGuid, string FileGLGuid, string strBiaoDuanNo, string strBiaoDuanName, string strVersion, string strSoftVersion, string strSoftVersionHash)
        {
            return N.Str(N.EpCreateLastTBFile(strOrgFilePath, strTBFilePath, strCertPath, intCryptType, nDigest, TBFileGuid, FileGLGuid, strBiaoDuanNo, strBiaoDuanName, strVersion, strSoftVersion, strSoftVersionHash));
        }
        public override string CreateLastTBFile(string strOrgFilePath, int OrgFileCountstring, string strTBFilePath, string strCertPath, int intCryptType, short nDigest, string TBFileGuid, string FileGLGuid, string strBiaoDuanNo, string strBiaoDuanName, string strVersion, string strSoftVersion, string strSoftVersionHash)
        {
            return N.Str(N.EpCreateLastTBFile(strOrgFilePath, OrgFileCountstring, strTBFilePath, strCertPath, intCryptType, nDigest, TBFileGuid, FileGLGuid, strBiaoDuanNo, strBiaoDuanName, strVersion, strSoftVersion, strSoftVersionHash));
        }
        public override string CreateLastTBFileMore(string strOrgFilePath, string strTBFilePath, string strCertPath, int intCryptType, short nDigest, string TBFileGuid, string FileGLGuid, string strBiaoDuanNo, string strBiaoDuanName, string strVersion, string strSoftVersion, string strSoftVersionHash, string strPMName)
        {
            return N.Str(N.EpCreateLastTBFileMore(strOrgFilePath, strTBFilePath, strCertPath, intCryptType, nDigest, TBFileGuid, FileGLGuid, strBiaoDuanNo, strBiaoDuanName, strVersion, strSoftVersion, strSoftVersionHash, strPMName));
        }
        /// <summary>The bid file without encryption of the key; through the native library too.</summary>
        public virtual string CreateLastTBFileNoEnCryt(string strOrgFilePath, string strTBFilePath, string strCertPath, short nDigest, string TBFileGuid, string FileGLGuid, string strBiaoDuanNo, string strBiaoDuanName, string strVersion, string FileType, string strSoftVersion)
        {
            return CreateLastTBFile(strOrgFilePath, strTBFilePath, strCertPath, 0, nDigest, TBFileGuid, FileGLGuid, strBiaoDuanNo, strBiaoDuanName, strVersion, strSoftVersion, FileType);
        }
        public override string EncryptFile(string strFileName, string strCertPath, bool bolCreateXml) { return N.Str(N.EpEncryptFile(strFileName, strCertPath, bolCreateXml)); }
        public override bool DecryptFile(string strEncName, string strSourceFile, string strSK, string strVerify) { return DecryptFile(strEncName, strSourceFile, strSK, strVerify, 0); }
        public override bool DecryptFile(string strEncName, string strSourceFile, string strSK, string strVerify, int iTechOrEconFlag) { return N.EpDecryptFile(strEncName, strSourceFile, strSK, strVerify, iTechOrEconFlag); }
        public override bool DecryptFileEx(string strEncFiles, string strSourceFile, string strSKs, int SrcFileCount, string strVerify) { return N.EpDecryptFileEx(strEncFiles, strSourceFile, strSKs, SrcFileCount, strVerify); }
        public override string GetEncryptSK(string strData, string strCertPath) { return N.Str(N.EpGetEncryptSK(strData, strCertPath)); }
        public override string GetDecryptSK(string strData) { return N.Str(N.EpGetDecryptSK(strData)); }
        /// <summary>MD5 of the text, 32 lower-case hex digits.</summary>
        public override string MakeMD5(string strSK) { return ComFunction.GetMD5(strSK); }
        public override string ReadSerialNo(string KeyType) { return N.Str(N.EpReadSerialNo(KeyType)); }
        public override string ReadInfo(string KeyType) { return N.Str(N.EpReadInfo(KeyType)); }

        /// <summary>
        /// Physical address of the first working network adapter that is not the loopback, as
        /// colon-separated upper-case hex pairs; empty when there is none.
        /// </summary>
        public override string GetMACAddr()
        {
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.NetworkInterfaceType == NetworkInterfaceType.Loopback || nic.OperationalStatus != OperationalStatus.Up)
                    continue;
                byte[] mac = nic.GetPhysicalAddress().GetAddressBytes();
                if (mac.Length == 0)
                    continue;
                return string.Join(":", mac.Select(b => b.ToString("X2")).ToArray());
            }
            return "";
        }

        /// <summary>Serial number of the first disk drive from WMI; empty when WMI gives none.</summary>
        public override string GetHardDiskID() { return Wmi("SELECT SerialNumber FROM Win32_DiskDrive", "SerialNumber"); }

        /// <summary>Processor id from WMI; empty when WMI gives none.</summary>
        public override string GetCPUID() { return Wmi("SELECT ProcessorId FROM Win32_Processor", "ProcessorId"); }

        static string Wmi(string query, string property)
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(query))
                {
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        object value = mo[property];
                        if (value != null)
                            return value.ToString().Trim();
                    }
                }
            }
            catch (Exception)
            {
            }
            return "";
        }

        /// <summary>The raw machine key: MAC address, disk id and CPU id joined by "&amp;".</summary>
        public override string GetCurrentMachineKey()
        {
            return GetMACAddr() + "&" + GetHardDiskID() + "&" + GetCPUID();
        }

        public override string EncryptFileWithSK(string strFileName, string strSK) { return N.Str(N.EpEncryptFileWithSK(strFileName, strSK)); }
        public override string Encrypt(string Mac, double dZj) { return N.Str(N.EpEncrypt(Mac, dZj)); }
        public override int EncryptStrEx(string Mac, string Pwd, string RetMac) { return N.EpEncryptStrEx(Mac, Pwd, RetMac); }
        public override string EncryptStr(string Mac, string Pwd) { return N.Str(N.EpEncryptStr(Mac, Pwd)); }
        public override string DecryptEx(string MacCry, StringBuilder strOut) { return N.Str(N.EpDecryptEx(MacCry, strOut)); }
        public override string Decrypt(string MacCry) { return N.Str(N.EpDecrypt(MacCry)); }
        public override string EncryptDataWithSK(string strData, string strSK) { return N.Str(N.EpEncryptDataWithSK(strData, strSK)); }
        public override string DecryptData(string strData, string strSK) { return N.Str(N.EpDecryptData(strData, strSK)); }
        /// <summary>SHA1 of the file, as the facade's HashFile.</summary>
        public override string HashFile(string strFileName) { return ComFunction.GetSHA1Hash(strFileName); }
        public override int Re_registCert(int keyType, string deviceName) { return N.EpRe_registCert(keyType, deviceName); }
        public override void ReleaseMemory() { N.EpReleaseMemory(); }
        /// <summary>A unit certificate carries an organisation (O=) in its subject.</summary>
        public override bool IsPersionalKey() { return !GetCertDN("").Contains("O="); }
        public override StringBuilder EpClientJS() { return new StringBuilder(); }
        public override StringBuilder EpClientObj() { return new StringBuilder(); }
        public override StringBuilder EpClientJS4JS() { return new StringBuilder(); }
        public override string EpClientAxdName() { return ""; }
        public override string ZhengShuType() { return ""; }
        public override string[] GetProgID() { return new string[0]; }

        // Bid-file builders that the facade reaches through CFCAImp; done by the native library.
        public int CreateZBFile(string strOrgFilePath, string strZBFilePath, string ZBFileGuid, string UserIdentifier, string ZBRPublicKey, string ZBREncryptPublicKey, string ZBFileDigitalSignal, string ZBFileDigitalSignalHash, int IsHaveCAD, string BiaoDuanNo, string BiaoDuanName, string UnitName, string Version, string SoftName)
        {
            return N.EpCreateZBFile(strOrgFilePath, strZBFilePath, ZBFileGuid, UserIdentifier, ZBRPublicKey, ZBREncryptPublicKey, ZBFileDigitalSignal, ZBFileDigitalSignalHash, IsHaveCAD, BiaoDuanNo, BiaoDuanName, UnitName, Version, SoftName);
        }
        public int CreateZBFileMore(string strOrgFilePath, string strZBFilePath, string ZBFileGuid, string UserIdentifier, string ZBRPublicKey, string ZBREncryptPublicKey, string ZBFileDigitalSignal, string ZBFileDigitalSignalHash, int IsHaveCAD, string BiaoDuanNo, string BiaoDuanName, string UnitName, string Version, string SoftName, string SoftVersion, string SoftVersionHash)
        {
            return N.EpCreateZBFileMore(strOrgFilePath, strZBFilePath, ZBFileGuid, UserIdentifier, ZBRPublicKey, ZBREncryptPublicKey, ZBFileDigitalSignal, ZBFileDigitalSignalHash, IsHaveCAD, BiaoDuanNo, BiaoDuanName, UnitName, Version, SoftName, SoftVersion, SoftVersionHash);
        }
        public int CreateZBFileExMore(string strOrgFilePath, string strZBFilePath, string ZBFileGuid, string UserIdentifier, string ZBRPublicKey, string ZBREncryptPublicKey, string ZBFileDigitalSignal, string ZBFileDigitalSignalHash, int IsHaveCAD, string BiaoDuanNo, string BiaoDuanName, string UnitName, string Version, string SoftName, string PMName, string SoftVersion, string SoftVersionHash)
        {
            return N.EpCreateZBFileExMore(strOrgFilePath, strZBFilePath, ZBFileGuid, UserIdentifier, ZBRPublicKey, ZBREncryptPublicKey, ZBFileDigitalSignal, ZBFileDigitalSignalHash, IsHaveCAD, BiaoDuanNo, BiaoDuanName, UnitName, Version, SoftName, PMName, SoftVersion, SoftVersionHash);
        }
        public int CreateDYFileMore(string strOrgFilePath, string strDYFilePath, string DYGuid, string UserIdentifier, string ZBRPublicKey, string ZBREncryptPublicKey, string DYFileDigitalSignal, string DYFileDigitalSignalHash, int IsHaveCAD, string BiaoDuanNo, string BiaoDuanName, string UnitName, string Version, string SoftName, string SoftVersion, string SoftVersionHash)
        {
            return N.EpCreateDYFileMore(strOrgFilePath, strDYFilePath, DYGuid, UserIdentifier, ZBRPublicKey, ZBREncryptPublicKey, DYFileDigitalSignal, DYFileDigitalSignalHash, IsHaveCAD, BiaoDuanNo, BiaoDuanName, UnitName, Version, SoftName, SoftVersion, SoftVersionHash);
        }
        public int CreateBDFile(string strOrgFilePath, string strBDFilePath, string BDGuid, string UserIdentifier, string ZBRPublicKey, string BDFileDigitalSignal, string BDFileDigitalSignalHash, string BiaoDuanNo, string BiaoDuanName, string UnitName, string Version, string SoftName)
        {
            return N.EpCreateBDFile(strOrgFilePath, strBDFilePath, BDGuid, UserIdentifier, ZBRPublicKey, BDFileDigitalSignal, BDFileDigitalSignalHash, BiaoDuanNo, BiaoDuanName, UnitName, Version, SoftName);
        }

        // Bid-file writing helpers used by the vendor classes that build the file themselves.
        /// <summary>Progress text of the file builders; reported through UpdateProgressBar.</summary>
        protected void ShowLog(string text)
        {
            UpdateProgressBar(text, 0);
        }

        protected void WriteFileStr(Stream stream, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>Writes &lt;name&gt;value&lt;/name&gt; and a line break.</summary>
        protected void WriteXMLNode(Stream stream, string name, string value)
        {
            WriteFileStr(stream, "<" + name + ">" + value + "</" + name + ">\r\n");
        }
        /// <summary>The value of the DN part that starts with whichDN (e.g. "CN="); empty if none.</summary>
        protected string GetSubjectUnit(string certDN, string whichDN)
        {
            foreach (string part in certDN.Split(','))
            {
                string item = part.Trim();
                if (item.StartsWith(whichDN))
                    return item.Substring(whichDN.Length);
            }
            return "";
        }
        /// <summary>
        /// The application's assembly folder (bin under a web host), without a trailing backslash;
        /// the vendor classes load their interop assemblies from it.
        /// </summary>
        protected static string InteropFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppDomain.CurrentDomain.RelativeSearchPath ?? "").TrimEnd('\\'); }
        }

        // Windows CryptoAPI (advapi32) for the vendor classes that encrypt bid files themselves.
        protected const uint PROV_RSA_SCHANNEL = 12;
        protected const uint PROV_DH_SCHANNEL = 18;
        protected const uint CRYPT_NEWKEYSET = 0x8;
        protected const uint CRYPT_MACHINE_KEYSET = 0x20;
        protected const uint CRYPT_VERIFYCONTEXT = 0xF0000000;
        protected const uint CALG_SHA1 = 0x8004;
        protected const uint CALG_3DES = 0x6603;

        [System.Runtime.InteropServices.DllImport("advapi32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        protected static extern bool CryptAcquireContext(ref IntPtr hProv, string pszContainer, string pszProvider, uint dwProvType, uint dwFlags);
        [System.Runtime.InteropServices.DllImport("advapi32.dll", SetLastError = true)]
        protected static extern bool CryptCreateHash(IntPtr hProv, uint Algid, uint hKey, uint dwFlags, ref IntPtr phHash);
        [System.Runtime.InteropServices.DllImport("advapi32.dll", SetLastError = true)]
        protected static extern bool CryptHashData(IntPtr hHash, byte[] pbData, uint dwDataLen, uint dwFlags);
        [System.Runtime.InteropServices.DllImport("advapi32.dll", SetLastError = true)]
        protected static extern bool CryptDeriveKey(IntPtr hProv, uint Algid, IntPtr hBaseData, uint dwFlags, ref IntPtr phKey);
        [System.Runtime.InteropServices.DllImport("advapi32.dll", SetLastError = true)]
        protected static extern bool CryptEncrypt(IntPtr hKey, IntPtr hHash, bool Final, uint dwFlags, byte[] pbData, ref int pdwDataLen, int dwBufLen);
        [System.Runtime.InteropServices.DllImport("advapi32.dll", SetLastError = true)]
        protected static extern bool CryptDestroyHash(IntPtr hHash);
        [System.Runtime.InteropServices.DllImport("advapi32.dll", SetLastError = true)]
        protected static extern bool CryptDestroyKey(IntPtr hKey);
        [System.Runtime.InteropServices.DllImport("advapi32.dll", SetLastError = true)]
        protected static extern bool CryptReleaseContext(IntPtr hProv, uint dwFlags);
    }
}
