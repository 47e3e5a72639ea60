// Own code written for the build: the cloud-record keys and fee-rate fields of a unit project that 065's
// SetRates (fee-rate setting window) reads and writes, and the schema/control rows and sub-project rows it
// stores them through. Written from that caller only.
using System.Collections.ObjectModel;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_Property
    {
        /// <summary>Fee rate of the unit project (工程费率).</summary>
        public decimal GCRATE { get; set; }
        /// <summary>Rate page name: the rate category's code followed by its name.</summary>
        public string PAGENAME { get; set; }
        /// <summary>Event identifier: SGSID + PROJCODE + DATAGUID + a 38-character suffix.</summary>
        public string EVENTUUID { get; set; }
        public string SGSID { get; set; }
        public string PROJCODE { get; set; }
        public string DATAGUID { get; set; }
        public string OPERATEUSERID { get; set; }
        /// <summary>Id of the sub-project the unit belongs to.</summary>
        public string DWID { get; set; }
        /// <summary>"01": a unit of a composite project; "02": the composite entry itself.</summary>
        public string ISZHGC { get; set; }
        public string ISXDZ { get; set; }
        public string VSTAGE { get; set; }
        public string PROJTYPECODE { get; set; }
        public string PROJTYPENAME { get; set; }
        public string PROJCATECODE { get; set; }
        public string PROJCATENAME { get; set; }
        /// <summary>Money of the unit.</summary>
        public decimal RFMONEY { get; set; }
        /// <summary>Source of the record ("08": re-identified by the rate setting).</summary>
        public string DATAFROM { get; set; }
        /// <summary>Model database the unit is stored in.</summary>
        public string MDLONLY { get; set; }
        /// <summary>Id of the unit's schema row (ZaoJia_Schema.SNID).</summary>
        public string ONLYDATAID { get; set; }

        /// <summary>Warnings found by the last CheckWarn.</summary>
        public ObservableCollection<string> Warns { get; } = new ObservableCollection<string>();

        /// <summary>
        /// Checks the unit's cloud record after a save: each key it is stored under (SGSID, PROJCODE, DATAGUID,
        /// EVENTUUID) must be set. The warnings are added to Warns (cleared first) and to list when one is given.
        /// </summary>
        public void CheckWarn(System.Collections.Generic.IList<string> list)
        {
            Warns.Clear();
            if (string.IsNullOrEmpty(SGSID)) Warns.Add("SGSID 为空");
            if (string.IsNullOrEmpty(PROJCODE)) Warns.Add("PROJCODE 为空");
            if (string.IsNullOrEmpty(DATAGUID)) Warns.Add("DATAGUID 为空");
            if (string.IsNullOrEmpty(EVENTUUID)) Warns.Add("EVENTUUID 为空");
            if (list != null)
                foreach (string w in Warns) list.Add(w);
        }
    }

    public partial class XmProject_Data
    {
        /// <summary>The unit projects of the project as cloud records.</summary>
        public ObservableCollection<ZaoJia_Property> ZaoJia_Property { get; set; } = new ObservableCollection<ZaoJia_Property>();
        /// <summary>The sub-projects of the project.</summary>
        public ObservableCollection<XmGc_Data> lisGc { get; set; } = new ObservableCollection<XmGc_Data>();
    }

    public partial class CostItem3
    {
        /// <summary>Rate category name (费率类别名称).</summary>
        public string CANAME { get; set; }
        /// <summary>Rate category code (费率类别编号).</summary>
        public string CABH { get; set; }
    }

    /// <summary>A sub-project and its unit projects.</summary>
    [System.Serializable]
    public class XmGc_Data : ModelBase
    {
        /// <summary>Kind of sub-project ("07": one whose units are reloaded by the rate setting).</summary>
        public string GCLX { get; set; }
        public string DWID { get; set; }
        public string ISZHGC { get; set; }
        public string ISXDZ { get; set; }
        /// <summary>Total of the sub-project.</summary>
        public decimal GC_ZONG { get; set; }
        public ObservableCollection<ZaoJia_Property> lisGc { get; set; } = new ObservableCollection<ZaoJia_Property>();
    }

    /// <summary>A stored schema row: what a record (SNID) is stored as.</summary>
    public class ZaoJia_Schema
    {
        public string SCHEID { get; set; }
        public string SNID { get; set; }
        public string SCHENAME { get; set; }
        public string SCHENAMEVALUES { get; set; }
        public string SCN { get; set; }
    }

    /// <summary>A stored control value of a schema (CONTROLNAME such as RFMONEY, GCRATE, PAGENAME).</summary>
    public class ZaoJia_Control
    {
        public string SCHEID { get; set; }
        public string CONTROLNAME { get; set; }
        public string CONTROLVALUE { get; set; }
    }
}
