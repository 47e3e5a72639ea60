/*
 * Provides one static entry point over a set of signing and encryption back ends that share the
 * CABase type. CAInit picks a back end, either from an integer code through the GetCAInstance
 * chain or from a type name by reflection, and stores it in the static cABase. Most other methods
 * pass their arguments straight to cABase, so CAInit has to run first. The CAType value that
 * CAInit(int) records lets code 0 skip back-end initialization, certificate setup and memory
 * release. The EpCreate wrappers that have bodies build their files through a fresh CFCAImp
 * whichever back end was chosen, and the nested enum maps names to codes.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using NorvoBex;

public partial class AlvoRioCA
{
    /// <summary>
    /// Last code passed to CAInit(int). It starts at -1 and CAInit(string) does not change it. Only
    /// the value 0 is tested, in CAInit, EpCertInit and ReleaseMemory.
    /// </summary>
    private static int CAType = -1;
    /// <summary>
    /// The back end that the forwarding methods call. It is null until a CAInit overload assigns
    /// it, and each later CAInit call replaces it. It also stays null after CAInit(-1), or when the
    /// reflected type does not derive from CABase.
    /// </summary>
    public static NorvoBex.CABase cABase ;
    /// <summary>
    /// Native export from AlvoRioCA.Dll, called directly rather than through cABase. The strings
    /// are marshalled with the default ANSI character set, and the int result comes straight from
    /// the native code.
    /// </summary>
    [DllImport("AlvoRioCA.Dll", EntryPoint = "EpCreateDYFile")]
    public static extern int EpCreateDYFile(string strOrgFilePath, string strDYFilePath, string DYGuid, string UserIdentifier, string ZBRPublicKey, string ZBREncryptPublicKey, string DYFileDigitalSignal, string DYFileDigitalSignalHash, int IsHaveCAD, string BiaoDuanNo, string BiaoDuanName, string UnitName, string Version, string SoftName);


    public static int CAInit(int CAType)
    {
        // The parameter shadows the static field, so the class name is needed for the assignment
        // to reach it. Because this runs before the back end is built, the code-0 checks elsewhere
        // see the new value even if construction throws.
        AlvoRioCA.CAType = CAType;
         cABase = GetCAInstance(CAType);
         // Code 0 matches no factory branch, so cABase becomes the default _CppAlvorioCA.AlvoRioCA
         // instance. That instance is left uninitialized and 1 is reported.
         if (CAType == 0)
             return 1;
         // For any other code the result is whatever the chosen back end's CAInit returns; this
         // wrapper adds no checks of its own.
         return cABase.CAInit(CAType);
    }

    /// <summary>
    /// Loads a back end by type name through reflection. Type.GetType with throwOnError true raises
    /// an exception when the name cannot be resolved. A type outside the calling assembly and
    /// mscorlib needs an assembly-qualified name.
    /// </summary>
    public static int CAInit(string ImpName)
    {
        Type tmpType = Type.GetType(ImpName, true);
        // The as cast yields null for a type that does not derive from CABase, instead of
        // throwing.
        cABase = Activator.CreateInstance(tmpType) as CABase;
        // The back end receives -1 as its code. The static CAType keeps its previous value, so the
        // code-0 shortcuts still follow the last integer initialization.
        return cABase.CAInit(-1);
        
    }


    /// <summary>
    /// Maps an integer code to a new back-end object through a first-match chain. Each call returns
    /// a fresh object, and the caller decides whether to initialize it. Codes 1 to 33 are compared
    /// against EpCATypes members, and codes 35 and above are bare literals. Some pairs share one
    /// class; for example 15 and 25 both give HBEZCAImp. A code with no branch, such as 0, 16, 34,
    /// 50 or anything above 75, gets the default _CppAlvorioCA.AlvoRioCA.
    /// </summary>
    public static NorvoBex.CABase GetCAInstance(int CAType)
    {
        NorvoBex.CABase result=null;
        // -1, the static field's starting value, is the only code that produces null.
        if (CAType == -1)
        {
            result = null;
        }
        else if (CAType == ((int)AlvorioCAType.EpCATypes.LNCA))
        {
            result = new NorvoBex.LNCA.LNCAImp();
        }
        else if (CAType == ((int)AlvorioCAType.EpCATypes.CFCA))
        {
            result = new NorvoBex.CFCA.CFCAImp();
        }
        else if (CAType == ((int)AlvorioCAType.EpCATypes.JSCA))
        {
            result = new NorvoBex.JSCA.JSCAImp();
        }
        else if (CAType == ((int)AlvorioCAType.EpCATypes.GDCA))
        {
            result = new NorvoBex.GDCA.GDCAImp();
        }
        else if (CAType == ((int)AlvorioCAType.EpCATypes.HNDCA))
        {
            result = new NorvoBex.HNDCA.HNDCAImp();
        }
        else if (CAType == ((int)AlvorioCAType.EpCATypes.VALLEMEX))
        {
            result = new NorvoBex.VALLEMEX.VALLEMEXImp();
        }
        else if (CAType == ((int)AlvorioCAType.EpCATypes.GXCA))
        {
            result = new NorvoBex.GXCA.GXCAImp();
        }
        else if (CAType == ((int)AlvorioCAType.EpCATypes.HNCA))
        {
            result = new NorvoBex.HNCA.HNCAImp();
        }
        else if (CAType == ((int)AlvorioCAType.EpCATypes.NMCA))
        {
            result = new NorvoBex.NMCA.NMCAImp();
        }
        else if (CAType == ((int)AlvorioCAType.EpCATypes.SCCA))
        {
            result = new NorvoBex.SCCA.SCCAImp();
        }
        else if (CAType == ((int)AlvorioCAType.EpCATypes.SDCA))
        {
            result = new NorvoBex.SDCA.SDCAImp();
        }
        else if (CAType == ((int)AlvorioCAType.EpCATypes.JXCA))
        {
            result = new NorvoBex.JXCA.JXCAImp();
        }
        else if (CAType == ((int)AlvorioCAType.EpCATypes.SNCA))
        {
            result = new NorvoBex.SNCA.SNCAImp();
        }
        else if (CAType == ((int)AlvorioCAType.EpCATypes.SDLYCA))
        {
            result = new NorvoBex.SDLYCA.SDLYCAImp();
        }
        else if (CAType == ((int)AlvorioCAType.EpCATypes.HBCA) || CAType == ((int)AlvorioCAType.EpCATypes.HBEZCA))
        {
            result = new NorvoBex.HBEZCA.HBEZCAImp();
        }
        else if (CAType == ((int)AlvorioCAType.EpCATypes.BJCA) || CAType == ((int)AlvorioCAType.EpCATypes.BJDYCA))
        {
            result = new NorvoBex.BJCA.BJCAImp();
        }
        else if (CAType == ((int)AlvorioCAType.EpCATypes.ZJCA))
        {
            result = new NorvoBex.ZJCA.ZJCAImp();
        }
        else if (CAType == ((int)AlvorioCAType.EpCATypes.GARRODEX))
        {
            result = new NorvoBex.GARRODEX.GARRODEXImp();

        }
        else if (CAType == ((int)AlvorioCAType.EpCATypes.PELDEFEN))
        {
            result = new NorvoBex.PELDEFEN.PELDEFENImp();
        }
        else if (CAType == ((int)AlvorioCAType.EpCATypes.BRANOTRA))
        {
            result = new NorvoBex.BRANOTRA.BRANOTRAImp();
        }
        else if (CAType == ((int)AlvorioCAType.EpCATypes.HEBCA))
        {
            result = new NorvoBex.HEBCA.HEBCAImp();
        }
        else if (CAType == ((int)AlvorioCAType.EpCATypes.SDRCCA) || CAType == ((int)AlvorioCAType.EpCATypes.SDDYCA))
        {
            result = new NorvoBex.SDRCCA.SDRCCAImp();
        }
        else if (CAType == ((int)AlvorioCAType.EpCATypes.XJCA))
        {
            result = new NorvoBex.XJCA.XJCAImp();
        }
        else if (CAType == ((int)AlvorioCAType.EpCATypes.VALTAFEN))
        {
            result = new NorvoBex.VALTAFEN.VALTAFENImp();

        }
        else if (CAType == ((int)AlvorioCAType.EpCATypes.GARNOREL))
        {
            result = new NorvoBex.GARNOREL.GARNORELImp();
        }
        else if (CAType == ((int)AlvorioCAType.EpCATypes.HBESCA))
        {
            result = new NorvoBex.HBESCA.HBESCAImp();
        }
        else if (CAType == 35)
        {
            result = new NorvoBex.GALVOLIA.GALVOLIAImp();

        }
        else if (CAType == 36)
        {
            result = new NorvoBex.QDNCA.QDNCAImp();

        }
        else if (CAType == 37)
        {
            result = new NorvoBex.DYCA.DYCAImp();

        }
        else if (CAType == 38)
        {
            result = new NorvoBex.DORSARIO.DORSARIOImp();

        }
        else if (CAType == 39)
        {
            result = new NorvoBex.TORVITOR.TORVITORImp();

        }
        else if(CAType==40)
        {
            result = new NorvoBex.JLCA.JLCAImp();
        }
        else if (CAType == 41)
        {
            result = new NorvoBex.SDJSGCCA.SDJSGCCAImp();
        }
        else if (CAType == 42)
        {
            result = new NorvoBex.IXVIVEL.IXVIVELImp();
        }
        else if (CAType == 43)
        {
            result = new NorvoBex.ZGDXCA.ZGDXCAImp();
        }
        else if (CAType == 44)
        {
            result = new NorvoBex.ZJYWCA.ZJYWCAImp();
        }
        else if (CAType == 45)
        {
            result = new NorvoBex.SCGGZYCA.SCGGZYCAImp();
        }
        else if (CAType == 46)
        {
            result = new NorvoBex.SDDZCA.SDDZCAImp();
        }
        else if (CAType == 47)
        {
            result = new NorvoBex.SCCFCA.SCCFCAImp();
        }
        else if (CAType == 48)
        {
            result = new NorvoBex.WELTANO.WELTANOImp();
        }
        else if (CAType == 49)
        {
            result = new NorvoBex.QHCA.QHCAImp();
        }
        else if (CAType == 51 || CAType == 52)
        {
            result = new NorvoBex.MIDERIO.MIDERIOImp();
        }
        else if (CAType == 53)
        {
            result = new NorvoBex.PELBEFEN.PELBEFENImp();
        }
        else if (CAType == 54)
        {
            result = new NorvoBex.FJNCA.FJNCAImp();  
        }
        else if (CAType == 55)
        {
            result = new NorvoBex.ZALVARIO.ZALVARIOImp();
        }
        else if (CAType == 56)
        {
            result = new NorvoBex.BTCA.BTCAImp();
        }
        else if (CAType == 57)
        {
            result = new NorvoBex.SZCA.SZCAImp();
        }
        else if (CAType == 58)
        {
            result = new NorvoBex.GFACA.GFACAImp();
        }
        else if (CAType == 59)
        {
            result = new NorvoBex.JALVONEX.JALVONEXImp();
        }
        else if (CAType == 60)
        {
            result = new NorvoBex.BRATALIN.BRATALINImp();
        }
        else if (CAType == 61)
        {
            result = new NorvoBex.ALVOLIX.ALVOLIXImp();
        }
        else if (CAType == 62)
        {
            result = new NorvoBex.ZALNOTIA.ZALNOTIAImp();

        }
        else if (CAType == 63)
        {
            result = new NorvoBex.AHAQCA.AHAQCAImp();
        }
        else if (CAType == 64)
        {
            result = new NorvoBex.HBCA.HBCAImp();
        }
        else if (CAType == 65)
        {
            result = new NorvoBex.SDZZCA.SDZZCAImp();
        }
        else if (CAType == 66)
        {
            result = new NorvoBex.HBNCA.HBNCAImp();
        }
        else if (CAType == 67)
        {
            result = new NorvoBex.BRAREREN.BRARERENImp();
        }
        else if (CAType == 68)
        {
            result = new NorvoBex.ZHYCA.ZHYCAImp();
        }
        else if (CAType == 69)
        {
            result = new NorvoBex.WELTANO_XS.WELTANO_XSCAImp();
        }
        else if (CAType == 70)
        {
            result = new NorvoBex.NMCFCA.NMCFCAImp(); 
        }
        else if (CAType == 71)
        {
            result = new NorvoBex.WELTANO_JG.WELTANO_JGCAImp();
        }
        else if (CAType == 72)
        {
            result = new NorvoBex.DRAVEREX.GZSCCACAImp();
        }
        else if (CAType == 73)
        {
            result = new NorvoBex.TELRONO.TELRONOImp();
        }
        else if (CAType == 74)
        {
            result = new NorvoBex.GZNCA.GZNCAImp();
        }
        else if (CAType == 75)
        {
            result = new NorvoBex.SELBEVEX.SELBEVEXImp();
        }
        else
        {
            result = new NorvoBex._CppAlvorioCA.AlvoRioCA();
        }
        return result;
    }



    /// <summary>
    /// Forwards to the current back end's CAClose. cABase is not cleared, so later calls still
    /// reach the same object.
    /// </summary>
    public static void EpCAClose()
    {
        cABase.CAClose();
    }

    /// <summary>
    /// With code 0 this returns 1 without touching any certificate, matching CAInit's shortcut.
    /// Otherwise it returns the back end's CertInit result.
    /// </summary>
    public static int EpCertInit(int CertType, string szSignCert, string szEncCert)
    {
        if (CAType == 0) return 1;
        return cABase.CertInit(CertType,szSignCert,szEncCert);
    } 

    public static string GetCertValidDate()
    {
        return cABase.GetCertValidDate();
    }

    public static string GetCertDN(string WhichDN)
    {
        return cABase.GetCertDN(WhichDN);
    }

    public static string GetCertUnitName()
    {
        return cABase.GetCertUnitName();
    }

    public static string GetCertSN()
    {
        return cABase.GetCertSN();
    }

    /// <summary>
    /// Returns an empty string without consulting the back end.
    /// </summary>
    public static string EpGetCertSKID()
    {
        return "";
    }

    public static string GetCertConext()
    {
        return cABase.GetCertConext();


    }

    public static string GetCertEncrypt()
    {
        return cABase.GetCertEncrypt();
    }

    public static string EpSignData(string strData, short nDigest)
    {
        return cABase.SignData(strData, nDigest);
    }

    /// <summary>
    /// The arguments go unchanged to the back end set by CAInit, unlike the four-argument overload
    /// below.
    /// </summary>
    public static string EpDataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
    {
        return cABase.DataVerify(strOrgData, strCer, StrDs, nDigest, strAddress, intPort, intSerVerify);
    }
    /// <summary>
    /// Verifies through a back end built just for this call from the given code. It does not use
    /// cABase and does not run that object's CAInit. The parameter shadows the static field, which
    /// stays unchanged.
    /// </summary>
    public static string EpDataVerify(int CAType, string OrgData,string Cer,string Ds)
    {
        return GetCAInstance(CAType).DataVerifyOnServer(OrgData,Cer,Ds);
    }

    public static string SignFile(string strFileName, short nDigest)
    {
        return cABase.SignFile(strFileName, nDigest);
    }

    public static string FileVerify(string strFileName, string strCer ,string StrDs, short nDigest, string strAddress, short  intPort, short intSerVerify)
    {
        return cABase.FileVerify(strFileName, strCer,StrDs, nDigest,strAddress,intPort,intSerVerify);
    }

    public static string GetSeparatorC()
    {
        return cABase.GetSeparatorC();
    }

    public static string GetSeparator()
    {
        return cABase.GetSeparator();
    }

    public static string CreateLastTBFileExt(string strOrgFilePaths, int OrgFileCount, string strTBFilePath, string strZBDLCertPath, string strTBRCertsPath, string strZBBCertPath, int ZBBCertsCount, int intCryptType, int nDigest, string TBFileGuid, string FileGLGuid, string strBiaoDuanNo, string strBiaoDuanName, string strVersion, string strSoftVersion)
    {
        return cABase.CreateLastTBFileExt(strOrgFilePaths, OrgFileCount, strTBFilePath, strZBDLCertPath, strTBRCertsPath, strZBBCertPath, ZBBCertsCount, intCryptType, nDigest, TBFileGuid, FileGLGuid, strBiaoDuanNo, strBiaoDuanName, strVersion, strSoftVersion);
    }

    public static string CreateLastTBFile(string strOrgFilePath, string strTBFilePath, string strCertPath, int intCryptType, short nDigest, string TBFileGuid, string FileGLGuid, string strBiaoDuanNo, string strBiaoDuanName, string strVersion, string strSoftVersion, string strFileType)
    {
        return cABase.CreateLastTBFile(strOrgFilePath, strTBFilePath, strCertPath, intCryptType, nDigest, TBFileGuid, FileGLGuid, strBiaoDuanNo, strBiaoDuanName, strVersion, strSoftVersion, strFileType);
    }
    /// <summary>
    /// Overload that also passes an int count, placed right after the source path, on to the
    /// matching CABase overload.
    /// </summary>
    public static string CreateLastTBFile(string strOrgFilePath, int OrgFileCountstring, string strTBFilePath, string strCertPath, int intCryptType, short nDigest, string TBFileGuid, string FileGLGuid, string strBiaoDuanNo, string strBiaoDuanName, string strVersion, string strSoftVersion, string strFileType)
    {
        return cABase.CreateLastTBFile(strOrgFilePath, OrgFileCountstring, strTBFilePath, strCertPath, intCryptType, nDigest, TBFileGuid, FileGLGuid, strBiaoDuanNo, strBiaoDuanName, strVersion, strSoftVersion, strFileType);
    }
    /// <summary>
    /// Same arguments as CreateLastTBFile plus strPMName, passed on to the back end's
    /// CreateLastTBFileMore.
    /// </summary>
    public static string CreateLastTBFileMore(string strOrgFilePath, string strTBFilePath, string strCertPath, int intCryptType, short nDigest, string TBFileGuid, string FileGLGuid, string strBiaoDuanNo, string strBiaoDuanName, string strVersion, string strSoftVersion, string strFileType,string strPMName)
    {
        return cABase.CreateLastTBFileMore(strOrgFilePath, strTBFilePath, strCertPath, intCryptType, nDigest, TBFileGuid, FileGLGuid, strBiaoDuanNo, strBiaoDuanName, strVersion, strSoftVersion, strFileType,strPMName);
    }

    /// <summary>
    /// Builds the file with a new CFCAImp whichever back end CAInit chose. It never reads cABase,
    /// so it does not depend on CAInit having run. The instance is neither initialized nor given a
    /// certificate, and the int result is CFCAImp's own.
    /// </summary>
    public static int EpCreateZBFile(string strOrgFilePath, string strZBFilePath, string ZBFileGuid, string UserIdentifier, string ZBRPublicKey, string ZBREncryptPublicKey, string ZBFileDigitalSignal, string ZBFileDigitalSignalHash, int IsHaveCAD, string BiaoDuanNo, string BiaoDuanName, string UnitName, string Version, string SoftName)
    {
        NorvoBex.CFCA.CFCAImp cc = new NorvoBex.CFCA.CFCAImp();
        return cc.CreateZBFile(strOrgFilePath, strZBFilePath, ZBFileGuid, UserIdentifier, ZBRPublicKey, ZBREncryptPublicKey, ZBFileDigitalSignal, ZBFileDigitalSignalHash, IsHaveCAD, BiaoDuanNo, BiaoDuanName, UnitName, Version, SoftName);
    }

    /// <summary>
    /// Adds SoftVersion and SoftVersionHash to the EpCreateZBFile argument list. It is also served
    /// by a fresh CFCAImp.
    /// </summary>
    public static int EpCreateZBFileMore(string strOrgFilePath, string strZBFilePath, string ZBFileGuid, string UserIdentifier, string ZBRPublicKey, string ZBREncryptPublicKey, string ZBFileDigitalSignal, string ZBFileDigitalSignalHash, int IsHaveCAD, string BiaoDuanNo, string BiaoDuanName, string UnitName, string Version, string SoftName, string SoftVersion, string SoftVersionHash)
    {
        NorvoBex.CFCA.CFCAImp cc = new NorvoBex.CFCA.CFCAImp();
        return cc.CreateZBFileMore(strOrgFilePath, strZBFilePath, ZBFileGuid, UserIdentifier, ZBRPublicKey, ZBREncryptPublicKey, ZBFileDigitalSignal, ZBFileDigitalSignalHash, IsHaveCAD, BiaoDuanNo, BiaoDuanName, UnitName, Version, SoftName, SoftVersion, SoftVersionHash);
    }
    /// <summary>
    /// Like EpCreateZBFileMore, with PMName inserted between SoftName and SoftVersion. The argument
    /// order must stay in step with CFCAImp.CreateZBFileExMore.
    /// </summary>
    public static int EpCreateZBFileExMore(string strOrgFilePath, string strZBFilePath, string ZBFileGuid, string UserIdentifier, string ZBRPublicKey, string ZBREncryptPublicKey, string ZBFileDigitalSignal, string ZBFileDigitalSignalHash, int IsHaveCAD, string BiaoDuanNo, string BiaoDuanName, string UnitName, string Version, string SoftName, string PMName, string SoftVersion, string SoftVersionHash)
    {
        
        NorvoBex.CFCA.CFCAImp cc = new NorvoBex.CFCA.CFCAImp();
        return cc.CreateZBFileExMore(strOrgFilePath, strZBFilePath, ZBFileGuid, UserIdentifier, ZBRPublicKey, ZBREncryptPublicKey, ZBFileDigitalSignal, ZBFileDigitalSignalHash, IsHaveCAD, BiaoDuanNo, BiaoDuanName, UnitName, Version, SoftName, PMName, SoftVersion, SoftVersionHash);
    }
    /// <summary>
    /// Takes the native EpCreateDYFile arguments plus SoftVersion and SoftVersionHash. It is
    /// handled by a fresh CFCAImp rather than by the DLL export.
    /// </summary>
    public static int EpCreateDYFileMore(string strOrgFilePath, string strDYFilePath, string DYGuid, string UserIdentifier, string ZBRPublicKey, string ZBREncryptPublicKey, string DYFileDigitalSignal, string DYFileDigitalSignalHash, int IsHaveCAD, string BiaoDuanNo, string BiaoDuanName, string UnitName, string Version, string SoftName, string SoftVersion, string SoftVersionHash)
    {
        NorvoBex.CFCA.CFCAImp cc = new NorvoBex.CFCA.CFCAImp();
        return cc.CreateDYFileMore(strOrgFilePath, strDYFilePath, DYGuid, UserIdentifier, ZBRPublicKey, ZBREncryptPublicKey, DYFileDigitalSignal, DYFileDigitalSignalHash, IsHaveCAD, BiaoDuanNo, BiaoDuanName, UnitName, Version, SoftName, SoftVersion, SoftVersionHash);
    }

    /// <summary>
    /// Unlike the other EpCreate wrappers it has no encryption public key and no IsHaveCAD flag. It
    /// is still routed to a fresh CFCAImp.
    /// </summary>
    public static int EpCreateBDFile(string strOrgFilePath, string strBDFilePath, string BDGuid, string UserIdentifier, string ZBRPublicKey, string BDFileDigitalSignal, string BDFileDigitalSignalHash, string BiaoDuanNo, string BiaoDuanName, string UnitName, string Version, string SoftName)
    {
        NorvoBex.CFCA.CFCAImp cc = new NorvoBex.CFCA.CFCAImp();
        return cc.CreateBDFile(strOrgFilePath, strBDFilePath, BDGuid, UserIdentifier, ZBRPublicKey, BDFileDigitalSignal, BDFileDigitalSignalHash, BiaoDuanNo, BiaoDuanName, UnitName, Version, SoftName);
    }



    public static string EpEncryptFile(string strFileName, string strCertPath, bool bolCreateXml)
    {
        return cABase.EncryptFile(strFileName, strCertPath, bolCreateXml);
    }


    public static bool EpDecryptFile(string strEncName, string strSourceFile, string strSK, string strVerify)
    {
        return cABase.DecryptFile(strEncName, strSourceFile, strSK, strVerify);
    }
    /// <summary>
    /// Overload that passes iTechOrEconFlag through to the back end's five-argument DecryptFile.
    /// </summary>
    public static bool EpDecryptFile(string strEncName, string strSourceFile, string strSK, string strVerify,int iTechOrEconFlag)
    {
        return cABase.DecryptFile(strEncName, strSourceFile, strSK, strVerify, iTechOrEconFlag);
    }

    public static string GetEncryptSK(string strData, string strCertPath)
    {
        return cABase.GetEncryptSK(strData, strCertPath);
    }

    public static string GetDecryptSK(string strData)
    {
        return cABase.GetDecryptSK(strData);
    }

    public static string EPMakeMD5(string strSK)
    {
        return cABase.MakeMD5(strSK);
    }

    public static string ReadSerialNo(string KeyType)
    {
        return cABase.ReadSerialNo(KeyType);
    }

    public static string ReadInfo(string KeyType)
    {
        return cABase.ReadInfo(KeyType);
    }

    public static string GetMACAddr()
    {
        return cABase.GetMACAddr();
    }

    public static string EpGetHardDiskID()
    {
        return cABase.GetHardDiskID();
    }

    public static string EpGetCPUID()
    {
        return cABase.GetCPUID();
    }

    /// <summary>
    /// Hashes the back end's raw machine key with ComFunction.GetMD5. GetCurrentMachineKey2 returns
    /// the unhashed value, so the two methods give different strings for the same machine.
    /// </summary>
    public static string GetCurrentMachineKey()
    {
        string Key = GetCurrentMachineKey2();
        Key = ComFunction.GetMD5(Key);
        return Key;
    }

    /// <summary>
    /// Returns the back end's machine key as is; GetCurrentMachineKey builds its hash on this
    /// value.
    /// </summary>
    public static string GetCurrentMachineKey2()
    {
        string Key = cABase.GetCurrentMachineKey();
        return Key;
    }

    public static string EpEncryptFileWithSK(string strFileName, string strSK)
    {
        return cABase.EncryptFileWithSK(strFileName,strSK);
    }

    public static int EpEncryptStrEx(string Mac, string Pwd, string RetMac)
    {
        return cABase.EncryptStrEx(Mac, Pwd, RetMac);
    }

    public static string EncryptStr(string Mac, string Pwd)
    {
        return cABase.EncryptStr(Mac, Pwd);
    }

    /// <summary>
    /// strOut is a StringBuilder handed to the back end by reference, so the caller's buffer may be
    /// filled in addition to the returned string.
    /// </summary>
    public static string DecryptEx(string MacCry, StringBuilder strOut)
    {
        return cABase.DecryptEx(MacCry, strOut);
    }

    public static string Decrypt(string MacCry)
    {
        return cABase.Decrypt(MacCry);

    }

    public static string EpEncryptDataWithSK(string strData, string strSK)
    {
        return cABase.EncryptDataWithSK(strData, strSK); 
    }

    public static string DecryptData(string strData, string strSK)
    {
        return cABase.DecryptData(strData, strSK);
    }

    /// <summary>
    /// Passes strFileName to ComFunction.GetSHA1Hash without going through cABase. The result is
    /// therefore the same whichever back end is selected, and it needs no CAInit.
    /// </summary>
    public static string HashFile(string strFileName)
    {
        return  ComFunction .GetSHA1Hash (strFileName);
    }

    public static int EpRe_registCert(int keyType, string deviceName)
    {
        return cABase.Re_registCert(keyType,deviceName);
    }

    public static void ReleaseMemory()
    {
        // Skipped for code 0, matching the other shortcuts for that code.
        if (CAType == 0) return;
        cABase.ReleaseMemory();
    }

    public static bool IsPersionalKey()
    {
        return cABase.IsPersionalKey();
    }

    public static string Ep_SignDataOnServer(string strData, short nDigest)
    {
        return cABase.SignDataOnServer(strData, nDigest); 

    }

    public static string Ep_GetServerCer()
    {
        return cABase.GetServerCer();
    }

    public static string Ep_DataVerifyOnServer2(string OrgDate, string Cer, string Ds)
    {
        return cABase.DataVerifyOnServer2(OrgDate, Cer, Ds); 
    }

    public static string Ep_GetRandomData(int length)
    {
        return cABase.GetRandomData(length);
    }

   
    
}


namespace NorvoBex
{
    public partial class AlvorioCAType
    {
        /// <summary>
        /// Converts a name to its code with case-insensitive Enum.Parse, so "cfca" gives 2. An
        /// unknown name raises ArgumentException. A numeric string such as "40" parses to 40 even
        /// though no member has that value.
        /// </summary>
        public static int ConvertType(string type)
        {
            return (int)Enum.Parse(typeof(EpCATypes), type, true);
        }

        /// <summary>
        /// Name-to-code table, listed out of numeric order. Every value from 1 to 35 appears once,
        /// except 17, which appears twice. Codes 36 and above exist only as literals in
        /// GetCAInstance.
        /// </summary>
        public enum EpCATypes
        {
            JSCA = 3,
            CFCA = 2,
            LNCA = 1,
            GDCA = 4,
            VALLEMEX = 6,
            GXCA = 7,
            HNCA = 8,
            NMCA = 9,
            SCCA = 10,
            SDCA = 11,
            HNDCA = 5,
            SNCA = 13,
            JXCA = 12,
            SDLYCA = 14,
            HBCA = 15,
            BJCA = 17,
            CEGN_OCA = 18,
            ZJCA = 19,
            BJDSCA = 31,
            GARRODEX = 20,
            HUNANCA = 16,
            HGCA = 21,
            PELDEFEN = 22,
            /// <summary>
            /// Same value as BJCA, so parsing either name gives 17.
            /// </summary>
            BJHHHTCA = 17,
            BJDYCA =24,
            HBEZCA = 25,
            HEBCA = 26,
            SDRCCA = 27,
            SDDYCA = 28,
            BRANOTRA = 23,
            XJCA = 29,
            VALTAFEN = 30,
            GARNOREL = 32,
            HBESCA = 33,
            TELRONO=34,
            COMCA=35
        }
    }
}
