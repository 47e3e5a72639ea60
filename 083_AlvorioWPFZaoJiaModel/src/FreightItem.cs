/*
 * Holds one freight row as a serializable data object with route and transport-mode text, decimal
 * weights, prices, distance and charges, an integer count and a ulong Key. Id and ParentId are
 * auto-properties starting as null, and the rest use backing fields starting at "", 0 or 0.00m.
 * Value setters store only when the new value differs, while Key's setter always stores. The class
 * computes nothing, so TotalFreight holds only what a caller assigns and does not follow Freight,
 * OtherCosts or the other amounts.
 */
using System;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 材料运输实体类
    /// </summary>
    [Serializable]
    public class FreightItem : ModelBase,IKey
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public FreightItem()
        {
        }

        /// <summary>
        /// 父键
        /// </summary>
        public string ParentId { get; set; }


        /// <summary>
        /// 主键
        /// </summary>
        public string Id { get; set; }


        /// <summary>
        /// Declared as a string, so any text is accepted as given without parsing, including an
        /// empty string.
        /// </summary>
        private string _PreliminaryFee = "";
        /// <summary>
        /// 起迄地点
        /// </summary>	
        public string PreliminaryFee
        {
            get { return _PreliminaryFee; }
            set
            {
                if (_PreliminaryFee != value)
                {
                    _PreliminaryFee = value;
                }
            }
        }
        private string _TransportMode = "";
        /// <summary>
        /// 运输方式
        /// </summary>	
        public string TransportMode
        {
            get { return _TransportMode; }
            set
            {
                if (_TransportMode != value)
                {
                    _TransportMode = value;
                }
            }
        }
        /// <summary>
        /// Weight, price and distance amounts accept any decimal, including zero or negative
        /// values, with no range check.
        /// </summary>
        private decimal _GrossWeight = 0.00m;
        /// <summary>
        /// 权重
        /// </summary>	
        public decimal GrossWeight
        {
            get { return _GrossWeight; }
            set
            {
                if (_GrossWeight != value)
                {
                    _GrossWeight = value;
                }
            }
        }
        private decimal _BasePrice = 0.00m;
        /// <summary>
        /// 原价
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
        private decimal _Freight = 0.00m;
        /// <summary>
        /// 运费
        /// </summary>	
        public decimal Freight
        {
            get { return _Freight; }
            set
            {
                if (_Freight != value)
                {
                    _Freight = value;
                }
            }
        }
        private decimal _Distance = 0.00m;
        /// <summary>
        /// 距离公里
        /// </summary>	
        public decimal Distance
        {
            get { return _Distance; }
            set
            {
                if (_Distance != value)
                {
                    _Distance = value;
                }
            }
        }
        private decimal _PricePerUnit = 0.00m;
        /// <summary>
        /// 每吨原价
        /// </summary>	
        public decimal PricePerUnit
        {
            get { return _PricePerUnit; }
            set
            {
                if (_PricePerUnit != value)
                {
                    _PricePerUnit = value;
                }
            }
        }
        /// <summary>
        /// An int, unlike the decimal amounts around it, so fractional values cannot be held.
        /// Assigning from a decimal needs an explicit cast, which truncates toward zero: 2.7m
        /// becomes 2.
        /// </summary>
        private int _ZxNum = 0;
        /// <summary>
        /// 装卸基数
        /// </summary>	
        public int ZxNum
        {
            get { return _ZxNum; }
            set
            {
                if (_ZxNum != value)
                {
                    _ZxNum = value;
                }
            }
        }
        private decimal _TransferUnitFee = 0.00m;
        /// <summary>
        /// 装卸费单价
        /// </summary>	
        public decimal TransferUnitFee
        {
            get { return _TransferUnitFee; }
            set
            {
                if (_TransferUnitFee != value)
                {
                    _TransferUnitFee = value;
                }
            }
        }
        private decimal _OtherCosts = 0.00m;
        /// <summary>
        /// 其他费用
        /// </summary>	
        public decimal OtherCosts
        {
            get { return _OtherCosts; }
            set
            {
                if (_OtherCosts != value)
                {
                    _OtherCosts = value;
                }
            }
        }
        /// <summary>
        /// A stored value only. Setting Freight to 100m and OtherCosts to 20m leaves TotalFreight
        /// at 0.00m until it is assigned directly.
        /// </summary>
        private decimal _TotalFreight = 0.00m;
        /// <summary>
        /// 运费总价
        /// </summary>	
        public decimal TotalFreight
        {
            get { return _TotalFreight; }
            set
            {
                if (_TotalFreight != value)
                {
                    _TotalFreight = value;
                }
            }
        }

        /// <summary>
        /// NonSerialized keeps _Key out of formatter-based serialization. That kind of
        /// deserialization runs neither the constructor nor field initializers, so a restored
        /// object has Key 0 until it is assigned again.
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
            // Assigns without comparing first. The result is the same as compare-then-assign,
            // because ulong equality is exact and the setter has no side effects.
            set
            {
                _Key = value;
            }
        }
    }
}
