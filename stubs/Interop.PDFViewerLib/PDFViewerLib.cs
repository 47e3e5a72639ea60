// Stands in for the PDFViewerLib COM type library of the PDF viewer/signing ActiveX control: the signature object
// returned by VerifySignature, the keyword find result and the option enums. The control itself is a Windows
// ActiveX component; its stand-in (AxPDFViewerLib.AxAxPDFViewer) checks a signature and fills a PDFSignature
// with the result.
using System.Collections.Generic;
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

    /// <summary>One checked signature. Status 0 valid, 1 invalid, 2 format error, -1 other error (the values the
    /// callers tell apart); certificate status 0 valid, 1 not valid at the signing time; time stamp status -1 none,
    /// 0 valid, 1 invalid (the control's stand-in reads all three from the file).</summary>
    public class PDFSignature : IPDFSignature
    {
        private readonly short signatureStatus;
        private readonly short certStatus;
        private readonly short timestampStatus;
        private readonly string signTime;
        private readonly Dictionary<string, string> certInfo;

        public PDFSignature() : this((short)ESignatureStatus.SS_NOT_SIGNED, 0, "", new Dictionary<string, string>()) { }

        public PDFSignature(short signatureStatus, short certStatus, string signTime, Dictionary<string, string> certInfo, short timestampStatus = -1)
        {
            this.timestampStatus = timestampStatus;
            this.signatureStatus = signatureStatus;
            this.certStatus = certStatus;
            this.signTime = signTime;
            this.certInfo = certInfo;
        }

        public short GetSignatureStatus() { return signatureStatus; }
        public short GetSignCertStatus() { return certStatus; }
        public short GetTimestampStatus() { return timestampStatus; }
        public string GetSignCertInfo(string propertyName) { return certInfo.TryGetValue(propertyName, out string v) ? v : ""; }
        public string GetSignTime(object format) { return signTime; }
    }

    public class FindResult
    {
        public int pageNo;
        public float x0;
        public float y0;
    }

    public enum ESignatureStatus
    {
        SS_SIGNED_VALID = 0,
        SS_NOT_SIGNED = 2
    }

    public enum ERemoveSignTimeRestriction
    {
        RST_ONLY_ALLOW_RECENT_SIGNATURE = 2
    }

    public enum ESidebarType
    {
        SBT_CERTIFICATE_LIST = 1
    }
}
