// The SOAP client of the member-data (ToolWebService, Java) web service (a Visual Studio web reference whose
// generated proxy is absent; Reference.cs beside it keeps only the event delegates). Written from the
// callers: the methods they call, each a document/literal SOAP call to Url, and the result types of the
// delegates' event arguments (string where no caller reads a result).
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace TorveRex.UI.FenreVik.JavaWebreference
{
    [WebServiceBinding(Name = "ToolWebServiceServiceSoapBinding", Namespace = ToolWebServiceService.ServiceNamespace)]
    public partial class ToolWebServiceService : SoapHttpClientProtocol
    {
        /// <summary>XML namespace of the service (chosen: the callers do not name it).</summary>
        public const string ServiceNamespace = "http://webservice.alvorio/";

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public string GetAllQyInfo6(string validateCode, string softCode, string reserved, string certSN, string loginID, string userType, string biaoDuanBM, string areaName, string idCardNo)
        {
            return (string)Invoke("GetAllQyInfo6", new object[] { validateCode, softCode, reserved, certSN, loginID, userType, biaoDuanBM, areaName, idCardNo })[0];
        }
    }

    [GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public class GetAllQyInfo6CompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetAllQyInfo6CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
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

    [GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public class GetAllQyInfoByBiaoShuDogNumCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetAllQyInfoByBiaoShuDogNumCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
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

    [GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public class GetBiaoDuanListByDogNumCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetBiaoDuanListByDogNumCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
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

    [GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public class GetHyScanFileOnServerCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetHyScanFileOnServerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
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

    [GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public class GetSysDateCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetSysDateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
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

    [GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public class GetUserTypeListCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetUserTypeListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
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

    [GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public class GetHyScanFileStepsByteCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetHyScanFileStepsByteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public byte[] Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (byte[])results[0];
            }
        }
    }
}
