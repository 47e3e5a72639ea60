/*
 * Describes one priced cost line with its rate, amount and specialty label, shaped as a data
 * contract for service transfer. Two instances are equal when their Ids match, whatever the other
 * fields hold, so hash sets and dictionary keys treat them by Id alone.
 */
using System;

namespace BriraLin.GclZaojiaAPIV2.DB.PriceComposition
{
    using System.Runtime.Serialization;
    using System.ServiceModel;

    [ServiceKnownType(typeof(ZaojiaHz))]
    [Serializable]
    [DataContract]
    public class ZaojiaHz
    {
        /// <summary>
        ///     ID
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        ///     名称
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        ///     费率
        /// </summary>
        [DataMember]
        public double Rate { get; set; }

        /// <summary>
        ///     金额
        /// </summary>
        [DataMember]
        public double Price { get; set; }

        /// <summary>
        ///     专业类别
        /// </summary>
        [DataMember]
        public string Label { get; set; }

        /// <summary>
        /// A null argument or one that is not a ZaojiaHz fails the type test and returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ZaojiaHz)
                return Id == (obj as ZaojiaHz).Id;
            return false;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
