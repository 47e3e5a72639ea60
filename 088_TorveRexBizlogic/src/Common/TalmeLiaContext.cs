// Stand-in for the link to the companion assistant program (TBContext.TalmeLiaContext: the program
// the tool reports its progress, project and bid-file paths to, and asks the bidder company name
// of). That program and its protocol are not in the repository: the stand-in reports it as not
// installed, so the callers take their own no-assistant path and the pushes are not sent.
using TorveRex.Bizlogic.Entities;

namespace TorveRex.Bizlogic.Common
{
    public class TalmeLiaContext
    {
        /// <summary>Whether the companion program is installed here (never, with this stand-in).</summary>
        public bool IsInstallTalmeLia()
        {
            return false;
        }

        /// <summary>Bidder company name held by the companion program ("" without it).</summary>
        public string GetCompanyName()
        {
            return "";
        }

        public void PushTBProgressInfo(int percent, string message)
        {
        }

        public void PushTBPrjPath(ProjectInfor project)
        {
        }

        public void PushDYFilePath(string projectGuid, string dyFilePath)
        {
        }

        public void PushTBFilesPath(string projectGuid, string path1, string path2, string path3, string path4)
        {
        }

        public void SendTBCheckResult(string projectGuid, bool passed)
        {
        }
    }
}
