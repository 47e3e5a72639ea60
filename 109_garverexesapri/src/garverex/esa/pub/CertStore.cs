/*
 * Exposes certificate stores. Static methods list stores, list all certificates and install
 * certificates, while an instance made by byName or byCert lists its own certificates and
 * generates CSRs. Each call goes straight to InnerCertStoreInfo, and listings are wrapped in
 * CertSet for filtering.
 */
using System;
using garverex.esa.pri;
using garverex.esa.pub;
namespace garverex.esa.pub
{
    public  class CertStore
    {
        private InnerCertStoreInfo innerCertStoreInfo;
        /// <summary>
        /// The constructors are private, so instances come only from byName or byCert.
        /// </summary>
        private CertStore(String storeName)
        {
            innerCertStoreInfo = new InnerCertStoreInfo(storeName);
        }

        private CertStore(Certificate cert)
        {
            innerCertStoreInfo = new InnerCertStoreInfo(cert);
        }

        public static CertStore byName(String storeName)
        {
            return new CertStore(storeName);
        }

        public static CertStore byCert(Certificate cert)
        {
            return new CertStore(cert);
        }

        public static String[] listStore()
        {
            return InnerCertStoreInfo.listStore();
        }

        public static CertSet listAllCerts()
        {
            return new CertSet(InnerCertStoreInfo.listAllCerts());
        }
        public static Certificate installCert(String p7b)
        {
            return InnerCertStoreInfo.install(p7b);
        }
        public static Certificate installCert(Certificate signCert)
        {
            return InnerCertStoreInfo.install(signCert);
        }
        public static Certificate installCert(
                Certificate signCert,
                Certificate encCert, String encPriKey)
        {

            return InnerCertStoreInfo.install(signCert, encCert, encPriKey);
        }

        public CertSet listCerts()
        {
            return new CertSet(innerCertStoreInfo.listCert());
        }

        /// <summary>
        /// With no arguments, the key algorithm defaults to SM2 and the subject to the fixed string
        /// used in the next overload.
        /// </summary>
        public Csr genCsr()
        {
            return genCsr(GarverexAlg.SM2);
        }
        public Csr genCsr(GarverexAlg pubKeyAlg)
        {
            return genCsr(pubKeyAlg, "peldador");
        }
        public Csr genCsr(GarverexAlg pubKeyAlg, String subject)
        {
            return innerCertStoreInfo.genCsr(pubKeyAlg, subject, InnerCertStoreInfo.MODE_NEWKEY);
        }
        /// <summary>
        /// inEmptyDev selects the empty-device new-key mode; false behaves the same as the
        /// two-argument overload.
        /// </summary>
        public Csr genCsr(GarverexAlg pubKeyAlg, String subject, bool inEmptyDev)
        {
            return innerCertStoreInfo.genCsr(pubKeyAlg, subject, inEmptyDev ? InnerCertStoreInfo.MODE_NEWKEY_EMPTYDEV : InnerCertStoreInfo.MODE_NEWKEY);
        }
        /// <summary>
        /// Reuses the key of an existing certificate through a static call, so the store this
        /// instance refers to is not consulted.
        /// </summary>
        public Csr genCsr(Certificate cert)
        {
            return InnerCertStoreInfo.genCsrWithOldKey(cert);
        }

        public String name()
        {
            return innerCertStoreInfo.name();
        }
    }
}
