/*
 * Declares an abstract contract for certificate handling, data and file signing and verification,
 * encryption and decryption, key reading and machine identifiers, which concrete subclasses must
 * implement. It also holds one static progress hook shared by every subclass and instance. Code
 * reports progress through UpdateProgressBar, which forwards to whatever handler is stored in
 * importProcess. An instance-level flag, UseCustomLayOut, is also exposed; this class never reads
 * it itself.
 */
using System.Text;

namespace NorvoBex {
    public abstract partial class CABase {
        /// <summary>
        /// Static, so one handler slot is shared across all subclasses and instances. Plain
        /// assignment replaces any earlier handler, while += combines them. When it is null,
        /// progress reports are silently dropped.
        /// </summary>
        public static ProcessHandle importProcess;
        /// <summary>
        /// No range is enforced on percent here; any decimal reaches the handler unchanged.
        /// </summary>
        public delegate void ProcessHandle(string stepName, decimal percent);

        /// <summary>
        /// Starts true, so an instance reports true until a caller sets it false.
        /// </summary>
        private bool _UseCustomLayOut = true;

        /// <summary>
        /// Plain backing-field property with no validation or change notification.
        /// </summary>
        public bool UseCustomLayOut
        {
            get
            {
                return _UseCustomLayOut;
            }
            set
            {
                _UseCustomLayOut = value;
            }
        }

        /// <summary>
        /// The null check lets progress be reported even when no handler is attached. Arguments
        /// pass straight through, so ("step", 50m) reaches the handler as ("step", 50m).
        /// </summary>
        public static void UpdateProgressBar(string stepName, decimal percent)
        {
            if (importProcess!=null)
                importProcess(stepName, percent);
        }

        /// <summary>
        /// The meaning of the int return codes from this and the other int-returning members is
        /// left to each subclass.
        /// </summary>
        public abstract int CAInit(int CAType);
        public abstract void CAClose();
        public abstract int CertInit(int CertType, string szSignCert, string szEncCert);
        public abstract string GetCertValidDate();
        public abstract string GetCertDN(string WhichDN);
        public abstract string GetCertUnitName();
        public abstract string GetCertSN();
        public abstract string GetCertConext();
        /// <summary>
        /// Overloaded with EncryptStrEx(string, string, string), which returns int. A StringBuilder
        /// third argument selects this string-returning form, while a string third argument selects
        /// the other.
        /// </summary>
        public abstract string EncryptStrEx(string DanWeiFlag, string str, StringBuilder strOut);
        public abstract string GetCertEncrypt();
        public abstract string SignData(string strData, short nDigest);
        public abstract string SignDataOnServer(string strData, short nDigest);
        public abstract string DataVerifyOnServer2(string OrgDate, string Cer, string Ds);
        public abstract string GetServerCer();
        public abstract string GetRandomData(int length);
        public abstract string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify);
        public abstract string DataVerifyOnServer(string OrgDate, string Cer, string Ds);
        public abstract string SignFile(string strFileName, short nDigest);
        public abstract string FileVerify(string strFileName, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify);
        public abstract string GetSeparatorC();
        public abstract string GetSeparator();
        /// <summary>
        /// Takes file counts as separate ints next to the path strings, so callers must keep each
        /// count consistent with the paths passed.
        /// </summary>
        public abstract string CreateLastTBFileExt(string strOrgFilePaths, int OrgFileCount, string strTBFilePath, string strZBDLCertPath, string strTRBCertsPath, string strZBBCertPath, int ZBBCertsCount, int intCryptType, int nDigest, string TBFileGuid, string FileGLGuid, string strBiaoDuanNo, string strBiaoDuanName, string strVersion, string strSoftVersion);
        /// <summary>
        /// The overload on the next line has the same parameters plus an int in second position;
        /// callers choose between them by supplying that int.
        /// </summary>
        public abstract string CreateLastTBFile(string strOrgFilePath, string strTBFilePath, string strCertPath, int intCryptType, short nDigest, string TBFileGuid, string FileGLGuid, string strBiaoDuanNo, string strBiaoDuanName, string strVersion, string strSoftVersion, string strSoftVersionHash);
        public abstract string CreateLastTBFile(string strOrgFilePath, int OrgFileCountstring, string strTBFilePath, string strCertPath, int intCryptType, short nDigest, string TBFileGuid, string FileGLGuid, string strBiaoDuanNo, string strBiaoDuanName, string strVersion, string strSoftVersion, string strSoftVersionHash);
        /// <summary>
        /// Same parameter list as the first CreateLastTBFile overload, with a trailing strPMName
        /// string added.
        /// </summary>
        public abstract string CreateLastTBFileMore(string strOrgFilePath, string strTBFilePath, string strCertPath, int intCryptType, short nDigest
            , string TBFileGuid, string FileGLGuid, string strBiaoDuanNo, string strBiaoDuanName, string strVersion, string strSoftVersion, string strSoftVersionHash, string strPMName);
        public abstract string EncryptFile(string strFileName, string strCertPath, bool bolCreateXml);
        /// <summary>
        /// The next overload adds a trailing int iTechOrEconFlag; calls with four strings bind
        /// here.
        /// </summary>
        public abstract bool DecryptFile(string strEncName, string strSourceFile, string strSK, string strVerify);
        public abstract bool DecryptFile(string strEncName, string strSourceFile, string strSK, string strVerify, int iTechOrEconFlag);
        /// <summary>
        /// Takes a file count beside the encrypted-file and key strings, which callers keep in
        /// step.
        /// </summary>
        public abstract bool DecryptFileEx(string strEncFiles, string strSourceFile, string strSKs, int SrcFileCount, string strVerify);
        public abstract string GetEncryptSK(string strData, string strCertPath);
        public abstract string GetDecryptSK(string strData);
        public abstract string MakeMD5(string strSK);
        public abstract string ReadSerialNo(string KeyType);
        public abstract string ReadInfo(string KeyType);
        public abstract string GetMACAddr();
        public abstract string GetHardDiskID();
        public abstract string GetCPUID();
        public abstract string GetCurrentMachineKey();
        public abstract string EncryptFileWithSK(string strFileName, string strSK);
        public abstract string Encrypt(string Mac, double dZj);
        /// <summary>
        /// Overload of the StringBuilder-taking EncryptStrEx; binding depends only on the third
        /// argument's type.
        /// </summary>
        public abstract int EncryptStrEx(string Mac, string Pwd, string RetMac);
        public abstract string EncryptStr(string Mac, string Pwd);
        public abstract string DecryptEx(string MacCry, StringBuilder strOut);
        public abstract string Decrypt(string MacCry);
        public abstract string EncryptDataWithSK(string strData, string strSK);
        public abstract string DecryptData(string strData, string strSK);
        public abstract string HashFile(string strFileName);
        public abstract int Re_registCert(int keyType, string deviceName);
        public abstract void ReleaseMemory();
        public abstract bool IsPersionalKey();
        public abstract StringBuilder EpClientJS();
        public abstract StringBuilder EpClientObj();
        public abstract StringBuilder EpClientJS4JS();
        public abstract string EpClientAxdName();
        /// <summary>
        /// 获取证书类型
        /// </summary>
        public abstract string ZhengShuType();

        /// <summary>
        /// 获取证书打印控件Progid
        /// </summary>
        /// <returns>string[0]:X86位 string[1]:X64位</returns>
        public abstract string[] GetProgID();

    }
}
