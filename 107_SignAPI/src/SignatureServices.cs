/*
 * Declares two enums for signing layouts and page orientation, plus delegate types whose
 * signatures match native device functions for PIN checks, RSA signing and verification, MACs,
 * session keys and file access. Each delegate returns a uint status code and hands results back
 * through ref parameters or caller-allocated byte arrays. Names and PINs are passed as byte
 * arrays.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace SignAPI
{
    public enum SignatureType
    {
        SinglePage_Signature,
        Multipage_Signature,
        Single_Page,
        Double_Pages,
        Many_Pages
    }
    public enum SplitOrientation
    {
        Portrait,
        Landscape
    }
    internal delegate uint DSKF_ImportRSAKeyPair(IntPtr hContainer, uint ulSymAlgId, byte[] pbWrappedKey, uint ulWrappedKeyLen, byte[] pbEncryptedData, uint ulEncryptedDataLen);

    internal delegate uint DSKF_ImportSessionKey(IntPtr hContainer, uint ulAlgId, byte[] pbWrapedData, uint ulWrapedLen, ref IntPtr phKey);

    internal delegate uint DSKF_LockDev(IntPtr hDev, uint ulTimeOut);

    internal delegate uint DSKF_Mac(IntPtr hMac, byte[] pbData, uint ulDataLen, byte[] pbMacData, ref uint pulMacLen);

    internal delegate uint DSKF_MacFinal(IntPtr hMac, byte[] pbMacData, ref uint pulMacDataLen);

    /// <summary>
    /// The MAC handle written to phMac is the hMac that the Mac, MacUpdate and MacFinal delegates
    /// take.
    /// </summary>
    internal delegate uint DSKF_MacInit(IntPtr hKey, ref BLOCKCIPHERPARAM pMacParam, ref IntPtr phMac);

    internal delegate uint DSKF_MacUpdate(IntPtr hMac, byte[] pbData, uint ulDataLen);

    /// <summary>
    /// The application handle written here is the hApplication taken by OpenContainer, VerifyPIN,
    /// UnblockPIN, ReadFile and WriteFile.
    /// </summary>
    internal delegate uint DSKF_OpenApplication(IntPtr hDev, byte[] szAppName, ref IntPtr phApplication);

    /// <summary>
    /// The container handle written here is the one the RSA signing, key import and session key
    /// delegates take.
    /// </summary>
    internal delegate uint DSKF_OpenContainer(IntPtr hApplication, byte[] szContainerName, ref IntPtr phContainer);

    internal delegate uint DSKF_RSAExportSessionKey(IntPtr hContainer, uint ulAlgId, ref RSAPUBLICKEYBLOB pPubKey, byte[] pbData, ref uint pulDataLen, ref IntPtr phSessionKey);

    /// <summary>
    /// pbSignature is supplied by the caller, and pulSignLen is passed by reference so the call can
    /// write a length back.
    /// </summary>
    internal delegate uint DSKF_RSASignData(IntPtr hContainer, byte[] pbData, uint ulDataLen, byte[] pbSignature, ref uint pulSignLen);

    internal delegate uint DSKF_RSAVerify(IntPtr hDev, ref RSAPUBLICKEYBLOB pRSAPubKeyBlob, byte[] pbData, uint ulDataLen, byte[] pbSignature, uint ulSignLen);

    internal delegate uint DSKF_ReadFile(IntPtr hApplication, byte[] szFileName, uint ulOffset, uint ulSize, byte[] pbOutData, ref uint pulOutLen);

    internal delegate uint DSKF_SetLabel(IntPtr hDev, byte[] szLabel);

    internal delegate uint DSKF_SetSymmKey(IntPtr hDev, byte[] pbKey, uint ulAlgID, ref IntPtr phKey);

    internal delegate uint DSKF_UnblockPIN(IntPtr hApplication, byte[] szAdminPIN, byte[] szNewUserPIN, ref uint pulRetryCount);

    internal delegate uint DSKF_UnlockDev(IntPtr hDev);

    /// <summary>
    /// pulRetryCount is passed by reference so the call can report a count back to the caller.
    /// </summary>
    internal delegate uint DSKF_VerifyPIN(IntPtr hApplication, uint ulPINType, byte[] szPIN, ref uint pulRetryCount);

    internal delegate uint DSKF_WaitForDevEvent(byte[] szDevName, ref uint pulDevNameLen, ref uint pulEvent);

    /// <summary>
    /// ulOffset and ulSize give a position and byte count within the named file.
    /// </summary>
    internal delegate uint DSKF_WriteFile(IntPtr hApplication, byte[] szFileName, uint ulOffset, byte[] pbData, uint ulSize);
}
