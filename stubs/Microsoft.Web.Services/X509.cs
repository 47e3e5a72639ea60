// Stands in for WSE 1.0's Microsoft.Web.Services.Security.X509 classes: X509Certificate (loaded
// from a certificate file), X509CertificateStore (a store of the current user, opened for reading
// and searched by subject key identifier) and X509CertificateCollection, over the framework's
// System.Security.Cryptography.X509Certificates.
using System;
using System.Collections;
using System.Security.Cryptography.X509Certificates;

namespace Microsoft.Web.Services.Security.X509
{
    public class X509Certificate : System.Security.Cryptography.X509Certificates.X509Certificate
    {
        public X509Certificate(System.Security.Cryptography.X509Certificates.X509Certificate cert)
            : base(cert)
        {
        }

        public static X509Certificate CreateCertFromFile(string fileName)
        {
            return new X509Certificate(System.Security.Cryptography.X509Certificates.X509Certificate.CreateFromCertFile(fileName));
        }
    }

    public class X509CertificateCollection : CollectionBase
    {
        public X509Certificate this[int index]
        {
            get { return (X509Certificate)List[index]; }
        }

        public int Add(X509Certificate certificate)
        {
            return List.Add(certificate);
        }
    }

    public class X509CertificateStore
    {
        private readonly X509Store store;

        private X509CertificateStore(X509Store store)
        {
            this.store = store;
        }

        /// <summary>The store of that name (e.g. "My") of the current user.</summary>
        public static X509CertificateStore CurrentUserStore(string storeName)
        {
            return new X509CertificateStore(new X509Store(storeName, StoreLocation.CurrentUser));
        }

        public bool OpenRead()
        {
            store.Open(OpenFlags.ReadOnly);
            return true;
        }

        /// <summary>The certificates whose subject key identifier is the given one.</summary>
        public X509CertificateCollection FindCertificateByKeyIdentifier(byte[] keyIdentifier)
        {
            X509CertificateCollection result = new X509CertificateCollection();
            string hex = BitConverter.ToString(keyIdentifier).Replace("-", "");
            foreach (X509Certificate2 cert in store.Certificates.Find(X509FindType.FindBySubjectKeyIdentifier, hex, false))
                result.Add(new X509Certificate(cert));
            return result;
        }
    }
}
