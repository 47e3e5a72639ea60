// Own code written for the build: the open unit project's tables as the bill-name adjustment dialog (089
// ZhysSelectWindow) reads them (ProjectData: the project, its statistics settings, sections, quotas and the quotas'
// own settings rows) and the row members it names; no part holds them. Written from that caller.
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public static class ProjectData
    {
        public static ZaoJia_Property ZaoJia_Property { get; set; } = new ZaoJia_Property();
        public static List<ZaoJia_Statics> ZaoJia_Statics { get; set; } = new List<ZaoJia_Statics>();
        public static List<ZaoJia_GC_Zhys> ZaoJia_GC_Zhys { get; set; } = new List<ZaoJia_GC_Zhys>();
        public static List<ZaoJia_GC_Dezc> ZaoJia_GC_Dezc { get; set; } = new List<ZaoJia_GC_Dezc>();
        public static List<ZaoJia_GC_Dezc_Own> ZaoJia_GC_Dezc_Own { get; set; } = new List<ZaoJia_GC_Dezc_Own>();
    }

    /// <summary>A statistics setting of the project; MARK "4" is the one that makes sections pick their leaf items.</summary>
    public class ZaoJia_Statics
    {
        public string MARK { get; set; }
    }

    /// <summary>A quota's own settings row: its quota code, its section and the two adjustment switches (是/否).</summary>
    public class ZaoJia_GC_Dezc_Own : ModelBase
    {
        public string GUID { get; set; }
        public string DEZC_CODE { get; set; }
        public string ZHYS_GUID { get; set; }
        /// <summary>Adjust the bill name by material class.</summary>
        public string ZCFQ_MCTZ { get; set; }
        /// <summary>Count the bill quantity from the sub-quotas of the main quota.</summary>
        public string QDL_ZDTJ { get; set; }
    }

    /// <summary>A material name class under a quota code (its kind MCKJ, unit, type BXBZ and the code above it).</summary>
    public class ZaoJia_McCls
    {
        public int MCKJ { get; set; }
        public string JLDW_GC { get; set; }
        public string BXBZ { get; set; }
        public string UPGUID { get; set; }
        public string DEZC_CODE { get; set; }
    }

    public partial class ZaoJia_GC_Zhys
    {
        public string GUID { get; set; }
        public string PARENT { get; set; }
        /// <summary>1 for a leaf item.</summary>
        public int IS_END { get; set; }
        /// <summary>The section's type ("4" an equipment item).</summary>
        public string BXBZ { get; set; }
    }

    public partial class ZaoJia_GC_Dezc
    {
        public string ZHYS_GUID { get; set; }
        public string GC_PARAM_CODE { get; set; }
    }

    public partial class ZaoJia_Property
    {
        /// <summary>The guid of the project's major (大专业).</summary>
        public string dxzy_guid { get; set; }

        /// <summary>The project as the tree searches take it: itself.</summary>
        public ZaoJia_Property Serialize()
        {
            return this;
        }
    }
}
