/*
 * Defines a serializable quantity combination that carries a number text, two flags and a list of
 * nested QuantityDeCombination entries, sent through data contract serialization.
 */
namespace BriraLin.GclZaojiaAPIV3.DB.QuantityCombination
{
    [System.Serializable]
    [System.Runtime.Serialization.DataContract]
    [System.ServiceModel.ServiceKnownType(typeof(QuantityQdCombination))]
    public class QuantityQdCombination : QuantityCombinationBase
    {
        [System.Runtime.Serialization.DataMember] public string NumberText { get; set; }
        [System.Runtime.Serialization.DataMember] public bool IsContract { get; set; }
        [System.Runtime.Serialization.DataMember] public bool IsCs { get; set; }
        /// <summary>
        /// Code outside the class can read this list reference but not replace it.
        /// </summary>
        [System.Runtime.Serialization.DataMember] public System.Collections.Generic.IList<QuantityDeCombination> DeQuantities { get; private set; }
        /// <summary>
        /// This property has no DataMember attribute, so data contract serialization leaves it out.
        /// </summary>
        public override BriraLin.GclZaojiaAPIV3.DB.Enum.QuantityType QuantityType { get; }
        public override IQuantityCombination Clone() => null;
        public QuantityQdCombination() 
        {
        }
    }
}
