/*
 * Stores one quantity entry: its expression text, its numeric Value, a user-entered value kept in
 * the private _userValue field, and the GjInstance it relates to. Clone is virtual so that a
 * subclass such as SteelQuantity can copy its own extra fields.
 */
using System;
using System.Xml.Serialization;
using BriraLin.GclZaojiaAPIV3.DB.Gj;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace BriraLin.GclZaojiaAPIV3.DB.Quantity
{
    [ServiceKnownType(typeof(SingleQuantity))]
    [DataContract]
    [Serializable]
    public class SingleQuantity
    {
        /// <summary>
        /// The private nullable field is the data member, not UserValue, so the data contract
        /// serializer reads and writes the field directly.
        /// </summary>
        [DataMember]
        private double? _userValue;


        /// <summary>
        /// 工程量表达式
        /// </summary>
        [DataMember]
        public string Expression { get; set; }

        /// <summary>
        /// 工程量数值
        /// </summary>
        [DataMember]
        public double Value { get; set; }

        /// <summary>
        /// UserValue has no DataMember attribute, so only _userValue is serialized.
        /// </summary>
        public double UserValue
        {
            get { return default(double); }
            set
            {
            }
        }

        /// <summary>
        /// The related GjInstance is serialized as part of this contract, so it is sent along with
        /// the quantity.
        /// </summary>
        [DataMember]
        public GjInstance RelatedGjInstance { get; set; }

        [DataMember]
        public bool IsInUse
        {
            get { return default(bool); }
            set
            {
            }
        }


        /// <summary>
        /// 返回一个克隆的SingleQuantity对象
        /// </summary>
        /// <returns></returns>
        public virtual SingleQuantity Clone()
        {
            return default(SingleQuantity);
        }
    }
}
