/*
 * Exposes each native core operation as a typed static call. Every public method pairs a route
 * name with its request and response model and funnels through callNative. callNative stamps the
 * request with the PCP value from CfgHolder, serializes it to JSON, hands it to
 * CoreWapper.hdlReqU16 and deserializes the reply. A nonzero retCode becomes an exception whose
 * message is the code in eight hex digits. When that message is one of two specific codes,
 * callNative asks CfgHolder to generate a PCI and, if that succeeds, retries once with it.
 */
using System;
using garverex.esa.pri.core;
using garverex.esa.pri.model;
using garverex.esa.pri.model.req;
using garverex.esa.pri.model.req.win;
using garverex.esa.pri.model.req.skf;
using garverex.esa.pri.model.req.global;
using garverex.esa.pri.model.resp;
using garverex.esa.pri.model.resp.win;
using garverex.esa.pri.model.resp.skf;
using garverex.esa.pri.model.resp.global;
using garverex.esa.pub;
using Newtonsoft.Json; // was garverex.Newtonsoft.Json, a renamed copy of Newtonsoft.Json

namespace garverex.esa.pri
{
    class CoreBrg
    {
        /// <summary>
        /// Source and destination selectors in the low bits. InnerUtil's buildInParam,
        /// buildOutParam and buildResult test IO_MSG before IO_FILE, so a value carrying both is
        /// treated as a message.
        /// </summary>
        public static readonly int IO_MSG = 1;
        public static readonly int IO_FILE = 2;
        public static readonly int IO_SELFILE = 4;

        /// <summary>
        /// Encoding selectors sit in bits 16 to 19 so they can be ORed with a selector above, e.g.
        /// IO_MSG | IO_B64 = 1 + 131072 = 131073. InnerUtil checks IO_B64 before IO_HEX and reads
        /// any other value, including IO_BIN or IO_U8, as UTF-8.
        /// </summary>
        public static readonly int IO_BIN = 1 << 16;
        public static readonly int IO_B64 = 1 << 17;
        public static readonly int IO_HEX = 1 << 18;
        public static readonly int IO_U8 = 1 << 19;

        /// <summary>
        /// Sent as the output parameter when the result is read back from the response string
        /// rather than from a file. buildOutParam returns it for IO_MSG and for types naming
        /// neither IO_MSG nor IO_FILE.
        /// </summary>
        public static readonly string PARAM_NOSET = "noSet";

        /// <summary>
        /// Route names passed unchanged as the first argument of hdlReqU16. The prefix groups them
        /// into Windows certificate store, SKF and device-independent operations, so editing a
        /// string changes which native route is requested.
        /// </summary>
        private static readonly string RN_WIN_LIST_CERTS = "/win/certStore/listCerts";
        private static readonly string RN_WIN_DEL_CERT = "/win/certStore/delCert";

        private static readonly string RN_WIN_LIST_CSP = "/win/certStore/listCsp";

        private static readonly string RN_WIN_GEN_CSR = "/win/certStore/genCsr";

        private static readonly string RN_WIN_PARSE_CERT = "/win/cert/parseCert";

        private static readonly string RN_WIN_INSTALL_SIGN_CERT = "/win/certStore/installSignCert";

        private static readonly string RN_WIN_INSTALL_ENC_CERT = "/win/certStore/installEncCert";

        private static readonly string RN_WIN_SIGN_RAW = "/win/sign/signRaw";

        private static readonly string RN_WIN_SIGN_PKCS7 = "/win/sign/signPkcs7";

        private static readonly string RN_WIN_DEC_RAW = "/win/dec/decRaw";

        private static readonly string RN_WIN_DEC_PKCS7 = "/win/dec/decPkcs7";

        private static readonly string RN_SKF_LIST_PROV = "/skf/certStore/skfListProv";
        private static readonly string RN_SKF_LIST_CERTS = "/skf/certStore/skfListCerts";

        private static readonly string RN_SKF_GEN_CSR = "/skf/certStore/skfGenCsr";

        private static readonly string RN_SKF_PARSE_CERT = "/skf/cert/skfParseCert";

