// Written for TorveRex.Bizlogic: BasicDB settings of the bid self-check that CheckBSManage
// reads (InitFromDB fills them from the DQBasicInfo column of the same name), and the file types
// under which the project keeps the files the check reads.
namespace TorveRex.Bizlogic.@global
{
    public partial class BasicDB
    {
        /// <summary>Leaves the sign check item (SignCheckPro) out of every check title.</summary>
        public bool HideSignCheck { get; set; }

        /// <summary>Runs the intelligent-review check (the score-standard items) with the bid check.</summary>
        public bool IfIntelligentCheck { get; set; }

        /// <summary>Project guid the intelligent-review service is asked under.</summary>
        public string IntelligentAuthcode { get; set; }

        /// <summary>TBFiles.FileType of the project files the check reads (GetFilePathByFileType).</summary>
        public static class ProjectFileType
        {
            /// <summary>The economic bid file: "911", the type under which the areas keep it.</summary>
            public const string EconTBFilePath = "911";
            /// <summary>The score-standard template; nothing gives its code, so this one was chosen.</summary>
            public const string ScoreStandardPath = "ScoreStandard";
        }
    }
}

namespace TorveRex.Bizlogic.@global
{
    public partial class BasicDB
    {
        /// <summary>File extension (lower case) of the bid-segment bill the bill check opens.</summary>
        public string BSCheckBDFileFilter { get; set; }

        /// <summary>
        /// The regions and project types the home bill check may be run for (table CheckBSInfo:
        /// CHOOSED_XZQH, CHOOSED_DQINFO, ZBQD_FILTER, TBQD_FILTER, KZJ_FILTER, CHOOSED_XMTYPENAME);
        /// null when the configuration has no such table.
        /// </summary>
        public System.Data.DataView GetCheckBSInfo()
        {
            if (!TableExists("CheckBSInfo"))
            {
                return null;
            }
            return Query("select * from CheckBSInfo", null).DefaultView;
        }
    }
}
