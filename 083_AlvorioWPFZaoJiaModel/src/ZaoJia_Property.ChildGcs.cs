// Own code written for the build: the father/child project tree that 060's child-project dialog
// (SelectChildGcView) reads and edits; no part holds it. A father project (IsFatherGC; 060's ZaoJia_Gc) holds its
// sub-projects in ChildGcs; a sub-project names its father's Id in Control_Id. Written from that caller.
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_Property
    {
        private List<ZaoJia_Property> _childGcs;

        public int? Id { get; set; }
        /// <summary>The Id of the father project this one belongs to.</summary>
        public int? Control_Id { get; set; }
        /// <summary>The project's status; the dialog only offers siblings in the same one.</summary>
        public string XMStatus { get; set; }

        public List<ZaoJia_Property> ChildGcs
        {
            get { return _childGcs ?? (_childGcs = new List<ZaoJia_Property>()); }
            set { _childGcs = value; }
        }

        /// <summary>Whether this is a father project, holding sub-projects.</summary>
        public bool IsFatherGC { get; set; }

        /// <summary>The father project of that Id among the projects of this project's file (all open ones when it has none).</summary>
        public ZaoJia_Property FindFather(int? fatherId)
        {
            IEnumerable<ZaoJia_Property> gcs = RefParent != null
                ? RefParent.gGcList
                : GlobalZaoJia.AllGcs;
            return gcs.FirstOrDefault(g => g.IsFatherGC && g.Id == fatherId);
        }
    }
}
