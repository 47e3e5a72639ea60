/*
 * Pairs a Name with a ComputeBase text and a numeric ComputeBaseValue, all serialized as data
 * contract members.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace BriraLin.GclZaojiaAPIV3.DB.ZaojiaPriceBase
{
    [ServiceKnownType(typeof(ZaojiaGfSjBase))]
    [DataContract]
    [Serializable]
    public class ZaojiaGfSjBase
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string ComputeBase { get; set; }

        /// <summary>
        /// The value is kept separately from the ComputeBase text, and nothing in this class
        /// computes one from the other.
        /// </summary>
        [DataMember]
        public double ComputeBaseValue { get; set; }
    }
}
