using System;
using System.Collections.Generic;
using garverex.esa.pub;
using garverex.esa.pri.model.global;
using garverex.esa.pri.model.req.win;
using garverex.esa.pri.model.req.skf;
using garverex.esa.pri.model.req.global;

namespace garverex.esa.pri
{
    /// <summary>
    /// Written from its callers (pub.Certificate, CertStore, Pkcs7): one certificate, parsed by the native
    /// core on first use. Every operation goes through CoreBrg, to the win_* or skf_* route by run mode.
    /// </summary>
    internal class InnerCertInfo
    {
        private readonly string _b64;
        private JMCertInfo _info;

        public InnerCertInfo(byte[] binCert)
        {
            _b64 = InnerUtil.b64Enc(binCert);
        }

        public InnerCertInfo(string b64Cert)
        {
            _b64 = InnerUtil.unarmPem(b64Cert);
        }

        public InnerCertInfo(JMCertInfo info)
        {
            _info = info;
            _b64 = info.cert.b64;
        }

        private JMCertInfo info()
        {
            if (_info == null)
            {
                if (CfgHolder.isSKFMode())
                    _info = CoreBrg.skf_ParseCert(new SkfParseCertReq() { certStoreNames = CfgHolder.getEvdebexSkfCertStoreNames(), b64Cert = _b64 }).certAndKeyInfo;
                else
                    _info = CoreBrg.win_ParseCert(new WinParseCertReq() { certStoreNames = CfgHolder.getEvdebexWinCertStoreNames(), b64Cert = _b64 }).certAndKeyInfo;
            }
            return _info;
        }

        private JMCert cert()
        {
            return info().cert;
        }

        /// the store that holds the key: the SKF device, or the Windows store
        public string certStoreName()
        {
            JMPrikeyinfo k = info().priKeyInfo;
            if (CfgHolder.isSKFMode())
                return k == null ? null : k.providerName;
            return CfgHolder.getEvdebexWinCertStoreNames()[0];
        }

        public JMPrikeyinfo priKeyInfo()
        {
            return info().priKeyInfo;
        }

        private static string cn(JMX509Name name)
        {
            if (name == null || name.names == null) return null;
            foreach (JMName n in name.names)
                if (n != null && n.CN != null) return n.CN;
            return null;
        }

        private static DateTime time(long t)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(t).ToLocalTime();
        }

        public string b64() { return _b64; }
        public string serialnumber() { return cert().SN; }
        public string subject() { return cert().subject == null ? null : cert().subject.dn; }
        public string subjectCN() { return cn(cert().subject); }
        public string issuer() { return cert().issuer == null ? null : cert().issuer.dn; }
        public string issuerCN() { return cn(cert().issuer); }
        public DateTime notBefore() { return time(cert().notBefore); }
        public DateTime notAfter() { return time(cert().notAfter); }
        public string[] keyUsage() { return InnerUtil.keyUsageI2SA(cert().keyUsage); }
        public string[] extededKeyUsage() { return InnerUtil.extKeyUsageOid2Str(cert().extKeyUsage ?? new string[0]); }
        public string crlUrl() { return cert().crlUrl; }
        public GarverexAlg signAlg() { return InnerUtil.CoreAlg2GarverexAlg(cert().signAlg); }
        public GarverexAlg pubKeyAlg() { return InnerUtil.CoreAlg2GarverexAlg(cert().pubKeyAlg); }

        public void signP7(byte[] plainData, bool includeContent, GarverexAlg hashAlg, int inType, int outType, string outParam, out byte[] result, out bool boolResult)
        {
            string r;
            if (CfgHolder.isSKFMode())
                r = CoreBrg.skf_SignPkcs7(new SkfSignPkcs7Req()
                {
                    certStoreName = certStoreName(), b64cert = _b64, hashAlg = InnerUtil.GarverexAlg2CoreAlg(hashAlg),
                    inType = inType, inParam = InnerUtil.buildInParam(inType, plainData),
                    outType = outType, outParam = InnerUtil.buildOutParam(outType, outParam),
                    incAttr = true, IncCtx = includeContent, IncCert = true
                }).result;
            else
                r = CoreBrg.win_SignPkcs7(new WinSignPkcs7Req()
                {
                    certStoreName = certStoreName(), b64cert = _b64, hashAlg = InnerUtil.GarverexAlg2CoreAlg(hashAlg),
                    inType = inType, inParam = InnerUtil.buildInParam(inType, plainData),
                    outType = outType, outParam = InnerUtil.buildOutParam(outType, outParam),
                    incAttr = true, IncCtx = includeContent, IncCert = true
                }).result;
            InnerUtil.buildResult(r, outType, out result, out boolResult);
        }