        private static readonly string RN_SKF_SIGN_RAW = "/skf/sign/skfSignRaw";

        private static readonly string RN_SKF_SIGN_PKCS7 = "/skf/sign/skfSignPkcs7";

        private static readonly string RN_SKF_DEC_RAW = "/skf/dec/skfDecRaw";

        private static readonly string RN_SKF_DEC_PKCS7 = "/skf/dec/skfDecPkcs7";

        private static readonly string RN_SKF_INSTALL_SIGN_CERT = "/skf/certStore/skfInstallSignCert";
        private static readonly string RN_SKF_INSTALL_ENC_CERT = "/skf/certStore/skfInstallEncCert";

        private static readonly string RN_G_VERIFY_RAW_SIGN = "/verify/verifyRawSign";
        private static readonly string RN_G_VERIFY_PKCS7_SIGN = "/verify/verifyPkcs7Sign";

        private static readonly string RN_G_ENC_RAW = "/enc/encRaw";
        private static readonly string RN_G_ENC_PKCS7 = "/enc/encPkcs7";

        private static readonly string RN_G_PARSE_PKCS7 = "/pkcs7/parsePkcs7";
        private static readonly string RN_G_PARSE_CRL = "/crl/parseCrl";

        private static readonly string RN_G_VERIFY_CERT = "/cert/verifyCert";
        private static readonly string RN_G_VERIFY_CRL = "/crl/verifyCrl";

        private static readonly string RN_G_PC = "/pc/pc";
        private static readonly string RN_G_RAND = "/rand/rand";
        private static readonly string RN_G_SYMM = "/symm/symm";
        private static readonly string RN_CSP_CTRL = "/cspctrl/cspctrl";

        // win

        // win-certstore
        public static WinListCertsResp win_ListCerts(WinListCertsReq listCertsReq)
        {
            // Every wrapper below follows this shape. The type argument decides how the reply JSON
            // is read, and retCode handling and the PCI retry come from callNative.
            return callNative<WinListCertsResp>(RN_WIN_LIST_CERTS, listCertsReq);
        }

        public static CoreResp g_Symm(SymmReq symmReq)
        {
            return callNative<CoreResp>(RN_G_SYMM, symmReq);
        }

        public static RandResp g_Rand(RandReq randReq)
        {
            return callNative<RandResp>(RN_G_RAND, randReq);
        }

        public static CoreResp win_CspCtrl(CspCtrlReq cspCtrlReq)
        {
            return callNative<WinListCertsResp>(RN_CSP_CTRL, cspCtrlReq);
        }

        public static CoreResp win_DelCert(WinDelCertReq delCertReq)
        {
            return callNative<CoreResp>(RN_WIN_DEL_CERT, delCertReq);
        }

        public static WinListCspResp win_ListCsp(WinListCspReq listCspReq)
        {
            return callNative<WinListCspResp>(RN_WIN_LIST_CSP, listCspReq);
        }

        // win-certreq
        public static WinGenCsrResp win_GenCsr(WinGenCsrReq genCsrReq)
        {
            return callNative<WinGenCsrResp>(RN_WIN_GEN_CSR, genCsrReq);
        }

        // win-cert
        public static WinParseCertResp win_ParseCert(WinParseCertReq parseCertReq)
        {
            return callNative<WinParseCertResp>(RN_WIN_PARSE_CERT, parseCertReq);
        }

        // win-certstore            
        public static WinInstallSignCertResp win_InstallSignCert(WinInstallSignCertReq installSignCertReq)
        {
            return callNative<WinInstallSignCertResp>(RN_WIN_INSTALL_SIGN_CERT, installSignCertReq);
        }

        public static WinInstallEncCertResp win_InstallEncCert(WinInstallEncCertReq installEncCertReq)
        {
            return callNative<WinInstallEncCertResp>(RN_WIN_INSTALL_ENC_CERT, installEncCertReq);
        }

        // win-sign
        public static WinSignRawResp win_SignRaw(WinSignRawReq signRawReq)
        {
            return callNative<WinSignRawResp>(RN_WIN_SIGN_RAW, signRawReq);
        }

