// Stands in for WSE 1.0's Microsoft.Web.Services.Security.Security (the WS-Security header of a
// SOAP message), SecurityToken, SecurityTokenCollection and X509SecurityToken: a header's tokens
// (nothing here adds one).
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
    }

    public class X509SecurityToken : SecurityToken
    {
    }
}
