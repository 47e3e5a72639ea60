/*
 * Holds the lookup tables and conversions that the core bridge uses on both sides of a call. The
 * three dictionaries are filled once in the static constructor and are only read afterwards. The
 * numeric algorithm codes chosen in GarverexAlg2CoreAlg also drive isHashAlg and isSymmAlg through
 * range checks. buildInParam, buildOutParam and buildResult read CoreBrg's IO_ flags to turn
 * caller bytes into a request parameter and a core result string back into bytes or a file-written
 * flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using garverex.esa.pri.model;
using garverex.esa.pub;

namespace garverex.esa.pri
{

    /// <summary>
    /// Helpers for PEM and encoding conversion, key usage and extended key usage mapping, and
    /// translation between core algorithm codes and GarverexAlg.
    /// </summary>
    class InnerUtil
    {
        /// <summary>
        /// Forward OID-to-name table. The reverse table is derived from it, so a new entry belongs
        /// only here, and its name must be unique or Add in the static constructor throws.
        /// </summary>
        private static Dictionary<string, string> _oid2extKeyUsage_ = new Dictionary<string, string>();
        private static Dictionary<string, string> _extKeyUsage2Oid_ = new Dictionary<string, string>();

        /// <summary>
        /// Bit values follow the X.509 KeyUsage bit string read as a 16-bit number with the first
        /// byte low. digitalSignature is the top bit of the first byte (128), and decipherOnly is
        /// the top bit of the second byte (32768). nonRepudiation and contentCommitment share 64.
        /// </summary>
        private static Dictionary<string, int> _keyUsageName2I_ = new Dictionary<string, int>();

        static InnerUtil()
        {
            _oid2extKeyUsage_.Add("1.3.6.1.5.5.7.3.1", "serverAuth");
            _oid2extKeyUsage_.Add("1.3.6.1.5.5.7.3.2", "clientAuth");
            _oid2extKeyUsage_.Add("1.3.6.1.5.5.7.3.3", "codeSigning");
            _oid2extKeyUsage_.Add("1.3.6.1.5.5.7.3.4", "emailProtection");
            _oid2extKeyUsage_.Add("1.3.6.1.5.5.7.3.5", "ipsecEndSystem");
            _oid2extKeyUsage_.Add("1.3.6.1.5.5.7.3.6", "ipsecTunnel");
            _oid2extKeyUsage_.Add("1.3.6.1.5.5.7.3.7", "ipsecUser");
            _oid2extKeyUsage_.Add("1.3.6.1.5.5.7.3.8", "timeStamping");
            _oid2extKeyUsage_.Add("1.3.6.1.5.5.7.3.9", "OCSPSigning");
            _oid2extKeyUsage_.Add("1.3.6.1.5.5.7.3.10", "dvcs");
            _oid2extKeyUsage_.Add("1.3.6.1.5.5.7.3.11", "sbgpCertAAServerAuth");
            _oid2extKeyUsage_.Add("1.3.6.1.5.5.7.3.12", "scvpResponder");
            _oid2extKeyUsage_.Add("1.3.6.1.5.5.7.3.13", "eapOverPPP");
            _oid2extKeyUsage_.Add("1.3.6.1.5.5.7.3.14", "eapOverLAN");
            _oid2extKeyUsage_.Add("1.3.6.1.5.5.7.3.15", "scvpServer");
            _oid2extKeyUsage_.Add("1.3.6.1.5.5.7.3.16", "scvpClient");
            _oid2extKeyUsage_.Add("1.3.6.1.5.5.7.3.17", "ipsecIKE");
            _oid2extKeyUsage_.Add("1.3.6.1.5.5.7.3.18", "capwapAC");
            _oid2extKeyUsage_.Add("1.3.6.1.5.5.7.3.19", "capwapWTP");
            _oid2extKeyUsage_.Add("1.3.6.1.4.1.311.20.2.2", "smartcardlogon");

            // Built after every forward entry is in place, so each name maps back to exactly one
            // OID.
            foreach (var extKeyUsage in _oid2extKeyUsage_)
            {
                _extKeyUsage2Oid_.Add(extKeyUsage.Value, extKeyUsage.Key);
            }

            _keyUsageName2I_.Add("digitalSignature", 128);
            _keyUsageName2I_.Add("nonRepudiation", 64);
            _keyUsageName2I_.Add("keyEncipherment", 32);
            _keyUsageName2I_.Add("dataEncipherment", 16);
            _keyUsageName2I_.Add("keyAgreement", 8);
            _keyUsageName2I_.Add("keyCertSign", 4);
            _keyUsageName2I_.Add("cRLSign", 2);
            _keyUsageName2I_.Add("encipherOnly", 1);
            _keyUsageName2I_.Add("decipherOnly", 32768);
            _keyUsageName2I_.Add("contentCommitment", 64);
        }

        public static string unarmPem(string pem)
        {
            // Strips only certificate and CRL armor lines plus CR and LF, leaving the base64 body
            // for b64Dec. Headers of other PEM types and any spaces or tabs stay in the string.
            return pem.Replace("-----BEGIN CERTIFICATE-----", "")
                .Replace("-----END CERTIFICATE-----", "")
                .Replace("-----BEGIN CRL-----", "")
                .Replace("-----BEGIN X509 CRL-----", "")
                .Replace("-----END CRL-----", "")
                .Replace("-----END X509 CRL-----", "")
                .Replace("\r", "")
                .Replace("\n", "");
        }

        public static byte[] b64Dec(string b64)
        {
            return Convert.FromBase64String(b64);
        }

        public static string b64Enc(byte[] bin)
        {
            return Convert.ToBase64String(bin);
        }

        public static string hexEnc(byte[] bin)
        {
            System.Text.StringBuilder hex = new System.Text.StringBuilder(bin.Length * 2);
            foreach (byte b in bin)
            {
                // Two uppercase digits per byte, e.g. {0x0A, 0xFF} gives "0AFF".
                hex.AppendFormat("{0:X2}", b);
            }
            return hex.ToString();
        }
        public static byte[] hexDec(string hexStr)
        {
            // Expects an even-length string of hex digits in either case. A trailing odd character
            // makes Substring throw, and a non-hex pair makes Convert.ToByte throw.
            int num = hexStr.Length;
            byte[] bys = new byte[num / 2];
            for (int i = 0; i < num; i+=2)
            {
                bys[i / 2] = Convert.ToByte(hexStr.Substring(i, 2), 16);
            }
            return bys;
        }

        public static string[] keyUsageI2SA(int iKeyUsage)
        {
            // Zero short-circuits to an empty array. Otherwise each flag is tested independently
            // against the GARVEREX constants, so one value can yield several names in the fixed
            // order below.
            if (iKeyUsage == 0)
            {
                return new string[] { };
            }
            ArrayList arrStr = new ArrayList();

            if ((iKeyUsage & GARVEREX.digitalSignature) != 0)
            {
                arrStr.Add("digitalSignature");
            }
            if ((iKeyUsage & GARVEREX.nonRepudiation) != 0)
            {
                arrStr.Add("nonRepudiation");
            }
            if ((iKeyUsage & GARVEREX.keyEncipherment) != 0)
            {
                arrStr.Add("keyEncipherment");
            }
            if ((iKeyUsage & GARVEREX.dataEncipherment) != 0)
            {
                arrStr.Add("dataEncipherment");
            }
            if ((iKeyUsage & GARVEREX.keyAgreement) != 0)
            {
                arrStr.Add("keyAgreement");
            }
            if ((iKeyUsage & GARVEREX.keyCertSign) != 0)
            {
                arrStr.Add("keyCertSign");
            }
            if ((iKeyUsage & GARVEREX.cRLSign) != 0)
            {
                arrStr.Add("cRLSign");
            }
            if ((iKeyUsage & GARVEREX.encipherOnly) != 0)
            {
                arrStr.Add("encipherOnly");
            }
            if ((iKeyUsage & GARVEREX.decipherOnly) != 0)
            {
                arrStr.Add("decipherOnly");
            }
            if ((iKeyUsage & GARVEREX.contentCommitment) != 0)
            {
                arrStr.Add("contentCommitment");
            }
            // Covers values whose bits match none of the tested constants.
            if (arrStr.Count == 0)
            {
                return new string[] { };
            }

            return (string[])arrStr.ToArray(typeof(string));
        }

        public static int keyUsageSA2I(string[] keyUsages)
        {
            int iKeyUsage = 0;
            foreach (string name in keyUsages)
            {
                // TryGetValue leaves iBit at 0 for an unknown name, so unrecognized names are
                // skipped rather than rejected, and duplicates are harmless under OR. Example:
                // {"digitalSignature", "keyEncipherment", "bogus"} gives 128 | 32 = 160.
                int iBit = 0;
                _keyUsageName2I_.TryGetValue(name, out iBit);
                if (iBit != 0)
                {
                    iKeyUsage |= iBit;
                }
            }
            return iKeyUsage;
        }

        public static string[] extKeyUsageOid2Str(string[] oids)
        {
            // Unknown OIDs are dropped and the rest keep their input order, e.g.
            // {"1.3.6.1.5.5.7.3.2", "2.5.29.37.0"} yields {"clientAuth"}.
            if (oids.Length == 0)
            {
                return new string[] { };
            }
            ArrayList arrString = new ArrayList();
            foreach (string oid in oids)
            {
                if (_oid2extKeyUsage_.ContainsKey(oid))
                {
                    arrString.Add(_oid2extKeyUsage_[oid]);
                }
            }

            if (arrString.Count == 0)
            {
                return new string[] { };
            }
            return (string[])arrString.ToArray(typeof(string));
        }

        public static GarverexAlg CoreAlg2GarverexAlg(int coreAlg)
        {
            // Inverse of GarverexAlg2CoreAlg for every listed code. Any other code, including 0,
            // becomes UNKNOWNALG, so an unmapped value round-trips as UNKNOWNALG → 0 → UNKNOWNALG.
            switch (coreAlg)
            {
                case 1:
                    return GarverexAlg.RSA1024;
                case 2:
                    return GarverexAlg.RSA2048;
                case 3:
                    return GarverexAlg.RSA4096;
                case 17:
                    return GarverexAlg.SM2;
                case 33:
                    return GarverexAlg.SM3;
                case 49:
                    return GarverexAlg.SHA1;
                case 50:
                    return GarverexAlg.SHA256;
                case 51:
                    return GarverexAlg.MD5;
                case 52:
                    return GarverexAlg.SHA384;
                case 53:
                    return GarverexAlg.SHA512;
                case 65:
                    return GarverexAlg.SM4;
                case 67:
                    return GarverexAlg.DES;
                case 68:
                    return GarverexAlg.DES3;
                case 69:
                    return GarverexAlg.AES;
                case 70:
                    return GarverexAlg.RC4;
                case 81:
                    return GarverexAlg.SM3withSM2;
                case 98:
                    return GarverexAlg.SHA1withRSA;
                case 99:
                    return GarverexAlg.SHA256withRSA;
                case 100:
                    return GarverexAlg.SHA384withRSA;
                case 101:
                    return GarverexAlg.SHA512withRSA;
                case 129:
                    return GarverexAlg.SM4_CBC;
                case 130:
                    return GarverexAlg.SM4_CFB;
                case 131:
                    return GarverexAlg.SM4_OFB;
                default:
                    return GarverexAlg.UNKNOWNALG;
            }
        }

        /// <summary>
        /// Returns 0 for algorithms with no code here.
        /// </summary>
        public static int GarverexAlg2CoreAlg(GarverexAlg alg)
        {
            // isHashAlg and isSymmAlg test the numeric ranges returned here, so a new algorithm's
            // code decides which of those it counts as.
            switch (alg)
            {
                case GarverexAlg.RSA1024:
                    return 1;
                case GarverexAlg.RSA2048:
                    return 2;
                case GarverexAlg.RSA4096:
                    return 3;
                case GarverexAlg.SM2:
                    return 17;
                case GarverexAlg.SM3:
                    return 33;
                case GarverexAlg.SHA1:
                    return 49;
                case GarverexAlg.SHA256:
                    return 50;
                case GarverexAlg.MD5:
                    return 51;
                case GarverexAlg.SHA384:
                    return 52;
                case GarverexAlg.SHA512:
                    return 53;
                case GarverexAlg.SM4:
                    return 65;
                case GarverexAlg.DES:
                    return 67;
                case GarverexAlg.DES3:
                    return 68;
                case GarverexAlg.AES:
                    return 69;
                case GarverexAlg.RC4:
                    return 70;
                case GarverexAlg.SM3withSM2:
                    return 81;
                case GarverexAlg.SHA1withRSA:
                    return 98;
                case GarverexAlg.SHA256withRSA:
                    return 99;
                case GarverexAlg.SHA384withRSA:
                    return 100;
                case GarverexAlg.SHA512withRSA:
                    return 101;
                case GarverexAlg.SM4_CBC:
                    return 129;
                case GarverexAlg.SM4_CFB:
                    return 130;
                case GarverexAlg.SM4_OFB:
                    return 131;
                default:
                    return 0;
            }
        }

        public static int SymmAlgKeySize(GarverexAlg alg)
        {
            // Key length in bytes for the block algorithms with one fixed size. RC4 and the SM4
            // mode variants count as symmetric in isSymmAlg yet return -1 here.
            switch (alg)
            {
                case GarverexAlg.SM4:
                    return 16;
                case GarverexAlg.AES:
                    return 16;
                case GarverexAlg.DES:
                    return 8;
                case GarverexAlg.DES3:
                    return 24;
                default:
                    return -1;
            }
        }

        public static bool isHashAlg(GarverexAlg alg)
        {
            int iAlg = GarverexAlg2CoreAlg(alg);
            // The mapped codes from 33 to 53 are SM3 (33) and SHA1, SHA256, MD5, SHA384 and SHA512
            // (49 to 53). An unmapped algorithm gives 0 and returns false.
            return 33 <= iAlg && iAlg <= 53;
        }

        /// <summary>
        /// Works through GarverexAlg2CoreAlg, so the SM4 mode variants map to 129 to 131 there and
        /// fall inside the second range.
        /// </summary>
        public static bool isSymmAlg(GarverexAlg algx)
        {
            int iAlg = GarverexAlg2CoreAlg(algx);
            // 65 to 73 takes in SM4, DES, DES3, AES and RC4 (65 and 67 to 70). 129 to 143 takes in
            // SM4_CBC, SM4_CFB and SM4_OFB.
            return (65 <= iAlg && iAlg <= 73) ||
                   (129 <= iAlg && iAlg <= 143);
        }

        public static Dictionary<string, string> parseEncPirKeyParam(string param)
        {
            Dictionary<string, string> retDic = new Dictionary<string, string>();

            // The whole string is unescaped before splitting, so an encoded '&' inside a value
            // also separates pairs. Each pair splits at its first '=', e.g. "a=1&b=x%3Dy" becomes
            // a→1 and b→x=y. A segment without '=', including the one an empty input produces,
            // makes Substring throw, and a repeated key makes Add throw.
            string[] kvArr = Uri.UnescapeDataString(param).Replace("\r", "").Replace("\n", "").Split('&');
            foreach (var kv in kvArr)
            {
                int idx = kv.IndexOf('=');
                int kvLen = kv.Length;
                string k = kv.Substring(0, idx);
                string v = kv.Substring(idx + 1, kvLen - idx - 1);
                retDic.Add(k, v);
            }

            return retDic;
        }

        public static string buildInParam(int inType, byte[] inParam)
        {
            // IO_MSG wins over IO_FILE. Within a message, IO_B64 wins over IO_HEX and anything
            // else is read as UTF-8 text, e.g. IO_MSG | IO_HEX with bytes {0x0A, 0xFF} gives
            // "0AFF".
            if ((inType & CoreBrg.IO_MSG) > 0)
            {
                if ((inType & CoreBrg.IO_B64) > 0)
                {
                    return b64Enc(inParam);
                }
                else if ((inType & CoreBrg.IO_HEX) > 0)
                {
                    return hexEnc(inParam);
                }
                else
                {
                    return Encoding.UTF8.GetString(inParam);
                }
            }
            else if ((inType & CoreBrg.IO_FILE) > 0)
            {
                // For file input the bytes are a UTF-8 path and are passed on as text, with no
                // encoding applied.
                return Encoding.UTF8.GetString(inParam);
            }
            else
            {
                // Reached for IO_SELFILE alone or any type without IO_MSG or IO_FILE.
                return null;
            }
        }

        public static string buildOutParam(int outType, string outParam)
        {
            if ((outType & CoreBrg.IO_MSG) > 0)
            {
                // Message output is read back from the result string by buildResult, so no output
                // path is passed.
                return CoreBrg.PARAM_NOSET;
            }
            else if ((outType & CoreBrg.IO_FILE) > 0)
            {
                return outParam;
            }
            else
            {
                return CoreBrg.PARAM_NOSET;
            }
        }

        public static void buildResult(string result, int outType, out byte[] bytesResult, out bool boolResult)
        {
            // Both outs start at their defaults, so a type naming neither IO_MSG nor IO_FILE
            // leaves null and false.
            bytesResult = null;
            boolResult = false;
            if ((outType & CoreBrg.IO_MSG) > 0)
            {
                // Decoding follows the same flag order as buildInParam: IO_B64 first, then IO_HEX,
                // then UTF-8.
                if ((outType & CoreBrg.IO_B64) > 0)
                {
                    bytesResult = b64Dec(result);
                }
                else if ((outType & CoreBrg.IO_HEX) > 0)
                {
                    bytesResult = hexDec(result);
                }
                else
                {
                    bytesResult = Encoding.UTF8.GetBytes(result);
                }
            }
            else if ((outType & CoreBrg.IO_FILE) > 0)
            {
                // For file output only success is reported. bytesResult stays null, and the data
                // goes wherever the output path pointed.
                boolResult = true;
            }
        }
    }
}
