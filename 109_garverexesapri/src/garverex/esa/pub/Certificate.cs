/*
 * Wraps a parsed certificate and offers its fields, plus signing, encryption, verification and
 * decryption with its key. When no algorithm is given, an operation picks a default from CfgHolder
 * by the public key algorithm. It then checks the algorithm with InnerUtil and calls InnerCertInfo
 * with input and output flags from CoreBrg. Message methods use IO_MSG|IO_B64 on both sides and
 * return bytes, while file methods pass the file path as UTF-8 bytes with IO_FILE|IO_BIN. The run
 * mode in CfgHolder also decides whether delete is allowed.
 */
using System;
using System.Text;
using garverex.esa.pub;
using garverex.esa.pri;
namespace garverex.esa.pub
{
    public class Certificate
    {
        private InnerCertInfo innerCertInfo;

        #region constructor

        public Certificate(byte[] binCert)
        {
            innerCertInfo = new InnerCertInfo(binCert);
        }
        public Certificate(String b64Cert)
        {
            innerCertInfo = new InnerCertInfo(b64Cert);
        }

        /// <summary>
        /// Lets library code wrap an already parsed certificate without parsing it again.
        /// </summary>
        internal Certificate(InnerCertInfo innerCertInfo)
        {
            this.innerCertInfo = innerCertInfo;
        }

        #endregion

        #region string or time value
        public String serialNumber()
        {
            return innerCertInfo.serialnumber(); ;
        }
        public String subject()
        {
            return innerCertInfo.subject();
        }
        public String subjectCN()
        {
            return innerCertInfo.subjectCN();
        }
        public String issuer()
        {
            return innerCertInfo.issuer();
        }
        public String issuerCN()
        {
            return innerCertInfo.issuerCN();
        }
        public DateTime notBefore()
        {
            return innerCertInfo.notBefore();
        }
        public DateTime notAfter()
        {
            return innerCertInfo.notAfter();
        }
        public String[] keyUsage()
        {
            return innerCertInfo.keyUsage();
        }
        public String[] extededKeyUsage()
        {
            return innerCertInfo.extededKeyUsage();
        }
        public String crlUrl()
        {
            return innerCertInfo.crlUrl();
        }
        #endregion

        #region verify Status
        public bool verify()
        {
            return verify(DateTime.Now);
        }

        public bool verify(DateTime date)
        {
            return false;
        }
        #endregion

        #region alg value
        public GarverexAlg signAlg()
        {
            return innerCertInfo.signAlg();
        }
        public GarverexAlg publicKeyAlg()
        {
            return innerCertInfo.pubKeyAlg();
        }
        /// <summary>
        /// Maps the key algorithm to its size in bits, e.g. RSA2048 gives 2048 and SM2 gives 256;
        /// any other algorithm returns -1.
        /// </summary>
        public int publicKeySize()
        {
            switch (publicKeyAlg())
            {
                case GarverexAlg.RSA1024: return 1024;
                case GarverexAlg.RSA2048: return 2048;
                case GarverexAlg.RSA4096: return 4096;
                case GarverexAlg.SM2: return 256;
                default: return -1;
            }
        }
        #endregion

        /// <summary>
        /// Prefixes the text with LOGONDATA:, encodes it as UTF-8, signs it with the content
        /// attached and returns the signature as Base64. For example, "abc" is signed as the bytes
        /// of "LOGONDATA:abc".
        /// </summary>
        public String signLogondata(String plain)
        {
            String plainAndTitle = "LOGONDATA:" + plain;
            return InnerUtil.b64Enc(signMessage(Encoding.UTF8.GetBytes(plainAndTitle)));
        }

        #region signMessage-series function
        public byte[] signMessage(byte[] plainData)
        {
            return signMessage(plainData, true);
        }

        /// <summary>
        /// The hash comes from the split in CfgHolder: SM3 for an SM2 key, otherwise the RSA
        /// default, which is SHA256 unless configured.
        /// </summary>
        public byte[] signMessage(byte[] plainData, bool includeContent)
        {

            GarverexAlg hashAlg = CfgHolder.getDefaultHashAlgForSign(publicKeyAlg());
            return signMessage(plainData, includeContent, hashAlg);
        }

        /// <summary>
        /// includeContent chooses whether the plain data is embedded in the PKCS#7 result or left
        /// detached. Any non-hash algorithm throws before the key is used.
        /// </summary>
        public byte[] signMessage(byte[] plainData, bool includeContent, GarverexAlg hashAlg)
        {
            if (!InnerUtil.isHashAlg(hashAlg))
            {
                throw new System.Exception("INPUT ERROR : WRONG HASHALG");
            }

            // needBase64 is an out value required by signP7; message signing ignores it and
            // returns only the bytes.
            byte[] result;
            bool needBase64;
            innerCertInfo.signP7(plainData, includeContent, hashAlg,
                    CoreBrg.IO_MSG | CoreBrg.IO_B64, CoreBrg.IO_MSG | CoreBrg.IO_B64,
                    CoreBrg.PARAM_NOSET, out result, out needBase64);
            return result;
        }
        #endregion

