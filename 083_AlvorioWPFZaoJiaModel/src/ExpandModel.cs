/*
 * Serializable partial class whose int Lb and byte array ser_byte are written with it, while the
 * object reference ObjEx is marked NonSerialized and left out of the stored data; both
 * serialization callbacks here are empty.
 */
using System;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Interface;
using System.Runtime.Serialization;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 扩展模型
    /// </summary>
    [Serializable]
    public partial class ExpandModel
    {
        //版本16扩展序列化模型的涉及其他模型引用的成员扩充
        [NonSerialized]
        public object ObjEx;

        /// <summary>
        /// Stored with the object, unlike ObjEx.
        /// </summary>
        public int Lb;

        //非序列化模型变量转成字节数组
        public byte[] ser_byte = null;

        /// <summary>
        /// 反序列化之后调用
        /// </summary>
        [OnDeserialized()]
        void OnDeserialized(StreamingContext sc)
        {

        }
        /// <summary>
        /// 序列化之前调用
        /// </summary>
        /// <param name="sc"></param>
        [OnSerializing]
        void BeforeSerialize(StreamingContext sc)
        {

        }
    }
}