        public void signRaw(byte[] plainData, GarverexAlg hashAlg, int inType, int outType, string outParam, out byte[] result, out bool boolResult)
        {
            string r;
            if (CfgHolder.isSKFMode())
                r = CoreBrg.skf_SignRaw(new SkfSignRawReq()
                {
                    certStoreName = certStoreName(), b64cert = _b64, hashAlg = InnerUtil.GarverexAlg2CoreAlg(hashAlg),
                    inType = inType, inParam = InnerUtil.buildInParam(inType, plainData),
                    outType = outType, outParam = InnerUtil.buildOutParam(outType, outParam), plainIsHash = false
                }).result;
            else
                r = CoreBrg.win_SignRaw(new WinSignRawReq()
                {
                    certStoreName = certStoreName(), b64cert = _b64, hashAlg = InnerUtil.GarverexAlg2CoreAlg(hashAlg),
                    inType = inType, inParam = InnerUtil.buildInParam(inType, plainData),
                    outType = outType, outParam = InnerUtil.buildOutParam(outType, outParam), plainIsHash = false
                }).result;
            InnerUtil.buildResult(r, outType, out result, out boolResult);
        }

        public void encryptP7(byte[] plainData, GarverexAlg symmAlg, int inType, int outType, string outParam, out byte[] result, out bool boolResult)
        {
            string r = CoreBrg.g_EncPkcs7(new EncPkcs7Req()
            {
                b64cert = _b64, symmAlg = InnerUtil.GarverexAlg2CoreAlg(symmAlg),
                inType = inType, inParam = InnerUtil.buildInParam(inType, plainData),
                outType = outType, outParam = InnerUtil.buildOutParam(outType, outParam)
            }).result;
            InnerUtil.buildResult(r, outType, out result, out boolResult);
        }

        public void encryptRaw(byte[] plainData, int inType, int outType, string outParam, out byte[] result, out bool boolResult)
        {
            string r = CoreBrg.g_EncRaw(new EncRawReq()
            {
                b64cert = _b64,
                inType = inType, inParam = InnerUtil.buildInParam(inType, plainData),
                outType = outType, outParam = InnerUtil.buildOutParam(outType, outParam)
            }).result;
            InnerUtil.buildResult(r, outType, out result, out boolResult);
        }

        public void verifyRaw(byte[] binRawSign, byte[] plainData, GarverexAlg hashAlg, int signInType, int plainInType, out bool bResult)
        {
            bResult = CoreBrg.g_VerifyRawSign(new VerifyRawSignReq()
            {
                b64cert = _b64, hashAlg = InnerUtil.GarverexAlg2CoreAlg(hashAlg),
                plainInType = plainInType, plainInParam = InnerUtil.buildInParam(plainInType, plainData),
                signInType = signInType, signInParam = InnerUtil.buildInParam(signInType, binRawSign),
                plainIsHash = false
            }).verifyResult;
        }

        public void decryptRaw(byte[] binEncData, int inType, int outType, string outParam, out byte[] result, out bool boolResult)
        {
            string r;
            if (CfgHolder.isSKFMode())
                r = CoreBrg.skf_DecRaw(new SkfDecRawReq()
                {
                    certStoreNames = CfgHolder.getEvdebexSkfCertStoreNames(), b64cert = _b64,
                    inType = inType, inParam = InnerUtil.buildInParam(inType, binEncData),
                    outType = outType, outParam = InnerUtil.buildOutParam(outType, outParam)
                }).result;
            else
                r = CoreBrg.win_DecRaw(new WinDecRawReq()
                {
                    certStoreName = certStoreName(), b64cert = _b64,
                    inType = inType, inParam = InnerUtil.buildInParam(inType, binEncData),
                    outType = outType, outParam = InnerUtil.buildOutParam(outType, outParam)
                }).result;
            InnerUtil.buildResult(r, outType, out result, out boolResult);
        }

        public bool delete(bool delKey)
        {
            CoreBrg.win_DelCert(new WinDelCertReq() { certStoreNames = CfgHolder.getEvdebexWinCertStoreNames(), b64Cert = _b64, delKey = delKey });
            return true;
        }
    }
}