        #region signMessageRaw-series
        public byte[] signMessageRaw(byte[] plainData)
        {
            GarverexAlg hashAlg = CfgHolder.getDefaultHashAlgForSign(publicKeyAlg());

            return signMessageRaw(plainData, hashAlg);
        }
        /// <summary>
        /// Runs the same check as signMessage, but calls signRaw, which takes no includeContent
        /// flag.
        /// </summary>
        public byte[] signMessageRaw(byte[] plainData, GarverexAlg hashAlg)
        {
            if (!InnerUtil.isHashAlg(hashAlg))
            {
                throw new System.Exception("INPUT ERROR : WRONG HASHALG");
            }
            byte[] result;
            bool needBase64;
            innerCertInfo.signRaw(plainData, hashAlg,
                    CoreBrg.IO_MSG | CoreBrg.IO_B64, CoreBrg.IO_MSG | CoreBrg.IO_B64,
                    CoreBrg.PARAM_NOSET, out result, out needBase64);
            return result;
        }
        #endregion

        #region signFile-series
        public bool signFile(String plainFilePath, String outFilePath)
        {
            GarverexAlg hashAlg = CfgHolder.getDefaultHashAlgForSign(publicKeyAlg());
            return signFile(plainFilePath, outFilePath, hashAlg);
        }
        /// <summary>
        /// The input file path is passed as UTF-8 bytes in place of message data, and outFilePath
        /// goes where message calls pass PARAM_NOSET. The bool returned is the needBase64 out value
        /// from signP7.
        /// </summary>
        public bool signFile(String plainFilePath, String outFilePath, GarverexAlg hashAlg)
        {
            if (!InnerUtil.isHashAlg(hashAlg))
            {
                throw new System.Exception("INPUT ERROR : WRONG HASHALG");
            }
            byte[] result;
            bool needBase64;

            innerCertInfo.signP7(
                    System.Text.Encoding.UTF8.GetBytes(plainFilePath), false,
                    hashAlg,
                    CoreBrg.IO_FILE | CoreBrg.IO_BIN,
                    CoreBrg.IO_FILE | CoreBrg.IO_BIN,
                    outFilePath, out result, out needBase64);
            return needBase64;
        }
        #endregion

        #region signFileRaw
        public byte[] signFileRaw(String plainFilePath)
        {
            GarverexAlg hashAlg = CfgHolder.getDefaultHashAlgForSign(publicKeyAlg());
            return signFileRaw(plainFilePath, hashAlg);
        }
        /// <summary>
        /// Reads the input from the file but returns the signature in memory, since the output
        /// flags are IO_MSG|IO_B64 and includeContent is false.
        /// </summary>
        public byte[] signFileRaw(String plainFilePath, GarverexAlg hashAlg)
        {
            if (!InnerUtil.isHashAlg(hashAlg))
            {
                throw new System.Exception("INPUT ERROR : WRONG HASHALG");
            }
            byte[] result;
            bool needBase64;

            innerCertInfo.signP7(
                    System.Text.Encoding.UTF8.GetBytes(plainFilePath), false,
                    hashAlg,
                    CoreBrg.IO_FILE | CoreBrg.IO_BIN,
                    CoreBrg.IO_MSG | CoreBrg.IO_B64,
                    CoreBrg.PARAM_NOSET, out result, out needBase64);
            return result;
        }
        #endregion

        #region encryptMessase-series

        public byte[] encryptMessage(byte[] plainData)
        {
            GarverexAlg symmAlg = CfgHolder.getDefaultSymmAlgForEnc(publicKeyAlg());

            return encryptMessage(plainData, symmAlg);
        }

        /// <summary>
        /// Throws for any non-symmetric algorithm. The default overload picks SM4 for SM2 keys and
        /// otherwise the RSA default, which is AES unless configured.
        /// </summary>
        public byte[] encryptMessage(byte[] plainData, GarverexAlg symmAlg)
        {

            if (!InnerUtil.isSymmAlg(symmAlg))
            {
                throw new System.Exception("INPUT ERROR : WRONG SYMMALG");
            }
            byte[] result;
            bool needBase64;
            innerCertInfo.encryptP7(plainData, symmAlg,
                    CoreBrg.IO_MSG | CoreBrg.IO_B64, CoreBrg.IO_MSG | CoreBrg.IO_B64,
                    CoreBrg.PARAM_NOSET, out result, out needBase64);
            return result;
        }
        #endregion
        #region encryptMessageRaw

        /// <summary>
        /// Unlike encryptMessage, this takes no symmetric algorithm and returns the output of
        /// encryptRaw.
        /// </summary>
        public byte[] encryptMessageRaw(byte[] plainData)
        {
            byte[] result;
            bool needBase64;
            innerCertInfo.encryptRaw(plainData,
                    CoreBrg.IO_MSG | CoreBrg.IO_B64, CoreBrg.IO_MSG | CoreBrg.IO_B64,
                    CoreBrg.PARAM_NOSET, out result, out needBase64);
            return result;
        }

