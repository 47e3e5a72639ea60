/*
 * Carries only a Name and a ComputeBase text as data contract members. Unlike ZaojiaGfSjBase, it
 * stores no numeric value for the base.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace BriraLin.GclZaojiaAPIV3.DB.ZaojiaPriceBase
{
    [ServiceKnownType(typeof(ZaojiaZjCsxmBase))]
    [DataContract]
    [Serializable]
    public class ZaojiaZjCsxmBase
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string ComputeBase { get; set; }
    }
}
