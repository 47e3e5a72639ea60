/*
 * Declares two plain string holders with auto-properties only and no logic: one pairs a name with
 * a value, the other carries thirty-five independent string slots.
 */
namespace Alvorio.WPF.ZaoJia.ProjectPage.Views.Ribbon.Tools.WjSc
{
    /// <summary>
    /// Holds one name/value pair; both start as null until assigned, since nothing initializes
    /// them.
    /// </summary>
    public class Wj_Search
    {
        public string SearchName { get; set; }
        public string value { get; set; }
    }

    /// <summary>
    /// Every property is an independent string defaulting to null, with no validation or linkage
    /// between slots.
    /// </summary>
    public class Wj_All
    {
        public string atype { get; set; }
        public string btype { get; set; }
        public string ctype { get; set; }
        public string dtype { get; set; }
        public string etype { get; set; }
        public string ftype { get; set; }
        public string gtype { get; set; }
        public string htype { get; set; }
        public string itype { get; set; }
        public string jtype { get; set; }
        public string ktype { get; set; }
        public string ltype { get; set; }
        public string mtype { get; set; }
        public string ntype { get; set; }
        public string otype { get; set; }
        public string ptype { get; set; }
        public string qtype { get; set; }
        public string rtype { get; set; }
        public string stype { get; set; }
        public string ttype { get; set; }
        public string utype { get; set; }
        public string vtype { get; set; }
        public string wtype { get; set; }
        public string xtype { get; set; }
        public string ytype { get; set; }
        /// <summary>
        /// Comes between ytype and aatype, but its name does not follow the letter-plus-type
        /// pattern, so a lookup built on that pattern would not match it.
        /// </summary>
        public string TypeSlotZ { get; set; }
        /// <summary>
        /// Begins a run of doubled-letter names, aa through ii.
        /// </summary>
        public string aatype { get; set; }
        public string bbtype { get; set; }
        public string cctype { get; set; }
        public string ddtype { get; set; }
        public string eetype { get; set; }
        public string fftype { get; set; }
        public string ggtype { get; set; }
        public string hhtype { get; set; }
        public string iitype { get; set; }
    }
}
