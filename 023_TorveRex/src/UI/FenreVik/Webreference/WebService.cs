// The SOAP client of the member-data (WebService) web service (a Visual Studio web reference whose
// generated proxy is absent; Reference.cs beside it keeps only the event delegates). Written from the
// callers: the methods they call, each a document/literal SOAP call to Url, and the result types of the
// delegates' event arguments (string where no caller reads a result).
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace TorveRex.UI.FenreVik.Webreference
{
    [WebServiceBinding(Name = "WebServiceSoapBinding", Namespace = WebService.ServiceNamespace)]
    public partial class WebService : SoapHttpClientProtocol
    {
        /// <summary>XML namespace of the service (chosen: the callers do not name it).</summary>
        public const string ServiceNamespace = "http://tempuri.org/";

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public string GetAllQyInfo6(string validateCode, string softCode, string reserved, string certSN, string loginID, string userType, string biaoDuanBM, string areaName, string idCardNo)
        {
            return (string)Invoke("GetAllQyInfo6", new object[] { validateCode, softCode, reserved, certSN, loginID, userType, biaoDuanBM, areaName, idCardNo })[0];
        }
    }

    [GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public class CheckBaoMingZhiZiCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal CheckBaoMingZhiZiCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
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
    public class GetAllQyInfo2CompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetAllQyInfo2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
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
    public class GetAllQyInfo3CompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetAllQyInfo3CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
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
    public class GetAllQyInfoCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetAllQyInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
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
    public class GetBiaoDuanInfoByAreaCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetBiaoDuanInfoByAreaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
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
    public class GetBiaoDuanInfoCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetBiaoDuanInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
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
    public class GetBiaoDuanListCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetBiaoDuanListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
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
    public class GetHyScanFileOnServerBySingleBass64CompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetHyScanFileOnServerBySingleBass64CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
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
    public class GetHyScanFileOnServerBySingleCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetHyScanFileOnServerBySingleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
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
    public class GetPBBFCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetPBBFCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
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
    public class GetServerTimeCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetServerTimeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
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
    public class GetTBBMExternInfoCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetTBBMExternInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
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
    public class GetUserInfoCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetUserInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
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
    public class GetXiaQuListForBankCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetXiaQuListForBankCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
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
    public class GetZhengTypeCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetZhengTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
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
