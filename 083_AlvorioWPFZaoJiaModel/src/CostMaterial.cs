using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 支出整编对比主材Model
    /// </summary>
    [Serializable]
    public class CostMaterial : ModelBase,IKey
    {
        /// <summary>
        /// 父Id
        /// </summary>
        public string ParentId { get; set; }

        /// <summary>
        ///编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        ///名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///人材机类别
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        ///单位
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        ///单价
        /// </summary>
        public decimal UnitPrice { get; set; }

        /// <summary>
        ///规格
        /// </summary>
        public string Specification { get; set; }
        

        /// <summary>
        /// Amount is stored as set and is not derived here from UnitPrice and Quantity, so callers
        /// must keep it consistent themselves.
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        ///对应量
        /// </summary>
        public decimal Desl { get; set; }

        /// <summary>
        ///数量
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// Key is excluded from binary serialization, so a deserialized or cloned row comes back
        /// with Key 0 and must be given a new one before it is looked up by key.
        /// </summary>
        [NonSerialized]
        private UInt64 _Key;

        /// <summary>
        /// 行唯一标识
        /// </summary>
        public UInt64 Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        /// <summary>
        /// Unlike the key, this flag is a normal field and survives serialization together with the
        /// other row data.
        /// </summary>
        private bool _IsProvisional;

        /// <summary>
        /// 是否单项暂估
        /// </summary>
        public bool IsProvisional
        {
            get { return _IsProvisional; }
            set { _IsProvisional = value; }
        }
    }
}
