/*
 * Wraps one container, opened by name under the application handle happ, and provides certificate
 * export, public-key export and signing through the SKFAPI object it is given. The constructor
 * opens the container and keeps its handle in hcon. Every later method passes that handle to the
 * native calls, and the finalizer closes it. A native call counts as successful only when it
 * returns 0 (UInt32.MinValue). Exports and RSA signing use two calls: the first, with a null
 * buffer, reports the length needed, and the second fills a buffer of that size.
 */
using SignAPI;
using System;
using System.Text;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Math;
using System.Security.Cryptography.X509Certificates;

namespace SignAPI
{
    class SKFContainer
    {
        SKFAPI skf = null;
        string conName = null;
        IntPtr happ = IntPtr.Zero, hcon = IntPtr.Zero;
        /// <summary>
        /// If the open call fails, OPEN_DEVICE_ERROR is set but the object is still created. With a
        /// null skf no open is attempted and hcon stays IntPtr.Zero. The container name is
        /// converted to bytes with the system default code page.
        /// </summary>
        public SKFContainer(SKFAPI skf, IntPtr happ, string ConName)
        {
            this.skf = skf;
            this.conName = ConName;
            this.happ = happ;
            if (null != skf && UInt32.MinValue != skf.SKF_OpenContainer(this.happ,
                Encoding.Default.GetBytes(conName), ref this.hcon))
                GlobalError.SetError(ErrorInfo.OPEN_DEVICE_ERROR);
        }
        /// <summary>
        /// Runs whenever the garbage collector finalizes the object, at no fixed time; a zero
        /// handle is never closed.
        /// </summary>
        ~SKFContainer()
        {
            if (IntPtr.Zero != this.hcon && null != skf)
                skf.SKF_CloseHandle(this.hcon);
        }
        public IntPtr HANDLE { get { return this.hcon; } }
        public string NAME { get { return this.conName; } }

