// Own code written for the build: what the pricing-procedure helper's cell colouring (089 MyJjcxFzCellFactory)
// reads of the procedure rows: a helper row's kind, fee group and item code; a procedure item's code and
// quantity rules; the fee groups (ZaoJia_Flz_Jjcx) with their items. Written from that caller.
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class FuZhu_Jjcx
    {
        /// <summary>The row's kind: 1 is a procedure item (Flz, Gc name it).</summary>
        public int JjLx { get; set; }
        /// <summary>The code of the fee group the item belongs to.</summary>
        public string Flz { get; set; }
        /// <summary>The code of the procedure item.</summary>
        public string Gc { get; set; }
    }

    public partial class ZaoJia_GC_Jjcx
    {
        public string Gc_Code { get; set; }
        /// <summary>Whether the item's calculation quantity is a number.</summary>
        public bool JissIsNumeric { get; set; }
        /// <summary>Whether the item needs its quantity entered.</summary>
        public bool IsPrecision { get; set; }
    }

    /// <summary>A fee group of the pricing procedure and its items.</summary>
    public class ZaoJia_Flz_Jjcx : ModelBase
    {
        public string Flz_Code { get; set; }
        public List<ZaoJia_GC_Jjcx> ZaoJia_GC_Jjcx { get; set; } = new List<ZaoJia_GC_Jjcx>();
    }
}
