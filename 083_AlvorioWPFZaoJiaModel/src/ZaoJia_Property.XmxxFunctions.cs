// Own code written for the build: the members of a project-tree row that 044's XmxxFunctions reads when it loads the
// rows of the project's property table (ZaoJia_Property: Guid, PGuid, Flag XMGC/DWGC/FDW/PC, Content1 the name).
// The row id and the name are the row's ZaoJia_Property_GUID and Mc under the table's column names.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_Property
    {
        /// <summary>The row's id in the property table (ZaoJia_Property_GUID).</summary>
        public string Guid { get { return ZaoJia_Property_GUID; } set { ZaoJia_Property_GUID = value; } }

        /// <summary>The row's kind (XMGC project, DWGC unit, FDW sub-unit, PC batch).</summary>
        public string Flag { get; set; }

        /// <summary>The row's name (Mc).</summary>
        public string Content1 { get { return Mc; } set { Mc = value; } }
    }
}
