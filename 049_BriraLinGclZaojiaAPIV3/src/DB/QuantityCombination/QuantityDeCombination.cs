/*
 * 项目清单工程量计算(组合型工程量中的算式)
 * ****/
using System;
using BriraLin.GclZaojiaAPIV3.DB.Enum;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace BriraLin.GclZaojiaAPIV3.DB.QuantityCombination
{
    /// <summary>
    /// 规则计算型组合工程量
    /// </summary>
    [DataContract]
    [ServiceKnownType(typeof(QuantityDeCombination))]
    [Serializable]
    public class QuantityDeCombination : QuantityCombinationBase
    {
        /// <summary>
        /// 编号
        /// </summary>
        [DataMember]
        public string NumberText { get; set; }
        /// <summary>
        /// 指定使用的算式，默认为空，优先级高于 Conversion
        /// </summary>
        [DataMember]
        public string AssignedConversion { get; set; }
        /// <summary>
        /// 是否是造价专家提供
        /// </summary>
        [DataMember]
        public LibraryId LibraryId { get; set; }
        /// <summary>
        /// 是否使用规则设置
        /// </summary>
        [DataMember]
        public bool IsCs { get; set; }

        /// <summary>
        /// 克隆一个副本
        /// </summary>
        /// <returns>副本</returns>
        public override IQuantityCombination Clone()
        {
            // The copy gets a new Id and leaves out ZaojiaPrice, GjQuantities, DwgcGuid and Value.
            // Assigning UserValue pins the source's effective value: with source Value 5 and no
            // user value, the clone has UserValue 5 and Value 0. Assigning Price only stores the
            // private field, so the clone's Price is still computed as UnitPrice times UserValue.
            return new QuantityDeCombination
            {
                Id = Guid.NewGuid(),
                Name = this.Name,
                Conversion = this.Conversion,
                AssignedConversion = this.AssignedConversion,
                GroupNumber = this.GroupNumber,
                IsCs = this.IsCs,
                NumberText = this.NumberText,
                Unit = this.Unit,
                UserValue = this.UserValue,
                UnitPrice = this.UnitPrice,
                Price = this.Price,
                LibraryId = this.LibraryId,
            };
        }
        /// <summary>
        /// 项目清单工程量类型
        /// </summary>
        public override QuantityType QuantityType
        {
            get
            {
                // Every instance reports the fixed XmqdCombination type, whatever its data holds.
                return QuantityType.XmqdCombination;
            }
        }
    }
}
