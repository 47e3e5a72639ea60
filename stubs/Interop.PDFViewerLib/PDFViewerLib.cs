// Stands in for the PDFViewerLib COM type library of the PDF viewer/signing ActiveX control: the signature object
// returned by VerifySignature, the keyword find result and the option enums. The control itself is a Windows
// ActiveX component; this stand-in has no signatures to report.
namespace PDFViewerLib
{
    public interface IPDFSignature
    {
        short GetSignatureStatus();
        short GetSignCertStatus();
        short GetTimestampStatus();
        string GetSignCertInfo(string propertyName);
        string GetSignTime(object format);
    }

    public class PDFSignature : IPDFSignature
    {
        public short GetSignatureStatus() { return (short)ESignatureStatus.SS_NOT_SIGNED; }
        public short GetSignCertStatus() { return 0; }
        public short GetTimestampStatus() { return 0; }
        public string GetSignCertInfo(string propertyName) { return ""; }
        public string GetSignTime(object format) { return ""; }
    }

    public class FindResult
    {
        public int pageNo;
        public float x0;
        public float y0;
        public float x1;
        public float y1;
    }

    public enum ESignatureStatus
    {
        SS_SIGNED_VALID = 0,
        SS_SIGNED_INVALID = 1,
        SS_NOT_SIGNED = 2
    }

    public enum ERemoveSignTimeRestriction
    {
        RST_NOT_ALLOW = 0,
        RST_ALLOW_ALL = 1,
        RST_ONLY_ALLOW_RECENT_SIGNATURE = 2
    }

    public enum ESidebarType
    {
        SBT_NONE = 0,
        SBT_CERTIFICATE_LIST = 1
    }
}
