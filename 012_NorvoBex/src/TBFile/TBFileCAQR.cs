// NorvoBex.TBFile: the messages of the scan-code (CA QR) login that
// 081's login forms (frmLoginBase, frmLogin, frmLoginPro) exchange with the TBFile service: the
// request head, the status query and the service's reply. Written from those callers; only the
// members they use.
using System.Collections.Generic;

namespace NorvoBex.TBFile
{
    /// <summary>Head of a TBFile request: the platform the request is made for, its token and time.</summary>
    public class TBFileHead
    {
        public string platformcode;
        public string token;
        /// <summary>UTC seconds (ComFunction.GetUTCTime) of the request.</summary>
        public long timestamp;
    }

    /// <summary>Query for the state of a QR code (head of the login request, body naming the code).</summary>
    public class TBFileCAQuery
    {
        public TBFileHead head;
        public CustomBean body;
    }

    /// <summary>The service's reply to a QR-code request or query.</summary>
    public class TBFileCAQRResponse
    {
        public TBFileCAQRCustom custom;
    }

    /// <summary>Payload of a reply: the code, its image content, its state and, once scanned, the certificate.</summary>
    public class TBFileCAQRCustom
    {
        public string qrcodeid;
        /// <summary>Image content (a data URI) of the code; absent when the service sends only the id.</summary>
        public object content;
        /// <summary>INIT / SCAN (or 01 / 02 ...) as the service reports.</summary>
        public string qrstatus;
        public QrInfo qrinfo;
    }
}
