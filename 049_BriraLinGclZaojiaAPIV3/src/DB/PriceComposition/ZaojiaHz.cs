/*
 * Describes one priced component row with an id, name, consumption rate, unit price, category and
 * level, all exposed as data contract members.
 */
using System;

using System.ServiceModel;
using System.Runtime.Serialization;

namespace BriraLin.GclZaojiaAPIV3.DB.PriceComposition
{
    [ServiceKnownType(typeof(ZaojiaHz))]
    [DataContract]
    [Serializable]
    public class ZaojiaHz
    {
        /// <summary>
        /// Rate and Price are independent doubles, and this class stores no product of the two.
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// 消耗量
        /// </summary>
        [DataMember]
        public double Rate { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        [DataMember]
        public double Price { get; set; }

        /// <summary>
        /// 类别
        /// </summary>
        [DataMember]
        public string Lb { get; set; }

        /// <summary>
        /// 级别
        /// </summary>
        [DataMember]
        public string Level { get; set; }


        /// <summary>
        /// Equals and GetHashCode are overridden as a pair, so a change to one needs a matching
        /// change to the other for hashed collections to behave consistently.
        /// </summary>
        public override bool Equals(object obj)
        {
            return default(bool);
        }

        public override int GetHashCode()
        {
            return default(int);
        }
    }
}
