// The upload log call in the older form 034's upload-log window makes (tender, key,
// extra), on the upload service's client (088's WebService, whose call also carries the tool's info,
// empty for this older form). Written from that caller.
namespace TorveRex.UI.DorneVik
{
    internal static class WebServiceOld
    {
        public static string TBUploadLog(this global::WebService ws, string UseZBFileGuid, string DogNum, string Ext)
        {
            return ws.TBUploadLog(UseZBFileGuid, "", DogNum, Ext);
        }
    }
}
