using System;
using System.Collections.Generic;
using garverex.esa.pub;
using garverex.esa.pri.model.global;
using garverex.esa.pri.model.req.win;
using garverex.esa.pri.model.req.skf;

namespace garverex.esa.pri
{
    /// <summary>
    /// Written from its callers (pub.CertStore, CfgHolder): a certificate store. In SKF mode a store is an SKF
    /// device; in CSP mode the certificates live in the Windows store(s) of CfgHolder and a store name is also
    /// the CSP (alias or native name) that makes new keys. The MODE_* numbers are this side's names for the
    /// core's genCsr modes.
    /// </summary>
    internal class InnerCertStoreInfo
    {
        public static readonly int MODE_NEWKEY = 0;
        public static readonly int MODE_OLDKEY = 1;
        public static readonly int MODE_NEWKEY_EMPTYDEV = 2;

        private readonly string _name;

        public InnerCertStoreInfo(string storeName)
        {
            _name = storeName;
        }

        public InnerCertStoreInfo(Certificate cert)
        {
            _name = new InnerCertInfo(cert.toBase64()).certStoreName();
        }

        public string name()
        {
            return _name;
        }

        public static string[] listStore()
        {
            if (CfgHolder.isSKFMode())
            {
                List<string> names = new List<string>();
                JMSkfDevInfo[] devs = CoreBrg.skf_ListProv(new SkfListProvReq() { mode = 0, param = "" }).skfDevInfos;
                if (devs != null)
                    foreach (JMSkfDevInfo d in devs) names.Add(d.name);
                return names.ToArray();
            }
            return CfgHolder.getEvdebexWinCertStoreNames();
        }

        private static List<Certificate> toCerts(JMCertInfo[] arr, List<Certificate> list)
        {
            if (arr != null)
                foreach (JMCertInfo ci in arr) list.Add(new Certificate(new InnerCertInfo(ci)));
            return list;
        }

        private static List<Certificate> listCerts(string[] storeNames)
        {
            List<Certificate> list = new List<Certificate>();
            if (CfgHolder.isSKFMode())
            {
                foreach (string s in storeNames)
                    toCerts(CoreBrg.skf_ListCerts(new SkfListCertsReq() { certStoreName = s, needB64 = true }).certArr, list);
                return list;
            }
            return toCerts(CoreBrg.win_ListCerts(new WinListCertsReq() { certStoreNames = storeNames, needB64 = true }).certArr, list);
        }

        public static List<Certificate> listAllCerts()
        {
            return listCerts(CfgHolder.isSKFMode() ? CfgHolder.getEvdebexSkfCertStoreNames() : CfgHolder.getEvdebexWinCertStoreNames());
        }

        public List<Certificate> listCert()
        {
            return listCerts(new string[] { _name });
        }

        private static string defaultStore()
        {
            string[] names = CfgHolder.isSKFMode() ? CfgHolder.getEvdebexSkfCertStoreNames() : CfgHolder.getEvdebexWinCertStoreNames();
            return names.Length > 0 ? names[0] : "";
        }

        private static Certificate installSign(string p7b, string cert)
        {
            JMCertInfo ci;
            if (CfgHolder.isSKFMode())
                ci = CoreBrg.skf_InstallSignCert(new SkfInstallSignCertReq() { certStoreName = defaultStore(), b64SignCertP7 = p7b, b64SignCert = cert, installCertChain = true, saveUserCertToCSP = true }).certAndKeyInfo;
            else
                ci = CoreBrg.win_InstallSignCert(new WinInstallSignCertReq() { certStoreName = defaultStore(), b64SignCertP7 = p7b, b64SignCert = cert, installCertChain = true, saveUserCertToCSP = true }).certAndKeyInfo;
            return new Certificate(new InnerCertInfo(ci));
        }

        public static Certificate install(string p7b)
        {
            return installSign(p7b, "");
        }

