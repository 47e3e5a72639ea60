/*
 * Declares two serializable data holders: a manufacture cost line item that derives from
 * ModelBase, and a cost record holding a code, a name and a decimal value.
 */
using System;

namespace Alvorio.WPF.ZaoJia.Model
{
    [Serializable]
    public class ManufactureCostEntry : ModelBase
    {
        /// <summary>
        /// new int() yields 0, so Ysid starts at zero; unlike its neighbours it is a public field
        /// rather than a property.
        /// </summary>
        public int Ysid=new int();
        public int SequenceNo { get; set; }
        public string ItemName { get; set; }
        public string ItemCode { get; set; }
        public string Formula { get; set; }
        public decimal Quantity { get; set; }
        public bool IsSelfMade { get; set; }
        public bool IsComposite { get; set; }
    }
    [Serializable]
    public class FeiYong
    {
        /// <summary>序号</summary>
        public string CostCode;
        /// <summary>名称</summary>
        public string CostName;
        public decimal Value;
        public FeiYong(string bh)
        {
        }
    }
}
