// Written for TorveRex.Bizlogic: BasicDB members the program start reads (080 Program's
// Install/UnInstall, 001 frmScreen, 081 CALogin, ModuleHelper). Written from the callers, over the
// DQBasicInfo table of BasicDB.db3 (one row per region: SoftWare = region code, AreaAliasName = its
// name, FileFilter = its project-file suffix).
using System;
using System.Data;

namespace TorveRex.Bizlogic.@global
{
    public partial class BasicDB
    {
        /// <summary>
        /// The project-file suffixes of the regions in BasicDB.db3 with the name of the tool that
        /// opens each (columns FileSuffix, SoftWareName), for the file associations.
        /// </summary>
        public DataView GetFileSuffixs()
        {
            return Query("select FileFilter as FileSuffix, AreaAliasName as SoftWareName from DQBasicInfo", null).DefaultView;
        }

        /// <summary>Region code (DQBasicInfo.SoftWare) of a region given by code or name; "" when none matches.</summary>
        public static string GetBMByName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return "";
            }
            DataTable dt = Instance.Query("select SoftWare from DQBasicInfo where SoftWare=@key or AreaAliasName=@key or T_Area_Name=@key", name);
            return dt.Rows.Count == 0 ? "" : Convert.ToString(dt.Rows[0][0]);
        }

        /// <summary>Whether the region offers the other-agent template function (GC_001_QTDL).</summary>
        public bool HandleTemplate { get; set; }

        /// <summary>Whether the project-level bid self-check is hidden (GC_015_PDBS).</summary>
        public bool HideProjectBSCheck { get; set; }
    }
}
