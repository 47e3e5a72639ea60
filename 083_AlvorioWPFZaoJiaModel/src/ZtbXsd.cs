/*
 * Holds plain data for three kinds of cost index records and for several groups of settings flags,
 * with no logic beyond storing and returning values. The three record classes share one shape:
 * each public property reads and writes one private field. Several properties sit over fields with
 * unrelated names, so check which field backs a property before renaming either one. The settings
 * class groups lists of flag objects under keys of the EnumJJFF enum. No member here creates its
 * own collections, so every list and dictionary is null until a caller assigns one.
 */
using System;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// Marked serializable, so binary serialization writes this record's private fields by name.
    /// Renaming a field such as sjid or dyqdbh would stop data saved before the rename from loading
    /// back into the class.
    /// </summary>
    [Serializable]
    public class CostIndexZjRecord : ModelBase
    {

        private int sjid;
        private int zyid;
        private string zymc;
        private string dymc;
        private string mc;
        private string dydw;
        private string dyqdbh;
        /// <summary>
        /// Kept apart from the single ItemCode string. The class does not keep the two in step, so
        /// a caller that fills one must fill the other itself.
        /// </summary>
        private List<string> dyqdbhlist;

        private string regdymc;
        private List<string> dydwlist;


        /// <summary>
        /// Starts null. The getter returns the stored dictionary itself, so entries added through
        /// ValueExpand change this record directly.
        /// </summary>
        private Dictionary<string, string> _ValueExpand;

        /// <summary>
        /// SerialNo is backed by sjid and SpecialtyId by zyid, so the field names do not match the
        /// properties they serve.
        /// </summary>
        public int SerialNo
        {
            get { return this.sjid; }
            set { this.sjid = value; }
        }

        public int SpecialtyId
        {
            get { return this.zyid; }
            set { this.zyid = value; }
        }

        public string SpecialtyName
        {
            get { return this.zymc; }
            set { this.zymc = value; }
        }

        /// <summary>
        /// DisplayName reads mc while ItemName reads dymc. These are separate fields, so setting
        /// one leaves the other unchanged.
        /// </summary>
        public string DisplayName
        {
            get { return this.mc; }
            set { this.mc = value; }
        }

        public string Unit
        {
            get { return this.dydw; }
            set { this.dydw = value; }
        }

        public string ItemCode
        {
            get { return this.dyqdbh; }
            set { this.dyqdbh = value; }
        }

        public string ItemName
        {
            get { return this.dymc; }
            set { this.dymc = value; }
        }

        /// <summary>
        /// The setter stores the caller's list reference without copying it. Records given the same
        /// list therefore see each other's changes.
        /// </summary>
        public List<string> ItemCodes
        {
            get { return this.dyqdbhlist; }
            set { this.dyqdbhlist = value; }
        }

        public string RegDymc
        {
            get { return this.regdymc; }
            set { this.regdymc = value; }
        }


        /// <summary>
        /// Starts null like the other collections, so code that reads ListDydw must check for null
        /// or assign a list first.
        /// </summary>
        public List<string> ListDydw
        {
            get { return this.dydwlist; }
            set { this.dydwlist = value; }
        }

        public Dictionary<string, string> ValueExpand
        {
            get
            {
                return this._ValueExpand;
            }
            set
            {
                this._ValueExpand = value;
            }
        }
    }

    /// <summary>
    /// Same layout as the record above, plus a Specification field. Its list of item codes is
    /// exposed as ListDybh rather than ItemCodes, so code that handles both kinds of record must
    /// use the different property names.
    /// </summary>
    [Serializable]
    public class CostIndexHlRecord : ModelBase
    {
        private int sjid;
        private int zyid;
        private string zymc;
        private string dymc;
        private string mc;
        private string dydw;
        private string dybh;
        private string rgcbh;
        private string regdymc;
        private List<string> dybhlist;
        private string regrgcbh;
        private List<string> dydwlist;


        private Dictionary<string, string> _ValueExpand;

        public int SerialNo
        {
            get { return this.sjid; }
            set { this.sjid = value; }
        }

        public int SpecialtyId
        {
            get { return this.zyid; }
            set { this.zyid = value; }
        }

        public string SpecialtyName
        {
            get { return this.zymc; }
            set { this.zymc = value; }
        }

        public string DisplayName
        {
            get { return this.mc; }
            set { this.mc = value; }
        }

        public string Unit
        {
            get { return this.dydw; }
            set { this.dydw = value; }
        }

        public string ItemCode
        {
            get { return this.dybh; }
            set { this.dybh = value; }
        }

        public string ItemName
        {
            get { return this.dymc; }
            set { this.dymc = value; }
        }

        /// <summary>
        /// Specification is backed by rgcbh and RegDygg by regrgcbh, so the two pair up by field
        /// name rather than by property name.
        /// </summary>
        public string Specification
        {
            get { return this.rgcbh; }
            set { this.rgcbh = value; }
        }

        public List<string> ListDybh
        {
            get { return this.dybhlist; }
            set { this.dybhlist = value; }
        }

        public string RegDymc
        {
            get { return this.regdymc; }
            set { this.regdymc = value; }
        }

        public string RegDygg
        {
            get { return this.regrgcbh; }
            set { this.regrgcbh = value; }
        }

        public List<string> ListDydw
        {
            get { return this.dydwlist; }
            set { this.dydwlist = value; }
        }

        public Dictionary<string, string> ValueExpand
        {
            get
            {
                return this._ValueExpand;
            }
            set
            {
                this._ValueExpand = value;
            }
        }
    }

    /// <summary>
    /// Field for field the same as CostIndexHlRecord. The two classes share nothing beyond
    /// ModelBase, so a change made to one is not carried over to the other.
    /// </summary>
    [Serializable]
    public class CostIndexDjRecord : ModelBase
    {
        private int sjid;
        private int zyid;
        private string zymc;
        private string dymc;
        private string mc;
        private string dydw;
        private string dybh;
        private string rgcbh;
        private string regdymc;
        private List<string> dybhlist;
        private string regrgcbh;
        private List<string> dydwlist;


        private Dictionary<string, string> _ValueExpand;

        public int SerialNo
        {
            get { return this.sjid; }
            set { this.sjid = value; }
        }

        public int SpecialtyId
        {
            get { return this.zyid; }
            set { this.zyid = value; }
        }

        public string SpecialtyName
        {
            get { return this.zymc; }
            set { this.zymc = value; }
        }

        public string DisplayName
        {
            get { return this.mc; }
            set { this.mc = value; }
        }

        public string Unit
        {
            get { return this.dydw; }
            set { this.dydw = value; }
        }

        public string ItemCode
        {
            get { return this.dybh; }
            set { this.dybh = value; }
        }

        public string ItemName
        {
            get { return this.dymc; }
            set { this.dymc = value; }
        }

        public string Specification
        {
            get { return this.rgcbh; }
            set { this.rgcbh = value; }
        }

        public List<string> ListDybh
        {
            get { return this.dybhlist; }
            set { this.dybhlist = value; }
        }

        public string RegDymc
        {
            get { return this.regdymc; }
            set { this.regdymc = value; }
        }

        public string RegDygg
        {
            get { return this.regrgcbh; }
            set { this.regrgcbh = value; }
        }

        public List<string> ListDydw
        {
            get { return this.dydwlist; }
            set { this.dydwlist = value; }
        }

        public Dictionary<string, string> ValueExpand
        {
            get
            {
                return this._ValueExpand;
            }
            set
            {
                this._ValueExpand = value;
            }
        }
    }

    /// <summary>
    /// Uses public fields rather than properties, so nothing runs on assignment and each collection
    /// is null until set. Reading one of the three dictionaries through its indexer throws
    /// KeyNotFoundException for an EnumJJFF key that was never added, so callers need a key check
    /// first.
    /// </summary>
    public  class XtSet_Ztb
    {
        public  Dictionary<EnumJJFF, List<Csxm1Flag>> MeasureFeeFlags;

        public Dictionary<EnumJJFF, List<QtxmFlag>> OtherItemFlags;

        public Dictionary<EnumJJFF, List<DwhzFlag>> UnitSummaryFlags;

        /// <summary>
        /// Null until assigned, like every other field in this class. Callers must create the list
        /// before adding entries.
        /// </summary>
        public List<BidXsdFile> XsdFiles;

        public List<GczjFlag> ProjectCostFlags;
    }

    /// <summary>
    /// Unlike the three record classes, this class and QtxmFlag carry no Serializable attribute.
    /// Binary serialization of any object graph that holds them would therefore throw.
    /// </summary>
    public class Csxm1Flag
    {
        private string name;
        private string markup;
        private string diqu;
        public string Name
        {
            set
            {
                this.name = value;
            }
            get
            {
                return this.name;
            }
        }
        /// <summary>
        /// Markup is kept as a string and is not parsed or checked here. Any numeric meaning is
        /// left to the code that reads it.
        /// </summary>
        public string Markup
        {
            set
            {
                this.markup = value;
            }
            get
            {
                return this.markup;
            }
        }
        public string Diqu
        {
            set
            {
                this.diqu = value;
            }
            get
            {
                return this.diqu;
            }
        }



    }
    public class QtxmFlag
    {
        private string name;
        private string markup;
        /// <summary>
        /// Both bool fields start false when the object is created. A new QtxmFlag reports
        /// DefaultItem and IsSummary as false until a caller sets them.
        /// </summary>
        private bool defaultitem;
        private bool ishj;
        public string Name
        {
            set
            {
                this.name = value;
            }
            get
            {
                return this.name;
            }
        }
        public string Markup
        {
            set
            {
                this.markup = value;
            }
            get
            {
                return this.markup;
            }
        }
        public bool DefaultItem
        {
            set
            {
                this.defaultitem = value;
            }
            get
            {
                return this.defaultitem;
            }
        }

        /// <summary>
        /// IsSummary is backed by ishj, not by a field of a matching name.
        /// </summary>
        public bool IsSummary
        {
            set
            {
                this.ishj = value;
            }
            get
            {
                return this.ishj;
            }
        }

    }
}
