/*
 * Pairs a display name with a CostItem3 resource and a BillItem, and ToString returns Name so list
 * controls show that text.
 */
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.Core.Model
{
    public class QdSelModel:ModelBase
    {
        public string Name { get; set; }
        public CostItem3 Resource { get; set; }
        public BillItem Bill { get; set; }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
