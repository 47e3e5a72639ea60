// Written for TorveRex.Bizlogic.Common: FileUploader, the client of the platform's bid-file
// upload service. Written from its callers: so far the member the upload log and withdrawal (022's
// TBFileUpOperLst) send, the tool and project the call comes from (its layout is chosen: area, version
// and the tender's guid, joined by '★'); the upload itself is in FileUploader.Upload.cs.
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.Common
{
    public partial class FileUploader
    {
        /// <summary>The tool and project a call to the upload service comes from.</summary>
        public static string ProInfoGet(TBContext context)
        {
            string guid = context.ProjectFileInfo != null && context.ProjectFileInfo.CurrentProject != null ? context.ProjectFileInfo.CurrentProject.UseZBFileGuid : "";
            return context.BasicDB.SoftWareArea + "★" + context.BasicDB.BanBenHao + "★" + guid;
        }
    }
}
