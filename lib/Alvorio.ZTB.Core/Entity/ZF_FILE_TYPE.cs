// Alvorio.ZTB.Core, written from its callers: the kinds of the files a project downloads from the
// platform (bf_down_file.categorynum, and the TBFiles.FileType they are stored under), as 052's
// QDCheckCtl reads them for the sign-in check. No part gives their codes: these were chosen.
namespace Alvorio.ZTB.Core.Entity
{
    public static class ZF_FILE_TYPE
    {
        /// <summary>The bid-evaluation venue file.</summary>
        public const string 电子评标会场 = "PBHC";
        /// <summary>The sign-in certificate (the economic bill file of the venue).</summary>
        public const string ECONOMY_QD_FILE = "ECONOMY_QD_FILE";
        /// <summary>The sign-in certificate under its second kind.</summary>
        public const string ECONOMY_QD_FILE2 = "ECONOMY_QD_FILE2";
    }
}