        public byte[] ExportCertificate(bool bSignFlag)
        {
            uint cbEncodedCert = 0;
            if (UInt32.MinValue != skf.SKF_ExportCertificate(HANDLE, bSignFlag, null, ref cbEncodedCert))
                return null;
            byte[] pbEncodedCert = new byte[cbEncodedCert];
            if (UInt32.MinValue != skf.SKF_ExportCertificate(HANDLE, bSignFlag, pbEncodedCert, ref cbEncodedCert))
                return null;
            return pbEncodedCert;
        }
        public byte[] ExportPublicKey(bool bSignFlag)
        {
            uint pulBlobLen = 0;
            if (UInt32.MinValue != skf.SKF_ExportPublicKey(HANDLE, bSignFlag, null, ref pulBlobLen))
                return null;
            byte[] pbBlob = new byte[pulBlobLen];
            if (UInt32.MinValue != skf.SKF_ExportPublicKey(HANDLE, bSignFlag, pbBlob, ref pulBlobLen))
                return null;
            return pbBlob;
        }
        /// <summary>
        /// Signs inData through the container handle and returns r and s as a DER SEQUENCE of two
        /// INTEGERs. For example, an r of 32 zero bytes followed by 32 bytes starting with 0xA1
        /// becomes a 256-bit positive integer. DER encodes it in 33 bytes with a leading 0x00.
        /// </summary>
        public byte[] ECCSignData(byte[] inData)
        {
            ECCSIGNATUREBLOB pSignature = new ECCSIGNATUREBLOB();
            if (UInt32.MinValue != skf.SKF_ECCSignData(HANDLE, inData, (uint)inData.Length,
                ref pSignature)) return null;
            Asn1EncodableVector v = new Asn1EncodableVector();
            // The 64 bytes are read as an unsigned big-endian magnitude, so the zero padding at the
            // front is dropped and a high first byte stays positive.
            DerInteger r = new DerInteger(new BigInteger(1, pSignature.r));
            DerInteger s = new DerInteger(new BigInteger(1, pSignature.s));
            v.Add(r);
            v.Add(s);
            DerSequence seq = new DerSequence(v);
            return seq.GetEncoded();
        }
        /// <summary>
        /// Returns the RSA signature bytes exactly as the native call produced them, with no DER
        /// wrapping.
        /// </summary>
        public byte[] RSASignData(byte[] indata)
        {
            uint pulSignLen = 0;
            if (UInt32.MinValue != skf.SKF_RSASignData(this.HANDLE, indata, (uint)indata.Length, null, ref pulSignLen)) return null;
            byte[] pbSignature = new byte[pulSignLen];
            if (UInt32.MinValue != skf.SKF_RSASignData(this.HANDLE, indata, (uint)indata.Length, pbSignature, ref pulSignLen)) return null;
            return pbSignature;
        }
        /// <summary>
        /// Returns the serial number as the hexadecimal string from .NET's X509Certificate, or null
        /// when the export fails. Data that cannot be parsed makes the X509Certificate constructor
        /// throw.
        /// </summary>
        public string GetCertSN(bool IsSigCert)
        {
            byte[] cert = GetCertData(IsSigCert);
            if (null == cert) return null;
            X509Certificate Cert = new X509Certificate(cert);
            if (null == Cert)
            {
                GlobalError.SetError(ErrorInfo.PARSE_CERT_ERROR);
                return null;
            }
            return Cert.GetSerialNumberString();
        }
        /// <summary>
        /// Does the same two-call export as ExportCertificate, but also records
        /// GET_CERTIFICATE_ERROR if either call fails.
        /// </summary>
        public byte[] GetCertData(bool IsSigCert)
        {
            //取签名或加密证书
            uint pulCertLen = 0;
            if (UInt32.MinValue != skf.SKF_ExportCertificate(HANDLE, IsSigCert, null, ref pulCertLen))
            {
                GlobalError.SetError(ErrorInfo.GET_CERTIFICATE_ERROR);
                return null;
            }
            byte[] pbCert = new byte[pulCertLen];
            if (UInt32.MinValue != skf.SKF_ExportCertificate(HANDLE, IsSigCert, pbCert, ref pulCertLen))
            {
                GlobalError.SetError(ErrorInfo.GET_CERTIFICATE_ERROR);
                return null;
            }
            return pbCert;
        }
        /// <summary>
        /// Maps the container to a small code. ECC gives 1. RSA gives 2, 3, 4 or 5 for a signing
        /// public key of 1024, 2048, 3072 or 4096 bits. Any other type or key length gives 0. A
        /// failed native call also returns 0, so 0 cannot tell a failure apart from an unknown
        /// kind.
        /// </summary>
        public uint GetContainerType()
        {
            const UInt32 CONTAINER_TYPE_RSA = 1;
            const UInt32 CONTAINER_TYPE_ECC = 2;
            UInt32 pulContainerType = 0;
            if (UInt32.MinValue != skf.SKF_GetContainerType(HANDLE, ref pulContainerType))
                return UInt32.MinValue;
            if (CONTAINER_TYPE_ECC == pulContainerType)
                return 1;
            if (CONTAINER_TYPE_RSA == pulContainerType)
            {
                byte[] cPubKey = null; UInt32 ulSize = 0;
                if (UInt32.MinValue != skf.SKF_ExportPublicKey(HANDLE, true, cPubKey, ref ulSize))
                    return UInt32.MinValue;
                cPubKey = new byte[ulSize];
                if (UInt32.MinValue != skf.SKF_ExportPublicKey(HANDLE, true, cPubKey, ref ulSize))
                    return UInt32.MinValue;
                RSAPUBLICKEYBLOB rsablob = new RSAPUBLICKEYBLOB();
                // The exported blob is laid over the 268-byte RSAPUBLICKEYBLOB layout. BitLen is
                // therefore the second uint exactly as the device wrote it, not a value recomputed
                // from the modulus.
                rsablob = (RSAPUBLICKEYBLOB)Util.BytesToStruct(cPubKey, rsablob.GetType());
                if (1024 == rsablob.BitLen) return 2;
                if (2048 == rsablob.BitLen) return 3;
                if (3072 == rsablob.BitLen) return 4;
                if (4096 == rsablob.BitLen) return 5;
                return 0;
            }
            return 0;
        }
    }
}