        public static WinSignPkcs7Resp win_SignPkcs7(WinSignPkcs7Req signPkcs7Req)
        {
            return callNative<WinSignPkcs7Resp>(RN_WIN_SIGN_PKCS7, signPkcs7Req);
        }

        // win-dec
        public static WinDecRawResp win_DecRaw(WinDecRawReq decRawReq)
        {
            return callNative<WinDecRawResp>(RN_WIN_DEC_RAW, decRawReq);
        }

        public static WinDecPkcs7Resp win_DecPkcs7(WinDecPkcs7Req decPkcs7Req)
        {
            return callNative<WinDecPkcs7Resp>(RN_WIN_DEC_PKCS7, decPkcs7Req);
        }

        // skf

        // skf-certstore
        public static SkfListProvResp skf_ListProv(SkfListProvReq listCertsReq)
        {
            return callNative<SkfListProvResp>(RN_SKF_LIST_PROV, listCertsReq);
        }

        public static SkfListCertsResp skf_ListCerts(SkfListCertsReq listCertsReq)
        {
            return callNative<SkfListCertsResp>(RN_SKF_LIST_CERTS, listCertsReq);
        }

        // skf-certreq
        public static SkfGenCsrResp skf_GenCsr(SkfGenCsrReq genCsrReq)
        {
            return callNative<SkfGenCsrResp>(RN_SKF_GEN_CSR, genCsrReq);
        }

        // skf-cert
        public static SkfParseCertResp skf_ParseCert(SkfParseCertReq parseCertReq)
        {
            return callNative<SkfParseCertResp>(RN_SKF_PARSE_CERT, parseCertReq);
        }

        // skf-certstore
        public static SkfInstallSignCertResp skf_InstallSignCert(SkfInstallSignCertReq installSignCertReq)
        {
            return callNative<SkfInstallSignCertResp>(RN_SKF_INSTALL_SIGN_CERT, installSignCertReq);
        }

        public static SkfInstallEncCertResp skf_InstallEncCert(SkfInstallEncCertReq installEncCertReq)
        {
            return callNative<SkfInstallEncCertResp>(RN_SKF_INSTALL_ENC_CERT, installEncCertReq);
        }

        // skf-sign
        public static SkfSignRawResp skf_SignRaw(SkfSignRawReq signRawReq)
        {
            return callNative<SkfSignRawResp>(RN_SKF_SIGN_RAW, signRawReq);
        }

        public static SkfSignPkcs7Resp skf_SignPkcs7(SkfSignPkcs7Req signPkcs7Req)
        {
            return callNative<SkfSignPkcs7Resp>(RN_SKF_SIGN_PKCS7, signPkcs7Req);
        }

        // skf-dec
        public static SkfDecRawResp skf_DecRaw(SkfDecRawReq decRawReq)
        {
            return callNative<SkfDecRawResp>(RN_SKF_DEC_RAW, decRawReq);
        }

        public static SkfDecPkcs7Resp skf_DecPkcs7(SkfDecPkcs7Req decPkcs7Req)
        {
            return callNative<SkfDecPkcs7Resp>(RN_SKF_DEC_PKCS7, decPkcs7Req);
        }

        // global

        // global-verify
        public static VerifyRawSignResp g_VerifyRawSign(VerifyRawSignReq verifyRawSignReq)
        {
            return callNative<VerifyRawSignResp>(RN_G_VERIFY_RAW_SIGN, verifyRawSignReq);
        }

        public static VerifyPkcs7SignResp g_VerifyPkcs7Sign(VerifyPkcs7SignReq verifyPkcs7SignReq)
        {
            return callNative<VerifyPkcs7SignResp>(RN_G_VERIFY_PKCS7_SIGN, verifyPkcs7SignReq);
        }

        // global-enc
        public static EncRawResp g_EncRaw(EncRawReq encRawReq)
        {
            return callNative<EncRawResp>(RN_G_ENC_RAW, encRawReq);
        }

