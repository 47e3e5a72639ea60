/*
 * 项目清单中的组合类型工程量，表达（项目清单工程量</-> N:(组合) </->(计算)参数式结构 ）
 **/
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using BriraLin.GclZaojiaAPIV3.DB.Quantity;
using System.Collections.Generic;
using BriraLin.GclZaojiaAPIV3.DB.Enum;
using BriraLin.GclZaojiaAPIV3.DB.PriceComposition;

namespace BriraLin.GclZaojiaAPIV3.DB.QuantityCombination
{
    /// <summary>
    /// 项目清单中使用的组合类型工程量
    /// </summary>
    [DataContract]
    [ServiceKnownType(typeof(QuantityCombinationBase))]
    [Serializable]
    public abstract class QuantityCombinationBase : IQuantityCombination
    {
        /// <summary>
        /// 组合型工程量ID
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }
        /// <summary>
        /// 组合的名称 工程量编号
        /// </summary>
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// 项目清单工程量
        /// </summary>
        [DataMember(Order = 1, Name = "Value")]
        public double Value { get; set; }
        /// <summary>
        /// 用户指定项目清单工程量
        /// </summary>
        [DataMember(Order = 2, Name = "UserValue")]
        public double UserValue
        {
            // With no user value set, this falls back to Value, so the user quantity tracks Value
            // until something assigns it.
            get { return _userValue ?? this.Value; }
            // Any assignment pins the value, even one equal to Value, and later changes to Value
            // no longer show here. During deserialization a value equal to Value is read as unset.
            set { _userValue = (_deserializing && value == this.Value) ? (double?)null : value; }
        }
        /// <summary>
        /// 单位
        /// </summary>
        [DataMember]
        public string Unit { get; set; }
        /// <summary>
        /// 总价
        /// </summary>
        [DataMember(Order = 3, Name = "Price")]

        public double Price { get { return this.UnitPrice * (this.UserValue); } set { _price = value; } }
        /// <summary>
        /// 定额单价
        /// </summary>
        [DataMember(Order = 4, Name = "UnitPrice")]

        public double UnitPrice { get { return _unitPrice; } set { _unitPrice = value; } }
        /// <summary>
        /// 造价书
        /// </summary>
        [DataMember]
        public ZaojiaPrice ZaojiaPrice { get; set; }
        /// <summary>
        /// 其他的算式
        /// </summary>
        [DataMember]
        public string Conversion { get; set; }
        /// <summary>
        /// 分组编号
        /// </summary>
        [DataMember]
        public string GroupNumber { get; set; }
        /// <summary>
        /// 项目清单工程量计算使用的工程量
        /// </summary>
        [DataMember]
        public IList<SingleQuantity> GjQuantities { get; private set; }
        /// <summary>
        /// 项目清单工程量对应的dwgc对象ID
        /// </summary>
        [DataMember]
        public string DwgcGuid { get; set; }
        /// <summary>
        /// 项目清单工程量类型
        /// </summary>
        public abstract QuantityType QuantityType { get; }
        /// <summary>
        /// 用户指定值
        /// </summary>
        protected double? _userValue;
        /// <summary>
        /// 是否正在反序列化
        /// </summary>
        [NonSerialized]
        private bool _deserializing;

        [OnDeserializing]
        private void OnDeserializingUserValue(StreamingContext context) { _deserializing = true; }

        [OnDeserialized]
        private void OnDeserializedUserValue(StreamingContext context) { _deserializing = false; }
        /// <summary>
        /// 总价
        /// </summary>
        private double _price;
        /// <summary>
        /// 单价
        /// </summary>
        private double _unitPrice;

        /// <summary>
        /// The abstract base only serves subclasses; each must supply QuantityType and Clone.
        /// </summary>
        protected QuantityCombinationBase() : base()
        {

        }

        /// <summary>
        /// 克隆一个对象的副本,不包括造价书
        /// </summary>
        /// <returns>克隆的副本</returns>
        public abstract IQuantityCombination Clone();
    }
}
