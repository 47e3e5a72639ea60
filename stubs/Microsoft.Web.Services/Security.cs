// Stands in for WSE 1.0's Microsoft.Web.Services.Security.Security (the WS-Security header of a
// SOAP message), SecurityToken, SecurityTokenCollection and X509SecurityToken: a header holds its
// tokens; an X.509 token holds its certificate.
using System.Collections;

namespace Microsoft.Web.Services.Security
{
    public class Security
    {
        private readonly SecurityTokenCollection tokens = new SecurityTokenCollection();

        public SecurityTokenCollection Tokens
        {
            get { return tokens; }
        }
    }

    public abstract class SecurityToken
    {
    }

    public class SecurityTokenCollection : CollectionBase
    {
        public SecurityToken this[int index]
        {
            get { return (SecurityToken)List[index]; }
        }

        public int Add(SecurityToken token)
        {
            return List.Add(token);
        }
    }

    public class X509SecurityToken : SecurityToken
    {
        private readonly X509.X509Certificate certificate;

        public X509SecurityToken(X509.X509Certificate certificate)
        {
            this.certificate = certificate;
        }

        public X509.X509Certificate Certificate
        {
            get { return certificate; }
        }
    }
}
