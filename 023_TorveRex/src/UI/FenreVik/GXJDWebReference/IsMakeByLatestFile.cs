// The SOAP client of the latest-file check (GXJD) web service (a Visual Studio web reference whose
// generated proxy is absent; Reference.cs beside it keeps only the event delegates). Written from the
// callers: the methods they call, each a document/literal SOAP call to Url, and the result types of the
// delegates' event arguments (string where no caller reads a result).
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace TorveRex.UI.FenreVik.GXJDWebReference
{
    [GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public class IsMakeByLatestFileCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal IsMakeByLatestFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (string)results[0];
            }
        }
    }
}
