// Own code written for the build: CurGcFormInfo, the state of the settlement form open now, as 086's formula editor
// (ZalremexGsView) reads it: the project's base info (Gcjbxx), its electricity values (Gcdljbxx), its audit state
// (Jssh_gc), its check records (DicJC), the submission mode (gcgsfs) and the type code (GcSZDLX_BM). Only the members
// the callers use; the host that opens a project sets them.
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model.ViewHelper
{
    public class CurGcFormInfo
    {
        /// <summary>The form open now.</summary>
        public static CurGcFormInfo Current { get; set; } = new CurGcFormInfo();

        public GcjbxxInfo Gcjbxx { get; set; } = new GcjbxxInfo();
        public GcdljbxxInfo Gcdljbxx { get; set; } = new GcdljbxxInfo();
        public JsshGcInfo Jssh_gc { get; set; } = new JsshGcInfo();

        /// <summary>The project's check records: the number of records per check code (e.g. "46"); null until loaded.</summary>
        public Dictionary<string, int> DicJC { get; set; }

        /// <summary>Submission mode ("1": the bid letter, drafts included, may still change the pricing formulas).</summary>
        public string gcgsfs { get; set; }

        /// <summary>The project's type code (2: torque, 3: machinery, 4: electricity).</summary>
        public int GcSZDLX_BM { get; set; }
    }

    /// <summary>The project's base info: its GUID and the equipment/material formulas (and their descriptions) of types 2 and 3.</summary>
    public class GcjbxxInfo
    {
        public string GUID { get; set; }
        public string LL2_SBCLR_GS { get; set; }
        public string LL2_SBCLR_GSZHMS { get; set; }
        public string LL3_SBCLR_GS { get; set; }
        public string LL3_SBCLR_GSZHMS { get; set; }
    }

    /// <summary>The project's electricity values (ELEC_SYSV_DJ, ELEC_SYSV_YD) a type-4 formula divides by.</summary>
    public class GcdljbxxInfo
    {
        public decimal ELEC_SYSV_DJ { get; set; }
        public decimal ELEC_SYSV_YD { get; set; }
    }

    /// <summary>The project's audit state.</summary>
    public class JsshGcInfo
    {
        /// <summary>Whether the project has been audited (its key indicators are then locked).</summary>
        public bool ProjectIsCheck { get; set; }
    }
}
