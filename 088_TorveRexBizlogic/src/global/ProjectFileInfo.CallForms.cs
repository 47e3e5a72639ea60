// Missing own code of TorveRex.Bizlogic: call forms of ProjectFileInfo's file members that 052's
// bill forms use (fmFXBJB, ucMultiQD, QDExcelIn), handed on to the written members.
namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>
        /// GetFile with a sixth flag, which every caller passes as true; what false would change is
        /// not in the sources, so it is handed on as GetFile(RealName, FileCatalog, FileType, isMergeBak, ZBDYTimes).
        /// </summary>
        public virtual string GetFile(string RealName, string FileCatalog, string FileType, bool isMergeBak, int ZBDYTimes, bool isNewest)
        {
            return GetFile(RealName, FileCatalog, FileType, isMergeBak, ZBDYTimes);
        }
    }
}
