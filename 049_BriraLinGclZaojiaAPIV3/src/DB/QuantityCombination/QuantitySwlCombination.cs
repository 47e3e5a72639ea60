/*
 * Defines a serializable quantity combination that names a component, a specialty and an output,
 * flags steel, and holds further IQuantityCombination items, so combinations can nest inside one
 * another.
 */
namespace BriraLin.GclZaojiaAPIV3.DB.QuantityCombination
{
    [System.Serializable]
    [System.Runtime.Serialization.DataContract]
    [System.ServiceModel.ServiceKnownType(typeof(QuantitySwlCombination))]
    public class QuantitySwlCombination : QuantityCombinationBase
    {
        [System.Runtime.Serialization.DataMember] public string GjName { get; set; }
        [System.Runtime.Serialization.DataMember] public string SpecialtyName { get; set; }
        [System.Runtime.Serialization.DataMember] public string OutputName { get; set; }
        [System.Runtime.Serialization.DataMember] public bool IsSteel { get; set; }
        /// <summary>
        /// The list is typed as the interface, so its entries can be any IQuantityCombination
        /// implementation, and only this class can replace the list.
        /// </summary>
        [System.Runtime.Serialization.DataMember] public System.Collections.Generic.IList<IQuantityCombination> MethodQuantities { get; private set; }
        /// <summary>
        /// This property has no DataMember attribute, so it is not part of the serialized contract.
        /// </summary>
        public override BriraLin.GclZaojiaAPIV3.DB.Enum.QuantityType QuantityType { get; }
        public override IQuantityCombination Clone() => null;
        public QuantitySwlCombination() 
        {
        }
    }
}
