/*
 * Holds the constant codes and fixed-layout structs that are handed across a marshalling boundary
 * to unmanaged code. Every struct uses sequential layout with Pack = 1, so fields sit back to back
 * with no padding. Each string or array field gets a fixed in-line size from MarshalAs, so a byte
 * buffer laid over one of these structs must match those sizes exactly. The key-blob constructors
 * take managed byte arrays and also work out a bit length from the key data.
 */
using System;
using System.Runtime.InteropServices;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle;
using Org.BouncyCastle.Asn1.X509;

namespace SignAPI
{
    /// <summary>
    /// Two PIN type codes, 0 and 1, kept as uint so they can be passed straight into uint
    /// parameters.
    /// </summary>
    public class PINTYPE
    {
        public const uint ADMIN_TYPE = 0;
        public const uint USER_TYPE = 1;
    }
    /// <summary>
    /// Access-right values. The user value is 0x10, and 0xFF has both the 0x01 and 0x10 bits set,
    /// so a bitwise AND with either one gives a non-zero result.
    /// </summary>
    public class SECURE
    {
        public const uint SECURE_NEVER_ACCOUNT = 0x00000000;
        public const uint SECURE_ADM_ACCOUNT = 0x00000001;
        public const uint SECURE_USER_ACCOUNT = 0x00000010;
        public const uint SECURE_ANYONE_ACCOUNT = 0x000000FF;
    }
    /// <summary>
    /// The three hash codes are single bits (1, 2, 4), so several can be combined with OR in one
    /// mask. The SM2 variants share the 0x0002 high half and differ by one bit in the low half.
    /// </summary>
    public class OIDS
    {
        public const uint SGD_SM3 = 0x00000001;
        public const uint SGD_SHA1 = 0x00000002;
        public const uint SGD_SHA256 = 0x00000004;
        public const uint SGD_RSA = 0x00010000;
        public const uint SGD_SM2 = 0x00020100;//0x0002||0x0100
        public const uint SGD_SM2_1 = 0x00020200;
        public const uint SGD_SM2_2 = 0x00020400;
        public const uint SGD_SM2_3 = 0x00020800;
    }
    /// <summary>
    /// Two bytes in a row, major then minor.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Version
    {
        public byte major;
        public byte minor;
        public Version(byte major, byte minor) { this.major = major; this.minor = minor; }
    }
    /// <summary>
    /// With Pack = 1 and the default ANSI character set, the layout is 2 + 64 + 64 + 32 + 32 + 2 +
    /// 2 + 8×4 + 64 = 294 bytes.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DEVINFO
    {
        [MarshalAs(UnmanagedType.Struct)]
        public Version Version;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Manufacturer;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Issuer;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string Label;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string SerialNumber;
        public Version HWVersion;
        public Version FirmwareVersion;
        public uint AlgSymCap;
        public uint AlgAsymCap;
        public uint AlgHashCap;
        public uint DevAuthAlgId;
        public uint TotalSpace;
        public uint FreeSpace;
        public uint MaxECCBufferSize;
        public uint MaxBufferSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
        public byte[] Reserved;
        /// <summary>
        /// A struct constructor must assign every field before it returns, which is why each one is
        /// set to zero or null here. The one version is copied into Version, HWVersion and
        /// FirmwareVersion alike.
        /// </summary>
        public DEVINFO(Version version)
        {
            Version = version;
            Manufacturer = null;
            Issuer = null;
            Label = null;
            SerialNumber = null;
            HWVersion = version; FirmwareVersion = version;
            AlgAsymCap = 0; AlgSymCap = 0; AlgHashCap = 0;
            DevAuthAlgId = 0;
            FreeSpace = 0;
            MaxBufferSize = 0;
            MaxECCBufferSize = 0;
            TotalSpace = 0;
            Reserved = null;
        }
    }
    /// <summary>
    /// Fixed 268-byte layout: two uints, a 256-byte modulus buffer and a 4-byte exponent buffer.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RSAPUBLICKEYBLOB
    {
        public uint AlgID;
        public uint BitLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Modulus;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] PublicExponent;
        /// <summary>
        /// For example, a 256-byte modulus whose first byte is 0xC3 gives a BitLen of 2048. If its
        /// first byte is 0x01, BitLen is 255×8 + 1 = 2041.
        /// </summary>
        public RSAPUBLICKEYBLOB(byte[] Modulus, byte[] PublicExponent)
        {
            // BitLen is the bit length of the given modulus read as an unsigned big-endian number.
            AlgID = 0; BitLen = (uint)new BigInteger(1, Modulus).BitLength;
            this.Modulus = Modulus;
            this.PublicExponent = PublicExponent;
        }
    }
    /// <summary>
    /// 132 bytes: the bit length followed by 64-byte X and Y buffers.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ECCPUBLICKEYBLOB
    {
        public uint nBitLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] XCoordinate;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] YCoordinate;
        /// <summary>
        /// nBitLen comes from the X bytes read as a signed big-endian number, because this
        /// BigInteger constructor takes no sign argument. The Y bytes are only stored.
        /// </summary>
        public ECCPUBLICKEYBLOB(byte[] XCoordinate, byte[] YCoordinate)
        {
            BigInteger biX = new BigInteger(XCoordinate);
            nBitLen = (uint)biX.BitLength;
            this.XCoordinate = XCoordinate;
            this.YCoordinate = YCoordinate;
        }
    }
    /// <summary>
    /// Two 64-byte buffers, 128 bytes in all. SKFContainer.ECCSignData reads each one as an
    /// unsigned magnitude.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ECCSIGNATUREBLOB
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] r;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] s;
        public ECCSIGNATUREBLOB(byte[] r, byte[] s)
        {
            this.r = r;
            this.s = s;
        }
    }
    /// <summary>
    /// 44 bytes: a 32-character name, then three uints for size, read rights and write rights.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FILEATTRIBUTE
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string FileName;
        public uint FileSize;
        public uint ReadRights;
        public uint WriteRights;
        public FILEATTRIBUTE(string szFileName, uint nFileSize, uint nReadRights, uint nWriteRights)
        {
            FileName = szFileName;
            FileSize = nFileSize;
            ReadRights = nReadRights;
            WriteRights = nWriteRights;
        }
    }
    class SKFDataStruct
    {
        public SKFDataStruct()
        {
        }
    }
}
