using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace SignAPI
{
    /// <summary>
    /// Written from its callers (SKFDevManager, SkfUtil): one opened application on an SKF token. Like
    /// SKFDev and SKFContainer, a failed open only records an error and leaves a zero handle.
    /// </summary>
    class SKFApplication
    {
        SKFAPI skf = null;
        string appName = null;
        IntPtr hdev = IntPtr.Zero, happ = IntPtr.Zero;

        public SKFApplication(SKFAPI skf, IntPtr hdev, string appName)
        {
            this.skf = skf;
            this.hdev = hdev;
            this.appName = appName;
            if (null != skf && 0 != skf.SKF_OpenApplication(hdev, Encoding.Default.GetBytes(appName), ref happ))
                GlobalError.SetError(ErrorInfo.NO_FIND_APPLICATION);
        }

        ~SKFApplication()
        {
            if (IntPtr.Zero != happ && null != skf)
                skf.SKF_CloseApplication(happ);
        }

        public IntPtr HANDLE { get { return happ; } }
        public string NAME { get { return appName; } }
        public SKFAPI SKF { get { return skf; } }

        /// 1: the PIN is right; 0: it is wrong (retryCount tells how many tries are left)
        public int VerifyPIN(string pin, uint pinType, ref uint retryCount)
        {
            if (null == skf)
                return 0;
            return 0 == skf.SKF_VerifyPIN(happ, pinType, Encoding.Default.GetBytes(pin), ref retryCount) ? 1 : 0;
        }

        // Same two-call pattern as SKFDev.EnumAppNames: size first, then a list of names split by zero bytes.
        private static List<string> SplitNames(byte[] buf)
        {
            List<string> names = new List<string>();
            foreach (string n in Encoding.Default.GetString(buf).Split('\0'))
                if (!string.IsNullOrEmpty(n))
                    names.Add(n);
            return names;
        }

        public List<string> EnumConNames()
        {
            if (null == skf)
                return null;
            uint size = 0;
            if (0 != skf.SKF_EnumContainer(happ, null, ref size))
            {
                GlobalError.SetError(ErrorInfo.NO_FIND_CONTAINER);
                return null;
            }
            byte[] buf = new byte[size];
            if (0 != skf.SKF_EnumContainer(happ, buf, ref size))
            {
                GlobalError.SetError(ErrorInfo.NO_FIND_CONTAINER);
                return null;
            }
            return SplitNames(buf);
        }

        public List<string> EnumFileNames()
        {
            if (null == skf)
                return null;
            uint size = 0;
            if (0 != skf.SKF_EnumFiles(happ, null, ref size))
            {
                GlobalError.SetError(ErrorInfo.GET_SEALINFO_ERROR);
                return null;
            }
            byte[] buf = new byte[size];
            if (0 != skf.SKF_EnumFiles(happ, buf, ref size))
            {
                GlobalError.SetError(ErrorInfo.GET_SEALINFO_ERROR);
                return null;
            }
            return SplitNames(buf);
        }
    }

    /// <summary>Written from its callers: the SKF (GM/T 0016) codes the key side uses.</summary>
    class SKFEnum
    {
        public enum CKUser_Type : uint
        {
            AdminType = PINTYPE.ADMIN_TYPE,
            UserType = PINTYPE.USER_TYPE,
        }

        public enum HashAlgType : uint
        {
            SGD_SM3 = OIDS.SGD_SM3,
            SGD_SHA1 = OIDS.SGD_SHA1,
            SGD_SHA256 = OIDS.SGD_SHA256,
        }

        /// as SKFContainer.GetContainerType gives it: 1 ECC, 2..5 RSA 1024/2048/3072/4096, 0 anything else
        public enum ContainerType : uint
        {
            UNDEF_TYPE = 0,
            ECC_TYPE = 1,
            RSA1024_TYPE = 2,
            RSA2048_TYPE = 3,
            RSA3072_TYPE = 4,
            RSA4096_TYPE = 5,
        }
    }

    // The SKF (GM/T 0016) key blobs named by the SKFAPI delegates, in the same packed layout as DataStruct.cs.
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ECCCIPHERBLOB
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] XCoordinate;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] YCoordinate;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] HASH;
        public uint CipherLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] Cipher;
    }

    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ECCPRIVATEKEYBLOB
    {
        public uint BitLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] PrivateKey;
    }

    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RSAPRIVATEKEYBLOB
    {
        public uint AlgID;
        public uint BitLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Modulus;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] PublicExponent;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] PrivateExponent;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Prime1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Prime2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Prime1Exponent;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Prime2Exponent;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Coefficient;
    }

    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SKF_ENVELOPEDKEYBLOB
    {
        public uint Version;
        public uint ulSymmAlgID;
        public uint ulBits;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] cbEncryptedPriKey;
        public ECCPUBLICKEYBLOB PubKey;
        public ECCCIPHERBLOB ECCCipherBlob;
    }
}
