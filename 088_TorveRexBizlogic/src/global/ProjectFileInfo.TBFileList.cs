// Written for TorveRex.Bizlogic: ProjectFileInfo.TBFileList, the files each bid build packed,
// by build type. 035's BiaoShuManage records them as it packs the bid, and its GenTouBiaoFile checks
// each one still exists (and each PDF is a PDF) before the bid is signed.
using System.Collections;
using System.Collections.Generic;

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>The files (paths) packed by the last build of each type.</summary>
        public Dictionary<BiaoShuManage.GenType, ArrayList> TBFileList { get; } = new Dictionary<BiaoShuManage.GenType, ArrayList>();
    }
}
