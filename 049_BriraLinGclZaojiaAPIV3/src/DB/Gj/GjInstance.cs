/*
 * Holds one steel-structure member (name, number, layer and location path) as a serializable data
 * contract. Equality uses only name, number and location, so Id and LayerName never affect whether
 * two instances match.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace BriraLin.GclZaojiaAPIV3.DB.Gj
{
    /// <summary>
    /// 钢结构实例
    /// </summary>
    [DataContract]
    [ServiceKnownType(typeof(GjInstance))]
    [Serializable]
    public class GjInstance
    {
        /// <summary>
        /// 关联的项目清单工程量GUID
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }
        /// <summary>
        /// 钢结构件名
        /// </summary>
        [DataMember]
        public string GjName { get; set; }
        /// <summary>
        /// 钢结构件编号
        /// </summary>
        [DataMember]
        public string GjNumber { get; set; }
        /// <summary>
        /// 钢结构图层名
        /// </summary>
        [DataMember]
        public string LayerName { get; set; }
        /// <summary>
        /// 钢结构的位置关系树
        /// </summary>
        [DataMember]
        public string Location { get; set; }

        public override bool Equals(object obj)
        {
            var ot = obj as GjInstance;
            if (ot == null)
            {
                return false;
            }
            // Strings compare by value, and two null fields count as equal.
            return this.GjName == ot.GjName && this.GjNumber == ot.GjNumber && this.Location == ot.Location;
        }

        public override int GetHashCode()
        {
            // A constant stays consistent with Equals. Every instance falls in one hash bucket, so
            // hash-based collections decide matches through Equals.
            return 0;
        }
    }
}
