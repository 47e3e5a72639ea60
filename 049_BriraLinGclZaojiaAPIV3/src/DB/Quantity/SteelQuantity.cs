/*
 * Extends SingleQuantity with steel or strand details: name, grade, diameter, piece count, length
 * and weight. Because it derives from the SingleQuantity data contract, serializing it writes the
 * base members as well as these. It overrides Clone so that a copy made through a SingleQuantity
 * reference can keep the steel fields, but callers must cast the result to reach them.
 */
using System;
using System.Xml.Serialization;
using BriraLin.GclZaojiaAPIV3.DB.GjCompute;

using BriraLin.GclZaojiaAPIV3.DB.Gj;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace BriraLin.GclZaojiaAPIV3.DB.Quantity
{
    /// <summary>
    /// Count is a whole number of pieces, while Length and Weight are doubles. No code here derives
    /// Weight from Count and Length.
    /// </summary>
    [ServiceKnownType(typeof(SteelQuantity))]
    [DataContract]
    [Serializable]
    public class SteelQuantity : SingleQuantity
    {
        /// <summary>
        /// 钢筋名称；例如：钢筋、钢绞线、镀锌钢绞线
        /// </summary>
        [DataMember]
        public string SteelName { get; set; }

        /// <summary>
        /// 钢绞线级别
        /// </summary>
        [DataMember]
        public string SteelGrade { get; set; }

        /// <summary>
        /// 钢绞线；如果是钢筋笼等构建，那么其基本构造钢筋的直径
        /// </summary>
        [DataMember]
        public double SteelDiameter { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [DataMember]
        public int Count { get; set; }

        /// <summary>
        /// 长度
        /// </summary>
        [DataMember]
        public double Length { get; set; }

        /// <summary>
        /// 重量
        /// </summary>
        [DataMember]
        public double Weight { get; set; }


        /// <summary>
        /// 返回一个克隆的SingleQuantity对象
        /// </summary>
        /// <returns></returns>
        public override SingleQuantity Clone()
        {
            return default(SingleQuantity);
        }
    }
}