        #endregion

        #region encryptFile-series

        public bool encryptFile(String plainFilePath, string outFilePath)
        {
            GarverexAlg symmAlg = CfgHolder.getDefaultSymmAlgForEnc(publicKeyAlg());
            return encryptFile(plainFilePath, outFilePath, symmAlg);
        }
        /// <summary>
        /// Passes the path as UTF-8 bytes with file flags on both sides and returns the needBase64
        /// out value from encryptP7.
        /// </summary>
        public bool encryptFile(String plainFilePath, String outFilePath, GarverexAlg symmAlg)
        {
            byte[] result;
            bool needBase64;
            innerCertInfo.encryptP7(
                    Encoding.UTF8.GetBytes(plainFilePath), symmAlg,
                    CoreBrg.IO_FILE | CoreBrg.IO_BIN,
                    CoreBrg.IO_FILE | CoreBrg.IO_BIN,
                    outFilePath, out result, out needBase64);
            return needBase64;
        }

        #endregion

        #region verifyMessageRaw-series
        public bool verifyMessageRaw(byte[] binRawSign, byte[] plainData)
        {
            GarverexAlg hashAlg = CfgHolder.getDefaultHashAlgForSign(publicKeyAlg());

            return verifyMessageRaw(binRawSign, plainData, hashAlg);
        }
        /// <summary>
        /// Takes the raw signature and the signed data as bytes and returns the verification result
        /// reported by verifyRaw.
        /// </summary>
        public bool verifyMessageRaw(byte[] binRawSign, byte[] plainData, GarverexAlg hashAlg)
        {
            if (!InnerUtil.isHashAlg(hashAlg))
            {
                throw new System.Exception("INPUT ERROR : WRONG HASHALG");
            }

            bool bResult;

            innerCertInfo.verifyRaw(binRawSign, plainData, hashAlg,
                    CoreBrg.IO_MSG | CoreBrg.IO_B64, CoreBrg.IO_MSG | CoreBrg.IO_B64,
                    out bResult);
            return bResult;
        }
        #endregion
        #region verifyFileRaw-series
        public bool verifyFileRaw(byte[] binRawSign, String plainFilePath)
        {
            GarverexAlg hashAlg = CfgHolder.getDefaultHashAlgForSign(publicKeyAlg());
            return verifyFileRaw(binRawSign, plainFilePath, hashAlg);
        }
        /// <summary>
        /// The file path goes in UTF-8 bytes where message data goes in verifyMessageRaw, with file
        /// I/O flags for the input.
        /// </summary>
        public bool verifyFileRaw(byte[] binRawSign, String plainFilePath, GarverexAlg hashAlg)
        {
            bool bResult;
            innerCertInfo.verifyRaw(binRawSign, Encoding.UTF8.GetBytes(plainFilePath), hashAlg,
                    CoreBrg.IO_MSG | CoreBrg.IO_B64, CoreBrg.IO_FILE | CoreBrg.IO_BIN,
                    out bResult);
            return bResult;
        }
        #endregion

        #region decryptMessageRaw
        /// <summary>
        /// Decrypts the given bytes with decryptRaw, using the same message flags as the raw
        /// encrypt call, and returns the result.
        /// </summary>
        public byte[] decryptMessageRaw(byte[] binEncData)
        {
            byte[] result;
            bool needBase64;
            innerCertInfo.decryptRaw(binEncData,
                    CoreBrg.IO_MSG | CoreBrg.IO_B64, CoreBrg.IO_MSG | CoreBrg.IO_B64,
                    CoreBrg.PARAM_NOSET, out result, out needBase64);
            return result;
        }
        #endregion

        #region seting-series

        /// <summary>
        /// Throws in SKF run mode, so the mode set through GARVEREX.config must be CSP for deletion
        /// to proceed; delKey is passed on to InnerCertInfo.
        /// </summary>
        public bool delete(bool delKey)
        {
            if (CfgHolder.isSKFMode())
            {
                throw new System.Exception("UNSUPPORT FUNCTION : RUNMODE is MSKF");
            }
            return innerCertInfo.delete(delKey);
        }
        #endregion

        /// <summary>
        /// Returns InnerCertInfo's Base64 form of the certificate.
        /// </summary>
        public String toBase64()
        {
            return innerCertInfo.b64();
        }

        /// <summary>
        /// Sends the PIN to the native CSP control call with paramB set to 1; it uses no state of
        /// this certificate object.
        /// </summary>
        public void setPin(String pin)
        {
            CoreBrg.win_CspCtrl(new garverex.esa.pri.model.req.win.CspCtrlReq() { paramA = pin, paramB = 1, paramC = "" });

        }
    }
}
