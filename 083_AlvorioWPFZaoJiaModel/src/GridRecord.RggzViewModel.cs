// Own code written for the build: the rows 046's RggzViewModel (the labour-price import) reads and writes: the
// import record GridRecord (a row of the quantity tree's grid: the tree's CostItem children are read "as
// GridRecord"), the project resource row ZaoJia_XM_Rcj made from it, the resource node ZaoJia_XM_Jcdw it goes
// under, the project summary row type ZaoJia_XM_RcjHz and the CostItem members it names; no part holds them.
// Types were chosen from the names (codes as text, prices and quantities as decimal).
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class CostItem
    {
        /// <summary>The row is to be saved / has changed since it was loaded.</summary>
        public bool HASSAVEMARK { get; set; }
        public bool HASCHANGEMARK { get; set; }
        /// <summary>The unit project and the quantity row this row belongs to.</summary>
        public string GCID { get; set; }
        public string GCMXID { get; set; }
        /// <summary>The quota row's key.</summary>
        public string GCDEZCID { get; set; }
        /// <summary>The resource records added under this row.</summary>
        public List<GridRecord> ParentChildren { get; set; } = new List<GridRecord>();
    }

    /// <summary>A resource record of the grid: its project and unit, its code and class, and its prices and amounts.</summary>
    public class GridRecord : CostItem
    {
        public string XMBM { get; set; }
        public string NUM { get; set; }
        public string RCJBH { get; set; }
        public string LBBH { get; set; }
        public decimal LDDJ { get; set; }
        public decimal ZZJ { get; set; }
        public decimal CL { get; set; }
        public decimal CLDJ { get; set; }
        public decimal ZCL { get; set; }
        public decimal RGSL { get; set; }
        public decimal RGDJ { get; set; }
        public decimal ZRGF { get; set; }
        public decimal JSL { get; set; }
        public decimal JSDJ { get; set; }
        public decimal ZJSF { get; set; }
        public decimal GL { get; set; }
        public decimal GLDJ { get; set; }
        public decimal ZGL { get; set; }
        public decimal ZHJ { get; set; }
        public decimal CLF { get; set; }
        public decimal DHF { get; set; }
        public string BZ { get; set; }

        /// <summary>A new row of type T holding this record's values (its public properties of the same name and type).</summary>
        public T CopyToNew<T>() where T : new()
        {
            T copy = new T();
            foreach (var p in typeof(T).GetProperties())
            {
                if (!p.CanWrite || p.GetIndexParameters().Length > 0)
                    continue;
                var src = GetType().GetProperty(p.Name, p.PropertyType);
                if (src != null && src.CanRead && src.GetIndexParameters().Length == 0)
                    p.SetValue(copy, src.GetValue(this, null), null);
            }
            return copy;
        }
    }

    /// <summary>A project resource row under a resource node (JCDWID).</summary>
    public class ZaoJia_XM_Rcj : GridRecord
    {
        public string JCDWID { get; set; }

        /// <summary>Readies a row made from an import record as a row of its own: it gets a new id.</summary>
        public void INITDATA()
        {
            Id = System.Guid.NewGuid().ToString();
        }
    }

    /// <summary>A project resource node: its rows and the records added under it.</summary>
    public class ZaoJia_XM_Jcdw : ModelBase
    {
        public string Id { get; set; }
        public string JCDWID { get; set; }
        public List<ZaoJia_XM_Rcj> Children { get; set; } = new List<ZaoJia_XM_Rcj>();
        public List<GridRecord> ParentChildren { get; set; } = new List<GridRecord>();
        public bool HASSAVEMARK { get; set; }
        public bool HASCHANGEMARK { get; set; }
    }

    /// <summary>The project's resource summary row (the owner the added records are filed under).</summary>
    public class ZaoJia_XM_RcjHz : ModelBase
    {
    }
}
