// Facade members other parts call on AlvoRioCA (038's machine key,
// 061's Shanghai CA subject, 095's PIN check; the bid-file forms of the area parts, 061 and 088:
// a provider with extra parameters, the machine key by hash mode, the decryption
// of a bid file with its session key) that the facade file does not hold.
using System;
using System.Collections.Generic;
using System.Management;
using System.Text;
using NorvoBex;

public partial class AlvoRioCA
{
    /// <summary>Serial number of the main board from WMI; empty when WMI gives none.</summary>
    public static string GetMotherBoardSerialNumber()
    {
        try
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_BaseBoard"))
            {
                foreach (ManagementObject mo in searcher.Get())
                {
                    if (mo["SerialNumber"] != null)
                        return mo["SerialNumber"].ToString().Trim();
                }
            }
        }
        catch (Exception)
        {
        }
        return "";
    }

    /// <summary>The certificate's subject, read through the provider's GetCertDN.</summary>
    public static string GetCertSubject()
    {
        return cABase.GetCertDN("SUBJECT");
    }

    /// <summary>
    /// Checks the key's PIN in the native AlvoRioCA.Dll: 1 correct, 0 wrong, 2 locked.
    /// </summary>
    public static int Ep_CheckUserPin(string strPin)
    {
        return NorvoBex._CppAlvorioCA.NativeMethods.Ep_CheckUserPin(strPin);
    }

    /// <summary>A new provider of the type (as GetCAInstance(int)) that keeps the extra parameters.</summary>
    public static CABase GetCAInstance(int CAType, Dictionary<string, string> extInfo)
    {
        CABase result = GetCAInstance(CAType);
        if (result != null)
            result.ExtInfo = extInfo;
        return result;
    }

    /// <summary>The CA type of the provider CAInit(type) made last (-1 before any).</summary>
    public static int CurrentCAType
    {
        get { return CAType; }
    }

    /// <summary>
    /// The machine key (GetCurrentMachineKey2) hashed by the mode; TBHashForCommon gives the same
    /// MD5 as GetCurrentMachineKey().
    /// </summary>
    public static string GetCurrentMachineKey(AlvorioCAType.EpCreateTBFileHashMode hashMode)
    {
        return ComFunction.HashString(GetCurrentMachineKey2(), Encoding.UTF8, hashMode);
    }

    /// <summary>Signs the file with the digest of the bid file's hash mode (its number, as SignFile's nDigest).</summary>
    public static string SignFile(string strFileName, AlvorioCAType.EpCreateTBFileHashMode hashMode)
    {
        return SignFile(strFileName, (short)hashMode);
    }

    /// <summary>
    /// Decrypts the bid file with the session key opened from its envelope number nDigitalEnvelope
    /// of nCount, through the provider's DecryptFile (which takes no algorithm or envelope number;
    /// they are not passed on).
    /// </summary>
    public static bool EpDecryptFile(string strEncName, string strSourceFile, string strSK, AlvorioCAType.EpCreateTBFileAlgorithm algorithm, int nDigitalEnvelope, int nCount)
    {
        return cABase.DecryptFile(strEncName, strSourceFile, strSK, "");
    }

    /// <summary>
    /// The version-4.0 form: one of the two original files of the bid file (electronic file or
    /// transaction instruction), given to the provider as its part flag.
    /// </summary>
    public static bool EpDecryptFile(string strEncName, string strSourceFile, string strSK, AlvorioCAType.EpCreateTBFileAlgorithm algorithm, int nDigitalEnvelope, int nCount, string strVersion, AlvorioCAType.EpCreateTBFileOrgFileType orgFileType)
    {
        return cABase.DecryptFile(strEncName, strSourceFile, strSK, "", (int)orgFileType);
    }
}
