// Missing own code of Alvorio.ZTB.Core: the file types of the tender's downloaded files (the FileType of
// TBFiles, the categorynum of bf_down_file), as 052's QDCheckCtl reads them. The values are chosen (no
// part gives them): each differs from its siblings and from the types the parts use ("0", "99", "333").
namespace Alvorio.ZTB.Core.Entity
{
    public static class ZF_FILE_TYPE
    {
        /// <summary>The file of the electronic evaluation venue (电子评标会场).</summary>
        public const string 电子评标会场 = "ZF_DZPBHC";
        /// <summary>The bill (清单) file of the economy check.</summary>
        public const string ECONOMY_QD_FILE = "ZF_ECONOMY_QD";
        /// <summary>The second bill file of the economy check, read when the first is absent.</summary>
        public const string ECONOMY_QD_FILE2 = "ZF_ECONOMY_QD2";
    }
}
