/*
 * Holds one material row as a serializable data object with code, name, specification and unit
 * text, decimal prices and rates, and a ulong Key. Id is an auto-property starting as null. The
 * other values sit in backing fields starting at "" or 0.00m and are stored only when a new value
 * differs. Nothing here derives a price from the rates, so UnitPrice, TaxInclusivePrice and
 * PlanFee stay independent of the loss and handling rates unless a caller recomputes and assigns
 * them. Key is excluded from serialization and must be set again after a restore.
 */
using System;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 材料表-实体类
    /// </summary>
    [Serializable]
    public class MaterialCalculation : ModelBase, IKey
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MaterialCalculation()
        {
        }


        /// <summary>
        /// 主键
        /// </summary>
        public string Id { get; set; }


        /// <summary>
        /// Stored exactly as given, with no trimming, case folding or uniqueness check, so two rows
        /// may carry the same code.
        /// </summary>
        private string _Code = "";
        /// <summary>
        /// 材料编号
        /// </summary>	
        public string Code
        {
            get { return _Code; }
            set
            {
                if (_Code != value)
                {
                    _Code = value;
                }
            }
        }
        private string _Name = "";
        /// <summary>
        /// 材料名称
        /// </summary>	
        public string Name
        {
            get { return _Name; }
            set
            {
                if (_Name != value)
                {
                    _Name = value;
                }
            }
        }
        private string _Specification = "";
        /// <summary>
        /// 规格
        /// </summary>	
        public string Specification
        {
            get { return _Specification; }
            set
            {
                if (_Specification != value)
                {
                    _Specification = value;
                }
            }
        }
        private string _Unit = "";
        /// <summary>
        /// 单位
        /// </summary>	
        public string Unit
        {
            get { return _Unit; }
            set
            {
                if (_Unit != value)
                {
                    _Unit = value;
                }
            }
        }
        /// <summary>
        /// BasePrice and UnitPrice are separate fields, and assigning one never changes the other.
        /// </summary>
        private decimal _BasePrice = 0.00m;
        /// <summary>
        /// 限价
        /// </summary>	
        public decimal BasePrice
        {
            get { return _BasePrice; }
            set
            {
                if (_BasePrice != value)
                {
                    _BasePrice = value;
                }
            }
        }
        private decimal _UnitPrice = 0.00m;
        /// <summary>
        /// 原价
        /// </summary>	
        public decimal UnitPrice
        {
            get { return _UnitPrice; }
            set
            {
                if (_UnitPrice != value)
                {
                    _UnitPrice = value;
                }
            }
        }
        /// <summary>
        /// Accepts any decimal without a check against other values in this class.
        /// </summary>
        private decimal _NetWeight = 0.00m;
        /// <summary>
        /// 毛重
        /// </summary>	
        public decimal NetWeight
        {
            get { return _NetWeight; }
            set
            {
                if (_NetWeight != value)
                {
                    _NetWeight = value;
                }
            }
        }
        /// <summary>
        /// Rates are plain decimals with no range check, so both 0.05m and 5m are stored as given.
        /// Code that applies LossRate, ExtraLossRate or HandlingRate has to agree with callers on
        /// which scale is used.
        /// </summary>
        private decimal _LossRate = 0.00m;
        /// <summary>
        /// 场外运输损耗率
        /// </summary>	
        public decimal LossRate
        {
            get { return _LossRate; }
            set
            {
                if (_LossRate != value)
                {
                    _LossRate = value;
                }
            }
        }
        private decimal _ExtraLossRate = 0.00m;
        /// <summary>
        /// 运输、操作损耗率
        /// </summary>	
        public decimal ExtraLossRate
        {
            get { return _ExtraLossRate; }
            set
            {
                if (_ExtraLossRate != value)
                {
                    _ExtraLossRate = value;
                }
            }
        }
        /// <summary>
        /// As with the other decimals, assigning 0m over the initial 0.00m compares equal, so the
        /// stored value keeps scale two.
        /// </summary>
        private decimal _HandlingRate = 0.00m;
        /// <summary>
        /// 采购保管费率
        /// </summary>	
        public decimal HandlingRate
        {
            get { return _HandlingRate; }
            set
            {
                if (_HandlingRate != value)
                {
                    _HandlingRate = value;
                }
            }
        }
        /// <summary>
        /// Not derived from UnitPrice or any rate. Setting UnitPrice to 10m leaves this at 0.00m.
        /// </summary>
        private decimal _TaxInclusivePrice = 0.00m;
        /// <summary>
        /// 含税
        /// </summary>	
        public decimal TaxInclusivePrice
        {
            get { return _TaxInclusivePrice; }
            set
            {
                if (_TaxInclusivePrice != value)
                {
                    _TaxInclusivePrice = value;
                }
            }
        }
        private decimal _PlanFee = 0.00m;
        /// <summary>
        /// 预占费
        /// </summary>	
        public decimal PlanFee
        {
            get { return _PlanFee; }
            set
            {
                if (_PlanFee != value)
                {
                    _PlanFee = value;
                }
            }
        }

        /// <summary>
        /// NonSerialized keeps _Key out of formatter output, so a deserialized instance starts with
        /// Key 0 and needs a fresh key.
        /// </summary>
        [field: NonSerialized]
        private ulong _Key = 0;
        /// <summary>
        /// 唯一标识
        /// </summary>
        public ulong Key
        {
            get
            {
                return _Key;
            }
            // Stores unconditionally with no side effects, so repeating the same key changes
            // nothing.
            set
            {
                _Key = value;
            }
        }
    }
}
