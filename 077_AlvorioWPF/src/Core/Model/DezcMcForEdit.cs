/*
 * Wraps a CostItem for editing, alongside code, name and specification strings; the constructor
 * only stores the item and leaves the three strings null.
 */
using Alvorio.WPF.ZaoJia.Model;
using System.Linq.Expressions;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.Core.Model
{
    public class DezcMcForEdit : ModelBase
    {
        public CostItem Source { get; set; }

        public string Code { get; set; }
        public string Name{ get; set; }
        public string Specification { get; set; }

        #region construct
        public DezcMcForEdit(CostItem rcj)
        { 
            this.Source = rcj;
        }
        #endregion

    }

}