        public static Certificate install(Certificate signCert)
        {
            return installSign("", signCert.toBase64());
        }

        /// encPriKey: the URL-encoded "k=v&..." parameters of the enveloped private key, named as the request names them
        public static Certificate install(Certificate signCert, Certificate encCert, string encPriKey)
        {
            installSign("", signCert.toBase64());
            Dictionary<string, string> p = InnerUtil.parseEncPirKeyParam(encPriKey);
            string v;
            bool gm = encCert.publicKeyAlg() == GarverexAlg.SM2;
            string symmKey = p.TryGetValue("b64EncSymmKey", out v) ? v : "";
            string iv = p.TryGetValue("b64Iv", out v) ? v : "";
            string priKey = p.TryGetValue("b64EncPrivateKey", out v) ? v : "";
            int symmAlg = p.TryGetValue("symmAlg", out v) ? int.Parse(v) : InnerUtil.GarverexAlg2CoreAlg(CfgHolder.getDefaultSymmAlgForEnc(encCert.publicKeyAlg()));
            JMCertInfo ci;
            if (CfgHolder.isSKFMode())
                ci = CoreBrg.skf_InstallEncCert(new SkfInstallEncCertReq() { certStoreName = defaultStore(), gmmode = gm, b64SignCert = signCert.toBase64(), b64EncCert = encCert.toBase64(), b64EncSymmKey = symmKey, b64Iv = iv, b64EncPrivateKey = priKey, symmAlg = symmAlg, option = 0 }).certAndKeyInfo;
            else
                ci = CoreBrg.win_InstallEncCert(new WinInstallEncCertReq() { certStoreName = defaultStore(), gmmode = gm, b64SignCert = signCert.toBase64(), b64EncCert = encCert.toBase64(), b64EncSymmKey = symmKey, b64Iv = iv, b64EncPrivateKey = priKey, symmAlg = symmAlg, option = 0 }).certAndKeyInfo;
            return new Certificate(new InnerCertInfo(ci));
        }

        private static Csr genCsr(int mode, string subject, string provName, string containerName, GarverexAlg pubKeyAlg)
        {
            int keyAlg = InnerUtil.GarverexAlg2CoreAlg(pubKeyAlg);
            int hashAlg = InnerUtil.GarverexAlg2CoreAlg(CfgHolder.getDefaultHashAlgForSign(pubKeyAlg));
            if (CfgHolder.isSKFMode())
                return new Csr(new InnerCsrInfo(CoreBrg.skf_GenCsr(new SkfGenCsrReq() { mode = mode, subject = subject, provName = provName, provType = 0, containerName = containerName, keySpec = 2, keyAlg = keyAlg, hashAlg = hashAlg, opation = 0 }).csrInfo));

            int provType = 0;
            JMCspDevInfo[] csps = CoreBrg.win_ListCsp(new WinListCspReq() { mode = 0, param = "" }).cspDevInfos;
            if (csps != null)
                foreach (JMCspDevInfo c in csps)
                    if (c.name == provName) { provType = c.type; break; }
            return new Csr(new InnerCsrInfo(CoreBrg.win_GenCsr(new WinGenCsrReq() { mode = mode, subject = subject, provName = provName, provType = provType, containerName = containerName, keySpec = 2, keyAlg = keyAlg, hashAlg = hashAlg, opation = 0 }).csrInfo));
        }

        public Csr genCsr(GarverexAlg pubKeyAlg, string subject, int mode)
        {
            return genCsr(mode, subject, CfgHolder.prov_alias_to_native(_name), "", pubKeyAlg);
        }

        public static Csr genCsrWithOldKey(Certificate cert)
        {
            InnerCertInfo ci = new InnerCertInfo(cert.toBase64());
            JMPrikeyinfo k = ci.priKeyInfo();
            return genCsr(MODE_OLDKEY, ci.subject(), k == null ? "" : k.providerName, k == null ? "" : k.containerName, ci.pubKeyAlg());
        }
    }
}
