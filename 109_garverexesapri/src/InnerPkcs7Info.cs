using System;
using garverex.esa.pri.model.req.win;
using garverex.esa.pri.model.req.skf;
using garverex.esa.pri.model.req.global;
using garverex.esa.pri.model.resp.global;

namespace garverex.esa.pri
{
    /// <summary>
    /// Written from its caller (pub.Pkcs7): a PKCS#7 blob, parsed, verified or opened by the native core.
    /// A failed verification is thrown like the core's own errors (the code as eight hex digits).
    /// </summary>
    internal class InnerPkcs7Info
    {
        private static readonly int MSG_B64 = CoreBrg.IO_MSG | CoreBrg.IO_B64;
        private static readonly int FILE_BIN = CoreBrg.IO_FILE | CoreBrg.IO_BIN;

        private readonly string _b64;

        public InnerPkcs7Info(byte[] binPkcs7)
        {
            _b64 = InnerUtil.b64Enc(binPkcs7);
        }

        public InnerPkcs7Info(string b64Pkcs7)
        {
            _b64 = InnerUtil.unarmPem(b64Pkcs7);
        }

        public byte[] contentMessage()
        {
            ParsePkcs7Resp resp = CoreBrg.g_ParsePkcs7(new ParsePkcs7Req() { inType = MSG_B64, inParam = _b64, needCerts = false, needContent = true, needB64 = true });
            return resp.pkcs7Info.content == null ? null : InnerUtil.b64Dec(resp.pkcs7Info.content);
        }

        private static string decrypt(int inType, string inParam, int outType, string outParam)
        {
            if (CfgHolder.isSKFMode())
                return CoreBrg.skf_DecPkcs7(new SkfDecPkcs7Req() { certStoreNames = CfgHolder.getEvdebexSkfCertStoreNames(), inType = inType, inParam = inParam, outType = outType, outParam = outParam }).result;
            return CoreBrg.win_DecPkcs7(new WinDecPkcs7Req() { certStoreNames = CfgHolder.getEvdebexWinCertStoreNames(), inType = inType, inParam = inParam, outType = outType, outParam = outParam }).result;
        }

        public byte[] decrypt()
        {
            byte[] result;
            bool b;
            InnerUtil.buildResult(decrypt(MSG_B64, _b64, MSG_B64, CoreBrg.PARAM_NOSET), MSG_B64, out result, out b);
            return result;
        }

        public static bool decrypt(string encFilePath, string decFilePath)
        {
            byte[] result;
            bool b;
            InnerUtil.buildResult(decrypt(FILE_BIN, encFilePath, FILE_BIN, decFilePath), FILE_BIN, out result, out b);
            return b;
        }

        private static InnerCertInfo verify(int signInType, string signInParam, int plainInType, string plainInParam)
        {
            VerifyPkcs7SignResp resp = CoreBrg.g_VerifyPkcs7Sign(new VerifyPkcs7SignReq()
            {
                b64cert = "", verifyOption = 0,
                plainInType = plainInType, plainInParam = plainInParam,
                signInType = signInType, signInParam = signInParam
            });
            if (!resp.verifyResult)
                throw new Exception(resp.verifyRet.ToString("X8"));
            return new InnerCertInfo(resp.resultCert);
        }

        public InnerCertInfo verify()
        {
            return verify(MSG_B64, _b64, 0, null);
        }

        public InnerCertInfo verify(byte[] binPlain)
        {
            return verify(MSG_B64, _b64, MSG_B64, InnerUtil.b64Enc(binPlain));
        }

        public static InnerCertInfo verifyFile(string signFilePath, string plainFilePath)
        {
            return verify(FILE_BIN, signFilePath, plainFilePath == null ? 0 : FILE_BIN, plainFilePath);
        }
    }
}
