// Own code written for the build: the names the bid-file view models (058's CreateTbViewModel_GarneTia) build the
// bid's paths and codes from: the folders and extension of the bid files (SD; names and extension chosen), the
// installed database's region and kind (DBInfo), a new code (GuidUtils), and the save of the bid's business data
// (WstbUtils), which is the bid-file engine's work: no part holds that engine, so it saves nothing.
using System;

namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Ztb
{
    public static class SD
    {
        public const string Config = "Config";
        public const string OutPut = "OutPut";
        public const string TbExt = "tbf";
    }

    public static class DBInfo
    {
        /// <summary>The region (区县) of the installed price database.</summary>
        public static string QXName { get; set; } = "";

        /// <summary>Whether the database is a local one (here it is: a SQLite file).</summary>
        public static bool IsLocal { get; set; } = true;
    }

    public static class GuidUtils
    {
        /// <summary>A new code: the time to the millisecond.</summary>
        public static string CreateNo()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }
    }

    public static class WstbUtils
    {
        /// <summary>Saves the unit project's bid business data; the bid-file engine that keeps it is not held here.</summary>
        public static void SZYWToDB(object gc)
        {
        }
    }
}
