/*
 * Holds a guid, three untyped payload objects and an integer category in a serializable form.
 */
using System;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 造价内存数据实体类
    /// </summary>
    [Serializable]
    public class Data_ForSer
    {
        public string guid;

        public object FirstPayload;

        public object SecondPayload;

        public object ThirdPayload;

        private int _Lb;
        public int Category
        {
            get { return _Lb; }
            set { _Lb = value; }
        }

        /// <summary>
        /// Skipped by serialization, so after deserializing this field is null until set again.
        /// </summary>
        [NonSerialized]
        public Dwgc_Data dwgcdata;

        public Data_ForSer(ZaoJia_Property dwgc,int _lb)
        {
            
        }
    }
}