        public static EncPkcs7Resp g_EncPkcs7(EncPkcs7Req encPkcs7Req)
        {
            return callNative<EncPkcs7Resp>(RN_G_ENC_PKCS7, encPkcs7Req);
        }

        // global-pkcs7
        public static ParsePkcs7Resp g_ParsePkcs7(ParsePkcs7Req parsePkcs7Req)
        {
            return callNative<ParsePkcs7Resp>(RN_G_PARSE_PKCS7, parsePkcs7Req);
        }

        // global-crl
        public static ParseCrlResp g_ParseCrl(ParseCrlReq parseCrlReq)
        {
            return callNative<ParseCrlResp>(RN_G_PARSE_CRL, parseCrlReq);
        }

        // global-verify
        public static VerifyCertResp g_VerifyCert(VerifyCertReq verifyCertReq)
        {
            return callNative<VerifyCertResp>(RN_G_VERIFY_CERT, verifyCertReq);
        }

        // global-crl
        public static VerifyCrlResp g_VerifyCrl(VerifyCrlReq verifyCrlReq)
        {
            return callNative<VerifyCrlResp>(RN_G_VERIFY_CRL, verifyCrlReq);
        }

        // global-pc
        public static PCResp g_Pcp2pci(PCReq pcReq)
        {
            // Goes through callNative, so the request's __pci__ is overwritten with CfgHolder's
            // PCP value before sending. Compare callNativePC, which keeps the caller's value.
            return callNative<PCResp>(RN_G_PC, pcReq);
        }

        public static void initCore()
        {
            // initCore is the only method here that calls CoreWapper.init. None of the request
            // wrappers call it themselves.
            CoreWapper.init("", "");
        }

        public static PCResp callNativePC(PCReq pcReq)
        {
            // Sends with the PCI already set on the request and calls doCallNative directly. There
            // is no retry on the two PCI codes, so a nonzero retCode surfaces as the hex-coded
            // exception as is.
            return doCallNative<PCResp>(RN_G_PC, pcReq.__pci__, pcReq);
        }

        private static T callNative<T>(string rn, PCIHeader reqObj)
        {
            // Any exception from serialization, the native call or the retCode check lands in the
            // catch. Only its Message decides whether a retry happens.
            try
            {
                return doCallNative<T>(rn, CfgHolder.getPCP(), reqObj);
            }
            catch (Exception e)
            {
                string msg = e.Message;
                // These strings are compared with messages built by doCallNative's ToString("X8"),
                // so a native retCode of 0x212B0001 arrives here as "212B0001".
                if (msg == "212B0001" || msg == "212B0002")
                {
                    // If genPCI returns false, the original exception is rethrown below. If it
                    // returns true, the request is sent once more with the new PCI, and a failure
                    // of that second call propagates out of the catch without another retry.
                    if (CfgHolder.genPCI())
                    {
                        return doCallNative<T>(rn, CfgHolder.getPCI(), reqObj);
                    }
                }

                // Reached for every other failure and when PCI generation fails, so callers see
                // the first attempt's exception.
                throw e;
            }
        }

        private static T doCallNative<T>(string rn, string pci, PCIHeader reqObj)
        {
            // Writes into the caller's request object, so after a retry the object carries the PCI
            // rather than the PCP.
            reqObj.__pci__ = pci;
            string reqJson = JsonConvert.SerializeObject(reqObj);
            // The reply is a JSON string. If it can't be turned into T, JsonConvert throws before
            // retCode is read.
            var response = CoreWapper.hdlReqU16(rn, reqJson);

            T tRet = JsonConvert.DeserializeObject<T>(response);

            // Reads retCode through the CoreResp property by reflection, which works for any T
            // that derives from CoreResp. A T outside that hierarchy makes GetValue throw.
            long retCode = (long)typeof(CoreResp).GetProperty("retCode").GetValue(tRet, null);

            if (retCode == 0)
            {
                return tRet;
            }
            else
            {
                // Formats the code as at least eight uppercase hex digits, e.g. 556 becomes
                // "0000022C". callNative matches its retry codes against this exact text.
                throw new Exception(retCode.ToString("X8"));
            }
        }
    }
}
