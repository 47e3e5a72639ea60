/*
 * Parses a PKCS#7 blob from bytes or Base64 and offers content extraction, decryption and
 * signature verification through InnerPkcs7Info. The verification methods return the signer as a
 * Certificate, and the static file variants work on paths without a parsed object.
 */
using garverex.esa.pub;
using garverex.esa.pri;
using System;

namespace garverex.esa.pub
{
    public class Pkcs7
    {
        private InnerPkcs7Info innerPkcs7Info;
        public Pkcs7(byte[] binPkcs7)
        {
            innerPkcs7Info = new InnerPkcs7Info(binPkcs7);
        }
        public Pkcs7(String b64Pkcs7)
        {
            innerPkcs7Info = new InnerPkcs7Info(b64Pkcs7);
        }

        public byte[] contentMessage()
        {
            return innerPkcs7Info.contentMessage();
        }
        public byte[] decryptMessage()
        {
            return innerPkcs7Info.decrypt();
        }
        public Certificate verifyNessage()
        {
            return new Certificate(innerPkcs7Info.verify());
        }
        /// <summary>
        /// binPlain supplies the signed data for a detached signature.
        /// </summary>
        public Certificate verifyNessage(byte[] binPlain)
        {
            return new Certificate(innerPkcs7Info.verify(binPlain));
        }

        /// <summary>
        /// Calls the file verification with a null plain file path, unlike the two-path overload.
        /// </summary>
        public static Certificate verifyFile(String signFilePath)
        {
            return new Certificate(InnerPkcs7Info.verifyFile(signFilePath, null));
        }
        public static Certificate verifyFile(string signFilePath, string plainFilePath)
        {

            return new Certificate(InnerPkcs7Info.verifyFile(signFilePath, plainFilePath));
        }

        /// <summary>
        /// Returns the result of InnerPkcs7Info.decrypt for the two paths.
        /// </summary>
        public static bool decryptFile(String encFilePath, String decFilePath)
        {
            return InnerPkcs7Info.decrypt(encFilePath, decFilePath);
        }


    }
}
