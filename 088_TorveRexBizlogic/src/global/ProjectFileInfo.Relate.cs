// Written for TorveRex.Bizlogic: GetRelateDvNew, which ProjectFileInfo.RelateData.cs's GetRelateDv
// calls with the file GetRelateData reads (PBZBPath, else TmpPath + TblInfo.xml): the same rows,
// read from that file.
using System.Data;

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        public virtual DataView GetRelateDvNew(string file)
        {
            return GetRelateData(new ZBFileInfo("") { PBZBPath = file });
        }
    }
}
